using AlvorioCaDotNet;
using AlvorioCaDotNet.TBFile;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace iWebNet
{
    public class HttpServer
    {
        public static ILog EpCALogger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static string[] ALLOW_HOST = new string[] {
            "127.0.0.1","localhost","0:0:0:0:0:0:0:1",
            "::", //新增IPV6地址
            "::1"};

        /// <summary>
        /// The origins of the browser pages that may call the service (setting ALLOW_ORIGIN, comma-separated).
        /// A request that a page of any other site sends is refused, and only these origins are named
        /// in the answer's Access-Control-Allow-Origin.
        /// </summary>
        private static string[] ALLOW_ORIGIN = (ConfigurationManager.AppSettings["ALLOW_ORIGIN"] ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

        static int port = 21345;
        static int[] PORT_POOL = new int[] { port, port + 3 };
        HttpListener listeren = new HttpListener();

        int intCaType = 999;

        public static string strOSignInfo;

        public HttpServer()
        {
        }

        public int Init()
        {
            if (!HttpListener.IsSupported)
            {
                EpCALogger.Error("无法支持当前Windows系统，请安装新版本Windows系统");
                return -1;
            }
            try
            {
                EpCALogger.Info("得助通加密控件服务已启动");
                port = getAvaliablePort();
                EpCALogger.Info(String.Format("已占用{0}端口号启动", port));
                listeren.AuthenticationSchemes = AuthenticationSchemes.Anonymous;
                string uristr = "";
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["HTTP_REQUEST_URI"]))
                {
                    uristr = ConfigurationManager.AppSettings["HTTP_REQUEST_URI"].ToString();
                }
                else
                {
                    uristr = "http://localhost:";//设置包含URI前缀的标准URI
                }
                listeren.Prefixes.Add(String.Format(uristr + "{0}/", port));
                TLSUtil.X509CertificateInstall(uristr.Replace("/", "").Split(':')[1].ToString(), port.ToString());
               
                listeren.Start();
                EpCALogger.Info("监听http请求中...");

                if (iWebContext.Instance.Dic_Param.ContainsKey("CaType"))
                {
                    EpCALogger.InfoFormat("CaType:{0}", iWebContext.Instance.Dic_Param["CaType"]);
                    intCaType = Int32.Parse(iWebContext.Instance.Dic_Param["CaType"]);
                    iWebContext.Instance.Cabase = AlvoRioCA.GetCAInstance(intCaType);
                    iWebContext.Instance.Cabase.LogInfo += Cabase_LogInfo;
                }
                if (iWebContext.Instance.Dic_Param.ContainsKey("LibPDF"))
                {
                    EpCALogger.InfoFormat("LibPDF:{0}",iWebContext.Instance.Dic_Param["LibPDF"]);
                    string TypeString = "Alvorio.ZTB.WebControls.EpDocShowCtl." + iWebContext.Instance.Dic_Param["LibPDF"];
                    Assembly DLL = Assembly.Load("Alvorio.ZTB.WebControls.EpDocShowCtl");
                    Type LinkCs = DLL.GetType(TypeString);
                    if (LinkCs != null)
                    {
                        iWebContext.Instance.PDFBase = Activator.CreateInstance(LinkCs) as Alvorio.ZTB.WebControls.EpDocShowCtl.IPdf;
                    }
                }

                ThreadStartListener();
                
            }
            catch (Exception ex)
            {
                EpCALogger.Error("监听初始化失败！", ex);
            }
            return port;
        }

        private void Cabase_LogInfo(CABase.LogLevel loglevel, string info)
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

        private void ThreadStartListener()
        {
            while (true)
            {
                var reqContext = listeren.GetContext();
                var scope = reqContext;
                try
                {
                    IsVaildateRequest(scope);
                    
                    if (scope.Request.HttpMethod.Equals("POST"))
                    {
                        string input = ParseInput(scope.Request) ;
                        TBFileCAQuery request =null;
                        
                        request = JsonConvert.DeserializeObject<TBFileCAQuery>(input);

                        HandleRequest(request);//通过json反序列化的类型，调用其他层数据请求，并且获取数据填充给tbfilacaquery这个类对应的引用，注：int等基本类型引用都是0值

                        Writer(JsonConvert.SerializeObject(request), scope);
                    }
                    else if (scope.Request.HttpMethod.Equals("GET"))
                    {
                        if (scope.Request.QueryString["exit"] != null && scope.Request.QueryString["exit"].Equals("1"))
                        {
                            Environment.Exit(0);
                        }
                        else
                        {
                            Writer("得助通加密控件服务已启动，CA类型："
                                + iWebContext.Instance.Cabase.CAType() + "，当前时间：" + DateTime.Now + "。", scope);
                        }
                    }
                    else
                    {
                        scope.Response.StatusCode = 200;
                        if (ALLOW_ORIGIN.Contains(scope.Request.Headers["Origin"]))
                        {
                            scope.Response.Headers.Add("Access-Control-Allow-Origin", scope.Request.Headers["Origin"]);//只允许ALLOW_ORIGIN中的域
                        }
                        scope.Response.Headers.Add("Access-Control-Allow-Credentials", "true");//默认不允许携带cookies，需要携带的话设为：true
                        scope.Response.Headers.Add("Access-Control-Allow-Methods", "*");//允许跨域的方法，GET,POST都可以使用
                        scope.Response.Headers.Add("Access-Control-Allow-Headers", "*");//允许跨域的标题头
                        scope.Response.Headers.Add("Allow", "text/html;charset=UTF-8");
                        scope.Response.Close();
                    }
                }
                catch (Exception ex)
                {
                    Writer(ex.Message, scope);
                }
                
            }
        }

        private void IsVaildateRequest(HttpListenerContext request)
        {
            bool valid = false;
            string clientHost = request.Request.RemoteEndPoint.Address.ToString();
            foreach (string s in ALLOW_HOST)
            {
                if (clientHost.Equals(s))
                {
                    valid = true;
                    break;
                }
            }
            if (!valid)
            {
                throw new Exception("访问服务器非本机地址，请求被驳回");
            }
            string origin = request.Request.Headers["Origin"];
            if (origin != null && !ALLOW_ORIGIN.Contains(origin))
            {
                throw new Exception("访问来源网站未被允许，请求被驳回");
            }
        }
        private void ReqRel()
        {
        }
        public bool GetSeal(string pdftype, TBFileCAQuery request)
        {
            if (!string.IsNullOrEmpty(pdftype))
            {
                if (iWebContext.Instance.PDFBase == null || !iWebContext.Instance.PDFBase.GetType().Name.EndsWith("_" + pdftype))
                {
                    string TypeString = "Alvorio.ZTB.WebControls.EpDocShowCtl." + pdftype;
                    Assembly DLL = Assembly.Load("Alvorio.ZTB.WebControls.EpDocShowCtl");
                    Type LinkCs = DLL.GetType(TypeString);
                    if (LinkCs != null)
                    {
                        iWebContext.Instance.PDFBase = Activator.CreateInstance(LinkCs) as Alvorio.ZTB.WebControls.EpDocShowCtl.IPdf;
                    }
                }


            }
            string signUID = Convert.ToString(request.body.qrinfo.ext["signUID"]);
            //请求电子印章
            if (request.body.qrinfo.ext.ContainsKey("validtime"))
            {
                request.body.qrinfo.ext.Remove("validtime");
                request.body.qrinfo.ext.Remove("sealinfo");
            }
            if (iWebContext.Instance.PDFBase != null)
            {

                string endtime = iWebContext.Instance.PDFBase.GetQZEndTime(signUID);
                request.body.qrinfo.ext.Add("validtime", endtime);
                EpCALogger.Info("签章有效截止时间：" + endtime);
                string keyvalueStr = iWebContext.Instance.PDFBase.GetImgStr(0, signUID);
                request.body.qrinfo.ext.Add("sealinfo", keyvalueStr);
                if (keyvalueStr == "TEST")
                {
                    iWebContext.Instance.Cabase.SetPin("", "");
                }
                else
                {
                    iWebContext.Instance.Cabase.SetPin(signUID, iWebContext.Instance.Cabase.GetCertSN()); 
                }
                if (string.IsNullOrEmpty(keyvalueStr))
                {
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
                        
        }


        private void HandleRequest(TBFileCAQuery request)
        {
            if (request.body == null || request.body.qrinfo == null)
                return;
            EpCALogger.Info("当前请求方法：" + request.body.qrinfo.qrcodetype);
            switch (request.body.qrinfo.qrcodetype)
            {
                case "CaType":
                    intCaType = Int32.Parse(request.body.qrinfo.platformcode);
                    iWebContext.Instance.Cabase = AlvoRioCA.GetCAInstance(intCaType);
                    EpCALogger.Info("CaType：" + intCaType);
                    break;
                case "State":
                    int initresult = iWebContext.Instance.Cabase.CAInit(intCaType);//0:失败 1：成功
                    int certInitResult = iWebContext.Instance.Cabase.CertInit(0, "", "");
                    if (initresult == 1 && certInitResult == 1)
                    {
                        request.body.qrstatus = "1";//0：初始化失败  1：初始化成功
                    }
                    else
                    {
                        request.body.qrstatus = "0";
                    }
                    break;
                case "GetDeviceNum":
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }
                    request.body.qrinfo.certobject.sn = iWebContext.Instance.Cabase.GetCertSN();
                    EpCALogger.Info("证书SN：" + iWebContext.Instance.Cabase.GetCertSN());
                    break;
                case "GetSN":
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }
                    request.body.qrinfo.certobject.cn = iWebContext.Instance.Cabase.GetCertUnitName();
                    EpCALogger.Info("证书cn：" + iWebContext.Instance.Cabase.GetCertUnitName());
                    break;
                case "GetCertInfo":
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }
                    request.body.qrinfo.certobject.signcert = iWebContext.Instance.Cabase.GetCertConext();
                    EpCALogger.Info("证书串：" + iWebContext.Instance.Cabase.GetCertConext());
                    break;
                case "GetEncryptCertInfo":
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }
                    request.body.qrinfo.certobject.decryptcert = iWebContext.Instance.Cabase.GetCertEncrypt();
                    EpCALogger.Info("证书串：" + iWebContext.Instance.Cabase.GetCertEncrypt());
                    break;
                case "InvokeCertPwd":
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }
                    request.body.qrinfo.certobject.devicenum = iWebContext.Instance.Cabase.GetDeviceNum();
                    EpCALogger.Info("设备编号：" + iWebContext.Instance.Cabase.GetDeviceNum());
                    break;
                case "ChangeCertPwd":
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }
                    request.body.qrinfo.certobject.skid = iWebContext.Instance.Cabase.GetCertSKID();
                    EpCALogger.Info("证书标识符：" + iWebContext.Instance.Cabase.GetCertSKID());
                    break;
                case "GetSeal":
                    string pdftypes = Convert.ToString(request.body.qrinfo.ext["LibPDF"]);
                    if (pdftypes.Contains("@"))
                    {
                        string[] pdfnamearry = pdftypes.Split('@');
                        for (int i = 0; i < pdfnamearry.Length; i++)
                        {
                            if (GetSeal(pdfnamearry[i].ToString(), request))
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        GetSeal(pdftypes, request);
                    }
                    break;
                case "GetSealPicupdatetime":
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }
                    request.body.qrinfo.certobject.yxq = iWebContext.Instance.Cabase.GetCertValidDate();
                    EpCALogger.Info("证书有效期：" + iWebContext.Instance.Cabase.GetCertValidDate());
                    break;
                case "SignData":
                    for (int i = 0; i < request.body.qrinfo.signatureobjects.Count; i++)
                    {
                        var signItem = request.body.qrinfo.signatureobjects[i];
                        signItem.signed = iWebContext.Instance.Cabase.SignData(signItem.org, 0);
                        EpCALogger.Info("第" + i + "次进行签名：" + signItem.org + ";");
                        EpCALogger.Info("第" + i + "次进行证书：" + signItem.signed + ";");
                    }
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }
                    request.body.qrinfo.certobject.signcert = iWebContext.Instance.Cabase.GetCertConext();
                    EpCALogger.Info("当前选择证书：" + iWebContext.Instance.Cabase.GetCertConext());
                    break;
                case "DataVerify":
                    iWebContext.Instance.Cabase.CAInit(intCaType);
                    for (int i = 0; i < request.body.qrinfo.signatureobjects.Count; i++)
                    {
                        var signItem = request.body.qrinfo.signatureobjects[i];
                        signItem.desc = iWebContext.Instance.Cabase.DataVerify(signItem.org, signItem.cert, signItem.signed, 0, "", 0, 0);
                        EpCALogger.Info("第" + i + "次进行验签：" + signItem.org + ";证书" + signItem.cert + ":;签名值" + signItem.signed + ":;验签：" + signItem.desc + ";");
                    }
                    break;
                case "Encryb":
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }
                    request.body.qrinfo.certobject.decryptcert = iWebContext.Instance.Cabase.GetCertEncrypt();
                    for (int i = 0; i < request.body.qrinfo.decryptobjects.Count; i++)
                    {
                        string pwdStr = Convert.ToString(request.body.qrinfo.ext["pwdStr"]);
                        var decrItem = request.body.qrinfo.decryptobjects[i];
                        decrItem.encryed = iWebContext.Instance.Cabase.GetEncryptSK(decrItem.org, pwdStr);
                    }
                    break;
                case "Decryb":
                    for (int i = 0; i < request.body.qrinfo.decryptobjects.Count; i++)
                    {
                        var decrItem = request.body.qrinfo.decryptobjects[i];
                        decrItem.org = iWebContext.Instance.Cabase.GetDecryptSK(decrItem.encryed);
                        EpCALogger.Info("第" + i + "次进行解密：" + decrItem.encryed + ";");
                    }
                    break;
                case "GetCertOrg":
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }
                    request.body.qrinfo.certobject.dn = iWebContext.Instance.Cabase.GetCertDN("");
                    EpCALogger.Info("证书dn：" + iWebContext.Instance.Cabase.GetCertDN(""));
                    break;
                case "GetCertOu":
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }
                    request.body.qrinfo.ext["getSubject"] = iWebContext.Instance.Cabase.GetCertSubject();
                    EpCALogger.Info("证书获取Subject：" + iWebContext.Instance.Cabase.GetCertSubject());
                    break;
                case "Status":
                    string signCertSN = request.body.qrinfo.ext["SignCertSN"].ToString();
                    int retStatus = iWebContext.Instance.Cabase.CheckUserPin(signCertSN);
                    request.body.qrinfo.ext["SignCertSN"] = retStatus.ToString();
                    break;
                case "Open":
                    strOSignInfo = Convert.ToString(request.body.qrinfo.ext["pdfpath"]);
                    request.body.qrinfo.ext["getSubject"] =  "1";
                    break;
                case "Stop":
                    request.body.qrinfo.ext["getSubject"] = strOSignInfo;
                    break;
                case "ChangePin":
                    try
                    {
                        iWebContext.Instance.Cabase.CertInit(0, "", "");
                        string SignCertSN = iWebContext.Instance.Cabase.GetCertSN();
                        if (String.IsNullOrEmpty(SignCertSN))
                        {
                            request.body.qrinfo.ext["getSubject"] = "找不到签章证书";
                        }
                        else
                        {
                            string pinstr = iWebContext.Instance.Cabase.GetPin();
                            if (SignCertSN == pinstr.Split(new[] { "@" }, StringSplitOptions.None)[1].ToString())
                            {
                                request.body.qrinfo.ext["getSubject"] = pinstr.Split(new[] { "@" }, StringSplitOptions.None)[0].ToString();
                            }
                            else 
                            {
                                request.body.qrinfo.ext["getSubject"] = "证书被更新";
                            }
                        }
                    }
                    catch (Exception)
                    {
                        request.body.qrinfo.ext["getSubject"] = "获取证书失败";
                    }
                    break;
                case "GetOrginadata"://获取待签字符串方法
                    string pdfstr = request.body.qrinfo.ext["pdfpath"].ToString();
                    string pdforg = AlvoRioCA.GetiWebOAMac(pdfstr);
                    request.body.qrinfo.ext["Getorigmd5"] = pdforg;
                    break;
                case "Getorigmd5":
                    string pdfstrmd5 = request.body.qrinfo.ext["pdfpath"].ToString();
                    string pdforgmd5 = AlvoRioCA.GetMac(pdfstrmd5);
                    request.body.qrinfo.ext["Getorigmd5"] = pdforgmd5;
                    break;
                case "GetIP":
                    string ipaddress = AlvoRioCA.GetiWebOAIp();
                    request.body.qrinfo.ext["epLocalIPAdd"] = ipaddress;
                    break;
                case "GetIPAddress":
                    string ipactaddress = AlvoRioCA.GetActiveIp();
                    request.body.qrinfo.ext["epLocalIPAdd"] = ipactaddress;
                    break;
                case "GetEpDiskID":
                    string diskid = AlvoRioCA.EpGetHardDiskID();
                    request.body.qrinfo.ext["GetEpDiskID"] = diskid;
                    break;
                case "GetEpHostName":
                    string hostname = AlvoRioCA.GetHostName();
                    request.body.qrinfo.ext["GetEpHostName"] = hostname;
                    break;
                case "GetEpMacEx":
                    string GetEpMacEx = AlvoRioCA.GetiWebOAMacExt();
                    request.body.qrinfo.ext["epMacEx"] = GetEpMacEx;
                    break;
                case "GetEpCpuid":
                    string GetEpCpuid = AlvoRioCA.GetiWeboaCPUID();
                    request.body.qrinfo.ext["GetEpCpuid"] = GetEpCpuid;
                    break;
                case "GetEpMotherBoardSerialNumber":
                    string GetEpBoardSerial = AlvoRioCA.GetiWeboaMotherBoardSerialNumber();
                    request.body.qrinfo.ext["GetEpMotherBoardSerialNumber"] = GetEpBoardSerial;
                    break;
                case "GetEpHardDeskID4WMI":
                    string GetEpDiskID = AlvoRioCA.GetiWeboaHardDeskID4WMI();
                    request.body.qrinfo.ext["GetEpHardDeskID4WMI"] = GetEpDiskID;
                    break;
                case "GetDriverVersion":
                    string drivername = request.body.qrinfo.ext["drivername"].ToString();
                    string GetEpDriName = AlvoRioCA.GetDriverVersion(drivername);
                    request.body.qrinfo.ext["GetDriverVersion"] = GetEpDriName;
                    break;
                case "GetDevCompany":
                    if (request.body.qrinfo.certobject == null)
                    {
                        request.body.qrinfo.certobject = new CertObject();
                    }
                    request.body.qrinfo.certobject.devcompany = iWebContext.Instance.Cabase.GetDevCompany();
                    EpCALogger.Info("设备编号：" + iWebContext.Instance.Cabase.GetDevCompany());
                    break;
                case "OfficeLibPDF":
                    EpCALogger.Info("进入OfficeLibPDF步骤");
                    var officetypename = request.body.qrinfo.ext["Officetype"].ToString();
                    EpCALogger.Info("进入OfficeLibPDF步骤" + officetypename);
                    H5Print(request);
                    break;
                case "PrintFiles":
                    EpCALogger.Info("进入PrintFiles步骤");
                    var filenames = request.body.qrinfo.ext["filenames"].ToString();
                    EpCALogger.Info("进入PrintFiles步骤" + filenames);
                    bool printflag = StartBrowser(request);
                    request.body.qrinfo.ext["getSubject"] = printflag.ToString();
                    break;
                case "GetEpSealData":
                    var sealid = request.body.qrinfo.ext["sealid"].ToString();
                    var psw = request.body.qrinfo.ext["psw"].ToString();
                    string sealdata = AlvoRioCA.GetEpSealData(Convert.ToInt32(sealid), psw);
                    request.body.qrinfo.ext["sealData"] = sealdata;
                    break;
                case "MakeSeal":
                    var idinfo = request.body.qrinfo.ext["sealid"].ToString();
                    var seal = request.body.qrinfo.ext["sealData"].ToString();
                    var pswinfo = request.body.qrinfo.ext["psw"].ToString();
                    string makeindo = AlvoRioCA.MakeSeal(Convert.ToInt32(idinfo), seal, pswinfo);
                    request.body.qrinfo.ext["getSubject"] = makeindo;
                    break;
                case "ModifySeal":
                    var idinfo1 = request.body.qrinfo.ext["sealid"].ToString();
                    var seal1 = request.body.qrinfo.ext["sealData"].ToString();
                    var pswinfo1 = request.body.qrinfo.ext["psw"].ToString();
                    string modifyinfo = AlvoRioCA.ModSeal(Convert.ToInt32(idinfo1), seal1, pswinfo1);
                    request.body.qrinfo.ext["getSubject"] = modifyinfo;
                    break;
                case "CreateNewSeal":
                    var filepath = request.body.qrinfo.ext["filepath"].ToString();
                    var pdfpath = request.body.qrinfo.ext["pdfpath"].ToString();
                    var pwd = request.body.qrinfo.ext["psw"].ToString();
                    string createinfo = AlvoRioCA.MakeNewSeal(filepath, pdfpath, pwd);
                    request.body.qrinfo.ext["getSubject"] = createinfo;
                    break;
                case "UpdashSeal":
                    var onlinepath = request.body.qrinfo.ext["onlinepath"].ToString();
                    var exptime = request.body.qrinfo.ext["exptime"].ToString();
                    string updashinfo = iWebContext.Instance.Cabase.RenewalKey(Convert.ToInt32(exptime), onlinepath);
                    request.body.qrinfo.ext["getSubject"] = updashinfo;
                    break;
                default:
                    request.body.qrinfo.certobject.devicenum = iWebContext.Instance.Cabase.GetDeviceNum();
                    request.body.qrinfo.certobject.dognum = iWebContext.Instance.Cabase.GetCertSN();

                    request.body.qrinfo.certobject.signcert = iWebContext.Instance.Cabase.GetCertConext();
                    request.body.qrinfo.certobject.decryptcert = iWebContext.Instance.Cabase.GetCertEncrypt();

                    for (int i = 0; i < request.body.qrinfo.signatureobjects.Count; i++)
                    {
                        var signItem = request.body.qrinfo.signatureobjects[i];
                        signItem.signed = iWebContext.Instance.Cabase.SignData(signItem.org, 0);
                    }
                    for (int i = 0; i < request.body.qrinfo.decryptobjects.Count; i++)
                    {
                        var dectItem = request.body.qrinfo.decryptobjects[i];
                        dectItem.org = iWebContext.Instance.Cabase.GetDecryptSK(dectItem.encryed);
                    }

                    break;
            }
        }

        private string ParseInput(HttpListenerRequest request)
        {
            try
            {
                //构造接收Body   
                Stream input = request.InputStream;
                int read = 0;
                byte[] buffer = new byte[1024];
                StringBuilder inputStr = new StringBuilder();
                while ((read = input.Read(buffer, 0, 1024)) > 0)
                {
                    inputStr.Append(Encoding.UTF8.GetString(buffer, 0, read));
                }

                input.Flush();
                input.Close();
                input.Dispose();

                return inputStr.ToString();
            }
            catch (Exception inputEx)
            {
                throw inputEx;
            }

        }

        public void Writer(string str, HttpListenerContext request)
        {
            request.Response.StatusCode = 200;
            if (ALLOW_ORIGIN.Contains(request.Request.Headers["Origin"]))
            {
                request.Response.Headers.Add("Access-Control-Allow-Origin", request.Request.Headers["Origin"]);
            }
            request.Response.ContentType = "text/html;charset=UTF-8";
            request.Response.ContentEncoding = Encoding.UTF8;
            byte[] buffer = Encoding.UTF8.GetBytes(str);
            request.Response.ContentLength64 = buffer.Length;
            Stream output = request.Response.OutputStream;
            output.Write(buffer, 0, buffer.Length);
            output.Close();
        }

        private int getAvaliablePort()
        {
            IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
            IPEndPoint[] ipEndPoints = properties.GetActiveTcpListeners();
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["HTTP_REQUEST_PORT"]))
            {
                PORT_POOL[0] = Convert.ToInt32(ConfigurationManager.AppSettings["HTTP_REQUEST_PORT"]);
                PORT_POOL[1] = PORT_POOL[0] + 3;
            }
            for (int p = PORT_POOL[0]; p <= PORT_POOL[1]; p++)
            {
                if (!PortInUse(p, ipEndPoints))
                {
                    return p;
                }
            }
            throw new Exception("4个以上端口被占用，控件已经加载过");
        }

        private bool PortInUse(int port, IPEndPoint[] ipEndPoints)
        {

            bool inUse = false;

            foreach (IPEndPoint endPoint in ipEndPoints)
            {
                if (endPoint.Port == port)
                {
                    inUse = true;
                    break;
                }
            }

            return inUse;
        }

        private bool H5Print(TBFileCAQuery pdfpath)
        {
            Dictionary<string, string> files = new Dictionary<string, string>();
            string jsonString = pdfpath.body.qrinfo.ext["Officetype"].ToString();
            string jsonString1 = pdfpath.body.qrinfo.ext["isprint"].ToString();

            object jsonObject = JsonConvert.DeserializeObject(jsonString);

            foreach (KeyValuePair<string, JToken> item in jsonObject as JObject)
            {
                files.Add(item.Key, (string)item.Value);
            }

            if (files.Count == 0)
            {
                pdfpath.body.qrinfo.ext["getSubject"] = "打印数量为0";
                return false;
            }
            
            else
            {
                iWebNet.Forms.frmPrintProgress f = new iWebNet.Forms.frmPrintProgress();
                f.StartPosition = FormStartPosition.CenterScreen;
                f.TopLevel = true;
                f.PrintFiles = files;
                f.isUseDefaultPrintsetting = jsonString1;
                f.TopMost = true;
                Application.Run(f);
                pdfpath.body.qrinfo.ext["getSubject"] = "打印成功";
                return true;
            }

        }

        /// <summary>
        /// 启动IE浏览器打开请求地址
        /// </summary>
        /// <param name="PageAddress">请求Url参数数据(json字符串)</param>
        private bool StartBrowser(TBFileCAQuery PageAddress)
        {
            string filenames = PageAddress.body.qrinfo.ext["filenames"].ToString();

            Uri pageUri;
            if (!Uri.TryCreate(filenames, UriKind.Absolute, out pageUri)
                || (pageUri.Scheme != Uri.UriSchemeHttp && pageUri.Scheme != Uri.UriSchemeHttps))
            {
                EpCALogger.Error("请求地址格式不正确：" + filenames);
                return false;
            }
            filenames = pageUri.AbsoluteUri;

            string browserType = System.Environment.GetEnvironmentVariable("ProgramFiles") + "\\" + @"Internet Explorer\iexplore.exe";
            string browserType64 = @"C:\Windows\explorer.exe";
            string IEtype = "";

            try
            {
                IEtype = PageAddress.body.qrinfo.ext["IEInternal"].ToString();
                switch (IEtype)
                {
                    case "0":
                        browserType = System.Environment.GetEnvironmentVariable("ProgramFiles") + "\\" + @"Internet Explorer\iexplore.exe";
                        break;
                    case "1":
                        browserType = System.Environment.GetEnvironmentVariable("ProgramFiles") + "\\" + @"Internet Explorer\ielowutil.exe";
                        break;
                    default:
                        break;
                }
            }
            catch(Exception ex)
            {
                EpCALogger.Error("获取IE类型失败", ex);
                return false;
            }

            Process ProcessObj = null;
            try
            {
                //调用iexplore.exe，如果不成功则调用explorer.exe
                ProcessObj = new Process();
                ProcessObj.StartInfo.Arguments = filenames;
                ProcessObj.StartInfo.FileName = browserType;
                ProcessObj.Start();
            }
            catch (Exception)
            {
                try
                {
                    ProcessObj.StartInfo.FileName = browserType64;
                    ProcessObj.Start();
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
