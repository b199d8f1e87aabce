/*
 * Pairs a file path with a status text; both start as empty strings and are read and written
 * through FilePath and FileStatus without any checks.
 */
#region Using directives


#endregion
namespace ModLauncher
{
    class FileInformation
    {
        string  m_strPath;
        string m_strStatus;

        public FileInformation()
        {
            m_strPath = "";
            m_strStatus = "";
        }

        public string FilePath
        {
            set { m_strPath = value; }
            get { return m_strPath; }
        }

        public string FileStatus
        {
            set { m_strStatus = value; }
            get { return m_strStatus; }
        }
    }
}
