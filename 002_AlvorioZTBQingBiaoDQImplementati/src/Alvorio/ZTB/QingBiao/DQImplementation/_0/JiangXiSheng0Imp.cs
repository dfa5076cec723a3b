/*
 * Jiangxi ("DQJiangXi", ProjectType "2") conversion that always goes through the converter's
 * nine-string ConvertXML2PDF with template code "JXSYSGQD", the same value as UseZBTempCode in its
 * AreaIdent.
 */
using System;
using System.Reflection;

using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._0
{
    /// <summary>
    /// 江西省评标电子标书接口
    /// </summary>
    [AreaIdent("0", "DQJiangXi", "", "2", "", "JXSYSGQD")]
    class JiangXiSheng0Imp : QDCommon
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
            MethodInfo mi = tp.GetMethod("ConvertXML2PDF", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
            // No fallback: if tp lacks this overload the call is skipped silently and the base
            // conversion is not used.
            if (mi != null)
            {
                mi.Invoke(obj, new object[] { "DQCommon", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, "JXSYSGQD" });
            }

        }
        #endregion
    }
}
