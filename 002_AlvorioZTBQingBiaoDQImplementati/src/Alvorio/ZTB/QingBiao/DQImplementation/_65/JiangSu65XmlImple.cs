/*
 * Builds the document list for area "65". Without configured info from GetEconGCInfo, the base
 * dialog-based generator is used. Otherwise the info string names an XPath and two attribute
 * names, and each matching node in the list file becomes a numbered row. The table is returned as
 * JSON behind a fixed head and foot, with the three parts separated by "||".
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

using Alvorio.ZTB.QingBiao.Common;

using System.Runtime.InteropServices;

namespace Alvorio.ZTB.QingBiao.DQImplementation._65
{
    [AreaIdent("65", "", "", "", "", "")]
    class JiangSu65XmlImple : QDCommon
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
            // For example "Item|Kind|Title" selects nodes with XPath "Item" and reads their "Kind"
            // and "Title" attributes.
            string[] strECONGCInfoAry = strECONGCInfo.Split('|');

            head = "{\"total\":0,\"rows\":";
            foot = "}";
            int index = 0;
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            doc.XmlResolver = null;

            try
            {
                doc.Load(qdPath);
                foreach (System.Xml.XmlNode node in doc.SelectNodes(strECONGCInfoAry[0]))
                {
                    index++;
                    DataRow dr = dtResult.NewRow();
                    dr["序号"] = index.ToString();
                    // A missing attribute throws and ends the loop; rows added before it are kept
                    // and still returned.
                    dr["类别"] = node.Attributes[strECONGCInfoAry[1]].Value;
                    dr["名称"] = node.Attributes[strECONGCInfoAry[2]].Value;
                    dtResult.Rows.Add(dr);
                }
            }
            catch (System.Exception)
            {

            }
            // The head's total is always 0, whatever the row count.
            returnJson = head + "||" + foot + "||" + JSONHelper.JsonSerializer(dtResult);
            return returnJson;
            #endregion
        }
    }
}
