/*
 * Shows a borderless startup splash and runs the application's startup sequence from its Shown
 * event. The constructor picks the background image and can clip the window to a rounded shape.
 * frmScreen_Shown then walks through a fixed order of steps: load parameters, build the main
 * frame, run update checks, create folders, check the license (CheckSoft), check the CA driver,
 * check the project database, load UI types by reflection, prune logs and sync template rows from
 * a web service. ReportProgress pumps messages between steps, so WndProc can set ReceiveParm,
 * which Shown polls to stop early. The result comes back through DialogResult: OK on success,
 * Cancel when the license check fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Alvorio.CtlSkin;
using AlvorioWinLib.Common;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Entity;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Utils.File;
using BrivoFen.Properties;
using BrivoFen.UpdateZBTemplate;
using Microsoft.Win32;

namespace BrivoFen
{
    public class frmScreen : Form
    {
        /// <summary>
        /// Project database path. It is passed on to frmFrame and checked with FileOpi.IsReOpen
        /// during startup.
        /// </summary>
        string _strProjectDBPath = "";
        /// <summary>
        /// Backing field of the assembly property. InitFormList overwrites it with each DLL it
        /// loads, so afterwards it holds the last assembly loaded.
        /// </summary>
        Assembly currentAssembly;
        /// <summary>
        /// Holds the code of the last special message that WndProc handled. frmScreen_Shown checks
        /// it after each SoftUpdate call and stops the sequence when it equals 10424192.
        /// </summary>
        int ReceiveParm;

        public frmScreen(string ProjectDBPath)
        {
            _strProjectDBPath = ProjectDBPath;
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(typeof(BrivoFen.Resource.menu));
            Image img = null;

            //软件启动动态获取当前目录下图片
            string picturePath = Application.StartupPath + "\\StartScreen.jpg";
            // A StartScreen.jpg beside the executable takes precedence over the embedded resource.
            // Image.FromFile keeps that file locked while the image is in use.
            if (System.IO.File.Exists(picturePath))
            {
                //用户可以自己替换StartScreen.jpg图片
                img = Image.FromFile(picturePath);
            }
            else
            {
                img = (Image)rm.GetObject("StartScreen");
            }

            this.Width = img.Width;
            this.Height = img.Height;
            this.BackgroundImage = img;
            // This runs after the image size is applied, so the ClientSize of 460x480 set inside
            // InitializeComponent takes effect last.
            InitializeComponent();

            //是否圆形窗口
            if (AppSetting.ConfigGetValue("IsRoundWindow") == "true")
            {
                //变换画布区域

                this.Size = new System.Drawing.Size(671, 401);

                // The Region clips both drawing and mouse hit-testing to the rounded path. The 40
                // passed in is used as the arc diameter, so the visible corner radius is 20.
                this.Region = new System.Drawing.Region(GetRoundedRectPath(new System.Drawing.Rectangle(0, 0, this.Width, this.Height), 40));


            }
        }
        /// <summary>
        /// 当前程序集
        /// </summary>
        public Assembly assembly
        {
            get { return this.currentAssembly; }
            set { this.currentAssembly = value; }
        }



        /// <summary>
        /// The labels are hidden in the designer, so this text only reaches the screen through
        /// frmScreen_Paint, which draws it.
        /// </summary>
        private void frmScreen_Load(object sender, EventArgs e)
        {
            this.lbltechSupport.Text = AppSetting.ConfigGetValue("SupportTel");
            this.lblTitle.Text = AppSetting.ConfigGetValue("webTitle");
            this.lblVersion.Text = "V" + AppSetting.ConfigGetValue("AppVersion");
        }


        /// <summary>
        /// Builds a closed path from four 90° arcs, clockwise from the top-left corner; AddArc
        /// joins consecutive arcs with straight edges. The radius parameter is used as the side of
        /// each arc's square. Example: for a 671x401 rect with value 40, the arc squares sit at
        /// (0,0), (631,0), (631,361) and (0,361), each 40x40.
        /// </summary>
        private GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            int diameter = radius;
            Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
            GraphicsPath path = new GraphicsPath();

            // 左上角
            path.AddArc(arcRect, 180, 90);

            // 右上角
            arcRect.X = rect.Right - diameter;
            path.AddArc(arcRect, 270, 90);

            // 右下角
            arcRect.Y = rect.Bottom - diameter;
            path.AddArc(arcRect, 0, 90);

            // 左下角
            arcRect.X = rect.Left;
            path.AddArc(arcRect, 90, 90);

            // CloseFigure adds the left edge from the last arc back to the first.
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Draws the hidden labels' text straight onto the background in white, at each label's own
        /// position.
        /// </summary>
        private void frmScreen_Paint(object sender, PaintEventArgs e)
        {
            //对文字进行绘图
            e.Graphics.DrawString(lbltechSupport.Text, new System.Drawing.Font("宋体", 9), new SolidBrush(Color.White), this.lbltechSupport.Location);
            
            // In rounded mode the title is not drawn, and the version moves to the fixed point
            // (297,350) in a larger font, inside the clipped region.
            if (AppSetting.ConfigGetValue("IsRoundWindow") != "true")
            {
                e.Graphics.DrawString(lblTitle.Text, new System.Drawing.Font("宋体", 9, FontStyle.Bold), new SolidBrush(Color.White), this.lblTitle.Location);
                e.Graphics.DrawString(lblVersion.Text, new System.Drawing.Font("宋体", 9, FontStyle.Bold), new SolidBrush(Color.White), this.lblVersion.Location);
            }
            else
            {
                //将版本放在位置的底部
                e.Graphics.DrawString(lblVersion.Text, new System.Drawing.Font("宋体", 12, FontStyle.Bold), new SolidBrush(Color.White), new System.Drawing.Point(297, 350));
            } 
        }

        /// <summary>
        /// 教研模块软件检测
        /// </summary>
        /// <returns></returns>
        internal static bool CheckSoft(bool IsStart)
        {
            // bHasDog records that a dongle is required and only chooses the message wording.
            // hasDog records whether the required dongle was actually found.
            bool bHasDog = false;

            bool hasDog = false;//是否授权

            ZBContext zb = ZBContext.Instance;
            // IsTrial is reset on every call. It becomes true only when a dongle is required but
            // GetDogsInfo reports none.
            GlobalCache.Instance.IsTrial = false;

            //检测是否扫描加密锁
            if (zb.IsNeedDog())
            {
                bHasDog = true;
                string whiteip = "";
                //加密狗检测
                try
                {
                    //2>首先检测加密狗
                    hasDog = Sense4.GetDogsInfo(ref whiteip, zb.GetDogNum()); //找到指定代理商
                    if (hasDog == false)
                    {
                        //如果没有相关的加密锁即是试用期  
                        GlobalCache.Instance.IsTrial = true;
                    }
                }
                catch
                {
                    // If the user declines the driver prompt, control falls through with hasDog
                    // false, and the trial checks below decide the result.
                    if (MsgBox.ShowQuestion("请安装加密锁的驱动!更多帮助，请联系客服(点击【确定】按钮安装)"))
                    {
                        System.Diagnostics.Process.Start(Application.StartupPath + "\\IdparsKeyinstaller.exe");
                        return false;
                    }
                }

                GlobalCache.Instance.WhiteDogNum = whiteip;
            }

            // With no dongle found, or none required, a chain of clock checks runs; any failure
            // returns false. The order is: trial expiry, executable creation time, a registry
            // timestamp, an encrypted timestamp file, then network time.
            if (!hasDog)
            {
                // DateTime.Parse throws FormatException if zb.GetTime() returns text that is not a
                // date. That exception is not caught here.
                if (DateTime.Now > DateTime.Parse(zb.GetTime()))
                {
                    if (bHasDog)
                    {
                        MsgBox.ShowInformation("当前加密锁已过期,请联系客服!");
                    }
                    else
                    {
                        MsgBox.ShowInformation("软件已经超过试用日期!");
                    }

                    return false;
                }
                //安装日期没到 还在文件创建时间之前
                if (DateTime.Now < new FileInfo(Application.ExecutablePath).CreationTime)
                {
                    MsgBox.ShowInformation("系统时间改变,请检查!");
                    return false;
                }

                // Reads the default value of HKCR\FileSystem\<RegistryKey>\Shell, taking the
                // RegistryKey name from app settings.
                RegistryKey rtConfig_Zbj = Registry.ClassesRoot.OpenSubKey(@"FileSystem\" + System.Configuration.ConfigurationManager.AppSettings["RegistryKey"], true);
                RegistryKey rCdhKey = rtConfig_Zbj.OpenSubKey("Shell", true);
                if (rCdhKey != null)
                {
                    DateTime dt5 = DateTime.Now;
                    object o = rCdhKey.GetValue("");
                    if (o != null)
                    {
                        // If TryParse fails, it sets dt5 to DateTime.MinValue, so an unparsable
                        // value always passes this check.
                        DateTime.TryParse(o.ToString(), out dt5);
                        if (DateTime.Now < dt5)
                        {
                            MsgBox.ShowInformation("系统时间改变,请检查!");
                            return false;
                        }
                    }
                }

                // The literal contains no backslash, so Replace changes nothing; the path is the
                // Windows directory plus Registry.dat.
                string file = FileOpi.GetWinDir() + (@"Registry.dat").Replace(@"\", "");
                if (System.IO.File.Exists(file))
                {
                    string t = File.ReadAllText(file);
                    if (!string.IsNullOrEmpty(t))
                    {
                        // The file holds an encrypted date string. After decryption, the same
                        // MinValue fallback applies when it fails to parse.
                        t = new Trip3DES().DecryptString(t, "YOUR_3DES_KEY");
                        DateTime dt3 = DateTime.Now;
                        DateTime.TryParse(t, out dt3);
                        if (DateTime.Now < dt3)
                        {
                            MsgBox.ShowInformation("系统时间改变,请检查!");
                            return false;
                        }
                    }
                }

                //获得网络时间 防破解
                int desc = 0;
                if (FileOpi.InternetGetConnectedState(ref desc, 0) == true)//是否能连接外网
                {
                    // Only when online. If the local clock is more than 5 days behind the fetched
                    // time, the system date is set to that time and startup fails. Example:
                    // fetched 10th and local 4th gives 4th < 5th, so it fails.
                    DateTime dt2 = FileOpi.DataStandardTime(5);
                    if (DateTime.Now < dt2.AddDays(-5))
                    {
                        MsgBox.ShowInformation("系统时间改变,请检查!");
                        FileOpi.SetSysDate(dt2);
                        return false;
                    }
                }

                // TimeSpan.Days truncates toward zero. Example: 4 days 20 hours left gives 4,
                // which triggers the warning, but only on the startup call (IsStart).
                TimeSpan ts = DateTime.Parse(zb.GetTime()) - DateTime.Now;
                if (ts.Days < 5 & IsStart)
                {
                    MsgBox.ShowInformation("距离软件试用期到期还有" + ts.Days.ToString() + "天，请及时联系我们购买最优质的产品!");
                }

                // A required but missing dongle only shows this message here. The method still
                // reaches the validity check and can return true.
                if (bHasDog)
                {
                    MsgBox.ShowInformation("当前加密锁未授权!");
                }
            }

            // The validity period is checked independently of the trial branch. It is read from
            // the dongle for the configured number.
            if (zb.IsNeedCheckYXQ())
            {
                Sense4 sense4 = new Sense4();
                string yxq = sense4.GetProductYXQ(zb.GetDogNum());
                if (string.IsNullOrEmpty(yxq))
                {
                    MsgBox.ShowError("加密锁无效！");
                    return false;
                }
                DateTime yxqdate = DateTime.Now;
                // If yxq fails to parse, yxqdate becomes MinValue, and the next check reports the
                // license as expired.
                DateTime.TryParse(yxq, out yxqdate);
                if (yxqdate < DateTime.Now)
                {
                    MsgBox.ShowError("超过软件授权使用期限！");
                    return false;
                }
                // Expiry within 30 days warns but still allows startup. Example: 12.6 days left
                // gives (int)12.6 = 12 in the message.
                if (yxqdate < DateTime.Now.AddDays(30))
                {
                    int daynum = (int)((yxqdate - DateTime.Now).TotalDays);
                    MsgBox.ShowWarning("软件授权使用期限只剩" + daynum + "天,请联系客服!");
                    return true;
                }
            }

            return true;
        }
        /// <summary>
        /// Runs on the UI thread once the form is first shown. The DoEvents calls in ReportProgress
        /// keep the splash painted and let WndProc run between steps.
        /// </summary>
        private void frmScreen_Shown(object sender, EventArgs e)
        {
            //初始化进度条
            ReportProgress(5, "正在初始化程序...");
            GlobalCache.Instance.Params = Frame_Config.InitParam();

            ReportProgress(8, "正在加载程序界面...");
            // The main frame is created before the license and database checks. It exists even if
            // a later step cancels startup.
            Program.MainForm = new BrivoFen.frmFrame(this._strProjectDBPath);
            GlobalCache.Instance.MainFrom = Program.MainForm;

            ReportProgress(10, "正在加载程序控制文件...");

            //初始化软件
            //1>启动时处理系统片段-更新及加密等
            UpdateThread iniRun = new UpdateThread();
            iniRun.SoftUpdate("frmFrame", this);

            // Set by WndProc during the update or a DoEvents call. The handler returns without
            // setting DialogResult.
            if (ReceiveParm == 10424192)
            {
                return;
            }

            // The false argument is passed unchanged to FileOpi.CreateDir for each of the four
            // working folders.
            FileOpi.CreateDir(FileOpi.GetTemplateDir(), false);
            FileOpi.CreateDir(FileOpi.GetWorkSpaceDir(), false);
            FileOpi.CreateDir(FileOpi.GetUiDir(), false);
            FileOpi.CreateDir(FileOpi.GetLogDir(), false);

            //无关紧要的先执行
            ReportProgress(20, "正在初始化水印等...");

            //3>检测软件是否可用
            if (!CheckSoft(true))
            {
                // With ShowDialog, setting DialogResult closes the form and returns Cancel to the
                // caller.
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            ReportProgress(20, "正在进行防病毒软件检查...");
            // Failures in this second update step are only logged, and startup continues.
            try
            {
                UpdateThread iniRun1 = new UpdateThread();
                iniRun1.SoftUpdate("klic.dll", this);
                if (ReceiveParm == 10424192)
                {
                    return;
                }
            }
            catch (Exception om)
            {
                GlobalCache.Instance.Log.Error("防病毒检测异常" + om.ToString());
            }

            // CheckCADriver throws EpToolException when the CA registry file is missing or too
            // old. Nothing here catches it, so it leaves this handler.
            CheckCADriver();

            ReportProgress(30, "正在初始化数据库...");
            // On a reopen conflict the application exits without setting DialogResult.
            if (FileOpi.IsReOpen(_strProjectDBPath))
            {
                EpMsgBox.ShowError("文件被损坏，无法打开此文件!");
                Application.Exit();
                return;
            }

            ReportProgress(50, "正在获取界面件列表...");


             

            //加载功能模块
            GlobalCache.Instance.UIList = InitFormList();

            // The cutoff passed to DeleteDir is the current time minus 15 days.
            ReportProgress(60, "正在清理日志组件...");
            //4>过滤日志
            FileOpi.DeleteDir(FileOpi.GetLogDir(), DateTime.Now.AddDays(-15));

            ReportProgress(70, "正在加载全局控件...");
            ZBContext.GenControlHtml();

             
            //7>检测文件模板库更新
            ReportProgress(80, "正在检测文件模板...");
            CheckMB();

            ReportProgress(100, "");

            // Success path: setting OK and then closing ends the splash.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Syncs template rows from the server. Offline, or with Module "1", nothing happens.
        /// Module "3" delegates to CheckTemplate. Any other value, including a missing one, queries
        /// each in-use IType separately and inserts rows that are not yet stored.
        /// </summary>
        private void CheckMB()
        {
            if (!new Net().NetWorkStatus())
            {
                return;
            }
            if (Frame_Config.GetConfigValue("Module") != null && Frame_Config.GetConfigValue("Module").Equals("1"))
            {
                //定向渐变发售时，不以服务器端文件覆盖
                return;
            }
            else if (Frame_Config.GetConfigValue("Module") != null && Frame_Config.GetConfigValue("Module").Equals("3"))
            {
                //白名单发售时 根据用户范围检测更新模板文件
                CheckTemplate();
                return;
            }

            //注册的标段件
            string sql = "select IType from ZTBBiaoDuanJian where isnull(IsUsed,0)=1 group by IType";
            // group by gives each IType once, taken from rows whose IsUsed is 1 (null counts as
            // 0).
            DataTable dt = new DBHelper(0).Query_Table(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string sys_lxid = dt.Rows[i]["IType"].ToString();


                //服务器端最新的标段文件
                object obj = "";
                string url = Frame_Config.GetConfigValue("ServiceUrl");
                string className = "UpdateZBTemplate";
                string methodName = "GetTemplateInfoById_webservice";
                object[] args = new string[] { sys_lxid };
                // The service is called by name. Exceptions are not caught here and reach
                // frmScreen_Shown.
                obj = ComFunction.InvokeWebService(url, className, methodName, args);

                // An empty reply ends the whole method, not just this IType, so the remaining
                // ITypes are skipped.
                if (string.IsNullOrEmpty(obj.ToString()))
                {
                    return;
                }

                System.IO.MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(obj.ToString()));
                DataSet ds = new DataSet();
                ds.ReadXml(stream);
                if (ds.Tables.Count == 0)
                {
                    // A reply with no tables skips only this IType.
                    continue;
                }
                DataTable sys_table = ds.Tables[0];
                string sys_id = "";
                for (int j = 0; j < sys_table.Rows.Count; j++)
                {
                    sys_id = sys_table.Rows[j]["ID"].ToString();
                    // Rows are matched on both IType and ID. Only rows missing locally are
                    // inserted; existing rows are never updated here.
                    string sql_exists = "select ID from ZTBBiaoDuanJian where IType='" + SqlValue(sys_lxid) + "' and ID='" + SqlValue(sys_id) + "'";
                    if (new DBHelper(0).Query_Table(sql_exists).Rows.Count == 0)
                    {
                        string sys_filetitle = sys_table.Rows[j]["ITitle"].ToString();
                        string sys_itype = sys_table.Rows[j]["IType"].ToString();
                        string sys_uploadfilepath = sys_table.Rows[j]["uploadfilepath"].ToString();
                        string sys_version = sys_table.Rows[j]["AppVersion"].ToString();
                        // Strips both letter cases from the version, e.g. "V2.1" or "v2.1" becomes
                        // "2.1".
                        if (sys_version.Contains("V"))
                        {
                            sys_version = sys_version.Replace("V", "");
                        }
                        if (sys_version.Contains("v"))
                        {
                            sys_version = sys_version.Replace("v", "");
                        }
                        string sys_servicefilepath = sys_table.Rows[j]["filepath"].ToString();
                        // Falls back to the upload path when the server gives no file path.
                        if (string.IsNullOrEmpty(sys_servicefilepath))
                        {
                            sys_servicefilepath = sys_uploadfilepath;
                        }

                        string szOrder1 = sys_table.Rows[j]["szOrder1"].ToString();
                        // Turns the four spaced single-flag forms into the compact form with a
                        // trailing comma, e.g. "0, 1, 0, 0" becomes "0,1,0,0,", matching the
                        // category strings in CheckTemplate. Any other value is stored as
                        // received.
                        if (szOrder1 == "1, 0, 0, 0")
                        {
                            szOrder1 = "1,0,0,0,";
                        }
                        else if (szOrder1 == "0, 1, 0, 0")
                        {
                            szOrder1 = "0,1,0,0,";
                        }
                        else if (szOrder1 == "0, 0, 1, 0")
                        {
                            szOrder1 = "0,0,1,0,";
                        }
                        else if (szOrder1 == "0, 0, 0, 1")
                        {
                            szOrder1 = "0,0,0,1,";
                        }
                        // Fixed placeholder values written into the two extra columns of the
                        // inserted rows.
                        string szOrder1123 = "000000";
                        string szOrder13id1 = "000000";

                        string extend21 = sys_table.Rows[j]["extend2"].ToString();
                        string sys_logtitle = sys_filetitle;
                        string mubanfl = sys_table.Rows[j]["mubanfl"].ToString();

                        // Each value passes through SqlValue so that embedded single quotes do not
                        // end the SQL literal.
                        string sql_insert = "insert into ZTBBiaoDuanJian(ITitle,filepath,IType,ID,uploadfilepath,szOrder1123,szOrder1) values('" + SqlValue(sys_filetitle) + "','" + SqlValue(sys_servicefilepath) + "','" + SqlValue(sys_itype) + "','" + SqlValue(sys_id) + "','" + SqlValue(sys_uploadfilepath) + "','" + SqlValue(szOrder1123) + "','" + SqlValue(szOrder1) + "')";
                        string sql_insertLog = "insert into ZTBBiaoDuanJianLog(extend2,ITitle,mubanfl,uploadfilepath,AppVersion,szOrder13id1) values('" + SqlValue(extend21) + "','" + SqlValue(sys_logtitle) + "','" + SqlValue(mubanfl) + "','" + SqlValue(sys_uploadfilepath) + "','" + SqlValue(sys_version) + "','" + SqlValue(szOrder13id1) + "')";
                        new DBHelper(0).ExecuteSql(sql_insert);
                        new DBHelper(0).ExecuteSql(sql_insertLog);
                    }
                }



            }

        }

        /// <summary>
        /// 根据用户范围检测更新模板文件
        /// </summary>
        private void CheckTemplate()
        {
            // Builds a comma list with a trailing comma, e.g. ITypes A and B give "A,B,". An empty
            // table gives "".
            string sql = "select IType from ZTBBiaoDuanJian where isnull(IsUsed,0)=1 group by IType";
            DataTable dt = new DBHelper(0).Query_Table(sql);
            string itypes = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                itypes = itypes + dt.Rows[i]["IType"].ToString() + ",";
            }

            //服务器端最新的标段文件
            object obj = "";
            try
            {
                // Any failure of the generated proxy call ends the method silently, before
                // anything is deleted.
                obj = new UpdateZBTemplate.UpdateZBTemplate() { Url = Frame_Config.GetConfigValue("ServiceUrl") }.GetTemplateInfoByArea_webservice(itypes, "", "", "", "");
            }
            catch
            {
                return;
            }

            DataSet ds = new DataSet();
            MemoryStream stream = null;
            try
            {
                stream = new MemoryStream(Encoding.UTF8.GetBytes(obj.ToString()));
                // Invalid XML also ends the method. The finally block closes the stream on both
                // paths.
                ds.ReadXml(stream);
            }
            catch
            {
                return;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            if (ds.Tables.Count == 0)
            {
                return;
            }
            DataTable sys_table = ds.Tables[0];
            // Runs only after a reply has parsed. Rows whose IsUsed is null or 0 are removed from
            // both tables, and rows with IsUsed 1 are kept.
            string del_sql = "delete from ZTBBiaoDuanJian where isnull(IsUsed,0)=0";
            string del_sqllog = "delete from ZTBBiaoDuanJianLog where isnull(IsUsed,0)=0";
            new DBHelper(0).ExecuteSql(del_sql);
            new DBHelper(0).ExecuteSql(del_sqllog);
            string sqllog = "select ID,IType,ITitle,uploadfilepath,filepath,filecontext,filesize,ditype,upid,filex,txt,zid,extend2,szOrder1,isnull(IsUsed,0) as IsUsed,mubanfl from ZTBBiaoDuanJianLog";
            // The log table is loaded once and filtered per server row, so existence is judged by
            // the log table, not by ZTBBiaoDuanJian.
            DataView dvlog = new DBHelper(0).Query_Table(sqllog).DefaultView;
            for (int j = 0; j < sys_table.Rows.Count; j++)
            {
                string sys_id = sys_table.Rows[j]["ID"].ToString();
                // Doubling quotes also escapes them inside DataView filter expressions.
                dvlog.RowFilter = "ID='" + SqlValue(sys_id) + "'";
                if (dvlog.Count <= 0)
                {
                    string sys_filetitle = sys_table.Rows[j]["ITitle"].ToString();
                    string sys_itype = sys_table.Rows[j]["IType"].ToString();
                    string sys_uploadfilepath = sys_table.Rows[j]["uploadfilepath"].ToString();
                    // ToUpper before Replace removes both cases, e.g. "v3.0" becomes "3.0". Any
                    // other letters also come out upper case.
                    string sys_version = sys_table.Rows[j]["AppVersion"].ToString().ToUpper().Replace("V", "");
                    string sys_servicefilepath = sys_table.Rows[j]["filepath"].ToString();
                    if (string.IsNullOrEmpty(sys_servicefilepath))
                    {
                        sys_servicefilepath = sys_uploadfilepath;
                    }
                    // Removes every space, e.g. "0, 1, 0, 0" becomes "0,1,0,0", without the
                    // trailing comma that CheckMB adds.
                    string szOrder1 = sys_table.Rows[j]["szOrder1"].ToString().Replace(" ", "");
                    string extend21 = sys_table.Rows[j]["extend2"].ToString();
                    string sys_logtitle = sys_filetitle;
                    string mubanfl = sys_table.Rows[j]["mubanfl"].ToString();

                    string sql_insert = "insert into ZTBBiaoDuanJian(ITitle,filepath,IType,ID,uploadfilepath,szOrder1123,szOrder1) values('" + SqlValue(sys_filetitle) + "','" + SqlValue(sys_servicefilepath) + "','" + SqlValue(sys_itype) + "','" + SqlValue(sys_id) + "','" + SqlValue(sys_uploadfilepath) + "','000000','" + SqlValue(szOrder1) + "')";
                    string sql_insertLog = "insert into ZTBBiaoDuanJianLog(extend2,ITitle,mubanfl,uploadfilepath,AppVersion,szOrder13id1) values('" + SqlValue(extend21) + "','" + SqlValue(sys_logtitle) + "','" + SqlValue(mubanfl) + "','" + SqlValue(sys_uploadfilepath) + "','" + SqlValue(sys_version) + "','000000')";
                    new DBHelper(0).ExecuteSql(sql_insert);
                    new DBHelper(0).ExecuteSql(sql_insertLog);
                }
            }

            //按模板分类更新
            string[] szOrders = new string[] { "0,0,0,1,", "0,0,1,0,", "0,1,0,0,", "1,0,0,0,", "0,0,0,0," };
            object orderResult = "";
            foreach (string szOrder in szOrders)
            {
                DataSet dsOrder;
                MemoryStream orderStream;
                try
                {
                    string url = Frame_Config.GetConfigValue("ServiceUrl");
                    string className = "UpdateZBTemplate";
                    string methodName = "GetTemplateInfoByArea_webservice";
                    object[] args = new string[] { itypes, szOrder, "", "", "" };
                    orderResult = ComFunction.InvokeWebService(url, className, methodName, args);
                }
                catch
                {
                    GlobalCache.Instance.Log.Info("获取模板分类信息失败");
                    GlobalCache.Instance.Log.Info("服务地址:" + Frame_Config.GetConfigValue("ServiceUrl") + ",分类:" + szOrder);
                    break;
                }

                dsOrder = new DataSet();
                orderStream = null;
                try
                {
                    orderStream = new MemoryStream(Encoding.UTF8.GetBytes(orderResult.ToString()));
                    dsOrder.ReadXml(orderStream);
                }
                catch
                {
                    break;
                }
                finally
                {
                    if (orderStream != null)
                    {
                        orderStream.Close();
                    }
                }

                if (dsOrder.Tables.Count > 0 && dsOrder.Tables[0].DefaultView.Count > 0)
                {
                    foreach (DataRow row in dsOrder.Tables[0].Rows)
                    {
                        // The reply's RowGuid column is matched against the local ID column.
                        string sql_update = "update ZTBBiaoDuanJian set szOrder1='" + SqlValue(szOrder) + "' where ID='" + SqlValue(row["RowGuid"].ToString()) + "'";
                        new DBHelper(0).ExecuteSql(sql_update);
                    }
                }
            }
        }

        /// <summary>
        /// SQL字符串值转义
        /// </summary>
        private static string SqlValue(string value)
        {
            // Returns "" for null and doubles single quotes, e.g. it's becomes it''s, for use
            // inside '...' literals.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// CA检测
        /// </summary>
        private static void CheckCADriver()
        {
            //客户端关闭证书驱动
            if (AppSetting.ConfigGetValue("AntiDog") == "true")
            {
                return;
            }
            //这里 出现问题就退出软件 因为有些标段走ca正常模式 有些不用走开标室模式，但IIS部署不支持此功能
            GlobalCache.Instance.Bid_KeyType = Frame_Config.GetConfigValue("Bid_KeyType");
            // An empty CAType or a value of 0 ends the check. Convert.ToInt32 throws
            // FormatException for non-numeric text.
            string castype = Frame_Config.GetConfigValue("CAType");
            if (string.IsNullOrEmpty(castype))
            {
                return;
            }

            GlobalCache.Instance.CAType = Convert.ToInt32(castype);
            if (GlobalCache.Instance.CAType == 0)
            {
                return;
            }
            // The CA registration file name comes from config and is placed in the Windows
            // directory. A missing file raises CANoInstallException.
            string filepath = System.IO.Path.Combine(FileOpi.GetWinDir(), Frame_Config.GetConfigValue("CARegFile"));
            //判断是否安装
            if (!System.IO.File.Exists(filepath))
            {
                throw new EpToolException(EpToolException.ExceptionType.CANoInstallException);
            }

            // The installed version is read from section DlldogSign, key StudDef, then lower-cased
            // with v removed.
            string fileVersion = new Bizlogic.Profile.Ini(filepath).GetValue("DlldogSign", "StudDef")
                .ToString().ToLower().Replace("v", "");
            string cfgVersion = Frame_Config.GetConfigValue("CAVersion");
            cfgVersion = cfgVersion.ToLower().Replace("v", "");

            //DlldogSign为CA注册表路径Registry.dat文件下的
            if (new Version(fileVersion) < new Version(cfgVersion))
            {
                throw new EpToolException(EpToolException.ExceptionType.CAVersionLowException);
            }
            ZtbCaExternalProxy proxy = new ZtbCaExternalProxy();
            // The CA proxy is initialised only after every check above passes.
            proxy.CAInit(GlobalCache.Instance.CAType);
        }


        /// <summary>
        /// Clamps the value to 0..100, e.g. 120 becomes 100 and -3 becomes 0. An empty message
        /// clears the label. DoEvents before and after repaints the bar and processes queued
        /// messages, including those handled by WndProc, so ReceiveParm may change during this
        /// call.
        /// </summary>
        private void ReportProgress(int percentProgress, string message)
        {
            Application.DoEvents();
            if (percentProgress < 0)
            {
                processBar1.Value = 0;
            }
            else if (percentProgress > 100)
            {
                processBar1.Value = 100;
            }
            else
            {
                processBar1.Value = percentProgress;
            }
            if (!string.IsNullOrEmpty(message))
            {
                this.lblMsg.Text = message;
            }
            else
            {
                this.lblMsg.ResetText();
            }
            Application.DoEvents();
        }




        /// <summary>
        /// 初始化窗体
        /// </summary>
        private Dictionary<string, Type> InitFormList()
        {

            // Maps simple type names to types. Same-named types from different namespaces or
            // assemblies share one key.
            Dictionary<string, Type> formList = new Dictionary<string, Type>();


            //ZTBBiz.dll 默认机制支持 这里加了生动程序集

            ArrayList sets = new System.Collections.ArrayList();
            // ZTBBiz.dll is scanned first, then each DLL in the UI folder in the order
            // Directory.GetFiles returns them.
            sets.Add(FileOpi.GetCurrentDir() + "\\ZTBBiz.dll");
            sets.AddRange(Directory.GetFiles(FileOpi.GetUiDir(), "*.dll"));

            foreach (string item in sets)
            {
                assembly = Assembly.LoadFile(item);
                // GetTypes throws ReflectionTypeLoadException if any type fails to load, and that
                // aborts the whole scan.
                foreach (Type t in assembly.GetTypes())
                {
                    if (IsBaseOfType(t, typeof(BaseForm)) || IsBaseOfType(t, typeof(IRunner)))
                    {
                        object[] objs = t.GetCustomAttributes(typeof(ZBUIAttribute), true);

                        // A type without ZBUIAttribute is added only if its name is not yet taken,
                        // so the first one found wins.
                        if (objs == null || objs.Length == 0)
                        {
                            if (!formList.ContainsKey(t.Name))
                            {
                                formList.Add(t.Name, t);
                            }
                            continue;
                        }

                        foreach (object obj in objs)
                        {
                            // A type with the attribute is registered only when ReplaceBZB is
                            // true, and then it overwrites any earlier entry. With ReplaceBZB
                            // false it is skipped entirely.
                            if (((ZBUIAttribute)obj).ReplaceBZB)
                            {
                                if (formList.ContainsKey(t.Name))
                                {
                                    formList[t.Name] = t;
                                }
                                else
                                {
                                    formList.Add(t.Name, t);
                                }
                            }
                        }
                    }
                }
            }
            return formList;
        }

        /// <summary>
        /// 检验类型是否为某一类型的子类型
        /// </summary>
        /// <param name="tp"></param>
        /// <param name="baseType"></param>
        /// <returns></returns>
        public static bool IsBaseOfType(Type tp, Type baseType)
        {
            // Walks the base-type chain recursively. It stops at null, which an interface's
            // BaseType gives, or at Object. Example: for class X : BaseForm, X fails the first
            // checks, then its BaseType BaseForm matches.
            if (tp == null)
            {
                return false;
            }

            if (tp == baseType)
            {
                return true;
            }

            // Looks up the interface by full type name. GetInterface also finds interfaces
            // inherited from base types.
            if (tp.GetInterface(baseType.ToString()) != null)
            {
                return true;
            }

            if (tp == typeof(Object))
            {
                return false;
            }
            return IsBaseOfType(tp.BaseType, baseType);
        }

        /// <summary>
        /// 处理消息
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {

            switch (m.Msg)
            {
                // Message 16 with LParam 10424192 sets the marker and exits the application. Other
                // LParam values fall through to base handling.
                case 16:
                    {
                        if (m.LParam == (System.IntPtr)10424192) //WM_HOTKEY G+Y
                        {
                            GlobalCache.Instance.Log.Info("咦,程序Screen检测到WM_HOTKEY了,让程序窗口停靠到桌面左上角(WM_HOTKEY)");

                            ReceiveParm = 10424192;
                            Application.DoEvents();

                            // Application.Exit closes the forms, and frmScreen_Shown's ReceiveParm
                            // checks stop the remaining steps.
                            Application.Exit();
                        }

                        break;
                    }
                    case 1031:  //处理会话结束，是否关机等
                    {
                        GlobalCache.Instance.Log.Info("在Program对应的WM_DOCLOSE中，检测到要关机了！" + "【1031---WM_SYSCOMMAND|SC_CLOSE】");
                        ReceiveParm = 1031;
                        Application.DoEvents();
                        // Environment.Exit ends the process at once, so no code after it runs.
                        System.Environment.Exit(0);//必须不能return直接退出ok
                    }
                    break;


            }
            // Every message, including the two handled above, reaches base.WndProc. Any exception
            // it throws is discarded.
            try
            {
                base.WndProc(ref m);
            }
            catch
            {
            }

        }

        #region 设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMsg;
        private Alvorio.CtlSkin.EpProgressBar processBar1;
        private Label lblVersion;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化容器
        /// </summary>
        private Label lbltechSupport;
        private Label lblTitle;
        /// <summary>
        /// The labels are created hidden and painted by frmScreen_Paint instead. The borderless,
        /// centered, taskbar-less form gets its Load, Shown and Paint handlers wired at the end of
        /// this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lbltechSupport = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.processBar1 = new Alvorio.CtlSkin.EpProgressBar(this.components);
            this.SuspendLayout();
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 10F);
            this.lblMsg.ForeColor = System.Drawing.Color.White;
            this.lblMsg.Location = new System.Drawing.Point(52, 281);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(24, 20);
            this.lblMsg.TabIndex = 1;
            this.lblMsg.Text = "                       ";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVersion.ForeColor = System.Drawing.Color.Black;
            this.lblVersion.Location = new System.Drawing.Point(222, 100);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(16, 16);
            this.lblVersion.TabIndex = 13;
            this.lblVersion.Text = "##";
            this.lblVersion.Visible = false;
            // 
            // lbltechSupport
            // 
            this.lbltechSupport.AutoSize = true;
            this.lbltechSupport.Location = new System.Drawing.Point(12, 434);
            this.lbltechSupport.Name = "lbltechSupport";
            this.lbltechSupport.Size = new System.Drawing.Size(11, 12);
            this.lbltechSupport.TabIndex = 12;
            this.lbltechSupport.Text = "#";
            this.lbltechSupport.Visible = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(70, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(11, 12);
            this.lblTitle.TabIndex = 11;
            this.lblTitle.Text = "#";
            this.lblTitle.Visible = false;
            // 
            // processBar1
            // 
            this.processBar1.Back = null;
            this.processBar1.BackColor = System.Drawing.Color.Transparent;
            this.processBar1.BarBack = null;
            this.processBar1.BarRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.processBar1.ForeColor = System.Drawing.Color.Red;
            this.processBar1.FormatString = "";
            this.processBar1.Location = new System.Drawing.Point(55, 319);
            this.processBar1.Name = "processBar1";
            this.processBar1.RadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.processBar1.Size = new System.Drawing.Size(349, 13);
            this.processBar1.TabIndex = 34;
            this.processBar1.TrackBack = System.Drawing.Color.White;
            // 
            // frmScreen
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(460, 480);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lbltechSupport);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.processBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = BrivoFen.Properties.Resources.Pro;
            this.Name = "frmScreen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "软件启动";
            this.Load += new EventHandler(this.frmScreen_Load);
            this.Shown += frmScreen_Shown;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmScreen_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();



        }
        #endregion
    }
}
