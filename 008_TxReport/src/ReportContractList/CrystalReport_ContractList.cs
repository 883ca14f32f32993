/*
 * Defines a strongly typed Crystal Reports wrapper for the embedded contract list report, plus a
 * cacheable component that creates it. The report class gives fixed names to report sections and
 * parameter fields by their positions in the loaded definition. The cached class lets a report
 * source obtain new instances of that report through ICachedReport.
 */
using System;
namespace TxReport.ReportContractList
{
	public class CrystalReport_ContractList : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public CrystalReport_ContractList() : base()
		{
		}

		/// <summary>
		/// The setter ignores assigned values, so the resource name always stays fixed to the
		/// embedded report.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "CrystalReport_ContractList.rpt";
			}
			set
			{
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
			}
		}

		/// <summary>
		/// Must match the namespace and file name under which the .rpt is embedded in the assembly,
		/// or loading the report fails.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "TxReport.ReportContractList.CrystalReport_ContractList.rpt";
			}
			set
			{
			}
		}

		/// <summary>
		/// Each section property reads ReportDefinition.Sections by position, so it works only
		/// while the .rpt keeps its thirteen sections in this order.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				return this.ReportDefinition.Sections[0];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}

		/// <summary>
		/// The property name does not follow the index: Section6 is the third section, at index 2,
		/// so go by the index when using these properties.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section6
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section8
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}

		/// <summary>
		/// GroupHeaderSection1, at index 4, and GroupFooterSection1, at index 8, enclose sections 5
		/// to 7 in the order the definition lists them.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section10
		{
			get
			{
				return this.ReportDefinition.Sections[5];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return this.ReportDefinition.Sections[6];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section11
		{
			get
			{
				return this.ReportDefinition.Sections[7];
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
		{
			get
			{
				return this.ReportDefinition.Sections[8];
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section9
		{
			get
			{
				return this.ReportDefinition.Sections[9];
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section7
		{
			get
			{
				return this.ReportDefinition.Sections[10];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return this.ReportDefinition.Sections[11];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return this.ReportDefinition.Sections[12];
			}
		}

		/// <summary>
		/// The parameter properties read ParameterFields at positions 0 to 3, so adding or
		/// reordering parameters in the .rpt changes which field each property returns.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_User
		{
			get
			{
				return this.DataDefinition.ParameterFields[0];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_Company
		{
			get
			{
				return this.DataDefinition.ParameterFields[1];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_Facility
		{
			get
			{
				return this.DataDefinition.ParameterFields[2];
			}
		}

		/// <summary>
		/// displayPricing is the fourth parameter and sits at index 3.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_displayPricing
		{
			get
			{
				return this.DataDefinition.ParameterFields[3];
			}
		}
	}

	/// <summary>
	/// Implements ICachedReport so a report source can obtain the contract list report through this
	/// component.
	/// </summary>
	[System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedCrystalReport_ContractList : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedCrystalReport_ContractList() : base()
		{
		}

		/// <summary>
		/// The setters on these cache properties ignore assigned values, so the cache settings are
		/// fixed in code.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		/// <summary>
		/// Returning false means this report does not share database logon information.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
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

		/// <summary>
		/// Uses the Crystal default timeout, not a report-specific one.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public virtual System.TimeSpan CacheTimeOut
		{
			get
			{
				return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}
		}

		/// <summary>
		/// Each call creates a new report instance, so callers do not share report state.
		/// </summary>
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			CrystalReport_ContractList rpt = new CrystalReport_ContractList();
			// Copying Site gives the new report the same component site as this component.
			rpt.Site = this.Site;
			return rpt;
		}

		/// <summary>
		/// Always returns null, so no custom cache key is supplied, whatever the request.
		/// </summary>
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			String key = null;
			return key;
		}
	}
}
