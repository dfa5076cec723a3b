using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Alvorio.CtlSkin;
using BrivoFen;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.UI;
using NPOI.XSSF.UserModel;
using Xunit;
using static Suite.Tests.BrivoFen.BrivoFenFixture;

namespace Suite.Tests.BrivoFen
{
    // The bill of quantities, the documents and a clarification round's papers (jobs 9, 10, 5) as
    // chapter pages of a project made from the shipped template through the main window.
    public class BillAndDocumentTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        const string Bill = "<unitproject xmmc=\"城南小学教学楼\"><dwgc dwgcbh=\"01\" dwgcmc=\"教学楼土建\">"
            + "<qd xmbm=\"010101001001\" xmmc=\"平整场地\" jldw=\"m2\" gcl=\"{0}\" /><qd xmbm=\"{1}\" xmmc=\"挖基础土方\" jldw=\"m3\" gcl=\"320\" /></dwgc></unitproject>";
        readonly string dir = Path.Combine(Path.GetTempPath(), "bill-" + Guid.NewGuid().ToString("N"));
        readonly TemplateServer.Server server;
        readonly List<string> madeBesideRunner = new List<string>();
        readonly frmFrame frame;

        public BillAndDocumentTests()
        {
            Directory.CreateDirectory(dir);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new TemplateServer.Server(port, Path.Combine(FileOpi.GetCurrentDir(), "TemplateServer", "Temp"));
            server.Start();
            GlobalCache.Instance.Params = Frame_Config.InitParam();
            GlobalCache.Instance.Params["UpdateTempUrl"] = "http://127.0.0.1:" + port + "/service/updatezbtemplate.asmx";
            GlobalCache.Instance.UIList = InitFormList();
            FileOpi.DeleteDir(Path.Combine(FileOpi.GetTemplateDir(), "GCZB"));
            foreach (string file in new[] { "0", "1", "2", "3", "4" }.Select(n => "images/MenuZT/" + n + ".png").Concat(new[] { "操作指南.html" }))
            {
                string target = Path.Combine(Application.StartupPath, file);
                if (File.Exists(target)) continue;
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(Path.Combine(FileOpi.GetCurrentDir(), file), target);
                madeBesideRunner.Add(target);
            }
            // A new project from the template, as the main window makes one when it opens.
            frame = new frmFrame("");
            GlobalCache.Instance.MainFrom = frame;
            Drive(() => { frame.Show(); Application.DoEvents(); }, f =>
            {
                if (f is frmNewZB)
                {
                    string[] values = { "城南小学教学楼", "CN-2026-01", "一标段", "CN-2026-01-1", "城南区教育局", "示范招标代理" };
                    string[] boxes = { "txtProjectName", "txtProjectNo", "txtBiaoDuanName", "txtBiaoDuanNo", "txtJianSheDanWei", "txtDaiLiName" };
                    for (int i = 0; i < boxes.Length; i++)
                        ((EpTextBox)Field(f, boxes[i])).Text = values[i];
                    ((Button)Field(f, "btnOK")).PerformClick();
                }
                else if (f.GetType().Name != "frmGetTempBeforeCreate")
                    Answer(f, Path.Combine(dir, "城南小学.zbp"));
            });
        }

        public void Dispose()
        {
            Drive(() => frame.OpenFormByModuleCode("closedy", null), f => { });
            frame.Hide();
            frame.Dispose();
            server.Stop();
            madeBesideRunner.ForEach(File.Delete);
            GlobalCache.Instance.Params = Frame_Config.InitParam();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void BillPageImportsABillAndMakesItsPdf()
        {
            var page = (frmUploadQingDan)OpenChapter("工程量清单");
            string bill = Write("教学楼清单.xml", string.Format(Bill, "1200", "010101003001"));
            Assert.Equal(new[] { "[DialogForm]" }, Drive(() => Call(page, "ImportQingDan"), f => Answer(f, bill)));
            var grid = (DataGridView)Field(page, "dgvList");
            Assert.Equal("教学楼土建", grid.Rows[0].Cells["单位工程名称"].Value);

            Drive(() => Call(page, "GenFinalQingDan"), f => { });
            string pdf = PDFOper.OpenPDFOnBasePDF(page.ClientGuid, GlobalParams.SF_清单文件PDF, new FileShowCtl(), false);
            using (var doc = UglyToad.PdfPig.PdfDocument.Open(pdf))
                Assert.Contains("挖基础土方", string.Concat(doc.GetPages().Select(p => p.Text)));
        }

        [Fact]
        public void BillFailingTheSchemaIsRefused()
        {
            var page = (frmUploadQingDan)OpenChapter("工程量清单");
            string bill = Write("错误清单.xml", string.Format(Bill, "很多", "0101010030"));
            Drive(() => Call(page, "ImportQingDan"), f => Answer(f, bill));
            var ex = Assert.Throws<EpToolException>(() => Call(page, "GenFinalQingDan"));
            Assert.StartsWith("标准青岛版工程量清单XSD检查共有2条错误，未通过清单文件格式校验。", ex.Message);
            Assert.Equal("", new DB_ZHGL_AttachInfo_YeWu().GetRowGuid(page.ClientGuid, GlobalParams.SF_清单文件PDF));
        }

        [Fact]
        public void ExcelBillRowIsReadIntoTheProject()
        {
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("单位工程信息表");
            string[][] rows = { new[] { "ID", "F_Text" }, new[] { "1", "02" }, new[] { "2", "综合楼安装" }, new[] { "3", "城南小学" } };
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < 2; c++)
                    (sheet.GetRow(r) ?? sheet.CreateRow(r)).CreateCell(c).SetCellValue(rows[r][c]);
            string file = Path.Combine(dir, "综合楼.xlsx");
            using (var fs = File.Create(file))
                book.Write(fs);
            var page = (BaseForm)ControlMethod.GetFormFromHash("frmUploadMutliFileQD");
            page.ClientGuid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid;
            page.Show();
            Call(page, "InsertQDFile", (object)new[] { file });
            Call(page, "InitQDDataGrid");
            var grid = (DataGridView)Field(page, "dgvList");
            Assert.Equal(new object[] { "02", "综合楼安装", "城南小学" }, new[] { "单位工程编号", "单位工程名称", "工程名称" }.Select(c => grid.Rows[0].Cells[c].Value));
            page.Close();
        }

        [Fact]
        public void ReplyDocumentIsStoredAndShown()
        {
            var page = (BaseForm)OpenChapter("答疑回复文件", round: true);
            string reply = Pdf("答疑回复.pdf", "关于工期的答复");
            Assert.Equal(new[] { "[DialogForm]" }, Drive(() => Call(page, "toolBtnExport_Click", Field(page, "toolBtnExport"), EventArgs.Empty), f => Answer(f, reply)));
            Assert.Equal(File.ReadAllBytes(reply), new DB_ZHGL_AttachInfo_YeWu().GetContentByClientGuidClientType(page.ClientGuid, GlobalParams.SF_答疑说明文件));
            Assert.Contains("关于工期的答复", ((FileShowCtl)Field(page, "basePdf1")).Controls[0].Text);
        }

        [Fact]
        public void OnlyTheLastRoundCanBeDeleted()
        {
            new Dyinfo().NewDy();
            new Dyinfo().NewDy();
            var rounds = new List<string>();
            var messages = Drive(() => frame.OpenFormByModuleCode("dyxxgl", null), f =>
            {
                var grid = (DataGridView)Field(f, "dgvDyFile");
                var click = f.GetType().GetMethod("dgvDyFile_CellClick", Any);
                int del = grid.Columns["删除文件"].Index;
                click.Invoke(f, new object[] { grid, new DataGridViewCellEventArgs(del, 0) });
                click.Invoke(f, new object[] { grid, new DataGridViewCellEventArgs(del, 1) });
                rounds.AddRange(grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["DyName"].Value));
                f.DialogResult = DialogResult.Cancel;
            }, DialogResult.Yes);
            Assert.Equal(new[] { "[frmManaDyFile]", "此文件是必需文件，不能刪除該動態文件", "是否刪除選中的動態文件及該文件下相應的工程？" }, messages);
            Assert.Equal(new[] { "（一）文件" }, rounds);
        }

        /// <summary>Clicks the chapter in the navigation (a clarification round's: round) and returns the page shown.</summary>
        Form OpenChapter(string name, bool round = false)
        {
            if (round)
            {
                Drive(() => frame.OpenFormByModuleCode("xjdy", null), f => { }, DialogResult.Yes);
            }
            EpNavListBox list = round ? Descendants(frame).OfType<EpNavListBox>().Last(l => l.Items.Cast<EpListBoxItem>().Any(i => i.Text == name))
                : (EpNavListBox)Field(frame, "listViewZb");
            list.SelectedItem = list.Items.Cast<EpListBoxItem>().First(i => i.Text == name);
            typeof(frmFrame).GetMethod("lv_SelectedIndexChanged", Any).Invoke(frame, new object[] { list, null });
            return (Form)((Control)Field(frame, "panelMain")).Controls[0].Tag;
        }

        string Write(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        string Pdf(string name, string text)
        {
            string path = Path.Combine(dir, name);
            var pdf = new PDFGenerate();
            pdf.NewDocumentFor416(path, out FileStream fs);
            pdf.OpenPdf();
            pdf.Document.Add(new iTextSharp.text.Paragraph(text, new iTextSharp.text.Font(PDFGenerate.ChineseFont(), 12)));
            pdf.ClosePdf();
            fs.Close();
            return path;
        }

        static object Call(object obj, string method, params object[] args)
        {
            try { return obj.GetType().GetMethod(method, Any).Invoke(obj, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        static object Field(object obj, string name)
        {
            return obj.GetType().GetField(name, Any).GetValue(obj);
        }

        /// <summary>Answers Mono's file dialog with the path (typed into its name box, then its OK button).</summary>
        static void Answer(Form dialog, string path)
        {
            List<Control> all = Descendants(dialog).ToList();
            all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            all.OfType<Button>().First(b => new[] { "Open", "Save", "打开", "保存" }.Contains(b.Text)).PerformClick();
        }

        static IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in Descendants(c))
                    yield return d;
            }
        }

        /// <summary>Runs action while acting on its modal windows: questions get answer, other message boxes OK, other windows go to act. Returns "text" / "[Type]" of each.</summary>
        static List<string> Drive(Action action, Action<Form> act, DialogResult answer = DialogResult.OK)
        {
            var seen = new List<string>();
            var handled = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is frmScreen) && handled.Add(f)).ToList())
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", Any);
                    seen.Add(text != null ? (string)text.GetValue(f) : "[" + f.GetType().Name + "]");
                    if (text != null)
                        f.DialogResult = ((string)text.GetValue(f)).TrimEnd().EndsWith("？") || ((string)text.GetValue(f)).TrimEnd().EndsWith("?") ? answer : DialogResult.OK;
                    else
                        f.BeginInvoke((Action)(() => { try { act(f); } catch (Exception ex) { Console.WriteLine("ACT " + ex); f.DialogResult = DialogResult.Cancel; } }));
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return seen;
        }
    }
}
