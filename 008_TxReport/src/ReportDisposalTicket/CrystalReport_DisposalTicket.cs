/*
 * Strongly typed wrapper for an embedded Crystal Reports definition. It derives from ReportClass,
 * fixes the resource names that locate the .rpt inside the assembly, and exposes the report's
 * sections and parameter fields as named properties. Every accessor reads
 * ReportDefinition.Sections or DataDefinition.ParameterFields by position each time it is called,
 * so nothing is cached and the class itself holds no state. Because lookups are positional, the
 * properties stay correct only while the layout and parameter order of the embedded .rpt match the
 * indices written here: renaming a property changes nothing, but reordering the report does.
 */
namespace TxReport.ReportDisposalTicket
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    /// <summary>
    /// Callers set report parameters and reach layout sections through the typed properties below
    /// instead of using numeric indices against the base collections.
    /// </summary>
    public class CrystalReport_DisposalTicket : ReportClass
    {
        /// <summary>
        /// No setup happens here; the section and parameter accessors touch ReportDefinition and
        /// DataDefinition only when they are read.
        /// </summary>
        public CrystalReport_DisposalTicket()
        {
        }

        /// <summary>
        /// Short resource name of the embedded report file. The getter always returns the same
        /// constant and the empty setter discards any assigned value, so the name cannot be changed
        /// at run time.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CrystalReport_DisposalTicket.rpt";
            }
            // Assignments are dropped silently with no exception, so code that sets this property
            // sees the old value on the next read.
            set
            {
            }
        }

        /// <summary>
        /// Always returns true and ignores assignment, like the resource-name properties.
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
        /// Namespace-qualified form of ResourceName: the class namespace
        /// TxReport.ReportDisposalTicket followed by the file name. It is a fixed literal rather
        /// than derived from the type, so moving the class to another namespace or renaming the
        /// .rpt needs this string changed to match.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "TxReport.ReportDisposalTicket.CrystalReport_DisposalTicket.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Position 0 of the report's section collection. The hidden-serialization and
        /// non-browsable attributes keep these computed properties out of designer-generated code
        /// and out of the property grid, which matters because they have no setters and return live
        /// engine objects.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section Section1 =>
            this.ReportDefinition.Sections[0];

        /// <summary>
        /// Position 1. The digits in the section names do not follow their positions:
        /// PageHeaderSection3 sits at 1, PageHeaderSection2 at 2 and PageHeaderSection1 at 3, so
        /// pick sections by the index in the body, not by the name.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section PageHeaderSection3 =>
            this.ReportDefinition.Sections[1];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section PageHeaderSection2 =>
            this.ReportDefinition.Sections[2];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section PageHeaderSection1 =>
            this.ReportDefinition.Sections[3];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section PageHeaderSection4 =>
            this.ReportDefinition.Sections[4];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section PageHeaderSection6 =>
            this.ReportDefinition.Sections[5];

        /// <summary>
        /// Position 6. Sections 6 through 15 follow in the order listed, and names such as Section9
        /// at 7 and Section3 at 8 give no hint of their place.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section GroupHeaderSection1 =>
            this.ReportDefinition.Sections[6];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section Section9 =>
            this.ReportDefinition.Sections[7];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section Section3 =>
            this.ReportDefinition.Sections[8];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section Section10 =>
            this.ReportDefinition.Sections[9];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section Section8 =>
            this.ReportDefinition.Sections[10];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section Section7 =>
            this.ReportDefinition.Sections[11];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section Section6 =>
            this.ReportDefinition.Sections[12];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section Section13 =>
            this.ReportDefinition.Sections[13];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section GroupFooterSection2 =>
            this.ReportDefinition.Sections[14];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section Section11 =>
            this.ReportDefinition.Sections[15];

        /// <summary>
        /// 0x10 is index 16. The remaining sections continue with hexadecimal indices 0x11, 0x12
        /// and 0x13, that is 17, 18 and 19, so the class names twenty sections in all, at positions
        /// 0 to 19.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section ReportFooterSection1 =>
            this.ReportDefinition.Sections[0x10];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section Section14 =>
            this.ReportDefinition.Sections[0x11];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section ReportFooterSection3 =>
            this.ReportDefinition.Sections[0x12];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section Section5 =>
            this.ReportDefinition.Sections[0x13];

        /// <summary>
        /// Parameter accessors index DataDefinition.ParameterFields in the same positional way.
        /// Positions 0 through 14 map one-to-one in the order below, from this entry at 0 to the
        /// buomsummary entry at 14.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_CompanyName =>
            this.DataDefinition.ParameterFields[0];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_UserIdField =>
            this.DataDefinition.ParameterFields[1];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_SummaryReport =>
            this.DataDefinition.ParameterFields[2];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_DateFrom =>
            this.DataDefinition.ParameterFields[3];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_DateTo =>
            this.DataDefinition.ParameterFields[4];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_CustomerFrom =>
            this.DataDefinition.ParameterFields[5];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_CustomerTo =>
            this.DataDefinition.ParameterFields[6];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_NBIncluded =>
            this.DataDefinition.ParameterFields[7];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_SpecificCustomers =>
            this.DataDefinition.ParameterFields[8];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_SortBy =>
            this.DataDefinition.ParameterFields[9];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_GroupBy =>
            this.DataDefinition.ParameterFields[10];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_ShowRoutSumm =>
            this.DataDefinition.ParameterFields[11];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_TicketFrom =>
            this.DataDefinition.ParameterFields[12];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_TicketTo =>
            this.DataDefinition.ParameterFields[13];

        /// <summary>
        /// Position 14 is the last of the consecutive run; after it the indices jump.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_buomsummary_GroupBy =>
            this.DataDefinition.ParameterFields[14];

        /// <summary>
        /// 0x10 is 16. Positions 15, 17, 19, 21 and 25 have no typed property in this class, so any
        /// parameter stored there can only be reached through DataDefinition.ParameterFields
        /// directly.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_materialsummary_GroupBy =>
            this.DataDefinition.ParameterFields[0x10];

        /// <summary>
        /// 0x12 is 18, two past the previous accessor.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_routesummary_GroupBy =>
            this.DataDefinition.ParameterFields[0x12];

        /// <summary>
        /// Written in decimal as 20, unlike its neighbours, but it follows the same step of two
        /// from 18.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_routetypesummary_GroupBy =>
            this.DataDefinition.ParameterFields[20];

        /// <summary>
        /// 0x16 is 22. This and the next two accessors, 0x17 and 0x18, cover 22, 23 and 24 without
        /// a gap.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_servicetypegrandsummary_UOMEnteredGT =>
            this.DataDefinition.ParameterFields[0x16];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_servicetypesummary_UOMEntered =>
            this.DataDefinition.ParameterFields[0x17];

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_servicetypesummary_GroupBy =>
            this.DataDefinition.ParameterFields[0x18];

        /// <summary>
        /// 0x1a is 26, the highest parameter position this class exposes, so the embedded report
        /// must define at least 27 parameter fields for this accessor to resolve.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_uomsummary_GroupBy =>
            this.DataDefinition.ParameterFields[0x1a];
    }
}
