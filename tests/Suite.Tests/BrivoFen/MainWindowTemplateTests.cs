using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alvorio.CtlSkin;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.UI;
using Xunit;
using static Suite.Tests.BrivoFen.BrivoFenFixture;

namespace Suite.Tests.BrivoFen
{
    // The main window's clarification round, addendum and backup list (jobs 4 and 5) on a project
    // made from the shipped template.
    public class MainWindowTemplateTests : TemplateProjectTests
    {
        public MainWindowTemplateTests()
            : base("mainwindow-", "城南小学教学楼", "CN-2026-05", "一标段", "CN-2026-05-1", "城南区教育局", "示范招标代理")
        {
        }

        [Fact]
        public void NewClarificationRoundAndAddendum()
        {
            Assert.Equal(new[] { "是否确定新建答疑?" }, Drive(() => frame.OpenFormByModuleCode("xjdy", null), f => { }, DialogResult.Yes));
            Assert.Equal("澄清和修改 (1)", ((Control)Field(frame, "xPanelDy")).Text);
            Assert.Equal("第 一 次招标澄清或修改", ((Control)Field(frame, "xpplDy")).Controls[0].Text);
            // A second round, deleted in 澄清和修改管理: the first round's list is rebuilt.
            Drive(() => frame.OpenFormByModuleCode("xjdy", null), f => { }, DialogResult.Yes);
            object round = null;
            Drive(() => frame.OpenFormByModuleCode("dyxxgl", null), f =>
            {
                var grid = (DataGridView)Field(f, "dgvDyFile");
                Call(f, "dgvDyFile_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns["删除文件"].Index, 1));
                round = grid.Rows[0].Cells["DyName"].Value;
                f.DialogResult = DialogResult.Cancel;
            }, DialogResult.Yes);
            Assert.Equal("（一）文件", round);
            Assert.Equal("澄清和修改 (1)", ((Control)Field(frame, "xPanelDy")).Text);

            // The addendum's panel lists the template's addendum chapter and shows its page.
            Assert.Empty(Drive(() => frame.OpenFormByModuleCode("xjbd", null), f => { }));
            Assert.Equal(new[] { "答疑回复文件" }, Addendum());
            Assert.Equal(GlobalCache.Instance.CurBiaoDuan.BdClientGuid, ((frmDaYi_List)((Control)Field(frame, "panelMain")).Controls[0].Tag).ClientGuid);
            Assert.Equal(new[] { "当前项目中已经存在补遗文件，不能重复创建。" }, Drive(() => frame.OpenFormByModuleCode("xjbd", null), f => { }));
            string guid = GlobalCache.Instance.CurBiaoDuan.BdClientGuid;
            Reopen();
            Assert.Equal(guid, new DB_BiaoDuanInfo().GetSingleModel().BdGuid);
            Assert.Equal(new[] { "答疑回复文件" }, Addendum());
        }

        [Fact]
        public void BackupListListsTheStampedCopy()
        {
            // Closed, a new project leaves a copy named after the project and section; with none
            // open the list asks which project's copies to show.
            Drive(() => frame.OpenFormByModuleCode("closedy", null), f => { });
            string copy = Path.GetFileName(Directory.GetFiles(SaveThread.GetBackUpDir(), "城南小学教学楼一标段_*.zbp").Max());
            var offered = new List<string>();
            Assert.Contains(copy, Listed(offered));
            Assert.Contains("城南小学教学楼一标段.zbp", offered);
            // Opened, the project is named after its file: closed and opened again, its copy is
            // listed while it is open.
            Reopen();
            Reopen();
            copy = Path.GetFileName(Directory.GetFiles(SaveThread.GetBackUpDir(), "城南小学_*.zbp").Max());
            Assert.Contains(copy, Listed(offered));
        }

        /// <summary>The file names 备份文件列表 lists; with none open, the projects offered go to offered and the new project is chosen.</summary>
        List<string> Listed(List<string> offered)
        {
            var rows = new List<string>();
            Action<Form> list = f =>
            {
                rows.AddRange(((DataGridView)Field(f, "dgvList")).Rows.Cast<DataGridViewRow>().Select(r => Path.GetFileName((string)r.Cells[1].Value)));
                // Its buttons stand inside the window, below the list.
                foreach (Rectangle button in new[] { "btnSave", "btnExit" }.Select(b => ((Control)Field(f, b)).Bounds))
                    Assert.True(((Control)Field(f, "pnlMain")).ClientRectangle.Contains(button) && !((Control)Field(f, "dgvList")).Bounds.IntersectsWith(button), button.ToString());
                f.DialogResult = DialogResult.Cancel;
            };
            Drive(() => frame.OpenFormByModuleCode("backfilelist", null), f =>
            {
                if (f is frmChooseBackProjectList)
                {
                    var projects = (ListBox)Field(f, "lstProject");
                    offered.AddRange(projects.Items.Cast<string>());
                    projects.SelectedItem = "城南小学教学楼一标段.zbp";
                    ((Button)Field(f, "btnOk")).PerformClick();
                }
                else if (Application.OpenForms.OfType<frmChooseBackProjectList>().Any(c => c.Visible))
                    f.Shown += (s, e) => list(f); // the list is filled once the project is chosen
                else
                    list(f);
            });
            return rows;
        }

        void Reopen()
        {
            Drive(() => frame.OpenFormByModuleCode("closedy", null), f => { });
            Drive(() => Call(frame, "OpenFileByFileName", Path.Combine(dir, "城南小学.zbp")), f => { });
        }

        string[] Addendum()
        {
            return ((EpNavListBox)Field(frame, "listViewBd")).Items.Cast<EpListBoxItem>().Select(i => i.Text).ToArray();
        }
    }
}
