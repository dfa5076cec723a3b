using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>
    /// The contract platform (C2P) that the document pages take contract templates from: its tokens
    /// (GetTokenUrl, GetOCTokenUrl through QUAROVOExpandMenthod), the list of templates of an account
    /// (appSetting GetContractTemplateUrl, kept at ListPath for frmContractList) and the downloads of a
    /// template's package and attachments (DownloadContractFileUrl) into the project's Temp folder.
    /// </summary>
    public class HRC2P
    {
        /// <summary>Where the last list of contract templates is kept (JSON: an array of Content).</summary>
        public static string ListPath
        {
            get { return Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "Temp", "C2PContractTemplate.json"); }
        }

        /// <summary>The account's token; its accessToken is empty when the platform refuses it.</summary>
        public C2PToken GetToken(string loginID, string password)
        {
            Dictionary<string, string> answer = new QUAROVOExpandMenthod().GetToken(loginID, password);
            string value;
            return new C2PToken
            {
                success = answer.TryGetValue("success", out value) ? value : "",
                message = answer.TryGetValue("message", out value) ? value : "",
                accessToken = answer.TryGetValue("accessToken", out value) ? value : "",
                refreshToken = answer.TryGetValue("refreshToken", out value) ? value : ""
            };
        }

        public OCToken GetOCToken(string loginID)
        {
            return new OCToken { access_token = new QUAROVOExpandMenthod().GetOCToken(loginID) };
        }

        /// <summary>Fetches the account's contract templates and keeps them at ListPath.</summary>
        public void GetContractTemplate(string loginID, string c2pToken, string octoken)
        {
            string url = ConfigurationManager.AppSettings["GetContractTemplateUrl"] + "?loginId=" + WebUtility.UrlEncode(loginID) + "&accessToken=" + WebUtility.UrlEncode(c2pToken);
            Directory.CreateDirectory(Path.GetDirectoryName(ListPath));
            File.WriteAllText(ListPath, QUAROVOExpandMenthod.RequestC2P_Get(url));
        }

        /// <summary>An attachment of a template by its key, saved as fileName; "" when it cannot be had.</summary>
        public string DownloadContractTemplate(string fileKey, string fileName, string octoken)
        {
            return DownloadAttachment(ConfigurationManager.AppSettings["DownloadContractFileUrl"] + "?fileKey=" + WebUtility.UrlEncode(fileKey) + "&access_token=" + WebUtility.UrlEncode(octoken), fileName);
        }

        /// <summary>The file at url saved in the project's Temp folder as fileName; "" when it cannot be had.</summary>
        public string DownloadAttachment(string url, string fileName)
        {
            string path = Path.Combine(Path.GetDirectoryName(ListPath), Path.GetFileName(fileName));
            try
            {
                using (WebClient client = new WebClient())
                    client.DownloadFile(url, path);
                return path;
            }
            catch (WebException ex)
            {
                GlobalCache.Instance.Log.Error("合同平台文件下载失败：" + url, ex);
                return "";
            }
        }

        /// <summary>Opens the platform's page in the browser.</summary>
        public void CallWebBrowserRun(string url)
        {
            Process.Start(url);
        }
    }

    /// <summary>The contract platform's token answer (GetTokenUrl).</summary>
    public class C2PToken
    {
        public string success;
        public string message;
        public string accessToken;
        public string refreshToken;
    }

    /// <summary>A contract template of the platform: its package (downloadUrl) and attachments.</summary>
    public class Content
    {
        public string templateName { get; set; }
        public string templateNumber;
        public string templateUuid;
        public string downloadUrl;
        public List<Attachment> attachment = new List<Attachment>();
    }

    public class Attachment
    {
        public string attachmentFileKey;
        public string attachmentFileName;
    }
}
