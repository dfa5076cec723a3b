using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.QingBiao.Models;

namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>
    /// Shared helpers of the bill handlers: the current region's bill info (see Models.QDInfo),
    /// telling bill file formats apart and unpacking them, and filling the clearing views.
    /// </summary>
    public static class ComFunction
    {
        private static string infoKey;
        private static QDInfo info;

        /// <summary>Bill info of the region in AlvoRioQD.context.SoftDQInfo.</summary>
        private static QDInfo Info
        {
            get
            {
                string key = AlvoRioQD.context.SoftDQInfo ?? "";
                if (info == null || infoKey != key)
                {
                    info = new QDInfo(ResourceHelper.GetQDInfo(key));
                    infoKey = key;
                }
                return info;
            }
        }

        #region region info

        /// <summary>"element|file attribute|project attribute" of the units the DQ table lists.</summary>
        public static string GetEconGCInfo()
        {
            return Info.Get("EconGCInfo");
        }

        /// <summary>Format number (TBContext.EconType) of the region's bid bills; "0" (Unknown) when unset.</summary>
        public static string GetEconType()
        {
            string value = Info.Get("EconType");
            return value == "" ? ((int)TBContext.EconType.Unknown).ToString() : value;
        }

        public static string GetQDFilter()
        {
            return Info.Get("TBQDFilter");
        }

        public static string GetZBQDFilter()
        {
            return Info.Get("ZBQDFilter");
        }

        public static string GetKZJQDFilter()
        {
            return Info.Get("KZJQDFilter");
        }

        public static string GetTips()
        {
            return Info.Get("Tips");
        }

        /// <summary>The region's bill nodes: key → { path, attribute }; a new dictionary each call.</summary>
        public static Dictionary<string, string[]> GetQDHashTable()
        {
            return new Dictionary<string, string[]>(Info.Hash);
        }

        /// <summary>Path of the bill node the region names for nodeName, "" when none.</summary>
        public static string GetQDHashTableByNode(string nodeName)
        {
            string[] node;
            return Info.Hash.TryGetValue(nodeName, out node) ? node[0] : "";
        }

        public static string GetQDHashTableByFBNode()
        {
            return Info.Get("FBNode");
        }

        /// <summary>Where the bill version is read: "Version" the default, "QDVersion…" keys "element|attribute".</summary>
        public static Dictionary<string, string> GetQDVersionAttr()
        {
            return new Dictionary<string, string>(Info.Versions);
        }

        /// <summary>The region's clearing tables and menus.</summary>
        public static Dictionary<string, List<Dictionary<string, string>>> GetQBInfoContent()
        {
            return new Dictionary<string, List<Dictionary<string, string>>>(Info.QB);
        }

        /// <summary>Whether the tender bill has the element the region names in HaveNode.</summary>
        public static bool GetQDIsHaveNode(string zbQDPath)
        {
            string node = Info.Get("HaveNode");
            if (node == "" || !IsXml(zbQDPath))
            {
                return false;
            }
            using (XmlReader r = XmlReader.Create(zbQDPath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
            {
                return r.ReadToFollowing(node);
            }
        }

        /// <summary>Reads the unit projects ("element|attribute" of DWGCInfo) of the tender bill into context.DWGCList.</summary>
        public static void GetDWGCInfo(string zbQDPath)
        {
            AlvoRioQD.context.DWGCList.Clear();
            string[] spec = Info.Get("DWGCInfo").Split('|');
            if (spec.Length < 2)
            {
                return;
            }
            string path = GetEconTBFile(zbQDPath, TBContext.Econ.ZB);
            if (!IsXml(path))
            {
                return;
            }
            using (XmlReader r = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
            {
                while (r.ReadToFollowing(spec[0]))
                {
                    AlvoRioQD.context.DWGCList.Add(r.GetAttribute(spec[1]) ?? "");
                }
            }
        }

        /// <summary>
        /// When the region's XsdCode names an "element|attribute" of the tender bill, the XSD code the
        /// bill declares there becomes context.XSDCheckArea.
        /// </summary>
        public static void GetXsdCode()
        {
            string[] spec = Info.Get("XsdCode").Split('|');
            string path = AlvoRioQD.context.ZBDecryptQDPath;
            if (spec.Length < 2 || !IsXml(path))
            {
                return;
            }
            using (XmlReader r = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
            {
                string code = XmlReaderGetAttribute(r, spec[0], spec[1]);
                if (!string.IsNullOrEmpty(code))
                {
                    AlvoRioQD.context.XSDCheckArea = code;
                }
            }
        }

        /// <summary>
        /// The region's XsdCodeByFilter ("extension:code;…") sets context.XSDCheckArea by the
        /// extension of the bid bill.
        /// </summary>
        public static void ResetXSDCodeByQDFilter(string tbQDPath)
        {
            string extension = Path.GetExtension(tbQDPath);
            foreach (string pair in Info.Get("XsdCodeByFilter").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split(':');
                if (parts.Length == 2 && string.Equals(parts[0], extension, StringComparison.OrdinalIgnoreCase))
                {
                    AlvoRioQD.context.XSDCheckArea = parts[1];
                }
            }
        }

        /// <summary>
        /// The project type the template names: actXMType is "file|element|attribute" in the template
        /// folder, filter maps its values ("value:type;…", a value without entry stands as it is).
        /// "" when the template does not tell.
        /// </summary>
        public static string GetActXMType(string templatePath, string actXMType, string filter)
        {
            string[] spec = actXMType.Split('|');
            if (spec.Length < 3)
            {
                return "";
            }
            string file = Path.Combine(templatePath ?? "", spec[0]);
            if (!IsXml(file))
            {
                return "";
            }
            string value;
            using (XmlReader r = XmlReader.Create(file, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
            {
                value = XmlReaderGetAttribute(r, spec[1], spec[2]);
            }
            foreach (string pair in (filter ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split(':');
                if (parts.Length == 2 && parts[0] == value)
                {
                    return parts[1];
                }
            }
            return value ?? "";
        }

        #endregion

        #region bill files

        /// <summary>Whether the file starts with a zlib header.</summary>
        public static bool IsZlibFile(string path)
        {
            byte[] head = ReadHead(path, 2);
            return head.Length == 2 && (head[0] & 0x0F) == 8 && (head[0] >> 4) <= 7 && ((head[0] << 8) | head[1]) % 31 == 0;
        }

        /// <summary>Whether the file is well-formed XML.</summary>
        public static bool IsXml(string path)
        {
            if (!File.Exists(path))
            {
                return false;
            }
            try
            {
                using (XmlReader r = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                {
                    while (r.Read())
                    {
                    }
                }
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Tells the format of a bill file. qdPath is the readable XML: the file itself, or for zlib
        /// files the unpacked copy in the working folder.
        /// </summary>
        public static TBContext.EconType XmlReaderGetQDType(string path, out string qdPath, TBContext.Econ econ)
        {
            qdPath = path;
            byte[] head = ReadHead(path, 20);
            if (IsZlibFile(path))
            {
                qdPath = GetEconTBFile(TBContext.EconType.DotZLib, path, econ);
                return TBContext.EconType.DotZLib;
            }
            if (head.Length >= 4 && head[0] == 'P' && head[1] == 'K' && head[2] == 3 && head[3] == 4)
            {
                return TBContext.EconType.Zip;
            }
            if (head.Length >= 19 && System.Text.Encoding.ASCII.GetString(head, 4, 15) == "Standard Jet DB")
            {
                return TBContext.EconType.mdb;
            }
            if (string.Equals(Path.GetExtension(path), ".dat", StringComparison.OrdinalIgnoreCase))
            {
                return TBContext.EconType.dat;
            }
            if (IsXml(path))
            {
                using (XmlReader r = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                {
                    while (r.Read())
                    {
                        if (r.NodeType == XmlNodeType.Element && r.Name == "File" && r.GetAttribute("Content") != null)
                        {
                            return TBContext.EconType.Xml_OCXZip;
                        }
                    }
                }
                return TBContext.EconType.Xml;
            }
            return TBContext.EconType.Unknown;
        }

        /// <summary>The readable XML of a bid bill, whatever its format.</summary>
        public static string GetEconTBFile(string path)
        {
            return GetEconTBFile(path, TBContext.Econ.TB);
        }

        /// <summary>The readable XML of a bill, whatever its format.</summary>
        public static string GetEconTBFile(string path, TBContext.Econ econ)
        {
            string qdPath;
            TBContext.EconType type = XmlReaderGetQDType(path, out qdPath, econ);
            return type == TBContext.EconType.DotZLib || type == TBContext.EconType.Unknown ? qdPath : GetEconTBFile(type, path, econ);
        }

        /// <summary>
        /// The readable file of a bill of the given format: zlib files are unpacked, zip packages
        /// extracted (their first XML, else the path itself), XML with an embedded package
        /// (File/@Content) decoded and extracted; XML, databases and unknown numbers stand as they are,
        /// except Unknown, which is told from the file.
        /// </summary>
        public static string GetEconTBFile(TBContext.EconType type, string path, TBContext.Econ econ)
        {
            string work = AlvoRioQD.context.TemplateTmpPath + econ.ToString().ToLower();
            switch (type)
            {
                case TBContext.EconType.Unknown:
                    return GetEconTBFile(path, econ);
                case TBContext.EconType.DotZLib:
                case TBContext.EconType.DotZLib_Only:
                    if (!IsZlibFile(path))
                    {
                        return path;
                    }
                    DelSole.DotZLibCompressor.DotZLib.Decompress(path, work + ".xml");
                    return work + ".xml";
                case TBContext.EconType.Zip:
                case TBContext.EconType.HNZip:
                case TBContext.EconType.OCXZip:
                case TBContext.EconType.Jsslzb:
                case TBContext.EconType.Yznk:
                case TBContext.EconType.GXZip:
                case TBContext.EconType.SCZip:
                case TBContext.EconType.Mutipule:
                    return FirstXml(path, work);
                case TBContext.EconType.Xml_OCXZip:
                    using (XmlReader r = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                    {
                        string content = r.ReadToFollowing("File") ? r.GetAttribute("Content") : null;
                        return string.IsNullOrEmpty(content) ? path : FirstXml(ConvertBase64ToFile(content), work);
                    }
                default:
                    return path;
            }
        }

        /// <summary>
        /// Whether a package holds more than one bill. A package with exactly one gives it unpacked in
        /// convertFile; otherwise convertFile is "".
        /// </summary>
        public static bool IsMutipleEcon(string path, out string convertFile)
        {
            convertFile = "";
            byte[] head = ReadHead(path, 4);
            if (head.Length < 4 || head[0] != 'P' || head[1] != 'K')
            {
                return false;
            }
            string folder = AlvoRioQD.context.TemplateTmpPath + "multi";
            DirectoryOpi.TruncateDirPath(folder);
            new ZipFile().UnZipFile(path, folder, "*.xml");
            string[] bills = Directory.GetFiles(folder, "*.xml");
            if (bills.Length == 1)
            {
                convertFile = bills[0];
            }
            return bills.Length > 1;
        }

        /// <summary>Writes Base64 content to a new file in the working folder; returns its path.</summary>
        public static string ConvertBase64ToFile(string base64)
        {
            string file = AlvoRioQD.context.TemplateTmpPath + Guid.NewGuid().ToString("N") + ".dat";
            File.WriteAllBytes(file, Convert.FromBase64String(base64));
            return file;
        }

        /// <summary>The attribute of the first such element from the reader's position on; "" when there is none.</summary>
        public static string XmlReaderGetAttribute(XmlReader r, string element, string attribute)
        {
            while (r.Read())
            {
                if (r.NodeType == XmlNodeType.Element && r.Name == element)
                {
                    return r.GetAttribute(attribute) ?? "";
                }
            }
            return "";
        }

        private static string FirstXml(string package, string folder)
        {
            DirectoryOpi.TruncateDirPath(folder);
            new ZipFile().UnZipFile(package, folder, "");
            string[] bills = Directory.GetFiles(folder, "*.xml");
            return bills.Length > 0 ? bills[0] : package;
        }

        private static byte[] ReadHead(string path, int count)
        {
            if (!File.Exists(path))
            {
                return new byte[0];
            }
            using (FileStream fs = File.OpenRead(path))
            {
                byte[] head = new byte[Math.Min(count, fs.Length)];
                fs.Read(head, 0, head.Length);
                return head;
            }
        }

        #endregion

        #region clearing views

        /// <summary>Adds a menu node at the given depth (0: top level) under the last node of the level above.</summary>
        public static void AddNode(TreeView tv, string menu, string path, int layer)
        {
            TreeNodeCollection nodes = tv.Nodes;
            for (int i = 0; i < layer && nodes.Count > 0; i++)
            {
                nodes = nodes[nodes.Count - 1].Nodes;
            }
            TreeNode node = nodes.Add(menu);
            node.Tag = path;
        }

        /// <summary>Adds a summary row (项目名称, 错漏行数).</summary>
        public static void AddRow(string name, string value, DataTable dt)
        {
            DataRow row = dt.NewRow();
            row["项目名称"] = name;
            row["错漏行数"] = value;
            dt.Rows.Add(row);
        }

        /// <summary>Adds a text column per item: 名称 the header, cordinate the bound field, width optional.</summary>
        public static void AddColumns(DataGridView grid, List<Dictionary<string, string>> columns)
        {
            foreach (Dictionary<string, string> item in columns)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.HeaderText = item["名称"];
                column.DataPropertyName = item["cordinate"];
                column.Name = item["cordinate"];
                string width;
                if (item.TryGetValue("width", out width))
                {
                    column.Width = int.Parse(width);
                }
                grid.Columns.Add(column);
            }
        }

        /// <summary>Replaces the codes in the 错误类型 column by their descriptions.</summary>
        public static void ReplaceErrorTypeCode(DataView dv, Hashtable errorCode)
        {
            if (errorCode == null || !dv.Table.Columns.Contains("错误类型"))
            {
                return;
            }
            foreach (DataRowView row in dv)
            {
                string code = row["错误类型"].ToString();
                if (errorCode.ContainsKey(code))
                {
                    row["错误类型"] = errorCode[code];
                }
            }
        }

        #endregion
    }
}
