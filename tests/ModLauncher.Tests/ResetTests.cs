/*
 * Checks the start screen's reset after a mod was applied through the manage screen. The whole
 * game folder must return to its earlier bytes, mods\\origin must end empty, and mods\\data.xml
 * must describe the base game again. Further tests cover a reset that stops because the mod's
 * data.xml is cut short, and a reset of a game that never took a mod, with and without leftovers
 * under mods\\origin.
 */
using System.IO;
using Xunit;

namespace ModLauncher.Tests
{
    public class ResetTests
    {
        [Theory]
        [InlineData("")]
        [InlineData("the mod's folder holds its savegame again")]
        [InlineData("savegames has a subfolder")]
        public void ResetUndoesTheAppliedMod(string strCase)
        {
            using (GameFolder game = new GameFolder())
            {
                // The subfolder exists before the snapshot, so the final comparison requires reset
                // to bring it back along with the plain savegames.
                if (strCase == "savegames has a subfolder")
                {
                    Directory.CreateDirectory(game["savegames\\autosave"]);
                    File.WriteAllText(game["savegames\\autosave\\auto.sav"], "autosave");
                }
                var before = game.Snapshot();
                applyTheMod();
                if (strCase == "the mod's folder holds its savegame again")
                {
                    // Reset then moves the mod's save back into a folder that already holds a file
                    // of that name.
                    Directory.CreateDirectory(game["mods\\Halloween\\savegames"]);
                    File.Copy(game["savegames\\halloween.sav"], game["mods\\Halloween\\savegames\\halloween.sav"]);
                }
                Ui.Run(() =>
                {
                    StartUpForm start = new StartUpForm();
                    start.Show();
                    Assert.Equal("Current Game State: Halloween 1.0", Ui.Label(start, "lblGameState"));
                    Ui.Raise(start, "pbReset", "Click");
                    Assert.Equal("Current Game State: The Guild 2 - Renaissance 4.2", Ui.Label(start, "lblGameState"));
                    start.Close();
                });
                var after = game.Snapshot();
                // data.xml is written anew by XmlDocument, so its values are compared, not its bytes.
                string strDataXml = Path.DirectorySeparatorChar + Path.Combine("mods", "data.xml");
                before.Remove(strDataXml);
                after.Remove(strDataXml);
                Assert.Equal(before, after);
                // Reset must also remove the backups it restored from.
                Assert.Empty(Directory.GetFileSystemEntries(game["mods\\origin"]));
                XMLOriginChecker checker = new XMLOriginChecker();
                checker.OriginFileName = ".\\mods\\data_origin.xml";
                checker.FileName = ".\\mods\\data.xml";
                // The checker is called the same way pbApply_Click calls it, so a following apply
                // would be allowed.
                Assert.True(checker.IsStatusOrigin());
                Assert.Contains("<location>.\\mods</location>", File.ReadAllText(game["mods\\data.xml"]));
            }
        }

        [Fact]
        public void ResetWithAModDataXmlCutShortShowsAnErrorAndChangesNothing()
        {
            using (GameFolder game = new GameFolder())
            {
                applyTheMod();
                game.CutAfterFirstFile("mods\\Halloween\\data.xml");
                // This clears the Info title left by applyTheMod, so the Error asserted below
                // comes from the reset.
                Notices.Clear();
                // The snapshot is taken after the cut, so the truncation itself is not counted as
                // a change; the reset must keep the mod's state label and write nothing.
                var before = game.Snapshot();
                Ui.Run(() =>
                {
                    StartUpForm start = new StartUpForm();
                    start.Show();
                    Ui.Raise(start, "pbReset", "Click");
                    Assert.Equal("Current Game State: Halloween 1.0", Ui.Label(start, "lblGameState"));
                    start.Close();
                });
                Assert.Equal("Error", Notices.Title);
                Assert.Equal(before, game.Snapshot());
            }
        }

        [Theory]
        [InlineData(false, "The game is already in original state.")]
        [InlineData(true, "The game has the original state, but the origin-folder was not cleaned up correctly.Fixed it.")]
        public void ResetOfTheOriginalGameChangesNoGameFile(bool bStaleOrigin, string strNotice)
        {
            using (GameFolder game = new GameFolder())
            {
                // The snapshot is taken before the stale file is written, so equality at the end
                // requires reset to delete that file.
                var before = game.Snapshot();
                if (bStaleOrigin)
                {
                    Directory.CreateDirectory(game["mods\\origin\\Textures\\Hud"]);
                    File.WriteAllText(game["mods\\origin\\Textures\\Hud\\SetGame1.tga"], "stale");
                }
                Ui.Run(() =>
                {
                    StartUpForm start = new StartUpForm();
                    start.Show();
                    Ui.Raise(start, "pbReset", "Click");
                    start.Close();
                });
                // Only the message tells the two cases apart; both leave the game files as they
                // were.
                Assert.Equal(strNotice, Notices.Message);
                Assert.Equal(before, game.Snapshot());
                Assert.Empty(Directory.GetFileSystemEntries(game["mods\\origin"]));
            }
        }

        /// <summary>
        /// Applies the first mod on the manage screen, as a user does before a reset.
        /// </summary>
        private static void applyTheMod()
        {
            // No notice or state is checked here; the callers assert on what the apply left in the
            // folder.
            Ui.Run(() =>
            {
                Form1 manage = new Form1();
                manage.Show();
                Ui.Find<System.Windows.Forms.ListBox>(manage, "lbMods").SelectedIndex = 0;
                Ui.Raise(manage, "pbApply", "Click");
                manage.Close();
            });
        }
    }
}
