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
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic;
using BrivoFen.UI;
using Xunit;
using static Suite.Tests.BrivoFen.BrivoFenFixture;

namespace Suite.Tests.BrivoFen
{
    // The evaluation method chapter (jobs 7 and 8) of a project made from the shipped template, as
    // the main window's navigation opens it: method, weights, clauses, scoring points, the method
    // file's export and import, the formula list, the supplementary form page.
    public class EvaluationMethodTests : TemplateProjectTests
    {
        public EvaluationMethodTests()
            : base("pbbf-", Section())
        {
        }

        /// <summary>A section of its own name and number for each test's project.</summary>
        static string[] Section()
        {
            string id = Guid.NewGuid().ToString("N").Substring(0, 6);
            return new[] { "城南小学教学楼", "PB-2026-06", "评标" + id, "PB-2026-06-" + id, "城南区教育局", "示范招标代理" };
        }

        [Fact]
        public void MethodAndWeightsAreSavedAndReadBack()
        {
            var page = (frmFrame_CanShuSZ)OpenPage();
            Assert.Equal(new[] { "系统参数设置", "评分方式设定", "详细评审", "其他" }, Tabs(page));
            Assert.Equal("ZHPG", new DB_PingBiao_Parameter().GetPBBF(page.ClientGuid));
            ((RadioButton)Field(page, "rdoYes")).Checked = true;
            Assert.Equal(new[] { "数据存储成功！" }, SetWeights(page, "30", "40", "20", "10"));
            var model = new DB_PingBiao_Parameter().GetModel(page.ClientGuid);
            Assert.Equal(new decimal?[] { 30, 40, 20, 10 }, new[] { model.Eco_Heavyweights, model.Tech_Heavyweights, model.ZhongHe_Heavyweights, model.QiTa_Heavyweights });
            // The project file closed and opened again, the page shows them.
            Drive(() => Call(frame, "CloseCurProject"), f => { });
            Drive(() => Call(frame, "OpenFileByFileName", Path.Combine(dir, "城南小学.zbp")), f => { });
            Form reopened = OpenChapter("评标办法");
            Assert.Equal(new[] { "30", "40", "20", "10" }, Weights.Select(w => ((TextBox)Field(reopened, w)).Text));
            Assert.Equal(new[] { "系统参数设置", "评分方式设定", "详细评审", "其他" }, Tabs(reopened));
        }

        [Fact]
        public void WeightsNotTotalling100AreRefused()
        {
            var page = (frmFrame_CanShuSZ)OpenPage();
            ((RadioButton)Field(page, "rdoYes")).Checked = true;
            Assert.Equal(new[] { "经济标、技术标、商务标（包含其他因素类）权重之和需等于100%!" }, SetWeights(page, "30", "40", "20", "5"));
            Assert.Null(new DB_PingBiao_Parameter().GetModel(page.ClientGuid).Eco_Heavyweights);
        }

        [Fact]
        public void ClausesAreAddedAndEditedAndDuplicatesRefused()
        {
            var page = (frmFrame_CanShuSZ)OpenPage();
            var grid = (DataGridView)Field(page, "dgvFBCases");
            var menu = (ContextMenuStrip)Field(page, "cmsFBTK");
            Assert.Equal(3, grid.Rows.Count);
            Call(page, "cmsFBTK_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items[0]));
            EditLastClause(page, "投标人串通投标");
            Assert.Empty(EditLastClause(page, "投标人串通投标").Skip(1));
            Assert.Equal(new[] { "已存在相同的废标原因请勿重复录入" }, EditLastClause(page, "投标报价超过招标控制价"));
            Assert.Equal(new[] { "投标文件未经投标单位盖章和单位负责人签字", "投标报价超过招标控制价", "投标人不具备招标文件规定的资格条件", "" },
                new DB_PingBiao_ZB_FBTK().Select("ClientGuid='" + page.ClientGuid + "'").Cast<DataRowView>().Select(r => r["FeiBiaoReason"].ToString()));
        }

        [Fact]
        public void ScoringPointIsAddedThroughItsDialog()
        {
            var page = (frmFrame_CanShuSZ)OpenPage();
            Drive(() => Tabs(page, 1), f => { });
            List<string> seen = Drive(() => ((ToolStripButton)Field(page, "tsbtnAddPFD_Cb")).PerformClick(), f =>
            {
                Assert.Equal("4", ((TextBox)Field(f, "txtXH")).Text);
                ((TextBox)Field(f, "txtPFDName")).Text = "项目管理机构";
                ((ComboBox)Field(f, "cboGradeType")).SelectedValue = "2";
                ((TextBox)Field(f, "txtD1Max")).Text = "10";
                ((Button)Field(f, "btnPFDOK")).PerformClick();
            });
            Assert.Equal(new[] { "[frmAddPFD]" }, seen);
            var grid = (DataGridView)Field(page, "dgvChuBuPFD");
            Assert.Equal(new object[] { "投标报价", "施工组织设计", "综合单价", "项目管理机构" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["NAME"].Value));
            var point = new DB_PingBiao_PFD().Select("PFDName='项目管理机构'")[0];
            Assert.Equal(new object[] { 17L, "4", "2", 0m, 10m }, new[] { point["PFDType"], point["XH"], point["PingFenMethod"], point["D1Min"], point["D1Max"] });
            // The method offers the lowest-price way (16) as well: its button comes first and is chosen.
            GlobalCache.Instance.CurTemplate.dsTemplate.Tables["PBBF"].Select("Mark='ZHPG'")[0]["PWS-16-PaiQieZhuDong"] = "1";
            Call(page, "ShowCBPS");
            Assert.Equal("16", ((Control)Field(page, "flpPSWays")).Controls.OfType<RadioButton>().Single(r => r.Checked).Name);
        }

        [Fact]
        public void DetailedReviewOpensWhenTheDefaultScoringIsNotAllowed()
        {
            var page = (frmFrame_CanShuSZ)OpenPage();
            // The method allows only 分数累计法 and 去掉最高、最低分后算术平均法, not the default 加权平均法: none is chosen.
            GlobalCache.Instance.CurTemplate.dsTemplate.Tables["PBBF"].Select("Mark='ZHPG'")[0]["PWS-16-FenZhiFaZhu"] = "34";
            Drive(() => Tabs(page, 2), f => { });
            Assert.Equal("1", ((Alvorio.Controls.EpRadioButtonList)Field(Field(page, "paraSet"), "radPWS")).Value);
        }

        [Fact]
        public void UnitPriceParametersTakeAFormulaOfTheTemplate()
        {
            var page = (frmFrame_CanShuSZ)OpenPage();
            Drive(() => Tabs(page, 1), f => { });
            int row = Convert.ToInt32(new DB_PingBiao_PFD().Select("PFDName='综合单价'")[0]["Row_ID"]);
            List<string> seen = Drive(() => Call(page, "EditPFD_Click", row, EventArgs.Empty), f =>
            {
                if (!(f is frmAddPFD)) return;
                var rows = (TableLayoutPanel)Field(f, "tlpList");
                ((TextBox)Descendants(rows.GetControlFromPosition(2, 2)).First(c => c.Name == "txtTbSheZhiValue")).Text = "85";
                Control formula = rows.GetControlFromPosition(2, 3);
                Drive(() => ((Button)Descendants(formula).First(c => c.Name == "btnJZFormulas")).PerformClick(), g =>
                {
                    if (!(g is frmBaseFormula)) return;
                    var list = (DataGridView)Field(g, "dgvBase");
                    Assert.Equal(new object[] { "最低报价法", "有效报价平均值法" }, list.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["FormulaName"].Value));
                    list.Rows[1].Selected = true;
                    Call(g, "dgvBase_CellClick_1", list, new DataGridViewCellEventArgs(1, 1));
                });
                ((Button)Field(f, "btnPFDOK")).PerformClick();
            });
            Assert.Equal("[frmAddPFD]", seen[0]);
            Assert.EndsWith(";jzfsfs(KF );tbshezhivalue(85);jzform(有效报价平均值法★k:0.95)", new DB_PingBiao_PFD().GetModel(row).ZongHeUnitPrice_Params);
        }

        [Fact]
        public void ExportedMethodImportsAsTheSameRows()
        {
            var page = (frmFrame_CanShuSZ)OpenPage();
            ((RadioButton)Field(page, "rdoYes")).Checked = true;
            SetWeights(page, "50", "50", "0", "0");
            string file = Path.Combine(dir, "评标办法.xml");
            Assert.Equal(new[] { "[DialogForm]", "导出成功" }, Drive(() => Call(page, "tsbtnExport_Click", null, EventArgs.Empty), f => Answer(f, file)));
            string[] before = Rows(page.ClientGuid);
            new DB_PingBiao_PFD().DeleteByGuid(page.ClientGuid);
            new DB_PingBiao_Parameter().Delete(page.ClientGuid);
            Assert.Equal(new[] { "[DialogForm]", "执行完成" }, Drive(() => Call(page, "importFromXml_Click", null, EventArgs.Empty), f => Answer(f, file)));
            Assert.Equal(before, Rows(page.ClientGuid));
            // The parameters come back with the columns the method file's import reads.
            var model = new DB_PingBiao_Parameter().GetModel(page.ClientGuid);
            Assert.Equal(new object[] { "ZHPG", 50m, 50m, 0m, 0m, 60m }, new object[] { model.PingBiaoBF, model.Eco_Heavyweights, model.Tech_Heavyweights, model.ZhongHe_Heavyweights, model.QiTa_Heavyweights, model.Tech_PassPoint });
        }

        [Fact]
        public void ImportOfABadFileChangesNothing()
        {
            var page = (frmFrame_CanShuSZ)OpenPage();
            string[] before = Rows(page.ClientGuid);
            string xml = Path.Combine(dir, "坏.xml"), pbff = Path.Combine(dir, "坏.pbff");
            File.WriteAllText(xml, "<PingBiao_Parameter><ClientGuid>");
            File.WriteAllText(pbff, "<?xml version=\"1.0\"?><root><评标办法>" + Convert.ToBase64String(Zip("生成标书辅助系统$评标办法.db3", "<WORKSPACE />")) + "</评标办法></root>");
            Assert.Equal(new[] { "导出的参数设置格式错误，请检查导出设置是否正确" }, Drive(() => page.ImportPBBF(xml), f => { }));
            Assert.Equal(new[] { "评标办法中没有系统信息，请重试<3>" }, Drive(() => page.ImportPBBF(pbff), f => { }));
            // A method file whose system information lacks a required attribute keeps the stored parameters.
            File.WriteAllText(pbff, "<?xml version=\"1.0\"?><root><评标办法>" + Convert.ToBase64String(Zip("生成标书辅助系统$评标办法.db3", "<R><WORKSPACE><W_SYSTEM_INFO BFVersion=\"ZDJ\" /></WORKSPACE></R>")) + "</评标办法></root>");
            Assert.Single(Drive(() => page.ImportPBBF(pbff), f => { }));
            // A method file whose scoring points lack a column the import reads changes nothing either.
            string file = Path.Combine(dir, "评标办法.xml");
            Drive(() => Call(page, "tsbtnExport_Click", null, EventArgs.Empty), f => Answer(f, file));
            File.WriteAllText(file, File.ReadAllText(file).Replace("PFDMapDesp", "PFDMapNote"));
            Assert.Equal(new[] { "导出的参数设置格式错误，请检查导出设置是否正确" }, Drive(() => page.ImportPBBF(file), f => { }));
            Assert.Equal(before, Rows(page.ClientGuid));
            Assert.Equal("ZHPG", new DB_PingBiao_Parameter().GetPBBF(page.ClientGuid));
        }

        [Fact]
        public void SupplementaryTabHoldsTheTemplateFormPage()
        {
            var page = (frmFrame_CanShuSZ)OpenPage();
            Drive(() => Tabs(page, 3), f => { });
            frmHtmEdit form = ((Control)Field(page, "panelBuChong")).Controls.OfType<frmHtmEdit>().Single();
            Assert.True(File.Exists(form.NavUri.LocalPath));
            Assert.EndsWith("补充评审条款/Index.htm", form.NavUri.LocalPath);
            Assert.Equal("\\补充评审条款", form.param["ClientTye"]);
        }

        static readonly string[] Weights = { "txtEco_Heavyweights", "txtTech_Heavyweights", "txtZhongHe_Heavyweights", "txtQiTa_Heavyweights" };

        /// <summary>
        /// The evaluation chapter of the new project with the template's first method set as the
        /// guide's 使用 button sets it (the guide itself reads hidden strings and cannot be shown).
        /// No member of this class names a type of ZTBBiz: xunit reads the members' types when it
        /// looks for tests, which would load ZTBBiz.dll before frmScreen.InitFormList loads its own
        /// copy, and the pages made from the form list would not be of the types named here.
        /// </summary>
        BaseForm OpenPage()
        {
            var page = (BaseForm)ControlMethod.GetFormFromHash("frmFrame_CanShuSZ");
            page.ClientGuid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid;
            Drive(() => Call(page, "SavePBBF", page.ClientGuid, FileType.ZBDocument, "ZHPG"), f => { });
            Assert.Same(page, OpenChapter("评标办法"));
            return page;
        }

        static string[] Tabs(Form page)
        {
            return ((TabControl)Field(page, "TabCtlCanShuSZ")).TabPages.Cast<TabPage>().Select(t => t.Text).ToArray();
        }

        static void Tabs(Form page, int index)
        {
            ((TabControl)Field(page, "TabCtlCanShuSZ")).SelectedIndex = index;
        }

        static List<string> SetWeights(Form page, params string[] values)
        {
            for (int i = 0; i < values.Length; i++)
                ((TextBox)Field(page, Weights[i])).Text = values[i];
            return Drive(() => Call(page, "btnSave_Click", null, EventArgs.Empty), f => { });
        }

        /// <summary>Edits the last clause as its context menu's 编辑 does; the messages shown.</summary>
        static List<string> EditLastClause(Form page, string text)
        {
            var grid = (DataGridView)Field(page, "dgvFBCases");
            var menu = (ContextMenuStrip)Field(page, "cmsFBTK");
            grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells["废标原因"];
            return Drive(() =>
            {
                Call(page, "cmsFBTK_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items[2]));
                grid.CurrentCell.Value = text;
                grid.EndEdit();
            }, f => { });
        }

        /// <summary>The owner's scoring points and clauses, without their database keys.</summary>
        static string[] Rows(string clientGuid)
        {
            var tables = new[] { new DB_PingBiao_PFD().Select("ClientGuid='" + clientGuid + "'"), new DB_PingBiao_ZB_FBTK().Select("ClientGuid='" + clientGuid + "'") };
            return tables.SelectMany(t => t.Cast<DataRowView>().Select(r => string.Join("|", t.Table.Columns.Cast<DataColumn>().Where(c => c.ColumnName != "Row_ID")
                .Select(c => Convert.ToString(r[c.ColumnName], System.Globalization.CultureInfo.InvariantCulture))))).ToArray();
        }

        static byte[] Zip(string name, string text)
        {
            var ms = new MemoryStream();
            using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(ms))
            {
                zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry(name));
                byte[] data = System.Text.Encoding.UTF8.GetBytes(text);
                zip.Write(data, 0, data.Length);
            }
            return ms.ToArray();
        }
    }
}
