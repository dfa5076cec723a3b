using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlvorioWinLib.Common.Entity;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.Bizlogic
{
    /// <summary>
    /// The tender program's context: the licence settings the start-up check reads, the CA
    /// mode, whether a project is open, the menu state and the variant extension types.
    /// </summary>
    public partial class ZBContext
    {
        private static readonly ZBContext instance = new ZBContext();

        /// <summary>Menu and toolbar modules that work on the open project.</summary>
        private static readonly string[] ProjectModules = { "save", "sasa", "saveall", "bjbg", "xjdy", "dyxxgl", "xjbd", "hyxx", "closedy", "menu_zipzipfile" };

        public static ZBContext Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The CA logins the program offers (CAMode): the local key only, as no head-office scan
        /// login is reachable here.
        /// </summary>
        public EpCAModeType CAModeType = EpCAModeType.地方CA未插入或驱动未安装;

        /// <summary>True while a project is open in the main window.</summary>
        public bool IsOpened;

        /// <summary>The main window's toolbar.</summary>
        public ToolStrip navToolLeft;

        /// <summary>
        /// Puts the program's control pages (Control\*.htm beside the program, such as the date
        /// picker of the form pages) into the template folder, where the form pages load them.
        /// </summary>
        public static void GenControlHtml()
        {
            string source = Path.Combine(FileOpi.GetCurrentDir(), "Control");
            if (!Directory.Exists(source))
                return;
            string target = Path.Combine(FileOpi.GetTemplateDir(), "Control");
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source, "*.htm*"))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
        }

        /// <summary>Whether the licence needs a dongle (configuration NeedDog; needed unless "0").</summary>
        public bool IsNeedDog()
        {
            return Frame_Config.GetConfigValue("NeedDog") != "0";
        }

        /// <summary>The agent number the dongle must be issued under (configuration DogNum).</summary>
        public string GetDogNum()
        {
            return Frame_Config.GetConfigValue("DogNum") ?? "";
        }

        /// <summary>
        /// The end of the trial period (configuration TrialDate). Without one the trial has
        /// ended: the earliest date is returned.
        /// </summary>
        public string GetTime()
        {
            string date = Frame_Config.GetConfigValue("TrialDate");
            return string.IsNullOrEmpty(date) ? DateTime.MinValue.ToString("yyyy-MM-dd") : date;
        }

        /// <summary>Whether the licence period stored on the dongle is checked (configuration CheckYXQ "1").</summary>
        public bool IsNeedCheckYXQ()
        {
            return Frame_Config.GetConfigValue("CheckYXQ") == "1";
        }

        /// <summary>Whether opening a project needs the CA key (configuration OpenNeedCA "1").</summary>
        public bool OpenNeedCA()
        {
            return Frame_Config.GetConfigValue("OpenNeedCA") == "1";
        }

        /// <summary>
        /// Sets the main window's title when the configuration names one (FrameTitle), followed by
        /// the open project file; false leaves the title to the main window.
        /// </summary>
        public bool ChageFormBasicInfo(Form frm, StatusStrip status)
        {
            string title = Frame_Config.GetConfigValue("FrameTitle");
            if (string.IsNullOrEmpty(title))
                return false;
            string file = GlobalCache.Instance.CurBiaoDuan.SaveProFilePath;
            frm.Text = title + (string.IsNullOrEmpty(file) ? "" : "[" + file + "]");
            return true;
        }

        /// <summary>The loaded class of that name (case ignored), such as a UI plug-in's extension; null when none.</summary>
        public Type GetExtType(string name)
        {
            return GetExtType(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>A new T, of the first loaded class that derives from it (such as a UI plug-in's replacement) when there is one.</summary>
        public T NewExt<T>() where T : new()
        {
            Type ext = GetExtType(t => t != typeof(T) && typeof(T).IsAssignableFrom(t) && !t.IsAbstract);
            return ext == null ? new T() : (T)Activator.CreateInstance(ext);
        }

        private static Type GetExtType(Func<Type, bool> match)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types = ex.Types.Where(t => t != null).ToArray();
                }
                Type found = types.FirstOrDefault(match);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Sets the menu bar and toolbar to the program's state: the project modules work only
        /// while a project is open; modules named in the configuration HideMenus (codes separated
        /// by commas) are hidden.
        /// </summary>
        public void InitMemuBar(ToolStrip tool, MenuStrip menu)
        {
            HashSet<string> hidden = new HashSet<string>((Frame_Config.GetConfigValue("HideMenus") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            List<ToolStripItem> items = new List<ToolStripItem>();
            foreach (ToolStripItem top in menu.Items)
            {
                ToolStripMenuItem menuItem = top as ToolStripMenuItem;
                if (menuItem != null)
                    items.AddRange(menuItem.DropDownItems.Cast<ToolStripItem>());
            }
            items.AddRange(tool.Items.Cast<ToolStripItem>());
            foreach (ToolStripItem item in items)
            {
                EpModule module = item.Tag as EpModule;
                if (module == null)
                    continue;
                item.Enabled = IsOpened || !ProjectModules.Contains(module.ModuleCode);
                item.Visible = !hidden.Contains(module.ModuleCode);
            }
        }

        /// <summary>
        /// Brings the open project's tender-file node table up to this version: adds the columns
        /// it lacks. A failure is only logged.
        /// </summary>
        public void InitZBInfoEX()
        {
            try
            {
                DataTable nodes = new DBHelper().Query_Table("select * from ZBGL_TBFileNodes where 1<>1");
                foreach (string column in new[] { "IsNeedQianZhang", "FileCatalog", "DisplayType" })
                {
                    if (!nodes.Columns.Contains(column))
                        new DBHelper().ExecuteSql("alter table ZBGL_TBFileNodes add column " + column + " VarChar(50)");
                }
            }
            catch (Exception ex)
            {
                GlobalCache.Instance.Log.Info("新增字段出错：" + ex);
            }
        }
    }
}
