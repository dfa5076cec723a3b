using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Alvorio.CtlSkin;
using BrivoFen;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.UI;
using NPOI.XSSF.UserModel;
using Xunit;
using static Suite.Tests.BrivoFen.BrivoFenFixture;

namespace Suite.Tests.BrivoFen
{
    // The bill of quantities, the documents and a clarification round's papers (jobs 9, 10, 5) as
    // chapter pages of a project made from the shipped template through the main window.
    public class BillAndDocumentTests : TemplateProjectTests
    {
        internal const string Bill = "<unitproject xmmc=\"城南小学教学楼\"><dwgc dwgcbh=\"01\" dwgcmc=\"教学楼土建\">"
            + "<qd xmbm=\"010101001001\" xmmc=\"平整场地\" jldw=\"m2\" gcl=\"{0}\" /><qd xmbm=\"{1}\" xmmc=\"挖基础土方\" jldw=\"m3\" gcl=\"320\" /></dwgc></unitproject>";

        public BillAndDocumentTests()
            : base("bill-", "城南小学教学楼", "CN-2026-01", "一标段", "CN-2026-01-1", "城南区教育局", "示范招标代理")
        {
        }

        [Fact]
        public void BillPageImportsABillAndMakesItsPdf()
        {
            var page = (frmUploadQingDan)OpenChapter("工程量清单");
            string bill = Write("教学楼清单.xml", string.Format(Bill, "1200", "010101003001"));
            Assert.Equal(new[] { "[DialogForm]" }, Drive(() => Call(page, "ImportQingDan"), f => Answer(f, bill)));
            var grid = (DataGridView)Field(page, "dgvList");
            Assert.Equal("教学楼土建", grid.Rows[0].Cells["单位工程名称"].Value);

            Drive(() => Call(page, "GenFinalQingDan"), f => { });
            string pdf = PDFOper.OpenPDFOnBasePDF(page.ClientGuid, GlobalParams.SF_清单文件PDF, new FileShowCtl(), false);
            using (var doc = UglyToad.PdfPig.PdfDocument.Open(pdf))
                Assert.Contains("挖基础土方", string.Concat(doc.GetPages().Select(p => p.Text)));
            // Refusing to delete the bill keeps its final PDF.
            Drive(() => Call(page, "DeleteQDFileByClick", false), f => { }, DialogResult.Cancel);
            Assert.NotEqual("", new DB_ZHGL_AttachInfo_YeWu().GetRowGuid(page.ClientGuid, GlobalParams.SF_清单文件PDF));
            // A description the converter cannot turn into a PDF is refused and keeps it too.
            string doc2 = Write("说明.docx", "说明");
            Assert.Equal(new[] { "[DialogForm]", "生成清单说明失败" }, Drive(() => Call(page, "ImportSMFile"), f => Answer(f, doc2)));
            Assert.NotEqual("", new DB_ZHGL_AttachInfo_YeWu().GetRowGuid(page.ClientGuid, GlobalParams.SF_清单文件PDF));
        }

        [Fact]
        public void BillFailingTheSchemaIsRefused()
        {
            var page = (frmUploadQingDan)OpenChapter("工程量清单");
            string bill = Write("错误清单.xml", string.Format(Bill, "很多", "0101010030"));
            Drive(() => Call(page, "ImportQingDan"), f => Answer(f, bill));
            var ex = Assert.Throws<EpToolException>(() => Call(page, "GenFinalQingDan"));
            Assert.StartsWith("标准青岛版工程量清单XSD检查共有2条错误，未通过清单文件格式校验。", ex.Message);
            Assert.Equal("", new DB_ZHGL_AttachInfo_YeWu().GetRowGuid(page.ClientGuid, GlobalParams.SF_清单文件PDF));
        }

        [Fact]
        public void ExcelBillsAreImportedThroughTheImportButton()
        {
            Func<string, string, string> book = (number, name) =>
            {
                var workbook = new XSSFWorkbook();
                var sheet = workbook.CreateSheet("单位工程信息表");
                string[][] rows = { new[] { "ID", "F_Text" }, new[] { "1", number }, new[] { "2", name }, new[] { "3", "城南小学" } };
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; c < 2; c++)
                        (sheet.GetRow(r) ?? sheet.CreateRow(r)).CreateCell(c).SetCellValue(rows[r][c]);
                string file = Path.Combine(dir, name + ".xlsx");
                using (var fs = File.Create(file))
                    workbook.Write(fs);
                return "\"" + file + "\"";
            };
            var page = (BaseForm)ControlMethod.GetFormFromHash("frmUploadMutliFileQD");
            page.ClientGuid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid;
            page.Show();
            string files = book("02", "综合楼安装") + " " + book("03", "教学楼土建");
            Assert.Equal(new[] { "[DialogForm]" }, Drive(() => Call(page, "toolBtnOpen_Click", Field(page, "toolBtnOpen"), EventArgs.Empty), f => Answer(f, files)));
            var grid = (DataGridView)Field(page, "dgvList");
            Assert.Equal(new[] { "02:综合楼安装:城南小学", "03:教学楼土建:城南小学" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["单位工程编号"].Value + ":" + r.Cells["单位工程名称"].Value + ":" + r.Cells["工程名称"].Value));
            // The list paints its rows (the delete column's image among them).
            grid.DrawToBitmap(new System.Drawing.Bitmap(grid.Width, grid.Height), grid.ClientRectangle);
            // A bill of a listed unit number under another file name replaces the listed one.
            string again = book("02", "综合楼电气");
            Drive(() => Call(page, "toolBtnOpen_Click", Field(page, "toolBtnOpen"), EventArgs.Empty), f => Answer(f, again));
            Assert.Equal(new[] { "03:教学楼土建", "02:综合楼电气" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["单位工程编号"].Value + ":" + r.Cells["单位工程名称"].Value));
            // Cancelling delete-all keeps the bills' combined PDF.
            new DB_ZHGL_AttachInfo_YeWu().Add(new global::BrivoFen.Bizlogic.Model.ZHGL_AttachInfo_YeWu { ClientGuid = page.ClientGuid, ClientType = GlobalParams.SF_清单文件PDF });
            using (var cancel = new Timer { Interval = 100, Enabled = true })
            {
                cancel.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is frmScreen)).ToList().ForEach(f => f.DialogResult = DialogResult.Cancel);
                Call(page, "DeleteQDFileByClick", true);
            }
            Assert.NotEqual("", new DB_ZHGL_AttachInfo_YeWu().GetRowGuid(page.ClientGuid, GlobalParams.SF_清单文件PDF));
            page.Close();
        }

        [Fact]
        public void AttachmentOpensSeededFromTheTemplatesDocument()
        {
            // The attachment kind ZBFJ_0HTGS: its template document is the template's zhgl_RepateItemData row HTGS.
            var page = (BaseForm)ControlMethod.GetFormFromHash("frmDocCanEdit");
            page.ClientGuid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid;
            page.param = new Dictionary<string, object> { { "EType", "ZBFJ_0HTGS" }, { "Title", "合同条款及格式" } };
            Drive(() => { page.Show(); Application.DoEvents(); }, f => { });
            byte[] template = (byte[])GlobalCache.Instance.CurTemplate.dsTemplate.Tables["zhgl_RepateItemData"].Rows[0]["FileContent"];
            Assert.Equal(template, new DB_ZHGL_AttachInfo_YeWu().GetContentByClientGuidClientType(page.ClientGuid, "ZBFJ_0HTGS"));
            string export = Path.Combine(dir, "合同条款.doc");
            Assert.Equal(new[] { "[DialogForm]", "成功导出文档，位置：" + export }, Drive(() => Call(page, "toolBtnExport_Click", null, EventArgs.Empty), f => Answer(f, export)));
            Assert.Equal(template, File.ReadAllBytes(export));
            page.Close();
        }

        [Fact]
        public void ReplyDocumentIsStoredAndShown()
        {
            var page = (BaseForm)OpenChapter("答疑回复文件", round: true);
            string reply = Pdf("答疑回复.pdf", "关于工期的答复");
            Assert.Equal(new[] { "[DialogForm]" }, Drive(() => Call(page, "toolBtnExport_Click", Field(page, "toolBtnExport"), EventArgs.Empty), f => Answer(f, reply)));
            Assert.Equal(File.ReadAllBytes(reply), new DB_ZHGL_AttachInfo_YeWu().GetContentByClientGuidClientType(page.ClientGuid, GlobalParams.SF_答疑说明文件));
            Assert.Contains("关于工期的答复", ((FileShowCtl)Field(page, "basePdf1")).Controls[0].Text);
        }

        [Fact]
        public void OnlyTheLastRoundCanBeDeleted()
        {
            new Dyinfo().NewDy();
            new Dyinfo().NewDy();
            var rounds = new List<string>();
            var messages = Drive(() => frame.OpenFormByModuleCode("dyxxgl", null), f =>
            {
                var grid = (DataGridView)Field(f, "dgvDyFile");
                var click = f.GetType().GetMethod("dgvDyFile_CellClick", Any);
                int del = grid.Columns["删除文件"].Index;
                click.Invoke(f, new object[] { grid, new DataGridViewCellEventArgs(del, 0) });
                click.Invoke(f, new object[] { grid, new DataGridViewCellEventArgs(del, 1) });
                rounds.AddRange(grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["DyName"].Value));
                f.DialogResult = DialogResult.Cancel;
            }, DialogResult.Yes);
            Assert.Equal(new[] { "[frmManaDyFile]", "此文件是必需文件，不能刪除該動態文件", "是否刪除選中的動態文件及該文件下相應的工程？" }, messages);
            Assert.Equal(new[] { "（一）文件" }, rounds);
        }
    }
}
