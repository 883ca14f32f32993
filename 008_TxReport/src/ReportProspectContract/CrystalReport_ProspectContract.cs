/*
 * Wraps the embedded Crystal Reports layout for the prospect contract report in a typed
 * ReportClass. It gives named access to each report section and parameter field by fixed position:
 * sections come from ReportDefinition.Sections and parameters from DataDefinition.ParameterFields.
 * Every accessor depends on the order of objects inside the .rpt file, so reordering, adding or
 * removing a section or parameter in the layout moves the object each later property returns. The
 * designer attributes keep these accessors out of designer serialization and out of the property
 * grid.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.ComponentModel;
using System.Windows.Forms;

namespace TxReport.ReportProspectContract
{
    /// <summary>
    /// Summary description for CrystalReport_ProspectContract.
    /// </summary>
    public class CrystalReport_ProspectContract : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// The constructor does no work of its own. The base ReportClass does the setup, and the
        /// resource-name overrides below identify the embedded layout.
        /// </summary>
        public CrystalReport_ProspectContract()
        {
        }
        
        /// <summary>
        /// Returns a fixed file name. The setter discards its value, so any assignment leaves the
        /// name unchanged.
        /// </summary>
        public override string ResourceName
        {
            get { return "CrystalReport_ProspectContract.rpt"; }
            set { }
        }

        /// <summary>
        /// Always reports true. The empty setter means callers cannot switch this off.
        /// </summary>
        public override bool NewGenerator 
        {
            get { return true; } 
            set {}
        }

        /// <summary>
        /// Namespace-qualified manifest resource name of the embedded .rpt, following the
        /// namespace-plus-folder-plus-file convention. If the file moves or the namespace changes,
        /// this string has to change to match.
        /// </summary>
        public override string FullResourceName
        { 
            get { return "TxReport.ReportProspectContract.CrystalReport_ProspectContract.rpt"; }
            set { }
        }
        
        /// <summary>
        /// Index 0 of the layout's section collection. The index, not the name, decides which
        /// section comes back.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get {return this.ReportDefinition.Sections[0];}
        }
        
        /// <summary>
        /// Index 1, the second section in layout order.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get {return this.ReportDefinition.Sections[1];}
        }
        
        /// <summary>
        /// Group header names do not follow index order. GroupHeaderSection2 is index 2,
        /// GroupHeaderSection4 is index 3, GroupHeaderSection1 is index 4, GroupHeaderSection5 is
        /// index 5 and GroupHeaderSection3 is index 6. The numbers in the names reflect layout
        /// identifiers, not position.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get {return this.ReportDefinition.Sections[2];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4
        {
            get {return this.ReportDefinition.Sections[3];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get {return this.ReportDefinition.Sections[4];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection5
        {
            get {return this.ReportDefinition.Sections[5];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            get {return this.ReportDefinition.Sections[6];}
        }
        
        /// <summary>
        /// The two detail sections sit at indexes 7 and 8, directly after the group headers.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
        {
            get {return this.ReportDefinition.Sections[7];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection2
        {
            get {return this.ReportDefinition.Sections[8];}
        }
        
        /// <summary>
        /// Group footers fill indexes 9 through 17, and their name numbers run 3, 9, 1, 6, 8, 7, 5,
        /// 4, 2 in that order. Look up a footer by its index here, not by the number in its name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get {return this.ReportDefinition.Sections[9];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection9
        {
            // Index 10, the second group footer by position, despite the 9 in its name.
            get {return this.ReportDefinition.Sections[10];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get {return this.ReportDefinition.Sections[11];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection6
        {
            get {return this.ReportDefinition.Sections[12];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection8
        {
            get {return this.ReportDefinition.Sections[13];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection7
        {
            get {return this.ReportDefinition.Sections[14];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection5
        {
            get {return this.ReportDefinition.Sections[15];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection4
        {
            get {return this.ReportDefinition.Sections[16];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get {return this.ReportDefinition.Sections[17];}
        }
        
        /// <summary>
        /// Report footers fill indexes 18 through 22, named 1, 2, 5, 4, 3 in that order.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            get {return this.ReportDefinition.Sections[18];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection2
        {
            get {return this.ReportDefinition.Sections[19];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection5
        {
            get {return this.ReportDefinition.Sections[20];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection4
        {
            get {return this.ReportDefinition.Sections[21];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection3
        {
            get {return this.ReportDefinition.Sections[22];}
        }
        
        /// <summary>
        /// The last accessor is index 23, so the layout must hold at least 24 sections for every
        /// accessor here to resolve.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get {return this.ReportDefinition.Sections[23];}
        }
        
        /// <summary>
        /// Parameter accessors cover indexes 0 through 15 of DataDefinition.ParameterFields,
        /// sixteen in all, in the order the report defines them. Inserting a parameter ahead of an
        /// existing one in the .rpt shifts every later property onto the wrong field.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_StreetAddress1
        {
            get {return this.DataDefinition.ParameterFields[0];}
        }

        /// <summary>
        /// Index 1, the second address line parameter.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_StreetAddress2
        {
            get {return this.DataDefinition.ParameterFields[1];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_City
        {
            // Indexes 2 to 4 hold city, province/state and postal code, in that order.
            get {return this.DataDefinition.ParameterFields[2];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_ProvinceState
        {
            get {return this.DataDefinition.ParameterFields[3];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_PostalCode
        {
            get {return this.DataDefinition.ParameterFields[4];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_ContractNumber
        {
            // Index 5, the contract number parameter.
            get {return this.DataDefinition.ParameterFields[5];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_ServiceCompanyName
        {
            // Indexes 6 through 12 form the service company block: name, two address lines,
            // contact, phone, fax and email.
            get {return this.DataDefinition.ParameterFields[6];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_ServiceCompanyStreetAddress1
        {
            get {return this.DataDefinition.ParameterFields[7];}
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_ServiceCompanyStreetAddress2
        {
            get {return this.DataDefinition.ParameterFields[8];}
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_ServiceCompanyContact
        {
            get {return this.DataDefinition.ParameterFields[9];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_ServiceCompanyPhone
        {
            get {return this.DataDefinition.ParameterFields[10];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_ServiceCompanyFax
        {
            get {return this.DataDefinition.ParameterFields[11];}
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_ServiceCompanyEmail
        {
            get {return this.DataDefinition.ParameterFields[12];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_OneContractPerSite
        {
            // Index 13. Only the index is fixed here; how the layout uses this value is defined
            // inside the .rpt.
            get {return this.DataDefinition.ParameterFields[13];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_CompanyName
        {
            // Index 14, the company name parameter.
            get {return this.DataDefinition.ParameterFields[14];}
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_IncludeNotes
        {
            // Index 15 is the last parameter accessor.
            get {return this.DataDefinition.ParameterFields[15];}
        }
    }
}
