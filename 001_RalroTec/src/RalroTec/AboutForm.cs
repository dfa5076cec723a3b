/*
 * Small About dialog whose labels and OK button are built by InitializeComponent.
 */
using System.Windows.Forms;

namespace RalroTec
{
    /// <summary>
    /// 关于界面
    /// </summary>
    public partial class AboutForm : Alvorio.CtlSkin.PopupBaseForm
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public AboutForm()
        {
            InitializeComponent();
            // btnOK exists only after InitializeComponent, so the styling call must follow it.
            btnOK.SetDefaultStyle();
        }
    }
}
