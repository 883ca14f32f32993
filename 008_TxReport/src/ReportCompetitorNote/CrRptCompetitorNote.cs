/*
 * Exposes the competitor-note Crystal report as a typed ReportClass. Fixed resource names tell the
 * engine which .rpt to load, and read-only properties return its five sections and thirty-two
 * parameter fields by position. Report_CompetitorNote uses this class and fills the same
 * parameters by name, so each property here is only a shortcut to one slot of the loaded
 * definition. The positions must match the parameter order in the .rpt; if fields are added,
 * removed or reordered there, a property can return a different field or an index outside the
 * collection.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace TxReport.ReportCompetitorNote
{
	public class CrRptCompetitorNote : ReportClass
	{
		#region declaration

			/// <summary>
			/// Does nothing beyond ReportClass's own construction; the report is located through
			/// the overridden names below.
			/// </summary>
			public CrRptCompetitorNote()
		{
		}

		/// <summary>
		/// Short file name of the report; the empty setter ignores assignments, so the name stays
		/// fixed.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "CrRptCompetitorNote.rpt";
			}
			set
			{
			}
		}



		/// <summary>
		/// Always returns true and ignores assignment, like the other overrides here.
		/// </summary>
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
		/// This is the namespace of this class followed by the ResourceName value; the two
		/// properties have to stay in agreement.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "TxReport.ReportCompetitorNote.CrRptCompetitorNote.rpt";
			}
			set
			{
			}
		}

		/// <summary>
		/// Sections are returned by zero-based position, so Section1 is index 0 and Section5 is
		/// index 4. The loaded definition must hold at least five sections for all five getters to
		/// succeed. The attributes hide these properties from the property grid and from designer
		/// serialization.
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
		/// Parameter getters follow the same pattern over DataDefinition.ParameterFields: each name
		/// is tied to one fixed index, starting here at 0.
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
		/// Address parameters run from SiteAdd2 (index 4) to SiteAdd5 (index 7); there is no
		/// SiteAdd1. Report_CompetitorNote feeds CustSiteInfo.Address1 into SiteAdd2, so each
		/// address line lands one number higher in the parameter name.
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
		/// Indexes 11 to 15 hold the note's own fields (date, user, type, follow-up, subject),
		/// after the customer and site block at 0 to 10.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_NoteDate
		{
			get
			{
				return DataDefinition.ParameterFields[11];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_NoteUserID
		{
			get
			{
				return DataDefinition.ParameterFields[12];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_NoteType
		{
			get
			{
				return DataDefinition.ParameterFields[13];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_NoteFollowUp
		{
			get
			{
				return DataDefinition.ParameterFields[14];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_NoteSubject
		{
			get
			{
				return DataDefinition.ParameterFields[15];
			}
		}

		/// <summary>
		/// LoginUser sits at 16 here but at 11 in CrRptContactList, so the same parameter name has
		/// different positions in the two reports, and indexes can't be copied between them.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_LoginUser
		{
			get
			{
				return DataDefinition.ParameterFields[16];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_SiteNo
		{
			get
			{
				return DataDefinition.ParameterFields[17];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_SiteName
		{
			get
			{
				return DataDefinition.ParameterFields[18];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_NoteUserProcessID
		{
			get
			{
				return DataDefinition.ParameterFields[19];
			}
		}

		/// <summary>
		/// The order in which CustomizeReport sets values by name has no bearing on these
		/// positions; CompetitorInfo is 20 and NoteText 21.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CompetitorInfo
		{
			get
			{
				return DataDefinition.ParameterFields[20];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_NoteText
		{
			get
			{
				return DataDefinition.ParameterFields[21];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_ExpDate
		{
			get
			{
				return DataDefinition.ParameterFields[22];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_ServiceType
		{
			get
			{
				return DataDefinition.ParameterFields[23];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_ContainerType
		{
			get
			{
				return DataDefinition.ParameterFields[24];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Price
		{
			get
			{
				return DataDefinition.ParameterFields[25];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_MaterialRate
		{
			get
			{
				return DataDefinition.ParameterFields[26];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Pickups
		{
			get
			{
				return DataDefinition.ParameterFields[27];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_ContainerSize
		{
			get
			{
				return DataDefinition.ParameterFields[28];
			}
		}

		/// <summary>
		/// IsCompact receives the yes/no string made by CommonUtility.StringBooleanToStringYesNo in
		/// Report_CompetitorNote, not the note's raw value.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_IsCompact
		{
			get
			{
				return DataDefinition.ParameterFields[29];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_MaterialRateUOM
		{
			get
			{
				return DataDefinition.ParameterFields[30];
			}
		}

		/// <summary>
		/// Last parameter, index 31; a parameter added to the .rpt would need a new property at
		/// index 32 to be reached this way.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_ContainerSizeUOM
		{
			get
			{
				return DataDefinition.ParameterFields[31];
			}
		}
		#endregion
	}
}
