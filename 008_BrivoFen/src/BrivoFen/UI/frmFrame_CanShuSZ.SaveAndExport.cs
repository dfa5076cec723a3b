/*
 * Saves, exports and imports bid-evaluation parameters for one client GUID. SavePBBF first copies
 * scoring points from a template. It then reads the template row whose PFDPID equals the chosen
 * mark and derives each category's scoring method, judge count and pass marks through the Get*
 * helpers. Finally it adds or updates the parameter record and reloads the form. Export packs the
 * parameter, scoring-point and FBTK tables, plus the HTML from the supplementary editor, into one
 * XML file with its schema. Import either hands an .xml file to ImportXML or unpacks a Base64 zip
 * node into a temporary folder, which the finally block removes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;
using BrivoFen.Bizlogic.Logic;
using Alvorio.CtlSkin;
using BrivoFen.Bizlogic.AccessDAL;
using System.Xml;
using AlvorioWinLib.Common;
using BrivoFen.Bizlogic;
using System.IO;
using Alvorio.Data;
using BrivoFen.Bizlogic.Common;
namespace BrivoFen.UI
{
    public partial class frmFrame_CanShuSZ : BaseForm 
    {
        /// <summary>
        /// 一审会审制  \设定评标办法
        /// </summary>
        /// <param name="strMark"></param>
        /// <param name="strClientGuid"></param>
        public virtual void SavePBBF(string strClientGuid, FileType strFileType, string strMark)
        {

            GlobalCache.Instance.OnInitProcessBar("正在执行...", "", 100, 0, ProcessEventArgs.SowType.Null);

            // The template rows are inserted before GetPBBFList runs on the next line, so that
            // query is made after the insert.
            new PBBF().InsertPFDFromTemplate(strMark, strClientGuid);

            DataView dvPFDKLB = new PBBF().GetPBBFList();

            // Every later read uses dvPFDKLB[0], so a mark with no matching row makes the first
            // GetPFMethod call throw an index error.
            dvPFDKLB.RowFilter = " PFDPID = '" + strMark + "'";

            PingBiao_Parameter PBParameter = new PingBiao_Parameter();
            DB_PingBiao_Parameter PingBiaoParameter = new DB_PingBiao_Parameter();

            PBParameter.PingBiaoBF = strMark;
            PBParameter.ClientGuid = strClientGuid;
            GlobalCache.Instance.OnProcess("正在生成参数设置...", 10);
            // Each GetPingFenPWS call replaces this view's RowFilter, so each call sees only the
            // rows flagged in its own column.
            DataView dvPWS = new DBHelper().Query_Table("select * from PingBiao_PFWS_PWS where ClientGuid='" + EscapeSql(strClientGuid) + "'").DefaultView;

            //评标方法
            PBParameter.Tech_PingFenMethod = GetPFMethod(dvPFDKLB[0], "PF_Materials_PFFS", "1"); //技术方法

            //评委数量
            PBParameter.TechPWS = GetPingFenPWS(dvPWS, dvPFDKLB[0]["PF_Materials_PFFS_PWS"], "PF_PWS_Convene");

            //及格分数线
            PBParameter.Tech_PassPoint = Getdecimal(dvPFDKLB[0], "PF_Materials_JGLowScore", 100);

            // Technical pass marks are decimals that fall back to 100 when the value is missing or
            // unparsable; the economic, composite and other pass marks stay strings that default
            // to empty.
            PBParameter.Tech_LastPassPoint = Getdecimal(dvPFDKLB[0],
                "PF_Materials_HouSuLowScore", 100);
            // Any text containing "人工" sets the flag to "1"; every other value, including an empty
            // one, gets OtherPublicMethod.CLOSED.
            if (dvPFDKLB[0]["PF_Materials_SFHSPF"].ToString().Contains("人工"))
            {
                PBParameter.Tech_IsAnBiao = "1";
            }
            else
            {
                PBParameter.Tech_IsAnBiao = OtherPublicMethod.CLOSED;
            }

            PBParameter.Econ_PingFenMethod = GetPFMethod(dvPFDKLB[0],
                     "PF_Money_PFFS", "1");
            // Passing "1" makes GetPingFenPWS filter on the column "PWS_1".
            PBParameter.EconomicPWS = GetPingFenPWS(dvPWS, dvPFDKLB[0]["PF_Money_PFFS_PWS"],
                 "1");

            PBParameter.Eco_PassPoint = GetString(dvPFDKLB[0] , "PF_Money_JGLowScore" ,"");
            PBParameter.Eco_LastPassPoint = GetString(dvPFDKLB[0], 
                "PF_Money_HouSuLowScore","");


            PBParameter.ZongHePFMethod = GetPFMethod(dvPFDKLB[0], 
                "PF_Synthesis_PFFS", "1");
           


            //综合评委数量
            PBParameter.ZhPWS = GetPingFenPWS(dvPWS, dvPFDKLB[0]["PF_Synthesis_PFFS_PWS"], "PF_PWS_ZH");


            PBParameter.Zh_LastPassPoint = GetString(dvPFDKLB[0], "PF_Synthesis_HouSuLowScore", "");


            PBParameter.Zh_PassPoint = GetString(dvPFDKLB[0], "PF_Synthesis_JGLowScore", "");


            //其他评分标准


            PBParameter.QT_PingFenMethod = GetPFMethod(dvPFDKLB[0],
                "PF_Other_PFFS", "1");
            //评委数量
            PBParameter.QTPWS= GetPingFenPWS(dvPWS, dvPFDKLB[0]["PF_Other_PFFS_PWS"], 
                "PF_PWS_QT").ToString();



            PBParameter.QT_LastPassPoint = GetString(dvPFDKLB[0], "PF_Other_HouSuLowScore", "");



            PBParameter.QT_PassPoint = GetString(dvPFDKLB[0], "PF_Other_JGLowScore", "");




            //默认参加的评委人数
            PBParameter.ChuBuPWS = GetString(dvPFDKLB[0], "Other_PWS_Value", "1");





          
            GlobalCache.Instance.OnProcess("正在生成缺省符合度...", 20);

            // Choosing between Add and Update through Exists keeps one parameter record per client
            // GUID.
            if (!new DB_PingBiao_Parameter().Exists(strClientGuid))
            {
                PingBiaoParameter.Add(PBParameter);
            }
            else
            {
                PingBiaoParameter.Update(PBParameter);
            }

 
            GlobalCache.Instance.OnProcess("正在保存参数...", 80);
            BindFBTK(strClientGuid);

            GlobalCache.Instance.OnProcess("正在清理生成文件...", 90);
            // Generated body and final files are deleted only when the current template's
            // FanBenType is "1". The call uses the form's ClientGuid property, not the
            // strClientGuid parameter.
            if ((GlobalCache.Instance.CurTemplate.FanBenType == "1"))
            {
                BSTool.DeleteZhengWenAndFinalFile(strFileType, ClientGuid);
            }

            // Calls the Load handler directly with null EventArgs so the form re-reads and shows
            // the saved values.
            frmFrame_CanShuSZ_Load(this, null);
           
            GlobalCache.Instance.OnProcess("正在保存分发据列表...", 99);

            // Sets the bar to 100 of 100 to close the progress display.
            GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, ProcessEventArgs.SowType.Null);

        }

        /// <summary>
        /// 取评分方法
        /// </summary>
        /// <param name="drv"></param>
        /// <param name="FieldName"></param>
        /// <param name="DefaultValue"></param>
        /// <returns></returns>
        protected string GetPFMethod(DataRowView drv , string FieldName , string DefaultValue)
        {
            // A missing column and an empty value both return DefaultValue. A DBNull field becomes
            // "" through ToString and so also gets the default.
            if (!drv.Row.Table.Columns.Contains(FieldName))
            {
                return DefaultValue;
            }

            string strValue = drv[FieldName].ToString();
            if (string.IsNullOrEmpty(strValue))
            {
                return DefaultValue;
            }

            // A value containing "信息公布" keeps only the text before the first ';', e.g. "A;信息公布"
            // gives "A". Other values are returned whole.
            if (strValue.Contains("信息公布"))
            {
                return strValue.Split(';')[0];
            }


           
            return strValue;
        }


        /// <summary>
        /// Same column and empty checks as GetPFMethod, but the value is returned unsplit.
        /// </summary>
        protected string GetString(DataRowView drv, string FieldName, string DefaultValue)
        {
            if (!drv.Row.Table.Columns.Contains(FieldName))
            {
                return DefaultValue;
            }

            string strValue = drv[FieldName].ToString();
            if (string.IsNullOrEmpty(strValue))
            {
                return DefaultValue;
            }

            return strValue;
        }


        protected decimal Getdecimal(DataRowView drv, string FieldName, decimal DefaultValue)
        {
            if (!drv.Row.Table.Columns.Contains(FieldName))
            {
                return DefaultValue;
            }

            string strValue = drv[FieldName].ToString();
            if (string.IsNullOrEmpty(strValue))
            {
                return DefaultValue;
            }

            decimal result = 0;

            // Parsing uses the current culture. For example, "60.5" gives 60.5, while "abc" gives
            // DefaultValue.
            if (!decimal.TryParse(strValue, out result))
            {
                return DefaultValue;
            }

            return result;
        }



        /// <summary>
        /// 取评分要素评委数
        /// </summary>
        /// <param name="dvPWS"></param>
        /// <param name="SelPWS"></param>
        /// <param name="PFDType"></param>
        /// <returns> -1 公示 </returns>
        protected int GetPingFenPWS(DataView dvPWS, object SelPWS, string PFDType)
        {
            // "PF_PWS_Convene" maps to the column PFSC_PZ; any other type gets a "PWS_" prefix,
            // e.g. "PF_PWS_ZH" becomes "PWS_PF_PWS_ZH".
            string strPFDType = PFDType == "PF_PWS_Convene" ? "PFSC_PZ" : "PWS_" + PFDType;

            dvPWS.RowFilter = strPFDType + " = '1'";
            // Returns -99 when no judge row has that column set to '1'. Otherwise it returns -1 if
            // the selected value contains "信息公布" and 0 in every other case, including a null or
            // DBNull selection. The filter stays set on the caller's view.
            if (dvPWS.Count > 0)
            {
                string strValue = "";
                if (SelPWS != null)
                {
                    strValue = SelPWS.ToString();
                }

                if (strValue.Contains("信息公布"))
                {
                    return -1;
                }

                return 0;

            }
            return -99;
        }



        /// <summary>
        /// 导出评标办法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnExport_Click(object sender, EventArgs e)
        {
            // With no method selected, the handler stops before the save dialog opens.
            if (CurrentClientPBBF == "")
            {
                EpMsgBox.ShowInformation("请先选择当前需要导出的评标办法");
                return;
            }

            try
            {
                string fileName = GlobalCache.Instance.CurBiaoDuan.WorkProName + "参数设置-" + DateTime.Now.ToString("yyyyMMdd") + ".xml";


                SaveFileDialog sfDialog = new SaveFileDialog();
                sfDialog.Filter = "(*.xml)|*.xml";
                sfDialog.RestoreDirectory = true;
                sfDialog.FileName = fileName;
                if (sfDialog.ShowDialog() == DialogResult.OK)
                {
                    // The XML is built only after the user confirms, so cancelling writes nothing.
                    // Exceptions from ExportXml, including its no-data error, reach the catch
                    // below, which logs and shows them.
                    byte[] buffer = ExportXml();
                    File.WriteAllBytes(sfDialog.FileName.ToString(), buffer);
                    EpMsgBox.ShowInformation("导出成功");
                }

            }
            catch (Exception ex)
            {
                GlobalCache.Instance.Log.Error("导出评标办法出错", ex);
                MsgBox.ShowError("导出评标办法时出错:" + ex.Message);
            }
        }



        /// <summary>
        /// 导出评标办法
        /// </summary>
        private byte[] ExportXml()
        {
            // Throws when no parameter record exists, so the export is reported as an error
            // instead of writing empty tables.
            if (!new DB_PingBiao_Parameter().Exists(ClientGuid))
            {
                throw new Exception("没有对应的入库数据");
            }

            //获取基本的参数配置表
            DataSet ds = new DataSet();

            DataTable dt = new DataTable();
            dt = new DB_PingBiao_Parameter().Select("ClientGuid='" + EscapeSql(ClientGuid) + "'").ToTable();
            // Each table is named so that a reader can find it by name in the DataSet.
            dt.TableName = "PingBiao_Parameter";
            ds.Tables.Add(dt);

            dt = new DB_PingBiao_PFD().Select("ClientGuid='" + EscapeSql(ClientGuid) + "'").ToTable();
            dt.TableName = "PingBiao_PFD";
            ds.Tables.Add(dt);

            dt = new DB_PingBiao_ZB_FBTK().Select("ClientGuid='" + EscapeSql(ClientGuid) + "'").ToTable();
            dt.TableName = "PingBiao_ZB_FBTK";
            ds.Tables.Add(dt);

            if (panelBuChong.Controls.Count > 0)
            {
                frmHtmEdit frm = panelBuChong.Controls[0] as frmHtmEdit;
                if (frm != null)
                {
                    string beizhu = frm.GetHTML();

                    // The HTML column is added only when the first control in panelBuChong is a
                    // frmHtmEdit. The text goes into the first parameter row.
                    ds.Tables["PingBiao_Parameter"].Columns.Add("HTML");
                    ds.Tables["PingBiao_Parameter"].Rows[0]["HTML"] = beizhu;

                }
            }

          

            Stream stream = new MemoryStream();
            // WriteSchema embeds the table schema, so column types come back when the XML is read.
            ds.WriteXml(stream, XmlWriteMode.WriteSchema);

            // The stream is rewound before reading. A MemoryStream returns its full length in a
            // single Read.
            stream.Position = 0;
            byte[] buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);

            return buffer;

        }

        private static string EscapeSql(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted literal in a filter or
            // query string; null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 导入评标办法
        /// </summary>
        /// <param name="FilePath"></param>
        public void ImportPBBF(string FilePath)
        {
            string dir = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\临时文件夹\\";
            try
            {

                // The extension test ignores case, so ".xml" and ".XML" both take the ImportXML
                // path.
                if (FilePath.ToUpper().EndsWith(".XML"))
                {
                    bool bResul = ImportXML(FilePath);
                    if (!bResul)
                    {
                        // A false result from ImportXML skips the file deletion and the completion
                        // message, but the finally block still runs.
                        return;
                    }

                }
                else
                {
                    string filePath = "";
                    XmlDocument myDoc = new XmlDocument();
                    myDoc.Load(FilePath);

                    // Looks for the "评标办法" child first and falls back to "xmlcontent". If neither
                    // exists, nothing is imported, yet the files are still deleted and completion
                    // is reported.
                    XmlNode node = myDoc.DocumentElement.SelectSingleNode("评标办法");
                    if (node == null)
                    {
                        node = myDoc.DocumentElement.SelectSingleNode("xmlcontent");
                    }
                    if (node != null)
                    {
                        // The node's inner XML holds Base64 bytes, which are written out as a zip
                        // in dir and then extracted there.
                        byte[] bt = Convert.FromBase64String(node.InnerXml);
                        string strPassword = "emptydir";
                        filePath = new ZipFile().CreateZip(bt, strPassword, dir);
                        new ZipFile().UnZipToFile(filePath, dir);

                        // SetPFMethod reads the database file expected inside the extracted
                        // contents.
                        string FilePath4DB = dir + "\\生成标书辅助系统$评标办法.db3";
                        SetPFMethod(FilePath4DB);
                    }
                }

                BSTool.DeleteZhengWenAndFinalFile(this.cFileType, ClientGuid);
                EpMsgBox.ShowInformation("执行完成");


            }
            catch (Exception ex)
            {
                GlobalCache.Instance.Log.Error("导入评标办法出错", ex);
                MsgBox.ShowError(ex.Message + "，请重试<3>");
            }
            finally
            {
                // Runs after success, failure and early return alike, recursively removing the
                // temporary folder whenever it exists.
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
            }
        }
    }
   
}
