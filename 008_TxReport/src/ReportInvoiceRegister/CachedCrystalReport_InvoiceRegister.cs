/*
 * Wraps the invoice register report for the Crystal Reports caching machinery. It reports fixed
 * cache settings: always cacheable, no shared database logon, and a constant timeout. It builds a
 * fresh report object whenever one is requested.
 */
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;


namespace TxReport.ReportInvoiceRegister
{
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCrystalReport_InvoiceRegister : Component, ICachedReport
	{
		public CachedCrystalReport_InvoiceRegister() 
		{
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get { return true; }
			// The setters discard any assigned value so the cache settings stay fixed, and the
			// designer attributes keep these properties out of the property grid and generated
			// designer code.
			set { }
		}
		 
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get { return false; }
			set { }
		}
		 
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			// The timeout comes from CachedReportConstants rather than being set here.
			get { return CachedReportConstants.DEFAULT_TIMEOUT; }
			set { }
		}
                
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			CrystalReport_InvoiceRegister rpt = new CrystalReport_InvoiceRegister();
			
			// Handing over this component's Site places the new report in the same container
			// context as the wrapper.
			rpt.Site = this.Site;
			
			return rpt;
		}
		
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			String key = null;
			
			// The default cache key is produced by exporting the report to a stream.
            // Returning null from GetCustomizedCacheKey causes this default behavior.
			return key;
		}

	}
}
