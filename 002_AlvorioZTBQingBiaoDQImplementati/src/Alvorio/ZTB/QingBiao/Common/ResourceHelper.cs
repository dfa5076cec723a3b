using System.IO;
using System.Reflection;

namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>The regions' bill info, shipped as text resources QDInfo.&lt;SoftDQInfo&gt;.xml.</summary>
    public static class ResourceHelper
    {
        /// <summary>The bill info of a region, "" when none ships for it.</summary>
        public static string GetQDInfo(string softDQInfo)
        {
            if (string.IsNullOrEmpty(softDQInfo))
            {
                return "";
            }
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("QDInfo." + softDQInfo + ".xml"))
            {
                if (stream == null)
                {
                    return "";
                }
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
