using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;

namespace TorveRex_PlugIn
{
    /// <summary>
    /// The window of an open bid project: its data and its files. OnPrepareOpen opens the project
    /// file unless the context has it open already; closing the window saves the project into
    /// its file.
    /// </summary>
    public class MainForm : BaseForm
    {
        private readonly string fileName;
        private readonly ListView lvInfo;
        private readonly ListView lvFiles;

        public MainForm(string FileName)
        {
            fileName = FileName;
            Text = Path.GetFileNameWithoutExtension(FileName);
            ClientSize = new Size(760, 480);
            StartPosition = FormStartPosition.CenterScreen;
            lvInfo = new ListView { Name = "lvInfo", Dock = DockStyle.Top, Height = 150, View = View.Details, FullRowSelect = true, GridLines = true, HeaderStyle = ColumnHeaderStyle.Nonclickable };
            lvInfo.Columns.Add("项目", 140);
            lvInfo.Columns.Add("内容", 560);
            lvFiles = new ListView { Name = "lvFiles", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true };
            lvFiles.Columns.Add("文件", 300);
            lvFiles.Columns.Add("目录", 140);
            lvFiles.Columns.Add("类型", 80);
            lvFiles.Columns.Add("大小(KB)", 100);
            mainPanel.Controls.Add(lvFiles);
            mainPanel.Controls.Add(lvInfo);
        }

        /// <summary>Opens the project; false (after telling why) when the file is no project.</summary>
        public bool OnPrepareOpen()
        {
            ProjectFileInfo project = TBContext.ProjectFileInfo;
            if (!project.IsOpen || project.FilePath != fileName)
            {
                try
                {
                    project.OpenProject(fileName);
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("打开工程失败", ex);
                    MsgBoxA.ShowError("打开工程失败：" + ex.Message);
                    return false;
                }
            }
            TBContext.ProjectFilePathName = fileName;
            ShowProject();
            return true;
        }

        /// <summary>Shows the project's data and files again.</summary>
        public void ShowProject()
        {
            ProjectInfo info = TBContext.ProjectFileInfo.CurrentProject;
            lvInfo.Items.Clear();
            foreach (string[] item in new[] { new[] { "项目编号", info.XiangMuBM }, new[] { "项目名称", info.XiangMuMC }, new[] { "标段编号", info.BiaoDuanBM }, new[] { "标段名称", info.BiaoDuanMC }, new[] { "工程文件", fileName } })
                lvInfo.Items.Add(new ListViewItem(item));
            lvFiles.Items.Clear();
            foreach (DataRowView row in TBContext.ProjectFileInfo.ExecuteDataView("select RealName, FileCatalog, FileType, length(BinFile) as Size from TBFiles order by ID"))
                lvFiles.Items.Add(new ListViewItem(new[] { row["RealName"].ToString(), row["FileCatalog"].ToString(), row["FileType"].ToString(), row["Size"] is DBNull ? "" : (Convert.ToInt64(row["Size"]) / 1024.0).ToString("0.#") }));
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (TBContext.ProjectFileInfo.IsOpen && TBContext.ProjectFileInfo.FilePath == fileName)
                TBContext.ProjectFileInfo.SaveProject();
            base.OnFormClosed(e);
        }
    }
}
