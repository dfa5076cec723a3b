/*
 * Area "92" import check that runs for every QDType. It reads the economic file once and rejects
 * it as the wrong version if any QDMain element appears. Otherwise it decodes the last QDBaseB
 * element's QD_TBFile attribute with the native StringSet call and requires one of nine fixed
 * codes in the result.
 */
using AlvorioXSDCheck.Core;
using System;
using System.IO;
using System.Xml;
using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._92
{
    [AreaIdent("92", "", "", "1", "", "")]
    class AnHuiFJ92Imp : QDCommon
    {
        [System.Runtime.InteropServices.DllImport("StringCal.Dll", EntryPoint = "StringSet")]
        public static extern IntPtr StringSet(string content);
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string checkresults = "";
            string strECONGCValue = "";
            bool blnFind = false;
            // The integer conversion of QDType happens before the try, so a non-numeric QDType
            // throws to the caller rather than returning a message.
            XMLPath = ComFunction.GetEconTBFile((TBContext.EconType)Convert.ToInt32(this.context.QDType), XMLPath, TBContext.Econ.TB);
            try
            {
                XmlReader reader = XmlReader.Create(XMLPath);
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "QDMain":
                                checkresults = "资料清单不是本评标体系版本";
                                break;
                            case "QDBaseB":
                                blnFind = true;

                                // If several QDBaseB elements exist, the value comes from the last
                                // one that has QD_TBFile.
                                if (reader["QD_TBFile"] != null)
                                {
                                    strECONGCValue = reader["QD_TBFile"].ToString();
                                }

                                break;
                            default:
                                break;
                        }
                    }
                }
                reader.Close();
                // A QDMain match returns at once, skipping the key check.
                if (!string.IsNullOrEmpty(checkresults))
                {
                    return checkresults;
                }
                // Without any QDBaseB element the result stays empty and the file passes.
                if (blnFind)
                {
                    string tbFile = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(StringSet(strECONGCValue));
                    bool hasECONGC = false;
                    // The flag is set by any substring match; every code is still checked.
                    foreach (string econ in new string[] { "330103", "330105", "330106", "330108", "330109", "330113", "330110", "330122", "330125" })
                    {
                        if (tbFile.Contains(econ))
                        {
                            hasECONGC = true;
                        }
                    }

                    if (!hasECONGC)
                    {
                        checkresults = "投标文件经济标数据库加密KEY错误";
                        // The decoded text is written to the error log next to the returned
                        // message.
                        Golobal.Log.Error(" QDBaseB:" + tbFile);
                    }
                }
            }
            catch
            {
                // Any exception, including a failure of the native call, is reported as the
                // version mismatch.
                return "资料清单不是本评标体系版本";
            }
            return checkresults;
        }
    }
}
