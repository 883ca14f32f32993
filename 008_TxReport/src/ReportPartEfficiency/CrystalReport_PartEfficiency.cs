/*
 * Wraps the embedded Crystal layout in a typed class: the resource-name properties tell the
 * ReportClass base which .rpt resource to load, and the remaining properties expose that layout's
 * sections and parameter fields by fixed position. Those positions must match the order in the
 * .rpt, so reordering or removing sections or parameters in the layout makes these getters return
 * the wrong object or go out of range. Setters on the overridden properties discard their values,
 * so the resource cannot be redirected at runtime.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.ComponentModel;
using CrystalDecisions.ReportSource;

using TxRpt = TxReport.ReportBase;
using TxUtil = MelveZo;
using Rpt_PartEffeciency = TxReport.ReportPartEfficiency;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;

namespace TxReport.ReportPartEfficiency
{
	public class CrystalReport_PartEfficiency : ReportClass
	{
		public CrystalReport_PartEfficiency()
		{
		}

		public override string ResourceName
		{
			get
			{
				return "CrystalReport_PartEfficiency.rpt";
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
				// Namespace plus file name of the embedded resource, so it must change whenever
				// the namespace or the file's folder changes.
				return "TxReport.ReportPartEfficiency.CrystalReport_PartEfficiency.rpt";
			}
			set
			{
				// do nothing
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section1
		{
			get
			{
				// Index 0 is the first section in the layout's order, and inserting a section
				// ahead of any other shifts every index after it.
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
		public Section GroupHeaderSection1
		{
			get
			{
				return ReportDefinition.Sections[2];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section3
		{
			get
			{
				return ReportDefinition.Sections[3];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection1
		{
			get
			{
				return ReportDefinition.Sections[4];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section4
		{
			get
			{
				return ReportDefinition.Sections[5];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section5
		{
			get
			{
				return ReportDefinition.Sections[6];
			}
		}



		/// <summary>
		/// Parameters are read by index, so callers that set values here depend on daterange,
		/// company and user staying first, second and third.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_daterange
		{
			get
			{
				return DataDefinition.ParameterFields[0];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_company
		{
			get
			{
				return DataDefinition.ParameterFields[1];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_user
		{
			get
			{
				return DataDefinition.ParameterFields[2];
			}
		}
	}
}
