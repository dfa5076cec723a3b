using System;
using System.Collections.Generic;
using System.IO;
using Alvorio.ZTB.QingBiao;

namespace QingBiaoExample
{
    /// <summary>
    /// Runs the bill checks of two regions on the bills in QingBiaoExample/ beside the program:
    /// AlvoRioQD.Init picks the region's handler, then the import check, the XSD check and the DQ
    /// table, on a good bid bill and on a faulty one.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            string bills = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QingBiaoExample");
            Run("Guangdong", bills, "gd", new Dictionary<string, string>
            {
                { "SoftDQInfo", "DQGuangDong" }, { "XSDCheckArea", "108" }, { "XMType", "1" },
                { "AreaName", "广州" }, { "ZBQDPath", Path.Combine(bills, "gd-zb.xml") }
            });
            Run("Anhui", bills, "ah", new Dictionary<string, string>
            {
                { "SoftDQInfo", "DQAnHui" }, { "XSDCheckArea", "0" }, { "XMType", "2" }, { "AreaName", "合肥" }
            });
        }

        private static void Run(string title, string bills, string prefix, Dictionary<string, string> map)
        {
            AlvoRioQD.Init(map);
            Console.WriteLine("== " + title + ": handler " + AlvoRioQD.qdBase.GetType().Name
                + ", tender bill version \"" + AlvoRioQD.context.QDVersion + "\"");
            foreach (string bill in new[] { prefix + "-tb.xml", prefix + "-tb-bad.xml" })
            {
                string path = Path.Combine(bills, bill);
                Console.WriteLine("-- " + bill);
                Console.WriteLine("import check: " + Show(AlvoRioQD.QDImportCheck(path)));
                Console.WriteLine("XSD check: " + Show(AlvoRioQD.CheckQDXML(map["XSDCheckArea"], path)));
            }
            Console.WriteLine("DQ table: " + AlvoRioQD.GenDQTable("", Path.Combine(bills, prefix + "-tb.xml")));
        }

        private static string Show(string result)
        {
            return string.IsNullOrEmpty(result) ? "passed" : result.Trim();
        }
    }
}
