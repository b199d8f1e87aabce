/*
 * Runs the launcher's start screen, with mods\data.xml as the state shared by every path through
 * the form. On construction, fillInformation reads that file into m_miInformation to label the
 * current game state. On load, the form checks the expected game files and the file's completeness
 * and closes if either check fails. The buttons open the manage dialog, start the game executable,
 * open the HTML manual or credits, or reset the game. Reset copies backups from mods\origin over
 * changed files, deletes added files, swaps savegames, rewrites data.xml through writeGameState
 * and then rereads it for the label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml;

namespace ModLauncher
{
    public partial class StartUpForm : Form
    {

        #region Private Members
        /// <summary>
        /// These relative paths resolve against the process's working directory, so the launcher
        /// only finds its files when started from the game's root folder, which is what
        /// AreRequirementsFulfilled checks.
        /// </summary>
        private static String m_strModDirectory = ".\\mods";
        private static String m_strOriginXMLFile = "data.xml";
        private ModInformation m_miInformation;
        private String m_strLanguage;
        /// <summary>
        /// XMLOriginChecker compares mods\data.xml against this file to decide whether the game is
        /// in its original state.
        /// </summary>
        private static String m_strOriginDataFile = "data_origin.xml";
        private static String m_strOriginPath = ".\\mods";
        /// <summary>
        /// Static field initializers run in declaration order, so m_strOriginPath must stay above
        /// these three; moved below them, it would still be null when they are computed. The backup
        /// folder here resolves to .\mods\origin.
        /// </summary>
        private static String m_strOriginBaseDirectory = m_strOriginPath +"\\origin";
        private static String m_strOriginDataXMLLocation = Path.Combine(m_strOriginPath, m_strOriginXMLFile);
        private static String m_strOriginDataXMLPath = Path.Combine(m_strOriginPath, m_strOriginDataFile);
        /// <summary>
        /// This fade time is passed to every ShowAndFade call except the reset confirmation, which
        /// passes 1.
        /// </summary>
        private static double m_dFadingTime = 3.0;
        #endregion

        /// <summary>
        /// Ctor
        /// </summary>
        public StartUpForm()
        {
            // InitializeComponent creates lblGameState, so it has to run before any text is
            // assigned to the label.
            InitializeComponent();
            // Must run before the label is set, since the label reads m_miInformation. Without
            // mods\data.xml both are left to StartUpForm_Load, whose check then closes the form.
            m_strLanguage = "";
            if (File.Exists(m_strOriginDataXMLLocation))
            {
                fillInformation();
                // This replaces the designer's placeholder text with the English title and version
                // read from mods\data.xml.
                this.lblGameState.Text = "Current Game State: " + m_miInformation.Title.english + " " + m_miInformation.Version;
            }
        }


        #region Helper Methods
        /// <summary>
        /// The languages are tested in a fixed order, german, english, french, and the first match
        /// wins. The result is english when none is found, in which case a fading warning is shown.
        /// </summary>
        private String getLanguageFromConfig()
        {
            String strLanguage = "english";
            ConfigReader cfgReader = new ConfigReader();
            cfgReader.PathToFile = "config.ini";
            if (cfgReader.containsString("german"))
            {
                strLanguage = "german";
            }
            else if(cfgReader.containsString("english"))
            {
                strLanguage = "english";
            }
            else if(cfgReader.containsString("french"))
            {
                strLanguage = "french";
            }
            else
            {
                String strMessageText = "No Language found using english";
                IFadingMessageBox fMB = new FadingMessageBox();
                fMB.ShowAndFade(strMessageText, "Warning", m_dFadingTime, FadingMessageBox.FadingMessageBoxIcon.Warning);
            }
            return strLanguage;
        }

        /// <summary>
        /// Undoes the applied mod using the backups in mods\origin. Failures for single files or
        /// savegames only show a message and the reset continues. Only an unreadable mod data.xml
        /// stops the reset early.
        /// </summary>
        private void resetToOriginal()
        {
            XMLOriginChecker xmlOriginChecker = new XMLOriginChecker();
            xmlOriginChecker.OriginFileName = m_strOriginDataXMLPath;
            xmlOriginChecker.FileName = m_strOriginDataXMLLocation;
            bool isOrigin = xmlOriginChecker.IsStatusOrigin();
            if(isOrigin)
            {
                Directory.Delete(m_strOriginBaseDirectory, true);
                Thread.Sleep(500);
                if (!Directory.Exists(m_strOriginBaseDirectory))
                {
                    Directory.CreateDirectory(m_strOriginBaseDirectory);
                }
            }
            // The first read of mods\data.xml is used only for the location of the applied mod's
            // folder. The file list that drives the reset comes from that folder's own data.xml.
            XMLModReader reader = new XMLModReader();
            String strLocation = "";
            reader.XMLFilename = m_strOriginDataXMLLocation;
            reader.generateFileList();
            strLocation = reader.getLocation();
            // A new reader is created for the second file rather than reusing the first one.
            reader = new XMLModReader();
            reader.XMLFilename = Path.Combine(strLocation, "data.xml");
            reader.generateFileList();
            Modification Mod = new Modification();
            Mod.Information = reader.getModInformation();
            Mod.FileInformationList = reader.getFileList();
            // A data.xml that could not be read lists no files. Nothing is reset then, so the
            // backups in the origin folder stay.
            if (Mod.FileInformationList == null)
            {
                String strMessageText = "The mod's data.xml could not be read. Nothing was reset.";
                IFadingMessageBox fMB = new FadingMessageBox();
                fMB.ShowAndFade(strMessageText, "Error", m_dFadingTime, FadingMessageBox.FadingMessageBoxIcon.Error);
                return;
            }
            // Each listed file is mapped to its backup path under mods\origin and its path in the
            // game folder.
            foreach(FileInformation fileInformation in Mod.FileInformationList)
            {
                String strFileName = Path.GetFileName(fileInformation.FilePath);
                String strFolder = Path.GetDirectoryName(fileInformation.FilePath);
                String strOriginFolder = "";
                String strGameFolder = "";
                // Segments before index 3 are dropped and replaced by the origin folder or ".".
                // Example: folder "a\b\c\Textures\Hud" splits into [a,b,c,Textures,Hud], giving
                // ".\mods\origin\Textures\Hud" and ".\Textures\Hud". With three or fewer segments
                // the loop never runs, so both folders stay empty and Path.Combine yields the bare
                // file name.
                var dirs = strFolder.Split('\\', '/');
                for(int i = 3; i < dirs.Length; i++)
                {
                    String strSpacer = "\\";
                    if(i == 3)
                    {
                        strOriginFolder = m_strOriginBaseDirectory;
                        strGameFolder = ".";
                    }
                    strOriginFolder +=  strSpacer + dirs[i];
                    strGameFolder += strSpacer + dirs[i];
                }

                // A "changed" file is restored by overwriting the game's copy with the backup. A
                // missing backup only shows an error, and the loop goes on with the next file.
                if(fileInformation.FileStatus == "changed")
                {
                    String strOriginPathToFile = Path.Combine(strOriginFolder, strFileName);
                    String strPathToFile = Path.Combine(strGameFolder, strFileName);
                    bool overwrite = true;
                    if (File.Exists(strOriginPathToFile))
                    {
                        File.Copy(strOriginPathToFile, strPathToFile, overwrite);    
                   }
                    else
                    {
                        String strMessageText = "ERROR: No Origin / Backup File present. Your copy of The Guild II may not work properly";               
                        IFadingMessageBox fMB = new FadingMessageBox();
                        fMB.ShowAndFade(strMessageText, "Error", m_dFadingTime, FadingMessageBox.FadingMessageBoxIcon.Error);
                    }
                }
                else if(fileInformation.FileStatus == "new")
                {
                    // A "new" file came only with the mod, so it is deleted. A file that is
                    // already gone is skipped silently.
                    String strPathToFile = Path.Combine(strGameFolder, strFileName);
                    if(File.Exists(strPathToFile))
                    {
                        File.Delete(strPathToFile);
                    }
                }
            }
            // The mod's saves leave .\savegames before the backed-up base-game saves are moved in,
            // so the two sets are not mixed. Each move that fails only reports an error.
            SavegameMover sgMover = new SavegameMover();
            sgMover.Source = ".\\savegames";
            sgMover.Destination = strLocation + "\\savegames";
            if (!sgMover.moveSavegames())
            {
                String strMessageText = "Mod-Saves could not be moved to mod-Directory";
                IFadingMessageBox fMB = new FadingMessageBox();
                fMB.ShowAndFade(strMessageText, "Error", m_dFadingTime, FadingMessageBox.FadingMessageBoxIcon.Error);
            }
            // The same mover is reused by pointing Source and Destination at the next pair of
            // folders.
            sgMover.Source = m_strOriginBaseDirectory + "\\savegames";
            sgMover.Destination = ".\\savegames";
            if (!sgMover.moveSavegames())
            {
                String strMessageText = "Savegames could not be moved.";
                IFadingMessageBox fMB = new FadingMessageBox();
                fMB.ShowAndFade(strMessageText, "Error", m_dFadingTime, FadingMessageBox.FadingMessageBoxIcon.Error);
            }
            // Text.dbt is copied from mods\origin\DB into .\\DB when present.
            String strOriginDirectory = ".\\mods\\origin\\DB";
            String strGameDirectory = ".\\DB";
            String strTextFileName = "Text.dbt";
            String strOriginFilePath = Path.Combine(strOriginDirectory, strTextFileName);
            String strGameFilePath = Path.Combine(strGameDirectory, strTextFileName);
            if(Directory.Exists(strOriginDirectory))
            {
                if(File.Exists(strOriginFilePath))
                {
                    File.Copy(strOriginFilePath, strGameFilePath,  true);
                }
            }
            // After restoring, the whole backup folder is deleted and an empty one is recreated
            // after a 500 ms pause. An empty origin folder is what pbReset_Click reads as "already
            // original".
            Directory.Delete(m_strOriginBaseDirectory, true);
            Thread.Sleep(500);
            if(!Directory.Exists(m_strOriginBaseDirectory))
            {
                Directory.CreateDirectory(m_strOriginBaseDirectory);
            }

            // These are the base game's titles, written into mods\data.xml together with version
            // 4.2 and location .\mods.
            Titles tOriginTitles = new Titles();
            tOriginTitles.english = "The Guild 2 - Renaissance";
            tOriginTitles.german = "Die Gilde 2 - Renaissance";
            tOriginTitles.french = "La Corporation 2 - Renaissance";
            writeGameState("4.2", "AlviZa", ".\\mods", tOriginTitles);

            // The file is reread so that m_miInformation and the label show the state just
            // written.
            fillInformation();

            this.lblGameState.Text = "Current Game State: " + m_miInformation.Title.english + " " + m_miInformation.Version;
            IFadingMessageBox fMessage = new FadingMessageBox();
            // This confirmation fades after 1 instead of m_dFadingTime.
            fMessage.ShowAndFade("Reset applied", "Info", 1, FadingMessageBox.FadingMessageBoxIcon.Information);
        }

        /// <summary>
        /// Rewrites mods\data.xml to describe the given state: the base game after a reset, or
        /// the mod that the manage screen applied.
        /// </summary>
        internal static void writeGameState(String strVersion, String strAuthor, String strLocation, Titles tTitles)
        {
            // Only elements two levels below the
            // root are touched. Missing elements are not added, and title attributes other than
            // english, german and french are kept.
            XmlDocument xmlBuildDocument = new XmlDocument();
            // The file is loaded and saved under the same path, so it is edited in place. If the
            // file is missing or malformed, Load throws and nothing is written.
            xmlBuildDocument.Load(m_strOriginDataXMLLocation);
            XmlNode root = xmlBuildDocument.DocumentElement;

            // Example: in <root><mod><version/></mod></root> the version element is matched, but a
            // version element placed directly under root would be ignored.
            foreach(XmlNode oNode in root.ChildNodes)
            {
                foreach(XmlNode oNodeChild in oNode.ChildNodes)
                {
                    if(oNodeChild.Name == "version")
                    {
                        oNodeChild.InnerText = strVersion;
                    }
                    else if(oNodeChild.Name == "author")
                    {
                        oNodeChild.InnerText = strAuthor;
                    }
                    else if(oNodeChild.Name == "location")
                    {
                        oNodeChild.InnerText = strLocation;
                    }
                    else if(oNodeChild.Name == "title")
                    {
                        // Only attribute values are set, not attributes added or removed, so
                        // changing them while iterating the collection is allowed.
                        foreach(XmlAttribute attribute in oNodeChild.Attributes)
                        {
                            if(attribute.Name == "english")
                            {
                                attribute.Value = tTitles.english;
                            }
                            else if(attribute.Name == "german")
                            {
                                attribute.Value = tTitles.german;
                            }
                            else if(attribute.Name == "french")
                            {
                                attribute.Value = tTitles.french;
                            }
                        }
                    }
                }
            }
            xmlBuildDocument.Save(m_strOriginDataXMLLocation);
        }

        private String[] getFileListToCheck()
        {
            // Every entry must be found for the launcher to start, so any path added here makes
            // startup fail when that file is absent.
            String[] strList = {"GuildII.exe", "config.ini", "\\Textures\\Hud\\Minimap\\selection\\PanelBackground_light_01.tga", "\\Textures\\Hud\\SetGame1.tga", "\\mods\\data.xml" };
            return strList;
        }

        private bool AreRequirementsFulfilled()
        {
            String[] strFilesToCheck = getFileListToCheck();
            FileFinder fileFinder =  new FileFinder();
            // Each path that FileFinder reports present adds one to the count. Success requires
            // the count to equal the list length, for example 5 of 5.
            int fileFound = 0;
            foreach (String strFilename in strFilesToCheck)
            {
                fileFinder.PathToFile = strFilename;
                if(fileFinder.isFilePresent())
                {                   
                    fileFound++;                    
                }            
            }            
            if(fileFound == strFilesToCheck.Length)
            {
                    return true;               
            }
            return false;
        }

        private bool areInformationComplete()
        {
            // The result decides whether StartUpForm_Load keeps the form open.
            XMLDataChecker xmlDataChecker = new XMLDataChecker();
            xmlDataChecker.XMLDataFile = Path.Combine(m_strModDirectory, m_strOriginXMLFile);
            return xmlDataChecker.DataRequirementsComplete();
        }

        private void fillInformation()
        {
            XMLModReader reader = new XMLModReader();
            // This builds the same path as m_strOriginDataXMLLocation, by concatenation instead of
            // Path.Combine.
            reader.XMLFilename = m_strModDirectory + "\\" + m_strOriginXMLFile;
            reader.generateFileList();     
            // This is called from the constructor, after a reset and after the manage dialog
            // returns, so the label always reflects the latest read.
            m_miInformation = reader.getModInformation();
        }
        #endregion	
        #region Form-Stuff
        private void StartUpForm_Load(object sender, EventArgs e)
        {
            // File presence is checked first; the data file's completeness is only checked once
            // every required file exists. Either failure shows a message and closes the form
            // before the language is read.
            if(AreRequirementsFulfilled() == true)
            {
                if(areInformationComplete() == false)
                {
                    String strMessageText = Path.Combine(m_strModDirectory, m_strOriginXMLFile) + " has not enough information. Cancelling Mod Launcher...";
                    IFadingMessageBox fMB = new FadingMessageBox();
                    fMB.ShowAndFade(strMessageText, "Error", m_dFadingTime, FadingMessageBox.FadingMessageBoxIcon.Error);
                    Close();
                    return;
                }
            }
            else
            {
                String strErrorMessageText = "The Mod Launcher must be located in the root folder of your The Guild 2 Renaissance installation";
                IFadingMessageBox fMB = new FadingMessageBox();
                fMB.ShowAndFade(strErrorMessageText, "Error", m_dFadingTime, FadingMessageBox.FadingMessageBoxIcon.Error);
                Close();
                return;
            }
            // Runs only when both checks pass.
            m_strLanguage = getLanguageFromConfig();
        }


        // Form-ButtonHandling für MouseHovering
        #region Buttons Action
        
        private void ChangeImageTo(PictureBox pbBox,Image theImageToChange)
        {
            // Each hover handler swaps in its _over image and each leave handler restores the _std
            // image that the designer set.
            pbBox.Image = theImageToChange;
        }

        private void pbManage_MouseHover(object sender, EventArgs e)
        {
            // The cast on sender holds because each handler is wired to exactly one PictureBox.
            ChangeImageTo((PictureBox)sender,ModLauncher.Properties.Resources.btnManage_over);
        }
        private void pbManage_MouseLeave(object sender, EventArgs e)
        {
            ChangeImageTo((PictureBox)sender, ModLauncher.Properties.Resources.btnManage_std);
        }

        private void pbReset_MouseHover(object sender, EventArgs e)
        {
            ChangeImageTo((PictureBox)sender, ModLauncher.Properties.Resources.btnReset_over);
        }

        private void pbReset_MouseLeave(object sender, EventArgs e)
        {
            ChangeImageTo((PictureBox)sender, ModLauncher.Properties.Resources.btnReset_std);
        }

        private void pbManual_MouseHover(object sender, EventArgs e)
        {
            ChangeImageTo((PictureBox)sender, ModLauncher.Properties.Resources.btnManual_over);
        }

        private void pbManual_MouseLeave(object sender, EventArgs e)
        {
            ChangeImageTo((PictureBox)sender, ModLauncher.Properties.Resources.btnManual_std);
        }

        private void pbCredits_MouseHover(object sender, EventArgs e)
        {
            ChangeImageTo((PictureBox)sender, ModLauncher.Properties.Resources.btnCredits_over);
        }

        private void pbCredits_MouseLeave(object sender, EventArgs e)
        {
            ChangeImageTo((PictureBox)sender, ModLauncher.Properties.Resources.btnCredits_std);
        }

        private void pbStartGame_MouseHover(object sender, EventArgs e)
        {
            ChangeImageTo((PictureBox)sender, ModLauncher.Properties.Resources.btnStartGame_over);
        }

        private void pbStartGame_MouseLeave(object sender, EventArgs e)
        {
            ChangeImageTo((PictureBox)sender, ModLauncher.Properties.Resources.btnStartGame_std);
        }

        private void pbClose_MouseHover(object sender, EventArgs e)
        {
            ChangeImageTo((PictureBox)sender, ModLauncher.Properties.Resources.btnClose_over);
        }

        private void pbClose_MouseLeave(object sender, EventArgs e)
        {
            ChangeImageTo((PictureBox)sender, ModLauncher.Properties.Resources.btnClose_std);
        }
        #endregion
        #region Buttons Click

        private void pbClose_Click(object sender, EventArgs e)
        {
            // Application.Exit closes every open form and ends the message loop, not just this
            // window.
            Application.Exit();
        }

        private void pbManage_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until Form1 closes. Back returns here, and the start form shows
            // again with the state that mods\data.xml now describes.
            this.Hide();
            Form1 form = new Form1();
            // The dialog gets the language read at load time.
            form.Language = m_strLanguage;
            form.ShowDialog();            
            // Cancel there ran Application.Exit, which disposed this form too. Mono posts the quit
            // message to the disposed form, so its loop would run on with no window.
            if (this.IsDisposed)
            {
                Environment.Exit(0);
            }
            fillInformation();
            this.lblGameState.Text = "Current Game State: " + m_miInformation.Title.english + " " + m_miInformation.Version;
            this.Show();
        }

        private void pbStartGame_Click(object sender, EventArgs e)
        {
            ProcessStartInfo proc = new ProcessStartInfo();
            proc.FileName = ".\\GuildII.exe";
            // The executable path is relative, so it is resolved against the working directory.
            // The launcher exits right after starting it and does not wait for the game.
            Process.Start(proc);
            Application.Exit();
        }

        private void pbReset_Click(object sender, EventArgs e)
        {
            // Reset only proceeds when mods\origin holds at least one file or folder;
            // Directory.GetFiles throws if that folder does not exist. When data.xml already
            // matches data_origin.xml, leftover backups are cleared instead of being restored.
            if (Directory.GetFiles(m_strOriginBaseDirectory).Length >0 || Directory.GetDirectories(m_strOriginBaseDirectory).Length > 0)
            {             
                XMLOriginChecker xmlOriginChecker = new XMLOriginChecker();
                xmlOriginChecker.OriginFileName = m_strOriginDataXMLPath;
                xmlOriginChecker.FileName = m_strOriginDataXMLLocation;
                bool isOrigin = xmlOriginChecker.IsStatusOrigin();
                if(isOrigin)
                {
                    Directory.Delete(m_strOriginBaseDirectory, true);
                    Thread.Sleep(500);
                    if (!Directory.Exists(m_strOriginBaseDirectory))
                    {
                        Directory.CreateDirectory(m_strOriginBaseDirectory);
                    }
                    String strMessageText = "The game has the original state, but the origin-folder was not cleaned up correctly.Fixed it.";
                    IFadingMessageBox fMB = new FadingMessageBox();
                    fMB.ShowAndFade(strMessageText, "Warning", m_dFadingTime, FadingMessageBox.FadingMessageBoxIcon.Warning);
                    return;
                }
                // This point is reached only when backups exist and the game is not marked as
                // original.
                resetToOriginal();
            }
            else
            {                
                String strMessageText = "The game is already in original state.";
                IFadingMessageBox fMB = new FadingMessageBox();
                fMB.ShowAndFade(strMessageText, "Warning", m_dFadingTime, FadingMessageBox.FadingMessageBoxIcon.Warning);               
            }
        }

        private void pbManual_Click(object sender, EventArgs e)
        {
            String strPathToManual = ".\\mods\\manual.html";
            // The HTML file is handed to Process.Start only when it exists; otherwise an error
            // fades out.
            if (System.IO.File.Exists(strPathToManual))
            {
                ProcessStartInfo proc = new ProcessStartInfo(); 
                proc.FileName = strPathToManual;
                Process.Start(proc);
            }
            else
            {
                String strMessageText = "Path to manual file not correct oder file does not exist."; 
                IFadingMessageBox fMB = new FadingMessageBox();
                fMB.ShowAndFade(strMessageText, "Error", m_dFadingTime, FadingMessageBox.FadingMessageBoxIcon.Error);    
            }                        
        }

        private void pbCredits_Click(object sender, EventArgs e)
        {
            String strPathToCredits = ".\\mods\\credits.html";
            // This works like the manual button, with mods\credits.html as the file.
            if (System.IO.File.Exists(strPathToCredits))
            {
                ProcessStartInfo proc = new ProcessStartInfo();
                proc.FileName = strPathToCredits;
                Process.Start(proc);
            }
            else
            {
                String strMessageText = "Path to manual file not correct oder file does not exist.";
                IFadingMessageBox fMB = new FadingMessageBox();
                fMB.ShowAndFade(strMessageText, "Error", m_dFadingTime, FadingMessageBox.FadingMessageBoxIcon.Error);
            }
        }
        #endregion
        #endregion
    }
}
