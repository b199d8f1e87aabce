/*
 * Compares the author, English title and version of two XML files, an origin file and a second
 * file, to tell whether they match. Both paths are set through write-only properties.
 * IsStatusOrigin reads each file into a DataInformation and compares the three fields.
 */
using System;
using System.Xml;

namespace ModLauncher
{
    class XMLOriginChecker
    {
        private string m_strXMLOriginFileName;
        private string m_strXMLFileName;

        private DataInformation m_diOriginData;
        private DataInformation m_diData;

        public XMLOriginChecker()
        {
            initialise();
        }
        private void initialise()
        {
            m_strXMLOriginFileName = "";
            m_strXMLFileName = "";

            m_diOriginData = new DataInformation();
            m_diData = new DataInformation();
        }

        public string OriginFileName
        {
            set { m_strXMLOriginFileName = value; }
        }

        public string FileName
        {
            set { m_strXMLFileName = value; }
        }

        /// <summary>
        /// Streams one file and copies author, version and the english title attribute into a new
        /// DataInformation; fields missing from the file are left as the new object holds them.
        /// </summary>
        private DataInformation FillDataInformation(string strFileName)
        {
            DataInformation tmpDi = new DataInformation();
            using (XmlTextReader xReader = new XmlTextReader(strFileName))
            {
                xReader.XmlResolver = null;
                try
                {
                    while (xReader.Read())
                    {
                        if (xReader.NodeType == XmlNodeType.Element)
                        {
                            switch (xReader.Name)
                            {
                                case "author":
                                    tmpDi.Author = xReader.ReadString();
                                    break;
                                case "version":
                                    tmpDi.Version = xReader.ReadString();
                                    break;
                                case "title":

                                    // Only the english attribute is read, so titles that differ
                                    // only in other languages still compare equal.
                                    if (xReader.HasAttributes)
                                    {
                                        if (xReader.MoveToAttribute("english") && xReader.ReadAttributeValue())
                                            tmpDi.Title = xReader.Value;
                                    }
                                    break;
                            }
                        }
                    }
                }
                catch (XmlException Ex)
                {
                    // On malformed XML, the values read before the error are kept and returned.
                    Console.WriteLine(Ex.Message);
                    xReader.Dispose();
                }
            }
            return tmpDi;
        }


        public Boolean IsStatusOrigin()
        {
            // If FillDataInformation returns false because a path is empty, AreDatasEqual is not
            // run and the result is false.
            return FillDataInformation() && AreDatasEqual();
        }

        private Boolean AreDatasEqual()
        {
            // All three fields must match under ==; for example, the same author and title with
            // versions 1.0 and 1.1 gives false.
            if (m_diOriginData.Author == m_diData.Author &&
                m_diOriginData.Title == m_diData.Title &&
                m_diOriginData.Version == m_diData.Version)
            {
                return true;
            }
            else
                return false;
        }

        private Boolean FillDataInformation()
        {

            // The origin file is read first, so with only the second path empty the origin data is
            // still replaced before false is returned.
            if (m_strXMLOriginFileName.Length > 0)
                m_diOriginData = FillDataInformation(m_strXMLOriginFileName);
            else
                return false;

            if (m_strXMLFileName.Length > 0)
                m_diData = FillDataInformation(m_strXMLFileName);
            else
                return false;

            return true;
        }


    }
}
