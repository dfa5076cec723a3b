using System;
using System.IO;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.Bizlogic.Logic
{
    /// <summary>Shows the project's PDF attachments in the pages' viewers.</summary>
    public partial class PDFOper
    {
        /// <summary>
        /// Shows the owner's attachment of the kind in the viewer, from a copy written to the
        /// working folder's Temp folder (&lt;RowGuid&gt;.pdf), and returns the copy's path: the
        /// file the bill's generation takes in. With none stored, the viewer is emptied and ""
        /// returned. isFillArg is not used here.
        /// </summary>
        public static string OpenPDFOnBasePDF(string clientGuid, string clientType, FileShowCtl basePdf, bool isFillArg)
        {
            DB_ZHGL_AttachInfo_YeWu db = new DB_ZHGL_AttachInfo_YeWu();
            string rowGuid = db.GetRowGuid(clientGuid, clientType);
            byte[] content = rowGuid == "" ? null : db.GetContentByClientGuidClientType(clientGuid, clientType);
            if (content == null || content.Length == 0)
            {
                basePdf.CloseFile();
                return "";
            }
            return ShowStoredFile(content, rowGuid + ".pdf", basePdf);
        }

        /// <summary>
        /// Shows a stored document in the viewer from a copy written as name to the working
        /// folder's Temp folder, and returns the copy's path.
        /// </summary>
        public static string ShowStoredFile(byte[] content, string name, FileShowCtl viewer)
        {
            string dir = Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "Temp");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, content);
            viewer.ShowFile(path, true);
            return path;
        }
    }
}
