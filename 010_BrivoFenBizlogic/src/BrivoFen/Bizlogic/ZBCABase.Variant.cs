using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using AlvorioCaDotNet;
using AlvorioCaDotNet.TBFile;

namespace BrivoFen.Bizlogic
{
    public partial class ZBCABase
    {
        /// <summary>A new set of the parameters CreateZBFile takes (the variant's SCFile fills it).</summary>
        public virtual Dictionary<string, string> CAParamInstance()
        {
            return new Dictionary<string, string>();
        }

        /// <summary>The key's base64 signature over the file's hash (FileOpi.HashFile).</summary>
        public virtual string SignFile(string path, AlvorioCAType.EpCreateTBFileHashMode mode)
        {
            Ensure();
            return IsCertInit == 1 ? cbase.SignData(FileOpi.HashFile(path), 0) : "";
        }

        /// <summary>
        /// Writes the final file FilePath: the package OrgFilePath as base64 (data) under the signature
        /// FileDigitalSignal of its hash with the certificate ZBRPublicKey, and the section, unit, file
        /// GUID and kind (FileType 21 tender, 31 clarification, 41 clearing) as the final file's
        /// attributes; "1" when written, "0" when a parameter is missing.
        /// </summary>
        public virtual RtnMsg CreateZBFile(Dictionary<string, string> param)
        {
            string value;
            foreach (string name in new[] { "OrgFilePath", "FilePath", "FileDigitalSignal", "ZBRPublicKey" })
                if (!param.TryGetValue(name, out value) || string.IsNullOrEmpty(value))
                    return new RtnMsg { RtnCode = "0", RtnInfo = name };
            byte[] package = File.ReadAllBytes(param["OrgFilePath"]);
            XmlDocument doc = new XmlDocument();
            XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("ZtbFile"));
            foreach (string name in new[] { "FileType", "FileGuid", "BiaoDuanNo", "BiaoDuanName", "UnitName", "UserIdentifier", "Version", "SoftName", "SoftVersion" })
                root.SetAttribute(name, param.TryGetValue(name, out value) ? value ?? "" : "");
            root.SetAttribute("CreateDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            XmlElement sign = (XmlElement)root.AppendChild(doc.CreateElement("Signature"));
            sign.SetAttribute("Hash", new ZtbHash().ComputeHashString(new MemoryStream(package)));
            sign.SetAttribute("Cert", param["ZBRPublicKey"]);
            sign.InnerText = param["FileDigitalSignal"];
            root.AppendChild(doc.CreateElement("data")).InnerText = Convert.ToBase64String(package);
            doc.Save(param["FilePath"]);
            return new RtnMsg { RtnCode = "1" };
        }
    }
}
