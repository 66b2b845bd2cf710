namespace Rock4SpriteViewer
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.cbBank = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageFrame = new System.Windows.Forms.TabPage();
            this.tabPageAnimation = new System.Windows.Forms.TabPage();
            this.tabPageReference = new System.Windows.Forms.TabPage();
            this.lbFrame = new System.Windows.Forms.ListBox();
            this.pbFrame = new System.Windows.Forms.PictureBox();
            this.pbPatternTable = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.labelWriteType = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelWriteIndex = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelSpAddr = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelSpNum = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelLocIndex = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelLocAddr = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.labelPalette = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tbSpData = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbLocData = new System.Windows.Forms.TextBox();
            this.lbAnimation = new System.Windows.Forms.ListBox();
            this.pbAnimation = new System.Windows.Forms.PictureBox();
            this.hsbAnimation = new System.Windows.Forms.HScrollBar();
            this.label11 = new System.Windows.Forms.Label();
            this.labelAAddr = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.labelAFrameNum = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.labelATimer = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.labelFrameCounter = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.tbAData = new System.Windows.Forms.TextBox();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.lvSpriteRef = new System.Windows.Forms.ListView();
            this.btnSaveSpriteRef = new System.Windows.Forms.Button();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.lvLocRef = new System.Windows.Forms.ListView();
            this.btnSaveLocRef = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageFrame.SuspendLayout();
            this.tabPageAnimation.SuspendLayout();
            this.tabPageReference.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(764, 24);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 32);
            this.label1.Name = "label1";
            this.label1.Text = "Bank";
            // 
            // cbBank
            // 
            this.cbBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBank.Location = new System.Drawing.Point(60, 29);
            this.cbBank.Name = "cbBank";
            this.cbBank.Size = new System.Drawing.Size(200, 20);
            this.cbBank.SelectedIndexChanged += new System.EventHandler(this.cbBank_SelectedIndexChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageFrame);
            this.tabControl1.Controls.Add(this.tabPageAnimation);
            this.tabControl1.Controls.Add(this.tabPageReference);
            this.tabControl1.Location = new System.Drawing.Point(12, 56);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(740, 480);
            // 
            // tabPageFrame
            // 
            this.tabPageFrame.Controls.Add(this.lbFrame);
            this.tabPageFrame.Controls.Add(this.pbFrame);
            this.tabPageFrame.Controls.Add(this.pbPatternTable);
            this.tabPageFrame.Controls.Add(this.label2);
            this.tabPageFrame.Controls.Add(this.labelWriteType);
            this.tabPageFrame.Controls.Add(this.label3);
            this.tabPageFrame.Controls.Add(this.labelWriteIndex);
            this.tabPageFrame.Controls.Add(this.label4);
            this.tabPageFrame.Controls.Add(this.labelSpAddr);
            this.tabPageFrame.Controls.Add(this.label5);
            this.tabPageFrame.Controls.Add(this.labelSpNum);
            this.tabPageFrame.Controls.Add(this.label6);
            this.tabPageFrame.Controls.Add(this.labelLocIndex);
            this.tabPageFrame.Controls.Add(this.label7);
            this.tabPageFrame.Controls.Add(this.labelLocAddr);
            this.tabPageFrame.Controls.Add(this.label8);
            this.tabPageFrame.Controls.Add(this.labelPalette);
            this.tabPageFrame.Controls.Add(this.label9);
            this.tabPageFrame.Controls.Add(this.tbSpData);
            this.tabPageFrame.Controls.Add(this.label10);
            this.tabPageFrame.Controls.Add(this.tbLocData);
            this.tabPageFrame.Name = "tabPageFrame";
            this.tabPageFrame.Text = "Frames";
            // 
            // lbFrame
            // 
            this.lbFrame.Location = new System.Drawing.Point(6, 6);
            this.lbFrame.Name = "lbFrame";
            this.lbFrame.Size = new System.Drawing.Size(180, 420);
            this.lbFrame.SelectedIndexChanged += new System.EventHandler(this.lbFrame_SelectedIndexChanged);
            // 
            // pbFrame
            // 
            this.pbFrame.Location = new System.Drawing.Point(192, 6);
            this.pbFrame.Name = "pbFrame";
            this.pbFrame.Size = new System.Drawing.Size(264, 264);
            // 
            // pbPatternTable
            // 
            this.pbPatternTable.Location = new System.Drawing.Point(462, 6);
            this.pbPatternTable.Name = "pbPatternTable";
            this.pbPatternTable.Size = new System.Drawing.Size(128, 128);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(462, 140);
            this.label2.Name = "label2";
            this.label2.Text = "Pattern";
            // 
            // labelWriteType
            // 
            this.labelWriteType.AutoSize = true;
            this.labelWriteType.Location = new System.Drawing.Point(530, 140);
            this.labelWriteType.Name = "labelWriteType";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(462, 160);
            this.label3.Name = "label3";
            this.label3.Text = "Index";
            // 
            // labelWriteIndex
            // 
            this.labelWriteIndex.AutoSize = true;
            this.labelWriteIndex.Location = new System.Drawing.Point(530, 160);
            this.labelWriteIndex.Name = "labelWriteIndex";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(192, 280);
            this.label4.Name = "label4";
            this.label4.Text = "Address";
            // 
            // labelSpAddr
            // 
            this.labelSpAddr.AutoSize = true;
            this.labelSpAddr.Location = new System.Drawing.Point(300, 280);
            this.labelSpAddr.Name = "labelSpAddr";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(192, 300);
            this.label5.Name = "label5";
            this.label5.Text = "Pieces";
            // 
            // labelSpNum
            // 
            this.labelSpNum.AutoSize = true;
            this.labelSpNum.Location = new System.Drawing.Point(300, 300);
            this.labelSpNum.Name = "labelSpNum";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(192, 320);
            this.label6.Name = "label6";
            this.label6.Text = "Location index";
            // 
            // labelLocIndex
            // 
            this.labelLocIndex.AutoSize = true;
            this.labelLocIndex.Location = new System.Drawing.Point(300, 320);
            this.labelLocIndex.Name = "labelLocIndex";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(192, 340);
            this.label7.Name = "label7";
            this.label7.Text = "Location address";
            // 
            // labelLocAddr
            // 
            this.labelLocAddr.AutoSize = true;
            this.labelLocAddr.Location = new System.Drawing.Point(300, 340);
            this.labelLocAddr.Name = "labelLocAddr";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(192, 360);
            this.label8.Name = "label8";
            this.label8.Text = "Palette";
            // 
            // labelPalette
            // 
            this.labelPalette.AutoSize = true;
            this.labelPalette.Location = new System.Drawing.Point(300, 360);
            this.labelPalette.Name = "labelPalette";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(192, 383);
            this.label9.Name = "label9";
            this.label9.Text = "Frame data";
            // 
            // tbSpData
            // 
            this.tbSpData.Location = new System.Drawing.Point(300, 380);
            this.tbSpData.Name = "tbSpData";
            this.tbSpData.ReadOnly = true;
            this.tbSpData.Size = new System.Drawing.Size(420, 20);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(192, 411);
            this.label10.Name = "label10";
            this.label10.Text = "Location data";
            // 
            // tbLocData
            // 
            this.tbLocData.Location = new System.Drawing.Point(300, 408);
            this.tbLocData.Name = "tbLocData";
            this.tbLocData.ReadOnly = true;
            this.tbLocData.Size = new System.Drawing.Size(420, 20);
            // 
            // tabPageAnimation
            // 
            this.tabPageAnimation.Controls.Add(this.lbAnimation);
            this.tabPageAnimation.Controls.Add(this.pbAnimation);
            this.tabPageAnimation.Controls.Add(this.hsbAnimation);
            this.tabPageAnimation.Controls.Add(this.label11);
            this.tabPageAnimation.Controls.Add(this.labelAAddr);
            this.tabPageAnimation.Controls.Add(this.label12);
            this.tabPageAnimation.Controls.Add(this.labelAFrameNum);
            this.tabPageAnimation.Controls.Add(this.label13);
            this.tabPageAnimation.Controls.Add(this.labelATimer);
            this.tabPageAnimation.Controls.Add(this.label14);
            this.tabPageAnimation.Controls.Add(this.labelFrameCounter);
            this.tabPageAnimation.Controls.Add(this.label15);
            this.tabPageAnimation.Controls.Add(this.tbAData);
            this.tabPageAnimation.Name = "tabPageAnimation";
            this.tabPageAnimation.Text = "Animations";
            // 
            // lbAnimation
            // 
            this.lbAnimation.Location = new System.Drawing.Point(6, 6);
            this.lbAnimation.Name = "lbAnimation";
            this.lbAnimation.Size = new System.Drawing.Size(180, 420);
            this.lbAnimation.SelectedIndexChanged += new System.EventHandler(this.lbAnimation_SelectedIndexChanged);
            // 
            // pbAnimation
            // 
            this.pbAnimation.Location = new System.Drawing.Point(192, 6);
            this.pbAnimation.Name = "pbAnimation";
            this.pbAnimation.Size = new System.Drawing.Size(264, 264);
            // 
            // hsbAnimation
            // 
            this.hsbAnimation.LargeChange = 1;
            this.hsbAnimation.Location = new System.Drawing.Point(192, 276);
            this.hsbAnimation.Name = "hsbAnimation";
            this.hsbAnimation.Size = new System.Drawing.Size(264, 17);
            this.hsbAnimation.ValueChanged += new System.EventHandler(this.hsbAnimation_ValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(192, 300);
            this.label11.Name = "label11";
            this.label11.Text = "Address";
            // 
            // labelAAddr
            // 
            this.labelAAddr.AutoSize = true;
            this.labelAAddr.Location = new System.Drawing.Point(300, 300);
            this.labelAAddr.Name = "labelAAddr";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(192, 320);
            this.label12.Name = "label12";
            this.label12.Text = "Frames";
            // 
            // labelAFrameNum
            // 
            this.labelAFrameNum.AutoSize = true;
            this.labelAFrameNum.Location = new System.Drawing.Point(300, 320);
            this.labelAFrameNum.Name = "labelAFrameNum";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(192, 340);
            this.label13.Name = "label13";
            this.label13.Text = "Timer";
            // 
            // labelATimer
            // 
            this.labelATimer.AutoSize = true;
            this.labelATimer.Location = new System.Drawing.Point(300, 340);
            this.labelATimer.Name = "labelATimer";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(192, 360);
            this.label14.Name = "label14";
            this.label14.Text = "Frame";
            // 
            // labelFrameCounter
            // 
            this.labelFrameCounter.AutoSize = true;
            this.labelFrameCounter.Location = new System.Drawing.Point(300, 360);
            this.labelFrameCounter.Name = "labelFrameCounter";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(192, 383);
            this.label15.Name = "label15";
            this.label15.Text = "Data";
            // 
            // tbAData
            // 
            this.tbAData.Location = new System.Drawing.Point(300, 380);
            this.tbAData.Name = "tbAData";
            this.tbAData.ReadOnly = true;
            this.tbAData.Size = new System.Drawing.Size(420, 20);
            // 
            // tabPageReference
            // 
            this.tabPageReference.Controls.Add(this.lvSpriteRef);
            this.tabPageReference.Controls.Add(this.btnSaveSpriteRef);
            this.tabPageReference.Controls.Add(this.lvLocRef);
            this.tabPageReference.Controls.Add(this.btnSaveLocRef);
            this.tabPageReference.Name = "tabPageReference";
            this.tabPageReference.Text = "References";
            // 
            // lvSpriteRef
            // 
            this.lvSpriteRef.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvSpriteRef.Location = new System.Drawing.Point(6, 6);
            this.lvSpriteRef.Name = "lvSpriteRef";
            this.lvSpriteRef.Size = new System.Drawing.Size(350, 410);
            this.lvSpriteRef.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Frame";
            this.columnHeader1.Width = 50;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Count";
            this.columnHeader2.Width = 50;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Animations";
            this.columnHeader3.Width = 220;
            // 
            // btnSaveSpriteRef
            // 
            this.btnSaveSpriteRef.Location = new System.Drawing.Point(6, 422);
            this.btnSaveSpriteRef.Name = "btnSaveSpriteRef";
            this.btnSaveSpriteRef.Size = new System.Drawing.Size(75, 23);
            this.btnSaveSpriteRef.Text = "Save...";
            this.btnSaveSpriteRef.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lvLocRef
            // 
            this.lvLocRef.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.lvLocRef.Location = new System.Drawing.Point(366, 6);
            this.lvLocRef.Name = "lvLocRef";
            this.lvLocRef.Size = new System.Drawing.Size(350, 410);
            this.lvLocRef.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Location";
            this.columnHeader4.Width = 60;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Count";
            this.columnHeader5.Width = 50;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Frames";
            this.columnHeader6.Width = 210;
            // 
            // btnSaveLocRef
            // 
            this.btnSaveLocRef.Location = new System.Drawing.Point(366, 422);
            this.btnSaveLocRef.Name = "btnSaveLocRef";
            this.btnSaveLocRef.Size = new System.Drawing.Size(75, 23);
            this.btnSaveLocRef.Text = "Save...";
            this.btnSaveLocRef.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(764, 548);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbBank);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageFrame.ResumeLayout(false);
            this.tabPageFrame.PerformLayout();
            this.tabPageAnimation.ResumeLayout(false);
            this.tabPageAnimation.PerformLayout();
            this.tabPageReference.ResumeLayout(false);
            this.tabPageReference.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbBank;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageFrame;
        private System.Windows.Forms.TabPage tabPageAnimation;
        private System.Windows.Forms.TabPage tabPageReference;
        private System.Windows.Forms.ListBox lbFrame;
        private System.Windows.Forms.PictureBox pbFrame;
        private System.Windows.Forms.PictureBox pbPatternTable;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelWriteType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelWriteIndex;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelSpAddr;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelSpNum;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labelLocIndex;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelLocAddr;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label labelPalette;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbSpData;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbLocData;
        private System.Windows.Forms.ListBox lbAnimation;
        private System.Windows.Forms.PictureBox pbAnimation;
        private System.Windows.Forms.HScrollBar hsbAnimation;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label labelAAddr;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label labelAFrameNum;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label labelATimer;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label labelFrameCounter;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbAData;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ListView lvSpriteRef;
        private System.Windows.Forms.Button btnSaveSpriteRef;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ListView lvLocRef;
        private System.Windows.Forms.Button btnSaveLocRef;
    }
}
