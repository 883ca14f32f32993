/*
 * Gives the Crystal Reports caching layer a factory for CrystalReport_ARRebateAdjustJournal by
 * implementing ICachedReport. The settings are fixed: the report is always marked cacheable,
 * database logon info is never shared, and the library's default timeout applies. Each
 * CreateReport call builds a fresh report instance tied to this component's site.
 * GetCustomizedCacheKey contributes no custom key.
 */
namespace TxReport.ReportARRebateAdjutJournal
{


    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCrystalReport_ARRebateAdjustJournal : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedCrystalReport_ARRebateAdjustJournal()
        {
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            // Assignments are discarded, so the getter's fixed value stays in force no matter what
            // a designer or caller sets.
            set
            {
                // Do nothing
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
                // Do nothing
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                // The library's own default timeout is used rather than a value chosen here, and
                // the setter below cannot change it.
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                // Do nothing
            }
        }
        
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            CrystalReport_ARRebateAdjustJournal rpt = new CrystalReport_ARRebateAdjustJournal();
            // Passing the site on lets the new report share the container this component was
            // placed in.
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // A null key means no request-specific key is supplied here.
            string key = null;
            return key;
        }
    }
}
