using System.Collections.Generic;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.Models
{
    /// <summary>
    /// A region's bill info (resource QDInfo.&lt;SoftDQInfo&gt;.xml), read into lookups:
    /// &lt;Set Name Value/&gt; settings, &lt;Hash Key Path Attr/&gt; bill nodes, &lt;Version Key Value/&gt; where the
    /// bill version is read, and &lt;QB Key&gt;&lt;Item .../&gt;&lt;/QB&gt; clearing tables and menus.
    /// </summary>
    public class QDInfo
    {
        public readonly Dictionary<string, string> Settings = new Dictionary<string, string>();
        public readonly Dictionary<string, string[]> Hash = new Dictionary<string, string[]>();
        public readonly Dictionary<string, string> Versions = new Dictionary<string, string>();
        public readonly Dictionary<string, List<Dictionary<string, string>>> QB = new Dictionary<string, List<Dictionary<string, string>>>();

        /// <summary>Reads the info text; an empty text gives an empty info.</summary>
        public QDInfo(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("Set"))
            {
                Settings[e.GetAttribute("Name")] = e.GetAttribute("Value");
            }
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("Hash"))
            {
                Hash[e.GetAttribute("Key")] = new[] { e.GetAttribute("Path"), e.GetAttribute("Attr") };
            }
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("Version"))
            {
                Versions[e.GetAttribute("Key")] = e.GetAttribute("Value");
            }
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("QB"))
            {
                List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
                foreach (XmlElement item in e.SelectNodes("Item"))
                {
                    Dictionary<string, string> row = new Dictionary<string, string>();
                    foreach (XmlAttribute a in item.Attributes)
                    {
                        row[a.Name] = a.Value;
                    }
                    rows.Add(row);
                }
                QB[e.GetAttribute("Key")] = rows;
            }
        }

        /// <summary>A setting's value, "" when the region sets none.</summary>
        public string Get(string name)
        {
            string value;
            return Settings.TryGetValue(name, out value) ? value : "";
        }
    }
}
