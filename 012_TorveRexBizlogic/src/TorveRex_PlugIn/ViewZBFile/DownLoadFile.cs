using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TorveRex_PlugIn.ViewZBFile
{
    /// <summary>
    /// Offers a file that has no inline view for saving elsewhere.
    /// </summary>
    public class DownLoadFile : UserControl
    {
        /// <summary>The file to offer.</summary>
        public string downFilePath = "";

        public DownLoadFile()
        {
            BackColor = Color.White;
            Label lbl = new Label { Text = "该文件不支持预览，请下载后查看。", Location = new Point(30, 30), AutoSize = true };
            Button btnDown = new Button { Text = "下载文件", Location = new Point(30, 60), Size = new Size(90, 28), Name = "btnDown" };
            btnDown.Click += btnDown_Click;
            Controls.Add(lbl);
            Controls.Add(btnDown);
        }

        private void btnDown_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = Path.GetFileName(downFilePath);
            if (dlg.ShowDialog() != DialogResult.OK) return;
            File.Copy(downFilePath, dlg.FileName, true);
        }
    }
}
