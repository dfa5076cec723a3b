using System.IO;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.Bizlogic.Logic
{
    /// <summary>The final file's conversions: the body and the bill as the PDFs that get sealed.</summary>
    public partial class BSTool
    {
        /// <summary>The bill's kind for a tender (XmlQDToPDF, ConvertToXMLQD).</summary>
        public const string CM_招标 = "招标";

        /// <summary>
        /// Writes the attachment (its AttachGuid or RowGuid) to the working folder's Temp as
        /// &lt;RowGuid&gt;.pdf, unless that file is there already; an attachment with no content is
        /// dropped instead.
        /// </summary>
        public static void FileToTemp(string AttachGuid)
        {
            string dir = Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "Temp");
            FileOpi.CreateDir(dir, false);
            DB_ZHGL_AttachInfo_YeWu db = new DB_ZHGL_AttachInfo_YeWu();
            System.Data.DataView dv = db.Select("AttachGuid='" + AttachGuid.Replace("'", "''") + "' or RowGuid='" + AttachGuid.Replace("'", "''") + "'");
            if (dv.Count == 0)
                return;
            string path = Path.Combine(dir, dv[0]["RowGuid"] + ".pdf");
            if (File.Exists(path))
                return;
            byte[] content = dv[0]["Content"] as byte[];
            if (content == null || content.Length == 0)
            {
                db.Delete("RowGuid='" + dv[0]["RowGuid"].ToString().Replace("'", "''") + "'");
                return;
            }
            File.WriteAllBytes(path, content);
        }

        /// <summary>
        /// Makes the bill's PDF from the owner's stored bill XML (as the bill page does) and stores it
        /// as the owner's bill PDF, replacing the one before (and its seal). No bill XML is refused.
        /// </summary>
        public static void ConvertQingDanAndSave(string ClientGuid, FileType cFileType, object sender, bool GenZHQDFX)
        {
            DB_ZHGL_AttachInfo_YeWu db = new DB_ZHGL_AttachInfo_YeWu();
            byte[] xml = db.GetContentByClientGuidClientType(ClientGuid, GlobalParams.SF_清单文件XML);
            if (xml == null || xml.Length == 0)
                throw new EpToolException("还未上传清单文件，请先上传！", EpToolException.ExceptionType.Warning);
            string dir = Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "Temp");
            FileOpi.CreateDir(dir, false);
            string rowGuid = db.GetAutoRowGuid(ClientGuid, GlobalParams.SF_清单文件PDF);
            string xmlPath = Path.Combine(dir, rowGuid + ".xml");
            string pdfPath = Path.Combine(dir, rowGuid + ".pdf");
            File.WriteAllBytes(xmlPath, xml);
            XmlQDToPDF(CM_招标, xmlPath, "", "", pdfPath, sender, GenZHQDFX);
            new BSTool().FileToDB(pdfPath, GlobalParams.SF_清单文件PDF, ClientGuid, ".pdf", rowGuid, "清单.pdf", false);
        }

        /// <summary>
        /// Makes the body's PDF from its stored Word file (the tender's or the round's) and stores
        /// it as the body, replacing the one before (and its seal); with no Word file the stored body
        /// PDF is kept. False when neither is there or the conversion failed. OldClientGuid (the
        /// section a round's body came from) is not used here.
        /// </summary>
        public static bool ConvertZhengWenAndSave(FileType cFileType, string ClientGuid, string OldClientGuid)
        {
            bool tender = cFileType == FileType.Wenjian || cFileType == FileType.ZBDocument || cFileType.ToString() == "zbtemplate";
            string bodyType = tender ? GlobalParams.SF_招标正文 : GlobalParams.SF_答疑正文;
            DB_ZHGL_AttachInfo_YeWu db = new DB_ZHGL_AttachInfo_YeWu();
            byte[] word = db.GetContentByClientGuidClientType(ClientGuid, tender ? GlobalParams.SF_招标Word正文 : GlobalParams.SF_答疑Word正文);
            if (word == null || word.Length == 0)
                return db.GetRowGuid(ClientGuid, bodyType) != "";
            string dir = Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "Temp");
            FileOpi.CreateDir(dir, false);
            string rowGuid = db.GetAutoRowGuid(ClientGuid, bodyType);
            string docPath = Path.Combine(dir, rowGuid + ".doc");
            string pdfPath = Path.Combine(dir, rowGuid + ".pdf");
            File.WriteAllBytes(docPath, word);
            if (!string.IsNullOrEmpty(new ZtbFileExternalProxy().ConvertFile2PDF(docPath, pdfPath, true)))
                return false;
            return new BSTool().FileToDB(pdfPath, bodyType, ClientGuid, ".pdf", rowGuid, bodyType + ".pdf", false);
        }
    }
}
