using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alvorio.CtlSkin;
using BrivoFen;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Utils.File;
using BrivoFen.Bizlogic.Logic;
using FastZip = ICSharpCode.SharpZipLib.Zip.FastZip;
using Xunit;
using static Suite.Tests.BrivoFen.BrivoFenFixture;

namespace Suite.Tests.BrivoFen
{
    // The main window's commands (jobs 2, 4, 6 and 14), behind the licence check, on a project
    // file the test makes: open, save, back up, compress, close, history; the bid section and its
    // suppliers; help, about, error report, checks, settings (rounds and the addendum:
    // MainWindowTemplateTests).
    public class MainWindowCommandTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "mainwindow-" + Guid.NewGuid().ToString("N"));
        readonly List<string> madeBesideRunner = new List<string>();
        readonly List<string> projects = new List<string>();
        readonly Action removePages;
        frmFrame frame;

        public MainWindowCommandTests()
        {
            Directory.CreateDirectory(dir);
            // The chapter pages the test template names, as a UI plug-in.
            removePages = WriteUiDll(("Pages", "frmZB1", typeof(BaseForm), null));
            GlobalCache.Instance.Params = Frame_Config.InitParam();
            // frmFrame reads the navigation icons and the help beside the program it runs in (the runner).
            foreach (string file in new[] { "0", "1", "2", "3", "4" }.Select(n => "images/MenuZT/" + n + ".png").Concat(new[] { "help/help.pdf" }))
            {
                string target = Path.Combine(Application.StartupPath, file);
                if (File.Exists(target)) continue;
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(Path.Combine(FileOpi.GetCurrentDir(), file), target);
                madeBesideRunner.Add(target);
            }
        }

        public void Dispose()
        {
            if (frame != null)
            {
                Run("closedy");
                frame.Hide();
                frame.Dispose();
            }
            removePages();
            // The pages the main window showed stay open.
            Application.OpenForms.OfType<BaseForm>().ToList().ForEach(f => f.Dispose());
            madeBesideRunner.ForEach(File.Delete);
            // The backups the commands made beside the program.
            foreach (string backups in new[] { Path.Combine(FileOpi.GetCurrentDir(), "备份文件"), SaveThread.GetBackUpDir() }.Where(Directory.Exists))
                foreach (string name in projects)
                    Directory.GetFiles(backups, name + "_*").ToList().ForEach(File.Delete);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ProjectFileRoundTrip()
        {
            string file = MakeProject("道路工程", "data.db");
            Open(file);
            Assert.Equal(new[] { "招标公告" }, Items("listViewZb"));
            Assert.Equal("frmZB1", ((Control)Field(frame, "panelMain")).Controls[0].Tag.GetType().Name);
            Assert.Equal(file, new SaveThread().GetOpenHistory().Last());

            // The bid section edited, then everything saved: the file as it was is backed up first.
            Assert.Equal(new[] { "[frmChooseBD]" }, Run("bjbg", f => { ((Control)Field(f, "pnlMain")).Controls["txtBiaoDuanName"].Text = "二标段"; ((Button)Field(f, "btnOk")).PerformClick(); }));
            Assert.EndsWith("*", frame.Text);
            Run("saveall");
            Assert.DoesNotMatch(@"\*$", frame.Text);
            Assert.True(File.Exists(Path.Combine(FileOpi.GetCurrentDir(), "备份文件", "道路工程_1.zbp")));
            Assert.StartsWith("压缩处理完成。压缩效率：", Run("menu_zipzipfile").Single());
            Run("closedy");
            Assert.False(GlobalCache.Instance.CurBiaoDuan.IsOpenFile());
            Assert.NotEmpty(Directory.GetFiles(SaveThread.GetBackUpDir(), "道路工程_*.zbp"));

            // Opened again from the history: the change is in the file.
            Assert.Equal(new[] { "[frmZBHistory]" }, Run("Open_History", f =>
            {
                var grid = (DataGridView)Field(f, "dgvList");
                grid.Rows[0].Selected = true;
                ((Button)Field(f, "btnOk")).PerformClick();
            }));
            Assert.Equal(file, GlobalCache.Instance.CurBiaoDuan.SaveProFilePath);
            Assert.Equal("二标段", new DB_BiaoDuanInfo().GetSingleModel().BiaoDuanName);
        }

        [Fact]
        public void BackupsKeepTenCopiesAndTheLatest()
        {
            Open(MakeProject("备份工程", "data.db"));
            // The auto-save's first copy: its save and backup run on threads of their own and reach the window through it.
            Control.CheckForIllegalCrossThreadCalls = true;
            try { Assert.Empty(Run(() => Call(frame, "timer_Save_Tick", null, EventArgs.Empty), null, DialogResult.OK)); }
            finally { Control.CheckForIllegalCrossThreadCalls = false; }
            Assert.True(((Control)Field(frame, "ucMainMenu")).Enabled);
            // Ten numbered copies; past them the oldest goes, the others move down and the latest is _Backup.
            for (int i = 0; i < 12; i++)
                Assert.Empty(Run("saveall"));
            string backups = Path.Combine(FileOpi.GetCurrentDir(), "备份文件");
            Assert.Equal(11, Directory.GetFiles(backups, "备份工程_*.zbp").Length);
            Assert.True(File.Exists(Path.Combine(backups, "备份工程_Backup.zbp")));
        }

        [Fact]
        public void SupplierInformationComesFromThePlatform()
        {
            // The platform's service answers the notice of the project's bid section.
            File.WriteAllText(Path.Combine(dir, "notice-1.xml"), "<NewDataSet><Table><GYSName>示例供应商</GYSName><GYSCode>G001</GYSCode><FaRen>张三</FaRen>"
                + "<LianXiRen>李四</LianXiRen><DianHua>123</DianHua><DiZhi>示例路1号</DiZhi><YouBian>100000</YouBian><ChuanZhen>456</ChuanZhen><YouXiang>a@example.com</YouXiang></Table></NewDataSet>");
            var service = new SupplierService.Service("http://127.0.0.1:8091/", dir);
            try
            {
                Open(MakeProject("供应商工程", "data.db"));
                Assert.Equal(new[] { "更新完毕" }, Run("hyxx"));

            }
            finally { service.Stop(); }
            Assert.Equal("示例供应商", new BiaoDuanInfoEx().GetExValue("GYSName"));
        }

        [Fact]
        public void HelpAboutErrorReportChecksAndSettings()
        {
            NewFrame("");
            string about = null, help = null, report = null, check = null;
            var shown = new List<Form>();
            Assert.Equal(new[] { "[frmAbout]", "[frmViewPDF]", "[ErrorSender]", "[checkSoft]", "[frmCaoZuo]" },
                new[] { "menu_about", "help", "submiterr", "menu_checksoft", "menu_zmtset" }.SelectMany(code => Run(code, f =>
                {
                    if (f is frmAbout) about = ((Control)Field(f, "lblSoftName")).Text;
                    if (f is frmViewPDF) help = ((Control)Field(f, "txtPages")).Text;
                    if (f is AlvorioWinLib.Common.ErrorSender) report = ((Control)Field(f, "txtReport")).Text;
                    if (f.Name == "checkSoft") check = string.Join(";", ((DataGridView)Field(f, "dgvCheck")).Rows.Cast<DataGridViewRow>().Take(2).Select(r => r.Cells[0].Value + " " + r.Cells[1].Value));
                    f.DialogResult = DialogResult.Cancel;
                    shown.Add(f);
                })));
            shown.ForEach(f => f.Dispose()); // the main window leaves them open
            Assert.Equal("BrivoFen招标文件编制工具V1.0", about);
            Assert.Contains("新建招标文件：按模板新建一个招标工程", help);
            Assert.Contains("日志文件：" + Application.StartupPath + "/log/log." + DateTime.Now.ToString("yyyyMMdd") + ".txt", report);
            Assert.Equal("系统数据库 正常;标准页面组件 正常", check);
        }

        [Fact]
        public void OldMdbProjectIsNotCompressed()
        {
            Open(MakeProject("旧工程", "data.mdb"));
            Assert.Equal(new[] { "当前项目文件为老版本，不支持压缩操作。可另存后进行压缩。" }, Run("menu_zipzipfile"));
        }

        [Fact]
        public void DamagedProjectFileIsRefused()
        {
            string notZip = Path.Combine(dir, "损坏.zbp");
            File.WriteAllText(notZip, "not a zip");
            string noDatabase = Path.Combine(dir, "无数据.zbp");
            using (var zip = ICSharpCode.SharpZipLib.Zip.ZipFile.Create(noDatabase)) { zip.BeginUpdate(); zip.AddDirectory("files"); zip.CommitUpdate(); }
            foreach (string file in new[] { notZip, noDatabase })
            {
                Assert.Equal(new[] { "打开标段文件出错，请确认文件是否正确。" }, Open(file));
                Assert.False(GlobalCache.Instance.CurBiaoDuan.IsOpenFile());
            }
        }

        [Fact]
        public void SaveAsCopiesToTheNewPath()
        {
            string file = MakeProject("另存工程", "data.db");
            string copy = Path.Combine(dir, "副本", "另存工程2.zbp");
            projects.Add("另存工程2");
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            Open(file);
            Run("sasa", f =>
            {
                List<Control> all = Descendants(f).ToList();
                all.OfType<ComboBox>().First(c => c.Text == "另存工程").Text = copy;
                all.OfType<Button>().First(b => b.Text == "Save" || b.Text == "保存").PerformClick();
            });
            Assert.Equal(file, GlobalCache.Instance.CurBiaoDuan.SaveProFilePath);
            Run("closedy");
            Open(copy);
            Assert.Equal("一标段", new DB_BiaoDuanInfo().GetSingleModel().BiaoDuanName);
        }

        /// <summary>
        /// A project file in the test's folder: its database (named dbName) from the shipped schema
        /// with a bid section and a template of one tender chapter, and one other file.
        /// </summary>
        string MakeProject(string name, string dbName)
        {
            projects.Add(name);
            string work = Path.Combine(dir, "make", name);
            Directory.CreateDirectory(work);
            string db = Path.Combine(work, dbName);
            SqlScript.CreateDatabase(Path.Combine(FileOpi.GetCurrentDir(), "Data", "Project.sql"), db);
            using (var conn = new SQLiteConnection("Data Source=" + db))
            {
                conn.Open();
                new SQLiteCommand(@"insert into Vm_P_Project values('ver-1','示例模板V1');
insert into ZBGL_BiaoDuanInfo(RowGuid,BdGuid,ProjectName,BiaoDuanName,UseZBTempCode,FileVersionGuid,FileVersionName,ZBNoticeGuid)
  values('bd-1','','示例工程','一标段','GC','ver-1','示例模板','notice-1');
insert into dg0_ZBGL_BiaoDuanInfoEx(ExName,ExValue) values('AreaName','cqggzy');
insert into dg0_ZBGL_TemplatePIndex values('ZB1','01','招标公告','ZB1|Menu=01-01ZB1','2','1');
insert into dg0_ZBGL_TemplateCIndex values('ZB1','ZB1','招标公告');", conn).ExecuteNonQuery();
            }
            SQLiteConnection.ClearAllPools();
            File.WriteAllText(Path.Combine(work, "附件.txt"), "附件");
            string file = Path.Combine(dir, name + ".zbp");
            new FastZip().CreateZip(file, work, true, null);
            return file;
        }

        /// <summary>The main window opened on the file, as the command line opens it; the messages it shows.</summary>
        List<string> Open(string file)
        {
            if (frame != null)
                return Run(() => frame.GetType().GetMethod("OpenFileByFileName", Any).Invoke(frame, new object[] { file }), null, DialogResult.OK);
            NewFrame(file);
            return Run(() => { frame.Show(); Application.DoEvents(); }, null, DialogResult.OK);
        }

        /// <summary>The main window, then the form list, as frmScreen_Shown makes them behind the check.</summary>
        void NewFrame(string file)
        {
            frame = new frmFrame(file);
            GlobalCache.Instance.MainFrom = frame;
            GlobalCache.Instance.UIList = InitFormList();
        }

        List<string> Run(string code, Action<Form> act = null, DialogResult answer = DialogResult.OK)
        {
            return Run(() => frame.OpenFormByModuleCode(code, null), act, answer);
        }

        /// <summary>
        /// Runs action while answering its modal windows: message boxes get answer, other windows
        /// go to act (or get Cancel). Returns "text" of each message box and "[Type]" of each other window.
        /// </summary>
        static List<string> Run(Action action, Action<Form> act, DialogResult answer)
        {
            var seen = new List<string>();
            var handled = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && handled.Add(f)).ToList())
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", Any);
                    seen.Add(text != null ? (string)text.GetValue(f) : "[" + f.GetType().Name + "]");
                    if (text != null || act == null)
                        f.DialogResult = text != null ? answer : DialogResult.Cancel;
                    else
                        f.BeginInvoke(act, f);
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return seen;
        }

        string[] Items(string list)
        {
            return ((EpNavListBox)Field(frame, list)).Items.Cast<EpListBoxItem>().Select(i => i.Text).ToArray();
        }
    }
}
