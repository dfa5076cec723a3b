using System;
using log4net;

namespace iWebNet
{
    /// <summary>
    /// Plain stand-in for the service's TLS set-up. On Windows this binds a certificate to the
    /// listening address for https (the host's netsh http sslcert). The prefixes here are http on
    /// 127.0.0.1, which need no binding, so it only logs the address it was asked for.
    /// </summary>
    public static class TLSUtil
    {
        static readonly ILog logger = LogManager.GetLogger(typeof(TLSUtil));

        public static void X509CertificateInstall(string host, string port)
        {
            logger.InfoFormat("TLS: no certificate binding needed for http on {0}:{1}", host, port);
        }
    }
}
