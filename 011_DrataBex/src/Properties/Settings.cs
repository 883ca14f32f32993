/*
 * Reads the web service addresses from the application settings. Each property looks up its own
 * name through the indexer of ApplicationSettingsBase. All instances share one synchronized
 * Default.
 */
namespace DrataBex.Properties {
    
    
    /// <summary>
    /// The address of each web service the portal calls; Web.config's
    /// applicationSettings/DrataBex.Properties.Settings section sets them.
    /// </summary>
    [global::System.Configuration.SettingsProvider(typeof(global::System.Configuration.LocalFileSettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the instance so that concurrent requests can read it through one
        /// shared object.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Callers read the addresses through this single instance rather than by creating new
        /// ones.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Application scope makes the value read-only at run time, and WebServiceUrl marks it as a
        /// service address.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DrataBex_OPRegistration_WS_OPRegistration {
            get {
                // The indexer key must equal the property name; a different key throws
                // SettingsPropertyNotFoundException.
                return ((string)(this["DrataBex_OPRegistration_WS_OPRegistration"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DrataBex_WSUserComp_WS_UserComp {
            get {
                // The key again mirrors the property name, so renaming one means renaming the
                // other and the Web.config entry.
                return ((string)(this["DrataBex_WSUserComp_WS_UserComp"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DrataBex_WSOnlineBin_WS_OnlineBin {
            get {
                // The stored value is cast straight to string.
                return ((string)(this["DrataBex_WSOnlineBin_WS_OnlineBin"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DrataBex_WSCust_WS_Cust {
            get {
                // Like the others, this is a get-only property, so code cannot change the address
                // without editing the configuration.
                return ((string)(this["DrataBex_WSCust_WS_Cust"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DrataBex_WSARInquiry_WS_ARInquiry {
            get {
                // The value is looked up in the settings collection on each read through the
                // indexer.
                return ((string)(this["DrataBex_WSARInquiry_WS_ARInquiry"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DrataBex_WSDisposal_WS_DisposalTicket {
            get {
                // The key must match both the property name and the Web.config entry for the
                // lookup to succeed.
                return ((string)(this["DrataBex_WSDisposal_WS_DisposalTicket"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DrataBex_WSAccountingReport_WS_Reports {
            get {
                // The same pattern holds here, with no default value given in code.
                return ((string)(this["DrataBex_WSAccountingReport_WS_Reports"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DrataBex_WSPayByCC_WS_PayByCC {
            get {
                // This key names the WSPayByCC service that PayNow's client calls through.
                return ((string)(this["DrataBex_WSPayByCC_WS_PayByCC"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DrataBex_WSCustomerReports_WS_CustomerReports {
            get {
                // This is the last address; adding a service means repeating this attribute pair
                // and getter pattern.
                return ((string)(this["DrataBex_WSCustomerReports_WS_CustomerReports"]));
            }
        }
    }
}
