// Stand-in for the CA key middleware's proxy as the bid tool calls it (TorveRex.Bizlogic.Common:
// ZtbCaExternalProxy, CaCerInfo): the same calls as the tender program's twin, on the key of the
// CA type it was made for.
using System.Collections.Generic;

namespace TorveRex.Bizlogic.Common
{
    public partial class CaCerInfo
    {
        /// <summary>Empty when the key answered; else why not.</summary>
        public string ErrorInfo = "";
        public string CertSN;
        public string CertUnitName;
    }

    public partial class ZtbCaExternalProxy
    {
        private readonly int caType;

        public ZtbCaExternalProxy(int caType)
        {
            this.caType = caType;
        }

        /// <summary>Opens the key and runs the calls named in methods ("★" between them).</summary>
        public CaCerInfo GetCertInfo(string methods, Dictionary<string, string> param)
        {
            BrivoFen.Bizlogic.Common.CaCerInfo info = new BrivoFen.Bizlogic.Common.ZtbCaExternalProxy().GetCertInfo(caType, "", methods, param);
            return new CaCerInfo { ErrorInfo = info.ErrorInfo, CertSN = info.CertSN, CertUnitName = info.CertUnitName };
        }
    }
}
