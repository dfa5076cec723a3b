using System.Windows.Forms;

namespace BrivoFen
{
    /// <summary>
    /// The operation settings of the menu command menu_zmtset. Its source is not in the first
    /// commit; until a later issue brings it, it is an empty window of that name.
    /// </summary>
    public class frmCaoZuo : Form
    {
        public frmCaoZuo()
        {
            Text = "操作设置";
        }
    }
}
