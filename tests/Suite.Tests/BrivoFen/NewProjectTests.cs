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
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.UI;
using Xunit;
using static Suite.Tests.BrivoFen.BrivoFenFixture;

namespace Suite.Tests.BrivoFen
{
    // A new tender project from the shipped template (job 3): the new-project form that the main
    // window's mkbgwj opens, the template download from the template server, the form's checks.
    public class NewProjectTests : IDisposable
    {
        const string Guid = "3f6c2a10-7b4e-4d9a-a1c5-2e8b9d0f4c61";
        static readonly string[] Chapters = { "操作指南", "评标办法", "工程量清单", "招标文件正文", "投标文件格式", "生成招标文件", "最高限价备案" };
        readonly TemplateServer.Server server;
        readonly string url;
        readonly string dir = Path.Combine(Path.GetTempPath(), "newproject-" + System.Guid.NewGuid().ToString("N"));

        public NewProjectTests()
        {
            // The template server on a free port; the program fetches the template from it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new TemplateServer.Server(port, Path.Combine(FileOpi.GetCurrentDir(), "TemplateServer", "Temp"));
            server.Start();
            url = "http://127.0.0.1:" + port + "/";
            GlobalCache.Instance.Params = Frame_Config.InitParam();
            GlobalCache.Instance.Params["UpdateTempUrl"] = url + "service/updatezbtemplate.asmx";
            GlobalCache.Instance.Params["ServiceUrl"] = url + "UpdateZBTemplate.asmx";
            Directory.CreateDirectory(FileOpi.GetUiDir());
            GlobalCache.Instance.UIList = InitFormList();
            FileOpi.DeleteDir(Path.Combine(FileOpi.GetTemplateDir(), "GCZB"));
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            server.Stop();
            GlobalCache.Instance.Params = Frame_Config.InitParam();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void MainWindowCreatesAProjectFromTheTemplateAndReopensIt()
        {
            // frmFrame reads the navigation icons and the guide beside the program it runs in.
            Action removeStartupFiles = CopyBesideStartup("images/MenuZT/0.png", "images/MenuZT/1.png", "images/MenuZT/2.png", "images/MenuZT/3.png", "images/MenuZT/4.png", "操作指南.html");
            string file = Path.Combine(dir, "城南小学.zbp");
            frmFrame frame = null;
            List<string> dialogs;
            try
            {
                frame = new frmFrame("");
                GlobalCache.Instance.MainFrom = frame;
                dialogs = Drive(() => { frame.Show(); Application.DoEvents(); }, f =>
                {
                    if (f is frmNewZB)
                    {
                        Fill(f, "城南小学教学楼", "CN-2026-01", "一标段", "CN-2026-01-1", "城南区教育局", "示范招标代理");
                        ((Button)Field(f, "btnOK")).PerformClick();
                    }
                    else if (f.GetType().Name != "frmGetTempBeforeCreate")
                        SaveAs(f, file);
                });
                Assert.Equal("[frmNewZB]", dialogs[0]);
                Assert.StartsWith("【城南小学教学楼】【CN-2026-01】标段名称【一标段】", dialogs[1]);
                // The template came from the template server (frmGetTempBeforeCreate, which closes by itself).
                Assert.True(File.Exists(Path.Combine(FileOpi.GetTemplateDir(), "GCZB", Guid + ".jzb")));
                Assert.True(File.Exists(file));
                Assert.Equal(Chapters, NavigationItems(frame));
                // The first chapter is the guide page (frmHelp).
                Assert.StartsWith("招标文件编制工具 操作指南", frame.Controls.Find("view", true).Single().Text);
                Assert.Equal("当前操作模板【房屋建筑和市政工程施工招标文件】", frame.Controls.Find("ucStatus", false).Cast<StatusStrip>().Single().Items[1].Text);

                // Closed and opened again, the project file shows the template's chapters.
                Drive(() => typeof(frmFrame).GetMethod("CloseCurProject", Any).Invoke(frame, null), f => { });
                Assert.Equal("", GlobalCache.Instance.CurBiaoDuan.WorkDir);
                Drive(() => typeof(frmFrame).GetMethod("OpenFileByFileName", Any).Invoke(frame, new object[] { file }), f => { });
                Assert.Equal(Chapters, NavigationItems(frame));
                Assert.Equal("一标段", new global::BrivoFen.Bizlogic.AccessDAL.DB_BiaoDuanInfo().GetSingleModel().BiaoDuanName);
                // Reopened, the project has the template version's other tables too (the pages read them).
                Assert.True(GlobalCache.Instance.CurTemplate.dsTemplate.Tables.Contains("template"));
                Drive(() => typeof(frmFrame).GetMethod("CloseCurProject", Any).Invoke(frame, null), f => { });
            }
            finally
            {
                removeStartupFiles();
                if (frame != null)
                {
                    frame.Hide();
                    frame.Dispose();
                }
            }
        }

        [Fact]
        public void TemplateServerAnswersTheListAndTheDownload()
        {
            // frmScreen's template check asks the server (its proxy and a proxy made from the WSDL)
            // for the templates of the kinds in use and stores them.
            new DBHelper(0).ExecuteSql("delete from ZTBBiaoDuanJian where ID='" + Guid + "'");
            using (var screen = new frmScreen(""))
                typeof(frmScreen).GetMethod("CheckTemplate", Any).Invoke(screen, null);
            DataTable stored = new DBHelper(0).Query_Table("select ITitle, IType, szOrder1 from ZTBBiaoDuanJian where ID='" + Guid + "'");
            Assert.Equal(new object[] { "房屋建筑和市政工程施工招标文件", "GC", "1,0,0,0," }, stored.Rows[0].ItemArray);

            // frmGetTempBeforeCreate fetches the version's package and description.
            var get = (BaseForm)ControlMethod.GetFormFromHash("frmGetTempBeforeCreate");
            get.param["TemplateName"] = "房屋建筑和市政工程施工招标文件";
            get.param["TempCode"] = "GCZB";
            get.param["VersionGuid"] = Guid;
            DialogResult result = DialogResult.None;
            Assert.Empty(Drive(() => result = get.ShowDialog(), f => { }));
            get.Close();
            Assert.Equal(DialogResult.OK, result);
            foreach (string ext in new[] { ".jzb", ".xml" })
                Assert.Equal(File.ReadAllBytes(Path.Combine(FileOpi.GetCurrentDir(), "TemplateServer", "Temp", Guid + ext)),
                    File.ReadAllBytes(Path.Combine(FileOpi.GetTemplateDir(), "GCZB", Guid + ext)));
        }

        [Fact]
        public void FormChecksTheTemplateAndTheNames()
        {
            // No template chosen.
            Assert.Equal(new[] { "轮播校验文件不存在." }, Check(f =>
            {
                Fill(f, null);
                ((DataGridView)Field(f, "dgTemplates")).ClearSelection();
            }));
            // An empty project name: its label is a hidden string, so the message names no field.
            Assert.Equal(new[] { "错误,请输入正确信息。" }, Check(f => Fill(f, "", "P1", "B", "P1-1", "Owner", "")));
            Assert.False(Directory.Exists(Path.Combine(FileOpi.GetWorkSpaceDir(), "P1-1")));
            // A template that needs a newer program than this one.
            GlobalCache.Instance.Params["CurToolVersion"] = "0.9";
            var ex = Assert.Throws<EpToolException>(() => Check(f => Fill(f, "P", "P2", "B", "P2-1", "Owner", "")));
            Assert.Equal("该模板需要1.0及以上版本的软件，当前软件版本为0.9，请升级软件后再使用。", ex.Message);
            Assert.False(Directory.Exists(Path.Combine(FileOpi.GetWorkSpaceDir(), "P2-1")));
        }

        [Fact]
        public void UpdateDBBringsAnOlderProjectUpToTheReferenceStructure()
        {
            // An older project file: its database lacks a table and some columns of the reference.
            string work = Path.Combine(dir, "old");
            Directory.CreateDirectory(work);
            GlobalCache.Instance.MDBName = "data.db";
            using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + Path.Combine(work, "data.db")))
            {
                conn.Open();
                new System.Data.SQLite.SQLiteCommand("create table Vm_P_Project (Pro_FileVersion TEXT); create table ZBGL_BiaoDuanInfo (RowGuid TEXT, ProjectName TEXT)", conn).ExecuteNonQuery();
            }
            string old = Path.Combine(dir, "old.zbp");
            new ICSharpCode.SharpZipLib.Zip.FastZip().CreateZip(old, work, false, null);

            var form = new frmUpdateDB();
            List<string> dialogs = Drive(() => typeof(frmUpdateDB).GetMethod("DoCompare", Any).Invoke(form, new object[] { old }), f => { });

            string updated = Path.Combine(dir, "old-已更新.zbp");
            Assert.Equal(new[] { "更新成功，更新后的文件保存在：" + updated }, dialogs);
            string check = Path.Combine(dir, "check");
            new ZipFile().UnZipFile(updated, check, "");
            var db = new DBHelper(Path.Combine(check, "data.db"));
            Assert.Equal(new DBHelper(1).GetColumns("ZBGL_BiaoDuanInfo").Rows.Count, db.GetColumns("ZBGL_BiaoDuanInfo").Rows.Count);
            Assert.Equal(new DBHelper(1).GetTables().Rows.Count, db.GetTables().Rows.Count);
        }

        /// <summary>Shows the new-project form, lets fill set it up, presses OK; the messages shown.</summary>
        static List<string> Check(Action<Form> fill)
        {
            Exception error = null;
            var form = (frmNewZB)ControlMethod.GetFormFromHash("frmNewZB");
            List<string> dialogs = Drive(() => form.ShowDialog(), f =>
            {
                if (!(f is frmNewZB))
                    return;
                fill(f);
                try { ((Button)Field(f, "btnOK")).PerformClick(); }
                catch (Exception ex) { error = ex; }
                f.DialogResult = DialogResult.Cancel;
            });
            form.Close();
            if (error != null)
                throw error;
            return dialogs.Skip(1).ToList();
        }

        /// <summary>
        /// Runs action while acting on the modal windows it opens: message boxes get OK, other
        /// windows are handed to act once. Returns "text" of each message box and "[Type]" of each
        /// other window.
        /// </summary>
        static List<string> Drive(Action action, Action<Form> act)
        {
            var seen = new List<string>();
            var handled = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Visible || !f.Modal || f is frmScreen || !handled.Add(f)) continue;
                    FieldInfo text = f.GetType().GetField("msgbox_text", Any);
                    seen.Add(text != null ? (string)text.GetValue(f) : "[" + f.GetType().Name + "]");
                    if (text != null)
                        f.DialogResult = DialogResult.OK;
                    else
                        f.BeginInvoke(act, f); // outside the Tick: a busy timer does not tick in the dialogs act opens
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return seen;
        }

        /// <summary>Types the project name, project number, section name and number, owner and agent (null: none).</summary>
        internal static void Fill(Form form, params string[] values)
        {
            string[] boxes = { "txtProjectName", "txtProjectNo", "txtBiaoDuanName", "txtBiaoDuanNo", "txtJianSheDanWei", "txtDaiLiName" };
            for (int i = 0; values != null && i < boxes.Length; i++)
                ((EpTextBox)Field(form, boxes[i])).Text = values[i];
        }

        /// <summary>Answers the save dialog (Mono's file dialog window) with the path.</summary>
        static void SaveAs(Form dialog, string path)
        {
            List<Control> all = Descendants(dialog).ToList();
            all.OfType<ComboBox>().First(c => c.Text.EndsWith(".zbp")).Text = path;
            all.OfType<Button>().First(b => b.Text == "Save" || b.Text == "保存").PerformClick();
        }

        static string[] NavigationItems(frmFrame frame)
        {
            var list = (EpNavListBox)typeof(frmFrame).GetField("listViewZb", Any).GetValue(frame);
            return list.Items.Cast<EpListBoxItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>Copies the files from the program's folder beside the running program (the test runner); the action removes them.</summary>
        static Action CopyBesideStartup(params string[] files)
        {
            var made = new List<string>();
            foreach (string file in files)
            {
                string target = Path.Combine(Application.StartupPath, file);
                if (File.Exists(target))
                    continue;
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(Path.Combine(FileOpi.GetCurrentDir(), file), target);
                made.Add(target);
            }
            return () => made.ForEach(File.Delete);
        }
    }
}
