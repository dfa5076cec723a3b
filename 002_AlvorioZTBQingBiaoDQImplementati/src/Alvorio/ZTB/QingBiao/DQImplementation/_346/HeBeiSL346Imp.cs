/*
 * Accepts an import list only when CheckHashQD can extract a non-empty value from it; otherwise it
 * returns a version-mismatch message.
 */
using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._346
{
    [AreaIdent(ProviceCode = "346", AreaCode = "DQHeBei", CityCode = "", CountyCode = "3", KJLX = "", XE = "")]
    class HeBeiSL346Imp : QDCommon
    {
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            // The call uses 1 and the Sixth encryption generation, and a null or empty result is
            // treated as a version mismatch.
            string strVersion = CheckHashQD.GetXmlFromFileNew(XMLPath, 1, CheckHashQD.EncryptGeneration.Sixth);
            if (string.IsNullOrEmpty(strVersion))
            {
                return "请检查导入清单的版本与该安排文件的版本是否一致！";
            }
            return "";
        }
    }
}
