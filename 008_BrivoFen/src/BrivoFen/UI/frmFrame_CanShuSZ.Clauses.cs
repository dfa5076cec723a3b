/*
 * Lets the user maintain the clause rows shown in dgvFBCases and choose scoring methods for the
 * current ClientGuid. Every clause change (adding, editing, deleting) goes through
 * DB_PingBiao_ZB_FBTK, and each path that saves or deletes a clause then calls
 * BSTool.DeleteZhengWenAndFinalFile for the form's cFileType and ClientGuid. BindFBTK reloads the
 * grid after those changes. ShowCBPS builds radio buttons in flpPSWays from the PBBF row matching
 * CurrentClientPBBF. Each button's Name holds a numeric code, which GetChuBuPSTypeCode reads back
 * and PSWays_Click passes to BindPFDDetail. ShowEcon fills paraSet from the stored parameters and
 * binds detail code 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Alvorio.CtlSkin;
using AlvorioWinLib.Common;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;
using BrivoFen.Resource;
namespace BrivoFen.UI
{
    public partial class frmFrame_CanShuSZ : BaseForm
    {
        /// <summary>
        /// Runs when a committed cell value changes. Header-row events (RowIndex below zero) are
        /// ignored.
        /// </summary>
        public virtual void dgvFBCases_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            int num = Convert.ToInt32(this.dgvFBCases.Rows[e.RowIndex].Cells["序号"].Value);
            string text = this.dgvFBCases.Rows[e.RowIndex].Cells["废标原因"].Value.ToString();
            // The duplicate check looks at the clauses other than the edited one (序号 is its
            // Row_ID). The reason text has single quotes doubled so it can sit inside the quoted
            // filter literal.
            if (new DB_PingBiao_ZB_FBTK().Select("Row_ID <> " + num + " and FeiBiaoReason='" + text.Replace("'", "''") + "'").Count != 0)
            {
                // Setting the cell here raises this event again, this time with an empty reason.
                this.dgvFBCases.Rows[e.RowIndex].Cells["废标原因"].Value = "";
                MsgBox.ShowInformation("已存在相同的废标原因请勿重复录入");
                return;
            }
            // If no record has this id, GetModel returns null and nothing is saved, so the
            // generated files are kept as well.
            PingBiao_ZB_FBTK model = new DB_PingBiao_ZB_FBTK().GetModel(num);
            if (model != null)
            {
                // The record is stamped with the form's ClientGuid before Update, so it stays
                // under the client that BindFBTK filters on.
                model.ClientGuid = this.ClientGuid;
                model.FeiBiaoReason = text;
                new DB_PingBiao_ZB_FBTK().Update(model);
                BSTool.DeleteZhengWenAndFinalFile(this.cFileType, this.ClientGuid);
            }
        }

        private void dgvFBCases_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            // EndEdit commits any pending edit first, so CellValueChanged saves it before the row
            // can be deleted and the grid rebound.
            this.dgvFBCases.EndEdit();
            string name = this.dgvFBCases.Columns[e.ColumnIndex].Name;
            if (name != null && name == "deleteImage" && EpMsgBox.ShowQuestionOKCancel("是否确定删除废标条款？"))
            {
                int num = Convert.ToInt32(this.dgvFBCases.Rows[e.RowIndex].Cells["序号"].Value);
                new DB_PingBiao_ZB_FBTK().Delete(num);
                this.BindFBTK(this.ClientGuid);
                BSTool.DeleteZhengWenAndFinalFile(this.cFileType, this.ClientGuid);
            }
        }

        /// <summary>
        /// Dispatches on the clicked item's Text, so a menu item whose text changes no longer
        /// reaches its branch. Ending the edit first saves any open cell before rows are added,
        /// removed or rebound.
        /// </summary>
        protected virtual void cmsFBTK_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            this.cmsFBTK.Hide();
            this.dgvFBCases.EndEdit();
            PingBiao_ZB_FBTK pingBiao_ZB_FBTK = new PingBiao_ZB_FBTK();
            string text = e.ClickedItem.Text;
            // Both texts, including the one with two inner spaces, take the same path. They insert
            // a new record in which only RowGuid and ClientGuid are set.
            if (text == "新增废标条款" || text == "复  制")
            {
                pingBiao_ZB_FBTK = new PingBiao_ZB_FBTK();
                pingBiao_ZB_FBTK.RowGuid = Guid.NewGuid().ToString();
                pingBiao_ZB_FBTK.ClientGuid = this.ClientGuid;
                new DB_PingBiao_ZB_FBTK().Add(pingBiao_ZB_FBTK);
                this.BindFBTK(this.ClientGuid);
                // BindFBTK clears the selection, so the last row is selected only after rebinding.
                // The count check avoids an index of -1 when the filter shows no rows.
                if (this.dgvFBCases.Rows.Count > 0)
                {
                    this.dgvFBCases.Rows[this.dgvFBCases.Rows.Count - 1].Selected = true;
                }
                BSTool.DeleteZhengWenAndFinalFile(this.cFileType, this.ClientGuid);
            }
            else if (text == "删除选中条款")
            {
                if (this.dgvFBCases.SelectedRows.Count == 0)
                {
                    EpMsgBox.ShowWarning("请先选择要删除的行");
                }
                else if (EpMsgBox.ShowQuestionOKCancel("是否确定删除废标条款？"))
                {
                    // Rows are deleted by their 序号 inside the loop, and the grid is rebound once
                    // afterwards, because rebinding inside the loop would replace the rows being
                    // enumerated.
                    foreach (DataGridViewRow selectedRow in this.dgvFBCases.SelectedRows)
                    {
                        int num = Convert.ToInt32(selectedRow.Cells["序号"].Value);
                        new DB_PingBiao_ZB_FBTK().Delete(num);
                    }
                    this.BindFBTK(this.ClientGuid);
                }
                BSTool.DeleteZhengWenAndFinalFile(this.cFileType, this.ClientGuid);
            }
            else if (text == "编辑废标条款")
            {
                // The whole 废标原因 column is locked, and then only the current row's cell is
                // unlocked, so just that one cell can be edited. BeginEdit(false) leaves the text
                // unselected.
                if (this.dgvFBCases.SelectedRows.Count == 0)
                {
                    EpMsgBox.ShowError("请先选择一个要编辑的废标条款");
                    return;
                }
                this.dgvFBCases.Columns["废标原因"].ReadOnly = true;
                this.dgvFBCases.CurrentCell = this.dgvFBCases.CurrentRow.Cells["废标原因"];
                this.dgvFBCases.CurrentRow.Cells["废标原因"].ReadOnly = false;
                this.dgvFBCases.BeginEdit(false);
            }
        }

        protected virtual void BindFBTK(string ClientGuid)
        {
            DataTable table = new DB_PingBiao_ZB_FBTK().GetList("clientguid='" + ClientGuid + "' and 废标原因 not like '%形式评审未通过%'").Tables[0];
            this.dgvFBCases.DataSource = table;
            this.dgvFBCases.Columns["序号"].HeaderText = "序号";
            this.dgvFBCases.Columns["序号"].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.dgvFBCases.Columns["序号"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgvFBCases.Columns["序号"].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvFBCases.Columns["序号"].ReadOnly = true;
            // When ProjectType is "17", only the header of the same data column changes.
            if (this.ProjectType == "17")
            {
                this.dgvFBCases.Columns["废标原因"].HeaderText = "标段（包）";
            }
            else
            {
                this.dgvFBCases.Columns["废标原因"].HeaderText = "废标情形";
            }
            this.dgvFBCases.Columns["废标原因"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgvFBCases.Columns["废标原因"].ReadOnly = true;
            this.dgvFBCases.Columns["废标原因"].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvFBCases.Columns["废标原因"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dgvFBCases.Columns["isOriginalFB"].Visible = false;
            this.dgvFBCases.Columns["IsYuWeiFile"].Visible = false;
            this.dgvFBCases.Columns["BiaoHao"].Visible = false;
            this.dgvFBCases.Columns["序号"].Visible = false;
            // deleteImage does not come from the data source, so it survives rebinding. The null
            // check keeps later calls from adding a second copy.
            if (this.dgvFBCases.Columns["deleteImage"] == null)
            {
                DataGridViewImageColumn dataGridViewImageColumn = new DataGridViewImageColumn();
                dataGridViewImageColumn.Name = "deleteImage";
                dataGridViewImageColumn.HeaderText = "删除";
                dataGridViewImageColumn.Image = (Image)new ResourceManager(typeof(MenuBar)).GetObject("手型 01");
                dataGridViewImageColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                dataGridViewImageColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dgvFBCases.Columns.Add(dataGridViewImageColumn);
            }
            // Leaves nothing selected after a reload, so the edit and delete menu commands need
            // the user to select a row first.
            this.dgvFBCases.ClearSelection();
        }

        /// <summary>
        /// The 废标原因 column is read-only after BindFBTK, so editing happens only here or through the
        /// edit menu. Only the double-clicked cell is unlocked, and BeginEdit(true) selects its
        /// text.
        /// </summary>
        private void dgvFBCases_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && this.dgvFBCases.Columns[e.ColumnIndex].Name == "废标原因")
            {
                this.dgvFBCases.Columns["废标原因"].ReadOnly = true;
                this.dgvFBCases.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = false;
                this.dgvFBCases.BeginEdit(true);
            }
        }

        private void dgvFBCases_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Requires the deleteImage column, which BindFBTK adds, to already exist.
            this.Cursor = ((this.dgvFBCases.Columns["deleteImage"].Index == e.ColumnIndex && e.RowIndex > -1) ? Cursors.Hand : Cursors.Default);
        }

        protected virtual void ShowCBPS()
        {
            // Indexing pBBFList[0] requires at least one PBBF row whose value equals
            // CurrentClientPBBF.
            DataView pBBFList = new PBBF().GetPBBFList();
            pBBFList.RowFilter = "value='" + CurrentClientPBBF + "'";
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // A blank rename means the built-in label is used. Each key becomes the Name of a
            // radio button.
            dictionary.Add("16", (GetPFDTypeRename("16") == "") ? "最低评标价" : GetPFDTypeRename("16"));
            dictionary.Add("17", (GetPFDTypeRename("17") == "") ? "综合评分法" : GetPFDTypeRename("17"));
            dictionary.Add("18", (GetPFDTypeRename("18") == "") ? "合理低价法" : GetPFDTypeRename("18"));
            dictionary.Add("19", (GetPFDTypeRename("19") == "") ? "技术评估法" : GetPFDTypeRename("19"));
            dictionary.Add("20", (GetPFDTypeRename("20") == "") ? "性价比法" : GetPFDTypeRename("20"));
            dictionary.Add("21", (GetPFDTypeRename("21") == "") ? "百分制" : GetPFDTypeRename("21"));
            dictionary.Add("22", (GetPFDTypeRename("22") == "") ? "照顾标" : GetPFDTypeRename("22"));
            dictionary.Add("28", (GetPFDTypeRename("28") == "") ? "监理" : GetPFDTypeRename("28"));
            // Clearing first keeps repeated calls from stacking duplicate buttons.
            this.flpPSWays.Controls.Clear();
            foreach (KeyValuePair<string, string> item in dictionary)
            {
                // A method is offered when its flag column contains "1". For key 17, for example,
                // the column read is "PWS-17-PaiQieZhuDong".
                if (pBBFList[0]["PWS-" + item.Key + "-PaiQieZhuDong"].ToString().Contains("1"))
                {
                    RadioButton radioButton = new RadioButton();
                    radioButton.Name = item.Key;
                    radioButton.Text = item.Value;
                    // Width grows with the label, so a four-character label gets (4 + 2) * 15 = 90
                    // pixels.
                    radioButton.Width = (item.Value.Length + 2) * 15;
                    this.flpPSWays.Controls.Add(radioButton);
                    radioButton.Click += PSWays_Click;
                }
            }
            // The buttons are newly created and unchecked, so the first one gets checked whenever
            // any exist.
            if (GetChuBuPSTypeCode() == -1 && this.flpPSWays.Controls.Count > 0)
            {
                ((RadioButton)this.flpPSWays.Controls[0]).Checked = true;
            }
            // Binds the detail grid directly without a click. If no button was added, the code
            // passed on is -1.
            this.PSWays_Click(null, EventArgs.Empty);
        }

        private void ClearCBPS()
        {
            this.flpPSWays.Controls.Clear();
            this.dgvChuBuPFD.DataSource = null;
        }

        /// <summary>
        /// Ignores the sender and rebinds the detail for whichever button is checked.
        /// </summary>
        protected virtual void PSWays_Click(object sender, EventArgs e)
        {
            int pSTypeCode = GetChuBuPSTypeCode();
            BindPFDDetail(pSTypeCode);
        }

        protected int GetChuBuPSTypeCode()
        {
            // Each control is cast to RadioButton, which holds because ShowCBPS adds only radio
            // buttons to this panel. The first checked button's Name is parsed as the code.
            foreach (Control control in this.flpPSWays.Controls)
            {
                if ((control as RadioButton).Checked)
                {
                    return Convert.ToInt32(control.Name);
                }
            }
            return -1;
        }

        protected virtual void ShowEcon()
        {
            // Reading defaultView[0] requires a parameter row for this ClientGuid.
            DataView defaultView = new DB_PingBiao_Parameter().GetList("clientguid='" + this.ClientGuid + "'").Tables[0].DefaultView;
            DataView pBBFList = new PBBF().GetPBBFList();
            pBBFList.RowFilter = "value='" + CurrentClientPBBF + "'";
            this.paraSet.AllowPWS = pBBFList[0]["AllowPWSType"].ToString();
            this.paraSet.AllowPFMethod = pBBFList[0]["PWS-16-FenZhiFaZhu"].ToString();
            // Convert.ToString turns DBNull into an empty string, so null and empty columns both
            // fall back to the defaults: "17", "1", "60" and "60".
            this.paraSet.PWS = ((string.IsNullOrEmpty(Convert.ToString(defaultView[0]["PWS"]))) ? "17" : Convert.ToString(defaultView[0]["PWS"]));
            this.paraSet.PingFenMethod = ((string.IsNullOrEmpty(Convert.ToString(defaultView[0]["PWSType"]))) ? "1" : Convert.ToString(defaultView[0]["PWSType"]));
            this.paraSet.PassPoint = ((string.IsNullOrEmpty(Convert.ToString(defaultView[0]["PassPoint"]))) ? "60" : Convert.ToString(defaultView[0]["PassPoint"]));
            this.paraSet.LastPassPoint = ((string.IsNullOrEmpty(Convert.ToString(defaultView[0]["LowerValue"]))) ? "60" : Convert.ToString(defaultView[0]["LowerValue"]));
            this.paraSet.EnableAnBiao = false;
            // ResetCtls runs after all the paraSet values are assigned, so the controls show the
            // values just loaded.
            this.paraSet.ResetCtls();
            this.tabPageEco.Text = ((GetPFDTypeRename("1") == "") ? "分值法" : GetPFDTypeRename("1"));
            // Code 1 is the same key whose rename sets the tab text above.
            BindPFDDetail(1);
        }
    }
}
