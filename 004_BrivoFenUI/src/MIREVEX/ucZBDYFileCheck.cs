/*
 * Builds the check list shown in dgvFileCheck for the current document. It adds one row per
 * required form field in the template's main-text XML, saying whether a stored ZB attachment
 * supplies a value for it. Then, unless in bill-only mode, it adds a row saying whether an
 * evaluation method is set. Last comes a row with the weighted total of the scoring sheet. One
 * counter numbers the rows, so the sequence stays unbroken when a section is skipped, and client
 * GUIDs pass through EscapeSql before being joined into SQL.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Model;
using BrivoFen.Resource;
using Alvorio.CtlSkin;
using System.IO;
using static BrivoFen.Bizlogic.ProcessEventArgs;
using System.Windows.Forms.Design;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.UI.publicfrm;
using System.Web.Services.Protocols;
using System.Xml;
using System.Resources;
namespace BrivoFen.UI.MIREVEX
{
    /// <summary>
    /// Only the load handler is replaced; every check runs inside it.
    /// </summary>
    public class ucZBDYFileCheck : BrivoFen.UI.ucZBDYFileCheck
    {
        #region 事件

        /// <summary>
        /// Each load builds a fresh table and replaces the grid's data source. Nothing is kept
        /// between loads, so every open re-queries the database and re-parses the template XML.
        /// </summary>
        protected override void ucFileCheck_Load(object sender, EventArgs e)
        {
            // The columns are added without a type, so they hold strings. The status column holds
            // the Chinese result text that is displayed, not a flag.
            DataTable dt = new DataTable();
            dt.Columns.Add("FileCheckXuHao");
            dt.Columns.Add("FileCheckMiaoShu");
            dt.Columns.Add("FileCheckIsError");

            int i = 1;

            //附表内容必填项
            if (GlobalCache.Instance.CurTemplate.FanBenType != "0" && GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZhengWenContent"].DefaultView.Count != 0)
            {
                // Required-field rows are produced only when FanBenType is not "0" and a main-text
                // row exists. The first row of that view holds the form definition as XML bytes,
                // and a null or empty blob skips this section.
                byte[] bytes = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZhengWenContent"].DefaultView[0]["DSContent"] as byte[];

                if (bytes != null && bytes.Length > 0)
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(new MemoryStream(bytes));
                    DataView dv = ds.Tables["Control"].DefaultView;
                    // In a RowFilter literal a single quote is written twice, so this keeps
                    // controls whose Prop text contains AllowNull='false'.
                    dv.RowFilter = " Prop like '%AllowNull=''false''%' ";
                    DB_ZHGL_AttachInfo_YeWu dBAttach = new DB_ZHGL_AttachInfo_YeWu();
                    // Every attachment whose ClientType starts with ZB and is longer than 30
                    // characters is read. The rows of each one's first XML table are merged into
                    // one id/value/checked table that the field lookup below searches.
                    DataView dvBidder = dBAttach.Select(" and ClientType like 'ZB%' and LEN(ClientType) > 30 ");
                    DataTable dtBidder = new DataTable();
                    dtBidder.Columns.Add("id");
                    dtBidder.Columns.Add("value");
                    dtBidder.Columns.Add("checked");

                    //合并招标商信息
                    byte[] bytesB = null;
                    XmlDocument xDoc = new XmlDocument();
                    foreach (DataRowView drv in dvBidder)
                    {
                        bytesB = drv["Content"] as byte[];

                        if (bytesB != null && bytesB.Length > 0)
                        {
                            try
                            {
                                // Loading into the XmlDocument throws on malformed content. Such a
                                // blob reaches the empty catch before any of its rows are
                                // imported, while rows from the other attachments are kept.
                                xDoc.Load(new MemoryStream(bytesB));
                                DataSet dsAddEBn = new DataSet();
                                dsAddEBn.ReadXml(new MemoryStream(bytesB));
                                foreach (DataRow dr in dsAddEBn.Tables[0].Rows)
                                {
                                    dtBidder.ImportRow(dr);
                                }

                            }
                            catch { }
                        }
                    }
                    DataView dvBidder1 = dtBidder.DefaultView;

                    foreach (DataRowView drv in dv)
                    {
                        DataRow dr = dt.NewRow();
                        dr["FileCheckXuHao"] = i;
                        dr["FileCheckMiaoShu"] = Convert.ToString(drv["sysFieldName"]) + "（必填）";
                        // Each required control is looked up by its id with a fixed prefix, e.g.
                        // control id 12 looks for 'ctl00_ContentPlaceHolder1_EB12'. When merged
                        // attachments repeat an id, only the first match in view order decides.
                        dvBidder1.RowFilter = " id='ctl00_ContentPlaceHolder1_EB" + Convert.ToString(drv["id"]) + "' ";

                        // A matching id with an empty value still counts as not filled.
                        if (dvBidder1.Count > 0 && !string.IsNullOrEmpty(Convert.ToString(dvBidder1[0]["value"])))
                        {
                            dr["FileCheckIsError"] = "必填已填";
                        }
                        else
                        {
                            dr["FileCheckIsError"] = "必填未填";
                        }
                        dt.Rows.Add(dr);
                        i++;
                    }
                }
            }

            // Bill-only mode leaves out the evaluation-method row.
            if (!GlobalCache.Instance.IsOnlyQDFB())
            {
                DataRow dr1 = dt.NewRow();
                dr1["FileCheckXuHao"] = i;
                dr1["FileCheckMiaoShu"] = "评标办法是否设置";
                // When a parameter record exists, the text is 已设置, with the method's BidName in
                // parentheses if the stored PingBiaoBF code matches a Mark in the PBBF list.
                // Without a record the text is 未设置.
                PingBiao_Parameter model = new DB_PingBiao_Parameter().GetModel(clientGuid);
                if (model != null)
                {
                    string _comment = "已设置";
                    DataView dvPB = new PBBF().GetPBBFList();
                    dvPB.RowFilter = " Mark='" + model.PingBiaoBF + "' ";
                    if (dvPB.Count > 0)
                    {
                        _comment = _comment + "(" + Convert.ToString(dvPB[0]["BidName"]) + ")";
                    }
                    // Every occurrence of 双信封 is removed from the displayed text.
                    dr1["FileCheckIsError"] = _comment.Replace("双信封", "");
                }
                else
                {
                    dr1["FileCheckIsError"] = "未设置";
                }
                dt.Rows.Add(dr1);
                i++;
            }


            // This counts scoring-sheet rows of this client that have a D1Max. The total-score row
            // appears only if this count is still above zero after the method check below.
            int pfdCount = Convert.ToInt32(new DBHelper().GetSingle(SqlConvert
                .SelectNotNull(" select count(*)  from  PingBiao_PFD where ClientGuid='" + EscapeSql(ClientGuid) + "' and D1Max not null ")));

            DataView dva = new DBHelper().Query("select * from PingBiao_Parameter where ClientGuid='" + EscapeSql(ClientGuid) + "'").Tables[0].DefaultView;
            if (dva.Count > 0)
            {
                // For these five PingBiaoBF codes the count is forced to zero, so no total-score
                // row is added. Only the first parameter row is examined.
                if (dva[0]["PingBiaoBF"].ToString() == "ZDTBJF_SZ" || dva[0]["PingBiaoBF"].ToString() == "SXFZDTBJF_SZ" || dva[0]["PingBiaoBF"].ToString() == "SXFZGTBJF_SZ" ||
                    dva[0]["PingBiaoBF"].ToString() == "ZDTBJF_ZL" || dva[0]["PingBiaoBF"].ToString() == "SXFZDTBJF_ZL")
                {
                    //最低投标价法和最低投标价法（数值型)不检查评标细则
                    pfdCount = 0;
                }
            }

            if (pfdCount > 0)
            {
                // Rows whose PingFenMethod is '1' are excluded, and under SQL rules a NULL
                // PingFenMethod also fails the <> test. The isleaf column used by the filters
                // below is not selected here, so AddXHIsLeaf must add it.
                DataView dvPFD = new DBHelper().Query_Table(" select XH, D1Max, PFDType  from  PingBiao_PFD where ClientGuid='" + EscapeSql(ClientGuid) + "' and  PingFenMethod<>'1'").DefaultView;
                ComFunction.AddXHIsLeaf(dvPFD);

                double jgpfQuZhi = 0; ;
                double jspfQuZhi = 0;
                double zhpfQuZhi = 0;
                double jgpfBl = 0;
                double jspfBl = 0;
                double zhpfBl = 0;
                double zongFen = 0;
                DataView dvbl = new DBHelper().Query("select * from PingBiao_Parameter where ClientGuid='" + EscapeSql(ClientGuid) + "'").Tables[0].DefaultView;
                if (dvbl.Count > 0)
                {
                    // Weights are percentages. A missing or non-numeric value leaves that weight
                    // at 0, which zeroes its share of the total.
                    double.TryParse(dvbl[0]["Eco_Heavyweights"].ToString(), out jgpfBl);
                    double.TryParse(dvbl[0]["Tech_Heavyweights"].ToString(), out jspfBl);
                    double.TryParse(dvbl[0]["ZhongHe_Heavyweights"].ToString(), out zhpfBl);
                }

                // Only leaf items are summed, and a D1Max that does not parse as a number is
                // skipped. PFDType 1, 2 and 3 feed the price, technical and comprehensive sums.
                dvPFD.RowFilter = "isleaf=1 and  PFDType=1";
                foreach (DataRowView drv in dvPFD)
                {
                    double ft = 0;
                    if (double.TryParse(drv["D1Max"].ToString(), out ft))
                    {
                        jgpfQuZhi += ft;
                    }

                }

                dvPFD.RowFilter = "isleaf=1 and PFDType=2";
                foreach (DataRowView drv in dvPFD)
                {
                    double ft = 0;
                    if (double.TryParse(drv["D1Max"].ToString(), out ft))
                    {
                        jspfQuZhi += ft;
                    }

                }
                dvPFD.RowFilter = "isleaf=1 and  PFDType=3";
                foreach (DataRowView drv in dvPFD)
                {
                    double ft = 0;
                    if (double.TryParse(drv["D1Max"].ToString(), out ft))
                    {
                        zhpfQuZhi += ft;
                    }

                }

                //公招预审项目评标办法不需要判断技术标权重是否为0
                if (GlobalCache.Instance.CurTemplate.IsZGYS)
                {
                    // This override replaces any stored technical weight, so technical items count
                    // in full.
                    jspfBl = 100;
                }

                // Example: price leaves summing to 100 at weight 30 plus technical leaves summing
                // to 100 at weight 70 give 100*30/100 + 100*70/100 = 100, shown as 总分值为：100分.
                zongFen = jgpfQuZhi * jgpfBl / 100 + jspfQuZhi * jspfBl / 100 + zhpfQuZhi * zhpfBl / 100;

                DataRow dr1 = dt.NewRow();
                dr1["FileCheckXuHao"] = i;
                dr1["FileCheckMiaoShu"] = "评标办法总分";
                dr1["FileCheckIsError"] = "总分值为：" + zongFen.ToString() + "分";
                dt.Rows.Add(dr1);
                i++;
            }

            dgvFileCheck.DataSource = dt;
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside a quoted SQL literal, e.g. a'b
        /// becomes a''b. Null becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        #endregion
    }

}
