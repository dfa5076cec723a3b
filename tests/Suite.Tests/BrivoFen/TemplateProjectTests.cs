using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Alvorio.CtlSkin;
using BrivoFen;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.UI;
using static Suite.Tests.BrivoFen.BrivoFenFixture;

namespace Suite.Tests.BrivoFen
{
    /// <summary>
    /// A project made from the shipped template through the main window as it opens (the template
    /// server on a free loopback port, the form list, the files the navigation reads beside the
    /// running program), closed and cleaned up afterwards: the ground of the chapter-page tests.
    /// </summary>
    public abstract class TemplateProjectTests : IDisposable
    {
        protected readonly string dir;
        readonly TemplateServer.Server server;
        readonly List<string> madeBesideRunner = new List<string>();
        protected readonly frmFrame frame;
        readonly string project;

        /// <param name="values">The project name and number, the section name and number, the owner and the agent.</param>
        protected TemplateProjectTests(string dirPrefix, params string[] values)
        {
            dir = Path.Combine(Path.GetTempPath(), dirPrefix + Guid.NewGuid().ToString("N"));
            project = values[0] + values[2];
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
            // The stamped copies the closings left beside the running program (named after the new project or the file).
            foreach (string copy in Directory.GetFiles(SaveThread.GetBackUpDir()).Where(f => new[] { project + "_", "城南小学_" }.Any(Path.GetFileName(f).StartsWith)))
                File.Delete(copy);
            // The pages GetFormFromHash keeps are let go, so the next test (or form list) gets new ones.
            ((Dictionary<string, BaseForm>)typeof(ControlMethod).GetField("forms", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            frame.Hide();
            frame.Dispose();
            server.Stop();
            madeBesideRunner.ForEach(File.Delete);
            GlobalCache.Instance.Params = Frame_Config.InitParam();
            Directory.Delete(dir, true);
        }

        /// <summary>Clicks the chapter in the navigation (a new clarification round's: round) and returns the page shown.</summary>
        protected Form OpenChapter(string name, bool round = false)
        {
            if (round)
            {
                Drive(() => frame.OpenFormByModuleCode("xjdy", null), f => { }, DialogResult.Yes);
            }
            EpNavListBox list = round ? Descendants(frame).OfType<EpNavListBox>().Last(l => l.Visible && l.Items.Cast<EpListBoxItem>().Any(i => i.Text == name))
                : (EpNavListBox)Field(frame, "listViewZb");
            list.SelectedItem = list.Items.Cast<EpListBoxItem>().First(i => i.Text == name);
            typeof(frmFrame).GetMethod("lv_SelectedIndexChanged", Any).Invoke(frame, new object[] { list, null });
            return (Form)((Control)Field(frame, "panelMain")).Controls[0].Tag;
        }

        /// <summary>
        /// Runs action while acting on its modal windows: questions get answer, other message boxes
        /// OK, other windows go to act (a failure there closes the window and is thrown). Returns
        /// "text" / "[Type]" of each.
        /// </summary>
        protected static List<string> Drive(Action action, Action<Form> act, DialogResult answer = DialogResult.OK)
        {
            var seen = new List<string>();
            var handled = new HashSet<Form>();
            Exception failure = null;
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
                        f.BeginInvoke(new Action(() => { try { act(f); } catch (Exception ex) { failure = failure ?? new Exception(f.GetType().Name + ": " + ex.Message, ex); f.Close(); } }));
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            if (failure != null)
                throw failure;
            return seen;
        }

        /// <summary>The project's bill (imported on its chapter, with its PDF) and the body's PDF.</summary>
        protected void ImportBillAndBody()
        {
            Form bill = OpenChapter("工程量清单");
            string xml = Write("教学楼清单.xml", string.Format(BillAndDocumentTests.Bill, "1200", "010101003001"));
            Drive(() => Call(bill, "ImportQingDan"), f => Answer(f, xml));
            Drive(() => Call(bill, "GenFinalQingDan"), f => { });
            new BSTool().FileToDB(Pdf("正文.pdf", "第一章 招标公告"), GlobalParams.SF_招标正文, GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid, ".pdf", Guid.NewGuid().ToString(), "招标正文.pdf", false);
        }

        /// <summary>Clicks the page's step button and returns the step it shows.</summary>
        protected static Control Step(Form page, string button)
        {
            Call(page, button + "_Click", Field(page, button), EventArgs.Empty);
            return ((Control)Field(page, "panelInfo")).Controls[0];
        }

        /// <summary>Seals the PDF of the convert step's row in frmSignature; returns what was shown.</summary>
        protected static List<string> Seal(Control step, int row)
        {
            var grid = (DataGridView)Field(step, "dgvConvert");
            return Drive(() => Call(step, "dgvConvert_CellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns["QianZhang"].Index, row)), f =>
            {
                ((ToolStrip)((FileShowCtl)Field(f, "pdfMain")).Controls["sealBar"]).Items["btnSign"].PerformClick();
                f.Close();
            });
        }

        /// <summary>A text file of the test's folder.</summary>
        protected string Write(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>A one-paragraph PDF of the test's folder.</summary>
        protected string Pdf(string name, string text)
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
    }
}
