/*
 * Wraps one Crystal Reports document as a ReportClass subclass, so callers can use a typed object
 * for the inventory count sheet. The name properties give fixed values that ReportClass can use to
 * locate the embedded .rpt resource, and their setters discard any value assigned. The other
 * properties hand back report sections and parameter fields by their position in ReportDefinition
 * and DataDefinition. They are hidden from the property browser and from designer serialization,
 * so they are reached only from code.
 */
using System.ComponentModel;
using System.Drawing.Printing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace TxReport.ReportInventoryCountSheet
{
    public class CrystalReport_InventoryCountSheet : ReportClass
    {
        /// <summary>
        /// Does no work beyond the base constructor, so all report content comes from the resource
        /// named below.
        /// </summary>
        public CrystalReport_InventoryCountSheet()
        {

        }

        /// <summary>
        ///  Gets or sets a value indicating the .NET Framework resource name of the report.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CrystalReport_InventoryCountSheet.rpt";
            }
            // Assignments are dropped, so reading ResourceName after setting it still returns the
            // fixed file name.
            set
            {
                // do nothing, report document names are hard-coded.
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the new code generator should be used.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            // Assigned values are ignored, so the getter returns true in every case.
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the .NET Framework namespace, filename, and path of the report.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                // The namespace prefix and the file name must both match the embedded resource;
                // renaming either one without updating this string means the lookup no longer
                // matches the resource.
                return "TxReport.ReportInventoryCountSheet.CrystalReport_InventoryCountSheet.rpt";
            }
            set
            {
                // do nothing, report document names are hard-coded.
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                // Sections are fetched by position, not by name: indices 0 to 8 must follow the
                // section order of the .rpt file. If a section is added or removed there, these
                // getters return the wrong section or go out of range.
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
                // Header 1 at index 2 comes before header 2 at index 3, and the footers come in
                // reverse order at 6 and 5, so group 2 sits inside group 1 around Section3.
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
        public Section GroupFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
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
        public IParameterField Parameter_Company
        {
            get
            {
                // Parameters are also looked up by position, so Company, User and Location must
                // stay at indices 0, 1 and 2 in the report's parameter list.
                return DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_User
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Location
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }
    }
}
