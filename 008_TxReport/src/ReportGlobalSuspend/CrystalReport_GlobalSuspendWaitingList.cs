namespace TxReport.ReportGlobalSuspend {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    
    /// <summary>
    /// Crystal Report class for the Global Suspend Waiting List.
    /// Exposes the report sections and parameter fields, and the resource location.
    /// </summary>
    public class CrystalReport_GlobalSuspendWaitingList : ReportClass {
        public CrystalReport_GlobalSuspendWaitingList() {}
        
        /// <summary>Gets or sets the resource name of the .rpt file.</summary>
        public override string ResourceName {
            get {
                // The name is fixed here. Renaming the .rpt file means changing this string and
                // FullResourceName together.
                return "CrystalReport_GlobalSuspendWaitingList.rpt";
            }
            // Assigned values are discarded, so the getter always returns the same name.
            set {
                // A derived class should not be able to change the resource name.
            }
        }
        
        /// <summary>Gets or sets whether the report uses the new generator.</summary>
        public override bool NewGenerator {
            get {
                // This is always true, because the setter below ignores any value.
                return true;
            }
            set {
                // Setting this property has no effect.
            }
        }
        
        /// <summary>Gets or sets the full resource name including the namespace.</summary>
        public override string FullResourceName {
            get {
                // The namespace and the file name make up this string. Moving the class to another
                // namespace or renaming the .rpt breaks the lookup unless this string is changed
                // to match.
                return "TxReport.ReportGlobalSuspend.CrystalReport_GlobalSuspendWaitingList.rpt";
            }
            // Assigned values are discarded here as well.
            set {
                // A derived class should not be able to change the resource name.
            }
        }
        
        /// <summary>Gets the Section1 section of the report.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                // Sections are read by position, not by name, so each index must match the section
                // order in the .rpt. Inserting or reordering sections there shifts every accessor
                // below.
                return this.ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>Gets the Section2 section of the report.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>Gets the PageHeaderSection3 section of the report.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection3 {
            get {
                // Index 2 is PageHeaderSection3 and index 3 is PageHeaderSection2. The names do
                // not follow the position order.
                return this.ReportDefinition.Sections[2];
            }
        }
        
        /// <summary>Gets the PageHeaderSection2 section of the report.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>Gets the GroupHeaderSection1 section of the report.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>Gets the Section3 section of the report.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        /// <summary>Gets the DetailSection2 section of the report.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection2 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        /// <summary>Gets the GroupFooterSection1 section of the report.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        /// <summary>Gets the Section4 section of the report.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[8];
            }
        }
        
        /// <summary>Gets the Section5 section of the report.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                // Index 9 is the highest section read, so the report needs at least ten sections.
                return this.ReportDefinition.Sections[9];
            }
        }
        
        /// <summary>Gets the Crystal Report parameter field for the suspend date and reason.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SuspendDateAndReason {
            get {
                // Parameters are read by position in the report's parameter list. Adding, removing
                // or reordering parameters in the .rpt changes which field each accessor returns.
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        /// <summary>Gets the Crystal Report parameter field for the user ID.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_UserIdField {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        /// <summary>Gets the Crystal Report parameter field for the company name.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CompanyName {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        /// <summary>Gets the Crystal Report parameter field controlling site visibility.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ShowSite {
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        /// <summary>Gets the Crystal Report parameter field for bucket 1.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Bucket1 {
            get {
                // Indexes 4 to 8 hold buckets 1, 5, 4, 3, 2 in that order, so only bucket 1 sits
                // at index N+3.
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        /// <summary>Gets the Crystal Report parameter field for bucket 5.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Bucket5 {
            get {
                // Bucket5 sits directly after Bucket1. Filling indexes 4 to 8 in bucket-number
                // order would put the values in the wrong buckets.
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        /// <summary>Gets the Crystal Report parameter field for bucket 4.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Bucket4 {
            get {
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        /// <summary>Gets the Crystal Report parameter field for bucket 3.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Bucket3 {
            get {
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        /// <summary>Gets the Crystal Report parameter field for bucket 2.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Bucket2 {
            get {
                // Bucket2 comes last of the buckets, after Bucket3.
                return this.DataDefinition.ParameterFields[8];
            }
        }
        
        /// <summary>Gets the Crystal Report parameter field for the report type.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ReportType {
            get {
                return this.DataDefinition.ParameterFields[9];
            }
        }
        
        /// <summary>Gets the Crystal Report parameter field controlling group by sales rep.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_GroupBySalesRep {
            get {
                // Index 10 is the highest parameter read, so the report needs at least eleven
                // parameter fields.
                return this.DataDefinition.ParameterFields[10];
            }
        }
    }
}
