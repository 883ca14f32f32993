/*
 * Wraps the embedded online-payment-account report definition as a typed object. The resource
 * properties fix the .rpt name and ignore assignments, five section properties return
 * ReportDefinition.Sections at indexes 0 to 4, and five parameter properties return
 * DataDefinition.ParameterFields at indexes 0 to 4. All lookups are positional, so the .rpt must
 * keep its sections and parameters in this order for each property to return the item it is named
 * after.
 */
namespace TxReport.ReportOnlinePaymentAccount {
    
    
    /// <summary>
    /// Adds no state; loading and data come from ReportClass.
    /// </summary>
    public class CrystalReport_OnlinePaymentAccount : global::CrystalDecisions.CrystalReports.Engine.ReportClass {

        public CrystalReport_OnlinePaymentAccount() {
        }

        /// <summary>
        /// Bare file name of the report; the setter discards whatever is assigned.
        /// </summary>
        public override string ResourceName {
            get {
                return "CrystalReport_OnlinePaymentAccount.rpt";
            }
            set {
                // Do nothing
            }
        }

        /// <summary>
        /// Always true; assignments are ignored.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
                // Do nothing
            }
        }

        /// <summary>
        /// This namespace followed by the file name in ResourceName; assignments are ignored.
        /// </summary>
        public override string FullResourceName {
            get {
                return "TxReport.ReportOnlinePaymentAccount.CrystalReport_OnlinePaymentAccount.rpt";
            }
            set {
                // Do nothing
            }
        }

        /// <summary>
        /// Hidden from the property grid and from designer-written code, like every section and
        /// parameter property here; Section1 is index 0.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }

        /// <summary>
        /// Section2 through Section4 take indexes 1 to 3 in name order.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }

        /// <summary>
        /// Section5 is the last entry, at index 4.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }

        /// <summary>
        /// User at index 0 and Company at index 1 are read by position, not by parameter name.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_User {
            get {
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_Company {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }

        /// <summary>
        /// ShowInactive sits at index 2, between the company and the dates.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_ShowInactive {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }

        /// <summary>
        /// Start_Date is index 3 and End_Date index 4; reordering them in the .rpt would swap what
        /// these two properties return.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_Start_Date {
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_End_Date {
            get {
                return this.DataDefinition.ParameterFields[4];
            }
        }
    }
}
