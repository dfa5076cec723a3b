using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using RalroTec;
using TorveRex.Bizlogic.Component;
using TorveRex_PlugIn.ViewZBFile;
using Xunit;
using static Suite.Tests.Viewer.ViewerFiles;

namespace Suite.Tests.Viewer
{
    // The viewer (001 RalroTec.MainForm) started as Program.Main starts it, with the file as its argument.
    public class ViewerTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid().ToString("N"));
        MainForm form;

        static ViewerTests()
        {
            // Export ends with Process.Start("Explorer", folder): the stand-in in bin/ (stubs/Explorer).
            Environment.SetEnvironmentVariable("PATH", Path.GetDirectoryName(Path.GetDirectoryName(typeof(MainForm).Assembly.Location)) + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        public ViewerTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            if (form != null && !form.IsDisposed)
                form.Close();
            Directory.Delete(dir, true);
        }

        MainForm Open(params string[] args)
        {
            form = new MainForm(args);
            form.Show();
            Application.DoEvents();
            return form;
        }

        TreeView TreeView => Field<TreeView>(form, "treeViewFile");

        static string Tree(TreeNodeCollection nodes) =>
            string.Join(",", nodes.Cast<TreeNode>().Select(n => n.Text + (n.Nodes.Count > 0 ? "(" + Tree(n.Nodes) + ")" : "")));

        /// <summary>Selects the node of that text, as a click does, and returns the view shown.</summary>
        Control Select(string text)
        {
            TreeView tv = TreeView;
            tv.SelectedNode = All(tv.Nodes).First(n => n.Text == text);
            Application.DoEvents();
            return Field<Panel>(form, "panContent").Controls.Cast<Control>().Last(c => c.Visible && !(c is TipControl));
        }

        static IEnumerable<TreeNode> All(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));

        static string Text(Control view) => string.Join("|", ViewerFiles.All(view).Select(c => c is ListView lv ? string.Join(";", lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text)) : c.Text));

        List<string> Export(string outDir) => AnswerDialogs(() =>
            typeof(MainForm).GetMethod("tsbtnExport_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty }), outDir);

        [Fact]
        public void TenderFile_TreeAndNodeViews()
        {
            Open(Tender(dir, "城东道路.ABZF"));

            // FileType 911 documents are not listed; a drawing's label is its name plus the file's tail.
            Assert.Equal("招标文件(招标基本信息,评标办法,招标文件正文,须知,工程量表,设计图纸(总平面图(总图1.dwg,在线图纸)))", Tree(TreeView.Nodes));
            Assert.Equal("当前模板：施工招标文件", Field<Label>(form, "labFBName").Text);
            Assert.Contains("XM-1;城东道路;BD-01;一标段", Text(Select("招标基本信息")));
            Assert.Contains("综合评估法", ViewerFiles.All(Select("评标办法")).OfType<TreeView>().Single().Nodes[0].Text);
            Assert.Contains("Tender body", Text(Select("招标文件正文")));
            Assert.Equal("投标人须知", Text(Select("须知")));
            Assert.EndsWith("工程量表.xls", ((DownLoadFile)Select("工程量表")).downFilePath);
            Assert.IsType<FileShowCtl>(Select("在线图纸"));
            Assert.Equal("http://127.0.0.1/tz", Field<Panel>(form, "panContent").Controls.OfType<TipControl>().Single().Url);
        }

        [Fact]
        public void ClarificationFile_TreeUnderItsOwnRoot()
        {
            Open(ViewerFiles.Write(dir, "答疑.ABCF", "DYFileContent", Zip("PBZB.xml", Pbzb(files: ""))));

            Assert.Equal("答疑文件(招标基本信息,评标办法,设计图纸(总平面图(总图1.dwg,在线图纸)))", Tree(TreeView.Nodes));
        }

        [Fact]
        public void ControlPriceFile_OlderAndNewerPacking()
        {
            foreach (bool newer in new[] { false, true })
            {
                Open(ControlPrice(dir, "控制价" + newer + ".ABBF", newer));

                Assert.Equal("控制价文件(控制价基本信息,已标价的工程量清单(已标价清单.pdf),其他(说明.txt))", Tree(TreeView.Nodes));
                Assert.Equal("最高投标限价说明", Text(Select("说明.txt")));
                Assert.Contains("Priced bill", Text(Select("已标价清单.pdf")));
                form.Close();
            }
        }

        [Fact]
        public void BidFile_TreeAndDocuments()
        {
            Open(Bid(dir, "投标.nABTF"));

            Assert.Equal("投标文件(投标文件基本信息,商务标(投标函,授权书))", Tree(TreeView.Nodes));
            Assert.Contains("某建筑公司", Text(Select("投标文件基本信息")));
            Assert.Contains("Bid letter", Text(Select("投标函")));
            Assert.Equal("法定代表人授权书", Text(Select("授权书")));
            form.Close();

            // Folders at levels 2 and 3 with a document beneath (level 4) still open.
            Open(ViewerFiles.Write(dir, "目录.nABTF", "TBFileContent", Zip("TBInfo.xml", "<TouBiaoInfo BiaoDuanBM=\"BD-01\"><TBFileTender>" +
                "<TBFile FileCatalog=\"1\" FileName=\"商务标\" TBFileLx=\"-1\" FileLx=\"-1\"/><TBFile FileCatalog=\"1.1\" FileName=\"资信\" TBFileLx=\"-1\" FileLx=\"-1\"/>" +
                "<TBFile FileCatalog=\"1.1.1\" FileName=\"业绩\" TBFileLx=\"-1\" FileLx=\"-1\"/>" +
                "<TBFile FileCatalog=\"1.1.1.1\" FileName=\"合同\" TenderName=\"合同.txt\" TBFileLx=\"1\" FileLx=\"1\" SignatureType=\"0\"/></TBFileTender></TouBiaoInfo>")));
            Assert.Equal("投标文件(投标文件基本信息,商务标(资信(业绩(合同))))", Tree(TreeView.Nodes));
        }

        [Fact]
        public void ExportTenderFile_BillAndDocuments()
        {
            Open(Tender(dir, "城东道路.ABZF"));
            string outDir = Path.Combine(dir, "out");
            Directory.CreateDirectory(outDir);

            var messages = Export(outDir);

            string target = Directory.GetDirectories(Directory.GetDirectories(outDir).Single()).Single();
            Assert.Equal("BD-01", Path.GetFileName(target));
            Assert.Equal(new[] { "内部.txt", "工程量清单.xml", "工程量表.xls", "招标文件正文.pdf", "须知.txt" }, Directory.GetFiles(target).Select(Path.GetFileName).OrderBy(n => n));
            // A version 4.0 bill is its JingJiBiao alone, without KBInfo, compressed with zlib.
            string bill = new StreamReader(new InflaterInputStream(File.OpenRead(Path.Combine(target, "工程量清单.xml")))).ReadToEnd();
            Assert.StartsWith("<JingJiBiao Version=\"4.0\">", bill);
            Assert.DoesNotContain("KBInfo", bill);
            Assert.StartsWith("招标文件解开成功!", messages.Single());
            form.Close();

            // A clarification file with both bodies exports its own body as 答疑文件正文.doc.
            Open(ViewerFiles.Write(dir, "答疑.ABCF", "DYFileContent", Zip("PBZB.xml", Pbzb(code: "GCLZB", files: ""), "答疑文件正文.doc", "dy", "招标文件正文.doc", "zb")));
            string dyOut = Path.Combine(dir, "dyout");
            Export(dyOut);
            Assert.Equal("dy", File.ReadAllText(Path.Combine(Directory.GetDirectories(Directory.GetDirectories(dyOut).Single()).Single(), "答疑文件正文.doc")));
            form.Close();

            // A bill XML without JingJiBiao: the export ends as one without a bill.
            Open(ViewerFiles.Write(dir, "无清单.ABZF", "ZBFileContent", Zip("PBZB.xml", Pbzb(files: ""), "EcoMain.xml", "<XiangMuInfo/>")));
            Assert.StartsWith("招标文件解开成功!", Export(Path.Combine(dir, "out3")).Single());
        }

        [Fact]
        public void ExportLeavesOutTheBillForListedTemplates_AndRefusesNamesOutsideTheFolder()
        {
            Open(Tender(dir, "a.ABZF", Pbzb(code: "GCLZB")));
            string outDir = Path.Combine(dir, "out");
            Export(outDir);
            string target = Directory.GetDirectories(Directory.GetDirectories(outDir).Single()).Single();
            Assert.False(File.Exists(Path.Combine(target, "工程量清单.xml")));
            Assert.True(File.Exists(Path.Combine(target, "招标文件正文.pdf")));
            form.Close();

            Open(Tender(dir, "b.ABZF", Pbzb(files: "<ZBFile FileName=\"../../x.txt\" FileType=\"1\" SignatureType=\"0\"/>")));
            var ex = Assert.Throws<TargetInvocationException>(() => Export(Path.Combine(dir, "out2")));
            Assert.IsType<IOException>(ex.InnerException);
            // The export stops before it deletes its unpacked copy.
            Directory.Delete(Path.Combine(Application.StartupPath, "FileTemp"), true);
        }

        [Fact]
        public void QualificationTemplateWithLots_AndBillOnlyFile()
        {
            Open(Tender(dir, "资审.ABZS", Pbzb(template: "资格预审文件", files: ""), "PBZB_1.xml", Pbzb(), "PBZB_2.xml", Pbzb()));
            Assert.Equal("资格审查文件(项目基本信息,资格审查办法(1,2),设计图纸(总平面图(总图1.dwg,在线图纸)))", Tree(TreeView.Nodes));
            Assert.Contains("综合评估法", ViewerFiles.All(Select("2")).OfType<TreeView>().Single().Nodes[0].Text);
            form.Close();

            // A bill-only file (*QF) has no evaluation-method node.
            Open(Tender(dir, "清单.ABQF", Pbzb(files: "")));
            Assert.Equal("招标文件(招标基本信息,设计图纸(总平面图(总图1.dwg,在线图纸)))", Tree(TreeView.Nodes));
        }

        [Fact]
        public void DamagedUnknownOrNoFile()
        {
            string bad = Path.Combine(dir, "坏.ABZF");
            File.WriteAllText(bad, "<File><ZBFileContent>bm90IGEgemlw</ZBFileContent></File>");
            var tips = AnswerDialogs(() => Open(bad));
            Assert.Contains("文件无法解析", tips.Single());
            Assert.Equal("", Tree(TreeView.Nodes));
            form.Close();

            // A file of a kind the viewer does not know opens nothing, and export does nothing.
            string other = Path.Combine(dir, "说明.doc");
            File.WriteAllText(other, "x");
            Open(other);
            Assert.Equal("", Tree(TreeView.Nodes));
            Assert.Empty(Export(dir));
            form.Close();

            Open();
            Assert.Equal(new[] { "请先打开需要导出的文件！" }, Export(dir));
        }

        [Fact]
        public void ControlPriceDocumentNamedOutsideTheTempFolderIsNotWritten()
        {
            Open(ControlPrice(dir, "控制价.ABBF", false, "../../逃逸.txt"));

            Assert.Equal("控制价文件(控制价基本信息,已标价的工程量清单(已标价清单.pdf),其他(../../逃逸.txt))", Tree(TreeView.Nodes));
            string viewTemp = Path.Combine(Application.StartupPath, "FileViewTemp");
            Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(viewTemp), "逃逸.txt.zip")));
            Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(viewTemp), "逃逸.txt")));
        }
    }
}
