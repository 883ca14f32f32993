/*
 * Wraps an embedded Crystal Reports .rpt file and exposes its sections and parameter fields as
 * typed properties. Each section property reads ReportDefinition.Sections by position, and each
 * parameter property reads DataDefinition.ParameterFields by position. These properties therefore
 * depend on the order of items inside the .rpt file. If sections or parameters are reordered
 * there, a property returns a different item, or an index past the end throws.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
namespace TxReport.ReportGlobalSuspend
{
    public class CrystalReport_GlobalSuspend : ReportClass
    {
        public CrystalReport_GlobalSuspend()
        { }
        /// <summary>
        /// The setter is empty, so this name cannot be changed.
        /// </summary>
        public override string ResourceName { get { return "CrystalReport_GlobalSuspend.rpt"; } set { } }
        public override bool NewGenerator { get { return true; } set { } }
        /// <summary>
        /// The engine loads the report from the assembly's embedded resources under this name,
        /// which must match the resource's namespace-qualified path.
        /// </summary>
        public override string FullResourceName { get { return "TxReport.ReportGlobalSuspend.CrystalReport_GlobalSuspend.rpt"; } set { } }
        /// <summary>
        /// These attributes hide the property from property grids and keep designer code from
        /// serializing it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1 { get { return ReportDefinition.Sections[0]; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section2 { get { return ReportDefinition.Sections[1]; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section3 { get { return ReportDefinition.Sections[2]; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4 { get { return ReportDefinition.Sections[3]; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section ReportFooterSection1 { get { return ReportDefinition.Sections[4]; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section5 { get { return ReportDefinition.Sections[5]; } }

        /// <summary>
        /// Parameter values are looked up by this index order, not by the property name.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SuspendDateAndReason { get { return DataDefinition.ParameterFields[0]; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_AccAgeMinBalanceAgingDate { get { return DataDefinition.ParameterFields[1]; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_OverDays { get { return DataDefinition.ParameterFields[2]; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CompanyName { get { return DataDefinition.ParameterFields[3]; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_UserIdField { get { return DataDefinition.ParameterFields[4]; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ShowSite { get { return DataDefinition.ParameterFields[5]; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ReportType { get { return DataDefinition.ParameterFields[6]; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_GroupBySalesRep { get { return DataDefinition.ParameterFields[7]; } }
        /// <summary>
        /// This is the last parameter the class exposes, at index 8.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Exceptions_ReportTypeEx { get { return DataDefinition.ParameterFields[8]; } }
    }
}
