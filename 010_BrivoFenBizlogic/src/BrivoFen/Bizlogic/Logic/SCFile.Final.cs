using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.Bizlogic.Logic
{
    /// <summary>
    /// The final files: the tender or clarification file (PBZB.xml with the project, its bill and
    /// evaluation method and the list of its documents, packed with the documents into a .mdc)
    /// and the ceiling-price filing (PBZB.xml with the bill and its two PDFs); CreateFinalFile
    /// signs the package with the CA key and wraps it (base64, element data) in the final XML.
    /// A variant overrides them (004's SZ.SCFile).
    /// </summary>
    public partial class SCFile
    {
        /// <summary>
        /// False when the section's opening date (kbdate, frmSetKbDate) lies after the end of the
        /// CA certificate's validity; true without either date.
        /// </summary>
        public virtual bool ChargeKBTime(string ClientGuid)
        {
            DateTime kb, valid;
            if (!DateTime.TryParse(new BiaoDuanInfoEx().GetExValue("kbdate"), out kb)
                || !DateTime.TryParse(ZBContext.Instance.CAContext.GetCertValidDate(), out valid))
                return true;
            return kb <= valid;
        }

        /// <summary>Refuses (EpToolException) when the CA key has no valid certificate.</summary>
        public virtual bool CheckAlvorioCAIsOK()
        {
            if (string.IsNullOrEmpty(ZBContext.Instance.CAContext.GetCertSN()))
                throw new EpToolException("未检测到有效的CA证书，请插入CA锁！", EpToolException.ExceptionType.Warning);
            return true;
        }

        /// <summary>The opening sheet's items (the template's KBInfoTemplateSet) as &lt;KBInfo&gt;; "" with none.</summary>
        protected virtual string GetKBInfoXmlString(string ClientGuid)
        {
            DataTable set = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["KBInfoTemplateSet"];
            if (set == null || set.Rows.Count == 0)
                return "";
            XmlDocument doc = new XmlDocument();
            XmlElement kb = doc.CreateElement("KBInfo");
            for (int i = 0; i < set.Rows.Count; i++)
            {
                XmlElement mx = doc.CreateElement("KBInfoMX");
                mx.SetAttribute("ID", (i + 1).ToString());
                foreach (string[] pair in new[] { new[] { "MC", "Item" }, new[] { "Type", "ItemStyle" }, new[] { "DW", "DanWei" }, new[] { "AttributeBeiZhu", "Remark" } })
                    mx.SetAttribute(pair[0], set.Columns.Contains(pair[1]) ? set.Rows[i][pair[1]].ToString() : "");
                kb.AppendChild(mx);
            }
            return kb.OuterXml;
        }

        /// <summary>
        /// Writes PBZB.xml of the tender (Wenjian) or clarification (Dayi) into VirtulDicPath: the
        /// project and section, the bill (its XML as JingJiBiao with the opening sheet's items),
        /// the evaluation method and the documents DownloadAllFile puts beside it.
        /// </summary>
        public virtual void CreateZBorDYPBZBxml(string BiaoDuanGuid, string VirtulDicPath, string FileName, string ClientGuid, string CertSubjectKeyID, string TemplateGuid, FileType cFileType, string ZBFileGuid)
        {
            VirtulDicPath = ZipFile.LocalPath(VirtulDicPath);
            XmlDocument doc = NewXiangMuInfo(cFileType == FileType.Dayi ? "DY" : "ZB");
            XmlElement root = doc.DocumentElement;
            root.SetAttribute("UseZBTempGuid", TemplateGuid);
            root.SetAttribute("KaiBiaoDate", new BiaoDuanInfoEx().GetExValue("kbdate"));
            AppendBill(root, ClientGuid);
            XmlElement method = doc.CreateElement("PingBiaoBanFa");
            foreach (string table in new[] { "PingBiao_Parameter", "PingBiao_PFD", "PingBiao_ZB_FBTK" })
                foreach (DataRow row in new DBHelper().Query_Table("select * from " + table + " where ClientGuid=@p0", ClientGuid).Rows)
                {
                    XmlElement e = doc.CreateElement(table);
                    foreach (DataColumn c in row.Table.Columns)
                        if (!(row[c] is DBNull) && !(row[c] is byte[]))
                            e.SetAttribute(c.ColumnName, Convert.ToString(row[c]));
                    method.AppendChild(e);
                }
            root.AppendChild(method);
            XmlElement tender = doc.CreateElement("ZBFileTender");
            foreach (string kind in FinalFileKinds(cFileType))
                foreach (DataRowView drv in new DB_ZHGL_AttachInfo_YeWu().Select("ClientGuid='" + ClientGuid.Replace("'", "''") + "' and ClientType='" + kind + "'"))
                {
                    XmlElement file = doc.CreateElement("ZBFile");
                    file.SetAttribute("FileName", ReplaceIllegal(drv["AttachFileName"].ToString()));
                    file.SetAttribute("FileType", kind);
                    file.SetAttribute("SignatureType", drv["ContentSign"].ToString());
                    tender.AppendChild(file);
                }
            root.AppendChild(doc.CreateElement("BiaoShu")).AppendChild(tender);
            doc.Save(Path.Combine(VirtulDicPath, "PBZB.xml"));
        }

        /// <summary>The kinds of documents the final file carries: the body, the round's explanation, the bill's PDF.</summary>
        private static string[] FinalFileKinds(FileType cFileType)
        {
            return cFileType == FileType.Dayi ? new[] { GlobalParams.SF_答疑正文, GlobalParams.SF_答疑说明文件, GlobalParams.SF_清单文件PDF }
                : new[] { GlobalParams.SF_招标正文, GlobalParams.SF_清单文件PDF };
        }

        /// <summary>
        /// Writes the documents of the final file into OpPath (FinalFileKinds, and the bill's
        /// source files packed as one zip); without a body it refuses.
        /// </summary>
        public virtual void DownloadAllFile(FileType cFileType, string OpPath, string ClientGuid)
        {
            string[] kinds = FinalFileKinds(cFileType);
            string body = DownloadFile(OpPath, ClientGuid, kinds[0]);
            for (int i = 1; i < kinds.Length; i++)
                DownloadFile(OpPath, ClientGuid, kinds[i]);
            DownloadMutilFile2Zip(OpPath, ClientGuid, GlobalParams.SF_清单文件);
            if (string.IsNullOrEmpty(body))
                throw new EpToolException((GlobalCache.Instance.CurTemplate.IsZGYS ? "资审文件" : cFileType == FileType.Dayi ? "答疑文件" : "招标文件") + "正文丢失！", EpToolException.ExceptionType.Warning);
        }

        /// <summary>Writes the owner's attachments of the kind into DownloadDir under their names; the last one's path, "" with none.</summary>
        public virtual string DownloadFile(string DownloadDir, string ClientGuid, string ClientType)
        {
            DownloadDir = ZipFile.LocalPath(DownloadDir);
            Directory.CreateDirectory(DownloadDir);
            string fileName = "";
            foreach (DataRowView drv in new DB_ZHGL_AttachInfo_YeWu().Select("ClientGuid='" + ClientGuid.Replace("'", "''") + "' and ClientType='" + ClientType.Replace("'", "''") + "'"))
            {
                fileName = Path.Combine(DownloadDir, ReplaceIllegal(drv["AttachFileName"].ToString()));
                File.WriteAllBytes(fileName, drv["Content"] as byte[] ?? new byte[0]);
            }
            return fileName;
        }

        /// <summary>Packs the owner's attachments of the kind into &lt;kind&gt;.zip in DownloadDir; nothing with none.</summary>
        public virtual void DownloadMutilFile2Zip(string DownloadDir, string ClientGuid, string ClientType)
        {
            DownloadDir = ZipFile.LocalPath(DownloadDir);
            string dir = Path.Combine(DownloadDir, Guid.NewGuid().ToString("N"));
            if (DownloadFile(dir, ClientGuid, ClientType) != "")
                new ZipFile().Zip(Path.Combine(DownloadDir, ClientType + ".zip"), dir, 6, new[] { dir });
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        /// <summary>
        /// Writes the ceiling-price filing's PBZB.xml into VirtulDicPath: the project, the bill
        /// (FileName: its XML), and the explanation and bill PDFs zipped as base64; returns its
        /// check number (CheckNo), enveloped for the CA key's own certificate.
        /// </summary>
        public virtual string CreateBDPBZBxml(string BiaoDuanGuid, string VirtulDicPath, string FileName, string ClientGuid, string CertSubjectKeyID)
        {
            VirtulDicPath = ZipFile.LocalPath(VirtulDicPath);
            string checkNo = ZBContext.Instance.CAContext.EncryptStr(FileOpi.GetMD5_Str(FileName + ZBContext.Instance.CAContext.GetCertSN() + DateTime.Now.ToString("yyyy-MM-dd HH:mm")));
            XmlDocument doc = NewXiangMuInfo("BD");
            doc.DocumentElement.SetAttribute("CheckNo", checkNo);
            AppendBill(doc.DocumentElement, ClientGuid);
            XmlElement kzj = doc.CreateElement("KongZhiJia");
            doc.DocumentElement.AppendChild(doc.CreateElement("BiaoShu")).AppendChild(kzj);
            foreach (DataRowView att in CeilingPriceFiles(ClientGuid))
            {
                bool explain = att["ClientType"].ToString() == GlobalParams.SF_最高限价说明文件;
                string name = att["ClientType"] + ".pdf";
                XmlElement e = doc.CreateElement(explain ? "OtherFile" : "EconFile");
                e.SetAttribute("FileType", "1");
                e.SetAttribute("Xh", (kzj.ChildNodes.Count + 1).ToString());
                e.SetAttribute("FileName", att["ClientType"].ToString());
                e.SetAttribute("TenderName", name);
                e.SetAttribute("TenderLx", explain ? "1" : "2");
                e.SetAttribute("SignatureType", att["ContentSign"].ToString());
                e.AppendChild(doc.CreateElement(explain ? "OtherPDFFile" : "EconPDFFile")).InnerText = Convert.ToBase64String(ZipOne(name, (byte[])att["Content"]));
                kzj.AppendChild(e);
            }
            doc.Save(Path.Combine(VirtulDicPath, "PBZB.xml"));
            return checkNo;
        }

        /// <summary>
        /// The newer filing (template version 3.0 on): BD.xml lists the files, which lie beside it
        /// (JingJiBiao\Echo.xml the bill, BiaoShu\ the PDFs); the folder is zipped as
        /// VirtulDicPath\PBZB.xml. Returns the check number.
        /// </summary>
        public virtual string CreateBDPBZBxmlV30(string BiaoDuanGuid, string VirtulDicPath, string FileName, string ClientGuid, string CertSubjectKeyID)
        {
            VirtulDicPath = ZipFile.LocalPath(VirtulDicPath);
            FileName = ZipFile.LocalPath(FileName);
            string dir = Path.Combine(VirtulDicPath, Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(dir, "JingJiBiao"));
            Directory.CreateDirectory(Path.Combine(dir, "BiaoShu"));
            string checkNo = ZBContext.Instance.CAContext.EncryptStr(FileOpi.GetMD5_Str(FileName + ZBContext.Instance.CAContext.GetCertSN() + DateTime.Now.ToString("yyyy-MM-dd HH:mm")));
            XmlDocument doc = NewXiangMuInfo("BD");
            doc.DocumentElement.SetAttribute("CheckNo", checkNo);
            doc.DocumentElement.SetAttribute("ZipContent", "1");
            if (File.Exists(FileName))
            {
                File.Copy(FileName, Path.Combine(dir, "JingJiBiao", "Echo.xml"));
                doc.DocumentElement.AppendChild(doc.CreateElement("JingJiBiao"));
            }
            XmlElement kzj = doc.CreateElement("KongZhiJia");
            doc.DocumentElement.AppendChild(doc.CreateElement("BiaoShu")).AppendChild(kzj);
            foreach (DataRowView att in CeilingPriceFiles(ClientGuid))
            {
                bool explain = att["ClientType"].ToString() == GlobalParams.SF_最高限价说明文件;
                File.WriteAllBytes(Path.Combine(dir, "BiaoShu", att["ClientType"] + ".pdf"), (byte[])att["Content"]);
                XmlElement e = doc.CreateElement(explain ? "OtherFile" : "EconFile");
                e.SetAttribute("Xh", (kzj.ChildNodes.Count + 1).ToString());
                e.SetAttribute("TenderName", att["ClientType"] + ".pdf");
                e.SetAttribute("TenderLx", explain ? "1" : "2");
                kzj.AppendChild(e);
            }
            doc.Save(Path.Combine(dir, "BD.xml"));
            new ZipFile().Zip(Path.Combine(VirtulDicPath, "PBZB.xml"), dir, 6, new[] { dir });
            Directory.Delete(dir, true);
            return checkNo;
        }

        /// <summary>The filing's PDFs of the owner: the explanation, then the bill (each named after its kind).</summary>
        private static List<DataRowView> CeilingPriceFiles(string ClientGuid)
        {
            List<DataRowView> files = new List<DataRowView>();
            foreach (string kind in new[] { GlobalParams.SF_最高限价说明文件, GlobalParams.SF_清单文件PDF })
                foreach (DataRowView drv in new DB_ZHGL_AttachInfo_YeWu().Select("ClientGuid='" + ClientGuid.Replace("'", "''") + "' and ClientType='" + kind + "'"))
                    if (drv["Content"] is byte[])
                        files.Add(drv);
            return files;
        }

        /// <summary>
        /// Signs the package (pbzbPathDir\ZipFileName; with none, pbzbPathDir\PBZB.xml zipped) with
        /// the CA key and writes the final file pbzbPathDir\AttachFileName: the package as base64
        /// (element data) with its SHA-256 hash, the signature and the signing certificate.
        /// </summary>
        public virtual string CreateFinalFile(FileType cFileType, string pbzbPathDir, string ZipFileName, string AttachFileName)
        {
            pbzbPathDir = ZipFile.LocalPath(pbzbPathDir);
            byte[] package = string.IsNullOrEmpty(ZipFileName) ? ZipOne("PBZB.xml", File.ReadAllBytes(Path.Combine(pbzbPathDir, "PBZB.xml")))
                : File.ReadAllBytes(Path.Combine(pbzbPathDir, ZipFileName));
            string hash;
            using (SHA256 sha = SHA256.Create())
                hash = BitConverter.ToString(sha.ComputeHash(package)).Replace("-", "");
            CaCerInfo cert = ZBContext.Instance.ZtbCaExternalProxy.GetCertInfo(GlobalCache.Instance.CAType, GlobalCache.Instance.Bid_KeyType,
                "GetCertSN★GetCertUnitName★SignData★GetCertConext", new Dictionary<string, string> { { "SignData", hash } });
            if (!string.IsNullOrEmpty(cert.ErrorInfo))
                throw new EpToolException(cert.ErrorInfo, EpToolException.ExceptionType.Warning);
            BiaoDuanInfo bd = new DB_BiaoDuanInfo().GetSingleModel();
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("ZtbFile");
            doc.AppendChild(root);
            root.SetAttribute("FileType", cFileType.ToString());
            root.SetAttribute("BiaoDuanNo", bd.BiaoDuanNo);
            root.SetAttribute("BiaoDuanName", bd.BiaoDuanName);
            root.SetAttribute("UnitName", cert.CertUnitName);
            root.SetAttribute("CertSN", cert.CertSN);
            root.SetAttribute("CreateDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            XmlElement sign = doc.CreateElement("Signature");
            sign.SetAttribute("Hash", hash);
            sign.SetAttribute("Cert", cert.CertConext);
            sign.InnerText = cert.SignData;
            root.AppendChild(sign);
            root.AppendChild(doc.CreateElement("data")).InnerText = Convert.ToBase64String(package);
            string final = Path.Combine(pbzbPathDir, AttachFileName);
            doc.Save(final);
            return Landed(final);
        }

        /// <summary>
        /// Where a file written to path is: under Mono's MONO_IOMAP a file written into a folder can
        /// land in a sibling whose name differs only in case (the pages make both Temp and TEMP).
        /// </summary>
        private static string Landed(string path)
        {
            string dir = Path.GetDirectoryName(path);
            if (File.Exists(path) || Path.GetDirectoryName(dir) == null)
                return path;
            foreach (string sibling in Directory.GetDirectories(Path.GetDirectoryName(dir)))
                if (string.Equals(Path.GetFileName(sibling), Path.GetFileName(dir), StringComparison.OrdinalIgnoreCase) && File.Exists(Path.Combine(sibling, Path.GetFileName(path))))
                    return Path.Combine(sibling, Path.GetFileName(path));
            return path;
        }

        /// <summary>A new PBZB document: XiangMuInfo with the project and section, the template and the kind of file.</summary>
        private static XmlDocument NewXiangMuInfo(string kind)
        {
            BiaoDuanInfo bd = new DB_BiaoDuanInfo().GetSingleModel();
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("XiangMuInfo");
            doc.AppendChild(root);
            string[,] attrs = { { "XiangMuBM", bd.ProjectNo }, { "XiangMuMC", bd.ProjectName }, { "BiaoDuanBM", bd.BiaoDuanNo }, { "BiaoDuanMC", bd.BiaoDuanName },
                { "ZhaoBiaoDL", bd.DaiLiName }, { "JianSheDW", bd.JianSheDanWei }, { "UseZBTempName", GlobalCache.Instance.CurTemplate.TemplateName },
                { "FileKind", kind }, { "SoftWare", Frame_Config.GetConfigValue("Company") } };
            for (int i = 0; i < attrs.GetLength(0); i++)
                root.SetAttribute(attrs[i, 0], attrs[i, 1] ?? "");
            return doc;
        }

        /// <summary>Appends the owner's bill (its stored XML) as JingJiBiao, its root's attributes and content, with the opening sheet's items.</summary>
        private void AppendBill(XmlElement root, string ClientGuid)
        {
            byte[] bill = new DB_ZHGL_AttachInfo_YeWu().GetContentByClientGuidClientType(ClientGuid, GlobalParams.SF_清单文件XML);
            if (bill == null || bill.Length == 0)
                return;
            XmlDocument qd = new XmlDocument { XmlResolver = null };
            qd.Load(new MemoryStream(bill));
            XmlElement jjb = root.OwnerDocument.CreateElement("JingJiBiao");
            foreach (XmlAttribute a in qd.DocumentElement.Attributes)
                jjb.SetAttribute(a.Name, a.Value);
            jjb.InnerXml = qd.DocumentElement.InnerXml + GetKBInfoXmlString(ClientGuid);
            root.AppendChild(jjb);
        }

        /// <summary>A zip holding one entry.</summary>
        private static byte[] ZipOne(string name, byte[] content)
        {
            MemoryStream ms = new MemoryStream();
            using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(ms))
            {
                zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry(name));
                zip.Write(content, 0, content.Length);
            }
            return ms.ToArray();
        }
    }
}
