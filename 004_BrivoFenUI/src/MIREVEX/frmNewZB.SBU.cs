/*
 * Groups the form's template list by task type and keeps the related combo boxes in step. InitSBU
 * builds the shared sbudt table, with a header row and numbered template rows for each type from
 * pairsSBU, and shows a collapsed list holding only header rows and templates that have no type.
 * BidFBCode rebuilds the shown list from sbudt, either expanding one group or collapsing all of
 * them. InitSUBType tags template rows with their type in the database, InitComboxNew fills the
 * combo boxes, and InsertOtherFiles stores the extra PDF files listed for a template code.
 */
namespace BrivoFen.UI.MIREVEX
{
    using Alvorio.CtlSkin;
    using BrivoFen.Bizlogic;
    using BrivoFen.Bizlogic.Component;
    using BrivoFen.UI.MIREVEX.Properties;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using System.Xml;

    public partial class frmNewZB : BaseForm
    {
        public void BidFBCode(string sbuType, string ShowType)
        {
            try
            {
                // dtnew takes sbudt's schema but no rows, so every row it shows comes from one of
                // the merges below, in pairsSBU order.
                DataTable dtnew = new DataTable();
                dtnew = this.sbudt.Clone();
                DataTable dt = new DataTable();
                // This filter is set on sbudt's shared DefaultView, so it is cleared again before
                // the grids are bound.
                this.sbudt.DefaultView.RowFilter = "SUBType='" + sbuType + "'";
                dt = this.sbudt.DefaultView.ToTable();
              
                // With "∧", the group matching sbuType is merged in full from sbudt (its header
                // row and numbered templates), and every other group gets only a new "∧" header
                // row. With "∨", every group is reduced to a header row.
                if (ShowType.Equals("∧"))
                {
                    foreach (var da in pairsSBU)
                    {
                        if (da.Key.Equals(sbuType))
                        {
                            dtnew.Merge(dt, true);
                        }
                        else
                        {
                            dtnew.Merge(GetAddRow(da.Key, da.Value, dtnew,"∧"), true);
                        }
                    }

                    dvUseTemplates.RowFilter = "SUBType is null or SUBType=''";
                    DataTable dtBlank = new DataTable();
                    dtBlank = dvUseTemplates.ToTable();
                    dtBlank.Columns.Add("XHNew", Type.GetType("System.String"));
                    dtBlank.Columns.Add("XH", Type.GetType("System.String"));
                    // Templates with no type are numbered after the groups, with XH counting up
                    // from 5; three such rows get 5, 6 and 7.
                    int xa = 5;
                    foreach (DataRowView item in dtBlank.DefaultView)
                    {
                        item["XH"] = xa;
                        xa++;
                    }
                    dtnew.Merge(dtBlank, true);
                }
                else if (ShowType.Equals("∨"))
                {
                    foreach (var da in pairsSBU)
                    {
                        dtnew.Merge(GetAddRow(da.Key, da.Value, dtnew, "∧"), true);
                    }

                    dvUseTemplates.RowFilter = "SUBType is null or SUBType=''";
                    DataTable dtBlank = new DataTable();
                    dtBlank = dvUseTemplates.ToTable();
                    dtBlank.Columns.Add("XHNew", Type.GetType("System.String"));
                    dtBlank.Columns.Add("XH", Type.GetType("System.String"));
                    int xa = 5;
                    foreach (DataRowView item in dtBlank.DefaultView)
                    {
                        item["XH"] = xa;
                        xa++;
                    }
                    dtnew.Merge(dtBlank, true);
                }

                // Both filters are cleared so later readers of sbudt.DefaultView and
                // dvUseTemplates see all rows.
                this.sbudt.DefaultView.RowFilter = "";
                dvUseTemplates.RowFilter = "";
                this.dgTemplates.AutoGenerateColumns = false;
                this.dgTemplates.DataSource = dtnew;
                this.dgvTemplate_Url.AutoGenerateColumns = false;
                this.dgvTemplate_Url.DataSource = dtnew;

                this.dgTemplates.SelectedRows[0].Selected = false;

                // index is checked against the new row count because the collapsed list can hold
                // fewer rows than the expanded one the index was taken from.
                if (index >= 0 && index < this.dgTemplates.RowCount)
                {
                    this.dgTemplates.Rows[index].Selected = true;
                    this.dgTemplates.FirstDisplayedScrollingRowIndex = index;
                }
               

            }
            catch (Exception ex)
            {

                // Any failure while rebuilding is only logged at Info level and the grids keep
                // whatever they were last bound to.
                GlobalCache.Instance.Log.Info("展示范本出错："+ex?.ToString());
            }
        }

        //选中个体工商任务类型时启用区域选择， 判断评标办法是否有个体选项，

        private void cBoxSBU_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Value "5" is the only type that enables the region box, and it limits pbbfdv to
            // methods tagged "5" or untagged.
            if (this.cBoxSBU.SelectedValue.ToString() == "5")
            {
                this.cBoxRegion.Enabled = true;
                //enable 评标办法的个体项
                this.pbbfdv.RowFilter = "SBUType='" + this.cBoxSBU.SelectedValue?.ToString() + "' or SBUType=''";
                this.cBoxPBBF.DataSource = this.pbbfdv;

            }
            else
            {
                DataView dvasd = new DataView();
                
                // The region is reset to its first item before it is disabled, so the other types
                // never keep a region that was picked earlier.
                if (this.cBoxRegion.SelectedIndex > 0)
                {
                    this.cBoxRegion.SelectedIndex = 0;
                }
                this.cBoxRegion.Enabled = false;
                // Index 0 (or none) filters methods with "" and any later entry filters them with
                // "1".
                if (this.cBoxSBU.SelectedIndex < 1)
                {
                    dvasd = QUAROVOExpandMenthod.GetPBBFDataView(this.pbbfdv, "");
                }
                if (this.cBoxSBU.SelectedIndex > 0)
                {
                    dvasd = QUAROVOExpandMenthod.GetPBBFDataView(this.pbbfdv, "1");
                }
                this.cBoxPBBF.DataSource = dvasd;
            }
        }

        public void InitSUBType(string jsonContent = "")
        {
            // With no JSON given, the data is fetched by GetFBInfo with all arguments empty, as
            // InitSBU also does.
            if (string.IsNullOrEmpty(jsonContent))
            {
                jsonContent = QUAROVOExpandMenthod.GetFBInfo("", "", "", "", "");
            }
            var keyValues = QUAROVOExpandMenthod.GetSBUFBCode(jsonContent);
            foreach (KeyValuePair<string, string> kv in keyValues)
            {
                string safeKey = kv.Key.Replace("'", "''");
                string strSql = "SELECT count(*) from ZBGL_ZtbFile where SUBType='" + safeKey + "'";
                // A type is written only when no row carries it yet, so a type that is already set
                // on any row is skipped entirely. The value "A;B" would run two updates, one for
                // template code A and one for B.
                if (new DBHelper(0).ExecuteToString(strSql) == "0")
                {
                    var strarr = kv.Value.Split(new Char[] { ';' });
                    foreach (string sts in strarr)
                    {
                        string strUpdate = "UPDATE ZBGL_ZtbFile SET SUBType='" + safeKey + "' where UseZBTempCode = '" + sts.Replace("'", "''") + "'";
                        new DBHelper(0).ExecuteSql(strUpdate);
                    }

                }
            }
        }

        public void InitSBU(string jsonContent = "")
        {
            if (string.IsNullOrEmpty(jsonContent))
            {
                jsonContent = QUAROVOExpandMenthod.GetFBInfo("", "", "", "", "");
            }
            DataTable dtnew = new DataTable();
            // sbudt is rebuilt from dvUseTemplates' schema on each call, with XH and XHNew added
            // so rows from the group tables below can be merged into it.
            this.sbudt = dvUseTemplates.ToTable().Clone();

            sbudt.Columns.Add("XH", Type.GetType("System.String"));
            sbudt.Columns.Add("XHNew", Type.GetType("System.String"));
            dtnew = sbudt.Clone();

            this.pairsSBU = QUAROVOExpandMenthod.GetSBUInfo(jsonContent);
            foreach (KeyValuePair<string, string> item in this.pairsSBU)
            {
                // xh restarts for each type, so the templates of type K are labelled "K.1", "K.2"
                // in XHNew, in the order dvUseTemplates returns them.
                int xh = 1;
                DataTable dt = new DataTable();
                dvUseTemplates.RowFilter = "SUBType='" + item.Key + "'";
                dt = dvUseTemplates.ToTable();
                dt.Columns.Add("XH", Type.GetType("System.String"));
                dt.Columns.Add("XHNew", Type.GetType("System.String"));
                foreach (DataRowView drs in dt.DefaultView)
                {
                    drs["XHNew"] = item.Key + "." + xh.ToString();
                    xh++;

                }

                // sbudt gets the "∨" header row followed by that group's templates, which
                // BidFBCode copies when a group is expanded. dtnew gets only the "∧" header, so
                // the first view starts collapsed.
                sbudt.Merge(GetAddRow(item.Key, item.Value, this.sbudt, "∨"), true);
                

                dtnew.Merge(GetAddRow(item.Key, item.Value, dtnew, "∧"), true);
                sbudt.Merge(dt, true);

            }
            dvUseTemplates.RowFilter = "SUBType is null or SUBType=''";
            DataTable dtBlank = new DataTable();
            dtBlank = dvUseTemplates.ToTable();
            dtBlank.Columns.Add("XHNew", Type.GetType("System.String"));
            dtBlank.Columns.Add("XH", Type.GetType("System.String"));
            int xa = 5;
            foreach (DataRowView item in dtBlank.DefaultView)
            {
                item["XH"] = xa;
                xa++;
            }
            // Templates with no type are added to both tables, so they appear whether groups are
            // expanded or collapsed.
            this.sbudt.Merge(dtBlank, true);
            dtnew.Merge(dtBlank, true);
            dvUseTemplates.RowFilter = "";

            this.dgTemplates.AutoGenerateColumns = false;
            // The grid is bound to the collapsed dtnew, while sbudt keeps the full rows for
            // BidFBCode.
            this.dgTemplates.DataSource = dtnew.DefaultView;


            // The combo boxes are filled from the same JSON, so the types offered match the groups
            // just built.
            InitComboxNew(jsonContent);
        }

        public void InitComboxNew(string jsonContent)
        {
            // Each Task is started with RunSynchronously, so every body runs in turn on the
            // calling thread, which is the thread allowed to touch these controls.
            var t1 = new Task(() =>
            {
                DataView dataView1 = QUAROVOExpandMenthod.SBUToTable(jsonContent, "0").DefaultView;
                dataView1.Sort = "ItemValue asc";
                this.cBoxSBU.DataSource = dataView1;
                this.cBoxSBU.DisplayMember = "ItemText";
                this.cBoxSBU.ValueMember = "ItemValue";
                cBoxSBU.SelectedIndex = 0;
            });

            var t2 = new Task(() =>
            {
                this.cBoxZBType.DataSource = QUAROVOExpandMenthod.SBUToTable(jsonContent, "1");
                this.cBoxZBType.DisplayMember = "ItemText";
                this.cBoxZBType.ValueMember = "ItemValue";
                this.cBoxZBType.SelectedIndex = 0;
            });
            var t3 = new Task(() =>
            {
                this.pbbfdv = QUAROVOExpandMenthod.SBUToTable(jsonContent, "2").DefaultView;
                DataView dvaaa = QUAROVOExpandMenthod.GetPBBFDataView(pbbfdv, "");
                this.cBoxPBBF.DataSource = dvaaa;
                this.cBoxPBBF.DisplayMember = "ItemText";
                this.cBoxPBBF.ValueMember = "ItemValue";
                this.cBoxPBBF.SelectedIndex = 0;
            });
            var t4 = new Task(() =>
            {
                this.cBoxZBSituation.DataSource = QUAROVOExpandMenthod.SBUToTable(jsonContent, "3");
                this.cBoxZBSituation.DisplayMember = "ItemText";
                this.cBoxZBSituation.ValueMember = "ItemValue";
                this.cBoxZBSituation.SelectedIndex = 0;
            });

            var t5 = new Task(() =>
            {
                DataView dvasd = QUAROVOExpandMenthod.GetZDRegion("5", "", "", "", "");
                this.cBoxRegion.DataSource = new SearchTermsService().GetZDRegion(dvasd);
                this.cBoxRegion.DisplayMember = "ItemText";
                this.cBoxRegion.ValueMember = "ItemValue";
                this.cBoxRegion.SelectedIndex = 0;
            });
            // t3 runs first so that pbbfdv is set before t1 selects a type, because the cBoxSBU
            // selection handler above reads pbbfdv. An exception inside a body is held by its
            // Task, so later tasks still run and the error only surfaces as an AggregateException
            // from WaitAll.
            t3.RunSynchronously();
            t1.RunSynchronously();
            t2.RunSynchronously();
            t4.RunSynchronously();
            t5.RunSynchronously();
            // All tasks have already finished here, so this only rethrows any failures they
            // stored.
            Task.WaitAll(new List<Task> { t1, t2, t3, t4, t5 }.ToArray());
        }

        public void InsertOtherFiles(string UseZBTempCode, string ClientGuid)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Resources.ZDOtherFile);
            // Only items under a root FileName element whose UseZBTempCode matches are taken; an
            // unknown code selects no nodes and stores nothing.
            foreach (XmlNode node in doc.SelectNodes("/FileName[@UseZBTempCode='" + UseZBTempCode + "']/FileNameItem"))
            {
                var path = Application.StartupPath + "\\" + node.Attributes["Path"].Value + "\\" + node.Attributes["Name"].Value;
                // Listed files that are missing under the startup folder are skipped without
                // notice. Each stored file gets a new GUID and is filed as application/pdf under
                // its listed Name.
                if (File.Exists(path))
                {
                    new BSTool().FileToDB(path, GlobalParams.SF_招标其他文件, ClientGuid, "application/pdf", Guid.NewGuid().ToString(), node.Attributes["Name"].Value, false);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, not during finalization,
            // before the base form releases its own resources.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
