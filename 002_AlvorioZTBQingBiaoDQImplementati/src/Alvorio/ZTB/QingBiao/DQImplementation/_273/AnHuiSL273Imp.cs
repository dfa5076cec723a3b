/*
 * Classifies an area-273 list file as new or old format and returns an advisory when the project
 * expects the new one. For project area names other than two excluded ones, a zlib file counts as
 * new and must yield XML from CheckHashQD.GetXmlFromFile; any other file counts as old. Files for
 * excluded areas stay unclassified and pass with an empty result.
 */
using Alvorio.ZTB.QingBiao.Common;
using System.IO.Compression;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Xml.Serialization;
using AlvorioXSDCheck;

namespace Alvorio.ZTB.QingBiao.DQImplementation._273
{
    /// <summary>
    /// 安徽省江淮通（中小）
    /// </summary>
    [AreaIdent("273", "", "", "3", "", "")]
    internal class AnHuiSL273Imp : QDCommon
    {
        /// <summary>
        /// 清单导入检查
        /// </summary>
        /// <param name="XMLPath"></param>
        /// <param name="ZBQDPath">可投标检查的项目路径</param>
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string result = "";
            string QDexport1011 = "";
            if ((AlvoRioQD.GetProjectInfor().AreaName != l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5530)) &&
                (AlvoRioQD.GetProjectInfor().AreaName != l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8436)))
            {
                if (ComFunction.IsZlibFile(XMLPath))
                {
                    QDexport1011 = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8462);//新格式
                    CheckHashQD checkHash = new CheckHashQD();
                    string checkedLoadStr = checkHash.GetXmlFromFile(XMLPath, 2);
                    // An empty extraction sets the illegal-format message. The version check below
                    // cannot replace it, because that check fires only for the old format.
                    if (string.IsNullOrEmpty(checkedLoadStr))
                    {
                        result = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5096);//清单格式非法
                    }
                }
                else
                {
                    QDexport1011 = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8472);//老格式
                }
            }
            // QDexport1011 stays empty for the excluded areas, so this advisory never applies to
            // them.
            if (context.QDVersion == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8462) && QDexport1011 == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8472))
            {
                result = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8482);//1011-1003，可继续投标，建议把老版本改成新版本
            }
            return result;
        }
    }
}
