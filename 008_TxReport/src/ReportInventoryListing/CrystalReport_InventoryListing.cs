/*
 * Wraps a Crystal Reports layout for an inventory listing as a typed ReportClass. It names the
 * embedded .rpt resource to load and exposes the report's sections and parameter fields through
 * named properties. Each property just indexes into ReportDefinition.Sections or
 * DataDefinition.ParameterFields by a fixed position. If the .rpt is edited so that sections or
 * parameters are added, removed or reordered, these properties silently return a different object,
 * so they must be kept in step with the file. No state is held here beyond what the base class
 * loads.
 */
namespace TxReport.ReportInventoryListing
{
    #region -- Auto Generated Code --
    /// <summary>
    /// Derives from ReportClass, so the loading, data binding and export behaviour all come from
    /// the Crystal engine base type.
    /// </summary>
    public class CrystalReport_InventoryListing : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// Empty constructor. The resource to load is found through the ResourceName and
        /// FullResourceName overrides below.
        /// </summary>
        public CrystalReport_InventoryListing()
        {
        }

        /// <summary>
        /// The getter always returns the same .rpt file name, and the setter discards any value
        /// assigned, so the resource cannot be swapped at run time.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CrystalReport_InventoryListing.rpt";
            }
            set
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Fixed at true, with assignments ignored, in the same way as the resource names.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Joins this class's namespace with the .rpt file name from ResourceName. It must match
        /// the name under which the file is embedded in the assembly, so moving the file or
        /// renaming the namespace requires changing this string too.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "TxReport.ReportInventoryListing.CrystalReport_InventoryListing.rpt";
            }
            set
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Browsable(false) hides the property from property grids, and
        /// DesignerSerializationVisibility.Hidden stops the designer from writing it into code. The
        /// same pair is repeated on every section and parameter accessor.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                // Sections are read live from the loaded definition on each call, so this throws
                // if the report has fewer sections than the index asks for.
                return this.ReportDefinition.Sections[0];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            // The number in a section's name is not its position: GroupHeaderSection3 sits at
            // index 4, ahead of GroupHeaderSection1 at 5 and GroupHeaderSection2 at 6.
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                // Index 7 falls between the three group headers at 4 to 6 and the three group
                // footers at 8 to 10.
                return this.ReportDefinition.Sections[7];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                // The footers run 2, 1, 3 at indexes 8 to 10, the mirror of the headers' 3, 1, 2,
                // so each group's footer is as far from the middle as its header.
                return this.ReportDefinition.Sections[8];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[9];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get
            {
                return this.ReportDefinition.Sections[10];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                // Sections 11 and 12 close the list, giving thirteen sections numbered 0 to 12. A
                // property added for a new section would need index 13 or a renumbering of these.
                return this.ReportDefinition.Sections[11];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[12];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_Company
        {
            get
            {
                // Parameter fields are indexed from 0 in the order they are defined in the report.
                // Company is first and User second, followed by the filters.
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_User
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_AsOfDate
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_Numeric
        {
            get
            {
                // The property name carries no type information; only the .rpt definition at
                // position 3 decides what this parameter holds.
                return this.DataDefinition.ParameterFields[3];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_GroupBy
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_LOC
        {
            get
            {
                // Position 5 is used as it stands, with the name LOC taken from the report.
                return this.DataDefinition.ParameterFields[5];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_PartType
        {
            get
            {
                return this.DataDefinition.ParameterFields[6];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_IncludeInactive
        {
            get
            {
                // The two Include parameters occupy positions 7 and 8, the last of the nine
                // fields.
                return this.DataDefinition.ParameterFields[7];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_IncludeZeroQTY
        {
            get
            {
                // This is the highest index used, so the report must define at least nine
                // parameters for every accessor to work.
                return this.DataDefinition.ParameterFields[8];
            }
        }
    }
    #endregion
}
