/*
 * Main viewer window. The constructor reads settings from Rock4SpriteViewer.ini beside the
 * executable, builds one NESGraphic from the palette file, gives it to the frame and animation
 * managers, loads their lists, fills the bank box and makes the three picture bitmaps. Opening a
 * ROM sets _r4graph and then replays the bank handler, which refreshes the frame tab, the
 * animation tab and both reference lists in that order. Each handler passes its controls to a
 * manager, and the manager fills them in.
 */
using System;
using System.Windows.Forms;
using Ini;

namespace Rock4SpriteViewer
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Both tab managers share this object, and it also makes all three picture bitmaps, so
        /// every view draws with the same palette.
        /// </summary>
        private NESGraphic _nesGraph;
        private TabPageFrameManager _frameManager;
        private TabPageAnimationManager _animationManager;
        /// <summary>
        /// Built here because it takes no arguments, unlike the two managers that need _nesGraph.
        /// </summary>
        private TabPageReferenceManager _referenceManager = new TabPageReferenceManager();
        /// <summary>
        /// Null until a ROM opens; the list, bank and scroll-bar handlers do nothing until then.
        /// </summary>
        private Rock4Graphic _r4graph;

        public Form1()
        {
            InitializeComponent();
            this.Text = Program.AppName;
            IniFile ini = new IniFile(Program.ExecDirectoryPath + "Rock4SpriteViewer.ini");
            string frameListFile = ini.ReadString("File", "FrameList", "FrameList.txt");
            _nesGraph = new NESGraphic(new FCPalette(Program.ExecDirectoryPath + ini.ReadString("File", "Palette", "fc.pal")));
            _frameManager = new TabPageFrameManager(_nesGraph);
            _animationManager = new TabPageAnimationManager(_nesGraph);
            // The frame list name is read once and given to both managers, so both tabs work from
            // the same frame list.
            _frameManager.LoadFrameListFile(lbFrame, frameListFile);
            _animationManager.LoadAnimationAndFrameListFile(lbAnimation, ini.ReadString("File", "AnimationList", "AnimationList.txt"), frameListFile);
            // DrawSpriteData places pieces at byte positions 0 to 255, and a piece is 8 pixels wide.
            pbFrame.Image = _nesGraph.CreateBitMap(264, 264);
            pbAnimation.Image = _nesGraph.CreateBitMap(264, 264);
            pbPatternTable.Image = _nesGraph.CreateBitMap(128, 128);
            // Each bank shows as its index and its ROM address in five hex digits; for example,
            // index 3 at 0x1C010 is listed as "3: $1C010".
            for (int i = 0; i < Address.spriteDataBankRomAddr.Length; i++)
            {
                cbBank.Items.Add(i + ": $" + Address.spriteDataBankRomAddr[i].ToString("X5"));
            }
            // These selections raise the change handlers, which return at once while _r4graph is
            // null; they leave a selection in place for the first ROM.
            cbBank.SelectedIndex = 0;
            lbFrame.SelectedIndex = 0;
            lbAnimation.SelectedIndex = 0;
        }

        /// <summary>
        /// Opens the image chosen by File > Open. A refused file is reported and the open ROM stays.
        /// </summary>
        public void OpenRom(string fname)
        {
            try
            {
                // _r4graph is replaced only after the constructor succeeds, so a failed open
                // leaves the previous ROM on screen.
                _r4graph = new Rock4Graphic(new RomImage(fname));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Program.AppName);
                return;
            }
            // Replaying the bank handler redraws every tab for the new ROM without the user
            // changing any selection.
            cbBank_SelectedIndexChanged(this, EventArgs.Empty);
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "NES images (*.nes)|*.nes|All files (*.*)|*.*";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    OpenRom(ofd.FileName);
                }
            }
        }

        private void cbBank_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_r4graph == null)
            {
                return;
            }
            // Both views and both reference lists are given cbBank, so a new bank redraws all of
            // them, not only the tab in front.
            lbFrame_SelectedIndexChanged(sender, e);
            lbAnimation_SelectedIndexChanged(sender, e);
            _referenceManager.RefreshSpriteFrameReference(cbBank, lvSpriteRef, _r4graph);
            _referenceManager.RefreshSpriteLocationReference(cbBank, lvLocRef, _r4graph);
        }

        private void lbFrame_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_r4graph == null)
            {
                return;
            }
            _frameManager.RefreshPatternTable(lbFrame, _r4graph, pbPatternTable, labelWriteType, labelWriteIndex);
            _frameManager.RefreshFrame(cbBank, lbFrame, _r4graph, pbFrame, labelSpAddr, labelSpNum, labelLocIndex, labelLocAddr, tbSpData, tbLocData, labelPalette);
        }

        private void lbAnimation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_r4graph == null)
            {
                return;
            }
            _animationManager.RefreshAnimation(cbBank, lbAnimation, _r4graph, pbAnimation, labelAAddr, labelAFrameNum, labelATimer, tbAData, hsbAnimation, labelFrameCounter);
        }

        /// <summary>
        /// Moving the scroll bar redraws one frame of the animation already selected;
        /// RefreshAnimation sets up the bar when the selection changes.
        /// </summary>
        private void hsbAnimation_ValueChanged(object sender, EventArgs e)
        {
            if (_r4graph == null)
            {
                return;
            }
            _animationManager.ChangeAnimationFrame(cbBank, lbAnimation, _r4graph, pbAnimation, labelAFrameNum, hsbAnimation, labelFrameCounter);
        }

        /// <summary>
        /// Both Save buttons share this handler, and sender picks the list view to write.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "CSV files (*.csv)|*.csv";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    _referenceManager.SaveListView(sender == btnSaveSpriteRef ? lvSpriteRef : lvLocRef, sfd.FileName);
                }
            }
        }
    }
}
