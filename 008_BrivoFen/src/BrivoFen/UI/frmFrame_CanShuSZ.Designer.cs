using Alvorio.CtlSkin;
using CCWin.SkinControl;

namespace BrivoFen.UI
{
    partial class frmFrame_CanShuSZ
    {
        protected virtual void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFrame_CanShuSZ));
            this.cmsFBTK = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增废标条款ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除选中条款ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.编辑废标条款ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsPFD = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增评分点ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除选中评分点ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TabCtlCanShuSZ = new Alvorio.CtlSkin.EpTabControl();
            this.TabPagePBBF = new Alvorio.CtlSkin.EpTabPage();
            this.groupBoxFBTK = new System.Windows.Forms.GroupBox();
            this.dgvFBCases = new Alvorio.CtlSkin.EpDataGridView();
            this.groupBoxPBBF = new System.Windows.Forms.GroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.rdoNo = new System.Windows.Forms.RadioButton();
            this.rdoYes = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtEco_Heavyweights = new BrivoFen.Bizlogic.Component.EpNumberBox(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtTech_Heavyweights = new BrivoFen.Bizlogic.Component.EpNumberBox(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtZhongHe_Heavyweights = new BrivoFen.Bizlogic.Component.EpNumberBox(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtQiTa_Heavyweights = new BrivoFen.Bizlogic.Component.EpNumberBox(this.components);
            this.btnSave = new Alvorio.CtlSkin.EpButton(this.components);
            this.lblCurrentPBBF = new System.Windows.Forms.Label();
            this.lblPBBFNote = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboBoxPBBF = new Alvorio.CtlSkin.EpComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tsPbbf = new System.Windows.Forms.ToolStrip();
            this.tsbtnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnImport = new System.Windows.Forms.ToolStripDropDownButton();
            this.importFromXml = new System.Windows.Forms.ToolStripMenuItem();
            this.ImportFromPro = new System.Windows.Forms.ToolStripMenuItem();
            this.TabPageCBPS = new Alvorio.CtlSkin.EpTabPage();
            this.dgvChuBuPFD = new Alvorio.CtlSkin.EpDataGridView();
            this.Row_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.XHColumn = new Alvorio.Controls.EpDataGridViewXHColumn();
            this.PFDName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.D1Max = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.D1Min = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PingFenMethod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PSBZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.editColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.deleteColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.flpPSWays = new System.Windows.Forms.FlowLayoutPanel();
            this.tsCBPS = new System.Windows.Forms.ToolStrip();
            this.tsbtnAddPFD_Cb = new System.Windows.Forms.ToolStripButton();
            this.TabPageXXPS = new Alvorio.CtlSkin.EpTabPage();
            this.flpXiangMuSD = new System.Windows.Forms.FlowLayoutPanel();
            this.tsXXPS = new System.Windows.Forms.ToolStrip();
            this.tsbtnAddPFD_XX = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnSaveXxPS = new System.Windows.Forms.ToolStripButton();
            this.TabCtlXxPSArgs = new Alvorio.CtlSkin.EpTabControl();
            this.tabPageEco = new Alvorio.CtlSkin.EpTabPage();
            this.tabPageTech = new Alvorio.CtlSkin.EpTabPage();
            this.tabPageZongHe = new Alvorio.CtlSkin.EpTabPage();
            this.tabPageOther = new Alvorio.CtlSkin.EpTabPage();
            this.tabPageBuChong = new Alvorio.CtlSkin.EpTabPage();
            this.panelBuChong = new System.Windows.Forms.Panel();
            this.paraSet = new BrivoFen.UI.ParameterSet();
            this.pnlMain.SuspendLayout();
            this.cmsFBTK.SuspendLayout();
            this.cmsPFD.SuspendLayout();
            this.TabCtlCanShuSZ.SuspendLayout();
            this.TabPagePBBF.SuspendLayout();
            this.groupBoxFBTK.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFBCases)).BeginInit();
            this.groupBoxPBBF.SuspendLayout();
            this.panel5.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tsPbbf.SuspendLayout();
            this.TabPageCBPS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvChuBuPFD)).BeginInit();
            this.tsCBPS.SuspendLayout();
            this.TabPageXXPS.SuspendLayout();
            this.flpXiangMuSD.SuspendLayout();
            this.tsXXPS.SuspendLayout();
            this.TabCtlXxPSArgs.SuspendLayout();
            this.tabPageBuChong.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.TabCtlCanShuSZ);
            this.pnlMain.Size = new System.Drawing.Size(893, 410);
            // 
            // cmsFBTK
            // 
            this.cmsFBTK.BackColor = System.Drawing.SystemColors.Control;
            this.cmsFBTK.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增废标条款ToolStripMenuItem,
            this.删除选中条款ToolStripMenuItem,
            this.编辑废标条款ToolStripMenuItem});
            this.cmsFBTK.Name = "CmsFB";
            this.cmsFBTK.Size = new System.Drawing.Size(149, 70);
            this.cmsFBTK.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsFBTK_ItemClicked);
            // 
            // 新增废标条款ToolStripMenuItem
            // 
            this.新增废标条款ToolStripMenuItem.Name = "新增废标条款ToolStripMenuItem";
            this.新增废标条款ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.新增废标条款ToolStripMenuItem.Text = "新增废标条款";
            // 
            // 删除选中条款ToolStripMenuItem
            // 
            this.删除选中条款ToolStripMenuItem.Name = "删除选中条款ToolStripMenuItem";
            this.删除选中条款ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.删除选中条款ToolStripMenuItem.Text = "删除选中条款";
            // 
            // 编辑废标条款ToolStripMenuItem
            // 
            this.编辑废标条款ToolStripMenuItem.Name = "编辑废标条款ToolStripMenuItem";
            this.编辑废标条款ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.编辑废标条款ToolStripMenuItem.Text = "编辑废标条款";
            // 
            // cmsPFD
            // 
            this.cmsPFD.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增评分点ToolStripMenuItem,
            this.删除选中评分点ToolStripMenuItem});
            this.cmsPFD.Name = "CmsPFD";
            this.cmsPFD.Size = new System.Drawing.Size(161, 48);
            // 
            // 新增评分点ToolStripMenuItem
            // 
            this.新增评分点ToolStripMenuItem.Name = "新增评分点ToolStripMenuItem";
            this.新增评分点ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.新增评分点ToolStripMenuItem.Text = "新增评分点";
            this.新增评分点ToolStripMenuItem.Click += new System.EventHandler(this.AddPFD_Click);
            // 
            // 删除选中评分点ToolStripMenuItem
            // 
            this.删除选中评分点ToolStripMenuItem.Name = "删除选中评分点ToolStripMenuItem";
            this.删除选中评分点ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.删除选中评分点ToolStripMenuItem.Text = "删除选中评分点";
            this.删除选中评分点ToolStripMenuItem.Click += new System.EventHandler(this.DelPFD_Click);
            // 
            // TabCtlCanShuSZ
            // 
            this.TabCtlCanShuSZ.AnimatorType = CCWin.SkinControl.AnimationType.HorizSlide;
            this.TabCtlCanShuSZ.BackColor = System.Drawing.Color.White;
            this.TabCtlCanShuSZ.CloseRect = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.TabCtlCanShuSZ.Controls.Add(this.TabPagePBBF);
            this.TabCtlCanShuSZ.Controls.Add(this.TabPageCBPS);
            this.TabCtlCanShuSZ.Controls.Add(this.TabPageXXPS);
            this.TabCtlCanShuSZ.Controls.Add(this.tabPageBuChong);
            this.TabCtlCanShuSZ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabCtlCanShuSZ.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.TabCtlCanShuSZ.HeadBack = null;
            this.TabCtlCanShuSZ.ImgTxtOffset = new System.Drawing.Point(0, 0);
            this.TabCtlCanShuSZ.ItemSize = new System.Drawing.Size(70, 36);
            this.TabCtlCanShuSZ.Location = new System.Drawing.Point(0, 0);
            this.TabCtlCanShuSZ.Name = "TabCtlCanShuSZ";
            this.TabCtlCanShuSZ.PageArrowDown = ((System.Drawing.Image)(resources.GetObject("TabCtlCanShuSZ.PageArrowDown")));
            this.TabCtlCanShuSZ.PageArrowHover = ((System.Drawing.Image)(resources.GetObject("TabCtlCanShuSZ.PageArrowHover")));
            this.TabCtlCanShuSZ.PageCloseHover = ((System.Drawing.Image)(resources.GetObject("TabCtlCanShuSZ.PageCloseHover")));
            this.TabCtlCanShuSZ.PageCloseNormal = ((System.Drawing.Image)(resources.GetObject("TabCtlCanShuSZ.PageCloseNormal")));
            this.TabCtlCanShuSZ.PageDown = ((System.Drawing.Image)(resources.GetObject("TabCtlCanShuSZ.PageDown")));
            this.TabCtlCanShuSZ.PageHover = ((System.Drawing.Image)(resources.GetObject("TabCtlCanShuSZ.PageHover")));
            this.TabCtlCanShuSZ.PageImagePosition = CCWin.SkinControl.SkinTabControl.ePageImagePosition.Left;
            this.TabCtlCanShuSZ.PageNorml = null;
            this.TabCtlCanShuSZ.SelectedIndex = 0;
            this.TabCtlCanShuSZ.Size = new System.Drawing.Size(893, 410);
            this.TabCtlCanShuSZ.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.TabCtlCanShuSZ.TabIndex = 0;
            this.TabCtlCanShuSZ.SelectedIndexChanged += new System.EventHandler(this.TabCtlCanShuSZ_SelectedIndexChanged);
            // 
            // TabPagePBBF
            // 
            this.TabPagePBBF.BackColor = System.Drawing.Color.White;
            this.TabPagePBBF.Controls.Add(this.groupBoxFBTK);
            this.TabPagePBBF.Controls.Add(this.groupBoxPBBF);
            this.TabPagePBBF.Controls.Add(this.tsPbbf);
            this.TabPagePBBF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabPagePBBF.ForeColor = System.Drawing.Color.Black;
            this.TabPagePBBF.Location = new System.Drawing.Point(0, 36);
            this.TabPagePBBF.Name = "TabPagePBBF";
            this.TabPagePBBF.Padding = new System.Windows.Forms.Padding(3);
            this.TabPagePBBF.Size = new System.Drawing.Size(893, 374);
            this.TabPagePBBF.TabIndex = 0;
            this.TabPagePBBF.TabItemImage = null;
            this.TabPagePBBF.Text = "系统参数设置";
            // 
            // groupBoxFBTK
            // 
            this.groupBoxFBTK.Controls.Add(this.dgvFBCases);
            this.groupBoxFBTK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxFBTK.Location = new System.Drawing.Point(3, 183);
            this.groupBoxFBTK.Name = "groupBoxFBTK";
            this.groupBoxFBTK.Size = new System.Drawing.Size(887, 188);
            this.groupBoxFBTK.TabIndex = 1;
            this.groupBoxFBTK.TabStop = false;
            this.groupBoxFBTK.Text = "废标条款定义";
            // 
            // dgvFBCases
            // 
            this.dgvFBCases.AllowUserToAddRows = false;
            this.dgvFBCases.AllowUserToDeleteRows = false;
            this.dgvFBCases.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(246)))), ((int)(((byte)(253)))));
            this.dgvFBCases.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvFBCases.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvFBCases.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvFBCases.BorderColor = System.Drawing.Color.White;
            this.dgvFBCases.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvFBCases.ColumnFont = null;
            this.dgvFBCases.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(138)))), ((int)(((byte)(153)))));
            dataGridViewCellStyle8.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFBCases.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvFBCases.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFBCases.ColumnSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvFBCases.ContextMenuStrip = this.cmsFBTK;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(188)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFBCases.DefaultCellStyle = dataGridViewCellStyle10;
            this.dgvFBCases.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFBCases.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvFBCases.EnableHeadersVisualStyles = false;
            this.dgvFBCases.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dgvFBCases.HeadFont = new System.Drawing.Font("微软雅黑", 9F);
            this.dgvFBCases.HeadForeColor = System.Drawing.Color.White;
            this.dgvFBCases.HeadSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvFBCases.Location = new System.Drawing.Point(3, 17);
            this.dgvFBCases.Name = "dgvFBCases";
            this.dgvFBCases.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvFBCases.RowHeadersVisible = false;
            this.dgvFBCases.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvFBCases.RowsDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvFBCases.RowTemplate.Height = 23;
            this.dgvFBCases.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFBCases.Size = new System.Drawing.Size(881, 168);
            this.dgvFBCases.TabIndex = 3;
            this.dgvFBCases.TitleBack = null;
            this.dgvFBCases.TitleBackColorBegin = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(138)))), ((int)(((byte)(153)))));
            this.dgvFBCases.TitleBackColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(138)))), ((int)(((byte)(153)))));
            this.dgvFBCases.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFBCases_CellClick);
            this.dgvFBCases.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFBCases_CellDoubleClick);
            this.dgvFBCases.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvFBCases_CellMouseMove);
            this.dgvFBCases.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFBCases_CellValueChanged);
            // 
            // groupBoxPBBF
            // 
            this.groupBoxPBBF.Controls.Add(this.panel5);
            this.groupBoxPBBF.Controls.Add(this.flowLayoutPanel1);
            this.groupBoxPBBF.Controls.Add(this.lblCurrentPBBF);
            this.groupBoxPBBF.Controls.Add(this.lblPBBFNote);
            this.groupBoxPBBF.Controls.Add(this.label2);
            this.groupBoxPBBF.Controls.Add(this.cboBoxPBBF);
            this.groupBoxPBBF.Controls.Add(this.label1);
            this.groupBoxPBBF.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxPBBF.Location = new System.Drawing.Point(3, 31);
            this.groupBoxPBBF.Name = "groupBoxPBBF";
            this.groupBoxPBBF.Size = new System.Drawing.Size(887, 152);
            this.groupBoxPBBF.TabIndex = 3;
            this.groupBoxPBBF.TabStop = false;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.rdoNo);
            this.panel5.Controls.Add(this.rdoYes);
            this.panel5.Controls.Add(this.label11);
            this.panel5.Location = new System.Drawing.Point(3, 113);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(148, 33);
            this.panel5.TabIndex = 11;
            // 
            // rdoNo
            // 
            this.rdoNo.AutoSize = true;
            this.rdoNo.Location = new System.Drawing.Point(111, 9);
            this.rdoNo.Name = "rdoNo";
            this.rdoNo.Size = new System.Drawing.Size(35, 16);
            this.rdoNo.TabIndex = 2;
            this.rdoNo.Text = "不启用";
            this.rdoNo.UseVisualStyleBackColor = true;
            this.rdoNo.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            // 
            // rdoYes
            // 
            this.rdoYes.AutoSize = true;
            this.rdoYes.Checked = true;
            this.rdoYes.Location = new System.Drawing.Point(70, 9);
            this.rdoYes.Name = "rdoYes";
            this.rdoYes.Size = new System.Drawing.Size(35, 16);
            this.rdoYes.TabIndex = 1;
            this.rdoYes.TabStop = true;
            this.rdoYes.Text = "启用";
            this.rdoYes.UseVisualStyleBackColor = true;
            this.rdoYes.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(9, 11);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "启用轻重量";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Controls.Add(this.panel2);
            this.flowLayoutPanel1.Controls.Add(this.panel3);
            this.flowLayoutPanel1.Controls.Add(this.panel4);
            this.flowLayoutPanel1.Controls.Add(this.btnSave);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(155, 113);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(726, 33);
            this.flowLayoutPanel1.TabIndex = 10;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtEco_Heavyweights);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(159, 27);
            this.panel1.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(141, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "%";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "经济重量占比";
            // 
            // txtEco_Heavyweights
            // 
            this.txtEco_Heavyweights.Location = new System.Drawing.Point(88, 2);
            this.txtEco_Heavyweights.MaxDecimalLength = 4;
            this.txtEco_Heavyweights.MaxIntegerLength = 10;
            this.txtEco_Heavyweights.MinDecimalLength = 0;
            this.txtEco_Heavyweights.MinIntegerLength = 0;
            this.txtEco_Heavyweights.Name = "txtEco_Heavyweights";
            this.txtEco_Heavyweights.Size = new System.Drawing.Size(48, 21);
            this.txtEco_Heavyweights.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.txtTech_Heavyweights);
            this.panel2.Location = new System.Drawing.Point(168, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(154, 27);
            this.panel2.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(142, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(11, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "%";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "技术重量占比";
            // 
            // txtTech_Heavyweights
            // 
            this.txtTech_Heavyweights.Location = new System.Drawing.Point(88, 2);
            this.txtTech_Heavyweights.MaxDecimalLength = 4;
            this.txtTech_Heavyweights.MaxIntegerLength = 10;
            this.txtTech_Heavyweights.MinDecimalLength = 0;
            this.txtTech_Heavyweights.MinIntegerLength = 0;
            this.txtTech_Heavyweights.Name = "txtTech_Heavyweights";
            this.txtTech_Heavyweights.Size = new System.Drawing.Size(48, 21);
            this.txtTech_Heavyweights.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.txtZhongHe_Heavyweights);
            this.panel3.Location = new System.Drawing.Point(328, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(157, 27);
            this.panel3.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(142, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(11, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "%";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 2;
            this.label8.Text = "综合重量占比";
            // 
            // txtZhongHe_Heavyweights
            // 
            this.txtZhongHe_Heavyweights.Location = new System.Drawing.Point(88, 2);
            this.txtZhongHe_Heavyweights.MaxDecimalLength = 4;
            this.txtZhongHe_Heavyweights.MaxIntegerLength = 10;
            this.txtZhongHe_Heavyweights.MinDecimalLength = 0;
            this.txtZhongHe_Heavyweights.MinIntegerLength = 0;
            this.txtZhongHe_Heavyweights.Name = "txtZhongHe_Heavyweights";
            this.txtZhongHe_Heavyweights.Size = new System.Drawing.Size(48, 21);
            this.txtZhongHe_Heavyweights.TabIndex = 3;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label9);
            this.panel4.Controls.Add(this.label10);
            this.panel4.Controls.Add(this.txtQiTa_Heavyweights);
            this.panel4.Location = new System.Drawing.Point(491, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(158, 27);
            this.panel4.TabIndex = 12;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(141, 8);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(11, 12);
            this.label9.TabIndex = 4;
            this.label9.Text = "%";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 8);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 2;
            this.label10.Text = "其它重量占比";
            // 
            // txtQiTa_Heavyweights
            // 
            this.txtQiTa_Heavyweights.Location = new System.Drawing.Point(88, 2);
            this.txtQiTa_Heavyweights.MaxDecimalLength = 4;
            this.txtQiTa_Heavyweights.MaxIntegerLength = 10;
            this.txtQiTa_Heavyweights.MinDecimalLength = 0;
            this.txtQiTa_Heavyweights.MinIntegerLength = 0;
            this.txtQiTa_Heavyweights.Name = "txtQiTa_Heavyweights";
            this.txtQiTa_Heavyweights.Size = new System.Drawing.Size(48, 21);
            this.txtQiTa_Heavyweights.TabIndex = 3;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnSave.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnSave.BorderColor = System.Drawing.Color.Transparent;
            this.btnSave.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnSave.DownBack = null;
            this.btnSave.DownBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(75)))));
            this.btnSave.FadeGlow = false;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.IsDrawBorder = false;
            this.btnSave.IsDrawGlass = false;
            this.btnSave.Location = new System.Drawing.Point(655, 3);
            this.btnSave.MouseBack = null;
            this.btnSave.MouseBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnSave.Name = "btnSave";
            this.btnSave.NormlBack = null;
            this.btnSave.Radius = 4;
            this.btnSave.Size = new System.Drawing.Size(60, 27);
            this.btnSave.TabIndex = 13;
            this.btnSave.Text = "保 存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblCurrentPBBF
            // 
            this.lblCurrentPBBF.AutoSize = true;
            this.lblCurrentPBBF.Location = new System.Drawing.Point(374, 28);
            this.lblCurrentPBBF.Name = "lblCurrentPBBF";
            this.lblCurrentPBBF.Size = new System.Drawing.Size(0, 12);
            this.lblCurrentPBBF.TabIndex = 7;
            // 
            // lblPBBFNote
            // 
            this.lblPBBFNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPBBFNote.Location = new System.Drawing.Point(93, 63);
            this.lblPBBFNote.Name = "lblPBBFNote";
            this.lblPBBFNote.Size = new System.Drawing.Size(788, 44);
            this.lblPBBFNote.TabIndex = 6;
            this.lblPBBFNote.Text = "说明：经济标、技术标和综合总分依次提高评标办法的优先序，该优先序对评分类因素和价格类因素均适用，当优先序预选结果不产生任何预选中标候选人，\r\n就直接采用质量优先序依次对标书进行判定，以质量优先序产生预选中标候选人。";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "预选说明文字";
            // 
            // cboBoxPBBF
            // 
            this.cboBoxPBBF.BaseColor = System.Drawing.Color.White;
            this.cboBoxPBBF.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.cboBoxPBBF.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboBoxPBBF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoxPBBF.FormattingEnabled = true;
            this.cboBoxPBBF.ItemBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cboBoxPBBF.ItemHoverForeColor = System.Drawing.Color.Black;
            this.cboBoxPBBF.Location = new System.Drawing.Point(95, 20);
            this.cboBoxPBBF.MouseColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cboBoxPBBF.MouseGradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cboBoxPBBF.Name = "cboBoxPBBF";
            this.cboBoxPBBF.Size = new System.Drawing.Size(253, 22);
            this.cboBoxPBBF.TabIndex = 1;
            this.cboBoxPBBF.WaterText = "";
            this.cboBoxPBBF.SelectedIndexChanged += new System.EventHandler(this.cboBoxPBBF_SelectedValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "评标办法信息";
            // 
            // tsPbbf
            // 
            this.tsPbbf.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tsPbbf.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsPbbf.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnSave,
            this.toolStripSeparator1,
            this.tsbtnExport,
            this.toolStripSeparator2,
            this.tsbtnImport});
            this.tsPbbf.Location = new System.Drawing.Point(3, 3);
            this.tsPbbf.Name = "tsPbbf";
            this.tsPbbf.Padding = new System.Windows.Forms.Padding(2);
            this.tsPbbf.Size = new System.Drawing.Size(887, 28);
            this.tsPbbf.TabIndex = 2;
            this.tsPbbf.Text = "toolStrip1";
            // 
            // tsbtnSave
            // 
            this.tsbtnSave.ForeColor = System.Drawing.Color.Black;
            this.tsbtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSave.Name = "tsbtnSave";
            this.tsbtnSave.Size = new System.Drawing.Size(84, 21);
            this.tsbtnSave.Text = "保存设置";
            this.tsbtnSave.Click += new System.EventHandler(this.tsbtnSave_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 24);
            // 
            // tsbtnExport
            // 
            this.tsbtnExport.ForeColor = System.Drawing.Color.Black;
            this.tsbtnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnExport.Name = "tsbtnExport";
            this.tsbtnExport.Size = new System.Drawing.Size(84, 21);
            this.tsbtnExport.Text = "导出配置文件";
            this.tsbtnExport.Click += new System.EventHandler(this.tsbtnExport_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 24);
            // 
            // tsbtnImport
            // 
            this.tsbtnImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importFromXml,
            this.ImportFromPro});
            this.tsbtnImport.ForeColor = System.Drawing.Color.Black;
            this.tsbtnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnImport.Name = "tsbtnImport";
            this.tsbtnImport.Size = new System.Drawing.Size(93, 21);
            this.tsbtnImport.Text = "导入配置文件";
            // 
            // importFromXml
            // 
            this.importFromXml.Name = "importFromXml";
            this.importFromXml.Size = new System.Drawing.Size(126, 22);
            this.importFromXml.Text = "从xml中导入";
            this.importFromXml.Click += new System.EventHandler(this.importFromXml_Click);
            // 
            // ImportFromPro
            // 
            this.ImportFromPro.Name = "ImportFromPro";
            this.ImportFromPro.Size = new System.Drawing.Size(126, 22);
            this.ImportFromPro.Text = "从标段中导入";
            this.ImportFromPro.Click += new System.EventHandler(this.ImportFromPro_Click);
            // 
            // TabPageCBPS
            // 
            this.TabPageCBPS.BackColor = System.Drawing.Color.White;
            this.TabPageCBPS.Controls.Add(this.dgvChuBuPFD);
            this.TabPageCBPS.Controls.Add(this.flpPSWays);
            this.TabPageCBPS.Controls.Add(this.tsCBPS);
            this.TabPageCBPS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabPageCBPS.ForeColor = System.Drawing.Color.Black;
            this.TabPageCBPS.Location = new System.Drawing.Point(0, 36);
            this.TabPageCBPS.Name = "TabPageCBPS";
            this.TabPageCBPS.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageCBPS.Size = new System.Drawing.Size(893, 374);
            this.TabPageCBPS.TabIndex = 1;
            this.TabPageCBPS.TabItemImage = null;
            this.TabPageCBPS.Text = "评分方式设定";
            // 
            // dgvChuBuPFD
            // 
            this.dgvChuBuPFD.AllowUserToAddRows = false;
            this.dgvChuBuPFD.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(246)))), ((int)(((byte)(253)))));
            this.dgvChuBuPFD.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvChuBuPFD.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvChuBuPFD.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvChuBuPFD.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvChuBuPFD.ColumnFont = null;
            this.dgvChuBuPFD.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvChuBuPFD.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvChuBuPFD.ColumnHeadersHeight = 25;
            this.dgvChuBuPFD.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvChuBuPFD.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Row_ID,
            this.XHColumn,
            this.PFDName,
            this.D1Max,
            this.D1Min,
            this.PingFenMethod,
            this.PSBZ,
            this.editColumn,
            this.deleteColumn});
            this.dgvChuBuPFD.ColumnSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvChuBuPFD.ContextMenuStrip = this.cmsPFD;
            this.dgvChuBuPFD.DefaultCellBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvChuBuPFD.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgvChuBuPFD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvChuBuPFD.EnableHeadersVisualStyles = false;
            this.dgvChuBuPFD.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dgvChuBuPFD.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.dgvChuBuPFD.HeadFont = new System.Drawing.Font("微软雅黑", 9F);
            this.dgvChuBuPFD.HeadForeColor = System.Drawing.Color.White;
            this.dgvChuBuPFD.HeadSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvChuBuPFD.Location = new System.Drawing.Point(3, 58);
            this.dgvChuBuPFD.MouseCellBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgvChuBuPFD.Name = "dgvChuBuPFD";
            this.dgvChuBuPFD.ReadOnly = true;
            this.dgvChuBuPFD.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvChuBuPFD.RowHeadersWidth = 25;
            this.dgvChuBuPFD.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvChuBuPFD.RowsDefaultCellStyle = dataGridViewCellStyle12;
            this.dgvChuBuPFD.RowTemplate.Height = 23;
            this.dgvChuBuPFD.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvChuBuPFD.Size = new System.Drawing.Size(887, 313);
            this.dgvChuBuPFD.SkinGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.dgvChuBuPFD.TabIndex = 2;
            this.dgvChuBuPFD.TitleBack = null;
            this.dgvChuBuPFD.TitleBackColorBegin = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(138)))), ((int)(((byte)(153)))));
            this.dgvChuBuPFD.TitleBackColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(138)))), ((int)(((byte)(153)))));
            this.dgvChuBuPFD.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvChuBuPFD_CellClick);
            this.dgvChuBuPFD.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvChuBuPFD_CellMouseMove);
            // 
            // Row_ID
            // 
            this.Row_ID.DataPropertyName = "ROWGUID";
            this.Row_ID.HeaderText = "ROWGUID";
            this.Row_ID.Name = "RowId";
            this.Row_ID.ReadOnly = true;
            this.Row_ID.Visible = false;
            this.Row_ID.Width = 70;
            // 
            // XHColumn
            // 
            this.XHColumn.DataPropertyName = "index";
            this.XHColumn.HeaderText = "序号";
            this.XHColumn.Name = "XHColumn";
            this.XHColumn.ReadOnly = true;
            this.XHColumn.Width = 60;
            // 
            // PFDName
            // 
            this.PFDName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.PFDName.DataPropertyName = "NAME";
            this.PFDName.HeaderText = "评分点名称";
            this.PFDName.Name = "NAME";
            this.PFDName.ReadOnly = true;
            this.PFDName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PFDName.Width = 73;
            // 
            // D1Max
            // 
            this.D1Max.DataPropertyName = "D1Max";
            this.D1Max.HeaderText = "上限(%)";
            this.D1Max.Name = "D1Max";
            this.D1Max.ReadOnly = true;
            // 
            // D1Min
            // 
            this.D1Min.DataPropertyName = "D1Min";
            this.D1Min.HeaderText = "下限(%)";
            this.D1Min.Name = "D1Min";
            this.D1Min.ReadOnly = true;
            // 
            // PingFenMethod
            // 
            this.PingFenMethod.DataPropertyName = "PSFSName";
            this.PingFenMethod.HeaderText = "评分方式";
            this.PingFenMethod.Name = "PingFenMethod";
            this.PingFenMethod.ReadOnly = true;
            // 
            // PSBZ
            // 
            this.PSBZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.PSBZ.DataPropertyName = "NOTE";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PSBZ.DefaultCellStyle = dataGridViewCellStyle13;
            this.PSBZ.HeaderText = "备注";
            this.PSBZ.Name = "PSBZ";
            this.PSBZ.ReadOnly = true;
            this.PSBZ.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // editColumn
            // 
            this.editColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.editColumn.HeaderText = "编辑";
            this.editColumn.Name = "editColumn";
            this.editColumn.ReadOnly = true;
            this.editColumn.Width = 37;
            // 
            // deleteColumn
            // 
            this.deleteColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.deleteColumn.HeaderText = "删除";
            this.deleteColumn.Name = "deleteColumn";
            this.deleteColumn.ReadOnly = true;
            this.deleteColumn.Width = 37;
            // 
            // flpPSWays
            // 
            this.flpPSWays.BackColor = System.Drawing.Color.White;
            this.flpPSWays.Dock = System.Windows.Forms.DockStyle.Top;
            this.flpPSWays.Location = new System.Drawing.Point(3, 31);
            this.flpPSWays.Name = "flpPSWays";
            this.flpPSWays.Size = new System.Drawing.Size(887, 27);
            this.flpPSWays.TabIndex = 0;
            // 
            // tsCBPS
            // 
            this.tsCBPS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tsCBPS.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsCBPS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnAddPFD_Cb});
            this.tsCBPS.Location = new System.Drawing.Point(3, 3);
            this.tsCBPS.Name = "tsCBPS";
            this.tsCBPS.Padding = new System.Windows.Forms.Padding(2);
            this.tsCBPS.Size = new System.Drawing.Size(887, 28);
            this.tsCBPS.TabIndex = 3;
            this.tsCBPS.Text = "toolStrip1";
            // 
            // tsbtnAddPFD_Cb
            // 
            this.tsbtnAddPFD_Cb.ForeColor = System.Drawing.Color.Black;
            this.tsbtnAddPFD_Cb.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAddPFD_Cb.Name = "tsbtnAddPFD_Cb";
            this.tsbtnAddPFD_Cb.Size = new System.Drawing.Size(72, 21);
            this.tsbtnAddPFD_Cb.Text = "新增评分点";
            this.tsbtnAddPFD_Cb.Click += new System.EventHandler(this.AddPFD_Click);
            // 
            // TabPageXXPS
            // 
            this.TabPageXXPS.BackColor = System.Drawing.Color.White;
            this.TabPageXXPS.Controls.Add(this.flpXiangMuSD);
            this.TabPageXXPS.Controls.Add(this.tsXXPS);
            this.TabPageXXPS.Controls.Add(this.TabCtlXxPSArgs);
            this.TabPageXXPS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabPageXXPS.ForeColor = System.Drawing.Color.Black;
            this.TabPageXXPS.Location = new System.Drawing.Point(0, 36);
            this.TabPageXXPS.Name = "TabPageXXPS";
            this.TabPageXXPS.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageXXPS.Size = new System.Drawing.Size(893, 374);
            this.TabPageXXPS.TabIndex = 2;
            this.TabPageXXPS.TabItemImage = null;
            this.TabPageXXPS.Text = "详细评审";
            // 
            // flpXiangMuSD
            // 
            this.flpXiangMuSD.AutoSize = true;
            this.flpXiangMuSD.Controls.Add(this.paraSet);
            this.flpXiangMuSD.Dock = System.Windows.Forms.DockStyle.Top;
            this.flpXiangMuSD.Location = new System.Drawing.Point(3, 61);
            this.flpXiangMuSD.Name = "flpXiangMuSD";
            this.flpXiangMuSD.Size = new System.Drawing.Size(887, 177);
            this.flpXiangMuSD.TabIndex = 29;
            // 
            // tsXXPS
            // 
            this.tsXXPS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tsXXPS.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsXXPS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnAddPFD_XX,
            this.toolStripSeparator3,
            this.tsbtnSaveXxPS});
            this.tsXXPS.Location = new System.Drawing.Point(3, 36);
            this.tsXXPS.Margin = new System.Windows.Forms.Padding(2);
            this.tsXXPS.Name = "tsXXPS";
            this.tsXXPS.Size = new System.Drawing.Size(887, 25);
            this.tsXXPS.TabIndex = 28;
            this.tsXXPS.Text = "toolStrip1";
            // 
            // tsbtnAddPFD_XX
            // 
            this.tsbtnAddPFD_XX.ForeColor = System.Drawing.Color.Black;
            this.tsbtnAddPFD_XX.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAddPFD_XX.Name = "tsbtnAddPFD_XX";
            this.tsbtnAddPFD_XX.Size = new System.Drawing.Size(72, 22);
            this.tsbtnAddPFD_XX.Text = "新增评分点";
            this.tsbtnAddPFD_XX.Click += new System.EventHandler(this.AddPFD_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnSaveXxPS
            // 
            this.tsbtnSaveXxPS.ForeColor = System.Drawing.Color.Black;
            this.tsbtnSaveXxPS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSaveXxPS.Name = "tsbtnSaveXxPS";
            this.tsbtnSaveXxPS.Size = new System.Drawing.Size(60, 22);
            this.tsbtnSaveXxPS.Text = "保存设置";
            this.tsbtnSaveXxPS.Visible = false;
            // 
            // TabCtlXxPSArgs
            // 
            this.TabCtlXxPSArgs.AnimatorType = CCWin.SkinControl.AnimationType.HorizSlide;
            this.TabCtlXxPSArgs.BackColor = System.Drawing.Color.White;
            this.TabCtlXxPSArgs.CloseRect = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.TabCtlXxPSArgs.Controls.Add(this.tabPageEco);
            this.TabCtlXxPSArgs.Controls.Add(this.tabPageTech);
            this.TabCtlXxPSArgs.Controls.Add(this.tabPageZongHe);
            this.TabCtlXxPSArgs.Controls.Add(this.tabPageOther);
            this.TabCtlXxPSArgs.Dock = System.Windows.Forms.DockStyle.Top;
            this.TabCtlXxPSArgs.HeadBack = null;
            this.TabCtlXxPSArgs.ImgTxtOffset = new System.Drawing.Point(0, 0);
            this.TabCtlXxPSArgs.ItemSize = new System.Drawing.Size(70, 36);
            this.TabCtlXxPSArgs.Location = new System.Drawing.Point(3, 3);
            this.TabCtlXxPSArgs.Multiline = true;
            this.TabCtlXxPSArgs.Name = "TabCtlXxPSArgs";
            this.TabCtlXxPSArgs.PageArrowDown = ((System.Drawing.Image)(resources.GetObject("TabCtlXxPSArgs.PageArrowDown")));
            this.TabCtlXxPSArgs.PageArrowHover = ((System.Drawing.Image)(resources.GetObject("TabCtlXxPSArgs.PageArrowHover")));
            this.TabCtlXxPSArgs.PageCloseHover = ((System.Drawing.Image)(resources.GetObject("TabCtlXxPSArgs.PageCloseHover")));
            this.TabCtlXxPSArgs.PageCloseNormal = ((System.Drawing.Image)(resources.GetObject("TabCtlXxPSArgs.PageCloseNormal")));
            this.TabCtlXxPSArgs.PageDown = ((System.Drawing.Image)(resources.GetObject("TabCtlXxPSArgs.PageDown")));
            this.TabCtlXxPSArgs.PageHover = ((System.Drawing.Image)(resources.GetObject("TabCtlXxPSArgs.PageHover")));
            this.TabCtlXxPSArgs.PageImagePosition = CCWin.SkinControl.SkinTabControl.ePageImagePosition.Left;
            this.TabCtlXxPSArgs.PageNorml = null;
            this.TabCtlXxPSArgs.RightToLeftLayout = true;
            this.TabCtlXxPSArgs.SelectedIndex = 0;
            this.TabCtlXxPSArgs.Size = new System.Drawing.Size(887, 33);
            this.TabCtlXxPSArgs.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.TabCtlXxPSArgs.TabIndex = 0;
            this.TabCtlXxPSArgs.SelectedIndexChanged += new System.EventHandler(this.TabCtlXxPSArgs_SelectedIndexChanged);
            // 
            // tabPageEco
            // 
            this.tabPageEco.BackColor = System.Drawing.Color.White;
            this.tabPageEco.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageEco.ForeColor = System.Drawing.Color.Black;
            this.tabPageEco.Location = new System.Drawing.Point(0, 36);
            this.tabPageEco.Name = "tabPageEco";
            this.tabPageEco.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEco.Size = new System.Drawing.Size(887, 0);
            this.tabPageEco.TabIndex = 0;
            this.tabPageEco.TabItemImage = null;
            this.tabPageEco.Text = "经济标";
            // 
            // tabPageTech
            // 
            this.tabPageTech.BackColor = System.Drawing.Color.White;
            this.tabPageTech.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageTech.ForeColor = System.Drawing.Color.Black;
            this.tabPageTech.Location = new System.Drawing.Point(0, 36);
            this.tabPageTech.Name = "tabPageTech";
            this.tabPageTech.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTech.Size = new System.Drawing.Size(887, 0);
            this.tabPageTech.TabIndex = 1;
            this.tabPageTech.TabItemImage = null;
            this.tabPageTech.Text = "技术标";
            // 
            // tabPageZongHe
            // 
            this.tabPageZongHe.BackColor = System.Drawing.Color.White;
            this.tabPageZongHe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageZongHe.Location = new System.Drawing.Point(0, 36);
            this.tabPageZongHe.Name = "tabPageZongHe";
            this.tabPageZongHe.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageZongHe.Size = new System.Drawing.Size(887, 0);
            this.tabPageZongHe.TabIndex = 2;
            this.tabPageZongHe.TabItemImage = null;
            this.tabPageZongHe.Text = "综合得分";
            // 
            // tabPageOther
            // 
            this.tabPageOther.BackColor = System.Drawing.Color.White;
            this.tabPageOther.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageOther.ForeColor = System.Drawing.Color.Black;
            this.tabPageOther.Location = new System.Drawing.Point(0, 36);
            this.tabPageOther.Name = "tabPageOther";
            this.tabPageOther.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOther.Size = new System.Drawing.Size(887, 0);
            this.tabPageOther.TabIndex = 3;
            this.tabPageOther.TabItemImage = null;
            this.tabPageOther.Text = "其他";
            // 
            // tabPageBuChong
            // 
            this.tabPageBuChong.BackColor = System.Drawing.Color.White;
            this.tabPageBuChong.Controls.Add(this.panelBuChong);
            this.tabPageBuChong.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageBuChong.ForeColor = System.Drawing.Color.Black;
            this.tabPageBuChong.Location = new System.Drawing.Point(0, 36);
            this.tabPageBuChong.Name = "tabPageBuChong";
            this.tabPageBuChong.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBuChong.Size = new System.Drawing.Size(893, 374);
            this.tabPageBuChong.TabIndex = 3;
            this.tabPageBuChong.TabItemImage = null;
            this.tabPageBuChong.Text = "其他";
            // 
            // panelBuChong
            // 
            this.panelBuChong.BackColor = System.Drawing.Color.White;
            this.panelBuChong.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBuChong.Location = new System.Drawing.Point(3, 3);
            this.panelBuChong.Name = "panelBuChong";
            this.panelBuChong.Size = new System.Drawing.Size(887, 368);
            this.panelBuChong.TabIndex = 0;
            // 
            // paraSet
            // 
            this.paraSet.AllowPFMethod = "0";
            this.paraSet.AllowPWS = "0";
            this.paraSet.EnableAnBiao = false;
            this.paraSet.LastPassPoint = "0";
            this.paraSet.Location = new System.Drawing.Point(3, 3);
            this.paraSet.MingAnBiao = "false";
            this.paraSet.Name = "paraSet";
            this.paraSet.PassPoint = "0";
            this.paraSet.PingFenMethod = "0";
            this.paraSet.PWS = "4";
            this.paraSet.Size = new System.Drawing.Size(879, 171);
            this.paraSet.TabIndex = 5;
            this.paraSet.Saved += new System.EventHandler(this.paraSet_Saved);
            this.paraSet.PFMethodBeforeChecked += new Alvorio.Controls.EpRadioButtonList.DelgRadioCancelChecked(this.paraSet_PFMethodBeforeChecked);
            this.paraSet.radPWSBeforeChecked += new Alvorio.Controls.EpRadioButtonList.DelgRadioCancelChecked(this.paraSet_radPWSBeforeChecked);
            // 
            // frmFrame_CanShuSZ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(901, 443);
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmFrame_CanShuSZ";
            this.ShowTitle = false;
            this.Text = "frmFrame_CanShuSZ";
            this.TitleText = "frmFrame_CanShuSZ";
            this.VisibleTitle = false;
            this.Load += new System.EventHandler(this.frmFrame_CanShuSZ_Load);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.pnlMain.ResumeLayout(false);
            this.cmsFBTK.ResumeLayout(false);
            this.cmsPFD.ResumeLayout(false);
            this.TabCtlCanShuSZ.ResumeLayout(false);
            this.TabPagePBBF.ResumeLayout(false);
            this.TabPagePBBF.PerformLayout();
            this.groupBoxFBTK.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFBCases)).EndInit();
            this.groupBoxPBBF.ResumeLayout(false);
            this.groupBoxPBBF.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tsPbbf.ResumeLayout(false);
            this.tsPbbf.PerformLayout();
            this.TabPageCBPS.ResumeLayout(false);
            this.TabPageCBPS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvChuBuPFD)).EndInit();
            this.tsCBPS.ResumeLayout(false);
            this.tsCBPS.PerformLayout();
            this.TabPageXXPS.ResumeLayout(false);
            this.TabPageXXPS.PerformLayout();
            this.flpXiangMuSD.ResumeLayout(false);
            this.tsXXPS.ResumeLayout(false);
            this.tsXXPS.PerformLayout();
            this.TabCtlXxPSArgs.ResumeLayout(false);
            this.tabPageBuChong.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
