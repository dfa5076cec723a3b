/*
 * Helper methods for the bid-file editor. They add missing columns to the local file-node table
 * and check the current template code to decide whether multi-section handling applies. They count
 * sections from an XML file and rewrite an HTML guarantee form with one set of price inputs per
 * section. They also push files to, and query review status from, a SOAP service, and make JSON
 * REST calls for scoring principles, SBU and region catalogues, and tokens. The multi-section path
 * runs CheckFB, then GetBDCounts, then GetTBBJY, which writes stored content to a temp page;
 * AlterTBHyBDInfo then loads that page, injects BuilderBJ's markup and saves it through
 * getBuilder. Most failures are logged or swallowed and yield empty defaults rather than
 * exceptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Component;
using Newtonsoft.Json;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using RestSharp;
using System.Xml;
using BrivoFen.Bizlogic.Model;
using Newtonsoft.Json.Linq;
using System.Threading;
using BrivoFen.UI.MIREVEX.cyrator.com.crc.galvaza;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>
    /// The class holds no fields; every call works from its arguments, application settings, the
    /// database or GlobalCache.Instance.
    /// </summary>
    public  class QUAROVOExpandMenthod
    {
        /// <summary>
        /// Reads only the schema of ZBGL_TBFileNodes, since the where-clause 1&lt;&gt;1 returns no
        /// rows, and adds each of three VarChar(50) columns that is absent. Errors are logged and
        /// not rethrown, so columns added before a failure stay in place.
        /// </summary>
        public void InitZBInfoEX()
        {
            try
            {
                //判断ZBGL_TBFileNodes表中是否有需要签章这个字段，如果没有就新增，有就用该字段
                DataTable dt = new DBHelper().ExecuteDataView("select * from ZBGL_TBFileNodes where 1<>1").ToTable();
                // Each column is checked separately, so a later run adds only the columns that are
                // still missing.
                if (!dt.Columns.Contains("IsNeedQianZhang"))
                {
                    new DBHelper().ExecuteNonQuery("alter table ZBGL_TBFileNodes add column IsNeedQianZhang VarChar(50)");
                }
                if (!dt.Columns.Contains("FileCatalog"))
                {
                    new DBHelper().ExecuteNonQuery("alter table ZBGL_TBFileNodes add column FileCatalog VarChar(50)");
                }
                if (!dt.Columns.Contains("DisplayType"))
                {
                    new DBHelper().ExecuteNonQuery("alter table ZBGL_TBFileNodes add column DisplayType VarChar(50)");
                }
            }
            catch (Exception ex)
            {
                GlobalCache.Instance.Log.Info("新增字段出错：" + ex);
            }
        }

        /// <summary>
        /// 判断是否是深圳工具
        /// </summary>
        /// <returns></returns>
        public bool CheckFB()
        {
            bool isfb = false;
            // Equals is exact and case-sensitive for the three full codes; the fourth test accepts
            // any template code that contains the given substring.
            if (GlobalCache.Instance.CurTemplate.TemplateCode.Equals("hrzdzgyswmbfb")
                || GlobalCache.Instance.CurTemplate.TemplateCode.Equals("szhrzdzlcgfb") 
                || GlobalCache.Instance.CurTemplate.TemplateCode.Equals("ZDZBJDZD")
                || GlobalCache.Instance.CurTemplate.TemplateCode.Contains("CRLZB"))
            {
                return true;
            }
            return isfb;
        }

        /// <summary>
        /// Returns displayType unchanged unless the template passes CheckFB, at least one section
        /// exists and the node is the bid-list node. In that case it returns the display code
        /// "362". Any exception returns the value as it stood.
        /// </summary>
        public string CheckDisplayTypeByBDInfo(string nodeName, string displayType)
        {
            try
            {
                if (!CheckFB())
                {
                    return displayType;
                }
                //判断是否显示清单
                if (GetBDCounts() > 0 && nodeName.Equals("投标清单"))
                {
                    // With GetBDCounts() at 0, for example when the section XML file cannot be
                    // read, the caller's display type is kept.
                    displayType = "362";
                }
            }            
            catch (Exception ex)
            {
            }
            return displayType;
        }
        /// <summary>
        /// 判断是否是多标段，如果是多标段，需要改技术标名称
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        public string ChangeTechName(string nodeName, string ClientGuid, string TemplateRowGuid)
        {
            // The rename applies only to FB templates. An exception, such as a null nodeName,
            // returns the name unchanged.
            try
            {
                if (!CheckFB())
                {
                    return nodeName;
                }
                // The threshold here is more than one section, unlike the display-type check
                // above, which needs at least one. With two distinct groupno values the
                // technical-bid node gets the section-1 name; with exactly one it keeps the plain
                // name.
                if (GetBDCounts() > 1 && nodeName.Equals("技术标回标文件"))
                {
                    nodeName = "标段1技术标回标文件";
                }
            }
            catch (Exception ex)
            {
            }
            return nodeName;
        }

        /// <summary>
        /// 获取xmlnode中节点的值
        /// </summary>
        /// <param name="nodeName">节点名称</param>
        /// <param name="nodes">节点列表</param>
        /// <returns></returns>
        public string GetNodeValue(string nodeName, XmlNode nodes)
        {
            // Looks only at the direct children of nodes and returns the InnerText of the first
            // child whose Name matches exactly. Returns an empty string when none match.
            foreach (XmlNode node in nodes.ChildNodes)
            {
                if (node.Name.Equals(nodeName))
                {
                    return node.InnerText;
                }
            }
            return "";
        }

        /// <summary>
        /// 获取多标段个数
        /// </summary>
        /// <returns></returns>
        public int GetBDCounts()
        {
            // Collects distinct groupno values in a list, so the count is the number of sections,
            // not the number of items.
            List<string> BDs = new List<string>();
            try
            {
                // TemplateSavaPath is joined to the relative part by plain concatenation, so it
                // must already end with a path separator.
                string mergefile = GlobalCache.Instance.CurBiaoDuan.TemplateSavaPath + "ZDXTBiaoDuanInfo\\ZDBiaoDuanItemsList.xml";
                XmlDocument doc = new XmlDocument();
                doc.Load(mergefile);
                XmlNodeList xmlnodelist = doc.SelectNodes("/xmlroot/BiaoDuanItemsList");
                // Example: items with groupno 1, 1 and 2 give a count of 2. An item with no
                // groupno child adds "" as one more distinct value. A load or XPath error returns
                // whatever was counted so far, usually 0.
                foreach (XmlNode node in xmlnodelist)
                {
                    string groupno = GetNodeValue("groupno", node);
                    if (!BDs.Contains(groupno))
                    {
                        BDs.Add(groupno);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return BDs.Count;
        }

        /// <summary>
        /// 深圳标段获取投标保函信息表中的内容
        /// </summary>
        /// <returns></returns>
        public byte[] GetTBBJY(string TemplateRowGuid)
        {
            //获取保函文件
            byte[] CmdContent = null;
            //判断是否是多标段
            if (!CheckFB())
            {
                // Returns null, not an empty array, for non-FB templates, when no section exists
                // or when any later step fails, so callers must test for null.
                return CmdContent;
            }
            if (GetBDCounts() < 1)
            {

                return CmdContent;
            }
            //获取标段保函信息表信息
            DataView dv = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBTemplate_TBFileNode"].DefaultView;
            // RowGuid is placed inside quotes in the filter text. The filter remains set on the
            // template table's DefaultView after this method returns.
            dv.RowFilter = " RowGuid='"+ TemplateRowGuid + "' ";
            if (dv.Count > 0)
            {
                Byte[] itemContent = dv[0]["Content"] as Byte[];
                // Content is read with "as", so a DBNull or non-byte value gives null here and is
                // treated like empty content.
                if (itemContent != null && itemContent.Length != 0)
                {
                    // Writes the content to a uniquely named .htm file under WorkDir\Temp because
                    // AlterTBHyBDInfo only accepts existing .htm or .html paths.
                    string filepath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + Guid.NewGuid().ToString() + ".htm";
                    File.WriteAllBytes(filepath, itemContent);
                    // An empty return from AlterTBHyBDInfo means the rewrite did not happen, for
                    // example because the page has no sys_BDBJ element. The method then keeps
                    // CmdContent as null.
                    string filepath1 = AlterTBHyBDInfo(filepath);
                    if (!string.IsNullOrEmpty(filepath1) && File.Exists(filepath1))
                    {
                        CmdContent = File.ReadAllBytes(filepath1);
                    }
                    
                }
            }
            return CmdContent;
        }

        /// <summary>
        /// 修改标段保函信息
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <returns></returns>
        public string AlterTBHyBDInfo(string sourcePath)
        {
            // An empty string is the failure result for every early return and for any exception.
            // A non-empty result is the path of a newly written file.
            string filepath = "";
            try
            {
                //判断是否是多标段
                if (!CheckFB())
                {
                    return filepath;
                }
                // num is the section count, and BuilderBJ emits one price block for each section.
                int num=GetBDCounts();
                if (num<1)
                {
                    return filepath;
                }
                if (!File.Exists(sourcePath))
                {
                    return filepath;
                }
                string ext = Path.GetExtension(sourcePath);
                // The extension check is case-sensitive, so a file ending in .HTM is rejected.
                if (!ext.Equals(".html")&&!ext.Equals(".htm"))
                {
                    return filepath;
                }
                // The WebBrowser control needs a thread that can host it, such as the UI thread.
                // The loop pumps Windows messages every 100 ms until the document has finished
                // loading, since the DOM is not available before then.
                WebBrowser web = new WebBrowser();
                web.Url = new Uri(sourcePath);
                while (web.ReadyState != WebBrowserReadyState.Complete)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                }
                // Only the element with id sys_BDBJ is changed; the rest of the page is saved as
                // the control parsed it.
                HtmlElement el = web.Document.GetElementById("sys_BDBJ");
                if (el == null)
                {
                    return "";
                }
                // For num = 3 the injected markup holds three blocks, with input ids suffixed 1, 2
                // and 3.
                string html = BuilderBJ("Ept_BHSTbzj", num);
                el.InnerHtml = html;
                // The modified DOM is serialized with a fixed head that links form.css. That
                // stylesheet and the scripts added by getBuilder are resolved relative to the
                // folder of the output file.
                string webinfo = getBuilder("    <link type=\"text/css\" href=\"form.css\" rel=\"stylesheet\"  media=\"screen\" />\r\n", web).ToString(); ;
                filepath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + Guid.NewGuid().ToString() + ".htm";
                // CreateNew throws if the file exists, so any existing file is deleted first; the
                // fresh GUID name makes a clash unlikely.
                if (File.Exists(filepath))
                {
                    File.Delete(filepath);
                }
                FileStream objFileStream = new FileStream(filepath, FileMode.CreateNew, FileAccess.Write);
                // The page is encoded as UTF-8 to match the charset meta that getBuilder writes
                // into the head.
                byte[] buf = Encoding.UTF8.GetBytes(webinfo);
                objFileStream.Write(buf, 0, buf.Length);
                objFileStream.Close();

            }
            catch (Exception ex)
            {
                filepath = "";
            }
            return filepath;
        }

        /// <summary>
        /// 生成各标段报价输入项
        /// </summary>
        /// <returns></returns>
        public string BuilderBJ(string id, int num)
        {
            // For each section 1..num, appends a line with five inputs whose ids end in the
            // section number. For example, num = 2 yields TaxBJBig1, Ept_TaxBJ1, Ept_NoTaxBJ1,
            // Ept_Tax1 and Ept_ScotTax1, then the same ids ending in 2. A num of 0 or less gives
            // an empty string.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < num; i++)
            {
                int bdNum = i + 1;
                sb.Append("<br/>第" + bdNum + "标段:含增值税总金额为（大写）人民币");
                sb.Append("<input id=TaxBJBig" + bdNum + " autosize=\"true\" minsize=\"20\" style=\"height: 20px\" type=\"text\" class=\"input\" />");
                // The onblur handler names the uppercase-amount field with the same suffix, so the
                // pair of ids must stay in step. clearNoNum and moneyChange must exist in the
                // page's scripts.
                sb.Append("（小写：<INPUT id=Ept_TaxBJ" + bdNum + "  class=input style=\"height: 22px; width: auto\" onkeyup=clearNoNum(event,this)  onblur = \"moneyChange(this,'TaxBJBig" + bdNum + "')\" > 元）,");
                sb.Append("不含增值税金额RMB<INPUT id=Ept_NoTaxBJ" + bdNum + " class=input style=\"height: 22px; width: auto\"   onkeyup=clearNoNum(event,this)>元，");
                sb.Append("按<INPUT id=Ept_Tax" + bdNum + " style=\"width: 70px; height: 20px\" class=input   onkeyup=clearNoNum(event,this)>%");
                sb.Append("税率计算的增值税税金总额为RMB<INPUT id=Ept_ScotTax" + bdNum + " class=input style=\"height: 22px; width: auto\"  onkeyup=clearNoNum(event,this)>元。<br/>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds a whole HTML document around the browser's current body. It writes a fixed
        /// doctype and head with a UTF-8 meta, the caller's style line and three script includes.
        /// Then it adds the body with two parts removed and a closing html tag.
        /// </summary>
        private StringBuilder getBuilder(string style, WebBrowser web)
        {

            //获取内容
            StringBuilder str = new StringBuilder();
            //加载头部
            str.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" \"http://www.w3c.org/TR/1999/REC-html401-19991224/loose.dtd\">\r\n");
            str.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n");
            str.Append("<head id=\"ctl00_Head1\">\r\n");
            str.Append("    <meta content=\"text/html; charset=utf-8\" http-equiv=\"Content-Type\">\r\n");
            str.Append(style);
            str.Append("    <script type=\"text/javascript\" src=\"dtPicker/WdatePicker.js\"></script>\r\n");
            str.Append("    <script type=\"text/javascript\" src=\"form.js\"></script>\r\n");
            str.Append("    <script type=\"text/javascript\" src=\"jquery.js\"></script>\r\n");
            str.Append("</head>\r\n");
            //获取内容
            string webbody = web.Document.Body.OuterHtml;
            //去除范本号
            Match filenameMat2 = System.Text.RegularExpressions.Regex.Match(webbody, "<SPAN id=NumCtrlBar>[\\s\\S]*?</SPAN>");
            // Regex.Match always returns a Match object. With no match its Value is empty and
            // IndexOf("") is 0, so the cut leaves the body unchanged. With a match, the lazy
            // pattern removes the first NumCtrlBar span up to its first closing SPAN.
            if (filenameMat2 != null)
            {
                // IndexOf on the matched text finds that same leftmost span, because the regex
                // also takes the leftmost match.
                int index = webbody.IndexOf(filenameMat2.Value);
                string web1 = webbody.Substring(0, index);
                string web2 = webbody.Substring(index + filenameMat2.Value.Length);
                webbody = web1 + web2;
            }
            //去除时间控件
            int dateidx = webbody.IndexOf("DatePicker.htm");
            // Only a marker found after position 0 is handled. The search uses uppercased copies
            // so that div tags match in any case, and the positions carry over to the original
            // string.
            if (dateidx > 0)
            {
                int start = webbody.ToUpper().LastIndexOf("<DIV", dateidx);
                int end = webbody.ToUpper().IndexOf("</DIV>", dateidx);
                // The span runs from the nearest <DIV before the marker to the end of the first
                // </DIV> after it; the +6 is the length of "</DIV>". Replace then removes every
                // identical copy of that div text.
                string divstr = webbody.Substring(start, end - start + 6);
                webbody = webbody.Replace(divstr, "");
            }
            str.Append(webbody);
            str.Append("</html>");
            return str;
        }
        /// <summary>
        /// Sends one file to the SOAP service and returns the service's reply string unchanged. It
        /// sends the MD5 hex digest of the file, its base64 contents, the dog number and the
        /// section guid; validateCode and assID are sent as empty strings. Errors from reading the
        /// file or from the call reach the caller.
        /// </summary>
        public string ZDFileUpload(string filePath, string ClientGuid, string fileType,string DogNum,string ZDBiaoDuanGuid)
        {
            string validateCode = "";
            string assID = "";//设计单位在招代备案系统中的登录ID
            string fileMD5 = GetMD5HashFromFile(filePath);
            string fileName = Path.GetFileName(filePath);

            // Lowercasing the extension before Contains means .PDF also matches. PDFs are renamed
            // to project name + section name + base name + ".pdf", taken from the single
            // BiaoDuanInfo model.
            if (Path.GetExtension(filePath).ToLower().Contains(".pdf"))
            {
                fileName = Path.GetFileNameWithoutExtension(filePath);
                BiaoDuanInfo model = new DB_BiaoDuanInfo().GetSingleModel();
                fileName = model.ProjectName + model.BiaoDuanName + fileName + ".pdf";
            }

            byte[] bytes = File.ReadAllBytes(filePath);
            string fileInfo = "";
            if (bytes != null)
            {
                // Base64 grows the payload by about a third; a 3 MB file becomes a 4 MB string,
                // and both copies are held in memory.
                fileInfo = Convert.ToBase64String(bytes);
            }
            GlobalCache.Instance.Log.Info("开始推送文件，推送文件地址：filePath:" + filePath);
            GlobalCache.Instance.Log.Info("推送文件参数：validateCode：" + validateCode + "；SoftName：ALVORIO；assID：" + assID + "；\r\n DogNum" + DogNum + "；ZDBiaoDuanGuid：" + ZDBiaoDuanGuid + "\r\n fileType：" + fileType + "；fileName：" + fileName + "；fileMD5：" + fileMD5);
            // The UpdateBDUrl setting replaces the client's built-in endpoint only when it is
            // non-empty.
            string serviceUrl = ConfigurationManager.AppSettings["UpdateBDUrl"];
            InfoToZhaoBiaoWebServiceService soapClient = new InfoToZhaoBiaoWebServiceService();
            if (!string.IsNullOrEmpty(serviceUrl))
            {
                soapClient.Url = serviceUrl;
            }
            GlobalCache.Instance.Log.Info("推送文件接口地址：Url:" + soapClient.Url);
            string mes = soapClient.PushFile(validateCode, "ALVORIO", assID, DogNum, ZDBiaoDuanGuid, fileType, fileName, fileInfo, fileMD5);
            GlobalCache.Instance.Log.Info("推送文件接口返回结果：" + mes);
            return mes;
        }

        public string GetMD5HashFromFile(string fileName)
        {
            // FileShare.ReadWrite lets the hash run while another process has the file open for
            // writing. An open failure is thrown from here, before the try block.
            FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            try
            {
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    // "x2" writes each of the 16 digest bytes as two lowercase hex digits, giving
                    // a 32-character string.
                    sb.Append(retVal[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                // Hash errors are rethrown as a plain Exception with the original message
                // appended.
                throw new Exception("文件计算MD5失败" + ex.Message);
            }
            finally
            {
                file.Close();
            }
        }

        /// <summary>
        /// Returns a one-entry dictionary that maps a code type to a display name. The tender-text
        /// pair is the default, and qualification-review templates (IsZGYS) switch it. A DYDocument
        /// file type overrides both with the clarification code, putting Dynum into the name; for
        /// example, Dynum 2 yields the second-clarification name.
        /// </summary>
        public Dictionary<string, string> GetKeys(FileType cfileType, int Dynum)
        {
            Dictionary<string, string> Codes = new Dictionary<string, string>();
            string CodeType = "YLX003";
            string CodeName = "招标正文";
            if (GlobalCache.Instance.CurTemplate.IsZGYS)
            {
                CodeType = "YLX001";
                CodeName = "资审正文";
            }
            if (cfileType == FileType.DYDocument)
            {
                CodeType = "ZD081";
                CodeName = "第" + Dynum.ToString() + "次澄清正文";
            }
            Codes.Add(CodeType, CodeName);
            return Codes;
        }

        public string GetStatus(string type)
        {
            string retStatus = "查询不到";
            // Codes "0" to "5" map to display texts. Any other value, including null, goes to
            // default and keeps the not-found text, the same as "0".
            switch (type)
            {
                case "0":
                    retStatus = "查询不到";
                    break;
                case "1":
                    retStatus = "编辑中";
                    break;
                case "2":
                    retStatus = "待审核";
                    break;
                case "3":
                    retStatus = "审核通过";
                    break;
                case "4":
                    retStatus = "审核不通过";
                    break;
                case "5":
                    retStatus = "异常";
                    break;
                default:
                    break;
            }
            return retStatus;
        }

        /// <summary>
        /// Uses the same endpoint setting and SOAP client as ZDFileUpload, with a 60-second
        /// timeout. It returns the raw status code for GetStatus to turn into text.
        /// </summary>
        public string GetZDFileStatus(string zbFileType, string ZDBiaoDuanGuid)
        {
            string retStatus = "0";
            try
            {
                GlobalCache.Instance.Log.Info("开始查询审核状态：");
                string serviceUrl = ConfigurationManager.AppSettings["UpdateBDUrl"];
                GlobalCache.Instance.Log.Info("查询状态地址：Url:" + serviceUrl);
                string validateCode = "";
                string softName = "ALVORIO";
                string assID = "";//设计单位在招代备案系统中的登录ID
                InfoToZhaoBiaoWebServiceService soapClient = new InfoToZhaoBiaoWebServiceService();
                if (!string.IsNullOrEmpty(serviceUrl))
                {
                    soapClient.Url = serviceUrl;
                }
                GlobalCache.Instance.Log.Info("查询文件审核状态参数：validateCode：" + validateCode + "； assID" + assID + "； zbFileType ：" + zbFileType + "； ZDBiaoDuanGuid" + ZDBiaoDuanGuid);
                soapClient.Timeout = 60000;
                retStatus = soapClient.GetZDFileStatus(validateCode, softName, assID, zbFileType, ZDBiaoDuanGuid);
                GlobalCache.Instance.Log.Info("查询接口返回结果：" + retStatus);
            }
            catch (Exception ex)
            {
                GlobalCache.Instance.Log.Info("查询失败：" + ex);
                // Any failure, including a timeout, is logged and reported as "5", the code that
                // GetStatus shows as abnormal.
                retStatus = "5";
            }
            return retStatus;
        }

        /// <summary>
        /// Returns true at once if a pfyzTabName value is already stored, with no network call.
        /// Otherwise isNew is true only when no BiaoDuanInfoEx rows tagged pfyz exist, so GetPfyz
        /// stores content rows only on the first fetch.
        /// </summary>
        public static bool IsNeedPfyz(string CurrentClientPBBF)
        {
            BiaoDuanInfoEx biaoDuanInfoEx = new BiaoDuanInfoEx();
            string tabName = biaoDuanInfoEx.GetExValue("pfyzTabName");
            if (!string.IsNullOrEmpty(tabName))
            {
                return true;
            }
            DataView dv = new DBHelper().ExecuteDataView("select KeyName,KeyValue from BiaoDuanInfoEx where ExternVal='pfyz'");
            bool isNew = true;
            if (dv.Count > 0)
            {
                isNew = false;
            }
            return GetPfyz(CurrentClientPBBF, isNew);
           
        }
        /// <summary>
        /// Returns false when the reply's returncode is "0" and on any parse or database error.
        /// Returns true when the reply holds an empty returnmsg object, even though nothing is
        /// stored then.
        /// </summary>
        public static bool GetPfyz(string CurrentClientPBBF,bool isNew)
        {
            Dictionary<string, string> pairs = new Dictionary<string, string>();
            pairs.Add("pingbiaobf", CurrentClientPBBF);
            Dictionary<string, Dictionary<string, string>> pramas = new Dictionary<string, Dictionary<string, string>>();
            pramas.Add("params", pairs);
            string url = ConfigurationManager.AppSettings["GetPbbfContentUrl"];
            GlobalCache.Instance.Log.Info("获取评分原则，参数：" + CurrentClientPBBF);
            GlobalCache.Instance.Log.Info("获取评分原则，地址：" + url);
            // The body takes the shape {"params":{"pingbiaobf":"..."}}, the same wrapper that
            // GetFBInfo uses.
            string retStr = Requestrestful(JsonConvert.SerializeObject(pramas), url);
            try
            {
                JObject jOb = (JObject)JsonConvert.DeserializeObject(retStr);
                //0:失败 1：成功     returnmsg : 返回结果   returncode  : 返回代码
                if (jOb["returncode"].ToString() == "0")
                {
                    GlobalCache.Instance.Log.Info("获取评分原则失败：" + retStr);
                    return false;                    
                }
                // returnmsg is itself a JSON string, so it is parsed a second time into an object.
                JObject jOb2 = (JObject)JsonConvert.DeserializeObject(jOb["returnmsg"].ToString());
                if (jOb2.Count > 0)
                {
                    BiaoDuanInfoEx biaoDuanInfoEx = new BiaoDuanInfoEx();
                    // The delete comes before tabList is parsed, so a failure after it leaves no
                    // tab name stored and the next IsNeedPfyz call fetches again.
                    new DBHelper().ExecuteNonQuery("delete from BiaoDuanInfoEx where KeyName='pfyzTabName'");//避免重复插入，先删掉再添加
                    JArray jObj = JArray.Parse(jOb2["tabList"].ToString());
                    // Only the first tab in tabList is kept; an empty tabList throws, and the
                    // method returns false.
                    string tabName = jObj[0]["tab"].ToString();
                    biaoDuanInfoEx.AddExInfo("pfyzTabName", tabName);
                    if (isNew)
                    {
                        new DBHelper().ExecuteNonQuery("delete from BiaoDuanInfoEx where ExternVal='pfyz'");//避免重复插入，先删掉再添加
                        JArray jObj2 = JArray.Parse(jOb2["contentList"].ToString());
                        for (int i = 0; i < jObj2.Count; i++)
                        {
                            // Each content item is stored under a new GUID key with ExternVal
                            // "pfyz", the tag that IsNeedPfyz counts.
                            biaoDuanInfoEx.AddExInfo(Guid.NewGuid().ToString(), jObj2[i]["content"].ToString(), "pfyz", "");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalCache.Instance.Log.Info("获取评分失败：" + ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Flattens the region list of every returned SBU into a four-column table. ItemValue,
        /// ItemText and FBCode come from daquvalue, daquname and daqufileversionno, and CodeType is
        /// the sbu argument. On an empty reply or an error, the table comes back with the rows
        /// added so far, possibly none.
        /// </summary>
        public static DataView GetZDRegion(string sbu, string sburegion, string zhaobiaotype, string pingbiaobf, string zbqinxing)
        {
            DataTable pfyzDt = new DataTable();
            pfyzDt.Columns.Add("ItemValue", System.Type.GetType("System.String"));
            pfyzDt.Columns.Add("ItemText", System.Type.GetType("System.String"));
            pfyzDt.Columns.Add("FBCode", System.Type.GetType("System.String"));
            pfyzDt.Columns.Add("CodeType", System.Type.GetType("System.String"));
            string retStr = "";
            try
            {
                retStr = GetFBInfo(sbu, sburegion, zhaobiaotype, pingbiaobf, zbqinxing);
                if (!string.IsNullOrEmpty(retStr))
                {
                    JObject jOb = (JObject)JsonConvert.DeserializeObject(retStr);
                    //0:失败 1：成功     returnmsg : 返回结果   returncode  : 返回代码
                    JArray jObj = JArray.Parse(jOb["returnmsg"].ToString());
                    for (int i = 0; i < jObj.Count; i++)
                    {
                        JArray jObj2 = JArray.Parse(jObj[i]["daquList"].ToString());
                        for (int j = 0; j < jObj2.Count; j++)
                        {
                            DataRow dr = pfyzDt.NewRow();
                            dr["ItemValue"] = jObj2[j]["daquvalue"].ToString();
                            dr["ItemText"] = jObj2[j]["daquname"].ToString();
                            dr["FBCode"] = jObj2[j]["daqufileversionno"].ToString();
                            dr["CodeType"] = sbu;
                            pfyzDt.Rows.Add(dr);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                GlobalCache.Instance.Log.Info("获取置地大区信息失败：" + ex);
                GlobalCache.Instance.Log.Info("接口返回的结果：" + retStr);
            }
            return pfyzDt.DefaultView;
        }

        /// <summary>
        /// Builds a map from SBU value to template version number. Without belongarea each SBU maps
        /// to its own sbufileversionno; with belongarea the value comes from the region entries.
        /// Errors are logged together with the raw reply, and the map built so far is returned.
        /// </summary>
        public static Dictionary<string, string> SearchFBInfo(string sbu, string belongarea, string zhaobiaotype, string pingbiaobf, string zbqinxing)
        {
            string retStr = "";
            Dictionary<string, string> fbs = new Dictionary<string, string>();
            try
            {
                retStr = GetFBInfo(sbu, belongarea, zhaobiaotype, pingbiaobf, zbqinxing);
                if (!string.IsNullOrEmpty(retStr))
                {
                    SBUInfo.Rootobject ss = new SBUInfo.Rootobject();
                    ss = JsonConvert.DeserializeObject<SBUInfo.Rootobject>(retStr);
                    if (string.IsNullOrEmpty(belongarea))
                    {
                        foreach (SBUInfo.Returnmsg returnmsg in ss.returnmsg)
                        {
                            fbs.Add(returnmsg.sbuvalue, returnmsg.sbufileversionno);
                        }
                    }
                    else
                    {
                        foreach (SBUInfo.Returnmsg returnmsg in ss.returnmsg)
                        {
                            foreach (SBUInfo.Daqulist daqulist in returnmsg.daquList)
                            {
                                fbs.Add(returnmsg.sbuvalue, daqulist.daqufileversionno);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalCache.Instance.Log.Info("查询范本信息失败：" + ex);
                GlobalCache.Instance.Log.Info("接口返回的结果：" + retStr);
            }
            return fbs;
        }
        /// <summary>
        /// Posts keys as a raw JSON body with a UTF-8 content type and returns the response body
        /// text. An empty URL returns "" without making a request, and callers treat "" as no data.
        /// </summary>
        public static string Requestrestful(string keys, string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return "";
            }
            RestClient Client = new RestClient(url);
            RestRequest request = new RestRequest(Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddParameter("application/json; charset=utf-8", keys, ParameterType.RequestBody);
            IRestResponse aa = Client.Execute(request);
            string content = aa.Content;
            return content;
        }
        /// <summary>
        /// Sends all five filters under a params key, for example
        /// {"params":{"sbu":"A","belongarea":"",...}}; a null argument is serialized as JSON null.
        /// </summary>
        public static string GetFBInfo(string sbu, string belongarea, string zhaobiaotype, string pingbiaobf, string zbqinxing)
        {
            Dictionary<string, string> pairs = new Dictionary<string, string>();
            pairs.Add("sbu", sbu);
            pairs.Add("belongarea", belongarea);
            pairs.Add("zhaobiaotype", zhaobiaotype);
            pairs.Add("pingbiaobf", pingbiaobf);
            pairs.Add("zbqinxing", zbqinxing);
            Dictionary<string, Dictionary<string, string>> pramas = new Dictionary<string, Dictionary<string, string>>();
            pramas.Add("params", pairs);
            string url = ConfigurationManager.AppSettings["GetSBUURL"];
            return Requestrestful(JsonConvert.SerializeObject(pramas), url);
        }

        /// <summary>
        /// Maps sbuvalue to sbuname, then passes the map through KeySort so that entries are added
        /// in key order. An error returns the entries gathered before it, unsorted.
        /// </summary>
        public static Dictionary<string, string> GetSBUInfo(string jsonRegion)
        {
            Dictionary<string, string> pfyzDt = new Dictionary<string, string>();
            try
            {
                if (!string.IsNullOrEmpty(jsonRegion))
                {
                    SBUInfo.Rootobject ss = new SBUInfo.Rootobject();
                    ss = JsonConvert.DeserializeObject<SBUInfo.Rootobject>(jsonRegion);
                    foreach (SBUInfo.Returnmsg returnmsg in ss.returnmsg)
                    {
                        pfyzDt.Add(returnmsg.sbuvalue, returnmsg.sbuname);
                    }
                }
                pfyzDt = KeySort(pfyzDt);
            }
            catch (Exception ex)
            {
                GlobalCache.Instance.Log.Info("获取SBU信息失败：" + ex);
                GlobalCache.Instance.Log.Info("接口返回的结果：" + jsonRegion);
            }
            return pfyzDt;
        }

        /// <summary>
        /// 返回值与范本号
        /// </summary>
        /// <param name="jsonRegion"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetSBUFBCode(string jsonRegion)
        {
            // Same parsing as GetSBUInfo, but it maps each SBU value to its template version
            // number and does not sort.
            Dictionary<string, string> pfyzDt = new Dictionary<string, string>();
            try
            {
                if (!string.IsNullOrEmpty(jsonRegion))
                {
                    SBUInfo.Rootobject ss = new SBUInfo.Rootobject();
                    ss = JsonConvert.DeserializeObject<SBUInfo.Rootobject>(jsonRegion);
                    foreach (SBUInfo.Returnmsg returnmsg in ss.returnmsg)
                    {
                        pfyzDt.Add(returnmsg.sbuvalue, returnmsg.sbufileversionno);
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalCache.Instance.Log.Info("获取SBU信息失败：" + ex);
                GlobalCache.Instance.Log.Info("接口返回的结果：" + jsonRegion);
            }
            return pfyzDt;
        }


        /// <summary>
        /// Turns one list from the SBU reply into a table that starts with CreateSBUDatable's all
        /// row. Type "0" lists SBUs, "1" tender types, "2" scoring methods across all SBUs with the
        /// owning SBU in SBUType, and "3" tender situations. Any other type returns only the all
        /// row, and errors keep the rows added so far.
        /// </summary>
        public static DataTable SBUToTable(string strcontent, string sbuType)
        {
            DataTable dt = CreateSBUDatable(sbuType);
            try
            {
                SBUInfo.Rootobject ss = new SBUInfo.Rootobject();
                ss = JsonConvert.DeserializeObject<SBUInfo.Rootobject>(strcontent);
                if (sbuType.Equals("0"))
                {
                    foreach (SBUInfo.Returnmsg returnmsg in ss.returnmsg)
                    {
                        DataRow dr = dt.NewRow();
                        dr["CodeType"] = sbuType;
                        dr["ItemText"] = returnmsg.sbuname;
                        dr["ItemValue"] = returnmsg.sbuvalue;
                        dt.Rows.Add(dr);
                    }

                }
                if (sbuType.Equals("1"))
                {
                    foreach (SBUInfo.Zhaobiaotypelist zhaobiaotypelist in ss.othermsg.zhaobiaotypeList)
                    {
                        DataRow dr = dt.NewRow();
                        dr["CodeType"] = sbuType;
                        dr["ItemText"] = zhaobiaotypelist.zblxname;
                        dr["ItemValue"] = zhaobiaotypelist.zblxvalue;
                        dt.Rows.Add(dr);
                    }
                }
                if (sbuType.Equals("2"))
                {
                    foreach (SBUInfo.Returnmsg returnmsg in ss.returnmsg)
                    {
                        foreach (SBUInfo.Pingbiaobflist pingbiaobflist in returnmsg.pingbiaobfList)
                        {
                            DataRow dr = dt.NewRow();
                            dr["CodeType"] = sbuType;
                            dr["ItemText"] = pingbiaobflist.pbbfname;
                            // pbbfvalue arrives base64-encoded and is decoded as UTF-8; for
                            // example, "YWJj" becomes "abc". Invalid base64 throws and ends the
                            // conversion in the catch.
                            dr["ItemValue"] = Encoding.UTF8.GetString(Convert.FromBase64String(pingbiaobflist.pbbfvalue));
                            dr["SBUType"] = returnmsg.sbuvalue;
                            dt.Rows.Add(dr);
                        }
                    }
                }
                if (sbuType.Equals("3"))
                {
                    foreach (SBUInfo.Zbqinxinglist zbqinxinglist in ss.othermsg.zbqinxingList)
                    {
                        DataRow dr = dt.NewRow();
                        dr["CodeType"] = sbuType;
                        dr["ItemText"] = zbqinxinglist.zbzzname;
                        dr["ItemValue"] = zbqinxinglist.zbzzvalue;
                        dt.Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return dt;
        }

        /// <summary>
        /// 根据menu获取pbbfdataview
        /// </summary>
        /// <param name="dvAll"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static DataView GetPBBFDataView(DataView dvAll, string type)
        {
            // Removes duplicate ItemValue rows and keeps the first of each; for example, values a,
            // b, a give a and b. With type "1", rows whose SBUType is '5' are dropped first. The
            // caller's view keeps the RowFilter set here, and an empty view is returned as it is.
            DataTable dt = new DataTable();
            if (dvAll.Count == 0)
            {
                return dvAll;
            }
            try
            {
                // Clone copies the columns only, so dt starts empty with the caller's schema. That
                // schema must include SBUType, which the copy loop reads and writes.
                dt = dvAll.ToTable().Clone();
                dvAll.RowFilter = "";
                if (type == "1")
                {
                    dvAll.RowFilter = "SBUType<>'5'";
                }
                DataRow dr;
                foreach (DataRowView dv in dvAll)
                {
                    if (dt.Select(string.Format("{0}='{1}'", "ItemValue", dv["ItemValue"])).Length < 1)
                    {
                        dr = dt.NewRow();
                        dr["CodeType"] = dv["CodeType"];
                        dr["ItemText"] = dv["ItemText"];
                        dr["ItemValue"] = dv["ItemValue"];
                        dr["SBUType"] = dv["SBUType"];
                        dt.Rows.Add(dr);
                    }
                }
            }
            catch(Exception)
            {
            }
            return dt.DefaultView;
        }
        /// <summary>
        /// The first row is always an all entry with CodeType "0" and an empty ItemValue, whatever
        /// sbuType is. The SBUType column exists only for type "2", which is the only branch of
        /// SBUToTable that writes it.
        /// </summary>
        public static DataTable CreateSBUDatable(string sbuType)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("CodeType", System.Type.GetType("System.String"));
            dt.Columns.Add("ItemText", System.Type.GetType("System.String"));
            dt.Columns.Add("ItemValue", System.Type.GetType("System.String"));
            DataRow dr = dt.NewRow();
            dr["CodeType"] = "0";
            dr["ItemText"] = "全部";
            dr["ItemValue"] = "";
            if (sbuType.Equals("2"))
            {
                dt.Columns.Add("SBUType", System.Type.GetType("System.String"));
                dr["SBUType"] = "";
            }
            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>
        /// Returns a new dictionary filled in the order given by ArrayList.Sort with the default
        /// comparer, so keys "b", "a" are added as a then b. An empty input is returned as the same
        /// instance.
        /// </summary>
        public static Dictionary<string, string> KeySort(Dictionary<string, string> keys)
        {
            if (keys.Count == 0)
            {
                return keys;
            }
            Dictionary<string, string> keyvals = new Dictionary<string, string>();
            ArrayList aList = new ArrayList();
            aList.AddRange(keys.Keys);
            aList.Sort();
            foreach (string tem in aList)
            {
                keyvals.Add(tem, keys[tem]);
            }
            return keyvals;
        }

        /// <summary>
        /// A GET request with a five-minute timeout (5 × 60 × 1000 = 300000 ms) that returns the
        /// body text. An empty URL returns "" without a request.
        /// </summary>
        public static string RequestC2P_Get(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return "";
            }
            RestClient Client = new RestClient(url);
            RestRequest request = new RestRequest(Method.GET);
            request.Timeout = 5 * 60 * 1000;
            IRestResponse aa = Client.Execute(request);
            string content = aa.Content;
            return content;
        }

        /// <summary>
        /// Returns an empty dictionary when the Appid or GetTokenUrl setting is missing. Otherwise
        /// the password is encrypted by HRRSAHelper and percent-encoded by UrlEncodestr, then sent
        /// with appid and username as GET query parameters. The reply is handed to
        /// AnalysisTokenjson.
        /// </summary>
        public Dictionary<string, string> GetToken(string username, string password)
        {
            Dictionary<string, string> retPara = new Dictionary<string, string>();
            string appid = ConfigurationManager.AppSettings["Appid"];
            if (string.IsNullOrEmpty(appid))
            {
                return retPara;
            }
            string url = ConfigurationManager.AppSettings["GetTokenUrl"];
            if (string.IsNullOrEmpty(url))
            {
                return retPara;
            }

            string passwordUrl = UrlEncodestr(new HRRSAHelper().GetEncryptData(password));

            string tokenStr = RequestC2P_Get(url + "?appid=" + appid + "&username=" + username + "&password=" + passwordUrl);
            retPara = AnalysisTokenjson(tokenStr);

            return retPara;
        }

        /// <summary>
        /// Copies success and message, then the access and refresh tokens when data is non-empty. A
        /// parse error or a missing key stops the copy, so the result may hold only success and
        /// message.
        /// </summary>
        public Dictionary<string, string> AnalysisTokenjson(string tokenjson)
        {
            Dictionary<string, string> retPara = new Dictionary<string, string>();
            try
            {
                JObject jOb = (JObject)JsonConvert.DeserializeObject(tokenjson);
                string success = jOb["success"].ToString();
                string message = jOb["message"].ToString();
                retPara.Add("success", success);
                retPara.Add("message", message);
                if (!string.IsNullOrEmpty(jOb["data"].ToString()))
                {
                    string accessToken = jOb["data"].Value<string>("accessToken").ToString();
                    string refreshToken = jOb["data"].Value<string>("refreshToken").ToString();
                    retPara.Add("accessToken", accessToken);
                    retPara.Add("refreshToken", refreshToken);
                }              
            }
            catch (Exception ex)
            {
                
            }
            return retPara;
        }

        /// <summary>
        /// Reads the client id, client secret, grant type and scope from settings and sends them
        /// with the username as query parameters of a body-less POST. It returns access_token from
        /// the JSON reply, and unlike GetToken it catches no errors here.
        /// </summary>
        public string GetOCToken(string username)
        {
            string client_id = ConfigurationManager.AppSettings["client_id"];
            string client_secret = ConfigurationManager.AppSettings["client_secret"];
            string grant_type = ConfigurationManager.AppSettings["grant_type"];
            string scope = ConfigurationManager.AppSettings["scope"];
            string url = ConfigurationManager.AppSettings["GetOCTokenUrl"];
            string tokenStr = RequestC2POC_Post(url + "?client_id=" + client_id + "&client_secret=" + client_secret + "&grant_type=" + grant_type 
                + "&scope=" + scope +"&username=" + username);
            OCToken o = new OCToken();
            o = Newtonsoft.Json.JsonConvert.DeserializeObject<OCToken>(tokenStr);
            return o.access_token;

        }

        /// <summary>
        /// The same pattern as RequestC2P_Get, but using POST with no body and a five-minute
        /// timeout.
        /// </summary>
        public static string RequestC2POC_Post(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return "";
            }
            RestClient Client = new RestClient(url);
            RestRequest request = new RestRequest(Method.POST);
            request.Timeout = 5 * 60 * 1000;
            IRestResponse aa = Client.Execute(request);
            string content = aa.Content;
            return content;
        }
        /// <summary>
        /// Percent-encodes the input one character at a time using GBK. A character whose encoded
        /// form is longer than one character is replaced by that encoding in uppercase; any other
        /// character is kept as it is.
        /// </summary>
        public static string UrlEncodestr(string encryptPWD)
        {
            StringBuilder StrVar = new StringBuilder();
            string encrypBystr1 = encryptPWD;
            for (int j = 0; j < encrypBystr1.Length; j++)
            {
                char PU = encrypBystr1[j];
                // For example, '+' gives "%2b", which becomes "%2B", and '/' becomes "%2F", while
                // letters and digits pass through. A space encodes to the single character "+", so
                // the raw space is kept.
                if (HttpUtility.UrlEncode(PU.ToString(), Encoding.GetEncoding("GBK")).Length > 1)
                {
                    StrVar.Append(HttpUtility.UrlEncode(PU.ToString(), Encoding.GetEncoding("GBK")).ToUpper());
                }
                else
                {
                    StrVar.Append(PU);
                }
            }
            return StrVar.ToString();
        }
    }
}
