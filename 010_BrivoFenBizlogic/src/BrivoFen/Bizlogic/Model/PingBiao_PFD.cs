namespace BrivoFen.Bizlogic.Model
{
    /// <summary>
    /// A scoring point of an owner's evaluation method (a row of PingBiao_PFD): its part
    /// (PFDType: 1 economic, 2 technical, 3 combined, 9 other, others the preliminary review),
    /// order number (XH), name, remark, scoring method (PingFenMethod) with its grades
    /// (PFDDangCi, "name(min~max);…"), score range (D1Min, D1Max), formulas and their parameters.
    /// </summary>
    public class PingBiao_PFD
    {
        public int Row_ID;
        public string RowGuid = "";
        public string ClientGuid = "";
        public string BiaoDuanGuid = "";
        public int? TreeNodeID;
        public string PFDGuid = "";
        public string Tech_ShowNo = "";
        public string XH = "";
        public string PFDName = "";
        public string PFDRemark = "";
        public string PFDDangCi = "";
        public decimal? D1Min;
        public decimal? D1Max;
        public decimal? ZF;
        public string Tech_IsParents = "";
        public decimal? Tech_QuanZhong;
        public string BaoJiaKouFenFormula = "";
        public string BaoJiaBaseFormula = "";
        public string Tech_PingFenMethod = "";
        public string IsAllowNegative = "";
        public int? PFDType;
        public string UserType = "";
        public string MixType = "";
        public int? BidId;
        public string HuiZongType = "";
        public string IsSheZhi = "";
        public string ZiGeBiaoZhun = "";
        public string YouXiaoZM = "";
        public int? ZhPWS;
        public string Psbz = "";
        public string Parent_Psys = "";
        public int? IsZJF;
        public int? AutoCalc;
        public string PingFenMethod = "";
        public int? IsMustPass;
        public string MustMark = "";
        /// <summary>How the score is counted (the percentage style); -99 none.</summary>
        public int? PWS;
        public string EconomicPWS = "";
        public string BidFormula = "";
        public string BidFormulaParams = "";
        public string FormulaKouFen = "";
        public string FormulaKouFenParams = "";
        public string ZongHeUnitPriceFormula = "";
        public string ZongHeUnitPrice_Params = "";
        public string ZhiGeFormula = "";
        public string ZhiGeFormulaParam = "";
        public string ZGSCType = "";
        /// <summary>Where the point stands in the tender's menu (DingYi_TreeMenu Node).</summary>
        public string PFDMapUrl = "";
        public string PFDMapType = "";
        public string PFDMapDesp = "";
    }
}
