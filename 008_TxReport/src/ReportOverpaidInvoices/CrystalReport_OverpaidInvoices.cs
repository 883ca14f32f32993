/*
 * Defines the Crystal Reports document for overpaid invoices and a cached wrapper for it.
 * CrystalReport_OverpaidInvoices fixes the embedded .rpt resource names and exposes its sections
 * and parameters by position. CachedCrystalReport_OverpaidInvoices implements ICachedReport and
 * creates a fresh report instance on each CreateReport call. All property setters ignore the value
 * assigned.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;

namespace TxReport.ReportOverpaidInvoices
{
	public class CrystalReport_OverpaidInvoices : ReportClass
	{
		public CrystalReport_OverpaidInvoices() : base()
		{
		}

		public override string ResourceName
		{
			get 
			{
				return "CrystalReport_OverpaidInvoices.rpt";
			}
			set 
			{
				// do nothing
			}
		}

		public override bool NewGenerator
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
		
		public override string FullResourceName
		{
			get
			{
				// This namespace-qualified name is used to find the .rpt embedded in the assembly,
				// so it must match the resource's actual path.
				return "TxReport.ReportOverpaidInvoices.CrystalReport_OverpaidInvoices.rpt";
			}
			set
			{
				// do nothing
			}
		}

		/// <summary>
		/// Section1 through Section5 map in order to ReportDefinition.Sections indices 0 to 4.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section Section1
		{
			get
			{
				return this.ReportDefinition.Sections[0];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section Section2
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section Section3
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section Section4
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section Section5
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}

		/// <summary>
		/// The parameters are fetched by index, so indices 0 to 2 must match the order of
		/// CompanyName, LoginUser and Selection defined in the .rpt.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CompanyName
		{
			get
			{
				return this.DataDefinition.ParameterFields[0];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_LoginUser
		{
			get
			{
				return this.DataDefinition.ParameterFields[1];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Selection
		{
			get
			{
				return this.DataDefinition.ParameterFields[2];
			}
		}
	}

	/// <summary>
	/// Summary description for CachedCrystalReport_OverpaidInvoices.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedCrystalReport_OverpaidInvoices : System.ComponentModel.Component, ICachedReport
	{
		public CachedCrystalReport_OverpaidInvoices() : base()
		{
		}

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			// Caching is always allowed, and the setter has no effect.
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
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				// This returns false, so cached instances do not share database logon info.
				return false;
			}
			set
			{					
				// do nothing
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
		{
			get
			{
				// The timeout always comes from CachedReportConstants.DEFAULT_TIMEOUT.
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{					
				// do nothing
			}
		}

		public virtual ReportDocument CreateReport()
		{
			// A new report is built on each call, and it is given this component's Site.
			CrystalReport_OverpaidInvoices rpt = new CrystalReport_OverpaidInvoices();
			rpt.Site = this.Site;
			return rpt;
		}
	
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// This returns null for every request, so no custom cache key is supplied.
			string key = null;
			return key;
		}
	}
}
