#pragma warning disable 1591

namespace BrivoFen.UI
{
    partial class ucPBBFGuide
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        protected void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.groupBoxPBBF = new System.Windows.Forms.GroupBox();
            this.rdbA = new System.Windows.Forms.CheckBox();
            this.lblCurrentPBBF = new System.Windows.Forms.Label();
            this.lblPBBFNote = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboBoxPBBF = new Alvorio.CtlSkin.EpComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnTypA = new Alvorio.CtlSkin.EpButton(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdbB = new System.Windows.Forms.CheckBox();
            this.lblTips = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnSel = new Alvorio.CtlSkin.EpButton(this.components);
            this.txtFilePath = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBoxPBBF.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(917, 82);
            this.panel1.TabIndex = 3;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("华文行楷", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(383, 33);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(149, 19);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "屏蔽比方案设置";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBoxPBBF
            // 
            this.groupBoxPBBF.Controls.Add(this.rdbA);
            this.groupBoxPBBF.Controls.Add(this.lblCurrentPBBF);
            this.groupBoxPBBF.Controls.Add(this.lblPBBFNote);
            this.groupBoxPBBF.Controls.Add(this.label2);
            this.groupBoxPBBF.Controls.Add(this.cboBoxPBBF);
            this.groupBoxPBBF.Controls.Add(this.label3);
            this.groupBoxPBBF.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxPBBF.Location = new System.Drawing.Point(0, 82);
            this.groupBoxPBBF.Name = "groupBoxPBBF";
            this.groupBoxPBBF.Size = new System.Drawing.Size(917, 160);
            this.groupBoxPBBF.TabIndex = 4;
            this.groupBoxPBBF.TabStop = false;
            // 
            // rdbA
            // 
            this.rdbA.AutoSize = true;
            this.rdbA.Checked = true;
            this.rdbA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdbA.Location = new System.Drawing.Point(34, 20);
            this.rdbA.Name = "rdbA";
            this.rdbA.Size = new System.Drawing.Size(168, 16);
            this.rdbA.TabIndex = 11;
            this.rdbA.Text = "按现有屏蔽比方案配置:";
            this.rdbA.UseVisualStyleBackColor = true;
            this.rdbA.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // lblCurrentPBBF
            // 
            this.lblCurrentPBBF.AutoSize = true;
            this.lblCurrentPBBF.Location = new System.Drawing.Point(274, 72);
            this.lblCurrentPBBF.Name = "lblCurrentPBBF";
            this.lblCurrentPBBF.Size = new System.Drawing.Size(0, 12);
            this.lblCurrentPBBF.TabIndex = 7;
            // 
            // lblPBBFNote
            // 
            this.lblPBBFNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPBBFNote.BackColor = System.Drawing.Color.White;
            this.lblPBBFNote.Location = new System.Drawing.Point(95, 96);
            this.lblPBBFNote.Name = "lblPBBFNote";
            this.lblPBBFNote.Size = new System.Drawing.Size(674, 50);
            this.lblPBBFNote.TabIndex = 6;
            this.lblPBBFNote.Text = "（备注）";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "屏蔽比方备注:";
            // 
            // cboBoxPBBF
            // 
            this.cboBoxPBBF.BackColor = System.Drawing.SystemColors.Window;
            this.cboBoxPBBF.BaseColor = System.Drawing.Color.White;
            this.cboBoxPBBF.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.cboBoxPBBF.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboBoxPBBF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoxPBBF.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboBoxPBBF.FormattingEnabled = true;
            this.cboBoxPBBF.ItemBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cboBoxPBBF.ItemHoverForeColor = System.Drawing.Color.Black;
            this.cboBoxPBBF.Location = new System.Drawing.Point(95, 52);
            this.cboBoxPBBF.MouseColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cboBoxPBBF.MouseGradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cboBoxPBBF.Name = "cboBoxPBBF";
            this.cboBoxPBBF.Size = new System.Drawing.Size(209, 22);
            this.cboBoxPBBF.TabIndex = 1;
            this.cboBoxPBBF.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cboBoxPBBF.WaterText = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(32, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "预设方案";
            // 
            // btnTypA
            // 
            this.btnTypA.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnTypA.AutoSize = true;
            this.btnTypA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnTypA.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnTypA.BorderColor = System.Drawing.Color.Transparent;
            this.btnTypA.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnTypA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTypA.DownBack = null;
            this.btnTypA.DownBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(75)))));
            this.btnTypA.FadeGlow = false;
            this.btnTypA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTypA.Font = new System.Drawing.Font("华文行楷", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTypA.ForeColor = System.Drawing.Color.White;
            this.btnTypA.IsDrawBorder = false;
            this.btnTypA.IsDrawGlass = false;
            this.btnTypA.Location = new System.Drawing.Point(410, 458);
            this.btnTypA.MouseBack = null;
            this.btnTypA.MouseBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(171)))), ((int)(((byte)(246)))));
            this.btnTypA.Name = "btnTypA";
            this.btnTypA.NormlBack = null;
            this.btnTypA.Radius = 4;
            this.btnTypA.Size = new System.Drawing.Size(94, 38);
            this.btnTypA.TabIndex = 10;
            this.btnTypA.Text = "使用(&U)";
            this.btnTypA.UseVisualStyleBackColor = true;
            this.btnTypA.Click += new System.EventHandler(this.btnTypA_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdbB);
            this.groupBox1.Controls.Add(this.lblTips);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.btnSel);
            this.groupBox1.Controls.Add(this.txtFilePath);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 242);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(917, 173);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // rdbB
            // 
            this.rdbB.AutoSize = true;
            this.rdbB.Location = new System.Drawing.Point(34, 20);
            this.rdbB.Name = "rdbB";
            this.rdbB.Size = new System.Drawing.Size(192, 16);
            this.rdbB.TabIndex = 15;
            this.rdbB.Text = "通过本地屏蔽比文件导入:";
            this.rdbB.UseVisualStyleBackColor = true;
            this.rdbB.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.Location = new System.Drawing.Point(95, 93);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(17, 12);
            this.lblTips.TabIndex = 12;
            this.lblTips.Text = "(....)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(60, 93);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "说明：";
            // 
            // btnSel
            // 
            this.btnSel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnSel.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnSel.BorderColor = System.Drawing.Color.Transparent;
            this.btnSel.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnSel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSel.DownBack = null;
            this.btnSel.DownBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(75)))));
            this.btnSel.FadeGlow = false;
            this.btnSel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSel.Font = new System.Drawing.Font("华文行楷", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSel.ForeColor = System.Drawing.Color.White;
            this.btnSel.IsDrawBorder = false;
            this.btnSel.IsDrawGlass = false;
            this.btnSel.Location = new System.Drawing.Point(744, 53);
            this.btnSel.MouseBack = null;
            this.btnSel.MouseBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnSel.Name = "btnSel";
            this.btnSel.NormlBack = null;
            this.btnSel.Radius = 4;
            this.btnSel.Size = new System.Drawing.Size(60, 23);
            this.btnSel.TabIndex = 10;
            this.btnSel.Text = "浏览(&B)";
            this.btnSel.UseVisualStyleBackColor = true;
            this.btnSel.Click += new System.EventHandler(this.btnSel_Click);
            // 
            // txtFilePath
            // 
            this.txtFilePath.BackColor = System.Drawing.Color.White;
            this.txtFilePath.BorderColor = System.Drawing.Color.Transparent;
            this.txtFilePath.Location = new System.Drawing.Point(97, 54);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            this.txtFilePath.Size = new System.Drawing.Size(641, 21);
            this.txtFilePath.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(38, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "文件路径";
            // 
            // ucPBBFGuide
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnTypA);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxPBBF);
            this.Controls.Add(this.panel1);
            this.Name = "ucPBBFGuide";
            this.Size = new System.Drawing.Size(917, 525);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBoxPBBF.ResumeLayout(false);
            this.groupBoxPBBF.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblCurrentPBBF;
        protected System.Windows.Forms.Label lblPBBFNote;
        protected System.Windows.Forms.Label label2;
        protected Alvorio.CtlSkin.EpComboBox cboBoxPBBF;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        protected Alvorio.CtlSkin.EpTextBox txtFilePath;
        private Alvorio.CtlSkin.EpButton btnSel;
        private System.Windows.Forms.Label label5;
        protected System.Windows.Forms.Label lblTips;
        protected System.Windows.Forms.CheckBox rdbA;
        protected System.Windows.Forms.CheckBox rdbB;
        protected System.Windows.Forms.GroupBox groupBoxPBBF;
        protected System.Windows.Forms.GroupBox groupBox1;
        protected Alvorio.CtlSkin.EpButton btnTypA;
    }
}
#pragma warning restore 1591
