/*
 * Strongly typed wrapper over an embedded Crystal Reports definition for the credit card token
 * report. The resource name properties tell the engine which embedded .rpt to load, and their
 * setters are empty so those names cannot be changed. The section and parameter properties return
 * entries from the loaded definition by position, so each index must match the order of sections
 * and parameter fields in the .rpt file.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace TxReport.ReportCreditCardToken
{
    public class CrystalReport_ReportCreditCardToken : ReportClass
    {
        public CrystalReport_ReportCreditCardToken()
        {
        }

        /// <summary>
        /// Short resource name of the layout; assigning to it has no effect.
        /// </summary>
        public override string ResourceName { get { return "CrystalReport_ReportCreditCardToken.rpt"; } set { } }
        public override bool NewGenerator { get { return true; } set { } }
        /// <summary>
        /// Namespace-qualified name under which the .rpt is embedded in the assembly.
        /// </summary>
        public override string FullResourceName { get { return "TxReport.ReportCreditCardToken.CrystalReport_ReportCreditCardToken.rpt"; } set { } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            // Sections are reached by position: index 0 is the first section in the layout.
            get { return this.ReportDefinition.Sections[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get { return this.ReportDefinition.Sections[1]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            // Group headers take indexes 2 to 4, and their footers 6 to 8 in reverse order, so the
            // groups nest around Section3.
            get { return this.ReportDefinition.Sections[2]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get { return this.ReportDefinition.Sections[3]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            get { return this.ReportDefinition.Sections[4]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            // Detail-level section, placed between the innermost group header and footer.
            get { return this.ReportDefinition.Sections[5]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get { return this.ReportDefinition.Sections[6]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get { return this.ReportDefinition.Sections[7]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get { return this.ReportDefinition.Sections[8]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get { return this.ReportDefinition.Sections[9]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            // Last section, index 10; eleven sections in all are exposed.
            get { return this.ReportDefinition.Sections[10]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_LoginUser
        {
            // Parameters are also found by position: index 0 must be the login user field in the
            // .rpt.
            get { return this.DataDefinition.ParameterFields[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CompanyName
        {
            // Index 1 must be the company name field; reordering parameters in the layout changes
            // what these properties return.
            get { return this.DataDefinition.ParameterFields[1]; }
        }
    }
}
