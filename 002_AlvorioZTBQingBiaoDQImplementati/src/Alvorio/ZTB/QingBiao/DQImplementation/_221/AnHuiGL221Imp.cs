/*
 * Routes PDF conversion for area 221. Names "221", "31" and "217" go through a reflected
 * CirculateConvert call, with "Controller" before and "Java" after the usual arguments. The alias
 * GETXMLHASH reaches the base class as DQNJWLLS, and all other names go to the base class
 * unchanged; ExtFile is never forwarded.
 */
using System;
using Alvorio.ZTB.QingBiao.Common;
using System.Windows.Forms;
using Alvorio.Data;
using System.Reflection;
using Alvorio.ZTB.QingBiao.CA;

namespace Alvorio.ZTB.QingBiao.DQImplementation._221
{
    [AreaIdent("221", "", "", "2", "", "")]
    class AnHuiGL221Imp : QDCommon
    {
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            if (AreaName == "221" || AreaName == "31" || AreaName == "217")
            {
                MethodInfo method = tp.GetMethod("CirculateConvert", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });

                // When the converter type has no CirculateConvert overload taking nine strings,
                // the base conversion runs instead, so the call never silently does nothing.
                if (method != null)
                {
                    method.Invoke(obj, new object[] { "Controller", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, "Java" });
                }
                else
                {
                    base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, null);
                }
            }
            else if (AreaName == "GETXMLHASH")
            {
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, "DQNJWLLS", null);
            }
            else
            {
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, null);
            }
        }
    }
}
