/*
 * Lets the Crystal Reports caching layer create the overdue-letters report. It reports itself as
 * cacheable, with no shared database logon and the default timeout, and builds a fresh report on
 * each CreateReport call.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;

namespace TxReport.ReportOverdueLetters
{
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCrystalReport_OverdueLetters : Component, ICachedReport
    {
        public CachedCrystalReport_OverdueLetters() { }

        /// <summary>
        /// The setters here and on the next two properties discard any assigned value, so these
        /// settings stay fixed.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable { get { return true; } set { } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo { get { return false; } set { } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut { get { return CachedReportConstants.DEFAULT_TIMEOUT; } set { } }

        /// <summary>
        /// Hands this component's Site to each new report instance.
        /// </summary>
        public virtual ReportDocument CreateReport() { CrystalReport_OverdueLetters report = new CrystalReport_OverdueLetters(); report.Site = this.Site; return report; }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Always null, so no custom cache key is supplied.
            string key = null;
            return key;
        }
    }
}
