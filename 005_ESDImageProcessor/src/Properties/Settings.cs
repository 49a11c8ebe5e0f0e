/*
 * Exposes the application-scoped web service URL setting through one shared Settings instance.
 */
namespace ESDImageProcessor.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the instance so that several threads can read it.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:40011/ESDWebService.asmx")]
        public string ESDImageProcessor_ESDWebService_ESDWebService {
            get {
                // Reads the value from configuration by its key. When no value is configured, the
                // value from DefaultSettingValueAttribute is used.
                return ((string)(this["ESDImageProcessor_ESDWebService_ESDWebService"]));
            }
        }
    }
}
