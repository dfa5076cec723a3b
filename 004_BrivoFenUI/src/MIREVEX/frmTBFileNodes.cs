using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using BrightIdeasSoftware;

using Alvorio.Data;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Common;
using BrivoFen.UI;
using BrivoFen.Bizlogic.Model;
using BrivoFen.Bizlogic.Logic;
using static BrivoFen.Bizlogic.ProcessEventArgs;


using System.Resources;
using System.IO;
using System.Diagnostics;
using System.Text.RegularExpressions;
using BrivoFen.UI.Alert;

namespace BrivoFen.UI.MIREVEX
{
    [ZBUIAttribute(true)]
    public class frmTBFileNodes : BaseForm
    {
       
        /// <summary>
        /// Rebuilt from scratch by InitData or InitDataZD and passed to BinaData. The
        /// ObjectListView holds these same TBFileNode instances, so edits made through the
        /// check-box columns appear here and in olvTBFileNodes.Objects alike.
        /// </summary>
        public List<TBFileNode> tbFileNodesList;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Source of the images that InitializeColumnShow maps onto the ViewFile and IsNeedScanFile
        /// columns.
        /// </summary>
        public ResourceManager resources_menubar = new System.Resources.ResourceManager(typeof(BrivoFen.Resource.MenuBar));
        /// <summary>
        /// Read once, when the form is constructed, from the template GlobalCache holds at that
        /// moment. It is null when that template has no ZBTemplate_TBFileNode table, and InitData,
        /// InitDataZD and InitQT check for that before use. Its DefaultView is shared, so each
        /// method here sets its own RowFilter before reading it.
        /// </summary>
        protected DataTable dtZBTemplate_TBFileNode = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBTemplate_TBFileNode"];
        /// <summary>
        /// Time of the last ShowFile call. Year 1990 marks "not opened yet", so the first call
        /// passes the two-second guard in ShowFile.
        /// </summary>
        public DateTime dt_Last =new DateTime(1990, 1, 1, 0, 0, 0);
        public frmTBFileNodes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load handler wired in InitializeComponent. The progress bar advances from 20 to 60 to
        /// 80, and FireProcessEnd closes it after the list styling is applied.
        /// </summary>
        protected virtual void frmTBFileNodes_Load(object sender, EventArgs e)
        {
            GlobalCache.Instance.OnInitProcessBar("模板信息加载", "数据加载", 100, 20, SowType.MinutesStyle);
            //插入扩展投标文件
            QUAROVOExpandMenthod quaroVoExpandMenthod = new QUAROVOExpandMenthod();
            // CheckFB selects the extended composition. InsertTBFileNodes has to run before
            // InitDataZD, because it writes the section-detail and per-section technical rows that
            // InitDataZD then reads back by name.
            if (quaroVoExpandMenthod.CheckFB())
            {
                InsertTBFileNodes();
                //初始化扩展投标文件组成
                InitDataZD();
            }
            else
            {
                InitData();
            }
            GlobalCache.Instance.OnProcess("初始化其他材料", 60);
            // Runs even when the builder above returned early on a configuration error, so the
            // other-materials panel can still appear under an empty list.
            InitQT();

            GlobalCache.Instance.OnProcess("页面加载", 80);
            this.olvTBFileNodes.OwnerDraw = true;

            //Hot item styles
            this.olvTBFileNodes.UseHotItem = true;
            this.olvTBFileNodes.UseExplorerTheme = false;
            this.olvTBFileNodes.UseTranslucentHotItem = true;
            this.olvTBFileNodes.UseTranslucentSelection = true;
            HotItemStyle hotItemStyle1 = new HotItemStyle();
            hotItemStyle1.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            hotItemStyle1.ForeColor = System.Drawing.Color.Black;
            this.olvTBFileNodes.HotItemStyle = hotItemStyle1;
            
            // Forces a repaint so rows already drawn pick up the hot-item settings.
            this.olvTBFileNodes.Invalidate();
            
            GlobalCache.Instance.FireProcessEnd();
        }
        /// <summary>
        /// Override of the BaseForm hook; all persistence goes through the virtual Save, which
        /// subclasses can replace.
        /// </summary>
        public override void SaveEpForm()
        {
            Save();
        }
        public override void CloseEpForm()
        {
            // Save runs synchronously between OnInitProcessBar/OnProcess and FireProcessEnd, so
            // the bar stays up for the whole write.
            GlobalCache.Instance.OnInitProcessBar("数据保存", "保存中", 100, 0, SowType.MinutesStyle);
            GlobalCache.Instance.OnProcess("保存中...", 60);

            SaveEpForm();
            GlobalCache.Instance.FireProcessEnd();
        }

        #region 初始化数据
        /// <summary>
        /// Plain (non-extended) builder. Parents are template rows whose FileCatalog has no dot and
        /// whose DisplayType is not '10'. For each parent, its descendants are read from a copy of
        /// the table, given the client's stored selection and signing choice, and turned into
        /// TBFileNode rows in FileCatalog order; the finished list is then bound. Requires at least
        /// one DisplayType '10' row in the template; the first catalog among those marks the branch
        /// left to InitQT.
        /// </summary>
        protected virtual void InitData()
        {
            // On Vista and later the form switches to Segoe UI 9pt; the list keeps the font set
            // explicitly on it in the designer.
            if (ObjectListView.IsVistaOrLater)
            {
                this.Font = new System.Drawing.Font("Segoe UI", 9F);
            }
            //获得批量建立
            tbFileNodesList = new List<TBFileNode>();
            // Without the template table nothing is bound: tbFileNodesList stays empty and the
            // method returns after the message.
            if (dtZBTemplate_TBFileNode == null)
            {
                EpMsgBox.ShowError("模板信息(投标组成)配置出错，请联系管理员。");
                return;
            }
            DataView dv = dtZBTemplate_TBFileNode.DefaultView;
            // Clears any filter left on the shared DefaultView by earlier callers, so the seeding
            // below sees every template row.
            dv.RowFilter = "";
            //判断是否要加一个其他材料父节点
            DB_ZBGL_TBFileNodes TBFileNodes = new DB_ZBGL_TBFileNodes();
            // First visit for this client: no stored rows exist yet, so each template node outside
            // the other-materials branch is written with IsNeed '1'. AddAllNode changes
            // dv.RowFilter, which is why the filters are set again below.
            if (!TBFileNodes.Exists(" and ClientGuid='" + ClientGuid + "' "))//添加模板中的所有节点
            {
                AddAllNode(dv); 
            }
            //用于取子节点
            DataView dvCopy = dv.Table.Copy().DefaultView;
            dv.RowFilter = " DisplayType = '10' ";
            dv.Sort = "FileCatalog asc";//文件目录根据二级编码排序
            // First DisplayType '10' catalog in ascending order. Rows under it are excluded from
            // this list and left to the ucTBOtherNode control added by InitQT.
            string rootFilePath = Convert.ToString(dv[0]["FileCatalog"]);// 记录其他材料文件目录
            // Top-level parents are catalogs with no dot, such as '1', '2' or '3'.
            dv.RowFilter = " DisplayType <> '10' and FileCatalog not like '%.%' ";//找父节点
            dv.Sort = "FileCatalog asc";//文件目录根据二级编码排序
            double xuhao = 1;//记录父节点序号
            string IsMustReq = "";
            string NodeName = "";
            string ViewFile = "";
            bool isNeed = false;
            bool isNeedQianZhang = false;
            bool isDefultQianZhang = false;
            // Selection counts for all clients, fetched once. Inside the loop, RowFilter narrows
            // them to this client and template node, so there is no query per node.
            DataView dv_NeedTep = new DBHelper().Query("select count(1) as cnt,ClientGuid,TemplateRowGuid from ZBGL_TBFileNodes where IsNeed='1' group by ClientGuid,TemplateRowGuid").Tables[0].DefaultView;//获取必选节点
            // Stored signing choices of selected rows; when such a value is present and non-empty
            // it overrides the template default below.
            DataView dv_NeedTepQianZhang = new DBHelper().Query("select ClientGuid,TemplateRowGuid,IsNeedQianZhang from ZBGL_TBFileNodes where IsNeed='1'").Tables[0].DefaultView;//获取必选节点
            for (int i = 0; i < dv.Count; i++)
            {
                // Descendants of parent i. The pattern '2.%' matches '2.1' and '2.1.3' but not
                // '20.1', because the dot must follow the parent catalog directly. Rows under the
                // other-materials root are excluded.
                dvCopy.RowFilter = " FileCatalog like '" + dv[i]["FileCatalog"].ToString() + ".%' and DisplayType <> '10' and  FileCataLog not like '" + rootFilePath + ".%'";//找第二层节点

                // A string sort on FileCatalog puts each second-level row ('2.3') before its
                // third-level rows ('2.3.1'). The xuhao carry-over below depends on that order.
                dvCopy.Sort = " FileCatalog asc";//文件目录根据二级编码排序
                // Holds the XuHao of the last row added under this parent, so the extra pricing
                // row can follow it.
                double xuhao2 = 0;//记录子节点序号
                foreach (DataRowView drv_Node in dvCopy)
                {
                    // Template rows with isshow '0' are skipped, even when stored as selected.
                    if (drv_Node["isshow"].ToString() == "0")
                    {
                        continue;
                    }
                    string nodeCatalog = Convert.ToString(drv_Node["FileCatalog"]);
                    // The per-row flags are reset here because the variables are declared outside
                    // both loops.
                    isNeed = false;
                    ViewFile = "";
                    isNeedQianZhang = false;
                    isDefultQianZhang = false;


                    if (drv_Node["DisplayType"].ToString() == "10")//降序・有父节点和子节点
                    {
                        int cout = 0;
                        for (int j = 0; j < nodeCatalog.Length; j++)
                        {
                            if (nodeCatalog[j] == '.')
                            {
                                cout++;
                            }
                        }
                        if (cout >= 2)
                        {
                            continue;//不添加其他材料子节点的父节点
                        }
                    }

                    dv_NeedTep.RowFilter = "ClientGuid='" + ClientGuid + "' and TemplateRowGuid='" + Convert.ToString(drv_Node["RowGuid"]) + "'";
                    dv_NeedTepQianZhang.RowFilter = "ClientGuid='" + ClientGuid + "' and TemplateRowGuid='" + Convert.ToString(drv_Node["RowGuid"]) + "'";
                    // A node counts as selected when this client has at least one stored row for
                    // the template node with IsNeed '1'.
                    if (dv_NeedTep.Count > 0 && int.Parse(dv_NeedTep[0]["cnt"].ToString()) > 0)
                    {
                        isNeed = true;//判断是否为选中节点
                    }
                    // The first matching rule wins. DisplayType '25', or '24' with doc content,
                    // gives 'upword' (upload). Doc or htm Content gives 'word' or 'html'. Doc
                    // WordContent gives 'word'. Otherwise ViewFile stays empty and the renderer
                    // has no image mapped for it. Content types are compared in lower case.
                    if (Convert.ToString(drv_Node["DisplayType"]) == "25")
                    {
                        ViewFile = "upword";
                    }
                    else if (Convert.ToString(drv_Node["DisplayType"]) == "24"
                        && Convert.ToString(drv_Node["Content_ContentType"]).ToLower() == "doc")
                    {
                        ViewFile = "upword";
                    }
                    else if (Convert.ToString(drv_Node["Content_ContentType"]).ToLower() == "doc")
                    {
                        ViewFile = "word";
                    }
                    else if (Convert.ToString(drv_Node["Content_ContentType"]).ToLower() == "htm")
                    {
                        ViewFile = "html";
                    }
                    else if (Convert.ToString(drv_Node["WordContent_ContentType"]).ToLower() == "doc")
                    {
                        ViewFile = "word";
                    }
                    // Template value '1' becomes '必选'; any other value becomes '可选'.
                    IsMustReq = IsMustReq_Value2Text(Convert.ToString(drv_Node["IsMustReq"]));
                    // NodeName holds the parent row's name and is passed as the first constructor
                    // argument; the child's own name goes third.
                    NodeName = dv[i]["NodeName"].ToString();
                    double thisNodeXuHao = 0;
                    // Counts dots by the length difference after removing them: '2.3' has one dot
                    // and is second level, '2.3.4' has two.
                    if (nodeCatalog.Length - nodeCatalog.Replace(".", "").Length == 1)//二级节点
                    {
                        // Second level: XuHao is the part after the dot, so '2.3' gives 3 and
                        // '2.10' gives 10. The value is kept in xuhao for the third-level rows
                        // that follow.
                        xuhao = double.Parse(nodeCatalog.Substring(nodeCatalog.IndexOf(".") + 1));
                        thisNodeXuHao = xuhao;
                    }
                    else //三级节点
                    {
                        // Third level: the last segment is appended to the carried xuhao, so
                        // '2.3.4' after '2.3' gives '3' + '.4' = 3.4. RowFormatter later blanks
                        // any XuHao text that contains a dot.
                        thisNodeXuHao = double.Parse(Convert.ToString(xuhao) + nodeCatalog.Substring(nodeCatalog.LastIndexOf(".")));
                    }
                    xuhao2 = thisNodeXuHao;


                    // Signing: a non-empty stored IsNeedQianZhang for this client and node
                    // decides. Otherwise the template's IsNeedQianZhang '1' turns signing on.
                    if (dv_NeedTepQianZhang.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(dv_NeedTepQianZhang[0]["IsNeedQianZhang"].ToString()))
                        {
                            if (dv_NeedTepQianZhang[0]["IsNeedQianZhang"].ToString().Equals("1"))
                            {
                                isNeedQianZhang = true;
                            }
                            else
                            {
                                isNeedQianZhang = false;
                            }
                        }
                        else
                        {
                            if (drv_Node["IsNeedQianZhang"].ToString().Equals("1"))
                            {
                                isNeedQianZhang = true;
                            }
                        }

                    }
                    else
                    {
                        if (drv_Node["IsNeedQianZhang"].ToString().Equals("1"))
                        {
                            isNeedQianZhang = true;
                        }
                    }

                    // isDefultQianZhang mirrors the template's own flag. The QianZhang putter in
                    // BinaData uses it to keep a required signing flag from being cleared once it
                    // is set.
                    if (drv_Node["IsNeedQianZhang"] != null)
                    {
                        if (drv_Node["IsNeedQianZhang"].ToString().Equals("1"))
                        {
                            isDefultQianZhang = true;
                        }
                        else
                        {
                            isDefultQianZhang = false;
                        }
                    }
                    TBFileNode Node = new TBFileNode(NodeName, thisNodeXuHao, Convert.ToString(drv_Node["NodeName"]), IsMustReq, isNeed, Convert.ToString(drv_Node["RowGuid"]), Convert.ToString(drv_Node["NodeCode"]), ViewFile, isNeedQianZhang, isDefultQianZhang);
                    Node.IsNeedQianZhang = isNeedQianZhang;
                    Node.IsDefultQianZhang = isDefultQianZhang;
                    Node.DisplayType = Convert.ToString(drv_Node["DisplayType"]);
                    Node.Content_ContentType = Convert.ToString(drv_Node["Content_ContentType"]);
                    Node.FileCatalog = Convert.ToString(drv_Node["FileCatalog"]);
                    // Scan-file rows: IsNeedScanFile is set only when ScanFileClass contains 'A'
                    // and the scan template has codes under it. A three-character class such as
                    // 'A12' matches five-character NodeCodes starting with 'A12'; any other length
                    // matches four-character codes.
                    if ("24".Equals(Convert.ToString(drv_Node["DisplayType"])))//扫描件文件
                    {
                        DataTable scanFileTable = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbScanFile_Temp"];//扫描件模板不存在
                        if (scanFileTable == null)
                        {
                            EpMsgBox.ShowError("模板信息(扫描件挑选)配置出错，请联系管理员。");
                            // Returns without BinaData, so rows gathered so far are not shown.
                            return;
                        }
                        DataView scanDv = scanFileTable.DefaultView;
                        scanDv.RowFilter = "";
                        scanDv.Sort = " netType asc ";//根据扫描文件类型设置的排序，然后放上去，在放上去之前做判断
                        if (drv_Node["ScanFileClass"].ToString().Length == 3)
                        {
                            scanDv.RowFilter = " NodeCode like '" + drv_Node["ScanFileClass"].ToString() + "%' and len(nodecode)=5";
                        }
                        else
                        {
                            scanDv.RowFilter = " NodeCode like '" + drv_Node["ScanFileClass"].ToString() + "%' and len(nodecode)=4";
                        }

                        if (drv_Node["ScanFileClass"].ToString().Contains("A") && scanDv.Count > 0)
                        {
                            Node.IsNeedScanFile = true;
                        }
                        else
                        {
                            Node.IsNeedScanFile = false;
                        }

                    }
                    else
                    {
                        Node.IsNeedScanFile = false;
                    }
                    tbFileNodesList.Add(Node);
                }

                // After the children of a pricing parent ('报价文件' or '报价部分'), one '子标段报价表' row is
                // added when the extended value '子标段报价' is '1'. Its XuHao is the last child's plus
                // 1 (3 becomes 4, 4.3 becomes 5.3). Its signing follows '子标段报价表是否需要签章'; when that
                // value is neither '1' nor '0', the last child's flag is kept.
                if (dv[i]["NodeName"].ToString().Equals("报价文件")||dv[i]["NodeName"].ToString().Equals("报价部分"))
                {
                    string signset = new BiaoDuanInfoEx().GetExValue("子标段报价");
                    if (signset.Equals("1"))
                    {
                        string childBaoJiaNeedQian=new BiaoDuanInfoEx().GetExValue("子标段报价表是否需要签章");
                        if (childBaoJiaNeedQian.Equals("1"))
                        {
                            isNeedQianZhang = true;
                             
                        }
                        else if(childBaoJiaNeedQian.Equals("0"))
                        {
                            isNeedQianZhang = false;
                        }
                        // Built as required and ticked, with key argument '1', ViewFile 'show' and
                        // DisplayType '36'. A click on its icon opens frmShowItem, and Save writes
                        // its signing choice into the extended info.
                        TBFileNode Node1 = new TBFileNode(NodeName, xuhao2 = xuhao2 + 1, "子标段报价表", "必选", true, "1", "", "show", isNeedQianZhang, isDefultQianZhang);
                        Node1.DisplayType = "36";
                        tbFileNodesList.Add(Node1);
                    }
                }
            }
            // Binding must come after the list is complete; BinaData also installs the putters,
            // which act on this same list.
            BinaData(tbFileNodesList);
            InitializeColumnShow(tbFileNodesList);
        }

        protected virtual void InitializeColumnShow(List<TBFileNode> tbFileNodesList)
        {
            // MappedImageRenderer looks the cell's aspect value up in this key/image array. Keys
            // have to match the strings returned by the ViewFile AspectGetter in BinaData.
            olvColumnViewFile.Renderer = new BrightIdeasSoftware.MappedImageRenderer(new object[] {
                "html", resources_menubar.GetObject("html16"),
                "word", resources_menubar.GetObject("word16"),
                "upword", resources_menubar.GetObject("upword16"),
                "show", resources_menubar.GetObject("html16")});
            olvColumnViewFile.Renderer = new BrightIdeasSoftware.MappedImageRenderer(new object[] {
                "html", resources_menubar.GetObject("html16"),
                "word", resources_menubar.GetObject("word16"),
                "upword", resources_menubar.GetObject("upword16"),
                "ShowZDBDInfo", resources_menubar.GetObject("html16")});
            // Only the value true is mapped, so rows whose IsNeedScanFile is false show no image
            // in this column.
            olvColumnIsNeedScanFile.Renderer = new BrightIdeasSoftware.MappedImageRenderer(new object[] {
                true, resources_menubar.GetObject("openTool")
                });  
        }

        /// <summary>
        /// 初始化其他材料节点
        /// </summary>
        public virtual void InitQT()
        {
            // The other-materials control works on the same client and file type as this form, and
            // is filled from the template view.
            ucTBOtherNode other = new ucTBOtherNode();
            other.Dock = DockStyle.Fill;
            other.ClientGuid = this.ClientGuid;
            other.cFileType = cFileType;
            //设置数据源，绑定控件
            if (dtZBTemplate_TBFileNode == null)
            {
                EpMsgBox.ShowError("模板信息(扫描件挑选)配置出错，请联系管理员。");
                return;
            }

            DataView dv = dtZBTemplate_TBFileNode.DefaultView;
            other.InitOtherFileTemplate(dv);
            other.ShowOtherFile();
            // Docked into the lower split panel, under the list in Panel1.
            this.scTBNodes.Panel2.Controls.Add(other);
        }
        #endregion
       
        //保存
        public virtual void Save()
        {
            //校验投标文件组成里有没有勾选正文，处理后续操作
            DB_ZBGL_TBFileNodes TBFileNodes = new DB_ZBGL_TBFileNodes();
            // The first pass compares the list with the rows stored before saving. A ticked node
            // with no stored row, or an unticked node that has one, calls BSTool.DeleteFinalFile
            // once and ends the pass. dvNeedBefore captures the selected rows for the comparison
            // at the end.
            DataView dvBefore = TBFileNodes.Select("and ClientGuid='" + ClientGuid + "' ");//判断新老配置是否相同 (防止页面加载谈框过程中点击“下一步”按钮操作太快！)
            DataView dvNeedBefore = TBFileNodes.SelectIsNeedNode("and ClientGuid='" + ClientGuid + "' ");
            // Nothing is written when the list was never bound, for example when InitData stopped
            // on a configuration error.
            if (this.olvTBFileNodes.Objects == null)
            {
                return;
            }
            foreach (object obj in this.olvTBFileNodes.Objects)
            {
                TBFileNode node = obj as TBFileNode;
                dvBefore.RowFilter = " TemplateRowGuid ='" + node.TemplateRowGuid + "' ";
                QUAROVOExpandMenthod quaroVoExpandMenthod = new QUAROVOExpandMenthod();
                // Extended rows created by InsertTBFileNodes can have an empty TemplateRowGuid, so
                // they are matched by RowGuid instead.
                if(quaroVoExpandMenthod.CheckFB() && string.IsNullOrEmpty(node.TemplateRowGuid))
                {
                    dvBefore.RowFilter = " RowGuid ='" + node.RowGuid + "' ";//判断一级节点是否已存在，若存在则不做操作
                }
                // A ticked node that is already stored needs no action in this pass.
                if (node.IsNeed == true)//若有变正文节点则删除最终文件
                {
                    if (dvBefore.Count == 0)
                    {
                        BSTool.DeleteFinalFile(cFileType, ClientGuid);
                        break;

                    }
                    continue;
                }
                else if (node.IsNeed == false)
                {
                    if (dvBefore.Count > 0)//防止加载前点到下一步
                    {
                        BSTool.DeleteFinalFile(cFileType, ClientGuid);
                        break;
                    }
                }

            }

            //提交数据库Save保存之前全部执行一次，再按每行Save保存
            new DBHelper().ExecuteSql(" update ZBGL_TBFileNodes set IsNeed='0' where  ClientGuid='" + ClientGuid + "' ");
            foreach (object obj in this.olvTBFileNodes.Objects)
            {
                TBFileNode node = obj as TBFileNode;
                // Existence is checked per node by client and TemplateRowGuid; ticked extended
                // rows without a TemplateRowGuid are checked again by RowGuid below.
                bool isNodeExist = TBFileNodes.Exists(" and ClientGuid='" + ClientGuid + "'and TemplateRowGuid='" + node.TemplateRowGuid + "' ");

                if (node.IsNeed == true)
                {
                    QUAROVOExpandMenthod quaroVoExpandMenthod = new QUAROVOExpandMenthod();
                    if (quaroVoExpandMenthod.CheckFB() && string.IsNullOrEmpty(node.TemplateRowGuid))
                    {
                        isNodeExist = TBFileNodes.Exists(" and ClientGuid='" + ClientGuid + "'and RowGuid='" + node.rowGuid + "' ");//ZBGL_TBFileNodes表中是否存在该投标文件组成

                    }
                    //对存在的投标文件组成模板进行勾选   不存在则进行插入
                    if (isNodeExist)
                    {
                        // Ticked and stored: IsNeed '1' is set on the matching row, by RowGuid for
                        // extended rows without a template key and by TemplateRowGuid otherwise.
                        if (quaroVoExpandMenthod.CheckFB() && string.IsNullOrEmpty(node.TemplateRowGuid))
                        {
                            new DBHelper().ExecuteSql(" update ZBGL_TBFileNodes set IsNeed='1' where  ClientGuid='" + ClientGuid + "'and RowGuid='" + node.RowGuid + "' ");

                        }
                        else
                        {
                            new DBHelper().ExecuteSql(" update ZBGL_TBFileNodes set IsNeed='1' where  ClientGuid='" + ClientGuid + "'and TemplateRowGuid='" + node.TemplateRowGuid + "' ");
                        }
                    }
                    else
                    {
                        //增加节点设置时，对UpContent初始化

                        ZBGL_TBFileNodes dataForUpdate = new ZBGL_TBFileNodes();
                        // Ticked but not stored: a fresh row is inserted with a new RowGuid,
                        // copying the template key, name and code, and converting the required
                        // text back to '1' or '0'.
                        dataForUpdate.ClientGuid = ClientGuid;
                        dataForUpdate.TemplateRowGuid = node.TemplateRowGuid;
                        dataForUpdate.RowGuid = Guid.NewGuid().ToString();
                        dataForUpdate.NodeName = node.NodeName;
                        dataForUpdate.IsNeed = "1";
                        dataForUpdate.NodeCode = node.NodeCode;
                        dataForUpdate.IsMustReq = IsMustReq_Text2Value(node.IsMustReq);
                        TBFileNodes.Add(dataForUpdate);
                    }

                    // The signing flag is written only for ticked nodes; unticked nodes keep the
                    // IsNeedQianZhang they had.
                    if (node.IsNeedQianZhang)
                    {
                        if (quaroVoExpandMenthod.CheckFB() && string.IsNullOrEmpty(node.TemplateRowGuid))
                        {
                            new DBHelper().ExecuteSql(" update ZBGL_TBFileNodes set IsNeedQianZhang='1' where  ClientGuid='" + ClientGuid + "'and RowGuid='" + node.RowGuid + "' ");
                        }
                        else
                        {
                            new DBHelper().ExecuteSql(" update ZBGL_TBFileNodes set IsNeedQianZhang='1' where  ClientGuid='" + ClientGuid + "'and TemplateRowGuid='" + node.TemplateRowGuid + "' ");
                        }
                    }
                    else if (node.IsNeedQianZhang == false)
                    {
                        new DBHelper().ExecuteSql(" update ZBGL_TBFileNodes set IsNeedQianZhang='0' where  ClientGuid='" + ClientGuid + "'and TemplateRowGuid='" + node.TemplateRowGuid + "' ");
                    }

                    // The sub-section pricing row's signing choice is also saved as the extended
                    // value '子标段报价表是否需要签章'. The value is updated when the key exists and added
                    // otherwise, and InitData reads it back on the next load.
                    if (node.NodeName.Equals("子标段报价表"))
                    {
                        string isNeedZibiaoduan = "";
                        if(node.IsNeedQianZhang==true)
                        {
                            isNeedZibiaoduan = "1";
                        }
                        else if (node.IsNeedQianZhang == false)
                        {
                            isNeedZibiaoduan = "0";
                        }
                        if (new BiaoDuanInfoEx().IsExKeyExit("子标段报价表是否需要签章"))
                        {
                            new BiaoDuanInfoEx().UpdateExValue("子标段报价表是否需要签章", isNeedZibiaoduan);
                        }
                        else
                        {
                            new BiaoDuanInfoEx().AddExInfo("子标段报价表是否需要签章", isNeedZibiaoduan);
                        }
                    }
                }
                // 取消之前选中又取消的
                else if (isNodeExist)
                {
                    // An unticked node that is stored is set to '0' again; the reset above has
                    // already done this for the whole client.
                    new DBHelper().ExecuteSql(" update ZBGL_TBFileNodes set IsNeed='0' where  ClientGuid='" + ClientGuid + "'and TemplateRowGuid='" + node.TemplateRowGuid + "' ");
                }
            
            }
            //在保存完投标文件组成后，插入父节点（和FlowItemMenu一样）
            BrivoFen.Bizlogic.Logic.SCFile scFile = BrivoFen.Bizlogic.Logic.SCFile.Instance;
            // Runs after all child rows for the client are written.
            scFile.InsertTBFileParentNode(ClientGuid);//插入父节点
            DataView dvAfter = TBFileNodes.SelectIsNeedNode("and ClientGuid='" + ClientGuid + "' ");
            // If the selected rows differ from the set captured before saving, both the main text
            // and final files are cleared. CompareDataTable compares by position, so the same rows
            // in a different order also count as a change.
            if (!CompareDataTable(dvNeedBefore.ToTable(), dvAfter.ToTable()))
            {
                BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
            }
        }

        /// <summary>
        /// 比较两个表是否相等
        /// </summary>
        /// <param name="dtA"></param>
        /// <param name="dtB"></param>
        /// <returns></returns>
        public bool CompareDataTable(DataTable dtA, DataTable dtB)
        {//先比较行数和列数
            // A mismatch in row or column count returns false at once. Otherwise cells are
            // compared as strings at the same row and column, and DBNull compares equal to an
            // empty string. Example: two tables each holding ('a','1') and ('b','0') are equal,
            // but swapping the two rows in one of them makes them unequal.
            if (dtA.Rows.Count != dtB.Rows.Count || dtA.Columns.Count != dtB.Columns.Count)
            {
                return false;
            }

            //按行，列比较，其中一个值不一样就返回错误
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

        /// <summary>
        /// Binds the list and sets up editing. Typed getters come first, then putters for the two
        /// check-box columns that enforce required choices and propagate to related scan-file rows,
        /// then a row formatter, the ViewFile getter and the click handler. Grouping is built last,
        /// after SetObjects.
        /// </summary>
        public virtual void BinaData(List<TBFileNode> list)
        {
            TypedObjectListView<TBFileNode> TBNodes = new TypedObjectListView<TBFileNode>(this.olvTBFileNodes);
            // Draws a border around the cell being edited.
            this.olvTBFileNodes.AddDecoration(new EditingCellBorderDecoration(true));
            // Generates getters from each column's AspectName on TBFileNode; the explicit ViewFile
            // getter assigned below replaces the generated one for that column.
            TBNodes.GenerateAspectGetters();
            this.olvColumnIsNeed.AspectPutter = (x, newValue) =>
                {
                    TBFileNode tbNode = x as TBFileNode;
                    // Required rows ('必选') cannot be unticked: the value is forced back to true
                    // and a message is shown. Other rows take the new check state before the
                    // scan-file propagation runs.
                    if (tbNode.IsMustReq != "必选")
                    {
                        tbNode.IsNeed = (bool)newValue;
                    }
                    else
                    {
                        tbNode.IsNeed = true;
                        MessageBox.Show("必选！");
                    }

                    //若投标文件组成为扫描件，则需要变化对应的扫描件挑选节点（list是页面节点）
                    SetScanFileNodeIsNeed(list, newValue, tbNode);
                };
            this.olvColumnQianZhang.AspectPutter = (x, newValue) =>
                {
                    TBFileNode tbNode = x as TBFileNode;
                    // A signing flag that is set and required by the template stays set, with a
                    // message. Otherwise the new value is taken, so a required flag that is
                    // currently clear can still be ticked. SetScanFileNodeIsNeed is then called
                    // with this signing value, so for scan-file rows it also moves related rows'
                    // IsNeed.
                    if (tbNode.IsNeedQianZhang && tbNode.IsDefultQianZhang)
                    {
                        tbNode.IsNeedQianZhang = true;
                        MessageBox.Show("必须签章！");
                    }
                    else
                    {
                        tbNode.IsNeedQianZhang = (bool)newValue;
                    }
                    //若点击投标文件组成为扫描件，则需要变化对应的扫描件挑选节点（list是页面节点）
                    SetScanFileNodeIsNeed(list, newValue, tbNode);
                };
            // Cells are read by sub-item index, which follows the Columns order set in
            // InitializeComponent: 0 Sort, 1 XuHao, 2 NodeName, 3 IsNeedScanFile, 4 QianZhang, 5
            // IsMustReq, 6 IsNeed, 7 ViewFile. Changing that order changes which cells these
            // checks read.
            this.olvTBFileNodes.RowFormatter = delegate(OLVListItem lvi)
            {
                if (lvi.GetSubItem(4).Text == "必选")//修改IsMustReq字段值
                {
                    lvi.GetSubItem(4).ForeColor = Color.Red;
                }
                if (lvi.GetSubItem(4).Text == "可选")//修改IsMustReq字段值
                {
                    lvi.GetSubItem(2).ForeColor = Color.Red;
                }
                if (lvi.GetSubItem(3).Text == "5")//扫描件文件
                {
                    lvi.GetSubItem(3).ForeColor = Color.Yellow;
                }

                // Third-level rows have a fractional XuHao such as 3.4. Their number is hidden and
                // their name is drawn blue, so only second-level rows show a number.
                if (lvi.GetSubItem(1).Text.Contains("."))
                {
                    lvi.GetSubItem(1).Text = "";
                    lvi.GetSubItem(2).ForeColor = Color.Blue;//文件名称为二级节点颜色
                }
            };
            // Passes through the five keywords known to the renderer and to the click handler; any
            // other ViewFile value becomes an empty string.
            this.olvColumnViewFile.AspectGetter = delegate(object row)
            {
                return ((TBFileNode)row).ViewFile == "html" ? "html" :
                       ((TBFileNode)row).ViewFile == "word" ? "word" :
                       ((TBFileNode)row).ViewFile == "upword" ? "upword" :
                       ((TBFileNode)row).ViewFile == "show" ? "show" :
                       ((TBFileNode)row).ViewFile == "ShowZDBDInfo" ? "ShowZDBDInfo" :
                       "";
            };

            // Removing the handler before adding it keeps a single subscription when BinaData runs
            // again on the same form.
            this.olvTBFileNodes.CellClick -= new System.EventHandler<BrightIdeasSoftware.CellClickEventArgs>(this.olvTBFileNodes_CellClick);
            this.olvTBFileNodes.CellClick += new System.EventHandler<BrightIdeasSoftware.CellClickEventArgs>(this.olvTBFileNodes_CellClick);

            this.olvTBFileNodes.SetObjects(list);
            this.olvTBFileNodes.PrimarySortColumn = olvColumnSort;
            this.olvTBFileNodes.SortGroupItemsByPrimaryColumn = true;
            this.olvTBFileNodes.ShowHeaderInAllViews = true;
            // Groups by the hidden olvColumnSort column and orders items inside each group by
            // XuHao ascending; second-level rows like 3 precede their third-level rows like 3.1.
            this.olvTBFileNodes.BuildGroups(this.olvColumnSort, SortOrder.None, this.olvColumnXuHao, SortOrder.Ascending, this.olvColumnXuHao, SortOrder.Ascending);//最后三个参数指定二级节点排序依据
        }

        /// <summary>
        /// Keeps related rows consistent after a check-box edit, matching rows through their XuHao
        /// text. For a non-required DisplayType '23' row, each row whose XuHao has a dot and whose
        /// integer part equals the edited XuHao takes the new value (editing 3 sets 3.1 and 3.2).
        /// For a non-required '24' row, ticking sets the dot-less row with the same integer part (3
        /// for 3.2); unticking leaves that row ticked only while another dotted sibling such as 3.1
        /// is still ticked.
        /// </summary>
        private static void SetScanFileNodeIsNeed(List<TBFileNode> list, object newValue, TBFileNode tbNode)
        {
            if (tbNode.DisplayType.Equals("23") && tbNode.IsMustReq != "必选")
            {
                foreach (TBFileNode node2 in list)
                {
                    string catalog = Convert.ToString(node2.XuHao);
                if (catalog.Contains(".") && catalog.Substring(0, catalog.IndexOf('.')).Equals(Convert.ToString(tbNode.XuHao)) && !catalog.Equals(tbNode.XuHao))
                        {
                            if ((bool)newValue)
                            {
                                node2.IsNeed = true;
                            }
                            else
                            {
                                node2.IsNeed = false;
                            }
                        }
                }
            }
            if (tbNode.DisplayType.Equals("24") && tbNode.IsMustReq != "必选")
            {
                // The integer part is taken by truncation: 3.2 gives 3.
                int xuhao = (int)tbNode.XuHao;

                if ((bool)newValue)
                {
                    foreach (TBFileNode node in list)
                    {
                        if ((int)node.XuHao == (int)tbNode.XuHao)
                        {
                            if (!Convert.ToString(node.XuHao).Contains("."))
                            {
                                node.IsNeed = true;
                                // Stops at the first dot-less row with that integer part.
                                break;
                            }
                        }
                    }
                }
                else
                {
                    bool isChildSelected = false;
                    TBFileNode tNode = null;
                    foreach (TBFileNode node in list)
                    {
                        string catalog = Convert.ToString(node.XuHao);
                        if (!catalog.Contains(".") && (int)node.XuHao == xuhao)
                        {
                            tNode = node;
                        }
                        else if (catalog.Contains(".") && (int)node.XuHao == xuhao && node.XuHao != tbNode.XuHao)
                        {
                            if (node.IsNeed == true)
                            {
                                isChildSelected = true;
                                break;
                            }
                        }
                    }
                    if (isChildSelected)
                    {
                        tNode.IsNeed = true;
                    }
                    else
                    {
                        tNode.IsNeed = false;
                    }
                }

            }

        }

        //构建其他材料节点
        public virtual void AddAllNode(DataView dvCopy)
        {
            // Seeds ZBGL_TBFileNodes for a client with one selected row per template node,
            // skipping the other-materials root and everything under it. Throws EpToolException
            // when the template has no DisplayType '10' row. dvCopy is left filtered, and callers
            // set their own filter afterwards.
            dvCopy.RowFilter = " DisplayType='10' ";
            if (dvCopy.Count == 0)
            {
                throw new BrivoFen.Bizlogic.Common.EpToolException("模板配置中投标文件组成配置错误，缺少其他材料父节点，请联系系统管理员！", EpToolException.ExceptionType.MsgError);
            }
            // Root catalog, for example '9'. The filter below drops '9', '9.1' and '9.1.2' but
            // keeps '90'.
            string rootFilePath = Convert.ToString(dvCopy[0]["FileCatalog"]);// 记录其他材料文件目录
            dvCopy.RowFilter = " FileCatalog <> '" +
                rootFilePath + "' and FileCatalog not like '" + rootFilePath + ".%' ";

            DB_ZBGL_TBFileNodes TBFileNodes = new DB_ZBGL_TBFileNodes();
            Form curFrm = this.Parent as Form;
            ZBGL_TBFileNodes dataForUpdate = null;
            foreach (DataRowView drv_Node in dvCopy)
            {
                // Each row gets a new RowGuid and points back to its template row through
                // TemplateRowGuid, which is the key InitData and Save look rows up by.
                dataForUpdate = new ZBGL_TBFileNodes();
                dataForUpdate.ClientGuid = this.ClientGuid;
                dataForUpdate.TemplateRowGuid = Convert.ToString(drv_Node["RowGuid"]);
                dataForUpdate.RowGuid = System.Guid.NewGuid().ToString();
                dataForUpdate.NodeName = Convert.ToString(drv_Node["NodeName"]);
                dataForUpdate.IsNeed = "1";
                TBFileNodes.Add(dataForUpdate);
            }
        }
        /// <summary>
        /// Converts the stored IsMustReq: only '1' gives '必选'; null, empty and any other value give
        /// '可选'.
        /// </summary>
        public string IsMustReq_Value2Text(string IsMustReq)
        {
            if (IsMustReq == "1")
            {
                return "必选";
            }
            else
            {
                return "可选";
            }
        }


        /// <summary>
        /// Inverse, used when Save inserts rows: only the exact text '必选' gives '1'; anything else
        /// gives '0'.
        /// </summary>
        protected string IsMustReq_Text2Value(string IsMustReq)
        {
            if (IsMustReq == "必选")
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }

        //显示文件
        public virtual void ShowFile(TBFileNode node, string ViewFileStyle)
        {
            // Calls within two seconds of the previous call are ignored, and dt_Last moves even
            // then. Example: calls at t = 0 s, 1.5 s and 3 s. The second is ignored; the third is
            // also ignored, because it comes only 1.5 s after the second.
            DateTime dt_Now = DateTime.Now;
            if (dt_Last.Year == 1990)
            {
                dt_Last = DateTime.Now;
            }
            else
            {
                TimeSpan span = dt_Now-dt_Last ;
                dt_Last = DateTime.Now;
                if (span.TotalSeconds < 2)
                {
                    return;
                }
            }
            // The two fixed image files in WorkDir\Temp are deleted before any document is opened.
            string pathOfDeleteFile = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\bg.jpg";
            if (File.Exists(pathOfDeleteFile))
            {
                File.Delete(pathOfDeleteFile);
            }
            pathOfDeleteFile = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\水印.jpg";
            if (File.Exists(pathOfDeleteFile))
            {
                File.Delete(pathOfDeleteFile);
            }
            // html view: a temporary copy is named after TemplateRowGuid, with an extension chosen
            // by Content_ContentType (htm or html gives .htm, pdf gives .pdf, anything else .doc).
            // It is written from the template's Content field if it is missing.
            if (ViewFileStyle == "html")
            {
                FileOpi.CreateDir(GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp", false);
                string strTempFilePath = "";
                if (node.Content_ContentType == "htm" || node.Content_ContentType=="html")
                {
                    strTempFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + node.TemplateRowGuid + ".htm";
                }
                else if (node.Content_ContentType == "pdf")
                {
                    strTempFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + node.TemplateRowGuid + ".pdf";
                }
                else
                {
                    strTempFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + node.TemplateRowGuid + ".doc";
                }
                if (!File.Exists(strTempFilePath))
                {
                    // CreateTemplateFile throws EpToolException when the template row is missing
                    // or its content is empty; this method does not catch it.
                    CreateTemplateFile(node, strTempFilePath, "Content");
                }
                if (File.Exists(strTempFilePath))
                {
                    // PDFs open in frmSignature and the method returns; the text processing below
                    // applies to the other types only.
                    if (node.Content_ContentType == "pdf")
                    {
                        frmSignature frm = new frmSignature(strTempFilePath);
                        frm.ShowDialog();
                        frm.CloseOpenPDFFile();
                        frm.Dispose();
                        frm.Close();
                        return;
                    }
                    //attention: 增加一个替换流程图路径的功能
                    string strContent = File.ReadAllText(strTempFilePath);
                    // Quoted values that start with '@' are emptied: src="@x" becomes src="".
                    Regex regex1 = new Regex("\"@([\\s\\S]*?)\"");
                    strContent = regex1.Replace(strContent, "\"\"");
                    // Each '@…<' run without quote characters in the remaining text is then cut
                    // back to '<', so '<p>@abc</p>' becomes '<p></p>'. string.Replace changes
                    // every occurrence of the matched text.
                    Regex regex = new Regex("@([\\s\\S]*?)<");

                    foreach (Match match in regex.Matches(strContent))
                    {
                        if (!match.Value.Contains("\"") && !match.Value.Contains("'"))
                        {
                            strContent = strContent.Replace(match.Value, "<");
                        }
                    }


                    // The file is rewritten in UTF-8 when the text mentions 'utf-8', and in the
                    // system's default encoding otherwise.
                    File.Delete(strTempFilePath);
                    if (strContent.Contains("utf-8"))
                    {
                        FileStream fs = File.Create(strTempFilePath);
                        Byte[] info = System.Text.Encoding.UTF8.GetBytes(strContent);
                        // 使用UTF-8字符格式编码字符串 
                        fs.Write(info, 0, info.Length);
                        fs.Close();
                    }
                    else
                    {
                        FileStream fs = File.Create(strTempFilePath);
                        Byte[] info = System.Text.Encoding.Default.GetBytes(strContent);
                        //使用系统默认编码格式
                        fs.Write(info, 0, info.Length);
                        fs.Close();
                    }

                    QUAROVOExpandMenthod quaroVoExpandMenthod = new QUAROVOExpandMenthod();
                    // AlterTBHyBDInfo may return a different file path; that path is opened
                    // instead only when it is non-empty and the file exists.
                    string path = quaroVoExpandMenthod.AlterTBHyBDInfo(strTempFilePath);

                    if (!string.IsNullOrEmpty(path) && File.Exists(path))
                    {
                        strTempFilePath = path;
                    }
                    // Process.Start hands the path to the shell, which opens it with the program
                    // associated with its extension.
                    Process.Start(strTempFilePath);
                }
            }
            else if (ViewFileStyle == "word")
            {
                // word view: the stored UpContent of the client's row for this template node is
                // used. If it is empty, the template's WordContent is used; if that is empty too,
                // the empty-document resource is used.
                FileOpi.CreateDir(GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp", false);
                string strTempFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + node.TemplateRowGuid + ".doc";
                // Reads the first matching stored row; one row per client and template node is
                // expected.
                byte[] oByte = new DBHelper().Query_Table("select * from ZBGL_TBFileNodes where ClientGuid='" + this.ClientGuid + "' and TemplateRowGuid='" + node.TemplateRowGuid + "' ").DefaultView[0]["UpContent"] as byte[];


          
                //模板中也插入Word。投标文件有些节点没有投标文件，需要从模板里边取。
                if (oByte == null || oByte.Length == 0)
                {                    
                    #region 从模板取
                    DataView dvNodeTBDoc = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBTemplate_TBFileNode"].DefaultView;
                    dvNodeTBDoc.RowFilter = " RowGuid='" + node.TemplateRowGuid + "' ";
                    if (dvNodeTBDoc.Count > 0)
                    {
                        byte[] oByteWordTemplateContent = dvNodeTBDoc[0]["WordContent"] as byte[];
                        if (oByteWordTemplateContent != null && oByteWordTemplateContent.Length != 0)
                        {
                            oByte = oByteWordTemplateContent;
                        }
                    }
                    #endregion
                }
                try
                {
                    try
                    {
                        // Deleting the old temporary copy fails while that file is still open
                        // elsewhere. The failure is reported and the method returns without
                        // saving.
                        if (File.Exists(strTempFilePath))
                        {
                            File.Delete(strTempFilePath);
                        }
                    }
                    catch
                    {
                        AlvorioWinLib.Common.MsgBox.ShowWarning("文件已经被打开，请先关闭原打开的文件后重试！");
                        return;
                    }
                    if (oByte == null || oByte.Length == 0)
                    {
                        // With no stored or template bytes, the empty-document resource is written
                        // so that a document file exists to open.
                        File.WriteAllBytes(strTempFilePath, BrivoFen.Resource.MenuBar.EmptyDoc);
                    }
                    else
                    {
                        File.WriteAllBytes(strTempFilePath, oByte);
                    }

                    // WaitWordExit is shown modally, and the code continues once that dialog
                    // closes. The file is then read back and saved through UpdateContent, which
                    // keeps the user's edits.
                    new WaitWordExit() { WordPath = strTempFilePath }.ShowDialog();
                    byte[] content = File.ReadAllBytes(strTempFilePath);
                    UpdateContent(content, " and ClientGuid='" + this.ClientGuid + "' and TemplateRowGuid='" + node.TemplateRowGuid + "' ", node.TemplateRowGuid);
                }
                catch (Exception ex)
                {
                    // Any other failure, including an empty file rejected by UpdateContent, ends
                    // here with a message and nothing more.
                    MessageBox.Show("打开文件出错:" + ex.Message);
                }
            }
            else if (ViewFileStyle == "upword")
            {
                // Upload style: same flow as 'word', except that the template fallback tries
                // WordContent and then Content. olvTBFileNodes_CellClick routes 'upword' to
                // ShowUpFile instead of here.
                FileOpi.CreateDir(GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp", false);
                string strTempFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + node.TemplateRowGuid + ".doc";
                byte[] oByte = new DBHelper().Query_Table("select * from ZBGL_TBFileNodes where ClientGuid='" + this.ClientGuid + "' and TemplateRowGuid='" + node.TemplateRowGuid + "' ").DefaultView[0]["UpContent"] as byte[];
                if (oByte == null || oByte.Length == 0)
                {
                    #region 从模板取
                    DataView dvNodeTBDoc = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBTemplate_TBFileNode"].DefaultView;
                    dvNodeTBDoc.RowFilter = " RowGuid='" + node.TemplateRowGuid + "' ";
                    if (dvNodeTBDoc.Count > 0)
                    {
                        byte[] oByteWordTemplateContent = dvNodeTBDoc[0]["WordContent"] as byte[];
                        if (oByteWordTemplateContent == null || oByteWordTemplateContent.Length == 0)
                        {
                            // Falls back to the Content field when WordContent is missing or
                            // empty.
                            oByteWordTemplateContent = dvNodeTBDoc[0]["Content"] as byte[];
                        }
                        if (oByteWordTemplateContent != null && oByteWordTemplateContent.Length != 0)
                        {
                            oByte = oByteWordTemplateContent;
                        }
                    }
                    #endregion
                }
                try
                {
                    try
                    {
                        if (File.Exists(strTempFilePath))
                        {
                            File.Delete(strTempFilePath);
                        }
                    }
                    catch
                    {
                        AlvorioWinLib.Common.MsgBox.ShowWarning("文件已经被打开，请先关闭原打开的文件后重试！");
                        return;
                    }
                    if (oByte == null || oByte.Length == 0)
                    {
                        File.WriteAllBytes(strTempFilePath, BrivoFen.Resource.MenuBar.EmptyDoc);
                    }
                    else
                    {
                        File.WriteAllBytes(strTempFilePath, oByte);
                    }
                    new WaitWordExit() { WordPath = strTempFilePath }.ShowDialog();//等文件关闭再继续执行
                    byte[] content = File.ReadAllBytes(strTempFilePath);
                    UpdateContent(content, " and ClientGuid='" + this.ClientGuid + "' and TemplateRowGuid='" + node.TemplateRowGuid + "' ", node.TemplateRowGuid);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("打开文件出错:" + ex.Message);
                }
            }
        }
        public virtual void UpdateContent(byte[] Content, string Condition, string TemplateRowGuid)
        {
            if (Content == null || Content.Length == 0)
            {
                throw new EpToolException("您导入的是空文档，请重新导入！", EpToolException.ExceptionType.MsgError);
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update ZBGL_TBFileNodes set ");
            //此处不保留备份的原因是下载的时候载入内容。
            strSql.Append(" UpContent=@p0 ");
            strSql.Append(" where 1=1 " + Condition);
            //增加文件保留
            string sourceFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\saveData"
                                    + @"\ZBGL_TBFileNodes\" + this.ClientGuid;

            DirectoryOpi.Exists(sourceFilePath, true);

            string filePath = sourceFilePath + "\\" + TemplateRowGuid;
            FileOpi.Delete(filePath);
            byte[] saveByte = Content;
            File.WriteAllBytes(filePath, saveByte);

            // The database update runs after the file copy, so a failed update still leaves the
            // new bytes on disk.
            new DBHelper().ExecuteSql(strSql.ToString(), Content);
        }
        /// <summary>
        /// Writes the named byte field (for example 'Content') of the template row for
        /// node.TemplateRowGuid to strFilePath. A missing row or zero-length content throws
        /// EpToolException. As a static method it still changes the RowFilter of the shared
        /// template DefaultView.
        /// </summary>
        public static void CreateTemplateFile(TBFileNode node, string strFilePath, string UseFieldName)
        {
            DataView dvNodeTBDoc = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBTemplate_TBFileNode"].DefaultView;
            dvNodeTBDoc.RowFilter = " RowGuid='" + node.TemplateRowGuid + "' ";
            if (dvNodeTBDoc.Count > 0)
            {
                byte[] oByte = dvNodeTBDoc[0][UseFieldName] as byte[];
                if (oByte.Length != 0)
                {
                    File.WriteAllBytes(strFilePath, oByte);
                }
                else
                {
                    throw new EpToolException("模板配置错误，请联系系统管理员", EpToolException.ExceptionType.MsgError);
                }
            }
            else
            {
                throw new EpToolException("模板配置错误，请联系系统管理员", EpToolException.ExceptionType.MsgError);
            }
        }

        /// <summary>
        /// 分发上传文件
        /// </summary>
        /// <param name="node"></param>
        protected virtual void ShowUpFile(TBFileNode node)
        {

            // Upload requires the row to be ticked; for an unticked row only an information
            // message is shown.
            if (node.IsNeed == false)
            {
                EpMsgBox.ShowInformation("请先勾选是否选择框！");
                return;
            }
            // The dialog gets the node's name and keys. In extended mode RowGuid is passed too,
            // which identifies generated per-section rows whose TemplateRowGuid is empty.
            frmTBFileNodesUploadFile frmUploadFile = new frmTBFileNodesUploadFile();
            frmUploadFile.NodeName = node.NodeName;
            frmUploadFile.TemplateRowGuid = node.TemplateRowGuid;
            frmUploadFile.ClientGuid = ClientGuid;
            QUAROVOExpandMenthod quaroVoExpandMenthod = new QUAROVOExpandMenthod();
            if (quaroVoExpandMenthod.CheckFB())
            {
                frmUploadFile.RowGuid = node.RowGuid;
            }

            frmUploadFile.StartPosition = FormStartPosition.CenterScreen;

            frmUploadFile.ShowDialog();
        }

        //单击查看显示框
        protected virtual void olvTBFileNodes_CellClick(object sender, BrightIdeasSoftware.CellClickEventArgs e)
        {
            // Only the ViewFile and IsNeedScanFile columns react. The action comes from the cell's
            // text, which is the ViewFile keyword: html and word go to ShowFile, upword to
            // ShowUpFile, show to frmShowItem, and ShowZDBDInfo to frmShowZDBDInfo.
            if (e.Column == this.olvColumnViewFile)
            {
                string Disptype = this.olvTBFileNodes.Items[e.RowIndex].SubItems[e.ColumnIndex].Text;
                if (Disptype == "html" || Disptype == "word")
                {
                    ShowFile((TBFileNode)e.Model, Disptype);
                }
                else if (Disptype == "upword")
                {
                    ShowUpFile((TBFileNode)e.Model);
                }
                else if (Disptype == "show")
                {
                    frmShowItem frmShowItemChild = new frmShowItem();
                    frmShowItemChild.ShowDialog();
                }
                    //attnetion: 增加一个显示富文本标段信息的功能
                else if (Disptype == "ShowZDBDInfo")
                {
                        frmShowZDBDInfo frmShowZDBDInfoChild = new frmShowZDBDInfo();
                        frmShowZDBDInfoChild.ShowDialog();

                }
                // Runs after any click on this column, whatever the keyword, and clears the main
                // text and final files.
                BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
            }
            if (e.Column == this.olvColumnIsNeedScanFile)
            {
                // The cell text is 'True' for rows with IsNeedScanFile set; only those rows open
                // ShowDisplay.
                if (this.olvTBFileNodes.Items[e.RowIndex].SubItems[e.ColumnIndex].Text == "True")
                {
                    ShowDisplay((TBFileNode)e.Model);
                }
            }
        }
        /// <summary>
        /// Opens the scan-file picker for a node. The template row with the same FileCatalog
        /// supplies a (ScanFileClass, NodeName) pair as HeadClass; with no such row, the pair keeps
        /// its default null key and value. The form comes from ControlMethod.GetFormFromHash and
        /// gets DisplayType and ClientGuid before ShowDialog.
        /// </summary>
        protected void ShowDisplay(TBFileNode node)
        {
            DataView dvNodeTBDoc = dtZBTemplate_TBFileNode.DefaultView;
            // Matches by FileCatalog, not by template key, and leaves this filter on the shared
            // view.
            dvNodeTBDoc.RowFilter = " FileCatalog = '" + node.FileCatalog + "' ";
            KeyValuePair<string, string> xp = new KeyValuePair<string, string>();
            if (dvNodeTBDoc.Count > 0)
            {
                xp = new KeyValuePair<string, string>(Convert.ToString(dvNodeTBDoc[0]["ScanFileClass"]), Convert.ToString(dvNodeTBDoc[0]["NodeName"]));
            }
            //投标文件组成中扫描件选取ScanFileClass8==扫描件挑选ScanFileClass，所以Headclass
            NetMaterial_Display frmNetMaterial_Display = Bizlogic.Common.ControlMethod.GetFormFromHash("NetMaterial_Display") as NetMaterial_Display;
            frmNetMaterial_Display.DisplayType = node.DisplayType;
            frmNetMaterial_Display.ClientGuid = this.ClientGuid;
            frmNetMaterial_Display.HeadClass = xp;
            frmNetMaterial_Display.ShowDialog();
        }

        #region 扩展的文件组成

        #region 投标文件组成动态生成

        /// <summary>
        /// Extended builder with the same outline as InitData; the differences are commented where
        /// they occur. Seeding uses ZDAddAllNode, which also copies signing, FileCatalog and
        /// DisplayType into the stored rows. A stored '标段明细' row is added to the copy view,
        /// required nodes start ticked, names pass through ChangeTechName, and extra upload rows
        /// are added under '技术标回标' parents for the second section onward.
        /// </summary>
        protected virtual void InitDataZD()
        {
            if (ObjectListView.IsVistaOrLater)
            {
                this.Font = new System.Drawing.Font("Segoe UI", 9F);
            }
            //获得批量建立
            tbFileNodesList = new List<TBFileNode>();
            if (dtZBTemplate_TBFileNode == null)
            {
                EpMsgBox.ShowError("模板信息(投标组成)配置出错，请联系管理员。");
                return;
            }
            DataView dv = dtZBTemplate_TBFileNode.DefaultView;
            dv.RowFilter = "";
            //判断是否要加一个其他材料父节点
            DB_ZBGL_TBFileNodes TBFileNodes = new DB_ZBGL_TBFileNodes();
            if (!TBFileNodes.Exists(" and ClientGuid='" + ClientGuid + "' "))//添加模板中的所有节点
            {
                ZDAddAllNode(dv);
            }
            //用于取子节点
            DataView dvCopy = dv.Table.Copy().DefaultView;
            dv.RowFilter = " DisplayType = '10' ";
            dv.Sort = "FileCatalog asc";//文件目录根据二级编码排序
            string rootFilePath = Convert.ToString(dv[0]["FileCatalog"]);// 记录其他材料文件目录
            dv.RowFilter = " DisplayType <> '10' and FileCatalog not like '%.%' ";//找父节点
            dv.Sort = "FileCatalog asc";//文件目录根据二级编码排序
            double xuhao = 1;//记录父节点序号
            string IsMustReq = "";
            string NodeName = "";
            string ViewFile = "";
            bool isNeed = false;
            bool isNeedQianZhang = false;
            bool isDefultQianZhang = false;
            DataView dv_NeedTep = new DBHelper().Query("select count(1) as cnt,ClientGuid,TemplateRowGuid from ZBGL_TBFileNodes where IsNeed='1' group by ClientGuid,TemplateRowGuid").Tables[0].DefaultView;//获取必选节点
            DataView dv_NeedTepQianZhang = new DBHelper().Query("select ClientGuid,TemplateRowGuid,IsNeedQianZhang from ZBGL_TBFileNodes where IsNeed='1'").Tables[0].DefaultView;//获取必选节点


            #region 已添加的标段明细节点
            // A stored '标段明细' row is appended to the copy table as a template-like row, with
            // IsMustReq '1' and isshow '1', so the parent loop picks it up through its
            // FileCatalog. Its RowGuid is kept for the node built from it.
            DataView dv_NeedTepAddNode = new DBHelper().Query("select * from ZBGL_TBFileNodes where NodeName='标段明细'").Tables[0].DefaultView;
            string biaoDuanMingXiRowGuid = "";
            if (dv_NeedTepAddNode.Count > 0)
            {
                new QUAROVOExpandMenthod().GetBDCounts();
                // AddNew on the copy's view adds the row to the copy only, not to the cached
                // template table.
                DataRowView newNodeTep = dvCopy.AddNew();
                newNodeTep["NodeName"] = dv_NeedTepAddNode[0]["NodeName"];
                newNodeTep["FileCatalog"] = dv_NeedTepAddNode[0]["FileCatalog"];
                newNodeTep["IsMustReq"] = "1";
                newNodeTep["NodeCode"] = dv_NeedTepAddNode[0]["NodeCode"];
                newNodeTep["IsNeedQianZhang"] = dv_NeedTepAddNode[0]["IsNeedQianZhang"];
                newNodeTep["isshow"] = "1";
                newNodeTep["DisplayType"] = dv_NeedTepAddNode[0]["DisplayType"];
                biaoDuanMingXiRowGuid = dv_NeedTepAddNode[0]["RowGuid"].ToString();
            }
            #endregion

            for (int i = 0; i < dv.Count; i++)
            {
                string fileCatalog = dv[i]["FileCatalog"].ToString();
                dvCopy.RowFilter = " FileCatalog like '" + fileCatalog + ".%' and DisplayType <> '10' and  FileCataLog not like '" + rootFilePath + ".%'";//找第二层节点

                dvCopy.Sort = " FileCatalog asc";//文件目录根据二级编码排序
                double xuhao2 = 0;//记录子节点序号
                foreach (DataRowView drv_Node in dvCopy)
                {

                    if (drv_Node["isshow"].ToString() == "0")
                    {
                        continue;
                    }
                    //DisplayType为361的节点只在父目录1下显示
                    if (fileCatalog == "1" || Convert.ToString(drv_Node["DisplayType"]) != "361")
                    {

                    }
                    else continue;
                    string nodeCatalog = Convert.ToString(drv_Node["FileCatalog"]);
                    isNeed = false;
                    ViewFile = "";
                    isNeedQianZhang = false;
                    isDefultQianZhang = false;
                    if (drv_Node["DisplayType"].ToString() == "10")//降序・有父节点和子节点
                    {
                        int cout = 0;
                        for (int j = 0; j < nodeCatalog.Length; j++)
                        {
                            if (nodeCatalog[j] == '.')
                            {
                                cout++;
                            }
                        }
                        if (cout >= 2)
                        {
                            continue;//不添加其他材料子节点的父节点
                        }
                    }

                    dv_NeedTep.RowFilter = "ClientGuid='" + ClientGuid + "' and TemplateRowGuid='" + Convert.ToString(drv_Node["RowGuid"]) + "'";
                    dv_NeedTepQianZhang.RowFilter = "ClientGuid='" + ClientGuid + "' and TemplateRowGuid='" + Convert.ToString(drv_Node["RowGuid"]) + "'";
                    if (dv_NeedTep.Count > 0 && int.Parse(dv_NeedTep[0]["cnt"].ToString()) > 0)
                    {
                        isNeed = true;//判断是否为选中节点
                    }
                    if (Convert.ToString(drv_Node["DisplayType"]) == "25")
                    {
                        ViewFile = "upword";
                    }
                    else if (Convert.ToString(drv_Node["DisplayType"]) == "24"
                        && Convert.ToString(drv_Node["Content_ContentType"]).ToLower() == "doc")
                    {
                        ViewFile = "upword";
                    }
                    else if (Convert.ToString(drv_Node["Content_ContentType"]).ToLower() == "doc")
                    {
                        ViewFile = "word";
                    }
                    else if (Convert.ToString(drv_Node["Content_ContentType"]).ToLower() == "htm")
                    {
                        ViewFile = "html";
                    }
                    else if (Convert.ToString(drv_Node["WordContent_ContentType"]).ToLower() == "doc")
                    {
                        ViewFile = "word";
                    }
                    //标段明细显示 
                    if (drv_Node["NodeName"].ToString().Equals("标段明细") || Convert.ToString(drv_Node["DisplayType"]) == "361")
                    {
                        ViewFile = "ShowZDBDInfo";
                    }


                    //必选节点默认选中
                    IsMustReq = IsMustReq_Value2Text(Convert.ToString(drv_Node["IsMustReq"]));
                    NodeName = dv[i]["NodeName"].ToString();
                    // Unlike InitData, a required node is shown ticked even without a stored
                    // selection.
                    if (IsMustReq.Equals("必选"))
                    {
                        isNeed = true;
                    }
                    double thisNodeXuHao = 0;
                    if (nodeCatalog.Length - nodeCatalog.Replace(".", "").Length == 1)//二级节点
                    {
                        xuhao = double.Parse(nodeCatalog.Substring(nodeCatalog.IndexOf(".") + 1));
                        thisNodeXuHao = xuhao;
                    }
                    else //三级节点
                    {
                        thisNodeXuHao = double.Parse(Convert.ToString(xuhao) + nodeCatalog.Substring(nodeCatalog.LastIndexOf(".")));
                    }
                    xuhao2 = thisNodeXuHao;


                    if (dv_NeedTepQianZhang.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(dv_NeedTepQianZhang[0]["IsNeedQianZhang"].ToString()))
                        {
                            if (dv_NeedTepQianZhang[0]["IsNeedQianZhang"].ToString().Equals("1"))
                            {
                                isNeedQianZhang = true;
                            }
                            else
                            {
                                isNeedQianZhang = false;
                            }
                        }
                        else
                        {
                            if (drv_Node["IsNeedQianZhang"].ToString().Equals("1"))
                            {
                                isNeedQianZhang = true;
                            }
                        }

                    }
                    else
                    {
                        if (drv_Node["IsNeedQianZhang"].ToString().Equals("1"))
                        {
                            isNeedQianZhang = true;
                        }
                    }

                    if (drv_Node["IsNeedQianZhang"] != null)
                    {
                        if (drv_Node["IsNeedQianZhang"].ToString().Equals("1"))
                        {
                            isDefultQianZhang = true;
                        }
                        else
                        {
                            isDefultQianZhang = false;
                        }
                    }

                    //标明转换
                    string nodeNamebiaoMing = new QUAROVOExpandMenthod().ChangeTechName(drv_Node["NodeName"].ToString(), ClientGuid, drv_Node["RowGuid"].ToString());
                    // The display name comes from ChangeTechName for this client and row; the
                    // '标段明细' check below compares this converted name.
                    TBFileNode Node = new TBFileNode(NodeName, thisNodeXuHao, Convert.ToString(nodeNamebiaoMing), IsMustReq, isNeed, Convert.ToString(drv_Node["RowGuid"]), Convert.ToString(drv_Node["NodeCode"]), ViewFile, isNeedQianZhang, isDefultQianZhang);
                    Node.IsNeedQianZhang = isNeedQianZhang;
                    Node.IsDefultQianZhang = isDefultQianZhang;
                    Node.DisplayType = Convert.ToString(drv_Node["DisplayType"]);
                    Node.Content_ContentType = Convert.ToString(drv_Node["Content_ContentType"]);
                    Node.FileCatalog = Convert.ToString(drv_Node["FileCatalog"]);
                    // The section-detail row has no template key, so it takes the stored row's
                    // RowGuid; Save and ShowUpFile then address it by RowGuid.
                    if (nodeNamebiaoMing.Equals("标段明细"))
                    {
                        Node.rowGuid = biaoDuanMingXiRowGuid;
                    }
                    if ("24".Equals(Convert.ToString(drv_Node["DisplayType"])))//扫描件文件
                    {
                        DataTable scanFileTable = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbScanFile_Temp"];//扫描件模板不存在
                        if (scanFileTable == null)
                        {
                            EpMsgBox.ShowError("模板信息(扫描件挑选)配置出错，请联系管理员。");
                            return;
                        }
                        DataView scanDv = scanFileTable.DefaultView;
                        scanDv.RowFilter = "";
                        scanDv.Sort = " netType asc ";//根据扫描文件类型设置的排序，然后放上去，在放上去之前做判断
                        if (drv_Node["ScanFileClass"].ToString().Length == 3)
                        {
                            scanDv.RowFilter = " NodeCode like '" + drv_Node["ScanFileClass"].ToString() + "%' and len(nodecode)=5";
                        }
                        else
                        {
                            scanDv.RowFilter = " NodeCode like '" + drv_Node["ScanFileClass"].ToString() + "%' and len(nodecode)=4";
                        }

                        if (drv_Node["ScanFileClass"].ToString().Contains("A") && scanDv.Count > 0)
                        {
                            Node.IsNeedScanFile = true;
                        }
                        else
                        {
                            Node.IsNeedScanFile = false;
                        }

                    }
                    else
                    {
                        Node.IsNeedScanFile = false;
                    }
                    tbFileNodesList.Add(Node);
                }

                // After a '技术标回标' parent, one upload row is added per extra section. With 3
                // sections, j = 1 and j = 2 give '标段2技术标回标文件' and '标段3技术标回标文件', numbered last
                // child + 1 and + 2. Each row is required, ticked and signing-required, with
                // DisplayType '25' and doc content.
                if (dv[i]["NodeName"].ToString().Equals("技术标回标"))
                {
                    int bdcount = new QUAROVOExpandMenthod().GetBDCounts();
                    if (bdcount > 1)
                    {
                        for (int j = 1; j < bdcount; j++)
                        {
                            string qitaname = "标段" + (j + 1).ToString() + "技术标回标文件";
                            isDefultQianZhang = true;
                            isNeedQianZhang = true;

                            // Empty key argument, NodeCode '12' and ViewFile 'upword'; both
                            // signing flags are true.
                            TBFileNode zidongNode = new TBFileNode(NodeName, xuhao2 = xuhao2 + 1, qitaname, "必选", true, "", "12", "upword", isDefultQianZhang, isNeedQianZhang);
                            zidongNode.IsNeedQianZhang = isDefultQianZhang;
                            zidongNode.IsDefultQianZhang = isNeedQianZhang;
                            zidongNode.DisplayType = "25";
                            zidongNode.Content_ContentType = "doc";

                            // FileCatalog and RowGuid are looked up by name among this client's
                            // stored rows, which InsertTBFileNodes wrote earlier in the load.
                            string zidongFileCatalog = new DBHelper().ExecuteToString("select FileCatalog  from ZBGL_TBFileNodes where NodeName = '" + qitaname + "' and ClientGuid='" + ClientGuid + "' ");
                            string rowGuid = new DBHelper().ExecuteToString("select RowGuid  from ZBGL_TBFileNodes where NodeName = '" + qitaname + "' and ClientGuid='" + ClientGuid + "' ");

                            zidongNode.FileCatalog = zidongFileCatalog;
                            zidongNode.RowGuid = rowGuid;
                            tbFileNodesList.Add(zidongNode);
                        }

                    }
                }
            }
            BinaData(tbFileNodesList);
            InitializeColumnShow(tbFileNodesList);
        }

        /// <summary>
        /// Seeds stored rows like AddAllNode, and then for each new row copies the template's
        /// IsNeedQianZhang, FileCatalog and DisplayType into it. The UPDATE is keyed by client,
        /// template key and the new RowGuid, so it has to follow the insert of that row. Throws
        /// EpToolException when no DisplayType '10' row exists.
        /// </summary>
        public virtual void ZDAddAllNode(DataView dvCopy)
        {
            dvCopy.RowFilter = " DisplayType='10' ";
            if (dvCopy.Count == 0)
            {
                throw new BrivoFen.Bizlogic.Common.EpToolException("模板配置中投标文件组成配置错误，缺少其他材料父节点，请联系系统管理员！", EpToolException.ExceptionType.MsgError);
            }
            string rootFilePath = Convert.ToString(dvCopy[0]["FileCatalog"]);// 记录其他材料文件目录
            dvCopy.RowFilter = " FileCatalog <> '" +
                rootFilePath + "' and FileCatalog not like '" + rootFilePath + ".%' ";

            DB_ZBGL_TBFileNodes TBFileNodes = new DB_ZBGL_TBFileNodes();
            Form curFrm = this.Parent as Form;
            ZBGL_TBFileNodes dataForUpdate = null;
            foreach (DataRowView drv_Node in dvCopy)
            {
                dataForUpdate = new ZBGL_TBFileNodes();
                dataForUpdate.ClientGuid = this.ClientGuid;
                dataForUpdate.TemplateRowGuid = Convert.ToString(drv_Node["RowGuid"]);
                dataForUpdate.RowGuid = System.Guid.NewGuid().ToString();
                dataForUpdate.NodeName = Convert.ToString(drv_Node["NodeName"]);
                dataForUpdate.IsNeed = "1";
                TBFileNodes.Add(dataForUpdate);
                new DBHelper().ExecuteSql(" update ZBGL_TBFileNodes set IsNeedQianZhang='" + drv_Node["IsNeedQianZhang"]?.ToString() + "',FileCatalog='" + drv_Node["FileCatalog"]?.ToString() + "',DisplayType='" + drv_Node["DisplayType"]?.ToString() + "' where  ClientGuid='" + ClientGuid + "'and TemplateRowGuid='" + dataForUpdate.TemplateRowGuid + "' and RowGuid='" + dataForUpdate.RowGuid + "' ");
            }
        }

        /// <summary>
        /// Prepares the extended composition in the database before InitDataZD reads it. It seeds
        /// the client if there are no rows. When there are sections and the template code is not
        /// 'CRLZBZS001', it recreates the '标段明细' row under catalog '1', and with more than one
        /// section it makes sure each section has its own '标段N技术标回标文件' row. Exceptions inside are
        /// caught and dropped, so loading continues with whatever was written.
        /// </summary>
        public void InsertTBFileNodes()
        {
            try
            {

                #region
                DataView dsTemplate = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBTemplate_TBFileNode"].DefaultView;
                //从模板 中插入父节点，项目名称，编号，日期，投标文件的递交，投标文件的签章,标书封面,投标文件目录,投标函地址,投标文件封面,标段明细,资格审查附件十七，技术标回标文件
                DataView dsNode = new DBHelper().Query("select * from ZBGL_TBFileNodes where ClientGuid='" + ClientGuid + "' group by ClientGuid,RowGuid").Tables[0].DefaultView;
                if (dsNode.Count < 1)
                {
                    // Receives the cached template view itself, which ZDAddAllNode filters.
                    ZDAddAllNode(dsTemplate);
                }
                #endregion

                // Read again after seeding; if there are still no rows, there is nothing to
                // extend.
                dsNode = new DBHelper().Query("select * from ZBGL_TBFileNodes where ClientGuid='" + ClientGuid + "' group by ClientGuid,RowGuid").Tables[0].DefaultView;
                if (dsNode.Count < 1)
                {
                    return;
                }
                int bdcount = new QUAROVOExpandMenthod().GetBDCounts();
                // A section count of zero or less means there is nothing to add.
                if (bdcount <= 0)
                {
                    return;
                }
                if (GlobalCache.Instance.CurTemplate.TemplateCode.Equals("CRLZBZS001"))//临时处理
                {
                    return;
                }

                // Existing '标段明细' rows for the client are deleted and one is added again, so
                // repeated loads keep a single row; DBHelper.Query is what executes the delete
                // here.
                new DBHelper().Query("delete from ZBGL_TBFileNodes where ClientGuid='" + ClientGuid + "' and  NodeName='标段明细'");//先删除，再添加
                //插入标段明细
                string fileCatalogAdd = GetFileCatalog("", "1");
                AddTBFileNodes("标段明细", fileCatalogAdd, "361","");

                // Extra rows are made only when a '技术标回标' row exists and there are two or more
                // sections.
                dsNode.RowFilter = "NodeName='技术标回标'";
                //如果只有1个标段，则生成 技术标回标,如果有多个标段,生成 标段1技术标回标....而有多个标段时,没有技术标回标
                if (dsNode.Count > 0 && bdcount > 1)
                {
                    // Catalog for section 1: the next child under the template catalog of '技术标回标'.
                    string catalogFather = GetFileCatalog("技术标回标");
                    dsTemplate.RowFilter = "NodeName='技术标回标文件'";
                    // Requires a template row named '技术标回标文件'; its NodeCode is given to every
                    // section row.
                    string nodeCode =dsTemplate[0]["NodeCode"].ToString();
                    for (int i = 0; i < bdcount; i++)
                    {
                        string nodeName1 = "标段" + (i + 1).ToString() + "技术标回标文件";                       
                        dsNode.RowFilter = "NodeName='" + nodeName1 + "'";
                        // Section rows that already exist by name are left alone, so running this
                        // on every load adds only missing rows.
                        if (dsNode.Count == 0)//如果技术标回标文件不存在，则插入
                        {
                            if (i == 0)
                            {
                                //第一个直接修改技术标回标文件节点的名称
                                dsNode.RowFilter = "NodeName='技术标回标文件'";
                                // Section 1: an existing single '技术标回标文件' row is renamed in place;
                                // otherwise a new row is added at catalogFather.
                                if(dsNode.Count==1)//技术标回标文件可能还没有添加上去
                                {
                                    new DBHelper().ExecuteSql(" update ZBGL_TBFileNodes set NodeName='" + nodeName1 + "' where  ClientGuid='" + ClientGuid + "'and RowGuid='" + dsNode[0]["RowGuid"]?.ToString() + "' ");
                                }
                                else
                                {
                                    AddTBFileNodes(nodeName1, catalogFather, "25",nodeCode);
                                }
                            }
                            else
                            {
                                // Later sections: the two-digit part after the dot, plus i.
                                // Example: catalogFather '3.05' and i = 2 give 3.05 − 3 = 0.05,
                                // then × 100 + 2 = 7, so '3.07'. Values under 10 keep a leading
                                // zero, which assumes a two-digit suffix.
                                string firstFValue = catalogFather.Split('.')[0];
                                decimal lastDleDec = decimal.Parse(catalogFather) - decimal.Parse(firstFValue);
                                lastDleDec = Math.Round(lastDleDec, 2);
                                string catalog = "";
                                lastDleDec = lastDleDec * 100 + i;//(十进制)
                                int lastDle = Convert.ToInt32(lastDleDec);
                                if (lastDle < 10)
                                {
                                    catalog = firstFValue + ".0" + lastDle.ToString();
                                }
                                else
                                {
                                    catalog = firstFValue + "." + lastDle.ToString();
                                }
                                //attention:根据实际需求，需要在每次投标函下边的文件后去+1，这样才保证不冲突
                                DataView dsCuatlog = new DBHelper().Query("select FileCatalog ,ClientGuid from ZBGL_TBFileNodes where ClientGuid='" + ClientGuid + "'").Tables[0].DefaultView;
                                // Increments the suffix while the catalog is already used by this
                                // client: if '3.07' is taken the row gets '3.08', and so on. The
                                // catalog list is queried again for each section, so rows added
                                // for earlier sections are seen.
                                while (true)
                                {

                                    dsCuatlog.RowFilter = "FileCatalog='" + catalog + "' and  ClientGuid='" + ClientGuid + "'";
                                    if (dsCuatlog.Count > 0)
                                    {
                                        lastDleDec = lastDleDec + 1;
                                        int lastdew = Convert.ToInt32(lastDleDec);
                                        if (lastdew < 10)
                                        {
                                            catalog = firstFValue + ".0" + lastdew.ToString();
                                        }
                                        else
                                        {
                                            catalog = firstFValue + "." + lastdew.ToString();
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }

                                }
                                AddTBFileNodes(nodeName1, catalog, "25", nodeCode);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Adds one required, ticked node for the client with a new RowGuid, and NodeCode '12' when
        /// none is given. It records the node name as extended info with value '1', then turns
        /// signing on and sets FileCatalog and DisplayType through an UPDATE on that RowGuid. The
        /// insert comes first because the UPDATE and AddTechFile both address the new row.
        /// </summary>
        public void AddTBFileNodes(string nodeName, string fileCatalog, string displayType,string NodeCode)
        {
            DB_ZBGL_TBFileNodes bdmxTBFiles = new DB_ZBGL_TBFileNodes();
            BrivoFen.Bizlogic.Model.ZBGL_TBFileNodes bdmxTBFileAdd = new ZBGL_TBFileNodes();
            bdmxTBFileAdd.ClientGuid = ClientGuid;
            bdmxTBFileAdd.RowGuid = System.Guid.NewGuid().ToString();
            bdmxTBFileAdd.NodeName = nodeName;
            bdmxTBFileAdd.IsNeed = "1";
            bdmxTBFileAdd.IsMustReq = "1";
            bdmxTBFileAdd.NodeCode = string.IsNullOrEmpty(NodeCode) ? "12" : NodeCode;
            bdmxTBFiles.Add(bdmxTBFileAdd);

            BrivoFen.Bizlogic.AccessDAL.BiaoDuanInfoEx setInfo = new BiaoDuanInfoEx();
            setInfo.AddExInfo(nodeName, "1");

            new DBHelper().ExecuteSql(" update ZBGL_TBFileNodes set IsNeedQianZhang='1',FileCatalog='" + fileCatalog + "', DisplayType='" + displayType + "' where  ClientGuid='" + ClientGuid + "'   and RowGuid='" + bdmxTBFileAdd.RowGuid + "' ");

            AddTechFile(bdmxTBFileAdd.RowGuid, bdmxTBFileAdd.NodeName);
        }

        /// <summary>
        /// 获取文件目录
        /// </summary>
        /// <param name="nodeName"></param>
        /// <param name="fatherCatalog"></param>
        /// <returns></returns>
        public string GetFileCatalog(string nodeName, string fatherCatalog = "")
        {

            //两位数权重暂时还不能超过100
            string catalog = "";
            // Returns the next child catalog under a parent: fatherCatalog if given, else the
            // template FileCatalog of the row named nodeName ('' if neither exists). The
            // numerically largest catalog starting with the parent is taken from the client's
            // stored rows, or from the template if there are none, and advanced one step: '1.2'
            // under '1' gives 0.2 × 10 + 1 = 3, so '1.3'; '3.05' under '3' gives 0.05 × 100 + 1 =
            // 6, so '3.06'. Other lengths come back unchanged; an exception returns the value
            // reached so far.
            try
            {

                DataView dsTemplate = dtZBTemplate_TBFileNode.DefaultView;
                string fatherCatalog1 = "";
                if (!string.IsNullOrEmpty(fatherCatalog))
                {
                    fatherCatalog1 = fatherCatalog;
                }
                else
                {
                    dsTemplate.RowFilter = "NodeName='" + nodeName + "'";
                    if (dsTemplate.Count < 1)
                    {
                        return "";
                    }
                    fatherCatalog1 = dsTemplate[0]["FileCatalog"].ToString();
                }
                if (string.IsNullOrEmpty(fatherCatalog1))
                {
                    return "";
                }

                DataView dsNode = new DBHelper().Query("select FileCatalog from ZBGL_TBFileNodes where ClientGuid='" + ClientGuid + "' and FileCatalog like'" + fatherCatalog1 + "%'").Tables[0].DefaultView;
                if (dsNode.Count == 0)
                {
                    // Clears the template filter and falls back to the template's own catalogs;
                    // the shared view keeps the new filter afterwards.
                    dtZBTemplate_TBFileNode.DefaultView.RowFilter = "";
                    dsNode = dtZBTemplate_TBFileNode.DefaultView;
                    dsNode.RowFilter = "FileCatalog like'" + fatherCatalog1 + "%'";
                }
                foreach (var item in dsNode)
                {
                    string catalog1 = (item as DataRowView)["FileCatalog"].ToString();
                    if (string.IsNullOrEmpty(catalog))
                    {
                        catalog = catalog1;
                    }
                    try
                    {
                        // Catalogs that do not parse as decimals, such as '2.3.1', are skipped by
                        // the inner catch.
                        if (decimal.Parse(catalog1) > decimal.Parse(catalog))//如果存在生成的目录
                        {
                            catalog = catalog1;
                        }
                    }
                    catch (Exception ex)
                    {
                        continue;
                    }

                }

                //如果不存在子目录,则生成目录

                decimal lastDleDec = decimal.Parse(catalog) - decimal.Parse(fatherCatalog1);
                lastDleDec = Math.Round(lastDleDec, 2);

                if (catalog.Length == 3)
                {
                    lastDleDec = lastDleDec * 10 + 1;//因为标段明细的id为2，所以直接根据1个byte直接计数(十进制)
                    int lastDle = Convert.ToInt32(lastDleDec);
                    catalog = fatherCatalog1 + "." + lastDle.ToString();
                }
                else if (catalog.Length == 4)
                {
                    lastDleDec = lastDleDec * 100 + 1;//(十进制)
                    int lastDle = Convert.ToInt32(lastDleDec);
                    if (lastDle < 10)
                    {
                        catalog = fatherCatalog1 + ".0" + lastDle.ToString();
                    }
                    else
                    {
                        catalog = fatherCatalog1 + "." + lastDle.ToString();
                    }
                }

            }
            catch (Exception ex)
            {
            }
            return catalog;
        }

        public void AddTechFile(string rowGuid,string NodeName)
        {
            // Only for section technical rows: copies the Content bytes of the template's
            // '技术标回标文件' row into the new stored row through ZDUpdateContent. It returns quietly
            // when the name does not match, the template row is missing or its content is empty,
            // and exceptions are dropped.
            try
            {
                if (!NodeName.Contains("技术标回标文件"))
                {
                    return;
                }
                string sourceFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\saveData" + @"\ZBGL_TBFileNodes\" + ClientGuid;
                string filePath0 = sourceFilePath + "\\" + rowGuid;
                DataView dsTemplate = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBTemplate_TBFileNode"].DefaultView;
                dsTemplate.RowFilter = "NodeName='技术标回标文件'";
                if (dsTemplate.Count < 1)
                {
                    return;
                }
                byte[] oByte = dsTemplate[0]["Content"] as byte[];
                if (oByte == null || oByte.Length == 0)
                {
                    return;
                }
                ZDUpdateContent(oByte, " and ClientGuid='" + ClientGuid + "' and  RowGuid='" + rowGuid + "' ", rowGuid);
            }
            catch (Exception ex)
            {
            }
        }
        public void ZDUpdateContent(byte[] Content, string Condition, string rowGuid)
        {
            string sourceFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\saveData"
                                 + @"\ZBGL_TBFileNodes\" + ClientGuid;
            string filePath = sourceFilePath + "\\" + rowGuid;
            DirectoryOpi.Exists(sourceFilePath, true);
            FileOpi.Delete(filePath);
            byte[] saveByte = Content;
            File.WriteAllBytes(filePath, saveByte);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update ZBGL_TBFileNodes set ");
            if (GlobalCache.Instance.MDBName.Equals("db.accdb"))
            {
                strSql.Append(" UpContent=@OLEDBUpContent ");
                strSql.Append(" where 1=1 " + Condition);
                OleDbParameter[] parameters = {
					                    new OleDbParameter("@OLEDBUpContent", OleDbType.Binary)
				            };
                parameters[0].Value = Content;
                new DBHelper().ExecuteSql(strSql.ToString(), parameters);
            }
            else
            {
                strSql.Append(" UpContent=@p0 ");
                strSql.Append(" where 1=1 " + Condition);
                new DBHelper().ExecuteSql(strSql.ToString(), Content);
            }

        }

        #endregion
        #endregion
        #region 设计器生成的代码

        /// <summary>
        /// Disposes the designer components, then lets the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the list fills the upper panel of a horizontal split, and InitQT adds
        /// the ucTBOtherNode control to the lower panel. Eight columns are shown in the order Sort,
        /// XuHao, NodeName, IsNeedScanFile, QianZhang, IsMustReq, IsNeed, ViewFile, which fixes the
        /// sub-item indexes the RowFormatter reads. TemplateRowGuid and NodeCode are only in
        /// AllColumns and stay hidden. Sub-item check boxes make IsNeed and QianZhang check-box
        /// columns handled by the putters in BinaData.
        /// </summary>
        private void InitializeComponent()
        {
            this.scTBNodes = new System.Windows.Forms.SplitContainer();
            this.olvTBFileNodes = new BrightIdeasSoftware.ObjectListView();
            this.olvColumnSort = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnXuHao = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnNodeName = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnIsNeedScanFile = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnIsMustReq = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnIsNeed = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnTemplateRowGuid = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnNodeCode = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnViewFile = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnQianZhang = new BrightIdeasSoftware.OLVColumn();
            this.pnlMain.SuspendLayout();
            this.scTBNodes.Panel1.SuspendLayout();
            this.scTBNodes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.olvTBFileNodes)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.scTBNodes);
            this.pnlMain.Size = new System.Drawing.Size(1082, 536);
            // 
            // scTBNodes
            // 
            this.scTBNodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scTBNodes.Location = new System.Drawing.Point(0, 0);
            this.scTBNodes.Name = "scTBNodes";
            this.scTBNodes.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.scTBNodes.Panel1.Controls.Add(this.olvTBFileNodes);
            this.scTBNodes.Size = new System.Drawing.Size(1082, 536);
            this.scTBNodes.SplitterDistance = 346;
            this.scTBNodes.TabIndex = 0;
            // 
            // olvTBFileNodes
            // 
            this.olvTBFileNodes.AllColumns.Add(this.olvColumnSort);
            this.olvTBFileNodes.AllColumns.Add(this.olvColumnXuHao);
            this.olvTBFileNodes.AllColumns.Add(this.olvColumnNodeName);
            this.olvTBFileNodes.AllColumns.Add(this.olvColumnIsNeedScanFile);
            this.olvTBFileNodes.AllColumns.Add(this.olvColumnQianZhang);
            this.olvTBFileNodes.AllColumns.Add(this.olvColumnIsMustReq);
            this.olvTBFileNodes.AllColumns.Add(this.olvColumnIsNeed);
            this.olvTBFileNodes.AllColumns.Add(this.olvColumnTemplateRowGuid);
            this.olvTBFileNodes.AllColumns.Add(this.olvColumnNodeCode);
            this.olvTBFileNodes.AllColumns.Add(this.olvColumnViewFile);
            this.olvTBFileNodes.AllowColumnReorder = true;
            this.olvTBFileNodes.AllowDrop = true;
            this.olvTBFileNodes.AlternateRowBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.olvTBFileNodes.BackColor = System.Drawing.SystemColors.Window;
            this.olvTBFileNodes.CheckedAspectName = "IsActive";
            this.olvTBFileNodes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumnSort,
            this.olvColumnXuHao,
            this.olvColumnNodeName,
            this.olvColumnIsNeedScanFile,
            this.olvColumnQianZhang,
            this.olvColumnIsMustReq,
            this.olvColumnIsNeed,
            this.olvColumnViewFile});
            this.olvTBFileNodes.Cursor = System.Windows.Forms.Cursors.Default;
            this.olvTBFileNodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.olvTBFileNodes.EmptyListMsg = "";
            this.olvTBFileNodes.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.olvTBFileNodes.FullRowSelect = true;
            this.olvTBFileNodes.GroupWithItemCountFormat = "{0} ({1} 个)";
            this.olvTBFileNodes.GroupWithItemCountSingularFormat = "{0} ({1} 个)";
            this.olvTBFileNodes.HeaderUsesThemes = false;
            this.olvTBFileNodes.HideSelection = false;
            this.olvTBFileNodes.Location = new System.Drawing.Point(0, 0);
            this.olvTBFileNodes.Name = "olvTBFileNodes";
            this.olvTBFileNodes.OverlayImage.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            this.olvTBFileNodes.OverlayText.Alignment = System.Drawing.ContentAlignment.TopRight;
            this.olvTBFileNodes.OverlayText.BorderColor = System.Drawing.Color.DarkRed;
            this.olvTBFileNodes.OverlayText.BorderWidth = 4F;
            this.olvTBFileNodes.OverlayText.InsetX = 10;
            this.olvTBFileNodes.OverlayText.InsetY = 35;
            this.olvTBFileNodes.OverlayText.Rotation = 20;
            this.olvTBFileNodes.OverlayText.Text = "";
            this.olvTBFileNodes.OverlayText.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.olvTBFileNodes.OwnerDraw = true;
            this.olvTBFileNodes.RowHeight = 25;
            this.olvTBFileNodes.SelectColumnsOnRightClick = false;
            this.olvTBFileNodes.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
            this.olvTBFileNodes.ShowFilterMenuOnRightClick = false;
            this.olvTBFileNodes.ShowHeaderInAllViews = false;
            this.olvTBFileNodes.ShowImagesOnSubItems = true;
            this.olvTBFileNodes.ShowItemToolTips = true;
            this.olvTBFileNodes.ShowSortIndicators = false;
            this.olvTBFileNodes.Size = new System.Drawing.Size(1082, 346);
            this.olvTBFileNodes.SortGroupItemsByPrimaryColumn = false;
            this.olvTBFileNodes.SpaceBetweenGroups = 20;
            this.olvTBFileNodes.TabIndex = 3;
            this.olvTBFileNodes.UseAlternatingBackColors = true;
            this.olvTBFileNodes.UseCompatibleStateImageBehavior = false;
            this.olvTBFileNodes.UseHyperlinks = true;
            this.olvTBFileNodes.UseSubItemCheckBoxes = true;
            this.olvTBFileNodes.View = System.Windows.Forms.View.Details;
            // 
            // olvColumnSort
            // 
            this.olvColumnSort.AspectName = "Sort";
            this.olvColumnSort.IsVisible = false;
            this.olvColumnSort.Text = "分类";
            this.olvColumnSort.ToolTipText = "";
            this.olvColumnSort.Width = 0;
            // 
            // olvColumnXuHao
            // 
            this.olvColumnXuHao.AspectName = "XuHao";
            this.olvColumnXuHao.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnXuHao.Sortable = false;
            this.olvColumnXuHao.Text = "序号";
            this.olvColumnXuHao.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // olvColumnNodeName
            // 
            this.olvColumnNodeName.AspectName = "NodeName";
            this.olvColumnNodeName.AspectToStringFormat = "{0:C}";
            this.olvColumnNodeName.FillsFreeSpace = true;
            this.olvColumnNodeName.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnNodeName.IsTileViewColumn = true;
            this.olvColumnNodeName.Sortable = false;
            this.olvColumnNodeName.Text = "文件名称";
            this.olvColumnNodeName.Width = 400;
            // 
            // olvColumnIsNeedScanFile
            // 
            this.olvColumnIsNeedScanFile.AspectName = "IsNeedScanFile";
            this.olvColumnIsNeedScanFile.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnIsNeedScanFile.IsEditable = false;
            this.olvColumnIsNeedScanFile.Sortable = false;
            this.olvColumnIsNeedScanFile.Text = "配置投标所需扫描件";
            this.olvColumnIsNeedScanFile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnIsNeedScanFile.Width = 146;
            // 
            // olvColumnIsMustReq
            // 
            this.olvColumnIsMustReq.AspectName = "IsMustReq";
            this.olvColumnIsMustReq.Groupable = false;
            this.olvColumnIsMustReq.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnIsMustReq.Sortable = false;
            this.olvColumnIsMustReq.Text = "是否必选";
            this.olvColumnIsMustReq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnIsMustReq.Width = 89;
            // 
            // olvColumnIsNeed
            // 
            this.olvColumnIsNeed.AspectName = "IsNeed";
            this.olvColumnIsNeed.CheckBoxes = true;
            this.olvColumnIsNeed.Groupable = false;
            this.olvColumnIsNeed.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnIsNeed.Sortable = false;
            this.olvColumnIsNeed.Text = "是否选择";
            this.olvColumnIsNeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnIsNeed.ToolTipText = "";
            this.olvColumnIsNeed.Width = 94;
            // 
            // olvColumnTemplateRowGuid
            // 
            this.olvColumnTemplateRowGuid.AspectName = "TemplateRowGuid";
            this.olvColumnTemplateRowGuid.DisplayIndex = 5;
            this.olvColumnTemplateRowGuid.IsVisible = false;
            this.olvColumnTemplateRowGuid.Text = "模板Guid";
            this.olvColumnTemplateRowGuid.Width = 13;
            // 
            // olvColumnNodeCode
            // 
            this.olvColumnNodeCode.AspectName = "NodeCode";
            this.olvColumnNodeCode.DisplayIndex = 5;
            this.olvColumnNodeCode.IsVisible = false;
            this.olvColumnNodeCode.Text = "文件编号";
            // 
            // olvColumnViewFile
            // 
            this.olvColumnViewFile.AspectName = "ViewFile";
            this.olvColumnViewFile.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnViewFile.IsEditable = false;
            this.olvColumnViewFile.Sortable = false;
            this.olvColumnViewFile.Text = "查看/上传";
            this.olvColumnViewFile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnViewFile.Width = 111;
            // 
            // olvColumnQianZhang
            // 
            this.olvColumnQianZhang.AspectName = "IsNeedQianZhang";
            this.olvColumnQianZhang.CheckBoxes = true;
            this.olvColumnQianZhang.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnQianZhang.Text = "是否签章";
            this.olvColumnQianZhang.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // frmTBFileNodes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1090, 569);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmTBFileNodes";
            this.ShowTitle = false;
            this.Text = "投标文件组成设置";
            this.TitleText = "投标文件组成设置";
            this.VisibleTitle = false;
            this.Load += new System.EventHandler(this.frmTBFileNodes_Load);
            this.pnlMain.ResumeLayout(false);
            this.scTBNodes.Panel1.ResumeLayout(false);
            this.scTBNodes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.olvTBFileNodes)).EndInit();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// The upper panel hosts the list; Panel2 is filled at run time by InitQT.
        /// </summary>
        protected System.Windows.Forms.SplitContainer scTBNodes;
        /// <summary>
        /// Save reads the edited TBFileNode objects back from this list's Objects.
        /// </summary>
        protected BrightIdeasSoftware.ObjectListView olvTBFileNodes;
        /// <summary>
        /// Hidden, zero-width column; BinaData groups the rows by it.
        /// </summary>
        public BrightIdeasSoftware.OLVColumn olvColumnSort;
        /// <summary>
        /// Orders items inside each group; the RowFormatter blanks third-level values.
        /// </summary>
        public BrightIdeasSoftware.OLVColumn olvColumnXuHao;
        public BrightIdeasSoftware.OLVColumn olvColumnNodeName;
        /// <summary>
        /// Check-box column whose putter keeps required rows ticked.
        /// </summary>
        public BrightIdeasSoftware.OLVColumn olvColumnIsNeed;
        private BrightIdeasSoftware.OLVColumn olvColumnIsMustReq;
        private BrightIdeasSoftware.OLVColumn olvColumnTemplateRowGuid;
        private BrightIdeasSoftware.OLVColumn olvColumnNodeCode;
        /// <summary>
        /// Cell text is the ViewFile keyword that olvTBFileNodes_CellClick dispatches on.
        /// </summary>
        public BrightIdeasSoftware.OLVColumn olvColumnViewFile;

        /// <summary>
        /// Not editable; its 'True' cells open ShowDisplay.
        /// </summary>
        public BrightIdeasSoftware.OLVColumn olvColumnIsNeedScanFile;
        /// <summary>
        /// Check-box column for IsNeedQianZhang; its putter keeps template-required signing set.
        /// </summary>
        private BrightIdeasSoftware.OLVColumn olvColumnQianZhang;
        #endregion
    }
}
