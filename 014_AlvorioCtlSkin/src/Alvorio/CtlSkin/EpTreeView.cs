using System.Windows.Forms;

namespace Alvorio.CtlSkin
{
    /// <summary>The suite's tree view.</summary>
    public partial class EpTreeView : TreeView
    {
        /// <summary>Applies the house look: no border, full-row selection that stays visible, roomy rows.</summary>
        public void SetDefaultStyle()
        {
            BorderStyle = BorderStyle.None;
            FullRowSelect = true;
            HideSelection = false;
            ShowLines = false;
            ItemHeight = 24;
            Font = EpStyle.Font;
        }
    }
}
