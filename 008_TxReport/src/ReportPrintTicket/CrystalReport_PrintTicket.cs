/*
 * Exposes a Crystal Reports report that is embedded in the assembly as a typed class, so callers
 * can load, fill and print it without naming the .rpt file. The base ReportClass supplies the
 * engine behaviour, and this class only fixes the resource names it loads from. Its properties map
 * the report's sections and parameter fields to named accessors, each by position in the report
 * definition.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace TxReport.ReportPrintTicket
{
    /// <summary>
    /// Has no state of its own; every accessor reads live from the definition held by the base
    /// class.
    /// </summary>
    public class CrystalReport_PrintTicket : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
		#region Class Constructor

		public CrystalReport_PrintTicket()
		{
		}
		#endregion
		
		public override string ResourceName
		{
			get
			{
				return "CrystalReport_PrintTicket.rpt";
			}
			// Assignments are ignored, so the name stays fixed whatever a caller sets.
			set
			{
				// do nothing
			}
		}
		#region " Report Class Members "
		
		/// <summary>
		/// Always reports true, and the setter discards any value.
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
		/// Namespace-qualified name of the embedded .rpt; renaming the namespace or the file
		/// without updating this string breaks the match.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "TxReport.ReportPrintTicket.CrystalReport_PrintTicket.rpt";
			}
			set
			{
				// do nothing
			}
		}

		#endregion
		#region " Sections "
		
		/// <summary>
		/// Each section accessor returns the section at a fixed index, and the names do not follow
		/// index order (Section10 is index 3, Section6 is index 4). Adding, removing or reordering
		/// sections in the .rpt shifts these indexes. The attributes hide these properties from
		/// property grids and designer serialization.
		/// </summary>
		[System.ComponentModel.Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
		{
			get
			{
				return ReportDefinition.Sections[0];
			}
		}

		[System.ComponentModel.Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				return ReportDefinition.Sections[1];
			}
		}
		
		[System.ComponentModel.Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return ReportDefinition.Sections[2];
			}
		}

		[System.ComponentModel.Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section10
		{
			get
			{
				return ReportDefinition.Sections[3];
			}
		}

		[System.ComponentModel.Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section6
		{
			get
			{
				return ReportDefinition.Sections[4];
			}
		}

		[System.ComponentModel.Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return ReportDefinition.Sections[5];
			}
		}

		[System.ComponentModel.Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section8
		{
			get
			{
				return ReportDefinition.Sections[6];
			}
		}
		
		[System.ComponentModel.Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section7
		{
			get
			{
				return ReportDefinition.Sections[7];
			}
		}
		
		[System.ComponentModel.Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return ReportDefinition.Sections[8];
			}
		}
		
		[System.ComponentModel.Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				// Last mapped section, index 9, so the report must hold at least ten sections or
				// this getter fails.
				return ReportDefinition.Sections[9];
			}
		}
		
		#endregion
		
		#region " Parameter Fields "
		
		/// <summary>
		/// Parameters are also read by position: bFromReprint is index 0 and displayPricing is
		/// index 1, matching their order in the report's parameter list.
		/// </summary>
		[System.ComponentModel.Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_bFromReprint
		{
			get
			{
				return DataDefinition.ParameterFields[0];
			}
		}
		
		[System.ComponentModel.Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_displayPricing
		{
			get
			{
				return DataDefinition.ParameterFields[1];
			}
		}
		
		#endregion
		
    }
}
