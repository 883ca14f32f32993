/*
 * Supplies the engine's caching layer with the checklist-image report. Every property returns a
 * fixed value and ignores assignments. CreateReport builds a new report each time and hands it
 * this component's Site. GetCustomizedCacheKey always returns null.
 */
namespace TxReport.ReportChecklistImage
{
    using System;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System.Windows.Forms;
    using System.ComponentModel;

    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]

	public class CachedCrystalReport_ChecklistImage : Component, ICachedReport
	{
		public CachedCrystalReport_ChecklistImage()
		{
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			// The setter discards the value, so IsCacheable reads true whatever is assigned.
			set
			{
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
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

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				// The value comes from the shared constant, and the empty setter below keeps it
				// fixed.
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}

		}

		public virtual ReportDocument CreateReport()
		{
			CrystalReport_ChecklistImage rpt=new CrystalReport_ChecklistImage();
			// The component's Site is copied onto the report so both share one hosting context.
			rpt.Site = this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// The key is never set, so no request-specific key is produced.
			string key=null;

			return key;

		}
	}
}
