using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.UI
{
    /// <summary>
    /// Shows a part of the bid format as the template gives it (frmTBFileNodes.ShowFile writes the
    /// part's file, with its servlet names blanked): the file's text and, for a part of network
    /// materials, the standard certificates bidders attach to it (rows of ZBGL_TBStandardMaterial).
    /// </summary>
    public class TBYLBFrm : BaseForm
    {
        public TBYLBFrm(DataTable materials, string filePath)
        {
            string text = File.ReadAllText(filePath, Encoding.UTF8);
            TextBox content = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = text };
            pnlMain.Controls.Add(content);
            if (materials != null && materials.Rows.Count > 0)
            {
                DataGridView list = new DataGridView { Dock = DockStyle.Bottom, Height = 160, ReadOnly = true, AllowUserToAddRows = false, DataSource = materials };
                pnlMain.Controls.Add(list);
            }
            ClientSize = new System.Drawing.Size(800, 600);
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
