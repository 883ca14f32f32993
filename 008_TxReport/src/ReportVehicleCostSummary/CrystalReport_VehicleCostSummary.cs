/*
 * Binds a Crystal Reports document embedded as a resource to typed properties. It reports fixed
 * resource names, and its other properties return report sections or parameter fields by their
 * position in the report definition. Setters on the resource properties ignore what they are
 * given, so the embedded .rpt named here is always the one loaded. Every section and parameter
 * property is read-only and simply indexes into ReportDefinition.Sections or
 * DataDefinition.ParameterFields. These indexes must therefore match the order inside the .rpt: if
 * a section or parameter is added, removed or moved there, a property returns a different object
 * without any error.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CrystalDecisions.Shared;

using CrystalDecisions.CrystalReports.Engine;

namespace TxReport.ReportVehicleCostSummary {
    /// <summary>
    /// ReportClass supplies loading, data binding and export; this subclass adds only names and
    /// typed accessors.
    /// </summary>
    public class CrystalReport_VehicleCostSummary : ReportClass {

        /// <summary>
        /// Nothing to set up here; the base class loads the report through the resource properties
        /// below.
        /// </summary>
        public CrystalReport_VehicleCostSummary() {
        }

        /// <summary>
        /// Short name of the embedded report file, matching the last part of FullResourceName.
        /// </summary>
        public override string ResourceName {
            get {
                return "CrystalReport_VehicleCostSummary.rpt";
            }
            // Assignments are discarded, so the getter's constant always wins.
            set {
            }
        }

        /// <summary>
        /// Always true; the setter ignores any value it is given.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }

        /// <summary>
        /// Namespace-qualified name under which the .rpt is embedded in the assembly; it must match
        /// the resource's actual name or the report cannot load.
        /// </summary>
        public override string FullResourceName {
            get {
                return "TxReport.ReportVehicleCostSummary.CrystalReport_VehicleCostSummary.rpt";
            }
            // Assignments are discarded, so the resource name cannot be redirected at run time.
            set {
            }
        }

        /// <summary>
        /// Browsable(false) hides this property from the property grid, and the Hidden
        /// serialization setting keeps the designer from writing it into code; the other accessors
        /// here use the same pair.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1 {
            get {
                // First section of the report definition.
                return this.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2 {
            get {
                // Second section; the Section1 to Section5 names are not contiguous indexes,
                // because page and group sections sit between them.
                return this.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1 {
            get {
                // Index 2; every accessor below depends on this index order staying as it is.
                return this.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1 {
            get {
                // Group headers run 1, 3, 2 at indexes 3 to 5, and footers mirror them as 2, 3, 1
                // at indexes 7 to 9, so group 1 is outermost and group 2 is innermost.
                return this.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection3 {
            get {
                // Index 4, ahead of GroupHeaderSection2: the number in a name gives no position.
                return this.ReportDefinition.Sections[4];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection2 {
            get {
                // Innermost group header, placed just before the section at index 6.
                return this.ReportDefinition.Sections[5];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section3 {
            get {
                // Index 6, between the innermost group header and footer, where the per-record
                // section of the nesting sits.
                return this.ReportDefinition.Sections[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2 {
            get {
                // Closes the innermost group opened at index 5.
                return this.ReportDefinition.Sections[7];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection3 {
            get {
                // Closes the middle group opened at index 4.
                return this.ReportDefinition.Sections[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1 {
            get {
                // Closes the outermost group opened at index 3.
                return this.ReportDefinition.Sections[9];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4 {
            get {
                // Index 10, after all group footers.
                return this.ReportDefinition.Sections[10];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section5 {
            get {
                // Index 11, the last section these accessors reach; twelve sections are mapped in
                // all.
                return this.ReportDefinition.Sections[11];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_ColumnName1 field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ColumnName1 {
            get {
                // ColumnNameN sits at index N-1, so ColumnName1 through ColumnName8 take indexes 0
                // to 7.
                return this.DataDefinition.ParameterFields[0];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_ColumnName2 field.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_ColumnName2 {
            get {
                // The field object comes straight from DataDefinition, so reading this property
                // returns the report's own parameter definition.
                return this.DataDefinition.ParameterFields[1];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_ColumnName3 field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ColumnName3 {
            get {
                // Index 2, third of the eight column-name parameters.
                return this.DataDefinition.ParameterFields[2];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_ColumnName4 field.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_ColumnName4 {
            get {
                // Index 3; inserting a parameter earlier in the .rpt would shift this one.
                return this.DataDefinition.ParameterFields[3];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_ColumnName5 field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ColumnName5 {
            get {
                // Index 4.
                return this.DataDefinition.ParameterFields[4];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_ColumnName6 field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ColumnName6 {
            get {
                // Index 5.
                return this.DataDefinition.ParameterFields[5];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_ColumnName7 field.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_ColumnName7 {
            get {
                // Index 6.
                return this.DataDefinition.ParameterFields[6];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_ColumnName8 field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ColumnName8 {
            get {
                // Index 7, the last column-name parameter.
                return this.DataDefinition.ParameterFields[7];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_Code1 field.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_Code1 {
            get {
                // CodeN sits at index N+7, so Code1 through Code8 take indexes 8 to 15 and pair by
                // number with ColumnName1 to ColumnName8.
                return this.DataDefinition.ParameterFields[8];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_Code2 field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Code2 {
            get {
                // Index 9 (2 + 7).
                return this.DataDefinition.ParameterFields[9];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_Code3 field.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_Code3 {
            get {
                // Index 10.
                return this.DataDefinition.ParameterFields[10];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_Code4 field.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_Code4 {
            get {
                // Index 11.
                return this.DataDefinition.ParameterFields[11];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_Code5 field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Code5 {
            get {
                // Index 12.
                return this.DataDefinition.ParameterFields[12];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_Code6 field.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_Code6 {
            get {
                // Index 13.
                return this.DataDefinition.ParameterFields[13];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_Code7 field.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_Code7 {
            get {
                // Index 14.
                return this.DataDefinition.ParameterFields[14];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_Code8 field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Code8 {
            get {
                // Index 15, the last code parameter.
                return this.DataDefinition.ParameterFields[15];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_DateRange field.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_DateRange {
            get {
                // Index 16, first of the single-value parameters that follow the column and code
                // pairs.
                return this.DataDefinition.ParameterFields[16];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_Company field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Company {
            get {
                // Index 17.
                return this.DataDefinition.ParameterFields[17];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_User field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_User {
            get {
                // Index 18.
                return this.DataDefinition.ParameterFields[18];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_Summary field.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_Summary {
            get {
                // Index 19.
                return this.DataDefinition.ParameterFields[19];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_Container field.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_Container {
            get {
                // Index 20.
                return this.DataDefinition.ParameterFields[20];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_VehicleTypesSelected field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_VehicleTypesSelected {
            get {
                // Index 21.
                return this.DataDefinition.ParameterFields[21];
            }
        }

        /// <summary>
        /// ParameterFieldDefinitionsParameter_Companies field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Companies {
            get {
                // Index 22, the last of the 23 parameter accessors.
                return this.DataDefinition.ParameterFields[22];
            }
        }
    }
}
