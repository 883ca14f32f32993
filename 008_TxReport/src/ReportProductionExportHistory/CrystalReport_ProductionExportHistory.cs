/*
 * Typed Crystal Reports class that ties the ReportClass base to the embedded production export
 * history layout. Its name properties return fixed strings and ignore assignments. The section and
 * parameter accessors read by position from ReportDefinition.Sections and
 * DataDefinition.ParameterFields. Each index therefore fits only while the .rpt keeps its current
 * order of nine sections and four parameters.
 */
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;

namespace TxReport.ReportProductionExportHistory
{
    public class CrystalReport_ProductionExportHistory : ReportClass
	{
		public CrystalReport_ProductionExportHistory()
		{
		}

		/// <summary>
		/// Plain file name of the report layout; the empty setter keeps it fixed whatever is
		/// assigned.
		/// </summary>
		public override string ResourceName 
		{
			get
			{
				return "CrystalReport_ProductionExportHistory.rpt";
			}
			set
			{
				// do nothing
			}
		}

        /// <summary>
        /// Always returns true, and the setter discards assignments.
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
        /// Manifest name made of the default namespace, the folder and the file name. It has to
        /// match the name under which the .rpt is embedded in the assembly.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "TxReport.ReportProductionExportHistory.CrystalReport_ProductionExportHistory.rpt";
            }
            set
            {
                // do nothing
            }
        }

        //---------------------------------------------------------
        #region Explicit Auto-Generated Section
        //---------------------------------------------------------

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                // Index 0 is the first section of the layout, and each section property below
                // takes the next index. Adding or reordering sections in the .rpt shifts what
                // every property returns.
                return ReportDefinition.Sections[0];
            }
        }

        /// <summary>
        /// Hidden from the property grid and left out of designer-generated code.
        /// </summary>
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
                // The group headers take indexes 2 and 3, ahead of the detail section at 5.
                return ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection1
        {
            get
            {
                // Detail section, printed once per record, at index 5.
                return ReportDefinition.Sections[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
                // The single group footer property, at index 6, follows the details, and the last
                // two sections are 7 and 8.
                return ReportDefinition.Sections[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_User
        {
            get
            {
                // Parameters are read by position rather than by name, so User at 0 depends on the
                // parameter order stored in the .rpt.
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
        public IParameterField Parameter_StartDate
        {
            get
            {
                // StartDate at 2 and EndDate at 3 are the last two of the four parameters.
                return DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_EndDate
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }

        //---------------------------------------------------------
        #endregion
        //---------------------------------------------------------
    }
}
