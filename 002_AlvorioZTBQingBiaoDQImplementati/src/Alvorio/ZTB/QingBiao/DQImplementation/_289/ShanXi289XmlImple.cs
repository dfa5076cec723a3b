/*
 * Builds a JSON table of bill-of-quantities items for area "289". When GetEconGCInfo returns text,
 * each BillOfQuantity under /ProjectInfo/BillOfQuantities gets a row numbered from 1, holding its
 * Caption and its WorkQtyZB attribute. The start and end markers are placed before the JSON. When
 * GetEconGCInfo returns nothing, the base PDF-writer dialog path is used instead.
 */
using AlvorioXSDCheck;

using Alvorio.ZTB.QingBiao.Common;

using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._289
{
    /// <summary>
    /// 生成主表项对应数据，用数组
    /// </summary>
    [AreaIdent("289", "", "", "1", "", "")]
    class ShanXi289XmlImple : QDCommon
    {
        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);
        public override string GenDQTable(string dllPath, string qdPath, string XMType = "")
        {
            string EConXM = Alvorio.ZTB.QingBiao.Common.ComFunction.GetEconGCInfo();
            // A null or empty GetEconGCInfo result skips the XML path entirely.
            if (string.IsNullOrEmpty(EConXM))
            {
                return GenDQTableByQDPDFWriterDlg(dllPath, qdPath, XMType);
            }
            DataTable dt = new DataTable("dlitem");
            dt.Columns.Add(new DataColumn("NO"));
            dt.Columns.Add(new DataColumn("MC"));
            dt.Columns.Add(new DataColumn("DW"));
            string[] conArr = EConXM.Split('|');
            string strCAPYAttr = "WorkQtyZB";
            // A load failure or a missing attribute, e.g. a BillOfQuantity without WorkQtyZB, is
            // swallowed; rows added before it remain, and the output is still produced.
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.Load(qdPath);
                string x = conArr[0];
                XmlNodeList nodeList = xmldoc.SelectNodes(x);
                int i = 0;
                foreach (XmlNode node in xmldoc.SelectNodes("/ProjectInfo/BillOfQuantities/BillOfQuantity"))
                {
                    i++;
                    DataRow emptyRow = dt.NewRow();
                    // Numbering counts matched nodes in document order, starting at "1".
                    emptyRow["NO"] = i.ToString();
                    emptyRow["MC"] = node.Attributes["Caption"].Value;
                    emptyRow["DW"] = node.Attributes[strCAPYAttr].Value;
                    dt.Rows.Add(emptyRow);
                }
            }
            catch (Exception)
            {

            }
            string strStart = TBContext.Constants.startDQ;//起始
            string strEnd = TBContext.Constants.endDQ;//结束
            // The output is the start marker, a line break, the end marker, a line break, then dt
            // serialized as JSON.
            return strStart + "\r\n" + strEnd + "\r\n" + Alvorio.ZTB.QingBiao.Common.JSONHelper.JsonSerializer(dt);
        }      
    }
}
