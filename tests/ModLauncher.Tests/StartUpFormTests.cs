/*
 * Drives the launcher's start form and its second form through their UI events inside a prepared
 * game folder, and checks what they show, which notice they raise and which file they leave
 * behind. Each test opens a GameFolder in a using block, so its files exist only while the test
 * runs. Form work is done inside Ui.Run. Notices.Title is then checked after Ui.Run returns: a
 * null title means no notice was raised, and "Error" or "Warning" names the notice that was.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ModLauncher.Tests
{
    public class StartUpFormTests
    {
        [Fact]
        public void StartShowsTheGameStateFromDataXml()
        {
            using (new GameFolder())
            {
                Ui.Run(() =>
                {
                    StartUpForm form = new StartUpForm();
                    form.Show();
                    Assert.True(form.Visible);
                    // The label must show the game state read from the folder's data.xml.
                    Assert.Equal("Current Game State: The Guild 2 - Renaissance 4.2", Ui.Label(form, "lblGameState"));
                    form.Close();
                });
                Assert.Null(Notices.Title);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void StartWithoutARequiredFileShowsAnErrorAndCloses(bool bKeptUnderAnotherName)
        {
            using (GameFolder game = new GameFolder())
            {
                // With a copy kept under a .bak name, the launcher must still treat the file as
                // missing, because only the exact file name counts.
                if (bKeptUnderAnotherName)
                    File.Copy(game["Textures\\Hud\\SetGame1.tga"], game["Textures\\Hud\\SetGame1.tga.bak"]);
                File.Delete(game["Textures\\Hud\\SetGame1.tga"]);
                assertStartCloses();
            }
        }

        [Fact]
        public void StartWithoutDataXmlShowsAnErrorAndCloses()
        {
            using (GameFolder game = new GameFolder())
            {
                File.Delete(game["mods\\data.xml"]);
                assertStartCloses();
            }
        }

        [Theory]
        [InlineData("author")]
        [InlineData("version")]
        [InlineData("title")]
        [InlineData("location")]
        public void StartWithDataXmlShortOfAnElementShowsAnErrorAndCloses(string strElement)
        {
            using (GameFolder game = new GameFolder())
            {
                string strDataXml = game["mods\\data.xml"];
                string[] astrLines = File.ReadAllLines(strDataXml);
                // Dropping every line that contains the opening tag removes that element. For
                // "author", a line such as <author>…</author> disappears while the other three
                // elements stay.
                File.WriteAllLines(strDataXml, Array.FindAll(astrLines, s => !s.Contains("<" + strElement)));
                assertStartCloses();
            }
        }

        [Theory]
        [InlineData("Language = german", "german", null)]
        [InlineData("Language = french", "french", null)]
        [InlineData("Language = none", "english", "Warning")]
        public void StartReadsTheLanguageFromConfigIni(string strConfigLine, string strLanguage, string strNotice)
        {
            using (GameFolder game = new GameFolder())
            {
                // Overwriting config.ini leaves only the one Language line. An unknown value such
                // as "none" falls back to "english" and raises a Warning notice.
                File.WriteAllText(game["config.ini"], strConfigLine + "\n");
                Ui.Run(() =>
                {
                    StartUpForm form = new StartUpForm();
                    form.Show();
                    Assert.True(form.Visible);
                    // The chosen language sits only in a private field, so reflection reads it.
                    Assert.Equal(strLanguage, typeof(StartUpForm).GetField("m_strLanguage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                    form.Close();
                });
                Assert.Equal(strNotice, Notices.Title);
            }
        }

        [Fact]
        public void HoverShowsTheOverImageAndLeaveTheStdImage()
        {
            using (new GameFolder())
            {
                int iButtons = 0;
                Ui.Run(() =>
                {
                    // Both forms are checked in one pass, and their button counts add up.
                    Form[] aForms = { new StartUpForm(), new Form1() };
                    foreach (Form form in aForms)
                    {
                        foreach (Control control in form.Controls)
                        {
                            PictureBox pbButton = control as PictureBox;
                            // Picture boxes whose names end in "Logo" are images rather than
                            // buttons, so they are not counted.
                            if (pbButton == null || pbButton.Name.EndsWith("Logo"))
                                continue;
                            iButtons++;
                            // Each button's placeholder images have a colour of their own.
                            string strImage = "btn" + pbButton.Name.Substring(2);
                            Ui.Raise(form, pbButton.Name, "MouseHover");
                            // Comparing one pixel against the resource's pixel shows which image
                            // is loaded, because the over and std images differ in colour.
                            Assert.Equal(colour(strImage + "_over"), ((Bitmap)pbButton.Image).GetPixel(0, 0));
                            Ui.Raise(form, pbButton.Name, "MouseLeave");
                            Assert.Equal(colour(strImage + "_std"), ((Bitmap)pbButton.Image).GetPixel(0, 0));
                        }
                        form.Dispose();
                    }
                });
                // Nine buttons in total across the two forms; one button more or fewer fails the
                // test.
                Assert.Equal(9, iButtons);
            }
        }

        [Theory]
        [InlineData("pbManual", "mods\\manual.html")]
        [InlineData("pbCredits", "mods\\credits.html")]
        public void ManualAndCreditsShowAnErrorWhenTheFileIsMissing(string strButton, string strFile)
        {
            using (GameFolder game = new GameFolder())
            {
                File.Delete(game[strFile]);
                Ui.Run(() =>
                {
                    StartUpForm form = new StartUpForm();
                    form.Show();
                    Ui.Raise(form, strButton, "Click");
                    form.Close();
                });
                Assert.Equal("Error", Notices.Title);
            }
        }

        [Fact]
        public void StartGameStartsTheGameInTheWorkingFolder()
        {
            using (GameFolder game = new GameFolder())
            {
                Ui.Run(() =>
                {
                    StartUpForm form = new StartUpForm();
                    form.Show();
                    // The form is not closed here, so the game start triggered by the click is
                    // left running.
                    Ui.Raise(form, "pbStartGame", "Click");
                });
                string strLog = game["game.log"];
                // Polls for the log up to 100 times at 100 ms intervals, about ten seconds,
                // because the game writes it after the click returns.
                for (int i = 0; i < 100 && !File.Exists(strLog); i++)
                    System.Threading.Thread.Sleep(100);
                // The log's trimmed text must equal the folder root, so the game must have started
                // with that folder as its working directory.
                Assert.Equal(game.Root, File.ReadAllText(strLog).Trim());
            }
        }

        private static Color colour(string strImage)
        {
            // Reads pixel (0,0) of the named embedded resource, the colour that identifies each
            // placeholder image.
            return ((Bitmap)Properties.Resources.ResourceManager.GetObject(strImage)).GetPixel(0, 0);
        }

        private static void assertStartCloses()
        {
            Ui.Run(() =>
            {
                StartUpForm form = new StartUpForm();
                form.Show();
                // Visible is false right after Show, which means the form closed itself while
                // loading.
                Assert.False(form.Visible);
            });
            Assert.Equal("Error", Notices.Title);
        }
    }
}
