using System;
using System.Data;
using System.IO;
using System.Xml;
using SharpZip = ICSharpCode.SharpZipLib.Zip;

namespace TorveRex.Bizlogic
{
    /// <summary>
    /// What the tender, clarification, control-price and bid files share: an XML file whose
    /// content element (one of ContentNames, a child of the root) holds a zip archive as base64,
    /// and lists of files as XML elements whose attributes become the columns of a table.
    /// </summary>
    internal static class FilePackage
    {
        internal static readonly string[] ContentNames = { "ZBFileContent", "DYFileContent", "BDFileContent", "TBFileContent", "data", "SK_ZBZBFile" };

        /// <summary>The archive bytes held by the file's content element.</summary>
        internal static byte[] ReadContent(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            foreach (string name in ContentNames)
            {
                XmlNode node = doc.DocumentElement.SelectSingleNode(name);
                if (node != null)
                    return Convert.FromBase64String(node.InnerText.Trim());
            }
            throw new InvalidDataException("文件中没有内容节点：" + Path.GetFileName(path));
        }

        /// <summary>The bytes of one entry of an archive, or null when it has none of that name.</summary>
        internal static byte[] ReadEntry(byte[] zip, string entryName)
        {
            using (SharpZip.ZipFile zf = new SharpZip.ZipFile(new MemoryStream(zip)))
            {
                SharpZip.ZipEntry entry = zf.GetEntry(entryName);
                if (entry == null) return null;
                using (Stream s = zf.GetInputStream(entry))
                {
                    MemoryStream ms = new MemoryStream();
                    s.CopyTo(ms);
                    return ms.ToArray();
                }
            }
        }

        /// <summary>True when the bytes begin like a zip archive ("PK").</summary>
        internal static bool IsZip(byte[] data)
        {
            return data != null && data.Length > 1 && data[0] == 'P' && data[1] == 'K';
        }

        internal static XmlDocument LoadXml(byte[] data)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(new MemoryStream(data));
            return doc;
        }

        internal static string Attr(XmlNode node, string name)
        {
            XmlAttribute a = node == null ? null : node.Attributes[name];
            return a == null ? "" : a.Value;
        }

        /// <summary>
        /// One row per element, one string column per attribute name met (the given columns always
        /// exist). With binChild set, a byte[] column BinFile holds the base64 text of that child
        /// element ("." for the element itself); empty text gives an empty array.
        /// </summary>
        internal static DataTable ToTable(XmlNodeList nodes, string[] columns, string binChild)
        {
            DataTable dt = new DataTable();
            foreach (string c in columns)
                dt.Columns.Add(c);
            if (binChild != null)
                dt.Columns.Add("BinFile", typeof(byte[]));
            foreach (XmlNode node in nodes)
            {
                DataRow row = dt.NewRow();
                foreach (XmlAttribute a in node.Attributes)
                {
                    if (!dt.Columns.Contains(a.Name))
                        dt.Columns.Add(a.Name);
                    row[a.Name] = a.Value;
                }
                if (binChild != null)
                {
                    XmlNode bin = node.SelectSingleNode(binChild);
                    row["BinFile"] = Convert.FromBase64String(bin == null ? "" : bin.InnerText.Trim());
                }
                dt.Rows.Add(row);
            }
            return dt;
        }
    }
}
