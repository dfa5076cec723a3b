using System;
using System.Windows.Forms;

namespace Alvorio.Controls
{
    /// <summary>
    /// A drop-down list whose choices are shown as a tree. The caller binds the list as usual
    /// (DataSource, DisplayMember, ValueMember) and fills ChildItems with nodes whose texts are
    /// display texts of the bound items. When ChildItems has nodes, dropping the box down opens
    /// the tree instead of the flat list; a click on a node selects the item with that text.
    /// </summary>
    public partial class EpComboBoxTree : ComboBox
    {
        private readonly ToolStripDropDown popup;

        public EpComboBoxTree()
        {
            ChildItems = new TreeView { BorderStyle = BorderStyle.None, HideSelection = false };
            ChildItems.NodeMouseClick += NodeClicked;
            popup = new ToolStripDropDown { Padding = Padding.Empty, AutoSize = false };
            popup.Items.Add(new ToolStripControlHost(ChildItems) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false });
        }

        /// <summary>The tree shown when the box drops down.</summary>
        public TreeView ChildItems { get; }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            if (ChildItems.Nodes.Count == 0)
                return;
            BeginInvoke(new MethodInvoker(ShowTree));
        }

        private void ShowTree()
        {
            DroppedDown = false;
            ChildItems.ExpandAll();
            System.Drawing.Size size = new System.Drawing.Size(Width, Math.Max(DropDownHeight, 200));
            popup.Size = size;
            popup.Items[0].Size = size;
            popup.Show(this, 0, Height);
            ChildItems.Focus();
        }

        private void NodeClicked(object sender, TreeNodeMouseClickEventArgs e)
        {
            int index = FindStringExact(e.Node.Text);
            if (index >= 0)
                SelectedIndex = index;
            popup.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                popup.Dispose();
            base.Dispose(disposing);
        }
    }
}
