/*
 * Converts XML to PDF for area code 145, always forcing the area name to 深圳 before choosing a
 * path. Without extra files it delegates to the base conversion; otherwise it calls ConvertXML2PDF
 * on the given object through reflection, first trying a ten-string overload, then a lookup by
 * name alone.
 */
using System;
using System.Reflection;
using Alvorio.ZTB.QingBiao.Common;
using Alvorio.ZTB.QingBiao.Log;

namespace Alvorio.ZTB.QingBiao.DQImplementation._243
{
    /// <summary>
    /// 深圳
    /// </summary>
    [AreaIdent("145", "", "DQSHENFU", "1", "", "")]
    class ShenFu145Imp : QDCommon
    {
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName,string[] ExtFile = null)
        {
            // 这些写死
            AreaName = "深圳";
            // A null ExtFile sends the whole call to the base class implementation.
            if (ExtFile == null)
            {
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
                return;
            }
            MethodInfo Ing = tp.GetMethod("ConvertXML2PDF", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
            if (Ing != null)
            {
                // AreaName fills both the first and eighth slots, only ExtFile[0] is passed, and
                // the last argument is an empty string.
                Ing.Invoke(obj, new object[] { AreaName, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, ExtFile[0], "" });
            }
            else
            {
                // Looked up by name only, then invoked with just five arguments.
                Ing = tp.GetMethod("ConvertXML2PDF");
                Ing.Invoke(obj, new object[] { AreaName, XMLPath, SMPDFFile, CoverPDFFile, OutPDF });
            }
        }
    }
}
