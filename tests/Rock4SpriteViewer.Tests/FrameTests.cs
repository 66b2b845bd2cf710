/*
 * Tests how frames, pattern tables and palettes are read from a ROM built in code and drawn into
 * 8-bit indexed bitmaps. The form test selects list entries and checks labels and pixels, while
 * the others call LoadImage, DrawSprite and DrawPatternTable directly. Pixel returns the raw index
 * byte, so drawn values are palette entries, or palette slots where the identity palette is used.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Rock4SpriteViewer.Tests.SyntheticRom;

namespace Rock4SpriteViewer.Tests
{
    public class FrameTests
    {
        private NESGraphic _nesGraph = new NESGraphic(new FCPalette(AppDomain.CurrentDomain.BaseDirectory + "fc.pal"));
        /// <summary>
        /// An identity palette: slot n holds n, so a pixel reads group × 4 + colour.
        /// </summary>
        private byte[] _palette = Enumerable.Range(0, 16).Select(i => (byte)i).ToArray();

        [Fact]
        public void SelectingAFrameShowsItsDataPiecesAndPatternTable()
        {
            using (Form1 form = new Form1())
            {
                form.OpenRom(WriteFile(Build()));
                ListBox lbFrame = Find<ListBox>(form, "lbFrame");
                // Entries read as name, write type and hex index, so overwriting them decides
                // which pattern data the next selection loads.
                lbFrame.Items[1] = "one,stage,1";
                lbFrame.Items[2] = "two,scroll,1A";
                lbFrame.SelectedIndex = 1;
                // Frame 1's first byte, 01, is the piece count less one; its second, 05, is the
                // location index.
                Assert.Equal("2", Find<Label>(form, "labelSpNum").Text);
                Assert.Equal("$05", Find<Label>(form, "labelLocIndex").Text);
                Assert.Equal("01 05 01 00 02 41 ", Find<TextBox>(form, "tbSpData").Text);
                Assert.Equal("ステージ", Find<Label>(form, "labelWriteType").Text);
                // Only the last eight bytes come from stage 1's palette block; LoadImage leaves
                // the first eight alone.
                Assert.Equal("0F 0F 2C 11 0F 0F 20 37 0F 21 22 23 0F 24 25 26 ", Find<Label>(form, "labelPalette").Text);
                Image frame = Find<PictureBox>(form, "pbFrame").Image;
                // Piece 0 at the centre (132); piece 1, 8 pixels right, is mirrored, so its left
                // pixel (colour 3 of group 1) lands at its right edge and colour 0 leaves the background.
                Assert.Equal(0x2C, Pixel(frame, 132, 132));
                Assert.Equal(0x0F, Pixel(frame, 140, 132));
                // 0x37 is slot 7 of the palette above, colour 3 of group 1 from attribute 0x41;
                // 0x2C at the centre is slot 2.
                Assert.Equal(0x37, Pixel(frame, 147, 132));
                // Tile 1 sits at x 8 of the table image, its top-left pixel colour 2 drawn with
                // group 0.
                Assert.Equal(0x2C, Pixel(Find<PictureBox>(form, "pbPatternTable").Image, 8, 0));
                lbFrame.SelectedIndex = 2;
                Assert.Equal("スクロール", Find<Label>(form, "labelWriteType").Text);
                Assert.Equal("1A", Find<Label>(form, "labelWriteIndex").Text);
                // Frame 0x100's pointer is zero, and frame still holds the image read earlier, so
                // this passes only if that same bitmap is redrawn with nothing on it.
                lbFrame.SelectedIndex = 0x100;
                Assert.Equal(0x0F, Pixel(frame, 132, 132));
            }
        }

        [Fact]
        public void LoadImageCountsStagePagesAndScrollTilesAndReadsThePaletteBlock()
        {
            byte[] rom = Build();
            Rock4Graphic r4graph = Open(rom);
            byte[] patternTable = Enumerable.Repeat((byte)0xEE, 0x1400).ToArray();
            byte[] palette = new byte[16];
            // Stage 0: no palette block, one page, and its command with destination 05 skipped.
            r4graph.LoadImage(patternTable, palette, 0, 0);
            // Command 03 01 80 10 copies one 0x100-byte page from file offset 0x6010 to the
            // table's start.
            Assert.Equal(rom.Skip(0x6010).Take(0x100), patternTable.Take(0x100));
            Assert.Equal(0xEE, patternTable[0x100]);
            Assert.Equal(new byte[16], palette);
            r4graph.LoadImage(patternTable, palette, 0, 1);
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 0, 0, 0, 0x0F, 0x21, 0x22, 0x23, 0x0F, 0x24, 0x25, 0x26 }, palette);
            // Scroll 1A: a count of 2 copies two tiles.
            patternTable = Enumerable.Repeat((byte)0xEE, 0x1400).ToArray();
            // For scroll data the count is in 16-byte tiles, so 2 gives 0x20 bytes.
            r4graph.LoadImage(patternTable, palette, 1, 0x1A);
            Assert.Equal(rom.Skip(0x6010).Take(0x20), patternTable.Take(0x20));
            Assert.Equal(0xEE, patternTable[0x20]);
        }

        [Fact]
        public void DrawSpriteFlipsAndLeavesColourZero()
        {
            // Tile 0 has colour 3 at its top-left pixel and colour 0 everywhere else.
            byte[] patternTable = new byte[16];
            patternTable[0] = 0x80;
            patternTable[8] = 0x80;
            // Each row: attribute, then the x and y where the colour-3 pixel must land; bit 6
            // flips across, bit 7 down, bits 0 and 1 pick the group.
            int[,] cases = { { 0x00, 0, 0 }, { 0x40, 7, 0 }, { 0x81, 0, 7 }, { 0xC2, 7, 7 } };
            for (int c = 0; c < 4; c++)
            {
                byte attr = (byte)cases[c, 0];
                Bitmap bmp = _nesGraph.CreateBitMap(8, 8);
                BitmapData bmpd = bmp.LockBits(new Rectangle(0, 0, 8, 8), ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);
                _nesGraph.DrawSprite(bmpd, patternTable, _palette, 0, 0, 0, attr);
                bmp.UnlockBits(bmpd);
                for (int y = 0; y < 8; y++)
                {
                    for (int x = 0; x < 8; x++)
                    {
                        bool drawn = x == cases[c, 1] && y == cases[c, 2];
                        // For attribute 0xC2 this is 3 + 2 × 4 = 11; every other pixel must still
                        // read 0x0F.
                        Assert.Equal(drawn ? 3 + (attr & 3) * 4 : 0x0F, Pixel(bmp, x, y));
                    }
                }
            }
        }

        [Fact]
        public void DrawTileTakesBit7FirstAndTheLowPlaneAsBit0()
        {
            // Tile 0x23 lands at (24, 16); its rows 0 and 1 hold every value at every column.
            byte[] patternTable = new byte[4096];
            // 0x23 is row 2, column 3 of the 16-tile-wide table, hence (24, 16).
            patternTable[0x23 * 16 + 0] = 0xAA;
            patternTable[0x23 * 16 + 8] = 0xCC;
            patternTable[0x23 * 16 + 1] = 0x55;
            patternTable[0x23 * 16 + 9] = 0x33;
            Bitmap bmp = _nesGraph.CreateBitMap(128, 128);
            _nesGraph.DrawPatternTable(bmp, patternTable, _palette, 1);
            // Pixel x takes bit 7 − x of each plane, low plane as bit 0, plus 4 for group 1: 0xAA
            // and 0xCC give 7 at x 0 and 4 at x 3, so colour 0 is drawn here.
            int[] row0 = { 7, 6, 5, 4, 7, 6, 5, 4 };
            int[] row1 = { 4, 5, 6, 7, 4, 5, 6, 7 };
            for (int x = 0; x < 8; x++)
            {
                Assert.Equal(row0[x], Pixel(bmp, 24 + x, 16));
                Assert.Equal(row1[x], Pixel(bmp, 24 + x, 17));
            }
        }
    }
}
