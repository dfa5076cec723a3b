namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>Licence key handed to the Xceed Zip component. No key is shipped; the replacement component needs none.</summary>
    public static class NagUtils
    {
        public const string LICENSE = "";
    }
}
