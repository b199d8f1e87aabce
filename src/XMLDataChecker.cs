/*
 * Checks that a mod's data XML file carries its required metadata. The path is set through the
 * write-only XMLDataFile property. DataRequirementsComplete then streams through the file,
 * counting author, version, title and location elements and counting those that are empty or
 * malformed.
 */
using System;

namespace ModLauncher
{
    class XMLDataChecker
    {
        private string m_strXMLDataFile;
        public string XMLDataFile
        {
            set { m_strXMLDataFile = value; }
        }

        /// <summary>
        /// Both counters are zeroed only in initialise, so a second call to
        /// DataRequirementsComplete adds to the counts of the first.
        /// </summary>
        private int m_iElementCounter;
        private int m_iTextErrorCounter;

        public XMLDataChecker()
        {
            initialise();
        }

        private void initialise()
        {
            m_strXMLDataFile = "";
            m_iElementCounter = 0;
            m_iTextErrorCounter = 0;
        }

        /// <summary>
        /// Check if the data.xml file is filled in correctly
        /// </summary>
        public Boolean DataRequirementsComplete()
        {
            using (System.Xml.XmlTextReader xtrReader = new System.Xml.XmlTextReader(m_strXMLDataFile))
            {
                // With no resolver, an external DTD or entity referenced by the file is not
                // fetched.
                xtrReader.XmlResolver = null;
                try
                {
                    while (xtrReader.Read())
                    {
                        if (xtrReader.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            switch (xtrReader.Name)
                            {
                                case "author":
                                    m_iElementCounter++;
                                    // ReadString returns the element's text, so an empty or
                                    // self-closing element counts as an error.
                                    if (xtrReader.ReadString().Length <= 0)
                                        m_iTextErrorCounter++;
                                    break;
                                case "version":
                                    m_iElementCounter++;
                                    if (xtrReader.ReadString().Length <= 0)
                                        m_iTextErrorCounter++;
                                    break;
                                case "title":
                                    m_iElementCounter++;
                                    // A title is judged by having any attribute, not by its text,
                                    // since its language names are held as attributes.
                                    if (!xtrReader.HasAttributes)
                                        m_iTextErrorCounter++;
                                    break;
                                case "location":
                                    m_iElementCounter++;
                                    if (xtrReader.ReadString().Length <= 0)
                                        m_iTextErrorCounter++;
                                    break;
                            }

                        }

                    }
                }
                catch (System.Xml.XmlException Ex)
                {
                    // Malformed XML fails the check, whatever was counted before the error.
                    System.Windows.Forms.MessageBox.Show(Ex.StackTrace);
                    m_iTextErrorCounter++;
                }
            }

            // Counting is by total, not per name: one each of the four elements gives 4 and
            // passes, while three or five such elements fail.
            if (m_iElementCounter == 4)
            {
                if (m_iTextErrorCounter == 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
