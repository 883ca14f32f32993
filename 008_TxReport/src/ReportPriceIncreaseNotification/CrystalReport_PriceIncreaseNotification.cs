/*
 * Wraps a Crystal Reports ReportClass for a price increase notification. The resource name
 * properties point the engine at an embedded .rpt file. The remaining properties hand out that
 * report's sections and parameter fields by fixed position. Each getter looks up
 * ReportDefinition.Sections or DataDefinition.ParameterFields again on every access, so nothing is
 * cached. Because of that, the indices must match the order of items in the .rpt file; if the
 * layout is reordered there, these names return a different item or throw. All setters discard the
 * value they are given.
 */
namespace TxReport.ReportPriceIncreaseNotification {
    using System.ComponentModel;
    using CrystalDecisions.Shared;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.CrystalReports.Engine;
    
    
    /// <summary>
    /// The constructor does nothing itself; loading happens in ReportClass using the resource names
    /// below.
    /// </summary>
    public class CrystalReport_PriceIncreaseNotification : ReportClass {
        
        public CrystalReport_PriceIncreaseNotification() {
        }
        
        /// <summary>
        /// The plain file name; assigning a value has no effect.
        /// </summary>
        public override string ResourceName {
            get {
                return "CrystalReport_PriceIncreaseNotification.rpt";
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Fixed at true, and the setter ignores assignment.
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
        /// Follows the .NET embedded-resource naming of namespace plus file name. Renaming or
        /// moving the .rpt file or changing the namespace means this string must change too, or the
        /// resource will not be found.
        /// </summary>
        public override string FullResourceName {
            get {
                return "TxReport.ReportPriceIncreaseNotification.CrystalReport_PriceIncreaseNotification.rpt";
            }
            set {
                // do nothing
            }
        }

        /// <summary>
        /// These two attributes keep each property out of the property grid and out of designer
        /// code serialization. Section1 is the first section, index 0.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        /// Section names do not follow index order: indices 2 through 5 hold group headers 4, 1, 3
        /// and 2 in that order.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }

        /// <summary>
        /// Index 6 lies between the last group header and the first group footer.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }

        /// <summary>
        /// Group footers 1 and 2 occupy indices 7 and 8.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2 {
            get {
                return this.ReportDefinition.Sections[8];
            }
        }
        
        /// <summary>
        /// Section4 and Section5 take indices 9 and 10, the last of the eleven sections named here.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[10];
            }
        }

        /// <summary>
        /// Parameters run from index 0 to 11 with no gaps, and indices 0 to 7 hold the company name
        /// and contact fields. Each getter returns the engine's live IParameterField, so values set
        /// through it affect the report directly.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Company_Name {
            get {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Company_Address_1 {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Company_Address_2 {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Company_City {
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Company_State {
            get {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Company_Zip {
            get {
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Company_Phone {
            get {
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Company_Fax {
            get {
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        /// <summary>
        /// The effective date sits at index 8, right after the company block.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Effective_Date {
            get {
                return this.DataDefinition.ParameterFields[8];
            }
        }
        
        /// <summary>
        /// Increase type and amount are at indices 9 and 10.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Increase_Type {
            get {
                return this.DataDefinition.ParameterFields[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Increase_Amount {
            get {
                return this.DataDefinition.ParameterFields[10];
            }
        }
        
        /// <summary>
        /// Rate type is the last parameter, at index 11; a report file with fewer parameters makes
        /// this getter throw.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Rate_Type {
            get {
                return this.DataDefinition.ParameterFields[11];
            }
        }
    }
}
