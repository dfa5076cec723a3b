using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using NPOI.POIFS.FileSystem;

namespace BrivoFen.Bizlogic.Common
{
    public static partial class ComFunction
    {
        /// <summary>The name without the characters a file name of the project may not hold: / \ * ? : | " &lt; &gt; % &amp;.</summary>
        public static string ReplaceFileName(string name)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in name ?? "")
            {
                if ("/\\*?:|\"<>%&".IndexOf(c) < 0)
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Whether the pictures of a Word 97-2003 document (.doc) can be converted: true when the
        /// document holds none (its compound file has no picture stream "Data"), false when it
        /// holds some or cannot be read as a .doc.
        /// </summary>
        public static bool IsImgOK(string docPath)
        {
            try
            {
                using (FileStream fs = File.OpenRead(docPath))
                {
                    DirectoryNode root = new POIFSFileSystem(fs).Root;
                    return !root.HasEntry("Data") || ((DocumentNode)root.GetEntry("Data")).Size == 0;
                }
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// The hand check of a region's bill (ZBContext.QDHandAreaPath): the XML file against the
        /// schema &lt;areaPath&gt;\&lt;fileFormat&gt;.xsd. "" when it passes, else one line per fault.
        /// </summary>
        public static string CheckQDXML(string areaPath, string xmlPath, string fileFormat)
        {
            string xsd = Path.Combine(areaPath, fileFormat + ".xsd");
            if (!File.Exists(xsd))
                return "没有找到校验文件：" + xsd;
            List<string> faults = new List<string>();
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, ValidationType = ValidationType.Schema };
            settings.Schemas.Add(null, xsd);
            settings.ValidationEventHandler += (s, e) => faults.Add("第" + e.Exception.LineNumber + "行：" + e.Message);
            try
            {
                using (XmlReader reader = XmlReader.Create(xmlPath, settings))
                    while (reader.Read())
                    {
                    }
            }
            catch (XmlException ex)
            {
                faults.Add(ex.Message);
            }
            return string.Join("\r\n", faults);
        }
    }
}
