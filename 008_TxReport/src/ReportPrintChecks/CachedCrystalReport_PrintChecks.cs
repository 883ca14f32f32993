/*
 * Supplies the Crystal Reports cache with a factory for the check-printing report. Each setting
 * getter returns a fixed value and every setter discards what it is given. CreateReport hands back
 * a new report instance that carries this component's designer site.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace TxReport.ReportPrintChecks
{
  [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
  public class CachedCrystalReport_PrintChecks : Component, ICachedReport
  {
    public CachedCrystalReport_PrintChecks()
    {
    }
    [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public virtual bool IsCacheable
    {
      // Always true, so the cache may keep report instances; assigning a value has no effect.
      get
      {
        return true;
      }
      set
      {
      }
    }
    [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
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
    [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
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
      CrystalReport_PrintChecks rpt = new CrystalReport_PrintChecks();
      // Copying Site gives the new report this component's container and services, when one is
      // set.
      rpt.Site = this.Site;
      return rpt;
    }
    public virtual string GetCustomizedCacheKey(RequestContext request)
    {
      string key = null;
      return key;
    }
  }
}
