/*
 * Subclass of the shared scoring-point dialog that takes over loading when
 * QUAROVOExpandMenthod.CheckFB passes, and takes over saving and grading-type switching when
 * PFDType is 2; otherwise it falls back to the base handlers. On load it either fills defaults for
 * a new row (PfdRow_Id of -1) or copies a stored PingBiao_PFD row into the controls. It then locks
 * txtXH when rows exist whose XH starts with this row's XH and a dot. btnDangCiOK_Click builds the
 * grade table in dgvGrade from a semicolon list, and btnPFDOK_Click validates the form, maps the
 * chosen PingFenMethod code onto a PingBiao_PFD model, and adds or updates it. GetPfd cuts decimal
 * text to one digit after the point, and both the load handler and grid edits use it for PFDType
 * 2.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Xml.XPath;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.AccessDAL;
using System.Xml.Linq;
using BrivoFen.Bizlogic.Model;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic;
using AlvorioWinLib.Common;
using Alvorio.ZTB.Core.CommonConst;
using System.Linq;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>
    /// Adds no fields of its own: the controls, pfdOld and the constructor arguments it reads all
    /// belong to the base UI.frmAddPFD.
    /// </summary>
    public class frmAddPFD : UI.frmAddPFD
    {
        #region 构造函数
        /// <summary>
        /// Hands every argument to the base constructor unchanged, so PFDType, PfdRow_Id, PSMode,
        /// ClientGuid and Mark are read from the base later on.
        /// </summary>
        public frmAddPFD(string PBBFStyle, int PFDType, int PfdRow_Id, string HZType, string PSMode, string ClientGuid, string Mark)
            : base(PBBFStyle, PFDType, PfdRow_Id, HZType, PSMode, ClientGuid, Mark)
        {
            // Turns on scrollbars so controls that fall outside the client area stay reachable.
            this.AutoScroll=true;
        }
        #endregion

        /// <summary>
        /// Builds the form in a fixed order: grid style, default grade rows for a new row,
        /// grading-type list, then the stored values for an edit. Later steps depend on earlier
        /// ones, so cboGradeType must be filled before SetDeFaultPFMethod selects a method.
        /// </summary>
        protected override void frmAddPFD_Load(object sender, EventArgs e)
        {
            QUAROVOExpandMenthod quarovo = new QUAROVOExpandMenthod();
            // Gates only the custom loading path; when CheckFB fails the base load runs instead,
            // but the panel1 caption, the position clamp and the PFDType 2 handling at the end
            // still run.
            if (quarovo.CheckFB())
            {
                // Edit mode is read from the window title. The button gets the same text, and
                // btnPFDOK_Click later compares the button text with "修改" to decide which
                // duplicate check to run.
                if (this.Text.Contains("修改"))
                {
                    this.btnPFDOK.Text = "修改";
                }
                //绘制表格样式
                BrivoFen.Bizlogic.Common.ControlMethod.DrawDataGrid(this.dgvGrade);
                // Computed before branching but used only when editing a PFDType 2 row whose
                // stored PFDMapUrl is empty.
                string sUrl = GetPFDMapUrl();

                if (this.PfdRow_Id == -1)//新增
                {
                    // Passing null sender and args runs the grade builder directly. With
                    // txtPFDDangCiString still empty it fills the four default names. txtXH then
                    // gets the maximum XH for this client and type.
                    this.btnDangCiOK_Click(null, null);//初始化标准档次
                    this.txtXH.Text = new DB_PingBiao_PFD().GetMaxPFDXH(this.ClientGuid, this.PFDType).ToString();
                }
                // Fills cboGradeType from the allowed method list; an empty list means no method
                // is allowed, so the form is disposed and loading stops.
                this.ZDInitPingFenMethod();
                if (this.cboGradeType.Items.Count == 0)
                {
                    EpMsgBox.ShowError("评标办法模板设置有误，请联系系统管理员!");
                    Dispose();
                    return;
                }
                InitHZType();
                if (this.PfdRow_Id != -1)//修改
                {
                    // Keeps the stored row in pfdOld and copies its name, XH, remark, scoring
                    // method and PWS radio choice into the controls.
                    this.pfdOld = new DB_PingBiao_PFD().GetModel(this.PfdRow_Id);
                    this.txtXH.Text = this.pfdOld.XH;
                    this.txtPFDName.Text = this.pfdOld.PFDName;
                    this.txtPFDRemark.Text = this.pfdOld.PFDRemark;
                    SetDeFaultPFMethod(this.pfdOld.PingFenMethod);
                    this.GetRadioButtonByTag(this.panelHZStyle, this.pfdOld.PWS).Checked = true;
                    this.InitValue();

                    // Picks the map address: a stored value is used as is, and an empty one is
                    // replaced by sUrl only for PFDType 2. For example, an empty stored value on a
                    // PFDType 2 row selects sUrl, while on any other type it stays empty.
                    if (string.IsNullOrEmpty(pfdOld.PFDMapUrl))
                    {
                        if (pfdOld.PFDType == 2)
                        {
                            this.cboPFDMapUrl.SelectedValue = sUrl;
                        }
                        else
                        {
                            this.cboPFDMapUrl.SelectedValue = pfdOld.PFDMapUrl;
                        }
                    }
                    else
                    {
                        this.cboPFDMapUrl.SelectedValue = pfdOld.PFDMapUrl;
                    }

                }
                else
                {
                    // A new row starts with the formula-parameter panels and tlpList hidden.
                    this.panelBidFormulaParams.Visible = false;
                    this.panelFormulaKouFen.Visible = false;
                    this.tlpList.Visible = false;

                    //默认地址
                    DataView dvPFD = new DB_PingBiao_PFD().Select("pfdtype =" + this.PFDType);
                    // Defaults the address to the PFDMapUrl of the first row with the same
                    // PFDType; when there is no such row, the selection is left unchanged.
                    if (dvPFD.Count > 0)
                    {
                        this.cboPFDMapUrl.SelectedValue = dvPFD[0]["PFDMapUrl"].ToString();
                    }
                }
                this.btnPFDCancel.Focus();
                // Reads this row's own XH again; when no row matches PfdRow_Id, as with a new row,
                // XH stays empty.
                string filter = " Row_ID=" + this.PfdRow_Id;
                DataView dvCurrentPFD = new DB_PingBiao_PFD().Select(filter);
                string XH = "";
                if (dvCurrentPFD.Count > 0) XH = dvCurrentPFD[0]["XH"].ToString();

                // Counts rows of the same type and client whose XH is this XH followed by a dot
                // and anything. For example, XH "3" matches "3.1" and "3.2", so txtXH is disabled
                // once such sub-entries exist. Quotes in XH are doubled to keep the SQL literal
                // intact.
                int count = int.Parse(new DBHelper().GetSingle("select count(*) from PingBiao_PFD where PFDType =" + PFDType.ToString() + " and ClientGuid = '" + ClientGuid + "' and XH like '" + XH.Replace("'", "''") + ".%'").ToString());
                if (count > 0) this.txtXH.Enabled = false;

                // Places the form 100 pixels below the vertical centre of the parent. For example,
                // p.Y 200, parent height 800 and form height 500 give a top of 200 + 150 + 100 =
                // 450. This needs a non-null ParentForm.
                Point p = this.ParentForm.PointToScreen(ParentForm.Location);
                int iTop = p.Y + (this.ParentForm.Height - this.Height) / 2 + 100;
                this.Top = iTop;
            }
            else
            {
                base.frmAddPFD_Load(sender, e);
            }
            panel1.Text = "打分等级（等级自动打分计算保留一位小数）";
            // Keeps the title bar on screen: a negative top is moved to y 20, and x is kept.
            if (this.Location.Y < 0)
            {
                this.Location = new Point(this.Location.X, 20);
            }
            // For PFDType 2 the min and max boxes allow one decimal, and any existing value with
            // more is cut, so "7.25" becomes "7.2". GetPfd returns empty when nothing needs
            // cutting, and the text is then kept. The grid handler is attached here, so cell edits
            // are cut only for this type.
            if (PFDType == 2)
            {
                this.txtD1Min.MaxDecimalLength = 1;
                this.txtD1Max.MaxDecimalLength = 1;
                string pfd = GetPfd(txtD1Min.Text);
                if (!string.IsNullOrEmpty(pfd))
                {
                    txtD1Min.Text = pfd;
                }
                string pfd2 = GetPfd(txtD1Max.Text);
                if (!string.IsNullOrEmpty(pfd2))
                {
                    txtD1Max.Text = pfd2;
                }
                this.dgvGrade.CellValueChanged += new DataGridViewCellEventHandler(dgvGrade_CellValueChanged);
            }
        }

        /// <summary>
        /// Looks for another row (different row_id) of the same type and client with the same name,
        /// ignoring trailing spaces. It returns true when there is none, or when the first such row
        /// has the same XH as txtXH. For example, name "A" already stored under XH "2" passes only
        /// if txtXH also reads "2".
        /// </summary>
        protected override bool CheckPFD()//重新判断评分点是否存在
        {

            string sql = "PFDType =" + this.PFDType + " and ClientGuid = '" + this.ClientGuid + "' and PFDName='" + this.txtPFDName.Text.TrimEnd().Replace("'", "''") + "' and row_id<>" + this.PfdRow_Id;
            DataTable dt1 = new DB_PingBiao_PFD().GetList(sql).Tables[0];
            if (dt1.Rows.Count == 0) return true;
            if (dt1.Rows[0]["XH"].ToString() == this.txtXH.Text.Trim()) return true;
            return false;
        }

        /// <summary>
        /// Rebuilds the grade table. txtPFDDangCi gives the row count and txtPFDDangCiString the
        /// names; a zero count is rejected, and int.Parse throwing on non-integer text lands in the
        /// catch. An empty count is allowed.
        /// </summary>
        protected override void btnDangCiOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(txtPFDDangCi.Text) && int.Parse(this.txtPFDDangCi.Text) == 0)
                {
                    MsgBox.ShowInformation("评分档次应大于零！");
                    return;
                }
            }
            catch
            {
                MsgBox.ShowInformation("评分档次应是整数！");
                return;
            }
            // With no names entered, the default list gives four grades.
            if (string.IsNullOrEmpty(this.txtPFDDangCiString.Text)) this.txtPFDDangCiString.Text = "优;良;中;差";
            int iZQ = 0;
            string[] sput = this.txtPFDDangCiString.Text.Split(';');
            DataTable dtbind = new DataTable();
            dtbind.Columns.Add("XH");
            dtbind.Columns.Add("DJMC");
            dtbind.Columns.Add("D1Max");
            dtbind.Columns.Add("D1Min");
            // The row count comes from txtPFDDangCi when set, else from the number of names. For
            // example, a count of 6 with four names leaves rows 5 and 6 with only XH, and a count
            // of 2 uses only the first two names. A negative count builds no rows.
            int _count = 0;
            if (string.IsNullOrEmpty(this.txtPFDDangCi.Text))
            {
                _count = sput.Length;
            }
            else
            {
                _count = int.Parse(this.txtPFDDangCi.Text);
            }
            for (int i = 0; i < _count; i++)
            {
                DataRow dr = dtbind.NewRow();
                // Grade numbers start at 1.
                dr["XH"] = i + 1;
                if (i < sput.Length && !string.IsNullOrEmpty(sput[i]))
                {
                    if (sput[i].IndexOf('(') > -1)
                    {
                        dr["DJMC"] = sput[i].Substring(0, sput[i].IndexOf('('));
                        // Entries of the form "Name(min~max)" fill the range columns: "优(8~10)"
                        // gives DJMC "优", D1Min "8", D1Max "10". An entry with "(" but no "~" or
                        // ")" after it keeps its name and leaves the range empty.
                        if (sput[i].IndexOf('~') > sput[i].IndexOf('(') && sput[i].IndexOf(')') > sput[i].IndexOf('~'))
                        {
                            dr["D1Min"] = sput[i].Substring(sput[i].IndexOf('('), sput[i].IndexOf('~') - sput[i].IndexOf('(')).TrimStart('(');
                            dr["D1Max"] = sput[i].Substring(sput[i].IndexOf('~'), sput[i].IndexOf(')') - sput[i].IndexOf('~')).TrimStart('~');
                        }
                    }
                    else
                    {
                        // A name without "(" keeps only its first character, so "优秀" becomes "优".
                        dr["DJMC"] = sput[i].Substring(0, 1);
                    }
                }
                iZQ = iZQ + 1;
                dtbind.Rows.Add(dr);
            }
            // Writes back the number of rows actually built, which is 0 for a negative count.
            txtPFDDangCi.Text = iZQ.ToString();
            // Marks the new rows as unchanged before they are bound to dgvGrade.
            dtbind.AcceptChanges();
            this.dgvGrade.DataSource = dtbind;
            this.dgvGrade.ClearSelection();

        }
        /// <summary>
        /// Only PFDType 2 uses this save path; other types go to the base handler. Any exception,
        /// including a number conversion failing, is shown as a message and nothing more is saved.
        /// </summary>
        protected override void btnPFDOK_Click(object sender, EventArgs e)
        {
            if(PFDType == 2)
            {
                // Commits the cell being edited in dgvGrade so validation and the saved grades see
                // its value.
                dgvGrade.EndEdit();
                try
                {
                    // Duplicate XH and duplicate name are both checked before the empty-field
                    // checks.
                    if (!CheckPFD(this.btnPFDOK.Text == "修改"))
                    {
                        MsgBox.ShowInformation("已经存在相同序号，请修改后再保存！");
                        return;
                    }
                    if (!CheckPFD())
                    {
                        MsgBox.ShowInformation("已经存在相同评分点名称，请修改后再保存！");
                        return;
                    }
                    if (string.IsNullOrEmpty((this.txtPFDName.Text.TrimEnd())))
                    {
                        MsgBox.ShowInformation("评分点名称不能为空！");
                        return;
                    }
                    // Checks the untrimmed length, so trailing spaces count toward the 255.
                    if (this.txtPFDName.Text.Length > 255)
                    {
                        MsgBox.ShowInformation("评分点名称不能超过255个字符！");
                        return;
                    }
                    if (string.IsNullOrEmpty(this.txtXH.Text.TrimEnd()))
                    {
                        MsgBox.ShowInformation("序号不能为空！");
                        return;
                    }
                    if (this.txtXH.Text.Contains("-"))
                    {
                        EpMsgBox.ShowError("序号中含有非法字符‘-’，请修改后再保存！");
                        return;
                    }
                    //检查分数是否为空
                    if (this.cboGradeType.SelectedValue.ToString() == "0")
                    {

                        // A fixed-score method ("0") needs a total in txtD1Max2.
                        if (string.IsNullOrEmpty(txtD1Max2.Text))
                        {
                            MsgBox.ShowInformation("总分不能为空！");
                            return;
                        }
                    }
                    else if (this.cboGradeType.SelectedValue.ToString() == "2")//打分
                    {
                        //判断数值是否为空
                        if (string.IsNullOrEmpty(this.txtD1Max.Text.Trim()))
                            this.txtD1Max.Text = "0.0";
                        // For the "2" method, blank bounds become "0.0" before comparing. For
                        // example, min 8 and max 5 are rejected, while both blank pass as 0.0 and
                        // 0.0.
                        if (string.IsNullOrEmpty(this.txtD1Min.Text.Trim()))
                            this.txtD1Min.Text = "0.0";
                        if (Convert.ToDouble(this.txtD1Min.Text.Trim()) > Convert.ToDouble(this.txtD1Max.Text.Trim()))
                        {
                            MsgBox.ShowInformation("最低分不能大于最高分，请修改！");
                            return;
                        }
                    }
                    else if (this.cboGradeType.SelectedValue.ToString() == "4")//等级打分结合
                    {
                        //检查分数是否合格                        
                        if (!string.IsNullOrEmpty(txtPFDDangCi.Text))
                        {
                            // For the "4" method a grade count of zero is rejected, then
                            // CheckDJFenShu checks the grade scores.
                            if (Convert.ToInt32(txtPFDDangCi.Text) == 0)
                            {
                                MsgBox.ShowInformation("评分档次应大于零！");
                                return;
                            }
                        }
                        if (!CheckDJFenShu()) return;
                    }
                    // Applies to every method: text is split at '.', and more than one digit after
                    // it is rejected. For example, "9.25" yields "25" and fails, while "9.5"
                    // passes. The Contains check guarantees s1[1] exists.
                    if (!string.IsNullOrEmpty(txtD1Max.Text) && txtD1Max.Text.Contains("."))
                    {
                        string[] s1 = txtD1Max.Text.Split('.');
                        if (s1[1] != null && s1[1].Length > 1)
                        {
                            MsgBox.ShowInformation("技术标类型评分点：最大值只能保留一位小数！");
                            return;
                        }
                    }
                    if (!string.IsNullOrEmpty(txtD1Min.Text) && txtD1Min.Text.Contains("."))
                    {
                        string[] s1 = txtD1Min.Text.Split('.');
                        if (s1[1] != null && s1[1].Length > 1)
                        {
                            MsgBox.ShowInformation("技术标类型评分点：最小值只能保留一位小数！");
                            return;
                        }
                    }

                    // The model starts with D1Min 0 and IsZJF 0; the method cases below overwrite
                    // what they need.
                    PingBiao_PFD m = new PingBiao_PFD();
                    m.PFDType = PFDType;
                    m.XH = this.txtXH.Text;
                    m.PFDName = this.txtPFDName.Text;
                    m.PFDRemark = this.txtPFDRemark.Text;

                    m.PingFenMethod = this.cboGradeType.SelectedValue.ToString();
                    m.ClientGuid = this.ClientGuid;
                    // PWS is set only when a radio in panelHZStyle has a non-empty tag; the
                    // must-pass case clears it again.
                    if (this.GetCheckedRadioTag(this.panelHZStyle) != "")
                    {
                        m.PWS = Convert.ToInt32(this.GetCheckedRadioTag(this.panelHZStyle));
                    }
                    m.D1Min = 0;
                    m.IsZJF = 0;
                    if(m.PingFenMethod == "0")
                    {
                        // Only the fixed-score method is marked for automatic calculation here;
                        // case "5" can turn it on later.
                        m.AutoCalc = 1;
                    }
                    else
                    {
                        m.AutoCalc = 0;
                    }
                    switch (this.cboGradeType.SelectedValue.ToString())
                    {
                        case "0"://分数
                            // The total doubles as the upper bound D1Max.
                            m.ZF = Convert.ToDecimal(this.txtD1Max2.Value);
                            m.D1Max = m.ZF;
                            m.IsZJF = this.chbIsZJF.Checked ? 1 : 0;
                            m.BidFormula = this.txtBidFormula.Text;
                            m.BidFormulaParams = frmAddPFD.GetBidParams(this.panelBidFormulaParams);
                            m.FormulaKouFen = this.txtFormulaKouFen.Text;
                            m.FormulaKouFenParams = frmAddPFD.GetBidParams(this.panelFormulaKouFen);
                            break;
                        case "1"://必过项
                            {
                                m.IsMustPass = this.cboMustPass.Checked ? 1 : 0;
                                m.PWS = null;
                                break;
                            }
                        case "2"://打分
                            m.D1Min = Convert.ToDecimal(this.txtD1Min.Value);
                            m.D1Max = Convert.ToDecimal(this.txtD1Max.Value);
                            break;
                        case "3"://等级
                        case "4":
                            {
                                // Grade methods store the string built by GetDC and also show it
                                // in txtPFDDangCiString.
                                this.txtPFDDangCiString.Text = this.GetDC(m);
                                m.PFDDangCi = this.txtPFDDangCiString.Text;
                                break;
                            }
                        case "5":
                            // Joins the value of the control in column 2 of each tlpList row with
                            // ';' and drops the trailing one, so values "a" and "b" give "a;b".
                            // AutoCalc becomes 1 only when this string is non-empty.
                            this.txtZongHeUnitPrice_Params.Text = "";
                            if (this.tlpList.Controls.Count > 0)
                            {
                                for (int row = 0; row < this.tlpList.RowCount; row++)
                                {
                                    ZHDJParamEditCtl ctlValue = (ZHDJParamEditCtl)this.tlpList.GetControlFromPosition(2, row);
                                    this.txtZongHeUnitPrice_Params.Text += ctlValue.GetCtlValue() + ";";
                                }
                                this.txtZongHeUnitPrice_Params.Text = this.txtZongHeUnitPrice_Params.Text.TrimEnd(';');
                            }
                            m.ZongHeUnitPriceFormula = this.txtZongHeUnitPriceFormula.Text;
                            m.ZongHeUnitPrice_Params = this.txtZongHeUnitPrice_Params.Text;
                            if (!string.IsNullOrEmpty(this.txtZongHeUnitPrice_Params.Text))
                            {
                                m.AutoCalc = 1;
                            }
                            break;
                    }
                    string MakeUp = "";
                    DataView view = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBTemplate_TBFileNode"].DefaultView;
                    // Finds the template node whose NodeName is the shown address text and stores
                    // its FileCatalog; with several matches the last one wins, and with none the
                    // stored address is empty. The filter stays set on the shared cached
                    // DefaultView afterwards.
                    view.RowFilter = "NodeName='" + this.cboPFDMapUrl.Text + "'";
                    foreach (DataRowView rowView in view)
                    {
                        MakeUp = rowView["FileCatalog"].ToString();
                    }
                    m.PFDMapUrl = this.cboPFDMapUrl.Text==null ? "" : MakeUp;
                    m.PFDMapType = "1";

                    // PfdRow_Id of -1 inserts a new row; any other value updates that row.
                    if (this.PfdRow_Id == -1)
                    {
                        new DB_PingBiao_PFD().Add(m);

                    }
                    else
                    {
                        m.Row_ID = this.PfdRow_Id;
                        new DB_PingBiao_PFD().Update(m);

                    }
                    // DialogResult is set before the template files are removed. If the delete
                    // throws, the error is shown but the result is already OK.
                    this.DialogResult = DialogResult.OK;
                    //修改评分点同时修改正文和 接口文件
                    if (GlobalCache.Instance.CurTemplate.FanBenType == "1")
                    {
                        BSTool.DeleteZhengWenAndFinalFile(this.cFileType, this.ClientGuid);
                    }
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError(ex.Message);
                    return;
                }
            }

            else
            { 
              base.btnPFDOK_Click(sender, e);
            }
        }
        /// <summary>
        /// 打分类型选择后事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void cboGradeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both branches lay out the same controls per method code. The only difference is that
            // PFDType 2 uses ShowLabelHelpSZ, whose texts mention one decimal place, instead of
            // the base ShowLabelHelp.
            if(PFDType == 2)
            {
                // The size handler is detached while controls are cleared and re-added, so it does
                // not fire on each add. It is reattached at the end and called once directly;
                // removing a handler that is not attached does nothing.
                this.flpDFStyle.SizeChanged -= new EventHandler(flpDFStyle_SizeChanged);
                ShowLabelHelpSZ(cboGradeType.SelectedValue.ToString());
                flpDFStyle.Controls.Clear();
                // Every column is made visible again, so hiding D1Min for method "3" does not
                // carry over to the next choice.
                foreach (DataGridViewColumn dgvc in this.dgvGrade.Columns)
                {
                    dgvc.Visible = true;
                    dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                switch (this.cboGradeType.SelectedValue.ToString())
                {
                    case "0"://分数
                        this.flpDFStyle.Controls.Add(this.groupBox3);
                        this.flpDFStyle.Controls.Add(this.groupBox5);
                        this.flpDFStyle.Controls.Add(this.groupBox6);//自动评审标准 同工程
                        this.flpDFStyle.Controls.Add(this.cboZDPSBZ);
                        break;
                    case "1"://必过项
                        this.flpDFStyle.Controls.Add(this.panelMustPass);
                        // cboZDPSBZ is hidden for the must-pass method and is not made visible
                        // again in this method.
                        this.cboZDPSBZ.Visible = false;
                        break;
                    case "2"://打分
                        this.flpDFStyle.Controls.Add(this.groupBox4);
                        this.flpDFStyle.Controls.Add(this.groupHZStyle);
                        break;
                    case "3"://等级
                        this.flpDFStyle.Controls.Add(this.panel1);
                        this.flpDFStyle.Controls.Add(this.groupHZStyle);
                        // The single-score grade method shows only one score column, headed "分值".
                        this.dgvGrade.Columns["D1Min"].Visible = false;
                        this.dgvGrade.Columns["D1Max"].HeaderText = "分值";
                        break;
                    case "4"://等级结合
                        this.flpDFStyle.Controls.Add(this.panel1);
                        this.flpDFStyle.Controls.Add(this.groupHZStyle);
                        this.dgvGrade.Columns["D1Min"].Visible = true;
                        this.dgvGrade.Columns["D1Max"].HeaderText = "最高分";
                        break;
                    case "5"://清单综合得分
                        this.flpDFStyle.Controls.Add(this.groupList);
                        break;
                }
                if (PFDType == 5)
                {
                    this.cboMustPass.Checked = true;
                    this.cboMustPass.Enabled = false;
                }
                else
                {
                    this.cboMustPass.Enabled = true;
                }

                // The address group is always added last, below the method-specific controls.
                this.flpDFStyle.Controls.Add(this.groupPFDAddress);
                this.flpDFStyle.SizeChanged += new EventHandler(flpDFStyle_SizeChanged);
                this.flpDFStyle_SizeChanged(this.flpDFStyle, EventArgs.Empty);
            }
            else
            {
                this.flpDFStyle.SizeChanged -= new EventHandler(flpDFStyle_SizeChanged);
                ShowLabelHelp(cboGradeType.SelectedValue.ToString());
                flpDFStyle.Controls.Clear();
                foreach (DataGridViewColumn dgvc in this.dgvGrade.Columns)
                {
                    dgvc.Visible = true;
                    dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                switch (this.cboGradeType.SelectedValue.ToString())
                {
                    case "0"://分数
                        this.flpDFStyle.Controls.Add(this.groupBox3);
                        this.flpDFStyle.Controls.Add(this.groupBox5);
                        this.flpDFStyle.Controls.Add(this.groupBox6);//自动评审标准 同工程
                        this.flpDFStyle.Controls.Add(this.cboZDPSBZ);
                        break;
                    case "1"://必过项
                        this.flpDFStyle.Controls.Add(this.panelMustPass);
                        this.cboZDPSBZ.Visible = false;
                        break;
                    case "2"://打分
                        this.flpDFStyle.Controls.Add(this.groupBox4);
                        this.flpDFStyle.Controls.Add(this.groupHZStyle);
                        break;
                    case "3"://等级
                        this.flpDFStyle.Controls.Add(this.panel1);
                        this.flpDFStyle.Controls.Add(this.groupHZStyle);
                        this.dgvGrade.Columns["D1Min"].Visible = false;
                        this.dgvGrade.Columns["D1Max"].HeaderText = "分值";
                        break;
                    case "4"://等级结合
                        this.flpDFStyle.Controls.Add(this.panel1);
                        this.flpDFStyle.Controls.Add(this.groupHZStyle);
                        this.dgvGrade.Columns["D1Min"].Visible = true;
                        this.dgvGrade.Columns["D1Max"].HeaderText = "最高分";
                        break;
                    case "5"://清单综合得分
                        this.flpDFStyle.Controls.Add(this.groupList);
                        break;
                }
                // Type 5 scoring points are forced to must-pass and the box is locked.
                if (PFDType == 5)
                {
                    this.cboMustPass.Checked = true;
                    this.cboMustPass.Enabled = false;
                }
                else
                {
                    this.cboMustPass.Enabled = true;
                }
                this.flpDFStyle.Controls.Add(this.groupPFDAddress);
                this.flpDFStyle.SizeChanged += new EventHandler(flpDFStyle_SizeChanged);
                this.flpDFStyle_SizeChanged(this.flpDFStyle, EventArgs.Empty);
            }
        }


        /// <summary>
        /// 根据打分类型设置说明文字及其位置
        /// </summary>
        /// <param name="type"></param>
        protected void ShowLabelHelpSZ(string type)
        {
            switch (type)
            {
                case "0":
                    lbHelp.Text = "由计算机根据设定的公式自动计算得分";
                    break;
                case "1":
                    lbHelp.Text = "评委判定标书通过不通过";
                    break;
                case "2":
                    lbHelp.Text = "评委在得分范围内对投标文件的相应评审因素打一个分数，\r\n且最多保留一位小数";
                    break;
                case "3":
                    lbHelp.Text = "评委针对标书评定出一个等级,且最多保留一位小数";
                    break;
                case "4":
                    lbHelp.Text = "评委针对标书评定出一个等级值,且再给出一个分数，\r\n且最多保留一位小数";
                    break;
                case "5":
                    lbHelp.Text = "由计算机根据设定的公式自动计算清单的综合单价得分";
                    break;
            }
            // The help texts for "2" and "4" contain a line break; those two place the label at y
            // 110, and all others at y 113.
            if (type.Equals("2") || type.Equals("4"))
            {
                lbHelp.Location = new System.Drawing.Point(188, 110);
            }
            else
            {
                lbHelp.Location = new System.Drawing.Point(188, 113);
            }
        }

        /// <summary>
        /// Works on CurrentCell rather than the event's row and column. Writing the cut value
        /// raises this event again, but the second pass finds at most one decimal, gets an empty
        /// string back and stops.
        /// </summary>
        private void dgvGrade_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvGrade != null && dgvGrade.CurrentCell != null)
            {
                string pfd = dgvGrade.CurrentCell.Value.ToString();
                string pfdStr = GetPfd(pfd);
                if (!string.IsNullOrEmpty(pfdStr))
                {
                    dgvGrade.CurrentCell.Value = pfdStr;
                }
            }
        }

        /// <summary>
        /// Cuts, without rounding, any text with more than one digit after its first '.', keeping
        /// one. "3.456" gives "3.4", while "3.4" and "12" give "", meaning no change is needed. A
        /// null argument throws inside the try and also returns "".
        /// </summary>
        public string GetPfd(string pfd)
        {
            string pfdStr = "";
            try
            {
                if (pfd.Contains(".") && pfd.Substring(pfd.IndexOf(".")).Length > 2)
                {
                    pfdStr = pfd.Substring(0, pfd.IndexOf(".") + 2);
                }
            }
            catch (Exception)
            {
                pfdStr = "";
            }

            return pfdStr;
        }

        /// <summary>
        /// Decides which method codes cboGradeType offers, as a list of codes each ending in ';'.
        /// The list comes first from the Mark-filtered evaluation-method data. When that is empty,
        /// types 5, 6, 7, 8 and 15 get must-pass only and all others get every code. PSMode then
        /// narrows it: "1" removes "1;", so "0;1;2;3;4;5;" becomes "0;2;3;4;5;", and "2" reduces a
        /// list containing "1;" to just "1;".
        /// </summary>
        private void ZDInitPingFenMethod()
        {
            //根据评标办法 和 PFDType 获取 PingFenMethod
            string PingFenMethod = "";
            DataView dvPingBiaoBanFa = new PBBF().GetPBBFList();
            dvPingBiaoBanFa.RowFilter = "Mark = '" + this.Mark + "'";
            PingFenMethod = ZDGetAllowDaFenSelectType(dvPingBiaoBanFa, this.PFDType.ToString());

            if (PingFenMethod == "")
            {
                if (this.PFDType == 15 || this.PFDType == 6 || this.PFDType == 7 || this.PFDType == 8 || this.PFDType == 5)
                {
                    PingFenMethod = "1;";
                }
                else
                {
                    PingFenMethod = "0;1;2;3;4;5;";
                }
            }

            if (this.PSMode == "1")
            {
                PingFenMethod = PingFenMethod.Replace("1;", "");
            }
            else if (this.PSMode == "2")
            {
                if (PingFenMethod.Contains("1;")) PingFenMethod = "1;";
            }
            ShowPFMethod(PingFenMethod);
        }

        /// <summary>
        /// Maps the type to a column of the evaluation-method view: 1, 2, 3 and 9 have named
        /// columns, and 4–8 and 15 use "P" + type + "DaFenType", so "6" reads P6DaFenType. Other
        /// types return "". When the column exists, a non-empty PingFenMethod on the first stored
        /// row of this type and client that differs from the template value wins; otherwise the
        /// template value is returned. The view must hold at least one row.
        /// </summary>
        public string ZDGetAllowDaFenSelectType(System.Data.DataView dvPBBF, string PDFType)
        {
            string filed = "";
            switch (PDFType)
            {
                case "1":
                    filed = "EcoSelectType";
                    break;
                case "2":
                    filed = "TechSelectType";
                    break;
                case "3":
                    filed = "ZhSelectType";
                    break;
                case "9":
                    filed = "QTSelectType";
                    break;
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                case "15":
                    filed = "P" + PDFType + "DaFenType";
                    break;
                default:
                    return "";
            }
            string filter = "select PingFenMethod from PingBiao_PFD where PFDType =" + PDFType + " and ClientGuid = '" + this.ClientGuid + "'";
            DataView dvPFD = new DBHelper().ExecuteDataView(filter);
            string PingFenMethod = "";
            if (dvPFD.Count > 0)
            {
                PingFenMethod = dvPFD[0]["PingFenMethod"].ToString();
            }

            if (dvPBBF.Table.Columns.Contains(filed))
            {
                if (!string.IsNullOrEmpty(PingFenMethod) && !PingFenMethod.Equals(dvPBBF[0][filed].ToString()))
                {
                    return PingFenMethod;
                }
                else
                {
                    return dvPBBF[0][filed].ToString();
                }
            }
            else
            {
                return "";
            }
        }

    }
}
