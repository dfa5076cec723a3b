using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Alvorio.ZTB.QingBiao;
using Alvorio.ZTB.QingBiao.Common;
using AlvorioXSDCheck;
using Xunit;

namespace Suite.Tests.QingBiao
{
    // Bill checks by region (002): AlvoRioQD.Init picks the handler by [AreaIdent], then the checks
    // run on bills made here. The regions' info (QDInfo) and schemas (XSD) are the shipped ones.
    public class QingBiaoTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "QingBiaoTests" + Guid.NewGuid().ToString("N"));

        public QingBiaoTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string Bill(string name, string xml)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + xml);
            return path;
        }

        private static void Init(string softDQInfo, string xsdArea, string xmType, string zbQDPath = "")
        {
            AlvoRioQD.Init(new Dictionary<string, string>
            {
                { "SoftDQInfo", softDQInfo }, { "XSDCheckArea", xsdArea }, { "XMType", xmType }, { "ZBQDPath", zbQDPath }
            });
        }

        private const string GdBid = "<root><TPBasic ProjectName=\"教学楼\" /><UnitProject Code=\"01\" Name=\"土建工程\">"
            + "<Item Code=\"010101001001\" Name=\"平整场地\" Unit=\"m2\" Quantity=\"1200\" Price=\"3.5\" /></UnitProject>"
            + "<UnitProject Code=\"02\" Name=\"安装工程\" /></root>";

        [Fact]
        public void InitPicksTheRegionWhoseAreaIdentFits_AndReadsTheTenderBillVersion()
        {
            string zb = Bill("zb.xml", "<root><TPBasic ProjectName=\"教学楼\" QDVersion=\"2013\" /><UnitProject Code=\"01\" Name=\"土建\" /></root>");
            Init("DQGuangDong", "108", "1", zb);
            Assert.Equal("GuangDong108lmp", AlvoRioQD.qdBase.GetType().Name);
            Assert.Equal("2013", AlvoRioQD.context.QDVersion);

            Init("DQAnHui", "0", "2");
            Assert.Equal("AnHuiBZGL", AlvoRioQD.qdBase.GetType().Name);
        }

        [Fact]
        public void WithoutAFittingRegionOrRegionInfoTheCommonHandlerIsUsed()
        {
            Init("DQGuangDong", "999", "1");
            Assert.Equal("QDCommonImp", AlvoRioQD.qdBase.GetType().Name);
            Init("DQNoSuchRegion", "108", "1");
            Assert.Equal("QDCommonImp", AlvoRioQD.qdBase.GetType().Name);
        }

        [Fact]
        public void XsdCheckPassesAValidBill_AndListsTheFaultsOfAnInvalidOne()
        {
            Init("DQGuangDong", "108", "1");
            Assert.Equal("", AlvoRioQD.CheckQDXML("108", Bill("tb.xml", GdBid)));

            string bad = Bill("bad.xml", "<root><TPBasic /><UnitProject Code=\"01\" Name=\"土建\">"
                + "<Item Code=\"0101\" Name=\"平整场地\" Unit=\"m2\" Quantity=\"x\" /></UnitProject></root>");
            string result = AlvoRioQD.CheckQDXML("108", bad);
            Assert.StartsWith("广东省工程量清单(108)XSD检查", result);
            Assert.Equal(4, result.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length);
        }

        [Fact]
        public void XsdCheckWithoutASchemaForTheAreaRefuses()
        {
            string info;
            List<string> faults = new FileXSDCheck().CheckXSDFile(Bill("tb.xml", GdBid), "777", "1", "", "", "", "", "", "", out info);
            Assert.Single(faults);
            Assert.Contains("777", faults[0]);
        }

        [Fact]
        public void GenDQTableListsTheUnitProjectsOfTheBill()
        {
            Init("DQGuangDong", "108", "1");
            Assert.Equal("qingbiao||title||[{\"序号\":\"1\",\"文件名称\":\"01\",\"项目名称\":\"土建工程\"},"
                + "{\"序号\":\"2\",\"文件名称\":\"02\",\"项目名称\":\"安装工程\"}]", AlvoRioQD.GenDQTable("", Bill("tb.xml", GdBid)));

            // The Jiangsu handler (180) gives its units as the JSON object {"General": [...]}.
            Init("DQGuangDong", "180", "1");
            Assert.Equal("01", (string)Newtonsoft.Json.Linq.JObject.Parse(AlvoRioQD.GenDQTable("", Bill("js.xml", "<UnitProject Code=\"01\" Name=\"土建工程\" />")))["General"][0]["ID"]);
        }

        [Fact]
        public void ImportCheckTakesABidWithItsMachineKey_AndRefusesOthers()
        {
            Init("DQAnHui", "0", "2");
            string bid = Bill("tb.xml", AnHuiBid("PC-01", Key("9134", "PC-01")));
            Assert.Equal("", AlvoRioQD.QDImportCheck(bid));

            string packed = Path.Combine(dir, "tb.zlib");
            DelSole.DotZLibCompressor.DotZLib.Compress(bid, packed);
            Assert.Equal("", AlvoRioQD.QDImportCheck(packed));

            Assert.Equal("数据格式错误", AlvoRioQD.QDImportCheck(Bill("other.xml", AnHuiBid("PC-02", Key("9134", "PC-01")))));
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "not a bill");
            Assert.Equal(GFileOpi.ERROR, AlvoRioQD.QDImportCheck(Path.Combine(dir, "notes.txt")));
        }

        [Fact]
        public void LiaoNingImportCheckReadsTheSectionOfTheBill()
        {
            AlvoRioQD.Init(new Dictionary<string, string> { { "SoftDQInfo", "DQGuangDong" }, { "XSDCheckArea", "145" }, { "XMType", "1" }, { "AreaName", "DQLiaoNing" } });
            string bid = Bill("ln.xml", "<FBIS_Exchange_File_Root Version=\"2010\"><Mid_Eva_Bsc PrjName=\"教学楼\" /></FBIS_Exchange_File_Root>");
            Assert.Equal("招标文件：教学楼的清标版本是2010版本，投标文件清单版本不同，不能直接导入，请核实数据。", AlvoRioQD.QDImportCheck(bid));
        }

        private static string AnHuiBid(string machine, string key)
        {
            return "<Bill><Scriptsglzx ORGCode=\"9134\" comp=\"" + machine + "\" /><SecretKey Value=\"" + key + "\" />"
                + "<Unit Code=\"A01\" Name=\"道路工程\" /></Bill>";
        }

        // The bidder's key: MD5 of the organisation code as UTF-16 hex, "-", the machine.
        private static string Key(string orgCode, string machine)
        {
            StringBuilder text = new StringBuilder();
            foreach (char c in orgCode)
            {
                text.Append(((int)c).ToString("X4"));
            }
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text + "-" + machine));
            return BitConverter.ToString(hash).Replace("-", "");
        }
    }
}
