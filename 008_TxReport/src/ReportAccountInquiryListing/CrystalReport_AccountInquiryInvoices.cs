/*
 * Wraps a Crystal Reports ReportClass so that it loads one embedded .rpt resource and exposes that
 * report's sections and parameter fields as named properties. Each property looks up its item by a
 * fixed position in ReportDefinition.Sections or DataDefinition.ParameterFields, not by name. A
 * name therefore stays correct only while the .rpt keeps the same order, and adding or reordering
 * sections or parameters in the report silently shifts what each property returns. The resource
 * setters discard any value, so assigning to them does not redirect the report.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace TxReport.ReportAccountInquiryListing
{
	public class CrystalReport_AccountInquiryInvoices : ReportClass
	{
		public CrystalReport_AccountInquiryInvoices() : base()
		{
		}
		
		#region Report Source 
		/// <summary>
		/// The getter always returns the bare .rpt file name, and the setter ignores any value, so
		/// assignments have no effect.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "CrystalReport_AccountInquiryInvoices.rpt"; 
			}
			set
			{
				// do nothing..can't change resource name
			}
		}
		/// <summary>
		/// Always reports true, and the setter discards assignments just as the resource properties
		/// do.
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
		/// <summary>
		/// This namespace-qualified string has to match the manifest name under which the .rpt is
		/// embedded in this assembly, namespace folder included.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "TxReport.ReportAccountInquiryListing.CrystalReport_AccountInquiryInvoices.rpt";
			}
			set
			{
				// do nothing..can't change resource name
			}
		}
	
		#endregion
		#region sections 
		/// <summary>
		/// Browsable(false) and the Hidden serialization setting keep each accessor out of the
		/// Properties window and out of designer-written code. The section accessors cover
		/// positions 0 through 10 in order.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section1
		{
			get
			{
				return ReportDefinition.Sections[0];
			}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section2
		{
			get
			{
				return ReportDefinition.Sections[1];
			}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection1
		{
			get
			{
				return ReportDefinition.Sections[2];
			}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection2
		{
			get
			{
				return ReportDefinition.Sections[3];
			}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section DetailSection1
		{
			get
			{
				return ReportDefinition.Sections[4];
			}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section3
		{
			get
			{
				return ReportDefinition.Sections[5];
			}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection2
		{
			get
			{
				return ReportDefinition.Sections[6];
			}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection1
		{
			get
			{
				return ReportDefinition.Sections[7];
			}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section4
		{
			get
			{
				return ReportDefinition.Sections[8];
			}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection1
		{
			get
			{
				return ReportDefinition.Sections[9];
			}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section5
		{
			get
			{
				return ReportDefinition.Sections[10];
			}
		}
		#endregion

		#region Parameter Fields
		/// <summary>
		/// The parameter accessors cover positions 0 through 12. The property name is never passed
		/// to the engine, so only the position decides which parameter is returned.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_name
		{
			get
			{
				return DataDefinition.ParameterFields[0];
			}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_user
		{
			get
			{
				return DataDefinition.ParameterFields[1];
			}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_company
		{
			get
			{
				return DataDefinition.ParameterFields[2];
			}
		}
		/// <summary>
		/// The positions do not follow the order of the name suffixes. Balance3160 sits at 3, ahead
		/// of Balance0030 at 4, while s0030 at 7 comes before s3160 at 8, so map by index rather
		/// than by name order.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Balance3160
		{
			get
			{
				return DataDefinition.ParameterFields[3];
			}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField  Parameter_Balance0030
		{
			get
			{
				return DataDefinition.ParameterFields[4];
			}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Balance6190
		{
			get
			{
				return DataDefinition.ParameterFields[5];
			}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Balance9100
		{
			get
			{
				return DataDefinition.ParameterFields[6];
			}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_s0030
		{
			get
			{
				return DataDefinition.ParameterFields[7];
			}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_s3160
		{
			get
			{
				return DataDefinition.ParameterFields[8];
			}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_s6190
		{
			get
			{
				return DataDefinition.ParameterFields[9];
			}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Over90
		{
			get
			{
				return DataDefinition.ParameterFields[10];
			}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Over120
		{
			get
			{
				return DataDefinition.ParameterFields[11];
			}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Balance120
		{
			get
			{
				return DataDefinition.ParameterFields[12];
			}
		}
		#endregion
	}
}
