/*
 * Hands the part-efficiency report to Crystal's report caching: CreateReport builds a new
 * CrystalReport_PartEfficiency for each call, and the ICachedReport settings are fixed (caching
 * on, logon info not shared, default timeout), with every setter discarding the value it is given.
 */
using System;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.ReportSource;

using TxRpt = TxReport.ReportBase;
using TxUtil = MelveZo;
using Rpt_PartEffeciency = TxReport.ReportPartEfficiency;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;

namespace TxReport.ReportPartEfficiency
{
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedCrystalReport_PartEfficiency : Component, CrystalDecisions.ReportSource.ICachedReport
	{

		public CachedCrystalReport_PartEfficiency()
		{
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			set
			{
				// do nothing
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
				// do nothing
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
				// do nothing
			}
		}

		public virtual ReportDocument CreateReport()
		{
			CrystalReport_PartEfficiency rpt = new CrystalReport_PartEfficiency();
			// Copying the Site ties the new report to this component's container, or leaves it
			// null when the component is unsited.
			rpt.Site = this.Site;

			return rpt;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// Always null, so no request-specific key is supplied for cache lookups.
			string key = null;

			return key;
		}
	}
}
