namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>What the bill handlers share across calls.</summary>
    public static class Golobal
    {
        public static readonly Log.QDLog Log = new Log.QDLog();
    }
}
