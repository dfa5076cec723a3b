namespace TorveRex.UI.NewProject
{
    partial class frmNew
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        protected Alvorio.CtlSkin.EpButton btnNew;
        protected Alvorio.CtlSkin.EpProgressBar pross;
        protected Alvorio.CtlSkin.EpButton btnCancel;
        protected Alvorio.CtlSkin.EpButton btnBrouse;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.OpenFileDialog openFileDialog1;
        protected System.Windows.Forms.SaveFileDialog saveFileDialog1;
        protected Alvorio.CtlSkin.EpTabControl tabControlNew;
        protected Alvorio.CtlSkin.EpTabPage tabPageCopy;
        protected Alvorio.CtlSkin.EpComboBox cboZBFilePath;
        protected Alvorio.CtlSkin.EpComboBox cboTBProjectFilePath;
        protected System.Windows.Forms.Label label7;
        protected TorveRex_PlugIn.TBProjectPath tbProjectCopy;
        protected System.Windows.Forms.Label label3;
        protected System.Windows.Forms.Panel pnlLayer;
        protected System.Windows.Forms.LinkLabel lbkDlZBFile;
        protected System.Windows.Forms.LinkLabel lbkNewTBFile;
        protected System.Windows.Forms.LinkLabel linkSuffix;
        protected Alvorio.CtlSkin.EpTabPage tabPageNew;
        protected TorveRex_PlugIn.TBProjectPath tbProjectNew;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNew));
            this.btnNew = new Alvorio.CtlSkin.EpButton(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.btnBrouse = new Alvorio.CtlSkin.EpButton(this.components);
            this.btnCancel = new Alvorio.CtlSkin.EpButton(this.components);
            this.pross = new Alvorio.CtlSkin.EpProgressBar(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tabControlNew = new Alvorio.CtlSkin.EpTabControl();
            this.tabPageNew = new Alvorio.CtlSkin.EpTabPage();
            this.tbProjectNew = new TorveRex_PlugIn.TBProjectPath();
            this.tabPageCopy = new Alvorio.CtlSkin.EpTabPage();
            this.tbProjectCopy = new TorveRex_PlugIn.TBProjectPath();
            this.cboTBProjectFilePath = new Alvorio.CtlSkin.EpComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cboZBFilePath = new Alvorio.CtlSkin.EpComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlLayer = new System.Windows.Forms.Panel();
            this.linkSuffix = new System.Windows.Forms.LinkLabel();
            this.lbkNewTBFile = new System.Windows.Forms.LinkLabel();
            this.lbkDlZBFile = new System.Windows.Forms.LinkLabel();
            this.mainPanel.SuspendLayout();
            this.tabControlNew.SuspendLayout();
            this.tabPageNew.SuspendLayout();
            this.tabPageCopy.SuspendLayout();
            this.pnlLayer.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.pnlLayer);
            this.mainPanel.Controls.Add(this.btnCancel);
            this.mainPanel.Controls.Add(this.btnNew);
            this.mainPanel.Controls.Add(this.pross);
            this.mainPanel.Size = new System.Drawing.Size(581, 293);
            // 
            // btnNew
            // 
            this.btnNew.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(134)))), ((int)(((byte)(219)))));
            this.btnNew.BaseColor = System.Drawing.Color.Transparent;
            this.btnNew.BorderColor = System.Drawing.Color.Empty;
            this.btnNew.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnNew.DownBack = null;
            this.btnNew.DownBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(75)))));
            this.btnNew.FadeGlow = false;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNew.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNew.ForeColor = System.Drawing.Color.White;
            this.btnNew.IsDrawBorder = false;
            this.btnNew.IsDrawGlass = false;
            this.btnNew.Location = new System.Drawing.Point(402, 256);
            this.btnNew.MouseBack = null;
            this.btnNew.MouseBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnNew.Name = "btnNew";
            this.btnNew.NormlBack = null;
            this.btnNew.Radius = 4;
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "确定";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(9, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "选择招标/答疑/资审文件";
            // 
            // btnBrouse
            // 
            this.btnBrouse.BackColor = System.Drawing.Color.Transparent;
            this.btnBrouse.BaseColor = System.Drawing.Color.Empty;
            this.btnBrouse.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.btnBrouse.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnBrouse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrouse.DownBack = null;
            this.btnBrouse.DownBaseColor = System.Drawing.Color.Transparent;
            this.btnBrouse.FadeGlow = false;
            this.btnBrouse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrouse.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBrouse.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.btnBrouse.IsDrawGlass = false;
            this.btnBrouse.Location = new System.Drawing.Point(495, 34);
            this.btnBrouse.MouseBack = null;
            this.btnBrouse.MouseBaseColor = System.Drawing.Color.Transparent;
            this.btnBrouse.Name = "btnBrouse";
            this.btnBrouse.NormlBack = null;
            this.btnBrouse.Radius = 4;
            this.btnBrouse.Size = new System.Drawing.Size(75, 23);
            this.btnBrouse.TabIndex = 3;
            this.btnBrouse.Text = "浏览";
            this.btnBrouse.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBrouse.UseVisualStyleBackColor = false;
            this.btnBrouse.Click += new System.EventHandler(this.btnBrouse_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(134)))), ((int)(((byte)(219)))));
            this.btnCancel.BaseColor = System.Drawing.Color.LightSteelBlue;
            this.btnCancel.BorderColor = System.Drawing.Color.Empty;
            this.btnCancel.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.DownBack = null;
            this.btnCancel.DownBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(75)))));
            this.btnCancel.FadeGlow = false;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 9F);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.IsDrawBorder = false;
            this.btnCancel.IsDrawGlass = false;
            this.btnCancel.Location = new System.Drawing.Point(495, 256);
            this.btnCancel.MouseBack = null;
            this.btnCancel.MouseBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormlBack = null;
            this.btnCancel.Radius = 4;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pross
            // 
            this.pross.Back = null;
            this.pross.BackColor = System.Drawing.Color.Transparent;
            this.pross.BarBack = null;
            this.pross.BarRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.pross.ForeColor = System.Drawing.Color.Red;
            this.pross.FormatString = "";
            this.pross.Location = new System.Drawing.Point(19, 256);
            this.pross.Name = "pross";
            this.pross.RadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.pross.Size = new System.Drawing.Size(554, 18);
            this.pross.TabIndex = 5;
            this.pross.TrackBack = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.pross.TrackFore = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(146)))), ((int)(((byte)(226)))));
            this.pross.Visible = false;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Title = "保存工程文件";
            // 
            // tabControlNew
            // 
            this.tabControlNew.AnimatorType = CCWin.SkinControl.AnimationType.HorizSlide;
            this.tabControlNew.BackColor = System.Drawing.Color.White;
            this.tabControlNew.CloseRect = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.tabControlNew.Controls.Add(this.tabPageNew);
            this.tabControlNew.Controls.Add(this.tabPageCopy);
            this.tabControlNew.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tabControlNew.HeadBack = null;
            this.tabControlNew.ImgSize = new System.Drawing.Size(140, 30);
            this.tabControlNew.ImgTxtOffset = new System.Drawing.Point(0, 0);
            this.tabControlNew.ItemSize = new System.Drawing.Size(140, 30);
            this.tabControlNew.Location = new System.Drawing.Point(2, 63);
            this.tabControlNew.Name = "tabControlNew";
            this.tabControlNew.PageArrowDown = null;
            this.tabControlNew.PageArrowHover = null;
            this.tabControlNew.PageCloseHover = ((System.Drawing.Image)(resources.GetObject("tabControlNew.PageCloseHover")));
            this.tabControlNew.PageCloseNormal = ((System.Drawing.Image)(resources.GetObject("tabControlNew.PageCloseNormal")));
            this.tabControlNew.PageDown = ((System.Drawing.Image)(resources.GetObject("tabControlNew.PageDown")));
            this.tabControlNew.PageDownTxtColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(155)))), ((int)(((byte)(225)))));
            this.tabControlNew.PageHover = null;
            this.tabControlNew.PageImagePosition = CCWin.SkinControl.SkinTabControl.ePageImagePosition.Left;
            this.tabControlNew.PageNorml = null;
            this.tabControlNew.SelectedIndex = 0;
            this.tabControlNew.Size = new System.Drawing.Size(576, 204);
            this.tabControlNew.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlNew.TabIndex = 6;
            // 
            // tabPageNew
            // 
            this.tabPageNew.BackColor = System.Drawing.Color.White;
            this.tabPageNew.Controls.Add(this.tbProjectNew);
            this.tabPageNew.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageNew.Location = new System.Drawing.Point(0, 30);
            this.tabPageNew.Name = "tabPageNew";
            this.tabPageNew.Size = new System.Drawing.Size(576, 174);
            this.tabPageNew.TabIndex = 0;
            this.tabPageNew.TabItemImage = null;
            this.tabPageNew.Text = "创建新的工程文件";
            // 
            // tbProjectNew
            // 
            this.tbProjectNew.BackColor = System.Drawing.Color.White;
            this.tbProjectNew.FileName = "";
            this.tbProjectNew.FilePath = "";
            this.tbProjectNew.Location = new System.Drawing.Point(0, 0);
            this.tbProjectNew.Name = "tbProjectNew";
            this.tbProjectNew.Size = new System.Drawing.Size(576, 145);
            this.tbProjectNew.TabIndex = 0;
            // 
            // tabPageCopy
            // 
            this.tabPageCopy.BackColor = System.Drawing.Color.White;
            this.tabPageCopy.Controls.Add(this.tbProjectCopy);
            this.tabPageCopy.Controls.Add(this.cboTBProjectFilePath);
            this.tabPageCopy.Controls.Add(this.label7);
            this.tabPageCopy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageCopy.Location = new System.Drawing.Point(0, 30);
            this.tabPageCopy.Name = "tabPageCopy";
            this.tabPageCopy.Size = new System.Drawing.Size(576, 174);
            this.tabPageCopy.TabIndex = 1;
            this.tabPageCopy.TabItemImage = null;
            this.tabPageCopy.Text = "复制现有工程文件";
            // 
            // tbProjectCopy
            // 
            this.tbProjectCopy.BackColor = System.Drawing.Color.White;
            this.tbProjectCopy.FileName = "";
            this.tbProjectCopy.FilePath = "";
            this.tbProjectCopy.Location = new System.Drawing.Point(0, 33);
            this.tbProjectCopy.Name = "tbProjectCopy";
            this.tbProjectCopy.Size = new System.Drawing.Size(576, 134);
            this.tbProjectCopy.TabIndex = 13;
            // 
            // cboTBProjectFilePath
            // 
            this.cboTBProjectFilePath.BaseColor = System.Drawing.Color.White;
            this.cboTBProjectFilePath.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.cboTBProjectFilePath.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboTBProjectFilePath.FormattingEnabled = true;
            this.cboTBProjectFilePath.Location = new System.Drawing.Point(62, 10);
            this.cboTBProjectFilePath.Name = "cboTBProjectFilePath";
            this.cboTBProjectFilePath.Size = new System.Drawing.Size(503, 22);
            this.cboTBProjectFilePath.TabIndex = 11;
            this.cboTBProjectFilePath.WaterText = "";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(9, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 12);
            this.label7.TabIndex = 10;
            this.label7.Text = "路径 ：";
            // 
            // cboZBFilePath
            // 
            this.cboZBFilePath.BaseColor = System.Drawing.Color.White;
            this.cboZBFilePath.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.cboZBFilePath.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboZBFilePath.FormattingEnabled = true;
            this.cboZBFilePath.Location = new System.Drawing.Point(67, 34);
            this.cboZBFilePath.Name = "cboZBFilePath";
            this.cboZBFilePath.Size = new System.Drawing.Size(422, 22);
            this.cboZBFilePath.TabIndex = 8;
            this.cboZBFilePath.WaterText = "";
            this.cboZBFilePath.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboZBFilePath_DrawItem);
            this.cboZBFilePath.DropDown += new System.EventHandler(this.cboZBFilePath_DropDown);
            this.cboZBFilePath.DropDownClosed += new System.EventHandler(this.cboZBFilePath_DropDownClosed);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("宋体", 9F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(14, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 10;
            this.label3.Text = "新建 ：";
            // 
            // pnlLayer
            // 
            this.pnlLayer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLayer.BackColor = System.Drawing.Color.White;
            this.pnlLayer.Controls.Add(this.linkSuffix);
            this.pnlLayer.Controls.Add(this.lbkNewTBFile);
            this.pnlLayer.Controls.Add(this.lbkDlZBFile);
            this.pnlLayer.Controls.Add(this.label1);
            this.pnlLayer.Controls.Add(this.btnBrouse);
            this.pnlLayer.Controls.Add(this.cboZBFilePath);
            this.pnlLayer.Controls.Add(this.label3);
            this.pnlLayer.Controls.Add(this.tabControlNew);
            this.pnlLayer.Location = new System.Drawing.Point(0, 0);
            this.pnlLayer.Name = "pnlLayer";
            this.pnlLayer.Size = new System.Drawing.Size(578, 250);
            this.pnlLayer.TabIndex = 11;
            // 
            // linkSuffix
            // 
            this.linkSuffix.AutoSize = true;
            this.linkSuffix.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkSuffix.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(183)))), ((int)(((byte)(236)))));
            this.linkSuffix.Location = new System.Drawing.Point(493, 8);
            this.linkSuffix.Name = "linkSuffix";
            this.linkSuffix.Size = new System.Drawing.Size(80, 17);
            this.linkSuffix.TabIndex = 15;
            this.linkSuffix.TabStop = true;
            this.linkSuffix.Text = "查看支持后缀";
            this.linkSuffix.Visible = false;
            this.linkSuffix.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSuffix_LinkClicked);
            // 
            // lbkNewTBFile
            // 
            this.lbkNewTBFile.AutoSize = true;
            this.lbkNewTBFile.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbkNewTBFile.LinkColor = System.Drawing.Color.Red;
            this.lbkNewTBFile.Location = new System.Drawing.Point(162, 8);
            this.lbkNewTBFile.Name = "lbkNewTBFile";
            this.lbkNewTBFile.Size = new System.Drawing.Size(136, 17);
            this.lbkNewTBFile.TabIndex = 14;
            this.lbkNewTBFile.TabStop = true;
            this.lbkNewTBFile.Text = "(如何新建投标工程文件)";
            this.lbkNewTBFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbkNewTBFile_LinkClicked);
            // 
            // lbkDlZBFile
            // 
            this.lbkDlZBFile.AutoSize = true;
            this.lbkDlZBFile.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbkDlZBFile.LinkColor = System.Drawing.Color.Red;
            this.lbkDlZBFile.Location = new System.Drawing.Point(305, 8);
            this.lbkDlZBFile.Name = "lbkDlZBFile";
            this.lbkDlZBFile.Size = new System.Drawing.Size(141, 17);
            this.lbkDlZBFile.TabIndex = 13;
            this.lbkDlZBFile.TabStop = true;
            this.lbkDlZBFile.Text = "(如何下载招标/答疑文件)";
            this.lbkDlZBFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbkDlZBFile_LinkClicked);
            // 
            // frmNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(589, 326);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNew";
            this.Shadow = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新建项目";
            this.Load += new System.EventHandler(this.frmNew_Load);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.mainPanel.ResumeLayout(false);
            this.tabControlNew.ResumeLayout(false);
            this.tabPageNew.ResumeLayout(false);
            this.tabPageCopy.ResumeLayout(false);
            this.tabPageCopy.PerformLayout();
            this.pnlLayer.ResumeLayout(false);
            this.pnlLayer.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
