using System.Configuration;

namespace TorveRex.Bizlogic.@global
{
    /// <summary>
    /// The program's basic settings. Each value is read once from the appSettings of the program's
    /// .config file under its own name; a missing key takes the default given here.
    /// </summary>
    public class BasicDB
    {
        private static BasicDB instance;

        public static BasicDB Instance
        {
            get
            {
                if (instance == null)
                    instance = new BasicDB();
                return instance;
            }
        }

        private BasicDB()
        {
            FileFilter = Read("FileFilter", ".AB");
            EconZBFileFilter = Read("EconZBFileFilter", "xml");
            EconTBFileFilter = Read("EconTBFileFilter", "xml");
            IsShowPBBF = Read("IsShowPBBF", "0");
            SoftWareArea = Read("SoftWareArea", "");
            OrgPdfOpenType = Read("PdfOpenType", "0");
            PdfOpenType = OrgPdfOpenType;
            ExtendFileName = Read("ExtendFileName", ".ABTP");
            T_SHOW_QUrl = Read("T_SHOW_QUrl", "0");
            IsCopyFromTBFile = Read("IsCopyFromTBFile", "0");
            QDZBFileExt = Read("QDZBFileExt", "");
            CAModeType = Read("CAModeType", "") == "DSR" ? EpCAModeType.DSR : EpCAModeType.None;
            FileSize = int.Parse(Read("FileSize", "10"));
            ShowZhiLiaoIP = Read("ShowZhiLiaoIP", "");
            HuiYuanUrl = Read("HuiYuanUrl", "http://127.0.0.1:21350/QyXinYong");
            CanExpQD = Read("CanExpQD", "0") == "1";
        }

        /// <summary>How the bid tool uses the CA key: DSR checks the bidder's certificate before a new project.</summary>
        public enum EpCAModeType
        {
            None,
            DSR
        }

        private static string Read(string key, string defaultValue)
        {
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }

        /// <summary>Prefix of the file extensions of this area, e.g. ".AB" for "*.ABZF".</summary>
        public string FileFilter { get; set; }

        /// <summary>Extension of the bill exported from a tender file.</summary>
        public string EconZBFileFilter { get; set; }

        /// <summary>Extension of the bill exported from a control-price file.</summary>
        public string EconTBFileFilter { get; set; }

        /// <summary>"1" hides the evaluation-method node.</summary>
        public string IsShowPBBF { get; set; }

        /// <summary>Area code; also the folder of the area's plug-in DLLs.</summary>
        public string SoftWareArea { get; set; }

        /// <summary>The PDF view mode in force; a node's seal type may change it.</summary>
        public string PdfOpenType { get; set; }

        /// <summary>The configured PDF view mode.</summary>
        public string OrgPdfOpenType { get; set; }

        /// <summary>Extension of the bid tool's project files, e.g. ".ABTP".</summary>
        public string ExtendFileName { get; set; }

        /// <summary>"1" hides the help links of the new-project dialog.</summary>
        public string T_SHOW_QUrl { get; set; }

        /// <summary>"1" offers a new project copied from an existing one.</summary>
        public string IsCopyFromTBFile { get; set; }

        /// <summary>Extension of the separate bill tender files; empty where the area has none.</summary>
        public string QDZBFileExt { get; set; }

        public EpCAModeType CAModeType { get; set; }

        /// <summary>Largest file, in megabytes, that a material node takes.</summary>
        public int FileSize { get; set; }

        /// <summary>Address of the material (credit library) service; one holding "mirror" uses the mirror's selector.</summary>
        public string ShowZhiLiaoIP { get; set; }

        /// <summary>Address that the credit library is synced from (loopback here).</summary>
        public string HuiYuanUrl { get; set; }

        /// <summary>Offer to export the bill right after a new project is made.</summary>
        public bool CanExpQD { get; set; }
    }
}
