/*
 * Main window that opens, creates, saves and closes a project file and shows its chapters. Three
 * collapsible lists on the left are built by DrawMenu from the current template's TemplatePIndex
 * and TemplateCIndex tables. Picking an entry makes lv_SelectedIndexChanged host that page in
 * panelMain, with oldFrm and OldItem remembering what is shown. Menu commands reach OpenCustomForm
 * by module code, and most act on GlobalCache.Instance.CurBiaoDuan. Long work reports through
 * GlobalCache's InitProcessBar, Process and ProcessEnd events, which lock and unlock the menus.
 * Two timers run alongside: timer_Save saves and rotates numbered backups, and chkTimer runs a
 * software check.
 */
using BSE.Windows.Forms;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.Entity;
using Alvorio.CtlSkin;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Web.Services;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Resources;
using BrivoFen.Resource;
using CCWin.SkinControl;

namespace BrivoFen
{
    public class frmFrame : AlvorioWinLib.Common.BaseForm.frmHomeBase
    {
        /// <summary>
        /// Resource tables; resources_file supplies the three left-panel caption images that
        /// InitPanel loads once.
        /// </summary>
        private ResourceManager resources_file = new ResourceManager(typeof(file));
        private ResourceManager resources_menu = new ResourceManager(typeof(menu));
        private ResourceManager resources_MenuBar = new ResourceManager(typeof(MenuBar));
        /// <summary>
        /// Status bar items, created by DrawStatusBar rather than the designer; the progress
        /// handlers write the step text, message and percentage into them.
        /// </summary>
        private ToolStripStatusLabel tsslblStatus;
        private ToolStripStatusLabel tsslblTemplateName;
        private ToolStripStatusLabel tsslabelCompany;
        private ToolStripProgressBar tsProcess;
        /// <summary>
        /// Progress window, used only when a run starts in NewForm mode; _OnInitProcessBar replaces
        /// any earlier one, and _OnProcessEnd closes it and sets it back to null.
        /// </summary>
        private frmProcess processfrm = null;
        /// <summary>
        /// Display mode chosen by the last _OnInitProcessBar call; _OnProcess and _OnProcessEnd
        /// read it to decide between the status bar and processfrm.
        /// </summary>
        private ProcessEventArgs.SowType currentShowType = ProcessEventArgs.SowType.StatusBar;
        /// <summary>
        /// Page currently hosted in panelMain; it is closed before another page is shown, when the
        /// project closes and when the window closes.
        /// </summary>
        public BaseForm oldFrm = null;
        /// <summary>
        /// List entry whose page was last loaded, so clicking the same entry again does nothing
        /// while that page is still in panelMain.
        /// </summary>
        private EpListBoxItem OldItem = null;
        /// <summary>
        /// Cached AutoSaveNotice app setting, read at the first automatic backup; the value "1"
        /// shows a ScrollForm notice before each automatic backup.
        /// </summary>
        internal string AutoSaveNotice = "";
        /// <summary>
        /// Set while a progress run or a backup is under way; the close handler and the backup
        /// timer refuse to act while it is true.
        /// </summary>
        protected bool IsBusy = false;
        private IContainer components;
        private BSE.Windows.Forms.Panel panelLeft;
        private XPanderPanelList xpplMain;
        private XPanderPanel xPanelZb;
        private XPanderPanel xPanelDy;
        private XPanderPanelList xpplDy;
        private XPanderPanel xPanelBd;
        private ImageList imglist_Menu;
        private System.Windows.Forms.Timer timer_Save;
        private System.Windows.Forms.Panel panelMain;
        private EpNavListBox listViewZb;
        private EpNavListBox listViewBd;
        private System.Windows.Forms.Timer chkTimer;

        /// <summary>
        /// Only turns on double-buffered painting; event wiring and project state are handled by
        /// the other constructor.
        /// </summary>
        public frmFrame()
        {
            InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Subscribes to the shared GlobalCache change and progress events, so every later long
        /// operation, wherever it starts, ends up in the _On handlers here. ProjectDBPath is only
        /// stored as OpenWithParmas; frmFrame_Shown opens it once the window exists.
        /// </summary>
        public frmFrame(string ProjectDBPath)
            : this()
        {
            GlobalCache.Instance.CurBiaoDuan.OpenWithParmas = ProjectDBPath;
            GlobalCache.Instance.Change += new EventHandler<EpNoticeEventArgs>(_OnChange);
            GlobalCache.Instance.InitProcessBar += new GlobalCache.ProcessHandler(_OnInitProcessBar);
            GlobalCache.Instance.Process += new GlobalCache.ProcessHandler(_OnProcess);
            GlobalCache.Instance.ProcessEnd += new GlobalCache.ProcessHandler(_OnProcessEnd);
            this.panelMain.ControlRemoved += panelMain_ControlRemoved;
            DrawStatusBar();
            InitOpenHistory();
            // Menu visibility is set here, again in frmFrame_Shown, and after each open or close,
            // because it depends on ZBContext.Instance.IsOpened.
            ZBContext.Instance.InitMemuBar(navToolLeft, (MenuStrip)ucMainMenu);

            // 300000 ms, so chkTimer_Tick runs its check every five minutes.
            chkTimer.Interval = 300000;
            chkTimer.Enabled = true;

            // An "icons" setting names an icon resource; when the setting is empty or no icon is
            // found, the designer's icon stays.
            if (!string.IsNullOrEmpty(AppSetting.ConfigGetValue("icons")))
            {
                Icon ico = ResourceHelper.getIconFromResource(AppSetting.ConfigGetValue("icons"));
                if (ico != null)
                    this.Icon = ico;
            }

            ZBContext.Instance.navToolLeft = navToolLeft;
        }

        void panelMain_ControlRemoved(object sender, ControlEventArgs e)
        {
            Type tpossibleparent = e.Control.GetType().BaseType;
            if (tpossibleparent.Name == "BaseForm")
            {
                if (((BaseForm)e.Control).Disposing)
                { }
            }
        }

        #region 自定义状态栏

        /// <summary>
        /// Replaces whatever items the status strip held with four of its own: the prompt, a spring
        /// label that takes the free width for messages, a hidden progress bar, and the company
        /// label at the right end.
        /// </summary>
        private void DrawStatusBar()
        {
            this.tsslblStatus = new ToolStripStatusLabel();
            this.tsslblStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.tsslblTemplateName = new ToolStripStatusLabel();
            this.tsProcess = new ToolStripProgressBar();
            this.tsslabelCompany = new ToolStripStatusLabel();
            this.ucStatus.SuspendLayout();
            this.ucStatus.Items.Clear();
            this.ucStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tsslblStatus,
                this.tsslblTemplateName,
                this.tsProcess,
                this.tsslabelCompany});
            this.ucStatus.Location = new System.Drawing.Point(0, 716);
            this.ucStatus.Name = "ucStatus";
            this.ucStatus.Size = new System.Drawing.Size(1084, 24);
            this.ucStatus.TabIndex = 3;
            this.ucStatus.Text = "statusStrip1";

            this.tsslblStatus.Name = "lblStatus";
            this.tsslblStatus.BorderSides = ToolStripStatusLabelBorderSides.Right;
            this.tsslblStatus.Size = new System.Drawing.Size(80, 21);
            this.tsslblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsslblStatus.Text = "操作提示";

            this.tsslblTemplateName.Name = "lblTemplateName";
            this.tsslblTemplateName.BorderSides = ToolStripStatusLabelBorderSides.Right;
            this.tsslblTemplateName.Size = new System.Drawing.Size(731, 21);
            this.tsslblTemplateName.Spring = true;
            this.tsslblTemplateName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsslblTemplateName.Text = "";

            this.tsProcess.Font = new Font("宋体", 11.5f);
            this.tsProcess.Name = "tsProcess";
            this.tsProcess.Size = new System.Drawing.Size(150, 16);
            this.tsProcess.Style = ProgressBarStyle.Continuous;
            this.tsProcess.Visible = false;

            this.tsslabelCompany.BorderSides = ToolStripStatusLabelBorderSides.Left;
            this.tsslabelCompany.Name = "Company";
            this.tsslabelCompany.Size = new System.Drawing.Size(156, 21);
            this.tsslabelCompany.Text = "示例咨询服务机构";
            this.tsslabelCompany.TextAlign = ContentAlignment.MiddleRight;
            this.tsslabelCompany.Click += new EventHandler(tsslabelCompany_Click);

            // A non-empty CompanyName app setting overrides the built-in company text.
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["CompanyName"]))
                this.tsslabelCompany.Text = ConfigurationManager.AppSettings["CompanyName"];
            this.Controls.Add(this.ucStatus);
            this.ucStatus.ResumeLayout(false);
            this.ucStatus.PerformLayout();
        }

        /// <summary>
        /// Opens the configured WebSite value through the shell; an empty setting makes the click
        /// do nothing.
        /// </summary>
        private void tsslabelCompany_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Frame_Config.GetConfigValue("WebSite")))
            {
                Process.Start(Frame_Config.GetConfigValue("WebSite"));
            }
        }  
        #endregion

        #region 操作历史菜单

        /// <summary>
        /// Rebuilds the history submenu from SaveThread's stored list; a null list leaves the
        /// submenu as it was.
        /// </summary>
        private void InitOpenHistory()
        {
            string[] history = new SaveThread().GetOpenHistory();
            if (history == null) return;

            // Only the first top-level menu is searched, and only its item with the history
            // caption is rebuilt; the loop stops after it.
            foreach (ToolStripItem item in ((ucMainMenu.Items[0] as ToolStripMenuItem).DropDownItems))
            {
                if (item.Text == "历史投标文件")
                {
                    ToolStripMenuItem tmi = item as ToolStripMenuItem;
                    tmi.DropDownItems.Clear();  //添加之前清空菜单中已有的历史操作
                    int h = 1;
                    // Newest paths are at the end of the stored array, so it is walked backwards,
                    // and blank entries are skipped without using up a number. Example: {"a", "",
                    // "b"} gives "1:b" then "2:a".
                    for (int i = history.Length - 1; i >= 0; i--)//按照打开时间倒序显示
                    {
                        string hi = history[i];
                        if (hi != "")
                        {
                            hi = h.ToString() + ":" + hi;//文件路径
                            h++;
                            ToolStripMenuItem subTemp = new ToolStripMenuItem(hi);//添加子菜单
                            subTemp.Click += new EventHandler(tsHistoryItem_Click);
                            tmi.DropDownItems.Add(subTemp);
                        }
                    }
                    break;
                }
            }
        }

        private void tsHistoryItem_Click(object sender, EventArgs e)
        {
            string fileName = ((ToolStripMenuItem)sender).Text;
            // Everything after the first colon is the path; the number prefix has no colon of its
            // own, so "2:C:\x" yields "C:\x" with the drive colon kept.
            fileName = fileName.Substring(fileName.IndexOf(":") + 1);
            //判断操作历史中的文件存在与否
            if (File.Exists(fileName))
            {
                // Switching files closes the open project, saving it first, only after the user
                // agrees; declining leaves everything as it was.
                if (GlobalCache.Instance.CurBiaoDuan.IsOpenFile())//判断当前是否编辑文件
                {
                    if (!EpMsgBox.ShowQuestionYesNo("将关闭当前编制文件,是否继续?"))
                        return;
                    else //关闭前一个打开的
                        CloseCurProject();
                }
                //打开当前选中文件
                OpenFileByFileName(fileName);
            }
            else
            {
                // A missing file can be dropped from the stored history, after which the submenu
                // is rebuilt from the shortened list.
                if (EpMsgBox.ShowQuestionYesNo("不存在这个文件，是否从操作历史中删除该文件路径？"))
                {
                    new SaveThread().RemoveHistory(fileName);
                    InitOpenHistory();
                }
            }
        }

        #endregion

        #region 初始化主界面

        /// <summary>
        /// Refreshes the window title with no unsaved mark and no change code.
        /// </summary>
        protected override void InitApp_OnHomePage()
        {
            _OnChange(null, new EpNoticeEventArgs(false, ""));
        }

        /// <summary>
        /// A path given at start-up is opened directly; otherwise the panels are hidden and module
        /// mkbgwj is requested, the code OpenCustomForm maps to CreateNewZBFile. The menu bar is
        /// refreshed last so it reflects whether a project ended up open.
        /// </summary>
        private void frmFrame_Shown(object sender, EventArgs e)
        {
            if (GlobalCache.Instance.CurBiaoDuan.OpenWithParmas != "")
                OpenFileByFileName(GlobalCache.Instance.CurBiaoDuan.OpenWithParmas);
            else
            {
                InitPanel(false);
                OpenFormByModuleCode("mkbgwj", null);
            }
            //根据配置文件显示对应菜单
            ZBContext.Instance.InitMemuBar(navToolLeft, (MenuStrip)ucMainMenu);
        } 

        #endregion

        #region 菜单事件

        /// <summary>
        /// Dispatches a menu command by ModuleCode; a null module is ignored, and codes not listed
        /// fall to the default branch, which loads forms dynamically.
        /// </summary>
        public override void OpenCustomForm(EpModule moduleItem, Object[] args)
        {
            if (moduleItem == null)
                return;
            switch (moduleItem.ModuleCode)
            {
                case "mkbgwj":
                    CreateNewZBFile(); break;
                case "xjdy":
                    NewDy(); break;
                case "dyxxgl":
                    ManaDyList(); break;
                case "xjbd":
                    NewBd(); break;
                case "dkwj":
                    OpenFile(); break;
                case "Open_History":
                    OpenHistory(); break;
                case "save":
                    Save(false); break;
                case "sasa":
                    SaveTo(); break;
                case "saveall":
                    SaveAll(false); break;
                case "bjbg":
                    OpenEditZBFile(); break;
                case "hyxx":
                    GetHYMessage(); break;
                case "closedy":
                    CloseCurProject(); break;
                case "exit":
                    Close(); break;
                case "help":
                    // The help PDF is read from a help folder beside the executable.
                    frmViewPDF frmviepdf = new frmViewPDF(Application.StartupPath + "\\help\\help.pdf");
                    frmviepdf.ShowDialog();
                    break;
                case "submiterr":
                    //提交BUG
                    var frmbug = new AlvorioWinLib.Common.ErrorSender();
                    frmbug.Icon = this.Icon;
                    frmbug.ErrorInfo = "";
                    frmbug.ProjectFilePath = GlobalCache.Instance.CurBiaoDuan.SaveProFilePath;
                    string sysname = "";
                    sysname += Frame_Config.GetConfigValue("SoftName");
                    sysname += Frame_Config.GetConfigValue("CurSoftVersion") + " " + AppSetting.ConfigGetValue("sysname");
                    frmbug.SysNameAndVersion = sysname;
                    // The attached log is the one named from today's date in yyyyMMdd form under
                    // the log folder beside the executable.
                    frmbug.LogFile = Application.StartupPath + "/log/log." + DateTime.Now.ToString("yyyyMMdd") + ".txt";
                    frmbug.BackColor = this.BackColor;
                    frmbug.ShowDialog();
                    break;
                case "menu_zipzipfile":
                    {
                        // Compression needs an open project saved to a file, and a project whose
                        // working database ends in .mdb is refused with a notice.
                        if (string.IsNullOrEmpty(GlobalCache.Instance.CurBiaoDuan.SaveProFilePath))
                        {
                            MsgBox.ShowWarning("没有可以处理的项目文件。");
                            return;
                        }
                        if (GlobalCache.Instance.CurBiaoDuan.WorkDBFilePath.ToLower().EndsWith(".mdb"))
                        {
                            MsgBox.ShowInformation("当前项目文件为老版本，不支持压缩操作。可另存后进行压缩。");
                            return;
                        }
                        // The file size is read after compressing but before ProcessSave rewrites
                        // the project file, then read again after the rewrite.
                        new SaveThread().CompressProjectFile();
                        long oldFileLength = new FileInfo(GlobalCache.Instance.CurBiaoDuan.SaveProFilePath).Length;
                        new SaveThread().ProcessSave(false);
                        long newFileLegnth = new FileInfo(GlobalCache.Instance.CurBiaoDuan.SaveProFilePath).Length;
                        // The figure is the new size as a percentage of the old, since 1 - (old -
                        // new) / old equals new / old. Example: 1000 bytes becoming 600 gives (1 -
                        // 0.4) * 100 = 60.00%.
                        double result = Math.Abs((1 - ((double)(oldFileLength - newFileLegnth) / (double)oldFileLength)) * 100);
                        MsgBox.ShowInformation("压缩处理完成。压缩效率：" + result.ToString("0.00") + "%");
                    }
                    break;
                case "menu_about":
                    var frm = new frmAbout();
                    frm.ShowDialog();
                    break;
                case "menu_checksoft"://软件检查
                    // The cached check form receives this window through Tag and is disposed by
                    // the using block after its dialog closes.
                    using (var checkFrame = ControlMethod.GetFormFromHash("checkSoft"))
                    {
                        checkFrame.Tag = this;
                        checkFrame.ShowDialog();
                        checkFrame.Close();
                    }
                    break;
                case "menu_zmtset":
                    {
                        frmCaoZuo frmcz = new frmCaoZuo();
                        frmcz.ShowDialog();
                        break;
                    }
                default:
                    {
                        // Runs only with a non-empty code, an assembly name and a dotted class
                        // name. The short name after the last dot is first looked up among cached
                        // forms, shown modally with the module name as title; only when none
                        // exists is the assembly loaded by reflection, and the object is run if it
                        // implements IRunner.
                        if (moduleItem.ModuleCode != "" && moduleItem.AssemblyName_Form != "" && moduleItem.FullClassName_Form.Contains("."))
                        {
                            string funName = moduleItem.FullClassName_Form.Substring(moduleItem.FullClassName_Form.LastIndexOf(".") + 1);
                            object frmTemp = ControlMethod.GetFormFromHash(funName);
                            if (frmTemp != null)
                            {
                                (frmTemp as Form).Text = moduleItem.ModuleName;
                                (frmTemp as Form).ShowDialog();
                                break;
                            }
                            //反射加载指定的程序集，并实现"主框架调子窗体"的操作
                            object obj = Reflect.GetFormObject(moduleItem.AssemblyName_Form, moduleItem.FullClassName_Form, args);
                            if (obj is IRunner)
                                ((IRunner)obj).RunModule();
                        }
                    }
                    break;
            }
        }  

        /// <summary>
        /// 新建招标文件
        /// </summary>
        private void CreateNewZBFile()
        {
            // A non-empty WorkDir means a project is open; it is saved and closed only after the
            // user agrees, and declining cancels the whole command.
            if (GlobalCache.Instance.CurBiaoDuan.WorkDir != "")
            {
                if (!EpMsgBox.ShowQuestionYesNo("将关闭当前编制文件,是否继续?"))
                    return;
                else
                    CloseCurProject();
            }
            BaseForm frmZBInfo = ControlMethod.GetFormFromHash("frmNewZB") as BaseForm;
            // When the dialog hands back a ProjectFilePath, that file is opened the normal way.
            // Otherwise the project it prepared is shown in place with the same steps
            // OpenFileByFileName uses: panels, the three menus, title, status bar, history, and
            // the first entry selected.
            if (frmZBInfo.ShowDialog() == DialogResult.OK)
            {
                if (frmZBInfo.param.ContainsKey("ProjectFilePath"))//模板制作完成，供制作标书使用
                {
                    OpenFileByFileName(frmZBInfo.param["ProjectFilePath"].ToString());
                }
                else
                {
                    InitPanel(true);
                    GlobalCache.Instance.OnProcess("初始化专业、标段成员信息", 70);
                    //加载招标文件菜单
                    DrawMenu(listViewZb, FileType.ZBDocument);
                    //加载答疑文件菜单
                    DrawDyMenu();
                    //加载补遗文件菜单
                    DrawMenu(listViewBd, FileType.BYDocument);
                    GlobalCache.Instance.OnProcess("初始化所有菜单", 80);
                    _OnChange(this, new EpNoticeEventArgs(false));
                    InitStatusBar();
                    InitOpenHistory();
                    if (listViewZb.Items.Count > 0)
                    {
                        listViewZb.SelectedIndex = 0;
                        lv_SelectedIndexChanged(listViewZb, null);
                    }
                    GlobalCache.Instance.OnProcess("创建成功!", 100);
                    // Reporting Percent equal to MaxVal in status-bar mode ends the progress run
                    // and unlocks the menus.
                    GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, ProcessEventArgs.SowType.StatusBar);

                    //编制文件创建结束
                    ZBContext.Instance.IsOpened = true;
                    ZBContext.Instance.InitMemuBar(navToolLeft, (MenuStrip)ucMainMenu);
                    //时间间隔单位是毫秒
                    timer_Save.Interval = Convert.ToInt32(Convert.ToDouble(Frame_Config.GetConfigValue("AutoBackupTime")) * 60 * 1000);
                    timer_Save.Enabled = true;
                }
            }
            frmZBInfo.Close();
        }
              
        /// <summary>
        /// 新建答疑
        /// </summary>
        private void NewDy()
        {
            // Needs an open project and the user's confirmation before anything is created.
            if (!GlobalCache.Instance.CurBiaoDuan.IsOpenFile())
                return;
            if (!EpMsgBox.ShowQuestionYesNo("是否确定新建答疑?"))
                return;
            Dyinfo dyinfo;
            // A type named from "dyinfo", the CurSoftVersion setting and "Ex" replaces the plain
            // Dyinfo when ZBContext returns one.
            Type tp = ZBContext.Instance.GetExtType("dyinfo" + Frame_Config.GetConfigValue("CurSoftVersion") + "Ex");
            if (tp == null)
                dyinfo = new Dyinfo();
            else
                dyinfo = Activator.CreateInstance(tp) as BrivoFen.Bizlogic.Logic.Dyinfo;
            ZBGL_DyList Model;
            // When creating the round fails, the error is logged and shown and the side panel is
            // left unchanged.
            try
            {
                Model = dyinfo.NewDy();
            }
            catch (Exception ex)
            {
                GlobalCache.Instance.Log.Info(ex);
                AlvorioWinLib.Common.MsgBox.ShowError(ex.Message);
                return;
            }

            // The new round's panel is added to the clarification group, which becomes visible and
            // is the only top-level group left expanded.
            xPanelDy.Visible = true;
            xPanelDy.Expand = true;
            xPanelZb.Expand = false;
            xPanelBd.Expand = false;
            XPanderPanel xPanel = AddDyPanelAndMenu(Model.Dynum, Model.DyGuid, Model.CreateDate);
            xPanel.SizeChanged += new EventHandler(Panel_Expanding);
            xPanel.PanelExpanding += new EventHandler<XPanderStateChangeEventArgs>(Panel_Expanding);
            xPanel.ExpandClick += new EventHandler<EventArgs>(xPanel_PanelExpanding);
            xPanel.Expand = true;
            // The caption count is taken from the new round's Dynum.
            xPanelDy.Text = string.Format("澄清和修改 ({0})", Model.Dynum.ToString());
            try
            {
                // Selecting the first entry loads its page; oldFrm is cleared first so the
                // previous page isn't closed again. Any error leaves panelMain empty instead of a
                // half-loaded page.
                if ((xPanel.Controls[0] as EpNavListBox).Items.Count > 0)
                {
                    (xPanel.Controls[0] as EpNavListBox).SelectedIndex = 0;
                    oldFrm = null;
                    lv_SelectedIndexChanged((xPanel.Controls[0] as EpNavListBox), null);
                    (xPanel.Controls[0] as EpNavListBox).TopIndex = 0;
                }
            }
            catch 
            {
                panelMain.Controls.Clear();
            }
            GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, ProcessEventArgs.SowType.StatusBar);
        }

        /// <summary>
        ///答疑管理
        /// </summary>
        private void ManaDyList()
        {
            if (!GlobalCache.Instance.CurBiaoDuan.IsOpenFile())
                return;
            // The rounds are managed by 008's frmManaDyFile, a page without a frame: as a dialog it
            // gets one, so that it can be closed.
            var frmDyInfo = ControlMethod.GetFormFromHash("frmManaDyFile");
            frmDyInfo.FormBorderStyle = FormBorderStyle.FixedDialog;
            frmDyInfo.ShowDialog();
            frmDyInfo.Close();
        }

        /// <summary>
        /// 新建补遗
        /// </summary>
        private void NewBd()
        {
            // A project holds at most one supplement: it is created only while BdClientGuid is
            // empty, and later calls only warn.
            if (!GlobalCache.Instance.CurBiaoDuan.IsOpenFile())
                return;
            if (GlobalCache.Instance.CurBiaoDuan.BdClientGuid == "")
            {
                // The new guid goes to three places: the cache, the panel Tag that
                // lv_SelectedIndexChanged splits, and the BdGuid of the single BiaoDuanInfo row.
                string guid = System.Guid.NewGuid().ToString();
                GlobalCache.Instance.CurBiaoDuan.BdClientGuid = guid;
                CtlSetter.InitPanderPanel(xPanelBd);
                listViewBd.SetDefaultStyle(xPanelBd);
                xPanelBd.Visible = true;
                xPanelBd.Tag = guid + "|" + FileType.BYDocument;
                xPanelBd.Expand = true;
                xPanelZb.Expand = false;
                xPanelDy.Expand = false;
                BiaoDuanInfo model = new DB_BiaoDuanInfo().GetSingleModel();
                model.BdGuid = guid;
                new DB_BiaoDuanInfo().Update(model);
                if (listViewBd.Items.Count > 0)
                    listViewBd.SelectedIndex = 0;

            }
            else
            {
                EpMsgBox.ShowWarning("当前项目中已经存在补遗文件，不能重复创建。");
            }
        }

        /// <summary>
        /// 打开招标文件
        /// </summary>
        private void OpenFile()
        {
            // Same close-first rule as CreateNewZBFile: a declined prompt cancels before the file
            // dialog opens.
            if (GlobalCache.Instance.CurBiaoDuan.WorkDir != "")
            {
                if (!EpMsgBox.ShowQuestionYesNo("将关闭当前编制文件,是否继续?"))
                    return;
                else
                    CloseCurProject();
            }
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = GlobalParams.SaveProFileFilter;
                dlg.RestoreDirectory = true;
                dlg.Multiselect = false;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    OpenFileByFileName(dlg.FileName);
                }
            }
        }

        /// <summary>
        /// 打开历史文件
        /// </summary>
        private void OpenHistory()
        {
            // The history dialog hands back the chosen path in its Tag when it returns OK.
            BaseForm frmZBHistory = ControlMethod.GetFormFromHash("frmZBHistory") as BaseForm;
            if (frmZBHistory.ShowDialog() == DialogResult.OK)
            {
                OpenFileByFileName(frmZBHistory.Tag.ToString());
            }
            frmZBHistory.Close();
        }

        /// <summary>
        /// 保存当前文件
        /// </summary>
        /// <param name="IsClose">是否是关闭当前项目</param>
        private void Save(bool IsClose)
        {
            // The page to save is found through the Tag of panelMain's first child; with nothing
            // shown there is nothing to do. With IsClose the page is closed instead of saved and
            // the progress animation is skipped.
            if (panelMain.Controls.Count == 0) return;
            var frmBase = panelMain.Controls[0].Tag as BaseForm;
            if (frmBase != null)
            {
                if (IsClose)
                {
                    frmBase.CloseEpForm();
                    return;
                }
                else
                    frmBase.SaveEpForm();

                // Plays a half-second progress animation on the UI thread after the page has
                // saved.
                SaveProcess(500);
            }
        }


        /// <summary>
        /// 另存
        /// </summary>
        private void SaveTo()
        {
            if (GlobalCache.Instance.CurBiaoDuan.WorkDir == "")
                return;
            using (SaveFileDialog sfDialog = new SaveFileDialog())
            {
                sfDialog.Filter = GlobalParams.SaveProFileFilter;
                sfDialog.RestoreDirectory = true;
                sfDialog.FileName = GlobalCache.Instance.CurBiaoDuan.WorkProName;//文件名
                if (sfDialog.ShowDialog() == DialogResult.OK)
                {
                    // Everything is saved first, then the saved project file is copied to the
                    // chosen name. Choosing the current path copies nothing, and declining the
                    // overwrite prompt leaves the target untouched. SaveProFilePath is not changed
                    // here, so the open project stays on its old file.
                    SaveAll(false);
                    string oldFilename = GlobalCache.Instance.CurBiaoDuan.SaveProFilePath;
                    if (oldFilename != sfDialog.FileName)
                    {
                        try
                        {
                            if (File.Exists(sfDialog.FileName))//如果已经存在了，则询问
                            {
                                if (MsgBox.ShowQuestionYesNo("目标文件已经存在，是否需要覆盖"))
                                {
                                    File.Copy(oldFilename, sfDialog.FileName, true);
                                }
                            }
                            else
                            {
                                File.Copy(oldFilename, sfDialog.FileName);
                            }
                        }
                        catch (Exception ex)
                        {
                            EpMsgBox.ShowError("另存操作出错:" + ex.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 保存所有
        /// </summary>
        /// <param name="IsClose"></param>
        private void SaveAll(bool IsClose)
        {
            // Order matters: a backup of the file as it was on disk, then the shown page, then
            // SaveThread writes the project file.
            if (!GlobalCache.Instance.CurBiaoDuan.IsOpenFile())
                return;

            BackUp(false);
            Save(IsClose);
            new SaveThread().ProcessSave(IsClose);
        }

        /// <summary>
        /// 标案编辑
        /// </summary>
        private void OpenEditZBFile()
        {
            // Opens the cached section chooser with IsOpen set to false, this window in Tag and
            // the current BiaoDuanGuid as its client.
            if (!GlobalCache.Instance.CurBiaoDuan.IsOpenFile())
                return;

            BaseForm frmBianDai = ControlMethod.GetFormFromHash("frmChooseBD") as BaseForm;
            frmBianDai.param.Add("IsOpen", false);
            frmBianDai.Tag = this;
            frmBianDai.ClientGuid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid;
            frmBianDai.ShowDialog();
            frmBianDai.Close();
        }

        /// <summary>
        /// 从平台中获取供应商信息
        /// </summary>
        private void GetHYMessage()
        {
            // Runs only for the template area code "cqggzy"; every other area does nothing.
            if (GlobalCache.Instance.CurTemplate.AreaName.ToLower() == "cqggzy")
            {
                DataTable dtHYInfo = new DataTable();
                DataSet dstemp = new DataSet();
                try
                {
                    string strReturn = "";
                    string currentCompany = ConfigurationManager.AppSettings["HYServiceUrl"];
                    var dvBiaoduan = new DB_BiaoDuanInfo().Select("");
                    // The service is called with the ZBNoticeGuid of the first BiaoDuanInfo row
                    // and returns XML text, which is read into a DataSet; only its first table's
                    // first row is used.
                    strReturn = ComFunction.InvokeWebService(currentCompany, GlobalParams.WebMethodPara.DllName, GlobalParams.WebMethodPara.MethodName,
                                   new object[] { Convert.ToString(dvBiaoduan[0]["ZBNoticeGuid"]) }) as string;
                    MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(strReturn));//将string转化为xml
                    dstemp.ReadXml(stream);//将xml转化为dataset 
                    dtHYInfo = dstemp.Tables[0];
                    if (dtHYInfo.Rows.Count != 0)
                    {
                        BiaoDuanInfoEx infoEx = new BiaoDuanInfoEx();
                        string strName = "";
                        string strvalue = "";
                        // Whether this data was stored before is judged from one column, the
                        // ninth, so the reply needs at least nine columns. With no stored entry
                        // for it, each column of the row is added as a new entry; otherwise each
                        // entry is updated by name. Single quotes are doubled to keep values
                        // inside the SQL literals.
                        int i = (int)new DBHelper().GetSingle("SELECT count(ExValue) FROM dg0_ZBGL_BiaoDuanInfoEx WHERE ExName='" + dtHYInfo.Columns[8].ColumnName.Replace("'", "''") + "' ");
                        for (int j = 0; j < dtHYInfo.Columns.Count; j++)
                        {
                            strName = dtHYInfo.Columns[j].ColumnName.ToString();
                            strvalue = dtHYInfo.Rows[0][strName].ToString();
                            if (i == 0)
                            {
                                infoEx.AddExInfo(strName, strvalue, "0", "");
                            }
                            else
                            {
                                new DBHelper().ExecuteSql("UPDATE dg0_ZBGL_BiaoDuanInfoEx set ExValue='" + strvalue.Replace("'", "''") + "' WHERE ExName='" + strName.Replace("'", "''") + "'");
                            }
                        }
                        MsgBox.ShowInformation("更新完毕");
                    }
                }
                catch (Exception ex)
                {
                    GlobalCache.Instance.Log.Error("获取示例平台供应商调用webservice时出错", ex);
                    MsgBox.ShowError("获取示例平台供应商调用webservice时出错");
                }
            }
        }

        /// <summary>
        /// 关闭标段
        /// </summary>
        private void CloseCurProject()
        {
            // The shown page is closed before the save so its edits are handed over; then both
            // caches are reset and the window returns to the no-project state.
            if (oldFrm != null)
                oldFrm.CloseEpForm();

            SaveAll(true);
            GlobalCache.Instance.CurBiaoDuan.Init();
            GlobalCache.Instance.CurTemplate.Init();
            oldFrm = null;

            InitPanel(false);
            InitStatusBar();
            _OnChange(null, new EpNoticeEventArgs(false, ""));
            ZBContext.Instance.IsOpened = false;
            ZBContext.Instance.InitMemuBar(navToolLeft, (MenuStrip)ucMainMenu);
        }

        #endregion

        #region 工具事件

        /// <summary>
        /// 打开文件
        /// </summary>
        private void OpenFileByFileName(string strProjectDBName)
        {
            // When ZBContext demands it, a certificate is read first, and an error text from the
            // reader stops the open before any file is touched.
            try
            {
                //获取发布版本控制指定文件进行打开。
                if (ZBContext.Instance.OpenNeedCA())
                {
                    //发布版本，获取指定标段文件进行访问控制。
                    CaCerInfo msg = new ZtbCaExternalProxy().GetCertInfo(GlobalCache.Instance.CAType, GlobalCache.Instance.Bid_KeyType, "", null);
                    if (!string.IsNullOrEmpty(msg.ErrorInfo))
                    {
                        MsgBox.ShowError(msg.ErrorInfo);
                        return;
                    }
                }
                // Reopening the path already loaded is skipped, as long as a working database path
                // is set.
                if (GlobalCache.Instance.CurBiaoDuan.SaveProFilePath == strProjectDBName || GlobalCache.Instance.CurBiaoDuan.OpenWithParmas == strProjectDBName)
                {
                    if (GlobalCache.Instance.CurBiaoDuan.WorkDBFilePath != "")
                        return;
                }
                // SaveThread loads the file into the caches; every step after it reads from
                // GlobalCache rather than from the path.
                new SaveThread().OpenFile(strProjectDBName);
                GlobalCache.Instance.OnInitProcessBar("正在打开标段文件", strProjectDBName, 100, 10, ProcessEventArgs.SowType.StatusBar);
                GlobalCache.Instance.OnProcess("正在初始化专业、标段成员信息", 30);
                InitPanel(true);

                GlobalCache.Instance.OnProcess("正在加载菜单", 80);
                //加载招标文件菜单
                DrawMenu(listViewZb, FileType.ZBDocument);

                //加载答疑文件菜单
                DrawDyMenu();

                //加载补遗文件菜单
                DrawMenu(listViewBd, FileType.BYDocument);

                xPanelZb.Expand = true;
                if (listViewZb.Items.Count > 0)
                {
                    listViewZb.SelectedIndex = 0;
                    lv_SelectedIndexChanged(listViewZb, null);
                }

                //向历史记录中添加已经打开的文件
                new SaveThread().InsertHistory(GlobalCache.Instance.CurBiaoDuan.SaveProFilePath);
                // History records SaveProFilePath as set by the open, not the string passed in,
                // and the submenu is then rebuilt from it.
                InitOpenHistory();

                //开启自动保存功能
                try
                {
                    //时间间隔单位是毫秒
                    timer_Save.Interval = Convert.ToInt32(Convert.ToDouble(Frame_Config.GetConfigValue("AutoBackupTime")) * 60 * 1000);
                    timer_Save.Enabled = true;
                }
                catch (Exception ex)
                {
                    GlobalCache.Instance.Log.Error("开启自动保存功能时,自动备份的时间设置错误:", ex);
                }

                ZBContext.Instance.InitZBInfoEX();//初始化表节点属性
                GlobalCache.Instance.OnProcess("表节点属性修改完成", 99);

                ZBContext.Instance.IsOpened = true;
                ZBContext.Instance.InitMemuBar(this.navToolLeft,(MenuStrip) this.ucMainMenu);
            }
            catch (Exception ex)
            {
                // User-type tool exceptions show their own text; anything else is logged, a
                // generic message shown and the start page opened. Either way WorkProName is
                // cleared, and finally ends the progress run so the menus unlock.
                EpToolException toolEx = ex as EpToolException;
                if (toolEx != null && toolEx.ExType == EpToolException.ExceptionType.User)
                {
                    MsgBox.ShowError(toolEx.Message);
                }
                else
                {
                    GlobalCache.Instance.Log.Error("打开标段文件出错", ex);
                    MsgBox.ShowError("打开标段文件出错，请确认文件是否正确。");
                    OpenFormByModuleCode(GlobalParams.Module_StartPage, null);
                }
                GlobalCache.Instance.CurBiaoDuan.WorkProName = "";
            }
            finally
            {
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, ProcessEventArgs.SowType.StatusBar);
            }
        }

        /// <summary>
        /// 检查软件升级
        /// </summary>
        /// <param name="ShowDialog"></param>
        protected override void SoftUpdate(bool ShowDialog)
        {
            new UpdateThread().SoftUpdate(GlobalParams.Module_AutoUpdate, this);
        }

        #endregion

        #region 其它方法

        /// <summary>
        /// 初始化左侧控件
        /// </summary>
        /// <param name="bln"></param>
        private void InitPanel(bool bln)
        {
            // The main group's caption depends on the template's IsZGYS flag.
            this.xPanelZb.Text = GlobalCache.Instance.CurTemplate.IsZGYS ? "入围单位报送标书" : "标书";
            this.xPanelZb.ExpandClick += new EventHandler<EventArgs>(xPanel_PanelExpanding);
            this.xPanelDy.ExpandClick += new EventHandler<EventArgs>(xPanel_PanelExpanding);
            this.xPanelBd.ExpandClick += new EventHandler<EventArgs>(xPanel_PanelExpanding);
            // bln false hides both panels for the no-project state; panelMain is emptied in either
            // case.
            this.panelLeft.Visible = bln;
            this.panelMain.Visible = bln;
            this.panelMain.Controls.Clear();

            // Images are loaded once; later calls see a non-null image and skip this block.
            if (xPanelZb.Image == null)
            {
                //从资源文件中生成图标
                this.xPanelZb.Image = (Image)this.resources_file.GetObject("xpanelImage01");
                this.xPanelDy.Image = (Image)this.resources_file.GetObject("xpanelImage02");
                this.xPanelBd.Image = (Image)this.resources_file.GetObject("xpanelImage03");
            }

            if (bln)
                this.xPanelZb.Expand = true;//编辑文件处于打开状态,有一个面板被展开
            // The supplement group is shown only when the project has a BdClientGuid.
            this.xPanelBd.Visible = (GlobalCache.Instance.CurBiaoDuan.BdClientGuid == "" ? false : true);
        }

        /// <summary>
        /// 初始化状态栏
        /// </summary>
        private void InitStatusBar()
        {
            this.tsProcess.Visible = false;
            this.tsslblStatus.Text = "操作提示";
            this.tsslblTemplateName.Text = string.Format("当前操作模板【{0}】", GlobalCache.Instance.CurTemplate.TemplateName);
        }

        /// <summary>
        /// Handles the start of a progress run; a call from another thread is re-sent to the UI
        /// thread through Invoke and returns.
        /// </summary>
        private void _OnInitProcessBar(ProcessEventArgs e)
        {
            if (this.InvokeRequired)
            {
                GlobalCache.ProcessHandler handler = new GlobalCache.ProcessHandler(this._OnInitProcessBar);
                this.Invoke(handler, new object[] { e });
                return;
            }
            else
            {
                this.currentShowType = e.PorcessSowType;
                if (e.PorcessSowType == ProcessEventArgs.SowType.StatusBar)//进度条
                {
                    // In status-bar mode a start call with Percent equal to MaxVal is taken as the
                    // end: the bar is hidden and the menus enabled, while dropdown items whose
                    // text contains "相关" are left as they are.
                    if (e.MaxVal == e.Percent)
                    {
                        IsBusy = false;
                        this.InitStatusBar();

                        this.panelLeft.Enabled = true;
                        this.ucMainMenu.Enabled = true;
                        for (int i = 0; i < this.ucMainMenu.Items.Count; i++)
                        {
                            foreach (ToolStripItem item in ((ToolStripMenuItem)ucMainMenu.Items[i]).DropDownItems)
                            {
                                if (!item.Text.Contains("相关"))
                                {
                                    item.Enabled = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        this.tsProcess.Visible = true;
                        tsslblStatus.Text = e.StepInfo;
                        // A line feed is appended; _OnProcess keeps exactly one at the end.
                        tsslblTemplateName.Text = e.Message + System.Convert.ToChar(10);
                        tsProcess.Value = e.Percent;
                        tsProcess.Maximum = e.MaxVal;

                        // Percent 0 marks the start of work that must not be interrupted, so the
                        // left panel and the menus stay locked until the end call.
                        if (e.Percent == 0)//表示正在处理中,不允许其它操作
                        {
                            this.panelLeft.Enabled = false;
                            this.ucMainMenu.Enabled = false;
                            for (int i = 0; i < this.ucMainMenu.Items.Count; i++)
                            {
                                foreach (ToolStripItem item in ((ToolStripMenuItem)ucMainMenu.Items[i]).DropDownItems)
                                {
                                    if (!item.Text.Contains("相关"))
                                    {
                                        item.Enabled = false;
                                    }
                                }
                            }
                        }
                    }
                    ucStatus.Invalidate();
                }
                else if (e.PorcessSowType == ProcessEventArgs.SowType.NewForm)
                {
                    // NewForm mode marks the window busy and shows a fresh non-modal frmProcess,
                    // closing any earlier one first.
                    IsBusy = true;
                    if (processfrm != null)//如果当前已经打开过该窗体，则关闭之前的打开的窗体
                    {
                        processfrm.Close();
                        processfrm = null;
                    }
                    //创建进度显示
                    processfrm = new frmProcess();
                    processfrm.Text = e.StepInfo;
                    processfrm.Minimum = 0;
                    processfrm.Maximum = e.MaxVal;
                    processfrm.TopMost = false;
                    processfrm.ShowInTaskbar = false;
                    processfrm.StartPosition = FormStartPosition.CenterScreen;
                    processfrm.Show();
                    processfrm.Invalidate();
                }
            }
            // Lets the status bar or the progress window repaint while the caller keeps the UI
            // thread busy.
            Application.DoEvents();
        }

        /// <summary>
        /// Updates the current run in whichever mode the last start call picked, after marshalling
        /// to the UI thread.
        /// </summary>
        private void _OnProcess(ProcessEventArgs e)
        {
            Application.DoEvents();
            if (this.InvokeRequired)
            {
                GlobalCache.ProcessHandler handler = new GlobalCache.ProcessHandler(this._OnProcess);
                this.Invoke(handler, new object[] { e });
                return;
            }
            else
            {
                IsBusy = true;
                if (this.currentShowType == ProcessEventArgs.SowType.StatusBar)//进度条
                {
                    // Line feeds are removed and one is added back, so repeated messages don't
                    // collect extra line breaks.
                    tsslblTemplateName.Text = e.Message.Replace(System.Convert.ToChar(10).ToString(), "") + System.Convert.ToChar(10);
                    tsProcess.Value = e.Percent;
                }
                else if (this.currentShowType == ProcessEventArgs.SowType.NewForm)
                {
                    if (processfrm != null)//如果已经打开过该窗体，则刷新窗体上的显示
                    {
                        if (e.Percent == 0)//供窗体显示进度条总体说明
                        {
                            processfrm.Text = e.StepInfo;
                        }
                        processfrm.Message = e.Message;
                        processfrm.CurrentValue = e.Percent;
                    }
                }
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Ends a run: clears IsBusy, and in status-bar mode resets the bar and unlocks what
        /// _OnInitProcessBar locked; in NewForm mode it closes the progress window.
        /// </summary>
        private void _OnProcessEnd(ProcessEventArgs e)
        {
            if (this.InvokeRequired)
            {
                GlobalCache.ProcessHandler handler = new GlobalCache.ProcessHandler(this._OnProcessEnd);
                this.Invoke(handler, new object[] { e });
            }
            else
            {
                IsBusy = false;
                if (this.currentShowType == ProcessEventArgs.SowType.StatusBar)//进度条
                {
                    this.InitStatusBar();

                    this.panelLeft.Enabled = true;
                    this.ucMainMenu.Enabled = true;
                    for (int i = 0; i < this.ucMainMenu.Items.Count; i++)
                    {
                        foreach (ToolStripItem item in ((ToolStripMenuItem)ucMainMenu.Items[i]).DropDownItems)
                        {
                            if (!item.Text.Contains("相关"))
                            {
                                item.Enabled = true;
                            }
                        }
                    }
                }
                else if (this.currentShowType == ProcessEventArgs.SowType.NewForm)
                {
                    if (processfrm != null)//如果已经打开过该窗体，则刷新窗体上的显示
                    {
                        processfrm.Close();
                        processfrm = null;
                    }
                }

            }
        }

        #endregion

        #region 侧边拦左侧菜单处理
        /// <summary>
        /// Fills one list with chapter entries for a file type from the current template. The
        /// MouseClick handler is taken off first and added back at the end, so redrawing the same
        /// list leaves a single handler.
        /// </summary>
        private void DrawMenu(EpNavListBox menus, FileType type)
        {
            string strTitle = "";
            menus.MouseClick -= new MouseEventHandler(lv_SelectedIndexChanged);
            menus.Items.Clear();

            // The filter is ZBContentField followed by a condition that keeps FileType 4 and adds
            // one type per branch; each branch closes both brackets opened here, e.g. AND
            // ((FileType = '4') or (FileType='3')).
            string sqlContent = GlobalParams.ZBContentField;
            sqlContent += "AND ((FileType = '4')";
            if (type == FileType.ZBDocument)
            {
                // For the main and supplement lists the parent panel's Tag becomes
                // "guid|FileType", which lv_SelectedIndexChanged splits; clarification lists get
                // their Tag in AddDyPanelAndMenu.
                menus.SetDefaultStyle(xPanelZb);
                sqlContent += " or (FileType='2' and TempletType<>'0'))";
                (menus.Parent as XPanderPanel).Tag = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid + "|" + FileType.ZBDocument;
            }
            else if (type == FileType.DYDocument)
            {
                sqlContent += " or (FileType='3'))";
            }
            else
            {
                CtlSetter.InitPanderPanel(xPanelBd);
                menus.SetDefaultStyle(xPanelBd);
                sqlContent += " or (FileType='5'))";
                (menus.Parent as XPanderPanel).Tag = GlobalCache.Instance.CurBiaoDuan.BdClientGuid + "|" + FileType.BYDocument;
            }

            BiaoDuanInfoEx infoEx = new BiaoDuanInfoEx();

            //如果是北京平台且为补遗文件,排除
            if (GlobalCache.Instance.CurTemplate.AreaName == "bjzwdt")
            {
                // For area bjzwdt the IsBJPT extension value decides which of two documents is
                // left out by name.
                if (infoEx.GetExValue("IsBJPT") == "true")
                {
                    sqlContent += " and docName not like '%补遗文件%'";
                }
                else
                {
                    sqlContent += " and docName not like '%其他需要澄清或修改的内容%'";
                }
            }

            // This is the table's shared DefaultView, so the filter and sort set here stay on it
            // for whoever reads it next.
            DataView dv =  GlobalCache.Instance.CurTemplate.dsTemplate.Tables["TemplatePIndex"].DefaultView;
            dv.RowFilter = sqlContent;
            dv.Sort = "indexid";
            ImageList lstImg = new ImageList();
            lstImg.ImageSize = new Size(16, 16);
            int k = 0;
            // Loads dv.Count + 4 icons from images/MenuZT named 0.png, 1.png and so on. At the
            // first missing number, counting jumps to 4 and the same slot is retried, so with
            // 2.png absent the list holds 0, 1, 4, 5 and onward. The loop only ends once enough
            // files have been found.
            for (int i = 0; i < dv.Count+4; i++)
            {
                string strimagepad = Application.StartupPath + "/images/MenuZT/" + k.ToString() + ".png";
                if (!File.Exists(strimagepad))
                {
                    k = 4;
                    i--;
                }
                else
                {
                    lstImg.Images.Add(Image.FromFile(strimagepad));
                    k++;
                }
            }
            // Entry i takes icon i, and each part of a multi-part entry takes icon ci.
            for (int i = 0; i < dv.Count; i++)
            {
                // A Content value with '|' describes several entries: the text after its first '='
                // is split on '&', and in each part the text three characters past its first '-'
                // is a CIndexID, looked up for the menu name and, in TemplatePIndex, for the file
                // type.
                if (dv[i]["Content"].ToString().Contains("|"))
                {
                    //如果是多个串写的    
                    string strPIndexIDS = dv[i]["Content"].ToString();
                    string[] strMenuS = strPIndexIDS.Substring(strPIndexIDS.IndexOf("=") + 1).Split('&');
                    DataView dvPIndex = new DataView(GlobalCache.Instance.CurTemplate.dsTemplate.Tables["TemplatePIndex"]);
                    DataView dvCIndex = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["TemplateCIndex"].DefaultView;
                    for (int ci = 0; ci < strMenuS.Length; ci++)
                    {
                        string strCIndexID = strMenuS[ci].Substring(strMenuS[ci].IndexOf("-") + 3);//取后边的
                        dvCIndex.RowFilter = "CIndexID='" + strCIndexID.Trim() + "'";
                        EpListBoxItem menu = new EpListBoxItem();
                        menu.Text = dvCIndex[0]["MenuName"].ToString() + strTitle;
                        menu.Image = lstImg.Images[ci];

                        dvPIndex.RowFilter = "PIndexID='" + strCIndexID.Trim() + "'";
                        // Main-document parts get a Tag ending in their TempletType, supplement
                        // parts one ending in FileType=5; parts of any other type get no Tag.
                        if (dvPIndex[0]["FileType"].ToString() == ((int)FileType.ZBDocument).ToString())
                        {
                            menu.Tag = strCIndexID + "|" + GlobalParams.TemplateField + "|FileType=" + dvPIndex[0]["TempletType"].ToString();
                        }
                        else if (dvPIndex[0]["FileType"].ToString() == "5")
                        {
                            menu.Tag = strCIndexID + "|" + GlobalParams.TemplateField + "|FileType=5";
                        }
                        // Both filters are cleared after each part, since dvCIndex is the shared
                        // DefaultView of TemplateCIndex.
                        dvPIndex.RowFilter = "";
                        menus.Items.Add(menu);
                        dvCIndex.RowFilter = "";
                    }
                }
                else
                {
                    // A plain entry keeps its Content value as Tag, the "id|..." string that
                    // lv_SelectedIndexChanged parses.
                    EpListBoxItem menu = new EpListBoxItem();
                    menu.Text = dv[i]["docName"].ToString() + strTitle;
                    menu.Image = lstImg.Images[i];
                    menu.Tag = dv[i]["Content"].ToString();
                    menus.Items.Add(menu);
                }
            }
            menus.MouseClick += lv_SelectedIndexChanged;
        }      

        /// <summary>
        /// Loads the page for the selected entry into panelMain. It is every list's MouseClick
        /// handler and is also called directly with e null.
        /// </summary>
        private void lv_SelectedIndexChanged(object sender, EventArgs e)
        {
            EpNavListBox lv = sender as EpNavListBox;
            if (lv.SelectedItems.Count == 0)
                return;
            EpListBoxItem item = ((EpListBoxItem)lv.SelectedItem);
            if (item == null) return;
            // An empty panelMain forgets the last item, so the same entry can be loaded again
            // after the panel was cleared.
            if (panelMain.Controls.Count == 0)
                OldItem = null;
            if (OldItem == item)
                return;
            lv.Invalidate();

            // The old page stops reporting changes to the title and is closed before the new one
            // takes its place.
            if (oldFrm != null)
            {
                oldFrm.Change -= new EventHandler<EpNoticeEventArgs>(_OnChange);
                oldFrm.CloseEpForm();
            }

            string url = item.Tag.ToString();
            // ModuleID is the text before the first '|' with anything up to the url's last '/'
            // removed; a Tag "BSGC|..." gives BSGC.
            string ModuleID = url.Substring(0, url.IndexOf("|")).Substring(url.LastIndexOf("/") + 1);//章节ID

            //标书构成章节特殊处理
            if (ModuleID == "BSGC")
            {
                // The text from nine characters past the first '|' chooses the page; the value "1"
                // may be replaced by the blocks below, which read BdLXName from the single
                // ZBGL_BaseInfo row.
                string extValue = url.Substring(url.IndexOf("|") + 9);
                // A block acts only while extValue is still "1" and the template code matches; it
                // sets extValue to the number paired with BdLXName and leaves "1" when none of the
                // three names match.
                if (extValue == "1" && GlobalCache.Instance.CurTemplate.TemplateCode == "GZ_GCZB")
                {
                    //工程施工
                    DataTable dtTemp = new DBHelper().Query_Table("select * from ZBGL_BaseInfo");//ZBGL_BaseInfo表中始终只有一条记录
                    string bdLXName = dtTemp.Rows[0]["BdLXName"].ToString();
                    string[,] temArr = {
                        {"1",ZBBDType.BD_Type_GC },
                        {"21",ZBBDType.BD_Type_YF },
                        {"22",ZBBDType.BD_Type_HW }
                    };
                    for (int i = 0; i < 3; i++)
                    {
                        if (bdLXName == temArr[i,1])
                        {
                            extValue = temArr[i, 0];
                        }
                    }
                }
                if (extValue == "1" && GlobalCache.Instance.CurTemplate.TemplateCode == "GZ_WX_YF_ZB_SJ")
                {
                    //维修工程预算
                    DataTable dtTemp = new DBHelper().Query_Table("select * from ZBGL_BaseInfo");//ZBGL_BaseInfo表中始终只有一条记录
                    string bdLXName = dtTemp.Rows[0]["BdLXName"].ToString();
                    string[,] temArr = {
                        {"91",ZBBDType.BD_Type_GC },
                        {"101",ZBBDType.BD_Type_YF },
                        {"111",ZBBDType.BD_Type_HW }
                    };
                    for (int i = 0; i < 3; i++)
                    {
                        if (bdLXName == temArr[i, 1])
                        {
                            extValue = temArr[i, 0];
                        }
                    }
                }
                if (extValue == "1" && GlobalCache.Instance.CurTemplate.TemplateCode == "GZ_WX_YF_ZB_SJ")
                {
                    //维修工程预算
                    DataTable dtTemp = new DBHelper().Query_Table("select * from ZBGL_BaseInfo");//ZBGL_BaseInfo表中始终只有一条记录
                    string bdLXName = dtTemp.Rows[0]["BdLXName"].ToString();
                    string[,] temArr = {
                        {"91",ZBBDType.BD_Type_GC },
                        {"101",ZBBDType.BD_Type_YF },
                        {"111",ZBBDType.BD_Type_HW }
                    };
                    for (int i = 0; i < 3; i++)
                    {
                        if (bdLXName == temArr[i, 1])
                        {
                            extValue = temArr[i, 0];
                        }
                    }
                }
                // Later blocks for a template are reached only with extValue still "1", that is,
                // when no earlier table for it matched.
                if (extValue == "1" && GlobalCache.Instance.CurTemplate.TemplateCode == "GZ_WXSG")
                {
                    //维修工程预算
                    DataTable dtTemp = new DBHelper().Query_Table("select * from ZBGL_BaseInfo");//ZBGL_BaseInfo表中始终只有一条记录
                    string bdLXName = dtTemp.Rows[0]["BdLXName"].ToString();
                    string[,] temArr = {
                        {"47",ZBBDType.BD_Type_GC },
                        {"57",ZBBDType.BD_Type_YF },
                        {"67",ZBBDType.BD_Type_HW }
                    };
                    for (int i = 0; i < 3; i++)
                    {
                        if (bdLXName == temArr[i, 1])
                        {
                            extValue = temArr[i, 0];
                        }
                    }
                }
                //维修工程，基本存在装修情况，所有的文件都不同，只能每个文件都写
                if (extValue == "1" && GlobalCache.Instance.CurTemplate.TemplateCode == "GZ_WXSG")
                {
                    DataTable dtTemp = new DBHelper().Query_Table("select * from ZBGL_BaseInfo");//ZBGL_BaseInfo表中始终只有一条记录
                    string bdLXName = dtTemp.Rows[0]["BdLXName"].ToString();
                    string[,] temArr = {
                        {"16",ZBBDType.BD_Type_GC },
                        {"20",ZBBDType.BD_Type_YF },
                        {"43",ZBBDType.BD_Type_HW }
                    };
                    for (int i = 0; i < 3; i++)
                    {
                        if (bdLXName == temArr[i, 1])
                        {
                            extValue = temArr[i, 0];
                        }
                    }
                }
                if (extValue == "1" && GlobalCache.Instance.CurTemplate.TemplateCode == "GZ_WXSG")
                {
                    DataTable dtTemp = new DBHelper().Query_Table("select * from ZBGL_BaseInfo");//ZBGL_BaseInfo表中始终只有一条记录
                    string bdLXName = dtTemp.Rows[0]["BdLXName"].ToString();
                    string[,] temArr = {
                        {"92",ZBBDType.BD_Type_GC },
                        {"99",ZBBDType.BD_Type_YF },
                        {"108",ZBBDType.BD_Type_HW }
                    };
                    for (int i = 0; i < 3; i++)
                    {
                        if (bdLXName == temArr[i, 1])
                        {
                            extValue = temArr[i, 0];
                        }
                    }
                }
                if (extValue == "1" && GlobalCache.Instance.CurTemplate.TemplateCode == "GZ_WXSG")
                {
                    DataTable dtTemp = new DBHelper().Query_Table("select * from ZBGL_BaseInfo");//ZBGL_BaseInfo表中始终只有一条记录
                    string bdLXName = dtTemp.Rows[0]["BdLXName"].ToString();
                    string[,] temArr = {
                        {"21",ZBBDType.BD_Type_GC },
                        {"25",ZBBDType.BD_Type_YF },
                        {"48",ZBBDType.BD_Type_HW }
                    };
                    for (int i = 0; i < 3; i++)
                    {
                        if (bdLXName == temArr[i, 1])
                        {
                            extValue = temArr[i, 0];
                        }
                    }
                }
                if (extValue == "1" && GlobalCache.Instance.CurTemplate.TemplateCode == "GZ_WXSG")
                {
                    DataTable dtTemp = new DBHelper().Query_Table("select * from ZBGL_BaseInfo");//ZBGL_BaseInfo表中始终只有一条记录
                    string bdLXName = dtTemp.Rows[0]["BdLXName"].ToString();
                    string[,] temArr = {
                        {"44",ZBBDType.BD_Type_GC },
                        {"52",ZBBDType.BD_Type_YF },
                        {"64",ZBBDType.BD_Type_HW }
                    };
                    for (int i = 0; i < 3; i++)
                    {
                        if (bdLXName == temArr[i, 1])
                        {
                            extValue = temArr[i, 0];
                        }
                    }
                }

                // The resulting value is looked up as a MenuName in TemplateCIndex and its
                // PIndexID in TemplatePIndex; a miss in either is raised as a system-type error.
                var dv = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["TemplateCIndex"].DefaultView;
                dv.RowFilter = "MenuName='" + extValue + "' ";
                if (dv.Count == 0)
                {
                    throw new EpToolException("没有找到该节点。请联系软件开发公司。", EpToolException.ExceptionType.System);
                }
                var dv2 = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["TemplatePIndex"].DefaultView;
                dv2.RowFilter = "indexid='" + dv[0]["PIndexID"].ToString() + "' ";
                if (dv2.Count == 0)
                {
                    throw new EpToolException("没有找到该节点。请联系软件开发公司。", EpToolException.ExceptionType.System);
                }
                string ff = dv2[0]["PIndexID"].ToString();
                // The page is an .ascx file under the template directory, in folders for the
                // template code and guid, named after the PIndexID with '/' removed; its file URI
                // reaches the page as UcPath.
                string strLclPath = FileOpi.GetTemplateDir() + "/" + GlobalCache.Instance.CurTemplate.TemplateCode + "/" + GlobalCache.Instance.CurTemplate.TemplateGuid + "/" + ff.Replace("/", "") + ".ascx";
                // A page already hosted in panelMain is reused; otherwise one comes from the form
                // cache under "frm" plus the PIndexID.
                BaseForm frmb = (ControlMethod.FindControl(panelMain, "frm" + ff) as BaseForm);
                if (frmb == null)
                    frmb = ControlMethod.GetFormFromHash("frm" + ff) as BaseForm;
                oldFrm = frmb;
                Uri uri = new Uri("file:///" + strLclPath);
                //对url进行转化：strUrlCurrent是处理后的当前url
                Dictionary<string, object> urldic = SplitUrl(url, item.Text);
                urldic.Add("UcPath", uri);

                // The page is hosted as a child: not top-level, filling the panel, and told which
                // client guid and file type it edits from the list parent's Tag.
                frmb.TopLevel = false;
                string[] tuple = lv.Parent.Tag.ToString().Split('|');
                frmb.ClientGuid = tuple[0];
                frmb.cFileType = (FileType)Enum.Parse(typeof(FileType), tuple[1], true);
                frmb.param = urldic;
                frmb.Dock = DockStyle.Fill;
                frmb.Change += new EventHandler<EpNoticeEventArgs>(_OnChange);
                Application.DoEvents();
                // Only the panel returned by GetMailPanel goes into panelMain, not the form
                // itself.
                panelMain.Controls.Clear();
                panelMain.Controls.Add(frmb.GetMailPanel());
                frmb.Show();
                // Mono makes no handle for a shown page without a parent, so its Load would never
                // run; CreateControl makes one (and a window of its own, which is hidden again).
                frmb.CreateControl();
                frmb.Visible = false;
                OldItem = item;
            }
            else
            {
                //缓存页面处理
                string chcheUrl = "frm" + url.Substring(0, url.IndexOf("|")).Substring(url.LastIndexOf("/") + 1);
                //查找当前在打开在主窗体【panelMain】上的子窗体
                BaseForm frmB = (ControlMethod.FindControlName(panelMain, chcheUrl) as BaseForm);
                // Other entries use "frm" plus ModuleID both to find a hosted page by name and as
                // the cache key when none is hosted.
                if (frmB == null)//如果当前子窗体没有在panelMain上打开，则把该窗体的信息保存到hash表中，并把它从hash表中取出
                    frmB = ControlMethod.GetFormFromHash(chcheUrl) as BaseForm;

                oldFrm = frmB;
                frmB.TopLevel = false;
                string[] tuple2 = lv.Parent.Tag.ToString().Split('|');
                frmB.ClientGuid = tuple2[0];
                frmB.cFileType = (FileType)Enum.Parse(typeof(FileType), tuple2[1], true);
                frmB.param = SplitUrl(url, item.Text);
                frmB.Dock = DockStyle.Fill;
                frmB.Change += new EventHandler<EpNoticeEventArgs>(_OnChange);
                // A disposed cached page is not shown; panelMain keeps its old content and OldItem
                // is not updated.
                if (!frmB.IsDisposed)
                {
                    panelMain.Controls.Clear();
                    panelMain.Controls.Add(frmB.GetMailPanel());
                    frmB.Show();
                    frmB.CreateControl();
                    frmB.Visible = false;
                    OldItem = item;
                }
            }

            panelMain.Text = ((EpListBoxItem)lv.SelectedItems[0]).Text;
            lv.Invalidate();
        }

        /// <summary>
        /// Turns the query part of a Tag into page parameters. Only a string with exactly one '?'
        /// is parsed: "x?a=1&amp;b=2" gives a=1 and b=2, plus MenuName. A pair without '=' throws
        /// IndexOutOfRangeException, and a repeated key, MenuName included, throws
        /// ArgumentException from Add.
        /// </summary>
        private Dictionary<string, object> SplitUrl(string ModuleUrl, string MenuName)
        {
            Dictionary<string, object> retDic = new Dictionary<string, object>();
            //对url进行处理
            string[] pathAll = ModuleUrl.Split('?');
            if (pathAll.Length == 2)
            {
                string[] cItems = pathAll[1].Split('&');
                string[] item;
                foreach (var i in cItems)
                {
                    item = i.Split('=');
                    retDic.Add(item[0], item[1]);
                }
            }
            retDic.Add("MenuName", MenuName);
            return retDic;
        }

        /// <summary>
        /// 表单变化
        /// </summary>  
        private void _OnChange(object sender, EpNoticeEventArgs e)
        {
            // Marshalled only once the window handle exists; before that the update runs on the
            // calling thread.
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.Invoke(new EventHandler<EpNoticeEventArgs>(_OnChange), sender, e);
                return;
            }
            // When ZBContext doesn't set the title itself, it is built from SoftName,
            // CurSoftVersion and sysname, the saved file path if there is one, and a trailing '*'
            // when the page reports unsaved changes.
            if (!ZBContext.Instance.ChageFormBasicInfo(this, ucStatus))
            {
                string myText = "";
                myText += Frame_Config.GetConfigValue("SoftName");
                myText += Frame_Config.GetConfigValue("CurSoftVersion") + " " + AppSetting.ConfigGetValue("sysname");
                if (!string.IsNullOrEmpty(GlobalCache.Instance.CurBiaoDuan.SaveProFilePath))
                {
                    myText += "[当前标段文件：" + GlobalCache.Instance.CurBiaoDuan.SaveProFilePath + "]";
                }
                if (e.NeedSave)
                    myText += "*";
                this.Text = myText;
            }

            string strCode = e.ChangeCode;
            switch (strCode)
            {
                // Change_DY means the clarification rounds changed: their lists are rebuilt and
                // the shown page removed.
                case "Change_DY":
                    DrawDyMenu();
                    panelMain.Controls.Clear();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 软件自动保存过程
        /// </summary>
        /// <param name="MilliSeconds"></param>
        private void SaveProcess(int MilliSeconds)
        {
            // Runs on the UI thread and sleeps in 100 ms steps; 500 gives 5 steps of 20, reaching
            // 100, and vl times the step count never exceeds 100. A value below 100 makes
            // millSecond 0, and the division that follows throws.
            this.tsProcess.Visible = true;
            int millSecond = MilliSeconds / 100;
            int vl = 100 / millSecond;
            tsProcess.Minimum = 0;
            tsProcess.Maximum = 100;
            tsProcess.Value = 0;
            for (int i = 0; i < millSecond; i++)
            {
                System.Threading.Thread.Sleep(100);
                // 调用，进度条向前推进
                tsProcess.Value += vl;
            }
            tsProcess.Visible = false;
        }
        #endregion 公共方法

        #region 侧边拦答疑处理
        /// <summary>
        /// Rebuilds the clarification group from DyList: one sub-panel with its own list per row,
        /// the row count in the caption, the group hidden when there are no rows, and the first
        /// sub-panel expanded.
        /// </summary>
        public void DrawDyMenu()//保存后刷新
        {
            DataTable tb = new DB_ZBGL_DyList().GetList("").Tables[0];
            xPanelDy.Text = string.Format("澄清和修改 ({0})", tb.Rows.Count.ToString());
            xpplDy.XPanderPanels.Clear();
            #region 添加面板
            if (tb.Rows.Count == 0)
            {
                xPanelDy.Visible = false;
            }
            else
            {
                xPanelDy.Visible = true;
            }
            foreach (DataRowView dr in tb.DefaultView)
            {
                XPanderPanel xPanel = AddDyPanelAndMenu(Convert.ToInt32(dr["Dynum"]), Convert.ToString(dr["ClientGuid"]), Convert.ToDateTime(dr["CreateDate"]));
                xPanel.PanelExpanding += new EventHandler<XPanderStateChangeEventArgs>(Panel_Expanding);
                xPanel.SizeChanged += new EventHandler(Panel_Expanding);
                xPanel.ExpandClick += new EventHandler<EventArgs>(xPanel_PanelExpanding);
            }
            if (xpplDy.XPanderPanels.Count > 0)
                xpplDy.XPanderPanels[0].Expand = true;
             
            //标题栏单击事件
            this.xPanelZb.PanelExpanding += new EventHandler<XPanderStateChangeEventArgs>(xPanel_PanelExpanding);
            this.xPanelDy.PanelExpanding += new EventHandler<XPanderStateChangeEventArgs>(xPanel_PanelExpanding);
            this.xPanelBd.PanelExpanding += new EventHandler<XPanderStateChangeEventArgs>(xPanel_PanelExpanding);
            #endregion
        }

        /// <summary>
        /// When a group expands with a project open, its first entry is selected and loaded; in the
        /// clarification group, that of the first expanded round. An empty list stops it.
        /// </summary>
        private void xPanel_PanelExpanding(object sender, EventArgs e)
        {
            int i = 0;
            XPanderPanel Current = sender as XPanderPanel;

            if (Current.Controls.Count == 0)
                return;
            if (Current.Name == "xPanelDy")//答疑折叠面板
            {
                foreach (XPanderPanel xPanel in (Current.Controls[0] as XPanderPanelList).XPanderPanels)//循环每个答疑子面板
                {
                    if (xPanel.Expand && ZBContext.Instance.IsOpened)
                    {
                        if ((xPanel.Controls[0] as EpNavListBox).Items.Count == 0)
                            return;
                        (xPanel.Controls[0] as EpNavListBox).SelectedIndex = i;
                        lv_SelectedIndexChanged((xPanel.Controls[0] as EpNavListBox), null);
                        (xPanel.Controls[0] as EpNavListBox).TopIndex = i;
                        break;
                    }
                }
            }
            else
            {
                if ((Current.Controls[0] as EpNavListBox).Items.Count == 0)
                    return;
                if (Current.Expand && ZBContext.Instance.IsOpened)
                {
                    (Current.Controls[0] as EpNavListBox).SelectedIndex = i;
                    lv_SelectedIndexChanged((Current.Controls[0] as EpNavListBox), null);
                    (Current.Controls[0] as EpNavListBox).TopIndex = i;
                }
            }
        }

        /// <summary>
        /// 动态添加Panel（老设计）
        /// </summary>
        /// <param name="intDaYiCnt"></param>
        /// <param name="ClientGuid"></param>
        /// <param name="CreateDate"></param>
        private XPanderPanel AddDyPanelAndMenu(int intDaYiCnt, string ClientGuid, DateTime? CreateDate)
        {
            //通过代码生成Panel (第N次答疑)
            XPanderPanel xPanel = new XPanderPanel();
            // The caption gives the round number in Chinese numerals through GetChsNum.
            xPanel.Text = "第 " + ComFunction.GetChsNum(intDaYiCnt) + " 次招标澄清或修改";//Panel的名称
            xPanel.Expand = true;
            // The Tag set here is what lv_SelectedIndexChanged reads through the list's parent;
            // DrawMenu neither sets nor reads Parent for DYDocument, so the list can be filled
            // before it is added to the panel.
            xPanel.Tag = ClientGuid + "|" + FileType.DYDocument;
            xPanel.Dock = DockStyle.Fill;
            xpplDy.XPanderPanels.Add(xPanel);

            //添加左侧答疑菜单
            EpNavListBox eli = new EpNavListBox();
            eli.Name = "dymenu_" + intDaYiCnt.ToString();
            eli.Dock = DockStyle.Fill;
            DrawMenu(eli, FileType.DYDocument);
            xPanel.Controls.Add(eli);
            return xPanel;
        }

        /// <summary>
        /// Redraws the clarification rounds once a sub-panel has been removed.
        /// </summary>
        private void xpplDy_ControlRemoved(object sender, ControlEventArgs e)
        {
            DrawDyMenu();
        }

        /// <summary>
        /// Asks before a round is removed: on yes it is deleted by the guid in the panel Tag, the
        /// caption count refreshed and the shown page cleared, and removal goes ahead; on no the
        /// removal is cancelled. Errors are logged and thrown on.
        /// </summary>
        private void xpplDy_ControlRemoving(object sender, CancelEventArgs e)//删除答疑
        {
            if (EpMsgBox.ShowQuestionYesNo("是否确实需要删除该答疑内容?"))
            {
                try
                {
                    XPanderPanel pnlRemove = (XPanderPanel)sender;
                    string[] tuple = ((XPanderPanel)sender).Tag.ToString().Split('|');//当前选中的答疑标书的clientGuid
                    new BrivoFen.Bizlogic.Logic.Dyinfo().DeleteDy(tuple[0]);
                    pnlRemove.PanelExpanding -= new System.EventHandler<XPanderStateChangeEventArgs>(xPanel_PanelExpanding);

                    DataTable tb = new DB_ZBGL_DyList().GetList("").Tables[0];
                    xPanelDy.Text = string.Format("澄清和修改 ({0})", tb.Rows.Count.ToString());
                    if (tb.Rows.Count == 0)
                    {
                        xPanelDy.Visible = false;
                    }

                    panelMain.Controls.Clear();

                }
                catch (Exception ex)
                {
                    GlobalCache.Instance.Log.Error("关闭答疑文件：", ex);
                    throw ex;
                }
                e.Cancel = false;
                return;
            }
            e.Cancel = true;
        }
        #endregion
        
        #region 关闭处理
        /// <summary>
        /// Closing waits while the menus are locked or IsBusy is set. Otherwise the page is closed,
        /// everything saved, the CA session closed, and the process killed in finally, so it ends
        /// even when closing the CA session throws.
        /// </summary>
        private void frmFrame_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!ucMainMenu.Enabled || IsBusy)
            {
                MsgBox.ShowInformation("系统正在加载中，请等待。");
                e.Cancel = true;
                return;
            }
            if (!e.Cancel)
            {
                if (oldFrm != null)
                    oldFrm.CloseEpForm();
                SaveAll(true);
                try
                {
                    AlvoRioCA.EpCAClose();
                }
                catch
                {
                }
                finally
                {
                    Process.GetCurrentProcess().Kill();
                }
            }
        }

        private void timer_Save_Tick(object sender, EventArgs e)
        {
            if (!ucMainMenu.Enabled || IsBusy)//如果当前正在操作中暂停备份功能
                return;
            // Stopped for the duration because the DoEvents loops below would otherwise let a new
            // tick start inside this one; it restarts at the end.
            timer_Save.Enabled = false;

            // The save and the backup each run on a background thread, but this handler waits for
            // both. The message pump keeps the window repainting meanwhile and runs what the threads
            // hand to it (the title, the menu lock, a backup error). The save must finish
            // before the backup starts, so the backup copies the freshly written file.
            Thread thrd = new Thread(GlobalCache.Instance.CurBiaoDuan.ProcessSave);
            thrd.IsBackground = true;
            thrd.Start();
            while (thrd.IsAlive)
            {
                Application.DoEvents();
            }

            Thread thrdSaveFile = new Thread(new ParameterizedThreadStart(this.BackUp));
            thrdSaveFile.IsBackground = true;
            thrdSaveFile.Start(true);
            while (thrdSaveFile.IsAlive)
            {
                Application.DoEvents();
            }
            timer_Save.Enabled = true;
        }

        /// <summary>
        /// 备份文件
        /// </summary>
        private void BackUp(object isAutoSave)
        {
            // An automatic backup yields to running work; a manual call passes false and always
            // goes on.
            if ((bool)isAutoSave && IsBusy) 
            {
                return;
            }
            if ((bool)isAutoSave)//如果是用户操作商城文件，则不提示
            {
                if (string.IsNullOrEmpty(AutoSaveNotice))
                    AutoSaveNotice = ConfigurationManager.AppSettings["AutoSaveNotice"];//"0-不进行通知 1-进行通知
                if (AutoSaveNotice == "1")
                {
                    PopFrm(this);
                }
            }
            try
            {
                // From the timer this runs on a worker thread, so UI changes go through Invoke;
                // called from SaveAll it runs on the UI thread, where Invoke runs the delegate
                // directly.
                this.Invoke((MethodInvoker)delegate { this.ucMainMenu.Enabled = false; this.navToolLeft.Enabled = false; });
                IsBusy = true;
                // Backups go to a folder under the current directory, named after WorkProName plus
                // _1 to _10 or _Backup and the project extension. An unsaved project has no source
                // path and returns early, with finally still unlocking the menus.
                string currFileDir = FileOpi.GetCurrentDir() + "/备份文件/";
                FileOpi.CreateDir(currFileDir, false);
                string sourceFilePath = GlobalCache.Instance.CurBiaoDuan.SaveProFilePath;
                if (string.IsNullOrEmpty(sourceFilePath))
                    return;
                string saveDir = currFileDir + "/" + GlobalCache.Instance.CurBiaoDuan.WorkProName;
                string ext = "." + GlobalParams.SaveProFileExtends;
                // Finds the first free slot from 1 to 10; when all ten exist, i ends at 11.
                // Example: _1 to _3 present gives 4.
                int i = 1;
                for (; i <= 10; i++)
                {
                    if (i == 10)
                    {
                        if (File.Exists(saveDir + "_" + i.ToString() + ext))
                            continue;
                        else
                            break;
                    }

                    if (File.Exists(saveDir + "_" + i.ToString() + ext) == false)
                        break;
                }//i当前idx索引，用这个来备份
                // Any free slot takes a copy of the project file, provided that file exists.
                if (i < 10)
                {
                    if (File.Exists(sourceFilePath))
                    {
                        File.Copy(sourceFilePath, saveDir + "_" + i.ToString() + ext);
                    }
                }
                else if (i == 10)
                {
                    if (File.Exists(sourceFilePath))
                    {
                        File.Copy(sourceFilePath, saveDir + "_" + i.ToString() + ext);
                    }
                }
                else//有10份副本 覆盖最老的文件
                {
                    // All ten numbered slots exist, so the oldest is dropped and the rest shift
                    // down one: slots 2 to 10 become 1 to 9. The rolling "_Backup" copy then fills
                    // slot 10, and the current file becomes the new "_Backup".
                    File.Delete(saveDir + "_" + 1.ToString() + ext);
                    for (int j = 2; j <= 10; j++)
                    {
                        if (File.Exists(saveDir + "_" + j.ToString() + ext))
                        {
                            File.Move(saveDir + "_" + j.ToString() + ext, saveDir + "_" + (j - 1).ToString() + ext);
                        }
                    }
                    if (File.Exists(saveDir + "_Backup" + ext))
                    {
                        File.Move(saveDir + "_Backup" + ext, saveDir + "_10" + ext);//用最近做的备份补齐第10份
                    }
                    if (File.Exists(sourceFilePath))
                    {
                        File.Copy(sourceFilePath, saveDir + "_Backup" + ext);
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalCache.Instance.Log.Error("备份文件时出现异常", ex);
                this.Invoke((MethodInvoker)delegate { MsgBox.ShowError("备份文件时出现异常：" + ex.Message + "，请确认一下文件路径是否正确。并联系软件技术服务人员。"); });
            }
            finally
            {
                IsBusy = false;
                this.Invoke((MethodInvoker)delegate { this.ucMainMenu.Enabled = true; this.navToolLeft.Enabled = true; });
            }
        }
        /// <summary>
        /// Shows a ScrollForm notice; from a worker thread the call is re-sent through panelMain's
        /// Invoke.
        /// </summary>
        delegate void PopFrmDlg(Control frm);
        private void PopFrm(Control mainfrm)
        {
            if (this.InvokeRequired)
            {
                PopFrmDlg dlg = new PopFrmDlg(PopFrm);
                panelMain.Invoke(dlg, mainfrm);
                return;
            }
            var frm = new ScrollForm();
            frm.frmhome = this;
            frm.ScrollShow();
        }
        #endregion

        #region 网页认证

        /// <summary>
        /// Close runs frmFrame_FormClosing, which saves before the process ends; a busy window
        /// refuses to close and the check repeats at the next tick.
        /// </summary>
        private void chkTimer_Tick(object sender, EventArgs e)
        {
            if (!frmScreen.CheckSoft(false))
            {
                this.Close();
            }
        }

        #endregion

        #region 面板尺寸处理

        /// <summary>
        /// Re-applies the list's style to the panel's new size.
        /// </summary>
        private void xPanelZb_SizeChanged(object sender, EventArgs e)
        {
            listViewZb.SetDefaultStyle(xPanelZb);
        }

        /// <summary>
        /// A list with no visible height is left alone; otherwise its style is fitted to the panel,
        /// with DoEvents so the new size has been laid out.
        /// </summary>
        private void Panel_Expanding(object sender, EventArgs e)
        {
            XPanderPanel xPanel = sender as XPanderPanel;
            if (xPanel.Controls[0].ClientSize.Height <= 0)
                return;
            Application.DoEvents();
            (xPanel.Controls[0] as EpNavListBox).SetDefaultStyle(xPanel);
            Application.DoEvents();
        }

        #endregion

        /// <summary>
        /// Releases the designer components, which own both timers and the image list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the left group with its three panels, and the main panel. timer_Save starts at
        /// 180000 ms but is only enabled, with the configured interval, once a project opens;
        /// chkTimer gets its interval in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelLeft = new BSE.Windows.Forms.Panel();
            this.xpplMain = new BSE.Windows.Forms.XPanderPanelList();
            this.xPanelZb = new BSE.Windows.Forms.XPanderPanel();
            this.listViewZb = new Alvorio.CtlSkin.EpNavListBox();
            this.xPanelDy = new BSE.Windows.Forms.XPanderPanel();
            this.xpplDy = new BSE.Windows.Forms.XPanderPanelList();
            this.xPanelBd = new BSE.Windows.Forms.XPanderPanel();
            this.listViewBd = new Alvorio.CtlSkin.EpNavListBox();
            this.imglist_Menu = new System.Windows.Forms.ImageList(this.components);
            this.timer_Save = new System.Windows.Forms.Timer(this.components);
            this.panelMain = new System.Windows.Forms.Panel();
            this.chkTimer = new System.Windows.Forms.Timer(this.components);
            this.panelLeft.SuspendLayout();
            this.xpplMain.SuspendLayout();
            this.xPanelZb.SuspendLayout();
            this.xPanelDy.SuspendLayout();
            this.xPanelBd.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelLeft.AssociatedSplitter = null;
            this.panelLeft.BackColor = System.Drawing.Color.Transparent;
            this.panelLeft.CaptionFont = new System.Drawing.Font("宋体", 12F);
            this.panelLeft.CaptionHeight = 32;
            this.panelLeft.Controls.Add(this.xpplMain);
            this.panelLeft.CustomColors.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.panelLeft.CustomColors.CaptionCloseIcon = System.Drawing.SystemColors.ControlText;
            this.panelLeft.CustomColors.CaptionExpandIcon = System.Drawing.SystemColors.ControlText;
            this.panelLeft.CustomColors.CaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.panelLeft.CustomColors.CaptionGradientEnd = System.Drawing.SystemColors.ButtonFace;
            this.panelLeft.CustomColors.CaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.panelLeft.CustomColors.CaptionSelectedGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.panelLeft.CustomColors.CaptionSelectedGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.panelLeft.CustomColors.CaptionText = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(144)))), ((int)(((byte)(177)))));
            this.panelLeft.CustomColors.CollapsedCaptionText = System.Drawing.SystemColors.ControlText;
            this.panelLeft.CustomColors.ContentGradientBegin = System.Drawing.SystemColors.ButtonFace;
            this.panelLeft.CustomColors.ContentGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.panelLeft.CustomColors.InnerBorderColor = System.Drawing.SystemColors.Window;
            this.panelLeft.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.panelLeft.ForeColor = System.Drawing.Color.Black;
            this.panelLeft.Image = null;
            this.panelLeft.Location = new System.Drawing.Point(5, 115);
            this.panelLeft.MinimumSize = new System.Drawing.Size(32, 32);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Padding = new System.Windows.Forms.Padding(1);
            this.panelLeft.ShowCaptionbar = false;
            this.panelLeft.ShowTransparentBackground = false;
            this.panelLeft.Size = new System.Drawing.Size(203, 478);
            this.panelLeft.TabIndex = 32;
            this.panelLeft.Text = "panelLeft";
            this.panelLeft.ToolTipTextCloseIcon = null;
            this.panelLeft.ToolTipTextExpandIconPanelCollapsed = "Expand";
            this.panelLeft.ToolTipTextExpandIconPanelExpanded = "Collapse";
            // 
            // xpplMain
            // 
            this.xpplMain.BackColor = System.Drawing.Color.White;
            this.xpplMain.CaptionStyle = BSE.Windows.Forms.CaptionStyle.Normal;
            this.xpplMain.Controls.Add(this.xPanelZb);
            this.xpplMain.Controls.Add(this.xPanelDy);
            this.xpplMain.Controls.Add(this.xPanelBd);
            this.xpplMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xpplMain.GradientBackground = System.Drawing.Color.Empty;
            this.xpplMain.Location = new System.Drawing.Point(1, 1);
            this.xpplMain.Name = "xpplMain";
            this.xpplMain.PanelColors = null;
            this.xpplMain.Size = new System.Drawing.Size(201, 476);
            this.xpplMain.TabIndex = 0;
            this.xpplMain.Text = "xpplMain";
            // 
            // xPanelZb
            // 
            this.xPanelZb.CaptionFont = new System.Drawing.Font("宋体", 11F);
            this.xPanelZb.CaptionHeight = 46;
            this.xPanelZb.Controls.Add(this.listViewZb);
            this.xPanelZb.CustomColors.BackColor = System.Drawing.Color.White;
            this.xPanelZb.CustomColors.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(184)))), ((int)(((byte)(184)))));
            this.xPanelZb.CustomColors.CaptionCheckedGradientBegin = System.Drawing.Color.Empty;
            this.xPanelZb.CustomColors.CaptionCheckedGradientEnd = System.Drawing.Color.Empty;
            this.xPanelZb.CustomColors.CaptionCheckedGradientMiddle = System.Drawing.Color.Empty;
            this.xPanelZb.CustomColors.CaptionCloseIcon = System.Drawing.SystemColors.ControlText;
            this.xPanelZb.CustomColors.CaptionExpandIcon = System.Drawing.SystemColors.ControlText;
            this.xPanelZb.CustomColors.CaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.xPanelZb.CustomColors.CaptionGradientEnd = System.Drawing.SystemColors.ButtonFace;
            this.xPanelZb.CustomColors.CaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.xPanelZb.CustomColors.CaptionPressedGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(188)))), ((int)(((byte)(235)))));
            this.xPanelZb.CustomColors.CaptionPressedGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(188)))), ((int)(((byte)(235)))));
            this.xPanelZb.CustomColors.CaptionPressedGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(188)))), ((int)(((byte)(235)))));
            this.xPanelZb.CustomColors.CaptionSelectedGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(215)))), ((int)(((byte)(243)))));
            this.xPanelZb.CustomColors.CaptionSelectedGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(215)))), ((int)(((byte)(243)))));
            this.xPanelZb.CustomColors.CaptionSelectedGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(215)))), ((int)(((byte)(243)))));
            this.xPanelZb.CustomColors.CaptionSelectedText = System.Drawing.SystemColors.ControlText;
            this.xPanelZb.CustomColors.CaptionText = System.Drawing.SystemColors.ControlText;
            this.xPanelZb.CustomColors.FlatCaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.xPanelZb.CustomColors.FlatCaptionGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.xPanelZb.CustomColors.InnerBorderColor = System.Drawing.SystemColors.Window;
            this.xPanelZb.Expand = true;
            this.xPanelZb.ForeColor = System.Drawing.SystemColors.ControlText;
            this.xPanelZb.Image = null;
            this.xPanelZb.Name = "xPanelZb";
            this.xPanelZb.Size = new System.Drawing.Size(201, 384);
            this.xPanelZb.TabIndex = 0;
            this.xPanelZb.Text = "标书";
            this.xPanelZb.ToolTipTextCloseIcon = null;
            this.xPanelZb.ToolTipTextExpandIconPanelCollapsed = null;
            this.xPanelZb.ToolTipTextExpandIconPanelExpanded = null;
            this.xPanelZb.SizeChanged += new System.EventHandler(this.xPanelZb_SizeChanged);
            // 
            // listViewZb
            // 
            this.listViewZb.Back = null;
            this.listViewZb.BorderColor = System.Drawing.Color.White;
            this.listViewZb.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewZb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewZb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listViewZb.Location = new System.Drawing.Point(1, 46);
            this.listViewZb.Name = "listViewZb";
            this.listViewZb.Size = new System.Drawing.Size(199, 338);
            this.listViewZb.TabIndex = 0;
            // 
            // xPanelDy
            // 
            this.xPanelDy.CaptionFont = new System.Drawing.Font("宋体", 11F);
            this.xPanelDy.CaptionHeight = 46;
            this.xPanelDy.Controls.Add(this.xpplDy);
            this.xPanelDy.CustomColors.BackColor = System.Drawing.Color.White;
            this.xPanelDy.CustomColors.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.xPanelDy.CustomColors.CaptionCheckedGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.xPanelDy.CustomColors.CaptionCheckedGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.xPanelDy.CustomColors.CaptionCheckedGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.xPanelDy.CustomColors.CaptionCloseIcon = System.Drawing.SystemColors.ControlText;
            this.xPanelDy.CustomColors.CaptionExpandIcon = System.Drawing.SystemColors.ControlText;
            this.xPanelDy.CustomColors.CaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.xPanelDy.CustomColors.CaptionGradientEnd = System.Drawing.SystemColors.ButtonFace;
            this.xPanelDy.CustomColors.CaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.xPanelDy.CustomColors.CaptionPressedGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.xPanelDy.CustomColors.CaptionPressedGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.xPanelDy.CustomColors.CaptionPressedGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.xPanelDy.CustomColors.CaptionSelectedGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.xPanelDy.CustomColors.CaptionSelectedGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.xPanelDy.CustomColors.CaptionSelectedGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.xPanelDy.CustomColors.CaptionSelectedText = System.Drawing.SystemColors.ControlText;
            this.xPanelDy.CustomColors.CaptionText = System.Drawing.SystemColors.ControlText;
            this.xPanelDy.CustomColors.FlatCaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.xPanelDy.CustomColors.FlatCaptionGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.xPanelDy.CustomColors.InnerBorderColor = System.Drawing.SystemColors.Window;
            this.xPanelDy.ForeColor = System.Drawing.SystemColors.ControlText;
            this.xPanelDy.Image = null;
            this.xPanelDy.Name = "xPanelDy";
            this.xPanelDy.Size = new System.Drawing.Size(201, 46);
            this.xPanelDy.TabIndex = 0;
            this.xPanelDy.Text = "澄清和修改";
            this.xPanelDy.ToolTipTextCloseIcon = null;
            this.xPanelDy.ToolTipTextExpandIconPanelCollapsed = null;
            this.xPanelDy.ToolTipTextExpandIconPanelExpanded = null;
            // 
            // xpplDy
            // 
            this.xpplDy.CaptionStyle = BSE.Windows.Forms.CaptionStyle.Normal;
            this.xpplDy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xpplDy.GradientBackground = System.Drawing.Color.Empty;
            this.xpplDy.Location = new System.Drawing.Point(0, 46);
            this.xpplDy.Name = "xpplDy";
            this.xpplDy.PanelColors = null;
            this.xpplDy.Size = new System.Drawing.Size(201, 0);
            this.xpplDy.TabIndex = 0;
            // 
            // xPanelBd
            // 
            this.xPanelBd.CaptionFont = new System.Drawing.Font("宋体", 11F);
            this.xPanelBd.CaptionHeight = 46;
            this.xPanelBd.Controls.Add(this.listViewBd);
            this.xPanelBd.CustomColors.BackColor = System.Drawing.Color.White;
            this.xPanelBd.CustomColors.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.xPanelBd.CustomColors.CaptionCheckedGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.xPanelBd.CustomColors.CaptionCheckedGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.xPanelBd.CustomColors.CaptionCheckedGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.xPanelBd.CustomColors.CaptionCloseIcon = System.Drawing.SystemColors.ControlText;
            this.xPanelBd.CustomColors.CaptionExpandIcon = System.Drawing.SystemColors.ControlText;
            this.xPanelBd.CustomColors.CaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.xPanelBd.CustomColors.CaptionGradientEnd = System.Drawing.SystemColors.ButtonFace;
            this.xPanelBd.CustomColors.CaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.xPanelBd.CustomColors.CaptionPressedGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.xPanelBd.CustomColors.CaptionPressedGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.xPanelBd.CustomColors.CaptionPressedGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.xPanelBd.CustomColors.CaptionSelectedGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.xPanelBd.CustomColors.CaptionSelectedGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.xPanelBd.CustomColors.CaptionSelectedGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.xPanelBd.CustomColors.CaptionSelectedText = System.Drawing.SystemColors.ControlText;
            this.xPanelBd.CustomColors.CaptionText = System.Drawing.SystemColors.ControlText;
            this.xPanelBd.CustomColors.FlatCaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.xPanelBd.CustomColors.FlatCaptionGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.xPanelBd.CustomColors.InnerBorderColor = System.Drawing.SystemColors.Window;
            this.xPanelBd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.xPanelBd.Image = null;
            this.xPanelBd.Name = "xPanelBd";
            this.xPanelBd.Size = new System.Drawing.Size(201, 46);
            this.xPanelBd.TabIndex = 2;
            this.xPanelBd.Text = "补遗文件";
            this.xPanelBd.ToolTipTextCloseIcon = null;
            this.xPanelBd.ToolTipTextExpandIconPanelCollapsed = null;
            this.xPanelBd.ToolTipTextExpandIconPanelExpanded = null;
            // 
            // listViewBd
            // 
            this.listViewBd.Back = null;
            this.listViewBd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewBd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewBd.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listViewBd.Font = new System.Drawing.Font("宋体", 9F);
            this.listViewBd.Location = new System.Drawing.Point(1, 46);
            this.listViewBd.Name = "listViewBd";
            this.listViewBd.Size = new System.Drawing.Size(199, 0);
            this.listViewBd.TabIndex = 1;
            // 
            // imglist_Menu
            // 
            this.imglist_Menu.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imglist_Menu.ImageSize = new System.Drawing.Size(32, 32);
            this.imglist_Menu.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // timer_Save
            // 
            this.timer_Save.Interval = 180000;
            this.timer_Save.Tick += new System.EventHandler(this.timer_Save_Tick);
            // 
            // panelMain
            // 
            this.panelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMain.BackColor = System.Drawing.Color.White;
            this.panelMain.Location = new System.Drawing.Point(209, 115);
            this.panelMain.Margin = new System.Windows.Forms.Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(643, 478);
            this.panelMain.TabIndex = 37;
            // 
            // chkTimer
            // 
            this.chkTimer.Tick += new System.EventHandler(this.chkTimer_Tick);
            // 
            // frmFrame
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(857, 630);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelMain);
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = BrivoFen.Properties.Resources.Pro;
            this.Name = "frmFrame";
            this.Text = "";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFrame_FormClosing);
            this.Shown += new System.EventHandler(this.frmFrame_Shown);
            this.Controls.SetChildIndex(this.panelMain, 0);
            this.Controls.SetChildIndex(this.panelLeft, 0);
            this.panelLeft.ResumeLayout(false);
            this.xpplMain.ResumeLayout(false);
            this.xPanelZb.ResumeLayout(false);
            this.xPanelDy.ResumeLayout(false);
            this.xPanelBd.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
