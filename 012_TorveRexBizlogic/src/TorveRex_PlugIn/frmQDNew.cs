using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;

namespace TorveRex_PlugIn
{
    /// <summary>
    /// Inserts a separate bill tender (or clarification) file (*QDZBFileExt) into the open
    /// project: it is kept as the project's "工程量清单.zip" (FileType 12).
    /// </summary>
    public class frmQDNew : BaseForm
    {
        public const string QDFileName = "工程量清单.zip";
        private readonly TextBox txtPath;

        public frmQDNew()
        {
            Text = "导入清单招标(答疑)文件";
            ClientSize = new Size(520, 130);
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            txtPath = new TextBox { Name = "txtPath", Location = new Point(12, 16), Size = new Size(400, 21) };
            Button btnBrowse = new Button { Text = "浏览", Location = new Point(420, 14), Size = new Size(75, 25) };
            Button btnOK = new Button { Text = "确定", Location = new Point(332, 56), Size = new Size(75, 26) };
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(420, 56), Size = new Size(75, 26) };
            btnBrowse.Click += (s, e) =>
            {
                OpenFileDialog dlg = new OpenFileDialog { Filter = "清单招标文件|*" + TBContext.BasicDB.QDZBFileExt };
                if (dlg.ShowDialog() == DialogResult.OK)
                    txtPath.Text = dlg.FileName;
            };
            btnOK.Click += (s, e) =>
            {
                if (!File.Exists(txtPath.Text))
                {
                    MsgBoxA.ShowWarning("请选择清单招标(答疑)文件!");
                    return;
                }
                TBContext.ProjectFileInfo.SaveFile(QDFileName, "QD", QDFileName, "0", "12");
                TBContext.ProjectFileInfo.SavePDF(QDFileName, "QD", txtPath.Text);
                DialogResult = DialogResult.OK;
            };
            mainPanel.Controls.AddRange(new Control[] { txtPath, btnBrowse, btnOK, btnCancel });
            CancelButton = btnCancel;
        }
    }
}
