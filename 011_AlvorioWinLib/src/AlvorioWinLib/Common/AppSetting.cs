using System.Configuration;

namespace AlvorioWinLib.Common
{
    /// <summary>The application's settings: the appSettings of the program's .config file.</summary>
    public static class AppSetting
    {
        /// <summary>The value of the key, or null when the configuration has no such key.</summary>
        public static string ConfigGetValue(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }
}
