/*
 * Two import checks for area 210 that differ only in which hash reader they use. Each reads the
 * list file, rejects it with a message when the reader returns null or empty, and otherwise
 * accepts it with an empty message; both ignore ZBQDPath.
 */
using System.Windows.Forms;
using Alvorio.ZTB.QingBiao.Common;
using Alvorio.ZTB.QingBiao.CA;
using ICSharpCode.SharpZipLib.Zip;
using System.Web;
namespace Alvorio.ZTB.QingBiao.DQImplementation._210
{
    [AreaIdent("210", "DQXinJiangNew", "", "3", "", "")]
    class BZSL305Imp : QDCommon
    {
        #region 定制实现

        /// <summary>
        /// 导入必要验证
        /// </summary>
        /// <param name="XMLPath"></param>
        /// <returns></returns>
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            // This check uses the static reader with mode 1 and the Fifth encryption generation,
            // while the other class calls GetXmlFromFileNew6 on a CheckHashSL instance.
            string repeat = CheckHashQD.GetXmlFromFileNew(XMLPath, 1, CheckHashQD.EncryptGeneration.Fifth);
            if (string.IsNullOrEmpty(repeat))
            {
                return "Hash已经损坏";
            }
            return "";
        }
        #endregion
    }

    [AreaIdent("210", "DQHNGGZY", "", "3", "", "")]
    class BZSL30Imp : QDCommon
    {
        #region 定制实现

        /// <summary>
        /// 导入必要验证
        /// </summary>
        /// <param name="XMLPath"></param>
        /// <returns></returns>
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            CheckHashSL csl = new CheckHashSL();
            string repeat = csl.GetXmlFromFileNew6(XMLPath, 1);
            if (string.IsNullOrEmpty(repeat))
            {
                return "Hash已经损坏";
            }
            return "";
        }
        #endregion
    }
}
