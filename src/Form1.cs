using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ModLauncher
{
    /// <summary>
    /// The manage screen: lists the mods under .\\mods, shows the selected one and applies it to
    /// the game. Applying mirrors StartUpForm.resetToOriginal.
    /// </summary>
    public partial class Form1 : Form
    {
        #region Private Members
        private static String m_strModDirectory = ".\\mods";
        private static String m_strOriginBaseDirectory = m_strModDirectory + "\\origin";
        private static double m_dFadingTime = 3.0;
        /// <summary>
        /// One entry per line of lbMods, in the same order.
        /// </summary>
        private List<Modification> m_lmModifications;
        private String m_strLanguage;
        #endregion

        /// <summary>
        /// Language of the shown titles ("english", "german", "french"), read by the start screen
        /// from config.ini. Set it before the form is shown.
        /// </summary>
        public String Language
        {
            set { m_strLanguage = value; }
            get { return m_strLanguage; }
        }

        /// <summary>
        /// Ctor
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            initialise();
        }

        private void initialise()
        {
            m_lmModifications = new List<Modification>();
            m_strLanguage = "english";
        }

        #region Helper Methods
        /// <summary>
        /// Lists every folder under .\\mods with a data.xml, leaving out the origin folder.
        /// </summary>
        private void fillModList()
        {
            ModDirLister modDirLister = new ModDirLister();
            modDirLister.StartDirectory = m_strModDirectory;
            foreach (String strDirectory in modDirLister.getModDirectoryList())
            {
                String strLocation = m_strModDirectory + "\\" + Path.GetFileName(strDirectory);
                String strDataFile = Path.Combine(strLocation, "data.xml");
                if (strLocation == m_strOriginBaseDirectory || !File.Exists(strDataFile))
                {
                    continue;
                }
                XMLModReader reader = new XMLModReader();
                reader.XMLFilename = strDataFile;
                reader.generateFileList();
                Modification Mod = new Modification();
                Mod.Information = reader.getModInformation();
                Mod.FileInformationList = reader.getFileList();
                Mod.Location = strLocation;
                m_lmModifications.Add(Mod);
                lbMods.Items.Add(getTitle(Mod.Information.Title));
            }
        }

        /// <summary>
        /// The title in the chosen language, else the english one.
        /// </summary>
        private String getTitle(Titles tTitles)
        {
            String strTitle = null;
            if (m_strLanguage == "german")
            {
                strTitle = tTitles.german;
            }
            else if (m_strLanguage == "french")
            {
                strTitle = tTitles.french;
            }
            return strTitle ?? tTitles.english;
        }

        /// <summary>
        /// Backs up and replaces the "changed" files, adds the "new" ones, swaps the savegames,
        /// changes Text.dbt and rewrites mods\\data.xml to describe the mod.
        /// </summary>
        private void applyModification(Modification Mod)
        {
            foreach (FileInformation fileInformation in Mod.FileInformationList)
            {
                // As in resetToOriginal, the place in the game is the path less its first three
                // segments (".", "mods" and the mod's folder), under "." and under mods\\origin.
                var dirs = Path.GetDirectoryName(fileInformation.FilePath).Split('\\', '/');
                String strGamePath = Path.Combine(String.Join("\\", dirs, 3, dirs.Length - 3), Path.GetFileName(fileInformation.FilePath));
                String strPathToFile = Path.Combine(".", strGamePath);
                String strOriginPathToFile = Path.Combine(m_strOriginBaseDirectory, strGamePath);
                if (fileInformation.FileStatus == "changed" && File.Exists(strPathToFile))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(strOriginPathToFile));
                    File.Copy(strPathToFile, strOriginPathToFile, true);
                }
                if (fileInformation.FileStatus == "changed" || fileInformation.FileStatus == "new")
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(strPathToFile));
                    File.Copy(fileInformation.FilePath, strPathToFile, true);
                }
            }
            // The game's savegames go to the origin folder first, then the mod's take their
            // place; resetToOriginal moves them back in the opposite order.
            SavegameMover sgMover = new SavegameMover();
            sgMover.Source = ".\\savegames";
            sgMover.Destination = m_strOriginBaseDirectory + "\\savegames";
            bool bSavegamesMoved = sgMover.moveSavegames();
            sgMover.Source = Mod.Location + "\\savegames";
            sgMover.Destination = ".\\savegames";
            if (!sgMover.moveSavegames() || !bSavegamesMoved)
            {
                showNotice("Savegames could not be moved.", "Error", FadingMessageBox.FadingMessageBoxIcon.Error);
            }
            // Text.dbt is backed up where resetToOriginal restores it from.
            String strTextXML = Path.Combine(Mod.Location, "text.xml");
            if (File.Exists(strTextXML))
            {
                Directory.CreateDirectory(m_strOriginBaseDirectory + "\\DB");
                File.Copy(".\\DB\\Text.dbt", m_strOriginBaseDirectory + "\\DB\\Text.dbt", true);
                XMLTextReader xmlTextReader = new XMLTextReader();
                xmlTextReader.XMLFile = strTextXML;
                xmlTextReader.Language = m_strLanguage;
                xmlTextReader.TextFileLocation = ".\\DB\\Text.dbt";
                xmlTextReader.Modify();
            }
            StartUpForm.writeGameState(Mod.Information.Version, Mod.Information.Author, Mod.Location, Mod.Information.Title);
        }

        private void showNotice(String strMessageText, String strTitle, FadingMessageBox.FadingMessageBoxIcon icon)
        {
            IFadingMessageBox fMB = new FadingMessageBox();
            fMB.ShowAndFade(strMessageText, strTitle, m_dFadingTime, icon);
        }
        #endregion
        #region Form-Stuff
        private void Form1_Load(object sender, EventArgs e)
        {
            fillModList();
        }

        private void lbMods_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModInformation Information = m_lmModifications[lbMods.SelectedIndex].Information;
            lblModInformation.Text = getTitle(Information.Title) + " - " + Information.Author + " - " + Information.Version;
        }

        #region Buttons Action
        /// <summary>
        /// Hover swaps in the "_over" image and leave restores "_std", as on the start screen.
        /// </summary>
        private void pbApply_MouseHover(object sender, EventArgs e)
        {
            ((PictureBox)sender).Image = ModLauncher.Properties.Resources.btnApply_over;
        }

        private void pbApply_MouseLeave(object sender, EventArgs e)
        {
            ((PictureBox)sender).Image = ModLauncher.Properties.Resources.btnApply_std;
        }

        private void pbBack_MouseHover(object sender, EventArgs e)
        {
            ((PictureBox)sender).Image = ModLauncher.Properties.Resources.btnBack_over;
        }

        private void pbBack_MouseLeave(object sender, EventArgs e)
        {
            ((PictureBox)sender).Image = ModLauncher.Properties.Resources.btnBack_std;
        }

        private void pbCancel_MouseHover(object sender, EventArgs e)
        {
            ((PictureBox)sender).Image = ModLauncher.Properties.Resources.btnCancel_over;
        }

        private void pbCancel_MouseLeave(object sender, EventArgs e)
        {
            ((PictureBox)sender).Image = ModLauncher.Properties.Resources.btnCancel_std;
        }
        #endregion
        #region Buttons Click
        private void pbApply_Click(object sender, EventArgs e)
        {
            if (lbMods.SelectedIndex < 0)
            {
                showNotice("No mod selected.", "Warning", FadingMessageBox.FadingMessageBoxIcon.Warning);
                return;
            }
            // Only the base game takes a mod, as pbReset_Click decides it on the start screen.
            XMLOriginChecker xmlOriginChecker = new XMLOriginChecker();
            xmlOriginChecker.OriginFileName = Path.Combine(m_strModDirectory, "data_origin.xml");
            xmlOriginChecker.FileName = Path.Combine(m_strModDirectory, "data.xml");
            if (!xmlOriginChecker.IsStatusOrigin())
            {
                showNotice("Another mod is active. Reset the game first.", "Warning", FadingMessageBox.FadingMessageBoxIcon.Warning);
                return;
            }
            // A data.xml that could not be read lists no files, and nothing is applied.
            if (m_lmModifications[lbMods.SelectedIndex].FileInformationList == null)
            {
                showNotice("The mod's data.xml could not be read.", "Error", FadingMessageBox.FadingMessageBoxIcon.Error);
                return;
            }
            applyModification(m_lmModifications[lbMods.SelectedIndex]);
            showNotice("Mod applied", "Info", FadingMessageBox.FadingMessageBoxIcon.Information);
        }

        private void pbBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void pbCancel_Click(object sender, EventArgs e)
        {
            // Ends the whole application, as Close does on the start screen.
            Application.Exit();
        }
        #endregion
        #endregion
    }
}
