using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;
using Suite.Tests.BrivoFen;
using Xunit;
using static Suite.Tests.BrivoFen.BrivoFenFixture;

namespace Suite.Tests.Variant
{
    /// <summary>
    /// The customer variant (004, bin/variant/BrivoFen.UI.MIREVEX.dll) in the UI folder of the
    /// program, loaded by frmScreen.InitFormList as the variant start loads it, on a project made
    /// from the shipped template.
    /// </summary>
    public class VariantTests : TemplateProjectTests, IDisposable
    {
        readonly Dictionary<string, Type> list;
        readonly Dictionary<string, Type> standard;
        // The customer platform's replacement, at the address the settings give (UpdateBDUrl…).
        readonly ZhaoBiaoPlatform.Platform platform;

        public VariantTests() : base(UiFolder("variant-"), "城东道路改造工程", "XM-2026-001", "一标段", "XM-2026-001-01", "示例市城市建设中心", "示例招标代理有限公司")
        {
            standard = GlobalCache.Instance.UIList;
            string dll = Path.Combine(FileOpi.GetUiDir(), "BrivoFen.UI.MIREVEX.dll");
            File.Copy(Path.Combine(FileOpi.GetCurrentDir(), "..", "variant", "BrivoFen.UI.MIREVEX.dll"), dll, true);
            try { list = InitFormList(); }
            finally { File.Delete(dll); }
            GlobalCache.Instance.UIList = list;
            // The variant's SCFile and CA class are taken on first use (GetExtType) and kept: from now on.
            Replaceables(null, null);
            platform = new ZhaoBiaoPlatform.Platform("http://127.0.0.1:8092/", Path.Combine(FileOpi.GetCurrentDir(), "ZhaoBiaoPlatform"));
        }

        /// <summary>The program's UI folder made (InitFormList lists it) before the project is; returns the prefix.</summary>
        static string UiFolder(string prefix)
        {
            Directory.CreateDirectory(FileOpi.GetUiDir());
            return prefix;
        }

        /// <summary>
        /// Sets the kept SCFile and CA class (null: taken anew on next use). The variant's DLL stays
        /// loaded in the test process, so the standard program's are put back after each test.
        /// </summary>
        static void Replaceables(SCFile scFile, ZBCABase ca)
        {
            typeof(SCFile).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, scFile);
            typeof(ZBContext).GetField("caContext", Any).SetValue(ZBContext.Instance, ca);
        }

        public new void Dispose()
        {
            Replaceables(new SCFile(), new ZBCABase());
            GlobalCache.Instance.UIList = standard;
            platform.Stop();
            base.Dispose();
        }

        [Fact]
        public void FormListTakesTheVariantsReplacementsOverTheStandardPages()
        {
            Type page = list["frmHtmEdit"];
            Assert.Equal("BrivoFen.UI.MIREVEX.frmHtmEdit", page.FullName);
            Assert.Equal("BrivoFen.UI.MIREVEX", page.Assembly.GetName().Name);
            Assert.Equal(standard["frmHtmEdit"], page.BaseType);
            Assert.Equal("BrivoFen.frmPDFCheck", list["frmPDFCheck"].FullName);
            Assert.False(standard.ContainsKey("frmPDFCheck"));
        }

        [Fact]
        public void SectionListShowsTheCallersSectionsFromThePlatform()
        {
            // The variant's folder beside the program, where the list keeps the platform's reply.
            string replies = Path.Combine(Application.StartupPath, "jsbpfdMB");
            bool made = !Directory.Exists(replies);
            Directory.CreateDirectory(replies);
            try
            {
                Func<string, string, string, string, DataView> shown = (cerNo, loginID, dogNum, byDog) =>
                {
                    using (var form = (global::BrivoFen.frmBiaoDuanList)ControlMethod.GetFormFromHash("frmBiaoDuanList"))
                    {
                        form.strCerNo = cerNo;
                        form.loginID = loginID;
                        form.BiaoShuDogNum = dogNum;
                        form.IsNeedCADogNum = byDog;
                        Assert.Empty(AnswerDialogs(() => Call(form, "frmBiaoDuanList_Shown", form, EventArgs.Empty)));
                        return (DataView)((DataGridView)Field(form, "dgvBiaoDuanList_Url")).DataSource;
                    }
                };
                DataView byCa = shown("CA0001", "zb001", "D1001", "");
                Assert.Equal(new[] { "XM-2026-001-01", "XM-2026-001-02" }, byCa.Cast<DataRowView>().Select(r => r["BiaoDuanNo"].ToString()));
                Assert.Equal(new[] { "1", "2" }, byCa.Cast<DataRowView>().Select(r => r["XH"].ToString()));
                Assert.False(byCa.Table.Columns.Contains("CerNo"));
                DataView byDog = shown("CA0002", "zb002", "D2002", "3");
                Assert.Equal(new[] { "西区供水管网工程标段" }, byDog.Cast<DataRowView>().Select(r => r["BiaoDuanName"].ToString()));
                // A validation code made from another dongle number proves nothing: no section.
                Assert.Equal(0, shown("CA0001", "zb001", "D9999", "").Count);
            }
            finally
            {
                if (made) Directory.Delete(replies, true);
            }
        }

        [Fact]
        public void PlatformsTemplatesTakeTheEvaluationMethodFromThePlatform()
        {
            var page = ControlMethod.GetFormFromHash("frmFrame_CanShuSZ");
            page.ClientGuid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid;
            // The method ZHPG chosen.
            new DB_PingBiao_Parameter().Add(new PingBiao_Parameter { ClientGuid = page.ClientGuid, PingBiaoBF = "ZHPG" });
            typeof(global::BrivoFen.UI.frmFrame_CanShuSZ).GetField("CurrentClientPBBF", Any).SetValue(page, "ZHPG");
            new BiaoDuanInfoEx().AddExInfo("biaoduanguid", "6f1c2a52-0d3e-4c1b-9a57-1b2f8e0c4a01");
            string code = GlobalCache.Instance.CurTemplate.TemplateCode;
            try
            {
                // CheckFB: a template of the platform's codes (its button shows only there).
                GlobalCache.Instance.CurTemplate.TemplateCode = "ZDZBJDZD";
                Assert.Contains("获取评标办法成功！", Drive(() => Call(page, "toolBtnZDPBBF_Click", page, EventArgs.Empty), f => { }));
            }
            finally { GlobalCache.Instance.CurTemplate.TemplateCode = code; }
            Assert.Equal(new[] { "施工组织设计", "项目管理机构" }, new DB_PingBiao_PFD().Select("ClientGuid='" + page.ClientGuid + "' order by XH").Cast<DataRowView>().Select(r => r["PFDName"].ToString()));
            Assert.Equal(new[] { "投标报价超过最高投标限价" }, new DB_PingBiao_ZB_FBTK().Select("ClientGuid='" + page.ClientGuid + "'").Cast<DataRowView>().Select(r => r["FeiBiaoReason"].ToString()));
        }

        [Fact]
        public void EvaluationChapterOpensTheVariantsPageWithTheSavedWeights()
        {
            new DB_PingBiao_Parameter().Add(new PingBiao_Parameter { ClientGuid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid, PingBiaoBF = "ZHPG", Eco_Heavyweights = 60, Tech_Heavyweights = 30, ZhongHe_Heavyweights = 10, QiTa_Heavyweights = 0 });
            Form shown = OpenChapter("评标办法");
            Assert.Equal("BrivoFen.UI.MIREVEX.frmFrame_CanShuSZ", shown.GetType().FullName);
            Assert.Equal(new[] { "60", "30", "10", "0" }, new[] { "txtEco_Heavyweights", "txtTech_Heavyweights", "txtZhongHe_Heavyweights", "txtQiTa_Heavyweights" }.Select(w => ((TextBox)Field(shown, w)).Text));
            // A method file whose scoring point has no grades (PFDDangCi) is imported.
            string method = Write("评标办法.xml", "<r><PBBFSet PBBFCode=\"ZHPG\" IsAllowZGYS=\"0\" TechAB=\"0\" TechPFLX=\"1\"/><TechCS PFDN=\"1\" ItemName=\"施工组织设计\" Fc_Max=\"60\"/></r>");
            Call(shown, "SetPFMethod", method);
            Assert.Equal("施工组织设计", new DB_PingBiao_PFD().Select("ClientGuid='" + GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid + "' and PFDType=2")[0]["PFDName"]);
            // A file that is no workbook changes no technical point.
            Directory.CreateDirectory(Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "Temp"));
            Assert.Equal(new[] { "[DialogForm]", "导入模板不正确，请导入正确文件！" }, Drive(() => Call(shown, "MBIn_Click", null, EventArgs.Empty), f => Answer(f, Write("技术标.xls", "x"))));
            Assert.Equal(1, new DB_PingBiao_PFD().Select("ClientGuid='" + GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid + "' and PFDType=2").Count);
            // A grade with "(" but no range keeps its name.
            using (var pfd = (Form)Activator.CreateInstance(shown.GetType().Assembly.GetType("BrivoFen.UI.MIREVEX.frmAddPFD"), "ZHPG", 2, -1, "", "", GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid, "ZHPG"))
            {
                ((Control)Field(pfd, "txtPFDDangCiString")).Text = "优(8;良(6~8)";
                Call(pfd, "btnDangCiOK_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "优", "", "良", "6" }, ((DataTable)((DataGridView)Field(pfd, "dgvGrade")).DataSource).Rows.Cast<DataRow>().SelectMany(r => new[] { r["DJMC"], r["D1Min"] }).Select(v => v.ToString()));
            }
        }

        [Fact]
        public void ContractTemplateOfThePlatformIsStoredWithItsAttachments()
        {
            var page = ControlMethod.GetFormFromHash("frmDocCanEdit");
            page.ClientGuid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid;
            Assert.Equal(new[] { "[frmC2PLogin]", "账号密码校验成功！" }, Drive(() => Call(page, "GetC2PToken"), f =>
            {
                ((TextBox)Field(f, "txtLoginID")).Text = "zb001";
                ((TextBox)Field(f, "txtLoginPWD")).Text = "口令";
                OK(f);
            }));
            Call(page, "GetC2PContractTemplate");
            Assert.Equal(new[] { "[frmContractList]" }, Drive(() => Call(page, "DownloadC2PContractTemplate"), f =>
            {
                var names = (ListBox)Field(f, "list");
                Assert.Equal("施工总承包合同", names.GetItemText(names.Items[0]));
                names.SelectedIndex = 0;
                OK(f);
            }));
            Assert.Equal(new[] { "合同专用条款.txt", "施工总承包合同.zip" }, new DB_ZHGL_AttachInfo_YeWu().Select(page.ClientGuid, "招标其他文件").Cast<DataRowView>().Select(r => r["AttachFileName"].ToString()).OrderBy(n => n));
        }

        [Fact]
        public void VariantsNewProjectFormMakesTheProjectFromTheChosenTemplate()
        {
            // 新建招标文件 of the main window opens the variant's form (any other window is the save dialog).
            string file = Path.Combine(dir, "城西公园.zbp");
            List<string> dialogs = Drive(() => frame.OpenFormByModuleCode("mkbgwj", null), f =>
            {
                if (f.GetType().FullName != "BrivoFen.UI.MIREVEX.frmNewZB")
                {
                    Answer(f, file);
                    return;
                }
                NewProjectTests.Fill(f, "城西公园改造工程", "CX-2026-07", "二标段", "CX-2026-07-02", "示例市园林局", "示例招标代理有限公司");
                // The platform files the template under its business unit (SBU.json): its heading row opens the group.
                var grid = (DataGridView)Field(f, "dgTemplates");
                Func<string, string, DataGridViewRow> row = (column, value) => grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[column].Value.ToString() == value);
                Call(f, "dgTemplates_CellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns["XH"].Index, row("XH", "∧ZD").Index));
                grid.ClearSelection();
                row("UseZbTempCode", "GCZB").Selected = true;
                ((Button)Field(f, "btnOK")).PerformClick();
            }, DialogResult.Yes);
            Assert.Equal(new[] { "将关闭当前编制文件,是否继续?", "[frmNewZB]" }, dialogs.Take(2));
            Assert.True(File.Exists(file));
            BiaoDuanInfo section = new DB_BiaoDuanInfo().GetSingleModel();
            Assert.Equal(new[] { "城西公园改造工程", "CX-2026-07", "二标段", "CX-2026-07-02", "示例市园林局", "示例招标代理有限公司", "GCZB" },
                new[] { section.ProjectName, section.ProjectNo, section.BiaoDuanName, section.BiaoDuanNo, section.JianSheDanWei, section.DaiLiName, section.UseZBTempCode });
        }

        [Fact]
        public void FinalFilePageChecksTheProjectWithTheVariantsChecklist()
        {
            new DB_PingBiao_Parameter().Add(new PingBiao_Parameter { ClientGuid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid, PingBiaoBF = "ZHPG" });
            Form page = OpenChapter("生成招标文件");
            Assert.Equal("BrivoFen.UI.MIREVEX.frmShengChengZBFile_ZW", page.GetType().FullName);
            Control check = ((Control)Field(page, "panelInfo")).Controls[0];
            Assert.Equal("BrivoFen.UI.MIREVEX.ucZBDYFileCheck", check.GetType().FullName);
            Call(check, "SetCssAndLayout");
            var rows = ((DataGridView)Field(check, "dgvFileCheck")).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + ":" + r.Cells[2].Value);
            Assert.Equal(new[] { "评标办法是否设置:已设置(综合评估法)" }, rows);
        }

        [Fact]
        public void TenderFileIsMadeThroughTheVariantsStepsAndWhereItWasSavedRecorded()
        {
            string guid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid;
            new DB_PingBiao_Parameter().Add(new PingBiao_Parameter { ClientGuid = guid, PingBiaoBF = "ZHPG" });
            // The technical scoring points total 100, as the variant's create step requires.
            new DBHelper().ExecuteSql("insert into PingBiao_PFD (ClientGuid, XH, D1Max, PFDType, PingFenMethod) values (@p0, '1', '60', 2, '0'), (@p0, '2', '40', 2, '0')", guid);
            ImportBillAndBody();
            Form page = OpenChapter("生成招标文件");
            Control convert = Step(page, "btnSignature");
            Seal(convert, 0);
            Seal(convert, 1);
            Assert.Equal(new[] { "招标正文:是", "工程量清单:是" }, ((DataGridView)Field(convert, "dgvConvert")).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["FileCategory"].Value + ":" + r.Cells["IsQianZhang"].Value));
            Control create = Step(page, "btnCreate");
            ((CheckBox)Field(create, "ckbCheckBS")).Checked = false;
            string saved = Path.Combine(dir, "招标文件.BFZF");
            Assert.Equal(new[] { "[DialogForm]", "生成招标文件成功！" }, Drive(() => Call(create, "btnFinalCreate_Click", null, EventArgs.Empty), f => Answer(f, saved), DialogResult.Yes));
            var file = new System.Xml.XmlDocument();
            file.Load(saved);
            Assert.Equal("21", file.DocumentElement.GetAttribute("FileType"));
            Assert.Equal(saved, new DB_BiaoDuanInfo().GetSingleModel().LastGenSavePath);
        }

        [Fact]
        public void SubmissionCatalogueListsTheTemplatesPartsThroughTheVariant()
        {
            Form page = OpenChapter("投标文件格式");
            Assert.Equal("BrivoFen.UI.MIREVEX.frmTBFileNodes", page.GetType().FullName);
            var parts = ((ListView)Field(page, "olvTBFileNodes")).Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text + ":" + i.SubItems[5].Text);
            Assert.Equal(new[] { "投标函及投标函附录:必选", "法定代表人身份证明:必选", "授权委托书:可选", "投标保证金:必选", "已标价工程量清单:必选", "施工组织设计:可选", "资格审查资料:可选", "类似项目业绩表:可选" }, parts);

            // A part's Word document, edited in the word processor (here a script on PATH that writes into the file it opens), is stored once the editor closes.
            var nodes = ((System.Collections.IEnumerable)Field(page, "tbFileNodesList")).Cast<object>().ToList();
            object letter = nodes.First(n => (string)n.GetType().GetProperty("NodeName").GetValue(n) == "投标函及投标函附录");
            var view = (BrightIdeasSoftware.OLVColumn)Field(page, "olvColumnViewFile");
            string path = Environment.GetEnvironmentVariable("PATH");
            System.Diagnostics.Process.Start("chmod", "+x " + Write("libreoffice", "#!/bin/sh\nprintf 已改 > \"$(printf %s \"$2\" | tr '\\\\' /)\"\n")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try { Drive(() => Call(page, "olvTBFileNodes_CellClick", null, new BrightIdeasSoftware.CellClickEventArgs(nodes.IndexOf(letter), view.Index, view, letter)), f => { }); }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
            Assert.Equal("已改", Convert.ToString(new DBHelper().GetSingle("select UpContent from ZBGL_TBFileNodes where TemplateRowGuid='" + letter.GetType().GetProperty("TemplateRowGuid").GetValue(letter) + "'")));

            // A template's own material chosen for deletion beside an imported one stays, and so does the import.
            var others = ((SplitContainer)Field(page, "scTBNodes")).Panel2.Controls[0];
            string doc = Write("施工机械配备表.docx", "施工机械配备表");
            Assert.Equal(new[] { "[DialogForm]", "文件新增成功！" }, Drive(() => Call(others, "AddFile_Click", null, EventArgs.Empty), f => Answer(f, doc)));
            var grid = (DataGridView)Field(others, "dgvOtherFile");
            Func<DataGridViewRow, string> name = r => Convert.ToString(r.Cells["NodeName"].Value);
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().First(r => name(r) != "施工机械配备表").Selected = true;
            grid.Rows.Cast<DataGridViewRow>().Single(r => name(r) == "施工机械配备表").Selected = true;
            var menu = (ContextMenuStrip)Field(others, "cmsAddNode");
            Assert.Equal(new[] { "该节点为模板默认节点，不允许被删除！" }, Drive(() => Call(others, "cmsAddNode_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items[1])), f => { }, DialogResult.Yes));
            Assert.Equal(3, grid.Rows.Count);
        }

        [Fact]
        public void BidOpeningItemLeftEmptyKeepsItsDialogOpen()
        {
            var page = ControlMethod.GetFormFromHash("frmKBInfoSet");
            page.ClientGuid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid;
            var kept = new List<DialogResult>();
            Assert.Equal(new[] { "[frmKBInfoSetInSet]", "填写项必填！！！", "新增成功！" }, Drive(() => Call(page, "tsbtnAdd_Click", null, EventArgs.Empty), f =>
            {
                var add = (Button)Field(f, "btnAdd");
                add.PerformClick();
                kept.Add(f.DialogResult);
                ((Control)Field(f, "txtItem")).Text = "投标报价";
                add.PerformClick();
            }));
            Assert.Equal(DialogResult.None, kept.Single());
        }

        static void OK(Form dialog)
        {
            ((Button)Descendants(dialog).Single(c => c.Name == "btnOK")).PerformClick();
        }

        [Fact]
        public void PdfCheckTellsTheStoredTenderPdfFromAChangedOne()
        {
            string stored = Path.Combine(dir, "招标文件.pdf"), changed = Path.Combine(dir, "修改后.pdf");
            File.WriteAllText(stored, "%PDF-1.4 招标文件正文");
            File.WriteAllText(changed, "%PDF-1.4 招标文件正文 (改)");
            Directory.CreateDirectory(Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "Temp"));
            byte[] content = File.ReadAllBytes(stored);
            new DB_ZHGL_AttachInfo_YeWu().Add(new ZHGL_AttachInfo_YeWu { ClientGuid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid, ClientType = GlobalParams.SF_招标正文, AttachFileName = "招标文件.pdf", AttachLength = content.Length, Content = content });
            using (Form check = ControlMethod.GetFormFromHash("frmPDFCheck"))
            {
                Func<string, Label> run = pdf =>
                {
                    ((TextBox)Field(check, "pdfPath")).Text = pdf;
                    Call(check, "btnCheck_Click", check, EventArgs.Empty);
                    return (Label)Field(check, "lblResult");
                };
                Assert.Equal("此份PDF文件是从该工程文件导出的", run(stored).Text);
                Label result = run(changed);
                Assert.Equal("校验失败，此份PDF不是该工程最新修改后导出的", result.Text);
                Assert.Equal(System.Drawing.Color.Red, result.ForeColor);
            }
        }
    }
}
