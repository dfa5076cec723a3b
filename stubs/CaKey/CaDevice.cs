// Stand-in for the CA key device behind the CA key middleware (AlvorioCaDotNet). There is no USB key
// here: the stand-in is the key. On first use it makes its own RSA key pairs and self-signed
// certificates (one to sign, one to encrypt) and keeps them as PEM files in a per-user folder, so
// signing, verifying, enveloping and the seals really run and stay the same from one start to the
// next. Nothing is shipped or recalled: every machine makes its own key.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Extension;

namespace AlvorioCaDotNet
{
    internal static class CaDevice
    {
        /// <summary>The key's storage: ~/.local/share/AlvorioCaDotNet under Mono.</summary>
        internal static readonly string Folder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AlvorioCaDotNet");

        internal static readonly string Company = "Local CA key stand-in";

        static readonly object sync = new object();
        static KeyEntry sign, enc;

        internal class KeyEntry
        {
            public AsymmetricCipherKeyPair Keys;
            public X509Certificate Cert;
        }

        internal static KeyEntry Sign { get { Load(); return sign; } }
        internal static KeyEntry Enc { get { Load(); return enc; } }

        /// <summary>Opens the key: reads its two certificates, making them on the first use.</summary>
        internal static void Load()
        {
            lock (sync)
            {
                if (sign != null) return;
                sign = LoadOrMake("sign.pem", true, 365);
                enc = LoadOrMake("enc.pem", false, 365);
            }
        }

        /// <summary>Closes the key: the next call opens it again.</summary>
        internal static void Close()
        {
            lock (sync) { sign = enc = null; }
        }

        /// <summary>Issues both certificates again on the same keys, valid for the given days.</summary>
        internal static void Renew(int days)
        {
            lock (sync)
            {
                Load();
                sign = Save("sign.pem", sign.Keys, true, days);
                enc = Save("enc.pem", enc.Keys, false, days);
            }
        }

        static KeyEntry LoadOrMake(string file, bool forSigning, int days)
        {
            string path = Path.Combine(Folder, file);
            if (File.Exists(path))
            {
                var e = new KeyEntry();
                using (var reader = new StreamReader(path))
                {
                    var pem = new PemReader(reader);
                    object o;
                    while ((o = pem.ReadObject()) != null)
                    {
                        if (o is AsymmetricCipherKeyPair) e.Keys = (AsymmetricCipherKeyPair)o;
                        if (o is X509Certificate) e.Cert = (X509Certificate)o;
                    }
                }
                if (e.Keys != null && e.Cert != null) return e;
            }
            var gen = new RsaKeyPairGenerator();
            gen.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            return Save(file, gen.GenerateKeyPair(), forSigning, days);
        }

        static KeyEntry Save(string file, AsymmetricCipherKeyPair keys, bool forSigning, int days)
        {
            var random = new SecureRandom();
            var dn = new X509Name("CN=" + Environment.UserName + ",O=Local unit " + Environment.MachineName + ",C=CN");
            var gen = new X509V3CertificateGenerator();
            gen.SetSerialNumber(new BigInteger(64, random).Add(BigInteger.One));
            gen.SetIssuerDN(dn);
            gen.SetSubjectDN(dn);
            gen.SetNotBefore(DateTime.UtcNow.Date.AddDays(-1));
            gen.SetNotAfter(DateTime.UtcNow.Date.AddDays(days));
            gen.SetPublicKey(keys.Public);
            gen.AddExtension(X509Extensions.SubjectKeyIdentifier, false, new SubjectKeyIdentifierStructure(keys.Public));
            gen.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(forSigning
                ? KeyUsage.DigitalSignature | KeyUsage.NonRepudiation
                : KeyUsage.KeyEncipherment | KeyUsage.DataEncipherment));
            var e = new KeyEntry { Keys = keys, Cert = gen.Generate(new Asn1SignatureFactory("SHA256WITHRSA", keys.Private, random)) };
            Directory.CreateDirectory(Folder);
            using (var writer = new StreamWriter(Path.Combine(Folder, file)))
            {
                var pem = new PemWriter(writer);
                pem.WriteObject(e.Keys);
                pem.WriteObject(e.Cert);
            }
            return e;
        }

        internal static X509Certificate ParseCert(string base64)
        {
            return new X509CertificateParser().ReadCertificate(Convert.FromBase64String(base64));
        }

        internal static string SignText(string org)
        {
            ISigner signer = SignerUtilities.GetSigner("SHA256WITHRSA");
            signer.Init(true, Sign.Keys.Private);
            byte[] data = Encoding.UTF8.GetBytes(org ?? "");
            signer.BlockUpdate(data, 0, data.Length);
            return Convert.ToBase64String(signer.GenerateSignature());
        }

        internal static bool VerifyText(string org, X509Certificate cert, string signed)
        {
            ISigner signer = SignerUtilities.GetSigner("SHA256WITHRSA");
            signer.Init(false, cert.GetPublicKey());
            byte[] data = Encoding.UTF8.GetBytes(org ?? "");
            signer.BlockUpdate(data, 0, data.Length);
            return signer.VerifySignature(Convert.FromBase64String(signed));
        }

        /// <summary>A digital envelope (CMS EnvelopedData, AES-128) of the text for the certificate's owner.</summary>
        internal static string Envelope(string org, X509Certificate to)
        {
            var gen = new CmsEnvelopedDataGenerator();
            gen.AddKeyTransRecipient(to);
            CmsEnvelopedData data = gen.Generate(new CmsProcessableByteArray(Encoding.UTF8.GetBytes(org ?? "")), CmsEnvelopedGenerator.Aes128Cbc);
            return Convert.ToBase64String(data.GetEncoded());
        }

        /// <summary>Opens an envelope made for this key's encryption certificate.</summary>
        internal static string OpenEnvelope(string encryed)
        {
            var data = new CmsEnvelopedData(Convert.FromBase64String(encryed));
            foreach (RecipientInformation recipient in data.GetRecipientInfos().GetRecipients())
            {
                if (recipient.RecipientID.Match(Enc.Cert))
                    return Encoding.UTF8.GetString(recipient.GetContent(Enc.Keys.Private));
            }
            throw new CmsException("envelope is not for this key");
        }

        internal static string Hex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", "");
        }
    }
}
