using System;
using System.Data;
using System.Windows.Forms;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen
{
    /// <summary>
    /// The bid sections of the online platform at Url, from which the new-project form's Get tab
    /// (btnWebList) takes a section (drvBDInfo). Its source is not in the first commit; 004's
    /// variant derives from it and fills the grid from its platform in frmBiaoDuanList_Shown. This
    /// standard window offers no section of its own: the grid stays empty.
    /// </summary>
    public class frmBiaoDuanList : BaseForm
    {
        /// <summary>The platform's bid-section service.</summary>
        public string Url = "";

        /// <summary>The section chosen (null: none).</summary>
        public DataRowView drvBDInfo;

        /// <summary>Who asks the platform: the CA certificate's number and the platform login.</summary>
        public string strCerNo = "";
        public string loginID = "";

        /// <summary>The dongle's number (found by the start's licence check).</summary>
        public string BiaoShuDogNum = GlobalCache.Instance.WhiteDogNum;

        /// <summary>Setting IsNeedCADogNum: "3" asks the platform by dongle number, else by certificate.</summary>
        public string IsNeedCADogNum = Frame_Config.GetConfigValue("IsNeedCADogNum");

        /// <summary>The document the section is taken for, and its ClientGuid.</summary>
        public FileType cFileType = FileType.ZBDocument;
        public string ClientGuid = "";

        /// <summary>The sections: one row each, the last column the "确定" link that takes the row.</summary>
        protected DataGridView dgvBiaoDuanList_Url;

        public frmBiaoDuanList()
        {
            TitleText = "标段列表";
            dgvBiaoDuanList_Url = new DataGridView { Name = "dgvBiaoDuanList_Url", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
            string[,] columns = { { "XH", "序号" }, { "ProjectNo", "项目编号" }, { "ProjectName", "项目名称" }, { "BiaoDuanNo", "标段编号" }, { "BiaoDuanName", "标段名称" } };
            for (int i = 0; i < columns.GetLength(0); i++)
                dgvBiaoDuanList_Url.Columns.Add(new DataGridViewTextBoxColumn { Name = columns[i, 0], DataPropertyName = columns[i, 0], HeaderText = columns[i, 1] });
            dgvBiaoDuanList_Url.Columns.Add(new DataGridViewLinkColumn { Name = "Choose", HeaderText = "操作" });
            dgvBiaoDuanList_Url.DataBindingComplete += (s, e) =>
            {
                foreach (DataGridViewRow row in dgvBiaoDuanList_Url.Rows)
                    row.Cells["Choose"].Value = "确定";
            };
            dgvBiaoDuanList_Url.CellContentClick += dgvBiaoDuanList_Url_CellContentClick;
            pnlMain.Controls.Add(dgvBiaoDuanList_Url);
            Size = new System.Drawing.Size(760, 420);
            Shown += frmBiaoDuanList_Shown;
        }

        protected virtual void frmBiaoDuanList_Shown(object sender, EventArgs e)
        {
        }

        protected virtual void dgvBiaoDuanList_Url_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }
    }
}
