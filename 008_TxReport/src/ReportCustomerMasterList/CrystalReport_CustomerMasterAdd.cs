/*
 * Typed wrapper around a Crystal Reports document embedded as a resource: it gives the report
 * engine the resource names and gives callers named access to the report's sections and parameter
 * fields. Every accessor reads ReportDefinition.Sections or DataDefinition.ParameterFields by
 * fixed position. Each name is therefore only as accurate as the order of sections and parameters
 * stored in the .rpt file.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared; 

namespace TxReport.ReportCustomerMasterList
{
	/// <summary>
	/// The class holds no state of its own; everything else comes from the ReportClass base through
	/// the names given below.
	/// </summary>
	public class CrystalReport_CustomerMasterAdd: ReportClass
	{
		public CrystalReport_CustomerMasterAdd()
		{
		}
		/// <summary>
		/// The file name alone. The setter does nothing, so assigned values are dropped and the
		/// getter's constant always wins.
		/// </summary>
		public override string ResourceName 
		{
			get { return "CrystalReport_CustomerMasterAdd.rpt"; }
			set {  }
		}
		/// <summary>
		/// Fixed at true; assignments are ignored here as in the other setters.
		/// </summary>
		public override bool NewGenerator
		{
			get { return true; }
			set {  }
		}
		/// <summary>
		/// Namespace-qualified resource name, which has to match the name the .rpt is embedded
		/// under in the assembly.
		/// </summary>
		public override string FullResourceName
		{
			get { return @"TxReport.ReportCustomerMasterList.CrystalReport_CustomerMasterAdd.rpt"; }
			set {  }
		}
		/// <summary>
		/// These attributes hide the accessors from the property grid and keep the designer from
		/// serialising them into generated code.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get { return this.ReportDefinition.Sections[0]; }
		}
		/// <summary>
		/// Names do not follow position: Section6 is position 1 and Section2 is position 2, because
		/// each name maps to where its section sits in the report definition.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section6
		{
			get { return this.ReportDefinition.Sections[1]; }
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get { return this.ReportDefinition.Sections[2]; }
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section7
		{
			get { return this.ReportDefinition.Sections[3]; }
		}
		/// <summary>
		/// The group header at position 4 and the group footer at position 8 have positions 5 to 7
		/// between them.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
		{
			get { return this.ReportDefinition.Sections[4]; }
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section8
		{
			get { return this.ReportDefinition.Sections[5]; }
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get { return this.ReportDefinition.Sections[6]; }
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section9
		{
			get { return this.ReportDefinition.Sections[7]; }
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
		{
			get { return this.ReportDefinition.Sections[8]; }
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get { return this.ReportDefinition.Sections[9]; }
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			// Section5 uses position 10, the highest section position here, so the report must
			// have eleven sections for every section accessor to resolve.
			get { return this.ReportDefinition.Sections[10]; }
		}
		/// <summary>
		/// Parameter accessors use positions 0 to 12 in the order the parameters are stored in the
		/// report. Adding, removing or reordering a parameter in the .rpt moves every later
		/// accessor onto a different field.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_SelectionType
		{
			get { return this.DataDefinition.ParameterFields[0]; }
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_CustomerRange
		{
			get { return this.DataDefinition.ParameterFields[1]; }
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Company
		{
			get { return this.DataDefinition.ParameterFields[2]; }
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_User
		{
			get { return this.DataDefinition.ParameterFields[3]; }
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_CustomersShown
		{
			get { return this.DataDefinition.ParameterFields[4]; }
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_SitesShown
		{
			get { return this.DataDefinition.ParameterFields[5]; }
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_ServicesShown
		{
			get { return this.DataDefinition.ParameterFields[6]; }
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_BillingCycle
		{
			get { return this.DataDefinition.ParameterFields[7]; }
		}
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_BusinessCode
		{
			get { return this.DataDefinition.ParameterFields[8]; }
		}
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CustomerType
		{
			get { return this.DataDefinition.ParameterFields[9]; }
		}
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SalesRep
		{
			get { return this.DataDefinition.ParameterFields[10]; }
		}
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ServiceType
        {
            get { return this.DataDefinition.ParameterFields[11]; }
        }
        /// <summary>
        /// Position 12 is the last one used, so the report must define at least thirteen parameter
        /// fields for every accessor to resolve.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Weigh_It
        {
            get { return this.DataDefinition.ParameterFields[12]; }
        }
	}
}
