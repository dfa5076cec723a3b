/*
 * Decodes the area's files through Zip.YznkDecode into the context template temp path, which is
 * passed by ref and returned. The given path is treated as already being the XML.
 */
namespace Alvorio.ZTB.QingBiao.DQImplementation._297;

using Alvorio.ZTB.QingBiao.Common;

[AreaIdent("297", "", "", "", "", "")]
class YangZhouNongKai297Imp : QDCommon
{

    public override string GetOrgEconTBFile(string econPath)
    {
        string tempPath = AlvoRioQD.context.TemplateTmpPath;
        Zip.YznkDecode(econPath, ref tempPath);
        return tempPath;
    }

    public override string GetOrgEconXml(string econPath)
    {
        return econPath;
    }
}
