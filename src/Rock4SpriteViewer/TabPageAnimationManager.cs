/*
 * Drives the animation tab. It fills a list box with animation names from one text file, keeps a
 * frame list read from a second file, and redraws a picture box when the selection or scroll bar
 * changes. _frameList, _patternTable and _palette are shared state: SetPatternTable reads the
 * frame list and passes both buffers to LoadImage, and DrawFrame then passes the same buffers to
 * DrawSpriteData. LoadAnimationAndFrameListFile must run before any drawing, since SetPatternTable
 * indexes _frameList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Ini;

namespace Rock4SpriteViewer
{
    public class TabPageAnimationManager
    {
        /// <summary>
        /// 5 × 0x400 = 5120 bytes, reused for every frame rather than reallocated.
        /// </summary>
        byte[] _patternTable = new byte[0x0400 * 5];
        byte[] _palette;

        NESGraphic _nesGraph;
        List<string> _frameList;

        public TabPageAnimationManager(NESGraphic nesGraph)
        {
            _nesGraph = nesGraph;
            // A private copy of the default palette, so changes to it do not reach NESGraphic's
            // table.
            _palette = _nesGraph.getDefaultPalette();
        }

        public void LoadAnimationAndFrameListFile(ListBox lb, string fnameAnimation, string fnameFrame)
        {
            LoadAnimationListFile(lb, fnameAnimation);
            LoadFrameListFile(fnameFrame);
        }

        public void LoadAnimationListFile(ListBox lb, string fname)
        {
            lb.BeginUpdate();
            lb.Items.Clear();
            // Read from the program directory as Shift_JIS; each line becomes one item, so an
            // item's index equals its line number.
            using (var rd = new StreamReader(Program.ExecDirectoryPath + fname, Encoding.GetEncoding("Shift_JIS"))) {
                string data;
                int i = 0;
                while ((data = rd.ReadLine()) != null) {
                    lb.Items.Add(data);
                    i++;
                }
                // Pads to 256 items named by their hex index; e.g. with 200 lines, items 200 to
                // 255 read "C8" to "FF". A longer file is kept whole and not padded.
                for (int j = i; j < 256; j++) {
                    lb.Items.Add(j.ToString("X2"));
                }
            }
            lb.EndUpdate();
        }

        private void LoadFrameListFile(string fname)
        {
            _frameList = new List<string>();
            using (var rd = new StreamReader(Program.ExecDirectoryPath + fname, Encoding.GetEncoding("Shift_JIS"))) {
                string data;
                int i = 0;
                while ((data = rd.ReadLine()) != null) {
                    _frameList.Add(data);
                    i++;
                }
                // Pads to 512 entries so any frame index below 512 finds a line. An empty line
                // gives pattern data type 0 and pattern index 0.
                for(int j = i; j < 512; j++) {
                    _frameList.Add("");
                }
            }
        }

        /// <summary>
        /// Line format is name,mode,index. Mode "scroll" in any case sets pattern data type 1, and
        /// index is hex, e.g. "x,scroll,1A" gives type 1 and index 26. Non-hex text throws.
        /// </summary>
        public void SetPatternTable(Rock4Graphic r4graph, int frameIndex)
        {
            string data;
            int patternDataType = 0;
            int patternIndex = 0;

            // frameIndex must be below the list's count, which is 512 after padding unless the
            // file was longer.
            data = this._frameList[frameIndex];
            string[] sList = data.Split(',');
            // A line with fewer than two fields keeps type 0 and index 0; with exactly two fields
            // only the mode is read.
            if(sList.Length >= 2) {
                if(sList[1].ToLower() == "scroll") {
                    patternDataType = 0x01;
                }
                if(sList.Length >= 3) {
                    patternIndex = Convert.ToInt32(sList[2], 16);
                }
            }
            
            r4graph.LoadImage(_patternTable, _palette, patternDataType, patternIndex);
        }

        public void PrintAnimationInfo(ComboBox cbBank, ListBox lb, Rock4Graphic r4graph, Label labelAAddr, Label labelAFrameNum, Label labelATimer, TextBox tbAData)
        {
            int linkedBank = cbBank.SelectedIndex;
            int linkedAnimationIndex = lb.SelectedIndex;
            // The returned list needs at least four entries, which fill the four controls in
            // order.
            List<string> outList = r4graph.CreateAnimationDataInfo(linkedBank, linkedAnimationIndex);
            labelAAddr.Text = outList[0];
            labelAFrameNum.Text = outList[1];
            labelATimer.Text = outList[2];
            tbAData.Text = outList[3];
        }

        public void DrawFrame(ComboBox cbBank, int frameIndex, Rock4Graphic r4graph, PictureBox pb)
        {
            int linkedBank = cbBank.SelectedIndex;

            // Runs first so the shared buffers match this frame before DrawSpriteData reads them.
            SetPatternTable(r4graph, frameIndex);

            // pb.Image must be an 8bpp indexed Bitmap, since FillRectangle locks it in that
            // format.
            Bitmap newbmp = (Bitmap)pb.Image;
            // Clears to 0x0f first because DrawSprite skips value-0 pixels, which would otherwise
            // let the previous frame show through.
            NESGraphic.FillRectangle(newbmp, 0x0f, new Rectangle(0, 0, newbmp.Width, newbmp.Height));
            r4graph.DrawSpriteData(_patternTable, _palette, linkedBank, frameIndex, newbmp, _nesGraph);
            pb.Refresh();
        }

        public void RefreshAnimation(ComboBox cbBank, ListBox lb, Rock4Graphic r4graph, PictureBox pb, Label labelAAddr, Label labelAFrameNum, Label labelATimer, TextBox tbAData, HScrollBar hsbAnimation, Label labelFrameCounter)
        {
            // Must come first, because the frame count below is parsed from the text this call
            // puts in labelAFrameNum.
            PrintAnimationInfo(cbBank, lb, r4graph, labelAAddr, labelAFrameNum, labelATimer, tbAData);
            // The label holds a count, so the last frame index is one less; e.g. "4" gives scroll
            // range 0 to 3 and counter "0 / 3".
            int frameCount = Convert.ToInt32(labelAFrameNum.Text) - 1;
            hsbAnimation.Minimum = 0;
            hsbAnimation.Maximum = frameCount;
            hsbAnimation.Value = 0;

            int linkedBank = cbBank.SelectedIndex;
            int linkedAnimationIndex = lb.SelectedIndex;

            labelFrameCounter.Text = "0 / " + frameCount;
            List<int> spFrameList = r4graph.CreateSpriteFrameIndexList(linkedBank, linkedAnimationIndex);
            // Shows frame 0 of the new animation, matching the scroll bar reset to 0.
            DrawFrame(cbBank, spFrameList[0], r4graph, pb);
        }

        public void ChangeAnimationFrame(ComboBox cbBank, ListBox lb, Rock4Graphic r4graph, PictureBox pb, Label labelAFrameNum, HScrollBar hsbAnimation, Label labelFrameCounter)
        {
            int frameCount = Convert.ToInt32(labelAFrameNum.Text) - 1;
            int frameNum = hsbAnimation.Value;
            int linkedBank = cbBank.SelectedIndex;
            int linkedAnimationIndex = lb.SelectedIndex;

            labelFrameCounter.Text = frameNum + " / " + frameCount;
            List<int> spFrameList = r4graph.CreateSpriteFrameIndexList(linkedBank, linkedAnimationIndex);
            // Clamps to the last entry when the scroll position exceeds the list; e.g. position 4
            // with 3 entries draws entry 2, while the counter above still shows 4.
            if(spFrameList.Count <= frameNum) {
                frameNum = spFrameList.Count - 1;
            }
            DrawFrame(cbBank, spFrameList[frameNum], r4graph, pb);
        }
    }
}
