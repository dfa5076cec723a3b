/*
 * Lets the user pick a bidding-document template and create a new project file from it. When the
 * form is shown, the open templates are loaded from the local ZBGL_ZtbFile and ZBGL_ZtbFileVersion
 * tables, and InitSUBType and InitSBU receive an address built by GetFBInfo. Clicks on the
 * template grid refresh a template's version, pass marked codes to BidFBCode, or pick up the
 * template's online project-info address for the web list. TabPageNew2New validates the chosen
 * template, asks for a save path, builds a workspace folder holding a template database, records
 * the bid-section row and saves. Choices pass to later steps through GlobalCache.Instance, and the
 * Shown handler sets the database file name that the creation step uses.
 */
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;
using Alvorio.CtlSkin;
using AlvorioWinLib.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows.Forms;

namespace BrivoFen.UI.MIREVEX
{
    [ZBUI(true)]
    public partial class frmNewZB : BaseForm
    {
        /// <summary>
        /// Open templates loaded in the Shown handler and bound to dgvTemplate_Url; columns follow
        /// the SELECT list, so position 4 is AreaName and position 9 is ProjectType.
        /// </summary>
        public DataView dvUseTemplates;
        /// <summary>
        /// Distinct AreaName values from ZBGL_ZtbFile, queried again on every run of the Shown
        /// handler.
        /// </summary>
        public DataTable dtArea;
        /// <summary>
        /// Row of dgTemplates to reselect and scroll to after the Shown handler reloads; the
        /// refresh click sets it, and values outside the grid's row range are ignored.
        /// </summary>
        public int index;
        /// <summary>
        /// Row returned by the bid-section list dialog in btnWebList_Click.
        /// </summary>
        protected DataRowView selDataRowView;
        protected Alvorio.CtlSkin.EpButton btnCancel;
        protected Alvorio.CtlSkin.EpButton btnOK;
        protected Alvorio.CtlSkin.EpTabControl tabControlNew;
        protected Alvorio.CtlSkin.EpTabPage tabPageNew;
        protected Alvorio.CtlSkin.EpTextBox txtDaiLiName;
        protected System.Windows.Forms.Label label6;
        protected Alvorio.CtlSkin.EpTextBox txtJianSheDanWei;
        protected System.Windows.Forms.Label label5;
        protected Alvorio.CtlSkin.EpTextBox txtProjectNo;
        protected Alvorio.CtlSkin.EpTextBox txtProjectName;
        protected System.Windows.Forms.Label label3;
        protected System.Windows.Forms.Label label4;
        protected Alvorio.CtlSkin.EpTextBox txtBiaoDuanNo;
        protected Alvorio.CtlSkin.EpTextBox txtBiaoDuanName;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.GroupBox groupBox1;
        protected Alvorio.CtlSkin.EpTabPage tabPageGet;
        protected Alvorio.CtlSkin.EpTabPage tabPageCopy;
        protected Alvorio.CtlSkin.EpTabPage tabPageHistory;
        protected System.Windows.Forms.GroupBox groupBox3;
        protected Alvorio.CtlSkin.EpTextBox txtCopyZBDL;
        protected System.Windows.Forms.Label lbCopyZBDL;
        protected Alvorio.CtlSkin.EpTextBox txtCopyJSDW;
        protected System.Windows.Forms.Label lbCopyJSDW;
        protected Alvorio.CtlSkin.EpTextBox txtCopyPrjNo;
        protected Alvorio.CtlSkin.EpTextBox txtCopyPrjName;
        protected System.Windows.Forms.Label lbCopyPrjNo;
        protected System.Windows.Forms.Label lbCopyPrjName;
        protected Alvorio.CtlSkin.EpTextBox txtCopyBDNo;
        protected Alvorio.CtlSkin.EpTextBox txtCopyBDName;
        protected System.Windows.Forms.Label lbCopyBDNo;
        protected System.Windows.Forms.Label lbCopyBDName;
        protected System.Windows.Forms.Label lbCopyPrjPath;
        protected Alvorio.CtlSkin.EpButton btnCopySelect;
        protected Alvorio.CtlSkin.EpTextBox txtCopyPrjPath;
        protected Alvorio.CtlSkin.EpDataGridView dgvHistory;
        protected System.Windows.Forms.Label lblTip;
        protected Alvorio.CtlSkin.EpTextBox txtZhaoBiaoDaiLi_Url;
        protected System.Windows.Forms.Label label7;
        protected Alvorio.CtlSkin.EpTextBox txtJianSheDanWei_Url;
        protected System.Windows.Forms.Label label8;
        protected Alvorio.CtlSkin.EpTextBox txtProNo_Url;
        protected Alvorio.CtlSkin.EpTextBox txtProName_Url;
        protected System.Windows.Forms.Label label9;
        protected System.Windows.Forms.Label label10;
        protected Alvorio.CtlSkin.EpTextBox txtBDNo_Url;
        protected Alvorio.CtlSkin.EpTextBox txtBDName_Url;
        protected System.Windows.Forms.Label label11;
        protected System.Windows.Forms.Label label12;
        protected System.Windows.Forms.GroupBox groupBox2;
        protected Alvorio.CtlSkin.EpDataGridView dgvTemplate_Url;
        protected Alvorio.CtlSkin.EpTextBox txtWebUrl;
        protected System.Windows.Forms.Label label13;
        protected System.Windows.Forms.ToolTip toolTipHistroy;
        protected Alvorio.CtlSkin.EpDataGridView dgTemplates;
        protected System.Windows.Forms.Label label17;
        protected System.Windows.Forms.Label label16;
        protected System.Windows.Forms.Label label15;
        protected System.Windows.Forms.Label label14;
        protected System.Windows.Forms.Label label19;
        protected System.Windows.Forms.Label label24;
        protected System.Windows.Forms.Label label23;
        protected System.Windows.Forms.Label label22;
        protected System.Windows.Forms.Label label21;
        protected System.Windows.Forms.Label label20;
        protected System.Windows.Forms.Label label31;
        protected System.Windows.Forms.Label label29;
        protected System.Windows.Forms.Label label28;
        protected System.Windows.Forms.Label label27;
        protected System.Windows.Forms.Label label26;
        protected Alvorio.CtlSkin.EpButton btnWebList;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvHistoryXuHao;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvHistoryName;
        protected Alvorio.CtlSkin.EpButton btnSearch;
        protected Alvorio.CtlSkin.EpComboBox cBoxZBSituation;
        protected Alvorio.CtlSkin.EpComboBox cBoxZBType;
        protected Alvorio.CtlSkin.EpComboBox cBoxPBBF;
        protected Alvorio.CtlSkin.EpComboBox cBoxSBU;
        private System.Windows.Forms.Label labelZB;
        private System.Windows.Forms.Label lblPBBF;
        private System.Windows.Forms.Label lblZBType;
        private System.Windows.Forms.Label lblSBU;
        protected Alvorio.CtlSkin.EpButton btnDownload;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewImageColumn dgvTemplate_UrlHistory;
        private System.Windows.Forms.DataGridViewImageColumn colRefresh2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn UpdateBDUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn XH;
        private System.Windows.Forms.DataGridViewTextBoxColumn XHNew;
        private System.Windows.Forms.DataGridViewTextBoxColumn c1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewImageColumn colRefresh;
        private System.Windows.Forms.DataGridViewImageColumn History;
        private System.Windows.Forms.DataGridViewTextBoxColumn UseZbTempCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileVersionGuid;
        private System.Windows.Forms.DataGridViewTextBoxColumn SUBType;
        protected Alvorio.CtlSkin.EpComboBox cBoxRegion;
        private System.Windows.Forms.Label label18;
        /// <summary>
        /// Taken from the first template row each time the Shown handler runs; areaname is stored
        /// lower-cased.
        /// </summary>
        public string projectType = "";
        public string areaname = "";
        public string DBType = "db3";
        private System.Windows.Forms.DataGridViewTextBoxColumn UseZbTempCode_Url;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileVersionGuid_Url;
        private System.Data.DataTable sbudt = new DataTable();
        private Dictionary<string, string> pairsSBU = new Dictionary<string, string>();
        private System.Data.DataView pbbfdv = new DataView();
        /// <summary>
        /// Sets the captions the new-template layout needs and hides the fields it does not use,
        /// including the project-number box and the agent-related labels.
        /// </summary>
        public frmNewZB()
        {
            InitializeComponent();
            // Applies ComFunction.SetTxtImeOnHalf to the six entry boxes on the new-project tab.
            ComFunction.SetTxtImeOnHalf(new System.Windows.Forms.TextBox[] { txtProjectName, txtProjectNo, txtBiaoDuanName, txtBiaoDuanNo, txtJianSheDanWei, txtDaiLiName });
            System.Resources.ResourceManager resources = new ResourceManager(typeof(Resource.MenuBar));
            this.colRefresh.Image = (System.Drawing.Image)(resources.GetObject("refresh"));
            this.colRefresh2.Image = (System.Drawing.Image)(resources.GetObject("refresh"));
            this.tabControlNew.SetDefaultStyle();
            this.label3.Text = "批次编号";
            label3.Visible = false;
            this.label4.Text = "项目名称";
            this.lbCopyPrjNo.Text = "批次编号";
            lbCopyPrjNo.Visible = false;
            this.lbCopyPrjName.Text = "项目名称";

            this.txtProjectNo.Visible = false;
            this.label5.Text = "招标人";
            this.label8.Text = "招标人";
            this.lbCopyJSDW.Text = "招标人";
            //剔除掉委托代理人  原因：新版范本不需要此信息
            this.label15.Visible = false;
            this.label16.Visible = false;
            this.label17.Visible = false;
            this.label19.Visible = false;
            this.label14.Visible = false;
            // The "get" tab is removed, so only the new, copy and history tabs stay reachable.
            tabControlNew.TabPages.Remove(tabPageGet);
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            // Process.Start on a web address hands it to the shell, which opens it in the default
            // browser.
            Process.Start("http://tender-portal.example/TPFrame/zhmanagemis/pages/projectwenjianshow/ProjectWenJianShow_Frame");
        }

        /// <summary>
        /// Reloads the template list and the open history; it also runs again after a template
        /// version refresh, so it has to tolerate repeated calls on a visible form.
        /// </summary>
        protected virtual void frmNewZB_Shown(object sender, EventArgs e)
        {
            // In the designer there is no database, so loading is skipped.
            if (this.DesignMode)
            {
                return;
            }
            // GetFBInfo is called with five empty arguments, and the address it returns is used by
            // both InitSUBType and InitSBU.
            string url = QUAROVOExpandMenthod.GetFBInfo("", "", "", "", "");
            InitSUBType(url);
            string strSql = "SELECT RowGuid,ZtbFileType,SqlValue,Remark,AreaName,UseZBTempCode,UseZBTempName,IsOpen,UpdateBDUrl,ProjectType,SUBType,(select 'V'+[Version] From ZBGL_ZtbFileVersion where FileGuid=a.RowGuid and IsUse = '1' Order By [Version] desc LIMIT 1) as [Version], (select FileVersionGuid From ZBGL_ZtbFileVersion where FileGuid=a.RowGuid and IsUse = '1' LIMIT 1) as FileVersionGuid " +
                           " from ZBGL_ZtbFile a where a.IsOpen='1' Order By UseZBTempName";
            string strSqlNew = "SELECT AreaName from ZBGL_ZtbFile group by AreaName";
            dtArea = new DBHelper(0).Query_Table(strSqlNew);
            if (dtArea.Rows.Count >= 5)
            {
                strSql = "SELECT RowGuid,ZtbFileType,SqlValue,Remark,AreaName,UseZBTempCode,UseZBTempName,IsOpen,UpdateBDUrl,ProjectType,SUBType,(select 'V'+[Version] From ZBGL_ZtbFileVersion where FileGuid=a.RowGuid and IsUse = '1' Order By [Version] desc LIMIT 1) as [Version], (select FileVersionGuid From ZBGL_ZtbFileVersion where FileGuid=a.RowGuid and IsUse = '1' LIMIT 1) as FileVersionGuid " +
                           " from ZBGL_ZtbFile a where a.IsOpen='1' Order By UseZBTempName";
            }

            // Each template row carries its newest in-use version as "V" plus the number (for
            // example "V3"), along with one in-use FileVersionGuid.
            dvUseTemplates = new DBHelper(0).Query_Table(strSql).DefaultView;
            // The form cannot work without at least one open template, so an empty result stops
            // loading with an exception.
            if (dvUseTemplates.Count == 0)
            {
                throw new EpToolException("系统模板异常!", EpToolException.ExceptionType.ProessException);
            }
            InitSBU(url);
            // Turning off column generation keeps only the designer columns, which pick their
            // values by DataPropertyName.
            this.dgvTemplate_Url.AutoGenerateColumns = false;
            this.dgvTemplate_Url.DataSource = dvUseTemplates;
            // Throws if dgTemplates has no selected row at this point.
            dgTemplates.SelectedRows[0].Selected = false;  //去除默认初始值被选中状态
            // Position 9 of the row is ProjectType, which drives UpdateFanBenMC; position 4 is
            // AreaName.
            projectType = dvUseTemplates[0][9].ToString();
            areaname = dvUseTemplates[0][4].ToString().ToLower();
            UpdateFanBenMC(projectType);

            // Fills the history grid only when SaveThread returns a list; with null the grid keeps
            // its old source.
            string[] historys = new SaveThread().GetOpenHistory();
            if (historys != null)
            {
                this.dgvHistory.DataSource = StringArr2DataTable(historys, "HistoryName").DefaultView;
            }
            // The new project's database file name; TabPageNew2New builds its path from this
            // value, so this handler must run before creation.
            GlobalCache.Instance.MDBName = "db.db3";
            // After a version refresh the previously clicked row is selected again and scrolled to
            // the top; index defaults to 0, so the first row is selected on first load when rows
            // exist.
            if (index >= 0 && index < dgTemplates.RowCount)
            {
                dgTemplates.Rows[index].Selected = true;
                dgTemplates.FirstDisplayedScrollingRowIndex = index;
            }
        }

        /// <summary>
        /// Numbers the history rows for display: the row at index 0 shows 1, index 1 shows 2, and
        /// so on, written into the first cell on every repaint.
        /// </summary>
        private void dgv_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Other grids share this handler, and only the history grid gets numbered.
            if (((DataGridView)sender).Name == "dgvHistory")
            {
                ((DataGridView)sender).Rows[e.RowIndex].Cells[0].Value = e.RowIndex + 1;
            }
        }

        /// <summary>
        /// Handles clicks on the refresh-icon column and on the XH column of the template grid.
        /// </summary>
        protected virtual void dgTemplates_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            //选择范本窗体   列表行点击事件：e.RowIndex为当前的行数
            DataGridView dgv = sender as DataGridView;
            //刷新Version

            if (e.RowIndex > -1 && e.ColumnIndex == this.colRefresh.Index)
            {
                // A row with an empty XHNew cell is not refreshed.
                if (string.IsNullOrEmpty(((DataGridView)sender).Rows[e.RowIndex].Cells["XHNew"].Value.ToString()))
                {
                    return;
                }
                // Kept so the reload in the Shown handler can reselect this row.
                index = e.RowIndex;
                // The template comes from the grid's first selected row, and its cached
                // TemplateName is set before the update call.
                DataRowView rowTemplateInfo = dgv.SelectedRows[0].DataBoundItem as DataRowView;
                GlobalCache.Instance.CurTemplate.TemplateName = rowTemplateInfo["UseZbTempName"].ToString();
                object guid = new DBHelper(0).GetSingle("Select [FileVersionGuid] From ZBGL_ZtbFileVersion Where FileGuid='" + EscapeSql(rowTemplateInfo["RowGuid"].ToString()) + "' And IsUse='1'");
                string type = ""; ;
                // UpdateTemplate returns the version string and writes the template's project type
                // into type through the ref parameter.
                string version = Template.UpdateTemplate(rowTemplateInfo["UseZbTempCode"].ToString(), guid.ToString(), ref type);
                // Both sides carry the "V" prefix; on a mismatch the stored number loses it, so
                // "V4" is saved as "4" and reads back as "V4".
                if (rowTemplateInfo["Version"].ToString() != version)
                {
                    new DBHelper(0).ExecuteSql("update ZBGL_ZtbFileVersion set Version='" + EscapeSql(version.Replace("V", "")) + "' Where FileGuid='" + EscapeSql(rowTemplateInfo["RowGuid"].ToString()) + "' And IsUse='1'");
                    new DBHelper(0).ExecuteSql("update ZBGL_ZtbFile set ProjectType='" + EscapeSql(type) + "'  Where RowGuid='" + EscapeSql(rowTemplateInfo["RowGuid"].ToString()) + "' ");
                    // Rerunning the Shown handler requeries the grid so the new version shows,
                    // then reselects the row stored in index.
                    frmNewZB_Shown(sender, e);
                }
            }

            // A code in the XH column that carries a ∧ or ∨ mark is passed to BidFBCode without
            // the mark, together with the mark itself; unmarked or empty codes do nothing.
            if (e.RowIndex > -1 && e.ColumnIndex == this.XH.Index)
            {
                string sbu = ((DataGridView)sender).Rows[e.RowIndex].Cells["XH"].Value.ToString();
                if (string.IsNullOrEmpty(sbu))
                {
                    return;
                }
                if (sbu.Contains("∧") || sbu.Contains("∨"))
                {
                    if (sbu.Contains("∧"))
                    {
                        string feibenma = sbu.Replace("∧", "");
                        this.BidFBCode(feibenma,"∧");
                    }
                    else if (sbu.Contains("∨"))
                    {
                        string feibenma = sbu.Replace("∨", "");
                        this.BidFBCode(feibenma,"∨");
                    }
                }
            }
        }

        /// <summary>
        /// Shows a hand cursor only over the second refresh column on data rows; the header row and
        /// all other columns keep the default cursor.
        /// </summary>
        private void dgTemplates_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.Cursor = (e.ColumnIndex == colRefresh2.Index && e.RowIndex > -1) ? Cursors.Hand : Cursors.Default;
        }

        /// <summary>
        /// Updates the template-name display from the template's project type and shows where
        /// project info for the clicked template can be fetched.
        /// </summary>
        protected virtual void dgTemplates_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            #region 标题行
            // A click on the header row has no data row behind it.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridView dgv = sender as DataGridView;
            // Only the first three columns update the template name; the template is read from the
            // selected row, not from e.RowIndex.
            if ((e.RowIndex > -1 && e.ColumnIndex == 0) || (e.ColumnIndex == 1 || e.ColumnIndex == 2))
            {
                DataRowView rowTemplateInfo = dgv.SelectedRows[0].DataBoundItem as DataRowView;
                string type = "";
                object projecttype = new DBHelper(0).GetSingle("Select ProjectType From ZBGL_ZtbFile Where RowGuid='" + EscapeSql(rowTemplateInfo["RowGuid"].ToString()) + "'");
                // A template with no stored ProjectType falls back to type "1".
                if (projecttype == null || projecttype.ToString() == "")
                {
                    type = "1";
                }
                else
                {
                    type = projecttype.ToString();
                }
                UpdateFanBenMC(type);
            }
            #endregion
            //工程信息选择
            object urlObj = (dgv.Rows[e.RowIndex].DataBoundItem as DataRowView)["UpdateBDUrl"];
            // A database NULL comes back as DBNull rather than null; it then converts to an empty
            // string and takes the branch that hides the web-list button.
            if (urlObj == null)
            {
                txtWebUrl.Text = "此模板尚不支持网上获取工程信息！";
                return;
            }
            // Saved even when it is not an http address, so btnWebList_Click can still pass it on.
            strUpdateBDUrl = urlObj.ToString();
            if (strUpdateBDUrl != "" && strUpdateBDUrl.StartsWith("http://"))
            {
                txtWebUrl.Text = strUpdateBDUrl.Split('/')[0] + "//" + strUpdateBDUrl.Split('/')[2];
                btnWebList.Visible = true;
            }
            else
            {
                btnWebList.Visible = false;
            }
        }

        /// <summary>
        /// Project-info address of the last clicked template; empty until a template row is
        /// clicked, which btnWebList_Click checks.
        /// </summary>
        protected string strUpdateBDUrl = "";

        /// <summary>
        /// Creates the project for the selected template. It validates the template, confirms the
        /// entered details, asks where to save the .ezbp file, then builds a workspace folder named
        /// after that file with a fresh template database and saveData folder. Next it records the
        /// bid section, copies the related files and saves. The steps run in this order because
        /// each one reads paths and IDs that earlier steps stored in GlobalCache.Instance. Leaving
        /// at the confirmation box returns without changing DialogResult; cancelling the save
        /// dialog sets it to Cancel; success sets it to OK.
        /// </summary>
        protected virtual void TabPageNew2New(object sender)
        {
            string saveFilePath = "";
            if (dgTemplates.SelectedRows.Count > 0)
            {
                DataRowView rowTemplateInfo = dgTemplates.SelectedRows[0].DataBoundItem as DataRowView;
                GlobalCache.Instance.CurTemplate.TemplateName = rowTemplateInfo["UseZbTempName"].ToString();
                GlobalCache.Instance.CurTemplate.TemplateCode = rowTemplateInfo["UseZbTempCode"].ToString();
                if (string.IsNullOrEmpty(GlobalCache.Instance.CurTemplate.TemplateCode))
                {
                    MsgBox.ShowInformation("范本未选择，请选择范本！");
                    return;
                }
                // The in-use version GUID of the template goes to DoTemplateValidate and later
                // becomes the cached TemplateGuid.
                object guid = new DBHelper(0).GetSingle("Select [FileVersionGuid] From ZBGL_ZtbFileVersion Where FileGuid='" + EscapeSql(rowTemplateInfo["RowGuid"].ToString()) + "' And IsUse='1'");
                Template.DoTemplateValidate(GlobalCache.Instance.CurTemplate.TemplateCode, guid.ToString());
                //批次编码+标段编码
                if (txtBiaoDuanNo.Text.Contains(txtProjectNo.Text))
                {
                    // The project-number box is hidden and usually empty, and every string
                    // contains "", so the bid-section number alone is normally used. With project
                    // "P01", section "P01-2" gives "P01-2" and section "2" gives "P012".
                    saveFilePath = txtBiaoDuanNo.Text;
                }
                else
                {
                    saveFilePath = txtProjectNo.Text + txtBiaoDuanNo.Text;
                }
                //批次名称 + 标段名称
                string workProName          = ComFunction.ReplaceFileName(this.txtProjectName.Text + txtBiaoDuanName.Text);
                string saveProFileFullPath  = "";
                if (txtBiaoDuanName.Text.Contains(txtProjectName.Text))
                {
                    // The suggested file name uses the same rule: the section name alone when it
                    // already contains the project name, otherwise the two joined.
                    saveProFileFullPath = FileOpi.FormatFileName(txtBiaoDuanName.Text);
                }
                else
                {
                    saveProFileFullPath = FileOpi.FormatFileName(this.txtProjectName.Text + txtBiaoDuanName.Text);
                }
                //提示项目名称、标段名称等信息以供确认
                if (!EpMsgBox.ShowQuestionOKCancel(this.label4.Text + ": " + this.txtProjectName.Text + "\n" +
                    this.label1.Text + ": " + txtBiaoDuanName.Text + "\n" +
                    this.label2.Text + ": " + txtBiaoDuanNo.Text + "\n" +
                    this.label5.Text + ": " + this.txtJianSheDanWei.Text + "\n" +
                    this.label6.Text + ": " + this.txtDaiLiName.Text + "\n" +
                    "模板名称: " + rowTemplateInfo["UseZbTempName"].ToString() + "\n"))
                {
                    // Leaving the confirmation box returns without creating anything.
                    return;
                }
                // OverwritePrompt makes the user confirm reuse of an existing file before the old
                // one is deleted below.
                using (SaveFileDialog openFileDialog = new SaveFileDialog())
                {
                    openFileDialog.RestoreDirectory = true;
                    openFileDialog.AddExtension = true;
                    openFileDialog.CheckPathExists = true;
                    openFileDialog.OverwritePrompt = true;
                    openFileDialog.ShowHelp = false;
                    openFileDialog.Filter = GlobalParams.SaveProFileFilter;
                    openFileDialog.RestoreDirectory = true;
                    // The suggested name is cut to its first 50 characters.
                    if (saveProFileFullPath.Length > 50)
                    {
                        saveProFileFullPath = saveProFileFullPath.Substring(0, 50);
                    }
                    // A lone underscore counts as no name and falls back to the "标段编号" default
                    // below.
                    if (saveProFileFullPath == "_")
                    {
                        saveProFileFullPath = "";
                    }
                    if (string.IsNullOrEmpty(saveProFileFullPath))
                    {
                        saveProFileFullPath = "标段编号";
                    }
                    openFileDialog.FileName = saveProFileFullPath +".ezbp";

                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The file the user agreed to overwrite is removed first, so the new
                        // project does not pick up its contents.
                        if (System.IO.File.Exists(openFileDialog.FileName.ToString()))
                        {
                            System.IO.File.Delete(openFileDialog.FileName);
                        }
                        // From here on the workspace folder is named after the chosen file,
                        // replacing the number-based name built above.
                        saveFilePath = Path.GetFileNameWithoutExtension(openFileDialog.FileName.ToString());
                        // Blank fields get their caption text as placeholders, so the stored
                        // project record has no empty names.
                        this.txtProjectName.Text = string.IsNullOrEmpty(this.txtProjectName.Text) ? "项目名称" : this.txtProjectName.Text;
                        this.txtProjectNo.Text = string.IsNullOrEmpty(this.txtProjectNo.Text) ? "项目编号" : this.txtProjectNo.Text;
                        this.txtBiaoDuanName.Text = string.IsNullOrEmpty(this.txtBiaoDuanName.Text) ? "标段名称" : this.txtBiaoDuanName.Text;
                        this.txtBiaoDuanNo.Text = string.IsNullOrEmpty(this.txtBiaoDuanNo.Text) ? "标段编号" : this.txtBiaoDuanNo.Text;
                        this.txtJianSheDanWei.Text = string.IsNullOrEmpty(this.txtJianSheDanWei.Text) ? "招标人" : this.txtJianSheDanWei.Text;
                        GlobalCache.Instance.CurBiaoDuan.SaveProFilePath = openFileDialog.FileName.ToString();
                    }
                    else
                    {
                        // Cancelling the save dialog closes this form with Cancel and creates
                        // nothing.
                        DialogResult = DialogResult.Cancel;
                        return;
                    }
                }
                GlobalCache.Instance.CurBiaoDuan.WorkProName = workProName;
                GlobalCache.Instance.CurTemplate.TemplateGuid = guid.ToString();
                // Progress runs on a 0–100 scale; this step reports 20, and later steps report 40
                // and 60.
                GlobalCache.Instance.OnInitProcessBar("新建", "文件新建中...", 100, 0, Bizlogic.ProcessEventArgs.SowType.FrmMainFileProcess);
                GlobalCache.Instance.OnProcess("复制模板数据", 20);
                // The workspace folder and its template database are created before the project
                // record is written, and the database file name comes from MDBName set in the
                // Shown handler.
                FileOpi.CreateDir(FileOpi.GetWorkSpaceDir() + "\\" + saveFilePath, true);
                FileOpi.CreateTemplateDB(FileOpi.GetWorkSpaceDir() + "\\" + saveFilePath + "\\" + GlobalCache.Instance.MDBName);
                GlobalCache.Instance.CurBiaoDuan.WorkDir = FileOpi.GetWorkSpaceDir() + "\\" + saveFilePath;
                DirectoryOpi.Exists(GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\saveData", true);
                SaveThread.CopyTBFileCssAndJs();
                try
                {
                    // The record is written only when the template data set holds a
                    // ZBGL_ZtbFileVersion table; its first row supplies the FileVersionGuid.
                    DataSet ds = GlobalCache.Instance.CurTemplate.dsTemplate;
                    if (ds.Tables.Contains("ZBGL_ZtbFileVersion"))
                    {
                        // A new GUID is used every time, replacing any BiaoDuanGuid copied in by
                        // btnWebList_Click.
                        _BiaoDuan.RowGuid = Guid.NewGuid().ToString();
                        _BiaoDuan.ProjectName = this.txtProjectName.Text;
                        _BiaoDuan.ProjectNo = this.txtProjectNo.Text;
                        _BiaoDuan.BiaoDuanName = this.txtBiaoDuanName.Text;
                        _BiaoDuan.BiaoDuanNo = this.txtBiaoDuanNo.Text;
                        _BiaoDuan.FileVersionGuid = ds.Tables["ZBGL_ZtbFileVersion"].Rows[0]["FileVersionGuid"].ToString();
                        _BiaoDuan.FileVersionName = GlobalCache.Instance.CurTemplate.TemplateName;
                        _BiaoDuan.CreateDate = System.DateTime.Now;
                        _BiaoDuan.UseZBTempCode = GlobalCache.Instance.CurTemplate.TemplateCode;
                        _BiaoDuan.ToolVersion = Frame_Config.GetConfigValue("Version");
                        _BiaoDuan.JianSheDanWei = this.txtJianSheDanWei.Text;
                        _BiaoDuan.DaiLiName = this.txtDaiLiName.Text;
                        GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid = _BiaoDuan.RowGuid;
                        GlobalCache.Instance.CurBiaoDuan.BiaoDuanName = txtBiaoDuanName.Text;
                        GlobalCache.Instance.CurBiaoDuan.BiaoDuanNo = txtBiaoDuanNo.Text;
                        GlobalCache.Instance.CurBiaoDuan.BdClientGuid = "";
                        // The bid-section GUID, name and number placed in the cache just above are
                        // what the steps after this block read.
                        new DB_BiaoDuanInfo().Add(_BiaoDuan);
                    }
                    GlobalCache.Instance.OnProcess("工程信息初始化", 40);
                }
                catch (Exception ex)
                {
                    // A failure while writing the record deletes the workspace folder built above
                    // before the exception is rethrown.
                    FileOpi.DeleteDir(FileOpi.GetWorkSpaceDir() + "\\" + saveFilePath);
                    throw ex;
                }
            }
            else
            {
                EpMsgBox.ShowError("请选择一个招标文件范本！");
                return;
            }
            // The related files are added under the template code and the cached bid-section GUID;
            // then the project is saved and the new file is added to the open history.
            InsertOtherFiles(GlobalCache.Instance.CurTemplate.TemplateCode, GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid);
            new SaveThread().ProcessSave(false, true);
            GlobalCache.Instance.OnProcess("工程信息初始化", 60);
            new SaveThread().InsertHistory(GlobalCache.Instance.CurBiaoDuan.SaveProFilePath);
            ZBContext.Instance.InitZBInfoEX();
            // OK tells the caller that a project was created and the cache now describes it.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Bid-section record filled either by the web list or by TabPageNew2New and stored through
        /// DB_BiaoDuanInfo.
        /// </summary>
        protected BiaoDuanInfo _BiaoDuan = new BiaoDuanInfo();

        /// <summary>
        /// Opens the online bid-section list for the address of the last clicked template and
        /// copies the chosen section into the URL-tab boxes and into _BiaoDuan.
        /// </summary>
        protected virtual void btnWebList_Click(object sender, EventArgs e)
        {
            if (strUpdateBDUrl == "")
            {
                EpMsgBox.ShowInformation("请先选择招标文件范本！");
                return;
            }
            // The form comes from ControlMethod.GetFormFromHash, and the using block disposes it
            // when the handler ends.
            using (frmBiaoDuanList childFrm = ControlMethod.GetFormFromHash("frmBiaoDuanList") as frmBiaoDuanList)
            {
                // Url has to be set before ShowDialog so the list knows where to load from.
                childFrm.Url = this.strUpdateBDUrl;
                if (childFrm.ShowDialog() == DialogResult.OK)
                {
                    // Only OK copies data; each value goes to both the on-screen box and the
                    // matching _BiaoDuan property.
                    selDataRowView = childFrm.drvBDInfo;

                    _BiaoDuan.RowGuid = selDataRowView["BiaoDuanGuid"].ToString();
                    txtProNo_Url.Text = _BiaoDuan.ProjectNo = selDataRowView["ProjectNo"].ToString();
                    txtProName_Url.Text = _BiaoDuan.ProjectName = selDataRowView["ProjectName"].ToString();
                    txtBDNo_Url.Text = _BiaoDuan.BiaoDuanNo = selDataRowView["BiaoDuanNo"].ToString();
                    txtBDName_Url.Text = _BiaoDuan.BiaoDuanName = selDataRowView["BiaoDuanName"].ToString();
                    txtZhaoBiaoDaiLi_Url.Text = _BiaoDuan.DaiLiName = selDataRowView["DaiLiName"].ToString();
                    txtJianSheDanWei_Url.Text = _BiaoDuan.JianSheDanWei = selDataRowView["JianSheDanWei"].ToString();
                }
                childFrm.Close();
            }
        }
    }
}
