namespace BrivoFen.UI
{
    partial class ucZBDYFinalFileCreateInfo
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        protected void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelInfoCreate = new System.Windows.Forms.Panel();
            this.gpBDInfo = new System.Windows.Forms.GroupBox();
            this.ckbCheckBS = new System.Windows.Forms.CheckBox();
            this.llLastGenSavePath = new System.Windows.Forms.LinkLabel();
            this.lblLastGenDate = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbPrjName = new System.Windows.Forms.Label();
            this.lbPrjNo = new System.Windows.Forms.Label();
            this.lbMoBan = new System.Windows.Forms.Label();
            this.lbBDNo = new System.Windows.Forms.Label();
            this.lbBDName = new System.Windows.Forms.Label();
            this.lblZBDL = new System.Windows.Forms.Label();
            this.lblDW = new System.Windows.Forms.Label();
            this.btnFinalCreate = new Alvorio.CtlSkin.EpButton(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelInfoCreate.SuspendLayout();
            this.gpBDInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelInfoCreate
            // 
            this.panelInfoCreate.BackColor = System.Drawing.Color.White;
            this.panelInfoCreate.Controls.Add(this.gpBDInfo);
            this.panelInfoCreate.Controls.Add(this.btnFinalCreate);
            this.panelInfoCreate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInfoCreate.Location = new System.Drawing.Point(0, 0);
            this.panelInfoCreate.Name = "panelInfoCreate";
            this.panelInfoCreate.Size = new System.Drawing.Size(1127, 401);
            this.panelInfoCreate.TabIndex = 11;
            // 
            // gpBDInfo
            // 
            this.gpBDInfo.Controls.Add(this.ckbCheckBS);
            this.gpBDInfo.Controls.Add(this.llLastGenSavePath);
            this.gpBDInfo.Controls.Add(this.lblLastGenDate);
            this.gpBDInfo.Controls.Add(this.label2);
            this.gpBDInfo.Controls.Add(this.lbPrjName);
            this.gpBDInfo.Controls.Add(this.lbPrjNo);
            this.gpBDInfo.Controls.Add(this.lbMoBan);
            this.gpBDInfo.Controls.Add(this.lbBDNo);
            this.gpBDInfo.Controls.Add(this.lbBDName);
            this.gpBDInfo.Controls.Add(this.lblZBDL);
            this.gpBDInfo.Controls.Add(this.lblDW);
            this.gpBDInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpBDInfo.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.gpBDInfo.Location = new System.Drawing.Point(0, 0);
            this.gpBDInfo.Name = "gpBDInfo";
            this.gpBDInfo.Size = new System.Drawing.Size(1127, 315);
            this.gpBDInfo.TabIndex = 10;
            this.gpBDInfo.TabStop = false;
            this.gpBDInfo.Text = "当前标段信息";
            // 
            // ckbCheckBS
            // 
            this.ckbCheckBS.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ckbCheckBS.AutoSize = true;
            this.ckbCheckBS.Checked = true;
            this.ckbCheckBS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbCheckBS.Location = new System.Drawing.Point(485, 286);
            this.ckbCheckBS.Name = "ckbCheckBS";
            this.ckbCheckBS.Size = new System.Drawing.Size(169, 17);
            this.ckbCheckBS.TabIndex = 27;
            this.ckbCheckBS.Text = "当制作正文时需要在线制作标书";
            this.ckbCheckBS.UseVisualStyleBackColor = true;
            // 
            // llLastGenSavePath
            // 
            this.llLastGenSavePath.AutoSize = true;
            this.llLastGenSavePath.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.llLastGenSavePath.Location = new System.Drawing.Point(135, 254);
            this.llLastGenSavePath.Name = "llLastGenSavePath";
            this.llLastGenSavePath.Size = new System.Drawing.Size(11, 12);
            this.llLastGenSavePath.TabIndex = 26;
            this.llLastGenSavePath.TabStop = true;
            this.llLastGenSavePath.Text = "｜";
            this.llLastGenSavePath.Click += new System.EventHandler(this.llLastGenSavePath_Click);
            // 
            // lblLastGenDate
            // 
            this.lblLastGenDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLastGenDate.AutoEllipsis = true;
            this.lblLastGenDate.BackColor = System.Drawing.Color.White;
            this.lblLastGenDate.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblLastGenDate.Location = new System.Drawing.Point(26, 227);
            this.lblLastGenDate.Name = "lblLastGenDate";
            this.lblLastGenDate.Size = new System.Drawing.Size(1095, 12);
            this.lblLastGenDate.TabIndex = 24;
            this.lblLastGenDate.Text = "上一次最终版本生成时间:";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoEllipsis = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label2.Location = new System.Drawing.Point(26, 255);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(1095, 12);
            this.label2.TabIndex = 25;
            this.label2.Text = "最终版本文件路径:";
            // 
            // lbPrjName
            // 
            this.lbPrjName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbPrjName.AutoEllipsis = true;
            this.lbPrjName.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbPrjName.Location = new System.Drawing.Point(26, 30);
            this.lbPrjName.Name = "lbPrjName";
            this.lbPrjName.Size = new System.Drawing.Size(1095, 12);
            this.lbPrjName.TabIndex = 18;
            this.lbPrjName.Text = "项目名称:";
            // 
            // lbPrjNo
            // 
            this.lbPrjNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbPrjNo.AutoEllipsis = true;
            this.lbPrjNo.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbPrjNo.Location = new System.Drawing.Point(26, 58);
            this.lbPrjNo.Name = "lbPrjNo";
            this.lbPrjNo.Size = new System.Drawing.Size(1095, 12);
            this.lbPrjNo.TabIndex = 17;
            this.lbPrjNo.Text = "项目编号:";
            this.lbPrjNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbMoBan
            // 
            this.lbMoBan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbMoBan.AutoEllipsis = true;
            this.lbMoBan.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbMoBan.Location = new System.Drawing.Point(26, 86);
            this.lbMoBan.Name = "lbMoBan";
            this.lbMoBan.Size = new System.Drawing.Size(1095, 12);
            this.lbMoBan.TabIndex = 21;
            this.lbMoBan.Text = "模板名称:";
            this.lbMoBan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbBDNo
            // 
            this.lbBDNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbBDNo.AutoEllipsis = true;
            this.lbBDNo.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbBDNo.Location = new System.Drawing.Point(26, 114);
            this.lbBDNo.Name = "lbBDNo";
            this.lbBDNo.Size = new System.Drawing.Size(1095, 12);
            this.lbBDNo.TabIndex = 20;
            this.lbBDNo.Text = "标段编号:";
            this.lbBDNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbBDName
            // 
            this.lbBDName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbBDName.AutoEllipsis = true;
            this.lbBDName.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbBDName.Location = new System.Drawing.Point(26, 142);
            this.lbBDName.Name = "lbBDName";
            this.lbBDName.Size = new System.Drawing.Size(1095, 12);
            this.lbBDName.TabIndex = 19;
            this.lbBDName.Text = "标段名称:";
            this.lbBDName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblZBDL
            // 
            this.lblZBDL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblZBDL.AutoEllipsis = true;
            this.lblZBDL.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblZBDL.Location = new System.Drawing.Point(26, 170);
            this.lblZBDL.Name = "lblZBDL";
            this.lblZBDL.Size = new System.Drawing.Size(1095, 12);
            this.lblZBDL.TabIndex = 22;
            this.lblZBDL.Text = "招标代理:";
            this.lblZBDL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDW
            // 
            this.lblDW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDW.AutoEllipsis = true;
            this.lblDW.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblDW.Location = new System.Drawing.Point(26, 198);
            this.lblDW.Name = "lblDW";
            this.lblDW.Size = new System.Drawing.Size(1095, 12);
            this.lblDW.TabIndex = 23;
            this.lblDW.Text = "建设单位:";
            // 
            // btnFinalCreate
            // 
            this.btnFinalCreate.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnFinalCreate.BackColor = System.Drawing.Color.FromArgb(102, 149, 223);
            this.btnFinalCreate.BaseColor = System.Drawing.Color.FromArgb(102, 149, 223);
            this.btnFinalCreate.BorderColor = System.Drawing.Color.Transparent;
            this.btnFinalCreate.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnFinalCreate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFinalCreate.DownBack = null;
            this.btnFinalCreate.DownBaseColor = System.Drawing.Color.FromArgb(240, 153, 75);
            this.btnFinalCreate.FadeGlow = false;
            this.btnFinalCreate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFinalCreate.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnFinalCreate.ForeColor = System.Drawing.Color.White;
            this.btnFinalCreate.IsDrawBorder = false;
            this.btnFinalCreate.IsDrawGlass = false;
            this.btnFinalCreate.Location = new System.Drawing.Point(495, 345);
            this.btnFinalCreate.MouseBack = null;
            this.btnFinalCreate.MouseBaseColor = System.Drawing.Color.FromArgb(71, 171, 246);
            this.btnFinalCreate.Name = "btnFinalCreate";
            this.btnFinalCreate.NormlBack = null;
            this.btnFinalCreate.Radius = 4;
            this.btnFinalCreate.Size = new System.Drawing.Size(160, 45);
            this.btnFinalCreate.TabIndex = 8;
            this.btnFinalCreate.Text = "开始生成";
            this.btnFinalCreate.UseVisualStyleBackColor = true;
            this.btnFinalCreate.Click += new System.EventHandler(this.btnFinalCreate_Click);
            // 
            // ucZBDYFinalFileCreateInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelInfoCreate);
            this.Name = "ucZBDYFinalFileCreateInfo";
            this.Size = new System.Drawing.Size(1127, 401);
            this.Load += new System.EventHandler(this.ucFinalFileCreateInfo_Load);
            this.SizeChanged += new System.EventHandler(this.ucFinalFileCreateInfo_SizeChanged);
            this.panelInfoCreate.ResumeLayout(false);
            this.gpBDInfo.ResumeLayout(false);
            this.gpBDInfo.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        protected System.Windows.Forms.Panel panelInfoCreate;
        protected System.Windows.Forms.GroupBox gpBDInfo;
        protected Alvorio.CtlSkin.EpButton btnFinalCreate;
        protected System.Windows.Forms.Label lbPrjName;
        protected System.Windows.Forms.Label lbPrjNo;
        protected System.Windows.Forms.Label lbMoBan;
        protected System.Windows.Forms.Label lbBDNo;
        protected System.Windows.Forms.Label lbBDName;
        protected System.Windows.Forms.Label lblZBDL;
        protected System.Windows.Forms.Label lblDW;
        protected System.Windows.Forms.Label lblLastGenDate;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.LinkLabel llLastGenSavePath;
        protected System.Windows.Forms.CheckBox ckbCheckBS;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
