/*
 * Wraps the compiled OrderRecommendation Crystal report as a strongly typed ReportClass. The
 * resource names are fixed, and their setters discard any value, so they cannot be changed at run
 * time. Typed properties expose the five report sections and the two parameter fields by position.
 * They therefore depend on the order saved in the report file.
 */
using CrystalDecisions.Shared;
using TxReport.ReportBase;
using CrystalDecisions.CrystalReports.Engine;


namespace TxReport.ReportOrderRecommendation
{
	/// <summary>
	/// Summary description for CrystalReport_OrderRecommendation.
	/// </summary>
	public class CrystalReport_OrderRecommendation : ReportClass
	{
		public CrystalReport_OrderRecommendation()
		{
		}
		/// <summary>
		/// This is the short name of the report. FullResourceName returns the same file name
		/// prefixed with this class's namespace.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "CrystalReport_OrderRecommendation.rpt";
			}
			set
			{
				// do nothing
			}
		}
		
		/// <summary>
		/// Always returns true and ignores assignments.
		/// </summary>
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

		// This method was added to the ReportClass for use in VS.Net. When set, it returns the
		// full resource name which is used to locate the report in the assembly
		public override string FullResourceName
		{
			get
			{
				return "TxReport.ReportOrderRecommendation.CrystalReport_OrderRecommendation.rpt";
			}
			set
			{
				// do nothing
			}
		}
		
		#region Section Properties
		/// <summary>
		/// Section1 to Section5 map to Sections indexes 0 to 4 in order. Adding or removing a
		/// section in the .rpt shifts these, and an index past the last section throws. The
		/// attributes hide them from designer serialization and the property grid.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				return this.ReportDefinition.Sections[0];
			}
		}
		
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}
		#endregion
				
		#region Parameter Fields Properties
		/// <summary>
		/// Parameter_user is ParameterFields[0] and Parameter_company is [1], so the report file
		/// must keep the user parameter first.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_user
		{
			get
			{
				return this.DataDefinition.ParameterFields[0];
			}
		}
		
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_company
		{
			get
			{
				return this.DataDefinition.ParameterFields[1];
			}
		}
		#endregion
	}
}
