/*
 * Drives the manage screen end to end inside a temporary game folder. One test opens the manage
 * screen from the start screen, applies the first listed mod and goes back. It then checks the
 * copied, backed-up and added files, the swapped savegames, the rewritten text table and the
 * recorded game state. A theory checks that each early return of the apply click shows its notice
 * and leaves every file of the folder byte for byte as it was.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ModLauncher.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void ManageAppliesTheSelectedModAndBackShowsTheStartScreenAgain()
        {
            // The folder is the working directory for the whole using block, so the relative
            // .\\mods, .\\savegames and .\\DB paths the forms use resolve inside it.
            using (GameFolder game = new GameFolder())
            {
                // The language that the start screen reads is handed to the manage screen.
                File.WriteAllText(game["config.ini"], "Language = german\n");
                // These are set on the form thread and read only after Ui.Run has joined that
                // thread, so the assertions below see the values the tick stored.
                string strModList = null, strModInformation = null;
                Ui.Run(() =>
                {
                    StartUpForm start = new StartUpForm();
                    start.Show();
                    // ShowDialog blocks the click, so the manage screen is worked from its own loop.
                    Timer timer = new Timer();
                    timer.Interval = 50;
                    timer.Tick += (sender, e) =>
                    {
                        // OpenForms also lists the start screen, hence the type filter; the tick
                        // keeps returning until the dialog exists and is shown.
                        Form1 manage = Application.OpenForms.OfType<Form1>().FirstOrDefault();
                        if (manage == null || !manage.Visible)
                            return;
                        // The timer stops before anything else, so a later tick cannot select and
                        // click a second time while apply runs or after Back.
                        timer.Stop();
                        ListBox lbMods = Ui.Find<ListBox>(manage, "lbMods");
                        strModList = string.Join(";", lbMods.Items.Cast<object>());
                        // Setting the index raises SelectedIndexChanged, which fills
                        // lblModInformation from the matching m_lmModifications entry; the label
                        // is read only after this.
                        lbMods.SelectedIndex = 0;
                        strModInformation = Ui.Label(manage, "lblModInformation");
                        Ui.Raise(manage, "pbApply", "Click");
                        // Back closes the dialog, which returns control to the pbManage click
                        // further down.
                        Ui.Raise(manage, "pbBack", "Click");
                    };
                    timer.Start();
                    // The ticks above run during this call, inside the dialog's modal loop on the
                    // same thread.
                    Ui.Raise(start, "pbManage", "Click");
                    Assert.True(start.Visible);
                    // After Back, the start screen shows the state that applyModification wrote to
                    // mods\\data.xml.
                    Assert.Equal("Current Game State: Halloween 1.0", Ui.Label(start, "lblGameState"));
                    start.Close();
                });
                Assert.Equal("Halloween-Mod", strModList);
                Assert.Equal("Halloween-Mod - ZentaVex - 1.0", strModInformation);
                Assert.Equal("Info", Notices.Title);
                // The changed file now equals the mod's copy, and the bytes it had before apply
                // sit under mods\\origin and differ from it.
                Assert.Equal(File.ReadAllBytes(game["mods\\Halloween\\Textures\\Hud\\SetGame1.tga"]), File.ReadAllBytes(game["Textures\\Hud\\SetGame1.tga"]));
                Assert.NotEqual(File.ReadAllBytes(game["Textures\\Hud\\SetGame1.tga"]), File.ReadAllBytes(game["mods\\origin\\Textures\\Hud\\SetGame1.tga"]));
                Assert.True(File.Exists(game["Textures\\Hud\\Pumpkin.tga"]));
                // After the swap, the mod's save is the only file in savegames, and the game's own
                // save is the only one in the origin copy.
                Assert.Equal(new[] { "halloween.sav" }, Directory.GetFiles(game["savegames"]).Select(Path.GetFileName));
                Assert.Equal(new[] { "base.sav" }, Directory.GetFiles(game["mods\\origin\\savegames"]).Select(Path.GetFileName));
                // Text.dbt is read as UTF-16; the rows with German text show that the language
                // from config.ini reached XMLTextReader.
                Assert.Equal(new[]
                {
                    "; Stand-in for the game's text table: UTF-16, rows of ID, label, text and separator.",
                    "10   \"_MENU_START\"   \"Start\"   |",
                    "11   \"_MENU_QUIT\"   \"Quit\"   |",
                    "12   \"_MENU_SAVE\"   \"Kürbis speichern\"   |",
                    "20   \"_HALLOWEEN\"   \"Fröhliches Halloween\"   |",
                }, File.ReadAllLines(game["DB\\Text.dbt"], Encoding.Unicode));
                Assert.Contains("<location>.\\mods\\Halloween</location>", File.ReadAllText(game["mods\\data.xml"]));
            }
        }

        /// <summary>
        /// Each case makes a different early return in pbApply_Click fire, so applyModification is
        /// never reached.
        /// </summary>
        [Theory]
        [InlineData("no selection", "Warning")]
        [InlineData("another mod active", "Warning")]
        [InlineData("data.xml cut short", "Error")]
        public void ApplyRefusesWithoutASelectionWhileAnotherModIsActiveOrWithABrokenDataXml(string strCase, string strNotice)
        {
            using (GameFolder game = new GameFolder())
            {
                if (strCase == "another mod active")
                {
                    // With a mod selected, a Warning can only come from the origin check, which
                    // this edited version makes fail.
                    File.WriteAllText(game["mods\\data.xml"], File.ReadAllText(game["mods\\data.xml"]).Replace("<version>4.2</version>", "<version>0.9</version>"));
                }
                else if (strCase == "data.xml cut short")
                {
                    // The list still gets an entry for the cut file, but its file list is null, so
                    // the handler stops with an Error.
                    game.CutAfterFirstFile("mods\\Halloween\\data.xml");
                }
                // The snapshot is taken after the edits, so the comparison at the end covers only
                // what the click did.
                var before = game.Snapshot();
                Ui.Run(() =>
                {
                    Form1 manage = new Form1();
                    manage.Show();
                    // Without a selection, SelectedIndex stays -1 and the handler's first check
                    // refuses.
                    if (strCase != "no selection")
                        Ui.Find<ListBox>(manage, "lbMods").SelectedIndex = 0;
                    Ui.Raise(manage, "pbApply", "Click");
                    manage.Close();
                });
                // GameFolder cleared the last notice, so the title here came from this click.
                Assert.Equal(strNotice, Notices.Title);
                Assert.Equal(before, game.Snapshot());
            }
        }
    }
}
