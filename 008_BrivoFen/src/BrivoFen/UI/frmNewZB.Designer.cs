using System;
using System.ComponentModel;
using System.Windows.Forms;
using Alvorio.CtlSkin;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.UI
{
	/// <summary>
	/// frmNewZB 的摘要说明。
	/// </summary>
	public partial class frmNewZB : BaseForm
    {
        /// <summary>
        /// Builds the four tabs; the Get tab's grid reuses the New tab's cell handlers.
        /// </summary>
        protected void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(frmNewZB));
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new global::System.Windows.Forms.DataGridViewCellStyle();
            this.btnCancel = new global::Alvorio.CtlSkin.EpButton(this.components);
            this.btnOK = new global::Alvorio.CtlSkin.EpButton(this.components);
            this.tabControlNew = new global::Alvorio.CtlSkin.EpTabControl();
            this.tabPageNew = new global::Alvorio.CtlSkin.EpTabPage();
            this.lblArea = new System.Windows.Forms.Label();
            this.ComBoxArea = new global::Alvorio.CtlSkin.EpComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.txtDaiLiName = new global::Alvorio.CtlSkin.EpTextBox(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.txtJianSheDanWei = new global::Alvorio.CtlSkin.EpTextBox(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.txtProjectNo = new global::Alvorio.CtlSkin.EpTextBox(this.components);
            this.txtProjectName = new global::Alvorio.CtlSkin.EpTextBox(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtBiaoDuanNo = new global::Alvorio.CtlSkin.EpTextBox(this.components);
            this.txtBiaoDuanName = new global::Alvorio.CtlSkin.EpTextBox(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgTemplates = new Alvorio.CtlSkin.EpDataGridView();
            this.XH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.History = new System.Windows.Forms.DataGridViewImageColumn();
            this.colRefresh = new System.Windows.Forms.DataGridViewImageColumn();
            this.cRowID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UseZbTempCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileVersionGuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageGet = new global::Alvorio.CtlSkin.EpTabPage();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.txtWebUrl = new global::Alvorio.CtlSkin.EpTextBox(this.components);
            this.btnWebList = new global::Alvorio.CtlSkin.EpButton(this.components);
            this.label13 = new System.Windows.Forms.Label();
            this.txtZhaoBiaoDaiLi_Url = new global::Alvorio.CtlSkin.EpTextBox(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.txtJianSheDanWei_Url = new global::Alvorio.CtlSkin.EpTextBox(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.txtProNo_Url = new global::Alvorio.CtlSkin.EpTextBox(this.components);
            this.txtProName_Url = new global::Alvorio.CtlSkin.EpTextBox(this.components);
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtBDNo_Url = new global::Alvorio.CtlSkin.EpTextBox(this.components);
            this.txtBDName_Url = new global::Alvorio.CtlSkin.EpTextBox(this.components);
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
            this.tabPageCopy = new global::Alvorio.CtlSkin.EpTabPage();
            this.label31 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.lblTip = new System.Windows.Forms.Label();
            this.txtCopyPrjPath = new global::Alvorio.CtlSkin.EpTextBox(this.components);
            this.btnCopySelect = new global::Alvorio.CtlSkin.EpButton(this.components);
            this.lbCopyPrjPath = new System.Windows.Forms.Label();
            this.txtCopyZBDL = new global::Alvorio.CtlSkin.EpTextBox(this.components);
            this.lbCopyZBDL = new System.Windows.Forms.Label();
            this.txtCopyJSDW = new global::Alvorio.CtlSkin.EpTextBox(this.components);
            this.lbCopyJSDW = new System.Windows.Forms.Label();
            this.txtCopyPrjNo = new global::Alvorio.CtlSkin.EpTextBox(this.components);
            this.txtCopyPrjName = new global::Alvorio.CtlSkin.EpTextBox(this.components);
            this.lbCopyPrjNo = new System.Windows.Forms.Label();
            this.lbCopyPrjName = new System.Windows.Forms.Label();
            this.txtCopyBDNo = new global::Alvorio.CtlSkin.EpTextBox(this.components);
            this.txtCopyBDName = new global::Alvorio.CtlSkin.EpTextBox(this.components);
            this.lbCopyBDNo = new System.Windows.Forms.Label();
            this.lbCopyBDName = new System.Windows.Forms.Label();
            this.tabPageHistory = new global::Alvorio.CtlSkin.EpTabPage();
            this.dgvHistory = new Alvorio.CtlSkin.EpDataGridView();
            this.dgvHistoryXuHao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvHistoryName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.toolTipHistroy = new global::System.Windows.Forms.ToolTip(this.components);
            this.pnlMain.SuspendLayout();
            this.tabControlNew.SuspendLayout();
            this.tabPageNew.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgTemplates)).BeginInit();
            this.tabPageGet.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvTemplate_Url)).BeginInit();
            this.tabPageCopy.SuspendLayout();
            this.tabPageHistory.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.btnOK);
            this.pnlMain.Controls.Add(this.tabControlNew);
            this.pnlMain.Size = new global::System.Drawing.Size(554, 501);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnCancel.BaseColor = global::System.Drawing.Color.LightSteelBlue;
            this.btnCancel.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnCancel.ControlState = global::CCWin.SkinClass.ControlState.Normal;
            this.btnCancel.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.DownBack = null;
            this.btnCancel.DownBaseColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(75)))));
            this.btnCancel.FadeGlow = false;
            this.btnCancel.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new global::System.Drawing.Font(StringTable.Get(576), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = global::System.Drawing.Color.White;
            this.btnCancel.IsDrawBorder = false;
            this.btnCancel.IsDrawGlass = false;
            this.btnCancel.Location = new global::System.Drawing.Point(464, 460);
            this.btnCancel.MouseBack = null;
            this.btnCancel.MouseBaseColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnCancel.Name = StringTable.Get(806);
            this.btnCancel.NormlBack = null;
            this.btnCancel.Radius = 4;
            this.btnCancel.Size = new global::System.Drawing.Size(71, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = StringTable.Get(732);
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnOK.BaseColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnOK.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnOK.ControlState = global::CCWin.SkinClass.ControlState.Normal;
            this.btnOK.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnOK.DownBack = null;
            this.btnOK.DownBaseColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(75)))));
            this.btnOK.FadeGlow = false;
            this.btnOK.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new global::System.Drawing.Font(StringTable.Get(576), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.ForeColor = global::System.Drawing.Color.White;
            this.btnOK.IsDrawBorder = false;
            this.btnOK.IsDrawGlass = false;
            this.btnOK.Location = new global::System.Drawing.Point(359, 460);
            this.btnOK.MouseBack = null;
            this.btnOK.MouseBaseColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnOK.Name = StringTable.Get(828);
            this.btnOK.NormlBack = null;
            this.btnOK.Radius = 4;
            this.btnOK.Size = new global::System.Drawing.Size(71, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = StringTable.Get(842);
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new global::System.EventHandler(this.btnOK_Click);
            // 
            // tabControlNew
            // 
            this.tabControlNew.AnimatorType = global::CCWin.SkinControl.AnimationType.HorizSlide;
            this.tabControlNew.CloseRect = new global::System.Drawing.Rectangle(2, 2, 12, 12);
            this.tabControlNew.Controls.Add(this.tabPageNew);
            this.tabControlNew.Controls.Add(this.tabPageGet);
            this.tabControlNew.Controls.Add(this.tabPageCopy);
            this.tabControlNew.Controls.Add(this.tabPageHistory);
            this.tabControlNew.Cursor = global::System.Windows.Forms.Cursors.Arrow;
            this.tabControlNew.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControlNew.HeadBack = null;
            this.tabControlNew.ImgSize = new global::System.Drawing.Size(80, 30);
            this.tabControlNew.ImgTxtOffset = new global::System.Drawing.Point(0, 0);
            this.tabControlNew.ItemSize = new global::System.Drawing.Size(138, 30);
            this.tabControlNew.ItemStretch = true;
            this.tabControlNew.Location = new global::System.Drawing.Point(-1, 4);
            this.tabControlNew.Name = StringTable.Get(37764);
            this.tabControlNew.PageArrowDown = null;
            this.tabControlNew.PageArrowHover = null;
            this.tabControlNew.PageCloseHover = ((global::System.Drawing.Image)(resources.GetObject(StringTable.Get(37794))));
            this.tabControlNew.PageCloseNormal = ((global::System.Drawing.Image)(resources.GetObject(StringTable.Get(37854))));
            this.tabControlNew.PageDown = ((global::System.Drawing.Image)(resources.GetObject(StringTable.Get(37916))));
            this.tabControlNew.PageDownTxtColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(155)))), ((int)(((byte)(225)))));
            this.tabControlNew.PageHover = null;
            this.tabControlNew.PageImagePosition = global::CCWin.SkinControl.SkinTabControl.ePageImagePosition.Left;
            this.tabControlNew.PageNorml = null;
            this.tabControlNew.SelectedIndex = 0;
            this.tabControlNew.Size = new global::System.Drawing.Size(555, 448);
            this.tabControlNew.SizeMode = global::System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlNew.TabIndex = 8;
            // 
            // tabPageNew
            // 
            this.tabPageNew.AutoScroll = true;
            this.tabPageNew.BackColor = global::System.Drawing.Color.Transparent;
            this.tabPageNew.Controls.Add(this.lblArea);
            this.tabPageNew.Controls.Add(this.ComBoxArea);
            this.tabPageNew.Controls.Add(this.label18);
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
            this.tabPageNew.Controls.Add(this.groupBox1);
            this.tabPageNew.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tabPageNew.ForeColor = global::System.Drawing.Color.Black;
            this.tabPageNew.Location = new global::System.Drawing.Point(0, 30);
            this.tabPageNew.Name = StringTable.Get(37964);
            this.tabPageNew.Padding = new global::System.Windows.Forms.Padding(3);
            this.tabPageNew.Size = new global::System.Drawing.Size(555, 418);
            this.tabPageNew.TabIndex = 0;
            this.tabPageNew.TabItemImage = null;
            this.tabPageNew.Text = StringTable.Get(37988);
            // 
            // lblArea
            // 
            this.lblArea.AutoSize = true;
            this.lblArea.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblArea.ForeColor = global::System.Drawing.Color.Black;
            this.lblArea.Location = new global::System.Drawing.Point(287, 169);
            this.lblArea.Name = StringTable.Get(38000);
            this.lblArea.Size = new global::System.Drawing.Size(80, 17);
            this.lblArea.TabIndex = 38;
            this.lblArea.Text = StringTable.Get(38018);
            // 
            // ComBoxArea
            // 
            this.ComBoxArea.BaseColor = global::System.Drawing.Color.White;
            this.ComBoxArea.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.ComBoxArea.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ComBoxArea.FormattingEnabled = true;
            this.ComBoxArea.Location = new global::System.Drawing.Point(370, 166);
            this.ComBoxArea.Name = StringTable.Get(38034);
            this.ComBoxArea.Size = new global::System.Drawing.Size(160, 24);
            this.ComBoxArea.TabIndex = 37;
            this.ComBoxArea.WaterText = StringTable.Get(37754);
            this.ComBoxArea.SelectedValueChanged += new global::System.EventHandler(this.ComBoxArea_SelectedValueChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label18.ForeColor = global::System.Drawing.Color.Red;
            this.label18.Location = new global::System.Drawing.Point(21, 169);
            this.label18.Name = StringTable.Get(12874);
            this.label18.Size = new global::System.Drawing.Size(269, 17);
            this.label18.TabIndex = 36;
            this.label18.Text = StringTable.Get(38058);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = global::System.Drawing.Color.Red;
            this.label17.Location = new global::System.Drawing.Point(531, 99);
            this.label17.Name = StringTable.Get(12932);
            this.label17.Size = new global::System.Drawing.Size(13, 17);
            this.label17.TabIndex = 34;
            this.label17.Text = StringTable.Get(398);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = global::System.Drawing.Color.Red;
            this.label16.Location = new global::System.Drawing.Point(531, 63);
            this.label16.Name = StringTable.Get(38108);
            this.label16.Size = new global::System.Drawing.Size(13, 17);
            this.label16.TabIndex = 33;
            this.label16.Text = StringTable.Get(398);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = global::System.Drawing.Color.Red;
            this.label15.Location = new global::System.Drawing.Point(531, 27);
            this.label15.Name = StringTable.Get(11860);
            this.label15.Size = new global::System.Drawing.Size(13, 17);
            this.label15.TabIndex = 32;
            this.label15.Text = StringTable.Get(398);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = global::System.Drawing.Color.Red;
            this.label14.Location = new global::System.Drawing.Point(268, 62);
            this.label14.Name = StringTable.Get(11878);
            this.label14.Size = new global::System.Drawing.Size(13, 17);
            this.label14.TabIndex = 31;
            this.label14.Text = StringTable.Get(398);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = global::System.Drawing.Color.Red;
            this.label19.Location = new global::System.Drawing.Point(268, 27);
            this.label19.Name = StringTable.Get(11454);
            this.label19.Size = new global::System.Drawing.Size(13, 17);
            this.label19.TabIndex = 30;
            this.label19.Text = StringTable.Get(398);
            // 
            // txtDaiLiName
            // 
            this.txtDaiLiName.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtDaiLiName.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDaiLiName.Font = new global::System.Drawing.Font(StringTable.Get(576), 9F);
            this.txtDaiLiName.ImeMode = global::System.Windows.Forms.ImeMode.On;
            this.txtDaiLiName.Location = new global::System.Drawing.Point(83, 130);
            this.txtDaiLiName.MaxLength = 255;
            this.txtDaiLiName.Name = StringTable.Get(17118);
            this.txtDaiLiName.Size = new global::System.Drawing.Size(447, 21);
            this.txtDaiLiName.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = global::System.Drawing.Color.Black;
            this.label6.Location = new global::System.Drawing.Point(21, 132);
            this.label6.Name = StringTable.Get(11976);
            this.label6.Size = new global::System.Drawing.Size(56, 17);
            this.label6.TabIndex = 29;
            this.label6.Text = StringTable.Get(16348);
            // 
            // txtJianSheDanWei
            // 
            this.txtJianSheDanWei.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtJianSheDanWei.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtJianSheDanWei.Font = new global::System.Drawing.Font(StringTable.Get(576), 9F);
            this.txtJianSheDanWei.ForeColor = global::System.Drawing.SystemColors.WindowText;
            this.txtJianSheDanWei.ImeMode = global::System.Windows.Forms.ImeMode.On;
            this.txtJianSheDanWei.Location = new global::System.Drawing.Point(83, 94);
            this.txtJianSheDanWei.MaxLength = 255;
            this.txtJianSheDanWei.Name = StringTable.Get(17066);
            this.txtJianSheDanWei.Size = new global::System.Drawing.Size(447, 21);
            this.txtJianSheDanWei.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = global::System.Drawing.Color.Black;
            this.label5.Location = new global::System.Drawing.Point(21, 96);
            this.label5.Name = StringTable.Get(17102);
            this.label5.Size = new global::System.Drawing.Size(56, 17);
            this.label5.TabIndex = 28;
            this.label5.Text = StringTable.Get(14804);
            // 
            // txtProjectNo
            // 
            this.txtProjectNo.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtProjectNo.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProjectNo.Font = new global::System.Drawing.Font(StringTable.Get(576), 9F);
            this.txtProjectNo.ImeMode = global::System.Windows.Forms.ImeMode.On;
            this.txtProjectNo.Location = new global::System.Drawing.Point(343, 22);
            this.txtProjectNo.MaxLength = 100;
            this.txtProjectNo.Name = StringTable.Get(16984);
            this.txtProjectNo.Size = new global::System.Drawing.Size(187, 21);
            this.txtProjectNo.TabIndex = 1;
            // 
            // txtProjectName
            // 
            this.txtProjectName.BackColor = global::System.Drawing.SystemColors.Window;
            this.txtProjectName.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtProjectName.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProjectName.Font = new global::System.Drawing.Font(StringTable.Get(576), 9F);
            this.txtProjectName.ImeMode = global::System.Windows.Forms.ImeMode.On;
            this.txtProjectName.Location = new global::System.Drawing.Point(83, 22);
            this.txtProjectName.MaxLength = 255;
            this.txtProjectName.Name = StringTable.Get(17012);
            this.txtProjectName.Size = new global::System.Drawing.Size(184, 21);
            this.txtProjectName.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = global::System.Drawing.Color.Black;
            this.label3.Location = new global::System.Drawing.Point(283, 24);
            this.label3.Name = StringTable.Get(11638);
            this.label3.Size = new global::System.Drawing.Size(56, 17);
            this.label3.TabIndex = 26;
            this.label3.Text = StringTable.Get(8444);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = global::System.Drawing.Color.Black;
            this.label4.Location = new global::System.Drawing.Point(21, 24);
            this.label4.Name = StringTable.Get(11608);
            this.label4.Size = new global::System.Drawing.Size(56, 17);
            this.label4.TabIndex = 20;
            this.label4.Text = StringTable.Get(8456);
            // 
            // txtBiaoDuanNo
            // 
            this.txtBiaoDuanNo.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtBiaoDuanNo.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBiaoDuanNo.Font = new global::System.Drawing.Font(StringTable.Get(576), 9F);
            this.txtBiaoDuanNo.ImeMode = global::System.Windows.Forms.ImeMode.On;
            this.txtBiaoDuanNo.Location = new global::System.Drawing.Point(343, 58);
            this.txtBiaoDuanNo.MaxLength = 100;
            this.txtBiaoDuanNo.Name = StringTable.Get(16954);
            this.txtBiaoDuanNo.Size = new global::System.Drawing.Size(187, 21);
            this.txtBiaoDuanNo.TabIndex = 3;
            // 
            // txtBiaoDuanName
            // 
            this.txtBiaoDuanName.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtBiaoDuanName.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBiaoDuanName.Font = new global::System.Drawing.Font(StringTable.Get(576), 9F);
            this.txtBiaoDuanName.ImeMode = global::System.Windows.Forms.ImeMode.On;
            this.txtBiaoDuanName.Location = new global::System.Drawing.Point(83, 58);
            this.txtBiaoDuanName.MaxLength = 255;
            this.txtBiaoDuanName.Name = StringTable.Get(16920);
            this.txtBiaoDuanName.Size = new global::System.Drawing.Size(184, 21);
            this.txtBiaoDuanName.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = global::System.Drawing.Color.Black;
            this.label2.Location = new global::System.Drawing.Point(283, 60);
            this.label2.Name = StringTable.Get(1164);
            this.label2.Size = new global::System.Drawing.Size(56, 17);
            this.label2.TabIndex = 22;
            this.label2.Text = StringTable.Get(14528);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = global::System.Drawing.Color.Black;
            this.label1.Location = new global::System.Drawing.Point(21, 60);
            this.label1.Name = StringTable.Get(1540);
            this.label1.Size = new global::System.Drawing.Size(56, 17);
            this.label1.TabIndex = 19;
            this.label1.Text = StringTable.Get(14706);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgTemplates);
            this.groupBox1.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox1.Location = new global::System.Drawing.Point(13, 195);
            this.groupBox1.Name = StringTable.Get(11382);
            this.groupBox1.Size = new global::System.Drawing.Size(529, 220);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = StringTable.Get(32610);
            // 
            // dgTemplates
            // 
            this.dgTemplates.AllowUserToAddRows = false;
            this.dgTemplates.AllowUserToDeleteRows = false;
            this.dgTemplates.AllowUserToResizeColumns = false;
            this.dgTemplates.AllowUserToResizeRows = false;
            this.dgTemplates.AlternatingCellBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            dataGridViewCellStyle1.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.dgTemplates.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgTemplates.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.dgTemplates.BackgroundColor = global::System.Drawing.Color.White;
            this.dgTemplates.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgTemplates.ColumnFont = null;
            this.dgTemplates.ColumnHeadersBorderStyle = global::System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(246)))), ((int)(((byte)(239)))));
            dataGridViewCellStyle2.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F);
            dataGridViewCellStyle2.ForeColor = global::System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.dgTemplates.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgTemplates.ColumnHeadersHeight = 26;
            this.dgTemplates.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgTemplates.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[] {
            this.XH,
            this.c1,
            this.Column1,
            this.History,
            this.colRefresh,
            this.cRowID,
            this.UseZbTempCode,
            this.c3,
            this.FileVersionGuid});
            this.dgTemplates.ColumnSelectBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(158)))), ((int)(((byte)(236)))));
            this.dgTemplates.ColumnSelectForeColor = global::System.Drawing.SystemColors.HighlightText;
            this.dgTemplates.DefaultCellBackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F);
            dataGridViewCellStyle3.ForeColor = global::System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dgTemplates.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgTemplates.EnableHeadersVisualStyles = false;
            this.dgTemplates.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F);
            this.dgTemplates.GridColor = global::System.Drawing.Color.White;
            this.dgTemplates.HeadFont = new global::System.Drawing.Font(StringTable.Get(1306), 9F);
            this.dgTemplates.HeadForeColor = global::System.Drawing.Color.White;
            this.dgTemplates.HeadSelectForeColor = global::System.Drawing.SystemColors.HighlightText;
            this.dgTemplates.Location = new global::System.Drawing.Point(12, 20);
            this.dgTemplates.MouseCellBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgTemplates.Name = StringTable.Get(38126);
            this.dgTemplates.ReadOnly = true;
            this.dgTemplates.RowHeadersBorderStyle = global::System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F);
            dataGridViewCellStyle4.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dgTemplates.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgTemplates.RowHeadersVisible = false;
            this.dgTemplates.RowHeadersWidthSizeMode = global::System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle5.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(158)))), ((int)(((byte)(236)))));
            dataGridViewCellStyle5.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            this.dgTemplates.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgTemplates.RowTemplate.Height = 23;
            this.dgTemplates.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgTemplates.Size = new global::System.Drawing.Size(505, 187);
            this.dgTemplates.SkinGridColor = global::System.Drawing.Color.White;
            this.dgTemplates.TabIndex = 0;
            this.dgTemplates.TitleBack = null;
            this.dgTemplates.TitleBackColorBegin = global::System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(132)))), ((int)(((byte)(218)))));
            this.dgTemplates.TitleBackColorEnd = global::System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(132)))), ((int)(((byte)(218)))));
            this.dgTemplates.CellClick += new global::System.Windows.Forms.DataGridViewCellEventHandler(this.dgTemplates_CellClick);
            this.dgTemplates.CellContentClick += new global::System.Windows.Forms.DataGridViewCellEventHandler(this.dgTemplates_CellContentClick);
            this.dgTemplates.CellMouseMove += new global::System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgTemplates_CellMouseMove);
            this.dgTemplates.RowPostPaint += new global::System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgv_RowPostPaint);
            // 
            // XH
            // 
            dataGridViewCellStyle6.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F);
            dataGridViewCellStyle6.ForeColor = global::System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.XH.DefaultCellStyle = dataGridViewCellStyle6;
            this.XH.Frozen = true;
            this.XH.HeaderText = StringTable.Get(602);
            this.XH.Name = StringTable.Get(9724);
            this.XH.ReadOnly = true;
            this.XH.Resizable = global::System.Windows.Forms.DataGridViewTriState.False;
            this.XH.Width = 54;
            // 
            // c1
            // 
            this.c1.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c1.DataPropertyName = StringTable.Get(29756);
            dataGridViewCellStyle7.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.c1.DefaultCellStyle = dataGridViewCellStyle7;
            this.c1.HeaderText = StringTable.Get(38152);
            this.c1.Name = StringTable.Get(38164);
            this.c1.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Column1.DataPropertyName = StringTable.Get(35744);
            dataGridViewCellStyle8.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle8;
            this.Column1.HeaderText = StringTable.Get(38172);
            this.Column1.Name = StringTable.Get(610);
            this.Column1.ReadOnly = true;
            this.Column1.Width = 68;
            // 
            // History
            // 
            this.History.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.History.HeaderText = StringTable.Get(38182);
            this.History.Name = StringTable.Get(38194);
            this.History.ReadOnly = true;
            this.History.Visible = false;
            this.History.Width = 61;
            // 
            // colRefresh
            // 
            this.colRefresh.HeaderText = StringTable.Get(38212);
            this.colRefresh.Name = StringTable.Get(38224);
            this.colRefresh.ReadOnly = true;
            this.colRefresh.Width = 66;
            // 
            // cRowID
            // 
            dataGridViewCellStyle9.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            this.cRowID.DefaultCellStyle = dataGridViewCellStyle9;
            this.cRowID.HeaderText = StringTable.Get(610);
            this.cRowID.Name = StringTable.Get(38248);
            this.cRowID.ReadOnly = true;
            this.cRowID.Visible = false;
            this.cRowID.Width = 40;
            // 
            // UseZbTempCode
            // 
            this.UseZbTempCode.DataPropertyName = StringTable.Get(29786);
            this.UseZbTempCode.HeaderText = StringTable.Get(29786);
            this.UseZbTempCode.Name = StringTable.Get(29786);
            this.UseZbTempCode.ReadOnly = true;
            this.UseZbTempCode.Visible = false;
            // 
            // c3
            // 
            this.c3.DataPropertyName = StringTable.Get(7430);
            this.c3.HeaderText = StringTable.Get(610);
            this.c3.Name = StringTable.Get(38264);
            this.c3.ReadOnly = true;
            this.c3.Visible = false;
            // 
            // FileVersionGuid
            // 
            this.FileVersionGuid.DataPropertyName = StringTable.Get(17566);
            this.FileVersionGuid.HeaderText = StringTable.Get(17566);
            this.FileVersionGuid.Name = StringTable.Get(17566);
            this.FileVersionGuid.ReadOnly = true;
            this.FileVersionGuid.Visible = false;
            // 
            // tabPageGet
            // 
            this.tabPageGet.BackColor = global::System.Drawing.Color.White;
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
            this.tabPageGet.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tabPageGet.ForeColor = global::System.Drawing.Color.Black;
            this.tabPageGet.Location = new global::System.Drawing.Point(0, 30);
            this.tabPageGet.Name = StringTable.Get(38272);
            this.tabPageGet.Padding = new global::System.Windows.Forms.Padding(3);
            this.tabPageGet.Size = new global::System.Drawing.Size(555, 418);
            this.tabPageGet.TabIndex = 1;
            this.tabPageGet.TabItemImage = null;
            this.tabPageGet.Text = StringTable.Get(38296);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ForeColor = global::System.Drawing.Color.Red;
            this.label24.Location = new global::System.Drawing.Point(276, 95);
            this.label24.Name = StringTable.Get(38312);
            this.label24.Size = new global::System.Drawing.Size(13, 17);
            this.label24.TabIndex = 66;
            this.label24.Text = StringTable.Get(398);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.ForeColor = global::System.Drawing.Color.Red;
            this.label23.Location = new global::System.Drawing.Point(529, 131);
            this.label23.Name = StringTable.Get(38330);
            this.label23.Size = new global::System.Drawing.Size(13, 17);
            this.label23.TabIndex = 65;
            this.label23.Text = StringTable.Get(398);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = global::System.Drawing.Color.Red;
            this.label22.Location = new global::System.Drawing.Point(529, 96);
            this.label22.Name = StringTable.Get(38348);
            this.label22.Size = new global::System.Drawing.Size(13, 17);
            this.label22.TabIndex = 64;
            this.label22.Text = StringTable.Get(398);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.ForeColor = global::System.Drawing.Color.Red;
            this.label21.Location = new global::System.Drawing.Point(529, 61);
            this.label21.Name = StringTable.Get(38366);
            this.label21.Size = new global::System.Drawing.Size(13, 17);
            this.label21.TabIndex = 63;
            this.label21.Text = StringTable.Get(398);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = global::System.Drawing.Color.Red;
            this.label20.Location = new global::System.Drawing.Point(276, 60);
            this.label20.Name = StringTable.Get(11436);
            this.label20.Size = new global::System.Drawing.Size(13, 17);
            this.label20.TabIndex = 62;
            this.label20.Text = StringTable.Get(398);
            // 
            // txtWebUrl
            // 
            this.txtWebUrl.BackColor = global::System.Drawing.Color.White;
            this.txtWebUrl.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtWebUrl.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtWebUrl.Location = new global::System.Drawing.Point(85, 22);
            this.txtWebUrl.Name = StringTable.Get(38384);
            this.txtWebUrl.ReadOnly = true;
            this.txtWebUrl.Size = new global::System.Drawing.Size(360, 23);
            this.txtWebUrl.TabIndex = 59;
            this.txtWebUrl.Text = StringTable.Get(38406);
            // 
            // btnWebList
            // 
            this.btnWebList.BackColor = global::System.Drawing.Color.Transparent;
            this.btnWebList.BaseColor = global::System.Drawing.Color.Transparent;
            this.btnWebList.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.btnWebList.ControlState = global::CCWin.SkinClass.ControlState.Normal;
            this.btnWebList.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnWebList.DownBack = null;
            this.btnWebList.DownBaseColor = global::System.Drawing.Color.Transparent;
            this.btnWebList.FadeGlow = false;
            this.btnWebList.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnWebList.ForeColor = global::System.Drawing.SystemColors.MenuHighlight;
            this.btnWebList.IsDrawGlass = false;
            this.btnWebList.Location = new global::System.Drawing.Point(451, 22);
            this.btnWebList.MouseBack = null;
            this.btnWebList.MouseBaseColor = global::System.Drawing.Color.Transparent;
            this.btnWebList.Name = StringTable.Get(38430);
            this.btnWebList.NormlBack = null;
            this.btnWebList.Radius = 4;
            this.btnWebList.Size = new global::System.Drawing.Size(76, 23);
            this.btnWebList.TabIndex = 60;
            this.btnWebList.Text = StringTable.Get(38454);
            this.btnWebList.UseVisualStyleBackColor = false;
            this.btnWebList.Visible = false;
            this.btnWebList.Click += new global::System.EventHandler(this.btnWebList_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = global::System.Drawing.Color.Black;
            this.label13.Location = new global::System.Drawing.Point(23, 23);
            this.label13.Name = StringTable.Get(12106);
            this.label13.Size = new global::System.Drawing.Size(56, 17);
            this.label13.TabIndex = 61;
            this.label13.Text = StringTable.Get(38462);
            // 
            // txtZhaoBiaoDaiLi_Url
            // 
            this.txtZhaoBiaoDaiLi_Url.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtZhaoBiaoDaiLi_Url.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtZhaoBiaoDaiLi_Url.Font = new global::System.Drawing.Font(StringTable.Get(576), 9F);
            this.txtZhaoBiaoDaiLi_Url.ImeMode = global::System.Windows.Forms.ImeMode.On;
            this.txtZhaoBiaoDaiLi_Url.Location = new global::System.Drawing.Point(85, 161);
            this.txtZhaoBiaoDaiLi_Url.MaxLength = 255;
            this.txtZhaoBiaoDaiLi_Url.Name = StringTable.Get(38474);
            this.txtZhaoBiaoDaiLi_Url.Size = new global::System.Drawing.Size(443, 21);
            this.txtZhaoBiaoDaiLi_Url.TabIndex = 35;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = global::System.Drawing.Color.Black;
            this.label7.Location = new global::System.Drawing.Point(23, 163);
            this.label7.Name = StringTable.Get(12004);
            this.label7.Size = new global::System.Drawing.Size(56, 17);
            this.label7.TabIndex = 42;
            this.label7.Text = StringTable.Get(16348);
            // 
            // txtJianSheDanWei_Url
            // 
            this.txtJianSheDanWei_Url.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtJianSheDanWei_Url.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtJianSheDanWei_Url.Font = new global::System.Drawing.Font(StringTable.Get(576), 9F);
            this.txtJianSheDanWei_Url.ForeColor = global::System.Drawing.SystemColors.WindowText;
            this.txtJianSheDanWei_Url.ImeMode = global::System.Windows.Forms.ImeMode.On;
            this.txtJianSheDanWei_Url.Location = new global::System.Drawing.Point(85, 126);
            this.txtJianSheDanWei_Url.MaxLength = 255;
            this.txtJianSheDanWei_Url.Name = StringTable.Get(38518);
            this.txtJianSheDanWei_Url.Size = new global::System.Drawing.Size(443, 21);
            this.txtJianSheDanWei_Url.TabIndex = 34;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.ForeColor = global::System.Drawing.Color.Black;
            this.label8.Location = new global::System.Drawing.Point(23, 128);
            this.label8.Name = StringTable.Get(11802);
            this.label8.Size = new global::System.Drawing.Size(56, 17);
            this.label8.TabIndex = 41;
            this.label8.Text = StringTable.Get(14804);
            // 
            // txtProNo_Url
            // 
            this.txtProNo_Url.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtProNo_Url.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProNo_Url.Font = new global::System.Drawing.Font(StringTable.Get(576), 9F);
            this.txtProNo_Url.ImeMode = global::System.Windows.Forms.ImeMode.On;
            this.txtProNo_Url.Location = new global::System.Drawing.Point(350, 56);
            this.txtProNo_Url.MaxLength = 255;
            this.txtProNo_Url.Name = StringTable.Get(38562);
            this.txtProNo_Url.Size = new global::System.Drawing.Size(178, 21);
            this.txtProNo_Url.TabIndex = 31;
            // 
            // txtProName_Url
            // 
            this.txtProName_Url.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtProName_Url.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProName_Url.Font = new global::System.Drawing.Font(StringTable.Get(576), 9F);
            this.txtProName_Url.ImeMode = global::System.Windows.Forms.ImeMode.On;
            this.txtProName_Url.Location = new global::System.Drawing.Point(85, 56);
            this.txtProName_Url.MaxLength = 255;
            this.txtProName_Url.Name = StringTable.Get(38590);
            this.txtProName_Url.Size = new global::System.Drawing.Size(189, 21);
            this.txtProName_Url.TabIndex = 30;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = global::System.Drawing.Color.Black;
            this.label9.Location = new global::System.Drawing.Point(290, 58);
            this.label9.Name = StringTable.Get(28098);
            this.label9.Size = new global::System.Drawing.Size(56, 17);
            this.label9.TabIndex = 40;
            this.label9.Text = StringTable.Get(8444);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = global::System.Drawing.Color.Black;
            this.label10.Location = new global::System.Drawing.Point(23, 58);
            this.label10.Name = StringTable.Get(28114);
            this.label10.Size = new global::System.Drawing.Size(56, 17);
            this.label10.TabIndex = 37;
            this.label10.Text = StringTable.Get(8456);
            // 
            // txtBDNo_Url
            // 
            this.txtBDNo_Url.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtBDNo_Url.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBDNo_Url.Font = new global::System.Drawing.Font(StringTable.Get(576), 9F);
            this.txtBDNo_Url.ImeMode = global::System.Windows.Forms.ImeMode.On;
            this.txtBDNo_Url.Location = new global::System.Drawing.Point(350, 91);
            this.txtBDNo_Url.MaxLength = 255;
            this.txtBDNo_Url.Name = StringTable.Get(38622);
            this.txtBDNo_Url.Size = new global::System.Drawing.Size(178, 21);
            this.txtBDNo_Url.TabIndex = 33;
            // 
            // txtBDName_Url
            // 
            this.txtBDName_Url.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtBDName_Url.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBDName_Url.Font = new global::System.Drawing.Font(StringTable.Get(576), 9F);
            this.txtBDName_Url.ImeMode = global::System.Windows.Forms.ImeMode.On;
            this.txtBDName_Url.Location = new global::System.Drawing.Point(85, 91);
            this.txtBDName_Url.MaxLength = 255;
            this.txtBDName_Url.Name = StringTable.Get(38648);
            this.txtBDName_Url.Size = new global::System.Drawing.Size(190, 21);
            this.txtBDName_Url.TabIndex = 32;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = global::System.Drawing.Color.Black;
            this.label11.Location = new global::System.Drawing.Point(290, 93);
            this.label11.Name = StringTable.Get(27798);
            this.label11.Size = new global::System.Drawing.Size(56, 17);
            this.label11.TabIndex = 38;
            this.label11.Text = StringTable.Get(14528);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.ForeColor = global::System.Drawing.Color.Black;
            this.label12.Location = new global::System.Drawing.Point(23, 93);
            this.label12.Name = StringTable.Get(12078);
            this.label12.Size = new global::System.Drawing.Size(56, 17);
            this.label12.TabIndex = 36;
            this.label12.Text = StringTable.Get(14706);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgvTemplate_Url);
            this.groupBox2.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox2.Location = new global::System.Drawing.Point(13, 195);
            this.groupBox2.Name = StringTable.Get(17044);
            this.groupBox2.Size = new global::System.Drawing.Size(529, 220);
            this.groupBox2.TabIndex = 39;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = StringTable.Get(32610);
            // 
            // dgvTemplate_Url
            // 
            this.dgvTemplate_Url.AllowUserToAddRows = false;
            this.dgvTemplate_Url.AllowUserToDeleteRows = false;
            this.dgvTemplate_Url.AllowUserToResizeColumns = false;
            this.dgvTemplate_Url.AllowUserToResizeRows = false;
            this.dgvTemplate_Url.AlternatingCellBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            dataGridViewCellStyle10.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.dgvTemplate_Url.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvTemplate_Url.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTemplate_Url.BackgroundColor = global::System.Drawing.Color.White;
            this.dgvTemplate_Url.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvTemplate_Url.ColumnFont = null;
            this.dgvTemplate_Url.ColumnForeColor = global::System.Drawing.Color.Empty;
            this.dgvTemplate_Url.ColumnHeadersBorderStyle = global::System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle11.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F);
            dataGridViewCellStyle11.ForeColor = global::System.Drawing.Color.White;
            dataGridViewCellStyle11.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            this.dgvTemplate_Url.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvTemplate_Url.ColumnHeadersHeight = 26;
            this.dgvTemplate_Url.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvTemplate_Url.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dgvTemplate_UrlHistory,
            this.colRefresh2,
            this.UseZbTempCode_Url,
            this.dataGridViewTextBoxColumn5,
            this.UpdateBDUrl,
            this.FileVersionGuid_Url});
            this.dgvTemplate_Url.ColumnSelectBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(158)))), ((int)(((byte)(236)))));
            this.dgvTemplate_Url.ColumnSelectForeColor = global::System.Drawing.Color.Empty;
            this.dgvTemplate_Url.DefaultCellBackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.BackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F);
            dataGridViewCellStyle12.ForeColor = global::System.Drawing.Color.Black;
            dataGridViewCellStyle12.SelectionBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(188)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle12.SelectionForeColor = global::System.Drawing.Color.White;
            dataGridViewCellStyle12.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTemplate_Url.DefaultCellStyle = dataGridViewCellStyle12;
            this.dgvTemplate_Url.EnableHeadersVisualStyles = false;
            this.dgvTemplate_Url.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F);
            this.dgvTemplate_Url.GridColor = global::System.Drawing.Color.White;
            this.dgvTemplate_Url.HeadFont = new global::System.Drawing.Font(StringTable.Get(1306), 9F);
            this.dgvTemplate_Url.HeadForeColor = global::System.Drawing.Color.White;
            this.dgvTemplate_Url.HeadSelectBackColor = global::System.Drawing.Color.Empty;
            this.dgvTemplate_Url.HeadSelectForeColor = global::System.Drawing.SystemColors.HighlightText;
            this.dgvTemplate_Url.Location = new global::System.Drawing.Point(12, 20);
            this.dgvTemplate_Url.MouseCellBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgvTemplate_Url.Name = StringTable.Get(38678);
            this.dgvTemplate_Url.ReadOnly = true;
            this.dgvTemplate_Url.RowHeadersBorderStyle = global::System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvTemplate_Url.RowHeadersVisible = false;
            this.dgvTemplate_Url.RowHeadersWidthSizeMode = global::System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle13.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.SelectionBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(158)))), ((int)(((byte)(236)))));
            this.dgvTemplate_Url.RowsDefaultCellStyle = dataGridViewCellStyle13;
            this.dgvTemplate_Url.RowTemplate.Height = 23;
            this.dgvTemplate_Url.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTemplate_Url.Size = new global::System.Drawing.Size(505, 187);
            this.dgvTemplate_Url.SkinGridColor = global::System.Drawing.Color.White;
            this.dgvTemplate_Url.TabIndex = 0;
            this.dgvTemplate_Url.TitleBack = null;
            this.dgvTemplate_Url.TitleBackColorBegin = global::System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(132)))), ((int)(((byte)(218)))));
            this.dgvTemplate_Url.TitleBackColorEnd = global::System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(132)))), ((int)(((byte)(218)))));
            this.dgvTemplate_Url.CellClick += new global::System.Windows.Forms.DataGridViewCellEventHandler(this.dgTemplates_CellClick);
            this.dgvTemplate_Url.CellContentClick += new global::System.Windows.Forms.DataGridViewCellEventHandler(this.dgTemplates_CellContentClick);
            this.dgvTemplate_Url.CellMouseMove += new global::System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgTemplates_CellMouseMove);
            this.dgvTemplate_Url.RowPostPaint += new global::System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgv_RowPostPaint);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = StringTable.Get(602);
            this.dataGridViewTextBoxColumn1.Name = StringTable.Get(14448);
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 54;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = StringTable.Get(29756);
            this.dataGridViewTextBoxColumn2.HeaderText = StringTable.Get(38712);
            this.dataGridViewTextBoxColumn2.Name = StringTable.Get(14540);
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = StringTable.Get(35744);
            this.dataGridViewTextBoxColumn3.HeaderText = StringTable.Get(38172);
            this.dataGridViewTextBoxColumn3.Name = StringTable.Get(14622);
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 68;
            // 
            // dgvTemplate_UrlHistory
            // 
            this.dgvTemplate_UrlHistory.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.dgvTemplate_UrlHistory.HeaderText = StringTable.Get(38182);
            this.dgvTemplate_UrlHistory.Name = StringTable.Get(38724);
            this.dgvTemplate_UrlHistory.ReadOnly = true;
            this.dgvTemplate_UrlHistory.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTemplate_UrlHistory.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dgvTemplate_UrlHistory.Visible = false;
            this.dgvTemplate_UrlHistory.Width = 80;
            // 
            // colRefresh2
            // 
            this.colRefresh2.HeaderText = StringTable.Get(38212);
            this.colRefresh2.Name = StringTable.Get(38772);
            this.colRefresh2.ReadOnly = true;
            this.colRefresh2.Width = 66;
            // 
            // UseZbTempCode_Url
            // 
            this.UseZbTempCode_Url.DataPropertyName = StringTable.Get(29786);
            this.UseZbTempCode_Url.HeaderText = StringTable.Get(29786);
            this.UseZbTempCode_Url.Name = StringTable.Get(38798);
            this.UseZbTempCode_Url.ReadOnly = true;
            this.UseZbTempCode_Url.Visible = false;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = StringTable.Get(7430);
            this.dataGridViewTextBoxColumn5.HeaderText = StringTable.Get(7430);
            this.dataGridViewTextBoxColumn5.Name = StringTable.Get(14816);
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Visible = false;
            // 
            // UpdateBDUrl
            // 
            this.UpdateBDUrl.DataPropertyName = StringTable.Get(36010);
            this.UpdateBDUrl.HeaderText = StringTable.Get(36010);
            this.UpdateBDUrl.Name = StringTable.Get(36010);
            this.UpdateBDUrl.ReadOnly = true;
            this.UpdateBDUrl.Visible = false;
            // 
            // FileVersionGuid_Url
            // 
            this.FileVersionGuid_Url.DataPropertyName = StringTable.Get(17566);
            this.FileVersionGuid_Url.HeaderText = StringTable.Get(17566);
            this.FileVersionGuid_Url.Name = StringTable.Get(38836);
            this.FileVersionGuid_Url.ReadOnly = true;
            this.FileVersionGuid_Url.Visible = false;
            // 
            // tabPageCopy
            // 
            this.tabPageCopy.BackColor = global::System.Drawing.Color.White;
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
            this.tabPageCopy.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tabPageCopy.ForeColor = global::System.Drawing.Color.Black;
            this.tabPageCopy.Location = new global::System.Drawing.Point(0, 30);
            this.tabPageCopy.Name = StringTable.Get(38878);
            this.tabPageCopy.Size = new global::System.Drawing.Size(555, 418);
            this.tabPageCopy.TabIndex = 2;
            this.tabPageCopy.TabItemImage = null;
            this.tabPageCopy.Text = StringTable.Get(38904);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.ForeColor = global::System.Drawing.Color.Red;
            this.label31.Location = new global::System.Drawing.Point(528, 73);
            this.label31.Name = StringTable.Get(38924);
            this.label31.Size = new global::System.Drawing.Size(13, 17);
            this.label31.TabIndex = 68;
            this.label31.Text = StringTable.Get(398);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.ForeColor = global::System.Drawing.Color.Red;
            this.label29.Location = new global::System.Drawing.Point(528, 143);
            this.label29.Name = StringTable.Get(38942);
            this.label29.Size = new global::System.Drawing.Size(13, 17);
            this.label29.TabIndex = 66;
            this.label29.Text = StringTable.Get(398);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = global::System.Drawing.Color.Red;
            this.label28.Location = new global::System.Drawing.Point(528, 108);
            this.label28.Name = StringTable.Get(38960);
            this.label28.Size = new global::System.Drawing.Size(13, 17);
            this.label28.TabIndex = 65;
            this.label28.Text = StringTable.Get(398);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.ForeColor = global::System.Drawing.Color.Red;
            this.label27.Location = new global::System.Drawing.Point(279, 108);
            this.label27.Name = StringTable.Get(38978);
            this.label27.Size = new global::System.Drawing.Size(13, 17);
            this.label27.TabIndex = 64;
            this.label27.Text = StringTable.Get(398);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ForeColor = global::System.Drawing.Color.Red;
            this.label26.Location = new global::System.Drawing.Point(279, 72);
            this.label26.Name = StringTable.Get(38996);
            this.label26.Size = new global::System.Drawing.Size(13, 17);
            this.label26.TabIndex = 63;
            this.label26.Text = StringTable.Get(398);
            // 
            // lblTip
            // 
            this.lblTip.ForeColor = global::System.Drawing.Color.DimGray;
            this.lblTip.Location = new global::System.Drawing.Point(19, 214);
            this.lblTip.Name = StringTable.Get(39014);
            this.lblTip.Size = new global::System.Drawing.Size(518, 35);
            this.lblTip.TabIndex = 61;
            this.lblTip.Text = StringTable.Get(39030);
            // 
            // txtCopyPrjPath
            // 
            this.txtCopyPrjPath.BackColor = global::System.Drawing.Color.White;
            this.txtCopyPrjPath.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtCopyPrjPath.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCopyPrjPath.Location = new global::System.Drawing.Point(78, 33);
            this.txtCopyPrjPath.Name = StringTable.Get(39130);
            this.txtCopyPrjPath.ReadOnly = true;
            this.txtCopyPrjPath.Size = new global::System.Drawing.Size(366, 23);
            this.txtCopyPrjPath.TabIndex = 0;
            // 
            // btnCopySelect
            // 
            this.btnCopySelect.BackColor = global::System.Drawing.Color.Transparent;
            this.btnCopySelect.BaseColor = global::System.Drawing.Color.Transparent;
            this.btnCopySelect.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.btnCopySelect.ControlState = global::CCWin.SkinClass.ControlState.Normal;
            this.btnCopySelect.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnCopySelect.DownBack = null;
            this.btnCopySelect.DownBaseColor = global::System.Drawing.Color.Transparent;
            this.btnCopySelect.FadeGlow = false;
            this.btnCopySelect.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCopySelect.ForeColor = global::System.Drawing.SystemColors.MenuHighlight;
            this.btnCopySelect.IsDrawGlass = false;
            this.btnCopySelect.Location = new global::System.Drawing.Point(451, 33);
            this.btnCopySelect.MouseBack = null;
            this.btnCopySelect.MouseBaseColor = global::System.Drawing.Color.Transparent;
            this.btnCopySelect.Name = StringTable.Get(39162);
            this.btnCopySelect.NormlBack = null;
            this.btnCopySelect.Radius = 4;
            this.btnCopySelect.Size = new global::System.Drawing.Size(75, 23);
            this.btnCopySelect.TabIndex = 1;
            this.btnCopySelect.Text = StringTable.Get(39192);
            this.btnCopySelect.UseVisualStyleBackColor = false;
            this.btnCopySelect.Click += new global::System.EventHandler(this.btnCopySelect_Click);
            // 
            // lbCopyPrjPath
            // 
            this.lbCopyPrjPath.AutoSize = true;
            this.lbCopyPrjPath.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCopyPrjPath.ForeColor = global::System.Drawing.Color.Black;
            this.lbCopyPrjPath.Location = new global::System.Drawing.Point(19, 34);
            this.lbCopyPrjPath.Name = StringTable.Get(39200);
            this.lbCopyPrjPath.Size = new global::System.Drawing.Size(56, 17);
            this.lbCopyPrjPath.TabIndex = 58;
            this.lbCopyPrjPath.Text = StringTable.Get(39230);
            // 
            // txtCopyZBDL
            // 
            this.txtCopyZBDL.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtCopyZBDL.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCopyZBDL.Font = new global::System.Drawing.Font(StringTable.Get(576), 9F);
            this.txtCopyZBDL.ImeMode = global::System.Windows.Forms.ImeMode.On;
            this.txtCopyZBDL.Location = new global::System.Drawing.Point(78, 173);
            this.txtCopyZBDL.MaxLength = 255;
            this.txtCopyZBDL.Name = StringTable.Get(39242);
            this.txtCopyZBDL.Size = new global::System.Drawing.Size(448, 21);
            this.txtCopyZBDL.TabIndex = 7;
            // 
            // lbCopyZBDL
            // 
            this.lbCopyZBDL.AutoSize = true;
            this.lbCopyZBDL.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCopyZBDL.ForeColor = global::System.Drawing.Color.Black;
            this.lbCopyZBDL.Location = new global::System.Drawing.Point(19, 175);
            this.lbCopyZBDL.Name = StringTable.Get(39268);
            this.lbCopyZBDL.Size = new global::System.Drawing.Size(56, 17);
            this.lbCopyZBDL.TabIndex = 57;
            this.lbCopyZBDL.Text = StringTable.Get(16348);
            // 
            // txtCopyJSDW
            // 
            this.txtCopyJSDW.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtCopyJSDW.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCopyJSDW.Font = new global::System.Drawing.Font(StringTable.Get(576), 9F);
            this.txtCopyJSDW.ForeColor = global::System.Drawing.SystemColors.WindowText;
            this.txtCopyJSDW.ImeMode = global::System.Windows.Forms.ImeMode.On;
            this.txtCopyJSDW.Location = new global::System.Drawing.Point(78, 138);
            this.txtCopyJSDW.MaxLength = 255;
            this.txtCopyJSDW.Name = StringTable.Get(39292);
            this.txtCopyJSDW.Size = new global::System.Drawing.Size(448, 21);
            this.txtCopyJSDW.TabIndex = 6;
            // 
            // lbCopyJSDW
            // 
            this.lbCopyJSDW.AutoSize = true;
            this.lbCopyJSDW.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCopyJSDW.ForeColor = global::System.Drawing.Color.Black;
            this.lbCopyJSDW.Location = new global::System.Drawing.Point(19, 139);
            this.lbCopyJSDW.Name = StringTable.Get(39318);
            this.lbCopyJSDW.Size = new global::System.Drawing.Size(56, 17);
            this.lbCopyJSDW.TabIndex = 56;
            this.lbCopyJSDW.Text = StringTable.Get(14804);
            // 
            // txtCopyPrjNo
            // 
            this.txtCopyPrjNo.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtCopyPrjNo.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCopyPrjNo.Font = new global::System.Drawing.Font(StringTable.Get(576), 9F);
            this.txtCopyPrjNo.ImeMode = global::System.Windows.Forms.ImeMode.On;
            this.txtCopyPrjNo.Location = new global::System.Drawing.Point(353, 68);
            this.txtCopyPrjNo.MaxLength = 255;
            this.txtCopyPrjNo.Name = StringTable.Get(39342);
            this.txtCopyPrjNo.Size = new global::System.Drawing.Size(173, 21);
            this.txtCopyPrjNo.TabIndex = 3;
            // 
            // txtCopyPrjName
            // 
            this.txtCopyPrjName.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtCopyPrjName.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCopyPrjName.Font = new global::System.Drawing.Font(StringTable.Get(576), 9F);
            this.txtCopyPrjName.ImeMode = global::System.Windows.Forms.ImeMode.On;
            this.txtCopyPrjName.Location = new global::System.Drawing.Point(78, 68);
            this.txtCopyPrjName.MaxLength = 255;
            this.txtCopyPrjName.Name = StringTable.Get(39370);
            this.txtCopyPrjName.Size = new global::System.Drawing.Size(200, 21);
            this.txtCopyPrjName.TabIndex = 2;
            // 
            // lbCopyPrjNo
            // 
            this.lbCopyPrjNo.AutoSize = true;
            this.lbCopyPrjNo.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCopyPrjNo.ForeColor = global::System.Drawing.Color.Black;
            this.lbCopyPrjNo.Location = new global::System.Drawing.Point(293, 70);
            this.lbCopyPrjNo.Name = StringTable.Get(39402);
            this.lbCopyPrjNo.Size = new global::System.Drawing.Size(56, 17);
            this.lbCopyPrjNo.TabIndex = 54;
            this.lbCopyPrjNo.Text = StringTable.Get(8444);
            // 
            // lbCopyPrjName
            // 
            this.lbCopyPrjName.AutoSize = true;
            this.lbCopyPrjName.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCopyPrjName.ForeColor = global::System.Drawing.Color.Black;
            this.lbCopyPrjName.Location = new global::System.Drawing.Point(19, 70);
            this.lbCopyPrjName.Name = StringTable.Get(39428);
            this.lbCopyPrjName.Size = new global::System.Drawing.Size(56, 17);
            this.lbCopyPrjName.TabIndex = 48;
            this.lbCopyPrjName.Text = StringTable.Get(8456);
            // 
            // txtCopyBDNo
            // 
            this.txtCopyBDNo.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtCopyBDNo.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCopyBDNo.Font = new global::System.Drawing.Font(StringTable.Get(576), 9F);
            this.txtCopyBDNo.ImeMode = global::System.Windows.Forms.ImeMode.On;
            this.txtCopyBDNo.Location = new global::System.Drawing.Point(353, 103);
            this.txtCopyBDNo.MaxLength = 255;
            this.txtCopyBDNo.Name = StringTable.Get(39458);
            this.txtCopyBDNo.Size = new global::System.Drawing.Size(173, 21);
            this.txtCopyBDNo.TabIndex = 5;
            // 
            // txtCopyBDName
            // 
            this.txtCopyBDName.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtCopyBDName.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCopyBDName.Font = new global::System.Drawing.Font(StringTable.Get(576), 9F);
            this.txtCopyBDName.ImeMode = global::System.Windows.Forms.ImeMode.On;
            this.txtCopyBDName.Location = new global::System.Drawing.Point(78, 103);
            this.txtCopyBDName.MaxLength = 255;
            this.txtCopyBDName.Name = StringTable.Get(39484);
            this.txtCopyBDName.Size = new global::System.Drawing.Size(200, 21);
            this.txtCopyBDName.TabIndex = 4;
            // 
            // lbCopyBDNo
            // 
            this.lbCopyBDNo.AutoSize = true;
            this.lbCopyBDNo.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCopyBDNo.ForeColor = global::System.Drawing.Color.Black;
            this.lbCopyBDNo.Location = new global::System.Drawing.Point(292, 105);
            this.lbCopyBDNo.Name = StringTable.Get(39514);
            this.lbCopyBDNo.Size = new global::System.Drawing.Size(56, 17);
            this.lbCopyBDNo.TabIndex = 50;
            this.lbCopyBDNo.Text = StringTable.Get(14528);
            // 
            // lbCopyBDName
            // 
            this.lbCopyBDName.AutoSize = true;
            this.lbCopyBDName.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCopyBDName.ForeColor = global::System.Drawing.Color.Black;
            this.lbCopyBDName.Location = new global::System.Drawing.Point(19, 105);
            this.lbCopyBDName.Name = StringTable.Get(39538);
            this.lbCopyBDName.Size = new global::System.Drawing.Size(56, 17);
            this.lbCopyBDName.TabIndex = 47;
            this.lbCopyBDName.Text = StringTable.Get(14706);
            // 
            // tabPageHistory
            // 
            this.tabPageHistory.BackColor = global::System.Drawing.Color.White;
            this.tabPageHistory.Controls.Add(this.dgvHistory);
            this.tabPageHistory.Controls.Add(this.groupBox3);
            this.tabPageHistory.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tabPageHistory.ForeColor = global::System.Drawing.Color.Black;
            this.tabPageHistory.Location = new global::System.Drawing.Point(0, 30);
            this.tabPageHistory.Name = StringTable.Get(39566);
            this.tabPageHistory.Size = new global::System.Drawing.Size(555, 418);
            this.tabPageHistory.TabIndex = 3;
            this.tabPageHistory.TabItemImage = null;
            this.tabPageHistory.Text = StringTable.Get(39598);
            // 
            // dgvHistory
            // 
            this.dgvHistory.AllowUserToAddRows = false;
            this.dgvHistory.AllowUserToDeleteRows = false;
            this.dgvHistory.AllowUserToResizeColumns = false;
            this.dgvHistory.AllowUserToResizeRows = false;
            this.dgvHistory.AlternatingCellBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.dgvHistory.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvHistory.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.dgvHistory.BackgroundColor = global::System.Drawing.Color.White;
            this.dgvHistory.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvHistory.ColumnFont = null;
            this.dgvHistory.ColumnHeadersBorderStyle = global::System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle14.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(246)))), ((int)(((byte)(239)))));
            dataGridViewCellStyle14.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F);
            dataGridViewCellStyle14.ForeColor = global::System.Drawing.Color.White;
            dataGridViewCellStyle14.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dgvHistory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
            this.dgvHistory.ColumnHeadersHeight = 26;
            this.dgvHistory.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvHistory.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[] {
            this.dgvHistoryXuHao,
            this.dgvHistoryName});
            this.dgvHistory.ColumnSelectBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(158)))), ((int)(((byte)(236)))));
            this.dgvHistory.ColumnSelectForeColor = global::System.Drawing.SystemColors.HighlightText;
            this.dgvHistory.DefaultCellBackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle15.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle15.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F);
            dataGridViewCellStyle15.ForeColor = global::System.Drawing.Color.Black;
            dataGridViewCellStyle15.SelectionBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(188)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle15.SelectionForeColor = global::System.Drawing.Color.White;
            dataGridViewCellStyle15.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.dgvHistory.DefaultCellStyle = dataGridViewCellStyle15;
            this.dgvHistory.EnableHeadersVisualStyles = false;
            this.dgvHistory.Font = new global::System.Drawing.Font(StringTable.Get(1306), 9F);
            this.dgvHistory.GridColor = global::System.Drawing.Color.White;
            this.dgvHistory.HeadFont = new global::System.Drawing.Font(StringTable.Get(1306), 9F);
            this.dgvHistory.HeadForeColor = global::System.Drawing.Color.White;
            this.dgvHistory.HeadSelectForeColor = global::System.Drawing.SystemColors.HighlightText;
            this.dgvHistory.Location = new global::System.Drawing.Point(13, 7);
            this.dgvHistory.MouseCellBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgvHistory.Name = StringTable.Get(39618);
            this.dgvHistory.ReadOnly = true;
            this.dgvHistory.RowHeadersBorderStyle = global::System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvHistory.RowHeadersVisible = false;
            this.dgvHistory.RowHeadersWidthSizeMode = global::System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle16.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle16.SelectionBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(158)))), ((int)(((byte)(236)))));
            dataGridViewCellStyle16.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            this.dgvHistory.RowsDefaultCellStyle = dataGridViewCellStyle16;
            this.dgvHistory.RowTemplate.Height = 23;
            this.dgvHistory.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvHistory.Size = new global::System.Drawing.Size(530, 398);
            this.dgvHistory.SkinGridColor = global::System.Drawing.Color.White;
            this.dgvHistory.TabIndex = 42;
            this.dgvHistory.TitleBack = null;
            this.dgvHistory.TitleBackColorBegin = global::System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(132)))), ((int)(((byte)(218)))));
            this.dgvHistory.TitleBackColorEnd = global::System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(132)))), ((int)(((byte)(218)))));
            this.dgvHistory.CellDoubleClick += new global::System.Windows.Forms.DataGridViewCellEventHandler(this.dgvHistory_CellDoubleClick);
            this.dgvHistory.RowPostPaint += new global::System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgv_RowPostPaint);
            // 
            // dgvHistoryXuHao
            // 
            this.dgvHistoryXuHao.DataPropertyName = StringTable.Get(39642);
            dataGridViewCellStyle17.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvHistoryXuHao.DefaultCellStyle = dataGridViewCellStyle17;
            this.dgvHistoryXuHao.HeaderText = StringTable.Get(602);
            this.dgvHistoryXuHao.Name = StringTable.Get(39656);
            this.dgvHistoryXuHao.ReadOnly = true;
            this.dgvHistoryXuHao.Width = 40;
            // 
            // dgvHistoryName
            // 
            this.dgvHistoryName.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvHistoryName.DataPropertyName = StringTable.Get(34706);
            dataGridViewCellStyle18.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dgvHistoryName.DefaultCellStyle = dataGridViewCellStyle18;
            this.dgvHistoryName.HeaderText = StringTable.Get(6772);
            this.dgvHistoryName.Name = StringTable.Get(37522);
            this.dgvHistoryName.ReadOnly = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new global::System.Drawing.Point(7, 332);
            this.groupBox3.Name = StringTable.Get(12196);
            this.groupBox3.Size = new global::System.Drawing.Size(482, 8);
            this.groupBox3.TabIndex = 41;
            this.groupBox3.TabStop = false;
            // 
            // frmNewZB
            // 
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = global::System.Drawing.Color.White;
            this.ClientSize = new global::System.Drawing.Size(562, 534);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.Get(39690);
            this.Shadow = true;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringTable.Get(39710);
            this.TitleText = StringTable.Get(39710);
            this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.frmNewZB_FormClosing);
            this.Shown += new global::System.EventHandler(this.frmNewZB_Shown);
            this.pnlMain.ResumeLayout(false);
            this.tabControlNew.ResumeLayout(false);
            this.tabPageNew.ResumeLayout(false);
            this.tabPageNew.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.dgTemplates)).EndInit();
            this.tabPageGet.ResumeLayout(false);
            this.tabPageGet.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvTemplate_Url)).EndInit();
            this.tabPageCopy.ResumeLayout(false);
            this.tabPageCopy.PerformLayout();
            this.tabPageHistory.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvHistory)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
