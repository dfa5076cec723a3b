/*
 * Two QDCommon subclasses for ProjectType "2": LiaoNingBZGL for SoftDQInfo "DQLiaoNing" and BZGL
 * with an empty SoftDQInfo. Both convert XML to PDF the same way, using QDCommon when there are no
 * extra files and otherwise a reflected ten-string ConvertXML2PDF on the converter type with a
 * five-argument fallback, but LiaoNingBZGL always passes "DQCommon" as the area. BZGL also
 * requires imported files to be zlib data unless the context area is "DQXUZHOU", and for that area
 * chooses the open-file dialog filter from the bid file name stored in a template's BidHelper.xml.
 */
using System;
using System.Reflection;

using Alvorio.ZTB.QingBiao.Common;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._0
{
    [AreaIdent("0", "DQLiaoNing", "DQSHENFU", "2", "", "")]
    class LiaoNingBZGL : QDCommon
    {
        #region 地区判断
        /// <summary>
        /// 数SQXML结构XML格式指标XML文件,生成PDF
        /// </summary>
        /// <param name="XMLPath">XML路径</param>
        /// <param name="AreaName">地区标识</param>
        /// <param name="OutPDF">PDF路径</param>
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile,
            string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            // Overwrites the caller's area so both the base call and the reflected call receive
            // "DQCommon" no matter which area was passed in.
            AreaName = "DQCommon";
            if (ExtFile == null)
            {
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
                return;
            }
            // ExtFile[0] becomes the ninth argument and an empty string the tenth; when the
            // overload is missing, the by-name lookup below calls a five-argument form without the
            // extra file.
            MethodInfo mi = tp.GetMethod("ConvertXML2PDF", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
            if (mi != null)
            {
                mi.Invoke(obj, new object[] { "DQCommon", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, ExtFile[0], "" });
            }
            else
            {
                mi = tp.GetMethod("ConvertXML2PDF");
                mi.Invoke(obj, new object[] { "DQCommon", XMLPath, SMPDFFile, CoverPDFFile, OutPDF });
            }

        }
        #endregion
    }

   /// <summary>
   /// 其他适用地区
   /// </summary>
    [AreaIdent("0", "", "", "2", "", "")]
    class BZGL : QDCommon
    {
        /// <summary>
        ///  地区导入前数据验证处理
        /// </summary>
        /// <param name="XMLPath">电子投标书文件路径</param>
        /// <returns>验证错误原因</returns>
        public override string QDImportCheck(string XMLPath, string ZBQDPath="")
        {
            // DQXUZHOU files skip the zlib check and always pass; all other areas return
            // GFileOpi.ERROR for files ComFunction.IsZlibFile rejects, and an empty string
            // otherwise.
            if (context.SoftDQInfo != "DQXUZHOU")
            {
                if (!ComFunction.IsZlibFile(XMLPath))
                {
                    return GFileOpi.ERROR;
                }
            }
            return "";
        }


        /// <summary>
        /// 数SQXML结构XML格式指标XML文件,生成PDF
        /// </summary>
        /// <param name="XMLPath">XML路径</param>
        /// <param name="AreaName">地区标识</param>
        /// <param name="OutPDF">PDF路径</param>
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile,
            string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            if (ExtFile == null)
            {
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
                return;
            }
            // Same reflected dispatch as LiaoNingBZGL, except that the area passed by the caller
            // is kept.
            MethodInfo mi = tp.GetMethod("ConvertXML2PDF", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
            if (mi != null)
            {
                mi.Invoke(obj, new object[] { "DQCommon", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, ExtFile[0], "" });
            }
            else
            {
                mi = tp.GetMethod("ConvertXML2PDF");
                mi.Invoke(obj, new object[] { "DQCommon", XMLPath, SMPDFFile, CoverPDFFile, OutPDF });
            }

        }

        /// <summary>
        /// 获取工程文件过滤器参数
        /// </summary>
        /// <param name="EconTBFileFilter">本身过滤器参数</param>
        /// <param name="XMType">项目类型</param>
        /// <returns>过滤器过滤器字符串</returns>
        public override string GetEconTBFileFilter(string EconTBFileFilter, string XMType, string ZBQDPath = "")
        {
            // Only DQXUZHOU with no ZBQDPath and an existing BidHelper.xml in the template folder
            // of AlvoRioQD.infor.UseZBFileGuid gets a custom filter; every other case returns the
            // base filter.
            if (context.SoftDQInfo == "DQXUZHOU")
            {
                string strLastName = "";
                if (string.IsNullOrEmpty(ZBQDPath))
                {
                    if (FileOpi.Exists(context.TemplateSavaPath + @"\" + AlvoRioQD.infor.UseZBFileGuid + @"\BidHelper.xml"))
                    {
                        XmlReader reader = XmlReader.Create(context.TemplateSavaPath + @"\" + AlvoRioQD.infor.UseZBFileGuid + @"\BidHelper.xml");
                        while (reader.Read())
                        {
                            // Stops at the first FIELD whose NAME is "工程电子文件(Lastname)" and which
                            // has a COLTYPE; that COLTYPE is taken as the bid file name, and if
                            // none matches strLastName stays empty.
                            if (reader.NodeType == XmlNodeType.Element && reader.Name == "FIELD" &&
                                reader["NAME"] == "工程电子文件(Lastname)" && reader["COLTYPE"] != null)
                            {
                                strLastName = reader["COLTYPE"].ToString();
                                break;
                            }
                        }
                        reader.Close();
                        ZBQDPath = context.TemplateSavaPath + @"\" + AlvoRioQD.infor.UseZBFileGuid + @"\" + strLastName;
                    }
                    else
                    {
                        return base.GetEconTBFileFilter(EconTBFileFilter, XMType, ZBQDPath);
                    }
                }
                else
                {
                    return base.GetEconTBFileFilter(EconTBFileFilter, XMType, ZBQDPath);
                }
                // The filter from ComFunction.GetQDFilter is the default and is kept for 施工 when
                // the file name has neither known extension, including when strLastName is empty.
                string strPwdWinFilter = ComFunction.GetQDFilter();

                // When the context says the user controls file choice, the caller's filter is
                // returned unchanged and the name read above is not used.
                if (AlvoRioQD.context.IsCtrChooseFile)
                {
                    return EconTBFileFilter;
                }

                if (XMType == "施工")
                {
                    // Matching is a case-insensitive substring test, e.g. a COLTYPE of "Bid.SDPGT"
                    // lowers to contain ".sdpgt" and selects the Shandong filter.
                    if (strLastName.ToLower().Contains(".sdpgt"))
                    {
                        strPwdWinFilter = "山东省施工电子评标投标文件(*.sdpgt)|*.sdpgt|所有文件(*.*)|*.*";
                    }
                    else if (strLastName.ToLower().Contains(".jxxlsg"))
                    {
                        strPwdWinFilter = "江西省施工取费标电子标书(*.jxxlsg)|*.jxxlsg|所有文件(*.*)|*.*";
                    }
                }
                else if (XMType == "安装")
                {
                    strPwdWinFilter = "江苏省安装投标/标底文件(*.jsazbf)|*.jsazbf|所有文件(*.*)|*.*";
                }
                else
                {
                    // Project types other than 施工 and 安装 get back the caller's own filter.
                    strPwdWinFilter = EconTBFileFilter;
                }
                return strPwdWinFilter;
            }
            return base.GetEconTBFileFilter(EconTBFileFilter, XMType, ZBQDPath);
        }
    }
}
