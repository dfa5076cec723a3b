using System.Data;
using System.Text;
using System.Windows.Forms;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>
    /// The section's information from the customer platform (a part of the catalogue shown as
    /// "ShowZDBDInfo"): the values frmBiaoDuanList took from it (GetBiaoDuanInfo) into the section's
    /// extra values (ExType forSZ), one "name：value" line each.
    /// </summary>
    public class frmShowZDBDInfo : BaseForm
    {
        public frmShowZDBDInfo()
        {
            TitleText = Text = "标段信息";
            Size = new System.Drawing.Size(640, 420);
            StringBuilder text = new StringBuilder();
            foreach (DataRow row in new DBHelper().Query_Table("select ExName, ExValue from dg0_ZBGL_BiaoDuanInfoEx where ExType='forSZ' order by Row_ID").Rows)
                text.AppendLine(row["ExName"] + "：" + row["ExValue"]);
            pnlMain.Controls.Add(new RichTextBox { Name = "rtbInfo", Dock = DockStyle.Fill, ReadOnly = true, Text = text.ToString() });
        }
    }
}
