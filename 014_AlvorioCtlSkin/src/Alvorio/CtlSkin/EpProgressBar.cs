using System.ComponentModel;
using CCWin.SkinControl;

namespace Alvorio.CtlSkin
{
    /// <summary>The suite's progress bar: a skinned progress bar.</summary>
    public partial class EpProgressBar : SkinProgressBar
    {
        public EpProgressBar() { }

        public EpProgressBar(IContainer container) : base(container) { }
    }
}
