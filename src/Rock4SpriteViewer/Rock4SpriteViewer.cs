/*
 * Reads sprite and pattern data out of a ROM image and shows it in WinForms controls. Rock4Graphic
 * does all ROM access: it fills a pattern table and palette, draws one sprite frame, dumps records
 * as hex text and builds reference lists. TabPageFrameManager keeps one pattern table and palette
 * between calls, so DrawPatternTable and DrawFrame use whatever the last SetPatternTable loaded,
 * and RefreshPatternTable runs those steps in that order. TabPageReferenceManager turns the
 * reference lists into ListView rows and writes any ListView out as comma-separated Shift_JIS
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace Rock4SpriteViewer
{
    /// <summary>
    /// Holds no state; each call reads the bank from the ComboBox and rebuilds or exports a
    /// ListView.
    /// </summary>
    public class TabPageReferenceManager
    {
        /// <summary>
        /// One row per frame index 0x000–0x1FF: the index as three hex digits, how many animations
        /// use it, and their numbers. Both lists are built with exceptInvalidData true, and
        /// BeginUpdate/EndUpdate hold off repainting across the 512 adds.
        /// </summary>
        public void RefreshSpriteFrameReference(ComboBox cbBank, ListView lvSpriteRef, Rock4Graphic r4graph)
        {
            // With nothing selected SelectedIndex is -1, and indexing the Address arrays with it
            // throws IndexOutOfRangeException.
            int bankIndex = cbBank.SelectedIndex;
            lvSpriteRef.BeginUpdate();
            lvSpriteRef.Items.Clear();
            int[] cntList = r4graph.CreateSpriteFrameReferenceCountList(bankIndex, true);
            string[] idxList = r4graph.CreateSpriteFrameReferenceIndexList(bankIndex, true);
            for (int i = 0; i < 512; i++)
            {
                ListViewItem item = new ListViewItem(i.ToString("X3"));
                item.SubItems.Add(cntList[i].ToString());
                item.SubItems.Add(idxList[i]);
                lvSpriteRef.Items.Add(item);
                
            }
            lvSpriteRef.EndUpdate();
        }
        /// <summary>
        /// Same layout for the 256 location indices, shown as two hex digits, with the frames that
        /// point at each.
        /// </summary>
        public void RefreshSpriteLocationReference(ComboBox cbBank, ListView lvLocRef, Rock4Graphic r4graph)
        {
            int bankIndex = cbBank.SelectedIndex;
            lvLocRef.BeginUpdate();
            lvLocRef.Items.Clear();
            int[] cntList = r4graph.CreateSpriteLocationReferenceCountList(bankIndex, true);
            string[] idxList = r4graph.CreateSpriteLocationReferenceIndexList(bankIndex, true);
            for (int i = 0; i < 256; i++)
            {
                ListViewItem item = new ListViewItem(i.ToString("X2"));
                item.SubItems.Add(cntList[i].ToString());
                item.SubItems.Add(idxList[i]);
                lvLocRef.Items.Add(item);
            }
            lvLocRef.EndUpdate();
        }
        /// <summary>
        /// Writes a header line of column titles, then one line per item, cells joined by commas
        /// without quoting; false replaces any existing file.
        /// </summary>
        public void SaveListView(ListView lv, String fname)
        {
            using (StreamWriter sw = new StreamWriter(fname, false, Encoding.GetEncoding("Shift_JIS")))
            {
                sw.WriteLine(GetColumnsString(lv));
                sw.Write(GetItemsString(lv));
            }
        }
        private String GetColumnsString(ListView lv)
        {
            int colNum = lv.Columns.Count;
            // Columns[0] throws when the ListView has no columns.
            String s = lv.Columns[0].Text;
            for (int i = 1; i < colNum; i++)
            {
                s += "," + lv.Columns[i].Text;
            }
            return s;
        }
        private String GetItemsString(ListView lv)
        {
            int itemNum = lv.Items.Count;
            StringBuilder sb = new StringBuilder("");
            for (int i = 0; i < itemNum; i++)
            {
                sb.Append(lv.Items[i].Text);
                // SubItems[0] holds the item's own Text, already written, so the loop starts at 1.
                ListViewItem.ListViewSubItemCollection subItems = lv.Items[i].SubItems;
                int subItemsNum = subItems.Count;
                for (int j=1; j < subItemsNum; j++)
                {
                    sb.Append("," + subItems[j].Text);
                }
                // Every row, the last one included, ends with CRLF.
                sb.Append("\r\n");
            }
            return sb.ToString();
        }    
    }

    /// <summary>
    /// Keeps the Frame tab's pattern table and palette between calls, so each draw uses the data
    /// the most recent SetPatternTable loaded.
    /// </summary>
    public class TabPageFrameManager
    {
        private byte[] _palette;
        private NESGraphic _nesGraph;
        /// <summary>
        /// 0x1400 bytes: _LoadImageInternal copies to (destination byte − 0x10) × 0x100, so
        /// destination bytes 0x10–0x23 start inside it, and a copy running past the end makes
        /// Array.Copy throw ArgumentException.
        /// </summary>
        private byte[] _patternTable = new byte[5120];
        /// <summary>
        /// Indexed by patternDataType, which SetPatternTable sets only to 0 or 1.
        /// </summary>
        private String[] patternTableWriteTypeStr = { "ステージ", "スクロール", "武器" };

        public TabPageFrameManager(NESGraphic nesGraph)
        {
            _nesGraph = nesGraph;
            // Later loads overwrite entries 8–15 of this array whenever a record carries its own
            // palette bytes.
            _palette = _nesGraph.getDefaultPalette();
        }
        /// <summary>
        /// Adds each line of the file, then pads with three-digit hex numbers up to 512 entries so
        /// a list position equals its frame index; a file of 512 or more lines gets no padding.
        /// </summary>
        public void LoadFrameListFile(ListBox lb, String fname)
        {
            lb.BeginUpdate();
            lb.Items.Clear();
            using (StreamReader sr = new StreamReader(Program.ExecDirectoryPath + fname, Encoding.GetEncoding("Shift_JIS")))
            {
                String line;
                int lineCount = 0;
                while ((line = sr.ReadLine()) != null)
                {
                    lb.Items.Add(line);
                    lineCount++;
                }
                for (int i = lineCount; i < 512; i++)
                {
                    lb.Items.Add(i.ToString("X3"));
                }
            }
            lb.EndUpdate();
        }
        public void SetPatternTable(ListBox lb, Rock4Graphic r4graph, Label labelWriteType, Label labelWriteIndex)
        {
            int selectedIndex = lb.SelectedIndex;
            String str = (String)lb.Items[selectedIndex];
            // After the first comma-separated field, "scroll" in any case picks scroll data and
            // anything else stage, and a third field is a hex index; e.g. "x,Scroll,0A" gives type
            // 1, index 10. A line with no comma loads stage 0, and a non-hex third field makes
            // Convert.ToInt32 throw FormatException.
            string[] strAry = str.Split(',');
            int patternDataType = 0; // Stage
            int patternIndex = 0; // Stage 0
            if (strAry.Length >= 2)
            {
                if (strAry[1].ToLower() == "scroll")
                {
                    patternDataType = 1;
                }
                if (strAry.Length >= 3)
                {
                    patternIndex = Convert.ToInt32(strAry[2], 16);
                }
            }
            // Only the copied regions and, when present, palette entries 8–15 change; other bytes
            // keep what earlier loads wrote.
            r4graph.LoadImage(_patternTable, _palette, patternDataType, patternIndex);
            if (labelWriteType != null)
            {
                labelWriteType.Text = patternTableWriteTypeStr[patternDataType];
            }
            if (labelWriteIndex != null)
            {
                labelWriteIndex.Text = patternIndex.ToString("X2");
            }
        }
        public void DrawPatternTable(Bitmap bmp)
        {
            _nesGraph.DrawPatternTable(bmp, _patternTable, _palette, 0);
        }
        /// <summary>
        /// Loads first so the redraw sees the new table; pb.Image must be a Bitmap or the cast
        /// throws InvalidCastException.
        /// </summary>
        public void RefreshPatternTable(ListBox lb, Rock4Graphic r4graph, PictureBox pb, Label labelWriteType, Label labelWriteIndex)
        {
            Bitmap bmp = (Bitmap)pb.Image;

            SetPatternTable(lb, r4graph, labelWriteType, labelWriteIndex);
            NESGraphic.FillRectangle(bmp, 0xF, new Rectangle(0, 0, bmp.Width, bmp.Height));
            DrawPatternTable(bmp);
            pb.Refresh();
        }
        /// <summary>
        /// Copies the six strings from CreateSpriteDataInfo by position, so their order there must
        /// stay fixed; the palette line shows entries 0–15 as two hex digits each, followed by a
        /// space.
        /// </summary>
        public void PrintFrameInfo(ComboBox cbBank, ListBox lb, Rock4Graphic r4graph, Label labelSpAddr, Label labelSpNum, Label labelLocIndex, Label labelLocAddr, TextBox tbSpData, TextBox tbLocData, Label lbPalette)
        {
            int bankIndex = cbBank.SelectedIndex;
            int selectedIndex = lb.SelectedIndex;
            List<string> strList = r4graph.CreateSpriteDataInfo(bankIndex, selectedIndex);
            labelSpAddr.Text = strList[0];
            labelSpNum.Text = strList[1];
            labelLocIndex.Text = strList[2];
            labelLocAddr.Text = strList[3];
            tbSpData.Text = strList[4];
            tbLocData.Text = strList[5];

            String paletteString = "";
            for (int i = 0; i < 0x10; i++)
            {
                paletteString += _palette[i].ToString("X2") + " ";
            }
            lbPalette.Text = paletteString;
        }
        /// <summary>
        /// Fills, then draws with the stored pattern table; for frames 0x000 and 0x100
        /// DrawSpriteData returns at once, so only the fill shows.
        /// </summary>
        public void DrawFrame(ComboBox cbBank, ListBox lb, Rock4Graphic r4graph, PictureBox pb)
        {
            int bankIndex = cbBank.SelectedIndex;
            int selectedIndex = lb.SelectedIndex;
            Bitmap bmp = (Bitmap)pb.Image;
            NESGraphic.FillRectangle(bmp, 0xF, new Rectangle(0, 0, bmp.Width, bmp.Height));
            r4graph.DrawSpriteData(_patternTable, _palette, bankIndex, selectedIndex, bmp, _nesGraph);
            pb.Refresh();
        }
        /// <summary>
        /// Updates text, then the picture; the pattern table is not reloaded here.
        /// </summary>
        public void RefreshFrame(ComboBox cbBank, ListBox lb, Rock4Graphic r4graph, PictureBox pb, Label labelSpAddr, Label labelSpNum, Label labelLocIndex, Label labelLocAddr, TextBox tbSpData, TextBox tbLocData, Label labelPalette)
        {
            PrintFrameInfo(cbBank, lb, r4graph, labelSpAddr, labelSpNum, labelLocIndex, labelLocAddr, tbSpData, tbLocData, labelPalette);
            DrawFrame(cbBank, lb, r4graph, pb);
        }
    }

    /// <summary>
    /// Pointers are split into separate low-byte and high-byte tables and combined as high × 0x100
    /// + low − 0x8000 + the bank's base offset; e.g. bank 0, high 0x85, low 0x20 gives 0x14010 +
    /// 0x8520 − 0x8000 = 0x14530.
    /// </summary>
    public class Rock4Graphic
    {
        byte[] _romImg;

        public Rock4Graphic(RomImage romImg)
        {
            _romImg = romImg.romImg;
        }

        /// <summary>
        /// dataType 0 loads stage data, 1 scroll data; any other value changes nothing.
        /// </summary>
        public void LoadImage(byte[] patternTable, byte[] palette, int dataType, int dataIndex)
        {
            switch (dataType)
            {
                case 0: // Stage
                    LoadImageFromStage(patternTable, palette, dataIndex);
                    break;
                case 1: // Scroll
                    LoadImageFromScroll(patternTable, palette, dataIndex);
                    break;
            }
        }
        public void LoadImageFromStage(byte[] patternTable, byte[] palette, int index)
        {
            _LoadImageInternal(patternTable, palette, index, 0);
        }
        public void LoadImageFromScroll(byte[] patternTable, byte[] palette, int index)
        {
            _LoadImageInternal(patternTable, palette, index, 1);
        }
        /// <summary>
        /// index selects a pointer in the stage or scroll table, rebased with −0xA000 and a
        /// table-specific base; e.g. stage low 0x20, high 0xA1 gives 0x20 + 0xA100 − 0xA000 +
        /// 0x50010 = 0x50130. The record there may start with palette bytes, then lists 4-byte copy
        /// commands ended by 0xFF.
        /// </summary>
        private void _LoadImageInternal(byte[] patternTable, byte[] palette, int index, int dataType)
        {
            int addrToReadPos_low, addrToReadPos_high;
            int romAddr;
            if (dataType == 0)
            {
                addrToReadPos_low = _romImg[Address.patternTableStageLow + index];
                addrToReadPos_high = _romImg[Address.patternTableStageHigh + index];
                romAddr = addrToReadPos_low + addrToReadPos_high * 0x100 - 0xa000 + 0x050010;
            }
            else
            {
                addrToReadPos_low = _romImg[Address.patternTableScrollLow + index];
                addrToReadPos_high = _romImg[Address.patternTableScrollHigh + index];
                romAddr = addrToReadPos_low + addrToReadPos_high * 0x100 - 0xa000 + 0x052010;
            }

            // A first byte other than 0xFF means the record's first 8 bytes, that byte included,
            // become palette[8..15] and commands start at offset 8; a first byte of 0xFF makes
            // commands start at offset 1.
            byte pbyte = _romImg[romAddr];
            int pos = 1;
            if (pbyte != 0xff)
            {
                for (int i = 0; i < 8; i++)
                {
                    palette[8 + i] = _romImg[romAddr + i];
                }
                pos = 8;
            }

            // Each command is source selector, count, source high byte, destination high byte;
            // only 0xFF in the first position stops the loop, so the record must contain one.
            while ((pbyte = _romImg[romAddr + pos]) != 0xff)
            {
                byte writeType = pbyte;
                byte writePageNum = _romImg[romAddr + pos + 1];
                byte writeAddrH = _romImg[romAddr + pos + 2];
                byte writeDestAddrH = _romImg[romAddr + pos + 3];
                pos += 4;
                // Commands with a destination byte below 0x10 are consumed without copying.
                if (writeDestAddrH >= 0x10)
                {
                    // E.g. selector 3, source high 0x85, destination 0x12: source 3 × 0x2000 +
                    // 0x05 × 0x100 + 0x10 = 0x6510, destination 0x200.
                    int srcAddr = writeType * 0x2000 + (writeAddrH - 0x80) * 0x100 + 0x10;
                    int destAddr = (writeDestAddrH - 0x10) * 0x100;
                    int copyLength;
                    // Stage counts are in 0x100-byte units, scroll counts in 0x10-byte units; a
                    // count of 2 copies 0x200 or 0x20 bytes.
                    if (dataType == 0)
                    {
                        copyLength = writePageNum * 0x100; // Stage
                    }
                    else
                    {
                        copyLength = writePageNum * 0x10; // Scroll
                    }
                    Array.Copy(_romImg, srcAddr, patternTable, destAddr, copyLength);
                }
            }
        }

        /// <summary>
        /// Follows frame index → pattern record (count byte, location index, then two bytes per
        /// sprite) → location pointer → Y/X pairs, and places each sprite relative to the bitmap's
        /// centre.
        /// </summary>
        public void DrawSpriteData(byte[] patternTable, byte[] palette, int bankIndex, int index, Bitmap bmp, NESGraphic nesGraph)
        {
            // Frames whose low byte is 0 (0x000 and 0x100) are skipped before the bitmap is
            // locked.
            if ((index & 0xff) == 0)
            {
                return;
            }
            byte spPatternTableAddrLow = _romImg[Address.spritePatternAddrLow[bankIndex] + index];
            byte spPatternTableAddrHigh = _romImg[Address.spritePatternAddrHigh[bankIndex] + index];
            int bankRomAddr = Address.spriteDataBankRomAddr[bankIndex];
            int spPatternTableAddr = bankRomAddr + spPatternTableAddrHigh * 0x100 + spPatternTableAddrLow - 0x8000;
            // Holds the sprite count minus one, so 3 means 4 sprites; pattern pairs start at
            // offset 2, location pairs at offset 0.
            byte spDataSize = _romImg[spPatternTableAddr];
            byte spLocIndex = _romImg[spPatternTableAddr + 1];
            byte spLocTableAddrLow = _romImg[Address.spriteLocationAddrLow[bankIndex] + spLocIndex];
            byte spLocTableAddrHigh = _romImg[Address.spriteLocationAddrHigh[bankIndex] + spLocIndex];
            int spLocTableAddr = bankRomAddr + spLocTableAddrHigh * 0x100 + spLocTableAddrLow - 0x8000;

            // Locks the whole bitmap as 8-bit indexed for DrawSprite; UnlockBits follows the loop.
            BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);

            int centerX = bmp.Width / 2;
            int centerY = bmp.Height / 2; 

            // Runs from the last entry down, so entry 0 is drawn last.
            for (int i = spDataSize; i >= 0; i--)
            {
                byte spIndex = _romImg[spPatternTableAddr + 2 + i * 2];
                byte attribute = _romImg[spPatternTableAddr + 2 + i * 2 + 1];
                byte spYPos = _romImg[spLocTableAddr + i * 2];
                byte spXPos = _romImg[spLocTableAddr + i * 2 + 1];
                // Sums are cut to a byte, so offsets wrap: with centerX 128, X 0xF8 gives 0x178,
                // kept as 0x78 (120), 8 less than the centre.
                nesGraph.DrawSprite(bmpData, patternTable, palette, spIndex, (byte)(spXPos + centerX), (byte)(spYPos + centerY), attribute);
            }
            bmp.UnlockBits(bmpData);
        }
        /// <summary>
        /// Returns six strings in this order: pattern record offset, sprite count, location index,
        /// location record offset, pattern bytes, location bytes. Unlike DrawSpriteData it also
        /// reads frames 0x000 and 0x100.
        /// </summary>
        public List<String> CreateSpriteDataInfo(int bankIndex, int index)
        {
            List<String> lst = new List<string>();
            byte spPatternTableAddrLow = _romImg[Address.spritePatternAddrLow[bankIndex] + index];
            byte spPatternTableAddrHigh = _romImg[Address.spritePatternAddrHigh[bankIndex] + index];
            int bankRomAddr = Address.spriteDataBankRomAddr[bankIndex];
            int spPatternTableAddr = bankRomAddr + spPatternTableAddrHigh * 0x100 + spPatternTableAddrLow - 0x8000;
            lst.Add("$" + spPatternTableAddr.ToString("X5"));
            byte spDataSize = _romImg[spPatternTableAddr];
            lst.Add((spDataSize + 1).ToString());
            byte spLocIndex = _romImg[spPatternTableAddr + 1];
            lst.Add("$" + spLocIndex.ToString("X2"));
            byte spLocTableAddrLow = _romImg[Address.spriteLocationAddrLow[bankIndex] + spLocIndex];
            byte spLocTableAddrHigh = _romImg[Address.spriteLocationAddrHigh[bankIndex] + spLocIndex];
            int spLocTableAddr = bankRomAddr + spLocTableAddrHigh * 0x100 + spLocTableAddrLow - 0x8000;
            lst.Add("$" + spLocTableAddr.ToString("X5"));
            // The pattern dump starts with the two header bytes; the location dump holds only the
            // Y/X pairs.
            string strPatternData = spDataSize.ToString("X2") + " " + spLocIndex.ToString("X2") + " ";
            string strLocationData = "";
            for (int i = 0; i <= spDataSize; i++)
            {
                byte spIndex = _romImg[spPatternTableAddr + 2 + i * 2];
                strPatternData += spIndex.ToString("X2") + " ";
                byte spAttribute = _romImg[spPatternTableAddr + 2 + i * 2 + 1];
                strPatternData += spAttribute.ToString("X2") + " ";
                byte spYPos = _romImg[spLocTableAddr + i * 2];
                strLocationData += spYPos.ToString("X2") + " ";
                byte spXPos = _romImg[spLocTableAddr + i * 2 + 1];
                strLocationData += spXPos.ToString("X2") + " ";
            }
            lst.Add(strPatternData);
            lst.Add(strLocationData);
            return lst;
        }
        /// <summary>
        /// Animation record: bit 7 of byte 0 is a flag and bits 0–6 the frame count minus one, byte
        /// 1 is shown as the wait, then one frame byte each; 0x83 means 4 frames. Returns offset,
        /// frame count, wait in decimal, and a hex dump.
        /// </summary>
        public List<string> CreateAnimationDataInfo(int bankIndex, int index)
        {
            List<String> lst = new List<string>();
            byte spAnimationTableAddrLow = _romImg[Address.spriteAnimationAddrLow[bankIndex] + index];
            byte spAnimationTableAddrHigh = _romImg[Address.spriteAnimationAddrHigh[bankIndex] + index];
            int bankRomAddr = Address.spriteDataBankRomAddr[bankIndex];
            int spAnimationTableAddr = bankRomAddr + spAnimationTableAddrHigh * 0x100 + spAnimationTableAddrLow - 0x8000;
            lst.Add("$" + spAnimationTableAddr.ToString("X5"));
            byte animationData = _romImg[spAnimationTableAddr];
            int animationFrames = animationData & 0x7F;
            lst.Add((animationFrames + 1).ToString());
            int animationWait = _romImg[spAnimationTableAddr + 1];
            lst.Add(animationWait.ToString());
            string strFrameData = animationData.ToString("X2") + " " + animationWait.ToString("X2") + " ";
            for (int i = 0; i <= animationFrames; i++)
            {
                byte spIndex = _romImg[spAnimationTableAddr + 2 + i];
                strFrameData += spIndex.ToString("X2") + " ";
            }
            lst.Add(strFrameData);
            return lst;
        }
        /// <summary>
        /// Same record as CreateAnimationDataInfo; when bit 7 of byte 0 is set every frame byte
        /// gets 0x100 added, e.g. 0x81 with bytes 05 06 gives 0x105 and 0x106. Order and duplicates
        /// are kept.
        /// </summary>
        public List<int> CreateSpriteFrameIndexList(int bankIndex, int index)
        {
            List<int> lst = new List<int>();
            byte spAnimationTableAddrLow = _romImg[Address.spriteAnimationAddrLow[bankIndex] + index];
            byte spAnimationTableAddrHigh = _romImg[Address.spriteAnimationAddrHigh[bankIndex] + index];
            int bankRomAddr = Address.spriteDataBankRomAddr[bankIndex];
            int spAnimationTableAddr = bankRomAddr + spAnimationTableAddrHigh * 0x100 + spAnimationTableAddrLow - 0x8000;
            byte animationData = _romImg[spAnimationTableAddr];
            int extAttribute = (animationData & 0x80) == 0 ? 0 : 0x100;
            int animationFrames = animationData & 0x7F;
            for (int i = 0; i <= animationFrames; i++)
            {
                byte spIndex = _romImg[spAnimationTableAddr + 2 + i];
                lst.Add(spIndex + extAttribute);
            }
            return lst;
        }
        /// <summary>
        /// Counts, per frame index 0x000–0x1FF, how many animations 0x01–0xFF use it, each
        /// animation at most once; frame byte 0 is never counted, so entries 0x000 and 0x100 stay
        /// 0.
        /// </summary>
        public int[] CreateSpriteFrameReferenceCountList(int bankIndex, bool exceptInvalidData)
        {
            int[] refCountList = new int[0x200];
            Dictionary<int, int> refExistsList = new Dictionary<int, int>();

            for (int i = 1; i < 0x100; i++)
            {
                byte spAnimationTableAddrLow = _romImg[Address.spriteAnimationAddrLow[bankIndex] + i];
                byte spAnimationTableAddrHigh = _romImg[Address.spriteAnimationAddrHigh[bankIndex] + i];
                // A high byte below 0x80 puts the pointer before the bank's base offset;
                // exceptInvalidData skips those entries, otherwise they are read like any other.
                if (exceptInvalidData && spAnimationTableAddrHigh < 0x80)
                {
                    continue;
                }
                int bankRomAddr = Address.spriteDataBankRomAddr[bankIndex];
                int spAnimationTableAddr = bankRomAddr + spAnimationTableAddrHigh * 0x100 + spAnimationTableAddrLow - 0x8000;
                byte animationData = _romImg[spAnimationTableAddr];
                int extAttribute = (animationData & 0x80) == 0 ? 0 : 0x100;
                int animationFrames = animationData & 0x7F;
                for (int j = 0; j <= animationFrames; j++)
                {                
                    byte spIndex = _romImg[spAnimationTableAddr + 2 + j];
                    if (spIndex != 0)
                    {
                        // The dictionary serves as a set, so frames 05 05 07 add one each to 0x005
                        // and 0x007.
                        refExistsList[spIndex + extAttribute] = 1;
                    }
                }
                foreach (int key in refExistsList.Keys)
                {
                    refCountList[key]++;
                }
                refExistsList.Clear();
            }
            return refCountList;
        }
        /// <summary>
        /// Lists, for each frame, the animations that use it ("X2" numbers, each followed by a
        /// space), under the rules of CreateSpriteFrameReferenceCountList.
        /// </summary>
        public string[] CreateSpriteFrameReferenceIndexList(int bankIndex, bool exceptInvalidData)
        {
            string[] refIndexList = Enumerable.Repeat("", 0x200).ToArray();
            for (int i = 1; i < 0x100; i++)
            {
                byte spAnimationTableAddrHigh = _romImg[Address.spriteAnimationAddrHigh[bankIndex] + i];
                if (exceptInvalidData && spAnimationTableAddrHigh < 0x80)
                {
                    continue;
                }
                // Distinct lists an animation once per frame even if it repeats; numbers come out
                // in ascending animation order.
                foreach (int frameIndex in CreateSpriteFrameIndexList(bankIndex, i).Distinct())
                {
                    // Frame bytes of 0, giving 0x000 or 0x100, are left out.
                    if ((frameIndex & 0xFF) != 0)
                    {
                        refIndexList[frameIndex] += i.ToString("X2") + " ";
                    }
                }
            }
            return refIndexList;
        }
        /// <summary>
        /// Counts, per location index, how many frames 0x001–0x1FF use it, skipping 0x100; each
        /// frame adds one to the single location index in byte 1 of its record.
        /// </summary>
        public int[] CreateSpriteLocationReferenceCountList(int bankIndex, bool exceptInvalidData)
        {
            int[] refCountList = new int[0x100];
            for (int i = 0; i < 0x200; i++)
            {
                if ((i & 0xFF) == 0)
                {
                    continue;
                }

                byte spPatternTableAddrLow = _romImg[Address.spritePatternAddrLow[bankIndex] + i];
                byte spPatternTableAddrHigh = _romImg[Address.spritePatternAddrHigh[bankIndex] + i];

                if (exceptInvalidData && spPatternTableAddrHigh < 0x80)
                {
                    continue;
                }
                int bankRomAddr = Address.spriteDataBankRomAddr[bankIndex];
                int spPatternTableAddr = bankRomAddr + spPatternTableAddrHigh * 0x100 + spPatternTableAddrLow - 0x8000;
                byte spDataSize = _romImg[spPatternTableAddr];
                // With exceptInvalidData, records whose first byte exceeds 0x40 (more than 65
                // sprites) are also left out.
                if (exceptInvalidData && spDataSize > 0x40)
                {
                    continue;
                }
                byte spLocIndex = _romImg[spPatternTableAddr + 1];
                refCountList[spLocIndex]++;
            }
            return refCountList;
        }
        /// <summary>
        /// Lists, for each location index, the frames that use it ("X3" numbers, each followed by a
        /// space), under the rules of CreateSpriteLocationReferenceCountList.
        /// </summary>
        public string[] CreateSpriteLocationReferenceIndexList(int bankIndex, bool exceptInvalidData)
        {
            string[] refIndexList = Enumerable.Repeat("", 0x100).ToArray();
            for (int i = 0; i < 0x200; i++)
            {
                if ((i & 0xFF) == 0)
                {
                    continue;
                }
                byte spPatternTableAddrLow = _romImg[Address.spritePatternAddrLow[bankIndex] + i];
                byte spPatternTableAddrHigh = _romImg[Address.spritePatternAddrHigh[bankIndex] + i];
                if (exceptInvalidData && spPatternTableAddrHigh < 0x80)
                {
                    continue;
                }
                int spPatternTableAddr = Address.spriteDataBankRomAddr[bankIndex] + spPatternTableAddrHigh * 0x100 + spPatternTableAddrLow - 0x8000;
                if (exceptInvalidData && _romImg[spPatternTableAddr] > 0x40)
                {
                    continue;
                }
                // Appends the frame as three hex digits, in ascending frame order.
                refIndexList[_romImg[spPatternTableAddr + 1]] += i.ToString("X3") + " ";
            }
            return refIndexList;
        }
    }
}
