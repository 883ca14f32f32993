/*
 * Exposes the summary-by-customer Crystal report as a designer component that a report cache can
 * query. It reports fixed cache settings and builds a fresh report instance on each CreateReport
 * call.
 */
using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace TxReport.ReportSummaryByCustomer 
{
  /// <summary>
  /// Summary description for CrystalReport_SummaryByCustomer.
  /// </summary>
  [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
  public class CachedCrystalReport_SummaryByCustomer : Component, ICachedReport 
  {
    public CachedCrystalReport_SummaryByCustomer()
    {
    }

    #region ICachedReport Members
    /// <summary>
    /// Always true; the setter discards any assigned value, so assignment cannot switch caching
    /// off.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool IsCacheable
    {
      get { return true; }
      set { }
    }
    /// <summary>
    /// Fixed at false; assignments are ignored.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool ShareDBLogonInfo
    {
      get { return false; }
      set { }
    }
    /// <summary>
    /// Always the shared default timeout; setting it has no effect.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual TimeSpan CacheTimeOut
    {
      get { return CachedReportConstants.DEFAULT_TIMEOUT; }
      set { }
    }

    /// <summary>
    /// Each call builds a new report object and hands it this component's Site, so the report
    /// shares the same container services.
    /// </summary>
    public virtual ReportDocument CreateReport()
    {
      return new CrystalReport_SummaryByCustomer() { Site = this.Site };
    }

    /// <summary>
    /// Returns null for every request; the request argument is never read.
    /// </summary>
    public virtual string GetCustomizedCacheKey(RequestContext request)
    {
      string key = null;
      return key;
    }
    #endregion
  }
}
