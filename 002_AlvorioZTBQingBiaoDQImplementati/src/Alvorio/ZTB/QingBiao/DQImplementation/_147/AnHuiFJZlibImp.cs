/*
 * Routes PDF conversion for area 147 by the AreaName it receives. Areas 148, 15, 13 and 132 call a
 * nine-string ConvertXML2PDF on the target type by reflection, 1471 is passed to the base as "1",
 * and any other name goes to the base unchanged.
 */
using System;
using Alvorio.ZTB.QingBiao.Common;
using Alvorio.ZTB.QingBiao.XCE;

namespace Alvorio.ZTB.QingBiao.DQImplementation._147
{
    /// <summary>
    /// 安徽省阜阳市147
    /// </summary>
    [AreaIdent("147", "", "", "1", "", "")]
    class AnHuiFJZlibImp : QDCommon
    {
        /// <summary>
        /// 转换XML成PDF
        /// </summary>
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            // Only these four exact codes take the reflection path.
            if (AreaName == "148" || AreaName == "15" || AreaName == "13" || AreaName == "132")
            {
                // The explicit type array selects only an overload of nine strings; the first and
                // last arguments are always empty strings.
                System.Reflection.MethodInfo mf7 = tp.GetMethod("ConvertXML2PDF", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
                // If the target type has no such overload, the base conversion runs instead.
                if (mf7 != null)
                    mf7.Invoke(obj, new object[] { "", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, "" });
                else
                    base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
            }
            else if (AreaName == "1471")
            {
                // For example, "1471" reaches the base as "1", while "147" takes the else branch
                // unchanged.
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, "1");
            }
            else
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
        }
    }
}
