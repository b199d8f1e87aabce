/*
 * Lists the immediate subdirectories of a start directory, enumerating them as soon as a non-empty
 * StartDirectory is set and handing back that stored list later.
 */
using System.Collections.Generic;
using System.IO;

namespace ModLauncher
{
    class ModDirLister
    {
        string m_strStartDirectory;
        List<string> m_lstrModDirectories;

        public string StartDirectory
        {
            set 
            {
                m_strStartDirectory = value;
                // An empty value skips enumeration, so any earlier list stays stored but
                // getModDirectoryList returns null.
                if (m_strStartDirectory.Length > 0)
                    setModDirList();
            }
            get { return m_strStartDirectory; }
        }

        public List<string> getModDirectoryList ()
        {
            if (m_strStartDirectory.Length > 0)
                return m_lstrModDirectories;
            else
                return null;
        }

        private void initialise ()
        {
            m_strStartDirectory = "";
        }

        public ModDirLister ()
        {
            initialise();
        }

        private void setModDirList ()
        {
            // Only the top-level subdirectories are taken; nested ones are not listed.
            m_lstrModDirectories = new List<string>(Directory.EnumerateDirectories(m_strStartDirectory));
         
        }

   
        
    }
}
