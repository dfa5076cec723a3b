/*
 * Shows the current client's bid-file chapters in a checkable ObjectListView, lets the user pick
 * which chapters to prepare, and stores that choice in ZBGL_TBFileNodes. On load, InitData reads
 * the cached template table, seeds every chapter as checked when the client has no saved rows,
 * builds one TBFileNode per listed row and binds them through BinaData; InitQT then fills the
 * lower panel. Checkbox edits go through the IsNeed aspect putter, which keeps mandatory chapters
 * checked and links parent and child rows. Save rewrites the client's rows and calls the BSTool
 * delete methods when the selection changed. Clicks on the view-file and scan columns open
 * template files, the upload dialog or the material display.
 */
using BrightIdeasSoftware;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Text;
using AlvorioWinLib.Common;

namespace BrivoFen.UI
{
    /// <summary>
    ///类名:frmTBFileNodes
    ///类说明:    投标文件目录
    ///版本号:V1.0
    /// </summary>
    public partial class frmTBFileNodes : BaseForm
    {
        #region 加载

        #region 变量属性
        /// <summary>
        /// 投标文件章节内容
        /// </summary>
        public List<TBFileNode> tbFileNodesList;

        /// <summary>
        /// 菜单栏图片资源
        /// </summary>
        public System.Resources.ResourceManager resources_menubar = new System.Resources.ResourceManager(typeof(BrivoFen.Resource.MenuBar));
        

        /// <summary>
        /// 投标文件制作模板表-投标文件章节
        /// </summary>
        protected DataTable dtZBTemplate_TBFileNode = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBTemplate_TBFileNode"];

        /// <summary>
        /// 手动点击查看文件的上一次的日期时间
        /// </summary>
        public DateTime dt_Last = new DateTime(1990, 01, 01, 00, 00, 00);
        #endregion

        #region 构造
        /// <summary>
        /// 构造函数
        /// </summary>
        public frmTBFileNodes()
        {
            // Only builds the designer layout; data loading waits for the Load event.
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Order matters: InitData binds the list before the hot-item styling below is applied, and
        /// InitQT runs after it, so it sees the template view with the filter InitData left behind.
        /// </summary>
        protected virtual void frmTBFileNodes_Load(object sender, EventArgs e)
        {
            #region 加载进度条

            // The progress bar opened here is advanced to 60 and 80 and closed by FireProcessEnd
            // at the end of this handler.
            GlobalCache.Instance.OnInitProcessBar("frmTBFileNodes", "内容初始化", 100, 20, ProcessEventArgs.SowType.InitializationMeters);
            #endregion

            #region 初始化数据
            InitData();
            #endregion

            GlobalCache.Instance.OnProcess("正在初始化控件", 60);
            #region 加载控件
            InitQT();

            #endregion

            #region 加载进度条
            GlobalCache.Instance.OnProcess("正在加载绘画数据", 80);
            #endregion

            #region 初始化Objectlistview
            // OwnerDraw is already set by the designer; the hot-item and translucent selection
            // settings depend on owner drawing.
            this.olvTBFileNodes.OwnerDraw = true;
            this.olvTBFileNodes.UseHotItem = true;
            this.olvTBFileNodes.UseExplorerTheme = false;
            this.olvTBFileNodes.UseTranslucentHotItem = true;
            this.olvTBFileNodes.UseTranslucentSelection = true;
            this.olvTBFileNodes.HotItemStyle = new HotItemStyle
            {
                BackColor = Color.FromArgb(255, 255, 192),
                ForeColor = Color.Black,
            };
            this.olvTBFileNodes.Invalidate();
            #endregion

            // Ends the progress display started at the top of this handler.
            GlobalCache.Instance.FireProcessEnd();
        }
        #endregion

        #region 窗体方法

        /// <summary>
        /// 保存
        /// </summary>
        public override void SaveEpForm()
        {
            // Delegates to the virtual Save, so a subclass's Save also runs when the host saves
            // the form.
            Save();
        }

        /// <summary>
        /// 关闭投标文件
        /// </summary>
        public override void CloseEpForm()
        {
            #region 加载进度条
            // Saving happens before base.CloseEpForm, so the chapter choice is written while the
            // form and its list still hold the objects.
            GlobalCache.Instance.OnInitProcessBar("frmTBFileNodes", "保存章节", 100, 0, ProcessEventArgs.SowType.InitializationMeters);
            GlobalCache.Instance.OnProcess("正在保存中", 60);
            SaveEpForm();
            #endregion

            base.CloseEpForm();

            #region 关闭进度条
            GlobalCache.Instance.FireProcessEnd();
            #endregion
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        protected virtual void InitData()
        {
            #region 兼容win7
            // On Vista or later, the form font is replaced with a different Chinese UI font; older
            // systems keep the designer font.
            if (ObjectListView.IsVistaOrLater)
            {
                this.Font = new Font("微软雅黑", 9F);
            }
            #endregion

            #region 初始化数据
            // The list is created before the null check, so an early return leaves an empty list
            // that is never bound to the view.
            tbFileNodesList = new List<TBFileNode>();

            // DataTableCollection returns null for a missing table name, which is why the field
            // initializer can yield null here.
            if (dtZBTemplate_TBFileNode == null)
            {
                EpMsgBox.ShowError("没有投标章节");
                return;
            }
            #endregion

            #region 获取所有目录数据并且绑定到章节表
            // This is the table's shared DefaultView. InitQT, AddAllNode, CreateTemplateFile and
            // ShowDisplay also change its RowFilter, so each user sets its own filter before
            // reading.
            DataView dvCopy = dtZBTemplate_TBFileNode.DefaultView;
            dvCopy.RowFilter = "";

            // The first time a client opens this form, it has no saved rows, and AddAllNode stores
            // every candidate chapter as checked.
            DB_ZBGL_TBFileNodes dbZBGL_TB = new DB_ZBGL_TBFileNodes();
            if (!dbZBGL_TB.Exists("ClientGuid='" + SqlEscape(ClientGuid) + "'"))
            {
                //添加数据
                AddAllNode(dvCopy);
            }
            #endregion
            // Filtering works on a separate copy of the table, so changing dvCopy2's filter inside
            // the loop does not disturb the dvCopy rows being iterated.
            DataView dvCopy2 = dvCopy.Table.Copy().DefaultView;

            #region 按照目录层级找出所有子目录

            // Takes the lowest FileCatalog among the catalog rows. This code is left out of the
            // list below; with no catalog row, dvCopy[0] throws.
            dvCopy.RowFilter = "IsCatalogNode='是'";
            dvCopy.Sort = "FileCatalog asc";

            string strCloned_FileCatalog = Convert.ToString(dvCopy[0]["FileCatalog"]);
            dvCopy.RowFilter = "";
            // The outer loop walks all template rows in FileCatalog string order, so a parent code
            // such as 3.02 is reached before 3.02.01. SetScanFileNodeIsNeed relies on that order.
            dvCopy.Sort = "FileCatalog asc";

            //一级节点排序
            double dSortFirst = 1;
            bool isNeed = false;
            // One query per load gives, for each client and template row, how many saved rows have
            // IsNeed '1'; the loop only filters this view instead of querying again.
            DataView dvdicTBZhengshu = new DBHelper().Query("SELECT ClientGuid,TemplateRowGuid,Count(*) AS Cno FROM ZBGL_TBFileNodes where IsNeed='1' Group BY ClientGuid,TemplateRowGuid").Tables[0].DefaultView;
            for (int i = 0; i < dvCopy.Count; i++)
            {
                // LIKE with no wildcard matches the exact code, so each outer row pulls in its own
                // template rows, ordered by SortCode, except those with the excluded catalog code.
                dvCopy2.RowFilter = "FileCatalog like '" + dvCopy[i]["FileCatalog"].ToString() + "' AND FileCatalog<>'" + strCloned_FileCatalog + "'";
                dvCopy2.Sort = "SortCode ASC";
                foreach (DataRowView drv in dvCopy2)
                {
                    // Rows flagged IsCheckBoxParent '0' never become list entries.
                    if (drv["IsCheckBoxParent"].ToString() == "0")
                    {
                        continue;
                    }
                    string strDisplayContent = Convert.ToString(drv["FileCatalog"]);
                    isNeed = false;

                    #region 如果是招标文件 且是三级节点, 不添加, 2级节点显示
                    // For ZBDisplayContent rows, the dots in the code are counted: 3.2 has one dot
                    // and is listed, while 3.2.1 has two and is skipped.
                    if (drv["UseFieldName"].ToString() == "ZBDisplayContent")
                    {
                        int dotCount = 0;
                        for (int j = 0; j < strDisplayContent.Length; j++)
                        {
                            if (strDisplayContent[j] == '.')
                            {
                                dotCount++;
                            }
                        }
                        if (dotCount >= 2)
                        {
                            continue;
                        }
                    }
                    #endregion

                    #region 设置根目录投标证书是否显示
                    // The part is checked when this client's saved selection (ZBGL_TBFileNodes,
                    // IsNeed '1') holds its template row.
                    dvdicTBZhengshu.RowFilter = "ClientGuid='" + ClientGuid + "' and TemplateRowGuid='" + Convert.ToString(drv["TemplateRowGuid"]) + "'";
                    // A node starts checked only when the grouped count for this client and
                    // template row is above zero; a node with no saved row starts unchecked.
                    if (dvdicTBZhengshu.Count > 0 && int.Parse(dvdicTBZhengshu[0]["Cno"].ToString()) > 0)
                    {
                        isNeed = true;
                    }
                    #endregion
                    

                    // The label picks the view-file icon and the click action: 切换 opens the upload
                    // dialog, 记事本 and 显隐 open template files, and an empty label does nothing.
                    // Content type is compared in lower case.
                    string strViewFile = "";
                    if (Convert.ToString(drv["UseFieldName"]) == "TBDisplayContent") { strViewFile = "切换"; }
                    else if (Convert.ToString(drv["UseFieldName"]) == "TBDisplayContentOnlyPrint" && Convert.ToString(drv["Content_ContentType"]).ToLower() == "netmaterial") { strViewFile = "切换"; }
                    else if (Convert.ToString(drv["Content_ContentType"]).ToLower() == "netmaterial") { strViewFile = "记事本"; }
                    else if (Convert.ToString(drv["Content_ContentType"]).ToLower() == "yuanshitu") { strViewFile = "显隐"; }
                    else if (Convert.ToString(drv["Content_ContentType"]).ToLower() == "netmaterial") { strViewFile = "记事本"; }


                    string strIsMustReq = Convert.ToString(drv["IsFixContent"]);
                    // The display text comes from the outer row dvCopy[i], while the other values
                    // come from the matched row drv.
                    string strDisplayterm = dvCopy[i]["DisplayContent"].ToString();//UI 显示文字
                    double dSort = 0;
                    // A code with one dot, such as 1.03, sets the running first-level value to 3
                    // and sorts as 3. A deeper code such as 1.03.02 appends its last segment to
                    // that value: 3 + ".02" gives "3.02", which parses as 3.02.
                    if (strDisplayContent.Length - strDisplayContent.Replace(".", "").Length == 1)
                    {
                        dSortFirst = Convert.ToDouble(strDisplayContent.Substring(strDisplayContent.IndexOf('.') + 1));//为了不更新原来的表里面的顺序号 这样做
                        dSort = dSortFirst;
                    }
                    else
                    {
                        // This depends on dSortFirst still holding the value from the last one-dot
                        // row above it. A code without any dot would make Substring(-1) throw.
                        dSort = Convert.ToDouble(dSortFirst + strDisplayContent.Substring(strDisplayContent.LastIndexOf('.')));//为了不更新原来的表里面的顺序号 这样做
                    }
                    // Every node is built from template data plus the saved IsNeed state; the
                    // properties set below are not taken by the constructor.
                    TBFileNode node = new TBFileNode(strDisplayterm, dSort, Convert.ToString(drv["DisplayContent"]), strIsMustReq, isNeed, Convert.ToString(drv["TemplateRowGuid"]), Convert.ToString(drv["FileCatalog"]), strViewFile);
                    node.IsNeedQianZhang = Convert.ToString(drv["IsNeedQianZhang"]);
                    node.DisplayType = Convert.ToString(drv["UseFieldName"]);
                    node.Content_ContentType = Convert.ToString(drv["Content_ContentType"]);
                    node.FileCatalog = Convert.ToString(drv["FileCatalog"]);
                    // Only print-only chapters can need a scanned file; every other node is set to
                    // false in the else branch.
                    if ("TBDisplayContentOnlyPrint".Equals(Convert.ToString(drv["UseFieldName"])))
                    {
                        #region 判断是否需要扫描矢量图
                        // If the content table is missing, the whole InitData returns here, so the
                        // list is never bound and no columns are set up.
                        DataTable dtCopy = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBTemplate_TBFileContent"];
                        if (dtCopy == null)
                        {
                            EpMsgBox.ShowError("没有矢量图内容库");
                            return;
                        }
                        DataView dvjson = dtCopy.DefaultView;
                        dvjson.RowFilter = "";
                        dvjson.Sort = "SortCode ASC";

                        // A three-character NodeCode matches all content rows under it. Any other
                        // code matches only the child whose FileCatalog ends in .01.
                        if (drv["NodeCode"].ToString().Length == 3)
                        {
                            dvjson.RowFilter = "ParentFileCatalog='" + drv["NodeCode"].ToString() + "'";
                        }
                        else
                        {
                            dvjson.RowFilter = "ParentFileCatalog='" + drv["NodeCode"].ToString() + "' AND FileCatalog like'%.01'";
                        }

                        // A scan is needed only when the code contains a dot and at least one
                        // content row matched. The & evaluates both sides, which is harmless here
                        // because both are plain booleans.
                        if (drv["NodeCode"].ToString().Contains(".") & dvjson.Count > 0)
                        {
                            node.IsNeedScanFile = true;
                        }
                        else
                        {
                            node.IsNeedScanFile = false;
                        }
                        #endregion

                    }
                    else
                    {
                        node.IsNeedScanFile = false;
                    }

                    tbFileNodesList.Add(node);
                }
            }
            #endregion
            
            // Binding happens only after the whole list is built; the renderers are attached
            // afterwards, on the same list.
            BinaData(tbFileNodesList);

            InitializeColumnShow(tbFileNodesList);
        }

        protected virtual void InitializeColumnShow(List<TBFileNode> tbFileNodesList)
        {
            // MappedImageRenderer pairs each value with an image, so only the three view-file
            // labels get an icon; the empty label shows nothing.
            this.olvColumnViewFile.Renderer = new MappedImageRenderer(new object[] { "显隐", resources_menubar.GetObject("editp"), "记事本", resources_menubar.GetObject("memo"), "切换", resources_menubar.GetObject("swell_7390") });
            // Only a true IsNeedScanFile value maps to an image; false cells stay blank.
            this.olvColumnIsNeedScanFile.Renderer = new MappedImageRenderer(new object[] { true, resources_menubar.GetObject("correctionsSJ") });
        }

        /// <summary>
        /// 初始化右侧面板
        /// </summary>
        public virtual void InitQT()
        {
            // The control gets ClientGuid and cFileType before InitOtherFileTemplate and
            // ShowOtherFile run, because those calls read them.
            ucTBOtherNode o = new ucTBOtherNode();
            o.Dock = DockStyle.Fill;
            o.ClientGuid = this.ClientGuid;
            o.cFileType = this.cFileType;
            #region 初始化操作
            // When the template table is null, the control is created but never added to Panel2.
            if (dtZBTemplate_TBFileNode == null)
            {
                EpMsgBox.ShowError("没有矢量图内容库");
                return;
            }

            // The shared DefaultView is passed with whatever filter and sort were last set on it;
            // after InitData these are an empty filter and FileCatalog order.
            DataView dvCopy = dtZBTemplate_TBFileNode.DefaultView;
            o.InitOtherFileTemplate(dvCopy);
            o.ShowOtherFile();
            #endregion
            scTBNodes.Panel2.Controls.Add(o);
        }


        /// <summary>
        /// Save first compares the list with the stored rows, then rewrites the stored rows, then
        /// compares the IsNeed snapshots taken before and after the rewrite.
        /// </summary>
        public virtual void Save()
        {
            DB_ZBGL_TBFileNodes dbZBGL_TB = new DB_ZBGL_TBFileNodes();
            ZBGL_TBFileNodes model = null;

            // Both views are read before anything is deleted, so they hold the state saved before
            // this call.
            DataView dvSelect = dbZBGL_TB.Select("ClientGuid='" + SqlEscape(ClientGuid) + "'");
            DataView dvSelectIsNeed = dbZBGL_TB.SelectIsNeedNode("ClientGuid='" + SqlEscape(ClientGuid) + "'");

            // Objects is null when nothing was ever bound, for example after InitData returned
            // early; nothing is written then.
            if (olvTBFileNodes.Objects == null)
            {
                return;
            }
            // Stops at the first node whose check state disagrees with the stored rows. A checked
            // node with no saved row, or an unchecked node with one, triggers a single
            // DeleteFinalFile call.
            foreach (object row in olvTBFileNodes.Objects)
            {
                TBFileNode node = row as TBFileNode;
                dvSelect.RowFilter = "TemplateRowGuid='" + node.TemplateRowGuid + "'";
                if (node.IsNeed == true)
                {
                    if (dvSelect.Count == 0)
                    {
                        BSTool.DeleteFinalFile(this.cFileType,this.ClientGuid);
                        break;
                    }
                }
                else if (node.IsNeed == false)
                {
                    if (dvSelect.Count > 0)
                    {
                        BSTool.DeleteFinalFile(this.cFileType, this.ClientGuid);
                        break;
                    }
                }
            }

            // The client's rows are cleared and rebuilt from the current list.
            DBHelper dbHelper = new DBHelper();

            // Every saved row for this client is removed before the loop re-inserts the checked
            // ones.
            dbHelper.ExecuteSql("DELETE FROM ZBGL_TBFileNodes WHERE ClientGuid='" + SqlEscape(ClientGuid) + "'");
            foreach (object row in olvTBFileNodes.Objects)
            {
                TBFileNode node = row as TBFileNode;

                // If Exists reads the table cleared above, a match can only come from a row
                // inserted earlier in this loop for a repeated TemplateRowGuid.
                bool IsExists = dbZBGL_TB.Exists("ClientGuid='" + SqlEscape(ClientGuid) + "' and TemplateRowGuid='" + SqlEscape(node.TemplateRowGuid) + "'");
                if (node.IsNeed == true)
                {
                    if (IsExists)
                    {
                        dbHelper.ExecuteSql("UPDATE ZBGL_TBFileNodes SET IsNeed='1' WHERE   ClientGuid='" + SqlEscape(ClientGuid) + "' and TemplateRowGuid='" + SqlEscape(node.TemplateRowGuid) + "'");
                    }
                    else
                    {
                        // New rows store the NodeCode and the IsMustReq text converted to "1" or
                        // "0"; AddAllNode does not set these fields.
                        model = new ZBGL_TBFileNodes();
                        model.ClientGuid = ClientGuid;
                        model.TemplateRowGuid = node.TemplateRowGuid;
                        model.RowGuid = Guid.NewGuid().ToString();
                        model.NodeName = node.NodeName;
                        model.IsNeed = "1";
                        model.NodeCode = node.NodeCode;
                        model.IsMustReq = this.IsMustReq_Text2Value(node.IsMustReq);
                        dbZBGL_TB.Add(model);
                    }
                }
                else
                {
                    if (IsExists)
                    {
                        // Unchecked nodes end up with no row, so after Save the table holds one
                        // row per checked template row.
                        dbHelper.ExecuteSql("DELETE FROM ZBGL_TBFileNodes WHERE ClientGuid='" + SqlEscape(ClientGuid) + "' and TemplateRowGuid='" + SqlEscape(node.TemplateRowGuid) + "'");
                    }
                }
            }

            // ZBGL_SectionInfo :  目录-自动编号设置, 更新的时候,需要先清理之前的父目录
            SCFile.Instance.InsertTBFileParentNode(ClientGuid);


            // 根据目录重新生成投标文件的时候，所有电子目录文件都需要重新生成了, 所以电子目录授权证书主文档和 提交的文件都需要删除
            DataView dvSelect_New = dbZBGL_TB.SelectIsNeedNode("ClientGuid='" + SqlEscape(ClientGuid) + "'");

            // Any difference in the checked-node view, whether in row count, a value or row order,
            // triggers DeleteZhengWenAndFinalFile.
            if (!CompareDataTable(dvSelectIsNeed.ToTable(), dvSelect_New.ToTable()))
            {
                BSTool.DeleteZhengWenAndFinalFile(this.cFileType,this.ClientGuid);
            }
        }

        /// <summary>
        /// 比较两个DataTable值是否相同
        /// </summary>
        /// <param name="dtA"></param>
        /// <param name="dtB"></param>
        /// <returns></returns>
        public bool CompareDataTable(DataTable dtA, DataTable dtB)
        {
            // Tables that differ in row or column count are unequal without comparing any cells.
            if (dtA.Rows.Count != dtB.Rows.Count || dtA.Columns.Count != dtB.Columns.Count)
            {
                return false;
            }

            // Cells are compared by position as strings, so row order matters: rows [a, b] against
            // [b, a] return false. DBNull and an empty string both compare as "".
            for (int i = 0; i < dtA.Rows.Count; i++)
            {
                for (int j = 0; j < dtA.Columns.Count; j++)
                {
                    if (!dtA.Rows[i][j].ToString().Equals(dtB.Rows[i][j].ToString()))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        #region 数据绑定
        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="list"></param>
        public virtual void BinaData(List<TBFileNode> list)
        {
            #region 设置编辑形式
            // Adds an ObjectListView decoration that draws a border on the cell being edited.
            this.olvTBFileNodes.AddDecoration(new EditingCellBorderDecoration(true));

            // Builds typed getters for each column's AspectName; the ViewFile getter set below
            // replaces the generated one for that column.
            new TypedObjectListView<TBFileNode>(this.olvTBFileNodes).GenerateAspectGetters();
            // Runs when the IsNeed checkbox is toggled. The list captured here is the same
            // instance that is bound to the view, so linked nodes change in the bound objects.
            this.olvColumnIsNeed.AspectPutter = delegate (object x, object newValue) {
                TBFileNode row = x as TBFileNode;
                //增加IsMustReq正确性检查
                if (row.IsMustReq != "是")
                {
                    // Optional chapters take the new check state as is.
                    row.IsNeed = (bool)newValue;
                }
                else
                {
                    // Mandatory chapters stay checked; the message explains why the click had no
                    // effect.
                    row.IsNeed = true;
                    MessageBox.Show("该章节必须编制投标文件，不能不选择！ ");
                }
                // This is called even for mandatory rows, but SetScanFileNodeIsNeed ignores rows
                // whose IsMustReq is 是.
                SetScanFileNodeIsNeed(list, newValue, row);


            };


            // Subitem indices follow the designer's column order: 1 XuHao, 2 NodeName, 3
            // IsNeedScanFile and 4 IsMustReq.
            this.olvTBFileNodes.RowFormatter = delegate (OLVListItem lvi)
            {
                //为含有特殊符号的字段设置颜色
                if (lvi.GetSubItem(4).Text == "是")   //必须响应的用红色显示
                {
                    lvi.GetSubItem(4).ForeColor = Color.Red;
                }

                if (lvi.GetSubItem(4).Text == "否")
                {
                    lvi.GetSubItem(2).ForeColor = Color.Red;
                }

                // Compares with the text "True", which is how the boolean aspect is shown.
                if (lvi.GetSubItem(3).Text == "True") //需要扫描矢量图的用黄色显示
                {
                    lvi.GetSubItem(3).ForeColor = Color.Yellow;
                }

                // A sequence number with a dot, for example 3.02, marks a child row. Its number is
                // blanked and its name turns blue, so only parent rows show a number.
                if (lvi.GetSubItem(1).Text.Contains('.'))
                {
                    lvi.GetSubItem(1).Text = "";
                    lvi.GetSubItem(2).ForeColor = Color.Blue;
                }
            };
            // Any ViewFile value other than the three labels becomes "", so the mapped renderer
            // only gets keys it knows.
            this.olvColumnViewFile.AspectGetter = delegate (object row)
            {
                return ((TBFileNode)row).ViewFile == "记事本" ? "记事本" : ((TBFileNode)row).ViewFile == "显隐" ? "显隐" : ((TBFileNode)row).ViewFile == "切换" ? "切换" : "";
            };

            // Removing the handler before adding it keeps one subscription, even if BinaData is
            // called again on the same form.
            this.olvTBFileNodes.CellClick -= new EventHandler<CellClickEventArgs>(olvTBFileNodes_CellClick);
            this.olvTBFileNodes.CellClick += new EventHandler<CellClickEventArgs>(olvTBFileNodes_CellClick);
            #endregion
            // Objects are set before the sort column and grouping are configured, because
            // BuildGroups works on the loaded objects.
            this.olvTBFileNodes.SetObjects(list);
            this.olvTBFileNodes.PrimarySortColumn = this.olvColumnSort;
            this.olvTBFileNodes.SortGroupItemsByPrimaryColumn = true;
            this.olvTBFileNodes.ShowHeaderInAllViews = true;
            // Groups by the hidden Sort column without ordering the groups, and orders items
            // within each group by XuHao, ascending.
            this.olvTBFileNodes.BuildGroups(this.olvColumnSort, SortOrder.None, this.olvColumnXuHao, SortOrder.Ascending, this.olvColumnXuHao, SortOrder.Ascending);
        }

        /// <summary>
        /// Keeps parent and child check states in step. Mandatory rows are never changed, and only
        /// NetMaterial and TBDisplayContentOnlyPrint rows start linking.
        /// </summary>
        private static void SetScanFileNodeIsNeed(List<TBFileNode> list, object newValue, TBFileNode row)
        {
            // 如果选中或取消选中 电子文件节点, 则相同编码的电子文件节点和矢量图都需要联动
            if (row.DisplayType.Equals("NetMaterial") && row.IsMustReq != "是")
            {
                // For a NetMaterial parent with XuHao 3, every node whose sequence text has a dot
                // and starts with "3", such as 3.01 or 3.02, is set to the parent's new state.
                foreach (TBFileNode model in list)
                {
                    string strXuHao = Convert.ToString(model.XuHao);

                    // The integer part before the dot is compared as text with the row's XuHao, so
                    // this only matches when the parent's sequence number shows no decimals.
                    if (strXuHao.Contains('.') && strXuHao.Substring(0, strXuHao.IndexOf('.')).Equals(Convert.ToString(row.XuHao)) && !strXuHao.Equals(row.XuHao))
                    {
                        //如果含有小数点，并且小数点的整数相同
                        if (!((bool)newValue))//如果选中或取消选中 电子文件节点, 则相同编码的电子文件节点和矢量图都需要联动
                        {
                            model.IsNeed = false;
                        }
                        else
                        {
                            model.IsNeed = true;
                        }
                    }

                }
            }

            // 矢量图选中不选中，和电子文件联动
            else if (row.DisplayType.Equals("TBDisplayContentOnlyPrint") && row.IsMustReq != "是")
            {
                // Casting to int drops the decimal part, so 3.02 and 3 share the key 3.
                int intXuHao = (int)row.XuHao;

                // Checking a child, for example 3.02, checks the parent 3: the first node with the
                // same integer part and no dot in its text.
                if ((bool)newValue == true)
                {
                    foreach (TBFileNode model in list)
                    {
                        if ((int)model.XuHao == (int)row.XuHao && !Convert.ToString(model.XuHao).Contains('.'))
                        {
                            model.IsNeed = true;
                            break;
                        }
                    }
                }
                else
                { 
                    //当矢量图取消选中的时候, 判断相同节点的矢量图选中个数
                    bool IsExistsSelected = false;
                    TBFileNode zbodel = null;
                    // Unchecking a child keeps the parent checked only if some other child with
                    // the same integer part is still checked.
                    foreach (TBFileNode model in list)
                    {
                        string strXuHao = Convert.ToString(model.XuHao);

                        // The parent is recorded when it is met. The loop stops at the first other
                        // checked sibling, so the parent has to come before that sibling in the
                        // list, which InitData's FileCatalog order provides; otherwise zbodel is
                        // still null below.
                        if (!strXuHao.Contains('.') && (int)model.XuHao == intXuHao)
                        {
                            zbodel = model;
                        }
                        else if (strXuHao.Contains('.') && (int)model.XuHao == intXuHao && model.XuHao != row.XuHao && model.IsNeed == true)
                        {
                            IsExistsSelected = true;
                            break;
                        }
                    }
                    if (IsExistsSelected)
                    {
                        zbodel.IsNeed = true;                       
                    }
                    else
                    {
                        zbodel.IsNeed = false;
                    }
                }
                
            }
        }

        /// <summary>
        /// 添加需要的目录
        /// </summary>
        /// <param name="dvCopy"></param>
        public virtual void AddAllNode(DataView dvCopy)
        {
            //得到所有根节点
            dvCopy.RowFilter = "ISCatalogParent='是'";

            // The caller resets the shared view's filter after this method, because the filters
            // set here stay on it.
            if (dvCopy.Count == 0)
            {
                throw new EpToolException("无法获得投标章节目录树的投标部分", EpToolException.ExceptionType.Exception);
            }

            // Only the first matching root row is used; chapters under any other root are not
            // seeded.
            string str = Convert.ToString(dvCopy[0]["FileCatalog"]);// 获取目录编号

            //得到所有 编号前缀匹配根节点里面的数据
            dvCopy.RowFilter = "(IsFixContent='是' OR IsFixContent='否') AND FileCatalog Like '" + str + ".%' AND FileCatalog<>'" + str + "' AND ISCatalogParent='否' ";

            // Rows must have IsFixContent 是 or 否, must not be parents, and must sit under the root
            // code. With root 2, the pattern '2.%' matches 2.01 and 2.01.03 but not 20.1.
            DB_ZBGL_TBFileNodes dbZBGL_TB = new DB_ZBGL_TBFileNodes();

            #region 执行
            ZBGL_TBFileNodes model = null;
            // Each matching row is stored as checked, so a new client starts with every seeded
            // chapter selected. NodeCode and IsMustReq are not set here.
            foreach (DataRowView drv in dvCopy)
            {
                //添加数据
                model = new ZBGL_TBFileNodes();
                model.ClientGuid = ClientGuid;
                model.TemplateRowGuid = Convert.ToString(drv["TemplateRowGuid"]);
                model.RowGuid = Guid.NewGuid().ToString();
                model.NodeName = Convert.ToString(drv["DisplayContent"]);
                model.IsNeed = "1";
                dbZBGL_TB.Add(model);
            }
            #endregion
        }
        #endregion

        #region 工具方法
        /// <summary>
        /// 如果是必须响应文件，控件之前进行的判断
        /// </summary>
        /// <param name="IsMustReq">是否必须响应</param>
        /// <returns></returns>
        public string IsMustReq_Value2Text(string IsMustReq)
        {
            // Only "1" maps to 是; null or any other value gives 否.
            if (IsMustReq == "1")
            {
                return "是";
            }
            else
            {
                return "否";
            }
        }

        /// <summary>
        /// 如果是必须响应文件，在控件之后进行的判断
        /// </summary>
        /// <param name="IsMustReq">是否必须响应</param>
        /// <returns></returns>
        protected string IsMustReq_Text2Value(string IsMustReq)
        {
            // Only the exact text 是 gives "1"; every other value, null included, gives "0".
            if (IsMustReq == "是")
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Each single quote is doubled, so a'b becomes a''b inside a quoted SQL literal. Null
            // stays null, and null adds nothing when concatenated into the query.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 文件处理
        /// <summary>
        /// 查看文件
        /// </summary>
        /// <param name="node">选中的项</param>
        /// <param name="ViewFileStyle">展示的文件类型</param>
        public virtual void ShowFile(TBFileNode node, string ViewFileStyle)
        {
            #region 处理双击

            // The click time is taken first, so it can be compared with the previous click before
            // dt_Last is overwritten.
            DateTime dt_ShowFileTime = System.DateTime.Now;

            // The year 1990 only comes from the field's initial value, so this branch runs on the
            // first click alone.
            if (dt_Last.Year == 1990)
            {
                dt_Last = System.DateTime.Now;
            }
            else
            {
                TimeSpan ts_Dif = dt_ShowFileTime - dt_Last;
                dt_Last = System.DateTime.Now;
                // dt_Last is updated even for ignored clicks. With clicks at 0 s, 1.5 s and 3.0 s,
                // the second and third are both ignored, because each gap is under 2 seconds.
                if (ts_Dif.TotalSeconds < 2)
                {
                    return;
                }
            }
            #endregion

            // The 显隐 branch shows template XML or a PDF; the 记事本 branch below always rebuilds a
            // read-only PDF.
            if (ViewFileStyle == "显隐")
            {

                #region 针对电子文件进行的查看
                //先处理文件

                FileOpi.CreateDir(GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\tbcontent\\", false);//文件夹不会重复

                //根据是否需要电子印章采用不同的文件名
                string strFilePath = "";
                // The file name depends on content type: yuanshitu and 显隐 use
                // <TemplateRowGuid>.xml, YinZhang uses <TemplateRowGuid>qz.pdf, and all others use
                // <TemplateRowGuid>.pdf.
                if (node.Content_ContentType == "yuanshitu" || node.Content_ContentType == "显隐")
                {
                    strFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\FromTBTemplate\" + node.TemplateRowGuid + ".xml";
                }
                else if (node.Content_ContentType == "YinZhang")
                {
                    strFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\FromTBTemplate\" + node.TemplateRowGuid + "qz.pdf";
                }
                else
                {
                    strFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\FromTBTemplate\" + node.TemplateRowGuid + ".pdf";
                }
                // An existing file is reused. It is only written from the TBDisplayContent column
                // when missing, and an EpToolException from CreateTemplateFile is not caught in
                // this branch.
                if (!File.Exists(strFilePath))
                {
                    CreateTemplateFile(node, strFilePath, "TBDisplayContent");
                }

                // If the file still does not exist, this branch does nothing more.
                if (File.Exists(strFilePath))
                {
                    //文件里面去掉servletUrl
                    if (node.Content_ContentType == "YinZhang")
                    {
                        //打开PDF文档
                        frmSignature f = new frmSignature(strFilePath);
                        // The signature dialog is modal. The PDF is closed and the form disposed
                        // after it returns, and the method ends without running the XML handling
                        // below.
                        f.ShowDialog();
                        f.CloseOpenPDFFile();
                        f.Dispose();
                        f.Close();
                        return;
                    }
                    else
                    {
                        // The file is read as text and rewritten, so every later view reads the
                        // edited version.
                        string strXml = File.ReadAllText(strFilePath);
                        // The lazy match runs from "servletModuleName": to the first comma, and
                        // the value is replaced with an empty string.
                        Regex regS = new Regex("\"servletModuleName\":.+?,");
                        strXml = regS.Replace(strXml, "\"servletModuleName\":\"\",");

                        Regex reg = new Regex(@"<\d+?>");
                        foreach (Match ma in reg.Matches(strXml))
                        {
                            if (ma.Value.Contains("></") || ma.Value.Contains("'"))
                            {

                            }
                            else
                            {
                                strXml = strXml.Replace(ma.Value, "<></none>");
                            }
                        }


                        // The old file is deleted and a new one created. UTF-8 is used when the
                        // text contains ServletModuleName, otherwise the system default encoding.
                        File.Delete(strFilePath);
                        if (strXml.Contains("ServletModuleName"))
                        {
                            FileStream fs = File.Create(strFilePath);
                            byte[] buffer = System.Text.UTF8Encoding.UTF8.GetBytes(strXml);
                            fs.Write(buffer, 0, buffer.Length);
                            fs.Close();

                        }
                        else
                        {
                            FileStream fs = File.Create(strFilePath);
                            byte[] buffer = System.Text.Encoding.Default.GetBytes(strXml);
                            fs.Write(buffer, 0, buffer.Length);
                            fs.Close();

                        }

                        // Non-material node types pass an empty table to the viewer.
                        DataTable dt = new DataTable();
                        // For both material display types, an empty query result shows an error
                        // and opens no viewer.
                        if (node.DisplayType == "NetMaterial" || node.DisplayType == "BuKeXiuGai_NetMaterial")
                        {
                            dt = new DBHelper().Query_Table("SELECT * FROM ZBGL_TBStandardMaterial where TBFileNodeName='" + SqlEscape(ClientGuid) + "'");
                            if (dt.Rows.Count == 0)
                            {
                                MsgBox.ShowError("该章节没有电子文件证明材料");
                                return;
                            }
                        }


                        // The viewer gets the material rows and the path of the file that was just
                        // rewritten.
                        TBYLBFrm tempFrm = new TBYLBFrm(dt, strFilePath);

                        tempFrm.Text = "zbformshow";
                        tempFrm.Shadow = true;
                        tempFrm.ShowDialog();
                    }

                    #endregion
                }
            }

            // Any existing file is deleted first, so the PDF is always rebuilt from the
            // TBDisplayContentOnlyRead column before it opens.
            if (ViewFileStyle == "记事本")
            {
                #region 针对电子文件进行的查看
                //先处理文件
                //文件夹不会重复
                FileOpi.CreateDir(GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\tbcontent\\", false);

                string strFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\FromTBTemplate\" + node.TemplateRowGuid + ".pdf";

                try
                {
                    #region 文件处理
                    // A failed delete is taken to mean the file is in use; the user is warned and
                    // nothing opens.
                    try
                    {
                        //如果文件存在先删除
                        if (File.Exists(strFilePath))
                        {
                            File.Delete(strFilePath);
                        }
                    }
                    catch
                    {
                        MsgBox.ShowWarning("文件可能被其他占用,请关闭电子签章系统;\r\n或者删除当前章节目录以及相关文件!");
                        return;
                    }
                    #endregion

                    CreateTemplateFile(node, strFilePath, "TBDisplayContentOnlyRead");

                    // Opens the PDF with the program the shell has registered for that file type.
                    Process.Start(strFilePath);
                }

                catch (Exception ea)
                {
                    // Any other failure, including the EpToolException from CreateTemplateFile, is
                    // shown in a message box instead of being passed up.
                    MessageBox.Show("error1" + ea.Message);
                }

                #endregion
            }

        }


        /// <summary>
        /// 创建文件
        /// </summary>
        /// <param name="node">选中的项</param>
        /// <param name="strFilePath">文件路径</param>
        /// <param name="UseFieldName">查看非必须响应或者必须响应文件</param>
        public static void CreateTemplateFile(TBFileNode node, string strFilePath, string UseFieldName)
        {
            // Uses the template table's shared DefaultView and leaves its RowFilter set to this
            // TemplateRowGuid afterwards.
            DataView dv = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBTemplate_TBFileNode"].DefaultView;
            dv.RowFilter = "TemplateRowGuid='" + node.TemplateRowGuid + "'";


            if (dv.Count > 0)
            {
                // UseFieldName selects which content column supplies the bytes, either
                // TBDisplayContent or TBDisplayContentOnlyRead.
                byte[] somebyte = dv[0][UseFieldName] as byte[];
                // An empty byte array throws, as a missing template row does, so no empty file is
                // written.
                if (somebyte.Length != 0)
                {
                    File.WriteAllBytes(strFilePath, (dv[0][UseFieldName] as byte[]));
                }
                else
                {
                    throw new EpToolException("节点没有文件,请到后台完善", EpToolException.ExceptionType.Exception);
                }
            }
            else
            {
                throw new EpToolException("节点没有文件,请到后台完善", EpToolException.ExceptionType.Exception);
            }
        }

        /// <summary>
        /// 显示上传文件
        /// </summary>
        /// <param name="node"></param>
        protected virtual void ShowUpFile(TBFileNode node)
        {
            //点击上传行捕获事件
            if (node.IsNeed == false)
            {
                // Upload is refused for unchecked chapters; the dialog opens only for chapters
                // marked to be prepared.
                EpMsgBox.ShowInformation("该章节选择为不制作投标响应文件,请确认后完善");
                return;
            }
            // The upload dialog gets the chapter name, its template row and the client, and is
            // shown modally in the middle of the screen.
            frmTBFileNodesUploadFile tbupFile = new frmTBFileNodesUploadFile()
            {
                NodeName = node.NodeName,
                TemplateRowGuid = node.TemplateRowGuid,
                ClientGuid = this.ClientGuid
            };
            tbupFile.StartPosition = FormStartPosition.CenterScreen;
            tbupFile.ShowDialog();
        }
        #endregion

        #region 事件
        /// <summary>
        /// 点击投标文件目录或者双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void olvTBFileNodes_CellClick(object sender, CellClickEventArgs e)
        {
            #region 对文件进行操作
            if (e.Column == this.olvColumnViewFile)
            {
                ////点击目录捕获事件
                string filetype = this.olvTBFileNodes.Items[e.RowIndex].SubItems[e.ColumnIndex].Text;
                // The action depends on the cell's displayed text, not the model, so it matches
                // what the ViewFile aspect getter produced.
                if (filetype == "显隐" || filetype == "记事本")
                {
                    ShowFile((TBFileNode)e.Model, filetype);
                }
                else if (filetype == "切换")
                {
                    // A 切换 cell opens the upload dialog instead of a file.
                    ShowUpFile((TBFileNode)e.Model);
                }
            }
            #endregion

            #region 展示目录文件内容
            // Only scan cells showing "True" open the material display; false cells ignore clicks.
            if (e.Column == this.olvColumnIsNeedScanFile)
            {
                if (this.olvTBFileNodes.Items[e.RowIndex].SubItems[e.ColumnIndex].Text == "True")
                {
                    ShowDisplay((TBFileNode)e.Model);
                }
            }
            #endregion
        }
        /// <summary>
        /// 展示目录文件的详细内容
        /// </summary>
        /// <param name="node"></param>
        protected void ShowDisplay(TBFileNode node)
        {

            #region 加载图片模板规范表头

            // Looks up the template row whose TemplateRowGuid equals the node's FileCatalog, on
            // the shared view, leaving that filter in place.
            DataView dvCopy = this.dtZBTemplate_TBFileNode.DefaultView;
            dvCopy.RowFilter = "TemplateRowGuid = '" + node.FileCatalog + "'";

            // With no matching row, HeadClass is a default pair whose key and value are both null.
            KeyValuePair<string, string> tsrCodeType = new KeyValuePair<string, string>();
            if (dvCopy.Count > 0)
            {
                tsrCodeType = new KeyValuePair<string, string>(Convert.ToString(dvCopy[0]["NodeCode"]), Convert.ToString(dvCopy[0]["DisplayContent"]));
            }
            #endregion

            // The form comes from ControlMethod by name, gets the node's display type, the client
            // and the header pair, and is shown modally.
            NetMaterial_Display win = ControlMethod.GetFormFromHash("NetMaterial_Display") as NetMaterial_Display;

            win.DisplayType = node.DisplayType;
            win.ClientGuid = this.ClientGuid;
            win.HeadClass = tsrCodeType;
            win.ShowDialog();
        }
        #endregion

    }
}
