namespace RalroTec
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.epLine1 = new Alvorio.CtlSkin.EpLine();
            this.btnTBFile = new System.Windows.Forms.Panel();
            this.btnBDFile = new System.Windows.Forms.Panel();
            this.btnDYFile = new System.Windows.Forms.Panel();
            this.btnZBFile = new System.Windows.Forms.Panel();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.panContent = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.treeViewFile = new Alvorio.CtlSkin.EpTreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialogBox = new System.Windows.Forms.OpenFileDialog();
            this.toolStrip1 = new Alvorio.CtlSkin.EpToolStrip();
            this.tsbtnOpen = new System.Windows.Forms.ToolStripDropDownButton();
            this.招标文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.澄清文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.控制价文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.投标文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnAbout = new System.Windows.Forms.ToolStripButton();
            this.labFBName = new System.Windows.Forms.Label();
            this.panelTop.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.White;
            this.panelTop.Controls.Add(this.labFBName);
            this.panelTop.Controls.Add(this.lblInfo);
            this.panelTop.Controls.Add(this.epLine1);
            this.panelTop.Controls.Add(this.btnTBFile);
            this.panelTop.Controls.Add(this.btnBDFile);
            this.panelTop.Controls.Add(this.btnDYFile);
            this.panelTop.Controls.Add(this.btnZBFile);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(4, 54);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(903, 88);
            this.panelTop.TabIndex = 0;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo.ForeColor = System.Drawing.Color.Red;
            this.lblInfo.Location = new System.Drawing.Point(424, 67);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(577, 12);
            this.lblInfo.TabIndex = 12;
            this.lblInfo.Text = "注意：施工组织设计附件会展示图纸或附件部分，如要预览其它附件请查看施工组织设计正文部分！";
            this.lblInfo.Visible = false;
            // 
            // epLine1
            // 
            this.epLine1.BackColor = System.Drawing.Color.Transparent;
            this.epLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.epLine1.LineHeight = 1;
            this.epLine1.Location = new System.Drawing.Point(0, 85);
            this.epLine1.Name = "epLine1";
            this.epLine1.Size = new System.Drawing.Size(992, 10);
            this.epLine1.TabIndex = 11;
            this.epLine1.Text = "epLine1";
            // 
            // btnTBFile
            // 
            this.btnTBFile.BackColor = System.Drawing.Color.Transparent;
            this.btnTBFile.BackgroundImage = global::RalroTec.Properties.Resources.投;
            this.btnTBFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTBFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTBFile.Location = new System.Drawing.Point(329, 10);
            this.btnTBFile.Name = "btnTBFile";
            this.btnTBFile.Size = new System.Drawing.Size(80, 70);
            this.btnTBFile.TabIndex = 10;
            this.btnTBFile.Click += new System.EventHandler(this.btnTBFile_Click);
            // 
            // btnBDFile
            // 
            this.btnBDFile.BackColor = System.Drawing.Color.Transparent;
            this.btnBDFile.BackgroundImage = global::RalroTec.Properties.Resources.控;
            this.btnBDFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnBDFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBDFile.Location = new System.Drawing.Point(227, 12);
            this.btnBDFile.Name = "btnBDFile";
            this.btnBDFile.Size = new System.Drawing.Size(80, 70);
            this.btnBDFile.TabIndex = 9;
            this.btnBDFile.Click += new System.EventHandler(this.btnBDFile_Click);
            // 
            // btnDYFile
            // 
            this.btnDYFile.BackColor = System.Drawing.Color.Transparent;
            this.btnDYFile.BackgroundImage = global::RalroTec.Properties.Resources.澄;
            this.btnDYFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDYFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDYFile.Location = new System.Drawing.Point(125, 12);
            this.btnDYFile.Name = "btnDYFile";
            this.btnDYFile.Size = new System.Drawing.Size(80, 70);
            this.btnDYFile.TabIndex = 8;
            this.btnDYFile.Click += new System.EventHandler(this.btnDYFile_Click);
            // 
            // btnZBFile
            // 
            this.btnZBFile.BackColor = System.Drawing.Color.Transparent;
            this.btnZBFile.BackgroundImage = global::RalroTec.Properties.Resources.招;
            this.btnZBFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnZBFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZBFile.Location = new System.Drawing.Point(23, 9);
            this.btnZBFile.Name = "btnZBFile";
            this.btnZBFile.Size = new System.Drawing.Size(80, 70);
            this.btnZBFile.TabIndex = 7;
            this.btnZBFile.Click += new System.EventHandler(this.btnZBFile_Click);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.panContent);
            this.mainPanel.Controls.Add(this.splitter1);
            this.mainPanel.Controls.Add(this.treeViewFile);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(4, 142);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(903, 339);
            this.mainPanel.TabIndex = 1;
            // 
            // panContent
            // 
            this.panContent.BackColor = System.Drawing.Color.White;
            this.panContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panContent.Location = new System.Drawing.Point(174, 0);
            this.panContent.Name = "panContent";
            this.panContent.Size = new System.Drawing.Size(729, 339);
            this.panContent.TabIndex = 3;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.White;
            this.splitter1.Location = new System.Drawing.Point(171, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 339);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // treeViewFile
            // 
            this.treeViewFile.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeViewFile.Location = new System.Drawing.Point(0, 0);
            this.treeViewFile.Name = "treeViewFile";
            this.treeViewFile.Size = new System.Drawing.Size(171, 339);
            this.treeViewFile.TabIndex = 0;
            this.treeViewFile.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFile_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAbout});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(76, 26);
            // 
            // menuAbout
            // 
            this.menuAbout.Name = "menuAbout";
            this.menuAbout.Size = new System.Drawing.Size(75, 22);
            this.menuAbout.Text = "关于";
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            // 
            // openFileDialogBox
            // 
            this.openFileDialogBox.FileName = "openFileDialog1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Arrow = System.Drawing.Color.Black;
            this.toolStrip1.Back = System.Drawing.Color.White;
            this.toolStrip1.BackgroundImage = global::RalroTec.Properties.Resources.toolbarimg;
            this.toolStrip1.BackRadius = 4;
            this.toolStrip1.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
            this.toolStrip1.Base = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(132)))), ((int)(((byte)(218)))));
            this.toolStrip1.BaseFore = System.Drawing.Color.White;
            this.toolStrip1.BaseForeAnamorphosis = false;
            this.toolStrip1.BaseForeAnamorphosisBorder = 4;
            this.toolStrip1.BaseForeAnamorphosisColor = System.Drawing.Color.White;
            this.toolStrip1.BaseForeOffset = new System.Drawing.Point(0, 0);
            this.toolStrip1.BaseHoverFore = System.Drawing.Color.White;
            this.toolStrip1.BaseItemAnamorphosis = true;
            this.toolStrip1.BaseItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.toolStrip1.BaseItemBorderShow = true;
            this.toolStrip1.BaseItemDown = ((System.Drawing.Image)(resources.GetObject("toolStrip1.BaseItemDown")));
            this.toolStrip1.BaseItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.toolStrip1.BaseItemMouse = ((System.Drawing.Image)(resources.GetObject("toolStrip1.BaseItemMouse")));
            this.toolStrip1.BaseItemNorml = null;
            this.toolStrip1.BaseItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.toolStrip1.BaseItemRadius = 4;
            this.toolStrip1.BaseItemRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.toolStrip1.BaseItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.toolStrip1.BindTabControl = null;
            this.toolStrip1.DropDownImageSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.toolStrip1.Fore = System.Drawing.Color.Black;
            this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.toolStrip1.HoverFore = System.Drawing.Color.White;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.ItemAnamorphosis = true;
            this.toolStrip1.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.toolStrip1.ItemBorderShow = true;
            this.toolStrip1.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.toolStrip1.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.toolStrip1.ItemRadius = 4;
            this.toolStrip1.ItemRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnOpen,
            this.toolStripSeparator1,
            this.tsbtnExport,
            this.toolStripSeparator2,
            this.tsbtnAbout});
            this.toolStrip1.Location = new System.Drawing.Point(4, 29);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.toolStrip1.Size = new System.Drawing.Size(903, 25);
            this.toolStrip1.SkinAllColor = true;
            this.toolStrip1.TabIndex = 14;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.TitleAnamorphosis = true;
            this.toolStrip1.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.toolStrip1.TitleRadius = 4;
            this.toolStrip1.TitleRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            // 
            // tsbtnOpen
            // 
            this.tsbtnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnOpen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.招标文件ToolStripMenuItem,
            this.澄清文件ToolStripMenuItem,
            this.控制价文件ToolStripMenuItem,
            this.投标文件ToolStripMenuItem});
            this.tsbtnOpen.ForeColor = System.Drawing.Color.Black;
            this.tsbtnOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnOpen.Image")));
            this.tsbtnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnOpen.Name = "tsbtnOpen";
            this.tsbtnOpen.Size = new System.Drawing.Size(45, 22);
            this.tsbtnOpen.Text = "打开";
            // 
            // 招标文件ToolStripMenuItem
            // 
            this.招标文件ToolStripMenuItem.Name = "招标文件ToolStripMenuItem";
            this.招标文件ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.招标文件ToolStripMenuItem.Text = "招标文件";
            this.招标文件ToolStripMenuItem.Click += new System.EventHandler(this.btnZBFile_Click);
            // 
            // 澄清文件ToolStripMenuItem
            // 
            this.澄清文件ToolStripMenuItem.Name = "澄清文件ToolStripMenuItem";
            this.澄清文件ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.澄清文件ToolStripMenuItem.Text = "澄清文件";
            this.澄清文件ToolStripMenuItem.Click += new System.EventHandler(this.btnDYFile_Click);
            // 
            // 控制价文件ToolStripMenuItem
            // 
            this.控制价文件ToolStripMenuItem.Name = "控制价文件ToolStripMenuItem";
            this.控制价文件ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.控制价文件ToolStripMenuItem.Text = "控制价文件";
            this.控制价文件ToolStripMenuItem.Click += new System.EventHandler(this.btnBDFile_Click);
            // 
            // 投标文件ToolStripMenuItem
            // 
            this.投标文件ToolStripMenuItem.Name = "投标文件ToolStripMenuItem";
            this.投标文件ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.投标文件ToolStripMenuItem.Text = "投标文件";
            this.投标文件ToolStripMenuItem.Click += new System.EventHandler(this.btnTBFile_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnExport
            // 
            this.tsbtnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnExport.ForeColor = System.Drawing.Color.Black;
            this.tsbtnExport.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnExport.Image")));
            this.tsbtnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnExport.Name = "tsbtnExport";
            this.tsbtnExport.Size = new System.Drawing.Size(60, 22);
            this.tsbtnExport.Text = "文件导出";
            this.tsbtnExport.Click += new System.EventHandler(this.tsbtnExport_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnAbout
            // 
            this.tsbtnAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnAbout.ForeColor = System.Drawing.Color.Black;
            this.tsbtnAbout.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnAbout.Image")));
            this.tsbtnAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAbout.Name = "tsbtnAbout";
            this.tsbtnAbout.Size = new System.Drawing.Size(36, 22);
            this.tsbtnAbout.Text = "关于";
            this.tsbtnAbout.Click += new System.EventHandler(this.tsbtnAbout_Click);
            // 
            // labFBName
            // 
            this.labFBName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labFBName.AutoSize = true;
            this.labFBName.ForeColor = System.Drawing.Color.Black;
            this.labFBName.Location = new System.Drawing.Point(479, 9);
            this.labFBName.Name = "labFBName";
            this.labFBName.Size = new System.Drawing.Size(65, 12);
            this.labFBName.TabIndex = 13;
            this.labFBName.Text = "当前模板：";
            this.labFBName.Visible = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(911, 485);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.toolStrip1);
            this.Icon = global::RalroTec.Properties.Resources.App;
            this.Name = "MainForm";
            this.Shadow = true;
            this.Text = "华润守正文件查看程序";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ViewMain_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Controls.SetChildIndex(this.toolStrip1, 0);
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelTop;
        private Alvorio.CtlSkin.EpTreeView treeViewFile;
        private System.Windows.Forms.OpenFileDialog openFileDialogBox;
        private System.Windows.Forms.Panel btnZBFile;
        private System.Windows.Forms.Panel btnDYFile;
        private System.Windows.Forms.Panel btnBDFile;
        private System.Windows.Forms.Panel btnTBFile;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuAbout;
        private Alvorio.CtlSkin.EpToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton tsbtnOpen;
        private System.Windows.Forms.ToolStripMenuItem 招标文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 澄清文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 控制价文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 投标文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbtnExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbtnAbout;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel panContent;
        private Alvorio.CtlSkin.EpLine epLine1;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label labFBName;
    }
}
