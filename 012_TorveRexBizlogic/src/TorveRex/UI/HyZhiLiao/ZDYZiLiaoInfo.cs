using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Component;

namespace TorveRex.UI.HyZhiLiao
{
    /// <summary>
    /// The custom materials page (自定义资料): a tree of the materials the tender asks for
    /// (NetZiLiao: Text its name CLMC, Tag its code CLBM), and for the node chosen either its
    /// imported scan (a PDF, in panelDoc) or its material page (an HTML page of the materials
    /// picked from the bidder's synced credit library, in webBrowser: an HtmlView). The shell sets
    /// OpenNodeName and FileCatalog (the page's own node) and, for materials kept in a table of
    /// their own, TableName and tblwhere.
    /// </summary>
    public class ZDYZiLiaoInfo : BaseForm
    {
        protected TreeView treeView;
        protected HtmlView webBrowser;
        protected Panel panelDoc;
        protected FileShowCtl fileShowCtl1;
        /// <summary>The bar of buttons above the document.</summary>
        protected Panel panel1;
        /// <summary>The bar above the tree: import.</summary>
        protected Panel panel3;
        /// <summary>The warning bar.</summary>
        protected Panel panMsg;
        protected Button btnImport;

        public string OpenNodeName = "自定义资料";
        public string FileCatalog = "ZDYZL";
        public string TableName = "";
        public string tblwhere = "";

        /// <summary>The code of the node chosen, its text and its file catalog.</summary>
        protected string NodeType = "";
        protected string SubNodeName = "";
        protected string NodeFileCatalog = "";
        protected Hashtable FillCtrlValues = new Hashtable();
        /// <summary>The Word file copied for conversion.</summary>
        protected string docPath = "";

        public ZDYZiLiaoInfo()
        {
            Text = "自定义资料";
            ClientSize = new Size(900, 560);
            Panel left = new Panel { Dock = DockStyle.Left, Width = 240 };
            panel3 = new Panel { Location = new Point(0, 0), Size = new Size(240, 66), BackColor = Color.FromArgb(233, 235, 237) };
            treeView = new TreeView { Name = "treeView", Location = new Point(0, 66), Size = new Size(240, 460), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, HideSelection = false };
            treeView.AfterSelect += treeView_AfterSelect;
            left.Controls.Add(treeView);
            left.Controls.Add(panel3);

            Panel right = new Panel { Dock = DockStyle.Fill };
            panel1 = new Panel { Location = new Point(0, 0), Size = new Size(640, 50), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            btnImport = new Button { Name = "btnImport", Text = "导入扫描件", Location = new Point(259, 15), Size = new Size(115, 26), FlatStyle = FlatStyle.Flat, BackColor = Color.FromArgb(102, 149, 223), ForeColor = Color.White };
            btnImport.Click += btnImportFile_Click;
            panel1.Controls.Add(btnImport);
            panMsg = new Panel { Location = new Point(0, 50), Size = new Size(640, 24), BackColor = Color.FromArgb(255, 250, 220), Visible = false, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            panMsg.Controls.Add(new Label { Dock = DockStyle.Fill, Text = "请先点击【同步诚信库】，再挑选材料或导入扫描件。", TextAlign = ContentAlignment.MiddleLeft });
            webBrowser = new HtmlView { Location = new Point(3, 0), Size = new Size(634, 526), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
            panelDoc = new Panel { Location = new Point(3, 50), Size = new Size(634, 476), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, Visible = false };
            fileShowCtl1 = new FileShowCtl("1", "") { Dock = DockStyle.Fill };
            panelDoc.Controls.Add(fileShowCtl1);
            right.Controls.AddRange(new Control[] { panelDoc, panMsg, panel1, webBrowser });
            mainPanel.Controls.Add(right);
            mainPanel.Controls.Add(left);
        }

        /// <summary>Builds the tree of the materials the tender asks for.</summary>
        public override void ShowLoad()
        {
            treeView.Nodes.Clear();
            TreeNode root = treeView.Nodes.Add(OpenNodeName);
            foreach (DataRowView row in TBContext.ProjectFileInfo.ExecuteDataView("select CLBM, CLMC from NetZiLiao order by ID"))
                root.Nodes.Add(new TreeNode(row["CLMC"].ToString()) { Tag = row["CLBM"].ToString() });
            treeView.ExpandAll();
        }

        public override void HideWarningPage()
        {
            panMsg.Visible = false;
        }

        protected virtual void epbtnSel_Click(object sender, EventArgs e)
        {
        }

        protected virtual void btnImportFile_Click(object sender, EventArgs e)
        {
        }

        protected virtual void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        /// <summary>
        /// Syncs the credit library: the bidder's materials from HuiYuanUrl (?dw=bidder) as XML,
        /// &lt;QyXinYongList&gt;&lt;Item ID="" CLBM="" ZLMC="" ZLBH="" YXQ=""/&gt;…, replace the list.
        /// </summary>
        protected void btnHuiYuan_Click(object sender, EventArgs e)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                    doc.LoadXml(client.DownloadString(TBContext.BasicDB.HuiYuanUrl + "?dw=" + Uri.EscapeDataString(TBContext.TBDW ?? "")));
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("同步诚信库失败", ex);
                MsgBox.ShowWarning("同步诚信库失败：" + ex.Message);
                return;
            }
            TBContext.ProjectFileInfo.Execute("delete from QyXinYongList");
            foreach (XmlElement item in doc.SelectNodes("/QyXinYongList/Item"))
                TBContext.ProjectFileInfo.Execute("insert into QyXinYongList (ID, CLBM, ZLMC, ZLBH, YXQ) values (@p0, @p1, @p2, @p3, @p4)",
                    item.GetAttribute("ID"), item.GetAttribute("CLBM"), item.GetAttribute("ZLMC"), item.GetAttribute("ZLBH"), item.GetAttribute("YXQ"));
            MsgBox.ShowInformation("同步诚信库完成，共 " + doc.SelectNodes("/QyXinYongList/Item").Count + " 条材料。");
        }

        /// <summary>The node's imported scan written to tmpPath\&lt;code&gt;.pdf; "" when it has none.</summary>
        protected string GetDocPath(string tmpPath, string subNodeName, string nodeType, string fileCatalog)
        {
            byte[] pdf = TBContext.ProjectFileInfo.GetNodeFile(subNodeName, fileCatalog);
            if (pdf == null || pdf.Length == 0)
                return "";
            string path = Path.Combine(tmpPath, nodeType + ".pdf");
            File.WriteAllBytes(path, pdf);
            return path;
        }

        /// <summary>The node's material page (the materials of its code picked) written to tmpPath\&lt;code&gt;.htm.</summary>
        protected string GetHTMLPath(string tmpPath, string nodeText, string clbm, string fileCatalog)
        {
            StringBuilder html = new StringBuilder("<html><head><meta charset=\"utf-8\"><link rel=\"stylesheet\" href=\"style.css\"></head><body>");
            html.Append("<h3>" + WebUtility.HtmlEncode(nodeText) + "</h3><p>" + WebUtility.HtmlEncode(fileCatalog) + "</p>");
            DataView picked = TBContext.ProjectFileInfo.Query("select ZLMC, ZLBH, YXQ from QyXinYongList where CLBM = @p0 and IsSelect = 1", clbm);
            if (picked.Count == 0)
                html.Append("<p>尚未挑选材料。</p>");
            else
            {
                html.Append("<table><tr><th>材料名称</th><th>编号</th><th>有效期</th></tr>");
                foreach (DataRowView row in picked)
                    html.Append("<tr><td>" + WebUtility.HtmlEncode(row["ZLMC"].ToString()) + "</td><td>" + WebUtility.HtmlEncode(row["ZLBH"].ToString()) + "</td><td>" + WebUtility.HtmlEncode(row["YXQ"].ToString()) + "</td></tr>");
                html.Append("</table>");
            }
            string path = Path.Combine(tmpPath, clbm + ".htm");
            File.WriteAllText(path, html.Append("</body></html>").ToString(), Encoding.UTF8);
            return path;
        }

        protected void ShowPDF(string path)
        {
            fileShowCtl1.ShowFile(path, false);
        }
    }
}
