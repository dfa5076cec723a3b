namespace Alvorio.ZTB.QingBiao.Properties
{
    /// <summary>
    /// The assembly's resources. The authorisation codes (开放接口授权码), the public key and the key
    /// device files (Dog) are keys: none is made, they are empty, and the checks that read them refuse.
    /// The messages ship as plain text.
    /// </summary>
    internal static class Resources
    {
        internal static string 开放接口授权码
        {
            get { return ""; }
        }

        internal static byte[] PublicKey
        {
            get { return new byte[0]; }
        }

        internal static byte[] Dog_xml
        {
            get { return new byte[0]; }
        }

        internal static byte[] Dog6_xml
        {
            get { return new byte[0]; }
        }

        internal static string FileError
        {
            get { return "清单文件错误，无法读取。"; }
        }

        internal static string QDInstrumentVersionDifferent
        {
            get { return "清单与清单工具的版本不一致。"; }
        }

        /// <summary>Folder (under the program's folder) of the regions' templates.</summary>
        internal static string TemplateName
        {
            get { return "Template"; }
        }
    }
}
