using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;

namespace TBPlugInExample
{
    /// <summary>
    /// The bid tool's shell, only as far as its plug-ins need it: a main window that creates a
    /// plug-in of TorveRex.UI.NewProject.dll by its [TBUIAttribute]/[TBUI] code, gives it the
    /// context, and runs it: a form with code "M_…" as a dialog, a module by RunModule, a page of
    /// an area ("23", "362") on the open project through ShowLoad. "M_CloseProj" (asked for by
    /// the new-project dialog) closes the open project.
    /// </summary>
    public class HostForm : frmHomeBase
    {
        public readonly TBContext Context = new TBContext();

        public HostForm()
        {
            Text = "投标工具插件示例";
            ClientSize = new Size(900, 600);
            StartPosition = FormStartPosition.CenterScreen;
            foreach (string[] b in new[] { new[] { "M_NewFile", "新建工程" }, new[] { "M_OpenFile", "打开工程" }, new[] { "M_ExpQD", "导出清单" }, new[] { "23", "自定义资料" }, new[] { "362", "附件清单" } })
            {
                string code = b[0];
                navToolLeft.Items.Add(b[1], null, (s, e) => OpenCustomForm(new EpModule { ModuleCode = code, ModuleName = b[1] }, null));
            }
        }

        /// <summary>The plug-in class with that code, from TorveRex.UI.NewProject.dll beside the program.</summary>
        public static Type FindPlugIn(string code)
        {
            Assembly plugIns = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TorveRex.UI.NewProject.dll"));
            return plugIns.GetTypes().FirstOrDefault(t => t.GetCustomAttributes(typeof(TBUIAttribute), false).Cast<TBUIAttribute>().Any(a => a.Code == code));
        }

        /// <summary>A plug-in of the code with the shell's context; null when none has that code.</summary>
        public object CreatePlugIn(string code)
        {
            Type type = FindPlugIn(code);
            if (type == null) return null;
            object plugIn = Activator.CreateInstance(type);
            if (plugIn is BaseForm form)
            {
                form.TBContext = Context;
                form.frmHomeBase = this;
            }
            else if (plugIn is TorveRex_PlugIn.ExpFile.ZBQDExp module)
                module.TBContext = Context;
            return plugIn;
        }

        public override void OpenCustomForm(EpModule moduleItem, object[] args)
        {
            string code = moduleItem.ModuleCode;
            if (code == "M_CloseProj")
            {
                foreach (Form f in OwnedForms.OfType<TorveRex_PlugIn.MainForm>().ToList())
                    f.Close();
                Context.ProjectFileInfo.CloseProject();
                Context.ProjectFilePathName = "";
                return;
            }
            if (code == "M_OpenFile")
            {
                OpenFileDialog dlg = new OpenFileDialog { Filter = "投标工程文件|*" + Context.BasicDB.ExtendFileName };
                if (dlg.ShowDialog() == DialogResult.OK)
                    OpenProject(dlg.FileName);
                return;
            }
            bool needsProject = !code.StartsWith("M_") || code == "M_ExpQD";
            if (needsProject && !Context.ProjectFileInfo.IsOpen)
            {
                MsgBoxA.ShowWarning("请先新建或打开投标工程！");
                return;
            }
            object plugIn = CreatePlugIn(code);
            if (plugIn is TorveRex_PlugIn.ExpFile.ZBQDExp module)
                module.RunModule(args ?? new object[0]);
            else if (plugIn is BaseForm form && code.StartsWith("M_"))
                form.ShowDialog(this);
            else if (plugIn is BaseForm page)
            {
                page.ShowLoad();
                page.Show(this);
            }
        }

        /// <summary>Opens a project file in its project window.</summary>
        public void OpenProject(string fileName)
        {
            OpenCustomForm(new EpModule { ModuleCode = "M_CloseProj" }, null);
            TorveRex_PlugIn.MainForm main = new TorveRex_PlugIn.MainForm(fileName) { TBContext = Context, frmHomeBase = this };
            if (main.OnPrepareOpen())
                main.Show(this);
        }
    }

    static class Program
    {
        /// <summary>Starts the host; an argument opens a project file (*.ABTP) or runs the plug-in of that code.</summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // As the shell does: an error of a plug-in is shown, and the program goes on.
            Application.ThreadException += (s, e) =>
            {
                Console.Error.WriteLine(e.Exception);
                MsgBoxA.ShowError(e.Exception.Message);
            };
            HostForm host = new HostForm();
            if (args.Length > 0)
                host.Shown += (s, e) =>
                {
                    if (File.Exists(args[0]))
                        host.OpenProject(Path.GetFullPath(args[0]));
                    for (int i = File.Exists(args[0]) ? 1 : 0; i < args.Length; i++)
                        host.OpenCustomForm(new EpModule { ModuleCode = args[i] }, null);
                };
            Application.Run(host);
        }
    }
}
