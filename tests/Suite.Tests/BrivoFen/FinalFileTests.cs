using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using Xunit;
using static Suite.Tests.BrivoFen.BrivoFenFixture;
using SharpZip = ICSharpCode.SharpZipLib.Zip;

namespace Suite.Tests.BrivoFen
{
    // The final tender file, the seal and the ceiling-price filing (jobs 12, 13) as chapter pages of
    // a project made from the shipped template. No member names a type of ZTBBiz (see
    // EvaluationMethodTests.OpenPage): the pages are reached through the navigation and reflection.
    public class FinalFileTests : TemplateProjectTests
    {
        public FinalFileTests()
            : base("final-", "城南小学教学楼", "CN-2026-01", "一标段", "CN-2026-01-1", "城南区教育局", "示范招标代理")
        {
        }

        string Guid0 => GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid;

        [Fact]
        public void TenderFileIsSignedAndHoldsItsDocuments()
        {
            CompleteProject();
            Form page = OpenChapter("生成招标文件");
            Assert.Equal("已选择 [综合评估法] ", CheckRow(page, "评标办法文件是否设置").Cells[2].Value);
            string saved = Path.Combine(dir, "招标文件.ABZF");
            var messages = Create(Step(page, "btnCreate"), saved);
            Assert.Equal(new[] { "[CAMode]", "[frmSetKbDate]", "[DialogForm]", "最终版本(招标文件)生成完毕！" }, messages);

            XmlElement root = Load(saved);
            byte[] package = Convert.FromBase64String(root["data"].InnerText);
            XmlElement sign = root["Signature"];
            using (var sha = SHA256.Create())
                Assert.Equal(BitConverter.ToString(sha.ComputeHash(package)).Replace("-", ""), sign.GetAttribute("Hash"));
            Assert.Equal("1", AlvoRioCA.GetCAInstance(0).DataVerify(sign.GetAttribute("Hash"), sign.GetAttribute("Cert"), sign.InnerText, 0, "", 0, 0));

            var db = new DB_ZHGL_AttachInfo_YeWu();
            string[] documents = new[] { GlobalParams.SF_招标正文, GlobalParams.SF_清单文件PDF }.Select(k => (string)db.Select("ClientGuid='" + Guid0 + "' and ClientType='" + k + "'")[0]["AttachFileName"]).ToArray();
            Assert.Equal(new[] { "PBZB.xml" }.Concat(documents).OrderBy(n => n), Entries(package).Keys.OrderBy(n => n));
            XmlElement pbzb = Load(Entries(package)["PBZB.xml"]);
            Assert.Equal("CN-2026-01-1", pbzb.GetAttribute("BiaoDuanBM"));
            Assert.Equal(3, pbzb.SelectNodes("JingJiBiao/KBInfo/KBInfoMX").Count);
            Assert.NotNull(pbzb.SelectSingleNode("JingJiBiao//qd[@xmmc='挖基础土方']"));
            Assert.Equal(documents, pbzb.SelectNodes("BiaoShu/ZBFileTender/ZBFile").Cast<XmlElement>().Select(e => e.GetAttribute("FileName")));
            Assert.Equal("ZHPG", pbzb.SelectSingleNode("PingBiaoBanFa/PingBiao_Parameter/@PingBiaoBF").Value);
            Assert.Equal(saved, new DB_BiaoDuanInfo().GetSingleModel().LastGenSavePath);
            Assert.Equal("CN-2026-01-1_BRIVOFEN_投标文件.doc", db.Select("ClientGuid='" + Guid0 + "' and ClientType='" + GlobalParams.SF_招标文件 + "'")[0]["AttachFileName"]);
        }

        [Fact]
        public void IncompleteProjectIsMarkedAndRefused()
        {
            Form page = OpenChapter("生成招标文件");
            DataGridViewRow method = CheckRow(page, "评标办法文件是否设置");
            Assert.Equal("未选择", method.Cells[2].Value);
            Assert.Equal(System.Drawing.Color.Red, method.Cells[2].Style.ForeColor);

            var messages = Create(Step(page, "btnCreate"), Path.Combine(dir, "x.ABZF"));
            Assert.Equal(new[] { "[CAMode]", "招标文件生成失败，标段里没有招标文件！" }, messages);
            Assert.Equal("ucZBDYFinalFileConvertInfo", ((Control)Field(page, "panelInfo")).Controls[0].GetType().Name);
            Assert.Equal("", db().GetRowGuid(Guid0, GlobalParams.SF_招标文件));
        }

        [Fact]
        public void OpeningAfterTheCertificateExpiresIsRefused()
        {
            CompleteProject();
            var ex = Assert.Throws<EpToolException>(() => Create(Step(OpenChapter("生成招标文件"), "btnCreate"), Path.Combine(dir, "x.ABZF"), new DateTime(2999, 1, 1)));
            Assert.Equal("此版本已生成，请重新维护该标段的投标范围！", ex.Message);
            Assert.Equal("2999-01-01", new BiaoDuanInfoEx().GetExValue("kbdate"));
        }

        [Fact]
        public void BodyIsSealedFromTheFinalFilePage()
        {
            CompleteProject();
            Control step = Step(OpenChapter("生成招标文件"), "btnSignature");
            var grid = (DataGridView)Field(step, "dgvConvert");
            Assert.Equal(new object[] { "招标正文", "有", "无" }, new[] { "FileCategory", "IsConverted", "IsQianZhang" }.Select(c => grid.Rows[0].Cells[c].Value));
            Assert.Equal(new[] { "[frmSignature]" }, Seal(step, 0));
            using (var pdf = UglyToad.PdfPig.PdfDocument.Open(db().GetContentByClientGuidClientType(Guid0, GlobalParams.SF_招标正文)))
                Assert.Single(pdf.GetPage(1).GetImages());
            Assert.Equal("有", grid.Rows[0].Cells["IsQianZhang"].Value);
        }

        [Fact]
        public void CeilingPriceFilingHoldsTheBillAndItsPdfs()
        {
            CompleteProject();
            new BSTool().FileToDB(Pdf("说明.pdf", "最高限价说明"), GlobalParams.SF_最高限价说明文件, Guid0, ".pdf", Guid.NewGuid().ToString(), "说明.pdf", false);
            string saved = Path.Combine(dir, "备案.ABBF");
            var messages = Create(Step(OpenChapter("最高限价备案"), "btnCreate"), saved);
            Assert.Equal("创建及下载成功！", messages.Last());

            XmlElement root = Load(saved);
            XmlElement pbzb = Load(Entries(Convert.FromBase64String(root["data"].InnerText))["PBZB.xml"]);
            Assert.Equal("城南小学教学楼", pbzb.GetAttribute("XiangMuMC"));
            Assert.NotNull(pbzb.SelectSingleNode("JingJiBiao//qd[@xmbm='010101003001']"));
            Assert.Equal(new[] { "OtherFile:1", "EconFile:2" }, pbzb.SelectNodes("BiaoShu/KongZhiJia/*").Cast<XmlElement>().Select(e => e.Name + ":" + e.GetAttribute("TenderLx")));
            byte[] explain = Entries(Convert.FromBase64String(pbzb.SelectSingleNode("BiaoShu/KongZhiJia/OtherFile/OtherPDFFile").InnerText)).Values.Single();
            Assert.Equal(db().GetContentByClientGuidClientType(Guid0, GlobalParams.SF_最高限价说明文件), explain);
            Assert.Matches("^[0-9A-F]{32}$", AlvoRioCA.GetCAInstance(0).GetDecryptSK(pbzb.GetAttribute("CheckNo")));
            Assert.Equal(saved, new DB_BiaoDuanInfo().GetSingleModel().BDLastGenSavePath);
        }

        static DB_ZHGL_AttachInfo_YeWu db() => new DB_ZHGL_AttachInfo_YeWu();

        /// <summary>The project's evaluation method saved (which drops the body), its bill (imported on its chapter, with its PDF), the body's PDF.</summary>
        void CompleteProject()
        {
            var method = (BaseForm)ControlMethod.GetFormFromHash("frmFrame_CanShuSZ");
            method.ClientGuid = Guid0;
            Drive(() => Call(method, "SavePBBF", Guid0, FileType.ZBDocument, "ZHPG"), f => { });
            ImportBillAndBody();
        }

        /// <summary>The checklist's row of the check, its colours set.</summary>
        static DataGridViewRow CheckRow(Form page, string check)
        {
            Control list = ((Control)Field(page, "panelInfo")).Controls[0];
            Call(list, "SetCssAndLayout");
            return ((DataGridView)Field(list, "dgvFileCheck")).Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == check);
        }

        /// <summary>
        /// The step's 开始生成 without the online check: the local CA login, the opening date (in
        /// 20 days unless given), yes to questions, the file saved as path. Returns what was shown.
        /// </summary>
        static List<string> Create(Control step, string path, DateTime? opening = null)
        {
            if (Field(step, "ckbCheckBS") is CheckBox online)
                online.Checked = false;
            return Drive(() => Call(step, "btnFinalCreate_Click", null, EventArgs.Empty), f =>
            {
                if (f.GetType().Name == "CAMode")
                    Call(f, "bnCA_Click", null, EventArgs.Empty);
                else if (f.GetType().Name == "frmSetKbDate")
                {
                    ((DateTimePicker)Field(f, "dpKbDate")).Value = opening ?? DateTime.Today.AddDays(20);
                    Call(f, "btnOk_Click", null, EventArgs.Empty);
                }
                else
                    Answer(f, path);
            }, DialogResult.Yes);
        }

        static XmlElement Load(string path) => Load(File.ReadAllBytes(path));

        static XmlElement Load(byte[] xml)
        {
            var doc = new XmlDocument();
            doc.Load(new MemoryStream(xml));
            return doc.DocumentElement;
        }

        static Dictionary<string, byte[]> Entries(byte[] zip)
        {
            var entries = new Dictionary<string, byte[]>();
            using (var zf = new SharpZip.ZipFile(new MemoryStream(zip)))
                foreach (SharpZip.ZipEntry e in zf)
                    using (var s = zf.GetInputStream(e))
                    {
                        var ms = new MemoryStream();
                        s.CopyTo(ms);
                        entries[e.Name] = ms.ToArray();
                    }
            return entries;
        }
    }
}
