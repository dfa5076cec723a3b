using CCWin.SkinControl;

namespace Alvorio.CtlSkin
{
    /// <summary>The suite's drop-down list: a skinned combo box.</summary>
    public partial class EpComboBox : SkinComboBox
    {
    }
}
