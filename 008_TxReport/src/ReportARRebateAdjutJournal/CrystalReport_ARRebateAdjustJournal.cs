/*
 * Binds one compiled Crystal report definition to a strongly typed class. The class points the
 * engine at its embedded .rpt resource and exposes the report's sections and parameter fields as
 * named properties. Every property reads a fixed position in ReportDefinition.Sections or
 * DataDefinition.ParameterFields, so the order of the members in this class has to match the order
 * stored in the .rpt file. If sections or parameters are added, removed or reordered in the
 * report, the positions here must change with them, or each property will silently return a
 * different object. The resource must be loaded before any of these properties is read.
 */
namespace TxReport.ReportARRebateAdjutJournal
{
    
    
    /// <summary>
    /// ReportClass loads the layout from the resource names below. It then fills ReportDefinition
    /// and DataDefinition, which the section and parameter properties index into.
    /// </summary>
    public class CrystalReport_ARRebateAdjustJournal : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        
        public CrystalReport_ARRebateAdjustJournal()
        {
        }
        
        /// <summary>
        /// This is the short file name of the embedded report. The namespace-qualified form used
        /// for lookup in the assembly is FullResourceName.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CrystalReport_ARRebateAdjustJournal.rpt";
            }
            // The setter is ignored, so the resource a report instance loads cannot be redirected
            // at run time.
            set
            {
                // Do nothing
            }
        }
        
        public override bool NewGenerator
        {
            get
            {
                // The getter always answers true, and the empty setter keeps it that way.
                return true;
            }
            set
            {
                // Do nothing
            }
        }
        
        public override string FullResourceName
        {
            get
            {
                // This string has to equal the manifest resource name of the embedded .rpt, which
                // is the namespace followed by the file name. If it differs, the report cannot be
                // loaded.
                return "TxReport.ReportARRebateAdjutJournal.CrystalReport_ARRebateAdjustJournal.rpt";
            }
            set
            {
                // Do nothing
            }
        }

        /// <summary>
        /// The section properties are hidden from the property grid and from designer
        /// serialization, so they are only reachable from code.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                // The property names do not follow index order. Section1 is index 0 and Section2
                // is index 1, but the next property, Section6, is index 2, so look up a section by
                // its property rather than by the number in its name.
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section6
        {
            get
            {
                // Section6 is index 2 of the collection, not index 6.
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section11
        {
            get
            {
                // Section11 is index 3.
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section9
        {
            get
            {
                // Section9 is index 4.
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                // Section3 is index 5.
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section14
        {
            get
            {
                // Section14 is index 6.
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section8
        {
            get
            {
                // Section8 is index 7.
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                // The group footers are not numbered in order. GroupFooterSection2 sits at index
                // 8, ahead of GroupFooterSection1 at index 9.
                return this.ReportDefinition.Sections[8];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                // GroupFooterSection1 is index 9, which comes after GroupFooterSection2.
                return this.ReportDefinition.Sections[9];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section12
        {
            get
            {
                // Section12 is index 10.
                return this.ReportDefinition.Sections[10];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                // Section4 is index 11.
                return this.ReportDefinition.Sections[11];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section13
        {
            get
            {
                // Section13 is index 12.
                return this.ReportDefinition.Sections[12];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get
            {
                // GroupFooterSection3 is index 13. It is separated from the other two group
                // footers by Section12, Section4 and Section13.
                return this.ReportDefinition.Sections[13];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section7
        {
            get
            {
                // Section7 is index 14.
                return this.ReportDefinition.Sections[14];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section10
        {
            get
            {
                // Section10 is index 15.
                return this.ReportDefinition.Sections[15];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                // Section5 is the last of the 17 indexed sections, at position 16. A section added
                // to the report needs a new property at index 17 or later.
                return this.ReportDefinition.Sections[16];
            }
        }
        
        /// <summary>
        /// The parameter properties map 15 positions, 0 to 14, in DataDefinition.ParameterFields.
        /// Like the sections, they are tied to the order in the .rpt rather than to the parameter
        /// names.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ReportTitle
        {
            get
            {
                // ReportTitle is the first parameter, at index 0.
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_StartDate
        {
            get
            {
                // StartDate is index 1. It comes just before EndDate at index 2.
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_EndDate
        {
            get
            {
                // EndDate is index 2.
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CustType
        {
            get
            {
                // CustType is index 3. It comes ahead of the StartCust and EndCust pair.
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_StartCust
        {
            get
            {
                // StartCust is index 4.
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_EndCust
        {
            get
            {
                // EndCust is index 5.
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_LoginUser
        {
            get
            {
                // LoginUser is index 6.
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CompanyName
        {
            get
            {
                // CompanyName is index 7.
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_nCustomerSelect
        {
            get
            {
                // nCustomerSelect is index 8.
                return this.DataDefinition.ParameterFields[8];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_bDetail
        {
            get
            {
                // bDetail is index 9.
                return this.DataDefinition.ParameterFields[9];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_DisplayCurrency
        {
            get
            {
                // DisplayCurrency is index 10.
                return this.DataDefinition.ParameterFields[10];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_bCustSort
        {
            get
            {
                // bCustSort is index 11.
                return this.DataDefinition.ParameterFields[11];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ShowSite
        {
            get
            {
                // ShowSite is index 12.
                return this.DataDefinition.ParameterFields[12];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_AdjustmentTypes
        {
            get
            {
                // AdjustmentTypes is index 13.
                return this.DataDefinition.ParameterFields[13];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Facilities
        {
            get
            {
                // Facilities is the last mapped parameter, at index 14. A parameter added to the
                // report would need a new property here at index 15 or later.
                return this.DataDefinition.ParameterFields[14];
            }
        }
    }
}
