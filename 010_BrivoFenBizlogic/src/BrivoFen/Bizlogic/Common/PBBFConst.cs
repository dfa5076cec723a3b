namespace BrivoFen.Bizlogic.Common
{
    /// <summary>Names the evaluation-method pages share: the template's method columns and flags, the parts' codes.</summary>
    public static class ClientConstName
    {
        /// <summary>A flag's "true" in the template's tables.</summary>
        public const string CV_SQL_TRUE = "1";
        public const string CV_SQL_Y = "Y";
        /// <summary>The method's flags: it has the economic, technical, combined, other detailed review.</summary>
        public const string DES_IsQuery = "IsQuery";
        public const string DES_IsQualifiedDSHZ = "IsQualifiedDSHZ";
        public const string DES_IsQualitySelect = "IsQualitySelect";
        public const string DES_IsRptContractBiaoDuan = "IsRptContractBiaoDuan";
        /// <summary>The method's names of its parts and ways of scoring ("type:name;…").</summary>
        public const string DES_PingFenDaoType = "PingFenDaoType";
        /// <summary>
        /// A sub-template's name: the template's column and the form page's parameter that name
        /// the attachment (its ClientType) the page's data is kept as.
        /// </summary>
        public const string DY_TemplateName = "ClientTye";
        /// <summary>The parts' codes (PingBiao_PFD.PFDType): economic, technical, combined, other.</summary>
        public const string sECO = "1";
        public const string sTEC = "2";
        public const string sZFB = "3";
        public const string sOther = "9";
        /// <summary>The template kind of a tender (TemplateEntity.FanBenType).</summary>
        public const string sFT_ZhaoBao = "ZB";
    }

    public static class OtherPublicMethod
    {
        /// <summary>A switch that is off (the technical bid not anonymous).</summary>
        public const string CLOSED = "0";
    }

    /// <summary>The project and template tables the scoring-point dialog names.</summary>
    public static class DBpub
    {
        public const string table_PingBiao_PFD = "PingBiao_PFD";
        /// <summary>The template's menu of the tender, where a scoring point is placed (Node, Description, Invalid).</summary>
        public const string table_DingYi_TreeMenu = "DingYi_TreeMenu";
    }

    /// <summary>The template's formula list (formula.xml in the template's folder) and its columns.</summary>
    public static class BCK_BZNH_FORMULA
    {
        public const string XML = "\\formula.xml";
        public const string FORMULACLASS = "FormulaName";
        public const string FORMULADESC = "Note";
    }

    /// <summary>How a scoring point's score is summed up (the points' PWS): the percentage styles.</summary>
    public static class BCK_ZHPBPFBZ
    {
        public const string NORMAL2 = "1";
        public const string ADDITION = "3";
    }
}
