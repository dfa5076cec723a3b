/*
 * Sets up a form for starting a new document from a template. The constructor prepares the
 * controls. The Shown handler queries the enabled rows of dicttemply and binds one DataView to
 * both template grids. When the enabled templates with tempPropts = 0 number five or more, it
 * reveals an area combo box, fills it once through GetArea and uses the selected area code to
 * narrow the template query. After binding it reads projectType and areaname from the first
 * template row, loads the open-history list and selects the row given by index, so selectedArea
 * and index must be set before the form is shown.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;
using Alvorio.CtlSkin;

namespace BrivoFen.UI
{
    public partial class frmNewZB : BaseForm
    {
        /// <summary>
        /// Filled in the Shown handler from column 9 of the first template row, which is
        /// jpstempcode in the select list, and then passed to UpdateFanBenMC.
        /// </summary>
        public string projectType = "";
        /// <summary>
        /// Filled in the Shown handler from column 4 of the first template row, which is
        /// usezbtemppath in the select list, lowercased.
        /// </summary>
        public string areaname = "";
        /// <summary>
        /// Row of dgTemplates to select and scroll to once the form is shown; a value below 0 or at
        /// or past the row count leaves the selection cleared, while the default 0 selects the
        /// first template.
        /// </summary>
        public int index;
        protected string strUpdateBDUrl = "";
        protected DataRowView selDataRowView;
        protected BiaoDuanInfo _BiaoDuan = new BiaoDuanInfo();
        /// <summary>
        /// Index applied to ComBoxArea after it is filled; the default 0 is the placeholder row
        /// whose empty value means no area filter, 1 is the first area entry added by GetArea, and
        /// 3 would be the third.
        /// </summary>
        public int selectedArea;
        protected EpButton btnCancel;
        protected EpButton btnOK;
        protected EpTabControl tabControlNew;
        protected EpTabPage tabPageNew;
        protected EpTextBox txtDaiLiName;
        protected Label label6;
        protected EpTextBox txtJianSheDanWei;
        protected Label label5;
        protected EpTextBox txtProjectNo;
        protected EpTextBox txtProjectName;
        protected Label label3;
        protected Label label4;
        protected EpTextBox txtBiaoDuanNo;
        protected EpTextBox txtBiaoDuanName;
        protected Label label2;
        protected Label label1;
        protected GroupBox groupBox1;
        protected EpTabPage tabPageGet;
        protected EpTabPage tabPageCopy;
        protected EpTabPage tabPageHistory;
        protected GroupBox groupBox3;
        protected EpTextBox txtCopyZBDL;
        protected Label lbCopyZBDL;
        protected EpTextBox txtCopyJSDW;
        protected Label lbCopyJSDW;
        protected EpTextBox txtCopyPrjNo;
        protected EpTextBox txtCopyPrjName;
        protected Label lbCopyPrjNo;
        protected Label lbCopyPrjName;
        protected EpTextBox txtCopyBDNo;
        protected EpTextBox txtCopyBDName;
        protected Label lbCopyBDNo;
        protected Label lbCopyBDName;
        protected Label lbCopyPrjPath;
        protected EpButton btnCopySelect;
        protected EpTextBox txtCopyPrjPath;
        protected EpDataGridView dgvHistory;
        protected Label lblTip;
        protected EpTextBox txtZhaoBiaoDaiLi_Url;
        protected Label label7;
        protected EpTextBox txtJianSheDanWei_Url;
        protected Label label8;
        protected EpTextBox txtProNo_Url;
        protected EpTextBox txtProName_Url;
        protected Label label9;
        protected Label label10;
        protected EpTextBox txtBDNo_Url;
        protected EpTextBox txtBDName_Url;
        protected Label label11;
        protected Label label12;
        protected GroupBox groupBox2;
        protected EpDataGridView dgvTemplate_Url;
        protected EpTextBox txtWebUrl;
        protected Label label13;
        protected ToolTip toolTipHistroy;
        protected EpDataGridView dgTemplates;
        protected Label label17;
        protected Label label16;
        protected Label label15;
        protected Label label14;
        protected Label label19;
        protected Label label24;
        protected Label label23;
        protected Label label22;
        protected Label label21;
        protected Label label20;
        protected Label label31;
        protected Label label29;
        protected Label label28;
        protected Label label27;
        protected Label label26;
        protected EpButton btnWebList;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewImageColumn dgvTemplate_UrlHistory;
        private DataGridViewImageColumn colRefresh2;
        private DataGridViewTextBoxColumn UseZbTempCode_Url;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn UpdateBDUrl;
        private DataGridViewTextBoxColumn FileVersionGuid_Url;
        private IContainer components;
        protected Label label18;
        protected EpComboBox ComBoxArea;
        protected Label lblArea;
        private DataGridViewTextBoxColumn XH;
        private DataGridViewTextBoxColumn c1;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewImageColumn History;
        private DataGridViewImageColumn colRefresh;
        private DataGridViewTextBoxColumn cRowID;
        private DataGridViewTextBoxColumn UseZbTempCode;
        private DataGridViewTextBoxColumn c3;
        private DataGridViewTextBoxColumn FileVersionGuid;
        private DataGridViewTextBoxColumn dgvHistoryXuHao;
        private DataGridViewTextBoxColumn dgvHistoryName;
        public frmNewZB()
        {
            // InitializeComponent has to run first because the lines below use the
            // designer-created text boxes, grid columns and tab control.
            InitializeComponent();
            //设置全角转半角文本框
            ComFunction.SetTxtImeOnHalf(new TextBox[] { this.txtProjectName, this.txtProjectNo, this.txtBiaoDuanName, txtBiaoDuanNo, this.txtJianSheDanWei, this.txtDaiLiName });
            // Both refresh image columns share one icon looked up by key in the MenuBar resource;
            // if the key is missing, GetObject returns null and the columns show no image.
            ResourceManager manager = new ResourceManager(typeof(BrivoFen.Resource.MenuBar));
            this.colRefresh.Image = (Image)manager.GetObject("刷新");
            this.colRefresh2.Image = (Image)manager.GetObject("刷新");
            tabControlNew.SetDefaultStyle();
        }

        protected virtual void frmNewZB_Shown(object sender, EventArgs e)
        {
            //如果是设计器模式就直接返回
            if (DesignMode)
            {
                // Returning here keeps the designer from running the database queries below.
                return;
            }
            //根据机构进行模板过滤代码
            string strSql = "select templyname,templyid,areaname,areacode,usezbtemppath,usezbtempcode,baidding,TemplyType,noticeprintpath,jpstempcode,jpsnoticeprintpath,FileVersionGuid,UseZbTempCode_Url,0 as colRefresh,1 as dgvLoad from dicttemply where isEnable = 1 and (areacode = '370000' or areacode = @biaoDuanAreaCode ) order by showOrder asc";
            // The area filter stays hidden unless the template count below reveals it.
            lblArea.Visible = false;
            ComBoxArea.Visible = false;
            string strSqlArea = "select * from dicttemply where isEnable = 1 and  tempPropts = 0 order by showOrder asc";
            // This table both decides whether the filter appears and supplies the area codes that
            // GetArea turns into combo entries.
            var bdtArea = new DBHelper(0).Query_Table(strSqlArea);
            //如果模板超过5个 则启用筛选
            if (bdtArea.Rows.Count >= 5)
            {
                // With five or more matching templates, for example seven, the filter is shown;
                // with four it stays hidden and the default query runs unchanged.
                lblArea.Visible = true;
                ComBoxArea.Visible = true;
                // The combo is filled only on the first show; a later show keeps the existing list
                // and only reapplies selectedArea.
                if (ComBoxArea.DataSource == null)
                {
                    this.GetArea(bdtArea);
                }
                ComBoxArea.SelectedIndex = selectedArea;
                // Fixed pixel positions place the label, the combo and label18 left to right at x
                // 9, 86 and 210 on nearly the same row.
                lblArea.Location = new Point(9, 150);
                ComBoxArea.Location = new Point(86, 148);
                label18.Location = new Point(210, 150);
                // The placeholder row carries an empty value, so choosing it falls back to the
                // default query.
                if (string.IsNullOrEmpty(ComBoxArea.SelectedValue.ToString()))
                {
                    strSql = "select templyname,templyid,areaname,areacode,usezbtemppath,usezbtempcode,baidding,TemplyType,noticeprintpath,jpstempcode,jpsnoticeprintpath,FileVersionGuid,UseZbTempCode_Url,0 as colRefresh,1 as dgvLoad from dicttemply where isEnable = 1 and (areacode = '370000' or areacode = @biaoDuanAreaCode ) order by showOrder asc";
                }
                else
                {
                    // A chosen area replaces the 370000-or-parameter condition with that single
                    // code and also requires tempPropts = 0; single quotes in the value are
                    // doubled before it is spliced into the SQL text, so O'x becomes O''x.
                    strSql = "select templyname,templyid,areaname,areacode,usezbtemppath,usezbtempcode,baidding,TemplyType,noticeprintpath,jpstempcode,jpsnoticeprintpath,FileVersionGuid,UseZbTempCode_Url,0 as colRefresh,1 as dgvLoad from dicttemply where isEnable = 1 and areacode ='" + ComBoxArea.SelectedValue.ToString().Replace("'", "''") + "' and  tempPropts = 0 order by showOrder asc";
                }
            }
            DataView dvTemplate = new DBHelper(0).Query_Table(strSql).DefaultView;
            // An empty result stops the show with an error exception, so nothing below runs
            // against an empty view.
            if (dvTemplate.Count == 0)
            {
                throw new EpToolException("当前机构未维护模板分类", EpToolException.ExceptionType.error);
            }
            this.dgTemplates.AutoGenerateColumns = false;
            // Both grids take the same DataView, so a sort or filter on it shows in both;
            // AutoGenerateColumns is off so only the designer-defined columns appear.
            this.dgTemplates.DataSource = dvTemplate;

            this.dgvTemplate_Url.AutoGenerateColumns = false;
            this.dgvTemplate_Url.DataSource = dvTemplate;

            // Clears the first selected row so that only the row chosen by index ends up selected.
            this.dgTemplates.SelectedRows[0].Selected = false;
            // Both values are read by column position from the first row of the view, so
            // reordering the select list changes what they hold.
            this.projectType = dvTemplate[0][9].ToString();
            this.areaname = dvTemplate[0][4].ToString().ToLower();

            UpdateFanBenMC(projectType);
            //给最近使用历史列表赋值
            string[] historyList;
            // The history paths become a one-column table headed 保存路径; when GetOpenHistory returns
            // null, the history grid keeps its current source.
            SaveThread st = new SaveThread();
            historyList = st.GetOpenHistory();
            if (historyList != null)
            {
                this.dgvHistory.DataSource = StringArr2DataTable(historyList, "保存路径").DefaultView;
            }
            GlobalCache.Instance.MDBName = "epointztbtool5";
            // The bounds check stops an out-of-range index from throwing; setting
            // FirstDisplayedScrollingRowIndex scrolls so that the selected row is the top visible
            // one.
            if (this.index >= 0 && this.index < dgTemplates.RowCount)
            {
                this.dgTemplates.Rows[this.index].Selected = true;
                dgTemplates.FirstDisplayedScrollingRowIndex = this.index;
            }
        }
        #region 添加地区
        /// <summary>
        /// Builds the item list for ComBoxArea from the template rows: a placeholder first, then
        /// one entry per row whose areacode is one of the codes tested below, in the row order of
        /// dtArea, which the caller sorted by showOrder.
        /// </summary>
        protected virtual void GetArea(DataTable dtArea)
        {
            var dt = new DataTable();
            dt.Columns.Add("itemText");
            dt.Columns.Add("itemValue");

            // The placeholder's empty value is what the Shown handler reads as no area filter.
            DataRow dr0 = dt.NewRow();
            dr0[0] = "选择地区";
            dr0[1] = "";
            dt.Rows.Add(dr0);
            // Entries are added per row, not per distinct code: two template rows with code 370300
            // give two 淄博 entries, and rows with any code not tested here add nothing.
            for (int i = 0; i < dtArea.Rows.Count; i++)
            {
                if (dtArea.Rows[i]["areacode"].ToString() == "370000")
                {
                    DataRow dr1 = dt.NewRow();
                    dr1[0] = "山东省";
                    dr1[1] = "370000";
                    dt.Rows.Add(dr1);
                }
                //济南
                if (dtArea.Rows[i]["areacode"].ToString() == "370100")
                {
                    DataRow dr1 = dt.NewRow();
                    dr1[0] = "省会济南";
                    dr1[1] = "370100";
                    dt.Rows.Add(dr1);
                }
                //    370200	省会青岛
                if (dtArea.Rows[i]["areacode"].ToString() == "370200")
                {
                    DataRow dr2 = dt.NewRow();
                    dr2[0] = "省会青岛";
                    dr2[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr2);
                }
                //    370300	淄博
                if (dtArea.Rows[i]["areacode"].ToString() == "370300")
                {
                    DataRow dr3 = dt.NewRow();
                    dr3[0] = "淄博";
                    dr3[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr3);
                }
                //    370400	枣庄
                if (dtArea.Rows[i]["areacode"].ToString() == "370400")
                {
                    DataRow dr4 = dt.NewRow();
                    dr4[0] = "枣庄";
                    dr4[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr4);
                }
                //    370500	东营
                if (dtArea.Rows[i]["areacode"].ToString() == "370500")
                {
                    DataRow dr5 = dt.NewRow();
                    dr5[0] = "东营";
                    dr5[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr5);
                }
                //    370600	烟台
                if (dtArea.Rows[i]["areacode"].ToString() == "370600")
                {
                    DataRow dr6 = dt.NewRow();
                    dr6[0] = "烟台";
                    dr6[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr6);
                }
                //    370700	潍坊
                if (dtArea.Rows[i]["areacode"].ToString() == "370700")
                {
                    DataRow dr7 = dt.NewRow();
                    dr7[0] = "潍坊";
                    dr7[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr7);
                }

                //    370800	济宁
                if (dtArea.Rows[i]["areacode"].ToString() == "370800")
                {
                    DataRow dr8 = dt.NewRow();
                    dr8[0] = "济宁";
                    dr8[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr8);
                }
                //    370900	泰安
                if (dtArea.Rows[i]["areacode"].ToString() == "370900")
                {
                    DataRow dr9 = dt.NewRow();
                    dr9[0] = "泰安";
                    dr9[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr9);

                }
                //    371000	威海
                if (dtArea.Rows[i]["areacode"].ToString() == "371000")
                {
                    DataRow dr10 = dt.NewRow();
                    dr10[0] = "威海";
                    dr10[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr10);


                }
                //    371100	日照
                if (dtArea.Rows[i]["areacode"].ToString() == "371100")
                {
                    DataRow dr11 = dt.NewRow();
                    dr11[0] = "日照";
                    dr11[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr11);
                }
                //    371200	莱芜
                if (dtArea.Rows[i]["areacode"].ToString() == "371200")
                {
                    DataRow dr12 = dt.NewRow();
                    dr12[0] = "莱芜";
                    dr12[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr12);
                }
                //    371300	临沂
                if (dtArea.Rows[i]["areacode"].ToString() == "371300")
                {
                    DataRow dr13 = dt.NewRow();
                    dr13[0] = "临沂";
                    dr13[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr13);

                }
                //    371400	德州
                if (dtArea.Rows[i]["areacode"].ToString() == "371400")
                {
                    DataRow dr14 = dt.NewRow();
                    dr14[0] = "德州";
                    dr14[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr14);

                }
                //    371500	聊城
                if (dtArea.Rows[i]["areacode"].ToString() == "371500")
                {
                    DataRow dr15 = dt.NewRow();
                    dr15[0] = "聊城";
                    dr15[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr15);

                }
                //    371600	滨州
                if (dtArea.Rows[i]["areacode"].ToString() == "371600")
                {
                    DataRow dr16 = dt.NewRow();
                    dr16[0] = "滨州";
                    dr16[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr16);

                }
                //    371700	菏泽
                if (dtArea.Rows[i]["areacode"].ToString() == "371700")
                {
                    DataRow dr17 = dt.NewRow();
                    dr17[0] = "菏泽";
                    dr17[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr17);

                }
                if (dtArea.Rows[i]["areacode"].ToString() == "AREA_CODE_18")
                {
                    DataRow dr18 = dt.NewRow();
                    dr18[0] = "AREA_NAME_18";
                    dr18[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr18);
                }
                if (dtArea.Rows[i]["areacode"].ToString() == "AREA_CODE_19")
                {
                    DataRow dr19 = dt.NewRow();
                    dr19[0] = "AREA_NAME_19";
                    dr19[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr19);
                }
                if (dtArea.Rows[i]["areacode"].ToString() == "AREA_CODE_20")
                {
                    DataRow dr20 = dt.NewRow();
                    dr20[0] = "AREA_NAME_20";
                    dr20[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr20);
                }
                if (dtArea.Rows[i]["areacode"].ToString() == "AREA_CODE_21")
                {
                    DataRow dr21 = dt.NewRow();
                    dr21[0] = "AREA_NAME_21";
                    dr21[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr21);
                }
                if (dtArea.Rows[i]["areacode"].ToString() == "AREA_CODE_22")
                {
                    DataRow dr22 = dt.NewRow();
                    dr22[0] = "AREA_NAME_22";
                    dr22[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr22);
                }
                if (dtArea.Rows[i]["areacode"].ToString() == "AREA_CODE_23")
                {
                    DataRow dr23 = dt.NewRow();
                    dr23[0] = "AREA_NAME_23";
                    dr23[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr23);
                }
                if (dtArea.Rows[i]["areacode"].ToString() == "AREA_CODE_24")
                {
                    DataRow dr24 = dt.NewRow();
                    dr24[0] = "AREA_NAME_24";
                    dr24[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr24);
                }
                if (dtArea.Rows[i]["areacode"].ToString() == "AREA_CODE_25")
                {
                    DataRow dr25 = dt.NewRow();
                    dr25[0] = "AREA_NAME_25";
                    dr25[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr25);
                }
                if (dtArea.Rows[i]["areacode"].ToString() == "AREA_CODE_26")
                {
                    DataRow dr26 = dt.NewRow();
                    dr26[0] = "AREA_NAME_26";
                    dr26[1] = dtArea.Rows[i]["areacode"].ToString();
                    dt.Rows.Add(dr26);
                }
            }

            // The combo shows itemText and exposes itemValue as SelectedValue, which the Shown
            // handler reads to build its query.
            this.ComBoxArea.DisplayMember = "itemText";
            this.ComBoxArea.ValueMember = "itemValue";
            this.ComBoxArea.DataSource = dt;
            // selectedArea must fall inside this list; with the placeholder and two areas only 0
            // to 2 are valid, and a larger value makes SelectedIndex throw
            // ArgumentOutOfRangeException.
            ComBoxArea.SelectedIndex = selectedArea;
        }
        #endregion
    }
}
