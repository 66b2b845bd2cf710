using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Rock4SpriteViewer.Tests
{
    /// <summary>
    /// Builds a ROM image in code: the iNES header, then 0x80000 bytes with pointers at the
    /// Address tables of bank 0 and known data behind them.
    /// </summary>
    static class SyntheticRom
    {
        // File offset minus CPU address: bank 0 sprite data, stage blocks and scroll blocks.
        public const int Bank0 = 0x14010 - 0x8000;
        public const int Stage = 0x50010 - 0xA000;
        public const int Scroll = 0x52010 - 0xA000;

        public static byte[] Build()
        {
            byte[] rom = new byte[0x80010];
            Array.Copy(new byte[] { 0x4E, 0x45, 0x53, 0x1A }, rom, 4);
            // Tiles that the copy commands take from 0x6010 (type 03, high byte 80).
            for (int i = 0; i < 0x200; i++)
            {
                rom[0x6010 + i] = (byte)(i * 7 + 3);
            }
            // Tile 1 has colour 2 and tile 2 colour 3 at the left of each row, colour 0 elsewhere.
            for (int i = 0; i < 8; i++)
            {
                rom[0x6020 + i] = 0x00;
                rom[0x6028 + i] = 0x80;
                rom[0x6030 + i] = 0x80;
                rom[0x6038 + i] = 0x80;
            }
            // Stage 0 has no palette block, one page and a command below 0x10; stage 1 has a palette.
            Point(rom, Address.patternTableStageLow, Address.patternTableStageHigh, 0, Stage, 0xA000, 0xFF, 0x03, 0x01, 0x80, 0x10, 0x03, 0x01, 0x81, 0x05, 0xFF);
            Point(rom, Address.patternTableStageLow, Address.patternTableStageHigh, 1, Stage, 0xA020, 0x0F, 0x21, 0x22, 0x23, 0x0F, 0x24, 0x25, 0x26, 0x03, 0x01, 0x80, 0x10, 0xFF);
            Point(rom, Address.patternTableScrollLow, Address.patternTableScrollHigh, 0x1A, Scroll, 0xA100, 0xFF, 0x03, 0x02, 0x80, 0x10, 0xFF);
            // Frame 1: pieces (01,00) (02,41); frames 2 and 0x101: one piece; locations 05 and 06.
            Point(rom, Address.spritePatternAddrLow[0], Address.spritePatternAddrHigh[0], 1, Bank0, 0x8000, 0x01, 0x05, 0x01, 0x00, 0x02, 0x41);
            Point(rom, Address.spritePatternAddrLow[0], Address.spritePatternAddrHigh[0], 2, Bank0, 0x8010, 0x00, 0x05, 0x01, 0x00);
            Point(rom, Address.spritePatternAddrLow[0], Address.spritePatternAddrHigh[0], 0x101, Bank0, 0x8020, 0x00, 0x06, 0x01, 0x00);
            Point(rom, Address.spriteLocationAddrLow[0], Address.spriteLocationAddrHigh[0], 5, Bank0, 0x8100, 0x00, 0x00, 0x00, 0x08);
            Point(rom, Address.spriteLocationAddrLow[0], Address.spriteLocationAddrHigh[0], 6, Bank0, 0x8110, 0x00, 0x00);
            // Animation 1: frames 01 02 01 with wait 08; animation 2 (bit 7): frame 0x101.
            Point(rom, Address.spriteAnimationAddrLow[0], Address.spriteAnimationAddrHigh[0], 1, Bank0, 0x8200, 0x02, 0x08, 0x01, 0x02, 0x01);
            Point(rom, Address.spriteAnimationAddrLow[0], Address.spriteAnimationAddrHigh[0], 2, Bank0, 0x8210, 0x80, 0x00, 0x01);
            return rom;
        }

        /// <summary>
        /// Sets entry index of a low/high pointer table to cpuAddr and puts data behind it.
        /// </summary>
        public static void Point(byte[] rom, int lowTable, int highTable, int index, int fileBase, int cpuAddr, params byte[] data)
        {
            rom[lowTable + index] = (byte)cpuAddr;
            rom[highTable + index] = (byte)(cpuAddr >> 8);
            Array.Copy(data, 0, rom, fileBase + cpuAddr, data.Length);
        }

        public static string WriteFile(byte[] rom)
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, rom);
            return path;
        }

        public static Rock4Graphic Open(byte[] rom)
        {
            return new Rock4Graphic(new RomImage(WriteFile(rom)));
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static int Pixel(Image image, int x, int y)
        {
            Bitmap bmp = (Bitmap)image;
            BitmapData bmpd = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);
            byte value = Marshal.ReadByte(bmpd.Scan0, x + bmpd.Stride * y);
            bmp.UnlockBits(bmpd);
            return value;
        }
    }
}
