using System.Data;
using System.IO;
using System.Windows.Forms;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>
    /// The section's items on the customer platform (a part of the catalogue shown as "show"): the
    /// list frmBiaoDuanList took from the platform (GetZDBiaoDuanItemsList) into the project's
    /// ZDXTBiaoDuanInfo/ZDBiaoDuanItemsList.xml, one row per item; empty when none was taken.
    /// </summary>
    public class frmShowItem : BaseForm
    {
        public frmShowItem()
        {
            TitleText = Text = "标段明细";
            Size = new System.Drawing.Size(640, 360);
            DataGridView grid = new DataGridView { Name = "dgvItems", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            pnlMain.Controls.Add(grid);
            string file = Path.Combine(GlobalCache.Instance.CurBiaoDuan.TemplateSavaPath + "ZDXTBiaoDuanInfo", "ZDBiaoDuanItemsList.xml");
            if (!File.Exists(file))
                return;
            DataSet items = new DataSet();
            items.ReadXml(file);
            if (items.Tables.Count > 0)
                grid.DataSource = items.Tables[items.Tables.Count - 1];
        }
    }
}
