using CCWin.SkinControl;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.UI
{
	partial class frmUploadQingDan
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
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUploadQingDan));
            this.tabUploadQD = new Alvorio.CtlSkin.EpTabControl();
            this.tabPageCover = new Alvorio.CtlSkin.EpTabPage();
            this.basePdfCover = new BrivoFen.Bizlogic.Component.FileShowCtl();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolBtnExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDeleteCover = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tabZongSM = new Alvorio.CtlSkin.EpTabPage();
            this.basePdfSM = new BrivoFen.Bizlogic.Component.FileShowCtl();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolBtnSMFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDeleteSM = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tabSelectQD = new Alvorio.CtlSkin.EpTabPage();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.序号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.文件名 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.单位工程编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.单位工程名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.工程名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Row_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolBtnOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnClearAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbtnImportExcel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.lblQDTips = new System.Windows.Forms.ToolStripLabel();
            this.tabGuiFei = new Alvorio.CtlSkin.EpTabPage();
            this.tabGenerateQD = new Alvorio.CtlSkin.EpTabPage();
            this.ckbGenZHQDFX = new System.Windows.Forms.CheckBox();
            this.basePdfFinal = new BrivoFen.Bizlogic.Component.FileShowCtl();
            this.toolStrip4 = new System.Windows.Forms.ToolStrip();
            this.toolBtnSCQD = new System.Windows.Forms.ToolStripButton();
            this.openFileDialogSelectQD = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialogSelectSM = new System.Windows.Forms.OpenFileDialog();
            this.pnlMain.SuspendLayout();
            this.tabUploadQD.SuspendLayout();
            this.tabPageCover.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.tabZongSM.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.tabSelectQD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.tabGenerateQD.SuspendLayout();
            this.toolStrip4.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tabUploadQD);
            this.pnlMain.Size = new System.Drawing.Size(1131, 592);
            // 
            // tabUploadQD
            // 
            this.tabUploadQD.AnimatorType = CCWin.SkinControl.AnimationType.HorizSlide;
            this.tabUploadQD.CloseRect = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.tabUploadQD.Controls.Add(this.tabPageCover);
            this.tabUploadQD.Controls.Add(this.tabZongSM);
            this.tabUploadQD.Controls.Add(this.tabSelectQD);
            this.tabUploadQD.Controls.Add(this.tabGuiFei);
            this.tabUploadQD.Controls.Add(this.tabGenerateQD);
            this.tabUploadQD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabUploadQD.HeadBack = null;
            this.tabUploadQD.ImgTxtOffset = new System.Drawing.Point(0, 0);
            this.tabUploadQD.ItemSize = new System.Drawing.Size(140, 30);
            this.tabUploadQD.Location = new System.Drawing.Point(0, 0);
            this.tabUploadQD.Name = "tabUploadQD";
            this.tabUploadQD.PageArrowDown = ((System.Drawing.Image)(resources.GetObject("tabUploadQD.PageArrowDown")));
            this.tabUploadQD.PageArrowHover = ((System.Drawing.Image)(resources.GetObject("tabUploadQD.PageArrowHover")));
            this.tabUploadQD.PageBaseColor = System.Drawing.Color.White;
            this.tabUploadQD.PageBorderColor = System.Drawing.Color.White;
            this.tabUploadQD.PageCloseHover = ((System.Drawing.Image)(resources.GetObject("tabUploadQD.PageCloseHover")));
            this.tabUploadQD.PageCloseNormal = ((System.Drawing.Image)(resources.GetObject("tabUploadQD.PageCloseNormal")));
            this.tabUploadQD.PageDown = ((System.Drawing.Image)(resources.GetObject("tabUploadQD.PageDown")));
            this.tabUploadQD.PageDownTxtColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(155)))), ((int)(((byte)(225)))));
            this.tabUploadQD.PageHover = ((System.Drawing.Image)(resources.GetObject("tabUploadQD.PageHover")));
            this.tabUploadQD.PageImagePosition = CCWin.SkinControl.SkinTabControl.ePageImagePosition.Left;
            this.tabUploadQD.PageNorml = null;
            this.tabUploadQD.SelectedIndex = 0;
            this.tabUploadQD.Size = new System.Drawing.Size(1131, 592);
            this.tabUploadQD.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabUploadQD.TabIndex = 0;
            // 
            // tabPageCover
            // 
            this.tabPageCover.BackColor = System.Drawing.Color.Transparent;
            this.tabPageCover.Controls.Add(this.basePdfCover);
            this.tabPageCover.Controls.Add(this.toolStrip2);
            this.tabPageCover.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageCover.Location = new System.Drawing.Point(0, 30);
            this.tabPageCover.Name = "tabPageCover";
            this.tabPageCover.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCover.Size = new System.Drawing.Size(1131, 562);
            this.tabPageCover.TabIndex = 4;
            this.tabPageCover.TabItemImage = null;
            this.tabPageCover.Text = "第1-A步:导入封面";
            // 
            // basePdfCover
            // 
            this.basePdfCover.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePdfCover.Location = new System.Drawing.Point(3, 31);
            this.basePdfCover.Name = "basePdfCover";
            this.basePdfCover.PDFViewMode = BrivoFen.Bizlogic.Component.FileShowCtl.ePDFViewMode.PDFCompare;
            this.basePdfCover.Size = new System.Drawing.Size(1125, 528);
            this.basePdfCover.TabIndex = 8;
            // 
            // toolStrip2
            // 
            this.toolStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnExport,
            this.toolStripSeparator1,
            this.tsbDeleteCover,
            this.toolStripSeparator5,
            this.toolStripLabel1});
            this.toolStrip2.Location = new System.Drawing.Point(3, 3);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Padding = new System.Windows.Forms.Padding(2);
            this.toolStrip2.Size = new System.Drawing.Size(1125, 28);
            this.toolStrip2.TabIndex = 7;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolBtnExport
            // 
            this.toolBtnExport.ForeColor = System.Drawing.Color.Black;
            this.toolBtnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnExport.Name = "toolBtnExport";
            this.toolBtnExport.Size = new System.Drawing.Size(36, 21);
            this.toolBtnExport.Text = "导入";
            this.toolBtnExport.Click += new System.EventHandler(this.toolBtnExport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 24);
            // 
            // tsbDeleteCover
            // 
            this.tsbDeleteCover.ForeColor = System.Drawing.Color.Black;
            this.tsbDeleteCover.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteCover.Name = "tsbDeleteCover";
            this.tsbDeleteCover.Size = new System.Drawing.Size(36, 21);
            this.tsbDeleteCover.Text = "删除";
            this.tsbDeleteCover.Click += new System.EventHandler(this.tsbDeleteCover_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 24);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.ForeColor = System.Drawing.Color.Red;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(305, 21);
            this.toolStripLabel1.Text = "此步骤为可选步骤，如需引用电子封面，可操作。";
            // 
            // tabZongSM
            // 
            this.tabZongSM.BackColor = System.Drawing.Color.Transparent;
            this.tabZongSM.Controls.Add(this.basePdfSM);
            this.tabZongSM.Controls.Add(this.toolStrip3);
            this.tabZongSM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabZongSM.Location = new System.Drawing.Point(0, 36);
            this.tabZongSM.Name = "tabZongSM";
            this.tabZongSM.Padding = new System.Windows.Forms.Padding(3);
            this.tabZongSM.Size = new System.Drawing.Size(412, 297);
            this.tabZongSM.TabIndex = 1;
            this.tabZongSM.TabItemImage = null;
            this.tabZongSM.Text = "第2步-可选:导入说明";
            // 
            // basePdfSM
            // 
            this.basePdfSM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePdfSM.Location = new System.Drawing.Point(3, 31);
            this.basePdfSM.Name = "basePdfSM";
            this.basePdfSM.PDFViewMode = BrivoFen.Bizlogic.Component.FileShowCtl.ePDFViewMode.PDFCompare;
            this.basePdfSM.Size = new System.Drawing.Size(406, 263);
            this.basePdfSM.TabIndex = 6;
            // 
            // toolStrip3
            // 
            this.toolStrip3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnSMFile,
            this.toolStripSeparator6,
            this.tsbDeleteSM,
            this.toolStripSeparator3,
            this.toolStripLabel2});
            this.toolStrip3.Location = new System.Drawing.Point(3, 3);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Padding = new System.Windows.Forms.Padding(2);
            this.toolStrip3.Size = new System.Drawing.Size(406, 28);
            this.toolStrip3.TabIndex = 5;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // toolBtnSMFile
            // 
            this.toolBtnSMFile.ForeColor = System.Drawing.Color.Black;
            this.toolBtnSMFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnSMFile.Name = "toolBtnSMFile";
            this.toolBtnSMFile.Size = new System.Drawing.Size(36, 21);
            this.toolBtnSMFile.Text = "导入";
            this.toolBtnSMFile.Click += new System.EventHandler(this.toolBtnSMFile_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 24);
            // 
            // tsbDeleteSM
            // 
            this.tsbDeleteSM.ForeColor = System.Drawing.Color.Black;
            this.tsbDeleteSM.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteSM.Name = "tsbDeleteSM";
            this.tsbDeleteSM.Size = new System.Drawing.Size(36, 21);
            this.tsbDeleteSM.Text = "删除";
            this.tsbDeleteSM.Click += new System.EventHandler(this.tsbDeleteSM_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 24);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.ForeColor = System.Drawing.Color.Red;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(561, 21);
            this.toolStripLabel2.Text = "此步骤为可选步骤，如需引用电子章，需要先点击生成清单，然后点击“电子清单签章”完成后操作。";
            // 
            // tabSelectQD
            // 
            this.tabSelectQD.BackColor = System.Drawing.Color.Transparent;
            this.tabSelectQD.Controls.Add(this.dgvList);
            this.tabSelectQD.Controls.Add(this.toolStrip1);
            this.tabSelectQD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSelectQD.Location = new System.Drawing.Point(0, 36);
            this.tabSelectQD.Name = "tabSelectQD";
            this.tabSelectQD.Padding = new System.Windows.Forms.Padding(3);
            this.tabSelectQD.Size = new System.Drawing.Size(412, 297);
            this.tabSelectQD.TabIndex = 0;
            this.tabSelectQD.TabItemImage = null;
            this.tabSelectQD.Text = "第1步:选择清单文件";
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToResizeColumns = false;
            this.dgvList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
            this.dgvList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.dgvList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.序号,
            this.文件名,
            this.单位工程编号,
            this.单位工程名称,
            this.工程名称,
            this.Row_ID});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvList.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvList.Location = new System.Drawing.Point(3, 31);
            this.dgvList.Name = "dgvList";
            this.dgvList.ReadOnly = true;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dgvList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgvList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new System.Drawing.Size(406, 263);
            this.dgvList.TabIndex = 6;
            this.dgvList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellClick);
            this.dgvList.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvList_CellMouseMove);
            // 
            // 序号
            // 
            this.序号.DataPropertyName = "序号";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.序号.DefaultCellStyle = dataGridViewCellStyle2;
            this.序号.HeaderText = "序号";
            this.序号.Name = "序号";
            this.序号.ReadOnly = true;
            this.序号.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.序号.Width = 60;
            // 
            // 文件名
            // 
            this.文件名.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.文件名.DataPropertyName = "文件名";
            this.文件名.HeaderText = "文件名";
            this.文件名.Name = "文件名";
            this.文件名.ReadOnly = true;
            this.文件名.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.文件名.Visible = false;
            // 
            // 单位工程编号
            // 
            this.单位工程编号.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.单位工程编号.DataPropertyName = "单位工程编号";
            this.单位工程编号.HeaderText = "单位工程编号";
            this.单位工程编号.MinimumWidth = 100;
            this.单位工程编号.Name = "单位工程编号";
            this.单位工程编号.ReadOnly = true;
            this.单位工程编号.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // 单位工程名称
            // 
            this.单位工程名称.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.单位工程名称.DataPropertyName = "单位工程名称";
            this.单位工程名称.HeaderText = "单位工程名称";
            this.单位工程名称.Name = "单位工程名称";
            this.单位工程名称.ReadOnly = true;
            this.单位工程名称.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // 工程名称
            // 
            this.工程名称.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.工程名称.DataPropertyName = "工程名称";
            this.工程名称.HeaderText = "工程名称";
            this.工程名称.Name = "工程名称";
            this.工程名称.ReadOnly = true;
            this.工程名称.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.工程名称.Visible = false;
            // 
            // Row_ID
            // 
            this.Row_ID.DataPropertyName = "Row_ID";
            this.Row_ID.HeaderText = "Row_ID";
            this.Row_ID.Name = "Row_ID";
            this.Row_ID.ReadOnly = true;
            this.Row_ID.Visible = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnOpen,
            this.toolStripSeparator2,
            this.tsbtnClearAll,
            this.toolStripSeparator4,
            this.toolbtnImportExcel,
            this.toolStripSeparator7,
            this.lblQDTips});
            this.toolStrip1.Location = new System.Drawing.Point(3, 3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(2);
            this.toolStrip1.Size = new System.Drawing.Size(406, 28);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolBtnOpen
            // 
            this.toolBtnOpen.ForeColor = System.Drawing.Color.Black;
            this.toolBtnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnOpen.Name = "toolBtnOpen";
            this.toolBtnOpen.Size = new System.Drawing.Size(36, 21);
            this.toolBtnOpen.Text = "导入";
            this.toolBtnOpen.Click += new System.EventHandler(this.toolBtnOpen_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 24);
            // 
            // tsbtnClearAll
            // 
            this.tsbtnClearAll.ForeColor = System.Drawing.Color.Black;
            this.tsbtnClearAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnClearAll.Name = "tsbtnClearAll";
            this.tsbtnClearAll.Size = new System.Drawing.Size(60, 21);
            this.tsbtnClearAll.Text = "删除全部";
            this.tsbtnClearAll.Click += new System.EventHandler(this.tsbtnClearAll_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 24);
            // 
            // toolbtnImportExcel
            // 
            this.toolbtnImportExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbtnImportExcel.ForeColor = System.Drawing.Color.Black;
            this.toolbtnImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnImportExcel.Image")));
            this.toolbtnImportExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnImportExcel.Name = "toolbtnImportExcel";
            this.toolbtnImportExcel.Size = new System.Drawing.Size(89, 21);
            this.toolbtnImportExcel.Text = "导入进度工期";
            this.toolbtnImportExcel.Visible = false;
            this.toolbtnImportExcel.Click += new System.EventHandler(this.toolbtnImportExcel_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 24);
            this.toolStripSeparator7.Visible = false;
            // 
            // lblQDTips
            // 
            this.lblQDTips.ForeColor = System.Drawing.Color.Red;
            this.lblQDTips.Name = "lblQDTips";
            this.lblQDTips.Size = new System.Drawing.Size(272, 21);
            this.lblQDTips.Text = "清单不存在，请先导入清单的key文件！";
            // 
            // tabGuiFei
            // 
            this.tabGuiFei.BackColor = System.Drawing.Color.Transparent;
            this.tabGuiFei.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabGuiFei.Location = new System.Drawing.Point(0, 36);
            this.tabGuiFei.Name = "tabGuiFei";
            this.tabGuiFei.Padding = new System.Windows.Forms.Padding(3);
            this.tabGuiFei.Size = new System.Drawing.Size(412, 297);
            this.tabGuiFei.TabIndex = 2;
            this.tabGuiFei.TabItemImage = null;
            this.tabGuiFei.Text = "第4步：规费不计分";
            // 
            // tabGenerateQD
            // 
            this.tabGenerateQD.BackColor = System.Drawing.Color.Transparent;
            this.tabGenerateQD.Controls.Add(this.ckbGenZHQDFX);
            this.tabGenerateQD.Controls.Add(this.basePdfFinal);
            this.tabGenerateQD.Controls.Add(this.toolStrip4);
            this.tabGenerateQD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabGenerateQD.Location = new System.Drawing.Point(0, 36);
            this.tabGenerateQD.Name = "tabGenerateQD";
            this.tabGenerateQD.Padding = new System.Windows.Forms.Padding(3);
            this.tabGenerateQD.Size = new System.Drawing.Size(412, 297);
            this.tabGenerateQD.TabIndex = 3;
            this.tabGenerateQD.TabItemImage = null;
            this.tabGenerateQD.Text = "第3步：生成清单";
            // 
            // ckbGenZHQDFX
            // 
            this.ckbGenZHQDFX.AutoSize = true;
            this.ckbGenZHQDFX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.ckbGenZHQDFX.ForeColor = System.Drawing.Color.Black;
            this.ckbGenZHQDFX.Location = new System.Drawing.Point(95, 9);
            this.ckbGenZHQDFX.Name = "ckbGenZHQDFX";
            this.ckbGenZHQDFX.Size = new System.Drawing.Size(132, 16);
            this.ckbGenZHQDFX.TabIndex = 9;
            this.ckbGenZHQDFX.Text = "生成工程量清单表";
            this.ckbGenZHQDFX.UseVisualStyleBackColor = false;
            // 
            // basePdfFinal
            // 
            this.basePdfFinal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePdfFinal.Location = new System.Drawing.Point(3, 31);
            this.basePdfFinal.Name = "basePdfFinal";
            this.basePdfFinal.PDFViewMode = BrivoFen.Bizlogic.Component.FileShowCtl.ePDFViewMode.PDFCompare;
            this.basePdfFinal.Size = new System.Drawing.Size(406, 263);
            this.basePdfFinal.TabIndex = 7;
            // 
            // toolStrip4
            // 
            this.toolStrip4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.toolStrip4.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnSCQD});
            this.toolStrip4.Location = new System.Drawing.Point(3, 3);
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.Padding = new System.Windows.Forms.Padding(2);
            this.toolStrip4.Size = new System.Drawing.Size(406, 28);
            this.toolStrip4.TabIndex = 6;
            this.toolStrip4.Text = "toolStrip4";
            // 
            // toolBtnSCQD
            // 
            this.toolBtnSCQD.ForeColor = System.Drawing.Color.Black;
            this.toolBtnSCQD.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnSCQD.Name = "toolBtnSCQD";
            this.toolBtnSCQD.Size = new System.Drawing.Size(60, 21);
            this.toolBtnSCQD.Text = "生成清单";
            this.toolBtnSCQD.Click += new System.EventHandler(this.toolBtnSCQD_Click);
            // 
            // openFileDialogSelectQD
            // 
            this.openFileDialogSelectQD.FileName = "openFileDialog";
            this.openFileDialogSelectQD.RestoreDirectory = true;
            this.openFileDialogSelectQD.Title = "清单文件";
            // 
            // openFileDialogSelectSM
            // 
            this.openFileDialogSelectSM.FileName = "openFileDialog";
            this.openFileDialogSelectSM.RestoreDirectory = true;
            this.openFileDialogSelectSM.Title = "清单说明文件";
            // 
            // frmUploadQingDan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1139, 625);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmUploadQingDan";
            this.ShowTitle = false;
            this.Text = "清单";
            this.TitleText = "清单";
            this.VisibleTitle = false;
            this.Load += new System.EventHandler(this.frmUploadMutliFileQD_Load);
            this.Shown += new System.EventHandler(this.frmUploadQD_Shown);
            this.pnlMain.ResumeLayout(false);
            this.tabUploadQD.ResumeLayout(false);
            this.tabPageCover.ResumeLayout(false);
            this.tabPageCover.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.tabZongSM.ResumeLayout(false);
            this.tabZongSM.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.tabSelectQD.ResumeLayout(false);
            this.tabSelectQD.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabGenerateQD.ResumeLayout(false);
            this.tabGenerateQD.PerformLayout();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion
	}
}
