using System;

namespace BrivoFen.Bizlogic.Model
{
    /// <summary>
    /// The evaluation method's parameters of an owner (a row of PingBiao_Parameter, one per
    /// ClientGuid): the method (PingBiaoBF), the scoring methods, judges and pass marks of the
    /// economic, technical, combined and other parts, their weights (*_Heavyweights, percent),
    /// and the settings the detailed review reads (PWS, PWSType, PassPoint, LowerValue).
    /// </summary>
    public class PingBiao_Parameter
    {
        public int Row_ID;
        public string RowGuid = "";
        public string ClientGuid = "";
        public string BiaoDuanGuid = "";
        public DateTime? OperateDate;
        public string PingBiaoBF = "";
        public string YuShenIsNeed = "";
        public string YearFlag = "";
        public string TotalScore_Eco = "";
        public string TotalScore_Tech = "";
        public string TotalScore_Zonghe = "";
        public string TotalScore_GongQi = "";
        public decimal? TotalScore_Quality;
        public decimal? TotalScore_Other;
        public string Tech_PingFenMethod = "";
        public string Tech_IsAnBiao = "";
        public int? Tech_TotalPage;
        public decimal? Tech_OverPageKouNum;
        public decimal? Tech_PassPoint;
        public decimal? Tech_LastPassPoint;
        public string Tech_AllowModifyCatalog = "";
        public int? Tech_OverNum;
        public int? Tech_RemoveMin;
        public int? Tech_RemoveMax;
        public string Tech_RemoveMaxMinGetAvg = "";
        public string OtherTotal0 = "", OtherTotal1 = "", OtherTotal2 = "", OtherTotal3 = "", OtherTotal4 = "", OtherTotal5 = "", OtherTotal6 = "", OtherTotal7 = "";
        public string XiangMuType = "";
        public string PingBiaoType = "";
        public decimal? BZJMoney;
        public DateTime? KaiBiaoDate;
        public string ShiGongHZ = "";
        public int? TouBiaoYouXiao;
        public int? IsWeiTuo;
        public int? Econ_QingDan_OverNum;
        public int? Econ_QingDan_RemoveMax;
        public int? Econ_QingDan_RemoveMin;
        public decimal? XianJia;
        public int? IsZhengFuTouZi;
        public int? IsAllZhengFuTouzi;
        public int? IsUseYCPingBiao;
        public int? Econ_CuoShi_OverNum;
        public int? Econ_CuoShi_RemoveMax;
        public int? Econ_CuoShi_RemoveMin;
        /// <summary>The judges of the combined, technical and economic parts (-1 published, -99 none flagged).</summary>
        public int? ZhPWS;
        public int? TechPWS;
        public int? EconomicPWS;
        public string QTPWS = "";
        public string ChuBuPWS = "";
        public string Econ_PingFenMethod = "";
        public string ZongHePFMethod = "";
        public string QT_PingFenMethod = "";
        public string Eco_PassPoint = "", Eco_LastPassPoint = "";
        public string Zh_PassPoint = "", Zh_LastPassPoint = "";
        public string QT_PassPoint = "", QT_LastPassPoint = "";
        public string TechIsNeed = "";
        public decimal? Rate;
        public decimal? NoDlxmJzzRlv;
        public int? IsNeed;
        public decimal? PageKF;
        public int? IsNeedML;
        public string ZhongHeIsNeed = "";
        /// <summary>The weights (percent) of the economic, technical, combined and other parts; null while not used.</summary>
        public decimal? Eco_Heavyweights;
        public decimal? Tech_Heavyweights;
        public decimal? ZhongHe_Heavyweights;
        public decimal? QiTa_Heavyweights;
        public string PingBiaoOrder = "";
        public string IsNeedSecondEnvelope = "";
        public string PBJCalcType = "";
        public string TBRCalcJZZType = "";
        public decimal? Zgj;
        public decimal? Zlje;
    }
}
