using System;
using System.Windows.Forms;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.UI
{
    /// <summary>
    /// The items recorded at the bid opening of the owner ClientGuid (KBInfoSet): name, kind, unit and
    /// remark, with an edit and a delete column and an add button. Its source is not in the first
    /// commit; 004's variant derives from it and edits the items (frmKBInfoSetInSet). This standard
    /// window lists them; its add, edit and delete do nothing of their own.
    /// </summary>
    public class frmKBInfoSet : BaseForm
    {
        protected DataGridView dgvList;
        protected DataGridViewLinkColumn EditColumn;
        protected DataGridViewLinkColumn DeleteColumn;
        protected ToolStripButton tsbtnAdd;

        public frmKBInfoSet()
        {
            TitleText = Text = "开标信息设置";
            Size = new System.Drawing.Size(640, 400);
            dgvList = new DataGridView { Name = "dgvList", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoGenerateColumns = false };
            string[,] columns = { { "Item", "填写项" }, { "DanWei", "单位" }, { "Remark", "备注" } };
            for (int i = 0; i < columns.GetLength(0); i++)
                dgvList.Columns.Add(new DataGridViewTextBoxColumn { Name = columns[i, 0], DataPropertyName = columns[i, 0], HeaderText = columns[i, 1] });
            dgvList.Columns.Add(EditColumn = new DataGridViewLinkColumn { Name = "EditColumn", HeaderText = "编辑" });
            dgvList.Columns.Add(DeleteColumn = new DataGridViewLinkColumn { Name = "DeleteColumn", HeaderText = "删除" });
            dgvList.DataBindingComplete += (s, e) =>
            {
                foreach (DataGridViewRow row in dgvList.Rows)
                {
                    row.Cells[EditColumn.Index].Value = "编辑";
                    row.Cells[DeleteColumn.Index].Value = "删除";
                }
            };
            dgvList.CellClick += dgvList_CellClick;
            tsbtnAdd = new ToolStripButton("新增");
            tsbtnAdd.Click += tsbtnAdd_Click;
            pnlMain.Controls.Add(dgvList);
            pnlMain.Controls.Add(new ToolStrip(tsbtnAdd) { Dock = DockStyle.Top });
            Load += (s, e) => RefreshGrid();
        }

        /// <summary>Shows the owner's items again.</summary>
        protected void RefreshGrid()
        {
            dgvList.DataSource = new DB_KBInfoSet().SelectByClientGuid(ClientGuid);
        }

        protected virtual void dgvList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        protected virtual void tsbtnAdd_Click(object sender, EventArgs e)
        {
        }
    }
}
