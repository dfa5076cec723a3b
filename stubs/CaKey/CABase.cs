// Stand-in for the CA key middleware's key class (AlvorioCaDotNet.CABase): the calls of one CA
// type on the key that CaDevice stands in for. Only the members the suite calls.
using System;
using System.IO;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Extension;

namespace AlvorioCaDotNet
{
    public partial class CABase
    {
        public enum LogLevel { DEBUG, INFO, WARN, ERROR }

        public delegate void logDelegate(LogLevel loglevel, string info);

        /// <summary>Raised for what the key does, for the caller's log.</summary>
        public event logDelegate LogInfo;

        int caType;
        static string pin = "", pinCertSN = "";

        public CABase(int caType)
        {
            this.caType = caType;
        }

        protected void Log(LogLevel level, string info)
        {
            logDelegate handler = LogInfo;
            if (handler != null) handler(level, info);
        }

        public string CAType()
        {
            return caType.ToString();
        }

        /// <summary>Opens the key for a CA type: 1 when it is there, 0 when not.</summary>
        public int CAInit(int caType)
        {
            this.caType = caType;
            try
            {
                CaDevice.Load();
                Log(LogLevel.INFO, "CAInit " + caType + ": key found");
                return 1;
            }
            catch (Exception ex)
            {
                Log(LogLevel.ERROR, "CAInit " + caType + ": " + ex.Message);
                return 0;
            }
        }

        /// <summary>Reads the certificate from the key: 1 when it is there and in its validity period.</summary>
        public int CertInit(int index, string certSN, string pwd)
        {
            if (CAInit(caType) != 1) return 0;
            return CaDevice.Sign.Cert.IsValidNow ? 1 : 0;
        }

        public string GetCertSN()
        {
            return CaDevice.Sign.Cert.SerialNumber.ToString(16).ToUpperInvariant();
        }

        public string GetCertUnitName()
        {
            return (string)CaDevice.Sign.Cert.SubjectDN.GetValueList(X509Name.O)[0];
        }

        /// <summary>The subject DN, or one of its parts when named ("CN", "O"...).</summary>
        public string GetCertDN(string item)
        {
            X509Name dn = CaDevice.Sign.Cert.SubjectDN;
            if (string.IsNullOrEmpty(item)) return dn.ToString();
            DerObjectIdentifier oid = (DerObjectIdentifier)X509Name.DefaultLookup[item.ToLowerInvariant()];
            return oid == null || dn.GetValueList(oid).Count == 0 ? "" : (string)dn.GetValueList(oid)[0];
        }

        public string GetCertSubject()
        {
            return (string)CaDevice.Sign.Cert.SubjectDN.GetValueList(X509Name.CN)[0];
        }

        /// <summary>The signing certificate, base64 DER.</summary>
        public string GetCertConext()
        {
            return Convert.ToBase64String(CaDevice.Sign.Cert.GetEncoded());
        }

        /// <summary>The encryption certificate, base64 DER.</summary>
        public string GetCertEncrypt()
        {
            return Convert.ToBase64String(CaDevice.Enc.Cert.GetEncoded());
        }

        public string GetCertSKID()
        {
            return CaDevice.Hex(new SubjectKeyIdentifierStructure(CaDevice.Sign.Keys.Public).GetKeyIdentifier());
        }

        /// <summary>The end of the certificate's validity, yyyy-MM-dd HH:mm:ss (local time).</summary>
        public string GetCertValidDate()
        {
            return CaDevice.Sign.Cert.NotAfter.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>The key's number: the first bytes of its signing key's identifier.</summary>
        public string GetDeviceNum()
        {
            return GetCertSKID().Substring(0, 16);
        }

        public string GetDevCompany()
        {
            return CaDevice.Company;
        }

        /// <summary>SHA256withRSA signature of the text's UTF-8 bytes, base64.</summary>
        public string SignData(string org, int mode)
        {
            Log(LogLevel.DEBUG, "SignData");
            return CaDevice.SignText(org);
        }

        /// <summary>Verifies a signature against the given certificate (base64; empty: the key's own): "1" valid, "0" not.</summary>
        public string DataVerify(string org, string cert, string signed, int mode, string alg, int p1, int p2)
        {
            try
            {
                X509Certificate c = string.IsNullOrEmpty(cert) ? CaDevice.Sign.Cert : CaDevice.ParseCert(cert);
                return CaDevice.VerifyText(org, c, signed) ? "1" : "0";
            }
            catch (Exception ex)
            {
                Log(LogLevel.WARN, "DataVerify: " + ex.Message);
                return "0";
            }
        }

        /// <summary>
        /// Envelopes the text for a recipient: the certificate in the file or base64 text given, or,
        /// when that is empty, the key's own encryption certificate.
        /// </summary>
        public string GetEncryptSK(string org, string cert)
        {
            X509Certificate to;
            if (string.IsNullOrEmpty(cert)) to = CaDevice.Enc.Cert;
            else if (File.Exists(cert)) to = new X509CertificateParser().ReadCertificate(File.ReadAllBytes(cert));
            else to = CaDevice.ParseCert(cert);
            return CaDevice.Envelope(org, to);
        }

        /// <summary>Opens an envelope made for the key's encryption certificate.</summary>
        public string GetDecryptSK(string encryed)
        {
            return CaDevice.OpenEnvelope(encryed);
        }

        /// <summary>Keeps a PIN for the certificate with the given SN.</summary>
        public void SetPin(string pinText, string certSN)
        {
            pin = pinText ?? "";
            pinCertSN = certSN ?? "";
        }

        /// <summary>The kept PIN and the SN it was kept for, as "pin@sn".</summary>
        public string GetPin()
        {
            return pin + "@" + pinCertSN;
        }

        /// <summary>1 when the PIN is the one kept for the key's certificate, 0 when not.</summary>
        public int CheckUserPin(string pinText)
        {
            return pin != "" && pin == pinText && pinCertSN == GetCertSN() ? 1 : 0;
        }

        /// <summary>Issues the certificates again for the given days; returns the new end of validity.</summary>
        public string RenewalKey(int days, string onlinePath)
        {
            CaDevice.Renew(days);
            Log(LogLevel.INFO, "RenewalKey: " + days + " days");
            return GetCertValidDate();
        }
    }
}
