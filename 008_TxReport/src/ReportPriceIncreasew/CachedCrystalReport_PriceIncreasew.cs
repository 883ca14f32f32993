using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System.ComponentModel;
using System.Drawing;
namespace TxReport.ReportPriceIncreasew
{
    ///<summary>
    /// Summary description for $CachedCrystalReport_PriceIncreasew$.
    ///</summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCrystalReport_PriceIncreasew : Component, ICachedReport
    {
        public CachedCrystalReport_PriceIncreasew()
        {
        }
        #region ICachedReport Members
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            // The empty setters here and below ignore assignments, so caching stays on and these
            // three values never change.
            set {}
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Database logon info is not shared with other cached copies of the report.
                return false;
            }
            set {}
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the library's default cache lifetime.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {}
        }

        public virtual ReportDocument CreateReport()
        {
            CrystalReport_PriceIncreasew rpt = new CrystalReport_PriceIncreasew();
            // The new report takes this component's site, so it resolves services from the same
            // container.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            // The ReportClientDocument.GetCustomizedCacheKey() method calls back this method on CachedReport object. 
            // The default implementation of this method returns a null as the key, which indicates that the report page 
            // does not get cached.
            return key;
        }

        #endregion
    }
}
