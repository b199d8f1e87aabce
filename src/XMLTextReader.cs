/*
 * Applies text entries from an XML file to a text table through a TextModificator. The table
 * location must be set first, since its setter also loads the existing data with fillDataList.
 * Modify then reads each entry under the textlist root, picks one text by language and passes it
 * to changeText or addText depending on its state. SubmitChanges is called once at the end. The
 * XML file defaults to text.xml and the language to english.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Linq;


namespace ModLauncher
{
    /// <summary>
    /// Modifies Text.dbt
    /// </summary>
    class XMLTextReader
    {
        private string m_strXMLFile;
        private string m_strLanguage;
        private TextModificator m_tmModificator;

        /// <summary>
        /// Gets/Sets XML file for Text.dbt changes
        /// </summary>
        public string XMLFile
        {
            get { return m_strXMLFile; }
            set { m_strXMLFile = value; }
        }

        /// <summary>
        /// Gets/Sets Language ("english", "german", "french", ..)
        /// </summary>
        public string Language
        {
            get { return m_strLanguage; }
            set { m_strLanguage = value; }
        }

        /// <summary>
        /// Gets/Sets Text.dbt location
        /// </summary>
        public string TextFileLocation
        {
            get { return m_tmModificator.TextFileName; }
            set 
            { 
                // The name must be set before fillDataList runs, since the load reads from it.
                m_tmModificator.TextFileName = value;
                m_tmModificator.fillDataList();
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public XMLTextReader()
        {
            initialise();
        }

        /// <summary>
        /// Initialisizes default variables
        /// </summary>
        private void initialise()
        {
            m_strXMLFile = "text.xml";
            m_strLanguage = "english";
            m_tmModificator = new TextModificator();
        }

        /// <summary>
        /// Calls the XML reader method for extracting and modifying the xml
        /// </summary>
        public void Modify()
        {
            readXML();
        }

        /// <summary>
        /// Reads XML text.xml file
        /// </summary>
        private void readXML()
        {
            XmlDocument docTextxml = new XmlDocument();
            docTextxml.XmlResolver = null;
            try
            {
                // Only XmlException is caught; the document then stays empty, /textlist matches
                // nothing, and no change is submitted.
                docTextxml.Load(m_strXMLFile);
            }
            catch (XmlException Ex)
            {
                Console.WriteLine(Ex.Message);
            }
            // XPath names are case-sensitive, so the root must be exactly textlist, while child
            // names below it are matched in any case through ToLower.
            XmlNodeList nodelistXML = docTextxml.SelectNodes("/textlist");
            if (nodelistXML != null && nodelistXML.Count > 0)
            {
                XmlNode nodeText = nodelistXML.Item(0);
                int iNodeElements = nodeText.ChildNodes.Count;
                if (iNodeElements > 0)
                {
                    XmlNodeList textList = nodeText.ChildNodes;
                    // Every child node of the root is handled as an entry, each with a new Datarow
                    // and its own text dictionary.
                    foreach (XmlNode tmpText in textList)
                    {
                        Datarow tmpRow = new Datarow();
                        // Separator and TextEnglish are fixed values on every row; the chosen text
                        // goes into TextGerman whatever the language.
                        tmpRow.Separator = "|";
                        tmpRow.TextEnglish = "'";
                        Boolean isChanged = false;
                        Dictionary<string, string> dTextElements = new Dictionary<string, string>();
                        foreach (XmlNode tmpNode in tmpText.ChildNodes)
                        {
                            if (tmpNode.Name.ToLower() == "id")
                            {
                                tmpRow.ID =  tmpNode.InnerText;
                            }
                            else if (tmpNode.Name.ToLower() == "label")
                            {
                                tmpRow.Label =  tmpNode.InnerText;
                            }
                            else if (tmpNode.Name.ToLower() == "text" && tmpNode.Attributes.Count > 0)
                            {
                                // The language is taken from the first attribute, whatever its
                                // name; a text without one is skipped. A repeated language within
                                // one entry makes Add throw.
                                XmlAttribute tmpAttr = tmpNode.Attributes[0];
                                dTextElements.Add(tmpAttr.Value, tmpNode.InnerText);
                            }
                            else if (tmpNode.Name.ToLower() == "state")
                            {
                                // Only the exact text changed selects changeText; any other state,
                                // or none, adds the text as new.
                                if (tmpNode.InnerText == "changed")
                                    isChanged = true;
                            }
                        }

                        tmpRow.TextGerman = getLanguageText(ref dTextElements);
                        submitTextChange(ref tmpRow, isChanged);
                    }
                    // Runs once after all entries, and only when the root has at least one child.
                    m_tmModificator.SubmitChanges();
                }
            }
        }

        /// <summary>
        /// Falls back in order: the set language, then english, then the dictionary's first entry,
        /// then an empty string. Example: texts english=Hi and german=Hallo give Hallo for german
        /// and Hi for french.
        /// </summary>
        private string getLanguageText(ref Dictionary<string, string> dTextElements)
        {
            if (dTextElements.ContainsKey(m_strLanguage))
            {
                return dTextElements[m_strLanguage];
            }
            else if (dTextElements.ContainsKey("english"))
            {
                return dTextElements["english"];
            }
            else if (dTextElements.Count > 0 && !dTextElements.ContainsKey(m_strLanguage) && !dTextElements.ContainsKey("english"))
            {
                // ElementAt(0) takes the first entry in the dictionary's enumeration order.
                return dTextElements.ElementAt(0).Value;
            }
            return "";
        }

        /// <summary>
        /// Submits changes to the text
        /// </summary>
        /// <param name="drRow">The row with text information</param>
        /// <param name="isChanged">Is status of the row changed?</param>
        private Boolean submitTextChange(ref Datarow drRow, Boolean isChanged)
        {
            // Changed rows go to changeText and others to addText, both keyed by the row's ID and
            // Label.
            if (isChanged)
                return m_tmModificator.changeText(drRow.ID, drRow.Label, drRow.TextGerman);
            else
                return m_tmModificator.addText(drRow.ID, drRow.Label, drRow.TextGerman);
        }
    }
}
