/*
 * A typed wrapper around the embedded report definition for services with no activity. It gives
 * the report engine the resource names to load and exposes the report's sections and parameter
 * fields as properties. Each property reads by position in the .rpt, so it depends on the order of
 * sections and parameters in that file.
 */
using System.ComponentModel;
using CrystalDecisions;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace TxReport.ReportServicesNoActivity
{
	/// <summary>
	/// Summary description for CrystalReport_ServicesNoActivity.
	/// </summary>
	public class CrystalReport_ServicesNoActivity : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		#region ctor
		public CrystalReport_ServicesNoActivity()
		{
		}
		#endregion ctor

		#region Base Overrides

		/// <summary>
		/// Returns a fixed file name; the setter discards any value.
		/// </summary>
		public override string ResourceName 
		{
			get
			{
				return @"CrystalReport_ServicesNoActivity.rpt";
			}
			set
			{
			}
		}

		/// <summary>
		/// Always reports true; assignments are ignored.
		/// </summary>
		public override bool NewGenerator
		{
			get
			{
				return true; //new report designer -- set to true
			}
			set
			{
			}
		}

		/// <summary>
		/// This namespace-qualified name must match the embedded resource's manifest name, or the
		/// report cannot be loaded.
		/// </summary>
		public override string FullResourceName 
		{
			get
			{
				return @"TxReport.ReportServicesNoActivity.CrystalReport_ServicesNoActivity.rpt";
			}
			set
			{
			}
		}
		#endregion Base Overrides

		#region Sections
	
		/// <summary>
		/// Section1 to Section5 map to Sections[0] to [4]; if the designer reorders or removes
		/// sections, these point at other sections or throw.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section1
		{
			get
			{
				return ReportDefinition.Sections[0];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section2
		{
			get
			{
				return ReportDefinition.Sections[1];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section3
		{
			get
			{
				return ReportDefinition.Sections[2];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section4
		{
			get
			{
				return ReportDefinition.Sections[3];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section5
		{
			get
			{
				return ReportDefinition.Sections[4];
			}
		}


		#endregion Sections
	
		#region Parameter Fields
		/// <summary>
		/// Parameter_User, Parameter_Company and Parameter_Status read ParameterFields 0, 1 and 2,
		/// and the names hold only while the .rpt keeps that parameter order.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_User
		{
			get
			{
				return DataDefinition.ParameterFields[0];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Company
		{
			get
			{
				return DataDefinition.ParameterFields[1];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Status
		{
			get
			{
				return DataDefinition.ParameterFields[2];
			}
		}

		#endregion Parameter Fields	
	}
}
