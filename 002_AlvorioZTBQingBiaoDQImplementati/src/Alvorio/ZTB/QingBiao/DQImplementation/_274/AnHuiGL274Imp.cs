/*
 * Builds area-274 preview data as one string: two fixed template markers, then a JSON table,
 * separated by a looked-up delimiter. GenDQTable takes a spec from ComFunction.GetEconGCInfo split
 * on ';', choosing the second part when UseZBTempCode matches and the first otherwise. An empty
 * spec falls back to the base class. Split on '|', the spec names the element to collect and two
 * of its attributes, and each matching element becomes one numbered row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Alvorio.ZTB.QingBiao.Common;
using System.Windows.Forms;
using System.Data;
using AlvorioXSDCheck;

namespace Alvorio.ZTB.QingBiao.DQImplementation._274
{
    /// <summary>
    /// 安徽通用版（掌上通）-2.0
    /// </summary>
    [AreaIdent("274", "", "", "2", "", "")]
    internal class AnHuiGL274Imp : QDCommon
    {
        public override string GenDQTable(string dllPath, string path, string XMType = "")
        {
            string clsSJLY = Common.ComFunction.GetEconGCInfo();
            List<string> lst = new List<string>(clsSJLY.Split(';'));
            if (AlvoRioQD.GetProjectInfor().UseZBTempCode == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8420))
            {
                clsSJLY = lst[1];
            }
            else
            {
                clsSJLY = lst[0];
            }
            // An empty chosen spec means no custom table, so the base class output is returned
            // unchanged.
            if (string.IsNullOrEmpty(clsSJLY))
            {
                return base.GenDQTable(dllPath, path, XMType);
            }
            string firstYS = "";
            string ANHUIYS = "";
            DataTable dt = new DataTable(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4242));//  规格条目项的属性
            dt.Columns.Add(new DataColumn(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4254)));
            dt.Columns.Add(new DataColumn(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4262)));
            dt.Columns.Add(new DataColumn(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4270)));
            // Example: a spec "E|a|b" collects every element named E, putting its a and b
            // attributes into the second and third columns.
            string[] strArray = clsSJLY.Split('|');
            XmlReader xmlReader = XmlReader.Create(path);
            firstYS = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4282);//第一次加载prism模版预览
            ANHUIYS = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4294);//第二次加载prism模版预览
            int num = 0;
            while (xmlReader.Read())
            {
                if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == strArray[0])
                {
                    // Rows are numbered from 1 in document order, counting only elements whose
                    // name matches strArray[0].
                    num++;
                    DataRow dr = dt.NewRow();
                    dr[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4254)] = num.ToString();

                    dr[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4262)] = xmlReader.GetAttribute(strArray[1]);
                    dr[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4270)] = xmlReader.GetAttribute(strArray[2]);

                    dt.Rows.Add(dr);
                }
            }
            xmlReader.Close();

            // Result layout: first marker, delimiter, second marker, delimiter, then the JSON
            // serialisation of dt.
            string retStr = firstYS + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4306) + ANHUIYS + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4306) + JSONHelper.JsonSerializer(dt);
            return retStr;
        }
    }
}
