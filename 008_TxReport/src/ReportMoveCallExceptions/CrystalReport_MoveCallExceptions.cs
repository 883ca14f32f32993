/*
 * Gives typed access to the embedded Crystal report used for move-call exceptions. It names the
 * .rpt resource and exposes its sections and parameter fields by position.
 */
namespace TxReport.ReportMoveCallExceptions
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Derives from ReportClass, which loads the layout from the embedded resource named below.
    /// </summary>
    public class CrystalReport_MoveCallExceptions : ReportClass
    { 

        /// <summary>
        /// Initializes a new instance of the CrystalReport_MoveCallExceptions class.
        /// </summary>
        public CrystalReport_MoveCallExceptions()
        {
        }

        /// <summary>
        /// Gets the ResourceName.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                // File name of the report layout. Assignments to this property are ignored.
                return "CrystalReport_MoveCallExceptions.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets a value indicating whether a new generator should be used.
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
        /// Gets the FullResourceName.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                // The namespace-qualified name under which the .rpt is embedded in the assembly.
                // It must match the file's namespace and name for the resource to be found.
                return "TxReport.ReportMoveCallExceptions.CrystalReport_MoveCallExceptions.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Section1 through Section5 map in order to indices 0 to 4 of the report definition's
        /// sections.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }

        /// <summary>
        /// Gets the Parameter_user field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_user
        {
            get
            {
                // Index 0 is the user parameter and index 1 the company parameter. Reordering
                // parameters in the .rpt would change which field each property returns.
                return this.DataDefinition.ParameterFields[0];
            }
        }

        /// <summary>
        /// Gets the Parameter_company field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_company
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }

      }
}
