/*
 * Shows one head class of a client's bid materials as a grouped checklist and saves the ticked
 * items back to the scan-file table. On Load, InitData filters the cached template rows to those
 * whose TemplateRowBH starts with HeadClass.Key. It adds or removes a few named rows for certain
 * keys, then reads each row's saved tick and remark from zbgl_ztbscanfile, and BinaData shows the
 * resulting NetMaterial list. On close, SaveEpForm compares the ticks with the stored rows, clears
 * a final file if any differ, then replaces this head class's stored rows with one row per ticked
 * item. ClientGuid and HeadClass must be set before Load, since both steps read them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;
using BrightIdeasSoftware;

namespace BrivoFen.UI
{
    public class NetMaterial_Display : BaseForm
    {
        private string displayType;

        /// <summary>
        /// Label for the display type ("投标", "待提取" or "磋商"), set by the constructor or by
        /// DisplayType; GetNameFromNetType maps such a label to a heading.
        /// </summary>
        protected string _netType;

        /// <summary>
        /// Key is the TemplateRowBH prefix that selects template rows and stored rows; Value is
        /// passed to every NetMaterial built in InitData and is the default grouping key in
        /// BinaData.
        /// </summary>
        public KeyValuePair<string, string> HeadClass;

        /// <summary>
        /// Rebuilt from scratch on each InitData call; the list control is bound to this list.
        /// </summary>
        protected List<NetMaterial> netMaterialList;

        private IContainer components;

        protected ObjectListView olvNetMaterial;

        /// <summary>
        /// Despite its name this hidden column is bound to ObjSTatus; BinaData groups by it only
        /// when IsBindAll is true.
        /// </summary>
        private OLVColumn olvColumnNetType;

        private OLVColumn olvColumnScanFileName;

        private OLVColumn olvColumnIsSelect;

        private OLVColumn olvColumnTemplateRowGuid;

        private OLVColumn olvColumnXuHao;

        private OLVColumn olvColumnRemark;

        /// <summary>
        /// Zero-width column bound to HeadClass, used as the group key when IsBindAll is false, so
        /// all rows fall into one group named by HeadClass.Value.
        /// </summary>
        private OLVColumn olvColumnHeadClass;

        /// <summary>
        /// Write-only; stores the raw code and maps it to a label, where "TBNet" gives "投标",
        /// "PSNet" gives "磋商", and "CNet" or any other code keeps "待提取".
        /// </summary>
        public string DisplayType
        {
            set
            {
                displayType = value;
                string text = displayType;
                string netType = "待提取";
                switch (text)
                {
                    case "TBNet":
                        netType = "投标";
                        break;
                    case "CNet":
                        netType = "待提取";
                        break;
                    case "PSNet":
                        netType = "磋商";
                        break;
                }

                _netType = netType;
            }
        }

        /// <summary>
        /// Leaves HeadClass and ClientGuid at their defaults, so a caller must assign them before
        /// the form loads.
        /// </summary>
        public NetMaterial_Display()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Maps displayType to a label the same way as DisplayType, with "待提取" for unknown codes,
        /// and stores ClientGuid and HeadClass before building controls; no data is read until
        /// Load.
        /// </summary>
        public NetMaterial_Display(string displayType, string clientguid, KeyValuePair<string, string> a)
        {
            string netType = displayType;
            switch (netType)
            {
                case "TBNet":
                    netType = "投标";
                    break;
                case "CNet":
                    netType = "待提取";
                    break;
                case "PSNet":
                    netType = "磋商";
                    break;
                default:
                    netType = "待提取";
                    break;
            }
            
            _netType = netType;
            ClientGuid = clientguid;
            HeadClass = a;
            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// a'b becomes a''b; null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Data is loaded and bound first, then hot-item styling is applied and Invalidate forces a
        /// repaint with the new style.
        /// </summary>
        protected virtual void NetMaterial_Display_Load(object sender, EventArgs e)
        {
            InitData();
            olvNetMaterial.OwnerDraw = true;
            olvNetMaterial.UseHotItem = true;
            olvNetMaterial.UseExplorerTheme = false;
            olvNetMaterial.UseTranslucentHotItem = true;
            olvNetMaterial.UseTranslucentSelection = true;
            HotItemStyle hotItemStyle = new HotItemStyle();
            hotItemStyle.BackColor = Color.FromArgb(255, 255, 192);
            hotItemStyle.ForeColor = Color.Black;
            olvNetMaterial.HotItemStyle = hotItemStyle;
            olvNetMaterial.Invalidate();
        }

        /// <summary>
        /// Builds netMaterialList from the shared template table and binds it; if the table is
        /// missing it shows an error and returns without binding, leaving the list empty.
        /// </summary>
        public virtual void InitData()
        {
            if (ObjectListView.IsVistaOrLater)
            {
                Font = new Font("微软雅黑", 9f);
            }
            DataTable dataTable = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["zbgl_templaterow"];
            if (dataTable == null)
            {
                EpMsgBox.ShowError("读取清单科目错误");
                return;
            }

            DataView defaultView = dataTable.DefaultView;
            // The DefaultView belongs to the cached table, so a filter left by an earlier call is
            // cleared before sorting by XuHao.
            defaultView.RowFilter = "";
            defaultView.Sort = "XuHao";
            int num = 1;
            bool isSelect = false;
            string remark = "";
            DB_ZBGL_ZtbScanFile dB_ZBGL_ZtbScanFile = new DB_ZBGL_ZtbScanFile();
            // When the client has no netType '0' scan-file rows yet, they are created first so the
            // per-row lookups below have data to read.
            if (!dB_ZBGL_ZtbScanFile.Exists("ClientGuid = '" + EscapeSql(ClientGuid) + "' And netType='0'"))
            {
                SCFile.Instance.InsertNetMaterialIfNotExisted(ClientGuid);
            }

            // Captures seven columns of the first row named '标书'; this and the next three blocks
            // capture the rows later moved between head classes, each left as empty strings when
            // no such row exists.
            defaultView.RowFilter = "TemplateRowName='标书'";
            string file0 = "";
            string file0Code = "";
            string file0Guid = "";
            string file0Url = "";
            string file0Remark = "";
            string file0Size = "";
            string file0Status = "";
            if (defaultView.Count > 0)
            {
                file0 = defaultView[0]["TemplateRowGuid"].ToString();
                file0Code = defaultView[0]["ObjCode"].ToString();
                file0Guid = defaultView[0]["RowGuid"].ToString();
                file0Url = defaultView[0]["ObjUrl"].ToString();
                file0Remark = defaultView[0]["ObjRemark"].ToString();
                file0Size = defaultView[0]["ObjSize"].ToString();
                file0Status = defaultView[0]["ObjSTatus"].ToString();
            }

            defaultView.RowFilter = "TemplateRowName='投标函'";
            string file1 = "";
            string file1Code = "";
            string file1Guid = "";
            string file1Url = "";
            string file1Remark = "";
            string file1Size = "";
            string file1Status = "";
            if (defaultView.Count > 0)
            {
                file1 = defaultView[0]["TemplateRowGuid"].ToString();
                file1Code = defaultView[0]["ObjCode"].ToString();
                file1Guid = defaultView[0]["RowGuid"].ToString();
                file1Url = defaultView[0]["ObjUrl"].ToString();
                file1Remark = defaultView[0]["ObjRemark"].ToString();
                file1Size = defaultView[0]["ObjSize"].ToString();
                file1Status = defaultView[0]["ObjSTatus"].ToString();
            }

            defaultView.RowFilter = "TemplateRowName='资格证明文件'";
            string file2 = "";
            string file2Code = "";
            string file2Guid = "";
            string file2Url = "";
            string file2Remark = "";
            string file2Size = "";
            string file2Status = "";
            if (defaultView.Count > 0)
            {
                file2 = defaultView[0]["TemplateRowGuid"].ToString();
                file2Code = defaultView[0]["ObjCode"].ToString();
                file2Guid = defaultView[0]["RowGuid"].ToString();
                file2Url = defaultView[0]["ObjUrl"].ToString();
                file2Remark = defaultView[0]["ObjRemark"].ToString();
                file2Size = defaultView[0]["ObjSize"].ToString();
                file2Status = defaultView[0]["ObjSTatus"].ToString();
            }

            defaultView.RowFilter = "TemplateRowName='其他证明文件'";
            string file3 = "";
            string file3Code = "";
            string file3Guid = "";
            string file3Url = "";
            string file3Remark = "";
            string file3Size = "";
            string file3Status = "";
            if (defaultView.Count > 0)
            {
                file3 = defaultView[0]["TemplateRowGuid"].ToString();
                file3Code = defaultView[0]["ObjCode"].ToString();
                file3Guid = defaultView[0]["RowGuid"].ToString();
                file3Url = defaultView[0]["ObjUrl"].ToString();
                file3Remark = defaultView[0]["ObjRemark"].ToString();
                file3Size = defaultView[0]["ObjSize"].ToString();
                file3Status = defaultView[0]["ObjSTatus"].ToString();
            }

            // From here the view holds only rows under HeadClass.Key; a three-character key such
            // as "2_2" also drops rows whose TemplateRow is '2_2_2'.
            netMaterialList = new List<NetMaterial>();
            if (HeadClass.Key.Length == 3)
            {
                defaultView.RowFilter = "TemplateRowBH like '" + HeadClass.Key + "%' And TemplateRow <> '2_2_2'";
            }
            else
            {
                defaultView.RowFilter = "TemplateRowBH like '" + HeadClass.Key + "%'";
            }

            // ToTable copies the filtered rows, so adding a row changes only the copy and not the
            // cached template table; the added row comes after the sorted rows.
            if (HeadClass.Key == "1_2" && !string.IsNullOrEmpty(file0))
            {
                DataTable dataTable2 = defaultView.ToTable();
                DataRow dataRow = dataTable2.NewRow();
                dataRow["TemplateRowGuid"] = file0;
                dataRow["ObjCode"] = file0Code;
                dataRow["RowGuid"] = file0Guid;
                dataRow["ObjUrl"] = file0Url;
                dataRow["ObjRemark"] = file0Remark;
                dataRow["ObjSize"] = file0Size;
                dataRow["ObjSTatus"] = file0Status;
                dataTable2.Rows.Add(dataRow);
                defaultView = dataTable2.DefaultView;
            }

            // For "2_1" the '标书' row is taken out of the copy, and for "1_2" it is appended above,
            // so it appears under "1_2" rather than "2_1".
            if (HeadClass.Key == "2_1")
            {
                DataTable dataTable3 = defaultView.ToTable();
                DataRow[] array = dataTable3.Select("TemplateRowName='标书'");
                if (array.Length != 0)
                {
                    dataTable3.Rows.Remove(array[0]);
                }
                defaultView = dataTable3.DefaultView;
            }

            // For "2_2" each of the three captured rows that exists is appended; for example if
            // only '投标函' exists the copy grows by one row.
            if (HeadClass.Key == "2_2")
            {
                if (!string.IsNullOrEmpty(file1) || !string.IsNullOrEmpty(file2) || !string.IsNullOrEmpty(file3))
                {
                    DataTable dataTable4 = defaultView.ToTable();
                    if (!string.IsNullOrEmpty(file1))
                    {
                        DataRow dataRow2 = dataTable4.NewRow();
                        dataRow2["TemplateRowGuid"] = file1;
                        dataRow2["ObjCode"] = file1Code;
                        dataRow2["RowGuid"] = file1Guid;
                        dataRow2["ObjUrl"] = file1Url;
                        dataRow2["ObjRemark"] = file1Remark;
                        dataRow2["ObjSize"] = file1Size;
                        dataRow2["ObjSTatus"] = file1Status;
                        dataTable4.Rows.Add(dataRow2);
                    }

                    if (!string.IsNullOrEmpty(file2))
                    {
                        DataRow dataRow3 = dataTable4.NewRow();
                        dataRow3["TemplateRowGuid"] = file2;
                        dataRow3["ObjCode"] = file2Code;
                        dataRow3["RowGuid"] = file2Guid;
                        dataRow3["ObjUrl"] = file2Url;
                        dataRow3["ObjRemark"] = file2Remark;
                        dataRow3["ObjSize"] = file2Size;
                        dataRow3["ObjSTatus"] = file2Status;
                        dataTable4.Rows.Add(dataRow3);
                    }

                    if (!string.IsNullOrEmpty(file3))
                    {
                        DataRow dataRow4 = dataTable4.NewRow();
                        dataRow4["TemplateRowGuid"] = file3;
                        dataRow4["ObjCode"] = file3Code;
                        dataRow4["RowGuid"] = file3Guid;
                        dataRow4["ObjUrl"] = file3Url;
                        dataRow4["ObjRemark"] = file3Remark;
                        dataRow4["ObjSize"] = file3Size;
                        dataRow4["ObjSTatus"] = file3Status;
                        dataTable4.Rows.Add(dataRow4);
                    }

                    defaultView = dataTable4.DefaultView;
                }
            }

            // For "1_5" the three rows that "2_2" shows are removed from the copy, so each of them
            // appears under "2_2" rather than "1_5".
            if (HeadClass.Key == "1_5")
            {
                DataTable dataTable5 = defaultView.ToTable();
                DataRow[] array2 = dataTable5.Select("TemplateRowName='投标函'");
                if (array2.Length != 0)
                {
                    dataTable5.Rows.Remove(array2[0]);
                }

                DataRow[] array3 = dataTable5.Select("TemplateRowName='资格证明文件'");
                if (array3.Length != 0)
                {
                    dataTable5.Rows.Remove(array3[0]);
                }

                DataRow[] array4 = dataTable5.Select("TemplateRowName='其他证明文件'");
                if (array4.Length != 0)
                {
                    dataTable5.Rows.Remove(array4[0]);
                }

                defaultView = dataTable5.DefaultView;
            }

            // Each view row becomes one NetMaterial numbered from 1 in view order; with three
            // filtered rows plus an appended '标书' row under "1_2", the items are numbered 1 to 4
            // and '标书' is 4.
            foreach (DataRowView item in defaultView)
            {
                // Reset per row so a previous row's saved state never carries over when no stored
                // row matches.
                isSelect = false;
                remark = "";
                // Looks up the stored row for this client and file code; only the first match is
                // read, and a row counts as ticked only when IsSelect is the text "1".
                DataView dataView = new DBHelper().Query
                ("SELECT * FROM zbgl_ztbscanfile WHERE clientguid = '" + EscapeSql(ClientGuid) + "' AND scanfilecode = '" + EscapeSql(Convert.ToString(item["ObjCode"])) + "' AND netType='0'").Tables[0].DefaultView;
                if (dataView.Count > 0)
                {
                    if (Convert.ToString(dataView[0]["IsSelect"]) == "1")
                    {
                        isSelect = true;
                    }

                    remark = Convert.ToString(dataView[0]["Remark"]);
                }

                netMaterialList.Add(new NetMaterial(num++, Convert.ToString(item["ObjCode"]), Convert.ToString(item["ObjUrl"]),
                    Convert.ToString(item["ObjSize"]), Convert.ToString(item["ObjSTatus"]), isSelect, remark,
                    HeadClass.Value));
            }

            // Always groups by head class here; the all-types grouping is reached only through a
            // caller passing IsBindAll true.
            BinaData(netMaterialList, IsBindAll: false);
        }

        /// <summary>
        /// Generates typed getters, binds the list and routes Remark edits back into the object as
        /// text, so edits reach SaveEpForm through olvNetMaterial.Objects; items inside each group
        /// are ordered by XuHao ascending.
        /// </summary>
        public void BinaData(List<NetMaterial> list, bool IsBindAll)
        {
            olvNetMaterial.AddDecoration(new EditingCellBorderDecoration(true));
            new TypedObjectListView<NetMaterial>(olvNetMaterial).GenerateAspectGetters();
            olvNetMaterial.SetObjects(list);
            olvColumnRemark.AspectPutter = delegate (object x, object newValue)
            {
                (x as NetMaterial).Remark = Convert.ToString(newValue);
            };
            olvNetMaterial.PrimarySortColumn = olvColumnNetType;
            olvNetMaterial.SortGroupItemsByPrimaryColumn = true;
            olvNetMaterial.ShowHeaderInAllViews = true;
            if (IsBindAll)
            {
                olvNetMaterial.BuildGroups(olvColumnNetType, SortOrder.Descending, olvColumnXuHao, SortOrder.Ascending,
                    olvColumnXuHao, SortOrder.Ascending);
            }
            else
            {
                olvNetMaterial.BuildGroups(olvColumnHeadClass, SortOrder.Descending, olvColumnXuHao, SortOrder.Ascending,
                    olvColumnXuHao, SortOrder.Ascending);
            }
        }

        /// <summary>
        /// Runs on every close. Stored rows are compared with the on-screen ticks before any
        /// deletes, because the deletes remove the rows the comparison needs; with no bound objects
        /// it returns before touching stored rows.
        /// </summary>
        public override void SaveEpForm()
        {
            DB_ZBGL_ZtbScanFile dB_ZBGL_ZtbScanFile = new DB_ZBGL_ZtbScanFile();
            DataView dataView =
                dB_ZBGL_ZtbScanFile.Select("ClientGuid = '" + EscapeSql(ClientGuid) + "' And netType='0'");
            if (olvNetMaterial.Objects == null)
            {
                return;
            }

            foreach (object @object in olvNetMaterial.Objects)
            {
                NetMaterial netMaterial = @object as NetMaterial;
                // Narrows the stored rows to a ticked row with this item's file code.
                dataView.RowFilter = "ScanFileCode='" + netMaterial.ScanFileCode + "' and netType='0' and IsSelect='1'";
                // A ticked item with a stored ticked row matches and is skipped; a ticked item
                // without one means the ticks changed, so the final file is deleted once and the
                // loop stops.
                if (netMaterial.IsSelect == true)
                {
                    if (dataView.Count != 0)
                    {
                        continue;
                    }

                    BSTool.DeleteFinalFile(cFileType, ClientGuid);
                    break;
                }

                // An unticked item that still has a stored ticked row is also a change; for
                // example unticking one saved item deletes the final file once.
                if (netMaterial.IsSelect == false && dataView.Count > 0)
                {
                    BSTool.DeleteFinalFile(cFileType, ClientGuid);
                    break;
                }
            }

            // Clears stored rows for this head class; "2_2" also clears the three named rows
            // InitData moved into it, matching what the list shows.
            if (HeadClass.Key.Length == 3)
            {
                if (HeadClass.Key.ToString() == "2_2")
                {
                    dB_ZBGL_ZtbScanFile.Delete("ClientGuid = '" + EscapeSql(ClientGuid) + "' And netType='0' And TemplateRowName = '投标函'");
                    dB_ZBGL_ZtbScanFile.Delete("ClientGuid = '" + EscapeSql(ClientGuid) + "' And netType='0' And TemplateRowName = '资格证明文件'");
                    dB_ZBGL_ZtbScanFile.Delete("ClientGuid = '" + EscapeSql(ClientGuid) + "' And netType='0' And TemplateRowName = '其他证明文件'");
                }

                dB_ZBGL_ZtbScanFile.Delete("ClientGuid = '" + EscapeSql(ClientGuid) + "' And netType='0' And TemplateRowBH Like '" + EscapeSql(HeadClass.Key) + "%' And TemplateRow <> '2_2_2'");
            }
            else
            {
                // Two-character keys also clear the exact '1_2' row and every row under the key
                // prefix.
                if (HeadClass.Key.ToString() == "1_2")
                {
                    dB_ZBGL_ZtbScanFile.Delete("ClientGuid = '" + EscapeSql(ClientGuid) + "' And netType='0' And templaterowbh = '1_2'");
                }

                dB_ZBGL_ZtbScanFile.Delete("ClientGuid = '" + EscapeSql(ClientGuid) + "' And netType='0' And TemplateRowBH Like '" + EscapeSql(HeadClass.Key) + "%'");
            }

            ZBGL_ZtbScanFile dB_ZBGL_ZtbScanFile2 = null;
            foreach (object object2 in olvNetMaterial.Objects)
            {
                NetMaterial netMaterial2 = object2 as NetMaterial;
                // Rows written here carry no TemplateRowBH, so the deletes above do not reach them.
                new DBHelper().ExecuteSql("delete from ZBGL_ZtbScanFile where ClientGuid=@p0 and ScanFileCode=@p1 and netType='0'", ClientGuid, netMaterial2.ScanFileCode);
                // After the per-code delete, only ticked items are written back, each with a new
                // RowGuid, so an unticked item ends with no stored row.
                if (netMaterial2.IsSelect == true)
                {
                    dB_ZBGL_ZtbScanFile2 = new ZBGL_ZtbScanFile();
                    dB_ZBGL_ZtbScanFile2.TemplateRowGuid = netMaterial2.TemplateRowGuid;
                    dB_ZBGL_ZtbScanFile2.ClientGuid = ClientGuid;
                    dB_ZBGL_ZtbScanFile2.RowGuid = Guid.NewGuid().ToString();
                    dB_ZBGL_ZtbScanFile2.ScanFileName = netMaterial2.ScanFileName;
                    dB_ZBGL_ZtbScanFile2.ScanFileCode = netMaterial2.ScanFileCode;
                    // Rows are stored with type '0', the type every query in this class reads.
                    dB_ZBGL_ZtbScanFile2.netType = "0";
                    dB_ZBGL_ZtbScanFile2.IsSelect = "1";
                    dB_ZBGL_ZtbScanFile2.Remark = netMaterial2.Remark;
                    dB_ZBGL_ZtbScanFile.Add(dB_ZBGL_ZtbScanFile2);
                }
            }
        }

        /// <summary>
        /// Maps a label to a heading: "待提取" gives "标书类型", "投标" gives "投标文件", "磋商" gives "响应文件"; any
        /// other value, null included, gives an empty string.
        /// </summary>
        protected virtual string GetNameFromNetType(string NetType)
        {
            string empty = string.Empty;
            string text = NetType;
            switch (text)
            {
                case "待提取":
                    empty = "标书类型";
                    break;
                case "投标":
                    empty = "投标文件";
                    break;
                case "磋商":
                    empty = "响应文件";
                    break;
            }

            return empty;
        }

        /// <summary>
        /// Column widths follow the form width at 5%, 40%, 5% and 45%; a 700-pixel-wide form gives
        /// 35, 280, 35 and 315.
        /// </summary>
        private void NetMaterial_Display_SizeChanged(object sender, EventArgs e)
        {
            olvColumnXuHao.Width = Convert.ToInt32((double)Width * 0.05);
            olvColumnScanFileName.Width = Convert.ToInt32((double)Width * 0.4);
            olvColumnIsSelect.Width = Convert.ToInt32((double)Width * 0.05);
            olvColumnRemark.Width = Convert.ToInt32((double)Width * 0.45);
        }

        /// <summary>
        /// Closing always saves, so the ticks and remarks on screen replace the stored rows for
        /// this head class.
        /// </summary>
        private void NetMaterial_Display_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveEpForm();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the list inside pnlMain with seven columns registered in AllColumns but only five
        /// shown, the HeadClass one at zero width. Check boxes are bound to IsSelect, and a
        /// double-click starts editing; XuHao and ScanFileName are marked read-only, which leaves
        /// Remark as the editable text column. The Load, SizeChanged and FormClosing handlers are
        /// attached at the end.
        /// </summary>
        private void InitializeComponent()
        {
            olvColumnTemplateRowGuid = new OLVColumn();
            olvNetMaterial = new ObjectListView();
            olvColumnHeadClass = new OLVColumn();
            olvColumnXuHao = new OLVColumn();
            olvColumnScanFileName = new OLVColumn();
            olvColumnIsSelect = new OLVColumn();
            olvColumnRemark = new OLVColumn();
            olvColumnNetType = new OLVColumn();
            pnlMain.SuspendLayout();
            ((ISupportInitialize)olvNetMaterial).BeginInit();
            SuspendLayout();
            pnlMain.Controls.Add(olvNetMaterial);
            pnlMain.Size = new Size(680, 224);
            olvColumnTemplateRowGuid.AspectName = "TemplateRowGuid";
            olvColumnTemplateRowGuid.DisplayIndex = 3;
            olvColumnTemplateRowGuid.HeaderTextAlign = HorizontalAlignment.Right;
            olvColumnTemplateRowGuid.IsTileViewColumn = true;
            olvColumnTemplateRowGuid.IsVisible = false;
            olvColumnTemplateRowGuid.Sortable = false;
            olvColumnTemplateRowGuid.Text = "模板行标识";
            olvColumnTemplateRowGuid.TextAlign = HorizontalAlignment.Right;
            olvColumnTemplateRowGuid.ToolTipText = "";
            olvColumnTemplateRowGuid.Width = 71;
            olvNetMaterial.AllColumns.Add(olvColumnHeadClass);
            olvNetMaterial.AllColumns.Add(olvColumnXuHao);
            olvNetMaterial.AllColumns.Add(olvColumnScanFileName);
            olvNetMaterial.AllColumns.Add(olvColumnIsSelect);
            olvNetMaterial.AllColumns.Add(olvColumnTemplateRowGuid);
            olvNetMaterial.AllColumns.Add(olvColumnRemark);
            olvNetMaterial.AllColumns.Add(olvColumnNetType);
            olvNetMaterial.AlternateRowBackColor = Color.AliceBlue;
            olvNetMaterial.BackColor = SystemColors.Window;
            olvNetMaterial.CellEditActivation = ObjectListView.CellEditActivateMode.DoubleClick;
            olvNetMaterial.CheckedAspectName = "IsSelect";
            olvNetMaterial.Columns.AddRange(new ColumnHeader[] { olvColumnHeadClass, olvColumnXuHao, olvColumnScanFileName, olvColumnIsSelect, olvColumnRemark });
            olvNetMaterial.CopySelectionOnControlC = false;
            olvNetMaterial.CopySelectionOnControlCUsesDragSource = false;
            olvNetMaterial.Cursor = Cursors.Default;
            olvNetMaterial.Dock = DockStyle.Fill;
            olvNetMaterial.EmptyListMsg = "";
            olvNetMaterial.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            olvNetMaterial.FullRowSelect = true;
            olvNetMaterial.GroupWithItemCountFormat = "{0}";
            olvNetMaterial.GroupWithItemCountSingularFormat = "{0}";
            olvNetMaterial.HeaderUsesThemes = false;
            olvNetMaterial.HideSelection = false;
            olvNetMaterial.IsSearchOnSortColumn = false;
            olvNetMaterial.Location = new Point(0, 0);
            olvNetMaterial.Name = "olvNetMaterial";
            olvNetMaterial.OverlayImage.Alignment = ContentAlignment.BottomLeft;
            olvNetMaterial.OverlayText.Alignment = ContentAlignment.TopRight;
            olvNetMaterial.OverlayText.BorderColor = Color.DarkRed;
            olvNetMaterial.OverlayText.BorderWidth = 4f;
            olvNetMaterial.OverlayText.InsetX = 10;
            olvNetMaterial.OverlayText.InsetY = 35;
            olvNetMaterial.OverlayText.Rotation = 20;
            olvNetMaterial.OverlayText.Text = "";
            olvNetMaterial.OverlayText.TextColor = Color.FromArgb(64, 64, 64);
            olvNetMaterial.OwnerDraw = true;
            olvNetMaterial.RowHeight = 25;
            olvNetMaterial.SelectColumnsMenuStaysOpen = false;
            olvNetMaterial.SelectColumnsOnRightClick = false;
            olvNetMaterial.SelectColumnsOnRightClickBehaviour = ObjectListView.ColumnSelectBehaviour.None;
            olvNetMaterial.ShowFilterMenuOnRightClick = false;
            olvNetMaterial.ShowHeaderInAllViews = false;
            olvNetMaterial.ShowImagesOnSubItems = true;
            olvNetMaterial.ShowItemToolTips = true;
            olvNetMaterial.ShowSortIndicators = false;
            olvNetMaterial.Size = new Size(680, 224);
            olvNetMaterial.SortGroupItemsByPrimaryColumn = false;
            olvNetMaterial.SpaceBetweenGroups = 20;
            olvNetMaterial.TabIndex = 2;
            olvNetMaterial.UseAlternatingBackColors = true;
            olvNetMaterial.UseCompatibleStateImageBehavior = false;
            olvNetMaterial.UseFiltering = true;
            olvNetMaterial.UseHotItem = true;
            olvNetMaterial.UseHyperlinks = true;
            olvNetMaterial.UseSubItemCheckBoxes = true;
            olvNetMaterial.View = View.Details;
            olvColumnHeadClass.AspectName = "HeadClass";
            olvColumnHeadClass.Width = 0;
            olvColumnXuHao.AspectName = "XuHao";
            olvColumnXuHao.HeaderTextAlign = HorizontalAlignment.Center;
            olvColumnXuHao.IsEditable = false;
            olvColumnXuHao.Sortable = false;
            olvColumnXuHao.Text = "序号";
            olvColumnXuHao.TextAlign = HorizontalAlignment.Center;
            olvColumnXuHao.Width = 58;
            olvColumnScanFileName.AspectName = "ScanFileName";
            olvColumnScanFileName.AspectToStringFormat = "{0}";
            olvColumnScanFileName.HeaderTextAlign = HorizontalAlignment.Center;
            olvColumnScanFileName.IsEditable = false;
            olvColumnScanFileName.IsTileViewColumn = true;
            olvColumnScanFileName.Sortable = false;
            olvColumnScanFileName.Text = "文件名称";
            olvColumnScanFileName.Width = 332;
            olvColumnIsSelect.AspectName = "IsSelect";
            olvColumnIsSelect.CheckBoxes = true;
            olvColumnIsSelect.HeaderTextAlign = HorizontalAlignment.Center;
            olvColumnIsSelect.Sortable = false;
            olvColumnIsSelect.Text = "选择";
            olvColumnIsSelect.TextAlign = HorizontalAlignment.Center;
            olvColumnIsSelect.ToolTipText = "";
            olvColumnIsSelect.Width = 95;
            olvColumnRemark.AspectName = "Remark";
            olvColumnRemark.HeaderTextAlign = HorizontalAlignment.Center;
            olvColumnRemark.Sortable = false;
            olvColumnRemark.Text = "备注";
            olvColumnRemark.Width = 259;
            olvColumnNetType.AspectName = "ObjSTatus";
            olvColumnNetType.DisplayIndex = 0;
            olvColumnNetType.IsVisible = false;
            olvColumnNetType.Text = "类型";
            olvColumnNetType.ToolTipText = "";
            olvColumnNetType.Width = 0;
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(688, 257);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NetMaterial_Display";
            StartPosition = FormStartPosition.CenterParent;
            TitleText = "网上材料";
            FormClosing += NetMaterial_Display_FormClosing;
            Load += NetMaterial_Display_Load;
            SizeChanged += NetMaterial_Display_SizeChanged;
            pnlMain.ResumeLayout(false);
            ((ISupportInitialize)olvNetMaterial).EndInit();
            ResumeLayout(false);
        }
    }
}
