/*
 * Starts the desktop application and decides, before any window opens, whether this process should
 * continue at all. The switches /reginstall, /spoon_reginstall and /unregister write or remove the
 * file-type keys under HKEY_CLASSES_ROOT through RegFile and RmRegFile, and then exit. A normal
 * start re-registers if the keys are missing and exits if another copy is running. When a project
 * file is passed and several installed copies are registered, the project's version GUID is looked
 * up in each copy's database, and the file is handed to the first copy that knows it. Exceptions
 * from the UI thread and from the AppDomain both go through DealException, which reads the shared
 * MainForm; MainForm is not assigned in this class.
 */
using System;
using System.Windows.Forms;
using BrivoFen.Bizlogic;
using System.IO;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using System.Diagnostics;
using System.Data;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections;
using AlvorioWinLib.Common;
using log4net.Config;
using Microsoft.Win32;
using static BrivoFen.Bizlogic.ProcessEventArgs;
namespace BrivoFen
{
    static class Program
    {
        /// <summary>
        /// Win32 import that ExistRunningInstance calls with command 3, which is SW_SHOWMAXIMIZED,
        /// to restore the other copy's window maximized.
        /// </summary>
        [DllImport("User32.dll")]
        static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        [DllImport("User32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Win32 shell notification, called here with SHCNE_ASSOCCHANGED (0x08000000) and
        /// SHCNF_FLUSH (0x1000) so Explorer reloads file associations and icons after registry
        /// changes.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern void SHChangeNotify(uint wEventId, uint uFlags, IntPtr dwItem1, IntPtr dwItem2);

        /// <summary>
        /// The form passed to Application.Run. DealException also reads its Icon and BackColor for
        /// the error dialog.
        /// </summary>
        internal static frmFrame MainForm;

        [STAThread]
        private static void Main(string[] args)
        {
            try
            {

                // Each switch is honoured only when it is the sole argument. Any other argument
                // list, including an empty one, falls through to a normal start.
                if (args != null && args.Length == 1 && args[0] == "/reginstall")
                {
                    Install();
                    return;
                }
                if (args != null && args.Length == 1 && args[0] == "/spoon_reginstall")
                {
                    SpoonInstall();
                    return;
                }
                if (args != null && args.Length == 1 && args[0] == "/unregister")
                {
                    UnInstall();
                    return;
                }
                // A missing registration is repaired on a normal start before the single-instance
                // check, so even a second copy that is about to exit writes the keys.
                if (!IsReged())
                {
                    // Repeats the full Install, including the Word dependency dialog, the DPI flag
                    // and the marker rewrites, not just the file-type keys.
                    Install();
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                AntiCheck.Anti();

                // Environment.Exit ends the process at once, so the return after it is never
                // reached.
                if (ExistRunningInstance())
                {
                    System.Environment.Exit(0);
                    return;
                }
                // Logging is configured from the executable path plus ".config". Calls to the log
                // earlier in Main, including those inside Install, run before this configuration.
                XmlConfigurator.Configure(new FileInfo(Application.ExecutablePath + ".config"));
                GlobalCache.Instance.Log.Info("System started up.");
                string _wordversion = BrivoFen.Bizlogic.Common.Reg.GetInstallWordVersion();
                // Only the version strings "11.0" and "8.0" trigger the save-as-PDF check. Any
                // other value, including an empty one, skips the dialog.
                if (_wordversion == "11.0" || _wordversion == "8.0")
                {

                    if (!BrivoFen.Bizlogic.Common.Reg.IsWordSaveAsPdf())
                    {
                        InstallDependence fr = new InstallDependence("office");
                        fr.ShowDialog();
                    }
                }
                GlobalCache.Instance.WordVersion = _wordversion;

                JudgeFox();

                // Both handlers are attached only here. An exception thrown earlier in Main lands
                // in Main's own catch and a plain message box, not in DealException.
                Application.ThreadException += (Application_ThreadException);
                AppDomain.CurrentDomain.UnhandledException += (CurrentDomain_UnhandledException);
                // Arguments are joined with a newline after each one, stopping at the first that
                // ends in the project extension; the check trims the last newline. With no
                // arguments this stays "", File.Exists is false and the version check is skipped.
                string bytecode = "";
                foreach (string a in args)
                {
                    bytecode = bytecode + a + "\n";
                    // The argument is trimmed and lower-cased before the extension test, so
                    // "D:\Plan.ZBP" matches an extension value of "zbp". With the single argument
                    // "D:\Plan.zbp", bytecode becomes "D:\Plan.zbp\n".
                    if (a.TrimEnd().ToLower().EndsWith("." + GlobalParams.SaveProFileExtends))
                    {
                        break;

                    }
                }

                if (File.Exists(bytecode.Trim()))
                {
                    string strFileVersionGuid = "";
                    string FileVersionName = "";
                    string[] allVersionPathList = GetAllInstalledTools();
  
                    // The version lookup is done only when more than one installed copy is
                    // registered. With zero or one, the file opens in this process without any
                    // version check.
                    if (allVersionPathList.Length > 1)
                    {
                        // bytecode is passed with its trailing newline; GetProjectFilVersion trims
                        // it itself. Its exceptions are not caught here and reach Main's catch.
                        GetProjectFilVersion(bytecode, out strFileVersionGuid, out FileVersionName);

                        //检查数据库版本是否存在
                        DBHelper helper = new DBHelper(0);

                        // The GUID is first looked up through a helper built with 0. If it is
                        // found, startup simply continues in this process.
                        bool isExisit = helper.Exists("select 1 from VM_F_FILEVERSION where GUID='" + strFileVersionGuid.Replace("'", "''") + "'");
                        //存在就继续启动，不存在就启动相对应的版本
                        if (!isExisit)
                        {
                            // Paths are tried in the order GetAllInstalledTools found them. The
                            // first database containing the GUID wins.
                            foreach (string path in allVersionPathList)
                            {
                                DBHelper helperVersion = new DBHelper(path);
                                bool isExisitVersion = helperVersion.Exists("select 1 from VM_F_FILEVERSION where GUID='" + strFileVersionGuid.Replace("'", "''") + "'");
                                if (isExisitVersion)
                                {
                                    // The registered path is lower-cased and "brivofen.exe" is
                                    // stripped, leaving the folder, which is then rejoined with
                                    // the exe name. The original arguments are passed on
                                    // unchanged.
                                    Process.Start(path.ToLower().Replace("brivofen.exe", "") + "BrivoFen.exe", bytecode);
                                    // Exiting inside the loop means later paths are never tried
                                    // once one copy has been started.
                                    System.Environment.Exit(0);
                                }
                            }
                            // Reached only when no registered copy knows the GUID. Main returns
                            // without showing any form.
                            MsgBox.ShowError("该工程:" + FileVersionName + "对应的版本没有安装，请安装后再打开该工程");
                            return;
                        }

                    }

                }

                // Both fonts are installed on every normal start, before the splash dialog.
                FontOperation.InstallFont(@"/control.ttf", "control.ttf");
                FontOperation.InstallFont(@"/control_new.ttf", "control_new.ttf");
                // The splash dialog gets the untrimmed argument string, trailing newline included,
                // or "" when no arguments were given.
                frmScreen startForm = new frmScreen(bytecode.Trim() != "" ? bytecode : "");
                // Any result other than OK ends the program without running the main form.
                if (startForm.ShowDialog() != DialogResult.OK)
                    return;
                // The PDF helper service is started only for the IE and OTHER CA modes.
                if (BrivoFen.Bizlogic.ZBContext.Instance.CAModeType == EpCAModeType.IE || BrivoFen.Bizlogic.ZBContext.Instance.CAModeType == EpCAModeType.OTHER)
                {
                    new PDFShowHelper().StartService();
                }
                Application.Run(MainForm);
            }
            catch (Exception ex)
            {
                MessageBox.Show("调用主窗体出现异常：" + ex.ToString(), "",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// If the default http open command does not mention firefox, and firefox.exe exists at the
        /// path built from FileOpi.GetWinDir, regedit is started silently with that exe path as its
        /// argument. No wait is done and the exit code is not checked.
        /// </summary>
        private static void JudgeFox()
        {
            RegistryKey rqqBrowserkey = Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command");
            bool isFoxRegDefualt = false;
            if (rqqBrowserkey != null)
            {
                // GetValue("") reads the key's default value, which holds the open command line. A
                // missing value leaves o null, and the flag stays false.
                object o = rqqBrowserkey.GetValue("");
                if (o != null && o.ToString().ToLower().Contains("firefox"))
                {
                    isFoxRegDefualt = true;
                }
            }
            if (!isFoxRegDefualt)
            {
                string firefoxPath = FileOpi.GetWinDir() + @"\Mozilla Firefox\firefox.exe";
                if (File.Exists(firefoxPath))
                {
                    Process process = new Process();
                    process.StartInfo.FileName = "regedit";
                    process.StartInfo.Arguments = "/S " + firefoxPath;
                    process.Start();
                }

            }

        }

        /// <summary>
        /// Unzips the project file into a temporary folder named after the file minus its last
        /// extension, converts ProFile.zdb to the working database when present, and reads the
        /// version GUID and name from the first Vm_P_Project row. For "D:\p\Plan.v2.zbp" the folder
        /// is "&lt;temp&gt;\Plan.v2". A file name with no dot makes Substring throw.
        /// </summary>
        private static void GetProjectFilVersion(string strFilePath, out string strPro_FileVersionGuid, out string FileVersionName)
        {
            FileVersionName = "";
            strPro_FileVersionGuid = "";
            string souFileName = strFilePath.Trim();
            FileInfo finfo = new FileInfo(souFileName);
            string tmpFolder = FileOpi.GetSysTempDir() + @"\" + finfo.Name.Substring(0, finfo.Name.LastIndexOf("."));
            string tmpDBFile = tmpFolder + @"\" + GlobalCache.Instance.MDBName;
            FileOpi.CreateDir(tmpFolder, false);

            ZipFile zf = new ZipFile();
            zf.UnZipFile(souFileName, tmpFolder + @"\", "");

            try
            {
                // The conversion runs only when ProFile.zdb was extracted. If it is absent, the
                // existing database file in the folder, if any, is opened as is.
                if (File.Exists(tmpFolder + @"\ProFile.zdb"))
                {
                    DBHelper tmpHelper = new DBHelper();
                    tmpHelper.SaveAsACCDB((tmpFolder + @"\ProFile.zdb"), tmpDBFile);
                }
            }
            catch
            {
                // Any conversion failure, whatever its cause, is replaced by this IgnoreError
                // exception. The original exception is dropped.
                throw new EpToolException("该招标书是由旧版本制作出来的，新版的软件无法打开，详情联系管理员！！！", EpToolException.ExceptionType.IgnoreError);
            }

            try
            {
                DBHelper helper = new DBHelper(tmpFolder + @"\" + GlobalCache.Instance.MDBName);
                // gridTable[0] throws when the table has no rows. That case, a missing column and
                // a missing table all end in the same "damaged file" exception.
                DataView gridTable = helper.Query_Table("select Pro_FileVersion,Pro_FileVersionName from Vm_P_Project").DefaultView;
                strPro_FileVersionGuid =
                    gridTable[0]["Pro_FileVersion"].ToString();
                FileVersionName = gridTable[0]["Pro_FileVersionName"].ToString();
            }
            catch
            {
                throw new EpToolException("工程文件中缺少关键数据，工程文件已受损，请重新打开另一份备份文件", EpToolException.ExceptionType.IgnoreError);
            }


        }
 
        /// <summary>
        /// Scans every HKEY_CLASSES_ROOT subkey whose name ends with ".zbp". The test is
        /// case-sensitive, so ".ZBP" keys are skipped. Each one whose open command contains
        /// "BrivoFen.exe" becomes an install path. The same path can appear more than once if
        /// several keys point to one install.
        /// </summary>
        private static string[] GetAllInstalledTools()
        {
            RegistryKey local = Registry.ClassesRoot;
            RegistryKey rkWinMan = null;
            ArrayList installPathList = new ArrayList();

            string[] result;
            foreach (string sSubKeyName in local.GetSubKeyNames())
            {
                if (sSubKeyName.EndsWith(".zbp"))
                {
                    rkWinMan = local.OpenSubKey(sSubKeyName + @"\shell\open\command");

                    if (rkWinMan != null)
                    {
                        // A missing default value converts to "", which fails the Contains test,
                        // so that key is skipped.
                        string filePath = Convert.ToString(rkWinMan.GetValue(null));
                        if (filePath.Contains("BrivoFen.exe"))
                        {
                            // Everything after the last backslash of the command is dropped and
                            // BrivoFen.exe is appended. This turns the open command into an exe
                            // path.
                            string installPath = System.IO.Path.Combine(filePath.Substring(0, filePath.LastIndexOf('\\') + 1), "BrivoFen.exe");
                            installPathList.Add(installPath);
                        }

                    }
                }
            }

            //复制到字符串数组进行返回
            result = new string[installPathList.Count];
            for (int i = 0; i < installPathList.Count; i++)
            {
                result[i] = installPathList[i].ToString();
            }

            return result;
        }

        /// <summary>
        /// Matches other processes by the current process name only. The first one found gets a
        /// notice, then is maximized and brought to the front, and true is returned.
        /// </summary>
        private static bool ExistRunningInstance()
        {
            Process currentProcess = Process.GetCurrentProcess();
            foreach (Process process in Process.GetProcessesByName(currentProcess.ProcessName))
            {
                if (process.Id != currentProcess.Id)
                {
                    MsgBox.ShowInformation("当前系统已经存在一个运行实例");
                    ShowWindowAsync(process.MainWindowHandle, 3);
                    SetForegroundWindow(process.MainWindowHandle);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The empty catch keeps a failure inside DealException from raising again out of the
        /// handler. A non-Exception ExceptionObject fails the cast and is silently dropped.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs ex)
        {
            try
            {
                DealException((Exception)ex.ExceptionObject);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks run in a fixed order, and the first match shows its prompt and returns. Exact
        /// EpToolException kinds come first, then ignored assembly-load messages, then logging and
        /// the remaining cases, and finally the error-report dialog for anything unmatched.
        /// </summary>
        private static void DealException(Exception e)
        {
            // An exact type comparison, so a subclass of EpToolException skips this block.
            if (e.GetType() == typeof(BrivoFen.Bizlogic.Common.EpToolException))
            {
                EpToolException toolex = e as EpToolException;
                if (toolex.ExType == EpToolException.ExceptionType.IgnoreError)
                {
                    EpMsgBox.ShowWarning(e.Message);

                    GlobalCache.Instance.Log.Info(e.Message);
                    // Called with 100 of 100, presumably so a progress bar left running by the
                    // failed work is closed out.
                    GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, SowType.None);
                    return;

                }
                else if (toolex.ExType == EpToolException.ExceptionType.NoRegister || toolex.ExType == EpToolException.ExceptionType.NeedInstallBJW)
                {
                    if (toolex.Message != "")
                        EpMsgBox.ShowWarning(toolex.Message);
                    // Other EpToolException kinds fall through this block to the type-name check
                    // further down and get a plain error box.
                    InstallDriver fd = new InstallDriver(toolex);
                    fd.ShowDialog();
                    GlobalCache.Instance.Log.Info("检测到没有安装密钥锁.");
                    return;
                }
            }
            if (e.Message.Contains("未能加载文件或程序集"))
            {
                // These two assembly-load failures return before the log call, so they leave no
                // log entry and no prompt.
                if (e.Message.Contains("AlvorioView.Bizlogic") || e.Message.Contains("Bizlogic.dll"))
                    return;
            }

            // Everything below this point is logged, whether a specific prompt follows or not.
            GlobalCache.Instance.Log.Error("Systemn happen a exception.", e);

            // Compares only the simple type name, so an EpToolException kind not handled above is
            // shown as an error message here.
            if (e.GetType().Name == "EpToolException")
            {
                MsgBox.ShowError(e.Message);
                return;
            }
            else
            {
                // These branches match text in the stack trace or the message. If StackTrace is
                // null, the Contains call throws, and the caller's empty catch ends handling with
                // no dialog.
                if (e.StackTrace.Contains("BrivoFen.frmQualID.batchBtn_Click") && e.Message.Contains("索引"))
                {
                    MsgBox.ShowInformation("该工程中资格预审附表有附表数量与预算清单导入数量不一致,导致系统检查过程出现问题,请尽快修正此问题");
                    return;
                }
                else if (e.StackTrace.Contains("BrivoFen.frmBasicQual.ZBExportForm_Click"))
                {
                    MsgBox.ShowInformation("装订导出出现错误，请检查是否是预算清单项导入了实质性条款或否决条款（实质性条款或否决条款的序号必须为纯数字某序号)，亦或者在工本费里面添加了某个人多条记录，这些原因都会导致出现这个问题，");
                    return;
                }
                else if (e.StackTrace.ToLower().Contains("componentart.misc.filemanagement") || e.StackTrace.Contains("[unreadable-trace-1]") || e.StackTrace.Contains("[unreadable-trace-2]"))
                {
                    MsgBox.ShowInformation("当前没有安装Office,无法完成该操作");
                    return;
                }
                else if (e.Message.ToLower().Contains("create object") || e.Message.ToLower().Contains("moredata.dll".ToLower()) || e.Message.Contains("AlvorioView.Bizlogic") || e.Message.ToLower().Contains("shravdll.dll".ToLower()) || e.Message.Contains("[unreadable-message-1]") || e.Message.ToLower().Contains("[unreadable-message-2]".ToLower()))
                {
                    EpMsgBox.ShowError("系统已经受到过分损坏，请重新安装");
                    return;
                }
                else if (e.StackTrace.ToLower().Contains("WPS Spreadsheets.webspreadsheetrun".ToLower()))
                {
                    MsgBox.ShowInformation("目前没有找到示例公司开发的Excel报价插件，无法完成正常的Excel导出");
                    return;
                }
                else if (e.StackTrace.ToLower().Contains("System.Windows.Forms.ListView.epGroupViewDrawSubItem".ToLower()))
                {
                    MsgBox.ShowInformation("由于系统出现异常，导致该选项卡此次内容显示不正常，建议尽快重启软件");
                    return;
                }
                else if (e.StackTrace.Contains("在 System.Xml.Linq.XDocument.Parse(String xml, "))
                {
                    MsgBox.ShowInformation("文档格式有问题,请尽快查正");
                    return;
                }
            }


            // The fallback report dialog reads MainForm's Icon and BackColor. An exception raised
            // while MainForm is still null therefore ends in the handler's catch with nothing
            // shown.
            ErrorSender sender = new ErrorSender();
            sender.Icon = MainForm.Icon;
            sender.ErrorInfo = e.Message;
            // An empty or null message is replaced with a fixed text so the dialog never shows a
            // blank error.
            if (e.Message == "" || e.Message == null)
            {
                sender.ErrorInfo = "[unreadable-error-info]";
            }
            // CurBiaoDuan must be set here, or this line throws and the dialog is never shown.
            sender.ProjectFilePath = GlobalCache.Instance.CurBiaoDuan.SaveProFilePath;
            string msg = "";
            msg += Frame_Config.GetConfigValue("System");
            msg += "  " + Frame_Config.GetConfigValue("Version") + "  第" + AppSetting.ConfigGetValue("BanTypeCode");
            sender.SysNameAndVersion = msg;
            // Points at the log file for the current day, named log.yyyyMMdd.txt in the log folder
            // under the startup path.
            sender.LogFile = Application.StartupPath + "/log/log." + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            sender.BackColor = MainForm.BackColor;
            sender.ShowDialog();
        }

        /// <summary>
        /// Same guard as the AppDomain handler, for exceptions raised on the Windows Forms UI
        /// thread.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs ex)
        {
            try
            {
                DealException((Exception)ex.Exception);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Registers each extension through RegFile, with the icon index after the comma in each
        /// icon string, then notifies the shell. Next it unregisters the preview DLL and resets the
        /// marker file, the dated ClickPids key and the encrypted date file. Steps outside a try
        /// propagate to Main's catch and stop the remaining steps.
        /// </summary>
        private static void Install()
        {
            SetAppDPI();
            string _wordversion = BrivoFen.Bizlogic.Common.Reg.GetInstallWordVersion();
            if (_wordversion == "11.0" || _wordversion == "8.0")
            {
                
                    if (!BrivoFen.Bizlogic.Common.Reg.IsWordSaveAsPdf())
                    {
                        InstallDependence fr = new InstallDependence("office");
                        fr.ShowDialog();
                    }
            }

            string appRoute = Frame_Config.GetConfigValueFromDB("AppIniRoute");
            // The ">" prefix is part of every extension key name built from this value. The
            // comparison further down must therefore include it.
            string appRegRouteName = ">" + Frame_Config.GetConfigValueFromDB("AppRegRouteName");
            RegFile(appRegRouteName + ".zbp", appRoute + @"工程文件", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe,0", Application.ExecutablePath);
            RegFile(appRegRouteName + ".ZBP", appRoute + @"工程文件", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe,0", Application.ExecutablePath);
            RegFile(appRegRouteName + ".ZBQ", appRoute + @"工程备份文件", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe,1", Application.ExecutablePath);
            RegFile(appRegRouteName + ".ZBQ", appRoute + @"工程备份文件", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe,1", Application.ExecutablePath);
            RegFile(appRegRouteName + ".zbb", appRoute + @"报价文件", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe,2", Application.ExecutablePath);
            RegFile(appRegRouteName + ".ZBB", appRoute + @"报价文件", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe,0", Application.ExecutablePath);
            // Writes a key with this relative path under HKEY_CLASSES_ROOT through the same
            // RegFile routine, pointing at the executable.
            RegFile(@"Software\Microsoft\Windows\CurrentVersion\App Paths\BrivoFen.exe", appRoute + ".zbp", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe,0", Application.ExecutablePath);
            // The four extra extensions are registered only for one specific configured route
            // name.
            if (appRegRouteName == ">Alvorio")
            {
                RegFile(appRegRouteName + ".clq", appRoute + @"工程备份文件", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe,1", Application.ExecutablePath);
                RegFile(appRegRouteName + ".Clq", appRoute + @"报价文件", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe,2", Application.ExecutablePath);
                RegFile(appRegRouteName + ".clp", appRoute + @"工程文件", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe,0", Application.ExecutablePath);
                RegFile(appRegRouteName + ".Clp", appRoute + @"工程文件", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe,0", Application.ExecutablePath);
            }
            // Must come after the RegFile calls. SHChangeNotify follows so Explorer picks up every
            // key written above.
            RegLocPath();
            SHChangeNotify(0x08000000, 0x1000, IntPtr.Zero, IntPtr.Zero);

            String windir = FileOpi.GetWinDir();
            // Runs Regsvr32 silently with /u against the preview DLL in the Windows System32
            // folder, and waits for it before going on.
            var p = new Process()
            {
                StartInfo =  
                    {
                        FileName = "Regsvr32",
                        Arguments = " /s /u " + @" "+windir + @"/System32/" + "BZPreview.dll"
                    }
            };
            p.Start();
            p.WaitForExit();
            p.Close();
            p.Dispose();

            // The marker .dat file in the startup folder is deleted and recreated empty. A failed
            // write is ignored.
            var sFilePath = Application.StartupPath + @"/RegAlvorio.dat";
            if (File.Exists(sFilePath))
            {
                File.Delete(sFilePath);
            }
            try
            {
                File.WriteAllText(sFilePath, "");
            }
            catch
            {
            }

            // The key must already exist and be writable. If OpenSubKey returns null, the next
            // line throws, and Main's catch reports it.
            RegistryKey rkeyRootReg = Registry.ClassesRoot.OpenSubKey(@"SOFTWARE\Alvorio\ZBTool", true);
            if (rkeyRootReg.OpenSubKey("ClickPids", true) != null)
            {
                rkeyRootReg.DeleteSubKey("ClickPids");
            }
            // ClickPids is deleted and recreated so its default value always holds today's date in
            // yyyyMMdd form.
            rkeyRootReg.CreateSubKey("ClickPids").SetValue("", DateTime.Now.ToString("yyyyMMdd"));

            //创建三特征数据
            string SaveFileFull = FileOpi.GetWinDir() + @"\" + "[unreadable-marker-file]".Replace("[unreadable-marker-part]", "");
            if (File.Exists(SaveFileFull))
            {
                File.Delete(SaveFileFull);
            }
            // The file's content is today's date in yyyyMMdd form, encrypted with Trip3DES,
            // replacing any earlier file.
            string values = new Trip3DES().EncryptString(DateTime.Now.ToString("yyyyMMdd"), "YOUR_ENCRYPTION_KEY");
            File.WriteAllText(SaveFileFull, values);
            //生成系统控件
            try
            {
                // Failures while generating the control HTML are swallowed, so they never abort
                // registration.
                BrivoFen.Bizlogic.ZBContext.GenControlHtml();

            }
            catch
            {

            }
        }


        /// <summary>
        /// Differs from Install in several ways. The save-as-PDF check runs without checking the
        /// Word version. No DPI flag is set. The open command points at OrgClientDLL\BrivoFen.exe
        /// under the startup folder, not at the running executable. The extra extensions,
        /// RegLocPath and control generation are all left out.
        /// </summary>
        private static void SpoonInstall()
        {
            if (!BrivoFen.Bizlogic.Common.Reg.IsWordSaveAsPdf())
            {
                InstallDependence fr = new InstallDependence("office");
                fr.ShowDialog();
            }

            string appRoute = Frame_Config.GetConfigValueFromDB("AppIniRoute");
            string appRegRouteName = ">" + Frame_Config.GetConfigValueFromDB("AppRegRouteName");
            RegFile(appRegRouteName + ".zbp", appRoute + @"工程文件", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe,0", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe");
            RegFile(appRegRouteName + ".ZBP", appRoute + @"工程文件", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe,0", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe");
            RegFile(appRegRouteName + ".ZBQ", appRoute + @"工程备份文件", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe,1", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe");
            RegFile(appRegRouteName + ".ZBQ", appRoute + @"工程备份文件", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe,1", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe");
            RegFile(appRegRouteName + ".zbb", appRoute + @"报价文件", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe,2", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe");
            RegFile(appRegRouteName + ".ZBB", appRoute + @"报价文件", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe,0", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe");
            RegFile(@"Software\Microsoft\Windows\CurrentVersion\App Paths\BrivoFen.exe", appRoute + ".zbp", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe,0", Application.StartupPath + @"/OrgClientDLL/BrivoFen.exe");
            SHChangeNotify(0x08000000, 0x1000, IntPtr.Zero, IntPtr.Zero);

            String windir = FileOpi.GetWinDir();
            var p = new Process()
            {
                StartInfo =  
                    {
                        FileName = "Regsvr32",
                        Arguments = " /s /u " + @" "+windir + @"/System32/" + "BZPreview.dll"
                    }
            };
            p.Start();
            p.WaitForExit();
            p.Close();
            p.Dispose();

            var sFilePath = Application.StartupPath + @"/RegAlvorio.dat";
            if (File.Exists(sFilePath))
            {
                File.Delete(sFilePath);
            }
            try
            {
                File.WriteAllText(sFilePath, "");
            }
            catch
            {
            }

            RegistryKey rkeyRootReg = Registry.ClassesRoot.OpenSubKey(@"SOFTWARE\Alvorio\ZBTool", true);
            if (rkeyRootReg.OpenSubKey("ClickPids", true) != null)
            {
                rkeyRootReg.DeleteSubKey("ClickPids");
            }
            rkeyRootReg.CreateSubKey("ClickPids").SetValue("", DateTime.Now.ToString("yyyyMMdd"));

            //创建三特征数据
            string SaveFileFull = FileOpi.GetWinDir() + @"\" + "[unreadable-marker-file]".Replace("[unreadable-marker-part]", "");
            if (File.Exists(SaveFileFull))
            {
                File.Delete(SaveFileFull);
            }
            string values = new Trip3DES().EncryptString(DateTime.Now.ToString("yyyyMMdd"), "YOUR_ENCRYPTION_KEY");
            File.WriteAllText(SaveFileFull, values);


        }



        /// <summary>
        /// Removes the keys Install wrote, the ClickPids key and the encrypted date file. It leaves
        /// the marker .dat file and the DPI flag in place and does not re-register the preview DLL.
        /// The whole body sits in one try, so the first failure silently skips every later step.
        /// </summary>
        private static void UnInstall()
        {
            try
            {
                string appRoute = Frame_Config.GetConfigValueFromDB("AppIniRoute");
                string appRegRouteName = ">" + Frame_Config.GetConfigValueFromDB("AppRegRouteName");
                RmRegFile(appRegRouteName + ".zbp", appRoute + @"工程文件");
                RmRegFile(appRegRouteName + ".ZBP", appRoute + @"工程文件");
                RmRegFile(appRegRouteName + ".ZBQ", appRoute + @"工程备份文件");
                RmRegFile(appRegRouteName + ".ZBQ", appRoute + @"工程备份文件");
                RmRegFile(appRegRouteName + ".zbb", appRoute + @"报价文件");
                RmRegFile(appRegRouteName + ".ZBB", appRoute + @"报价文件");
                RmRegFile(@"Software\Microsoft\Windows\CurrentVersion\App Paths\BrivoFen.exe", appRoute + ".zbp");
                if (appRegRouteName == ">Alvorio")
                {
                    RmRegFile(appRegRouteName + ".clq", appRoute + @"工程备份文件");
                    RmRegFile(appRegRouteName + ".Clq", appRoute + @"报价文件");
                    RmRegFile(appRegRouteName + ".clp", appRoute + @"工程文件");
                    RmRegFile(appRegRouteName + ".Clp", appRoute + @"工程文件");
                }
                RmRegLocPath();


                 SHChangeNotify(0x08000000, 0x1000, IntPtr.Zero, IntPtr.Zero);
                

                RegistryKey rkeyRootReg = Registry.ClassesRoot.OpenSubKey(@"SOFTWARE\Alvorio\ZBTool", true);
                if (rkeyRootReg.OpenSubKey("ClickPids", true) != null)
                {
                    rkeyRootReg.DeleteSubKey("ClickPids");
                }
                string SaveFileFull = FileOpi.GetWinDir() + @"\" + "[unreadable-marker-file]".Replace("[unreadable-marker-part]", "");
                if (File.Exists(SaveFileFull))
                {
                    File.Delete(SaveFileFull);
                }

            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Reports registration by testing only whether the project-file class key exists. The
        /// extension keys and the open command are not checked.
        /// </summary>
        private static bool IsReged()
        {
            string appRoute = Frame_Config.GetConfigValueFromDB("AppIniRoute");
            RegistryKey rkeyRootReg = Registry.ClassesRoot.OpenSubKey(appRoute + @"工程文件", true);
            if (rkeyRootReg == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// Deletes and recreates both keys, so stale subkeys never survive. The prefix key's
        /// default value names the class key, and the class key gets the icon and, when ExePath is
        /// not empty, an open command. For ExePath "C:\App\X.exe" the command is C:\App\X.exe "%1".
        /// Errors are logged, not thrown, and may leave the keys half written.
        /// </summary>
        private static void RegFile(string prefx, string Name, string Icon, string ExePath)
        {
            try
            {
                RegistryKey root = Registry.ClassesRoot.OpenSubKey(prefx, true);
                if (root != null)
                {
                    Registry.ClassesRoot.DeleteSubKeyTree(prefx);
                }
                RegistryKey rkeyUnRootReg = Registry.ClassesRoot.CreateSubKey(prefx);
                rkeyUnRootReg.SetValue("", Name);

                root = Registry.ClassesRoot.OpenSubKey(Name, true);
                if (root != null)
                {
                    Registry.ClassesRoot.DeleteSubKeyTree(Name);
                }
                rkeyUnRootReg = Registry.ClassesRoot.CreateSubKey(Name);
                rkeyUnRootReg.SetValue("", Name);
                rkeyUnRootReg.CreateSubKey("DefaultIcon").SetValue("", Icon);

                if (!string.IsNullOrEmpty(ExePath))
                {
                    rkeyUnRootReg.CreateSubKey("shell").CreateSubKey("open").CreateSubKey("command").SetValue("", ExePath + " \"%1\"");
                }

            }
            catch (Exception ex)
            {
                GlobalCache.Instance.Log.Info("init appcerti setup failed.", ex);
            }

        }



        /// <summary>
        /// Each key is removed only if it can be opened. A failure on the first key skips the
        /// second, because both sit in one try.
        /// </summary>
        private static void RmRegFile(string prefx, string Name)
        {
            try
            {
                if (Registry.ClassesRoot.OpenSubKey(prefx, true) != null)
                {
                    Registry.ClassesRoot.DeleteSubKeyTree(prefx);
                }

                if (Registry.ClassesRoot.OpenSubKey(Name, true) != null)
                {
                    Registry.ClassesRoot.DeleteSubKeyTree(Name);
                }


            }
            catch (Exception ex)
            {

                GlobalCache.Instance.Log.Info("uninit appcerti setup failed.", ex);
            }
        }

        /// <summary>
        /// 添加.dll类型默认打开方式
        /// </summary>
        private static void RegLocPath()
        {
            // Reads the route from AppSetting.ConfigGetValue, while Install's other keys use
            // Frame_Config.GetConfigValueFromDB. RmRegLocPath must build the name the same way to
            // find this key.
            string DllReg = AppSetting.ConfigGetValue("AppIniRoute") + "dll";
            string ExePath = System.Windows.Forms.Application.StartupPath;
            RegistryKey root = Registry.ClassesRoot.OpenSubKey(@"Applications", true);
            if (root == null)
            {
                root = Registry.ClassesRoot.CreateSubKey(@"Applications", RegistryKeyPermissionCheck.ReadWriteSubTree);
            }
            if (root.OpenSubKey(DllReg, true) != null)
            {
                root.DeleteSubKeyTree(DllReg);
            }
            RegistryKey rkeyUnRootReg = root.CreateSubKey(DllReg, RegistryKeyPermissionCheck.ReadWriteSubTree);
            // The key's default value is the startup folder, not the executable path.
            rkeyUnRootReg.SetValue("", ExePath);

        }
        /// <summary>
        /// 删除.dll类型默认打开方式
        /// </summary>
        private static void RmRegLocPath()
        {
            string DllReg = AppSetting.ConfigGetValue("AppIniRoute") + "dll";
            RegistryKey root = Registry.ClassesRoot.OpenSubKey(@"Applications", true);
            if (root == null)
            {
                return;
            }
            if (root.OpenSubKey(DllReg, true) != null)
            {
                root.DeleteSubKeyTree(DllReg);
            }
        }


        /// <summary>
        /// Writes a per-user compatibility value whose name is this executable's full path and
        /// whose data is HighDPIAware. The catch rethrows, so a failure here aborts Install.
        /// </summary>
        private static void SetAppDPI()
        {

            try
            {
                //设置指定字符串，可以是ExePath，也可以是DLL的全路径
                string exePath = Application.ExecutablePath;

                RegistryKey localMachine = Registry.CurrentUser;
                RegistryKey LocalMachine = localMachine.CreateSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers");
                LocalMachine.SetValue(exePath, "HighDPIAware", RegistryValueKind.String);
                LocalMachine.Close();
            }
            catch (Exception)
            {
                throw;
            }
        }



    }

}
