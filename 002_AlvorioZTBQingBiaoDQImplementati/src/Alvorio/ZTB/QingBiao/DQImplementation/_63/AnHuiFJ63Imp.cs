/*
 * Area "63" import check that runs only for QDType "95090". The tender's economic file is scanned
 * once, and a QDMain element anywhere rejects it as the wrong version. Otherwise the QD_TBFile
 * attribute of the last QDBaseB element goes through the native StringSet call, and the text it
 * returns must contain one of nine fixed codes.
 */
using AlvorioXSDCheck.Core;
using System;
using System.IO;
using System.Xml;
using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._63
{
    [AreaIdent("63", "", "", "1", "", "")]
    class AnHuiFJ63Imp : QDCommon
    {
        [System.Runtime.InteropServices.DllImport("StringCal.Dll", EntryPoint = "StringSet")]
        public static extern IntPtr StringSet(string content);
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string checkresults = "";
            string strECONGCValue = "";
            bool blnFind = false;
            // QDType must parse as an integer for the cast to EconType; this conversion runs
            // before the try, so a failure here propagates to the caller.
            XMLPath = ComFunction.GetEconTBFile((TBContext.EconType)Convert.ToInt32(this.context.QDType), XMLPath, TBContext.Econ.TB);

            // Every other QDType returns an empty result without opening the file.
            if (this.context.QDType == "95090")
            {
                try
                {
                    XmlReader reader = XmlReader.Create(XMLPath);
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            switch (reader.Name)
                            {
                                // Reading continues after QDMain, so later QDBaseB elements are
                                // still recorded, but the version message wins below.
                                case "QDMain":
                                    checkresults = "资料清单不是本评标体系版本";
                                    break;
                                case "QDBaseB":
                                    blnFind = true;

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
                    if (!string.IsNullOrEmpty(checkresults))
                    {
                        return checkresults;
                    }
                    // With no QDBaseB element the check passes with an empty result.
                    if (blnFind)
                    {
                        // StringSet returns a pointer to an ANSI string, which is copied into a
                        // managed string here.
                        string tbFile = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(StringSet(strECONGCValue));
                        bool hasECONGC = false;
                        // A substring match on any code sets the flag; the loop does not stop
                        // early.
                        foreach (string econ in new string[] { "330103", "330105", "330106", "330108", "330109", "330110", "330113", "330122", "330125" })
                        {
                            if (tbFile.Contains(econ))
                            {
                                hasECONGC = true;
                            }
                        }

                        if (!hasECONGC)
                        {
                            checkresults = "投标文件经济标数据库加密KEY错误";
                            Golobal.Log.Error(" QDBaseB:" + tbFile);
                        }
                    }
                }
                catch
                {
                    // Exceptions raised here, including those from the native call, are reported
                    // as the version mismatch.
                    return "资料清单不是本评标体系版本";
                }
            }

            return checkresults;
        }
    }
}
