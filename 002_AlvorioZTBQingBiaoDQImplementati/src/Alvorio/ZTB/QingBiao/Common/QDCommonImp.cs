namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>The handler AlvoRioQD uses when no regional class fits: the shared behaviour as it is.</summary>
    internal class QDCommonImp : QDCommon
    {
    }
}
