using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alvorio.CtlSkin;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using TBPlugInExample;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Profile;
using TorveRex.UI.NewProject;
using Xunit;
using static Suite.Tests.Viewer.ViewerFiles;

namespace Suite.Tests.PlugIns
{
    // The bid tool's plug-ins (003) as the example host (003/example) creates them by their codes.
    public class PlugInTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "plugins-" + Guid.NewGuid().ToString("N"));
        readonly HostForm host = new HostForm();

        static PlugInTests()
        {
            // The export ends with Process.Start("Explorer", folder): the stand-in in bin/.
            Environment.SetEnvironmentVariable("PATH", Path.GetDirectoryName(Path.GetDirectoryName(typeof(HostForm).Assembly.Location)) + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        public PlugInTests()
        {
            Directory.CreateDirectory(dir);
            host.Show();
        }

        public void Dispose()
        {
            host.OpenCustomForm(new AlvorioWinLib.Common.Entity.EpModule { ModuleCode = "M_CloseProj" }, null);
            host.Close();
            Directory.Delete(dir, true);
        }

        const string Lists = "<NetZiLiao><ZiLiao CLBM=\"A01\" CLMC=\"营业执照\"/></NetZiLiao>" +
            "<Attachment><File ID=\"1\" FileCatalog=\"XTQD\" OpenNodeName=\"一标段\" NodeName=\"道路\" zdbdfw=\"K0~K1\"/></Attachment>";

        string Tender(string name, string version = "V2.0", bool bill = true, string lists = Lists) =>
            Write(dir, name, "ZBFileContent", Zip(new object[] { "PBZB.xml", Pbzb(files: "<ZBFile FileName=\"招标文件正文.pdf\" FileType=\"1\" SignatureType=\"0\"/>").Replace("<XiangMuInfo ", "<XiangMuInfo Version=\"" + version + "\" ").Replace("</XiangMuInfo>", lists + "</XiangMuInfo>"),
                "招标文件正文.pdf", Pdf("Tender body") }.Concat(bill ? new object[] { "EcoMain.xml", EcoMain } : new object[0]).ToArray()));

        /// <summary>Makes a project from the tender file as a user does: picks it from the list of recent files, then 确定.</summary>
        List<string> NewProject(string tender, out frmNew form)
        {
            new ProZBFileHistory().InsertHistory(tender);
            frmNew f = form = (frmNew)host.CreatePlugIn("M_NewFile");
            f.Show();
            Field<EpComboBox>(f, "cboZBFilePath").SelectedItem = tender;
            return Answer(() =>
            {
                Field<EpButton>(f, "btnNew").PerformClick();
                for (int i = 0; i < 300 && f.DialogResult != DialogResult.OK && (Field<EpProgressBar>(f, "pross").Visible || Field<System.Threading.Thread>(f, "thd")?.IsAlive == true); i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
            });
        }

        /// <summary>
        /// Runs action while answering its modal windows: message boxes agree (their texts are
        /// returned), file and folder dialogs take file, other windows are handed to onForm.
        /// </summary>
        static List<string> Answer(Action action, string file = null, Action<Form> onForm = null)
        {
            var seen = new List<string>();
            var handled = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && handled.Add(f)).ToList())
                {
                    object owner = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f);
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (owner is FileDialog)
                    {
                        // Mono's file dialog: the name typed, then Open.
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner)).Text = file;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner)).PerformClick();
                        continue;
                    }
                    if (onForm != null && text == null && owner == null)
                    {
                        onForm(f);
                        continue;
                    }
                    if (owner is FolderBrowserDialog)
                        typeof(FolderBrowserDialog).GetField("selectedPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, file);
                    else if (text != null)
                    {
                        seen.Add((string)text.GetValue(f));
                        if ((MessageBoxButtons)f.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f) == MessageBoxButtons.YesNo)
                        {
                            f.DialogResult = DialogResult.Yes;
                            continue;
                        }
                    }
                    else
                        seen.Add(string.Join("|", All(f).OfType<Label>().Select(l => l.Text)));
                    f.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return seen;
        }

        TBContext Context => host.Context;

        [Fact]
        public void NewProject_FromTenderFile_OpensTheProject()
        {
            string tender = Tender("城东道路.ABZF");

            var messages = NewProject(tender, out frmNew form);

            Assert.Empty(messages);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            string project = Path.Combine(dir, "城东道路.ABTP");
            Assert.True(File.Exists(project));
            Assert.Single(host.OwnedForms.OfType<TorveRex_PlugIn.MainForm>());
            // The file holds the project's rows: reopened in a context of its own.
            var other = new TBContext();
            other.ProjectFileInfo.OpenProject(project);
            Assert.Equal("城东道路", other.ProjectFileInfo.CurrentProject.XiangMuMC);
            Assert.Equal("V2.0", other.ProjectFileInfo.CurrentProject.ZBFileVersion);
            Assert.Equal("招标文件正文.pdf,工程量清单.xml", string.Join(",", other.ProjectFileInfo.ExecuteDataView("select RealName from TBFiles order by ID").Cast<DataRowView>().Select(r => r[0])));
            Assert.Equal("营业执照", other.ProjectFileInfo.ExecuteToString("select CLMC from NetZiLiao where CLBM='A01'"));
            other.ProjectFileInfo.CloseProject();
        }

        [Fact]
        public void NewProject_TenderFileBelowVersion2_IsRefused_ThenAGoodOneIsMade()
        {
            var messages = NewProject(Tender("旧版.ABZF", "V1.5"), out frmNew form);

            Assert.Equal(new[] { "该招标文件需要用老版的投标工具来打开！" }, messages);
            Assert.False(File.Exists(Path.Combine(dir, "旧版.ABTP")));
            Assert.False(Context.ProjectFileInfo.IsOpen);
            Assert.True(Field<EpButton>(form, "btnNew").Visible);

            // The dialog cancelled and closed, then 新建工程 again with a good tender (its version a major number alone).
            Field<EpButton>(form, "btnCancel").PerformClick();
            form.Close();
            Assert.Empty(NewProject(Tender("城东道路.ABZF", "V3"), out _));
            Assert.True(File.Exists(Path.Combine(dir, "城东道路.ABTP")));

            // A build that fails (the tender lists an attachment slot twice) shows its error and gives the buttons back.
            Assert.StartsWith("新建工程失败：", NewProject(Tender("重复.ABZF", lists: Lists + "<Attachment><File ID=\"1\"/></Attachment>"), out form).Single());
            Assert.True(Field<EpButton>(form, "btnNew").Visible);
        }

        [Fact]
        public void ExportBill_WritesTheBillAloneCompressedWithZlib()
        {
            NewProject(Tender("城东道路.ABZF"), out _);
            // A stored bill row whose file was never written is passed over.
            Context.ProjectFileInfo.ExecuteNonQuery("insert into TBFiles (RealName, FileName, FileType) values ('工程量清单.zip', '工程量清单.zip', '12')");
            string outDir = Path.Combine(dir, "out");
            Directory.CreateDirectory(outDir);

            var messages = Answer(() => host.OpenCustomForm(new AlvorioWinLib.Common.Entity.EpModule { ModuleCode = "M_ExpQD" }, null), outDir);

            // A version 4.0 bill: its JingJiBiao without KBInfo, named after the project, zlib-compressed.
            string bill = new StreamReader(new InflaterInputStream(File.OpenRead(Path.Combine(outDir, "城东道路工程量清单.xml")))).ReadToEnd();
            Assert.StartsWith("<JingJiBiao Version=\"4.0\">", bill);
            Assert.DoesNotContain("KBInfo", bill);
            Assert.Equal(new[] { "清单文件导出成功，保存在：" + outDir }, messages);
        }

        [Fact]
        public void ExportBill_ProjectWithoutBill_WritesNothing()
        {
            NewProject(Tender("无清单.ABZF", bill: false), out _);
            string outDir = Path.Combine(dir, "out");
            Directory.CreateDirectory(outDir);

            var messages = Answer(() => host.OpenCustomForm(new AlvorioWinLib.Common.Entity.EpModule { ModuleCode = "M_ExpQD" }, null), outDir);

            Assert.Equal(new[] { "清单文件不存在" }, messages);
            Assert.Empty(Directory.GetFiles(outDir));
        }

        [Fact]
        public void CustomMaterials_PickFromSyncedList_ImportPdf_ShowIt()
        {
            NewProject(Tender("城东道路.ABZF"), out _);
            // As a sync of the credit library leaves it.
            Context.ProjectFileInfo.Execute("insert into QyXinYongList (ID, CLBM, ZLMC, ZLBH, YXQ) values ('z1', 'A01', '营业执照正本', 'YY-001', '2030-12-31')");
            var page = (ZDYZiLiaoInfo)host.CreatePlugIn("23");
            page.ShowLoad();
            page.Show();
            TreeView tree = Field<TreeView>(page, "treeView");
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "营业执照");

            Answer(() => page.btnSelect.PerformClick(), onForm: f =>
            {
                Field<CheckedListBox>(f, "lstZL").SetItemChecked(0, true);
                All(f).OfType<Button>().Single(b => b.Text == "确定").PerformClick();
            });

            Assert.Equal(1, Context.ProjectFileInfo.ExecuteToInt("select IsSelect from QyXinYongList where ID='z1'"));
            Assert.Contains("营业执照正本    YY-001    2030-12-31", Field<Control>(page, "webBrowser").Controls[0].Text);

            string pdf = Path.Combine(dir, "执照.pdf");
            File.WriteAllBytes(pdf, Pdf("Business licence"));
            Answer(() => Field<Button>(page, "btnImport").PerformClick(), pdf);

            Assert.Equal("1", Context.ProjectFileInfo.ExecuteToString("select FileLx from TBFiles where RealName='营业执照' and FileCatalog='营业执照'"));
            Assert.Contains("Business licence", Text(Field<Control>(page, "fileShowCtl1")));
        }

        [Fact]
        public void CustomMaterials_PdfWithLinks_IsRefused()
        {
            NewProject(Tender("城东道路.ABZF"), out _);
            var page = (ZDYZiLiaoInfo)host.CreatePlugIn("23");
            page.ShowLoad();
            page.Show();
            TreeView tree = Field<TreeView>(page, "treeView");
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            var builder = new UglyToad.PdfPig.Writer.PdfDocumentBuilder();
            builder.AddPage(UglyToad.PdfPig.Content.PageSize.A4).AddLink(new UglyToad.PdfPig.Writer.LinkAnnotation(new UglyToad.PdfPig.Actions.UriAction("http://127.0.0.1/x"), new UglyToad.PdfPig.Core.PdfRectangle(10, 10, 100, 30), null, null, null, null));
            string pdf = Path.Combine(dir, "链接.pdf");
            File.WriteAllBytes(pdf, builder.Build());

            var messages = Answer(() => Field<Button>(page, "btnImport").PerformClick(), pdf);

            Assert.Contains("http://127.0.0.1/x", messages.Single());
            Assert.Equal("", Context.ProjectFileInfo.ExecuteToString("select FileLx from TBFiles where RealName='营业执照'"));
        }

        [Fact]
        public void Area362Attachments_ListUploadDownloadDelete()
        {
            NewProject(Tender("城东道路.ABZF"), out _);
            var grid = (frmXTBiaoDaunQD)host.CreatePlugIn("362");
            grid.ShowLoad();
            grid.Show();
            DataGridView view = Field<DataGridView>(grid, "drgbdinfo");
            Assert.Equal("一标段|K0~K1|道路", string.Join("|", view.Rows[0].Cells["ZiBiaoDuanName"].Value, view.Rows[0].Cells["zdbdfw"].Value, view.Rows[0].Cells["NodeName"].Value));
            string xlsx = Path.Combine(dir, "清单1.xlsx");
            File.WriteAllText(xlsx, "xlsx");

            // Upload copies the file, then writes its row through CommonDataRow.Init/Update, which
            // need the provider name that the hidden strings hold: it stops there.
            Exception upload = null;
            Answer(() => upload = Record.Exception(() => grid.btnImport("1", "XTQD", "一标段", "道路")), xlsx);
            Assert.IsType<ArgumentException>(upload);
            string stored = Path.Combine(Context.GetTemplatePath(), "Attachment", "XTQD", "道路", "道路清单1.xlsx");
            Assert.True(File.Exists(stored));

            // A slot holding its file (as an upload records it): download, then delete.
            Context.ProjectFileInfo.ExecuteNonQuery("update Attachment set FileName='道路清单1.xlsx', FilePath='Attachment\\XTQD\\道路\\道路清单1.xlsx' where ID='1'");
            grid.ShowLoad();
            MethodInfo click = typeof(frmXTBiaoDaunQD).GetMethod("drgbdinfo_CellClick", BindingFlags.NonPublic | BindingFlags.Instance);
            string outDir = Path.Combine(dir, "out");
            Directory.CreateDirectory(outDir);
            Answer(() => click.Invoke(grid, new object[] { view, new DataGridViewCellEventArgs(view.Columns["viewBDQD"].Index, 0) }), outDir);
            Assert.Equal("xlsx", File.ReadAllText(Path.Combine(outDir, "道路清单1.xlsx")));

            var messages = Answer(() => click.Invoke(grid, new object[] { view, new DataGridViewCellEventArgs(view.Columns["deleteBDQD"].Index, 0) }));

            Assert.Equal(new[] { "是否要删除文件？" }, messages);
            Assert.False(File.Exists(stored));
            Assert.Equal("", view.Rows[0].Cells["FileName"].Value);
        }

        [Fact]
        public void Area362Attachments_NameWithSpecialCharacters_IsRefused()
        {
            NewProject(Tender("城东道路.ABZF"), out _);
            var grid = (frmXTBiaoDaunQD)host.CreatePlugIn("362");
            string xlsx = Path.Combine(dir, "清单 v1.xlsx");
            File.WriteAllText(xlsx, "xlsx");

            var messages = Answer(() => grid.btnImport("1", "XTQD", "一标段", "道路"), xlsx);

            Assert.StartsWith("文件名【清单 v1】中存在特殊字符", messages.Single());
            Assert.False(Directory.Exists(Path.Combine(Context.GetTemplatePath(), "Attachment")));
        }

        static string Text(Control c) => c.Text + string.Concat(c.Controls.Cast<Control>().Select(Text));
    }
}
