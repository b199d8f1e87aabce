/*
 * Reports whether a text file at PathToFile contains a substring, reading it afresh, line by line,
 * on each containsString call; a missing file yields false.
 */
#region using directives

using System;
using System.IO;
using System.Windows.Forms;

#endregion

namespace ModLauncher
{
    /// <summary>
    /// Is the configuration file unreadable for the automatic processing by the program, then it can help in finding the file.
    /// </summary>
    class ConfigReader
    {
        private string  m_strPathToFile;

        public string PathToFile
        {
            set { m_strPathToFile = value; }
            get { return m_strPathToFile; }
        }

        #region Konstruktoren

        public ConfigReader()
        {
            // The path starts empty, and File.Exists returns false for an empty string, so
            // containsString answers false until PathToFile is set.
            initialise();
        }

        #endregion

        #region Öffentliche Methoden

        public bool containsString(string strNeedle)
        {
            if (readAndFind(strNeedle) == true)
                return true;
            return false;
        }

        #endregion

        #region Private Methoden

        private void initialise()
        {
            m_strPathToFile = "";
        }

        private bool readAndFind(string strNeedle)
        {
            if(File.Exists(m_strPathToFile)== true)
            {
                using (StreamReader SReader = new StreamReader(m_strPathToFile))
                {
                    string strReadLine = "";

                    // Each line is tested on its own, so a needle that spans a line break is never
                    // found; the first hit returns at once, and the using block still closes the
                    // reader.
                    while ((strReadLine = SReader.ReadLine()) != null)
                    {
                        if (strReadLine.Contains(strNeedle) == true)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        #endregion
    }
}
