using System.IO;


namespace ModLauncher
{
    class SavegameMover
    {
        string m_strSourcePath, m_strDestinationPath;

        public SavegameMover ()
        {
            initialise();
        }

        private void initialise ()
        {
            m_strDestinationPath = "";
            m_strSourcePath = "";
        }


        public string Source
        {
            set { m_strSourcePath = value; }
            get { return m_strSourcePath; }
        }

        public string Destination
        {
            set { m_strDestinationPath = value; }
            get { return m_strDestinationPath; }
        }

        public bool moveSavegames ()
        {
            // A missing source counts as success, so callers get true when there is nothing to
            // move.
            if (DirectoryCheck())
                return move();
            else
                // no move necessary as the source directory does not exist !
                return true;
        }

        private bool DirectoryCheck ()
        {

            if (Directory.Exists(m_strSourcePath))
            {
                if (Directory.Exists(m_strDestinationPath))
                {
                    return true;
                }
                else
                {
                    // Creates any missing parent folders too; this throws on an invalid path
                    // rather than returning false.
                    DirectoryInfo diTemp = Directory.CreateDirectory(m_strDestinationPath);
                    
                    if (diTemp.Exists)
                        return true;
                    else
                        return false;
                }
            }
            else
                return false;
            
        }

        private bool move ()
        {

            if (Directory.GetFiles(m_strSourcePath).Length > 0)
            {

                // Only top-level files are moved. Subfolders stay where they are, and so does the
                // source folder that holds them.
                string[] arFiles = Directory.GetFiles(m_strSourcePath);
                string strFileName, strDestFile;

                foreach (string s in arFiles)
                {
                    strFileName = Path.GetFileName(s);
                    strDestFile = Path.Combine(m_strDestinationPath, strFileName);
                   
                    // Copy then delete, one file at a time. The moved file replaces one of the same
                    // name in the destination.
                    File.Copy(s, strDestFile, true);
                    File.Delete(s);
                }

                // Runs only after every file was deleted, so the source folder is empty unless it
                // has subfolders.
                if (Directory.GetDirectories(m_strSourcePath).Length == 0)
                    Directory.Delete(m_strSourcePath);

                // double check if we got something in the destination path, else return false
                if (Directory.GetFiles(m_strDestinationPath).Length > 0)
                    return true;
                else
                    return false;
            }
            else
                // nothing to move, which counts as success as a missing source does
                return true;
      
        }
    }
}
