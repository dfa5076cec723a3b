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
    }
}
