/*
 * Loads, edits and saves the scoring items and settings of a bid-evaluation parameter form, with
 * the 其他 category (code 9) handled here alongside the grid logic that every category shares. Tab
 * changes go through TabCtlCanShuSZ_SelectedIndexChanged and TabCtlXxPSArgs_SelectedIndexChanged
 * to a Show method, which fills paraSet from the database and then calls BindPFDDetail for that
 * category. One grid, dgvChuBuPFD, is moved between the detailed and preliminary tab pages by
 * BindPFDDetail, and its edit and delete cells pass row ids to EditPFD_Click and DelPFD_Click.
 * Saving goes from paraSet_Saved to a per-category Save method, which writes the parameter row and
 * then the flag columns of the matching PFD rows, after which the grid is rebound. Most methods
 * read ClientGuid and GetPFDType, so the selected tabs decide which category each action touches.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using AlvorioWinLib.Common;
using Alvorio.CtlSkin;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Component;
using Alvorio.Controls;
using BrivoFen.Bizlogic.BasicClass;
using BrivoFen.Bizlogic.Common;

namespace BrivoFen.UI
{
    public partial class frmFrame_CanShuSZ : BaseForm
    {
        #region 技术信息评审参数

        /// <summary>
        /// 其他
        /// </summary>
        public void ShowQiTa()
        {
            DB_PingBiao_Parameter dBPB = new DB_PingBiao_Parameter();
            // Reads the parameter row of the current client. Later lines index dv[0] directly, so
            // a client with no parameter row makes this method throw.
            DataView dv = dBPB.GetList("ClientGuid='" + ClientGuid + "'").Tables[0].DefaultView;
            //评标办法单独获取
            DataView pdv = new PBBF().GetPBBFList();
            // Narrows the evaluation-method list to the client's method, whose own AllowPWS and
            // PingFenMethod values are read into paraSet's AllowPWS and AllowPFMethod.
            pdv.RowFilter = "RowGuid='" + CurrentClientPBBF + "'";

            this.paraSet.AllowPWS = pdv[0]["AllowPWS"].ToString();
            this.paraSet.AllowPFMethod = pdv[0]["PingFenMethod"].ToString();
            this.paraSet.EnableAnBiao = false;
            // The stored client values fall back to defaults when empty. For example, a blank
            // DefaultPassPoint shows as "60.00", and a blank AllowPWS shows as "投标无效".
            this.paraSet.PWS = (string.IsNullOrEmpty(Convert.ToString(dv[0]["AllowPWS"]))) ? "投标无效" : Convert.ToString(dv[0]["AllowPWS"]);
            this.paraSet.PingFenMethod = (string.IsNullOrEmpty(Convert.ToString(dv[0]["PingFenMethod"]))) ? "打分" : Convert.ToString(dv[0]["PingFenMethod"]);
            this.paraSet.PassPoint = (string.IsNullOrEmpty(Convert.ToString(dv[0]["DefaultPassPoint"]))) ? "60.00" : Convert.ToString(dv[0]["DefaultPassPoint"]);
            this.paraSet.LastPassPoint = (string.IsNullOrEmpty(Convert.ToString(dv[0]["LastPassPoint"]))) ? "60.00" : Convert.ToString(dv[0]["LastPassPoint"]);
            // ResetCtls is called only after every paraSet value has been assigned.
            this.paraSet.ResetCtls();
            // GetPFDTypeRename("9") gives a custom tab title for this category, and the text "其他"
            // is used when it returns an empty string.
            tabPageOther.Text = (GetPFDTypeRename("9") == "") ? "其他" : GetPFDTypeRename("9");

            this.BindPFDDetail(9);
        }

        #endregion

        #region 保存其他

        private void SaveQiTa()
        {
            try
            {
                // "9" is the LXGuid of the 其他 category in BrivoFen_PingBiao_Evaluation, so every
                // PFD update below touches only this client's rows of that category.
                string TabPageTitle = "9";

                // Text values pass through QuoteSqlText and the pass points through
                // FormatSqlNumber. A pass point that does not parse throws here, before any
                // statement runs, and ends in the catch block below.
                new DBHelper().ExecuteSql("Update BrivoFen_PingBiao_Parameter set AllowPWS='"
                    + QuoteSqlText(this.paraSet.PWS) + "',PingFenMethod='"
                    + QuoteSqlText(this.paraSet.PingFenMethod) + "',DefaultPassPoint="
                    + FormatSqlNumber(this.paraSet.PassPoint) + ",LastPassPoint="
                    + FormatSqlNumber(this.paraSet.LastPassPoint) + " where ClientGuid='"
                    + QuoteSqlText(ClientGuid) + "'");
                // Sets the PWS flag from the setting: '1' for 不允许 or 投标无效, and '1-1' for 互为前提. Any
                // other value leaves PWS unchanged.
                if (this.paraSet.PWS == "不允许" || this.paraSet.PWS == "投标无效")
                {
                    new DBHelper().ExecuteSql("Update BrivoFen_PingBiao_PFD set PWS='1' where PingFenGuid in(select PingFenGuid from BrivoFen_PingBiao_Evaluation where ClientGuid ='" + ClientGuid + "' and LXGuid='" + TabPageTitle + "')");

                }

                else if (this.paraSet.PWS == "互为前提")

                {

                    new DBHelper().ExecuteSql("Update BrivoFen_PingBiao_PFD set PWS='1-1' where PingFenGuid in(select PingFenGuid from BrivoFen_PingBiao_Evaluation where ClientGuid ='" + ClientGuid + "' and LXGuid='" + TabPageTitle + "')");

                }



                // The scoring method then sets the column flags. 打分 sets only DaFenColumn. 排序 and
                // 计算 both clear DaFenColumn and set PaiXuColumn, and then set PWSColumn or PWS
                // again according to the PWS setting.
                if (this.paraSet.PingFenMethod == "打分")

                {

                    new DBHelper().ExecuteSql("Update BrivoFen_PingBiao_PFD set DaFenColumn='1' where PingFenGuid in(select PingFenGuid from BrivoFen_PingBiao_Evaluation where ClientGuid ='" + ClientGuid + "' and LXGuid='" + TabPageTitle + "')");

                }

                else if (this.paraSet.PingFenMethod == "排序")

                {

                    new DBHelper().ExecuteSql("Update BrivoFen_PingBiao_PFD set DaFenColumn='0',PaiXuColumn='1' where PingFenGuid in(select PingFenGuid from BrivoFen_PingBiao_Evaluation where ClientGuid ='" + ClientGuid + "' and LXGuid='" + TabPageTitle + "')");

                    if (this.paraSet.PWS == "不允许" || this.paraSet.PWS == "投标无效")

                    {

                        new DBHelper().ExecuteSql("Update BrivoFen_PingBiao_PFD set PWSColumn='1' where PingFenGuid in(select PingFenGuid from BrivoFen_PingBiao_Evaluation where ClientGuid ='" + ClientGuid + "' and LXGuid='" + TabPageTitle + "')");

                    }

                    if (this.paraSet.PWS == "互为前提")

                    {

                        // With 互为前提 and 排序, PWS ends up as '1-1' from both this statement and the
                        // earlier one, and DaFenColumn ends up as 0 with PaiXuColumn as 1.
                        new DBHelper().ExecuteSql("Update BrivoFen_PingBiao_PFD set PWS='1-1' where PingFenGuid in(select PingFenGuid from BrivoFen_PingBiao_Evaluation where ClientGuid ='" + ClientGuid + "' and LXGuid='" + TabPageTitle + "')");

                    }

                }

                else if (this.paraSet.PingFenMethod == "计算")

                {

                    new DBHelper().ExecuteSql("Update BrivoFen_PingBiao_PFD set DaFenColumn='0',PaiXuColumn='1' where PingFenGuid in(select PingFenGuid from BrivoFen_PingBiao_Evaluation where ClientGuid ='" + ClientGuid + "' and LXGuid='" + TabPageTitle + "')");

                    if (this.paraSet.PWS == "不允许" || this.paraSet.PWS == "投标无效")

                    {

                        new DBHelper().ExecuteSql("Update BrivoFen_PingBiao_PFD set PWSColumn='1' where PingFenGuid in(select PingFenGuid from BrivoFen_PingBiao_Evaluation where ClientGuid ='" + ClientGuid + "' and LXGuid='" + TabPageTitle + "')");

                    }

                    if (this.paraSet.PWS == "互为前提")

                    {

                        new DBHelper().ExecuteSql("Update BrivoFen_PingBiao_PFD set PWS='1-1' where PingFenGuid in(select PingFenGuid from BrivoFen_PingBiao_Evaluation where ClientGuid ='" + ClientGuid + "' and LXGuid='" + TabPageTitle + "')");

                    }

                }

                // Runs only after all the updates above completed without an exception. Each
                // ExecuteSql call is a separate statement, so a failure partway leaves the earlier
                // updates in place.
                BSTool.DeleteFinalFile(cFileType, ClientGuid);
            }
            catch (Exception exp)
            {
                // Errors are logged and shown to the user rather than rethrown, so the caller
                // paraSet_Saved goes on to rebind the grid either way.
                GlobalCache.Instance.Log.Error("其他参数保存失败", exp);
                MsgBox.ShowError("其他参数保存失败:" + exp.Message);
            }
        }

        private static string QuoteSqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal. A null
            // value becomes an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        private static string FormatSqlNumber(string value)
        {
            // Parses with the invariant culture and Float style, so "60.00" becomes 60.00 and is
            // written back as "60.00", because decimal keeps its scale. Null input throws on Trim,
            // and non-numeric input throws FormatException.
            decimal number = decimal.Parse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
            return number.ToString(CultureInfo.InvariantCulture);
        }

        #endregion

        /// <summary>
        /// Maps the selected tabs to a category code: the preliminary tab's code comes from
        /// GetChuBuPSTypeCode, the detailed sub-tabs give 1, 2, 3 or 9, and anything else gives -1.
        /// </summary>
        protected virtual int GetPFDType()
        {
            if (TabCtlCanShuSZ.SelectedTab == TabPageCBPS)
            {
                return GetChuBuPSTypeCode();
            }
            if (TabCtlCanShuSZ.SelectedTab == TabPageXXPS)
            {
                if (TabCtlXxPSArgs.SelectedTab == tabPageEco)
                {
                    return 1;
                }
                if (TabCtlXxPSArgs.SelectedTab == tabPageTech)
                {
                    return 2;
                }
                if (TabCtlXxPSArgs.SelectedTab == tabPageZongHe)
                {
                    return 3;
                }
                if (TabCtlXxPSArgs.SelectedTab == tabPageOther)
                {
                    return 9;
                }
            }
            return -1;
        }
        /// <summary>
        /// 添加评审单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void AddPFD_Click(object sender, EventArgs e)
        {
            frmAddPFD pfdForm = null;

            int pfdType = GetPFDType();
            // Only codes 1, 2, 3 and 9 open the dialog in scoring mode with paraSet's PWS and
            // method. Every other code, -1 included, opens it in 不允许 mode with empty settings.
            if (pfdType == 1 || pfdType == 2 || pfdType == 3 || pfdType == 9)
            {
                //经济标、技术标、其他
                pfdForm = new frmAddPFD("打分", pfdType, -1, paraSet.PWS, paraSet.PingFenMethod, ClientGuid, cboBoxPBBF.SelectedValue.ToString());
                pfdForm.Text = "添加技术信息评审 - 评分对象";
            }
            else
            {
                //初步评审
                pfdForm = new frmAddPFD("不允许", pfdType, -1, "", "", ClientGuid,cboBoxPBBF.SelectedValue.ToString());
                pfdForm.Text = "添加初步评审 - 评分对象";
            }
            pfdForm.ParentForm = this;
            // The grid is rebound and the generated files are removed only when the dialog returns
            // OK.
            if (pfdForm.ShowDialog() == DialogResult.OK)
            {
                BindPFDDetail(pfdType);
                BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
            }
        }

        /// <summary>
        /// 编辑评审单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void EditPFD_Click(object sender, EventArgs e)
        {
            int rowId = 0;
            // CellClick passes the row id as an int sender, which takes priority here. Otherwise
            // the first selected grid row is used, and rowId stays 0 when neither is present.
            if (sender is int)
            {
                rowId = Convert.ToInt32(sender);
            }
            else if (dgvChuBuPFD.SelectedRows.Count > 0)
            {
                rowId = Convert.ToInt32(dgvChuBuPFD.SelectedRows[0].Cells["RowId"].Value);
            }
            frmAddPFD pfdForm = null;

            int pfdType = GetPFDType();
            if (pfdType == 1 || pfdType == 2 || pfdType == 3 || pfdType == 9)
            {
                //经济标、技术标、其他
                pfdForm = new frmAddPFD("打分", GetPFDType(), rowId, paraSet.PWS, paraSet.PingFenMethod, ClientGuid, CurrentClientPBBF);
            }
            else
            {
                //初步评审
                pfdForm = new frmAddPFD("不允许", GetPFDType(), rowId, "", "", ClientGuid, CurrentClientPBBF);
            }
            pfdForm.ParentForm = this;
            pfdForm.Text = "编辑技术信息评审 - 评分对象";
            if (pfdForm.ShowDialog() == DialogResult.OK)
            {
                BindPFDDetail(pfdType);
                BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
            }
        }

        /// <summary>
        /// 删除评审单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void DelPFD_Click(object sender, EventArgs e)
        {
            int PrintId = 0;

            // Unlike EditPFD_Click, the selected grid row is checked before an int sender. A row
            // id of 0 means nothing was chosen and only an error is shown.
            if (dgvChuBuPFD.SelectedRows.Count > 0)
            {
                PrintId = Convert.ToInt32(dgvChuBuPFD.SelectedRows[0].Cells["RowId"].Value);
            }
            else if (sender is int)
            {
                PrintId = Convert.ToInt32(sender);
            }
            if (PrintId == 0)
            {
                EpMsgBox.ShowError("没有选中记录，请重新选择");
            }
            else if (EpMsgBox.ShowQuestionOKCancel("确定是否删除?"))
            {
                BindPFDDetail_DeL(GetPFDType(), PrintId);

                BindPFDDetail(GetPFDType());
            }
            BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
        }

        protected virtual void BindPFDDetail_DeL(int pfdType, int row_id)
        {
            // Deletion is refused when any template document of this client and category, marked
            // PFD=1, names the item's XH as its PingFenDan. Otherwise the row is deleted by
            // Row_ID.
            string strCondition = "Row_ID=" + row_id.ToString();
            // The PFD row's XH is the value compared with PingFenDan in the document table.
            // Select(...)[0] throws if no PFD row has this Row_ID.
            string PingFenGuid = new DB_PingBiao_PFD().Select(strCondition)[0]["XH"].ToString();

            object ReferenceFlag = new DBHelper().GetSingle("Select count(*) from BrivoFen_PingBiao_Document where LXGuid=" + pfdType.ToString() + " and ClientGuid='" + ClientGuid + "' and PFD=1 and PingFenDan='" + PingFenGuid + "'");
            // GetSingle returns the count from the query, which is parsed back to an int to test
            // whether any reference exists.
            if (int.Parse(ReferenceFlag.ToString()) > 0)
            {
                EpMsgBox.ShowWarning("该评分记录已经使用到招评投标文件标准模板中,请先清除相关的评分单！");
                return;

            }

            else

            {

                new DB_PingBiao_PFD().Delete(row_id);

            }

        }



        protected virtual void dgvChuBuPFD_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            // Negative row indexes come from header clicks and are ignored.
            if (e.RowIndex < 0) return;



            string ColName = dgvChuBuPFD.Columns[e.ColumnIndex].Name;

            int rowId = Convert.ToInt32(dgvChuBuPFD.Rows[e.RowIndex].Cells["RowId"].Value);

            // Clicks on the edit or delete column forward the row id as the sender, which those
            // handlers read as an int. Clicks on other columns do nothing.
            if (ColName == editColumn.Name)
            {

                EditPFD_Click(rowId, EventArgs.Empty);

                return;

            }

            else if (ColName == deleteColumn.Name)
            {

                DelPFD_Click(rowId, EventArgs.Empty);

            }

        }



        private void dgvChuBuPFD_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)

        {

            // Shows a hand cursor over the edit and delete cells of data rows, and the default
            // cursor everywhere else.
            this.Cursor = (deleteColumn.Index == e.ColumnIndex || editColumn.Index == e.ColumnIndex) && e.RowIndex > -1 ? Cursors.Hand : Cursors.Default;

        }



        protected virtual void BindPFDDetail(int pfdType)

        {

            // Items are read in XH order from the database. The displayed order comes from
            // the view built below.
            DataTable dataSource = new DB_PingBiao_PFD().GetList("PFDType=" + pfdType.ToString() + " and ClientGuid='" + ClientGuid + "' order by XH ").Tables[0];

            // Adds a double column for a numeric copy of XH, which is set for each row in the loop
            // below.
            dataSource.Columns.Add("RowNumber1", typeof(double));



            for (int i = 0; i < dataSource.Rows.Count; i++)

            {

                // Swaps the stored method code for its display label in the in-memory table only,
                // using GetPFMethodDesc.
                dataSource.Rows[i]["PingFenMethod"] = GetPFMethodDesc(dataSource.Rows[i]["PingFenMethod"].ToString());

                double tmp = 0;

                // RemovePoint keeps only the first dot, so "1.2.3" parses as 1.23. An XH that
                // still fails to parse gets double.MaxValue.
                if (!double.TryParse(RemovePoint(dataSource.Rows[i]["XH"].ToString()), out tmp))

                    tmp = double.MaxValue;



                // RowNumber1 is the numeric sort key. It is filled before XH is changed
                // below, because the "." prefix would alter what gets parsed.
                dataSource.Rows[i]["RowNumber1"] = tmp; ;

                // XH is prefixed with "." only for display. The numeric order lives in
                // RowNumber1.
                dataSource.Rows[i]["XH"] = "." + dataSource.Rows[i]["XH"];

            }

            if (pfdType == 1 || pfdType == 2 || pfdType == 3 || pfdType == 9)

            {

                // The same grid control is added to whichever tab page matches the category.
                // Adding it to a page's Controls moves it off the other page, so only one page
                // shows the grid at a time.
                this.TabPageXXPS.Controls.Add(this.dgvChuBuPFD);

                this.dgvChuBuPFD.BringToFront();

                this.dgvChuBuPFD.Dock = DockStyle.Fill;

                // With "排序" scoring, the score range columns are hidden. Any other method
                // shows them.
                if (paraSet.PingFenMethod == "排序")

                {

                    this.dgvChuBuPFD.Columns["D1Max"].Visible = false;

                    this.dgvChuBuPFD.Columns["D1Min"].Visible = false;

                }

                else

                {

                    this.dgvChuBuPFD.Columns["D1Max"].Visible = true;

                    this.dgvChuBuPFD.Columns["D1Min"].Visible = true;

                }

                this.dgvChuBuPFD.Columns["PingFenMethod"].Visible = true;

            }

            else

            {

                // The preliminary review only vetoes, so the score range and scoring-method columns
                // are all hidden.
                this.TabPageCBPS.Controls.Add(this.dgvChuBuPFD);

                this.dgvChuBuPFD.BringToFront();

                this.dgvChuBuPFD.Dock = DockStyle.Fill;

                this.dgvChuBuPFD.Columns["D1Max"].Visible = false;

                this.dgvChuBuPFD.Columns["D1Min"].Visible = false;

                this.dgvChuBuPFD.Columns["PingFenMethod"].Visible = false;

            }



            dgvChuBuPFD.AutoGenerateColumns = false;



            // The default view is passed through ComFunction.TransformationDV, and the grid binds
            // to the view it returns.
            DataView sortedView = dataSource.DefaultView;

            sortedView = ComFunction.TransformationDV(sortedView);

            dgvChuBuPFD.DataSource = sortedView;

            XHColumn.Init(".", 5);

            // Clears the selection that binding leaves, so DelPFD_Click does not pick up a row the
            // user never chose.
            this.dgvChuBuPFD.ClearSelection();
            //自动换行
            this.dgvChuBuPFD.Columns["PSBZ"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;

        }



        /// <summary>
        /// Turns a stored method code into its display label. For example, "打分" becomes "打分 [分值区间]"
        /// and "不允许" becomes "一票否决", while an unlisted code is returned unchanged.
        /// </summary>
        protected static string GetPFMethodDesc(string PingFenMethod)

        {

            switch (PingFenMethod)

            {

                case "不允许":

                    PingFenMethod = "一票否决";

                    break;

                case "打分":

                    PingFenMethod = "打分 [分值区间]";

                    break;

                case "排序":

                    PingFenMethod = "排序 [排序区间]";

                    break;

                case "计算":

                    PingFenMethod = "计算 [计算公式]";

                    break;

                case "优劣":

                    PingFenMethod = "优劣 [优劣结论]";

                    break;

                case "择优":

                    PingFenMethod = "择优 [择优结论]";

                    break;
            }

            return PingFenMethod;

        }



        protected virtual void paraSet_Saved(object sender, EventArgs e)
        {
            // The save step follows GetPFDType, so it runs only when the code is 1, 2, 3 or 9.
            int pfdType = GetPFDType();
            switch (pfdType)
            {
                case 1:
                    SaveEcon();
                    break;
                case 2:
                    SaveTech();
                    break;
                case 3:
                    SaveZongHe();
                    break;
                case 9:
                    SaveQiTa();
                    break;
            }
            // The rebind follows the detailed sub-tab alone, whichever outer tab is selected.
            if (TabCtlXxPSArgs.SelectedTab == tabPageEco)
            {
                BindPFDDetail(1);
            }
            else if (TabCtlXxPSArgs.SelectedTab == tabPageTech)
            {
                BindPFDDetail(2);
            }
            else if (TabCtlXxPSArgs.SelectedTab == tabPageZongHe)
            {
                BindPFDDetail(3);
            }
            else if (TabCtlXxPSArgs.SelectedTab == tabPageOther)
            {
                BindPFDDetail(9);
            }

        }



        protected virtual void TabCtlCanShuSZ_SelectedIndexChanged(object sender, EventArgs e)

        {

            // Returns early in the designer so that handlers reading the database do not run at
            // design time.
            if (DesignMode)

            {

                return;

            }
            if (TabCtlCanShuSZ.SelectedTab == this.TabPagePBBF)

            {

                this.BindFBTK(this.ClientGuid);

                return;

            }

            if (TabCtlCanShuSZ.SelectedTab == this.TabPageCBPS)

            {

                ShowCBPS();

                return;

            }

            if (TabCtlCanShuSZ.SelectedTab == this.TabPageXXPS)

            {

                // Entering the detailed tab reruns the sub-tab handler, so the sub-tab already
                // selected is loaded again.
                this.TabCtlXxPSArgs_SelectedIndexChanged(sender, e);

            }

        }



        protected virtual void TabCtlXxPSArgs_SelectedIndexChanged(object sender, EventArgs e)

        {

            if (DesignMode)

            {

                return;

            }

            if (TabCtlXxPSArgs.SelectedTab == null)

            {

                return;

            }
            // Layout is suspended while a Show method fills the controls. The finally block
            // resumes it even on the early returns.
            TabCtlXxPSArgs.SuspendLayout();
            try
            {
            if (TabCtlXxPSArgs.SelectedTab == tabPageEco)
            {
                ShowEcon();
                return;
            }
            if (TabCtlXxPSArgs.SelectedTab == tabPageTech)
            {
                ShowTech();
                return;
            }
            if (TabCtlXxPSArgs.SelectedTab == tabPageZongHe)
            {
                ShowZongHe();
                return;
            }
            if (TabCtlXxPSArgs.SelectedTab == tabPageOther)
            {
                ShowQiTa();
                return;
            }
            }
            finally
            {
                TabCtlXxPSArgs.ResumeLayout();
            }
        }



        public static string RemovePoint(string str)

        {

            // Keeps the part before the first dot and drops every later dot. For example, "1.2.3"
            // gives "1" plus ".23", which is "1.23", while "12" and "1.5" are returned unchanged.
            int i = str.IndexOf(".");

            if (i < 0)

            {

                return str;

            }



            if (str.IndexOf(".", i + 1) < 0)

            {

                return str;

            }

            return str.Substring(0, i) + "." + str.Substring(i).Replace(".", "");

        }

    }

}
