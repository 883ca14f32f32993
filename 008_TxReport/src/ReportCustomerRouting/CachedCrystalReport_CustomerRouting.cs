/*
 * Exposes the customer routing report to Crystal Reports as a cacheable report source, with fixed
 * cache settings. The engine reads the properties and calls CreateReport to build each new report
 * instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.OleDb;
using TxReport;


namespace TxReport.ReportCustomerRouting
{
	/// <summary>
	/// Summary description for CachedCrystalReport_CustomerRouting.
	/// </summary>
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedCrystalReport_CustomerRouting : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
 
		public CachedCrystalReport_CustomerRouting() 
		{}

		#region ICachedReport Members

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			// The setter discards any assigned value, so IsCacheable always reads true.
			set{}
			get{ return true; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			// Assignments are ignored here too, so this always reads false.
			set{}
			get{ return false; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan 	CacheTimeOut
		{
			set{}
			// The timeout is always the library's default cache timeout constant.
			get{ return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; }
		}

		public virtual ReportDocument CreateReport()
		{
			CrystalReport_CustomerRouting rptDoc = new CrystalReport_CustomerRouting();
			// The new report takes on this component's Site.
			rptDoc.Site = this.Site;
			return rptDoc;
		} 

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// No customized key is built; the method always returns null.
			String key = null;
            return key;
		}
 		#endregion

	}
}
