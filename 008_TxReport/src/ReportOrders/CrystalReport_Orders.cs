using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.ComponentModel;

namespace TxReport.ReportOrders
{
    /// <summary>
    /// Summary description for CrystalReport_Orders.
    /// </summary>
    public class CrystalReport_Orders : ReportClass
    {
        /// <summary>
        /// The engine reads the layout from the embedded template named below, not from a file on
        /// disk.
        /// </summary>
        public CrystalReport_Orders() : base()
        {
        }

        /// <summary>
        /// Gets the Name of the report
        /// </summary>
        public override string ResourceName
        {
            get
            {
                // Must equal the .rpt file name; renaming the file without changing this string
                // stops the template from loading.
                return "CrystalReport_Orders.rpt";
            }
            // Assignments are ignored, so the resource name always points at the embedded
            // template.
            set
            {
                // Do nothing;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the RPT file is created using the 
        /// the new Crystal Generator or Crystal 9
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // Do nothing;
            }
        }
        /// <summary>
        /// Gets the fully-qualified name of the report designer template (.rpt)
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                // This is the namespace plus the file name, matching how the build names the
                // embedded resource; moving the .rpt to another folder or namespace changes that
                // name, and this string must follow.
                return "TxReport.ReportOrders.CrystalReport_Orders.rpt";
            }
            set
            {
                // Do nothing;
            }
        }

        #region Section Property
        /// <summary>
        /// Gets the PageHeaderSection1 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                // Section indexes are positions in the report definition, counted from 0 in the
                // designer's top-to-bottom order; inserting or deleting a section in the .rpt
                // shifts every later index, and these getters then return a different section
                // without error.
                return ReportDefinition.Sections[0];
            }
        }

        /// <summary>
        /// Gets the PageHeaderSection2 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }

        /// <summary>
        /// Gets the GroupHeaderSection3 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }

        /// <summary>
        /// Gets the GroupHeaderSection4 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4
        {
            get
            {
                // Position and the number in the name differ: GroupHeaderSection4 is at index 3,
                // GroupHeaderSection2 at 4 and GroupHeaderSection1 at 5, so reach a section
                // through its property rather than by the number in its name.
                return ReportDefinition.Sections[3];
            }
        }

        /// <summary>
        /// Gets the GroupHeaderSection2 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

        /// <summary>
        /// Gets the GroupHeaderSection1 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }

        /// <summary>
        /// Gets the DetailSection3 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                // The detail sections sit at indexes 6 and 11, with the four group footers at 7 to
                // 10 between them.
                return ReportDefinition.Sections[6];
            }
        }

        /// <summary>
        /// Gets the GroupFooterSection1 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }

        /// <summary>
        /// Gets the GroupFooterSection2 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }

        /// <summary>
        /// Gets the GroupFooterSection4 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection4
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }

        /// <summary>
        /// Gets the GroupFooterSection3 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }

        /// <summary>
        /// Gets the DetailSection4 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return ReportDefinition.Sections[11];
            }
        }

        /// <summary>
        /// Gets the ReportFooterSection2 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[12];
            }
        }

        /// <summary>
        /// Gets the ReportFooterSection3 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                // Index 13 is the last one used, so the template holds 14 sections; a section
                // added at the end would need a new getter at 14.
                return ReportDefinition.Sections[13];
            }
        }
        #endregion
    
        #region Parameter Fields
        /// <summary>
        /// Represents the user parameter field status.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_user
        {
            get
            {
                // Parameter indexes follow the parameter order in the .rpt: user 0, daterange 1,
                // types 2, company 3, ParaGroup 4. Reordering or adding a parameter in the
                // designer changes which field each getter returns.
                return DataDefinition.ParameterFields[0];
            }
        }

        /// <summary>
        /// Represents the daterange parameter field status.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_daterange
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        /// <summary>
        /// Represents the types parameter field status.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_types
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }

        /// <summary>
        /// Represents the company parameter field status.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_company
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }

        /// <summary>
        /// Represents the ParaGroup parameter field status.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ParaGroup
        {
            get
            {
                // ParaGroup is the last of the five parameters, so 4 is the highest index these
                // getters use.
                return DataDefinition.ParameterFields[4];
            }
        }
        #endregion

    }
}
