/*
 * Wraps the outstanding warranty credits Crystal Reports layout. It names the embedded .rpt
 * resource and exposes the layout's sections and parameter fields by fixed position. Each property
 * indexes ReportDefinition.Sections or DataDefinition.ParameterFields directly. The .rpt therefore
 * needs at least fourteen sections and four parameters in this order, and moving one in the
 * designer changes what each property returns.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace TxReport.ReportOutstandingWarrantyCredits
{
    public class CrystalReport_OutstandingWarrantyCredits : ReportClass
    {
        public CrystalReport_OutstandingWarrantyCredits()
        {
        }

        /// <summary>
        /// The setter is empty, so assigning ResourceName has no effect. The same holds for the
        /// other two overridden properties.
        /// </summary>
        public override string ResourceName
        {
            get => "CrystalReport_OutstandingWarrantyCredits.rpt";
            set
            {
            }
        }

        public override bool NewGenerator
        {
            get => true;
            set
            {
            }
        }

        public override string FullResourceName
        {
            // This is the full resource name: the namespace followed by the .rpt file name. It has
            // to agree with how the file is embedded.
            get => "TxReport.ReportOutstandingWarrantyCredits.CrystalReport_OutstandingWarrantyCredits.rpt";
            set
            {
            }
        }

        /// <summary>
        /// Both attributes keep these properties out of the designer's property grid and out of
        /// designer-generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section1 => ReportDefinition.Sections[0];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2 => ReportDefinition.Sections[1];

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection1 => ReportDefinition.Sections[2];

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection2 => ReportDefinition.Sections[3];

        /// <summary>
        /// The section names skip a number while the indexes run on without a gap, so only the
        /// position decides which section is returned.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection4 => ReportDefinition.Sections[4];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection5 => ReportDefinition.Sections[5];

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection6 => ReportDefinition.Sections[6];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3 => ReportDefinition.Sections[7];

        /// <summary>
        /// Index 8 and index 9 are the two detail sections.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection3 => ReportDefinition.Sections[8];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection4 => ReportDefinition.Sections[9];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2 => ReportDefinition.Sections[10];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1 => ReportDefinition.Sections[11];

        /// <summary>
        /// Index 13 is the last section referenced here, so the layout must have at least fourteen
        /// sections.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4 => ReportDefinition.Sections[12];

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section5 => ReportDefinition.Sections[13];

        /// <summary>
        /// The parameter indexes must follow the order in which the parameters are defined in the
        /// .rpt. Here that is date range, vendor list, user and company.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_DATERANGE => DataDefinition.ParameterFields[0];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_VENDORLIST => DataDefinition.ParameterFields[1];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_USER => DataDefinition.ParameterFields[2];

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_COMPANY => DataDefinition.ParameterFields[3];
    }
}
