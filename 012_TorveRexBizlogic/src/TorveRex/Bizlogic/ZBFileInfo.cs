using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using TorveRex.Bizlogic.Common;

namespace TorveRex.Bizlogic
{
    /// <summary>
    /// A tender (*ZF, *ZS, *QF), clarification (*CF, *CS) or control-price (*BF) file.
    /// <para>The file is XML; a content element of its root (ZBFileContent, DYFileContent,
    /// BDFileContent, data or SK_ZBZBFile) holds a zip archive as base64.</para>
    /// <para>Tender and clarification archive: PBZB.xml, EcoMain.xml (the bill,
    /// /XiangMuInfo/JingJiBiao or /JingJiBiao), the documents, and a PBZB_&lt;lot&gt;.xml per lot
    /// when the file holds several lots. PBZB.xml: root XiangMuInfo with the attributes read by
    /// ReadInfo, the evaluation method PingBiaoBF, the documents
    /// BiaoShu/ZBFileTender/ZBFile (FileName = the document's name in the archive, FileType,
    /// SignatureType) and the drawings BiaoShu/ZBFileCAD/CADMuLu (MuLuName) / CADFile
    /// (CADFileLx, "9" for a link; CADFileName; CADTenderName = the drawing's name in the archive
    /// or the link).</para>
    /// <para>Control-price archive: PBZB.xml, either the bd.xml itself (XiangMuInfo with
    /// BiaoShu/KongZhiJia/OtherFile|EconFile, TenderName = the document's name, TenderLx "1"
    /// other or "2" priced bill, SignatureType, and the document zipped as base64 in
    /// OtherPDFFile|EconPDFFile) or, in newer files, a zip of BD.xml (the same list without the
    /// base64), JingJibiao/Echo.xml and BiaoShu/&lt;documents&gt;.</para>
    /// </summary>
    public class ZBFileInfo
    {
        private byte[] content;

        public string Area { get; private set; }

        /// <summary>Folder the file is unpacked into.</summary>
        public string TmpPath { get; private set; }

        public string XiangMuBM { get; private set; } = "";
        public string XiangMuMC { get; private set; } = "";
        public string BiaoDuanBM { get; private set; } = "";
        public string BiaoDuanMC { get; private set; } = "";
        public string ZhaoBiaoDL { get; private set; } = "";
        public string JianSheDW { get; private set; } = "";
        public string UseZBTempCode { get; private set; } = "";
        public string UseZBTempName { get; private set; } = "";
        public string BiaoDuanType { get; private set; } = "";
        public string ProjectType { get; private set; } = "";

        /// <summary>The lots of a file with several, from its PBZB_&lt;lot&gt;.xml entries; null with none.</summary>
        public string[] MultBiaoDuanNo { get; private set; }

        /// <summary>The lot names, in the order of MultBiaoDuanNo; null with none.</summary>
        public string[] MultBiaoDuanName { get; private set; }

        /// <summary>The lot chosen of MultBiaoDuanNo; -1 for none (the file's own PBZB.xml).</summary>
        public int MultIndex { get; set; } = -1;

        /// <summary>The file's format version (XiangMuInfo Version, e.g. "V2.0"); "" when it names none.</summary>
        public string Version { get; private set; } = "";

        /// <summary>An empty tmpPath means a new folder of its own under the temp folder.</summary>
        public static ZBFileInfo CreateInstance(string area, string tmpPath)
        {
            if (string.IsNullOrEmpty(tmpPath))
                tmpPath = Path.Combine(Path.Combine(Path.GetTempPath(), "TorveRex"), System.Guid.NewGuid().ToString("N"));
            return new ZBFileInfo { Area = area, TmpPath = tmpPath };
        }

        /// <summary>Reads the file's archive and the project data of its PBZB.xml (or BD.xml).</summary>
        public void InitFormFile(string fileName)
        {
            content = FilePackage.ReadContent(fileName);

            List<string> lots = new List<string>();
            using (var zf = new ICSharpCode.SharpZipLib.Zip.ZipFile(new MemoryStream(content)))
            {
                foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry e in zf)
                {
                    Match m = Regex.Match(e.Name, @"^PBZB_(.+)\.xml$", RegexOptions.IgnoreCase);
                    if (m.Success) lots.Add(m.Groups[1].Value);
                }
            }
            MultBiaoDuanNo = lots.Count > 0 ? lots.ToArray() : null;
            MultBiaoDuanName = lots.Count > 0 ? lots.ConvertAll(lot => FilePackage.Attr(FilePackage.LoadXml(FilePackage.ReadEntry(content, "PBZB_" + lot + ".xml")).DocumentElement, "BiaoDuanMC")).ToArray() : null;

            byte[] pbzb = FilePackage.ReadEntry(content, "PBZB.xml");
            if (pbzb == null)
                throw new InvalidDataException("文件中没有PBZB.xml");
            if (FilePackage.IsZip(pbzb))
                pbzb = FilePackage.ReadEntry(pbzb, "BD.xml");
            ReadInfo(FilePackage.LoadXml(pbzb).SelectSingleNode("/XiangMuInfo"));
        }

        private void ReadInfo(XmlNode info)
        {
            if (info == null)
                throw new InvalidDataException("文件中没有XiangMuInfo");
            XiangMuBM = FilePackage.Attr(info, "XiangMuBM");
            XiangMuMC = FilePackage.Attr(info, "XiangMuMC");
            BiaoDuanBM = FilePackage.Attr(info, "BiaoDuanBM");
            BiaoDuanMC = FilePackage.Attr(info, "BiaoDuanMC");
            ZhaoBiaoDL = FilePackage.Attr(info, "ZhaoBiaoDL");
            JianSheDW = FilePackage.Attr(info, "JianSheDW");
            UseZBTempCode = FilePackage.Attr(info, "UseZBTempCode");
            UseZBTempName = FilePackage.Attr(info, "UseZBTempName");
            BiaoDuanType = FilePackage.Attr(info, "BiaoDuanType");
            ProjectType = FilePackage.Attr(info, "ProjectType");
            Version = FilePackage.Attr(info, "Version");
        }

        /// <summary>
        /// Unpacks a tender or clarification file into TmpPath\ZB; with a lot chosen (MultIndex),
        /// that lot's PBZB_&lt;lot&gt;.xml becomes its PBZB.xml.
        /// </summary>
        public void SeparateZBFile()
        {
            string zb = Path.Combine(TmpPath, "ZB");
            UnpackTo(zb);
            if (MultBiaoDuanNo != null && MultIndex >= 0 && MultIndex < MultBiaoDuanNo.Length)
                File.Copy(Path.Combine(zb, "PBZB_" + MultBiaoDuanNo[MultIndex] + ".xml"), Path.Combine(zb, "PBZB.xml"), true);
        }

        /// <summary>
        /// Unpacks a control-price file into TmpPath: an older file's PBZB.xml becomes
        /// TmpPath\bd.xml; a newer one's inner archive is unpacked into TmpPath\BD (its BD.xml
        /// as bd.xml).
        /// </summary>
        public void SeparateBDFile()
        {
            UnpackTo(TmpPath);
            string pbzb = Path.Combine(TmpPath, "PBZB.xml");
            if (FilePackage.IsZip(File.ReadAllBytes(pbzb)))
            {
                string bd = Path.Combine(TmpPath, "BD");
                new ZipFile().UnZipFile(pbzb, bd);
                // The viewer looks for BD\bd.xml; on a case-sensitive file system BD.xml is not it.
                if (File.Exists(Path.Combine(bd, "BD.xml")))
                    File.Move(Path.Combine(bd, "BD.xml"), Path.Combine(bd, "bd.xml"));
            }
            else
                File.Copy(pbzb, Path.Combine(TmpPath, "bd.xml"), true);
            File.Delete(pbzb);
        }

        private void UnpackTo(string dir)
        {
            Directory.CreateDirectory(dir);
            string zip = Path.Combine(TmpPath, "content.zip");
            File.WriteAllBytes(zip, content);
            new ZipFile().UnZipFile(zip, dir);
            File.Delete(zip);
        }

        /// <summary>The documents of the unpacked tender or clarification file in TmpPath.</summary>
        public DataView GetZBFileTender()
        {
            return GetZBFileTender(TmpPath);
        }

        /// <summary>The documents of a tender or clarification file unpacked into tmpPath.</summary>
        public DataView GetZBFileTender(string tmpPath)
        {
            XmlDocument doc = LoadPBZB(tmpPath);
            return FilePackage.ToTable(doc.SelectNodes("/XiangMuInfo/BiaoShu/ZBFileTender/ZBFile"),
                new[] { "FileName", "FileType", "SignatureType" }, null).DefaultView;
        }

        /// <summary>The drawing folders (ZBFileCAD) of a file unpacked into tmpPath; null with none.</summary>
        public XmlNode GetZBFileCAD(string tmpPath)
        {
            return LoadPBZB(tmpPath).SelectSingleNode("/XiangMuInfo/BiaoShu/ZBFileCAD");
        }

        private static XmlDocument LoadPBZB(string tmpPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Path.Combine(Path.Combine(tmpPath, "ZB"), "PBZB.xml"));
            return doc;
        }

        /// <summary>
        /// The documents listed in a control-price bd.xml: FileName (the element's TenderName),
        /// TenderLx, SignatureType, and BinFile (the zipped document; empty in newer files).
        /// </summary>
        public DataView GetBDFileTender(string bdXmlPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(bdXmlPath);
            XmlNodeList nodes = doc.SelectNodes("/XiangMuInfo/BiaoShu/KongZhiJia/*");
            DataTable dt = FilePackage.ToTable(nodes, new[] { "TenderName", "TenderLx", "SignatureType" }, "*");
            if (dt.Columns.Contains("FileName"))
                dt.Columns.Remove("FileName");
            dt.Columns["TenderName"].ColumnName = "FileName";
            return dt.DefaultView;
        }
    }
}
