/*
 * Cache descriptor for the activity graph report. It reports itself as cacheable, with the default
 * timeout and no shared database logon, and ignores any attempt to set those values. On request it
 * builds a fresh CrystalReport_ActivityGraph on this component's Site.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace TxReport.ReportActivityGraph
{

[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
public class CachedCrystalReport_ActivityGraph : Component, ICachedReport
{
  public CachedCrystalReport_ActivityGraph() 
	{
	}
	
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public virtual bool IsCacheable 
  { 
    get 
    { 
      return true; 
    }
    // This setter and the ones below discard the value, so the getters' fixed answers always hold.
    set 
    { 
      // Do nothing 
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public virtual TimeSpan CacheTimeOut 
  { 
    get 
    { 
      return CachedReportConstants.DEFAULT_TIMEOUT; 
    }
    set 
    { 
      // Do nothing 
    }
  }

  public virtual ReportDocument CreateReport() 
  {
    return new CrystalReport_ActivityGraph() {Site = Site};
  }

  public virtual string GetCustomizedCacheKey(RequestContext request)
  {
    // Returns null, so no request-specific cache key is supplied.
    string key = null;
    return key;
  }
      
}

}
