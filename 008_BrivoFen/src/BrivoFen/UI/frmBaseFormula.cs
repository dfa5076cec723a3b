/*
 * Shows a popup list of base formulas and hands the one the user picks back to the caller. The
 * list is read from formula.xml under the current template's folder and kept to one category by
 * Type. It is narrowed further by the formula-id list stored on the project's PBBF row. On load
 * the grid is bound and the bookkeeping columns are hidden. Clicking a data row copies its name,
 * note and parameter into the public fields, sets DialogResult to OK and closes the form.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System;
using Alvorio.CtlSkin;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.UI.Dataset;
using AlvorioWinLib.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.ZTB.Core;
using Alvorio.Controls;

namespace BrivoFen.UI
{
    /// <summary>
    /// 基础公式维护
    /// </summary>
    public class frmBaseFormula : Alvorio.CtlSkin.PopupBaseForm
    {
        /// <summary>
        /// Chooses the category. It is compared with BFClassify%2 and also picks which PBBF column
        /// supplies the allowed ids.
        /// </summary>
        int Type = 0;
        /// <summary>
        /// Stays empty until a row is clicked. Callers should read these three fields only after
        /// the dialog returns OK.
        /// </summary>
        public string m_Note = "";
        public string m_Param = "";
        public string m_FormulaName = "";
        /// <summary>
        /// 项目Guid
        /// </summary>
        public string ClientGuid = "";

        private System.ComponentModel.IContainer components = null;
        protected Alvorio.CtlSkin.EpDataGridView dgvBase;
        private System.Windows.Forms.DataGridViewTextBoxColumn FormulaId;
        private System.Windows.Forms.DataGridViewTextBoxColumn FormulaName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Note;
        private System.Windows.Forms.DataGridViewTextBoxColumn Param;

        #region 构造
        public frmBaseFormula(int Type)
        {
            // ClientGuid is cleared here, so callers must set it after construction and before the
            // form loads, because BindBase reads it.
            this.ClientGuid = "";
            this.Type = Type;
            InitializeComponent();
            this.dgvBase.SetDefaultStyle();
        }
        #endregion
        public virtual  void BindBase(int Type)
        {
            //选用的公式
            string path = BrivoFen.Bizlogic.FileOpi.GetTemplateDir() + @"\" + BrivoFen.Bizlogic.Component.GlobalCache.Instance.CurTemplate.TemplateCode + @"\" + BrivoFen.Bizlogic.Component.GlobalCache.Instance.CurTemplate.TemplateGuid + @"\formula.xml";
            DataTable dt = new DataTable();
            dt.ReadXml(path);

            DataView dv = dt.DefaultView;
            // Keeps rows whose BFClassify remainder equals Type. For example, Type 1 keeps
            // BFClassify 1, 3 and 5.
            dv.RowFilter = "(BFClassify%2)=" + Type + " ";

            DataView dv2 = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["PBBF"].DefaultView;
            // Selects the PBBF row whose Guid is the one GetPBBF returns for ClientGuid. If no row
            // matches, only the category filter applies.
            dv2.RowFilter = "Guid='" + new DB_PingBiao_Parameter().GetPBBF(ClientGuid) + "'";

            if (dv2.Count > 0)
            {
                string valuestr = "";
                if (Type == 0)//Type为0，取基础资格初筛公式
                {
                    valuestr = dv2[0]["BaseFormulaFilter"].ToString();
                }
                else if (Type == 1)//Type为1，取基础自动化评审公式
                {
                    valuestr = dv2[0]["BaseFormulaScore"].ToString();
                }
                else if (Type == 2)
                {
                    valuestr = dv2[0]["BaseFormulaAward"].ToString();
                }

                // Turns a stored list such as ";3;7;12;" into "3,7,12", which yields the filter
                // "FormulaId in (3,7,12)". An empty list adds no id restriction.
                valuestr = valuestr.TrimStart(';').TrimEnd(';');//去掉首位的';'
                valuestr = valuestr.Replace(";", ",");

                if (!string.IsNullOrEmpty(valuestr))
                {
                    dv.RowFilter += " and FormulaId in (" + valuestr + ")";
                }
            }

            // Sorts the rows by Note and clears the selection, so no row appears picked before the
            // user clicks.
            dv.Sort = "Note";
            dgvBase.DataSource = dv;
            dgvBase.ClearSelection();
        }
        private void dgvBase_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void frmBaseFormula_Load(object sender, EventArgs e)
        {
            ControlMethod.DrawDataGrid(this.dgvBase);
            this.BindBase(this.Type);
            // FormulaId is a designer column and always exists. The other three columns are
            // checked first because they appear only if the bound data brings them.
            this.dgvBase.Columns["FormulaId"].Visible = false;
            if (this.dgvBase.Columns.Contains("CreateDate"))
            {
                this.dgvBase.Columns["CreateDate"].Visible = false;
            }
            if (this.dgvBase.Columns.Contains("UserEdit2"))
            {
                this.dgvBase.Columns["UserEdit2"].Visible = false;
            }
            if (this.dgvBase.Columns.Contains("BFClassify"))
            {
                this.dgvBase.Columns["BFClassify"].Visible = false;
            }
        }

        protected virtual void dgvBase_CellClick_1(object sender, DataGridViewCellEventArgs e)
        {
            // A negative RowIndex means the header was clicked, which selects nothing.
            if (e.RowIndex < 0)
                return;

            // Reads SelectedRows[0] rather than e.RowIndex. With FullRowSelect on and MultiSelect
            // off, the clicked row is the single selected row.
            m_FormulaName = this.dgvBase.SelectedRows[0].Cells["FormulaName"].Value.ToString();
            m_Note = this.dgvBase.SelectedRows[0].Cells["Note"].Value.ToString();
            m_Param = this.dgvBase.SelectedRows[0].Cells["Param"].Value.ToString();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Releases designer components before the base form disposes itself.
        /// </summary>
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvBase = new Alvorio.CtlSkin.EpDataGridView();
            this.FormulaId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FormulaName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Param = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBase)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvBase
            // 
            this.dgvBase.AllowUserToAddRows = false;
            this.dgvBase.AllowUserToDeleteRows = false;
            this.dgvBase.AllowUserToResizeColumns = false;
            this.dgvBase.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(231, 246, 253);
            this.dgvBase.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvBase.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgvBase.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvBase.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvBase.ColumnFont = null;
            this.dgvBase.ColumnForeColor = System.Drawing.Color.Empty;
            this.dgvBase.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(247, 246, 239);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBase.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvBase.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBase.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FormulaId,
            this.FormulaName,
            this.Note,
            this.Param});
            this.dgvBase.ColumnSelectBackColor = System.Drawing.Color.Empty;
            this.dgvBase.ColumnSelectForeColor = System.Drawing.Color.Empty;
            this.dgvBase.Cursor = System.Windows.Forms.Cursors.Hand;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(59, 188, 240);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBase.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBase.EnableHeadersVisualStyles = false;
            this.dgvBase.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dgvBase.HeadFont = new System.Drawing.Font("宋体", 9F);
            this.dgvBase.HeadSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvBase.Location = new System.Drawing.Point(4, 29);
            this.dgvBase.MultiSelect = false;
            this.dgvBase.Name = "dgvBase";
            this.dgvBase.ReadOnly = true;
            this.dgvBase.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvBase.RowHeadersVisible = false;
            this.dgvBase.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBase.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvBase.RowTemplate.Height = 23;
            this.dgvBase.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBase.Size = new System.Drawing.Size(687, 427);
            this.dgvBase.TabIndex = 3;
            this.dgvBase.TitleBack = null;
            this.dgvBase.TitleBackColorBegin = System.Drawing.Color.White;
            this.dgvBase.TitleBackColorEnd = System.Drawing.Color.FromArgb(83, 196, 242);
            this.dgvBase.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBase_CellClick_1);
            this.dgvBase.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBase_CellClick);
            // 
            // FormulaId
            // 
            this.FormulaId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.FormulaId.DataPropertyName = "FormulaId";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            this.FormulaId.DefaultCellStyle = dataGridViewCellStyle5;
            this.FormulaId.Frozen = true;
            this.FormulaId.HeaderText = "编号";
            this.FormulaId.Name = "FormulaId";
            this.FormulaId.ReadOnly = true;
            this.FormulaId.Width = 65;
            // 
            // FormulaName
            // 
            this.FormulaName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.FormulaName.DataPropertyName = "FormulaName";
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.FormulaName.DefaultCellStyle = dataGridViewCellStyle6;
            this.FormulaName.HeaderText = "公式名称";
            this.FormulaName.Name = "FormulaName";
            this.FormulaName.ReadOnly = true;
            this.FormulaName.Width = 65;
            // 
            // Note
            // 
            this.Note.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Note.DataPropertyName = "Note";
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Note.DefaultCellStyle = dataGridViewCellStyle7;
            this.Note.HeaderText = "说明";
            this.Note.Name = "Note";
            this.Note.ReadOnly = true;
            // 
            // Param
            // 
            this.Param.DataPropertyName = "Param";
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            this.Param.DefaultCellStyle = dataGridViewCellStyle8;
            this.Param.HeaderText = "参数";
            this.Param.Name = "Param";
            this.Param.ReadOnly = true;
            this.Param.Visible = false;
            // 
            // frmBaseFormula
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(695, 460);
            this.Controls.Add(this.dgvBase);
            this.Font = new System.Drawing.Font("宋体", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmBaseFormula";
            this.Shadow = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "基础公式";
            this.Load += new System.EventHandler(this.frmBaseFormula_Load);
            this.Controls.SetChildIndex(this.dgvBase, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBase)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
