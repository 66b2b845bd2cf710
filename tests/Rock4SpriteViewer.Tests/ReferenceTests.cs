/*
 * Tests the reference tables: for each frame, which animations use it, and for each location
 * index, which frames use it. One test reads the form's list views and their CSV export; the other
 * adds bad pointers and data to the ROM and checks that Rock4Graphic's count lists match its index
 * lists, with and without filtering.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static Rock4SpriteViewer.Tests.SyntheticRom;

namespace Rock4SpriteViewer.Tests
{
    public class ReferenceTests
    {
        /// <summary>
        /// Checks only the leading cells given, in order.
        /// </summary>
        private static void AssertRow(ListViewItem item, params string[] cells)
        {
            for (int i = 0; i < cells.Length; i++)
            {
                Assert.Equal(cells[i], item.SubItems[i].Text);
            }
        }

        [Fact]
        public void ReferenceListsFillAndSaveAsCsv()
        {
            using (Form1 form = new Form1())
            {
                form.OpenRom(WriteFile(Build()));
                ListView lvSpriteRef = Find<ListView>(form, "lvSpriteRef");
                ListView lvLocRef = Find<ListView>(form, "lvLocRef");
                // Animation 1 lists frame 01 twice but counts it once.
                AssertRow(lvSpriteRef.Items[1], "001", "1", "01 ");
                // Animation 2's first byte has bit 7 set, so its frame byte 01 means 0x101.
                AssertRow(lvSpriteRef.Items[0x101], "101", "1", "02 ");
                AssertRow(lvLocRef.Items[5], "05", "2", "001 002 ");
                string path = Path.GetTempFileName();
                new TabPageReferenceManager().SaveListView(lvLocRef, path);
                string[] lines = File.ReadAllLines(path, Encoding.GetEncoding("Shift_JIS"));
                // A header line plus one line per location, 00 to FF.
                Assert.Equal(257, lines.Length);
                Assert.Equal("Location,Count,Frames", lines[0]);
                Assert.Equal("05,2,001 002 ", lines[6]);
                // Bank 1 of the image holds no pointers.
                Find<ComboBox>(form, "cbBank").SelectedIndex = 1;
                AssertRow(lvLocRef.Items[5], "05", "0", "");
            }
        }

        [Fact]
        public void IndexListsFollowTheFiltersOfTheCounts()
        {
            byte[] rom = Build();
            int animLow = Address.spriteAnimationAddrLow[0], animHigh = Address.spriteAnimationAddrHigh[0];
            int frameLow = Address.spritePatternAddrLow[0], frameHigh = Address.spritePatternAddrHigh[0];
            // Animation 0 is skipped; frame byte 0 is never listed, even as 0x100; a high byte
            // below 0x80 and a size byte above 0x40 count only without filtering.
            Point(rom, animLow, animHigh, 0, Bank0, 0x8220, 0x00, 0x00, 0x04);
            // Animation 3's bit 7 turns frame byte 00 into 0x100.
            Point(rom, animLow, animHigh, 3, Bank0, 0x8230, 0x80, 0x00, 0x00);
            // High byte 0x7F; the data still sits at Bank0 + 0x7F00 in the file.
            Point(rom, animLow, animHigh, 4, Bank0, 0x7F00, 0x00, 0x00, 0x03);
            // Frames 4, 5 and 0x100 all point at location 07; frame 4's first byte is 0x41, frame
            // 5's pointer high byte 0x7F.
            Point(rom, frameLow, frameHigh, 4, Bank0, 0x8030, 0x41, 0x07);
            Point(rom, frameLow, frameHigh, 5, Bank0, 0x7F20, 0x00, 0x07);
            Point(rom, frameLow, frameHigh, 0x100, Bank0, 0x8040, 0x00, 0x07);
            Rock4Graphic r4graph = Open(rom);
            foreach (bool exceptInvalidData in new[] { true, false })
            {
                string[] frames = r4graph.CreateSpriteFrameReferenceIndexList(0, exceptInvalidData);
                string[] locations = r4graph.CreateSpriteLocationReferenceIndexList(0, exceptInvalidData);
                int[] frameCounts = r4graph.CreateSpriteFrameReferenceCountList(0, exceptInvalidData);
                int[] locationCounts = r4graph.CreateSpriteLocationReferenceCountList(0, exceptInvalidData);
                for (int i = 0; i < 0x200; i++)
                {
                    // Each count must equal the number of entries in the matching space-separated
                    // list.
                    Assert.Equal(frameCounts[i], frames[i].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length);
                }
                for (int i = 0; i < 0x100; i++)
                {
                    Assert.Equal(locationCounts[i], locations[i].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length);
                }
                // Frame 4's only reference is animation 0, which is skipped.
                Assert.Equal("", frames[4]);
                Assert.Equal("", frames[0x100]);
                Assert.Equal(exceptInvalidData ? "" : "04 ", frames[3]);
                // Filtering drops frame 4 for its first byte and frame 5 for its pointer; 0x100 is
                // left out either way.
                Assert.Equal(exceptInvalidData ? "" : "004 005 ", locations[7]);
            }
        }
    }
}
