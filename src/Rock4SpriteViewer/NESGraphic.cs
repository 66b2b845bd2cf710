/*
 * Draws NES-format tile graphics, two bits per pixel, into 8-bit indexed bitmaps. CreateBitMap
 * builds a bitmap whose colour table comes from the FCPalette given to the constructor, then
 * clears it to index 0x0f. Callers lock a bitmap and hand its BitmapData to DrawTile or
 * DrawSprite, or call DrawPatternTable, which locks once and draws 256 tiles. Each pixel's value
 * from 0 to 3 is added to a group offset and looked up in a caller-supplied 16-byte palette array,
 * and the byte found there is written into the bitmap. DrawTile writes every pixel, while
 * DrawSprite skips value 0 and can mirror the tile on either axis.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Rock4SpriteViewer
{
    public class NESGraphic
    {
        /// <summary>
        /// Only read by CreateBitMap, which copies its entries into each new bitmap's colour table.
        /// </summary>
        private FCPalette _fcpal;
        /// <summary>
        /// Four groups of four bytes, each a bitmap colour index; group n serves palIndex n in
        /// DrawTile or palette bits n in DrawSprite. getDefaultPalette hands out copies, so editing
        /// a copy leaves this table unchanged.
        /// </summary>
        private byte[] _defaultPalette = {
            0x0f,0x0f,0x2c,0x11,
            0x0f,0x0f,0x20,0x37,
            0x0f,0x0f,0x20,0x27,
            0x0f,0x0f,0x20,0x2a
        };

        public NESGraphic(FCPalette fcpal)
        {
            this._fcpal = fcpal;
        }

        public byte[] getDefaultPalette()
        {
            return (byte[])_defaultPalette.Clone();
        }

        //新規画像生成
        public Bitmap CreateBitMap(int width, int height)
        {
            // The format must be 8bpp indexed because FillRectangle, DrawTile and DrawSprite each
            // write one byte per pixel as a colour index.
            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            ColorPalette plt = bmp.Palette; // 32bit ARGBエントリを返す
            // Only the first _fcpal.length entries are replaced; the rest keep the values the new
            // bitmap came with.
            for (int i = 0; i < this._fcpal.length; i++)
            {
                plt.Entries[i] = this._fcpal.getPal(i);
            }
            // The Palette getter returns a copy, so the edited table takes effect only when
            // assigned back here.
            bmp.Palette = plt;
            // Clears every pixel to index 0x0f, the same index DrawFrame clears to before each
            // redraw.
            FillRectangle(bmp, 0x0f, new Rectangle(0, 0, bmp.Width, bmp.Height));
            return bmp;
        }

        // Rect...矩形 
        public static void FillRectangle(Bitmap bmp, byte colorIndex, Rectangle rect)
        {
            // Locks the whole bitmap rather than just rect, in the 8bpp indexed layout the byte
            // writes below assume.
            BitmapData bmp_data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
            var ptr = bmp_data.Scan0;
            for (int yy = 0; yy < rect.Height; yy++)
            {
                // Rows are Stride bytes apart, and Stride can exceed Width because of row padding.
                // Example: rect at (2, 3) with Stride 132 starts at byte 2 + 132 * 3 = 398.
                // Nothing clips rect, so it must lie inside the bitmap.
                int p = rect.Left + bmp_data.Stride * (rect.Top + yy);
                for (int xx = 0; xx < rect.Width; xx++)
                {
                    Marshal.WriteByte(ptr, p, colorIndex);
                    p++;
                }
            }
            // Unlocking commits the written bytes; until then the bitmap can't be drawn or locked
            // again.
            bmp.UnlockBits(bmp_data);
        }

        /// <summary>
        /// Lays out 256 tiles in a 16 by 16 grid, so patternTable needs at least 4096 bytes and bmp
        /// at least 128 by 128 pixels. palIndex picks one palette group for all the tiles.
        /// </summary>
        public void DrawPatternTable(Bitmap bmp, byte[] patternTable, byte[] palette, int palIndex)
        {
            // One lock serves all 256 DrawTile calls, which write through this shared BitmapData.
            BitmapData bmpd = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);
            for (int yy = 0; yy < 16; yy++)
            {
                for (int xx = 0; xx < 16; xx++)
                {
                    // Tile n lands at column n % 16, row n / 16. Example: tile 0x23 (35) is drawn
                    // at pixel (24, 16).
                    DrawTile(bmpd, patternTable, palette, (yy * 16 + xx), (xx * 8), (yy * 8), palIndex);
                }
            }
            bmp.UnlockBits(bmpd);
        }

        /// <summary>
        /// Draws tile index as 8 by 8 pixels with its top-left at (x, y), writing value-0 pixels
        /// too, so the tile fully covers what was there. The caller must hold a lock and pass its
        /// BitmapData. A tile takes 16 bytes: bytes 0 to 7 hold the low bits of rows 0 to 7, bytes
        /// 8 to 15 hold the high bits, and bit 7 is the leftmost pixel.
        /// </summary>
        public void DrawTile(BitmapData bmpd, byte[] patternTable, byte[] palette, int index, int x, int y, int palIndex)
        {
            var ptr = bmpd.Scan0;
            int p;
            // Each group has four entries; e.g. palIndex 2 starts at palette[8].
            int palOffset = palIndex * 4;
            byte plane0, plane1, colorIndex;
            for (int i = 0; i < 8; i++)//縦8
            {
                p = x + bmpd.Stride * (y + i);
                // Row i's low bits come from byte index * 16 + i and its high bits from 8 bytes
                // later; e.g. tile 3, row 2 reads bytes 50 and 58.
                plane0 = patternTable[index * 16 + (i)];
                plane1 = patternTable[index * 16 + (i + 8)];

                // Bit 7 of plane0 becomes 1 and bit 7 of plane1 becomes 2, giving a pixel value 0
                // to 3 before the offset is added. Example: plane0 0x80, plane1 0x80, palIndex 2
                // gives 1 + 2 + 8 = 11, so palette[11] is written.
                colorIndex = (byte)(((plane0 & 0x80) >> 7) + ((plane1 & 0x80) >> 6) + palOffset);
                colorIndex =  palette[colorIndex];
                Marshal.WriteByte(ptr, p, colorIndex);
                p++; //横移動
                colorIndex = (byte)(((plane0 & 0x40) >> 6) + ((plane1 & 0x40) >> 5) + palOffset);
                colorIndex = palette[colorIndex];
                Marshal.WriteByte(ptr, p, colorIndex);
                p++; //横移動
                colorIndex = (byte)(((plane0 & 0x20) >> 5) + ((plane1 & 0x20) >> 4) + palOffset);
                colorIndex = palette[colorIndex];
                Marshal.WriteByte(ptr, p, colorIndex);
                p++; //横移動
                colorIndex = (byte)(((plane0 & 0x10) >> 4) + ((plane1 & 0x10) >> 3) + palOffset);
                colorIndex = palette[colorIndex];
                Marshal.WriteByte(ptr, p, colorIndex);
                p++; //横移動
                colorIndex = (byte)(((plane0 & 0x08) >> 3) + ((plane1 & 0x08) >> 2) + palOffset);
                colorIndex = palette[colorIndex];
                Marshal.WriteByte(ptr, p, colorIndex);
                p++; //横移動
                colorIndex = (byte)(((plane0 & 0x04) >> 2) + ((plane1 & 0x04) >> 1) + palOffset);
                colorIndex = palette[colorIndex];
                Marshal.WriteByte(ptr, p, colorIndex);
                p++; //横移動
                // Bit 1 of plane1 is already worth 2, so it needs no shift.
                colorIndex = (byte)(((plane0 & 0x02) >> 1) + (plane1 & 0x02) + palOffset);
                colorIndex = palette[colorIndex];
                Marshal.WriteByte(ptr, p, colorIndex);
                p++; //横移動
                // Bit 0 of plane1 is shifted left to be worth 2.
                colorIndex = (byte)((plane0 & 0x01) + ((plane1 & 0x01) << 1) + palOffset);
                colorIndex = palette[colorIndex];
                Marshal.WriteByte(ptr, p, colorIndex);
                p++; //横移動
            }
        }

        /// <summary>
        /// Draws tile index at (x, y) like DrawTile, but pixel value 0 is transparent and leaves
        /// the bitmap unchanged. Bits 0 and 1 of attr pick the palette group, bit 7 flips rows top
        /// to bottom and bit 6 flips columns; bits 2 to 5 are ignored. Example: attr 0xC1 flips
        /// both ways and uses palette[4] to palette[7]. Each of the four branches repeats the same
        /// per-pixel steps with a different row and column order.
        /// </summary>
        public void DrawSprite(BitmapData bmpd, byte[] patternTable, byte[] palette, int index, int x, int y, byte attr)
        {
            int yFlip = attr & 0x80;
            int xFlip = attr & 0x40;
            int palNo = attr & 0x03;
            var ptr = bmpd.Scan0;
            int p;
            int palOffset = palNo * 4;
            byte plane0, plane1, colorIndex;
            // No flip: rows are read top to bottom and pixels written left to right from x.
            if ((yFlip == 0x00) && (xFlip == 0x00)) {
                for (int i = 0; i < 8; i++)//縦8
                {
                    p = x + bmpd.Stride * (y + i);
                    plane0 = patternTable[index * 16 + (i)];
                    plane1 = patternTable[index * 16 + (i + 8)];

                    colorIndex = (byte)(((plane0 & 0x80) >> 7) + ((plane1 & 0x80) >> 6));
                    // Value 0 is tested before the group offset is added, so it is transparent in
                    // every group.
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p++; //横移動
                    colorIndex = (byte)(((plane0 & 0x40) >> 6) + ((plane1 & 0x40) >> 5));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p++; //横移動
                    colorIndex = (byte)(((plane0 & 0x20) >> 5) + ((plane1 & 0x20) >> 4));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p++; //横移動
                    colorIndex = (byte)(((plane0 & 0x10) >> 4) + ((plane1 & 0x10) >> 3));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p++; //横移動
                    colorIndex = (byte)(((plane0 & 0x08) >> 3) + ((plane1 & 0x08) >> 2));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p++; //横移動
                    colorIndex = (byte)(((plane0 & 0x04) >> 2) + ((plane1 & 0x04) >> 1));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p++; //横移動
                    colorIndex = (byte)(((plane0 & 0x02) >> 1) + (plane1 & 0x02));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p++; //横移動
                    colorIndex = (byte)((plane0 & 0x01) + ((plane1 & 0x01) << 1));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p++; //横移動
                }
            } else if ((yFlip != 0x00) && (xFlip == 0x00))
            {
                // Vertical flip only: screen row i takes source row 7 - i, so the tile's bottom
                // row is drawn at y.
                for (int i = 0; i < 8; i++)//縦8
                {
                    p = x + bmpd.Stride * (y + i);
                    // The high-bit plane sits 8 bytes after the low one, so the mirrored row's
                    // high bits are at byte 15 - i.
                    plane0 = patternTable[index * 16 + (7 - i)];
                    plane1 = patternTable[index * 16 + (15 - i)];

                    colorIndex = (byte)(((plane0 & 0x80) >> 7) + ((plane1 & 0x80) >> 6));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p++; //横移動
                    colorIndex = (byte)(((plane0 & 0x40) >> 6) + ((plane1 & 0x40) >> 5));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p++; //横移動
                    colorIndex = (byte)(((plane0 & 0x20) >> 5) + ((plane1 & 0x20) >> 4));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p++; //横移動
                    colorIndex = (byte)(((plane0 & 0x10) >> 4) + ((plane1 & 0x10) >> 3));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p++; //横移動
                    colorIndex = (byte)(((plane0 & 0x08) >> 3) + ((plane1 & 0x08) >> 2));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p++; //横移動
                    colorIndex = (byte)(((plane0 & 0x04) >> 2) + ((plane1 & 0x04) >> 1));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p++; //横移動
                    colorIndex = (byte)(((plane0 & 0x02) >> 1) + (plane1 & 0x02));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p++; //横移動
                    colorIndex = (byte)((plane0 & 0x01) + ((plane1 & 0x01) << 1));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p++; //横移動
                }
            } else if ((yFlip == 0x00) && (xFlip != 0x00)) {
                // Horizontal flip only: each row starts at x + 7 and steps left, so the tile's
                // leftmost pixel lands at x + 7.
                for (int i = 0; i < 8; i++)//縦8
                {
                    p = x + 7 + bmpd.Stride * (y + i);
                    plane0 = patternTable[index * 16 + (i)];
                    plane1 = patternTable[index * 16 + (8 + i)];

                    colorIndex = (byte)(((plane0 & 0x80) >> 7) + ((plane1 & 0x80) >> 6));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p--; //横移動
                    colorIndex = (byte)(((plane0 & 0x40) >> 6) + ((plane1 & 0x40) >> 5));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p--; //横移動
                    colorIndex = (byte)(((plane0 & 0x20) >> 5) + ((plane1 & 0x20) >> 4));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p--; //横移動
                    colorIndex = (byte)(((plane0 & 0x10) >> 4) + ((plane1 & 0x10) >> 3));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p--; //横移動
                    colorIndex = (byte)(((plane0 & 0x08) >> 3) + ((plane1 & 0x08) >> 2));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p--; //横移動
                    colorIndex = (byte)(((plane0 & 0x04) >> 2) + ((plane1 & 0x04) >> 1));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p--; //横移動
                    colorIndex = (byte)(((plane0 & 0x02) >> 1) + (plane1 & 0x02));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p--; //横移動
                    colorIndex = (byte)((plane0 & 0x01) + ((plane1 & 0x01) << 1));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p--; //横移動
                }
            } else {
                // Both flips: bottom row first and each row drawn right to left, which turns the
                // tile 180 degrees.
                for (int i = 0; i < 8; i++)//縦8
                {
                    p = x + 7 + bmpd.Stride * (y + i);
                    plane0 = patternTable[index * 16 + (7 - i)];
                    plane1 = patternTable[index * 16 + (15 - i)];

                    colorIndex = (byte)(((plane0 & 0x80) >> 7) + ((plane1 & 0x80) >> 6));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p--; //横移動
                    colorIndex = (byte)(((plane0 & 0x40) >> 6) + ((plane1 & 0x40) >> 5));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p--; //横移動
                    colorIndex = (byte)(((plane0 & 0x20) >> 5) + ((plane1 & 0x20) >> 4));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p--; //横移動
                    colorIndex = (byte)(((plane0 & 0x10) >> 4) + ((plane1 & 0x10) >> 3));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p--; //横移動
                    colorIndex = (byte)(((plane0 & 0x08) >> 3) + ((plane1 & 0x08) >> 2));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p--; //横移動
                    colorIndex = (byte)(((plane0 & 0x04) >> 2) + ((plane1 & 0x04) >> 1));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p--; //横移動
                    colorIndex = (byte)(((plane0 & 0x02) >> 1) + (plane1 & 0x02));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p--; //横移動
                    colorIndex = (byte)((plane0 & 0x01) + ((plane1 & 0x01) << 1));
                    if (colorIndex != 0)
                    {
                        colorIndex = palette[colorIndex + palOffset];
                        Marshal.WriteByte(ptr, p, colorIndex);
                    }
                    p--; //横移動
                }
            }
        }
    }
}
