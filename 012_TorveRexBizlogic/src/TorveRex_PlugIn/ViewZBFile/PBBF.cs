using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex_PlugIn.ViewZBFile
{
    /// <summary>
    /// Shows the evaluation method (/XiangMuInfo/PingBiaoBF) of a tender file's PBZB.xml as a tree:
    /// each element by its Name (or MC, or element name) followed by its other attributes.
    /// </summary>
    public class PBBF : UserControl
    {
        private readonly TreeView tvPBBF;

        public PBBF()
        {
            tvPBBF = new TreeView { Dock = DockStyle.Fill, Name = "tvPBBF", BorderStyle = BorderStyle.None, BackColor = Color.White };
            Controls.Add(tvPBBF);
        }

        public void InitData(string path)
        {
            tvPBBF.Nodes.Clear();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            XmlNode method = doc.SelectSingleNode("/XiangMuInfo/PingBiaoBF");
            if (method == null)
            {
                tvPBBF.Nodes.Add("文件中没有评标办法");
                return;
            }
            AddNode(tvPBBF.Nodes, method);
            tvPBBF.ExpandAll();
        }

        private static void AddNode(TreeNodeCollection nodes, XmlNode element)
        {
            string title = null;
            StringBuilder rest = new StringBuilder();
            foreach (XmlAttribute a in element.Attributes)
            {
                if (title == null && (a.Name == "Name" || a.Name == "MC"))
                    title = a.Value;
                else
                    rest.Append("  " + a.Name + "：" + a.Value);
            }
            TreeNode node = nodes.Add((title ?? element.Name) + rest);
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element)
                    AddNode(node.Nodes, child);
                else if (child.NodeType == XmlNodeType.Text)
                    node.Nodes.Add(child.Value.Trim());
            }
        }
    }
}
