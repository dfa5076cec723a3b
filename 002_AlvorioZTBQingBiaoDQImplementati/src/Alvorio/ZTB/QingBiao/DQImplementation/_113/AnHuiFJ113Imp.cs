/*
 * Registers area 113 through AreaIdent. Everything else is inherited from QDCommon, and the
 * constructor only calls AlvorioXSDCheck.Lawe.Static().
 */
using System.Windows.Forms;
using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._113
{
    [AreaIdent("113","","","1","","")]
    class AnHuiFJ113Imp: QDCommon
    {
        public AnHuiFJ113Imp()
        {
            AlvorioXSDCheck.Lawe.Static();
        }
    }
}
