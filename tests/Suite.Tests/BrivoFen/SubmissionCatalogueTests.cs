using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using BrivoFen.Bizlogic.Component;
using BrivoFen.UI;
using Xunit;
using static Suite.Tests.BrivoFen.BrivoFenFixture;

namespace Suite.Tests.BrivoFen
{
    // What bidders must submit (job 11): the chapter 投标文件格式 of a project made from the shipped
    // template, as the main window's navigation opens it (frmTBFileNodes with ucTBOtherNode below).
    public class SubmissionCatalogueTests : TemplateProjectTests
    {
        public SubmissionCatalogueTests()
            : base("tbnodes-", "城南小学教学楼", "TB-2026-11", "一标段", "TB-2026-11-1", "城南区教育局", "示范招标代理")
        {
        }

        [Fact]
        public void FlagsAreSavedAndReadBack()
        {
            var page = (frmTBFileNodes)OpenChapter("投标文件格式");
            Assert.Equal(new[] { "投标函及投标函附录:是:True", "法定代表人身份证明:是:True", "授权委托书:否:True", "投标保证金:是:True",
                "已标价工程量清单:是:True", "施工组织设计:否:True", "资格审查资料:否:True", "类似项目业绩表:否:True" }, Rows(page));
            // The other materials of the template are listed below.
            var others = (DataGridView)Field(((SplitContainer)Field(page, "scTBNodes")).Panel2.Controls[0], "dgvOtherFile");
            Assert.Equal(new[] { "类似工程业绩证明材料", "项目管理机构组成表" }, others.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["NodeName"].Value));

            Assert.Empty(Toggle(page, "施工组织设计"));
            Assert.Equal(new[] { "该章节必须编制投标文件，不能不选择！ " }, Toggle(page, "投标保证金"));
            Drive(() => frame.OpenFormByModuleCode("save", null), f => { });
            DataView saved = new DBHelper().Query("select NodeName, IsNeed, IsMustReq from ZBGL_TBFileNodes where ClientGuid='" + page.ClientGuid + "' order by NodeName").Tables[0].DefaultView;
            Assert.Equal(8, saved.Count);
            Assert.DoesNotContain("施工组织设计", saved.Cast<DataRowView>().Select(r => r["NodeName"]));
            saved.RowFilter = "NodeName in ('投标保证金','授权委托书','投标文件')";
            Assert.Equal(new[] { "投标保证金:1:1", "投标文件:1:1", "授权委托书:1:0" }, saved.Cast<DataRowView>().Select(r => r["NodeName"] + ":" + r["IsNeed"] + ":" + r["IsMustReq"]));

            // The project file closed and opened again, the page shows the choice.
            Drive(() => Call(frame, "CloseCurProject"), f => { });
            Drive(() => Call(frame, "OpenFileByFileName", Path.Combine(dir, "城南小学.zbp")), f => { });
            var reopened = (frmTBFileNodes)OpenChapter("投标文件格式");
            Assert.Equal("施工组织设计:否:False", Rows(reopened)[5]);
            Assert.Equal(7, Rows(reopened).Count(r => r.EndsWith(":True")));
        }

        [Fact]
        public void PartOfNetworkMaterialsStaysWhileAPartBelowIsChosen()
        {
            var page = (frmTBFileNodes)OpenChapter("投标文件格式");
            Toggle(page, "资格审查资料");
            Assert.Equal("资格审查资料:否:True", Rows(page)[6]);
            Toggle(page, "类似项目业绩表");
            Toggle(page, "资格审查资料");
            Assert.Equal(new[] { "资格审查资料:否:False", "类似项目业绩表:否:False" }, Rows(page).Skip(6));
        }

        [Fact]
        public void WordTemplateOfAPartIsUploaded()
        {
            var page = (frmTBFileNodes)OpenChapter("投标文件格式");
            string doc = Path.Combine(dir, "投标函.docx");
            File.WriteAllBytes(doc, new byte[] { 0x50, 0x4B, 3, 4, 1, 2, 3 });
            var status = new List<string>();
            var seen = Drive(() => Click(page, "投标函及投标函附录", "olvColumnViewFile"), f =>
            {
                if (f is frmTBFileNodesUploadFile)
                {
                    status.Add(((Label)Field(f, "lbUpStatus")).Text);
                    Call(f, "btnUp_Click", null, EventArgs.Empty);
                    status.Add(((Label)Field(f, "lbUpStatus")).Text);
                    f.Close();
                }
                else
                    Answer(f, doc);
            });
            Assert.Equal(new[] { "[frmTBFileNodesUploadFile]", "[DialogForm]", "文件上传成功" }, seen);
            Assert.Equal(new[] { "未上传文件", "已上传文件" }, status);
            Assert.Equal(File.ReadAllBytes(doc), (byte[])new DBHelper().GetSingle("select NodeContent from ZBGL_TBFileNodes where ClientGuid='" + page.ClientGuid + "' and TemplateRowGuid='1.1'"));
        }

        [Fact]
        public void PartWithTemplateDocumentIsViewedThenUploaded()
        {
            var page = (frmTBFileNodes)OpenChapter("投标文件格式");
            // A template whose part carries a document (the shipped one's are empty).
            DataTable template = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_TBFileNodes"];
            template.Columns.Remove("NodeContent");
            template.Columns.Add("NodeContent", typeof(byte[]));
            template.Select("TemplateRowGuid='1.6'")[0]["NodeContent"] = new byte[] { 0x50, 0x4B, 3, 4 };
            // The part left out and saved, then chosen again: the bidder has no row for it until the next save.
            Toggle(page, "施工组织设计");
            Drive(() => frame.OpenFormByModuleCode("save", null), f => { });
            Toggle(page, "施工组织设计");
            string doc = Write("施工组织设计.docx", "施工组织设计");
            Drive(() => Click(page, "施工组织设计", "olvColumnViewFile"), f =>
            {
                if (f is frmTBFileNodesUploadFile)
                {
                    Call(f, "btnView_Click", null, EventArgs.Empty);
                    Call(f, "btnUp_Click", null, EventArgs.Empty);
                    f.Close();
                }
                else if (f.GetType().Name != "WaitWordExit")
                    Answer(f, doc);
            }, DialogResult.Yes);
            Assert.Equal(File.ReadAllBytes(doc), (byte[])new DBHelper().GetSingle("select NodeContent from ZBGL_TBFileNodes where ClientGuid='" + page.ClientGuid + "' and TemplateRowGuid='1.6'"));
        }

        [Fact]
        public void NetworkMaterialsOfAPartAreShown()
        {
            var page = (frmTBFileNodes)OpenChapter("投标文件格式");
            var names = new List<string>();
            Drive(() => Click(page, "资格审查资料", "olvColumnIsNeedScanFile"), f =>
            {
                names.AddRange(((ObjectListView)Field(f, "olvNetMaterial")).Objects.Cast<NetMaterial>().Select(m => m.ScanFileName + ":" + m.IsSelect));
                f.Close();
            });
            Assert.Equal(new[] { "营业执照:False", "安全生产许可证:False", "建造师注册证书:False", "类似项目中标通知书:False" }, names);
            // A choice is kept when the window closes, and so is its undoing.
            var picks = new List<bool?>();
            foreach (bool pick in new[] { true, false, false })
                Drive(() => Click(page, "资格审查资料", "olvColumnIsNeedScanFile"), f =>
                {
                    NetMaterial first = ((ObjectListView)Field(f, "olvNetMaterial")).Objects.Cast<NetMaterial>().First();
                    picks.Add(first.IsSelect);
                    first.IsSelect = pick;
                    f.Close();
                });
            Assert.Equal(new bool?[] { false, true, false }, picks);
        }

        [Fact]
        public void OtherMaterialIsImportedAndShownInItsViewer()
        {
            var page = (frmTBFileNodes)OpenChapter("投标文件格式");
            var others = ((SplitContainer)Field(page, "scTBNodes")).Panel2.Controls[0];
            var add = (ToolStripButton)Field(others, "tsbtnAdd");
            // A material named as one of the template's documents is refused.
            string taken = Write("项目管理机构组成表.docx", "项目管理机构组成表");
            Assert.Equal(new[] { "[DialogForm]", "文件名称已存在，请修改后重新导入" }, Drive(() => add.PerformClick(), f => Answer(f, taken)));

            string doc = Write("施工机械配备表.docx", "施工机械配备表：塔吊两台");
            Assert.Equal(new[] { "[DialogForm]", "导入成功" }, Drive(() => add.PerformClick(), f => Answer(f, doc)));
            var grid = (DataGridView)Field(others, "dgvOtherFile");
            int row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["NodeName"].Value == "施工机械配备表").Index;
            // The row is picked (its delete declined), then previewed in frmShowDoc.
            Drive(() => Call(others, "dgvOtherFile_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns["DelFile"].Index, row)), f => { }, DialogResult.No);
            Call(others, "UpItem_Click", null, EventArgs.Empty);
            Form shown = Application.OpenForms.Cast<Form>().Last(f => f is frmShowDoc);
            string file = ((FileShowCtl)Field(shown, "baseWord1")).FileName;
            shown.Close();
            Assert.Equal(File.ReadAllBytes(doc), File.ReadAllBytes(file));
        }

        // The helpers take Form: a page type in a signature would load ZTBBiz.dll when the runner
        // lists the tests, before the form list loads it (two copies of its types under Mono).

        /// <summary>Each part as "name:必须响应:是否编制", in the list's order.</summary>
        static string[] Rows(Form page)
        {
            return ((frmTBFileNodes)page).tbFileNodesList.Select(n => n.NodeName + ":" + n.IsMustReq + ":" + n.IsNeed).ToArray();
        }

        /// <summary>Clicks the part's 是否编制 check box as the list does; returns the windows it shows.</summary>
        static List<string> Toggle(Form page, string part)
        {
            TBFileNode node = ((frmTBFileNodes)page).tbFileNodesList.Single(n => n.NodeName == part);
            return Drive(() => ((frmTBFileNodes)page).olvColumnIsNeed.PutValue(node, node.IsNeed != true), f => f.Close());
        }

        /// <summary>Clicks the part's cell of the column, as the list reports a click.</summary>
        static void Click(Form page, string part, string column)
        {
            var list = (ObjectListView)Field(page, "olvTBFileNodes");
            var nodes = ((frmTBFileNodes)page).tbFileNodesList;
            int row = nodes.FindIndex(n => n.NodeName == part);
            var col = (OLVColumn)Field(page, column);
            Call(page, "olvTBFileNodes_CellClick", list, new CellClickEventArgs(row, col.Index, col, nodes[row]));
        }
    }
}
