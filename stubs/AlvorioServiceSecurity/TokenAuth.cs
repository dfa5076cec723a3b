// Stand-in for the service security library (AlvorioServiceSecurity), outside code: the token that
// a download sends (Auth.Mac: the caller's id and secret key; Auth.TokenAuth.CreateToken: a JWT signed
// with HMAC-SHA256 for the given lifetime in seconds) and Util.ComFunction.GetUTCTime.
using System;
using System.Security.Cryptography;
using System.Text;

namespace AlvorioServiceSecurity.Auth
{
    public partial class Mac
    {
        public string AppId;
        public byte[] Key;

        public Mac(string appId, byte[] key)
        {
            AppId = appId;
            Key = key;
        }
    }

    public static partial class TokenAuth
    {
        static string Base64Url(byte[] data)
        {
            return Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        public static string CreateToken(Mac mac, long lifetimeSeconds)
        {
            long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            string header = Base64Url(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}"));
            string payload = Base64Url(Encoding.UTF8.GetBytes("{\"iss\":\"" + mac.AppId.Replace("\\", "\\\\").Replace("\"", "\\\"")
                + "\",\"iat\":" + now + ",\"exp\":" + (now + lifetimeSeconds) + "}"));
            using (var hmac = new HMACSHA256(mac.Key))
            {
                return header + "." + payload + "." + Base64Url(hmac.ComputeHash(Encoding.UTF8.GetBytes(header + "." + payload)));
            }
        }
    }
}

namespace AlvorioServiceSecurity.Util
{
    public static partial class ComFunction
    {
        /// <summary>The current UTC time, yyyy-MM-ddTHH:mm:ssZ.</summary>
        public static string GetUTCTime()
        {
            return DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'");
        }
    }
}
