/*
 * Typed wrapper over the embedded Crystal report for time at disposal facilities. The resource
 * name properties tell the engine which embedded .rpt to load, and their setters ignore
 * assignments so the names stay fixed. Every section and parameter property reads
 * ReportDefinition.Sections or DataDefinition.ParameterFields by a fixed index, so each one
 * depends on where that item sits in the .rpt layout.
 * CachedCrystalReport_TimeAtDisposalFacility.CreateReport builds a new instance of this class for
 * the cache.
 */
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;

namespace TxReport.ReportTimeAtDisposalFacility
{
	/// <summary>
	/// Summary description for CrystalReport_TimeAtDisposalFacility.
	/// </summary>
	public class CrystalReport_TimeAtDisposalFacility : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public CrystalReport_TimeAtDisposalFacility()
		{
		}

		public override string ResourceName
		{
			get { return "CrystalReport_TimeAtDisposalFacility.rpt"; }
			set
			{
				// do nothing
			}
		}


		/// <summary>
		/// Always reports true, and assignments are ignored, like the other overridden properties.
		/// </summary>
		public override bool NewGenerator
		{
			get { return true; }
			set { }
		}

		/// <summary>
		/// Namespace, folder and file name of the embedded resource. Renaming or moving the .rpt,
		/// or changing the namespace, requires this string to be changed to match ResourceName.
		/// </summary>
		public override string FullResourceName
		{
			get { return "TxReport.ReportTimeAtDisposalFacility.CrystalReport_TimeAtDisposalFacility.rpt"; }
			set { }
		}

		#region Report Sections
		/// <summary>
		/// Sections are read by position 0 through 6. The group header sits at index 2 between
		/// Section2 and Section3, and the group footer sits at index 4. Adding or reordering
		/// sections in the layout shifts what each property returns.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get { return ReportDefinition.Sections[0]; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get { return ReportDefinition.Sections[1]; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
		{
			get { return ReportDefinition.Sections[2]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get { return ReportDefinition.Sections[3]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
		{
			get { return ReportDefinition.Sections[4]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get { return ReportDefinition.Sections[5]; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			// Index 6 is the seventh and last section this class reads.
			get { return ReportDefinition.Sections[6]; }
		}
		#endregion

		#region Report Parameters
		/// <summary>
		/// Parameters are read by position 0 through 8 in the order user, company, dateRange,
		/// trucks, drivers, routes, facilities, grouping, uom. The index, not the property name,
		/// decides which field is returned, so the .rpt must keep this order.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_user
		{
			get { return DataDefinition.ParameterFields[0]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_company
		{
			get { return DataDefinition.ParameterFields[1]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_dateRange
		{
			get { return DataDefinition.ParameterFields[2]; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_trucks
		{
			get { return DataDefinition.ParameterFields[3]; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_drivers
		{
			get { return DataDefinition.ParameterFields[4]; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_routes
		{
			get { return DataDefinition.ParameterFields[5]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_facilities
		{
			get { return DataDefinition.ParameterFields[6]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_grouping
		{
			get { return DataDefinition.ParameterFields[7]; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_uom
		{
			get { return DataDefinition.ParameterFields[8]; }
		}
		#endregion
	}
}
