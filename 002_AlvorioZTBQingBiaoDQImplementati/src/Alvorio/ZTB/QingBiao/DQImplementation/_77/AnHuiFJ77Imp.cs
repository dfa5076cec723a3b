/*
 * Area "77" import check that runs for every QDType. The economic file is scanned once, and any
 * QDMain element marks it as the wrong version. Otherwise the QD_TBFile attribute of the last
 * QDBaseB element is passed through the native StringSet call, and the returned text must contain
 * one of four fixed codes.
 */
using AlvorioXSDCheck.Core;
using System;
using System.IO;
using System.Xml;
using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._77
{
    [AreaIdent("77", "", "", "1", "", "")]
    class AnHuiFJ77Imp : QDCommon
    {
        [System.Runtime.InteropServices.DllImport("StringCal.Dll", EntryPoint = "StringSet")]
        public static extern IntPtr StringSet(string content);
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string checkresults = "";
            string strECONGCValue = "";
            bool blnFind = false;
            // QDType must parse as an integer for the EconType cast; this runs outside the try, so
            // a failure propagates to the caller.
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

                                // When several QDBaseB elements exist, the last one carrying
                                // QD_TBFile supplies the value.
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
                // The version message takes precedence over the key check, even when QDBaseB was
                // also found.
                if (!string.IsNullOrEmpty(checkresults))
                {
                    return checkresults;
                }
                // No QDBaseB element means no key check and an empty, passing result.
                if (blnFind)
                {
                    string tbFile = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(StringSet(strECONGCValue));
                    bool hasECONGC = false;
                    // Any one code appearing as a substring of the decoded text is enough.
                    foreach (string econ in new string[] { "330103", "330517", "330531", "330533" })
                    {
                        if (tbFile.Contains(econ))
                        {
                            hasECONGC = true;
                        }
                    }

                    if (!hasECONGC)
                    {
                        checkresults = "投标文件经济标数据库加密KEY错误";
                        // The decoded text is logged along with the returned error.
                        Golobal.Log.Error(" QDBaseB:" + tbFile);
                    }
                }
            }
            catch
            {
                // Missing or malformed files and native call failures all return the version
                // message.
                return "资料清单不是本评标体系版本";
            }
            return checkresults;
        }
    }
}
