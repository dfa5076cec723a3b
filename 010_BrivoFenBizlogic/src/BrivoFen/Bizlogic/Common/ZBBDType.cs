namespace BrivoFen.Bizlogic.Common
{
    /// <summary>The kinds of bid section (ZBGL_BaseInfo.BdLXName).</summary>
    public static class ZBBDType
    {
        public const string BD_Type_GC = "工程";
        public const string BD_Type_YF = "服务";
        public const string BD_Type_HW = "货物";
    }
}
