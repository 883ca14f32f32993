/*
 * Wraps the material details report for caching, with fixed cache settings and a fresh report
 * built on each CreateReport call.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;

namespace TxReport.ReportMaterialDetails {
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedCrystalReport_MaterialDetails : Component, ICachedReport {
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable {
			get {
				return true;
			}
			// Assignments are discarded; the getter always returns true.
			set {
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo {
			get {
				return false;
			}
			set {
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut {
			get {
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			// The setter ignores its value, so the timeout stays at the shared default.
			set {
			}
		}

		public virtual ReportDocument CreateReport() {
			CrystalReport_MaterialDetails report = new CrystalReport_MaterialDetails();
			// Copies this component's Site onto the new report so both share one site.
			report.Site = this.Site;
			return report;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request) {
			// Returns null for every request.
			string key = null;
			return key;
		}
	}
}
