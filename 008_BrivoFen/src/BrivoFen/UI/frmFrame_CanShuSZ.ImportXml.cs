using System;
using System.Collections.Generic;

namespace BrivoFen.UI
{
    public partial class frmFrame_CanShuSZ : BrivoFen.Bizlogic.Component.BaseForm
    {
        private bool ImportXML(string strFilePath)
        {
            try
            {
                //1、获取数据
                System.Data.DataSet tempDs = new System.Data.DataSet();
                tempDs.ReadXml(strFilePath);

                //Part1:参数
                List<BrivoFen.Bizlogic.Model.PingBiao_Parameter> parameterList = new List<BrivoFen.Bizlogic.Model.PingBiao_Parameter>();
                foreach (System.Data.DataRow row in tempDs.Tables[DbTableName.PingBiao_Parameter].Rows)
                {
                    BrivoFen.Bizlogic.Model.PingBiao_Parameter model = new BrivoFen.Bizlogic.Model.PingBiao_Parameter();
                    if (row["Row_ID"].ToString() != "")
                    {
                        model.Row_ID = int.Parse(row["Row_ID"].ToString());
                    }
                    model.RowGuid = row["RowGuid"].ToString();
                    model.BiaoDuanGuid = row["BiaoDuanGuid"].ToString();
                    if (row["OperateDate"].ToString() != "")
                    {
                        model.OperateDate = DateTime.Parse(row["OperateDate"].ToString());
                    }
                    model.YuShenIsNeed = row["YuShenIsNeed"].ToString();
                    model.TotalScore_Eco = row["TotalScore_Eco"].ToString();
                    model.YearFlag = row["YearFlag"].ToString();
                    model.TotalScore_Tech = row["TotalScore_Tech"].ToString();
                    model.TotalScore_Zonghe = row["TotalScore_Zonghe"].ToString();
                    model.TotalScore_GongQi = row["TotalScore_GongQi"].ToString();
                    if (row["TotalScore_Quality"].ToString() != "")
                    {
                        model.TotalScore_Quality = decimal.Parse(row["TotalScore_Quality"].ToString());
                    }
                    if (row["TotalScore_Other"].ToString() != "")
                    {
                        model.TotalScore_Other = decimal.Parse(row["TotalScore_Other"].ToString());
                    }
                    model.Tech_PingFenMethod = row["Tech_PingFenMethod"].ToString();
                    model.Tech_IsAnBiao = row["Tech_IsAnBiao"].ToString();
                    if (row["Tech_TotalPage"].ToString() != "")
                    {
                        model.Tech_TotalPage = int.Parse(row["Tech_TotalPage"].ToString());
                    }
                    if (row["Tech_OverPageKouNum"].ToString() != "")
                    {
                        model.Tech_OverPageKouNum = decimal.Parse(row["Tech_OverPageKouNum"].ToString());
                    }
                    if (row["Tech_PassPoint"].ToString() != "")
                    {
                        model.Tech_PassPoint = decimal.Parse(row["Tech_PassPoint"].ToString());
                    }
                    if (row["Tech_LastPassPoint"].ToString() != "")
                    {
                        model.Tech_LastPassPoint = decimal.Parse(row["Tech_LastPassPoint"].ToString());
                    }
                    model.Tech_AllowModifyCatalog = row["Tech_AllowModifyCatalog"].ToString();
                    if (row["Tech_OverNum"].ToString() != "")
                    {
                        model.Tech_OverNum = int.Parse(row["Tech_OverNum"].ToString());
                    }
                    if (row["Tech_RemoveMin"].ToString() != "")
                    {
                        model.Tech_RemoveMin = int.Parse(row["Tech_RemoveMin"].ToString());
                    }
                    model.Tech_RemoveMaxMinGetAvg = row["Tech_RemoveMaxMinGetAvg"].ToString();
                    model.OtherTotal1 = row["OtherTotal1"].ToString();
                    model.OtherTotal2 = row["OtherTotal2"].ToString();
                    model.OtherTotal3 = row["OtherTotal3"].ToString();
                    model.OtherTotal4 = row["OtherTotal4"].ToString();
                    model.OtherTotal5 = row["OtherTotal5"].ToString();
                    model.OtherTotal6 = row["OtherTotal6"].ToString();
                    model.OtherTotal7 = row["OtherTotal7"].ToString();
                    model.OtherTotal0 = row["OtherTotal0"].ToString();
                    model.XiangMuType = row["XiangMuType"].ToString();
                    model.PingBiaoType = row["PingBiaoType"].ToString();
                    if (row["BZJMoney"].ToString() != "")
                    {
                        model.BZJMoney = decimal.Parse(row["BZJMoney"].ToString());
                    }
                    if (row["KaiBiaoDate"].ToString() != "")
                    {
                        model.KaiBiaoDate = DateTime.Parse(row["KaiBiaoDate"].ToString());
                    }
                    model.ShiGongHZ = row["ShiGongHZ"].ToString();
                    if (row["TouBiaoYouXiao"].ToString() != "")
                    {
                        model.TouBiaoYouXiao = int.Parse(row["TouBiaoYouXiao"].ToString());
                    }
                    if (row["IsWeiTuo"].ToString() != "")
                    {
                        model.IsWeiTuo = int.Parse(row["IsWeiTuo"].ToString());
                    }
                    if (row["Econ_QingDan_OverNum"].ToString() != "")
                    {
                        model.Econ_QingDan_OverNum = int.Parse(row["Econ_QingDan_OverNum"].ToString());
                    }
                    if (row["Econ_QingDan_RemoveMax"].ToString() != "")
                    {
                        model.Econ_QingDan_RemoveMax = int.Parse(row["Econ_QingDan_RemoveMax"].ToString());
                    }
                    if (row["Econ_QingDan_RemoveMin"].ToString() != "")
                    {
                        model.Econ_QingDan_RemoveMin = int.Parse(row["Econ_QingDan_RemoveMin"].ToString());
                    }
                    if (row["Tech_RemoveMax"].ToString() != "")
                    {
                        model.Tech_RemoveMax = int.Parse(row["Tech_RemoveMax"].ToString());
                    }
                    if (row["XianJia"].ToString() != "")
                    {
                        model.XianJia = decimal.Parse(row["XianJia"].ToString());
                    }
                    if (row["IsZhengFuTouZi"].ToString() != "")
                    {
                        model.IsZhengFuTouZi = int.Parse(row["IsZhengFuTouZi"].ToString());
                    }
                    if (row["IsAllZhengFuTouzi"].ToString() != "")
                    {
                        model.IsAllZhengFuTouzi = int.Parse(row["IsAllZhengFuTouzi"].ToString());
                    }
                    if (row["IsUseYCPingBiao"].ToString() != "")
                    {
                        model.IsUseYCPingBiao = int.Parse(row["IsUseYCPingBiao"].ToString());
                    }
                    if (row["Econ_CuoShi_OverNum"].ToString() != "")
                    {
                        model.Econ_CuoShi_OverNum = int.Parse(row["Econ_CuoShi_OverNum"].ToString());
                    }
                    if (row["Econ_CuoShi_RemoveMax"].ToString() != "")
                    {
                        model.Econ_CuoShi_RemoveMax = int.Parse(row["Econ_CuoShi_RemoveMax"].ToString());
                    }
                    if (row["Econ_CuoShi_RemoveMin"].ToString() != "")
                    {
                        model.Econ_CuoShi_RemoveMin = int.Parse(row["Econ_CuoShi_RemoveMin"].ToString());
                    }
                    if (row["ZhPWS"].ToString() != "")
                    {
                        model.ZhPWS = int.Parse(row["ZhPWS"].ToString());
                    }
                    if (row["TechPWS"].ToString() != "")
                    {
                        model.TechPWS = int.Parse(row["TechPWS"].ToString());
                    }
                    if (row["EconomicPWS"].ToString() != "")
                    {
                        model.EconomicPWS = int.Parse(row["EconomicPWS"].ToString());
                    }
                    model.Econ_PingFenMethod = row["Econ_PingFenMethod"].ToString();
                    model.ZongHePFMethod = row["ZongHePFMethod"].ToString();
                    model.TechIsNeed = row["TechIsNeed"].ToString();
                    if (row["Rate"].ToString() != "")
                    {
                        model.Rate = decimal.Parse(row["Rate"].ToString());
                    }
                    if (row["NoDlxmJzzRlv"].ToString() != "")
                    {
                        model.NoDlxmJzzRlv = decimal.Parse(row["NoDlxmJzzRlv"].ToString());
                    }
                    if (row["IsNeed"].ToString() != "")
                    {
                        model.IsNeed = int.Parse(row["IsNeed"].ToString());
                    }
                    if (row["PageKF"].ToString() != "")
                    {
                        model.PageKF = decimal.Parse(row["PageKF"].ToString());
                    }
                    if (row["IsNeedML"].ToString() != "")
                    {
                        model.IsNeedML = int.Parse(row["IsNeedML"].ToString());
                    }
                    model.ZhongHeIsNeed = row["ZhongHeIsNeed"].ToString();
                    if (row["Eco_Heavyweights"].ToString() != "")
                    {
                        model.Eco_Heavyweights = decimal.Parse(row["Eco_Heavyweights"].ToString());
                    }
                    if (row["Tech_Heavyweights"].ToString() != "")
                    {
                        model.Tech_Heavyweights = decimal.Parse(row["Tech_Heavyweights"].ToString());
                    }
                    if (row["ZhongHe_Heavyweights"].ToString() != "")
                    {
                        model.ZhongHe_Heavyweights = decimal.Parse(row["ZhongHe_Heavyweights"].ToString());
                    }
                    if (row["QiTa_Heavyweights"].ToString() != "")
                    {
                        model.QiTa_Heavyweights = decimal.Parse(row["QiTa_Heavyweights"].ToString());
                    }
                    if (row["PingBiaoOrder"].ToString() != "")
                    {
                        model.PingBiaoOrder = row["PingBiaoOrder"].ToString();
                    }
                    model.IsNeedSecondEnvelope = row["IsNeedSecondEnvelope"].ToString();
                    model.PingBiaoBF = row["PingBiaoBF"].ToString();
                    model.PBJCalcType = row["PBJCalcType"].ToString();
                    model.TBRCalcJZZType = row["TBRCalcJZZType"].ToString();
                    if (row["Zgj"].ToString() != "")
                    {
                        model.Zgj = decimal.Parse(row["Zgj"].ToString());
                    }
                    else
                    {
                        model.Zgj =0m;
                    }

                    if (row["Zlje"].ToString() != "")
                    {
                        model.Zlje = decimal.Parse(row["Zlje"].ToString());
                    }
                    else
                    {
                        model.Zlje = 0m;
                    }
                    model.QT_PingFenMethod = row["QT_PingFenMethod"].ToString();
                    
                    model.QTPWS = row["QTPWS"].ToString();
                    
                    model.ClientGuid = ClientGuid;
                    parameterList.Add(model);
                }

                //Part2:评审打分模板
                List<BrivoFen.Bizlogic.Model.PingBiao_PFD> pfdList = new List<BrivoFen.Bizlogic.Model.PingBiao_PFD>();
                foreach (System.Data.DataRow row in tempDs.Tables[DbTableName.PingBiao_PFD].Rows)
                {
                    BrivoFen.Bizlogic.Model.PingBiao_PFD model = new BrivoFen.Bizlogic.Model.PingBiao_PFD();
                    if (row["Row_ID"].ToString() != "")
                    {
                        model.Row_ID = int.Parse(row["Row_ID"].ToString());
                    }
                    model.RowGuid = row["RowGuid"].ToString();
                    model.BiaoDuanGuid = row["BiaoDuanGuid"].ToString();
                    if (row["TreeNodeID"].ToString() != "")
                    {
                        model.TreeNodeID = int.Parse(row["TreeNodeID"].ToString());
                    }
                    model.PFDGuid = row["PFDGuid"].ToString();
                    model.Tech_ShowNo = row["Tech_ShowNo"].ToString();
                    model.PFDName = row["PFDName"].ToString();
                    model.PFDRemark = row["PFDRemark"].ToString();
                    model.PFDDangCi = row["PFDDangCi"].ToString();
                    if (row["D1Min"].ToString() != "")
                    {
                        model.D1Min = decimal.Parse(row["D1Min"].ToString());
                    }
                    if (row["D1Max"].ToString() != "")
                    {
                        model.D1Max = decimal.Parse(row["D1Max"].ToString());
                    }
                    model.Tech_IsParents = row["Tech_IsParents"].ToString();
                    if (row["Tech_QuanZhong"].ToString() != "")
                    {
                        model.Tech_QuanZhong = decimal.Parse(row["Tech_QuanZhong"].ToString());
                    }
                    model.BaoJiaKouFenFormula = row["BaoJiaKouFenFormula"].ToString();
                    model.BaoJiaBaseFormula = row["BaoJiaBaseFormula"].ToString();
                    model.ZongHeUnitPrice_Params = row["ZongHeUnitPrice_Params"].ToString();
                    model.Tech_PingFenMethod = row["Tech_PingFenMethod"].ToString();
                    model.IsAllowNegative = row["IsAllowNegative"].ToString();
                    if (row["PFDType"].ToString() != "")
                    {
                        model.PFDType = int.Parse(row["PFDType"].ToString());
                    }
                    model.UserType = row["UserType"].ToString();
                    model.MixType = row["MixType"].ToString();
                    if (row["BidId"].ToString() != "")
                    {
                        model.BidId = int.Parse(row["BidId"].ToString());
                    }
                    model.HuiZongType = row["HuiZongType"].ToString();
                    model.IsSheZhi = row["IsSheZhi"].ToString();
                    model.ZiGeBiaoZhun = row["ZiGeBiaoZhun"].ToString();
                    model.YouXiaoZM = row["YouXiaoZM"].ToString();
                    if (row["ZhPWS"].ToString() != "")
                    {
                        model.ZhPWS = int.Parse(row["ZhPWS"].ToString());
                    }
                    if (row["ZF"].ToString() != "")
                    {
                        model.ZF = decimal.Parse(row["ZF"].ToString());
                    }
                    model.Psbz = row["Psbz"].ToString();
                    model.Parent_Psys = row["Parent_Psys"].ToString();
                    if (row["IsZJF"].ToString() != "")
                    {
                        model.IsZJF = int.Parse(row["IsZJF"].ToString());
                    }
                    if (row["AutoCalc"].ToString() != "")
                    {
                        model.AutoCalc = int.Parse(row["AutoCalc"].ToString());
                    }
                    model.PingFenMethod = row["PingFenMethod"].ToString();
                    if (row["IsMustPass"].ToString() != "")
                    {
                        model.IsMustPass = int.Parse(row["IsMustPass"].ToString());
                    }
                    model.MustMark = row["MustMark"].ToString();
                    model.BidFormula = row["BidFormula"].ToString();
                    model.FormulaKouFen = row["FormulaKouFen"].ToString();
                    model.EconomicPWS = row["EconomicPWS"].ToString();
                    model.PFDMapUrl = row["PFDMapUrl"].ToString();
                    model.XH = row["XH"].ToString();
                    if (row["PWS"].ToString() != "")
                    {
                        model.PWS = int.Parse(row["PWS"].ToString());
                    }
                    model.BidFormulaParams = row["BidFormulaParams"].ToString();
                    model.FormulaKouFenParams = row["FormulaKouFenParams"].ToString();
                    model.ZongHeUnitPriceFormula = row["ZongHeUnitPriceFormula"].ToString();
                    model.ZhiGeFormula = row["ZhiGeFormula"].ToString();
                    model.ZhiGeFormulaParam = row["ZhiGeFormulaParam"].ToString();
                    model.ZGSCType = row["ZGSCType"].ToString();
                    model.PFDMapType = row["PFDMapType"].ToString();
                    model.PFDMapDesp = row["PFDMapDesp"].ToString();
                    model.ClientGuid = ClientGuid;
                    pfdList.Add(model);
                }

                //Part3:废标条款
                List<BrivoFen.Bizlogic.Model.PingBiao_ZB_FBTK> fbtkList = new List<BrivoFen.Bizlogic.Model.PingBiao_ZB_FBTK>();
                foreach (System.Data.DataRow row in tempDs.Tables[DbTableName.PingBiao_ZB_FBTK].Rows)
                {
                    BrivoFen.Bizlogic.Model.PingBiao_ZB_FBTK model = new BrivoFen.Bizlogic.Model.PingBiao_ZB_FBTK();
                    if (row["Row_ID"].ToString() != "")
                    {
                        model.Row_ID = int.Parse(row["Row_ID"].ToString());
                    }
                    model.RowGuid = row["RowGuid"].ToString();
                    model.BiaoDuanGuid = row["BiaoDuanGuid"].ToString();
                    if (row["OrderNum"].ToString() != "")
                    {
                        model.OrderNum = int.Parse(row["OrderNum"].ToString());
                    }
                    model.FeiBiaoReason = row["FeiBiaoReason"].ToString();
                    model.ClientGuid = ClientGuid;
                    fbtkList.Add(model);
                }

                //2、保存数据
                new BrivoFen.Bizlogic.AccessDAL.DB_PingBiao_Parameter().Delete(ClientGuid);
                foreach (BrivoFen.Bizlogic.Model.PingBiao_Parameter model in parameterList)
                {
                    new BrivoFen.Bizlogic.AccessDAL.DB_PingBiao_Parameter().Add(model);
                }
                new BrivoFen.Bizlogic.AccessDAL.DB_PingBiao_PFD().DeleteByGuid(ClientGuid);
                foreach (BrivoFen.Bizlogic.Model.PingBiao_PFD model in pfdList)
                {
                    new BrivoFen.Bizlogic.AccessDAL.DB_PingBiao_PFD().Add(model);
                }
                new BrivoFen.Bizlogic.AccessDAL.DB_PingBiao_ZB_FBTK().DeleteByGuid(ClientGuid);
                foreach (BrivoFen.Bizlogic.Model.PingBiao_ZB_FBTK model in fbtkList)
                {
                    new BrivoFen.Bizlogic.AccessDAL.DB_PingBiao_ZB_FBTK().Add(model);
                }
                return true;
            }
            catch (Exception ex)
            {
                BrivoFen.Bizlogic.Component.GlobalCache.Instance.Log.Warn("导出的参数设置格式错误", ex);
                AlvorioWinLib.Common.MsgBox.ShowWarning("导出的参数设置格式错误，请检查导出设置是否正确");
                return false;
            }
        }
    }
}
