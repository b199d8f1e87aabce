/*
 * Runs Main with /createxml through reflection in a temporary game folder and checks the data.xml
 * it writes for the Halloween mod. Every file element must be marked changed, and the listed paths
 * must equal the folder's files whose names are longer than four characters.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Xunit;

namespace ModLauncher.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void CreateXmlListsTheFilesOfTheHalloweenFolderAsChanged()
        {
            using (GameFolder game = new GameFolder())
            {
                // The name a.pk has exactly four characters, so the expected list leaves it out.
                File.WriteAllText(game["mods\\Halloween\\a.pk"], "a name of four characters");
                typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new[] { "/createxml" } });
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(game["mods\\Halloween\\data.xml"]);
                var files = xmlDocument.SelectNodes("//file").Cast<XmlNode>().ToList();
                Assert.All(files, file => Assert.Equal("changed", file["state"].InnerText));
                // Both sides use forward slashes and sorted order, so neither separators nor
                // listing order affect the comparison.
                var listed = files.Select(file => file["path"].InnerText.Replace('\\', '/')).OrderBy(s => s);
                var expected = Directory.GetFiles(game["mods\\Halloween"], "*", SearchOption.AllDirectories)
                    .Where(s => Path.GetFileName(s).Length > 4)
                    .Select(s => "./mods/Halloween" + s.Substring(game["mods\\Halloween"].Length)).OrderBy(s => s);
                Assert.Equal(expected, listed);
                Assert.Contains("./mods/Halloween/Textures/Hud/Pumpkin.tga", listed);
            }
        }
    }
}
