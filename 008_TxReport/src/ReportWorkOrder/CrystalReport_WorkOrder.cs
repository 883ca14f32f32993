#pragma warning disable 1591

namespace TxReport.ReportWorkOrder {
    
    
    /// <summary>
    /// Summary description for CrystalReport_WorkOrder.
    /// </summary>
    [global::System.Serializable()]
    public class CrystalReport_WorkOrder : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        /// <summary>
        /// Does nothing itself. All loading is left to the ReportClass base, which is given the
        /// resource names below.
        /// </summary>
        public CrystalReport_WorkOrder() {
        }
        
        /// <summary>
        /// The setter ignores assignments, so this always resolves to the same .rpt name.
        /// </summary>
        public override string ResourceName {
            get {
                return "CrystalReport_WorkOrder.rpt";
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Always true. Any assignment is ignored.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Namespace-qualified name of the embedded .rpt. It matches the TxReport.ReportWorkOrder
        /// namespace, so moving the file or renaming the namespace requires changing this string
        /// too.
        /// </summary>
        public override string FullResourceName {
            get {
                return "TxReport.ReportWorkOrder.CrystalReport_WorkOrder.rpt";
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// These two attributes appear on every section and parameter property. They keep the
        /// properties out of designer serialization and the property grid.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                // Section1 reads index 0. Each section property reads a fixed index, so adding,
                // removing or reordering sections in the .rpt changes which section a property
                // returns. An index past the last section throws.
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                // Section2 is index 1, the last section before the group headers.
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection6 {
            get {
                // The group headers fill indexes 2 through 8 in the order 6, 7, 1, 2, 3, 4, 5. The
                // number in a property name is therefore not its position.
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection7 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
            get {
                // GroupHeaderSection1 is only the fifth section (index 4), after headers 6 and 7.
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection5 {
            get {
                // GroupHeaderSection5 at index 8 is the last group header.
                return this.ReportDefinition.Sections[8];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                // Section3 at index 9 sits between the last group header and the first group
                // footer.
                return this.ReportDefinition.Sections[9];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection5 {
            get {
                // The group footers fill indexes 10 through 17 in the order 5, 6, 4, 3, 2, 1, 8,
                // 7.
                return this.ReportDefinition.Sections[10];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection6 {
            get {
                return this.ReportDefinition.Sections[11];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection4 {
            get {
                return this.ReportDefinition.Sections[12];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3 {
            get {
                return this.ReportDefinition.Sections[13];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2 {
            get {
                return this.ReportDefinition.Sections[14];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
            get {
                // GroupFooterSection1 is index 15, not the first footer.
                return this.ReportDefinition.Sections[15];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection8 {
            get {
                return this.ReportDefinition.Sections[16];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection7 {
            get {
                // GroupFooterSection7 at index 17 is the last group footer.
                return this.ReportDefinition.Sections[17];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                // Section4 and Section5 are the final two sections, at indexes 18 and 19.
                return this.ReportDefinition.Sections[18];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[19];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_CompanyName {
            get {
                // Returns whatever parameter field is first in DataDefinition.ParameterFields. The
                // property name does not select it, so reordering parameters in the .rpt changes
                // what this returns.
                return this.DataDefinition.ParameterFields[0];
            }
        }
    }
    #pragma warning restore 1591
}
