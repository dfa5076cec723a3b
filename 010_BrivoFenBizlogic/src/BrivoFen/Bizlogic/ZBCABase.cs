using System;
using AlvorioCaDotNet;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.Bizlogic
{
    /// <summary>
    /// The CA key of the tender program (ZBContext.CAContext): its certificate, read once and
    /// again after a new login (IsReload), and the key's signatures and envelopes. A variant
    /// replaces it by a subclass (GetCertSN and the rest are virtual).
    /// </summary>
    public partial class ZBCABase
    {
        /// <summary>The key's middleware for the configured CA type.</summary>
        protected CABase cbase;

        /// <summary>-1 not read yet, 1 the certificate is there and valid, 0 not.</summary>
        public int IsCertInit = -1;

        /// <summary>Set after a new login: the certificate is read again on the next use.</summary>
        public bool IsReload;

        private string certUnitName = "", certValidDate = "";

        /// <summary>The configured CA type (GlobalCache.CAType).</summary>
        public int CAType
        {
            get { return GlobalCache.Instance.CAType; }
        }

        /// <summary>Opens the key and reads its certificate: IsCertInit, the unit name and the end of validity.</summary>
        public virtual void EpCertInit()
        {
            cbase = AlvoRioCA.GetCAInstance(CAType);
            IsCertInit = cbase.CertInit(0, "", "") == 1 ? 1 : 0;
            certUnitName = IsCertInit == 1 ? cbase.GetCertUnitName() : "";
            certValidDate = IsCertInit == 1 ? cbase.GetCertValidDate() : "";
            IsReload = false;
        }

        private void Ensure()
        {
            if (IsCertInit != 1 || IsReload)
                EpCertInit();
        }

        /// <summary>The unit of the logged-in certificate ("" without one).</summary>
        public string CertUnitName
        {
            get { Ensure(); return certUnitName; }
        }

        /// <summary>The end of the certificate's validity ("" without one).</summary>
        public string CertValidDate
        {
            get { Ensure(); return certValidDate; }
        }

        public virtual string GetCertSN()
        {
            Ensure();
            return IsCertInit == 1 ? cbase.GetCertSN() : "";
        }

        public virtual string GetCertUnitName()
        {
            return CertUnitName;
        }

        public virtual string GetCertValidDate()
        {
            return CertValidDate;
        }

        /// <summary>The signing certificate, base64 ("" without one).</summary>
        public virtual string GetCertConext()
        {
            Ensure();
            return IsCertInit == 1 ? cbase.GetCertConext() : "";
        }

        /// <summary>The text in a digital envelope for the key's own encryption certificate.</summary>
        public virtual string EncryptStr(string text)
        {
            Ensure();
            if (IsCertInit != 1)
                throw new Common.EpToolException("未检测到有效的CA证书", Common.EpToolException.ExceptionType.Warning);
            return cbase.GetEncryptSK(text, "");
        }
    }
}
