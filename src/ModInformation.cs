/*
 * Holds a mod's author, version and titles as read-write properties, starting with empty strings
 * and a new Titles object so that none of them is null after construction.
 */
using System;

namespace ModLauncher
{
    class ModInformation
    {
        private string m_strAuthor;
        private string m_strVersion;
        private Titles m_tTitles;

        public ModInformation()
        {
            m_strAuthor = "";
            m_strVersion = "";
            m_tTitles = new Titles();
        }

        public string Author
        {
            set
            {
                m_strAuthor = value;
            }
            get { return m_strAuthor; }
        }
        public string Version
        {
            set
            {
                m_strVersion = value;
            }
            get { return m_strVersion; }
        }

        public Titles Title
        {
            set
            {
                // Stores the given object itself, so later changes made through that reference
                // show up here too.
                m_tTitles = value;
            }
            get { return m_tTitles; }
        }
        

    }
}
