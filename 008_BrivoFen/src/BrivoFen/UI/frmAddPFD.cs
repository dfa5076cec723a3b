/*
 * Shows a dialog that creates or edits one PingBiao_PFD record through DB_PingBiao_PFD: a
 * PfdRow_Id of -1 means a new record, and any other value names the row to load. On load,
 * InitPingFenMethod turns the allowed-type list for PFDType, Mark and PSMode into the entries of
 * cboGradeType, and InitHZType sets up the radio buttons. For an edit, the stored model is kept in
 * pfdOld and InitValue copies it into the controls. Each change of cboGradeType refills flpDFStyle
 * with the group boxes that method needs and resizes the form. Formula parameters travel as
 * comma-separated name or name:value lists: GetParamNoteDesc turns a list into labels and number
 * boxes, GetBidParams reads the boxes back, and GenetePSBZ flattens the same controls into remark
 * text. Saving checks that XH and name are free, builds a new model from the controls of the
 * chosen method and then adds or updates the row.
 */
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;
using BrivoFen.Bizlogic.Common;
using AlvorioWinLib.Common;
using Alvorio.CtlSkin;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;

namespace BrivoFen.UI
{
    /// <summary>
    /// Callers must set ParentForm before the form loads, and pass -1 as PfdRow_Id to add a record
    /// or an existing row id to edit one. ClientGuid, cFileType and pnlMain are inherited rather
    /// than declared here.
    /// </summary>
    public class frmAddPFD : BaseForm
    {
        private System.ComponentModel.IContainer components;
        protected Panel panelPFDCommon;
        protected EpComboBox cboGradeType;
        protected EpTextBox txtPFDName;
        protected EpTextBox txtPFDRemark;
        private Label label4;
        protected Label label3;
        private Label label2;
        private Label label1;
        private Label label20;
        private Label label19;
        /// <summary>
        /// Hidden box that holds the grade rows as 'name(min~max)' segments joined by ';'.
        /// btnDangCiOK_Click parses it into dgvGrade and GetDC writes it back.
        /// </summary>
        protected EpTextBox txtPFDDangCiString;
        protected DataGridView dgvGrade;
        private Label label8;
        protected GroupBox groupHZStyle;
        protected RadioButton rdoHZStyle1;
        protected RadioButton rdoHZStyle2;
        protected RadioButton rdoHZStyle3;
        protected RadioButton rdoHZStyle4;
        private Label label15;
        private Label label14;
        private Label label6;
        private Label label7;
        public CheckBox cboMustPass;
        protected GroupBox groupPFDAddress;
        protected GroupBox groupBox3;
        protected FlowLayoutPanel panelBidFormulaParams;
        protected EpTextBox txtBidFormula;
        protected GroupBox groupBox5;
        protected FlowLayoutPanel panelFormulaKouFen;
        protected EpTextBox txtFormulaKouFen;
        private ErrorProvider errorProvider;
        protected Label lbHelp;
        private GroupBox groupBox1;
        private Label label12;
        private Label label13;
        protected CheckBox chbIsZJF;
        /// <summary>
        /// Number of grade rows. When it is empty, btnDangCiOK_Click takes the count from
        /// txtPFDDangCiString instead; zero is refused.
        /// </summary>
        protected EpNumberBox txtPFDDangCi;
        protected EpNumberBox txtD1Min;
        protected EpNumberBox txtD1Max;
        /// <summary>
        /// Full-score box for method 0. InitValue also copies its text into txtD1Max, and saving
        /// stores its value in both ZF and D1Max.
        /// </summary>
        protected EpNumberBox txtD1Max2;
        protected EpNumberBox txtXH;
        private EpButton btnDangCiOK;
        protected EpButton btnBaoJiaBaseFormula;
        protected EpButton btnBidFormulaParams;
        protected EpButton btnPFDOK;
        protected EpButton btnPFDCancel;
        private Label label18;
        protected Alvorio.Controls.EpComboBoxTree cboPFDMapUrl;
        protected Label label17;
        /// <summary>
        /// Holds only the group boxes of the current method plus groupPFDAddress.
        /// cboGradeType_SelectedIndexChanged refills it, and its height drives the form height.
        /// </summary>
        protected FlowLayoutPanel flpDFStyle;

        protected GroupBox panel1;
        protected GroupBox groupBox4;
        protected GroupBox panelMustPass;
        protected GroupBox groupBox6;
        protected FlowLayoutPanel panelHZStyle;
        protected GroupBox groupList;
        /// <summary>
        /// Hidden box that keeps the unit-price parameters joined by ';'. When it is empty,
        /// RefreshUnitPrice takes its rows from the formula text instead.
        /// </summary>
        protected EpTextBox txtZongHeUnitPrice_Params;
        private EpButton btnSelectUnitPrice;
        protected EpTextBox txtZongHeUnitPriceFormula;
        protected TableLayoutPanel tlpList;
        /// <summary>
        /// When checked, the remark box becomes read-only and ZDPSBZ rebuilds its text from the
        /// formula panels.
        /// </summary>
        protected CheckBox cboZDPSBZ;

        /// <summary>
        /// The grid code looks these columns up by the names XH, DJMC, D1Min and D1Max, which match
        /// the DataTable columns built by btnDangCiOK_Click. Cells_KeyPress relies on D1Min and
        /// D1Max being columns 2 and 3.
        /// </summary>
        private DataGridViewTextBoxColumn XH;
        private DataGridViewTextBoxColumn DJMC;
        private DataGridViewTextBoxColumn D1Min;
        private DataGridViewTextBoxColumn D1Max;

        /// <summary>
        /// 评分办法类型 1：方正公开   2：公正公开
        /// </summary>
        public string PBBFStyle;
        /// <summary>
        /// 评分办法类型 13：澄清列表   15：加分标准   14：扣分标准  1：综合单价评标基准价计算办法业务 2：投标报价评分标准 3：低价偏差率评分标准   4：综合单价评分标准   5：符合性审查评审标准   6：施工组织设计评分标准   7：履约能力评分标准  8：总报价评审标准 9：澄清后总报价计算办法  10：废标条款 11：信誉评审办法  12：结果计算办法
        /// </summary>
        public int PFDType;
        /// <summary>
        /// 评标办法的行主键ID
        /// </summary>
        public int PfdRow_Id;
        /// <summary>
        /// 汇总类型
        /// </summary>
        public string HZType;
        /// <summary>
        /// Only "1" and "2" change anything. InitPingFenMethod removes method 0 for "1", and for
        /// "2" keeps only method 0 when it was allowed.
        /// </summary>
        public string PSMode;
        /// <summary>
        /// P:评审办法    S: 投标文件评阅
        /// </summary>
        public string Mark;
        /// <summary>
        /// 要插入的格式
        /// </summary>
        public string Params = "";

        /// <summary>
        /// Stored parameter list of the base-price formula, in the comma-separated name:value form
        /// that GetParamNoteDesc reads. InitValue loads it from pfdOld.
        /// </summary>
        private string BidFormulaParams = "";
        /// <summary>
        /// Stored parameter list of the deduction formula, not its name, which sits in
        /// txtFormulaKouFen. InitValue loads it from pfdOld.
        /// </summary>
        private string FormulaKouFen = "";

        /// <summary>
        /// Note text returned by the most recent frmBaseFormula dialog. Both formula buttons
        /// overwrite it, and Params too, before building their panel.
        /// </summary>
        public string m_Note = "";
        /// <summary>
        /// Description of pfdOld.BidFormula found by RefreshFormula. It stays empty when the
        /// template XML has no matching row.
        /// </summary>
        private string BidFormulaNote = "";
        private string FormulaKouFenNote = "";

        /// <summary>
        /// 评标办法修改 保存 原始数据
        /// </summary>
        public PingBiao_PFD pfdOld = new PingBiao_PFD();

        /// <summary>
        /// Must be set before the form is shown, because frmAddPFD_Load places this dialog relative
        /// to it and throws when it is null.
        /// </summary>
        public System.Windows.Forms.Form ParentForm; 

        /// <summary>
        /// The arguments are stored before InitializeComponent so that the designer code and later
        /// handlers see them. The IME setting is wrapped so that any failure there is ignored.
        /// </summary>
        public frmAddPFD(string PBBFStyle, int PFDType, int PfdRow_Id, string HZType, string PSMode, string ClientGuid, string Mark)
        {
            this.PBBFStyle = PBBFStyle;
            this.PFDType = PFDType;
            this.PfdRow_Id = PfdRow_Id;
            this.HZType = HZType;
            this.PSMode = PSMode;
            this.ClientGuid = ClientGuid;
            this.Mark = Mark;
            InitializeComponent();
            try
            {
                txtPFDName.ImeMode = ImeMode.OnHalf;
                txtPFDRemark.ImeMode = ImeMode.OnHalf;
            }
            catch { }
        }

        #region 获取控件的值

        /// <summary>
        /// Walks the visible radio buttons in order and returns the first one whose Tag text equals
        /// tag. If none matches, it returns the last visible one, and it returns null when no radio
        /// button is visible. Tags are compared through Convert.ToString, so a null PWS matches
        /// rdoHZStyle4, whose Tag is "".
        /// </summary>
        protected RadioButton GetRadioButtonByTag(Panel pal, object tag)
        {
            RadioButton returnValue = null;
            foreach (Control item in pal.Controls)
            {
                if (item is RadioButton)
                {
                    RadioButton rdo = item as RadioButton;
                    if (rdo.Visible)
                    {
                        returnValue = rdo;
                        if (Convert.ToString(rdo.Tag).Equals(Convert.ToString(tag)))
                            return rdo;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 获取选中的单选按钮的Tag值
        /// </summary>
        public string GetCheckedRadioTag(Panel pal)
        {
            // Returns the Tag text of the first checked radio button, or "" for a null Tag, or
            // null when none is checked. btnPFDOK_Click then turns null into 0 through
            // Convert.ToInt32.
            foreach (Control item1 in pal.Controls)
            {
                if (item1 is RadioButton)
                {
                    RadioButton rdoPBBF = item1 as RadioButton;
                    if (rdoPBBF.Checked)
                    {
                        return rdoPBBF.Tag != null ? rdoPBBF.Tag.ToString() : "";
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Maps PDFType to a column of the allowed-types view. "9" reads DFLXXZ_17, types 1 to 8
        /// and 15 read DFLXXZ_ plus their own number, and any other type returns "" without
        /// touching the view. Only the first row of the filtered view is read, so when the column
        /// exists the view needs at least one row. A missing column also gives "".
        /// </summary>
        public string GetAllowDaFenSelectType(DataView dvPBBF, string PDFType)
        {
            string dfXZ = "";
            switch (PDFType)
            {
                case "1":
                    dfXZ = "DFLXXZ_1";
                    break;
                case "2":
                    dfXZ = "DFLXXZ_2";
                    break;
                case "3":
                    dfXZ = "DFLXXZ_3";
                    break;
                case "9":
                    dfXZ = "DFLXXZ_17";
                    break;
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                case "15":
                    dfXZ = "DFLXXZ_" + PDFType;
                    break;
                default:
                    return "";
            }
            if (dvPBBF.Table.Columns.Contains(dfXZ))
            {
                return dvPBBF[0][dfXZ].ToString();
            }
            else
            {
                return "";
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// Load order matters. GetPFDMapUrl binds the location combo before any value is selected,
        /// InitPingFenMethod fills cboGradeType before SetDeFaultPFMethod picks a method, and
        /// pfdOld is assigned before InitValue reads it. A new record gets a one-row default grid
        /// and the next XH from GetMaxPFDXH.
        /// </summary>
        protected virtual void frmAddPFD_Load(object sender, EventArgs e)
        {
            // A title containing this word only relabels the save button; the save path stays the
            // same.
            if (this.Text.Contains("澄清"))
            {
                btnPFDOK.Text = "澄清";
            }
            ControlMethod.DrawDataGrid(dgvGrade);

            // Fills the tree combo and returns the node of the last dotted row flagged Invalid
            // "2". That node is used below as the default location for PFDType 2.
            string DefaultPFDMapUrl = GetPFDMapUrl();
            //新添加
            if (PfdRow_Id == -1)
            {
                //添加评分标志包
                btnDangCiOK_Click(null, null);
                // The new record's XH is whatever GetMaxPFDXH returns for this client and PFDType.
                txtXH.Text = new DB_PingBiao_PFD().GetMaxPFDXH(ClientGuid, PFDType).ToString();
            }

            InitPingFenMethod();

            // An empty combo means no method is allowed for this PFDType under the current Mark
            // and PSMode, so the form is disposed and loading stops.
            if (cboGradeType.Items.Count == 0)
            {
                EpMsgBox.ShowError("该评分方法在当前模板下无法使用，请联系技术支持人员");
                ((System.ComponentModel.Component)(this)).Dispose();
                return;
            }

            // Runs after the methods are listed so that its radio visibility and default choice
            // apply. For an edit, the branch below may then override the choice with the stored
            // PWS.
            InitHZType();

            if (PfdRow_Id != -1)
            {
                DB_PingBiao_PFD dt_localPFD = new DB_PingBiao_PFD();
                // pfdOld must hold the stored model before SetDeFaultPFMethod and InitValue run,
                // because InitValue and RefreshFormula read from it.
                PingBiao_PFD p = dt_localPFD.GetModel(PfdRow_Id);
                pfdOld = p;
                txtXH.Text = p.XH;                              //序号
                txtPFDName.Text = p.PFDName;                    //评分办法名称
                txtPFDRemark.Text = p.PFDRemark;                //评分办法备注
                // Selecting the method raises cboGradeType_SelectedIndexChanged when the index
                // changes; that handler lays out the panels that InitValue then fills. A stored
                // code no longer in the list falls back to the first entry.
                SetDeFaultPFMethod(p.PingFenMethod);        //评分方法
                // A stored PWS with no matching visible button selects the last visible button
                // instead.
                GetRadioButtonByTag(panelHZStyle, p.PWS).Checked = true;
                InitValue();
                // An empty stored location falls back to the default node only for PFDType 2. For
                // any other type the empty value is assigned as is.
                if (string.IsNullOrEmpty(p.PFDMapUrl))
                {
                    if (p.PFDType == 2) //投标报价评分标准
                    {
                        cboPFDMapUrl.SelectedValue = DefaultPFDMapUrl;
                    }
                    else
                        cboPFDMapUrl.SelectedValue = p.PFDMapUrl;
                }
                else
                {
                    cboPFDMapUrl.SelectedValue = p.PFDMapUrl;
                }
            }
            else
            {
                // A new record has no formula or unit-price parameters yet, so those areas start
                // hidden until a formula is picked.
                panelBidFormulaParams.Visible = false;
                panelFormulaKouFen.Visible = false;
                tlpList.Visible = false;

                // Reuses the location of the first row that DB_PingBiao_PFD.Select returns for
                // this PFDType, when there is one.
                DataView dw = new DB_PingBiao_PFD().Select("PFDType=" + this.PFDType.ToString());
                if (dw.Count > 0)
                {
                    cboPFDMapUrl.SelectedValue = dw[0]["PFDMapUrl"].ToString();
                }
            }

            btnPFDCancel.Focus();

            // Looks up the XH of the edited row. When no row has this Row_ID, the XH stays empty.
            string module = "[ROW_ID]=" + PfdRow_Id.ToString();
            DataView dd = new DB_PingBiao_PFD().Select(module);
            string xh = "";
            if (dd.Count > 0)
            {
                xh = dd[0]["XH"].ToString();
            }

            // When a must-pass record of this type and client already uses this XH, the XH box is
            // locked. The client and XH go into the SQL text through QuoteSqlText.
            if (Int32.Parse(new DBHelper().GetSingle("select COUNT(Row_ID) from " + System.String.Format("[{0}]", DBpub.table_PingBiao_PFD) + " where [IsMustPass]=1 and PFDType=" + PFDType.ToString() + " and ClientGuid='" + QuoteSqlText(ClientGuid) + "' and XH='" + QuoteSqlText(xh) + "'").ToString()) > 0)
            {
                txtXH.Enabled = false;
            }

            //调整窗体位置，不遮住父窗体
            Point p1 =ParentForm.PointToScreen(ParentForm.Location);  //获取到父窗体屏幕坐标。
            // Centres the dialog over the parent's height and then moves it 100 pixels lower. With
            // a parent height of 800 and a dialog height of 600, the top is p1.Y + (800 - 600) / 2
            // + 100 = p1.Y + 200.
            int iTop = p1.Y + ((ParentForm.Height - this.Height) / 2)+100;  //计算
            this.Top = iTop;
        }

        /// <summary>
        /// dv and dvNew are the table's single DefaultView, so a filter set inside the loop also
        /// applies to dv; that is why dv.RowFilter is cleared again before binding. Rows are sorted
        /// by the Node text. A row such as "3.2" is added under top-level entry 3, which must
        /// already exist.
        /// </summary>
        public virtual string GetPFDMapUrl()
        {
            DataSet ds = GlobalCache.Instance.CurTemplate.dsTemplate;
            DataView dv = ds.Tables[DBpub.table_DingYi_TreeMenu].DefaultView;
            dv.RowFilter = "";
            dv.Sort = "Node";

            DataView dvNew = ds.Tables[DBpub.table_DingYi_TreeMenu].DefaultView;
            dvNew.RowFilter = "";
            dvNew.Sort = "Node";
            string DefaultPFDMapUrl = "";
            foreach (DataRowView item in dvNew)
            {
                // Dotted rows not flagged "1" become child entries. Among them, the last one
                // flagged "2" becomes the default node.
                if (item["Node"].ToString().Contains(".") && item["Invalid"].ToString() != "1")
                {
                    if (item["Invalid"].ToString() == "2")
                    {
                        DefaultPFDMapUrl = item["Node"].ToString();
                    }
                    string node = item["Node"].ToString();
                    int a = Convert.ToInt32(node.Split('.')[0]);
                    if (node.Split('.').Length == 2)
                    {
                        //加载二级菜单
                        cboPFDMapUrl.ChildItems.Nodes[a - 1].Nodes.Add(item["Description"].ToString());
                    }
                }
                else
                {
                    // Any row flagged "1", dotted or not, switches the view to the rows flagged
                    // "2", adds each as a top-level entry and ends the walk, since the view being
                    // enumerated has just been refiltered. Other undotted rows become top-level
                    // entries.
                    if (item["Invalid"].ToString() == "1")
                    {
                        dvNew.RowFilter = "[Invalid] = '2'";
                        dvNew.Sort = "Node";
                        for (int j = 0; j < dvNew.Count; j++)
                        {
                            cboPFDMapUrl.ChildItems.Nodes.Add(dvNew[j]["Description"].ToString());
                        }
                        break;
                    }

                    //加载一级菜单
                    cboPFDMapUrl.ChildItems.Nodes.Add(item["Description"].ToString());
                }
            }
            // The display and value members are set before DataSource so that SelectedValue works
            // on Node while the combo shows Description.
            cboPFDMapUrl.DisplayMember = "Description";
            cboPFDMapUrl.ValueMember = "Node";
            string strP = "";
            dv.RowFilter = "";
            for (int i = dv.Count - 1; i > 0; i--)
            {
                if (dv[i]["Node"].ToString().Split('.').Length == 3)
                {
                    strP += "'" + dv[i]["p"].ToString() + "";
                }
            }
            cboPFDMapUrl.DataSource = dv;
            return DefaultPFDMapUrl;
        }

        /// <summary>
        /// Chooses which summary styles can be picked. HZType NORMAL2 or "0" leaves only the fourth
        /// style, whose Tag is "". ADDITION hides the fourth style and selects the first. Any other
        /// value keeps all four styles and selects the first.
        /// </summary>
        protected virtual void InitHZType()
        {
            if (HZType == BCK_ZHPBPFBZ.NORMAL2 || HZType == "0")
            {
                rdoHZStyle1.Visible = false;
                rdoHZStyle2.Visible = false;
                rdoHZStyle3.Visible = false;
                rdoHZStyle4.Checked = true;
            }
            else
            {
                if (HZType == BCK_ZHPBPFBZ.ADDITION)
                {
                    rdoHZStyle4.Visible = false;
                    rdoHZStyle1.Checked = true;
                }
                else
                {
                    rdoHZStyle1.Checked = true;
                }
            }

            //投标报价 、低价偏差率评分标准 无法选择满分仍为0的选项
            if (PFDType == 1 || PFDType == 2)
            {
                rdoHZStyle3.Visible = false;
            }
        }

        /// <summary>
        /// Builds the allowed method list as a ';'-separated code string and passes it to
        /// ShowPFMethod. When the table gives nothing, types 15, 6, 7, 8 and 5 get only method 0
        /// and the rest get methods 1 to 5. PSMode then filters the list: "0;1;3;" becomes "1;3;"
        /// under "1" and "0;" under "2".
        /// </summary>
        private void InitPingFenMethod()
        {
            string dfXZ = "";
            DataView dvPBBF = new PBBF().GetPBBFList();
            // Mark goes into the filter between single quotes, so only rows whose Type equals it
            // are read.
            dvPBBF.RowFilter = "Type='" + Mark + "'";
            dfXZ = GetAllowDaFenSelectType(dvPBBF, PFDType.ToString());
            if (dfXZ == "")
            {
                if (PFDType == 15 || PFDType == 6 || PFDType == 7 || PFDType == 8
                    || PFDType == 5)
                {
                    dfXZ = "0;";//得分只能累加
                }
                else
                {
                    dfXZ = "1;2;3;4;5;";
                }
            }

            if (PSMode == "1")
            {
                dfXZ = dfXZ.Replace("0;", "");
            }
            else if (PSMode == "2")
            {
                if (dfXZ.Contains("0;"))
                {
                    dfXZ = "0;";
                }
            }

            ShowPFMethod(dfXZ);
        }


        /// <summary>
        /// Copies pfdOld into the controls of the currently selected method. It must run after the
        /// method is chosen and only when pfdOld holds a loaded record. Method 1 can only switch
        /// cboMustPass on, never off, so a box already forced on for PFDType 5 stays checked.
        /// </summary>
        protected void InitValue()
        {

            switch (cboGradeType.SelectedValue.ToString())
            {
                case "0":
                    txtD1Max2.Text = pfdOld.D1Max.ToString();   //分数
                    txtD1Max.Text = txtD1Max2.Text;
                    chbIsZJF.Checked = pfdOld.IsZJF == 1;//是否是增加附
                    txtBidFormula.Text = pfdOld.BidFormula;
                    BidFormulaParams = pfdOld.BidFormulaParams;
                    txtFormulaKouFen.Text = pfdOld.FormulaKouFen;
                    FormulaKouFen = pfdOld.FormulaKouFenParams;
                    // RefreshFormula must run first, because it fills BidFormulaNote and
                    // FormulaKouFenNote, which GetParamNoteDesc expands into labels and number
                    // boxes.
                    RefreshFormula();
                    GetParamNoteDesc(BidFormulaNote, BidFormulaParams, panelBidFormulaParams);
                    GetParamNoteDesc(FormulaKouFenNote, FormulaKouFen, panelFormulaKouFen);
                    break;
                case "1":
                    if (!cboMustPass.Checked) cboMustPass.Checked = pfdOld.IsMustPass == 1;
                    break;
                case "2":
                    txtD1Min.Text = pfdOld.D1Min.ToString();      //分数下限
                    txtD1Max.Text = pfdOld.D1Max.ToString();   //分数上限
                    break;
                case "3":
                case "4":
                    txtPFDDangCiString.Text = pfdOld.PFDDangCi;         //评分标准列表
                    // Rebuilds dgvGrade from the stored segment string. On first load txtPFDDangCi
                    // is still empty, so the row count comes from the number of segments.
                    btnDangCiOK_Click(null, null);
                    break;
                case "5":
                    txtZongHeUnitPrice_Params.Text = pfdOld.ZongHeUnitPrice_Params;
                    txtZongHeUnitPriceFormula.Text = pfdOld.ZongHeUnitPriceFormula;
                    // With the stored parameters present, RefreshUnitPrice builds its rows from
                    // them rather than from the formula text.
                    RefreshUnitPrice();
                    break;
            }
        }
        /// <summary>
        /// 界面显示
        /// </summary>
        /// <param name="strAllowSelectType"></param>
        protected virtual void ShowPFMethod(string strAllowSelectType)
        {
            // Trim(';') and then Split(';') turn "1;2;3;" into three codes. An empty string yields
            // one empty code, so the list stays empty and frmAddPFD_Load rejects the form.
            string[] arr = strAllowSelectType.Trim(';').Split(';');
            ArrayList list = new ArrayList();
            foreach (string s in arr)
            {
                switch (s)
                {
                    case "0":
                        list.Add(new DictionaryEntry("0", "按基准价和扣分标准（木桶原理）计算"));
                        break;
                    case "1":
                        list.Add(new DictionaryEntry("1", "采用函数公式逐一审查计算"));
                        break;
                    case "2":
                        list.Add(new DictionaryEntry("2", "按与该项最低证标价的差价幅度计算"));
                        break;
                    case "3":
                        list.Add(new DictionaryEntry("3", "扣分标准"));
                        break;
                    case "4":
                        list.Add(new DictionaryEntry("4", "加分标准"));
                        break;
                    case "5":
                        list.Add(new DictionaryEntry("5", "根据工程量清单自动计算"));
                        break;
                }
            }

            // Items are DictionaryEntry pairs, so Key gives the code string that the method
            // switches and SetDeFaultPFMethod compare against, while Value is the shown text.
            // Codes outside 0 to 5 were skipped above.
            cboGradeType.DisplayMember = "Value";
            cboGradeType.ValueMember = "Key";
            cboGradeType.DataSource = list;
        }
        /// <summary>
        /// 设置默认的评分方法
        /// </summary>
        protected void SetDeFaultPFMethod(string PingFenMethod)
        {
            // Selects the entry whose key equals PingFenMethod. When none does, the first entry is
            // chosen, and an empty list leaves the selection as it is.
            for (int i = 0; i < cboGradeType.Items.Count; i++)
            {
                if (((DictionaryEntry)cboGradeType.Items[i]).Key.ToString() == PingFenMethod)
                {
                    cboGradeType.SelectedValue = PingFenMethod;
                    return;
                }
            }
            if (cboGradeType.Items.Count > 0)
            {
                cboGradeType.SelectedIndex = 0;
            }
        }
        #endregion
        /// <summary>
        /// 评分办法类型的改变
        /// </summary>
        protected virtual void cboGradeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The size handler is detached while flpDFStyle is cleared and refilled, so the form
            // is resized once at the end rather than on every add. Controls.Clear only removes the
            // group boxes; they stay alive and are added back on the next change.
            flpDFStyle.SizeChanged -= flpDFStyle_SizeChanged;
            ShowLabelHelp(cboGradeType.SelectedValue.ToString());
            flpDFStyle.Controls.Clear();
            // Columns hidden by an earlier method are shown again before the switch hides what the
            // new method does not use.
            foreach (DataGridViewColumn item in dgvGrade.Columns)
            {
                item.Visible = true;
            }
            switch (cboGradeType.SelectedValue.ToString())
            {
                case "0":
                    flpDFStyle.Controls.Add(groupBox3);
                    flpDFStyle.Controls.Add(groupBox5);
                    flpDFStyle.Controls.Add(groupBox6);
                    // Adding cboZDPSBZ here moves it out of panelMustPass, because a control has a
                    // single parent.
                    flpDFStyle.Controls.Add(cboZDPSBZ);
                    break;
                case "1":
                    flpDFStyle.Controls.Add(panelMustPass);
                    cboZDPSBZ.Visible = false;
                    break;
                //加减分
                case "2":
                    flpDFStyle.Controls.Add(groupBox4);
                    flpDFStyle.Controls.Add(groupHZStyle);
                    break;
                //扣分模型
                case "3":
                    flpDFStyle.Controls.Add(panel1);
                    flpDFStyle.Controls.Add(groupHZStyle);
                    // With D1Min hidden, GetDC skips the lower-limit checks and writes an empty
                    // lower value into each segment.
                    dgvGrade.Columns["D1Min"].Visible = false;
                    dgvGrade.Columns["D1Max"].HeaderText = "扣分";
                    break;
                //加分模型
                case "4":
                    flpDFStyle.Controls.Add(panel1);
                    flpDFStyle.Controls.Add(groupHZStyle);
                    dgvGrade.Columns["D1Min"].Visible = true;
                    dgvGrade.Columns["D1Max"].HeaderText = "上限(包含)";
                    break;
                //综合单价评分标准
                case "5":
                    flpDFStyle.Controls.Add(groupList);
                    break;
            }
            if (PFDType == 5)//符合性审查评审标准
            {
                cboMustPass.Checked = true;
                cboMustPass.Enabled = false;
            }
            else
            {
                cboMustPass.Enabled = true;
            }
            // groupPFDAddress is always added last, so it sits below the method controls for every
            // method.
            flpDFStyle.Controls.Add(groupPFDAddress);
            flpDFStyle.SizeChanged += flpDFStyle_SizeChanged;
            // The handler is called directly once, because refilling the panel may leave its size
            // unchanged while the form still has to fit the new layout.
            flpDFStyle_SizeChanged(flpDFStyle, EventArgs.Empty);
        }

        /// <summary>
        /// 显示提示
        /// </summary>
        /// <param name="type"></param>
        protected void ShowLabelHelp(string type)
        {
            // A null or unknown code leaves the previous help text in place.
            if (type != null)
            {
                switch (type)
                {
                    //按基准价和扣分标准（木桶原理计算）
                    case "0":
                        lbHelp.Text = "计算说明：最低投标报价得满分，其他投标人的报价得分按照下列公式计算确定";
                        break;
                    //采用函数公式逐一审查计算
                    case "1":
                        lbHelp.Text = "计算说明：按对投标报价的扣分标准模型计算，是否响应为必须响应项，则对应为必须响应项评分类型。";
                        break;
                    //加减分
                    case "2":
                        lbHelp.Text = "计算说明：按对投标报价的加减分标准模型计算。";
                        break;
                    //扣分标准模型
                    case "3":
                        lbHelp.Text = "计算说明：按对各分币的扣分标准计算";
                        break;
                    //加分标准模型
                    case "4":
                        lbHelp.Text = "计算说明：按对各分币的加分标准计算";
                        break;
                    //综合单价评分标准
                    case "5":
                        lbHelp.Text = "计算说明：满足gongchengliangqinglixiangmu_id和project_column的投标文件评分结果根据公式计算";
                        break;
                }
            }
        }

        protected void flpDFStyle_SizeChanged(object sender, EventArgs e)
        {
            // Fits the form to the method area. With flpDFStyle at Top 143 and Height 400, the
            // form becomes 623 high and both buttons move to 563.
            int h = flpDFStyle.Top + flpDFStyle.Height + 80;
            Height = h;
            btnPFDOK.Top = h - 60;
            btnPFDCancel.Top = h - 60;
        }

        private void panelHZStyle_SizeChanged(object sender, EventArgs e)
        {
            // groupHZStyle does not size itself, so it follows the radio panel's height plus 20
            // pixels for its caption and border.
            groupHZStyle.Height = panelHZStyle.Height + 20;
        }

        #region 投标报价 低价偏差率 自定义规则 事件

        /// <summary>
        /// 评分标准 确定
        /// </summary>
        protected virtual void btnDangCiOK_Click(object sender, EventArgs e)
        {
            // Turns txtPFDDangCiString into grid rows, one per 'name(min~max)' segment. The row
            // count is the number in txtPFDDangCi or, when that is empty, the number of segments.
            // Extra rows stay blank and extra segments are ignored. Load and the Enter key of
            // txtPFDDangCi call it with null arguments. Zero, or text that int.Parse rejects,
            // shows a message and leaves the grid unchanged.
            try
            {
                if (!string.IsNullOrEmpty(txtPFDDangCi.Text) && int.Parse(txtPFDDangCi.Text) == 0)
                {
                    MsgBox.ShowInformation("请输入评分档次！");
                    return;
                }
            }
            catch
            {
                MsgBox.ShowInformation("请输出正确格式，例如：档次列表为空时，1或2或3...，档次列表不为空时，100(95-100)；并且档次列表对应的集合范围要和评分档次一样！");
                return;
            }
            if (string.IsNullOrEmpty(txtPFDDangCiString.Text))
            {
                // An empty string is replaced by one default segment, so a new record starts with
                // one row.
                txtPFDDangCiString.Text = "1(95~100)";
            }
            int i = 0;
            string[] arrSP = txtPFDDangCiString.Text.Split(';');
            DataTable dt = new DataTable();
            dt.Columns.Add("XH");
            dt.Columns.Add("DJMC");
            dt.Columns.Add("D1Max");
            dt.Columns.Add("D1Min");
            int num = 0;
            if (string.IsNullOrEmpty(txtPFDDangCi.Text))
            {
                num = arrSP.Length;
            }
            else
            {
                num = int.Parse(txtPFDDangCi.Text);
            }
            for (int j = 0; j < num; j++)
            {
                DataRow row = dt.NewRow();
                row["XH"] = j + 1;
                if (j < arrSP.Length && !string.IsNullOrEmpty(arrSP[j]))
                {
                    if (arrSP[j].IndexOf('(') > -1)
                    {
                        row["DJMC"] = arrSP[j].Substring(0, arrSP[j].IndexOf('('));
                        // Limits are read only when '~' sits between '(' and ')'. Otherwise the
                        // row keeps its name and empty limits.
                        if (arrSP[j].IndexOf('~') > arrSP[j].IndexOf('(') && arrSP[j].IndexOf(')') > arrSP[j].IndexOf('~'))
                        {
                            // For "1(95~100)", '(' is at index 1, '~' at 4 and ')' at 8. Substring
                            // gives "(95" and "~100", and TrimStart leaves D1Min "95" and D1Max
                            // "100".
                            row["D1Min"] = arrSP[j].Substring(arrSP[j].IndexOf('('), arrSP[j].IndexOf('~') - arrSP[j].IndexOf('(')).
                                TrimStart('(');
                            row["D1Max"] = arrSP[j].Substring(arrSP[j].IndexOf('~'), arrSP[j].IndexOf(')') - arrSP[j].IndexOf('~')).
                                TrimStart('~');
                        }
                    }
                    else
                    {
                        // A segment without '(' keeps only its first character as the name, so
                        // "ABC" becomes "A".
                        row["DJMC"] = arrSP[j].Substring(0, 1);
                    }
                }
                i++;
                dt.Rows.Add(row);
            }
            // i always ends equal to the row count, so the box now shows how many rows were built.
            txtPFDDangCi.Text = i.ToString();
            // AcceptChanges marks the new rows as unchanged before the table is bound.
            dt.AcceptChanges();
            dgvGrade.DataSource = dt;
            dgvGrade.ClearSelection();
        }

        /// <summary>
        /// 显示编辑控件 全选文本
        /// </summary>
        private void dgvGrade_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // All four grid columns are text-box columns, so the editor can be cast. Its text is
            // selected so that typing replaces it, and Cells_KeyPress filters the keys.
            DataGridViewTextBoxEditingControl converted = (DataGridViewTextBoxEditingControl)e.Control;
            converted.SelectAll();
            converted.KeyPress += Cells_KeyPress;
        }

        private void txtPFDDangCi_EnterKeyPress(object sender, EventArgs e)
        {
            btnDangCiOK_Click(null, null);
        }

        /// <summary>
        /// Inverse of btnDangCiOK_Click: it writes at most txtPFDDangCi rows back as
        /// 'name(min~max)' segments. When pfd is given, it stores the highest upper value in D1Max
        /// and the lowest lower value in D1Min. Rows A 90–100 and B 80–89 give
        /// "A(90~100);B(80~89)", D1Max 100 and D1Min 80. It throws when a visible lower limit is
        /// empty, and btnPFDOK_Click shows that message.
        /// </summary>
        public string GetDC(PingBiao_PFD pfd)
        {
            decimal maxdf;      //最高得分
            decimal mindf;     //最低得分
            maxdf = 0m;
            mindf = 0m;
            string spbz = "";
            int c = int.Parse(string.IsNullOrEmpty(txtPFDDangCi.Text) ? "0" : txtPFDDangCi.Text);
            for (int j = 0; j < dgvGrade.Rows.Count; j++)
            {
                if (c == 0)
                {
                    break;
                }
                c--;
                spbz += dgvGrade.Rows[j].Cells["DJMC"].Value.ToString();
                spbz = spbz + "(" + dgvGrade.Rows[j].Cells["D1Min"].Value.ToString();
                if (dgvGrade.Columns["D1Min"].Visible)
                {
                    if (string.IsNullOrEmpty(dgvGrade.Rows[j].Cells["D1Min"].Value.ToString()))
                    {
                        throw new Exception("分值下限不能为空！");
                    }
                    // A mindf of 0 is treated as unset, so the first row's lower value is always
                    // taken.
                    if (Convert.ToDecimal(Convert.ToString(dgvGrade.Rows[j].Cells["D1Min"].Value) == "" ? "0" : Convert.ToString(dgvGrade.Rows[j].Cells["D1Min"].Value)) < mindf || mindf == 0m)
                    {
                        mindf = Convert.ToDecimal(dgvGrade.Rows[j].Cells["D1Min"].Value);
                    }
                }
                spbz += "~" + dgvGrade.Rows[j].Cells["D1Max"].Value.ToString() + ");";
                // An empty upper value counts as 0 and so never raises maxdf.
                if (Convert.ToDecimal(Convert.ToString(dgvGrade.Rows[j].Cells["D1Max"].Value) == "" ? "0" : Convert.ToString(dgvGrade.Rows[j].Cells["D1Max"].Value)) > maxdf)
                {
                    maxdf = Convert.ToDecimal(dgvGrade.Rows[j].Cells["D1Max"].Value);
                }
            }
            while (c > 0)
            {
                spbz += ";";
                c--;
            }
            if (pfd != null)
            {
                pfd.D1Max = maxdf;
                pfd.D1Min = mindf;
            }
            // Trailing ';' characters are removed, so the result never ends with a separator.
            return spbz.TrimEnd(';');
        }
        #endregion


        /// <summary>
        /// 得到公式中文显示
        /// </summary>
        protected void RefreshFormula()
        {
            // Reads the current template's formula list from an XML file in the template folder,
            // named by TemplateCode and TemplateGuid. It then looks up the descriptions of
            // pfdOld's two formulas. A formula with no matching row keeps its earlier note.
            string xmlFile = FileOpi.GetTemplateDir()
              + "\\" + GlobalCache.Instance.CurTemplate.TemplateCode
              + "\\" + GlobalCache.Instance.CurTemplate.TemplateGuid + BCK_BZNH_FORMULA.XML;
            DataTable dt = new DataTable();
            dt.ReadXml(xmlFile);
            DataView dv = dt.DefaultView;
            dv.RowFilter = BCK_BZNH_FORMULA.FORMULACLASS + "='" + pfdOld.BidFormula + "'";
            if (dv.Count > 0)
            {
                BidFormulaNote = dv[0][BCK_BZNH_FORMULA.FORMULADESC].ToString();
            }

            dv.RowFilter = BCK_BZNH_FORMULA.FORMULACLASS + "='" + pfdOld.FormulaKouFen + "'";
            if (dv.Count > 0)
            {
                FormulaKouFenNote = dv[0][BCK_BZNH_FORMULA.FORMULADESC].ToString();
            }
        }
        #region 公式列表相关事件
        protected virtual void btnBaoJiaBaseFormula_Click(object sender, EventArgs e)
        {
            var frm = new frmBaseFormula(0);//评标基准价计算办法业务   
            frm.ClientGuid = ClientGuid;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Must be taken before the panel is cleared, because GenetePSBZ reads the current
                // formula name and panel controls.
                string oldValue = GenetePSBZ(txtBidFormula.Text, panelBidFormulaParams);//获取计算开方式
                Params = frm.m_Param;
                m_Note = frm.m_Note;
                txtBidFormula.Text = frm.m_FormulaName;
                panelBidFormulaParams.Visible = true;
                panelBidFormulaParams.Controls.Clear();
                panelBidFormulaParams.Width = 520;      //能拉长容纳每个公式对应的所有参数在一行

                // Rebuilds the panel from the dialog's note and parameter list, so the number
                // boxes start at the values the dialog returned.
                GetParamNoteDesc(m_Note, Params, panelBidFormulaParams);

                string value1 = GenetePSBZ(txtBidFormula.Text, panelBidFormulaParams);
                string value2 = GenetePSBZ(txtFormulaKouFen.Text, panelFormulaKouFen);
                // Patches the remark. An empty remark becomes the new text plus "--". If the
                // remark contains the text the panel produced before, that text is swapped for the
                // new one. Otherwise the new text is appended only when the remark ends with the
                // deduction text plus "--".
                if (string.IsNullOrEmpty(txtPFDRemark.Text))
                {
                    txtPFDRemark.Text = value1 + "--";
                }
                else
                {
                    if (!string.IsNullOrEmpty(oldValue) && txtPFDRemark.Text.Contains(oldValue))
                        txtPFDRemark.Text = txtPFDRemark.Text.Replace(oldValue, value1);
                    else
                    {
                        if (txtPFDRemark.Text.EndsWith(value2 + "--"))//拼写
                            txtPFDRemark.Text = txtPFDRemark.Text + value1;
                    }
                }
            }
        }

        public virtual void btnBidFormulaParams_Click(object sender, EventArgs e)
        {
            // Same flow as btnBaoJiaBaseFormula_Click, but for panelFormulaKouFen. Here the new
            // text is appended when the remark ends with the base-price text plus "--", which
            // gives 'base--deduction'.
            var frm = new frmBaseFormula(1);//扣分办法
            frm.ClientGuid = ClientGuid;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                string oldValue2 = GenetePSBZ(txtFormulaKouFen.Text, panelFormulaKouFen);
                Params = frm.m_Param;
                m_Note = frm.m_Note;
                txtFormulaKouFen.Text = frm.m_FormulaName;
                panelFormulaKouFen.Visible = true;
                panelFormulaKouFen.Controls.Clear();
                GetParamNoteDesc(m_Note, Params, panelFormulaKouFen);
                
                string value1 = GenetePSBZ(txtFormulaKouFen.Text, panelFormulaKouFen);
                string value2 = GenetePSBZ(txtBidFormula.Text, panelBidFormulaParams);
                if (string.IsNullOrEmpty(txtPFDRemark.Text))
                {
                    txtPFDRemark.Text = value1 + "--";
                }
                else
                {
                    if (!string.IsNullOrEmpty(oldValue2) && txtPFDRemark.Text.Contains(oldValue2))
                        txtPFDRemark.Text = txtPFDRemark.Text.Replace(oldValue2, value1);
                    else
                    {
                        if (txtPFDRemark.Text.EndsWith(value2 + "--"))
                            txtPFDRemark.Text = txtPFDRemark.Text + value1;
                    }
                }
            }
        }

        protected string GenetePSBZ(string Formula, Panel pan)
        {
            // Flattens a parameter panel into plain text in control order: label texts with '(n%)'
            // and '(Old)' marks removed, followed by each text box's value. A label "rate(15%) of
            // " becomes "rate of ". An empty Formula returns "" without reading the panel, which
            // is why ZDPSBZ passes "@".
            string value = "";
            if (!string.IsNullOrEmpty(Formula))
            {
                foreach (Control item in pan.Controls)
                {
                    if (item is Label)
                    {
                        string strText = (item as Label).Text;
                        if (System.Text.RegularExpressions.Regex.Matches(strText, @"\([0-9]+%\)").Count > 0)
                        {
                            strText = System.Text.RegularExpressions.Regex.Replace(strText, @"\([0-9]+%\)", "");
                        }
                        //替换Old的标记
                        if (System.Text.RegularExpressions.Regex.Matches(strText, @"\(Old\)").Count > 0)
                        {
                            strText = System.Text.RegularExpressions.Regex.Replace(strText, @"\(Old\)", "");
                        }
                        value += strText;
                    }
                    if (item is TextBox)
                    {
                        value += item.Text;
                    }
                }
            }

            return value;
        }

        /// <summary>
        ///  按参数列表生成说明文字与参数输入框
        /// </summary>
        /// <param name="Desc">内容</param>
        /// <param name="Param">可动态修改的参数列表</param>
        /// <param name="pal"></param>
        public virtual void GetParamNoteDesc(string Desc, string Param, Panel pal)
        {
            //string需要加载的参数列表
            string strLoadParam = "";
            // Works in two passes. First, each 'name' or 'name:value' item replaces the first
            // occurrence of name in Desc with a marker '<Param [name,value]' or '<Param [name]'.
            // Then each marker is cut out: the text before it becomes a Label, the marker becomes
            // a 30-pixel EpNumberBox named and tagged with the parameter and holding its value,
            // and the remaining text becomes a final Label.
            string strLoadParamValue = "";
            pal.Visible = true;
            // With Desc "deduct x points per y%" and Param "x:2,y", the first pass gives "deduct
            // <Param [x,2] points per <Param [y]%". The second pass adds label "deduct ", box x =
            // 2, label " points per ", an empty box y and label "%".
            string[] arr = Param.Split(new char[] { ',' });

            foreach (var s in arr)
            {
                if (s.Contains(":"))//(kf)
                {
                    strLoadParam = s.Split(':')[0];
                    strLoadParamValue = s.Split(':')[1];
                }
                else
                {
                    strLoadParam = s;
                    strLoadParamValue = "";
                }

                if (!string.IsNullOrEmpty(strLoadParam))
                {
                    // Only the first occurrence is replaced, and a name absent from Desc gets no
                    // box at all.
                    int ret = Desc.IndexOf(strLoadParam);//先?表示查找公式中的参数
                    if (ret >= 0)
                    {
                        //替换对应的参数
                        string pardata = "";
                        if (strLoadParamValue == "")
                        {
                            pardata = "<Param [" + strLoadParam + "]";
                        }
                        else
                        {
                            pardata = "<Param [" + strLoadParam + "," + strLoadParamValue + "]";
                        }

                        string des1 = Desc.Substring(0, ret);
                        string des2 = Desc.Substring(ret + strLoadParam.Length);
                        Desc = des1 + pardata + des2;
                    }
                }
            }

            //解析描述文件
            while (Desc.IndexOf("<Param ") != -1)
            {
                int p = Desc.IndexOf("<Param ");
                // The first '[' and ']' of the remaining text are taken as the marker's bounds, so
                // Desc is expected to have no brackets before the marker.
                int k = Desc.IndexOf("[");
                int l = Desc.IndexOf("]");

                string cc = Desc.Substring(k + 1, l - k - 1);
                if (cc.Contains(","))
                {
                    strLoadParam = cc.Split(',')[0];
                    strLoadParamValue = cc.Split(',')[1];
                }
                else
                {
                    strLoadParam = cc;
                    strLoadParamValue = "";
                }


                Label lblText = new Label();
                lblText.ForeColor = Color.Black;
                lblText.Padding = new Padding(0, 6, 0, 0);
                lblText.AutoSize = true;
                lblText.TextAlign = ContentAlignment.MiddleLeft;
                lblText.Text = Desc.Substring(0, p);
                // Each label keeps its original text in Tag so that param_TextChanged can redo the
                // substitution from scratch.
                lblText.Tag = lblText.Text;

                //文本框
                EpNumberBox txtPara = new EpNumberBox();
                txtPara.Width = 30;
                txtPara.Name = strLoadParam;
                txtPara.Text = strLoadParamValue;
                txtPara.Tag = strLoadParam;
                // Validated fires after a box loses focus and passes validation, not on every
                // keystroke.
                txtPara.Validated += param_TextChanged;
                pal.Controls.Add(lblText);
                pal.Controls.Add(txtPara);

                Desc = Desc.Substring(l + 1);
            }
            //将剩下的描述放在尾端
            Label lblText2 = new Label();
            lblText2.ForeColor = Color.Black;
            lblText2.Padding = new Padding(0, 6, 0, 0);
            lblText2.AutoSize = true;
            lblText2.TextAlign = ContentAlignment.MiddleLeft;
            lblText2.Text = Desc;
            lblText2.Tag = lblText2.Text;

            pal.Controls.Add(lblText2);
        }

        /// <summary>
        /// Runs on Validated of a parameter box. Every label in the same panel whose original text,
        /// kept in Tag, contains the box's Tag gets that name replaced by the box value. A label
        /// tagged "x per unit" shows "3 per unit" once box x holds 3. A box without a Tag uses a
        /// fresh GUID as its key, so no label matches.
        /// </summary>
        private void param_TextChanged(object sender, EventArgs e)
        {
            TextBox txt = sender as TextBox;
            Panel pal = txt.Parent as Panel;
            string oldkey = Guid.NewGuid().ToString();
            if (txt.Tag != null)
            {
                oldkey = txt.Tag.ToString();
            }

            foreach (Control item in pal.Controls)
            {
                if (item is Label)
                {
                    if (item.Tag != null && (item as Label).Tag.ToString().Contains(oldkey))
                        (item as Label).Text = (item as Label).Tag.ToString().Replace(oldkey, txt.Text);
                }
            }
            // Keeps the generated remark in step with the new values when automatic generation is
            // on.
            if (cboZDPSBZ.Checked)
            {
                ZDPSBZ();
            }
        }

        #endregion

        #region 综合单价评分标准

        /// <summary>
        /// 选择综合单价公式
        /// </summary>
        private void btnSelectFormula_Click(object sender, EventArgs e)
        {
            var frm = new frmBaseFormula(3);//综合单价公式的操作类型是3
            frm.ClientGuid = ClientGuid;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                txtZongHeUnitPriceFormula.Text = frm.m_FormulaName;
                // Saved parameters are cleared so that RefreshUnitPrice rebuilds the rows from the
                // newly chosen formula text.
                txtZongHeUnitPrice_Params.Text = "";
                tlpList.Visible = true;
                RefreshUnitPrice();
            }
        }

        /// <summary>
        /// 重新加载综合单价
        /// </summary>
        private void RefreshUnitPrice()
        {
            // Rebuilds the four-column table: number, parameter name, a ZHDJParamEditCtl editor,
            // and a description from ZHDJParamEditCtl.GetParamDesc. Layout is suspended so that
            // all the adds are laid out once at the end.
            tlpList.SuspendLayout();
            tlpList.Controls.Clear();

            tlpList.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;

            string param = "";
            string[] arr;
            int rowCount;
            // With no saved parameters, the rows come from the argument list inside the formula's
            // parentheses: "F(a,b,c)" gives "a,b,c" and three rows. A '(' at index 0 is not
            // stripped, because the test is > 0.
            if (string.IsNullOrEmpty(txtZongHeUnitPrice_Params.Text))
            {
                //初始化状态
                param = txtZongHeUnitPriceFormula.Text;
                if ((param).IndexOf("(") > 0)
                {
                    param = param.Substring(param.IndexOf("(") + 1).Trim().TrimEnd(')');
                }
                //得到一个参数行数
                arr = param.Split(',');
                rowCount = arr.Length;
            }
            else
            {
                //加载状态
                param = txtZongHeUnitPrice_Params.Text;
                // Saved parameters hold one entry per row, joined by ';' the way btnPFDOK_Click
                // writes them.
                arr = param.Split(';');
                rowCount = arr.Length;
            }

            tlpList.RowCount = rowCount;
            tlpList.ColumnCount = 4;

            var style1 = new RowStyle();
            style1.SizeType = SizeType.AutoSize;
            tlpList.RowStyles.Add(style1);


            int rowId = 0;
            foreach (string s in arr)
            {
                // Empty entries get no row and do not advance rowId.
                if (!string.IsNullOrEmpty(s))
                {
                    //序号
                    Label lblRowID = new Label();
                    lblRowID.ForeColor = Color.Black;
                    lblRowID.AutoSize = true;
                    lblRowID.Dock = DockStyle.Fill;
                    lblRowID.TextAlign = ContentAlignment.MiddleCenter;
                    lblRowID.Text = (rowId + 1).ToString();
                    tlpList.Controls.Add(lblRowID, 0, rowId);

                    //含义 底层控件
                    Label lblParam = new Label();
                    lblParam.ForeColor = Color.Black;
                    lblParam.Dock = DockStyle.Fill;
                    lblParam.TextAlign = ContentAlignment.MiddleCenter;
                    // The name shown is the text before '(' when there is one, while the editor
                    // receives the whole entry.
                    if (s.IndexOf("(") < 0)
                    {
                        lblParam.Text = s;
                    }
                    else
                    {
                        lblParam.Text = s.Substring(0, s.IndexOf("("));
                    }
                    tlpList.Controls.Add(lblParam, 1, rowId);

                    //公式，可编辑的输入控件
                    ZHDJParamEditCtl ctlCol = new ZHDJParamEditCtl(s);
                    // btnPFDOK_Click reads column 2 back through GetControlFromPosition, so the
                    // editor must stay in that column.
                    tlpList.Controls.Add(ctlCol, 2, rowId);

                    //最底部描述，只读
                    Label lblDesc = new Label();
                    lblDesc.ForeColor = Color.Black;
                    lblDesc.Dock = DockStyle.Fill;
                    lblDesc.TextAlign = ContentAlignment.MiddleCenter;
                    lblDesc.Text = ZHDJParamEditCtl.GetParamDesc(lblParam.Text);
                    tlpList.Controls.Add(lblDesc, 3, rowId);

                    rowId++;
                }
            }

            tlpList.ResumeLayout();
        }

        #endregion

        /// <summary>
        /// 得到投标文件评阅的控件的值
        /// </summary>
        public static string GetBidParams(Panel pal)
        {
            // Inverse of GetParamNoteDesc: each text box, in panel order, adds 'name' or
            // 'name:value' with its trimmed text, and the leading comma is dropped. Boxes x = 2
            // and an empty y give "x:2,y", and a panel with no boxes gives "".
            string strParam = "";
            foreach (Control item in pal.Controls)
            {
                if (item is TextBox)
                {
                    strParam += ",";
                    if (item.Text.Trim().Length == 0)
                    {
                        strParam += item.Name;
                    }
                    else
                    {
                        strParam += item.Name + ":" + item.Text.Trim();
                    }
                }
            }
            if (strParam.Length != 0)
            {
                strParam = strParam.Substring(1);
            }

            return strParam;
        }

        /// <summary>
        /// 限制只能输入数字
        /// </summary>
        protected virtual void Cells_KeyPress(object sender, KeyPressEventArgs e)
        {
            //限制只能输入数字、、
            if (dgvGrade.CurrentCellAddress.X == 2 || dgvGrade.CurrentCellAddress.X == 3)
            {
                // Columns 2 and 3 are D1Min and D1Max. There only digits, '.' and backspace (char
                // 8) get through; every other key is marked handled, so it is dropped. XH and DJMC
                // accept any key.
                if (e.KeyChar != 8 && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
            }
        }

        protected virtual bool CheckPFD()
        {
            // Name check for saving: it looks up rows of this PFDType and client with the same
            // name, trailing whitespace removed. The name is free when there are none, or when the
            // first one found has the XH now entered, as when an edited record keeps its name. A
            // new record with XH 4 named like an existing record with XH 3 is refused.
            string strSQL = "PFDType=" + PFDType.ToString() + " and ClientGuid='" + QuoteSqlText(ClientGuid) + "' and PFDName='" + this.txtPFDName.Text.TrimEnd(new char[0]).Replace("'", "''") + "'";
            DataTable dt = new DB_PingBiao_PFD().GetList(strSQL).Tables[0];
            if (dt.Rows.Count == 0)
            {
                return true;
            }
            if (dt.Rows[0]["XH"].ToString() == this.txtXH.Text.Trim())
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 编号是否可用
        /// </summary>
        /// <param name="isEdit"></param>
        /// <returns></returns>
        protected virtual bool CheckPFD(bool isEdit)
        {
            string spXZ = txtXH.Text;
            // When GetAppearTimes reports one '.' and the part after it is "0", txtXH is
            // rewritten, so "5.0" is compared and saved as "5". "5.00" and "5.5" are left as they
            // are.
            if (ComFunction.GetAppearTimes(spXZ, ".") == 1 && spXZ.Split('.')[1].Equals("0"))
            {
                txtXH.Text = spXZ.Substring(0, spXZ.IndexOf('.'));
            }
            string strSQL;
            // When editing, the record's own row is excluded, so it may keep its XH. A new record
            // may not reuse any XH of this type and client.
            if (isEdit)
            {
                strSQL = "PFDType=" + PFDType.ToString() + " and ClientGuid='" + QuoteSqlText(ClientGuid) +
                        "' and XH='" + QuoteSqlText(txtXH.Text) + "' and Row_id<>" +PfdRow_Id.ToString()+ "";
            }
            else
            {
                strSQL = "PFDType=" + PFDType.ToString() + " and ClientGuid='" + QuoteSqlText(ClientGuid) + "' and XH='" + QuoteSqlText(txtXH.Text) + "'";
            }
            
            DataTable dt = new DB_PingBiao_PFD().GetList(strSQL).Tables[0];
            if (dt.Rows.Count == 0)
            {
                return true;
            }

            return false;
        }

        private static string QuoteSqlText(string value)
        {
            // Doubles single quotes so the value stays inside the quoted SQL literal, turning
            // "a'b" into "a''b". Null becomes "".
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 保存
        /// </summary>
        protected virtual void btnPFDOK_Click(object sender, EventArgs e)
        {
            // Commits a pending cell edit so that GetDC and CheckDJFenShu see the value being
            // typed.
            dgvGrade.EndEdit();

            // The checks run in order, and the first failure shows a message and returns. They
            // are: XH free, which also rewrites "5.0" to "5"; name free; name present and at most
            // 255 characters; XH present, without '-' and not ending in '.'. Any exception, such
            // as one from GetDC, is shown by the catch below.
            try
            {
                //判断是否插入  修改
                if (!CheckPFD(PfdRow_Id != -1))
                {
                    MsgBox.ShowInformation("该序号已被使用，请更换一个序号!");
                    return;
                }
                if (!CheckPFD())
                {
                    MsgBox.ShowInformation("该评分办法已存在，请更换评分名称!");
                    return;
                }

                if (String.IsNullOrEmpty(txtPFDName.Text.TrimEnd(new char[0])))
                {
                    MsgBox.ShowInformation("评分办法名称不能为空!");
                    return;
                }
                else
                {
                    if (txtPFDName.Text.Length > 255)
                    {
                        MsgBox.ShowInformation("评分办法名称输入太长了!");
                        return;
                    }
                }

                if (String.IsNullOrEmpty(txtXH.Text.TrimEnd(new char[0])))
                {
                    MsgBox.ShowInformation("评分办法排序号不能为空!");
                    return;
                }
                else
                {
                    if (txtXH.Text.Contains("-"))
                    {
                        EpMsgBox.ShowError("序号不能含有-！");
                        return;
                    }
                    else if (txtXH.Text.EndsWith("."))
                    {
                        EpMsgBox.ShowError("序号不能以.结尾！");
                        return;
                    }
                }

                //按基准价和扣分标准（木桶原理）计算
                if (cboGradeType.SelectedValue.ToString() == "0")
                {
                    if (string.IsNullOrEmpty(txtD1Max2.Text)) { MsgBox.ShowInformation("分数不能为空！"); return; }
                }
                //按固定等级以及对应的分数上下限计算
                else if (cboGradeType.SelectedValue.ToString() == "2")
                {
                    // Blank limits count as 0, so min 0 with max 0 passes, while min 10 with max 5
                    // is refused.
                    if (string.IsNullOrEmpty(txtD1Min.Text.Trim())) { txtD1Min.Text = "0"; }   //空分数为0
                    if (string.IsNullOrEmpty(txtD1Max.Text.Trim())) { txtD1Max.Text = "0"; }   //空分数为0
                    if (Convert.ToDouble(txtD1Min.Text.Trim()) > Convert.ToDouble(txtD1Max.Text.Trim())) { MsgBox.ShowInformation("分数上下限设置错误！"); return; }
                }
                //评分档次
                else if (cboGradeType.SelectedValue.ToString() == "4")
                {
                    if (!string.IsNullOrEmpty(txtPFDDangCi.Text) && Convert.ToInt32(txtPFDDangCi.Text) == 0)
                    {
                        MsgBox.ShowInformation("请输入评分档次！");
                        return;
                    }
                    // CheckDJFenShu shows its own message for each bad row.
                    if (!CheckDJFenShu()) return;
                }

                PingBiao_PFD pfd = new PingBiao_PFD();
                pfd.PFDType = PFDType;
                pfd.XH = txtXH.Text;
                pfd.PFDName = txtPFDName.Text;
                pfd.PFDRemark = txtPFDRemark.Text;
                pfd.PingFenMethod = cboGradeType.SelectedValue.ToString();
                pfd.ClientGuid = ClientGuid;
                // An empty Tag, as on rdoHZStyle4, leaves PWS at whatever the new model holds. No
                // checked button gives null, which Convert.ToInt32 turns into 0.
                if (GetCheckedRadioTag(panelHZStyle) != "")
                {
                    pfd.PWS = Convert.ToInt32(GetCheckedRadioTag(panelHZStyle));//得分的计算方式
                }
                // Defaults set before the method switch: lower limit 0, no extra score, and
                // automatic calculation only for method 0. Method 5 may switch it on below.
                pfd.D1Min = 0m;
                pfd.IsZJF = 0;
                if (pfd.PingFenMethod == "0") pfd.AutoCalc = 1;
                else
                    pfd.AutoCalc = 0;

                switch (cboGradeType.SelectedValue.ToString())
                {
                    //按基准价和扣分标准（木桶原理）计算                        
                    case "0":
                        pfd.ZF = txtD1Max2.Value;           //固定分 满分                       
                        pfd.D1Max = pfd.ZF;                 //分数 满分
                        pfd.IsZJF = chbIsZJF.Checked ? 1 : 0;                                       //是否额外增加
                        pfd.BidFormula = txtBidFormula.Text;                                        //计算方式
                        // Parameter boxes are stored as 'name:value' lists that GetParamNoteDesc
                        // can read back when the record is edited again.
                        pfd.BidFormulaParams = GetBidParams(panelBidFormulaParams);                     //计算参数
                        pfd.FormulaKouFen = txtFormulaKouFen.Text;                                  //扣分计算方式
                        pfd.FormulaKouFenParams = GetBidParams(panelFormulaKouFen);                     //扣分计算参数
                        break;
                    //采用函数公式逐一审查计算
                    case "1":
                        pfd.IsMustPass = cboMustPass.Checked ? 1 : 0;//是否必须响应项
                        // Method 1 stores no summary style, whatever radio button is checked.
                        pfd.PWS = null;
                        break;
                    //按固定等级以及对应的分数上下限计算
                    case "2":
                        pfd.D1Min = txtD1Min.Value;     //分数下限
                        pfd.D1Max = txtD1Max.Value;     //分数上限
                        break;
                    //扣分档次
                    case "3":
                    case "4":
                        // GetDC also writes D1Max and D1Min into pfd, and its segment string goes
                        // to both the hidden box and the model.
                        txtPFDDangCiString.Text = GetDC(pfd);
                        pfd.PFDDangCi = txtPFDDangCiString.Text;
                        break;
                    //按综合单价计算
                    case "5":

                        //kf    增加:10:0.8:w,11:0.7:k       前一个位参数值，后面依次是待选择范围，默认值，参数类型             (kf)
                        txtZongHeUnitPrice_Params.Text = "";
                        // Reads each row's editor in column 2 and joins the values with ';', the
                        // form RefreshUnitPrice parses when the record is loaded again. With no
                        // table controls, the parameters stay empty and AutoCalc stays 0.
                        if (tlpList.Controls.Count != 0)
                        {
                            for (int i = 0; i < tlpList.RowCount; i++)
                            {
                                ZHDJParamEditCtl txtP = (ZHDJParamEditCtl)tlpList.GetControlFromPosition(2, i);
                                txtZongHeUnitPrice_Params.Text += txtP.GetCtlValue() + ";";
                            }

                            txtZongHeUnitPrice_Params.Text = txtZongHeUnitPrice_Params.Text.TrimEnd(';');
                        }
                        pfd.ZongHeUnitPriceFormula = txtZongHeUnitPriceFormula.Text;
                        pfd.ZongHeUnitPrice_Params = txtZongHeUnitPrice_Params.Text;

                        if (!string.IsNullOrEmpty(txtZongHeUnitPrice_Params.Text))
                        {
                            pfd.AutoCalc = 1;
                        }

                        break;
                }
                //评分办法路径
                string value = "";
                // The location is stored as the Node of the tree row whose Description equals the
                // shown text. With several matches the last one wins, and with none the value is
                // "".
                DataView dView = GlobalCache.Instance.CurTemplate.dsTemplate.Tables[DBpub.table_DingYi_TreeMenu].DefaultView;
                dView.RowFilter = "[Description] = '" + cboPFDMapUrl.Text + "'";
                foreach (DataRowView item in dView)
                {
                    value = item["Node"].ToString();
                }
                pfd.PFDMapUrl = (cboPFDMapUrl.Text == null ? "" : value);
                pfd.PFDMapType = "1";


                //插入   或  修改
                if (PfdRow_Id == -1)
                {
                    // A new record is added, while an edit carries PfdRow_Id as Row_ID so Update
                    // writes over the loaded row.
                    new DB_PingBiao_PFD().Add(pfd);
                }
                else
                {
                    pfd.Row_ID = PfdRow_Id;
                    new DB_PingBiao_PFD().Update(pfd);
                }

                // Setting DialogResult closes the dialog when it was shown modally and tells the
                // caller that a row was saved.
                DialogResult = DialogResult.OK;

                // For templates with FanBenType "1", BSTool.DeleteZhengWenAndFinalFile runs for
                // this file type and client after the save.
                if (GlobalCache.Instance.CurTemplate.FanBenType == "1")
                {
                    BSTool.DeleteZhengWenAndFinalFile(this.cFileType, this.ClientGuid);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void btnPFDCancel_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is set to Cancel in the designer, so the caller sees
            // Cancel.
            Close();
        }

        /// <summary>
        /// 验证分值范围
        /// </summary>
        /// <returns></returns>
        public bool CheckDJFenShu()
        {
            // Every row is checked rather than stopping at the first bad one, so each offending
            // row gets its own message. A row with 95 as lower and 90 as upper fails, rows with an
            // empty limit are skipped, and no rows at all means success.
            bool result = true;
            if (dgvGrade.RowCount == 0) { return result; }
            foreach (DataGridViewRow row in dgvGrade.Rows)
            {
                string distanceFrom = row.Cells["D1Min"].Value.ToString();
                string distanceTo = row.Cells["D1Max"].Value.ToString();
                if (!string.IsNullOrEmpty(distanceFrom) && !string.IsNullOrEmpty(distanceTo) && Double.Parse(distanceFrom) > Double.Parse(distanceTo))
                {
                    result = false;
                    MsgBox.ShowInformation("序号" + row.Cells["XH"].Value.ToString() + "中分值下限不能大于分值上限！");
                }
            }
            return result;
        }

        private void cboZDPSBZ_CheckedChanged(object sender, EventArgs e)
        {
            // Checking locks the remark and fills it at once. Unchecking only unlocks it and keeps
            // the generated text.
            if (cboZDPSBZ.Checked)
            {
                txtPFDRemark.ReadOnly = true;
                ZDPSBZ();
            }
            else
            {
                txtPFDRemark.ReadOnly = false;
            }
        }
        /// <summary>
        /// Builds 'base--deduction' from the parameter panels inside groupBox3 and groupBox5. It
        /// passes "@" so that GenetePSBZ reads the panels even when no formula name is set. With
        /// panel texts "base 2" and "deduct 1", the remark becomes "base 2--deduct 1".
        /// </summary>
        private void ZDPSBZ()
        {
            string panelBidFormulaParams1 = "";
            string panelFormulaKouFen1 = "";
            foreach (Control item in groupBox3.Controls)
            {
                if (item is Panel)
                {
                    panelBidFormulaParams1 = GenetePSBZ("@", item as Panel);
                }
            }
            foreach (Control item in groupBox5.Controls)
            {
                if (item is Panel)
                {
                    panelFormulaKouFen1 = GenetePSBZ("@", item as Panel);
                }
            }

            if (cboZDPSBZ.Checked)
            {
                txtPFDRemark.Text = panelBidFormulaParams1 + "--" + panelFormulaKouFen1;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components, such as errorProvider and the
            // skinned text boxes and buttons, and is disposed along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. flpDFStyle starts with every method group box, and the first
        /// cboGradeType change replaces that set. The button positions set here are overwritten by
        /// flpDFStyle_SizeChanged.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelPFDCommon = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbHelp = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cboGradeType = new Alvorio.CtlSkin.EpComboBox();
            this.txtPFDName = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.txtPFDRemark = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.txtXH = new BrivoFen.Bizlogic.Component.EpNumberBox(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPFDDangCiString = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.btnDangCiOK = new Alvorio.CtlSkin.EpButton(this.components);
            this.dgvGrade = new System.Windows.Forms.DataGridView();
            this.XH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DJMC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.D1Min = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.D1Max = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPFDDangCi = new BrivoFen.Bizlogic.Component.EpNumberBox(this.components);
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtD1Min = new BrivoFen.Bizlogic.Component.EpNumberBox(this.components);
            this.txtD1Max = new BrivoFen.Bizlogic.Component.EpNumberBox(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cboMustPass = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.chbIsZJF = new System.Windows.Forms.CheckBox();
            this.txtD1Max2 = new BrivoFen.Bizlogic.Component.EpNumberBox(this.components);
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panelBidFormulaParams = new System.Windows.Forms.FlowLayoutPanel();
            this.txtBidFormula = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.btnBaoJiaBaseFormula = new Alvorio.CtlSkin.EpButton(this.components);
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.panelFormulaKouFen = new System.Windows.Forms.FlowLayoutPanel();
            this.txtFormulaKouFen = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.btnBidFormulaParams = new Alvorio.CtlSkin.EpButton(this.components);
            this.groupHZStyle = new System.Windows.Forms.GroupBox();
            this.panelHZStyle = new System.Windows.Forms.FlowLayoutPanel();
            this.rdoHZStyle1 = new System.Windows.Forms.RadioButton();
            this.rdoHZStyle2 = new System.Windows.Forms.RadioButton();
            this.rdoHZStyle3 = new System.Windows.Forms.RadioButton();
            this.rdoHZStyle4 = new System.Windows.Forms.RadioButton();
            this.groupPFDAddress = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cboPFDMapUrl = new Alvorio.Controls.EpComboBoxTree();
            this.label17 = new System.Windows.Forms.Label();
            this.btnPFDOK = new Alvorio.CtlSkin.EpButton(this.components);
            this.btnPFDCancel = new Alvorio.CtlSkin.EpButton(this.components);
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.flpDFStyle = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.panelMustPass = new System.Windows.Forms.GroupBox();
            this.cboZDPSBZ = new System.Windows.Forms.CheckBox();
            this.groupList = new System.Windows.Forms.GroupBox();
            this.btnSelectUnitPrice = new Alvorio.CtlSkin.EpButton(this.components);
            this.txtZongHeUnitPrice_Params = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.txtZongHeUnitPriceFormula = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.tlpList = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMain.SuspendLayout();
            this.panelPFDCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrade)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupHZStyle.SuspendLayout();
            this.panelHZStyle.SuspendLayout();
            this.groupPFDAddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.flpDFStyle.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.panelMustPass.SuspendLayout();
            this.groupList.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.flpDFStyle);
            this.pnlMain.Controls.Add(this.btnPFDOK);
            this.pnlMain.Controls.Add(this.btnPFDCancel);
            this.pnlMain.Controls.Add(this.panelPFDCommon);
            this.pnlMain.Size = new System.Drawing.Size(502, 746);
            // 
            // panelPFDCommon
            // 
            this.panelPFDCommon.Controls.Add(this.groupBox1);
            this.panelPFDCommon.Controls.Add(this.lbHelp);
            this.panelPFDCommon.Controls.Add(this.label20);
            this.panelPFDCommon.Controls.Add(this.label19);
            this.panelPFDCommon.Controls.Add(this.cboGradeType);
            this.panelPFDCommon.Controls.Add(this.txtPFDName);
            this.panelPFDCommon.Controls.Add(this.txtPFDRemark);
            this.panelPFDCommon.Controls.Add(this.txtXH);
            this.panelPFDCommon.Controls.Add(this.label4);
            this.panelPFDCommon.Controls.Add(this.label3);
            this.panelPFDCommon.Controls.Add(this.label2);
            this.panelPFDCommon.Controls.Add(this.label1);
            this.panelPFDCommon.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPFDCommon.Location = new System.Drawing.Point(0, 0);
            this.panelPFDCommon.Name = "panelPFDCommon";
            this.panelPFDCommon.Size = new System.Drawing.Size(502, 147);
            this.panelPFDCommon.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(3, 134);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(500, 6);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            // 
            // lbHelp
            // 
            this.lbHelp.AutoSize = true;
            this.lbHelp.ForeColor = System.Drawing.Color.Blue;
            this.lbHelp.Location = new System.Drawing.Point(188, 113);
            this.lbHelp.Name = "lbHelp";
            this.lbHelp.Size = new System.Drawing.Size(41, 12);
            this.lbHelp.TabIndex = 11;
            this.lbHelp.Text = "   ";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Red;
            this.label20.Location = new System.Drawing.Point(495, 13);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(11, 12);
            this.label20.TabIndex = 5;
            this.label20.Text = "*";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.Red;
            this.label19.Location = new System.Drawing.Point(222, 13);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(11, 12);
            this.label19.TabIndex = 2;
            this.label19.Text = "*";
            // 
            // cboGradeType
            // 
            this.cboGradeType.BaseColor = System.Drawing.Color.White;
            this.cboGradeType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.cboGradeType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboGradeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGradeType.FormattingEnabled = true;
            this.cboGradeType.ItemBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cboGradeType.ItemHoverForeColor = System.Drawing.Color.Black;
            this.cboGradeType.Location = new System.Drawing.Point(75, 108);
            this.cboGradeType.MouseColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cboGradeType.MouseGradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cboGradeType.Name = "cboGradeType";
            this.cboGradeType.Size = new System.Drawing.Size(105, 22);
            this.cboGradeType.TabIndex = 9;
            this.cboGradeType.WaterText = "";
            this.cboGradeType.SelectedIndexChanged += new System.EventHandler(this.cboGradeType_SelectedIndexChanged);
            // 
            // txtPFDName
            // 
            this.txtPFDName.BorderColor = System.Drawing.Color.Black;
            this.txtPFDName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPFDName.Location = new System.Drawing.Point(325, 8);
            this.txtPFDName.Name = "txtPFDName";
            this.txtPFDName.Size = new System.Drawing.Size(169, 21);
            this.txtPFDName.TabIndex = 4;
            this.txtPFDName.Tag = "必填";
            // 
            // txtPFDRemark
            // 
            this.txtPFDRemark.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtPFDRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPFDRemark.Location = new System.Drawing.Point(75, 40);
            this.txtPFDRemark.Multiline = true;
            this.txtPFDRemark.Name = "txtPFDRemark";
            this.txtPFDRemark.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPFDRemark.Size = new System.Drawing.Size(419, 60);
            this.txtPFDRemark.TabIndex = 7;
            // 
            // txtXH
            // 
            this.txtXH.Location = new System.Drawing.Point(75, 8);
            this.txtXH.MaxDecimalLength = 4;
            this.txtXH.MaxIntegerLength = 10;
            this.txtXH.MinDecimalLength = 0;
            this.txtXH.MinIntegerLength = 0;
            this.txtXH.Name = "txtXH";
            this.txtXH.Size = new System.Drawing.Size(145, 21);
            this.txtXH.TabIndex = 1;
            this.txtXH.Tag = "必填 数字";
            this.txtXH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(7, 111);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "评分方法：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(7, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "评分备注：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(242, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "评分方法名称";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(31, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "序   号";
            // 
            // txtPFDDangCiString
            // 
            this.txtPFDDangCiString.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtPFDDangCiString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPFDDangCiString.Location = new System.Drawing.Point(285, 14);
            this.txtPFDDangCiString.Name = "txtPFDDangCiString";
            this.txtPFDDangCiString.Size = new System.Drawing.Size(32, 21);
            this.txtPFDDangCiString.TabIndex = 3;
            this.txtPFDDangCiString.Visible = false;
            // 
            // btnDangCiOK
            // 
            this.btnDangCiOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnDangCiOK.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
			this.btnDangCiOK.BorderColor = System.Drawing.Color.Transparent;
            this.btnDangCiOK.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnDangCiOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDangCiOK.DownBack = null;
            this.btnDangCiOK.DownBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(75)))));
            this.btnDangCiOK.FadeGlow = false;
            this.btnDangCiOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDangCiOK.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDangCiOK.ForeColor = System.Drawing.Color.White;
            this.btnDangCiOK.IsDrawBorder = false;
            this.btnDangCiOK.IsDrawGlass = false;
            this.btnDangCiOK.Location = new System.Drawing.Point(204, 14);
            this.btnDangCiOK.MouseBack = null;
            this.btnDangCiOK.MouseBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnDangCiOK.Name = "btnDangCiOK";
            this.btnDangCiOK.NormlBack = null;
			this.btnDangCiOK.Radius =4;
            this.btnDangCiOK.Size = new System.Drawing.Size(65, 22);
            this.btnDangCiOK.TabIndex = 2;
            this.btnDangCiOK.Text = "确　定";
            this.btnDangCiOK.UseVisualStyleBackColor = true;
            this.btnDangCiOK.Click += new System.EventHandler(this.btnDangCiOK_Click);
            // 
            // dgvGrade
            // 
            this.dgvGrade.AllowUserToAddRows = false;
            this.dgvGrade.AllowUserToResizeRows = false;
            this.dgvGrade.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvGrade.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGrade.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.XH,
            this.DJMC,
            this.D1Min,
            this.D1Max});
            this.dgvGrade.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvGrade.Location = new System.Drawing.Point(9, 41);
            this.dgvGrade.Name = "dgvGrade";
            this.dgvGrade.RowHeadersVisible = false;
            this.dgvGrade.RowTemplate.Height = 23;
            this.dgvGrade.Size = new System.Drawing.Size(472, 109);
            this.dgvGrade.TabIndex = 5;
            this.dgvGrade.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvGrade_EditingControlShowing);
            // 
            // XH
            // 
            this.XH.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.XH.DataPropertyName = "XH";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            this.XH.DefaultCellStyle = dataGridViewCellStyle1;
            this.XH.HeaderText = "序号";
            this.XH.Name = "XH";
            this.XH.ReadOnly = true;
            this.XH.Width = 54;
            // 
            // DJMC
            // 
            this.DJMC.DataPropertyName = "DJMC";
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            this.DJMC.DefaultCellStyle = dataGridViewCellStyle2;
            this.DJMC.HeaderText = "档次名称";
            this.DJMC.Name = "DJMC";
            // 
            // D1Min
            // 
            this.D1Min.DataPropertyName = "D1Min";
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            this.D1Min.DefaultCellStyle = dataGridViewCellStyle3;
            this.D1Min.HeaderText = "下限(包含)";
            this.D1Min.Name = "D1Min";
            // 
            // D1Max
            // 
            this.D1Max.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.D1Max.DataPropertyName = "D1Max";
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            this.D1Max.DefaultCellStyle = dataGridViewCellStyle4;
            this.D1Max.HeaderText = "上限(包含)";
            this.D1Max.Name = "D1Max";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(6, 18);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "评分档次：";
            // 
            // txtPFDDangCi
            // 
            this.txtPFDDangCi.Location = new System.Drawing.Point(79, 14);
            this.txtPFDDangCi.MaxDecimalLength = 0;
            this.txtPFDDangCi.MaxIntegerLength = 3;
            this.txtPFDDangCi.MinDecimalLength = 0;
            this.txtPFDDangCi.MinIntegerLength = 0;
            this.txtPFDDangCi.Name = "txtPFDDangCi";
            this.txtPFDDangCi.Size = new System.Drawing.Size(111, 21);
            this.txtPFDDangCi.TabIndex = 1;
            this.txtPFDDangCi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPFDDangCi.EnterKeyPress += new System.EventHandler<System.EventArgs>(this.txtPFDDangCi_EnterKeyPress);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Red;
            this.label15.Location = new System.Drawing.Point(217, 15);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(11, 12);
            this.label15.TabIndex = 2;
            this.label15.Text = "*";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Red;
            this.label14.Location = new System.Drawing.Point(451, 14);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(11, 12);
            this.label14.TabIndex = 5;
            this.label14.Text = "*";
            // 
            // txtD1Min
            // 
            this.txtD1Min.Location = new System.Drawing.Point(72, 10);
            this.txtD1Min.MaxDecimalLength = 2;
            this.txtD1Min.MaxIntegerLength = 10;
            this.txtD1Min.MinDecimalLength = 0;
            this.txtD1Min.MinIntegerLength = 0;
            this.txtD1Min.Name = "txtD1Min";
            this.txtD1Min.Size = new System.Drawing.Size(141, 21);
            this.txtD1Min.TabIndex = 1;
            this.txtD1Min.Tag = "必填 数字";
            this.txtD1Min.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtD1Max
            // 
            this.txtD1Max.Location = new System.Drawing.Point(312, 10);
            this.txtD1Max.MaxDecimalLength = 2;
            this.txtD1Max.MaxIntegerLength = 10;
            this.txtD1Max.MinDecimalLength = 0;
            this.txtD1Max.MinIntegerLength = 0;
            this.txtD1Max.Name = "txtD1Max";
            this.txtD1Max.Size = new System.Drawing.Size(134, 21);
            this.txtD1Max.TabIndex = 4;
            this.txtD1Max.Tag = "必填 数字";
            this.txtD1Max.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(262, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 3;
            this.label6.Text = "分值上限";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(17, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "分值下限";
            // 
            // cboMustPass
            // 
            this.cboMustPass.AutoSize = true;
            this.cboMustPass.ForeColor = System.Drawing.Color.Black;
            this.cboMustPass.Location = new System.Drawing.Point(11, 20);
            this.cboMustPass.Name = "cboMustPass";
            this.cboMustPass.Size = new System.Drawing.Size(120, 16);
            this.cboMustPass.TabIndex = 1;
            this.cboMustPass.Text = "是否必须响应项";
            this.cboMustPass.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(26, 15);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 12);
            this.label12.TabIndex = 0;
            this.label12.Text = "满  分";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Red;
            this.label13.Location = new System.Drawing.Point(215, 15);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(11, 12);
            this.label13.TabIndex = 0;
            this.label13.Text = "*";
            // 
            // chbIsZJF
            // 
            this.chbIsZJF.AutoSize = true;
            this.chbIsZJF.ForeColor = System.Drawing.Color.Black;
            this.chbIsZJF.Location = new System.Drawing.Point(3, 208);
            this.chbIsZJF.Name = "chbIsZJF";
            this.chbIsZJF.Size = new System.Drawing.Size(72, 16);
            this.chbIsZJF.TabIndex = 3;
            this.chbIsZJF.Text = "ZF另加分";
            this.chbIsZJF.UseVisualStyleBackColor = true;
            this.chbIsZJF.Visible = false;
            // 
            // txtD1Max2
            // 
            this.txtD1Max2.Location = new System.Drawing.Point(71, 10);
            this.txtD1Max2.MaxDecimalLength = 2;
            this.txtD1Max2.MaxIntegerLength = 10;
            this.txtD1Max2.MinDecimalLength = 0;
            this.txtD1Max2.MinIntegerLength = 0;
            this.txtD1Max2.Name = "txtD1Max2";
            this.txtD1Max2.Size = new System.Drawing.Size(141, 21);
            this.txtD1Max2.TabIndex = 1;
            this.txtD1Max2.Tag = "必填";
            this.txtD1Max2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox3
            // 
            this.groupBox3.AutoSize = true;
            this.groupBox3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox3.Controls.Add(this.panelBidFormulaParams);
            this.groupBox3.Controls.Add(this.txtBidFormula);
            this.groupBox3.Controls.Add(this.btnBaoJiaBaseFormula);
            this.groupBox3.Location = new System.Drawing.Point(3, 324);
            this.groupBox3.MaximumSize = new System.Drawing.Size(491, 0);
            this.groupBox3.MinimumSize = new System.Drawing.Size(491, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(491, 65);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "评标基准价计算办法";
            // 
            // panelBidFormulaParams
            // 
            this.panelBidFormulaParams.AutoScroll = true;
            this.panelBidFormulaParams.AutoSize = true;
            this.panelBidFormulaParams.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelBidFormulaParams.Location = new System.Drawing.Point(16, 45);
            this.panelBidFormulaParams.MaximumSize = new System.Drawing.Size(459, 120);
            this.panelBidFormulaParams.MinimumSize = new System.Drawing.Size(459, 0);
            this.panelBidFormulaParams.Name = "panelBidFormulaParams";
            this.panelBidFormulaParams.Size = new System.Drawing.Size(459, 0);
            this.panelBidFormulaParams.TabIndex = 33;
            // 
            // txtBidFormula
            // 
            this.txtBidFormula.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtBidFormula.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBidFormula.Enabled = false;
            this.txtBidFormula.Location = new System.Drawing.Point(13, 15);
            this.txtBidFormula.Name = "txtBidFormula";
            this.txtBidFormula.Size = new System.Drawing.Size(430, 21);
            this.txtBidFormula.TabIndex = 0;
            // 
            // btnBaoJiaBaseFormula
            // 
            this.btnBaoJiaBaseFormula.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnBaoJiaBaseFormula.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
			this.btnBaoJiaBaseFormula.BorderColor = System.Drawing.Color.Transparent;
            this.btnBaoJiaBaseFormula.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnBaoJiaBaseFormula.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBaoJiaBaseFormula.DownBack = null;
            this.btnBaoJiaBaseFormula.DownBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(75)))));
            this.btnBaoJiaBaseFormula.FadeGlow = false;
            this.btnBaoJiaBaseFormula.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBaoJiaBaseFormula.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBaoJiaBaseFormula.ForeColor = System.Drawing.Color.White;
            this.btnBaoJiaBaseFormula.IsDrawBorder = false;
            this.btnBaoJiaBaseFormula.IsDrawGlass = false;
            this.btnBaoJiaBaseFormula.Location = new System.Drawing.Point(451, 14);
            this.btnBaoJiaBaseFormula.MouseBack = null;
            this.btnBaoJiaBaseFormula.MouseBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnBaoJiaBaseFormula.Name = "btnBaoJiaBaseFormula";
            this.btnBaoJiaBaseFormula.NormlBack = null;
			this.btnBaoJiaBaseFormula.Radius =4;
            this.btnBaoJiaBaseFormula.Size = new System.Drawing.Size(26, 22);
            this.btnBaoJiaBaseFormula.TabIndex = 1;
            this.btnBaoJiaBaseFormula.Text = "...";
            this.btnBaoJiaBaseFormula.UseVisualStyleBackColor = true;
            this.btnBaoJiaBaseFormula.Click += new System.EventHandler(this.btnBaoJiaBaseFormula_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.AutoSize = true;
            this.groupBox5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox5.Controls.Add(this.panelFormulaKouFen);
            this.groupBox5.Controls.Add(this.txtFormulaKouFen);
            this.groupBox5.Controls.Add(this.btnBidFormulaParams);
            this.groupBox5.Location = new System.Drawing.Point(3, 395);
            this.groupBox5.MaximumSize = new System.Drawing.Size(491, 0);
            this.groupBox5.MinimumSize = new System.Drawing.Size(491, 0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(491, 66);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "报价扣分办法";
            // 
            // panelFormulaKouFen
            // 
            this.panelFormulaKouFen.AutoScroll = true;
            this.panelFormulaKouFen.AutoSize = true;
            this.panelFormulaKouFen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelFormulaKouFen.Location = new System.Drawing.Point(16, 46);
            this.panelFormulaKouFen.MaximumSize = new System.Drawing.Size(459, 120);
            this.panelFormulaKouFen.MinimumSize = new System.Drawing.Size(459, 0);
            this.panelFormulaKouFen.Name = "panelFormulaKouFen";
            this.panelFormulaKouFen.Size = new System.Drawing.Size(459, 0);
            this.panelFormulaKouFen.TabIndex = 33;
            // 
            // txtFormulaKouFen
            // 
            this.txtFormulaKouFen.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtFormulaKouFen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFormulaKouFen.Enabled = false;
            this.txtFormulaKouFen.Location = new System.Drawing.Point(13, 18);
            this.txtFormulaKouFen.Name = "txtFormulaKouFen";
            this.txtFormulaKouFen.Size = new System.Drawing.Size(430, 21);
            this.txtFormulaKouFen.TabIndex = 0;
            // 
            // btnBidFormulaParams
            // 
            this.btnBidFormulaParams.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnBidFormulaParams.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
			this.btnBidFormulaParams.BorderColor = System.Drawing.Color.Transparent;
            this.btnBidFormulaParams.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnBidFormulaParams.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBidFormulaParams.DownBack = null;
            this.btnBidFormulaParams.DownBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(75)))));
            this.btnBidFormulaParams.FadeGlow = false;
            this.btnBidFormulaParams.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBidFormulaParams.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBidFormulaParams.ForeColor = System.Drawing.Color.White;
            this.btnBidFormulaParams.IsDrawBorder = false;
            this.btnBidFormulaParams.IsDrawGlass = false;
            this.btnBidFormulaParams.Location = new System.Drawing.Point(451, 17);
            this.btnBidFormulaParams.MouseBack = null;
            this.btnBidFormulaParams.MouseBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnBidFormulaParams.Name = "btnBidFormulaParams";
            this.btnBidFormulaParams.NormlBack = null;
			this.btnBidFormulaParams.Radius =4;
            this.btnBidFormulaParams.Size = new System.Drawing.Size(26, 22);
            this.btnBidFormulaParams.TabIndex = 2;
            this.btnBidFormulaParams.Text = "...";
            this.btnBidFormulaParams.UseVisualStyleBackColor = true;
            this.btnBidFormulaParams.Click += new System.EventHandler(this.btnBidFormulaParams_Click);
            // 
            // groupHZStyle
            // 
            this.groupHZStyle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupHZStyle.Controls.Add(this.panelHZStyle);
            this.groupHZStyle.Location = new System.Drawing.Point(3, 473);
            this.groupHZStyle.Name = "groupHZStyle";
            this.groupHZStyle.Size = new System.Drawing.Size(491, 110);
            this.groupHZStyle.TabIndex = 3;
            this.groupHZStyle.TabStop = false;
            this.groupHZStyle.Text = "得分百分比计算方式";
            // 
            // panelHZStyle
            // 
            this.panelHZStyle.AutoSize = true;
            this.panelHZStyle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelHZStyle.Controls.Add(this.rdoHZStyle1);
            this.panelHZStyle.Controls.Add(this.rdoHZStyle2);
            this.panelHZStyle.Controls.Add(this.rdoHZStyle3);
            this.panelHZStyle.Controls.Add(this.rdoHZStyle4);
            this.panelHZStyle.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelHZStyle.Location = new System.Drawing.Point(8, 15);
            this.panelHZStyle.Name = "panelHZStyle";
            this.panelHZStyle.Size = new System.Drawing.Size(257, 88);
            this.panelHZStyle.TabIndex = 0;
            this.panelHZStyle.SizeChanged += new System.EventHandler(this.panelHZStyle_SizeChanged);
            // 
            // rdoHZStyle1
            // 
            this.rdoHZStyle1.AutoSize = true;
            this.rdoHZStyle1.ForeColor = System.Drawing.Color.Black;
            this.rdoHZStyle1.Location = new System.Drawing.Point(3, 3);
            this.rdoHZStyle1.Name = "rdoHZStyle1";
            this.rdoHZStyle1.Size = new System.Drawing.Size(251, 16);
            this.rdoHZStyle1.TabIndex = 0;
            this.rdoHZStyle1.TabStop = true;
            this.rdoHZStyle1.Tag = BCK_ZHPBPFBZ.NORMAL2;
            this.rdoHZStyle1.Text = "(该项得分-该项最低得分)/(该项标准分-该项最低得分)";
            this.rdoHZStyle1.UseVisualStyleBackColor = true;
            // 
            // rdoHZStyle2
            // 
            this.rdoHZStyle2.AutoSize = true;
            this.rdoHZStyle2.ForeColor = System.Drawing.Color.Black;
            this.rdoHZStyle2.Location = new System.Drawing.Point(3, 25);
            this.rdoHZStyle2.Name = "rdoHZStyle2";
            this.rdoHZStyle2.Size = new System.Drawing.Size(119, 16);
            this.rdoHZStyle2.TabIndex = 1;
            this.rdoHZStyle2.TabStop = true;
            this.rdoHZStyle2.Tag = "0";
            this.rdoHZStyle2.Text = "该项得分/该项标准分";
            this.rdoHZStyle2.UseVisualStyleBackColor = true;
            // 
            // rdoHZStyle3
            // 
            this.rdoHZStyle3.AutoSize = true;
            this.rdoHZStyle3.ForeColor = System.Drawing.Color.Black;
            this.rdoHZStyle3.Location = new System.Drawing.Point(3, 47);
            this.rdoHZStyle3.Name = "rdoHZStyle3";
            this.rdoHZStyle3.Size = new System.Drawing.Size(215, 16);
            this.rdoHZStyle3.TabIndex = 2;
            this.rdoHZStyle3.TabStop = true;
            this.rdoHZStyle3.Tag = "2";
            this.rdoHZStyle3.Text = "(该项得分-该项满分为0得分)/(该项标准分-该项满分为0得分)";
            this.rdoHZStyle3.UseVisualStyleBackColor = true;
            // 
            // rdoHZStyle4
            // 
            this.rdoHZStyle4.AutoSize = true;
            this.rdoHZStyle4.ForeColor = System.Drawing.Color.Black;
            this.rdoHZStyle4.Location = new System.Drawing.Point(3, 69);
            this.rdoHZStyle4.Name = "rdoHZStyle4";
            this.rdoHZStyle4.Size = new System.Drawing.Size(203, 16);
            this.rdoHZStyle4.TabIndex = 3;
            this.rdoHZStyle4.TabStop = true;
            this.rdoHZStyle4.Tag = "";
            this.rdoHZStyle4.Text = "完全按照百分比计算法(该项得分/该项满分)";
            this.rdoHZStyle4.UseVisualStyleBackColor = true;
            // 
            // groupPFDAddress
            // 
            this.groupPFDAddress.Controls.Add(this.label18);
            this.groupPFDAddress.Controls.Add(this.cboPFDMapUrl);
            this.groupPFDAddress.Controls.Add(this.label17);
            this.groupPFDAddress.Location = new System.Drawing.Point(3, 589);
            this.groupPFDAddress.MinimumSize = new System.Drawing.Size(491, 40);
            this.groupPFDAddress.Name = "groupPFDAddress";
            this.groupPFDAddress.Size = new System.Drawing.Size(491, 51);
            this.groupPFDAddress.TabIndex = 100;
            this.groupPFDAddress.TabStop = false;
            this.groupPFDAddress.Text = "制作办法位置";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(342, 23);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 5;
            this.label18.Text = "制作办法";
            // 
            // cboPFDMapUrl
            // 
            this.cboPFDMapUrl.BackColor = System.Drawing.Color.White;
            this.cboPFDMapUrl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPFDMapUrl.FormattingEnabled = true;
            this.cboPFDMapUrl.Location = new System.Drawing.Point(89, 19);
            this.cboPFDMapUrl.Name = "cboPFDMapUrl";
            this.cboPFDMapUrl.Size = new System.Drawing.Size(247, 20);
            this.cboPFDMapUrl.TabIndex = 4;

            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(6, 23);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(77, 12);
            this.label17.TabIndex = 3;
            this.label17.Text = "制作办法位置";
            // 
            // btnPFDOK
            // 
            this.btnPFDOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnPFDOK.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
			this.btnPFDOK.BorderColor = System.Drawing.Color.Transparent;
            this.btnPFDOK.CausesValidation = false;
            this.btnPFDOK.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnPFDOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPFDOK.DownBack = null;
            this.btnPFDOK.DownBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(75)))));
            this.btnPFDOK.FadeGlow = false;
            this.btnPFDOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPFDOK.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPFDOK.ForeColor = System.Drawing.Color.White;
            this.btnPFDOK.IsDrawBorder = false;
            this.btnPFDOK.IsDrawGlass = false;
            this.btnPFDOK.Location = new System.Drawing.Point(316, 855);
            this.btnPFDOK.MouseBack = null;
            this.btnPFDOK.MouseBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnPFDOK.Name = "btnPFDOK";
            this.btnPFDOK.NormlBack = null;
            this.btnPFDOK.Size = new System.Drawing.Size(75, 23);
            this.btnPFDOK.TabIndex = 1;
            this.btnPFDOK.Text = "　保　存";
            this.btnPFDOK.UseVisualStyleBackColor = true;
            this.btnPFDOK.Click += new System.EventHandler(this.btnPFDOK_Click);
            // 
            // btnPFDCancel
            // 
            this.btnPFDCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnPFDCancel.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
			this.btnPFDCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnPFDCancel.CausesValidation = false;
            this.btnPFDCancel.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnPFDCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPFDCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnPFDCancel.DownBack = null;
            this.btnPFDCancel.DownBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(75)))));
            this.btnPFDCancel.FadeGlow = false;
            this.btnPFDCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPFDCancel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPFDCancel.ForeColor = System.Drawing.Color.White;
            this.btnPFDCancel.IsDrawBorder = false;
            this.btnPFDCancel.IsDrawGlass = false;
            this.btnPFDCancel.Location = new System.Drawing.Point(413, 855);
            this.btnPFDCancel.MouseBack = null;
            this.btnPFDCancel.MouseBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnPFDCancel.Name = "btnPFDCancel";
            this.btnPFDCancel.NormlBack = null;
			this.btnPFDCancel.Radius =4;
            this.btnPFDCancel.Size = new System.Drawing.Size(74, 23);
            this.btnPFDCancel.TabIndex = 2;
            this.btnPFDCancel.Text = "　取　消";
            this.btnPFDCancel.UseVisualStyleBackColor = true;
            this.btnPFDCancel.Click += new System.EventHandler(this.btnPFDCancel_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // flpDFStyle
            // 
            this.flpDFStyle.AutoSize = true;
            this.flpDFStyle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpDFStyle.Controls.Add(this.panel1);
            this.flpDFStyle.Controls.Add(this.groupBox4);
            this.flpDFStyle.Controls.Add(this.chbIsZJF);
            this.flpDFStyle.Controls.Add(this.groupBox6);
            this.flpDFStyle.Controls.Add(this.panelMustPass);
            this.flpDFStyle.Controls.Add(this.groupBox3);
            this.flpDFStyle.Controls.Add(this.groupBox5);
            this.flpDFStyle.Controls.Add(this.groupList);
            this.flpDFStyle.Controls.Add(this.groupHZStyle);
            this.flpDFStyle.Controls.Add(this.groupPFDAddress);
            this.flpDFStyle.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpDFStyle.Location = new System.Drawing.Point(0, 143);
            this.flpDFStyle.Name = "flpDFStyle";
            this.flpDFStyle.Size = new System.Drawing.Size(503, 643);
            this.flpDFStyle.TabIndex = 37;
            this.flpDFStyle.SizeChanged += new System.EventHandler(this.flpDFStyle_SizeChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.txtPFDDangCiString);
            this.panel1.Controls.Add(this.txtPFDDangCi);
            this.panel1.Controls.Add(this.btnDangCiOK);
            this.panel1.Controls.Add(this.dgvGrade);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(491, 156);
            this.panel1.TabIndex = 6;
            this.panel1.TabStop = false;
            this.panel1.Text = "分数";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtD1Max);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.txtD1Min);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Location = new System.Drawing.Point(3, 165);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(491, 37);
            this.groupBox4.TabIndex = 13;
            this.groupBox4.TabStop = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label12);
            this.groupBox6.Controls.Add(this.txtD1Max2);
            this.groupBox6.Controls.Add(this.label13);
            this.groupBox6.Location = new System.Drawing.Point(3, 230);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(491, 36);
            this.groupBox6.TabIndex = 6;
            this.groupBox6.TabStop = false;
            // 
            // panelMustPass
            // 
            this.panelMustPass.Controls.Add(this.cboZDPSBZ);
            this.panelMustPass.Controls.Add(this.cboMustPass);
            this.panelMustPass.Location = new System.Drawing.Point(3, 272);
            this.panelMustPass.Name = "panelMustPass";
            this.panelMustPass.Size = new System.Drawing.Size(491, 46);
            this.panelMustPass.TabIndex = 6;
            this.panelMustPass.TabStop = false;
            // 
            // cboZDPSBZ
            // 
            this.cboZDPSBZ.AutoSize = true;
            this.cboZDPSBZ.ForeColor = System.Drawing.Color.Black;
            this.cboZDPSBZ.Location = new System.Drawing.Point(264, 20);
            this.cboZDPSBZ.Name = "cboZDPSBZ";
            this.cboZDPSBZ.Size = new System.Drawing.Size(144, 16);
            this.cboZDPSBZ.TabIndex = 13;
            this.cboZDPSBZ.Text = "自动生成评审标准";
            this.cboZDPSBZ.UseVisualStyleBackColor = true;
            this.cboZDPSBZ.CheckedChanged += new System.EventHandler(this.cboZDPSBZ_CheckedChanged);
            // 
            // groupList
            // 
            this.groupList.Controls.Add(this.btnSelectUnitPrice);
            this.groupList.Controls.Add(this.txtZongHeUnitPrice_Params);
            this.groupList.Controls.Add(this.txtZongHeUnitPriceFormula);
            this.groupList.Controls.Add(this.tlpList);
            this.groupList.Location = new System.Drawing.Point(3, 467);
            this.groupList.MaximumSize = new System.Drawing.Size(497, 0);
            this.groupList.MinimumSize = new System.Drawing.Size(497, 0);
            this.groupList.Name = "groupList";
            this.groupList.Size = new System.Drawing.Size(497, 0);
            this.groupList.TabIndex = 2;
            this.groupList.TabStop = false;
            this.groupList.Text = "评标办法";
            // 
            // btnSelectUnitPrice
            // 
            this.btnSelectUnitPrice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnSelectUnitPrice.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
			this.btnSelectUnitPrice.BorderColor = System.Drawing.Color.Transparent;
            this.btnSelectUnitPrice.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnSelectUnitPrice.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectUnitPrice.DownBack = null;
            this.btnSelectUnitPrice.DownBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(75)))));
            this.btnSelectUnitPrice.FadeGlow = false;
            this.btnSelectUnitPrice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectUnitPrice.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectUnitPrice.ForeColor = System.Drawing.Color.White;
            this.btnSelectUnitPrice.IsDrawBorder = false;
            this.btnSelectUnitPrice.IsDrawGlass = false;
            this.btnSelectUnitPrice.Location = new System.Drawing.Point(451, 18);
            this.btnSelectUnitPrice.MouseBack = null;
            this.btnSelectUnitPrice.MouseBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnSelectUnitPrice.Name = "btnSelectUnitPrice";
            this.btnSelectUnitPrice.NormlBack = null;
			this.btnSelectUnitPrice.Radius =4;
            this.btnSelectUnitPrice.Size = new System.Drawing.Size(26, 22);
            this.btnSelectUnitPrice.TabIndex = 36;
            this.btnSelectUnitPrice.Text = "...";
            this.btnSelectUnitPrice.UseVisualStyleBackColor = true;
            this.btnSelectUnitPrice.Click += new System.EventHandler(this.btnSelectFormula_Click);
            // 
            // txtZongHeUnitPrice_Params
            // 
            this.txtZongHeUnitPrice_Params.BorderColor = System.Drawing.Color.Transparent;
            this.txtZongHeUnitPrice_Params.Location = new System.Drawing.Point(448, 18);
            this.txtZongHeUnitPrice_Params.Name = "txtZongHeUnitPrice_Params";
            this.txtZongHeUnitPrice_Params.Size = new System.Drawing.Size(10, 21);
            this.txtZongHeUnitPrice_Params.TabIndex = 37;
            this.txtZongHeUnitPrice_Params.Visible = false;
            // 
            // txtZongHeUnitPriceFormula
            // 
            this.txtZongHeUnitPriceFormula.BorderColor = System.Drawing.Color.Transparent;
            this.txtZongHeUnitPriceFormula.Enabled = false;
            this.txtZongHeUnitPriceFormula.Location = new System.Drawing.Point(12, 20);
            this.txtZongHeUnitPriceFormula.Name = "txtZongHeUnitPriceFormula";
            this.txtZongHeUnitPriceFormula.Size = new System.Drawing.Size(430, 21);
            this.txtZongHeUnitPriceFormula.TabIndex = 35;
            // 
            // tlpList
            // 
            this.tlpList.AutoSize = true;
            this.tlpList.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpList.ColumnCount = 1;
            this.tlpList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpList.Location = new System.Drawing.Point(1, 56);
            this.tlpList.MaximumSize = new System.Drawing.Size(472, 0);
            this.tlpList.MinimumSize = new System.Drawing.Size(472, 0);
            this.tlpList.Name = "tlpList";
            this.tlpList.RowCount = 1;
            this.tlpList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpList.Size = new System.Drawing.Size(472, 0);
            this.tlpList.TabIndex = 34;
            // 
            // frmAddPFD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnPFDCancel;
            this.ClientSize = new System.Drawing.Size(510, 779);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmAddPFD";
            this.Shadow = true;
            this.Text = "";
            this.TitleText = "";
            this.Load += new System.EventHandler(this.frmAddPFD_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.panelPFDCommon.ResumeLayout(false);
            this.panelPFDCommon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrade)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupHZStyle.ResumeLayout(false);
            this.groupHZStyle.PerformLayout();
            this.panelHZStyle.ResumeLayout(false);
            this.panelHZStyle.PerformLayout();
            this.groupPFDAddress.ResumeLayout(false);
            this.groupPFDAddress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.flpDFStyle.ResumeLayout(false);
            this.flpDFStyle.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.panelMustPass.ResumeLayout(false);
            this.panelMustPass.PerformLayout();
            this.groupList.ResumeLayout(false);
            this.groupList.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
