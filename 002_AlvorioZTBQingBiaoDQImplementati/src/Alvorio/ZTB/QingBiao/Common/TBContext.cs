using System.Collections.Generic;
using System.IO;

namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>
    /// State of one bill job: what AlvoRioQD.Init took from its map, what the region's info and the
    /// tender bill told, and the folders the handlers work in. Init makes a fresh one each time.
    /// </summary>
    public class TBContext
    {
        /// <summary>Which side a bill file is from.</summary>
        public enum Econ
        {
            ZB = 0,
            TB = 1,
            QD = 2
        }

        /// <summary>
        /// Format of a bill file. The region's info names the format of its bid bills by number
        /// (EconType setting, stored in QDType); numbers that are no member here read like Unknown.
        /// </summary>
        public enum EconType
        {
            Unknown = 0,
            Xml = 1,
            DotZLib = 2,
            Zip = 3,
            HNZip = 4,
            mdb = 5,
            dat = 6,
            OCXZip = 7,
            Xml_OCXZip = 8,
            Jsslzb = 9,
            Yznk = 10,
            Mutipule = 11,
            GXZip = 12,
            SCZip = 13,
            DotZLib_Only = 14,
            SL6_Only = 15
        }

        /// <summary>Markers around the regional DQ tables.</summary>
        public static class Constants
        {
            public const string startDQ = "qingbiao";
            public const string endDQ = "title";
        }

        // Project and section types of the built-in power-equipment bills.
        public const string 设备 = "设备";
        public const string 安装 = "安装";
        public const string 单位 = "单位";

        /// <summary>Version text of a bill that is a performance contract (.dat).</summary>
        public const string 履约合同 = "履约合同";

        // File dialog filters of the equipment and installation bills.
        public const string 投标设备清单文件过滤器 = "投标设备清单文件(*.xml)|*.xml";
        public const string 投标安装清单文件过滤器 = "投标安装清单文件(*.xml)|*.xml";
        public const string 招标设备清单文件过滤器 = "招标设备清单文件(*.xml)|*.xml";
        public const string 招标安装清单文件过滤器 = "招标安装清单文件(*.xml)|*.xml";
        public const string 科总监设备清单文件过滤器 = "科总监设备清单文件(*.xml)|*.xml";
        public const string 科总监安装清单文件过滤器 = "科总监安装清单文件(*.xml)|*.xml";

        /// <summary>When set, the XSD description DLLs are looked for in BinPathQD (tests, tools).</summary>
        public static bool IsMockQD;

        public static string BinPathQD = System.Windows.Forms.Application.StartupPath;

        /// <summary>The context of the latest AlvoRioQD.Init.</summary>
        public static TBContext context
        {
            get { return AlvoRioQD.context; }
        }

        public TBContext()
        {
            TemplateTmpPath = Path.Combine(Path.GetTempPath(), "QingBiao") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(TemplateTmpPath);
        }

        // From the map of AlvoRioQD.Init.
        public string Area = "";
        public string SoftDQInfo = "";
        public string XSDCheckArea = "";
        public string XMType = "";
        public string TemplatePath = "";
        public string TBQDPath = "";
        public string TBQDFilter = "";
        public string ZBEconType = "";
        public string ZBEconFilter = "";
        public string MultiTBQD = "";
        public string BiaoDuanTypeReset = "";

        /// <summary>Clearing (清标) tables and menus of the region: key → rows of name/value pairs.</summary>
        public Dictionary<string, List<Dictionary<string, string>>> QBInfo = new Dictionary<string, List<Dictionary<string, string>>>();

        /// <summary>Bid bill format number (see EconType); null until a check asks the region's info.</summary>
        public string QDType;

        // Versions read from the bills (GetQDVersion).
        public string ZBQDVersion = "";
        public string TBQDVersion = "";
        public string NormalQDVersion = "";
        public string ZBDecryptQDPath = "";
        public Dictionary<string, string> QDVersionDic = new Dictionary<string, string>();

        /// <summary>Which QDVersion entry of the region's info is the bill version (empty: the first found).</summary>
        public string GetVersionType = "";

        /// <summary>Version the bids must have: the tender bill's version.</summary>
        public string QDVersion
        {
            get { return ZBQDVersion; }
        }

        /// <summary>Name of that version, as the caller's price list calls it.</summary>
        public string qDVersionName = "";

        /// <summary>Version of the bill tool the region's bills must come from.</summary>
        public string SystemVersion = "";

        public bool IsMutipleEcon;

        /// <summary>When set, file choice is the caller's: its filters stand.</summary>
        public bool IsCtrChooseFile;

        /// <summary>Unit projects the tender bill lists (the region's DWGCInfo).</summary>
        public List<string> DWGCList = new List<string>();

        /// <summary>Folder of an outside bill tool that does the checks instead (see ZtbQingBiaoProxy).</summary>
        public string QDHandAreaPath = "";

        /// <summary>Node or scheme the outside bill tool checks with.</summary>
        public string CustomNode = "";

        /// <summary>Working folder, with a trailing separator.</summary>
        public string TemplateTmpPath;

        /// <summary>Folder the tender's files are saved in.</summary>
        public string TemplateSavaPath = "";

        /// <summary>Folder of the region's data for the PDF writers.</summary>
        public string AreaPath = "";

        public string XSDCheckDirPath = "";

        public string QDDLLName = "";
    }
}
