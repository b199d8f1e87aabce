/*
 * Reads a mod's XML file in one forward pass and collects its file list, metadata and install
 * location. Set XMLFilename, call generateFileList, then read the results through getFileList,
 * getModInformation and getLocation. Each file element starts a new entry that the following path
 * and state elements fill in. Author, version and title go into the ModInformation, and location
 * into a string.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace ModLauncher
{
    /// <summary>
    /// Reads file for mod installation
    /// </summary>
    class XMLModReader
    {
        private string m_strFileName;
        /// <summary>
        /// Created only in initialise, so repeated generateFileList calls append to the entries of
        /// earlier calls.
        /// </summary>
        private List<FileInformation> m_lfiInformation;
        /// <summary>
        /// Holds the entry most recently started by a file element; path and state write to it, so
        /// they need a file element before them.
        /// </summary>
        private FileInformation m_fiInformation;
        private ModInformation m_miInformation;
        private string m_strLocation;

        private void initialise()
        {
            m_strFileName = "";
            m_lfiInformation = new List<FileInformation>();
            m_miInformation = new ModInformation();
            m_strLocation = "";
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public XMLModReader()
        {
            initialise();
        }

        /// <summary>
        /// Sets/gets filename of the xml using absolute/relative path
        /// </summary>
        public string XMLFilename
        {
            get { return m_strFileName; }
            set { m_strFileName = value; }
        }

        /// <summary>
        /// Gets the list of all files for installation
        /// </summary>
        /// <returns>List object FileInformation</returns>
        public List<FileInformation> getFileList()
        {
            // Returns null instead of an empty list, so callers must check for null when no file
            // element was read.
            if (m_lfiInformation.Count > 0)
                return m_lfiInformation;
            else
                return null;
        }

        public ModInformation getModInformation()
        {
            return m_miInformation;
        }

        public string getLocation()
        {
            return m_strLocation;
        }

        /// <summary>
        /// Generates the list of all files needing installation/removal
        /// </summary>
        public void generateFileList()
        {
            using (XmlTextReader xReader = new XmlTextReader(m_strFileName))
            {
                // With no resolver, external DTDs and entities named in the file are not fetched.
                xReader.XmlResolver = null;
                try
                {
                    while (xReader.Read())
                    {
                        if (xReader.NodeType == XmlNodeType.Element)
                        {
                            switch (xReader.Name)
                            {
                                case "file":
                                    m_fiInformation = new FileInformation();
                                    // The entry joins the list before its path and state elements
                                    // are read.
                                    m_lfiInformation.Add(m_fiInformation);
                                    break;
                                case "path":
                                    m_fiInformation.FilePath = xReader.ReadString();
                                    break;
                                case "state":
                                    m_fiInformation.FileStatus = xReader.ReadString();
                                    break;
                                case "author":
                                    m_miInformation.Author = xReader.ReadString();
                                    break;
                                case "version":
                                    m_miInformation.Version = xReader.ReadString();
                                    break;
                                case "title":
                                    // A fresh Titles is made for each title element, so a later
                                    // title element replaces an earlier one entirely.
                                    Titles tTitles = new Titles();
                                    if (xReader.HasAttributes)
                                    {
                                        // MoveToAttribute is false when the attribute is missing
                                        // and ReadAttributeValue is false for an empty value;
                                        // either way that language stays null. Example: title
                                        // english="Hunt" gives english "Hunt", with german and
                                        // french null.
                                        if (xReader.MoveToAttribute("english") && xReader.ReadAttributeValue())
                                            tTitles.english = xReader.Value;
                                        if (xReader.MoveToAttribute("german") && xReader.ReadAttributeValue())
                                            tTitles.german = xReader.Value;
                                        if (xReader.MoveToAttribute("french") && xReader.ReadAttributeValue())
                                            tTitles.french = xReader.Value;
                                    }
                                    m_miInformation.Title = tTitles;
                                    break;
                                case "location":
                                    // If several location elements appear, the last one wins.
                                    m_strLocation = xReader.ReadString();
                                    break;
                            }
                        }

                    }
                }
                catch (XmlException Ex)
                {
                    // Entries read before the error are dropped, so getFileList returns null.
                    Console.WriteLine(Ex.Message);
                    m_lfiInformation.Clear();
                    xReader.Dispose();
                }

            }
        }
    }
}
