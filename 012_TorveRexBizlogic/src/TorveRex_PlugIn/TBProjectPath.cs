using System.Drawing;
using System.Windows.Forms;
using Alvorio.CtlSkin;

namespace TorveRex_PlugIn
{
    /// <summary>Name and folder of a new project file, with a button to browse for the folder.</summary>
    public class TBProjectPath : UserControl
    {
        private readonly TextBox txtFileName;
        private readonly TextBox txtFilePath;

        public EpButton btnBrowseTBPath;

        public TBProjectPath()
        {
            Controls.Add(new Label { Text = "工程名称：", Location = new Point(10, 22), AutoSize = true });
            Controls.Add(new Label { Text = "保存路径：", Location = new Point(10, 62), AutoSize = true });
            txtFileName = new TextBox { Name = "txtFileName", Location = new Point(80, 18), Size = new Size(480, 21) };
            txtFilePath = new TextBox { Name = "txtFilePath", Location = new Point(80, 58), Size = new Size(400, 21) };
            btnBrowseTBPath = new EpButton { Name = "btnBrowseTBPath", Text = "浏览", Location = new Point(486, 57), Size = new Size(75, 23) };
            btnBrowseTBPath.Click += (s, e) =>
            {
                FolderBrowserDialog dlg = new FolderBrowserDialog { SelectedPath = FilePath };
                if (dlg.ShowDialog() == DialogResult.OK)
                    FilePath = dlg.SelectedPath;
            };
            Controls.AddRange(new Control[] { txtFileName, txtFilePath, btnBrowseTBPath });
        }

        public string FileName
        {
            get { return txtFileName.Text.Trim(); }
            set { txtFileName.Text = value; }
        }

        public string FilePath
        {
            get { return txtFilePath.Text.Trim(); }
            set { txtFilePath.Text = value; }
        }

        /// <summary>Enables the fields while no project is being made.</summary>
        public void setButtonState(bool enabled)
        {
            txtFileName.Enabled = txtFilePath.Enabled = btnBrowseTBPath.Enabled = enabled;
        }
    }
}
