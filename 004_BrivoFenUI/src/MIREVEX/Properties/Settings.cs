using System.Configuration;

namespace BrivoFen.UI.MIREVEX.Properties
{
    /// <summary>The variant's settings: the address of its template service (the replacement stubs/TemplateServer).</summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://127.0.0.1:8090/UpdateZBTemplate.asmx")]
        public string BrivoFen_UI_MIREVEX_cn_com_crc_galvaza1_UpdateZBTemplate
        {
            get { return (string)this["BrivoFen_UI_MIREVEX_cn_com_crc_galvaza1_UpdateZBTemplate"]; }
        }
    }
}
