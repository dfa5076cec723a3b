/*
 * Overrides the opening-info list form so that rows are added and edited through frmKBInfoSetInSet
 * for the current ClientGuid and deleted through DB_KBInfoSet. The grid is refreshed after each
 * successful change.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AlvorioWinLib.Common;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.UI.MIREVEX;
using BrivoFen.Bizlogic.Charge;
using System.Linq;
using Convert = System.Convert;

namespace BrivoFen.UI.MIREVEX
{
    [ZBUIAttribute(true)]
    public class frmKBInfoSet : BrivoFen.UI.frmKBInfoSet
    {
        /// <summary>
        /// Header clicks are ignored, and rows whose IsTempRow is not "0" can be neither edited nor
        /// deleted.
        /// </summary>
        protected override void dgvList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if ((this.dgvList.Rows[e.RowIndex].DataBoundItem as DataRowView)["IsTempRow"].ToString() != "0")
            {
                return;
            }
            string KBInfoGuid = (this.dgvList.Rows[e.RowIndex].DataBoundItem as DataRowView)["RowGuid"].ToString();
            if (e.ColumnIndex == EditColumn.Index)
            {
                var frmSet = new frmKBInfoSetInSet(this.ClientGuid, KBInfoGuid);
                if (frmSet.ShowDialog() == DialogResult.OK)
                {
                    RefreshGrid();
                }
            }
            else if (e.ColumnIndex == DeleteColumn.Index)
            {
                DB_KBInfoSet dbKBSet = new DB_KBInfoSet();
                // On success the form reports it and reloads the grid; on failure the grid is left
                // as it was.
                if (dbKBSet.Delete(KBInfoGuid))
                {
                    EpMsgBox.ShowInformation("删除成功！");
                    RefreshGrid();
                }
                else
                {
                    EpMsgBox.ShowError("删除失败！");
                }
            }
        }
        /// <summary>
        /// Opens the editor without a row GUID and reloads the grid only if it closes with OK.
        /// </summary>
        protected override void tsbtnAdd_Click(object sender, EventArgs e)
        {
            var frmSet = new frmKBInfoSetInSet(this.ClientGuid);
            if (frmSet.ShowDialog() == DialogResult.OK)
            {
                RefreshGrid();
            }

        }

    }
}
