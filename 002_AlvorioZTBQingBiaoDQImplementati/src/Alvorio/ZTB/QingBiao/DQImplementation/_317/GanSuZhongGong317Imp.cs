/*
 * Registers area 317 with QDCommon behaviour and declares the native StringSet import from
 * StringCal.Dll.
 */
namespace Alvorio.ZTB.QingBiao.DQImplementation._317;

using Alvorio.ZTB.QingBiao.Common;
using System;
using System.Runtime.InteropServices;

[AreaIdent("317", "", "", "1", "", "")]
class GanSuZhongGong317Imp : QDCommon
{

    [DllImport("StringCal.Dll")]
    public static extern IntPtr StringSet(string content);
}
