using System.Windows.Forms;

namespace BrivoFen
{
    /// <summary>
    /// The about box of the menu command menu_about. Its source is not in the first commit; it
    /// comes with the help and about job. Until then it is an empty window of that name.
    /// </summary>
    public class frmAbout : Form
    {
        public frmAbout()
        {
            Text = "关于";
        }
    }
}
