using System.Data;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen
{
    /// <summary>
    /// The bid sections of the online platform at Url, from which the new-project form's Get tab
    /// (btnWebList) takes a section (drvBDInfo). Its source is not in the first commit (004's
    /// variant derives from it); until the job of that platform brings it, it is an empty window
    /// of that name that offers no section.
    /// </summary>
    public class frmBiaoDuanList : BaseForm
    {
        /// <summary>The platform's bid-section service.</summary>
        public string Url = "";

        /// <summary>The section chosen (null: none).</summary>
        public DataRowView drvBDInfo;

        public frmBiaoDuanList()
        {
            TitleText = "标段列表";
        }
    }
}
