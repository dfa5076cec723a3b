/*
 * Builds the document list for area "98". When GetEconGCInfo yields nothing, it falls back to the
 * base dialog-based generator. Otherwise the info string supplies an XPath and two attribute
 * names, and every node the XPath selects in the list file becomes a numbered row. The result is
 * the head, foot and serialized table joined by "||".
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

using Alvorio.ZTB.QingBiao.Common;

using System.Runtime.InteropServices;

namespace Alvorio.ZTB.QingBiao.DQImplementation._98
{
    [AreaIdent("98", "", "", "", "", "")]
    class JiangSu98XmlImple : QDCommon
    {
        [DllImport("StringCal.Dll", EntryPoint = "StringSet")]
        public static extern IntPtr StringSet(string content);
        /// <summary>
        /// 生成资料清单表
        /// </summary> 
        /// <param name="dllPath">datadic.dll地址</param>
        /// <param name="qdPath">清单路径</param>
        /// <returns>string资料清单表(jsonString)</returns>
        public override string GenDQTable(string dllPath, string qdPath, string XMType = "")
        {

            string strECONGCInfo = ComFunction.GetEconGCInfo();

            if (string.IsNullOrEmpty(strECONGCInfo))
            {
                //原来正常流程处理
                return base.GenDQTableByQDPDFWriterDlg(dllPath, qdPath, XMType);
            }

            //处理DataTable部分 直接生成Json
            string returnJson;
            string head;
            string foot;

            #region DataTable部分
            DataTable dtResult = new DataTable("资料清单表");
            dtResult.Columns.Add(new DataColumn("序号"));
            dtResult.Columns.Add(new DataColumn("类别"));
            dtResult.Columns.Add(new DataColumn("名称"));
            // Example: "Item|Kind|Title" gives XPath "Item" with attributes "Kind" and "Title";
            // fewer than three parts throws inside the try and yields an empty table.
            string[] strECONGCInfoAry = strECONGCInfo.Split('|');

            head = "{\"total\":0,\"rows\":";
            foot = "}";
            int index = 0;
            XmlDocument doc = new XmlDocument();
            // Clearing the resolver keeps loading from fetching external DTDs or entities.
            doc.XmlResolver = null;

            try
            {
                doc.Load(qdPath);
                foreach (System.Xml.XmlNode node in doc.SelectNodes(strECONGCInfoAry[0]))
                {
                    index++;
                    DataRow dr = dtResult.NewRow();
                    dr["序号"] = index.ToString();
                    // A node without the named attribute throws, ending the loop but keeping rows
                    // already added.
                    dr["类别"] = node.Attributes[strECONGCInfoAry[1]].Value;
                    dr["名称"] = node.Attributes[strECONGCInfoAry[2]].Value;
                    dtResult.Rows.Add(dr);
                }
            }
            catch (System.Exception)
            {

            }

            // Total in the head stays 0 regardless of how many rows were found.
            returnJson = head + "||" + foot + "||" + JSONHelper.JsonSerializer(dtResult);
            return returnJson;
            #endregion
        }
    }
}
