using System.Data;
using System.IO;
using System.Xml;
using TorveRex.Bizlogic.Common;

namespace TorveRex.Bizlogic
{
    /// <summary>
    /// An unencrypted bid file (*TF, *SF).
    /// <para>The file is XML; its root's content element TBFileContent (or data) holds a zip
    /// archive as base64: TBInfo.xml and BiaoShu/&lt;documents not held in the list&gt;.
    /// TBInfo.xml: root TouBiaoInfo (XiangMuBM, XiangMuMC, BiaoDuanBM, BiaoDuanMC, TouBiaoDW),
    /// the catalogue TBFileTender/TBFile in tree order (FileCatalog "1", "1.1", "1.1.1"…;
    /// FileName; TenderName = the document's name; SignatureType; TBFileLx "-1" for a folder;
    /// FileLx; FileType; the text: the zipped document as base64, or empty) and the bidder's
    /// online materials NetFileInfo/NetFile (DWGuid, zllx, NameGuid, ZLMC, Name).</para>
    /// </summary>
    public class TBFileInfo
    {
        private DataTable files;
        private DataTable netFiles;

        /// <summary>A bid file unpacked into tmpPath, its archive kept as tmpPath\zb.zip.</summary>
        public TBFileInfo(string tmpPath)
            : this(tmpPath, tmpPath + "\\zb.zip")
        {
        }

        private TBFileInfo(string tmpPath, string zipPath)
        {
            TmpPath = tmpPath;
            ZipPath = zipPath;
        }

        /// <summary>A bid file whose archive is written to zipPath and unpacked beside it.</summary>
        public static TBFileInfo CreateInstance(string area, string zipPath)
        {
            int cut = zipPath.LastIndexOfAny(new[] { '\\', '/' });
            return new TBFileInfo(cut < 0 ? "" : zipPath.Substring(0, cut), zipPath);
        }

        public string TmpPath { get; private set; }

        public string ZipPath { get; private set; }

        /// <summary>Folder of the bid's documents.</summary>
        public string BiaoShuPath
        {
            get { return TmpPath + "\\BiaoShu"; }
        }

        public string XiangMuBM { get; private set; } = "";
        public string XiangMuMC { get; private set; } = "";
        public string BiaoDuanBM { get; private set; } = "";
        public string BiaoDuanMC { get; private set; } = "";
        public string TouBiaoDW { get; private set; } = "";

        /// <summary>Unpacks the bid file's archive into TmpPath and reads its TBInfo.xml.</summary>
        public void InitTBInfo(string fileName)
        {
            Directory.CreateDirectory(TmpPath);
            File.WriteAllBytes(ZipPath, FilePackage.ReadContent(fileName));
            new ZipFile().UnZipFile(ZipPath, TmpPath);

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(TmpPath + "\\TBInfo.xml");
            XmlNode info = doc.SelectSingleNode("/TouBiaoInfo");
            if (info == null)
                throw new InvalidDataException("文件中没有TouBiaoInfo");
            XiangMuBM = FilePackage.Attr(info, "XiangMuBM");
            XiangMuMC = FilePackage.Attr(info, "XiangMuMC");
            BiaoDuanBM = FilePackage.Attr(info, "BiaoDuanBM");
            BiaoDuanMC = FilePackage.Attr(info, "BiaoDuanMC");
            TouBiaoDW = FilePackage.Attr(info, "TouBiaoDW");
            files = FilePackage.ToTable(info.SelectNodes("TBFileTender/TBFile"),
                new[] { "FileCatalog", "FileName", "TenderName", "SignatureType", "TBFileLx", "FileLx", "FileType" }, ".");
            netFiles = FilePackage.ToTable(info.SelectNodes("NetFileInfo/NetFile"),
                new[] { "DWGuid", "zllx", "NameGuid", "ZLMC", "Name" }, null);
        }

        /// <summary>Unpacks every zipped document of the catalogue into BiaoShuPath.</summary>
        public void SeparateTBFile()
        {
            Directory.CreateDirectory(BiaoShuPath);
            foreach (DataRow row in files.Rows)
            {
                byte[] bin = row["BinFile"] as byte[];
                if (bin == null || bin.Length == 0) continue;
                string zip = BiaoShuPath + "\\" + System.Guid.NewGuid().ToString() + ".zip";
                File.WriteAllBytes(zip, bin);
                new ZipFile().UnZipFile(zip, BiaoShuPath);
                File.Delete(zip);
            }
        }

        /// <summary>The catalogue of the bid's documents, in file order.</summary>
        public DataView GetTBFileTender()
        {
            return new DataView(files);
        }

        /// <summary>The bidder's online materials.</summary>
        public DataView GetTBNetFileInfo()
        {
            return new DataView(netFiles);
        }
    }
}
