// Stand-in for the CA key middleware's proxy that the tender program calls (ZtbCaExternalProxy,
// CaCerInfo). Its namespace is the one every caller imports (006, 008 and 004 name it with
// BrivoFen.Bizlogic.Common imported and no using of AlvorioCaDotNet; the bid tool's twin is
// TorveRex.Bizlogic.Common.CaCerInfo). It opens the key and runs the named calls on it.
using System;
using System.Collections.Generic;

namespace BrivoFen.Bizlogic.Common
{
    public partial class CaCerInfo
    {
        /// <summary>Empty when the key answered; else why not.</summary>
        public string ErrorInfo = "";
        public string CertSN;
        public string CertUnitName;
        public string CertConext;
        public string CertEncrypt;
        public string SignData;
    }

    public partial class ZtbCaExternalProxy
    {
        /// <summary>Opens the key of the CA type: 1 when it is there.</summary>
        public int CAInit(int caType)
        {
            return AlvoRioCA.GetCAInstance(caType).CAInit(caType);
        }

        /// <summary>
        /// Opens the key and reads its certificate, then runs the calls named in methods (separated
        /// by "★": GetCertSN, GetCertUnitName, SignData of param["SignData"], GetCertConext,
        /// GetCertEncrypt). Without a key or a valid certificate, ErrorInfo says so (param["errInfo"]
        /// when given).
        /// </summary>
        public CaCerInfo GetCertInfo(int caType, string keyType, string methods, Dictionary<string, string> param = null)
        {
            var info = new CaCerInfo();
            AlvorioCaDotNet.CABase ca = AlvoRioCA.GetCAInstance(caType);
            try
            {
                if (ca.CAInit(caType) != 1 || ca.CertInit(0, "", "") != 1)
                {
                    info.ErrorInfo = param != null && param.ContainsKey("errInfo") ? param["errInfo"] : "未检测到有效的CA证书";
                    return info;
                }
                foreach (string method in (methods ?? "").Split('★'))
                {
                    switch (method)
                    {
                        case "GetCertSN": info.CertSN = ca.GetCertSN(); break;
                        case "GetCertUnitName": info.CertUnitName = ca.GetCertUnitName(); break;
                        case "GetCertConext": info.CertConext = ca.GetCertConext(); break;
                        case "GetCertEncrypt": info.CertEncrypt = ca.GetCertEncrypt(); break;
                        case "SignData":
                            info.SignData = ca.SignData(param != null && param.ContainsKey("SignData") ? param["SignData"] : "", 0);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                info.ErrorInfo = ex.Message;
            }
            return info;
        }
    }
}
