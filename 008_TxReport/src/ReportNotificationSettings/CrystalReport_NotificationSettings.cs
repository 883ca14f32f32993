/*
 * Wraps the embedded notification-settings report definition so code can create it as a typed
 * object and reach its parts by name. The three resource properties name the .rpt file, and each
 * of their setters discards the value, so those names cannot be changed at run time. Each section
 * property returns ReportDefinition.Sections at a fixed index from 0 to 10, and each parameter
 * property returns DataDefinition.ParameterFields at a fixed index from 0 to 5. Every lookup is by
 * position, so these indexes must keep matching the order of sections and parameters in the .rpt.
 * Report_NotificationSettings creates this class and fills its six parameters by name.
 */
namespace TxReport.ReportNotificationSettings {
    
    
    /// <summary>
    /// Loading, sections and parameters all come from ReportClass; the members below only add fixed
    /// names and positional shortcuts.
    /// </summary>
    public class CrystalReport_NotificationSettings : global::CrystalDecisions.CrystalReports.Engine.ReportClass {

        /// <summary>
        /// Takes no arguments and sets no state; everything exposed here is read from the base
        /// class.
        /// </summary>
        public CrystalReport_NotificationSettings() {
        }

        /// <summary>
        /// Bare file name of the report, the same text that Report_NotificationSettings assigns to
        /// ReportFileName; the setter ignores any assigned value.
        /// </summary>
        public override string ResourceName {
            get {
                return "CrystalReport_NotificationSettings.rpt";
            }
            set {
                // Do nothing
            }
        }

        /// <summary>
        /// Always reports true, whatever is assigned.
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
        /// Built from this namespace followed by the file name in ResourceName; assignments are
        /// ignored as with the other resource properties.
        /// </summary>
        public override string FullResourceName {
            get {
                return "TxReport.ReportNotificationSettings.CrystalReport_NotificationSettings.rpt";
            }
            set {
                // Do nothing
            }
        }

        /// <summary>
        /// Both attributes keep these properties out of the designer's property grid and out of
        /// designer-written code; Section1 is index 0.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }

        /// <summary>
        /// Section2 is index 1, just before the group headers.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }

        /// <summary>
        /// The three group headers take indexes 2, 3 and 4 in name order.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }

        /// <summary>
        /// Section3 at index 5 lies between the last group header and the first group footer.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }

        /// <summary>
        /// Footers run in reverse of the headers: GroupFooterSection3 is index 6,
        /// GroupFooterSection2 index 7 and GroupFooterSection1 index 8.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
            get {
                return this.ReportDefinition.Sections[8];
            }
        }

        /// <summary>
        /// Section4 and Section5 are the last two entries, at indexes 9 and 10.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[9];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[10];
            }
        }

        /// <summary>
        /// Parameters are read here by position, while Report_NotificationSettings sets them by
        /// name; groupBy at index 0 receives the integer value of its GroupBy filter.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_groupBy {
            get {
                return this.DataDefinition.ParameterFields[0];
            }
        }

        /// <summary>
        /// LoginUser, index 1, receives the logged-in user id.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_LoginUser {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }

        /// <summary>
        /// CompanyName, index 2, receives the logged-in company name.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_CompanyName {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }

        /// <summary>
        /// documentTypes, index 3, receives a text label such as "Document Types: - ALL -" rather
        /// than the list of IDs.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_documentTypes {
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }

        /// <summary>
        /// customerRange, index 4, receives a finished label such as "Customer Range: 100 - 250".
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_customerRange {
            get {
                return this.DataDefinition.ParameterFields[4];
            }
        }

        /// <summary>
        /// email, index 5, receives "Email: " plus the filter address, or "- Any -" when no address
        /// was given.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_email {
            get {
                return this.DataDefinition.ParameterFields[5];
            }
        }
    }
}
