/*
 * Connects the embedded Crystal layout for the customer cross-reference validation report to the
 * Crystal engine. The resource-name properties tell the engine which embedded .rpt to load, and
 * their setters discard any assignment. The section and parameter properties look items up by
 * position in the loaded definition. They stay correct only while the layout keeps its sections
 * and parameter fields in this order.
 */
namespace TxReport.ReportNACustomersXREFValidation
{
	using CrystalDecisions.CrystalReports.Engine;

	using System.ComponentModel;

	using CrystalDecisions.Shared;



	public class CrystalReport_NACustomersXREFValidation : ReportClass
	{
		
		public CrystalReport_NACustomersXREFValidation()
		{
		}
		
		/// <summary>
		/// The short file name of the layout; FullResourceName prefixes it with the namespace path
		/// that the embedded resource carries in the assembly.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "CrystalReport_NACustomersXREFValidation.rpt";
			}
			// Assignments are ignored, so the getter always returns the fixed name.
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
		
		public override string FullResourceName
		{
			get
			{
				return "TxReport.ReportNACustomersXREFValidation.CrystalReport_NACustomersXREFValidation.rpt";
			}
			set
			{
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				// Each section property is tied to an index, not a name; if sections are added or
				// reordered in the .rpt, these properties return different sections.
				return ReportDefinition.Sections[0];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return ReportDefinition.Sections[1];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return ReportDefinition.Sections[2];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return ReportDefinition.Sections[3];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
		{
			get
			{
				// Although it is named as a report footer, this section sits at index 4, with
				// Section5 after it at index 5.
				return ReportDefinition.Sections[4];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return ReportDefinition.Sections[5];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_CurrUser
		{
			get
			{
				// Parameter fields are also fetched by position: CurrUser is 0 and CompanyName is
				// 1, followed by the three Show flags at 2 to 4.
				return DataDefinition.ParameterFields[0];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_CompanyName
		{
			get
			{
				return DataDefinition.ParameterFields[1];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_ShowOPNotLinked
		{
			get
			{
				return DataDefinition.ParameterFields[2];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_ShowOPLinkedFlagNotSet
		{
			get
			{
				return DataDefinition.ParameterFields[3];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_ShowMissingSites
		{
			get
			{
				// Index 4 is the last parameter field exposed here, so the layout must define at
				// least five parameter fields for every one of these getters to succeed.
				return DataDefinition.ParameterFields[4];
			}
		}
	}
}
