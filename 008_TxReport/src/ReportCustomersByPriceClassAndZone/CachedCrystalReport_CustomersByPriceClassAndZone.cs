/*
 * Provides a designer-placeable component that gives Crystal's report cache new instances of the
 * customers-by-price-class-and-zone report. Its getters fix the cache settings, so setting them
 * changes nothing. Each CreateReport call builds a separate report object.
 */
namespace TxReport.ReportCustomersByPriceClassAndZone {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.Windows.Forms;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using CrystalDecisions.ReportSource;
    
    
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCrystalReport_CustomersByPriceClassAndZone : Component, ICachedReport {
        
        public CachedCrystalReport_CustomersByPriceClassAndZone() {
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            // Uses the library's default cache lifetime.
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        public virtual ReportDocument CreateReport() {
            // The new report takes this component's Site, which places it in the same container.
            CrystalReport_CustomersByPriceClassAndZone rpt = new CrystalReport_CustomersByPriceClassAndZone();rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            // Builds no custom key from the request; every call returns null.
            string key = null;
            return key;
        }
    }
}
