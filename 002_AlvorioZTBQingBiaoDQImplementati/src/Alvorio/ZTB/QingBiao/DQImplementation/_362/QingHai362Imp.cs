/*
 * Reads selected attribute values from a bill XML and returns them keyed by configuration entry.
 * Entries in the area hash table whose key starts with "005" name an element path in Value[0] and
 * an attribute in Value[1]. The file is streamed once and values are gathered per attribute. They
 * are then mapped back to the entry key with its prefix removed.
 */
using System;
using System.Collections.Generic;
using Alvorio.ZTB.QingBiao.Common;
using System.Xml;
using System.IO;
using Alvorio.Data;
using AlvorioXSDCheck;


namespace Alvorio.ZTB.QingBiao.DQImplementation._362
{
    [AreaIdent("362", "", "DQQingHai", "1", "", "")]
    class QingHai362Imp:QDCommon
    {
        public override void GetQDItems(string filePath, out Dictionary<string, string> outMap)
        {
            outMap = new Dictionary<string, string>();
            Dictionary<string, string> xmlResult = new Dictionary<string, string>();
            Dictionary<string, string[]> dictionary = GetQDHashTable("");
            string value = "";
            Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string[]> item in dictionary)
            {
                if (item.Key.StartsWith("005"))
                {
                    if (item.Value[0].Contains("/"))
                    {
                        // Only the last path segment is kept, so "A/B/C" matches elements named C;
                        // two entries that share an attribute name make Add throw.
                        dictionary2.Add(item.Value[1], item.Value[0].Split('/')[item.Value[0].Split('/').Length - 1]);
                    }
                    else
                    {
                        dictionary2.Add(item.Value[1], item.Value[0]);
                    }
                }
            }
            // With no matching entries, the file is never opened and outMap stays empty.
            if (dictionary2.Count != 0)
            {
                XmlReader xmlReader = XmlReader.Create(filePath);
                decimal num;
                num = default(decimal);
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        foreach (KeyValuePair<string, string> item2 in dictionary2)
                        {
                            if (xmlReader.Name == item2.Value)
                            {
                                // For this element the attribute is summed over all its
                                // occurrences, so 10, 20.5 and 5 give 35.5; a missing attribute
                                // makes decimal.Parse throw.
                                if (xmlReader.Name == "投标函明细百分比清单")
                                {
                                    num += decimal.Parse(xmlReader[item2.Key]);
                                }
                                else
                                {
                                    value = xmlReader[item2.Key];
                                    // Any other element keeps one value per attribute; a second
                                    // matching element throws on the duplicate key, and a missing
                                    // attribute stores null.
                                    xmlResult.Add(item2.Key, value);
                                }
                            }
                        }
                    }
                }
                xmlReader.Close();
                // The sum is stored with two decimals, such as "35.50", under WatermarkRate. It
                // reaches outMap only if some "005" entry has WatermarkRate as its attribute.
                xmlResult.Add("WatermarkRate", num.ToString("f2"));
            }
            foreach (KeyValuePair<string, string> item3 in xmlResult)
            {
                foreach (KeyValuePair<string, string[]> item4 in dictionary)
                {
                    if (item3.Key == item4.Value[1] && item4.Key.StartsWith("005"))
                    {
                        // The first three characters, the "005" prefix, are dropped from the
                        // output key.
                        outMap.Add(item4.Key.Substring(3), item3.Value);
                    }
                }
            }
        }
    }
}
