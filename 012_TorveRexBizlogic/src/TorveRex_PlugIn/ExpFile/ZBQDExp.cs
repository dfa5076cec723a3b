using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;

namespace TorveRex_PlugIn.ExpFile
{
    /// <summary>
    /// The shell's module that exports the open project's bill; each area's plug-in gives the
    /// export itself in RunModule. The shell sets TBContext before it runs one.
    /// </summary>
    public abstract class ZBQDExp
    {
        public TBContext TBContext { get; set; }

        public abstract void RunModule(params object[] parameters);

        /// <summary>
        /// For a project whose bill is not a bill document: offers to insert the separate bill
        /// tender file (where the area has them) for the next export.
        /// </summary>
        public virtual void InsertQDZBFile()
        {
            if (string.IsNullOrEmpty(TBContext.BasicDB.QDZBFileExt) || !MsgBoxA.ShowQuestion("工程中没有清单文件，是否导入清单招标(答疑)文件？"))
                return;
            frmQDNew frmq = new frmQDNew();
            frmq.TBContext = TBContext;
            frmq.StartPosition = FormStartPosition.CenterScreen;
            frmq.ShowDialog();
        }
    }
}
