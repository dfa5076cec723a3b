using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace BrivoFen.Bizlogic.Common
{
    public partial class ValidateFun
    {
        /// <summary>
        /// The code that proves a request to the customer platform (004's frmBiaoDuanList): the MD5 of
        /// the text (UTF-8) as 32 lower-case hex digits. The platform computes it again from the same parts.
        /// </summary>
        public string GetValidateCode(string text)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }
    }
}
