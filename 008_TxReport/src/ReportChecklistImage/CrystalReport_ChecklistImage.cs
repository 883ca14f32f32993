/*
 * Binds the checklist-image layout to an embedded .rpt resource so ReportClass can load it by
 * name. The resource overrides and NewGenerator have empty setters, so their values cannot change
 * at run time. Section1 to Section5 give typed access to the loaded definition's sections by
 * position.
 */
namespace TxReport.ReportChecklistImage
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System.ComponentModel;

    public class CrystalReport_ChecklistImage : ReportClass
    {
        public CrystalReport_ChecklistImage()
        {
        }

        /// <summary>
        /// The short name and the namespace-qualified FullResourceName below must both point to the
        /// same embedded file.
        /// </summary>
        public override string ResourceName { get { return "CrystalReport_ChecklistImage.rpt"; } set { } }
        public override bool NewGenerator { get => true; set { } }
        public override string FullResourceName { get { return "TxReport.ReportChecklistImage.CrystalReport_ChecklistImage.rpt"; } set { } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section1 { get { return this.ReportDefinition.Sections[0]; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section2 { get { return this.ReportDefinition.Sections[1]; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section3 { get { return this.ReportDefinition.Sections[2]; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section4 { get { return this.ReportDefinition.Sections[3]; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section5 { get { return this.ReportDefinition.Sections[4]; } }
    }
}
