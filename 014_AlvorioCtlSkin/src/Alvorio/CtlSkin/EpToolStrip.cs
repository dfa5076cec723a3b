using CCWin.SkinControl;

namespace Alvorio.CtlSkin
{
    /// <summary>The suite's tool bar: a skinned tool strip.</summary>
    public partial class EpToolStrip : SkinToolStrip
    {
    }
}
