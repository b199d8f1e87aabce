/*
 * Holds an author, a version and a title as plain strings, each set to an empty string by the
 * constructor so they read as empty rather than null until assigned.
 */
#region Using directives

using System;

#endregion

namespace ModLauncher
{
    class DataInformation
    {
        string m_strAuthor;
        string m_strVersion;
        string m_strEnglishTitle;

        public DataInformation()
        {
            m_strAuthor = "";
            m_strVersion = "";
            m_strEnglishTitle = "";
        }

        public string Author
        {
            set { m_strAuthor = value; }
            get { return m_strAuthor; }
        }

        public string Version
        {
            set { m_strVersion = value; }
            get { return m_strVersion; }
        }

        /// <summary>
        /// Title reads and writes the field named for the English title.
        /// </summary>
        public string Title
        {
            set { m_strEnglishTitle = value; }
            get { return m_strEnglishTitle; }
        }
    }
}
