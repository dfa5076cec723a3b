/*
 * Loads and saves a tender section's scoring parameters, stored as rows of
 * ZBTool_DB.Tb_PingBiao_Parameters keyed by TreeGuid = ClientGuid, for three score parts. Each
 * Show method reads the stored values and the allowed choices from the PBBF row matching
 * CurrentClientPBBF. It fills gaps with defaults, loads them into the shared paraSet control and
 * refreshes it. Each Save method reads paraSet back and first writes a summary text to every row
 * of the section. It then runs updates limited to one PFDType (1, 2 or 3) that depend on the PWS
 * type and scoring method, and finally deletes the final data file through BSTool.
 */
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen_UI.Code;
using BrivoFen_UI.DBUtility;
using AlvorioWinLib.Common;
using System;
using System.Data;
using System.Windows.Forms;

namespace BrivoFen.UI
{
    public partial class frmFrame_CanShuSZ : BaseForm
    {
        /// <summary>
        /// 转义拼入SQL语句的文本
        /// </summary>
        private static string ToSqlText(string value)
        {
            // Doubles each single quote so a value can sit inside a quoted SQL literal, e.g.
            // O'Neil becomes O''Neil. A null value passes through as null, and string
            // concatenation turns it into empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 技术部分

        /// <summary>
        /// 保存经济标的数据
        /// </summary>
        protected virtual void SaveEcon()
        {
            // Writes paraSet's choices for score part type 1, running one ExecuteSql per step.
            // Order matters only inside the method-3 branch, as noted there.
            try
            {
                // pfdType is spliced into the scoped WHERE clauses as an unquoted number, so those
                // updates touch only this part's rows.
                string pfdType = "1";

                // This update has no PFDType filter, so it rewrites TechPWSType and the summary
                // text on every row of the section. With method "1", PassPoint "2" and
                // LastPassPoint "0", the text reads 评分方式：1;剔除最高分最低分个数：2;剔除最后一家得分个数：0.
                new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set TechEnablePWS = 1,TechPWSType = '" + ToSqlText(paraSet.PWS) + "',TechPWSParameters = '评分方式：" + ToSqlText(paraSet.PingFenMethod)
                    + ";剔除最高分最低分个数：" + ToSqlText(paraSet.PassPoint) + ";剔除最后一家得分个数：" + ToSqlText(paraSet.LastPassPoint) + "' WHERE TreeGuid = '" + ClientGuid + "'");

                // For these two PWS types, AnBiao is switched on with type 1 only where it is
                // still off, so rows already enabled keep their AnBiaoType. For the third type,
                // any row holding another AnBiaoType is set to 2. Any other PWS value skips this
                // step.
                if (paraSet.PWS == PWSType.筑龙换算分法 || paraSet.PWS == PWSType.智联招标)
                {
                    new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set EnableAnBiao = 1,AnBiaoType = 1 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType + " AND EnableAnBiao = 0");
                }
                else if (paraSet.PWS == PWSType.众和智诚)
                {
                    new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set EnableAnBiao = 1,AnBiaoType = 2 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType + " AND AnBiaoType <> 2");
                }

                // PingFenMethod is compared as text, so any value other than "1", "2" or "3",
                // including null, skips every method-specific update. Method 1 turns on local
                // scoring and the dropping of highest and lowest scores with zero counts, but only
                // on rows where LocalPingFen was 0, so counts already set on local-scoring rows
                // survive.
                if (paraSet.PingFenMethod == "1")
                {
                    new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set LocalPingFen = 1,EnablePassHighestScore = 1,EnablePassLowestScore = 1,PassHighestBJ = 0,PassLowestBJ = 0 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType + " AND LocalPingFen = 0");
                }
                else if (paraSet.PingFenMethod == "2")
                {
                    // Method 2 clears the drop-last-bidder settings on every row of this part,
                    // whatever their current state.
                    new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set EnablePassLastBJScore = 0,PassLastBJ = 0 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType);
                    if (paraSet.PWS == PWSType.众和智诚)
                    {
                        new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set EnableAnBiao = 1,AnBiaoType = 2 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType + " AND EnableAnBiao = 0");
                    }
                }
                else if (paraSet.PingFenMethod == "3")
                {
                    // Method 3 clears the drop-last settings only on rows not using local scoring.
                    // This must run before the LocalPingFen = 0 reset below, otherwise every row
                    // would already match the filter.
                    new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set EnablePassLastBJScore = 0,PassLastBJ = 0 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType + " AND LocalPingFen = 0");
                    if (paraSet.PWS == PWSType.筑龙换算分法 || paraSet.PWS == PWSType.智联招标)
                    {
                        new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set LocalPingFen = 0 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType);
                    }
                    // This branch and the reset above depend on different PWS values and never
                    // both run, so the LocalPingFen = 1 filter sees the rows as they were stored.
                    if (paraSet.PWS == PWSType.众和智诚)
                    {
                        new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set EnableAnBiao = 1,AnBiaoType = 2 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType + " AND LocalPingFen = 1");
                    }
                }

                //更新数据互通文件
                BSTool.DeleteFinalFile(cFileType, this.ClientGuid);
            }
            catch (Exception ee)
            {
                // A failure stops the remaining statements, and this method does not undo
                // statements that already ran. The data file is not deleted. The error is logged
                // and shown but not rethrown.
                GlobalCache.Instance.Log.Error("保存标段技术部分设置出错！", ee);
                MsgBox.ShowError("保存标段技术部分设置失败！" + ee.Message);
            }
        }

        /// <summary>
        /// 获取技术部分的设置信息
        /// </summary>
        protected virtual void ShowTech()
        {
            // All parameter rows of the section are loaded, and only the first row is read. An
            // empty result makes the [0] lookups throw, and this method has no catch.
            DataView dv_PingBiao_Parameter = new DB_PingBiao_Parameter().GetList("TreeGuid='" + ClientGuid + "'").Tables[0].DefaultView;//获取这个标段的评标参数

            DataView dvPBBF = new PBBF().GetPBBFList();
            // The filter must leave at least one row, otherwise dvPBBF[0] throws. The matching
            // PBBF row supplies the allowed PWS types and scoring methods.
            dvPBBF.RowFilter = "GUID='" + CurrentClientPBBF + "'";
            paraSet.AllowPWS = dvPBBF[0][TPPColumn.TechPWSType].ToString();
            paraSet.AllowPFMethod = dvPBBF[0][PBBFColumn.AllowPFMethod].ToString();
            // Convert.ToString turns DBNull into empty text, so missing and blank values both fall
            // back to the defaults: this PWS type, method "1" and counts of "0".
            paraSet.PWS = string.IsNullOrEmpty(Convert.ToString(dv_PingBiao_Parameter[0][TPPColumn.TechPWSType])) ? PWSType.智联招标 : Convert.ToString(dv_PingBiao_Parameter[0][TPPColumn.TechPWSType]);
            paraSet.PingFenMethod = string.IsNullOrEmpty(Convert.ToString(dv_PingBiao_Parameter[0][TPPColumn.TechPFType])) ? "1" : Convert.ToString(dv_PingBiao_Parameter[0][TPPColumn.TechPFType]);
            paraSet.PassPoint = string.IsNullOrEmpty(Convert.ToString(dv_PingBiao_Parameter[0][TPPColumn.TechPassPoint])) ? "0" : Convert.ToString(dv_PingBiao_Parameter[0][TPPColumn.TechPassPoint]);//剔除最高分最低分个数
            paraSet.LastPassPoint = string.IsNullOrEmpty(Convert.ToString(dv_PingBiao_Parameter[0][TPPColumn.TechLastPassPoint])) ? "0" : Convert.ToString(dv_PingBiao_Parameter[0][TPPColumn.TechLastPassPoint]);//剔除最后一家得分个数
            // TechPFDType in the PBBF row is comma-separated. A first item of "1" switches AnBiao
            // on, and an optional second item gives the default MingAnBiao. For example, "1,2"
            // with an empty stored TechAnBiaoType yields EnableAnBiao true and MingAnBiao "2".
            string ec = dvPBBF[0][PBBFColumn.TechPFDType].ToString();//暗标评审
            // EnableAnBiao is only ever set to true here. If the first item is not "1", paraSet
            // keeps whatever value it already had.
            if (!string.IsNullOrEmpty(ec) && ec.Split(',')[0] == "1")
            {
                paraSet.EnableAnBiao = true;
            }
            // A stored TechAnBiaoType takes precedence over the PBBF default. A PBBF value without
            // a second item falls back to the fixed PWS type below.
            string MingAnBiaoTypeRadio = Convert.ToString(dv_PingBiao_Parameter[0][TPPColumn.TechAnBiaoType]);
            if (string.IsNullOrEmpty(MingAnBiaoTypeRadio))
            {
                if (ec.Split(',').Length > 1)
                {
                    paraSet.MingAnBiao = ec.Split(',')[1];
                }
                else
                {
                    paraSet.MingAnBiao = PWSType.筑龙换算分法;
                }
            }
            else
            {
                paraSet.MingAnBiao = MingAnBiaoTypeRadio;
            }
            // ResetCtls runs only after every paraSet field has been assigned, so the controls
            // refresh from a complete set of values.
            paraSet.ResetCtls();

            // An empty rename keeps the default caption. The detail grid is then bound for score
            // part 2, the same part SaveTech writes.
            tabPageTech.Text = GetPFDTypeRename(PFDType.技术标) == "" ? "技术标" : GetPFDTypeRename(PFDType.技术标);
            BindPFDDetail(2);
        }
        #endregion
        #region 综合部分

        /// <summary>
        /// 保存技术标的数据
        /// </summary>
        protected virtual void SaveTech()
        {
            // Follows the same steps as SaveEcon, but for PFDType 2, and the summary text also
            // records MingAnBiao.
            try
            {
                string pfdType = "2";
                // The 暗标评审方式 entry sits between the scoring method and the two counts, e.g.
                // 评分方式：3;暗标评审方式：2;剔除最高分最低分个数：0;剔除最后一家得分个数：0.
                new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set TechEnablePWS = 1,TechPWSType = '" + ToSqlText(paraSet.PWS) + "',TechPWSParameters = '评分方式：" + ToSqlText(paraSet.PingFenMethod)
                    + ";暗标评审方式：" + ToSqlText(paraSet.MingAnBiao) + ";剔除最高分最低分个数：" + ToSqlText(paraSet.PassPoint) + ";剔除最后一家得分个数：" + ToSqlText(paraSet.LastPassPoint)
                    + "' WHERE TreeGuid = '" + ClientGuid + "'");

                if (paraSet.PWS == PWSType.筑龙换算分法 || paraSet.PWS == PWSType.智联招标)
                {
                    new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set EnableAnBiao = 1,AnBiaoType = 1 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType + " AND EnableAnBiao = 0");
                }
                else if (paraSet.PWS == PWSType.众和智诚)
                {
                    new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set EnableAnBiao = 1,AnBiaoType = 2 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType + " AND AnBiaoType <> 2");
                }

                if (paraSet.PingFenMethod == "1")
                {
                    new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set LocalPingFen = 1,EnablePassHighestScore = 1,EnablePassLowestScore = 1,PassHighestBJ = 0,PassLowestBJ = 0 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType + " AND LocalPingFen = 0");
                }
                else if (paraSet.PingFenMethod == "2")
                {
                    new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set EnablePassLastBJScore = 0,PassLastBJ = 0 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType);
                    if (paraSet.PWS == PWSType.众和智诚)
                    {
                        new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set EnableAnBiao = 1,AnBiaoType = 2 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType + " AND EnableAnBiao = 0");
                    }
                }
                else if (paraSet.PingFenMethod == "3")
                {
                    new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set EnablePassLastBJScore = 0,PassLastBJ = 0 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType + " AND LocalPingFen = 0");
                    if (paraSet.PWS == PWSType.筑龙换算分法 || paraSet.PWS == PWSType.智联招标)
                    {
                        new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set LocalPingFen = 0 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType);
                    }
                    if (paraSet.PWS == PWSType.众和智诚)
                    {
                        // Here only rows that already have AnBiao enabled are switched to
                        // AnBiaoType 2.
                        new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set EnableAnBiao = 1,AnBiaoType = 2 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType + " AND EnableAnBiao = 1");
                    }
                }

                //更新数据互通文件
                BSTool.DeleteFinalFile(cFileType, this.ClientGuid);
            }
            catch (Exception ee)
            {
                // As in SaveEcon, remaining statements and the file deletion are skipped, and the
                // exception is logged and shown without being rethrown.
                GlobalCache.Instance.Log.Error("保存标段技术部分设置出错！", ee);
                MsgBox.ShowError("保存标段技术部分设置失败！" + ee.Message);
            }
        }

        /// <summary>
        /// 显示综合部分信息
        /// </summary>
        public void ShowZongHe()
        {
            // Reads the Cred columns instead of the Tech ones, with the same first-row access and
            // the same throw on an empty result.
            DataView dv_PingBiao_Parameter = new DB_PingBiao_Parameter().GetList("TreeGuid='" + ClientGuid + "'").Tables[0].DefaultView;//获取这个标段的评标参数

            DataView dvPBBF = new PBBF().GetPBBFList();
            dvPBBF.RowFilter = "GUID='" + CurrentClientPBBF + "'";
            // The allowed PWS types and scoring methods come from the PBBF columns named by
            // TPPColumn.CredPWSType and CredPFType.
            paraSet.AllowPWS = dvPBBF[0][TPPColumn.CredPWSType].ToString();
            paraSet.AllowPFMethod = dvPBBF[0][TPPColumn.CredPFType].ToString();

            // paraSet is shared across the parts, so this explicitly clears any true value left
            // behind by ShowTech.
            paraSet.EnableAnBiao = false;//目前综合标部分无法启用暗标评分

            // Uses the same fallbacks as ShowTech: an empty value yields the default PWS type,
            // method "1" and counts of "0".
            paraSet.PWS = string.IsNullOrEmpty(Convert.ToString(dv_PingBiao_Parameter[0][TPPColumn.CredPWSType])) ? PWSType.智联招标 : Convert.ToString(dv_PingBiao_Parameter[0][TPPColumn.CredPWSType]);
            paraSet.PingFenMethod = string.IsNullOrEmpty(Convert.ToString(dv_PingBiao_Parameter[0][TPPColumn.CredPFType])) ? "1" : Convert.ToString(dv_PingBiao_Parameter[0][TPPColumn.CredPFType]);
            paraSet.PassPoint = string.IsNullOrEmpty(Convert.ToString(dv_PingBiao_Parameter[0][TPPColumn.CredPassPoint])) ? "0" : Convert.ToString(dv_PingBiao_Parameter[0][TPPColumn.CredPassPoint]);//剔除最高分最低分个数
            paraSet.LastPassPoint = string.IsNullOrEmpty(Convert.ToString(dv_PingBiao_Parameter[0][TPPColumn.CredLastPassPoint])) ? "0" : Convert.ToString(dv_PingBiao_Parameter[0][TPPColumn.CredLastPassPoint]);//剔除最后一家得分个数
            paraSet.ResetCtls();

            // An empty rename keeps the 商务标 caption. The detail grid is bound for score part 3.
            tabPageZongHe.Text = GetPFDTypeRename(PFDType.商务标) == "" ? "商务标" : GetPFDTypeRename(PFDType.商务标);
            BindPFDDetail(3);
        }

        /// <summary>
        /// 保存综合标信息
        /// </summary>
        private void SaveZongHe()
        {
            // Writes the Cred summary columns for every row of the section. Unlike the other save
            // methods, it does not touch TechEnablePWS, and its scoped updates use PFDType 3.
            try
            {
                string pfdType = "3";

                new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set CredPWSType = '" + ToSqlText(paraSet.PWS) + "',CredPWSParameters = '评分方式：" + ToSqlText(paraSet.PingFenMethod)
                    + ";剔除最高分最低分个数：" + ToSqlText(paraSet.PassPoint) + ";剔除最后一家得分个数：" + ToSqlText(paraSet.LastPassPoint)
                    + "' WHERE TreeGuid = '" + ClientGuid + "'");
                new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set CredPWSType = '" + ToSqlText(paraSet.PWS) + "',CredPWSParameters = '评分方式：" + ToSqlText(paraSet.PingFenMethod)
                    + ";剔除最高分最低分个数：" + ToSqlText(paraSet.PassPoint) + ";剔除最后一家得分个数：" + ToSqlText(paraSet.LastPassPoint)
                    + "' WHERE TreeGuid = '" + ClientGuid + "'");

                if (paraSet.PWS == PWSType.筑龙换算分法 || paraSet.PWS == PWSType.智联招标)
                {
                    new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set EnableAnBiao = 1,AnBiaoType = 1 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType + " AND EnableAnBiao = 0");
                }
                else if (paraSet.PWS == PWSType.众和智诚)
                {
                    new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set EnableAnBiao = 1,AnBiaoType = 2 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType + " AND AnBiaoType <> 2");
                }

                if (paraSet.PingFenMethod == "1")
                {
                    new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set LocalPingFen = 1,EnablePassHighestScore = 1,EnablePassLowestScore = 1,PassHighestBJ = 0,PassLowestBJ = 0 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType + " AND LocalPingFen = 0");
                }
                else if (paraSet.PingFenMethod == "2")
                {
                    new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set EnablePassLastBJScore = 0,PassLastBJ = 0 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType);
                    // In method 2 this part also resets LocalPingFen to 0 for the first two PWS
                    // types, a step the other save methods take only in method 3.
                    if (paraSet.PWS == PWSType.筑龙换算分法 || paraSet.PWS == PWSType.智联招标)
                    {
                        new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set LocalPingFen = 0 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType);
                    }
                    if (paraSet.PWS == PWSType.众和智诚)
                    {
                        new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set EnableAnBiao = 1,AnBiaoType = 2 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType + " AND EnableAnBiao = 0");
                    }
                }
                else if (paraSet.PingFenMethod == "3")
                {
                    // As in the other parts, this runs before the LocalPingFen reset so that only
                    // rows not already using local scoring are cleared.
                    new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set EnablePassLastBJScore = 0,PassLastBJ = 0 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType + " AND LocalPingFen = 0");
                    if (paraSet.PWS == PWSType.筑龙换算分法 || paraSet.PWS == PWSType.智联招标)
                    {
                        new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set LocalPingFen = 0 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType);
                    }
                    if (paraSet.PWS == PWSType.众和智诚)
                    {
                        // Only rows whose AnBiao is already enabled are set to AnBiaoType 2.
                        new DBHelper().ExecuteSql("Update ZBTool_DB.Tb_PingBiao_Parameters set EnableAnBiao = 1,AnBiaoType = 2 WHERE TreeGuid = '" + ClientGuid + "' AND PFDType = " + pfdType + " AND EnableAnBiao = 1");
                    }
                }

                //更新数据互通文件
                BSTool.DeleteFinalFile(cFileType, this.ClientGuid);
            }
            catch (Exception ee)
            {
                // A failure skips the remaining updates and the file deletion. The exception is
                // logged and shown to the user without being rethrown.
                GlobalCache.Instance.Log.Error("保存标段技术部分设置出错！", ee);
                MsgBox.ShowError("保存标段技术部分设置失败！" + ee.Message);
            }
        }
        #endregion
    }
}
