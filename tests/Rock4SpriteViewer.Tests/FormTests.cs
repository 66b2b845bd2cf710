/*
 * Checks that Form1 loads a ROM built in code into its lists, and that RomImage rejects a file one
 * byte short or with its fourth header byte cleared.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Rock4SpriteViewer.Tests.SyntheticRom;

namespace Rock4SpriteViewer.Tests
{
    public class FormTests
    {
        [Fact]
        public void Form1OpensASyntheticRom()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                form.OpenRom(WriteFile(Build()));
                Assert.True(Find<ListBox>(form, "lbFrame").Items.Count >= 512);
                // lvSpriteRef has one row per frame number, 0x000 to 0x1FF.
                Assert.Equal(512, Find<ListView>(form, "lvSpriteRef").Items.Count);
            }
        }

        [Fact]
        public void RomImageRefusesShortOrHeaderlessFiles()
        {
            byte[] rom = Build();
            // 0x8000F is one byte less than the 0x80010 that Build produces.
            Assert.Equal("Invalid ROM file size.", Assert.Throws<Exception>(() => new RomImage(WriteFile(rom.Take(0x8000F).ToArray()))).Message);
            rom[3] = 0;
            Assert.Equal("Invalid ROM header.", Assert.Throws<Exception>(() => new RomImage(WriteFile(rom))).Message);
        }
    }
}
