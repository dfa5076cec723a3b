using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace AlvorioQD
{
    /// <summary>The folder of an outside bill tool (a "hand area"): the schemas it checks with.</summary>
    public static class HandArea
    {
        /// <summary>
        /// Validates the XML against the folder's schema named by scheme (scheme + ".xsd"), or against
        /// all its schemas when there is none of that name. Returns the faults; throws when the folder
        /// has no schema.
        /// </summary>
        public static List<string> Validate(string folder, string xmlPath, string scheme)
        {
            string named = Path.Combine(folder, scheme + ".xsd");
            string[] schemas = File.Exists(named) ? new[] { named }
                : Directory.Exists(folder) ? Directory.GetFiles(folder, "*.xsd") : new string[0];
            if (schemas.Length == 0)
            {
                throw new FileNotFoundException("清单工具目录中没有XSD文件：" + folder);
            }
            List<string> faults = new List<string>();
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, ValidationType = ValidationType.Schema };
            foreach (string schema in schemas)
            {
                settings.Schemas.Add(null, schema);
            }
            settings.ValidationEventHandler += (s, e) => faults.Add("第" + e.Exception.LineNumber + "行：" + e.Message);
            using (XmlReader reader = XmlReader.Create(xmlPath, settings))
            {
                while (reader.Read())
                {
                }
            }
            return faults;
        }
    }
}
