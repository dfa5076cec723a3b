/*
 * Returns the certificate serial number, first running EpCertInit unless IsCertInit is 1.
 */
using System;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Resource;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Model;
using BrivoFen.Bizlogic.ServiceReference;
using ZtbBizlogic;
using System.Windows.Forms;

namespace BrivoFen.UI.守正
{
    public class ZBCABase : Bizlogic.ZBCABase
    {
        /// <summary>
        /// 获取证书序列号
        /// </summary>
        /// <returns></returns>
        public override string GetCertSN()
        {
            if (IsCertInit != 1)
            {
                EpCertInit();
            }
            // Returns an empty string if initialisation leaves IsCertInit at 0 or the lookup
            // throws.
            if (IsCertInit == 0)
                return "";
            try {  return cbase.GetCertSN(); } catch (Exception) { return ""; }
        }
    }
}
