/*
 * A typed wrapper over the embedded service-call monitor report layout. It supplies the layout's
 * resource names and positional accessors for its sections and parameter fields. The setters are
 * empty, so assigning these properties changes nothing.
 */
using System;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;



namespace TxReport.ReportServiceCallMonitor
{
	public class CrystalReport_ServiceCallMonitor : global::CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public CrystalReport_ServiceCallMonitor()
		{
		}
		
		/// <summary>
		/// Returns the layout file name as a constant.
		/// </summary>
		public override global::System.String ResourceName
		{
			get
			{
				return "CrystalReport_ServiceCallMonitor.rpt";
			}
			set
			{
			}
		}
		
		public override global::System.Boolean NewGenerator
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
		/// The namespace-qualified name under which the layout is stored as an embedded resource.
		/// </summary>
		public override global::System.String FullResourceName
		{
			get
			{
				return "TxReport.ReportServiceCallMonitor.CrystalReport_ServiceCallMonitor.rpt";
			}
			set
			{
			}
		}
		
		/// <summary>
		/// Each section accessor reads ReportDefinition.Sections by position, 0 through 7 in the
		/// layout's order. Reordering sections in the layout shifts which section each property
		/// returns.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public global::CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				return this.ReportDefinition.Sections[0];
			}
		}
		
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[global::System.ComponentModel.Browsable(false)]
		public global::CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}
		
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public global::CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}
		
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[global::System.ComponentModel.Browsable(false)]
		public global::CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}
		
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public global::CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}
		
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public global::CrystalDecisions.CrystalReports.Engine.Section DetailSection1
		{
			get
			{
				return this.ReportDefinition.Sections[5];
			}
		}
		
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public global::CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return this.ReportDefinition.Sections[6];
			}
		}
		
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[global::System.ComponentModel.Browsable(false)]
		public global::CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return this.ReportDefinition.Sections[7];
			}
		}
		
		/// <summary>
		/// Parameter accessors also go by position in DataDefinition.ParameterFields, so
		/// CompanyName, CurrUser and HaulIT must stay at indexes 0, 1 and 2.
		/// </summary>
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[global::System.ComponentModel.Browsable(false)]
		public global::CrystalDecisions.Shared.IParameterField Parameter_CompanyName
		{
			get
			{
				return this.DataDefinition.ParameterFields[0];
			}
		}
		
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public global::CrystalDecisions.Shared.IParameterField Parameter_CurrUser
		{
			get
			{
				return this.DataDefinition.ParameterFields[1];
			}
		}

        /// <summary>
        /// Third parameter field of the layout, read by index 2.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public global::CrystalDecisions.Shared.IParameterField Parameter_HaulIT
		{
			get
			{
				return this.DataDefinition.ParameterFields[2];
			}
		}
	}
}
