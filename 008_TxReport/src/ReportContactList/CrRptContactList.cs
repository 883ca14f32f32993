/*
 * Exposes the contact-list Crystal report as a typed ReportClass, naming the .rpt it comes from
 * and giving read-only access to five sections and fourteen parameter fields by position. The
 * first eleven parameters (indexes 0 to 10) match the layout of CrRptCompetitorNote, but
 * LoginUser, SiteNo and SiteName then follow at 11 to 13. Each index must match the parameter
 * order stored in the .rpt. If the report file changes, a property can return the wrong field or
 * an index that is out of range.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace TxReport.ReportContactList
{
	public class CrRptContactList : ReportClass
	{

		#region declaration

		/// <summary>
		/// Empty constructor; the report is located through the overridden names below.
		/// </summary>
		public CrRptContactList()
		{
		}

		/// <summary>
		/// File name of the report; the empty setter ignores assignments.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "CrRptContactList.rpt";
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
		/// This is the namespace of this class plus the ResourceName value; the two properties have
		/// to stay in agreement.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "TxReport.ReportContactList.CrRptContactList.rpt";
			}
			set
			{
			}
		}

		/// <summary>
		/// Zero-based: Section1 is index 0 through Section5 at index 4, so the definition needs at
		/// least five sections.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section1
		{
			get
			{
				return ReportDefinition.Sections[0];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section2
		{
			get
			{
				return ReportDefinition.Sections[1];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section3
		{
			get
			{
				return ReportDefinition.Sections[2];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section4
		{
			get
			{
				return ReportDefinition.Sections[3];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section5
		{
			get
			{
				return ReportDefinition.Sections[4];
			}
		}

		/// <summary>
		/// Parameter index 0; the getters below step up by one per property, in the order they
		/// appear.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CustomerNo
		{
			get
			{
				return DataDefinition.ParameterFields[0];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CustomerName
		{
			get
			{
				return DataDefinition.ParameterFields[1];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_SitePhone
		{
			get
			{
				return DataDefinition.ParameterFields[2];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CompanyName
		{
			get
			{
				return DataDefinition.ParameterFields[3];
			}
		}

		/// <summary>
		/// SiteAdd2 is index 4; the address set starts at 2, so there is no SiteAdd1 parameter.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_SiteAdd2
		{
			get
			{
				return DataDefinition.ParameterFields[4];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_SiteAdd3
		{
			get
			{
				return DataDefinition.ParameterFields[5];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_SiteAdd4
		{
			get
			{
				return DataDefinition.ParameterFields[6];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_SiteAdd5
		{
			get
			{
				return DataDefinition.ParameterFields[7];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_SiteCity
		{
			get
			{
				return DataDefinition.ParameterFields[8];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_SiteZip
		{
			get
			{
				return DataDefinition.ParameterFields[9];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_SiteState
		{
			get
			{
				return DataDefinition.ParameterFields[10];
			}
		}

		/// <summary>
		/// From index 11 this report departs from CrRptCompetitorNote, where 11 is NoteDate and
		/// LoginUser is 16.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_LoginUser
		{
			get
			{
				return DataDefinition.ParameterFields[11];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_SiteNo
		{
			get
			{
				return DataDefinition.ParameterFields[12];
			}
		}

		/// <summary>
		/// Highest index is 13, so ParameterFields must contain at least fourteen entries for every
		/// getter to work.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_SiteName
		{
			get
			{
				return DataDefinition.ParameterFields[13];
			}
		}
		#endregion
	}
}
