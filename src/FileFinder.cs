#region using directives

using System;
using System.IO;
using System.Windows.Forms;

#endregion

namespace ModLauncher
{
    /// <summary>
    /// Class for finding again files that are moved or are simply present in a given directory/folder of the program.
    /// </summary>
    class FileFinder
    {
        /// <summary>
        /// Last index of the dreaded directory symbol ('/' or '\'). Can be used to break down the given path into a directory and a filename.
        /// </summary>
        int     m_iLastIndexOfSlash;
        /// <summary>
        /// The searched path to the file or simply the path.
        /// </summary>
        string  m_strPathToFile;

        public FileFinder()
        {
            initialise();
        }

        private void initialise()
        {
            m_iLastIndexOfSlash = 0;
            m_strPathToFile = "";
        }

        /// <summary>
        /// Path to the file that is to be found. Sets automatically the filename and the directory.
        /// </summary>
        public string PathToFile
        {
            get { return m_strPathToFile; }
            set
            {
                m_strPathToFile = value;

                // Only a backslash is looked for; with none the value is -1 and the whole path is
                // taken as the filename.
                m_iLastIndexOfSlash = m_strPathToFile.LastIndexOf('\\');
            }
        }

        /// <summary>
        /// Returns the directory if present, otherwise empty string.
        /// </summary>
        /// <returns>The directory if present, otherwise empty string.</returns>
        private string getDirectory()
        {
            // Example: "\mods\a.txt" has its last backslash at 5, giving "\mods".
            return m_strPathToFile.Substring(0, m_iLastIndexOfSlash);
        }

        /// <summary>
        /// Returns the filename.
        /// </summary>
        /// <returns>The filename.</returns>
        private string getFilename()
        {
            // Same example: length 11, start 6, count 11 - 1 - 5 = 5, giving "a.txt".
            return m_strPathToFile.Substring(m_iLastIndexOfSlash + 1, m_strPathToFile.Length - 1 - m_iLastIndexOfSlash);
        }

        /// <summary>
        /// Finds whether the file is present within the defined folder or it's subfolders.
        /// </summary>
        /// <returns>Returns true if the file is found otherwise false.</returns>
        public bool isFilePresent()
        {
            bool    bIsFilePresent  = false;
            string  strDirectory        = ".";
            string  strFilename         = m_strPathToFile;

            if (m_iLastIndexOfSlash > -1)
            {
                // Build directory and filename from path
                strDirectory    = "." + getDirectory();
                strFilename     = getFilename();
            }

            // Show for debug the path.
            Console.WriteLine(strDirectory + " - " + strFilename); 

            try
            {
                if (Directory.Exists(strDirectory) == true)
                {
                    // Create array of files within the folder.
                    string[] arFiles = Directory.GetFiles(strDirectory);

                    // Search through the array and check if requested file is present.
                    foreach (string soloFile in arFiles)
                    {
                        // Case-insensitive comparison with the file's own name, so "a.txt" does not
                        // match "data.txt".
                        if (Path.GetFileName(soloFile).ToLower() == strFilename.ToLower())
                        {
                            bIsFilePresent = true;
                            return bIsFilePresent;
                        }
                    }
                }
                else
                {
                    bIsFilePresent = false;
                    return bIsFilePresent;
                }
            }
            catch(IOException ioe)
            {
                // Show stackrace.
                Console.WriteLine("IOException: " + (ioe.InnerException != null ? ioe.InnerException.StackTrace : ioe.StackTrace));
            }

            return bIsFilePresent;
        }
    }
}
