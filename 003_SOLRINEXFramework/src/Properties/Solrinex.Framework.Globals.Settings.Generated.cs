/*
 * Exposes one application-scoped connection-string setting through a shared Settings.Default
 * instance. The value is read from the application configuration, and the attribute default
 * applies when the configuration supplies none.
 */
namespace SOLRINEX.Framework.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// ApplicationSettingsBase.Synchronized wraps the single instance so that access through
        /// Default from several threads is serialized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=db-host.example;Initial Catalog=TrafficLog;Persist Security Info=True;User ID" +
            "=sa;Password=<password>")]
        public string TrafficLogConnectionString {
            get {
                // The indexer looks the setting up by name, so this key must stay identical to the
                // property name.
                return ((string)(this["TrafficLogConnectionString"]));
            }
        }
    }
}
