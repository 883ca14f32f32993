/*
 * Lets the Crystal Reports caching layer create the invoices-W report through ICachedReport.
 * IsCacheable, ShareDBLogonInfo and CacheTimeOut return fixed values (true, false and the library
 * default timeout), and their setters discard anything assigned. CreateReport builds a new report
 * document on each call and carries over this component's Site. GetCustomizedCacheKey supplies no
 * custom key.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;

namespace TxReport.ReportPrintInvoicesW
{
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCrystalReport_PrintInvoicesW : Component, ICachedReport
    {
        public CachedCrystalReport_PrintInvoicesW()
        {
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            // Assignments are ignored, so the report stays cacheable.
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set {}
        }

        public virtual ReportDocument CreateReport()
        {
            ReportDocument rpt = new CrystalReport_PrintInvoicesW();
            // Gives the new report the same site as this component.
            rpt.Site = Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returns null for every request.
            string key = null;
            return key;
        }
    }
}
