/*
 * Conversion for ProjectType "3" with an empty SoftDQInfo: without extra files it defers to
 * QDCommon, and with them it calls the converter type's ConvertXML2PDF by reflection, passing the
 * first extra file.
 */
using System;
using System.Reflection;

using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._0
{
    [AreaIdent("0", "", "", "3", "", "")]
    class BZSL : QDCommon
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
            if (ExtFile == null)
            {
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
                return;
            }
            // Looks for a ten-string overload; ExtFile[0] fills the ninth slot and an empty string
            // the tenth. If that overload is missing, the by-name lookup below calls a
            // five-argument form and ExtFile is dropped.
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
}
