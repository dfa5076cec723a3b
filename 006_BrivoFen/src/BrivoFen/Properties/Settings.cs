namespace BrivoFen.Properties {
    /// <summary>
    ///   The program's settings (applicationSettings in BrivoFen.exe.config): the address of the
    ///   template web service that the UpdateZBTemplate proxy starts with.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8090/UpdateZBTemplate.asmx")]
        public string 招标文件制作_cn_com_crc_galvaza_UpdateZBTemplate {
            get {
                return ((string)(this["招标文件制作_cn_com_crc_galvaza_UpdateZBTemplate"]));
            }
        }
    }
}
