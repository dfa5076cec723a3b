/*
 * Runs the business side of a local HTTP helper that passes certificate, signing, encryption and
 * seal requests to a CA object and a PDF object kept on iWebContext.Instance. InitCaType reads
 * CAType and PDFType from Dic_Param, creates the CA object, routes its log callbacks into log4net,
 * and loads a PDF class by reflection from AlvorioCaDotNet. ParseInput turns a request stream into
 * text, IsVaildateRequest rejects callers by host address and Origin header, HandleRequest
 * dispatches on qrcodetype and writes results back into the same request object, and GenResponse
 * wraps a string as a JSON reply. intCaType, strOSignInfo and the Cabase and PDFBase objects are
 * static and shared by all requests, so the cases that use Cabase expect InitCaType or a CAType
 * request to have set it first. InitLog4netCfg sets up a daily rolling log file.
 */
using log4net;
using log4net.Repository.Hierarchy;
using log4net.Core;
using log4net.Layout;
using log4net.Appender;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using AlvorioCaDotNet.TBFile;
using System.Reflection;
using iWebNet;
using Alvorio.ZTB.WebControls.EpDocShowCtl;
using Nancy;
using AlvorioCaDotNet;
using System.Threading;

namespace TorveRex.Bizlogic
{
    /// <summary>
    /// All members are static, so the CA type number, the OFD setting string and the context
    /// objects they set are shared by every request in the process.
    /// </summary>
    public class WebNetBiz
    {
        /** 插件的OFD签章配置信息 */
        public static string strOSignInfo;

        public static ILog EpCALogger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Starts at 999 and keeps that value until a CAType parameter or a CAType request sets it;
        /// it is passed to GetCAInstance and to CAInit.
        /// </summary>
        static int intCaType = 999;
        /// <summary>
        /// Cabase is assigned here and in the CAType case of HandleRequest; PDFBase is assigned
        /// here and in GetSeal.
        /// </summary>
        public static void InitCaType()
        {
            if (iWebContext.Instance.Dic_Param.ContainsKey("CAType"))
            {
                EpCALogger.InfoFormat("HttpServer init CaType is {0}", iWebContext.Instance.Dic_Param["CAType"]);
                // int.Parse throws on text that is not a number, so a bad CAType stops
                // initialisation before Cabase is set and before PDFType is read.
                intCaType = int.Parse(iWebContext.Instance.Dic_Param["CAType"]);
                iWebContext.Instance.Cabase = AlvoRioCA.GetCAInstance(intCaType);
                // Sends the CA object's log messages into EpCALogger through Cabase_LogInfo.
                iWebContext.Instance.Cabase.LogInfo += new CABase.logDelegate(Cabase_LogInfo);
            }
            if (iWebContext.Instance.Dic_Param.ContainsKey("PDFType"))
            {
                EpCALogger.InfoFormat("HttpServer init PDFType is {0}", iWebContext.Instance.Dic_Param["PDFType"]);

                // The '+' is the reflection separator for a nested type, so a PDFType of "X" looks
                // up the class PDFX nested inside EpDocShowCtl.
                string strName = "Alvorio.ZTB.WebControls.EpDocShowCtl+PDF";
                strName += iWebContext.Instance.Dic_Param["PDFType"];
                Assembly _assembly = Assembly.Load("AlvorioCaDotNet");
                Type type = _assembly.GetType(strName);
                // GetType returns null for an unknown name, which leaves PDFBase as it was; a
                // found type that does not implement IPdf leaves PDFBase null after the 'as' cast.
                if (type != null)
                {
                    iWebContext.Instance.PDFBase = Activator.CreateInstance(type) as IPdf;
                }
            }

        }
        /// <summary>
        /// Maps the four CA log levels one to one onto log4net levels; any other level value is
        /// dropped without logging.
        /// </summary>
        static void Cabase_LogInfo(CABase.LogLevel loglevel, string info)
        {
            switch (loglevel)
            {
                case CABase.LogLevel.DEBUG:
                    EpCALogger.Debug(info);
                    break;
                case CABase.LogLevel.INFO:
                    EpCALogger.Info(info);
                    break;
                case CABase.LogLevel.WARN:
                    EpCALogger.Warn(info);
                    break;
                case CABase.LogLevel.ERROR:
                    EpCALogger.Error(info);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Reads the whole stream as UTF-8 text, then closes and disposes it, so the caller cannot
        /// read the stream again; an empty stream gives "". Any read error reaches the caller.
        /// </summary>
        public static string ParseInput(Stream s)
        {
            try
            {
                int buffer = 0;
                byte[] bArrayIn = new byte[1024];
                StringBuilder sReturn = new StringBuilder();

                // Read returns 0 at the end of the stream, which ends the loop; each pass decodes
                // only the number of bytes that were actually read.
                while ((buffer = s.Read(bArrayIn, 0, 1024)) > 0)
                {
                    sReturn.Append(System.Text.Encoding.UTF8.GetString(bArrayIn, 0, buffer));
                }
                s.Flush();
                s.Close();
                s.Dispose();
                return sReturn.ToString();
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }
        /// <summary>
        /// Answers in place: each case fills fields of request.body.qrinfo (certobject,
        /// signatureobjects, decryptobjects or ext) and returns, so the caller can send the same
        /// object back. A null body or qrinfo leaves the request unchanged, and an unknown
        /// qrcodetype falls through to the combined block after the switch.
        /// </summary>
        public static void HandleRequest(AlvorioCaDotNet.TBFile.TBFileCAQuery request)
        {
            if (request.body == null)
                return;
            if (request.body.qrinfo == null)
                return;
            //自定义处理
            switch (request.body.qrinfo.qrcodetype)
            {
                // Replaces the CA object for all later requests, but does not attach the log
                // handler that InitCaType attaches; a platformcode that is not a number throws.
                case "CAType":
                    intCaType = int.Parse(request.body.qrinfo.platformcode);
                    iWebContext.Instance.Cabase = AlvoRioCA.GetCAInstance(intCaType);
                    EpCALogger.Info("Change CAType To:" + intCaType.ToString());
                    return;
                case "CAInit":
                    // qrstatus becomes "1" only when both CAInit and CertInit return 1; for
                    // example, CAInit 1 with CertInit 0 gives "0".
                    int iresult4 = iWebContext.Instance.Cabase.CAInit(intCaType);
                    int iresultnameinit = iWebContext.Instance.Cabase.CertInit(0, "", "");

                    if (iresult4 == 1 && iresultnameinit == 1)
                        request.body.qrstatus = "1";
                    else
                        request.body.qrstatus = "0";
                    return;
                // This case and the single-value cases after it create certobject when it is
                // missing, so the reply carries the requested value even if the client sent no
                // certobject.
                case "ClientSignCertSN":
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }
                    request.body.qrinfo.certobject.sn = iWebContext.Instance.Cabase.GetCertSN();
                    return;
                case "ClientSignCertCN":
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }
                    request.body.qrinfo.certobject.cn = iWebContext.Instance.Cabase.GetCertUnitName();
                    return;
                case "CertSubjectKeyID":
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }
                    request.body.qrinfo.certobject.skid = iWebContext.Instance.Cabase.GetCertSKID();
                    return;
                case "SignCert":
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }
                    request.body.qrinfo.certobject.signcert = iWebContext.Instance.Cabase.GetCertConext();
                    return;
                // Stores each item's signature of org in signed, then adds the signing certificate
                // to certobject.
                case "SignData":
                    for (int i = 0; i < request.body.qrinfo.signatureobjects.Count; i++)
                    {
                        var bean = request.body.qrinfo.signatureobjects[i];
                        bean.signed = iWebContext.Instance.Cabase.SignData(bean.org, 0);
                    }
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }
                    request.body.qrinfo.certobject.signcert = iWebContext.Instance.Cabase.GetCertConext();
                    return;
                case "VerifyData":
                    // Initialises the CA with the current type before verifying, without checking
                    // the return value; each item's verification result is stored in desc.
                    iWebContext.Instance.Cabase.CAInit(intCaType);
                    for (int i = 0; i < request.body.qrinfo.signatureobjects.Count; i++)
                    {
                        var bean = request.body.qrinfo.signatureobjects[i];
                        bean.desc = iWebContext.Instance.Cabase.DataVerify(bean.org, bean.cert, bean.signed, 0, "", 0, 0);
                    }
                    return;
                case "Encrypt":
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }
                    request.body.qrinfo.certobject.decryptcert = iWebContext.Instance.Cabase.GetCertEncrypt();
                    for (int i = 0; i < request.body.qrinfo.decryptobjects.Count; i++)
                    {
                        // The same CertPath value is read for every item and passed with each org
                        // to GetEncryptSK, and the encryption certificate is also returned.
                        var cert_CertPath = System.Convert.ToString(request.body.qrinfo.ext["CertPath"]);
                        var bean = request.body.qrinfo.decryptobjects[i];
                        bean.encryed = iWebContext.Instance.Cabase.GetEncryptSK(bean.org, cert_CertPath);
                    }
                    return;
                case "EncCert":
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }

                    request.body.qrinfo.certobject.decryptcert = iWebContext.Instance.Cabase.GetCertEncrypt();
                    return;
                case "Decrypt":
                    // Replaces each item's org with the decryption of its encryed value.
                    for (int i = 0; i < request.body.qrinfo.decryptobjects.Count; i++)
                    {
                        var bean = request.body.qrinfo.decryptobjects[i];
                        bean.org = iWebContext.Instance.Cabase.GetDecryptSK(bean.encryed);
                    }
                    return;
                case "Bfjg":
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }
                    request.body.qrinfo.certobject.dn = iWebContext.Instance.Cabase.GetCertDN("");
                    return;
                case "QianZhangInfo":

                    // PDFType may name several seal types separated by '@'. They are tried in
                    // order until GetSeal finds a non-empty image, so "A@B" tries A and moves on
                    // to B only when A gives no image.
                    string SealType2 = System.Convert.ToString(request.body.qrinfo.ext["PDFType"]);
                    if (SealType2.Contains("@"))
                    {
                        string[] sealtypelist = SealType2.Split('@');
                        for (int i = 0; i < sealtypelist.Length; i++)
                        {
                            // The lambda reads i while the loop is held in Join, so it sees the
                            // index of the current pass.
                            if (runinSTAThread(() => GetSeal(sealtypelist[i].ToString(), request)))
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // With a single type the result of GetSeal is not checked; QZEndTime and
                        // Image in ext are whatever GetSeal left there.
                        runinSTAThread(() => GetSeal(SealType2, request));
                    }
                    return;
                case "Mac":
                    // The MAC mode the client sends selects what GetMac returns, and the result
                    // goes back in ext["Mac"].
                    string MacMode = request.body.qrinfo.ext["MacMode"];
                    string strMac = AlvoRioCA.GetMac(MacMode);
                    request.body.qrinfo.ext["Mac"] = strMac;
                    return;
                case "DeviceNum":
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }
                    request.body.qrinfo.certobject.devicenum = iWebContext.Instance.Cabase.GetDeviceNum();
                    return;
                case "HardID":
                    string HardID = AlvoRioCA.EpGetHardDiskID();
                    request.body.qrinfo.ext["HardID"] = HardID;
                    return;

                case "CertYouXiaoQi":
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }
                    request.body.qrinfo.certobject.yxq = iWebContext.Instance.Cabase.GetCertValidDate();
                    return;

                case "CheckPin":
                    // The PIN check runs on an STA thread, and its result, turned into a string,
                    // replaces the PIN in ext["pwd"], so the reply carries the result instead of
                    // the PIN.
                    string CheckPin = request.body.qrinfo.ext["pwd"];
                    string pin = runinSTAThread(() => iWebContext.Instance.Cabase.CheckUserPin(CheckPin).ToString());
                    request.body.qrinfo.ext["pwd"] = pin;
                    return;

                case "DriverVersion":
                    string aa = request.body.qrinfo.ext["DQCode"];
                    string abb = AlvoRioCA.GetDriverVersion(aa);
                    request.body.qrinfo.ext["DriverVersion"] = abb;
                    return;

                case "iWebOAMac":

                    string MacMode1 = request.body.qrinfo.ext["MacMode"];
                    string strMac1 = AlvoRioCA.GetiWebOAMac(MacMode1);
                    request.body.qrinfo.ext["Mac"] = strMac1;
                    return;

                case "iWebOAIp":
                    string strIp = AlvoRioCA.GetiWebOAIp();
                    request.body.qrinfo.ext["Ip"] = strIp;
                    return;

                case "ActiveIp"://老版助手获取IP
                    string strNewIp = AlvoRioCA.GetActiveIp();
                    request.body.qrinfo.ext["Ip"] = strNewIp;
                    return;

                case "HostName":
                    string HostName = AlvoRioCA.GetHostName();
                    request.body.qrinfo.ext["HostName"] = HostName;
                    return;

                case "SetOFDSignMode":  // 插件的OFD签章配置，不判断电子印章
                    // Clears the old setting before building the new one; res "1" reports that it
                    // was stored.
                    strOSignInfo = "";
                    string signmode = Convert.ToString(request.body.qrinfo.ext["signmode"]);
                    string pn = Convert.ToString(request.body.qrinfo.ext["pn"]);
                    string certid = Convert.ToString(request.body.qrinfo.ext["certid"]);
                    string appkey = Convert.ToString(request.body.qrinfo.ext["appkey"]);
                    string appsecret = Convert.ToString(request.body.qrinfo.ext["appsecret"]);
                    strOSignInfo = signmode + "&" + pn + "&" + certid + "&" + appkey + "&" + appsecret;
                    request.body.qrinfo.ext["res"] = "1";
                    return;
                case "GetOFDSignMode":  // 插件的OFD签章配置，不判断电子印章
                    request.body.qrinfo.ext["res"] = strOSignInfo;
                    return;
                case "CheckTempPwd":
                    // res becomes "1000" when no certificate serial number is found after
                    // CertInit, and "2000" when the CA throws; otherwise res is left as the client
                    // sent it. CertInit's return value is not checked.
                    try
                    {
                        int ret1 = iWebContext.Instance.Cabase.CertInit(0, "", "");
                        string strSN1 = iWebContext.Instance.Cabase.GetCertSN();
                        if (String.IsNullOrEmpty(strSN1))
                            request.body.qrinfo.ext["res"] = "1000";
                        
                        return;
                    }
                    catch (Exception){
                        request.body.qrinfo.ext["res"] = "2000";                     
                    }
                    return;

                default:
                    break;
            }
            // Reached only from the default case. It expects certobject and both lists to be
            // present, and in one pass fills the device number, the serial number (as dognum) and
            // both certificates, signs every signature item and decrypts every decrypt item.
            request.body.qrinfo.certobject.devicenum = iWebContext.Instance.Cabase.GetDeviceNum();
            request.body.qrinfo.certobject.dognum = iWebContext.Instance.Cabase.GetCertSN();
            request.body.qrinfo.certobject.signcert = iWebContext.Instance.Cabase.GetCertConext();
            request.body.qrinfo.certobject.decryptcert = iWebContext.Instance.Cabase.GetCertEncrypt();
            for (int i = 0; i < request.body.qrinfo.signatureobjects.Count; i++)
            {
                var bean = request.body.qrinfo.signatureobjects[i];
                bean.signed = iWebContext.Instance.Cabase.SignData(bean.org, 0);
            }
            for (int i = 0; i < request.body.qrinfo.decryptobjects.Count; i++)
            {
                var bean = request.body.qrinfo.decryptobjects[i];
                bean.org = iWebContext.Instance.Cabase.GetDecryptSK(bean.encryed);
            }

        }
        /// <summary>
        /// Returns true when the PDF object gives a non-empty seal image. An empty pdftype keeps
        /// the current PDFBase; otherwise PDFBase is reused when its class name ends with "PDF"
        /// plus pdftype, and is loaded by reflection in the same way as InitCaType when it is not.
        /// </summary>
        public static bool GetSeal(string pdftype, AlvorioCaDotNet.TBFile.TBFileCAQuery request)
        {
            if (!String.IsNullOrEmpty(pdftype))
            {
                if (iWebContext.Instance.PDFBase != null && iWebContext.Instance.PDFBase.GetType().Name.EndsWith("PDF" + pdftype))
                {

                }
                else
                {
                    string strName = "Alvorio.ZTB.WebControls.EpDocShowCtl+PDF";
                    strName += pdftype;
                    Assembly _assembly = Assembly.Load("AlvorioCaDotNet");
                    Type type = _assembly.GetType(strName);
                    if (type != null)
                    {
                        iWebContext.Instance.PDFBase = Activator.CreateInstance(type) as IPdf;
                    }
                }
            }
            string LicenseKey = Convert.ToString(request.body.qrinfo.ext["LicenseKey"]);
            // Both keys are removed only when QZEndTime is present. They are added as a pair
            // below, so clearing them first keeps the Add calls from meeting keys left by an
            // earlier attempt, such as a failed first type in an '@' list.
            if (request.body.qrinfo.ext.ContainsKey("QZEndTime"))
            {
                request.body.qrinfo.ext.Remove("QZEndTime");
                request.body.qrinfo.ext.Remove("Image");
            }

            if (iWebContext.Instance.PDFBase != null)
            {

                // QZEndTime and Image are added before the image is checked, so a failed attempt
                // still leaves both keys in ext.
                string QZEndTime = iWebContext.Instance.PDFBase.GetQZEndTime(LicenseKey);
                request.body.qrinfo.ext.Add("QZEndTime", QZEndTime);
                string qzstring = iWebContext.Instance.PDFBase.GetImgStr(0, LicenseKey);
                request.body.qrinfo.ext.Add("Image", qzstring);
                if (String.IsNullOrEmpty(qzstring))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
                return false;
        }
        /// <summary>
        /// Runs func on a new background thread marked STA and blocks in Join until it finishes, so
        /// the caller gets the result as if the call were made directly. SetApartmentState is
        /// called before Start because the apartment cannot be changed once the thread is running.
        /// </summary>
        public static string runinSTAThread(Func<string> func)
        {
            string result = "";
            Thread t = new Thread(() =>
            {
                result = func();
            });
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            return result;
        }

        /// <summary>
        /// Same as the string overload but for true/false results; result stays false if func does
        /// not assign it.
        /// </summary>
        public static bool runinSTAThread(Func<bool> func)
        {
            bool result = false;
            Thread t = new Thread(() =>
            {
                result = func();
            });
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            return result;
        }



        /// <summary>
        /// Contents is a delegate that Nancy calls later with the output stream, so str is captured
        /// and written only when the response is sent, with status 200, a JSON content type and a
        /// wildcard CORS header.
        /// </summary>
        public static Response GenResponse(String str)
        {
            Response response = new Response();
            response.Headers.Add("Access-Control-Allow-Origin", "*");
            response.ContentType = "application/json";
            response.StatusCode = HttpStatusCode.OK;
            response.Contents = stream =>
            {
                using (var write = new StreamWriter(stream))
                {
                    write.Write(str);
                    write.Flush();
                }
            };
            return response;
        }

        /// <summary>
        /// 允许访问的host ip地址，防止黑客恶意模拟远程服务器访问server端进行恶意修改
        /// </summary>
        private static string[] ALLOW_HOST = new string[] { "127.0.0.1" };

        /// <summary>
        /// 安全验证，防止恶意用户主动访问
        /// </summary>
        /// <param name="request"></param>
        public static void IsVaildateRequest(Request request)
        {
            // Starts as denied; only a host that matches an entry in ALLOW_HOST switches it on.
            bool flag = false;
            String host = request.UserHostAddress.Split(':')[0];
            foreach (String hostua in ALLOW_HOST)
            {
                if (host.Equals(hostua))
                {
                    flag = true;
                    break;
                }
            }
            // A request that a browser page of another site sends (its Origin not in the setting ALLOW_ORIGIN) is refused too.
            string origin = request.Headers["Origin"].FirstOrDefault();
            string allowOrigin;
            // A request without an Origin header passes this step. One with an Origin must match
            // an entry of ALLOW_ORIGIN exactly once the setting is split on commas, with no
            // trimming, so "A, B" accepts "A" but not "B", because the second entry is " B". A
            // missing setting rejects every request that has an Origin.
            if (origin != null && !(iWebContext.Instance.Dic_Param.TryGetValue("ALLOW_ORIGIN", out allowOrigin) && allowOrigin.Split(',').Contains(origin)))
            {
                flag = false;
            }

            if (!flag)
            {
                // The caller is refused by this exception instead of by a return value.
                throw new Exception("access denied.");
            }
        }
        /// <summary>
        /// Creates a separate repository named "Rep_iWebNet"; log4net throws if a repository with
        /// that name already exists, so this is meant to run once per process.
        /// </summary>
        public static void InitLog4netCfg(Level level)
        {
            Hierarchy hierarchy =
                (Hierarchy)LogManager.CreateRepository("Rep_iWebNet");
            //生成第一个appender配置，可以有若干个appender；
            //生成其它源安装file的log；
            RollingFileAppender rollingFileAppender =
                new RollingFileAppender();
            rollingFileAppender.Name = "App_File_iWebNet";
            //配置rollingFileAppender
            rollingFileAppender.AppendToFile = true;
            // With StaticLogFileName false and date rolling, the file name is this folder plus the
            // date pattern: one file per day, named with the yyyyMMdd date followed by the literal
            // iWebNet.log.
            rollingFileAppender.File = string.Format("LogFiles/");
            //立即写入（不缓存）
            rollingFileAppender.ImmediateFlush = true;
            //按记录条数保留;
            rollingFileAppender.MaxSizeRollBackups = 30;
            rollingFileAppender.StaticLogFileName = false;
            rollingFileAppender.DatePattern = "yyyyMMdd'iWebNet.log'";
            rollingFileAppender.RollingStyle = RollingFileAppender.RollingMode.Date;

            PatternLayout patternLayout =
                new PatternLayout();
            // Each line holds the timestamp, the level left-aligned in five characters, and the
            // message, followed by a newline.
            patternLayout.ConversionPattern = "%d %-5p - %m%n";
            patternLayout.ActivateOptions();
            rollingFileAppender.Layout = patternLayout;
            rollingFileAppender.Encoding = System.Text.Encoding.UTF8;
            // Called after all properties are set, because the appender applies its settings only
            // on activation.
            rollingFileAppender.ActivateOptions();

            hierarchy.Root.Level = level;
            //设定log的等级；
            hierarchy.Root.AddAppender(rollingFileAppender);
            hierarchy.Configured = true;
            // Also attaches the same appender to the default repository, so loggers taken from it,
            // such as EpCALogger, write to the same daily file.
            log4net.Config.BasicConfigurator.Configure(rollingFileAppender);

            // Taken by name from the default repository that BasicConfigurator just configured,
            // not from Rep_iWebNet.
            iWebContext.Instance.myLogger = LogManager.GetLogger("Logger");
        }
    }
}
