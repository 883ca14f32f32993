using System;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using System.Drawing;

namespace TxReport.ReportSummaryByBillingCycle
{
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCrystalReport_SummaryByBillingCycle : Component, ICachedReport
    {
        public CachedCrystalReport_SummaryByBillingCycle()
        {
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool IsCacheable
        {
            // The setters on these three properties discard the value, so the getters always
            // return the fixed values.
            get
            {
                return true;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual ReportDocument CreateReport()
        {
            // Return an instance of the source ReportDocument.
            return new CrystalReport_SummaryByBillingCycle() { Site = Site };
        }

        /// <summary>
        /// This always returns null, so no custom key is ever applied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Customize a Cache key using the Request context object.
            // For example, you can parse the Report name out of the
            // reqest object and use it in the cache key.
            string key = null;

            // If key is null, this cache key defaults to the original ASP cache keying logic.
            return key;
        }

    }
}
