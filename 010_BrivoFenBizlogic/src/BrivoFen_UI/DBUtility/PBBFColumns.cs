namespace BrivoFen_UI.DBUtility
{
    /// <summary>The columns of the technical and combined parts' settings in PingBiao_Parameter (and in the template's methods).</summary>
    public static class TPPColumn
    {
        public const string TechPWSType = "TechPWS";
        public const string TechPFType = "Tech_PingFenMethod";
        public const string TechPassPoint = "Tech_PassPoint";
        public const string TechLastPassPoint = "Tech_LastPassPoint";
        public const string TechAnBiaoType = "Tech_IsAnBiao";
        public const string CredPWSType = "ZhPWS";
        public const string CredPFType = "ZongHePFMethod";
        public const string CredPassPoint = "Zh_PassPoint";
        public const string CredLastPassPoint = "Zh_LastPassPoint";
    }

    /// <summary>The template's method columns: the scoring methods allowed, the technical part's anonymous-bid setting ("1,&lt;type&gt;").</summary>
    public static class PBBFColumn
    {
        public const string AllowPFMethod = "AllowPFMethod";
        public const string TechPFDType = "TechPFDType";
    }
}
