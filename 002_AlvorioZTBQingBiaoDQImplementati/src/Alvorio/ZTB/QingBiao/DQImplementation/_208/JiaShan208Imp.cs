/*
 * Converts a 嘉善 bid XML to PDF through a converter object reached by reflection. It first tries an
 * eight-string overload, passing the area path, the file paths, the project and section types and
 * the label 嘉善. Without that overload it falls back to the method found by name alone, passing
 * five arguments.
 */
using System;
using AlvorioQD;
using System.Windows.Forms;
using System.Reflection;
using Alvorio.ZTB.QingBiao.Common;


namespace Alvorio.ZTB.QingBiao.DQImplementation._208
{
    //嘉善
    [AreaIdent("208", "", "DQJiaShan", "2", "", "")]
    class JiaShan208Imp : QDCommon
    {
        public JiaShan208Imp()
        {
        }

        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            var method = tp.GetMethod("ConvertXML2PDF", new Type[] {typeof(string), typeof(string), typeof(string),
                typeof(string),typeof(string),typeof(string),typeof(string),typeof(string)});
            if (method != null)
            {
                method.Invoke(obj, new object[] { context.AreaPath, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, "嘉善" });
            }
            else
            {
                // GetMethod by name alone throws if the type declares several overloads with that
                // name.
                method = tp.GetMethod("ConvertXML2PDF");
                method.Invoke(obj, new object[] { context.AreaPath, XMLPath, SMPDFFile, CoverPDFFile, OutPDF });
            }
        }
    }


}
