namespace BrivoFen.UI.MIREVEX
{
    public partial class frmNewZB
    {
        /// <summary>
        /// The four tabs (new, from the platform, copy, history) with the controls and handlers the
        /// form's other parts use; the layout is the standard new-project form's, with the variant's
        /// template search (business unit, tender type, evaluation method, situation, region) above
        /// the templates. The grids show the columns of the form's template query by their names.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new Alvorio.CtlSkin.EpButton(this.components);
            this.btnOK = new Alvorio.CtlSkin.EpButton(this.components);
            this.tabControlNew = new Alvorio.CtlSkin.EpTabControl();
            this.tabPageNew = new Alvorio.CtlSkin.EpTabPage();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.txtDaiLiName = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.txtJianSheDanWei = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.txtProjectNo = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.txtProjectName = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtBiaoDuanNo = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.txtBiaoDuanName = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblSBU = new System.Windows.Forms.Label();
            this.cBoxSBU = new Alvorio.CtlSkin.EpComboBox();
            this.lblZBType = new System.Windows.Forms.Label();
            this.cBoxZBType = new Alvorio.CtlSkin.EpComboBox();
            this.lblPBBF = new System.Windows.Forms.Label();
            this.cBoxPBBF = new Alvorio.CtlSkin.EpComboBox();
            this.labelZB = new System.Windows.Forms.Label();
            this.cBoxZBSituation = new Alvorio.CtlSkin.EpComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cBoxRegion = new Alvorio.CtlSkin.EpComboBox();
            this.btnSearch = new Alvorio.CtlSkin.EpButton(this.components);
            this.btnDownload = new Alvorio.CtlSkin.EpButton(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgTemplates = new Alvorio.CtlSkin.EpDataGridView();
            this.XH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.XHNew = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.History = new System.Windows.Forms.DataGridViewImageColumn();
            this.colRefresh = new System.Windows.Forms.DataGridViewImageColumn();
            this.UseZbTempCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileVersionGuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SUBType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageGet = new Alvorio.CtlSkin.EpTabPage();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.txtWebUrl = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.btnWebList = new Alvorio.CtlSkin.EpButton(this.components);
            this.label13 = new System.Windows.Forms.Label();
            this.txtZhaoBiaoDaiLi_Url = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.txtJianSheDanWei_Url = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.txtProNo_Url = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.txtProName_Url = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtBDNo_Url = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.txtBDName_Url = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgvTemplate_Url = new Alvorio.CtlSkin.EpDataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvTemplate_UrlHistory = new System.Windows.Forms.DataGridViewImageColumn();
            this.colRefresh2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.UseZbTempCode_Url = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UpdateBDUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileVersionGuid_Url = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageCopy = new Alvorio.CtlSkin.EpTabPage();
            this.label31 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.lblTip = new System.Windows.Forms.Label();
            this.txtCopyPrjPath = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.btnCopySelect = new Alvorio.CtlSkin.EpButton(this.components);
            this.lbCopyPrjPath = new System.Windows.Forms.Label();
            this.txtCopyZBDL = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.lbCopyZBDL = new System.Windows.Forms.Label();
            this.txtCopyJSDW = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.lbCopyJSDW = new System.Windows.Forms.Label();
            this.txtCopyPrjNo = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.txtCopyPrjName = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.lbCopyPrjNo = new System.Windows.Forms.Label();
            this.lbCopyPrjName = new System.Windows.Forms.Label();
            this.txtCopyBDNo = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.txtCopyBDName = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.lbCopyBDNo = new System.Windows.Forms.Label();
            this.lbCopyBDName = new System.Windows.Forms.Label();
            this.tabPageHistory = new Alvorio.CtlSkin.EpTabPage();
            this.dgvHistory = new Alvorio.CtlSkin.EpDataGridView();
            this.dgvHistoryXuHao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvHistoryName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.toolTipHistroy = new System.Windows.Forms.ToolTip(this.components);
            this.pnlMain.SuspendLayout();
            this.tabControlNew.SuspendLayout();
            this.tabPageNew.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgTemplates)).BeginInit();
            this.tabPageGet.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTemplate_Url)).BeginInit();
            this.tabPageCopy.SuspendLayout();
            this.tabPageHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.btnOK);
            this.pnlMain.Controls.Add(this.tabControlNew);
            this.pnlMain.Size = new System.Drawing.Size(554, 501);
            // 
            // btnCancel
            // 
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(464, 460);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 23);
            this.btnCancel.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.Location = new System.Drawing.Point(359, 460);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(71, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tabControlNew
            // 
            this.tabControlNew.Controls.Add(this.tabPageNew);
            this.tabControlNew.Controls.Add(this.tabPageGet);
            this.tabControlNew.Controls.Add(this.tabPageCopy);
            this.tabControlNew.Controls.Add(this.tabPageHistory);
            this.tabControlNew.ItemSize = new System.Drawing.Size(138, 30);
            this.tabControlNew.Location = new System.Drawing.Point(-1, 4);
            this.tabControlNew.Name = "tabControlNew";
            this.tabControlNew.SelectedIndex = 0;
            this.tabControlNew.Size = new System.Drawing.Size(555, 448);
            this.tabControlNew.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlNew.TabIndex = 8;
            // 
            // tabPageNew
            // 
            this.tabPageNew.Controls.Add(this.label17);
            this.tabPageNew.Controls.Add(this.label16);
            this.tabPageNew.Controls.Add(this.label15);
            this.tabPageNew.Controls.Add(this.label14);
            this.tabPageNew.Controls.Add(this.label19);
            this.tabPageNew.Controls.Add(this.txtDaiLiName);
            this.tabPageNew.Controls.Add(this.label6);
            this.tabPageNew.Controls.Add(this.txtJianSheDanWei);
            this.tabPageNew.Controls.Add(this.label5);
            this.tabPageNew.Controls.Add(this.txtProjectNo);
            this.tabPageNew.Controls.Add(this.txtProjectName);
            this.tabPageNew.Controls.Add(this.label3);
            this.tabPageNew.Controls.Add(this.label4);
            this.tabPageNew.Controls.Add(this.txtBiaoDuanNo);
            this.tabPageNew.Controls.Add(this.txtBiaoDuanName);
            this.tabPageNew.Controls.Add(this.label2);
            this.tabPageNew.Controls.Add(this.label1);
            this.tabPageNew.Controls.Add(this.lblSBU);
            this.tabPageNew.Controls.Add(this.cBoxSBU);
            this.tabPageNew.Controls.Add(this.lblZBType);
            this.tabPageNew.Controls.Add(this.cBoxZBType);
            this.tabPageNew.Controls.Add(this.lblPBBF);
            this.tabPageNew.Controls.Add(this.cBoxPBBF);
            this.tabPageNew.Controls.Add(this.labelZB);
            this.tabPageNew.Controls.Add(this.cBoxZBSituation);
            this.tabPageNew.Controls.Add(this.label18);
            this.tabPageNew.Controls.Add(this.cBoxRegion);
            this.tabPageNew.Controls.Add(this.btnSearch);
            this.tabPageNew.Controls.Add(this.btnDownload);
            this.tabPageNew.Controls.Add(this.groupBox1);
            this.tabPageNew.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageNew.Location = new System.Drawing.Point(0, 30);
            this.tabPageNew.Name = "tabPageNew";
            this.tabPageNew.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageNew.Size = new System.Drawing.Size(555, 418);
            this.tabPageNew.TabIndex = 0;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.Red;
            this.label17.Location = new System.Drawing.Point(531, 99);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(13, 17);
            this.label17.TabIndex = 34;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Red;
            this.label16.Location = new System.Drawing.Point(531, 63);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(13, 17);
            this.label16.TabIndex = 33;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Red;
            this.label15.Location = new System.Drawing.Point(531, 27);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(13, 17);
            this.label15.TabIndex = 32;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Red;
            this.label14.Location = new System.Drawing.Point(268, 62);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(13, 17);
            this.label14.TabIndex = 31;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.Red;
            this.label19.Location = new System.Drawing.Point(268, 27);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(13, 17);
            this.label19.TabIndex = 30;
            // 
            // txtDaiLiName
            // 
            this.txtDaiLiName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDaiLiName.Location = new System.Drawing.Point(83, 130);
            this.txtDaiLiName.MaxLength = 255;
            this.txtDaiLiName.Name = "txtDaiLiName";
            this.txtDaiLiName.Size = new System.Drawing.Size(447, 21);
            this.txtDaiLiName.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(21, 132);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 17);
            this.label6.TabIndex = 29;
            // 
            // txtJianSheDanWei
            // 
            this.txtJianSheDanWei.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtJianSheDanWei.Location = new System.Drawing.Point(83, 94);
            this.txtJianSheDanWei.MaxLength = 255;
            this.txtJianSheDanWei.Name = "txtJianSheDanWei";
            this.txtJianSheDanWei.Size = new System.Drawing.Size(447, 21);
            this.txtJianSheDanWei.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 96);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 17);
            this.label5.TabIndex = 28;
            // 
            // txtProjectNo
            // 
            this.txtProjectNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProjectNo.Location = new System.Drawing.Point(343, 22);
            this.txtProjectNo.MaxLength = 100;
            this.txtProjectNo.Name = "txtProjectNo";
            this.txtProjectNo.Size = new System.Drawing.Size(187, 21);
            this.txtProjectNo.TabIndex = 1;
            // 
            // txtProjectName
            // 
            this.txtProjectName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProjectName.Location = new System.Drawing.Point(83, 22);
            this.txtProjectName.MaxLength = 255;
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.Size = new System.Drawing.Size(184, 21);
            this.txtProjectName.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(283, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 17);
            this.label3.TabIndex = 26;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 17);
            this.label4.TabIndex = 20;
            // 
            // txtBiaoDuanNo
            // 
            this.txtBiaoDuanNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBiaoDuanNo.Location = new System.Drawing.Point(343, 58);
            this.txtBiaoDuanNo.MaxLength = 100;
            this.txtBiaoDuanNo.Name = "txtBiaoDuanNo";
            this.txtBiaoDuanNo.Size = new System.Drawing.Size(187, 21);
            this.txtBiaoDuanNo.TabIndex = 3;
            // 
            // txtBiaoDuanName
            // 
            this.txtBiaoDuanName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBiaoDuanName.Location = new System.Drawing.Point(83, 58);
            this.txtBiaoDuanName.MaxLength = 255;
            this.txtBiaoDuanName.Name = "txtBiaoDuanName";
            this.txtBiaoDuanName.Size = new System.Drawing.Size(184, 21);
            this.txtBiaoDuanName.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(283, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 17);
            this.label2.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 17);
            this.label1.TabIndex = 19;
            // 
            // lblSBU
            // 
            this.lblSBU.AutoSize = true;
            this.lblSBU.Location = new System.Drawing.Point(21, 164);
            this.lblSBU.Name = "lblSBU";
            this.lblSBU.Size = new System.Drawing.Size(44, 17);
            this.lblSBU.TabIndex = 40;
            // 
            // cBoxSBU
            // 
            this.cBoxSBU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxSBU.FormattingEnabled = true;
            this.cBoxSBU.Location = new System.Drawing.Point(71, 160);
            this.cBoxSBU.Name = "cBoxSBU";
            this.cBoxSBU.Size = new System.Drawing.Size(110, 24);
            this.cBoxSBU.TabIndex = 6;
            this.cBoxSBU.SelectedIndexChanged += new System.EventHandler(this.cBoxSBU_SelectedIndexChanged);
            // 
            // lblZBType
            // 
            this.lblZBType.AutoSize = true;
            this.lblZBType.Location = new System.Drawing.Point(196, 164);
            this.lblZBType.Name = "lblZBType";
            this.lblZBType.Size = new System.Drawing.Size(44, 17);
            this.lblZBType.TabIndex = 41;
            // 
            // cBoxZBType
            // 
            this.cBoxZBType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxZBType.FormattingEnabled = true;
            this.cBoxZBType.Location = new System.Drawing.Point(246, 160);
            this.cBoxZBType.Name = "cBoxZBType";
            this.cBoxZBType.Size = new System.Drawing.Size(110, 24);
            this.cBoxZBType.TabIndex = 7;
            // 
            // lblPBBF
            // 
            this.lblPBBF.AutoSize = true;
            this.lblPBBF.Location = new System.Drawing.Point(371, 164);
            this.lblPBBF.Name = "lblPBBF";
            this.lblPBBF.Size = new System.Drawing.Size(44, 17);
            this.lblPBBF.TabIndex = 42;
            // 
            // cBoxPBBF
            // 
            this.cBoxPBBF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxPBBF.FormattingEnabled = true;
            this.cBoxPBBF.Location = new System.Drawing.Point(421, 160);
            this.cBoxPBBF.Name = "cBoxPBBF";
            this.cBoxPBBF.Size = new System.Drawing.Size(110, 24);
            this.cBoxPBBF.TabIndex = 8;
            // 
            // labelZB
            // 
            this.labelZB.AutoSize = true;
            this.labelZB.Location = new System.Drawing.Point(21, 194);
            this.labelZB.Name = "labelZB";
            this.labelZB.Size = new System.Drawing.Size(44, 17);
            this.labelZB.TabIndex = 43;
            // 
            // cBoxZBSituation
            // 
            this.cBoxZBSituation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxZBSituation.FormattingEnabled = true;
            this.cBoxZBSituation.Location = new System.Drawing.Point(71, 190);
            this.cBoxZBSituation.Name = "cBoxZBSituation";
            this.cBoxZBSituation.Size = new System.Drawing.Size(110, 24);
            this.cBoxZBSituation.TabIndex = 9;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(196, 194);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(44, 17);
            this.label18.TabIndex = 44;
            // 
            // cBoxRegion
            // 
            this.cBoxRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxRegion.FormattingEnabled = true;
            this.cBoxRegion.Location = new System.Drawing.Point(246, 190);
            this.cBoxRegion.Name = "cBoxRegion";
            this.cBoxRegion.Size = new System.Drawing.Size(110, 24);
            this.cBoxRegion.TabIndex = 10;
            // 
            // btnSearch
            // 
            this.btnSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSearch.Location = new System.Drawing.Point(371, 190);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 11;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDownload.Location = new System.Drawing.Point(456, 190);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(75, 23);
            this.btnDownload.TabIndex = 12;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgTemplates);
            this.groupBox1.Location = new System.Drawing.Point(13, 220);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(529, 195);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            // 
            // dgTemplates
            // 
            this.dgTemplates.AllowUserToAddRows = false;
            this.dgTemplates.AllowUserToDeleteRows = false;
            this.dgTemplates.AllowUserToResizeRows = false;
            this.dgTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgTemplates.ColumnHeadersHeight = 26;
            this.dgTemplates.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.XH,
            this.XHNew,
            this.c1,
            this.Column1,
            this.History,
            this.colRefresh,
            this.UseZbTempCode,
            this.FileVersionGuid,
            this.SUBType});
            this.dgTemplates.Location = new System.Drawing.Point(12, 20);
            this.dgTemplates.Name = "dgTemplates";
            this.dgTemplates.ReadOnly = true;
            this.dgTemplates.RowHeadersVisible = false;
            this.dgTemplates.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgTemplates.Size = new System.Drawing.Size(505, 165);
            this.dgTemplates.TabIndex = 0;
            this.dgTemplates.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTemplates_CellClick);
            this.dgTemplates.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTemplates_CellContentClick);
            this.dgTemplates.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgTemplates_CellMouseMove);
            this.dgTemplates.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgv_RowPostPaint);
            // 
            // XH
            // 
            this.XH.DataPropertyName = "XH";
            this.XH.Name = "XH";
            this.XH.ReadOnly = true;
            this.XH.Width = 54;
            // 
            // XHNew
            // 
            this.XHNew.DataPropertyName = "XHNew";
            this.XHNew.Name = "XHNew";
            this.XHNew.ReadOnly = true;
            this.XHNew.Width = 54;
            // 
            // c1
            // 
            this.c1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c1.DataPropertyName = "UseZBTempName";
            this.c1.Name = "c1";
            this.c1.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "Version";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 68;
            // 
            // History
            // 
            this.History.Name = "History";
            this.History.ReadOnly = true;
            this.History.Visible = false;
            this.History.Width = 61;
            // 
            // colRefresh
            // 
            this.colRefresh.Name = "colRefresh";
            this.colRefresh.ReadOnly = true;
            this.colRefresh.Width = 66;
            // 
            // UseZbTempCode
            // 
            this.UseZbTempCode.DataPropertyName = "UseZbTempCode";
            this.UseZbTempCode.Name = "UseZbTempCode";
            this.UseZbTempCode.ReadOnly = true;
            this.UseZbTempCode.Visible = false;
            // 
            // FileVersionGuid
            // 
            this.FileVersionGuid.DataPropertyName = "FileVersionGuid";
            this.FileVersionGuid.Name = "FileVersionGuid";
            this.FileVersionGuid.ReadOnly = true;
            this.FileVersionGuid.Visible = false;
            // 
            // SUBType
            // 
            this.SUBType.DataPropertyName = "SUBType";
            this.SUBType.Name = "SUBType";
            this.SUBType.ReadOnly = true;
            this.SUBType.Visible = false;
            // 
            // tabPageGet
            // 
            this.tabPageGet.Controls.Add(this.label24);
            this.tabPageGet.Controls.Add(this.label23);
            this.tabPageGet.Controls.Add(this.label22);
            this.tabPageGet.Controls.Add(this.label21);
            this.tabPageGet.Controls.Add(this.label20);
            this.tabPageGet.Controls.Add(this.txtWebUrl);
            this.tabPageGet.Controls.Add(this.btnWebList);
            this.tabPageGet.Controls.Add(this.label13);
            this.tabPageGet.Controls.Add(this.txtZhaoBiaoDaiLi_Url);
            this.tabPageGet.Controls.Add(this.label7);
            this.tabPageGet.Controls.Add(this.txtJianSheDanWei_Url);
            this.tabPageGet.Controls.Add(this.label8);
            this.tabPageGet.Controls.Add(this.txtProNo_Url);
            this.tabPageGet.Controls.Add(this.txtProName_Url);
            this.tabPageGet.Controls.Add(this.label9);
            this.tabPageGet.Controls.Add(this.label10);
            this.tabPageGet.Controls.Add(this.txtBDNo_Url);
            this.tabPageGet.Controls.Add(this.txtBDName_Url);
            this.tabPageGet.Controls.Add(this.label11);
            this.tabPageGet.Controls.Add(this.label12);
            this.tabPageGet.Controls.Add(this.groupBox2);
            this.tabPageGet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageGet.Location = new System.Drawing.Point(0, 30);
            this.tabPageGet.Name = "tabPageGet";
            this.tabPageGet.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGet.Size = new System.Drawing.Size(555, 418);
            this.tabPageGet.TabIndex = 1;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ForeColor = System.Drawing.Color.Red;
            this.label24.Location = new System.Drawing.Point(276, 95);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(13, 17);
            this.label24.TabIndex = 66;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.ForeColor = System.Drawing.Color.Red;
            this.label23.Location = new System.Drawing.Point(529, 131);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(13, 17);
            this.label23.TabIndex = 65;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.Color.Red;
            this.label22.Location = new System.Drawing.Point(529, 96);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(13, 17);
            this.label22.TabIndex = 64;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.ForeColor = System.Drawing.Color.Red;
            this.label21.Location = new System.Drawing.Point(529, 61);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(13, 17);
            this.label21.TabIndex = 63;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Red;
            this.label20.Location = new System.Drawing.Point(276, 60);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(13, 17);
            this.label20.TabIndex = 62;
            // 
            // txtWebUrl
            // 
            this.txtWebUrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtWebUrl.Location = new System.Drawing.Point(85, 22);
            this.txtWebUrl.Name = "txtWebUrl";
            this.txtWebUrl.ReadOnly = true;
            this.txtWebUrl.Size = new System.Drawing.Size(360, 23);
            this.txtWebUrl.TabIndex = 59;
            // 
            // btnWebList
            // 
            this.btnWebList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWebList.Visible = false;
            this.btnWebList.Location = new System.Drawing.Point(451, 22);
            this.btnWebList.Name = "btnWebList";
            this.btnWebList.Size = new System.Drawing.Size(76, 23);
            this.btnWebList.TabIndex = 60;
            this.btnWebList.Click += new System.EventHandler(this.btnWebList_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(23, 23);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(56, 17);
            this.label13.TabIndex = 61;
            // 
            // txtZhaoBiaoDaiLi_Url
            // 
            this.txtZhaoBiaoDaiLi_Url.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtZhaoBiaoDaiLi_Url.Location = new System.Drawing.Point(85, 161);
            this.txtZhaoBiaoDaiLi_Url.MaxLength = 255;
            this.txtZhaoBiaoDaiLi_Url.Name = "txtZhaoBiaoDaiLi_Url";
            this.txtZhaoBiaoDaiLi_Url.Size = new System.Drawing.Size(443, 21);
            this.txtZhaoBiaoDaiLi_Url.TabIndex = 35;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(23, 163);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 17);
            this.label7.TabIndex = 42;
            // 
            // txtJianSheDanWei_Url
            // 
            this.txtJianSheDanWei_Url.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtJianSheDanWei_Url.Location = new System.Drawing.Point(85, 126);
            this.txtJianSheDanWei_Url.MaxLength = 255;
            this.txtJianSheDanWei_Url.Name = "txtJianSheDanWei_Url";
            this.txtJianSheDanWei_Url.Size = new System.Drawing.Size(443, 21);
            this.txtJianSheDanWei_Url.TabIndex = 34;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(23, 128);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(56, 17);
            this.label8.TabIndex = 41;
            // 
            // txtProNo_Url
            // 
            this.txtProNo_Url.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProNo_Url.Location = new System.Drawing.Point(350, 56);
            this.txtProNo_Url.MaxLength = 255;
            this.txtProNo_Url.Name = "txtProNo_Url";
            this.txtProNo_Url.Size = new System.Drawing.Size(178, 21);
            this.txtProNo_Url.TabIndex = 31;
            // 
            // txtProName_Url
            // 
            this.txtProName_Url.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProName_Url.Location = new System.Drawing.Point(85, 56);
            this.txtProName_Url.MaxLength = 255;
            this.txtProName_Url.Name = "txtProName_Url";
            this.txtProName_Url.Size = new System.Drawing.Size(189, 21);
            this.txtProName_Url.TabIndex = 30;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(290, 58);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(56, 17);
            this.label9.TabIndex = 40;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(23, 58);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(56, 17);
            this.label10.TabIndex = 37;
            // 
            // txtBDNo_Url
            // 
            this.txtBDNo_Url.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBDNo_Url.Location = new System.Drawing.Point(350, 91);
            this.txtBDNo_Url.MaxLength = 255;
            this.txtBDNo_Url.Name = "txtBDNo_Url";
            this.txtBDNo_Url.Size = new System.Drawing.Size(178, 21);
            this.txtBDNo_Url.TabIndex = 33;
            // 
            // txtBDName_Url
            // 
            this.txtBDName_Url.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBDName_Url.Location = new System.Drawing.Point(85, 91);
            this.txtBDName_Url.MaxLength = 255;
            this.txtBDName_Url.Name = "txtBDName_Url";
            this.txtBDName_Url.Size = new System.Drawing.Size(190, 21);
            this.txtBDName_Url.TabIndex = 32;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(290, 93);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(56, 17);
            this.label11.TabIndex = 38;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(23, 93);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(56, 17);
            this.label12.TabIndex = 36;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgvTemplate_Url);
            this.groupBox2.Location = new System.Drawing.Point(13, 195);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(529, 220);
            this.groupBox2.TabIndex = 39;
            this.groupBox2.TabStop = false;
            // 
            // dgvTemplate_Url
            // 
            this.dgvTemplate_Url.AllowUserToAddRows = false;
            this.dgvTemplate_Url.AllowUserToDeleteRows = false;
            this.dgvTemplate_Url.AllowUserToResizeRows = false;
            this.dgvTemplate_Url.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTemplate_Url.ColumnHeadersHeight = 26;
            this.dgvTemplate_Url.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dgvTemplate_UrlHistory,
            this.colRefresh2,
            this.UseZbTempCode_Url,
            this.dataGridViewTextBoxColumn5,
            this.UpdateBDUrl,
            this.FileVersionGuid_Url});
            this.dgvTemplate_Url.Location = new System.Drawing.Point(12, 20);
            this.dgvTemplate_Url.Name = "dgvTemplate_Url";
            this.dgvTemplate_Url.ReadOnly = true;
            this.dgvTemplate_Url.RowHeadersVisible = false;
            this.dgvTemplate_Url.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTemplate_Url.Size = new System.Drawing.Size(505, 187);
            this.dgvTemplate_Url.TabIndex = 0;
            this.dgvTemplate_Url.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTemplates_CellClick);
            this.dgvTemplate_Url.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTemplates_CellContentClick);
            this.dgvTemplate_Url.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgTemplates_CellMouseMove);
            this.dgvTemplate_Url.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgv_RowPostPaint);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "XH";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 54;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "UseZBTempName";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Version";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 68;
            // 
            // dgvTemplate_UrlHistory
            // 
            this.dgvTemplate_UrlHistory.Name = "dgvTemplate_UrlHistory";
            this.dgvTemplate_UrlHistory.ReadOnly = true;
            this.dgvTemplate_UrlHistory.Visible = false;
            this.dgvTemplate_UrlHistory.Width = 80;
            // 
            // colRefresh2
            // 
            this.colRefresh2.Name = "colRefresh2";
            this.colRefresh2.ReadOnly = true;
            this.colRefresh2.Width = 66;
            // 
            // UseZbTempCode_Url
            // 
            this.UseZbTempCode_Url.DataPropertyName = "UseZbTempCode";
            this.UseZbTempCode_Url.Name = "UseZbTempCode_Url";
            this.UseZbTempCode_Url.ReadOnly = true;
            this.UseZbTempCode_Url.Visible = false;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Visible = false;
            // 
            // UpdateBDUrl
            // 
            this.UpdateBDUrl.DataPropertyName = "UpdateBDUrl";
            this.UpdateBDUrl.Name = "UpdateBDUrl";
            this.UpdateBDUrl.ReadOnly = true;
            this.UpdateBDUrl.Visible = false;
            // 
            // FileVersionGuid_Url
            // 
            this.FileVersionGuid_Url.DataPropertyName = "FileVersionGuid";
            this.FileVersionGuid_Url.Name = "FileVersionGuid_Url";
            this.FileVersionGuid_Url.ReadOnly = true;
            this.FileVersionGuid_Url.Visible = false;
            // 
            // tabPageCopy
            // 
            this.tabPageCopy.Controls.Add(this.label31);
            this.tabPageCopy.Controls.Add(this.label29);
            this.tabPageCopy.Controls.Add(this.label28);
            this.tabPageCopy.Controls.Add(this.label27);
            this.tabPageCopy.Controls.Add(this.label26);
            this.tabPageCopy.Controls.Add(this.lblTip);
            this.tabPageCopy.Controls.Add(this.txtCopyPrjPath);
            this.tabPageCopy.Controls.Add(this.btnCopySelect);
            this.tabPageCopy.Controls.Add(this.lbCopyPrjPath);
            this.tabPageCopy.Controls.Add(this.txtCopyZBDL);
            this.tabPageCopy.Controls.Add(this.lbCopyZBDL);
            this.tabPageCopy.Controls.Add(this.txtCopyJSDW);
            this.tabPageCopy.Controls.Add(this.lbCopyJSDW);
            this.tabPageCopy.Controls.Add(this.txtCopyPrjNo);
            this.tabPageCopy.Controls.Add(this.txtCopyPrjName);
            this.tabPageCopy.Controls.Add(this.lbCopyPrjNo);
            this.tabPageCopy.Controls.Add(this.lbCopyPrjName);
            this.tabPageCopy.Controls.Add(this.txtCopyBDNo);
            this.tabPageCopy.Controls.Add(this.txtCopyBDName);
            this.tabPageCopy.Controls.Add(this.lbCopyBDNo);
            this.tabPageCopy.Controls.Add(this.lbCopyBDName);
            this.tabPageCopy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageCopy.Location = new System.Drawing.Point(0, 30);
            this.tabPageCopy.Name = "tabPageCopy";
            this.tabPageCopy.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCopy.Size = new System.Drawing.Size(555, 418);
            this.tabPageCopy.TabIndex = 2;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.ForeColor = System.Drawing.Color.Red;
            this.label31.Location = new System.Drawing.Point(528, 73);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(13, 17);
            this.label31.TabIndex = 68;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.ForeColor = System.Drawing.Color.Red;
            this.label29.Location = new System.Drawing.Point(528, 143);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(13, 17);
            this.label29.TabIndex = 66;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = System.Drawing.Color.Red;
            this.label28.Location = new System.Drawing.Point(528, 108);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(13, 17);
            this.label28.TabIndex = 65;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.ForeColor = System.Drawing.Color.Red;
            this.label27.Location = new System.Drawing.Point(279, 108);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(13, 17);
            this.label27.TabIndex = 64;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ForeColor = System.Drawing.Color.Red;
            this.label26.Location = new System.Drawing.Point(279, 72);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(13, 17);
            this.label26.TabIndex = 63;
            // 
            // lblTip
            // 
            this.lblTip.Location = new System.Drawing.Point(19, 214);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(518, 35);
            this.lblTip.TabIndex = 61;
            // 
            // txtCopyPrjPath
            // 
            this.txtCopyPrjPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCopyPrjPath.Location = new System.Drawing.Point(78, 33);
            this.txtCopyPrjPath.Name = "txtCopyPrjPath";
            this.txtCopyPrjPath.ReadOnly = true;
            this.txtCopyPrjPath.Size = new System.Drawing.Size(366, 23);
            this.txtCopyPrjPath.TabIndex = 0;
            // 
            // btnCopySelect
            // 
            this.btnCopySelect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCopySelect.Location = new System.Drawing.Point(451, 33);
            this.btnCopySelect.Name = "btnCopySelect";
            this.btnCopySelect.Size = new System.Drawing.Size(75, 23);
            this.btnCopySelect.TabIndex = 1;
            this.btnCopySelect.Click += new System.EventHandler(this.btnCopySelect_Click);
            // 
            // lbCopyPrjPath
            // 
            this.lbCopyPrjPath.AutoSize = true;
            this.lbCopyPrjPath.Location = new System.Drawing.Point(19, 34);
            this.lbCopyPrjPath.Name = "lbCopyPrjPath";
            this.lbCopyPrjPath.Size = new System.Drawing.Size(56, 17);
            this.lbCopyPrjPath.TabIndex = 58;
            // 
            // txtCopyZBDL
            // 
            this.txtCopyZBDL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCopyZBDL.Location = new System.Drawing.Point(78, 173);
            this.txtCopyZBDL.MaxLength = 255;
            this.txtCopyZBDL.Name = "txtCopyZBDL";
            this.txtCopyZBDL.Size = new System.Drawing.Size(448, 21);
            this.txtCopyZBDL.TabIndex = 7;
            // 
            // lbCopyZBDL
            // 
            this.lbCopyZBDL.AutoSize = true;
            this.lbCopyZBDL.Location = new System.Drawing.Point(19, 175);
            this.lbCopyZBDL.Name = "lbCopyZBDL";
            this.lbCopyZBDL.Size = new System.Drawing.Size(56, 17);
            this.lbCopyZBDL.TabIndex = 57;
            // 
            // txtCopyJSDW
            // 
            this.txtCopyJSDW.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCopyJSDW.Location = new System.Drawing.Point(78, 138);
            this.txtCopyJSDW.MaxLength = 255;
            this.txtCopyJSDW.Name = "txtCopyJSDW";
            this.txtCopyJSDW.Size = new System.Drawing.Size(448, 21);
            this.txtCopyJSDW.TabIndex = 6;
            // 
            // lbCopyJSDW
            // 
            this.lbCopyJSDW.AutoSize = true;
            this.lbCopyJSDW.Location = new System.Drawing.Point(19, 139);
            this.lbCopyJSDW.Name = "lbCopyJSDW";
            this.lbCopyJSDW.Size = new System.Drawing.Size(56, 17);
            this.lbCopyJSDW.TabIndex = 56;
            // 
            // txtCopyPrjNo
            // 
            this.txtCopyPrjNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCopyPrjNo.Location = new System.Drawing.Point(353, 68);
            this.txtCopyPrjNo.MaxLength = 255;
            this.txtCopyPrjNo.Name = "txtCopyPrjNo";
            this.txtCopyPrjNo.Size = new System.Drawing.Size(173, 21);
            this.txtCopyPrjNo.TabIndex = 3;
            // 
            // txtCopyPrjName
            // 
            this.txtCopyPrjName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCopyPrjName.Location = new System.Drawing.Point(78, 68);
            this.txtCopyPrjName.MaxLength = 255;
            this.txtCopyPrjName.Name = "txtCopyPrjName";
            this.txtCopyPrjName.Size = new System.Drawing.Size(200, 21);
            this.txtCopyPrjName.TabIndex = 2;
            // 
            // lbCopyPrjNo
            // 
            this.lbCopyPrjNo.AutoSize = true;
            this.lbCopyPrjNo.Location = new System.Drawing.Point(293, 70);
            this.lbCopyPrjNo.Name = "lbCopyPrjNo";
            this.lbCopyPrjNo.Size = new System.Drawing.Size(56, 17);
            this.lbCopyPrjNo.TabIndex = 54;
            // 
            // lbCopyPrjName
            // 
            this.lbCopyPrjName.AutoSize = true;
            this.lbCopyPrjName.Location = new System.Drawing.Point(19, 70);
            this.lbCopyPrjName.Name = "lbCopyPrjName";
            this.lbCopyPrjName.Size = new System.Drawing.Size(56, 17);
            this.lbCopyPrjName.TabIndex = 48;
            // 
            // txtCopyBDNo
            // 
            this.txtCopyBDNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCopyBDNo.Location = new System.Drawing.Point(353, 103);
            this.txtCopyBDNo.MaxLength = 255;
            this.txtCopyBDNo.Name = "txtCopyBDNo";
            this.txtCopyBDNo.Size = new System.Drawing.Size(173, 21);
            this.txtCopyBDNo.TabIndex = 5;
            // 
            // txtCopyBDName
            // 
            this.txtCopyBDName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCopyBDName.Location = new System.Drawing.Point(78, 103);
            this.txtCopyBDName.MaxLength = 255;
            this.txtCopyBDName.Name = "txtCopyBDName";
            this.txtCopyBDName.Size = new System.Drawing.Size(200, 21);
            this.txtCopyBDName.TabIndex = 4;
            // 
            // lbCopyBDNo
            // 
            this.lbCopyBDNo.AutoSize = true;
            this.lbCopyBDNo.Location = new System.Drawing.Point(292, 105);
            this.lbCopyBDNo.Name = "lbCopyBDNo";
            this.lbCopyBDNo.Size = new System.Drawing.Size(56, 17);
            this.lbCopyBDNo.TabIndex = 50;
            // 
            // lbCopyBDName
            // 
            this.lbCopyBDName.AutoSize = true;
            this.lbCopyBDName.Location = new System.Drawing.Point(19, 105);
            this.lbCopyBDName.Name = "lbCopyBDName";
            this.lbCopyBDName.Size = new System.Drawing.Size(56, 17);
            this.lbCopyBDName.TabIndex = 47;
            // 
            // tabPageHistory
            // 
            this.tabPageHistory.Controls.Add(this.dgvHistory);
            this.tabPageHistory.Controls.Add(this.groupBox3);
            this.tabPageHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageHistory.Location = new System.Drawing.Point(0, 30);
            this.tabPageHistory.Name = "tabPageHistory";
            this.tabPageHistory.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageHistory.Size = new System.Drawing.Size(555, 418);
            this.tabPageHistory.TabIndex = 3;
            // 
            // dgvHistory
            // 
            this.dgvHistory.AllowUserToAddRows = false;
            this.dgvHistory.AllowUserToDeleteRows = false;
            this.dgvHistory.AllowUserToResizeRows = false;
            this.dgvHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvHistory.ColumnHeadersHeight = 26;
            this.dgvHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvHistoryXuHao,
            this.dgvHistoryName});
            this.dgvHistory.Location = new System.Drawing.Point(13, 7);
            this.dgvHistory.Name = "dgvHistory";
            this.dgvHistory.ReadOnly = true;
            this.dgvHistory.RowHeadersVisible = false;
            this.dgvHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvHistory.Size = new System.Drawing.Size(530, 398);
            this.dgvHistory.TabIndex = 42;
            this.dgvHistory.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvHistory_CellDoubleClick);
            this.dgvHistory.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgv_RowPostPaint);
            // 
            // dgvHistoryXuHao
            // 
            this.dgvHistoryXuHao.Name = "dgvHistoryXuHao";
            this.dgvHistoryXuHao.ReadOnly = true;
            this.dgvHistoryXuHao.Width = 40;
            // 
            // dgvHistoryName
            // 
            this.dgvHistoryName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvHistoryName.DataPropertyName = "HistoryName";
            this.dgvHistoryName.Name = "dgvHistoryName";
            this.dgvHistoryName.ReadOnly = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(7, 332);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(482, 8);
            this.groupBox3.TabIndex = 41;
            this.groupBox3.TabStop = false;
            // 
            // frmNewZB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(562, 534);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewZB";
            this.Shadow = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmNewZB_FormClosing);
            this.Shown += new System.EventHandler(this.frmNewZB_Shown);
            this.pnlMain.ResumeLayout(false);
            this.tabControlNew.ResumeLayout(false);
            this.tabPageNew.ResumeLayout(false);
            this.tabPageNew.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgTemplates)).EndInit();
            this.tabPageGet.ResumeLayout(false);
            this.tabPageGet.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTemplate_Url)).EndInit();
            this.tabPageCopy.ResumeLayout(false);
            this.tabPageCopy.PerformLayout();
            this.tabPageHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
