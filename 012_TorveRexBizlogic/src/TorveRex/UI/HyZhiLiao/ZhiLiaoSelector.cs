using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.Bizlogic;

namespace TorveRex.UI.HyZhiLiao
{
    /// <summary>
    /// Picks materials of one code (CLBM) from the synced credit library (QyXinYongList, or the
    /// table TableName with the extra condition tbwhere): OK marks the rows ticked as picked
    /// (IsSelect 1) and the others of the code as not.
    /// </summary>
    public class ZhiLiaoSelector : BaseForm
    {
        protected readonly CheckedListBox lstZL;
        private readonly List<string> ids = new List<string>();

        public string CLBM = "";
        public string TagName = "";
        public string TableName = "";
        public string tbwhere = "";

        public ZhiLiaoSelector()
        {
            ClientSize = new Size(480, 360);
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            lstZL = new CheckedListBox { Name = "lstZL", Dock = DockStyle.Fill, CheckOnClick = true };
            Panel bar = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            Button btnOK = new Button { Name = "btnOK", Text = "确定", Location = new Point(290, 7), Size = new Size(75, 26) };
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(378, 7), Size = new Size(75, 26) };
            btnOK.Click += (s, e) => Save();
            bar.Controls.AddRange(new Control[] { btnOK, btnCancel });
            mainPanel.Controls.Add(lstZL);
            mainPanel.Controls.Add(bar);
            CancelButton = btnCancel;
        }

        private string Table
        {
            get { return string.IsNullOrEmpty(TableName) ? "QyXinYongList" : TableName; }
        }

        protected override void OnLoad(System.EventArgs e)
        {
            Text = "挑选材料：" + (string.IsNullOrEmpty(TagName) ? CLBM : TagName);
            string where = string.IsNullOrEmpty(tbwhere) ? "" : " and (" + tbwhere + ")";
            foreach (DataRowView row in TBContext.ProjectFileInfo.Query("select * from " + Table + " where CLBM = @p0" + where, CLBM))
            {
                ids.Add(row["ID"].ToString());
                lstZL.Items.Add(row["ZLMC"] + "  " + row["ZLBH"] + "  " + row["YXQ"], row["IsSelect"].ToString() == "1");
            }
            base.OnLoad(e);
        }

        private void Save()
        {
            for (int i = 0; i < ids.Count; i++)
                TBContext.ProjectFileInfo.Execute("update " + Table + " set IsSelect = @p1 where ID = @p0", ids[i], lstZL.GetItemChecked(i) ? 1 : 0);
            DialogResult = DialogResult.OK;
        }
    }
}
