/*
 * Registers area 295 with all behaviour inherited unchanged from QDCommon.
 */
namespace Alvorio.ZTB.QingBiao.DQImplementation._295;

using Alvorio.ZTB.QingBiao.Common;

[AreaIdent("295", "", "", "1", "", "")]
class XinJiangGL295 : QDCommon
{
}
