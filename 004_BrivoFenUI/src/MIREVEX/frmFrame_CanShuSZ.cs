/*
 * Extends the base scoring-settings form with extra tabs, toolbar buttons and grids, and overrides
 * its hooks for building tabs from a PBBF mark, binding PFD rows, saving parameters and weights,
 * and importing or exporting them. Choosing another PBBF in cboBoxPBBF leads to SavePBBF, which
 * calls PBBF.InsertPFDFromTemplate, writes the PingBiao_Parameter row and then reruns
 * frmFrame_CanShuSZ_Load to rebuild the form. Selecting an outer tab routes to BindFBTK, ShowCBPS,
 * the inner tab handler or ShowPFYZ, and every selection ends in SaveEpForm. State shared between
 * methods lives in database rows keyed by ClientGuid and in GlobalCache.Instance.CurTemplate. Most
 * edits to PFD, FBTK or weight data finish by calling BSTool.DeleteZhengWenAndFinalFile.
 */
using AlvorioWinLib.Common;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;
using BrivoFen.Resource;
using BrivoFen.UI.MIREVEX.zdcn.com.crc.galvaza;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace BrivoFen.UI.MIREVEX
{
	/// <summary>
	/// The base frmFrame_CanShuSZ of the same name owns the shared controls used throughout, such
	/// as TabCtlCanShuSZ, TabCtlXxPSArgs, paraSet, dgvChuBuPFD, flowLayoutPanel1 and the four
	/// weight text boxes. This class adds controls and overrides the base virtual members.
	/// </summary>
	[ZBUI(true)]
	public class frmFrame_CanShuSZ : BrivoFen.UI.frmFrame_CanShuSZ
	{
		protected System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		protected System.Windows.Forms.ToolStripButton toolBtnReset;
		/// <summary>
		/// Viewer for the PDF built in the tabPageZHPS branch of
		/// TabCtlXxPSArgs_SelectedIndexChanged. It is only given a parent there, when it is added
		/// to TabPageXXPS.
		/// </summary>
		private BrivoFen.Bizlogic.Component.FileShowCtl basePdf1;
		private Alvorio.CtlSkin.EpButton btnEdit;
		/// <summary>
		/// Label whose text is replaced through the SetLabel callback handed to frmEditInstructions
		/// in btnEdit_Click.
		/// </summary>
		private System.Windows.Forms.Label PBBFNote;
		private System.Windows.Forms.TabPage tabPageZHPS;
		/// <summary>
		/// Toolbar button that downloads PBBF data through the web service. frmFrame_CanShuSZ_Load
		/// hides it whenever CheckFB returns false.
		/// </summary>
		protected System.Windows.Forms.ToolStripButton toolBtnZDPBBF;
		protected System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		/// <summary>
		/// Grid listing the rows of BiaoDuanInfoEx whose ExternVal is 'pfyz'. It is filled by
		/// ShowPFYZ, and its edit and delete image cells are handled in dgvPXYZ_CellClick.
		/// </summary>
		protected Alvorio.CtlSkin.EpDataGridView dgvPXYZ;
		/// <summary>
		/// Outer tab holding dgvPXYZ. InitTabsFromPBBF shows it only when
		/// QUAROVOExpandMenthod.IsNeedPfyz is true for the mark.
		/// </summary>
		protected CCWin.SkinControl.SkinTabPage tabPageZHPFCLYZ;

		public frmFrame_CanShuSZ()
		{
			// Runs after the base constructor, because it re-parents and reorders controls that
			// the base form has already created.
			InitializeComponentSZ();
		}

		/// <summary>
		/// Builds the controls this subclass adds and splices them into the base form's existing
		/// tab controls, group box and tsPbbf toolstrip. Everything runs inside one try block.
		/// </summary>
		protected void InitializeComponentSZ()
		{
			try
			{
				this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
				this.toolBtnReset = new System.Windows.Forms.ToolStripButton();
				this.basePdf1 = new BrivoFen.Bizlogic.Component.FileShowCtl();
				// Layout of every container that is about to change is suspended first, so that
				// re-parenting and reordering cause a single layout pass at the ResumeLayout calls
				// below.
				TabCtlCanShuSZ.SuspendLayout();
				this.TabPagePBBF.SuspendLayout();
				this.tabPageBuChong.SuspendLayout();
				this.groupBoxPBBF.SuspendLayout();
				this.TabPageXXPS.SuspendLayout();
				this.TabCtlXxPSArgs.SuspendLayout();
				this.tabPageZHPS = new System.Windows.Forms.TabPage();
				this.btnEdit = new Alvorio.CtlSkin.EpButton();
				this.PBBFNote = new System.Windows.Forms.Label();
				this.toolBtnZDPBBF = new ToolStripButton();
				toolStripSeparator5 = new ToolStripSeparator();
				this.SuspendLayout();
				// Each SetChildIndex(x, 0) moves x to the front of the collection, so the page
				// moved last ends up first: the final order is TabPagePBBF, TabPageCBPS,
				// TabPageXXPS, tabPageBuChong.
				this.TabCtlCanShuSZ.Controls.SetChildIndex(this.tabPageBuChong, 0);
				this.TabCtlCanShuSZ.Controls.SetChildIndex(this.TabPageXXPS, 0);
				this.TabCtlCanShuSZ.Controls.SetChildIndex(this.TabPageCBPS, 0);
				this.TabCtlCanShuSZ.Controls.SetChildIndex(this.TabPagePBBF, 0);
				this.TabPagePBBF.Text = "评标办法设置";
				this.groupBoxPBBF.Controls.Add(this.PBBFNote);
				this.groupBoxPBBF.Controls.Add(this.btnEdit);
				this.groupBoxPBBF.Controls.SetChildIndex(this.label1, 0);
				this.groupBoxPBBF.Controls.SetChildIndex(this.cboBoxPBBF, 0);
				this.groupBoxPBBF.Controls.SetChildIndex(this.label2, 0);
				this.groupBoxPBBF.Controls.SetChildIndex(this.lblPBBFNote, 0);
				this.groupBoxPBBF.Controls.SetChildIndex(this.lblCurrentPBBF, 0);
				this.groupBoxPBBF.Controls.SetChildIndex(this.btnEdit, 0);
				this.groupBoxPBBF.Controls.SetChildIndex(this.PBBFNote, 0);
				// Uses the same move-to-front pattern on the inner tab control, giving the order
				// tabPageEco, tabPageTech, tabPageZongHe, tabPageOther, tabPageZHPS.
				this.TabCtlXxPSArgs.Controls.Add(this.tabPageZHPS);
				this.TabCtlXxPSArgs.Controls.SetChildIndex(this.tabPageZHPS, 0);
				this.TabCtlXxPSArgs.Controls.SetChildIndex(this.tabPageOther, 0);
				this.TabCtlXxPSArgs.Controls.SetChildIndex(this.tabPageZongHe, 0);
				this.TabCtlXxPSArgs.Controls.SetChildIndex(this.tabPageTech, 0);
				this.TabCtlXxPSArgs.Controls.SetChildIndex(this.tabPageEco, 0);
				// basePdf1 is only configured here and has no parent yet; it is attached to
				// TabPageXXPS when the tabPageZHPS branch shows the generated PDF.
				this.basePdf1.Dock = System.Windows.Forms.DockStyle.Fill;
				this.basePdf1.Location = new System.Drawing.Point(0, 0);
				this.basePdf1.Name = "basePdf1";
				this.basePdf1.Size = new System.Drawing.Size(893, 384);
				this.basePdf1.TabIndex = 0;
				// 
				// tabPageZHPS
				// 
				this.tabPageZHPS.Location = new System.Drawing.Point(4, 26);
				this.tabPageZHPS.Name = "tabPageZHPS";
				this.tabPageZHPS.Size = new System.Drawing.Size(879, 0);
				this.tabPageZHPS.TabIndex = 4;
				this.tabPageZHPS.Text = "综合评审";
				this.tabPageZHPS.UseVisualStyleBackColor = true;
				// 
				// btnEdit
				// 
				this.btnEdit.Location = new System.Drawing.Point(14, 84);
				this.btnEdit.Name = "btnEdit";
				this.btnEdit.Size = new System.Drawing.Size(75, 23);
				this.btnEdit.TabIndex = 11;
				this.btnEdit.Text = "编辑";
				this.btnEdit.UseVisualStyleBackColor = true;
				// The button starts hidden, and frmFrame_CanShuSZ_Load hides it again, so
				// btnEdit_Click only runs if other code makes the button visible.
				this.btnEdit.Visible = false;
				this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
				// 
				// PBBFNote
				// 
				this.PBBFNote.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
				this.PBBFNote.Location = new System.Drawing.Point(93, 63);
				this.PBBFNote.Name = "PBBFNote";
				this.PBBFNote.Size = new System.Drawing.Size(788, 44);
				this.PBBFNote.TabIndex = 6;
				this.PBBFNote.Text = "";
				// 
				// toolStripSeparator4
				// 
				this.toolStripSeparator4.Name = "toolStripSeparator4";
				this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
				// 
				// toolBtnReset
				// 
				this.toolBtnReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
				this.toolBtnReset.ImageTransparentColor = System.Drawing.Color.Magenta;
				this.toolBtnReset.Name = "toolBtnReset";
				this.toolBtnReset.Size = new System.Drawing.Size(120, 22);
				this.toolBtnReset.Text = "恢复评标办法默认值";
				this.toolBtnReset.Click += new System.EventHandler(this.toolBtnReset_Click);
				// 
				// toolStripSeparator5
				// 
				this.toolStripSeparator5.Name = "toolStripSeparator5";
				this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
				// 
				// toolBtnZDPBBF
				// 
				this.toolBtnZDPBBF.Name = "toolBtnZDPBBF";
				this.toolBtnZDPBBF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
				this.toolBtnZDPBBF.ImageTransparentColor = System.Drawing.Color.Magenta;
				this.toolBtnZDPBBF.Name = "toolBtnZDPBBF";
				this.toolBtnZDPBBF.Size = new System.Drawing.Size(120, 22);
				this.toolBtnZDPBBF.Text = "获取示例集团评标办法";
				this.toolBtnZDPBBF.ForeColor = System.Drawing.Color.Red;
				this.toolBtnZDPBBF.Click += new System.EventHandler(this.toolBtnZDPBBF_Click);

				// Rebuilds the tsPbbf item list with the two new separators and buttons appended
				// after the base save, export and import buttons.
				tsPbbf.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
					this.tsbtnSave,
					this.toolStripSeparator1,
					this.tsbtnExport,
					this.toolStripSeparator2,
					this.tsbtnImport,
					this.toolStripSeparator4,
					this.toolBtnReset,
					this.toolStripSeparator5,
					this.toolBtnZDPBBF});
				// 
				// frmFrame_CanShuSZ
				// 
				this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
				this.ClientSize = new System.Drawing.Size(901, 414);
				this.Name = "frmFrame_CanShuSZ";
				this.TabCtlCanShuSZ.ResumeLayout(false);
				this.TabPagePBBF.ResumeLayout(false);
				this.TabPagePBBF.PerformLayout();
				this.tabPageBuChong.ResumeLayout(false);
				this.groupBoxPBBF.ResumeLayout(false);
				this.groupBoxPBBF.PerformLayout();
				this.TabPageXXPS.ResumeLayout(false);
				this.TabPageXXPS.PerformLayout();
				this.TabCtlXxPSArgs.ResumeLayout(false);
				this.ResumeLayout(false);

				// The edit16 and delete16 images for the grid columns below are read from the
				// resources attached to the MenuBar type.
				var manager = new ResourceManager(typeof(MenuBar));
				System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
				System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
				System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
				DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
				System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
				Alvorio.Controls.EpDataGridViewXHColumn epDataGridViewXHColumn2 = new Alvorio.Controls.EpDataGridViewXHColumn();
				System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
				System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
				System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
				var toolStrip1 = new ToolStrip();
				var btnaddPFD = new ToolStripButton();
				this.tabPageZHPFCLYZ = new CCWin.SkinControl.SkinTabPage();
				this.dgvPXYZ = new Alvorio.CtlSkin.EpDataGridView();
				toolStrip1 = new ToolStrip();
				btnaddPFD = new ToolStripButton();
				dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
				epDataGridViewXHColumn2 = new Alvorio.Controls.EpDataGridViewXHColumn();
				dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
				dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
				dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
				this.tabPageZHPFCLYZ.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.dgvPXYZ)).BeginInit();
				toolStrip1.SuspendLayout();
				// The page is added to TabCtlCanShuSZ here, but InitTabsFromPBBF clears that tab
				// control and re-adds the page only for marks that need it.
				this.TabCtlCanShuSZ.Controls.Add(this.tabPageZHPFCLYZ);
				this.tabPageZHPFCLYZ.BackColor = Color.White;
				this.tabPageZHPFCLYZ.Controls.Add(this.dgvPXYZ);
				this.tabPageZHPFCLYZ.Controls.Add(toolStrip1);
				this.tabPageZHPFCLYZ.Dock = System.Windows.Forms.DockStyle.Fill;
				this.tabPageZHPFCLYZ.Location = new System.Drawing.Point(0, 36);
				this.tabPageZHPFCLYZ.Name = "tabPageZHPFCLYZ";
				this.tabPageZHPFCLYZ.Size = new System.Drawing.Size(893, 374);
				this.tabPageZHPFCLYZ.TabIndex = 4;
				this.tabPageZHPFCLYZ.TabItemImage = null;
				this.tabPageZHPFCLYZ.Text = "综合评分相同处理原则";
				// 
				// dgvPXYZ
				// 
				this.dgvPXYZ.AllowUserToAddRows = false;
				this.dgvPXYZ.RowHeadersVisible = false;
				this.dgvPXYZ.AllowUserToResizeRows = false;
				dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(246)))), ((int)(((byte)(253)))));
				this.dgvPXYZ.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
				this.dgvPXYZ.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
				this.dgvPXYZ.BackgroundColor = System.Drawing.SystemColors.Window;
				this.dgvPXYZ.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				this.dgvPXYZ.ColumnFont = null;
				this.dgvPXYZ.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
				dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
				dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
				dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F);
				dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
				dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
				dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
				dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
				this.dgvPXYZ.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
				this.dgvPXYZ.ColumnHeadersHeight = 25;
				this.dgvPXYZ.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
				this.dgvPXYZ.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            dataGridViewTextBoxColumn1,
            dataGridViewTextBoxColumn2,
            dataGridViewImageColumn1,
            dataGridViewImageColumn2});
				this.dgvPXYZ.ColumnSelectForeColor = System.Drawing.SystemColors.ControlText;
				this.dgvPXYZ.ContextMenuStrip = this.cmsPFD;
				this.dgvPXYZ.DefaultCellBackColor = System.Drawing.SystemColors.Window;
				dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
				dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
				dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F);
				dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
				dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Window;
				dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
				dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
				this.dgvPXYZ.DefaultCellStyle = dataGridViewCellStyle3;
				this.dgvPXYZ.Dock = System.Windows.Forms.DockStyle.Fill;
				this.dgvPXYZ.EnableHeadersVisualStyles = false;
				this.dgvPXYZ.Font = new System.Drawing.Font("微软雅黑", 9F);
				this.dgvPXYZ.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
				this.dgvPXYZ.HeadFont = new System.Drawing.Font("微软雅黑", 9F);
				this.dgvPXYZ.HeadForeColor = System.Drawing.Color.White;
				this.dgvPXYZ.HeadSelectForeColor = System.Drawing.SystemColors.HighlightText;
				this.dgvPXYZ.Location = new System.Drawing.Point(0, 25);
				this.dgvPXYZ.MouseCellBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
				this.dgvPXYZ.Name = "dgvPXYZ";
				this.dgvPXYZ.ReadOnly = true;
				this.dgvPXYZ.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
				this.dgvPXYZ.RowHeadersWidth = 25;
				this.dgvPXYZ.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
				dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
				dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
				dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Window;
				dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
				this.dgvPXYZ.RowsDefaultCellStyle = dataGridViewCellStyle4;
				this.dgvPXYZ.RowTemplate.Height = 23;
				this.dgvPXYZ.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
				this.dgvPXYZ.Size = new System.Drawing.Size(893, 349);
				this.dgvPXYZ.SkinGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
				this.dgvPXYZ.TabIndex = 3;
				this.dgvPXYZ.TitleBack = null;
				this.dgvPXYZ.TitleBackColorBegin = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(138)))), ((int)(((byte)(153)))));
				this.dgvPXYZ.TitleBackColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(138)))), ((int)(((byte)(153)))));
				// CellClick dispatches on column Name, so the names "editepfyz" and "deletepfyz"
				// given below must match the strings tested in dgvPXYZ_CellClick.
				this.dgvPXYZ.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPXYZ_CellClick);
				// 
				// toolStrip1
				// 
				toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				btnaddPFD});
				toolStrip1.Location = new System.Drawing.Point(0, 0);
				toolStrip1.Name = "toolStrip1";
				toolStrip1.Size = new System.Drawing.Size(893, 25);
				toolStrip1.TabIndex = 0;
				toolStrip1.Text = "新增排序原则";
				// 
				// btnaddPFD
				// 
				btnaddPFD.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
				btnaddPFD.ForeColor = System.Drawing.Color.Black;
				btnaddPFD.ImageTransparentColor = System.Drawing.Color.Magenta;
				btnaddPFD.Name = "addPFYZbtn";
				btnaddPFD.Size = new System.Drawing.Size(84, 22);
				btnaddPFD.Text = "新增排序原则";
				btnaddPFD.Click += new System.EventHandler(this.addPFYZbtn_Click);
				// 
				// dataGridViewTextBoxColumn1
				// 
				dataGridViewTextBoxColumn1.DataPropertyName = "KeyName";
				dataGridViewTextBoxColumn1.HeaderText = "pfGuid";
				dataGridViewTextBoxColumn1.Name = "pfGuid";
				dataGridViewTextBoxColumn1.ReadOnly = true;
				dataGridViewTextBoxColumn1.Visible = false;
				// 
				// dataGridViewTextBoxColumn2
				// 
				dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
				// Shows KeyValue, the stored text of each rule, and fills the remaining grid
				// width.
				dataGridViewTextBoxColumn2.DataPropertyName = "KeyValue";
				dataGridViewTextBoxColumn2.HeaderText = "排序原则";
				dataGridViewTextBoxColumn2.Name = "PXYZName";
				dataGridViewTextBoxColumn2.ReadOnly = true;
				dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
				// 
				// dataGridViewImageColumn1
				// 
				dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
				dataGridViewImageColumn1.Image = ((System.Drawing.Image)(manager.GetObject("edit16")));
				dataGridViewImageColumn1.HeaderText = "修改";
				dataGridViewImageColumn1.Name = "editepfyz";
				dataGridViewImageColumn1.ReadOnly = true;
				dataGridViewImageColumn1.Width = 37;
				// 
				// dataGridViewImageColumn2
				// 
				dataGridViewImageColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
				dataGridViewImageColumn2.Image = ((System.Drawing.Image)(manager.GetObject("delete16")));
				dataGridViewImageColumn2.HeaderText = "删除";
				dataGridViewImageColumn2.Name = "deletepfyz";
				dataGridViewImageColumn2.ReadOnly = true;
				dataGridViewImageColumn2.Width = 37;
				this.tabPageZHPFCLYZ.ResumeLayout(false);
				this.tabPageZHPFCLYZ.PerformLayout();
				((System.ComponentModel.ISupportInitialize)(this.dgvPXYZ)).EndInit();
				toolStrip1.ResumeLayout(false);
				toolStrip1.PerformLayout();
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Runs on form load and is called again by SavePBBF and toolBtnZDPBBF_Click to rebuild the
		/// form after its data changes. It calls the base load first, then adjusts controls the
		/// base load has set up.
		/// </summary>
		public override void frmFrame_CanShuSZ_Load(object sender, EventArgs e)
		{
			base.frmFrame_CanShuSZ_Load(sender, e);
			var extension = new QUAROVOExpandMenthod();
			// When CheckFB returns false, the web-service download button is hidden and cannot be
			// used.
			if (!extension.CheckFB())
			{
				this.toolBtnZDPBBF.Visible = false;
			}

			this.groupBoxPBBF.Controls.Remove(panel5);
			// tabPageZHPS is always removed from the inner tab control on load, so its
			// generated-PDF branch is not reachable until something adds the page back.
			this.TabCtlXxPSArgs.TabPages.Remove(tabPageZHPS);

            //新增废标条款name替换
            this.新增废标条款ToolStripMenuItem.Text = "新增否决投标条款";
            // Renames the base menu item and group caption. cmsFBTK_ItemClicked switches on
            // ClickedItem.Text, so the new caption "新增否决投标条款" must stay one of its case labels.
            this.groupBoxFBTK.Text = "否决投标条款(右键新增否决投标条款,双击单元格可编辑)";

            // Only for template code "FWLZB-JL": the first PingBiao_PFD row of this client named
            // '项目经理资格（如有）' is renamed in the database on every load. Once renamed, the lookup
            // finds no row and nothing else happens.
            if (GlobalCache.Instance.CurTemplate.TemplateCode == "FWLZB-JL")
            {
                DB_PingBiao_PFD db_pingBiao = new DB_PingBiao_PFD();
                DataTable dt = db_pingBiao.GetList("ClientGuid = '" + ClientGuid + "' and PFDName= '项目经理资格（如有）'").Tables[0];
                if (dt.Rows.Count > 0)
                {
                    string sql = "UPDATE PingBiao_PFD SET PFDName ='监理工程师资格（如有）' WHERE PFDGuid = '" + dt.Rows[0]["PFDGuid"].ToString() + "'";
                    DBHelper helper = new DBHelper();
                    helper.ExecuteSql(sql);
                }
            }

            // Rebuilds the weight panel in a fixed order, panel2, panel3, panel1, and then appends
            // a new save button. Controls.Clear runs first, so repeated loads do not stack
            // duplicates of these panels.
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 113);

            this.flowLayoutPanel1.Controls.Clear();
            this.flowLayoutPanel1.Controls.Add(this.panel2);
            this.flowLayoutPanel1.Controls.Add(this.panel3);
            this.flowLayoutPanel1.Controls.Add(this.panel1);

            // A new button is created on each load. Its click calls base.btnSave_Click, which
            // dispatches to the overridden tsbtnSave_Click.
            Alvorio.CtlSkin.EpButton Ept_SaveQZ = new Alvorio.CtlSkin.EpButton();
            Ept_SaveQZ.Location = new System.Drawing.Point(800, 114);
            Ept_SaveQZ.Name = "Ept_SaveQZ";
            Ept_SaveQZ.Size = new System.Drawing.Size(75, 23);
            Ept_SaveQZ.TabIndex = 14;
            Ept_SaveQZ.Text = "保存权重";
            Ept_SaveQZ.UseVisualStyleBackColor = true;
            Ept_SaveQZ.Click += new System.EventHandler(Ept_SaveQZ_Click);
            Ept_SaveQZ.Visible = true;
            Ept_SaveQZ.BringToFront();
            this.flowLayoutPanel1.Controls.Add(Ept_SaveQZ);

            // For the two marks listed in the condition, tabPageZHPS is removed once more; with
            // zero parameter rows nothing is checked.
            DataView pingbiao_parameter = new DBHelper().Query("select * from PingBiao_Parameter where ClientGuid='" + ClientGuid + "'").Tables[0].DefaultView;
            if (pingbiao_parameter.Count > 0)
            {
                if (pingbiao_parameter[0]["PingBiaoBF"].ToString() == "ZDTBJF_SZ" || pingbiao_parameter[0]["PingBiaoBF"].ToString() == "SZZGYSYXSLZ[ZS]")
                {
                    TabCtlXxPSArgs.Controls.Remove(this.tabPageZHPS);
                }
            }

            this.btnEdit.Visible = false;
            this.label2.Visible = false;

            Ept_SaveQZ.SetDefaultStyle();
            // dgvChuBuPFD cells are set to left alignment after the base load has run, replacing
            // the alignment the base load leaves behind.
            this.dgvChuBuPFD.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dgvChuBuPFD.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// Routes through the base save handler so the weight button follows the same path as the
        /// toolbar save.
        /// </summary>
        private void Ept_SaveQZ_Click(object sender, EventArgs e)
        {
            base.btnSave_Click(sender, e);
        }

        /// <summary>
        /// Shows the weight panel only when the template's PingBiao_Eval_PingBiaoBF row for Mark
        /// has an IsNeedQuanZhong value containing "1". It resizes groupBoxPBBF to fit and, when
        /// the panel is shown, loads the stored weights.
        /// </summary>
        protected override void ShowHeavyweights(string Mark)
		{
			DataView dvpbbf = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["PingBiao_Eval_PingBiaoBF"].DefaultView;
			// The view's RowFilter is left set to this mark after the method returns, so other
			// readers of the same DefaultView see only these rows.
			dvpbbf.RowFilter = " Mark='" + Mark + "' ";
			flowLayoutPanel1.Visible = false;
			if (dvpbbf.Count > 0)
			{
				// With no matching row the panel stays hidden. A value such as "1" or "0,1" shows
				// it, because the test is Contains("1").
				flowLayoutPanel1.Visible = dvpbbf[0]["IsNeedQuanZhong"].ToString().Contains("1");
			}
			if (flowLayoutPanel1.Visible)
			{
				// 152 pixels leaves room for the weight row under the PBBF controls; 114 is the
				// height without it.
				this.groupBoxPBBF.Height = 152;
			}
			else
			{
				this.groupBoxPBBF.Height = 114;
			}

			if (!flowLayoutPanel1.Visible) { return; }
			DB_PingBiao_Parameter DBpb_p = new DB_PingBiao_Parameter();
			PingBiao_Parameter model_p = DBpb_p.GetModel(ClientGuid);
			// Each text box is filled only when its stored weight is not null, so a null column
			// leaves whatever text the box already holds.
			if (model_p != null)
			{
				if (model_p.Eco_Heavyweights != null)
				{
					txtEco_Heavyweights.Text = model_p.Eco_Heavyweights.ToString();
				}
				if (model_p.Tech_Heavyweights != null)
				{
					txtTech_Heavyweights.Text = model_p.Tech_Heavyweights.ToString();
				}
				if (model_p.ZhongHe_Heavyweights != null)
				{
					txtZhongHe_Heavyweights.Text = model_p.ZhongHe_Heavyweights.ToString();
				}
				if (model_p.QiTa_Heavyweights != null)
				{
					txtQiTa_Heavyweights.Text = model_p.QiTa_Heavyweights.ToString();
				}
			}
		}

		/// <summary>
		/// Builds the outer and inner tab sets for the given mark from the P*IsNeed flags of its
		/// PBBF list row. It also opens the supplementary HTML page when exactly one matching
		/// attachment exists, and renames pages and radio buttons from GetPFDTypeRename.
		/// </summary>
		protected override void InitTabsFromPBBF(string Mark)
		{
			// Relabels the weight captions and hides panel4. txtQiTa_Heavyweights is forced to
			// "0", so saveQZ checks the sum of 100 against the other three boxes.
			this.label3.Text = "价格评分权重";
			this.label6.Text = "技术评分权重";
			this.label8.Text = "商务评分权重";
			panel4.Visible = false;
			this.txtQiTa_Heavyweights.Text = "0";
			var pbbf = new PBBF();
			var dv = pbbf.GetPBBFList();
			dv.RowFilter = "Mark = '" + Mark + "'";
			// With no PBBF row for the mark, all tab rebuilding is skipped; only the combo
			// selection and the inner-tab handler rewiring at the end still run.
			if (dv.Count > 0)
			{
				// The outer pages are cleared and re-added in a fixed order, which decides their
				// display order; pages whose flags say they are not needed are removed afterwards.
				TabCtlCanShuSZ.TabPages.Clear();
				TabCtlCanShuSZ.TabPages.Add(this.TabPagePBBF);
				TabCtlCanShuSZ.TabPages.Add(this.TabPageCBPS);
				TabCtlCanShuSZ.TabPages.Add(this.TabPageXXPS);
				TabCtlCanShuSZ.TabPages.Add(this.tabPageBuChong);
				if (QUAROVOExpandMenthod.IsNeedPfyz(Mark))
				{
					this.tabPageZHPFCLYZ.Text = new BiaoDuanInfoEx().GetExValue("pfyzTabName");
					TabCtlCanShuSZ.TabPages.Add(this.tabPageZHPFCLYZ);
				}
				if (!IsValueTrue(dv[0]["P1IsNeed"]) && !IsValueTrue(dv[0]["TechIsNeed"]) && !IsValueTrue(dv[0]["ZongHeIsNeed"]) && !IsValueTrue(dv[0]["P9IsNeed"]))
				{
					TabCtlCanShuSZ.TabPages.Remove(this.tabPageTech);
				}
				// A non-empty flag of any kind keeps TabPageCBPS, because the test is
				// IsNullOrEmpty rather than IsValueTrue; only when all six P*IsNeed values are
				// empty is the page removed.
				var isCBPS = false;
				if (!string.IsNullOrEmpty(dv[0]["P6IsNeed"].ToString()) || !string.IsNullOrEmpty(dv[0]["P5IsNeed"].ToString()) ||
					!string.IsNullOrEmpty(dv[0]["P4IsNeed"].ToString()) || !string.IsNullOrEmpty(dv[0]["P7IsNeed"].ToString())
					|| !string.IsNullOrEmpty(dv[0]["P15IsNeed"].ToString()) || !string.IsNullOrEmpty(dv[0]["P8IsNeed"].ToString()))
				{
					isCBPS = true;
				}
				if (!isCBPS)
				{
					TabCtlCanShuSZ.TabPages.Remove(this.TabPageCBPS);
				}

				// TabPageXXPS follows the same non-empty rule over P1, Tech, ZongHe and P9; the
				// inner pages are later pruned one by one with IsValueTrue.
				var isXXPS = false;
				if (!string.IsNullOrEmpty(dv[0]["P1IsNeed"].ToString()) || !string.IsNullOrEmpty(dv[0]["TechIsNeed"].ToString())
					|| !string.IsNullOrEmpty(dv[0]["ZongHeIsNeed"].ToString()) || !string.IsNullOrEmpty(dv[0]["P9IsNeed"].ToString()))
				{
					isXXPS = true;
				}
				if (!isXXPS)
				{
					TabCtlCanShuSZ.TabPages.Remove(this.TabPageXXPS);
				}

				DataSet templateFilesDs = GlobalCache.Instance.CurTemplate.dsTemplate;
				DataView dataRowsView = null;
				if (templateFilesDs.Tables.Contains("ZBGL_ZtbFileVersion"))
				{
					dataRowsView = templateFilesDs.Tables["ZBGL_ZtbFileVersion"].DefaultView;
				}
				// The first ZBGL_ZtbFileVersion row supplies FileVersionGuid, which identifies the
				// attachments that belong to this template version.
				string fileVersionGuid = dataRowsView[0]["FileVersionGuid"].ToString();
				DataView attachView = new DataView();

				// Attachments are searched only when FanBenType is "1": first a file named
				// '评标办法补充', then one named after the mark. Otherwise attachView stays an empty
				// view with Count 0, so the supplementary tab is removed.
				if (GlobalCache.Instance.CurTemplate.FanBenType == "1")
				{
					attachView = templateFilesDs.Tables["ZHGL_ScanFileInfo"].DefaultView;
					attachView.RowFilter = "ParentRowGuid ='" + fileVersionGuid + "' and FileName = '评标办法补充'";
					if (attachView.Count == 0)
					{
						attachView.RowFilter = "ParentRowGuid ='" + fileVersionGuid + "' and FileName = '" + Mark + "'";
					}
				}
				// The supplementary tab is kept only when exactly one attachment matches; zero
				// matches or two or more remove it.
				if (attachView.Count != 1)
				{
					TabCtlCanShuSZ.TabPages.Remove(tabPageBuChong);
				}
				else
				{
					// Builds a redirect path and then takes everything after "FileCode=" (9
					// characters), which gives back the original code; for a FileCode of "F01",
					// fileCode is "F01".
					string rabWordPath = "/RedirectByRQ.aspx?FileCode=" + attachView[0]["FileCode"].ToString();
					string fileCode = rabWordPath.Substring(rabWordPath.IndexOf("FileCode=") + 9);
					DataView fileHtmlView = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZHGL_ScanFileInfo"].DefaultView;
					fileHtmlView.RowFilter = " FileCode='" + fileCode + "' ";
					// A file code with no ZHGL_ScanFileInfo row, or no content row under it,
					// throws a prompt-type EpToolException and stops building the tabs.
					if (fileHtmlView.Count == 0)
					{
						throw new EpToolException("模板异常!", EpToolException.ExceptionType.Prompt);
					}
					DataView fileContentView = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZHGL_ScanFileContent"].DefaultView;
					fileContentView.RowFilter = " ParentRowguid='" + fileHtmlView[0]["RowGuid"].ToString() + "' ";
					if (fileContentView.Count == 0)
					{
						throw new EpToolException("模板异常!", EpToolException.ExceptionType.Prompt);
					}
					string fileContentGuid = fileContentView[0]["RowGuid"].ToString();
					// The page path is the template dir, template code and template guid, then
					// "WordForm" plus the content guid with hyphens removed; guid "ab-cd" gives
					// "WordFormabcd.htm".
					string htmPath = FileOpi.GetTemplateDir() + "\\"
						+ GlobalCache.Instance.CurTemplate.TemplateCode + "\\"
						+ GlobalCache.Instance.CurTemplate.TemplateGuid + "\\" + "WordForm" + fileContentGuid.Replace("-", "") + ".htm";

					// An existing editor inside panelBuChong is reused by name, so repeated calls
					// do not add a second editor. SaveEpForm later reads panelBuChong.Controls[0]
					// as this editor.
					frmHtmEdit htmEdit = ControlMethod.FindControl(panelBuChong, "htmEdit") as frmHtmEdit;
					if (htmEdit == null)
					{
						htmEdit = new frmHtmEdit();
						htmEdit.Name = "htmEdit";
					}
					Dictionary<string, object> dic = new Dictionary<string, object>();
					dic.Add("FileCode", fileCode);
					htmEdit.TopLevel = false;
					htmEdit.cFileType = cFileType;
					htmEdit.ClientGuid = ClientGuid;
					htmEdit.NavUri = new Uri("File://" + htmPath);
					htmEdit.Dock = System.Windows.Forms.DockStyle.Fill;
					htmEdit.param = dic;
					htmEdit.Parent = panelBuChong;
					htmEdit.Show();
				}
				// Clears the filter on the shared ZHGL_ScanFileInfo default view so later readers
				// of that view see every row.
				attachView.RowFilter = "";
				var pbbfl = new PBBF();
				// Every child of flpPSWays is expected to be a RadioButton. Each one is renamed
				// when GetPFDTypeRename returns text for the mark and the button's Name.
				foreach (Control item in flpPSWays.Controls)
				{
					var radio = item as RadioButton;
					radio.AutoSize = true;
					string ss = pbbfl.GetPFDTypeRename(dv[0]["mark"].ToString(), radio.Name);
					if (!string.IsNullOrEmpty(ss))
					{
						radio.Text = ss;
					}
				}
				if (flpPSWays.Controls.Count > 0)
				{
					(flpPSWays.Controls[0] as RadioButton).Checked = true;
				}
				// The inner pages are re-added in a fixed order before pruning, so pages removed
				// on an earlier call come back when the new mark needs them.
				TabCtlXxPSArgs.TabPages.Clear();
				TabCtlXxPSArgs.TabPages.Add(this.tabPageEco);
				TabCtlXxPSArgs.TabPages.Add(this.tabPageTech);
				TabCtlXxPSArgs.TabPages.Add(this.tabPageZongHe);
				TabCtlXxPSArgs.TabPages.Add(this.tabPageOther);
				var pb = new PBBF();
				// PFD type codes "1", "2", "3" and "9" rename the Eco, Tech, ZongHe and Other
				// pages; an empty result keeps the existing caption.
				string str = pb.GetPFDTypeRename(dv[0]["mark"].ToString(), "1");
				if (!string.IsNullOrEmpty(str))
				{
					this.TabCtlXxPSArgs.TabPages["tabPageEco"].Text = str;
				}

				str = pb.GetPFDTypeRename(dv[0]["mark"].ToString(), "2");
				if (!string.IsNullOrEmpty(str))
				{
					this.TabCtlXxPSArgs.TabPages["tabPageTech"].Text = str;
				}

				str = pb.GetPFDTypeRename(dv[0]["mark"].ToString(), "3");
				if (!string.IsNullOrEmpty(str))
				{
					this.TabCtlXxPSArgs.TabPages["tabPageZongHe"].Text = str;
				}

				str = pb.GetPFDTypeRename(dv[0]["mark"].ToString(), "9");
				if (!string.IsNullOrEmpty(str))
				{
					this.TabCtlXxPSArgs.TabPages["tabPageOther"].Text = str;
				}
				// Inner pages are removed by key, and each is kept only when IsValueTrue holds for
				// its own flag column.
				if (!IsValueTrue(dv[0]["P1IsNeed"]))
				{
					this.TabCtlXxPSArgs.TabPages.Remove(this.TabCtlXxPSArgs.TabPages["tabPageEco"]);
				}
				if (!IsValueTrue(dv[0]["TechIsNeed"]))
				{
					this.TabCtlXxPSArgs.TabPages.Remove(this.TabCtlXxPSArgs.TabPages["tabPageTech"]);
				}
				if (!IsValueTrue(dv[0]["ZongHeIsNeed"]))
				{
					this.TabCtlXxPSArgs.TabPages.Remove(this.TabCtlXxPSArgs.TabPages["tabPageZongHe"]);
				}

				if (!IsValueTrue(dv[0]["P9IsNeed"]))
				{
					this.TabCtlXxPSArgs.TabPages.Remove(this.TabCtlXxPSArgs.TabPages["tabPageOther"]);
				}
			}
			dv.RowFilter = "";
			// Selecting the mark in the combo makes IsChangePBBF compare against this value when
			// the user saves.
			cboBoxPBBF.SelectedValue = Mark;
			// Unsubscribing before subscribing keeps exactly one handler attached however many
			// times this method runs.
			this.TabCtlXxPSArgs.SelectedIndexChanged -= this.TabCtlXxPSArgs_SelectedIndexChanged;
			TabCtlXxPSArgs.SelectedIndexChanged += this.TabCtlXxPSArgs_SelectedIndexChanged;
		}

		/// <summary>
		/// Creates a new ucPBBFGuide over the whole form and hides the tab control behind it. The
		/// guide is stored in ucGuide and also returned.
		/// </summary>
		protected override BrivoFen.UI.ucPBBFGuide ShowGuid()
		{
			ucGuide = new ucPBBFGuide(this);
			ucGuide.Parent = this;
			ucGuide.Font = new Font("宋体", 9F);
			ucGuide.Dock = System.Windows.Forms.DockStyle.Fill;
			TabCtlCanShuSZ.Visible = false;
			return ucGuide;
		}

		/// <summary>
		/// Routes the newly selected outer tab to its loader, then calls SaveEpForm whenever any
		/// tab is selected, so supplementary HTML, weights and empty-FBTK cleanup are saved on each
		/// switch.
		/// </summary>
		protected override void TabCtlCanShuSZ_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (DesignMode)
			{
				return;
			}
			// The shared XXPS toolstrip, paraSet and PFD grid are made visible first, because the
			// tabPageZHPS branch hides them and they must reappear on other tabs.
			tsXXPS.Visible = true;
			this.paraSet.Visible = true;
			this.dgvChuBuPFD.Visible = true;

			if (TabCtlCanShuSZ.SelectedTab == this.TabPagePBBF)
			{
				this.BindFBTK(ClientGuid);
			}
			else if (TabCtlCanShuSZ.SelectedTab == this.TabPageCBPS)
			{
				ShowCBPS();
			}
			else if (TabCtlCanShuSZ.SelectedTab == this.TabPageXXPS)
			{
				// Re-running the inner handler reloads whichever inner page is already selected
				// inside TabPageXXPS.
				TabCtlXxPSArgs_SelectedIndexChanged(sender, e);
			}
			else if (TabCtlCanShuSZ.SelectedTab == this.tabPageZHPFCLYZ)
			{
				ShowPFYZ();
			}
			if (TabCtlCanShuSZ.SelectedTab != null)
			{
				SaveEpForm();
			}
		}

		/// <summary>
		/// Rebuilds the tsXXPS toolstrip on each call, then loads the selected inner page. Eco and
		/// Tech load through ShowEcon and ShowTech, ZongHe and Other through the base, and
		/// tabPageZHPS builds a Word document through a template DLL, converts it to PDF and shows
		/// it in basePdf1.
		/// </summary>
		protected override void TabCtlXxPSArgs_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (DesignMode)
			{
				return;
			}
			if (TabCtlXxPSArgs.SelectedTab == null)
			{
				return;
			}
			tsXXPS.Visible = true;
			this.paraSet.Visible = true;
			this.dgvChuBuPFD.Visible = true;

			// The select, template-export and template-import buttons are new objects on every
			// call. tsXXPS.Items.Clear drops the old ones, so only one set is shown at a time.
			var tsbtnSelect = new ToolStripButton();
			tsbtnSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
			tsbtnSelect.Name = "tsbtnSelect";
			tsbtnSelect.Size = new System.Drawing.Size(72, 22);
			tsbtnSelect.Text = "挑选评分点";
			tsbtnSelect.Click += new System.EventHandler(this.SelectPFD_Click);
			this.toolStripSeparator3.Visible = true;
			var tsbtnMBOut = new ToolStripButton();
			tsbtnMBOut.ImageTransparentColor = System.Drawing.Color.Magenta;
			tsbtnMBOut.Name = "tsbtnMBOut";
			tsbtnMBOut.Size = new System.Drawing.Size(72, 22);
			tsbtnMBOut.Text = "导出技术标评分点模板";
			tsbtnMBOut.Click += new System.EventHandler(this.MBOut_Click);
			var separatorMBOut = new ToolStripSeparator();
			var tsbtnMBIn = new ToolStripButton();
			tsbtnMBIn.ImageTransparentColor = System.Drawing.Color.Magenta;
			tsbtnMBIn.Name = "tsbtnMBOut";
			tsbtnMBIn.Size = new System.Drawing.Size(72, 22);
			tsbtnMBIn.Text = "导入技术标评分点";
			tsbtnMBIn.Click += new System.EventHandler(this.MBIn_Click);
			var separatorMBIn = new ToolStripSeparator();
			tsXXPS.Items.Clear();
			tsXXPS.Items.AddRange(new ToolStripItem[] {
				this.tsbtnAddPFD_XX,
				this.toolStripSeparator3,
				tsbtnSelect,
				separatorMBOut,
				tsbtnMBOut,
				separatorMBIn,
				tsbtnMBIn});
			// All three extra buttons start hidden, and only the tabPageTech branch shows them,
			// because they only act on PFD type 2.
			tsbtnSelect.Visible = false;
			tsbtnMBOut.Visible = false;
			tsbtnMBIn.Visible = false;
			// The finally block resumes layout even when a branch returns early or throws.
			TabCtlXxPSArgs.SuspendLayout();
			try
			{
			if (TabCtlXxPSArgs.SelectedTab == this.tabPageEco)
			{
				ShowEcon();
				return;
			}
			if (TabCtlXxPSArgs.SelectedTab == this.tabPageTech)
			{
				ShowTech();
				tsbtnSelect.Visible = true;
				tsbtnMBOut.Visible = true;
				tsbtnMBIn.Visible = true;
				return;
			}
			if (TabCtlXxPSArgs.SelectedTab == this.tabPageZongHe)
			{
				base.ShowZongHe();
				return;
			}
			if (TabCtlXxPSArgs.SelectedTab == this.tabPageOther)
			{
				base.ShowQiTa();
				return;
			}
			if (TabCtlXxPSArgs.SelectedTab == this.tabPageZHPS)
			{
				tsXXPS.Visible = false;
				this.paraSet.Visible = false;
				this.dgvChuBuPFD.Visible = false;
				// DSContent of the first ZhengWenContent row, when there is one, becomes the "DS"
				// row's content below; with no row the content stays null.
				DataSet dsTemplate = GlobalCache.Instance.CurTemplate.dsTemplate;
				DataView dv = dsTemplate.Tables["ZhengWenContent"].DefaultView;
				byte[] byContent = null;
				if (dv.Count > 0)
				{
					byContent = dv[0]["DSContent"] as byte[];
				}
				// Each row of this table carries either file bytes, a DataTable or a Dictionary,
				// tagged by FileType and FileName.
				DataTable dtAttach = new DataTable();
				dtAttach.Columns.Add("Content", typeof(byte[]));
				dtAttach.Columns.Add("OldContent", typeof(byte[]));
				dtAttach.Columns.Add("DataTable", typeof(DataTable));
				dtAttach.Columns.Add("FileType");
				dtAttach.Columns.Add("FileName");
				dtAttach.Columns.Add("Dictionary", typeof(Dictionary<string, string>));
				DataView dvscaninfo = dsTemplate.Tables["ZHGL_ScanFileInfo"].DefaultView;
				dvscaninfo.RowFilter = "";
				DataView dvscancontent = dsTemplate.Tables["ZHGL_ScanFileContent"].DefaultView;
				dvscancontent.RowFilter = "";
				// Every scan-file record is visited; a record with no ZHGL_ScanFileContent child
				// is skipped. The filter on dvscancontent is narrowed to the current parent for
				// each record.
				foreach (DataRowView scanRow in dvscaninfo)
				{
					dvscancontent.RowFilter = " ParentRowGuid='" + scanRow["RowGuid"] + "' ";
					if (dvscancontent.Count == 0)
					{
						continue;
					}
					string fileType = dvscancontent[0]["FileType"].ToString();
					DataRow newRow = dtAttach.NewRow();
					newRow["FileType"] = fileType;
					newRow["FileName"] = Convert.ToString(scanRow["FileName"]);
					DataView attachDV = new DB_ZHGL_AttachInfo_YeWu().Select(" and ClientGuid='" + ClientGuid + "' and ClientType = '" + Convert.ToString(scanRow["FileCode"]) + "' ");
					// FileType "6" is added only when a stored attachment exists for the record's
					// FileCode. FileType "5" always gets a row, holding the template ReportContent
					// unless the stored attachment has non-empty bytes, which then take its place.
					if (attachDV.Count > 0 && fileType == "6")
					{
						newRow["Content"] = attachDV[0]["Content"] as byte[];
						dtAttach.Rows.Add(newRow);
					}
					else if (fileType == "5")
					{
						newRow["Content"] = dvscancontent[0]["ReportContent"] as byte[];
						if (attachDV.Count > 0)
						{
							byte[] bytTemp = attachDV[0]["Content"] as byte[];
							if (bytTemp != null && bytTemp.Length > 0)
							{
								newRow["Content"] = bytTemp;
							}
						}
						dtAttach.Rows.Add(newRow);
					}
				}
				// OnProcess reports staged progress, 20, 60, 80 and finally 100, for the steps
				// that follow.
				GlobalCache.Instance.OnProcess("正文数据拼接", 20);

				DataTable dtpingbiao_parameter = new DBHelper().Query(" select * from PingBiao_Parameter where ClientGuid='" + ClientGuid + "'").Tables[0];
				DataRow parameter_dr = dtAttach.NewRow();
				parameter_dr["FileType"] = "PingBiao_Parameter";
				parameter_dr["FileName"] = "PingBiao_Parameter";
				parameter_dr["DataTable"] = dtpingbiao_parameter;
				dtAttach.Rows.Add(parameter_dr);
				DataRow ds_dr = dtAttach.NewRow();
				ds_dr["FileType"] = "DS";
				ds_dr["FileName"] = "DS";
				ds_dr["Content"] = byContent;
				dtAttach.Rows.Add(ds_dr);
				string strPBbf = Convert.ToString(new DBHelper().GetSingle("select PingBiaoBF from PingBiao_Parameter where ClientGuid='" + ClientGuid + "' "));
				DataRow pbbf_dr = dtAttach.NewRow();
				pbbf_dr["FileType"] = "评标办法类型";
				pbbf_dr["FileName"] = strPBbf;
				dtAttach.Rows.Add(pbbf_dr);
				string TechAB = "";
				DataTable dtZBFbtk = new DBHelper().Query("SELECT * FROM  PingBiao_ZB_FBTK WHERE  ClientGuid='" + ClientGuid + "' order by Row_ID  ").Tables[0];
				DataRow fbtk_dr = dtAttach.NewRow();
				fbtk_dr["FileName"] = "废标条款";
				fbtk_dr["FileType"] = "废标条款";
				fbtk_dr["DataTable"] = dtZBFbtk;
				dtAttach.Rows.Add(fbtk_dr);
				GlobalCache.Instance.OnProcess("清单、开标一览表、废标条款、投标组成拼接中", 60);

				// The writer DLL name comes from the first ZBGL_ZtbFileVersion row. A name
				// containing '★' must split into at least four parts and the fourth is used;
				// "a★b★c★W.dll" gives "W.dll".
				DataView dvTemplate = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].DefaultView;
				string tempCode = GlobalCache.Instance.CurTemplate.TemplateCode;
				string dllFileName = Convert.ToString(dvTemplate[0]["DllFileName"]);
				if (dllFileName.Contains("★"))
				{
					if (dllFileName.Split(new char[] { '★' }).Length < 4)
					{
						throw new EpToolException("模板配置异常！", EpToolException.ExceptionType.Excption);
					}
					dllFileName = dllFileName.Split(new char[] { '★' })[3];
				}
				// The DLL is expected in the template dir, under the template code and template
				// guid; a missing file, assembly, type or CreatrQZ method each throws its own
				// EpToolException.
				string dllPath = Path.Combine(Path.Combine(Path.Combine(FileOpi.GetTemplateDir(), tempCode), GlobalCache.Instance.CurTemplate.TemplateGuid), dllFileName);
				if (!File.Exists(dllPath))
				{
					throw new EpToolException("模板写入组件Dll无法找到！", EpToolException.ExceptionType.Excption);
				}
				Assembly writerAssembly = Assembly.LoadFile(dllPath);
				if (writerAssembly == null)
				{
					throw new EpToolException("模块丢失，请检查。", EpToolException.ExceptionType.Excption);
				}
				Type writerType = writerAssembly.GetType("ZWDocWriterDlg.ZWFileCreate4CS");
				if (writerType == null)
				{
					throw new EpToolException("ZWDocWriterDlg.ZWFileCreate4CS模块类丢失，请检查。", EpToolException.ExceptionType.Excption);
				}
				if (writerType.GetMethod("CreatrQZ") == null)
				{
					throw new EpToolException("CreatrQZ模块方法丢失，请检查。", EpToolException.ExceptionType.Excption);
				}
				// Each run writes the Word file into a new GUID-named folder under WorkDir\Temp,
				// so earlier output files are not overwritten.
				string tempDir = Path.Combine(Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "Temp"), Guid.NewGuid().ToString());
				Directory.CreateDirectory(tempDir);
				GlobalCache.Instance.OnProcess("正文Word生成中", 80);
				string wordName = tempDir + "\\综合评审.doc";
				double jiaGeQZ = 0.0;
				double jiShuQZ = 0.0;
				double shangWuQZ = 0.0;
				// Weights that are missing or not numeric stay 0.0 because TryParse fails; with no
				// parameter row all three are passed as 0.0.
				DataView prameterDV = new DBHelper().Query("select * from PingBiao_Parameter where ClientGuid='" + ClientGuid + "'").Tables[0].DefaultView;
				if (prameterDV.Count > 0)
				{
					double.TryParse(prameterDV[0]["Eco_Heavyweights"].ToString(), out jiaGeQZ);
					double.TryParse(prameterDV[0]["Tech_Heavyweights"].ToString(), out jiShuQZ);
					double.TryParse(prameterDV[0]["ZhongHe_Heavyweights"].ToString(), out shangWuQZ);
				}
				// CreatrQZ is called by reflection with the output path, the three weights and
				// TechAB, which is always an empty string here. Any exception it throws is
				// rethrown as an EpToolException carrying the inner message.
				object writer = Activator.CreateInstance(writerType);
				try
				{
					writerType.GetMethod("CreatrQZ").Invoke(writer, new object[] { wordName, jiaGeQZ, jiShuQZ, shangWuQZ, TechAB });
				}
				catch (Exception ex)
				{
					throw new EpToolException("生成招标正文出现异常，请联系系统管理员！" + Environment.NewLine + ex.Message, EpToolException.ExceptionType.Excption);
				}

				string convertFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp";
				FileOpi.CreateDir(convertFilePath, false);
				string outPdfFileFulleName = convertFilePath + "\\综合评审.pdf";
				// A non-empty return from ConvertFile2PDF is shown as an error, but the code still
				// goes on to show the target PDF path in basePdf1.
				string convertMsg = new ZtbFileExternalProxy().ConvertFile2PDF(wordName, outPdfFileFulleName, true);
				if (!string.IsNullOrEmpty(convertMsg))
				{
					MsgBox.ShowError(convertMsg);
				}
				GlobalCache.Instance.OnProcess("完成", 100);
				GlobalCache.Instance.OnInitProcessBar("", "", 100, 100);
				basePdf1.ShowFile(outPdfFileFulleName, false);
				this.TabPageXXPS.Controls.Add(basePdf1);
			}
			}
			finally
			{
				TabCtlXxPSArgs.ResumeLayout();
			}
		}

		/// <summary>
		/// After the user picks a set in frmChTechPBBF, every type-2 PFD row of this client is
		/// replaced with the PFDMx entries of the matching FPFD node in Tech.xml, and the grid is
		/// rebound.
		/// </summary>
		private void SelectPFD_Click(object sender, EventArgs e)
		{
			var frmComAdd = new frmChTechPBBF();
			if (frmComAdd.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			string strFilePath = Application.StartupPath + "\\Tech.xml";
			var doc = new XmlDocument();
			doc.Load(strFilePath);
			var sb = new StringBuilder();
			// The existing type-2 rows are deleted before the XML is read, so an unmatched
			// TechpbbfName leaves this client with no type-2 rows.
			sb.Append("delete from PingBiao_PFD where PFDType = 2 and ClientGuid = @p0");
			new DBHelper().ExecuteSql(sb.ToString(), ClientGuid);
			// FPFDName is compared with the name chosen in the dialog; each PFDMx child must have
			// XH, PFDName, Note and PFDDangCi elements, or SelectSingleNode returns null and the
			// loop throws.
			foreach (XmlNode node in doc.SelectNodes("TechPFD/FPFD[@FPFDName='" + frmComAdd.TechpbbfName + "']/PFDMx"))
			{
				var pfd = new PingBiao_PFD();
				pfd.PFDType = Convert.ToInt32(2);
				pfd.XH = node.SelectSingleNode(@"XH").InnerText.ToString();
				pfd.PFDName = node.SelectSingleNode(@"PFDName").InnerText.ToString();
				pfd.PFDRemark = node.SelectSingleNode(@"Note").InnerText.ToString();
				pfd.PingFenMethod = "4";
				pfd.ClientGuid = ClientGuid;
				pfd.PWS = Convert.ToInt32(0);
				pfd.D1Min = decimal.Zero;
				// D1Max is set only when its text is non-empty, and D1Min is always zero.
				// PingFenMethod is fixed at "4" for every entry taken from Tech.xml.
				if (!string.IsNullOrEmpty(node.SelectSingleNode(@"D1Max").InnerText))
					pfd.D1Max = Convert.ToDecimal(node.SelectSingleNode(@"D1Max").InnerText);
				pfd.IsZJF = Convert.ToInt32(0);
				pfd.AutoCalc = Convert.ToInt32(0);
				pfd.PFDDangCi = node.SelectSingleNode(@"PFDDangCi").InnerText.ToString();
				pfd.PFDMapUrl = "";
				pfd.PFDMapType = "1";
				var dbbll = new DB_PingBiao_PFD();
				dbbll.Add(pfd);
			}
			if (GlobalCache.Instance.CurTemplate.FanBenType == "1")
			{
				BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
			}
			BindPFDDetail(2);
			BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
		}

		/// <summary>
		/// Imports type-2 PFD rows from the "技术标评分点" sheet of an .xls file. Columns are read by
		/// position: 0 XH, 1 name, 2 max, 3 min, 4 scoring-method text, 5 remark. Rows that fail a
		/// check are counted in index and skipped, and one message is shown at the end when any
		/// were skipped.
		/// </summary>
		private void MBIn_Click(object sender, EventArgs e)
		{
			OpenFileDialog opfileDialog = new OpenFileDialog();
			opfileDialog.FileName = "";
			opfileDialog.Filter = "支持文件类型(*.xls)|*.xls";
			if (opfileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// The chosen file is copied into WorkDir\Temp under a GUID name that keeps the
			// original extension, and the import reads that copy.
			string f = opfileDialog.FileName.Substring(opfileDialog.FileName.LastIndexOf("."));
			string strFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + Guid.NewGuid().ToString() + f;
			File.Copy(opfileDialog.FileName, strFilePath, true);
			try
			{

				var helper = new NPOIHelper();
				DataTable dt1 = helper.ImportExcel(strFilePath, "技术标评分点");
				StringBuilder sb = new StringBuilder();
				// All type-2 rows for this client are deleted before any sheet row is checked, so
				// a file whose rows are all rejected leaves the list empty.
				sb.Append("delete from PingBiao_PFD ");
				sb.Append("where PFDType = 2 and ClientGuid = '" + ClientGuid + "'");
				new DBHelper().ExecuteSql(sb.ToString());
				int index = 0;
				string strDes = "";

				for (int i = 0; i < dt1.Rows.Count; i++)
				{
					var model = new PingBiao_PFD();
					model.PFDType = Convert.ToInt32(2);

					try
					{
						// A first column that does not convert to decimal marks a header or text
						// row; it is counted and skipped.
						Convert.ToDecimal(dt1.Rows[i][0].ToString());
					}
					catch (Exception)
					{
						index = index + 1;
						continue;
					}
					// Because earlier rows of the same file are already inserted, these lookups
					// also reject a second row that repeats an XH or PFDName seen above it in the
					// file.
					string strS = "PFDType=2 and ClientGuid = '" + ClientGuid + "' and XH='" + dt1.Rows[i][0].ToString().Replace("'", "''")
						 + "' order by XH asc";
					if (new DB_PingBiao_PFD().GetList(strS).Tables[0].Rows.Count > 0)
					{
						index = index + 1;
						continue;
					}
					strS = "PFDType=2 and ClientGuid = '" + ClientGuid + "' and PFDName='" + dt1.Rows[i][1].ToString().Replace("'", "''")
						 + "' order by XH asc";
					if (new DB_PingBiao_PFD().GetList(strS).Tables[0].Rows.Count > 0)
					{
						index = index + 1;
						continue;
					}
					model.XH = dt1.Rows[i][0].ToString();
					if (string.IsNullOrEmpty(model.XH))
					{
						index = index + 1;
						continue;
					}
					model.PFDName = dt1.Rows[i][1].ToString();
					if (string.IsNullOrEmpty(model.PFDName))
					{
						index = index + 1;
						continue;
					}
					model.PFDRemark = dt1.Rows[i][5].ToString();
					if (string.IsNullOrEmpty(model.PFDRemark))
					{
						index = index + 1;
						continue;
					}

					string t = "2";
					// Maps the method caption to its stored code; any caption not listed keeps the
					// default "2".
					switch (dt1.Rows[i][4].ToString())
					{
						case "自动打分":
							t = "0";
							break;
						case "符合性打分":
							t = "1";
							break;
						case "直接打分":
							t = "2";
							break;
						case "等级打分":
							t = "3";
							break;
						case "等级直接打分":
							t = "4";
							break;
						case "清单打分":
							t = "5";
							break;
						default:
							break;
					}
					model.PingFenMethod = t;
					model.ClientGuid = ClientGuid;
					model.PWS = Convert.ToInt32(0);
					model.D1Min = decimal.Zero;
					// Min and max text is cut to one decimal place: "5.678" keeps up to the dot
					// plus one digit and becomes "5.6", while "5.6" and "5" pass unchanged.
					if (!string.IsNullOrEmpty(dt1.Rows[i][3].ToString()))
					{
						string strD1Min = dt1.Rows[i][3].ToString();
						if (strD1Min.Contains("."))
						{
							if (strD1Min.Substring(strD1Min.IndexOf(".")).Length > 2)
							{
								strD1Min = strD1Min.Substring(0, strD1Min.IndexOf(".") + 2);
							}
						}
						model.D1Min = Convert.ToDecimal(strD1Min);
					}
					if (!string.IsNullOrEmpty(dt1.Rows[i][2].ToString()))
					{
						string strD1Max = dt1.Rows[i][2].ToString();
						if (strD1Max.Contains("."))
						{
							if (strD1Max.Substring(strD1Max.IndexOf(".")).Length > 2)
							{
								strD1Max = strD1Max.Substring(0, strD1Max.IndexOf(".") + 2);
							}
						}
						model.D1Max = Convert.ToDecimal(strD1Max);
					}
					// A row with an empty max column is counted and skipped after its other fields
					// are set, so it is never inserted.
					if (string.IsNullOrEmpty(dt1.Rows[i][2].ToString()))
					{
						index = index + 1;
						continue;
					}
					// Counts the digits after the dot in the decimal's string form: 5.6 gives 1
					// and 5 gives 0; a row with more than 2 digits on either bound is skipped.
					int D1MaxLength = 0, D1MinLength = 0;
					if (model.D1Max.ToString().Contains("."))
					{
						D1MaxLength = model.D1Max.ToString().Length - model.D1Max.ToString().IndexOf('.') - 1;
					}
					else
					{
						D1MaxLength = 0;
					}

					if (model.D1Min.ToString().Contains("."))
					{
						D1MinLength = model.D1Min.ToString().Length - model.D1Min.ToString().IndexOf('.') - 1;
					}
					else
					{
						D1MinLength = 0;
					}
					if (D1MaxLength > 2 || D1MinLength > 2)
					{
						index = index + 1;
						continue;
					}

					// Max must be strictly greater than min; this is the only rejection that sets
					// the specific message shown at the end in place of the generic one.
					if (model.D1Max <= model.D1Min)
					{
						strDes = "评分点只能保留一位小数点，并且最大值应大于最小值,请重新导入正确文件!！";
						index = index + 1;
						continue;
					}
					if (model.D1Min < 0 || model.D1Max < 0)
					{
						index = index + 1;
						continue;
					}

					model.IsZJF = Convert.ToInt32(0);
					model.AutoCalc = Convert.ToInt32(0);
					model.PFDDangCi = "";
					model.PFDMapUrl = "";
					model.PFDMapType = "1";
					if (model.PingFenMethod == "4")
					{
						try
						{
							// For method "4" the grades come from D1Max: with D1Max 10 and D1Min 0
							// the text is 优(9~10);良(8~9);中(6~8);差(0~6). A failure here shows a
							// message, rebinds and returns, leaving the rows inserted so far.
							model.PFDDangCi = "优(" + Math.Round(((double)model.D1Max.Value) * 0.9, 1) + "~" + Math.Round(((double)model.D1Max.Value), 2) + ");"
								 + "良(" + Math.Round(((double)model.D1Max.Value) * 0.8, 1) + "~" + Math.Round(((double)model.D1Max.Value) * 0.9, 1) + ");"
								+ "中(" + Math.Round(((double)model.D1Max.Value) * 0.6, 1) + "~" + Math.Round(((double)model.D1Max.Value) * 0.8, 1) + ");"
							 + "差(" + Math.Round(((double)model.D1Min.Value), 2) + "~" + Math.Round(((double)model.D1Max.Value) * 0.6, 1) + ")";
						}
						catch
						{
							MessageBox.Show("自动计算失败，请重新导入正确文件!");
							BindPFDDetail(2);
							return;
						}
					}
					var dbbll = new DB_PingBiao_PFD();
					dbbll.Add(model);
				}
				// Runs only when at least one row was skipped: the specific max/min message is
				// shown when it was set, otherwise the generic one.
				if (index > 0)
					if (!string.IsNullOrEmpty(strDes))
						MessageBox.Show(strDes);
					else
						MessageBox.Show("导入模板中数据不正确，请重新导入正确文件!");
			}
			catch (Exception ex)
			{
				// Any exception from reading the sheet or inserting is logged, reported and
				// followed by a rebind. The method returns before the generated-file cleanup
				// below, and the rows inserted before the failure remain.
				GlobalCache.Instance.Log.Info("导入模板不正确：" + ex);
				MessageBox.Show("导入模板不正确，请导入正确文件！");
				BindPFDDetail(2);
				return;
			}
			if (GlobalCache.Instance.CurTemplate.FanBenType == "1")
			{
				BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
			}
			BindPFDDetail(2);
			BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
		}

		/// <summary>
		/// Copies the template workbook from jsbpfdMB under the startup folder into the chosen
		/// folder, overwriting a file of the same name there.
		/// </summary>
		private void MBOut_Click(object sender, EventArgs e)
		{
			string path = Application.StartupPath + "\\jsbpfdMB\\" + "评标办法技术标模板.xls";
			FolderBrowserDialog opfileDialog = new FolderBrowserDialog();
			if (opfileDialog.ShowDialog() == DialogResult.OK)
			{
				File.Copy(path, opfileDialog.SelectedPath + "\\评标办法技术标模板.xls", true);
				MsgBox.ShowInformation("导出模板成功！");
			}
		}

		/// <summary>
		/// When the selected PBBF differs from the stored one, asks for confirmation and calls
		/// SavePBBF; otherwise the save button only stores the weights, and only while the weight
		/// panel is shown.
		/// </summary>
		protected override void tsbtnSave_Click(object sender, EventArgs e)
		{
			if (IsChangePBBF())
			{
				string str = "";
				// An empty CurrentClientPBBF means no PBBF has been stored for this client yet, so
				// a plain confirmation is shown instead of the from/to change warning.
				if (CurrentClientPBBF == "")
				{
					str = "确认选择当前评标办法？";
				}
				else
				{
					str = "将评标办法从[" + CurrentClientPBBFName + "]修改为[" + cboBoxPBBF.Text + "]吗？" + Environment.NewLine + "点击确定后，您需要重新设置评分点等设置。";
				}

				if (EpMsgBox.ShowQuestionOKCancel(str))
				{
					try
					{
						SavePBBF(ClientGuid, cFileType, cboBoxPBBF.SelectedValue.ToString());
						// When the newly chosen mark does not need the pfyz rules, the 'pfyz' rows
						// and the 'pfyzTabName' entry are deleted from BiaoDuanInfoEx.
						if (!QUAROVOExpandMenthod.IsNeedPfyz(cboBoxPBBF.SelectedValue.ToString()))
						{
							new DBHelper().ExecuteNonQuery("delete from BiaoDuanInfoEx where ExternVal='pfyz' or KeyName='pfyzTabName'");
						}
						EpMsgBox.ShowInformation("保存评标办法成功");
					}
					catch (Exception ex)
					{
						GlobalCache.Instance.Log.Error("保存评标办法出错！", ex);
						MsgBox.ShowError("保存评标办法出错：" + ex.Message);
					}
				}
			}
			else
			{
				if (flowLayoutPanel1.Visible)
				{
					saveQZ();
				}
			}
		}

		/// <summary>
		/// Loads the economic (type 1) parameters into paraSet from the client's PingBiao_Parameter
		/// row, with the PBBF list row of CurrentClientPBBF as the source of the allowed values,
		/// and then binds type-1 PFD rows. Both branches expect at least one row in each view.
		/// </summary>
		protected override void ShowEcon()
		{
			if (new QUAROVOExpandMenthod().CheckFB())
			{
				// When CheckFB is true, AllowPFMethod is replaced by the stored Econ_PingFenMethod
				// whenever that is non-empty; the other branch keeps the value from the PBBF list.
				DataView dv = new DB_PingBiao_Parameter().GetList("ClientGuid = '" + ClientGuid + "'").Tables[0].DefaultView;

				tsXXPS.Visible = false;
				this.paraSet.Visible = false;
				this.deleteColumn.Visible = false;
				var pbbfl = new PBBF();
				DataView dv1 = pbbfl.GetPBBFList();
				dv1.RowFilter = "Mark = '" + CurrentClientPBBF + "'";
				this.paraSet.AllowPWS = dv1[0]["EconPWS"].ToString();
				this.paraSet.AllowPFMethod = dv1[0]["EcoPFMethod"].ToString(); ;
				this.paraSet.AllowPFMethod = string.IsNullOrEmpty(Convert.ToString(dv[0]["Econ_PingFenMethod"])) ? dv1[0]["EcoPFMethod"].ToString() : Convert.ToString(dv[0]["Econ_PingFenMethod"]);
				// Empty stored values fall back to "-1" for PWS, "1" for the scoring method and
				// "100" for both pass points.
				this.paraSet.PWS = string.IsNullOrEmpty(Convert.ToString(dv[0]["EconomicPWS"])) ? "-1" : Convert.ToString(dv[0]["EconomicPWS"]);
				this.paraSet.PingFenMethod = string.IsNullOrEmpty(Convert.ToString(dv[0]["Econ_PingFenMethod"])) ? "1" : Convert.ToString(dv[0]["Econ_PingFenMethod"]);
				this.paraSet.PassPoint = string.IsNullOrEmpty(Convert.ToString(dv[0]["Eco_PassPoint"])) ? "100" : Convert.ToString(dv[0]["Eco_PassPoint"]);
				this.paraSet.LastPassPoint = string.IsNullOrEmpty(Convert.ToString(dv[0]["Eco_LastPassPoint"])) ? "100" : Convert.ToString(dv[0]["Eco_LastPassPoint"]);
				this.paraSet.EnableAnBiao = false;
				this.paraSet.ResetCtls();
				// The tab caption uses the base rename for type "1" when one exists, otherwise the
				// built-in caption.
				this.tabPageEco.Text = base.GetPFDTypeRename("1") == "" ? "经济标评分参数" : base.GetPFDTypeRename("1");
				BindPFDDetail(1);
			}
			else
			{
				DataView dv = new DB_PingBiao_Parameter().GetList("ClientGuid = '" + ClientGuid + "'").Tables[0].DefaultView;
				tsXXPS.Visible = false;
				this.paraSet.Visible = false;
				this.deleteColumn.Visible = false;
				var pbbfl = new PBBF();
				DataView dv1 = pbbfl.GetPBBFList();
				dv1.RowFilter = "Mark = '" + CurrentClientPBBF + "'";
				this.paraSet.AllowPWS = dv1[0]["EconPWS"].ToString();
				this.paraSet.AllowPFMethod = dv1[0]["EcoPFMethod"].ToString(); ;
				this.paraSet.PWS = string.IsNullOrEmpty(Convert.ToString(dv[0]["EconomicPWS"])) ? "-1" : Convert.ToString(dv[0]["EconomicPWS"]);
				this.paraSet.PingFenMethod = string.IsNullOrEmpty(Convert.ToString(dv[0]["Econ_PingFenMethod"])) ? "1" : Convert.ToString(dv[0]["Econ_PingFenMethod"]);
				this.paraSet.PassPoint = string.IsNullOrEmpty(Convert.ToString(dv[0]["Eco_PassPoint"])) ? "100" : Convert.ToString(dv[0]["Eco_PassPoint"]);
				this.paraSet.LastPassPoint = string.IsNullOrEmpty(Convert.ToString(dv[0]["Eco_LastPassPoint"])) ? "100" : Convert.ToString(dv[0]["Eco_LastPassPoint"]);
				this.paraSet.EnableAnBiao = false;
				this.paraSet.ResetCtls();
				this.tabPageEco.Text = base.GetPFDTypeRename("1") == "" ? "经济标评分参数" : base.GetPFDTypeRename("1");
				BindPFDDetail(1);
			}
		}

		/// <summary>
		/// Does the same for type 2 as ShowEcon does for type 1, and also sets the EnableAnBiao and
		/// MingAnBiao controls before binding type-2 rows.
		/// </summary>
		protected override void ShowTech()
		{
			if (new QUAROVOExpandMenthod().CheckFB())
			{
				this.deleteColumn.Visible = true;
				var dv = new DB_PingBiao_Parameter().GetList("ClientGuid = '" + ClientGuid + "'").Tables[0].DefaultView;

				var pbbfl = new PBBF();
				DataView dv1 = pbbfl.GetPBBFList();
				dv1.RowFilter = "Mark = '" + CurrentClientPBBF + "'";
				this.paraSet.AllowPWS = dv1[0]["TechPWS"].ToString(); ;
				this.paraSet.AllowPFMethod = dv1[0]["TechPFMethod"].ToString(); ;
				this.paraSet.AllowPFMethod = string.IsNullOrEmpty(Convert.ToString(dv[0]["Tech_PingFenMethod"])) ? dv1[0]["TechPFMethod"].ToString() : Convert.ToString(dv[0]["Tech_PingFenMethod"]);
				this.paraSet.PWS = string.IsNullOrEmpty(Convert.ToString(dv[0]["TechPWS"])) ? "-1" : Convert.ToString(dv[0]["TechPWS"]);
				this.paraSet.PingFenMethod = string.IsNullOrEmpty(Convert.ToString(dv[0]["Tech_PingFenMethod"])) ? "1" : Convert.ToString(dv[0]["Tech_PingFenMethod"]);
				this.paraSet.PassPoint = string.IsNullOrEmpty(Convert.ToString(dv[0]["Tech_PassPoint"])) ? "100" : Convert.ToString(dv[0]["Tech_PassPoint"]);
				this.paraSet.LastPassPoint = string.IsNullOrEmpty(Convert.ToString(dv[0]["Tech_LastPassPoint"])) ? "100" : Convert.ToString(dv[0]["Tech_LastPassPoint"]);
				// EnableAnBiao in the PBBF list is a comma list: "1,0" turns the control on and
				// offers "0" as the default MingAnBiao value. A value of "0" leaves EnableAnBiao
				// unchanged rather than setting it to false.
				string enAB = dv1[0]["EnableAnBiao"].ToString();
				if (!string.IsNullOrEmpty(enAB) && enAB.Split(new char[] { ',' })[0] == "1")
				{
					this.paraSet.EnableAnBiao = true;
				}
				// A stored Tech_IsAnBiao takes precedence; only when it is empty is the second
				// item of the list used, or "0" when the list has a single item.
				var tech_ab = Convert.ToString(dv[0]["Tech_IsAnBiao"]);
				if (string.IsNullOrEmpty(tech_ab))
				{
					if (enAB.Split(new char[] { ',' }).Length > 1)
					{
						this.paraSet.MingAnBiao = enAB.Split(new char[] { ',' })[1];
					}
					else
					{
						this.paraSet.MingAnBiao = "0";
					}
				}
				else
				{
					this.paraSet.MingAnBiao = tech_ab;
				}

				this.paraSet.ResetCtls();
				this.tabPageTech.Text = base.GetPFDTypeRename("2") == "" ? "技术标评分参数" : base.GetPFDTypeRename("2");
				BindPFDDetail(2);
			}
			else
			{
				this.deleteColumn.Visible = true;
				DataView dv = new DB_PingBiao_Parameter().GetList("ClientGuid = '" + ClientGuid + "'").Tables[0].DefaultView;
				var pbbfl = new PBBF();
				DataView dv1 = pbbfl.GetPBBFList();
				dv1.RowFilter = "Mark = '" + CurrentClientPBBF + "'";
				this.paraSet.AllowPWS = dv1[0]["TechPWS"].ToString(); ;
				this.paraSet.AllowPFMethod = dv1[0]["TechPFMethod"].ToString(); ;
				this.paraSet.PWS = string.IsNullOrEmpty(Convert.ToString(dv[0]["TechPWS"])) ? "-1" : Convert.ToString(dv[0]["TechPWS"]);
				this.paraSet.PingFenMethod = string.IsNullOrEmpty(Convert.ToString(dv[0]["Tech_PingFenMethod"])) ? "1" : Convert.ToString(dv[0]["Tech_PingFenMethod"]);
				this.paraSet.PassPoint = string.IsNullOrEmpty(Convert.ToString(dv[0]["Tech_PassPoint"])) ? "100" : Convert.ToString(dv[0]["Tech_PassPoint"]);
				this.paraSet.LastPassPoint = string.IsNullOrEmpty(Convert.ToString(dv[0]["Tech_LastPassPoint"])) ? "100" : Convert.ToString(dv[0]["Tech_LastPassPoint"]);
				string enAB = dv1[0]["EnableAnBiao"].ToString();
				if (!string.IsNullOrEmpty(enAB) && enAB.Split(new char[] { ',' })[0] == "1")
				{
					this.paraSet.EnableAnBiao = true;
				}
				var tech_ab = Convert.ToString(dv[0]["Tech_IsAnBiao"]);
				if (string.IsNullOrEmpty(tech_ab))
				{
					if (enAB.Split(new char[] { ',' }).Length > 1)
					{
						this.paraSet.MingAnBiao = enAB.Split(new char[] { ',' })[1];
					}
					else
					{
						this.paraSet.MingAnBiao = "0";
					}
				}
				else
				{
					this.paraSet.MingAnBiao = tech_ab;
				}

				this.paraSet.ResetCtls();
				this.tabPageTech.Text = base.GetPFDTypeRename("2") == "" ? "技术标评分参数" : base.GetPFDTypeRename("2");
				BindPFDDetail(2);
			}
		}

		/// <summary>
		/// Loads PFD rows of one type ordered by XH and rewrites display values in the DataTable:
		/// method codes become descriptions, XH gets a leading space, and min/max are formatted. It
		/// then moves dgvChuBuPFD onto the detailed or the preliminary tab and sets column
		/// visibility for that type.
		/// </summary>
		protected override void BindPFDDetail(int pfdType)
		{
			DataTable dt = new DB_PingBiao_PFD().GetList("PFDType =" + pfdType.ToString() + " and ClientGuid = '" + ClientGuid + "' order by XH asc").Tables[0];
			dt.Columns.Add("ordXH", typeof(double));
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				dt.Rows[i]["PingFenMethod"] = frmFrame_CanShuSZ.GetPFMethodDesc(dt.Rows[i]["PingFenMethod"].ToString());

				// ordXH holds a numeric sort key from the XH text; when RemovePoint's result does
				// not parse, decimal.MaxValue puts the row last.
				decimal iXH = 0;
				if (!decimal.TryParse(frmFrame_CanShuSZ.RemovePoint(dt.Rows[i]["XH"].ToString()), out iXH))
				{
					iXH = decimal.MaxValue;
				}
				dt.Rows[i]["ordXH"] = iXH;
				// The leading space is added after the sort key is taken, so it does not affect
				// ordering.
				dt.Rows[i]["XH"] = " " + dt.Rows[i]["XH"].ToString();
				var d = 0.0;
				// Type-2 bounds keep one decimal through GetPfd ("12" shows as "12.0", "12.345" as
				// "12.3"); other types use two fixed decimals, so 5 shows as "5.00".
				if (double.TryParse(dt.Rows[i]["D1Max"].ToString(), out d))
				{
					if (pfdType == 2)
					{
						var pfd = GetPfd(dt.Rows[i]["D1Max"].ToString());
						if (!string.IsNullOrEmpty(pfd))
						{
							dt.Rows[i]["D1Max"] = pfd;
						}
					}
					else
					{
						dt.Rows[i]["D1Max"] = Convert.ToDouble(dt.Rows[i]["D1Max"]).ToString("0.00");
					}
				}
				if (double.TryParse(dt.Rows[i]["D1Min"].ToString(), out d))
				{
					if (pfdType == 2)
					{
						var pfd = GetPfd(dt.Rows[i]["D1Min"].ToString());
						if (!string.IsNullOrEmpty(pfd))
						{
							dt.Rows[i]["D1Min"] = pfd;
						}
					}
					else
					{
						dt.Rows[i]["D1Min"] = Convert.ToDouble(dt.Rows[i]["D1Min"]).ToString("0.00");
					}
				}
			}
			// Types 1, 2, 3 and 9 are shown on TabPageXXPS; every other type is shown on
			// TabPageCBPS with the min, max and method columns hidden.
			if (pfdType == 1 || pfdType == 2 || pfdType == 3 || pfdType == 9)
			{
				if (pfdType == 2)
				{
					ToolStripStatusLabel itemZF = new ToolStripStatusLabel();
					itemZF.Name = "TechZF";

					// The technical total adds D1Max over leaf rows only, leaving out method '1'
					// rows, so parent scores are not counted a second time.
					DataView tdv = new DBHelper().Query_Table(" select XH, D1Max "
						+ " from  PingBiao_PFD "
						+ " where ClientGuid='" + ClientGuid + "' and "
						+ " PingFenMethod<>'1' and "
						+ " PFDType=2").DefaultView;
					BrivoFen.Bizlogic.Common.ComFunction.AddXHIsLeaf(tdv);
					var zf = 0.0;
					tdv.RowFilter = "isleaf=1";
					foreach (DataRowView drv in tdv)
					{
						var pfd = 0.0;
						if (double.TryParse(drv["D1Max"].ToString(), out pfd))
						{
							zf = zf + pfd;
						}
					}


					itemZF.Text = "技术标总分为：" + zf.ToString() + "分";
					itemZF.ForeColor = System.Drawing.Color.Red;
					// An earlier "TechZF" label is removed by key before the new one is added, so
					// the toolbar holds one total; with fewer than 4 items the label is just
					// appended.
					if (tsXXPS.Items.Count < 4)
					{
						tsXXPS.Items.Add(itemZF);
					}
					else
					{
						this.tsXXPS.Items.RemoveByKey(itemZF.Name);
						tsXXPS.Items.Add(itemZF);
					}

				}
				this.TabPageXXPS.Controls.Add(this.dgvChuBuPFD);
				this.dgvChuBuPFD.BringToFront();
				this.dgvChuBuPFD.Dock = System.Windows.Forms.DockStyle.Fill;
				tsCBPS.Visible = true;
				this.deleteColumn.Visible = true;
				// Scoring method "2" hides the min and max columns; any other value shows them.
				if (this.paraSet.PingFenMethod == "2")
				{
					this.dgvChuBuPFD.Columns["D1Min"].Visible = false;
					this.dgvChuBuPFD.Columns["D1Max"].Visible = false;
				}
				else
				{
					this.dgvChuBuPFD.Columns["D1Min"].Visible = true;
					this.dgvChuBuPFD.Columns["D1Max"].Visible = true;
				}
				this.dgvChuBuPFD.Columns["PingFenMethod"].Visible = true;
			}
			else
			{
				this.TabPageCBPS.Controls.Add(this.dgvChuBuPFD);
				this.dgvChuBuPFD.BringToFront();
				this.dgvChuBuPFD.Dock = System.Windows.Forms.DockStyle.Fill;
				// Type 5 is view-only here: the toolstrip, delete column and context menu are all
				// removed.
				if (pfdType == 5)
				{
					tsCBPS.Visible = false;
					this.deleteColumn.Visible = false;
					this.dgvChuBuPFD.ContextMenuStrip = null;
				}
				else
				{
					tsCBPS.Visible = true;
					this.deleteColumn.Visible = true;
					this.dgvChuBuPFD.ContextMenuStrip = this.cmsPFD;
				}
				this.dgvChuBuPFD.Columns["D1Min"].Visible = false;
				this.dgvChuBuPFD.Columns["D1Max"].Visible = false;
				this.dgvChuBuPFD.Columns["PingFenMethod"].Visible = false;
			}
			this.dgvChuBuPFD.AutoGenerateColumns = false;

			DataView dataView = dt.DefaultView;
			// AutoGenerateColumns is turned off before binding so only the designer columns
			// appear; the bound view is the result of TransformationDV applied to the table's
			// default view.
			dataView = BrivoFen.Bizlogic.Common.ComFunction.TransformationDV(dataView);
			this.dgvChuBuPFD.DataSource = dataView;
			XHColumn.Init(" ", 5);
			this.dgvChuBuPFD.ClearSelection();
			this.dgvChuBuPFD.Columns["PSBZ"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
		}

		/// <summary>
		/// Opens frmAddPFD for an existing row and rebinds after OK. A caller can pass the Row_ID
		/// as sender; otherwise the first selected grid row supplies it, and with no selection the
		/// id stays 0.
		/// </summary>
		protected override void EditPFD_Click(object sender, EventArgs e)
		{
			int iRow_id = 0;
			if (sender is int)
			{
				iRow_id = Convert.ToInt32(sender);
			}
			else
			{
				if (this.dgvChuBuPFD.SelectedRows.Count > 0)
				{
					iRow_id = Convert.ToInt32(this.dgvChuBuPFD.SelectedRows[0].Cells["Row_ID"].Value);
				}
			}
			frmAddPFD frmAdd = null;
			var pfdType = GetPFDType();
			// Detailed types 1, 2, 3 and 9 open the form in mode "1" with paraSet's PWS and
			// scoring method; other types open in mode "0" with both empty.
			if (pfdType == 1 || pfdType == 2 || pfdType == 3 || pfdType == 9)
			{
				frmAdd = new frmAddPFD("1", GetPFDType(), iRow_id, paraSet.PWS, paraSet.PingFenMethod, ClientGuid, CurrentClientPBBF);
			}
			else
			{
				frmAdd = new frmAddPFD("0", GetPFDType(), iRow_id, "", "", ClientGuid, CurrentClientPBBF);
			}
			frmAdd.ParentForm = this;
			frmAdd.Text = "修改评分点";
			if (frmAdd.ShowDialog() == DialogResult.OK)
			{
				BindPFDDetail(pfdType);
				BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
			}
		}

		/// <summary>
		/// Binds the FBTK rows of the given client ordered by Row_ID, renumbering OrderNum from 1,
		/// hiding key columns and adding a delete image column the first time only.
		/// </summary>
		protected override void BindFBTK(string ClientGuid)
		{
			var dv = new DB_PingBiao_ZB_FBTK().GetList("ClientGuid = '" + ClientGuid + "' Order By Row_ID asc").Tables[0];
			// OrderNum is rewritten in memory to 1..n following Row_ID order, so gaps left by
			// deleted rows do not show.
			for (int i = 0; i < dv.Rows.Count; i++)
			{
				dv.Rows[i]["OrderNum"] = i + 1;
			}
			dgvFBCases.DataSource = dv;
			dgvFBCases.Columns["OrderNum"].HeaderText = "序号 ";
			dgvFBCases.Columns["OrderNum"].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;

			dgvFBCases.Columns["OrderNum"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

			dgvFBCases.Columns["OrderNum"].SortMode = DataGridViewColumnSortMode.NotSortable;
			dgvFBCases.Columns["OrderNum"].ReadOnly = true;
			dgvFBCases.Columns["FeiBiaoReason"].HeaderText = "否决投标条款";	   

			dgvFBCases.Columns["FeiBiaoReason"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dgvFBCases.Columns["FeiBiaoReason"].ReadOnly = true;
			dgvFBCases.Columns["FeiBiaoReason"].SortMode = DataGridViewColumnSortMode.NotSortable;
			dgvFBCases.Columns["FeiBiaoReason"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;

			dgvFBCases.Columns["ClientGuid"].Visible = false;
			dgvFBCases.Columns["BiaoDuanGuid"].Visible = false;
			dgvFBCases.Columns["RowGuid"].Visible = false;
			dgvFBCases.Columns["Row_ID"].Visible = false;
			// The image column is created only when no "delete" column exists yet, so repeated
			// binds do not add duplicates.
			if (dgvFBCases.Columns["delete"] == null)
			{
				var imagecolumn = new DataGridViewImageColumn();
				imagecolumn.Name = "delete";
				imagecolumn.HeaderText = "删除";
				imagecolumn.Image = new ResourceManager(typeof(MenuBar)).GetObject("delete16") as System.Drawing.Image;
				imagecolumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
				imagecolumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				dgvFBCases.Columns.Add(imagecolumn);
			}
			dgvFBCases.ClearSelection();
		}

		/// <summary>
		/// Handles the FBTK context menu by item text. All three add captions insert the same blank
		/// row and select the last grid row; delete removes every selected row after confirmation;
		/// edit opens the FeiBiaoReason cell of the current row.
		/// </summary>
		protected override void cmsFBTK_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// The menu is hidden and pending grid edits are committed before the switch, so a
			// rebind does not lose text being typed.
			cmsFBTK.Hide();
			dgvFBCases.EndEdit();
			var model = new PingBiao_ZB_FBTK();
			switch (e.ClickedItem.Text)
			{
				case "新增废标条款":
					model = new PingBiao_ZB_FBTK();
					model.RowGuid = Guid.NewGuid().ToString();
					model.ClientGuid = ClientGuid;
					new DB_PingBiao_ZB_FBTK().Add(model);
					BindFBTK(ClientGuid);
					if (dgvFBCases.Rows.Count > 0)
						dgvFBCases.Rows[dgvFBCases.Rows.Count - 1].Selected = true;
					BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
					break;
				case "新增否决投标条款":
					model = new PingBiao_ZB_FBTK();
					model.RowGuid = Guid.NewGuid().ToString();
					model.ClientGuid = ClientGuid;
					new DB_PingBiao_ZB_FBTK().Add(model);
					BindFBTK(ClientGuid);
					if (dgvFBCases.Rows.Count > 0)
						dgvFBCases.Rows[dgvFBCases.Rows.Count - 1].Selected = true;
					BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
					break;
				case "新增无效条款":
					model = new PingBiao_ZB_FBTK();
					model.RowGuid = Guid.NewGuid().ToString();
					model.ClientGuid = ClientGuid;
					new DB_PingBiao_ZB_FBTK().Add(model);
					BindFBTK(ClientGuid);
					if (dgvFBCases.Rows.Count > 0)
						dgvFBCases.Rows[dgvFBCases.Rows.Count - 1].Selected = true;
					BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
					break;
				// Rows are deleted by Row_ID one by one, then the grid is rebound once. The
				// generated-file cleanup below runs even when nothing was deleted.
				case "删除选中条款":
					if (dgvFBCases.SelectedRows.Count == 0)
					{
						EpMsgBox.ShowWarning("请选择删除项");
					}
					else
					{
						if (EpMsgBox.ShowQuestionOKCancel("确定删除吗？"))
						{
							foreach (DataGridViewRow row in dgvFBCases.SelectedRows)
							{
								int iRow_ID = Convert.ToInt32(row.Cells["Row_ID"].Value);
								new DB_PingBiao_ZB_FBTK().Delete(iRow_ID);
							}
							BindFBTK(ClientGuid);
						}
					}

					BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
					break;
				case "编辑选中条款":
					if (dgvFBCases.SelectedRows.Count == 0)
					{
						EpMsgBox.ShowError("请选择编辑项");
						return;
					}
					// The whole column stays read-only and only the current row's cell is
					// unlocked, so BeginEdit edits that single cell.
					dgvFBCases.Columns["FeiBiaoReason"].ReadOnly = true;
					dgvFBCases.CurrentCell = dgvFBCases.CurrentRow.Cells["FeiBiaoReason"];
					dgvFBCases.CurrentRow.Cells["FeiBiaoReason"].ReadOnly = false;
					dgvFBCases.BeginEdit(false);
					break;
			}
		}

		/// <summary>
		/// Rebuilds the preliminary-review radio buttons from eight fixed type codes, keeping each
		/// code whose P{code}IsNeed flag in the current PBBF row contains "1", then loads the
		/// checked type through PSWays_Click.
		/// </summary>
		protected override void ShowCBPS()
		{
			var pbbfl = new PBBF();
			DataView pbbfDV = pbbfl.GetPBBFList();
			pbbfDV.RowFilter = "Mark = '" + CurrentClientPBBF + "'";
			// Dictionary insertion order sets the button order: 15, 5, 4, 6, 7, 8, 12, 13. Each
			// caption comes from the base rename or its built-in default.
			var ValueNameDic = new Dictionary<string, string>();
			ValueNameDic.Add("15", base.GetPFDTypeRename("15") == "" ? "报价合理性分析" : base.GetPFDTypeRename("15"));
			ValueNameDic.Add("5", base.GetPFDTypeRename("5") == "" ? "资格评审" : base.GetPFDTypeRename("5"));
			ValueNameDic.Add("4", base.GetPFDTypeRename("4") == "" ? "形式评审" : base.GetPFDTypeRename("4"));
			ValueNameDic.Add("6", base.GetPFDTypeRename("6") == "" ? "响应性评审" : base.GetPFDTypeRename("6"));
			ValueNameDic.Add("7", base.GetPFDTypeRename("7") == "" ? "施工组织设计评审" : base.GetPFDTypeRename("7"));
			ValueNameDic.Add("8", base.GetPFDTypeRename("8") == "" ? "有效性评审" : base.GetPFDTypeRename("8"));
			ValueNameDic.Add("12", base.GetPFDTypeRename("12") == "" ? "货物合格性评审" : base.GetPFDTypeRename("12"));
			ValueNameDic.Add("13", base.GetPFDTypeRename("13") == "" ? "售后服务评审" : base.GetPFDTypeRename("13"));

			flpPSWays.Controls.Clear();
			foreach (KeyValuePair<string, string> item in ValueNameDic)
			{
				if (pbbfDV[0]["P" + item.Key + "IsNeed"].ToString().Contains("1"))
				{
					RadioButton rb = new RadioButton();
					rb.Name = item.Key;
					rb.Text = item.Value;
					// Width grows with caption length: a 4-character caption gives (4 + 2) * 15 =
					// 90 pixels.
					rb.Width = (item.Value.Length + 2) * 15;
					flpPSWays.Controls.Add(rb);
					rb.Click += new EventHandler(this.PSWays_Click);
				}
			}
			// When GetChuBuPSTypeCode reports -1, meaning no type is checked, the first button is
			// checked; with no buttons none is.
			if (GetChuBuPSTypeCode() == -1)
			{
				if (flpPSWays.Controls.Count > 0)
				{
					((RadioButton)flpPSWays.Controls[0]).Checked = true;
				}
			}
			// Called with a null sender so the grid loads for the checked button without a real
			// click.
			PSWays_Click(null, EventArgs.Empty);
		}

        /// <summary>
        /// Reads the stored PingBiaoBF, or an empty string with no parameter row, and opens
        /// frmEditInstructions modeless, passing SetLabel so the form can push its note back into
        /// PBBFNote.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            string CurPBBF = "";
            DataTable dt = new DBHelper().Query("select * from PingBiao_Parameter where ClientGuid='" + ClientGuid + "'").Tables[0];
            if (dt.DefaultView.Count > 0)
            {
                CurPBBF = dt.DefaultView[0]["PingBiaoBF"].ToString();
            }
            var frmCom = new frmEditInstructions(this.cFileType, this.ClientGuid, CurPBBF, new SetLabelHandler(this.SetLabel));
            frmCom.Show();
        }

        /// <summary>
        /// Callback target: copies the static frmEditInstructions.pbbfNote into PBBFNote.
        /// </summary>
        private void SetLabel()
        {
            SetLabel(this.PBBFNote, frmEditInstructions.pbbfNote);
        }

        private void SetLabel(Label label, string note)
        {
            label.Text = note;
        }

		/// <summary>
		/// Switches the client to strMark. It calls PBBF.InsertPFDFromTemplate, writes a fresh
		/// PingBiao_Parameter row built from the PBBF list defaults, rebinds FBTK, handles the pfyz
		/// rules and reloads the form. Progress goes through GlobalCache from 0 to 100.
		/// </summary>
		public override void SavePBBF(string strClientGuid, FileType strFileType, string strMark)
		{
			// New parameters start at 50/50 for Eco and Tech and 0 for ZhongHe and QiTa, which
			// sums to the 100 that saveQZ requires.
			int defaultHeavyweights = 50;
			GlobalCache.Instance.OnInitProcessBar("保存评标办法", "", 100, 0);
			new PBBF().InsertPFDFromTemplate(strMark, strClientGuid);
			DataView dvPbbf = new PBBF().GetPBBFList();
			dvPbbf.RowFilter = "Mark = '" + strMark + "'";
			var model = new PingBiao_Parameter();
			var dbParameter = new DB_PingBiao_Parameter();
			model.PingBiaoBF = strMark;
			model.ClientGuid = strClientGuid;
			GlobalCache.Instance.OnProcess("记录评标办法", 10);
			// The distinct PWS/PFDType pairs are read after the insert, so GetPingFenPWS sees the
			// rows that were just added.
			DataView dvPws = new DBHelper().Query_Table("select distinct PWS,PFDType from PingBiao_PFD where  ClientGuid='" + strClientGuid + "'").DefaultView;
			model.Tech_PingFenMethod = GetPFMethod(dvPbbf[0], "TechPFMethod", "1");
			model.TechPWS = GetPingFenPWS(dvPws, dvPbbf[0]["TechPWS"], "2");
			model.Tech_PassPoint = Getdecimal(dvPbbf[0], "Tech_PassPoint", 100m);
			model.Tech_LastPassPoint = Getdecimal(dvPbbf[0], "Tech_LastPassPoint", 100m);
			// Tech_IsAnBiao is "1" only when the EnableAnBiao list holds ",1", as in "1,1"; "1,0"
			// or an empty value gives "0".
			if (dvPbbf[0]["EnableAnBiao"].ToString().Contains(",1"))
			{
				model.Tech_IsAnBiao = "1";
			}
			else
			{
				model.Tech_IsAnBiao = "0";
			}
			model.Econ_PingFenMethod = GetPFMethod(dvPbbf[0], "EcoPFMethod", "1");
			model.EconomicPWS = GetPingFenPWS(dvPws, dvPbbf[0]["EconPWS"], "1");
			model.Eco_PassPoint = GetString(dvPbbf[0], "Eco_PassPoint", "100");
			model.Eco_LastPassPoint = GetString(dvPbbf[0], "Eco_LastPassPoint", "100");
			model.ZongHePFMethod = GetPFMethod(dvPbbf[0], "ZongHePFMethod", "1");
			model.ZhPWS = GetPingFenPWS(dvPws, dvPbbf[0]["ZHPWS"], "3");
			model.Zh_LastPassPoint = GetString(dvPbbf[0], "Zh_LastPassPoint", "100");
			model.Zh_PassPoint = GetString(dvPbbf[0], "Zh_PassPoint", "100");
			model.QT_PingFenMethod = GetPFMethod(dvPbbf[0], "QTPFMethod", "1");
			model.QTPWS = GetPingFenPWS(dvPws, dvPbbf[0]["QTPWS"], "9").ToString();
			model.QT_LastPassPoint = GetString(dvPbbf[0], "QT_LastPassPoint", "100");
			model.QT_PassPoint = GetString(dvPbbf[0], "QT_PassPoint", "100");
			model.ChuBuPWS = GetString(dvPbbf[0], "ChuBuPWS", "1");
			model.Eco_Heavyweights = defaultHeavyweights;
			model.Tech_Heavyweights = defaultHeavyweights;
			model.ZhongHe_Heavyweights = decimal.Zero;
			model.QiTa_Heavyweights = decimal.Zero;
			GlobalCache.Instance.OnProcess("记录评标办法参数", 20);
			// The model is added when no row exists for the client and updated otherwise, so this
			// method also works right after toolBtnReset_Click has deleted the row.
			if (!new DB_PingBiao_Parameter().Exists(strClientGuid))
			{
				dbParameter.Add(model);
			}
			else
			{
				dbParameter.Update(model);
			}
			GlobalCache.Instance.OnProcess("更新评分点和废标条款", 80);
			BindFBTK(strClientGuid);
			GlobalCache.Instance.OnProcess("删除生成的招标文件", 90);
			if (GlobalCache.Instance.CurTemplate.FanBenType == "1")
			{
				BSTool.DeleteZhengWenAndFinalFile(strFileType, ClientGuid);
			}
			// The static note shared with frmEditInstructions is cleared, so a note for the
			// previous PBBF is not shown for the new one.
			frmEditInstructions.pbbfNote = "";
			if (QUAROVOExpandMenthod.IsNeedPfyz(strMark))
			{
				// For marks that need the pfyz rules, GetPfyz is called with true for the new
				// mark.
				QUAROVOExpandMenthod.GetPfyz(strMark, true);
			}
			// The reload runs last so the tabs, weights and buttons are rebuilt from the data just
			// written.
			frmFrame_CanShuSZ_Load(this, null);
			GlobalCache.Instance.OnProcess("保存评标办法完成", 99);
			GlobalCache.Instance.OnProcess("保存完成", 100);
			GlobalCache.Instance.OnInitProcessBar("", "", 100, 100);
		}

		/// <summary>
		/// After confirmation, deletes every PFD and parameter row of this client and re-runs
		/// SavePBBF with the current mark. Its defaults then replace all custom settings.
		/// </summary>
		private void toolBtnReset_Click(object sender, EventArgs e)
		{
			if (MsgBox.ShowQuestionYesNo("是否恢复评标办法默认值？"))
			{
				GlobalCache.Instance.OnInitProcessBar("恢复默认评审标准", "", 100, 0);
				new DBHelper().ExecuteSql("delete * from PingBiao_pfd where ClientGuid='" + ClientGuid + "'");
				new DBHelper().ExecuteSql("delete * from PingBiao_Parameter where ClientGuid='" + ClientGuid + "'");
				GlobalCache.Instance.OnProcess("恢复默认评审标准", 50);
				SavePBBF(ClientGuid, cFileType, CurrentClientPBBF);
				GlobalCache.Instance.OnProcess("恢复完成", 100);
				MsgBox.ShowInformation("恢复完成！");
			}
		}

		/// <summary>
		/// Imports a PBBF from an XML file: the PBBFSet node supplies the parameters, ZFMX nodes
		/// the totals and weights, and CBPS, EconomicCS, TechCS, ZhCS, QtCS and FBTKMX nodes the
		/// rows. The client's existing parameter, PFD and FBTK rows are deleted before the new ones
		/// are added.
		/// </summary>
		protected override void SetPFMethod(string AttachFilePath)
		{
			PingBiao_PFD cbpsModel = null, econModel = null, techModel = null, zhModel = null, qtModel = null;
			var doc = new XmlDocument();
			doc.Load(AttachFilePath);
			// The first PBBFSet at any depth is used; a file without one, or whose PBBFCode
			// IsSupportPBBF rejects, throws before anything is deleted.
			XmlNode pbbfNode = doc.DocumentElement.SelectSingleNode("descendant::PBBFSet");
			if (pbbfNode == null)
			{
				throw new EpToolException("当前文件未包含评标办法，导入评标办法失败！", EpToolException.ExceptionType.Excption);
			}
			if (!new DB_PingBiao_Parameter().IsSupportPBBF(pbbfNode.Attributes["PBBFCode"].Value))
			{
				throw new EpToolException("此工程的评标办法标识符为[" + pbbfNode.Attributes["PBBFCode"].Value + "]，不在当前模板支持范围内，无法导入！", EpToolException.ExceptionType.Excption);
			}
			var parameter = new PingBiao_Parameter();
			parameter.PingBiaoBF = pbbfNode.Attributes["PBBFCode"].Value;
			// IsAllowZGYS, TechAB and TechPFLX are read without null checks, so they must be
			// present; the later attributes are optional.
			parameter.YuShenIsNeed = pbbfNode.Attributes["IsAllowZGYS"].Value;
			parameter.Tech_IsAnBiao = pbbfNode.Attributes["TechAB"].Value;
			parameter.Tech_PingFenMethod = pbbfNode.Attributes["TechPFLX"].Value;
			if (pbbfNode.Attributes["EconPFLX"] != null)
			{
				parameter.Econ_PingFenMethod = pbbfNode.Attributes["EconPFLX"].Value;
			}
			if (pbbfNode.Attributes["ZHPFLX"] != null)
			{
				parameter.ZongHePFMethod = pbbfNode.Attributes["ZHPFLX"].Value;
			}
			if (pbbfNode.Attributes["QTPFLX"] != null)
			{
				parameter.QT_PingFenMethod = pbbfNode.Attributes["QTPFLX"].Value;
			}
			if (pbbfNode.Attributes["TechPWS"] != null && pbbfNode.Attributes["TechPWS"].Value != "")
			{
				parameter.TechPWS = Convert.ToInt32(pbbfNode.Attributes["TechPWS"].Value);
			}
			if (pbbfNode.Attributes["EconomicPWS"] != null && pbbfNode.Attributes["EconomicPWS"].Value != "")
			{
				parameter.EconomicPWS = Convert.ToInt32(pbbfNode.Attributes["EconomicPWS"].Value);
			}
			if (pbbfNode.Attributes["ZhPWS"] != null && pbbfNode.Attributes["ZhPWS"].Value != "")
			{
				parameter.ZhPWS = Convert.ToInt32(pbbfNode.Attributes["ZhPWS"].Value);
			}
			if (pbbfNode.Attributes["QTPWS"] != null)
			{
				parameter.QTPWS = pbbfNode.Attributes["QTPWS"].Value;
			}
			if (pbbfNode.Attributes["TechPassRate"] != null && pbbfNode.Attributes["TechPassRate"].Value != "")
			{
				parameter.Tech_PassPoint = Convert.ToDecimal(pbbfNode.Attributes["TechPassRate"].Value);
			}
			if (pbbfNode.Attributes["AllPassRate"] != null && pbbfNode.Attributes["AllPassRate"].Value != "")
			{
				parameter.Tech_LastPassPoint = Convert.ToDecimal(pbbfNode.Attributes["AllPassRate"].Value);
			}
			// ZFMX nodes with an empty Fz are skipped. ZfLx "1", "2" and "3" set the totals and
			// weights for Eco, Tech and Zonghe, and a QZ attribute that is missing or not numeric
			// throws.
			foreach (XmlNode zfNode in doc.GetElementsByTagName("ZFMX"))
			{
				if (zfNode.Attributes["Fz"] == null || string.IsNullOrEmpty(zfNode.Attributes["Fz"].Value))
				{
					continue;
				}
				switch (zfNode.Attributes["ZfLx"].Value.ToString())
				{
					case "1":
						parameter.TotalScore_Eco = zfNode.Attributes["Fz"].Value;
						parameter.Eco_Heavyweights = decimal.Parse(zfNode.Attributes["QZ"].Value);
						break;
					case "2":
						parameter.TotalScore_Tech = zfNode.Attributes["Fz"].Value;
						parameter.Tech_Heavyweights = decimal.Parse(zfNode.Attributes["QZ"].Value);
						break;
					case "3":
						parameter.TotalScore_Zonghe = zfNode.Attributes["Fz"].Value;
						parameter.ZhongHe_Heavyweights = decimal.Parse(zfNode.Attributes["QZ"].Value);
						break;
					default:
						break;
				}
			}
			if (pbbfNode.Attributes["bIsNeedShuangXinFeng"] != null && pbbfNode.Attributes["bIsNeedShuangXinFeng"].Value == "1")
			{
				parameter.IsNeedSecondEnvelope = "1";
			}
			parameter.ClientGuid = ClientGuid;
			// The parameter row is deleted and added again, not updated, so any columns not set
			// above are left at the model's defaults.
			new DB_PingBiao_Parameter().Delete(ClientGuid);
			new DB_PingBiao_Parameter().Add(parameter);

			new DB_PingBiao_PFD().DeleteByGuid(ClientGuid);
			// Each child of a CBPS node becomes a row whose PFDType is the parent's PSType and
			// whose name is the PSYS attribute.
			foreach (XmlNode cbpsNode in doc.GetElementsByTagName("CBPS"))
			{
				foreach (XmlNode itemNode in cbpsNode.ChildNodes)
				{
					GetPFDModel(itemNode, out cbpsModel);
					cbpsModel.PFDType = Convert.ToInt32(cbpsNode.Attributes["PSType"].Value);
					cbpsModel.PFDName = itemNode.Attributes["PSYS"].Value;
					new DB_PingBiao_PFD().Add(cbpsModel);
				}
			}
			foreach (XmlNode econNode in doc.GetElementsByTagName("EconomicCS"))
			{
				GetPFDModel(econNode, out econModel);
				econModel.PFDType = 1;
				if (econNode.Attributes["PFDDangCi"] != null)
				{
					econModel.PFDDangCi = econNode.Attributes["PFDDangCi"].Value;
				}
				// -99 is used when the node has no PWS of its own, and also whenever the imported
				// section PWS is 0 or -1, which overrides any node value.
				if (econNode.Attributes["EconomicPWS"] == null || string.IsNullOrEmpty(econNode.Attributes["EconomicPWS"].Value))
				{
					econModel.PWS = -99;
				}
				else
				{
					econModel.PWS = Convert.ToInt32(econNode.Attributes["EconomicPWS"].Value);
				}
				if (parameter.EconomicPWS == 0 || parameter.EconomicPWS == -1)
				{
					econModel.PWS = -99;
				}
				new DB_PingBiao_PFD().Add(econModel);
			}
			foreach (XmlNode techNode in doc.GetElementsByTagName("TechCS"))
			{
				GetPFDModel(techNode, out techModel);
				if (techNode.Attributes["PFDDangCi"] != null)
				{
					techModel.PFDDangCi = techNode.Attributes["PFDDangCi"].Value;
				}
				techModel.PFDType = 2;
				// Tech rows differ: a section PWS of 0 or -1 sets -99, which the next check turns
				// into 0, so those rows are stored with PWS 0 instead of -99.
				if (Convert.ToString(parameter.TechPWS) == "0" || Convert.ToString(parameter.TechPWS) == "-1")
				{
					techModel.PWS = -99;
				}
				if (techModel.PWS == -99)
				{
					techModel.PWS = 0;
				}
				new DB_PingBiao_PFD().Add(techModel);
			}
			foreach (XmlNode zhNode in doc.GetElementsByTagName("ZhCS"))
			{
				GetPFDModel(zhNode, out zhModel);
				zhModel.PFDType = 3;
				if (zhNode.Attributes["PFDDangCi"] != null)
				{
					zhModel.PFDDangCi = zhNode.Attributes["PFDDangCi"].Value;
				}
				if (zhNode.Attributes["ZhPWS"] == null || string.IsNullOrEmpty(zhNode.Attributes["ZhPWS"].Value))
				{
					zhModel.PWS = -99;
				}
				else
				{
					zhModel.PWS = Convert.ToInt32(zhNode.Attributes["ZhPWS"].Value);
				}
				if (Convert.ToString(parameter.ZhPWS) == "0" || Convert.ToString(parameter.ZhPWS) == "-1")
				{
					zhModel.PWS = -99;
				}
				new DB_PingBiao_PFD().Add(zhModel);
			}
			foreach (XmlNode qtNode in doc.GetElementsByTagName("QtCS"))
			{
				GetPFDModel(qtNode, out qtModel);
				qtModel.PFDType = 9;
				if (qtNode.Attributes["PFDDangCi"] != null)
				{
					qtModel.PFDDangCi = qtNode.Attributes["PFDDangCi"].Value;
				}
				if (qtNode.Attributes["QTPWS"] == null || string.IsNullOrEmpty(qtNode.Attributes["QTPWS"].Value))
				{
					qtModel.PWS = -99;
				}
				else
				{
					qtModel.PWS = Convert.ToInt32(qtNode.Attributes["QTPWS"].Value);
				}
				if (Convert.ToString(parameter.QTPWS) == "0" || Convert.ToString(parameter.QTPWS) == "-1")
				{
					qtModel.PWS = -99;
				}
				new DB_PingBiao_PFD().Add(qtModel);
			}

			// FBTK rows are replaced in file order, with OrderNum taken from Xh and the text from
			// FBNR.
			new DB_PingBiao_ZB_FBTK().DeleteByGuid(ClientGuid);
			XmlNodeList fbtkNodes = doc.GetElementsByTagName("FBTKMX");
			for (int i = 0; i < fbtkNodes.Count; i++)
			{
				var fbtk = new PingBiao_ZB_FBTK();
				fbtk.OrderNum = Convert.ToInt32(fbtkNodes[i].Attributes["Xh"].Value);
				fbtk.FeiBiaoReason = fbtkNodes[i].Attributes["FBNR"].Value;
				fbtk.ClientGuid = ClientGuid;
				new DB_PingBiao_ZB_FBTK().Add(fbtk);
			}
		}

		/// <summary>
		/// Deletes one PFD row after refusing when it has children, then closes the gap by lowering
		/// the XH of the siblings after it by one step.
		/// </summary>
		protected override void BindPFDDetail_DeL(int pfdType, int row_id)
		{
			string strWhere = " Row_ID=" + row_id.ToString();
			string strXH = new DB_PingBiao_PFD().Select(strWhere)[0]["XH"].ToString();
			// A child is any row whose XH starts with the deleted XH plus a dot; deleting "3"
			// while "3.1" exists shows a warning and deletes nothing.
			string strCount = "select count(*) from PingBiao_PFD where PFDType =" + pfdType.ToString() + " and ClientGuid = '" + ClientGuid + "' and XH like '" + strXH + ".%'";
			if (int.Parse(new DBHelper().GetSingle(strCount).ToString()) > 0)
			{
				EpMsgBox.ShowWarning("您删除的结点还存在子项，请先删除子项后再操作！");
				return;
			}
			double upperXH = 0;
			double step = 0;
			// A dotted XH steps by 0.1 up to the next whole number; a whole XH steps by 1 up to
			// the highest XH plus 1. Deleting "3" when the highest is 5 renumbers 4 to 3 and 5 to
			// 4.
			if (strXH.Contains("."))
			{
				step = 0.1;
				upperXH = int.Parse(strXH.Substring(0, strXH.IndexOf("."))) + 1;
			}
			else
			{
				string strMax = "select max(CAST(xh as SIGNED)) from PingBiao_PFD where PFDType =" + pfdType.ToString() + " and ClientGuid = '" + ClientGuid + "'";
				upperXH = double.Parse(new DBHelper().GetSingle(SqlConvert.SelectMax(strMax)).ToString()) + 1;
				step = 1;
			}
			string strFilter = "PFDType =" + pfdType.ToString() + " and ClientGuid = '" + ClientGuid + "' and CAST(xh as SIGNED) > " + strXH + " and CAST(xh as SIGNED)<" + upperXH.ToString() + " order by XH asc";
			foreach (DataRow row in new DB_PingBiao_PFD().GetList(SqlConvert.SelectMax(strFilter)).Tables[0].Rows)
			{
				string newXH = (double.Parse(row["XH"].ToString()) - step).ToString();
				string sql = "update PingBiao_PFD set XH='" + newXH + "' where PFDType=" + pfdType.ToString() + "  and ClientGuid='" + ClientGuid + "'and Row_ID=" + row["Row_ID"];
				new DBHelper().ExecuteSql(sql);
			}
			// The row itself is deleted last, after its siblings have been renumbered.
			new DB_PingBiao_PFD().Delete(row_id);
		}

		/// <summary>
		/// Called on every outer tab switch. It saves the HTML editor when the supplementary tab is
		/// selected, saves weights when the panel is shown, and removes FBTK rows that
		/// DeleteAllNullFBTK treats as empty.
		/// </summary>
		public override void SaveEpForm()
		{
			if (TabCtlCanShuSZ.SelectedTab == this.tabPageBuChong)
			{
				// With no editor in panelBuChong there is nothing to save, and the method returns
				// before the weight and FBTK steps.
				if (panelBuChong.Controls.Count == 0)
				{
					return;
				}
				frmHtmEdit htmEdit = panelBuChong.Controls[0] as frmHtmEdit;
				if (htmEdit != null)
				{
					htmEdit.SaveEpForm();
				}
			}
			if (flowLayoutPanel1.Visible)
			{
				saveQZ();
			}
			new DB_PingBiao_ZB_FBTK().DeleteAllNullFBTK(ClientGuid);
		}

        #region 重设权重
        /// <summary>
        /// Checks and stores the four weights. All boxes must be non-empty and sum to exactly 100,
        /// such as 40 + 60 + 0 + 0. The update and cleanup are skipped when Eco, Tech and ZhongHe
        /// already match the stored values.
        /// </summary>
        protected void saveQZ()
		{
            try
            {
                string pfdMsg = "";
                // All empty boxes are reported together in one message, using the caption labels
                // for the names.
                if (txtEco_Heavyweights.Text == "")
                {                  pfdMsg = pfdMsg + label3.Text + "不能设置为空。 ";
                }
                if (txtTech_Heavyweights.Text == "")
                {                   pfdMsg = pfdMsg + label6.Text + "不能设置为空。 ";
                }
                if (txtZhongHe_Heavyweights.Text == "")
                {                  pfdMsg = pfdMsg + label8.Text + "不能设置为空。 ";
                }
                if (txtQiTa_Heavyweights.Text == "")
                {                     pfdMsg = pfdMsg + label10.Text + "不能设置为空。 ";
                }
                if (pfdMsg != "")
                {
                    MsgBox.ShowError(pfdMsg);                    return;
                }


                // Non-numeric text throws here and is reported by the catch below as a failed
                // save.
                if (Convert.ToDouble(txtEco_Heavyweights.Text
                    ) + Convert.ToDouble(txtTech_Heavyweights.Text
                    ) + Convert.ToDouble(txtZhongHe_Heavyweights.Text
                    ) + Convert.ToDouble(txtQiTa_Heavyweights.Text
                    ) != 100.0)
                {
                    MsgBox.ShowError("得分权重总和必须为100%");
                    return;
                }
                else
                {
                    var dbBll = new DB_PingBiao_Parameter();
                    var pm = dbBll.GetModel(ClientGuid);
                    // GetModel must return a row for this client; with no parameter row the
                    // property access throws into the same catch.
                    if (pm.Eco_Heavyweights == decimal.Parse(txtEco_Heavyweights.Text
                        ) && pm.Tech_Heavyweights == decimal.Parse(txtTech_Heavyweights.Text
                        ) && pm.ZhongHe_Heavyweights == decimal.Parse(txtZhongHe_Heavyweights.Text))
                    {
                        return;
                    }
                    pm.Eco_Heavyweights = decimal.Parse(txtEco_Heavyweights.Text
                         );
                    pm.Tech_Heavyweights = decimal.Parse(txtTech_Heavyweights.Text
                         );
                    pm.ZhongHe_Heavyweights = decimal.Parse(txtZhongHe_Heavyweights.Text
                        );
                    pm.QiTa_Heavyweights = decimal.Parse(txtQiTa_Heavyweights.Text
                        );
                    dbBll.Update(pm);
                    BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError("保存权重失败!" + ex.Message);
            }
		}
		#endregion

		/// <summary>
		/// Opens frmAddPFD for a new row, with Row_ID -1, in detailed mode "1" for types 1, 2, 3
		/// and 9 and in preliminary mode "0" otherwise, then rebinds after OK.
		/// </summary>
		protected override void AddPFD_Click(object sender, EventArgs e)
		{
			frmAddPFD frmAdd = null;
			var pfdType = GetPFDType();
			if (pfdType == 1 || pfdType == 2 || pfdType == 3 || pfdType == 9)
			{
				// The PBBF passed in is the combo's current selection, whereas EditPFD_Click
				// passes CurrentClientPBBF.
				frmAdd = new frmAddPFD("1", pfdType, -1, paraSet.PWS, paraSet.PingFenMethod, ClientGuid, cboBoxPBBF.SelectedValue.ToString());
				frmAdd.Text = "新增评分点-详细评审";
			}
			else
			{
				frmAdd = new frmAddPFD("0", pfdType, -1, "", "", ClientGuid, cboBoxPBBF.SelectedValue.ToString());
				frmAdd.Text = "新增评分点-初步评审";
			}
			frmAdd.ParentForm = this;
			if (frmAdd.ShowDialog() == DialogResult.OK)
			{
				BindPFDDetail(pfdType);
				BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
			}
		}

		/// <summary>
		/// Formats a number string to one decimal for display: "12" gives "12.0" and "12.345" gives
		/// "12.3". Text that already has exactly one decimal, such as "12.3", returns "" and the
		/// caller keeps the original.
		/// </summary>
		public string GetPfd(string pfd)
		{
			var result = "";
			try
			{
				if (pfd.Contains("."))
				{
					if (pfd.Substring(pfd.IndexOf(".")).Length > 2)
					{
						result = pfd.Substring(0, pfd.IndexOf(".") + 2);
					}
				}
				else
				{
					result = pfd + ".0";
				}
			}
			catch (System.Exception)
			{
				result = "";
			}

			return result;
		}

		/// <summary>
		/// Takes the Row_ID from the first selected grid row, or from an int sender when no row is
		/// selected. With an id, asks for confirmation, deletes through BindPFDDetail_DeL and
		/// rebinds.
		/// </summary>
		protected override void DelPFD_Click(object sender, EventArgs e)
		{
			int row_id = 0;
			if (dgvChuBuPFD.SelectedRows.Count > 0)
			{
				row_id = Convert.ToInt32(dgvChuBuPFD.SelectedRows[0].Cells["Row_ID"].Value);
			}
			else if (sender is int)
			{
				row_id = Convert.ToInt32(sender);
			}
			// A Row_ID of 0 means nothing was found to delete.
			if (row_id == 0)
			{
				EpMsgBox.ShowError("请选择删除项");
			}
			else
			{
				// ServiceNotification shows this box as a service-notification message box, not
				// one owned by this form.
				if (MessageBox.Show("确定删除吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, MessageBoxOptions.ServiceNotification) == DialogResult.OK)
				{
					BindPFDDetail_DeL(GetPFDType(), row_id);
					BindPFDDetail(GetPFDType());
				}
			}
			BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
		}
		/// <summary>
		/// Downloads the PBBF data for this section from the web service, saves the XML under
		/// TemplateSavaPath, hands it to ZDPbbfHelper.InsertZDPFDF and reloads the form on success;
		/// every failure shows a message and changes nothing in the form.
		/// </summary>
		private void toolBtnZDPBBF_Click(object sender, EventArgs e)
		{
			try
			{
				var temp = new BrivoFen.Bizlogic.AccessDAL.BiaoDuanInfoEx();
				// The biaoduanguid stored in BiaoDuanInfoEx is required; without it the user is
				// asked to synchronise first.
				string biaoduanguid = temp.GetExValue("biaoduanguid");
				if (string.IsNullOrEmpty(biaoduanguid))
				{
					MsgBox.ShowInformation("请先同步项目信息！");
					return;
				}
				string s = "";
				// The UpdateBDUrl app setting replaces the service URL only when it is non-empty.
				string Url = System.Configuration.ConfigurationManager.AppSettings["UpdateBDUrl"];
				GlobalCache.Instance.Log.Info("获取网上评标办法参数：Url:" + Url);
				GlobalCache.Instance.Log.Info("标段ZDBiaoDuanGuid：" + biaoduanguid + " ；评标办法code：" + CurrentClientPBBF);
				var x = new InfoToZhaoBiaoWebServiceService();
				if (!string.IsNullOrEmpty(Url))
				{
					x.Url = Url;
				}
				string res = x.GetZDBDPFDINFO(s, "ALVORIO", "", biaoduanguid, CurrentClientPBBF);
				if (string.IsNullOrEmpty(res))
				{
					MsgBox.ShowInformation("未获取到评标办法：请确认当前选择的范本模本和采购方案中评标办法是否匹配！");
					return;
				}
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(res);

				string saveXmlPath = GlobalCache.Instance.CurBiaoDuan.TemplateSavaPath + "\\QUAROVOPbbf";
				if (!System.IO.Directory.Exists(saveXmlPath))
				{
					System.IO.Directory.CreateDirectory(saveXmlPath);
				}
				// Each download is kept in its own GUID-named file, and that path is what
				// InsertZDPFDF reads.
				string savePath = saveXmlPath + "\\ZDPbbf" + Guid.NewGuid().ToString() + ".xml";
				doc.Save(savePath);
				//只要表PingBiao_Eval_FormulaList存在，即认为可以插入办法
				XmlNodeList nodelist = doc.SelectNodes("/xmlroot/PingBiao_Eval_FormulaList");
				if (nodelist.Count < 1)
				{
					GlobalCache.Instance.Log.Info("获取的评标办法数据为空" +doc.InnerText);
					MsgBox.ShowInformation("获取示例集团评标办法失败：请确认当前选择的范本模本和采购方案中评标办法是否匹配！");
					return;
				}

				//评标办法的types就是Mark属性
				ZDPbbfHelper zd = new ZDPbbfHelper();
				bool success = zd.InsertZDPFDF(CurrentClientPBBF, ClientGuid, savePath, cFileType);
				if (success)
				{
					MsgBox.ShowInformation("获取评标办法成功！");
					// On success the load handler runs again with this click's arguments to
					// rebuild the form from the new data.
					frmFrame_CanShuSZ_Load(sender,e);
				}
				else
				{
					MsgBox.ShowInformation("获取示例集团评标办法失败：请确认当前选择的范本模本和采购方案中评标办法是否匹配！");
				}

			}
			catch (Exception ex)
			{
				GlobalCache.Instance.Log.Info("获取示例集团评标办法失败：" + ex);
				MsgBox.ShowError("获取示例集团评标办法失败：请确认当前选择的范本模本和采购方案中评标办法是否匹配！");
			}

		}
		/// <summary>
		/// With CheckFB true, writes paraSet's technical settings straight into PingBiao_Parameter
		/// and adjusts type-2 PFD PWS values; otherwise the base SaveTech is used. Errors are
		/// logged and shown, not rethrown.
		/// </summary>
		protected override void SaveTech()
		{
			try
			{
				if (new QUAROVOExpandMenthod().CheckFB())
				{
					string pfType = "2";
					new DBHelper().ExecuteSql("Update PingBiao_Parameter Set TechPWS='" + paraSet.PWS + "',Tech_PingFenMethod='" + paraSet.PingFenMethod + "',Tech_IsAnBiao='" + paraSet.MingAnBiao + "',Tech_PassPoint=" + paraSet.PassPoint + ",Tech_LastPassPoint=" + paraSet.LastPassPoint + " where ClientGuid='" + ClientGuid + "'");
					// PWS "0" or "-1" clears every type-2 pws except -2; PWS "-99" turns stored
					// -100 values into 0. Other PWS values leave the rows alone.
					if (paraSet.PWS == "0" || paraSet.PWS == "-1")
						new DBHelper().ExecuteSql("update PingBiao_pfd set pws =null where ClientGuid='" + ClientGuid + "' and PFDType=" + pfType + " and pws<>-2");
					else if (paraSet.PWS == "-99")
						new DBHelper().ExecuteSql("update PingBiao_pfd set pws =0 where  ClientGuid='" + ClientGuid + "' and PFDType=" + pfType + " and pws=-100");
					// Only the final file is deleted here, via DeleteFinalFile, not the ZhengWen
					// one.
					BSTool.DeleteFinalFile(cFileType, ClientGuid);
				}
				else
				{
					base.SaveTech();
				}

			}
			catch (Exception ex)
			{
				GlobalCache.Instance.Log.Error("保存设置失败！", ex);
				MsgBox.ShowError("保存设置失败：" + ex.Message);
			}
		}
		/// <summary>
		/// Same as SaveTech for the economic section, writing EconomicPWS and the Eco columns and
		/// adjusting type-1 PFD rows.
		/// </summary>
		protected override void SaveEcon()
		{
			try
			{
				if (new QUAROVOExpandMenthod().CheckFB())
				{
					string pfType = "1";
					new DBHelper().ExecuteSql("Update PingBiao_Parameter Set EconomicPWS='" + paraSet.PWS + "',Econ_PingFenMethod='" + paraSet.PingFenMethod + "',Eco_PassPoint=" + paraSet.PassPoint + ",Eco_LastPassPoint=" + paraSet.LastPassPoint + " where ClientGuid='" + ClientGuid + "'");
					if (paraSet.PWS == "0" || paraSet.PWS == "-1")
						new DBHelper().ExecuteSql("update PingBiao_pfd set pws =null where ClientGuid='" + ClientGuid + "' and PFDType=" + pfType + " and pws<>-2");
					else if (paraSet.PWS == "-99")
						new DBHelper().ExecuteSql("update PingBiao_pfd set pws =0 where  ClientGuid='" + ClientGuid + "' and PFDType=" + pfType + " and pws=-100");
					BSTool.DeleteFinalFile(cFileType, ClientGuid);
				}
				else
				{
					base.SaveEcon();
				}
			}
			catch (Exception ex)
			{
				GlobalCache.Instance.Log.Error("保存设置失败！", ex);
				MsgBox.ShowError("保存设置失败：" + ex.Message);
			}
		}

		/// <summary>
		/// 添加新评分原则
		/// </summary>
		private void addPFYZbtn_Click(object sender, EventArgs e)
		{
			// After OK the list is reloaded through ShowPFYZ.
			var f = new frmAddPingFenYuanZe() { IsEdit = false };
			if (f.ShowDialog() == DialogResult.OK)
			{
				ShowPFYZ();
			}
			return;
		}

		/// <summary>
		/// 编辑或者删除当前评分原则
		/// </summary>
		private void dgvPXYZ_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Header clicks have RowIndex -1 and are ignored; a click in any column other than the
			// two image columns does nothing.
			if (e.RowIndex < 0)
			{
				return;
			}
			var columname = dgvPXYZ.Columns[e.ColumnIndex].Name;
			// The hidden pfGuid cell holds KeyName, the value EditPFYZ and DelPFD use to find the
			// BiaoDuanInfoEx row.
			var pfGuid = dgvPXYZ.Rows[e.RowIndex].Cells["pfGuid"].Value.ToString();
			if (columname.Equals("editepfyz"))
			{
				EditPFYZ(pfGuid);
			}
			else if (columname.Equals("deletepfyz"))
			{
				DelPFD(pfGuid);
			}
		}

		/// <summary>
		/// 编辑当前评分原则
		/// </summary>
		/// <param name="pfGuid"></param>
		public void EditPFYZ(string pfGuid)
		{
			// Opens the same dialog as addPFYZbtn_Click in edit mode for the given key and reloads
			// the list after OK.
			var f = new frmAddPingFenYuanZe() { IsEdit = true, pfGuid = pfGuid };
			if (f.ShowDialog() == DialogResult.OK)
			{
				ShowPFYZ();
			}

			return;
		}

		/// <summary>
		/// 删除评分原则
		/// </summary>
		/// <param name="pfGuid"></param>
		public void DelPFD(string pfGuid)
		{
			var rz = EpMsgBox.ShowQuestionOKCancel("确定删除吗？");

			if (rz)
			{
				// Deletes the BiaoDuanInfoEx row whose KeyName is pfGuid after confirmation, then
				// clears generated files and reloads the list.
				var datarow = new DBHelper().ExecuteNonQuery("delete from BiaoDuanInfoEx where KeyName='" + pfGuid + "'");
				MsgBox.ShowInformation("删除成功！");
				BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
				ShowPFYZ();
			}

		}

		/// <summary>
		/// 加载综合评分原则
		/// </summary>
		public void ShowPFYZ()
		{
			// Reads KeyName and KeyValue of every BiaoDuanInfoEx row with ExternVal 'pfyz'; the
			// grid columns bind to these two names through DataPropertyName.
			var strSql = new StringBuilder();
			strSql.Append(" select KeyName,KeyValue");
			strSql.Append(" from BiaoDuanInfoEx");
			strSql.Append(" where ExternVal='pfyz'");
			var dv = new DBHelper().ExecuteDataView(strSql.ToString());
			this.dgvPXYZ.DataSource = dv;
		}
	}
}
