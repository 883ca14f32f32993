using System.ComponentModel;

namespace TxReport.ReportTimeAtDisposalFacility
{
	/// <summary>
	/// Contains the cached information about the <see cref="CachedCrystalReport_TimeAtDisposalFacility"/>
	/// </summary>
	[System.Drawing.ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedCrystalReport_TimeAtDisposalFacility : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		/// <summary>
		/// Creates an instance of <see cref="CachedCrystalReport_TimeAtDisposalFacility"/>
		/// </summary>
		public CachedCrystalReport_TimeAtDisposalFacility()
		{
		}

		/// <summary>
		/// Gets a value indicating if this instance is cachable.
		/// </summary>
		/// <value>True</value>
		/// <remarks>
		/// The various expiration properties (CacheTimeOut, ReportTimeOut, etc) can still be changed to force reload of the report on next server access.
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			// Always cacheable; the setter discards any value, so caching cannot be turned off
			// through this property.
			get { return true; }
			set { }
		}

		/// <summary>
		/// Gets a value indicating whether the scheduler will share the same database logon info that the document has.
		/// </summary>
		/// <value>False</value>
		/// <remarks>
		/// Setting this property to true may improve scheduler performance if you use the same credentials used to initially login to the report for scheduling.
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			// Always false; assigned values are ignored.
			get { return false; }
			set { }
		}

		/// <summary>
		/// Gets the timespan after which the report will expire in the cache.
		/// </summary>
		/// <value><see cref="CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT"/></value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
		{
			// Fixed to the library default; assigned values are ignored.
			get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; }
			set { }
		}

		/// <summary>
		/// Creates a new <see cref="CrystalDecisions.CrystalReports.Engine.ReportDocument"/>
		/// </summary>
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			CrystalReport_TimeAtDisposalFacility rpt = new CrystalReport_TimeAtDisposalFacility();
			// Passes this component's site to the new document so it sits in the same container.
			rpt.Site = this.Site;
			return rpt;
		}

		/// <summary>
		/// Returns a customized key used to access the cache item.
		/// </summary>
		/// <param name="request">An instance of <see cref="CrystalDecisions.Shared.RequestContext"/> that represents the request.</param>
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			// Returning null lets the report source build its default cache key.
			string key = null;
			return key;
		}
	}
}
