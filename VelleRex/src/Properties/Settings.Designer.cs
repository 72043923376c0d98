namespace VelleRex.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ZIV-Messgeraeteschnittstelle-Schema_V1_2012-08-01.xsd")]
        public string ZIVDriverSchemaZIV {
            get {
                return ((string)(this["ZIVDriverSchemaZIV"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DeviceInterface-Schema_V1.xsd")]
        public string ZIVDriverSchemaXML {
            get {
                return ((string)(this["ZIVDriverSchemaXML"]));
            }
            set {
                this["ZIVDriverSchemaXML"] = value;
            }
        }
    }
}
