/*
 * Checks an area-279 list file by decrypting it with the sixth encryption generation, loading the
 * resulting XML and requiring one attribute of a fixed node to equal an expected value. A mismatch
 * returns one message, and a missing node or attribute is logged and returns a second. Failures in
 * decryption or loading are logged and return a third. An empty string means the file passed.
 */
using Alvorio.ZTB.QingBiao.Common;
using AlvorioXSDCheck;
using System;
using System.Windows.Forms;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._279
{
    /// <summary>
    /// 山东省东营市区
    /// </summary>
    [AreaIdent("279", "", "", "3", "", "")]
    internal class ShanDongSheng279Imp : QDCommon
    {
        /// <summary>
        /// 清单导入检查
        /// </summary>
        /// <param name="XMLPath"></param>
        /// <param name="ZBQDPath">可投标检查的项目路径</param>
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            try
            {
                // XMLPath is replaced by the path GetXmlFromFileNew returns, and that file is the
                // one loaded.
                XMLPath = CheckHashQD.GetXmlFromFileNew(XMLPath, 1, CheckHashQD.EncryptGeneration.Sixth);
                XmlDocument doc = new XmlDocument();
                doc.Load(XMLPath);
                try
                {
                    var clsAddInfor = doc.SelectSingleNode(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5828));//标段信息
                    // A missing node or attribute throws a NullReferenceException, which the inner
                    // handler below catches.
                    if (!clsAddInfor.Attributes[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5274)].Value.Equals(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8410)))
                        return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6966);
                }
                catch (System.Exception)
                {
                    Golobal.Log.Error(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6990));
                    return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7010);//检查时出错，请联系技术进行处理！
                }
            }
            catch
            {
                Golobal.Log.Error(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7032));
                return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7050);//导入清单出错，请联系技术进行处理！
            }

            return "";
        }
    }
}
