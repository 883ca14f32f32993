/*
 * Supplies TxFooter report documents to a report cache through ICachedReport. CreateReport builds
 * a new TxFooter on each call and passes it this component's Site. The cache settings are fixed:
 * always cacheable, never sharing database logon info, and using the default timeout. Their
 * setters discard whatever value is assigned.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;


namespace TxReport.ReportBase
{
	/// <summary>
	/// Summary description for CachedTxFooter.
	/// </summary>
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedTxFooter : Component, ICachedReport
	{
		public CachedTxFooter() {}

		#region ICachedReport Members

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get { return true; }
			set {}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get { return false; }
			set {}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get { return CachedReportConstants.DEFAULT_TIMEOUT; }
			set {}
		}

		public virtual ReportDocument CreateReport()
		{
            // A new instance is returned on every call, so each caller owns and disposes its own
            // document.
            return new TxFooter() { Site = this.Site };
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// Every request yields a null key, so the request adds nothing to the cache key.
			string key = null;
			return key;
		}

		#endregion

	}
}
