/*
 * Tests the text-table editing: matching and replacing single rows in memory, and writing edits
 * and added rows back to DB\Text.dbt. The file tests call fillDataList, then changeText or
 * addText, then SubmitChanges. They read the file back as UTF-16, so repeated loads and submits
 * can be seen not to duplicate rows.
 */
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace ModLauncher.Tests
{
    public class TextRulesTests
    {
        [Fact]
        public void ARowIsReplacedOnlyWhenIdAndLabelMatchWithAtLeastTwoCharacters()
        {
            DataRowProcessor processor = new DataRowProcessor();
            // The stored label and text keep their quotes, while the arguments to replaceDataRow
            // are passed without them.
            processor.DataRowList.Add(new Datarow { ID = "12", Label = "\"_MENU_SAVE\"", TextGerman = "\"Save\"", Separator = "|" });
            Assert.False(processor.replaceDataRow("12", "_MENU_QUIT", "Saved"));
            Assert.False(processor.replaceDataRow("13", "_MENU_SAVE", "Saved"));
            // A one-character text is rejected, while "Saved" is accepted.
            Assert.False(processor.replaceDataRow("12", "_MENU_SAVE", "S"));
            Assert.Empty(processor.ReplacedRowsIndices);
            Assert.True(processor.replaceDataRow("12", "_MENU_SAVE", "Saved"));
            Assert.Equal(new[] { 0 }, processor.ReplacedRowsIndices);
            // The new text is stored wrapped in quotes, and the separator is kept as it was.
            Assert.Equal("\"Saved\"", processor.DataRowList[0].TextGerman);
            Assert.Equal("|", processor.DataRowList[0].Separator);
        }

        [Fact]
        public void EditsAfterAReloadOrASubmitMatchTheRowsOfTheFile()
        {
            using (GameFolder game = new GameFolder())
            {
                TextModificator modificator = new TextModificator();
                modificator.TextFileName = ".\\DB\\Text.dbt";
                modificator.fillDataList();
                // Loading twice must not double the rows, or the later edits would hit duplicates.
                modificator.fillDataList();
                Assert.True(modificator.changeText("12", "_MENU_SAVE", "Saved"));
                Assert.True(modificator.addText("20", "_NEW", "New row"));
                Assert.True(modificator.SubmitChanges());
                Assert.True(modificator.changeText("12", "_MENU_SAVE", "Saved again"));
                Assert.True(modificator.SubmitChanges());
                string[] astrLines = File.ReadAllLines(game["DB\\Text.dbt"], Encoding.Unicode);
                // Past the first three lines, row 12 appears once with its last text, and row 20
                // once. The fields are separated by three spaces and each row ends in a pipe.
                Assert.Equal(new[] { "12   \"_MENU_SAVE\"   \"Saved again\"   |", "20   \"_NEW\"   \"New row\"   |" }, astrLines.Skip(3));
            }
        }

        [Fact]
        public void AnAddedRowIsAppendedToTheFileOnce()
        {
            using (GameFolder game = new GameFolder())
            {
                for (int i = 0; i < 2; i++)
                {
                    TextModificator modificator = new TextModificator();
                    modificator.TextFileName = ".\\DB\\Text.dbt";
                    modificator.fillDataList();
                    // On the second pass the row already exists, so addText returns false and
                    // SubmitChanges returns false.
                    Assert.Equal(i == 0, modificator.addText("20", "_NEW", "New row"));
                    Assert.Equal(i == 0, modificator.SubmitChanges());
                }
                string[] astrLines = File.ReadAllLines(game["DB\\Text.dbt"], Encoding.Unicode);
                // Five lines means the new row was appended exactly once across both passes.
                Assert.Equal(5, astrLines.Length);
                Assert.Equal("20   \"_NEW\"   \"New row\"   |", astrLines.Last());
            }
        }
    }
}
