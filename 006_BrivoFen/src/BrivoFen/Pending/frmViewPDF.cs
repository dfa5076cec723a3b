using System.Windows.Forms;

namespace BrivoFen
{
    /// <summary>
    /// The PDF viewer of the menu command help (help\help.pdf). Its source is not in the first
    /// commit; it comes with the help and about job. Until then it is an empty window titled
    /// with the file it was given.
    /// </summary>
    public class frmViewPDF : Form
    {
        public frmViewPDF(string pdfPath)
        {
            Text = pdfPath;
        }
    }
}
