#pragma warning disable 1591

namespace TxReport.ReportPrintInvoicesW {
    
    
    /// <summary>
    ///Represents the Cached version of CrystalReport_ResidentialPrintInvoicesW.
    ///</summary>
    [global::System.Drawing.ToolboxBitmapAttribute(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCrystalReport_ResidentialPrintInvoicesW : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport {
        public CachedCrystalReport_ResidentialPrintInvoicesW() {
        }
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            // Always true, and the empty setter discards any value assigned, so the report stays
            // cacheable.
            get {
                return true;
            }
            set {
            }
        }
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            // Always false, and assignments are ignored, so cached copies do not share database
            // logon info.
            get {
                return false;
            }
            set {
            }
        }
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual global::System.TimeSpan CacheTimeOut {
            // Fixed to the library's default timeout; setting it has no effect.
            get {
                return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            // Each call builds a new report instance instead of handing back an earlier one.
            CrystalReport_ResidentialPrintInvoicesW rpt = new CrystalReport_ResidentialPrintInvoicesW();
            // Copies this component's Site to the new report; it is null when the component is not
            // sited.
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request) {
            string key = null;
            //// Implement this method if you want to specify a custom report caching
            ////  behavior.  To use default report caching behavior, make sure this method returns null.  
            return key;
        }
    }
}
#pragma warning restore 1591
