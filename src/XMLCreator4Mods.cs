using System;
using System.Xml;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace ModLauncher
{
    /// <summary>
    /// Creates all necessary data in an xml file for a mod
    /// </summary>
    class XMLCreator4Mods
    {
        /// <summary>
        /// Relative path, so it resolves against the current working directory, not the
        /// executable's folder.
        /// </summary>
        private static string m_sStartDir = @".\mods\Halloween";
        private static string m_sFileName = "data.xml";
        private static Encoding m_encEncoding = Encoding.UTF8;

        private XmlTextWriter m_xtwWriter;

        /// <summary>
        /// Constructing the object does all the work: it writes data.xml at once.
        /// </summary>
        public XMLCreator4Mods()
        {
            initialise();
        }

        /// <summary>
        /// Initialises writer and writes necessary filenames and file status "changed"
        /// </summary>
        private void initialise()
        {
            // The file is created before the walk, so data.xml itself is listed as a changed file.
            m_xtwWriter = new XmlTextWriter(m_sStartDir + @"\" + m_sFileName, m_encEncoding);
            configureWriter();
            // The list sits in files under the root, as in the data.xml that XMLModReader reads.
            m_xtwWriter.WriteStartElement("modlauncher");
            m_xtwWriter.WriteStartElement("files");
            createXMLrecursive(m_sStartDir);
            m_xtwWriter.WriteEndElement();
            m_xtwWriter.WriteEndElement();
            m_xtwWriter.Flush();
            m_xtwWriter.Close();
        }

        /// <summary>
        /// Configures xml-file format
        /// </summary>
        private void configureWriter()
        {
            m_xtwWriter.Formatting = System.Xml.Formatting.Indented;
        }

        /// <summary>
        /// Writes elements inside xml: path and state
        /// </summary>
        /// <param name="sPath">Current path to store for current file/dir.</param>
        private void writeElement(string sPath)
        {
            m_xtwWriter.WriteStartElement("file");
            m_xtwWriter.WriteElementString("path", sPath);
            m_xtwWriter.WriteElementString("state", "changed");
            m_xtwWriter.WriteEndElement();
        }

        /// <summary>
        /// Creates Xml recursive, aka returns to itself and calls itself until any nested directory is walked through.
        /// Get files at current path and if at least content with an extension exists it will be saved to List Object.
        /// Get available all directories and walk through all of them and call self with new path.
        /// </summary>
        /// <param name="sPath">The base path, where it should recursivly search for all files and subdirs.</param>
        private void createXMLrecursive(string sPath)
        {
            Console.WriteLine(sPath);
            string[] tmpFiles = Directory.GetFiles(sPath);
            List<string> tmpFileList = new List<string>();
            string filename;
            foreach (string tmpPath in tmpFiles)
            {
                filename = Path.GetFileName(tmpPath);
                // Only names longer than four characters are kept: "a.pk" is skipped and "a.pak"
                // is listed.
                if (filename.Length > 4)
                {
                    tmpFileList.Add(tmpPath);
                }
            }

            // All files of a directory are written before any subdirectory is visited, so entries
            // come out depth-first.
            string[] tmpDirs = Directory.GetDirectories(sPath);
            if (tmpFileList != null && tmpFileList.Count > 0)
            {
                foreach (string tmpPath in tmpFileList)
                {
                    // Paths are stored as GetFiles returns them, starting with the relative start
                    // directory.
                    writeElement(tmpPath);
                }
            }

            if (tmpDirs.Length > 0)
            {
                foreach (string tmpPath in tmpDirs)
                {
                    Console.WriteLine(tmpPath);
                    createXMLrecursive(tmpPath);
                }
            }
        }
    }
}
