/*
 * Tests IniFile writing and reading strings, integers and hex values, how absent or malformed
 * values fall back to the caller's default, and that Form1 takes its frame list file from the INI
 * file beside the program. Each test deletes its INI file before use; the last also removes its
 * files afterwards, so later tests see Form1's default list.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Ini;
using Xunit;

namespace Rock4SpriteViewer.Tests
{
    public class IniFileTests
    {
        // As Form1 names its file: the program's folder, a backslash, the file name.
        private static string IniPath(string name)
        {
            string path = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + @"\" + name;
            // Deleting first keeps values from an earlier run out of the test.
            File.Delete(path);
            return path;
        }

        [Fact]
        public void WrittenValuesReadBack()
        {
            IniFile ini = new IniFile(IniPath("RoundTrip.ini"));
            ini.WriteString("File", "Palette", "old.pal");
            ini.WriteInt("Size", "Width", -264);
            ini.WriteHex("file", "Index", 0x1A);
            ini.WriteString("File", "Palette", "other.pal");
            // Section and key names match without regard to case, and the second write replaces
            // the first.
            Assert.Equal("other.pal", ini.ReadString("FILE", "palette", "fc.pal"));
            Assert.Equal("other.pal", ini.IniReadValue("File", "Palette"));
            Assert.Equal(-264, ini.ReadInt("Size", "Width", 0));
            Assert.Equal(0x1A, ini.ReadHex("File", "Index", 0));
        }

        [Fact]
        public void MissingOrMalformedValuesGiveTheDefault()
        {
            string path = IniPath("Malformed.ini");
            // Spaces around the key and value are trimmed; 0x1A carries a prefix that ReadHex does
            // not accept.
            File.WriteAllText(path, "[File]\n Text = abc \nHex=0x1A\n");
            IniFile ini = new IniFile(path);
            Assert.Equal("fc.pal", ini.ReadString("File", "Palette", "fc.pal"));
            Assert.Equal("", ini.IniReadValue("File", "Palette"));
            Assert.Equal("abc", ini.IniReadValue("File", "Text"));
            // A value that isn't a number gives the default rather than throwing.
            Assert.Equal(7, ini.ReadInt("File", "Text", 7));
            Assert.Equal(5, ini.ReadHex("File", "Hex", 5));
        }

        [Fact]
        public void Form1TakesItsListFileFromTheIniFile()
        {
            string path = IniPath("Rock4SpriteViewer.ini");
            string listPath = AppDomain.CurrentDomain.BaseDirectory + "OtherFrames.txt";
            File.WriteAllText(listPath, "boss,scroll,1A\n");
            new IniFile(path).WriteString("File", "FrameList", "OtherFrames.txt");
            try
            {
                using (Form1 form = new Form1())
                {
                    Assert.Equal("boss,scroll,1A", SyntheticRom.Find<ListBox>(form, "lbFrame").Items[0]);
                }
            }
            finally
            {
                File.Delete(path);
                File.Delete(listPath);
            }
        }
    }
}
