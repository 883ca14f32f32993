/*
 * Wraps a Crystal Reports payment summary report in a typed class. The resource-name properties
 * tell the report engine which embedded report file to load. The section and parameter properties
 * return entries from the loaded report definition by their position, so the report file's layout
 * fixes what each property returns.
 */
namespace TxReport.ReportPaymentSummary
{
	using CrystalDecisions.CrystalReports.Engine;
	using CrystalDecisions.Shared;
	using System.ComponentModel;


	public class CrystalReport_PaymentSummary : ReportClass
	{
		// This is a generated subclass of ReportClass.
		// It enables for direct access to the sections, areas and objects in a report. 

		public CrystalReport_PaymentSummary()
		{}
		
		
		public override string ResourceName 
		{
			get
			{
				// The setter ignores any value assigned, so this file name cannot be changed.
				return "CrystalReport_PaymentSummary.rpt";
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
				// Fixed at true; assigned values are discarded.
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
				// Joins the namespace with the file name from ResourceName. Like ResourceName,
				// writes are discarded.
				return "TxReport.ReportPaymentSummary.CrystalReport_PaymentSummary.rpt";
			}
			set 
			{
				// do nothing
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section Section1
		{
			get
			{
				// Section1 through Section5 map to positions 0 through 4, so reordering sections
				// in the report file changes what each one returns.
				return this.ReportDefinition.Sections[0];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section Section2
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section Section3
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section Section4
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section Section5
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IParameterField Parameter_CompanyName
		{
			get
			{
				// Parameters are looked up by position, not by name, so the report's parameter
				// order must stay CompanyName, LoginUser, CheckNumber.
				return DataDefinition.ParameterFields[0];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IParameterField Parameter_LoginUser
		{
			get
			{
				return DataDefinition.ParameterFields[1];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IParameterField Parameter_CheckNumber
		{
			get
			{
				return DataDefinition.ParameterFields[2];
			}
		}
	}
}
