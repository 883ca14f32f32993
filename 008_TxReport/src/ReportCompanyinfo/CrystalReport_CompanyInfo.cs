/*
 * Typed Crystal Reports wrapper for the company info layout. It exposes the embedded .rpt resource
 * name, plus positional accessors for its five sections and two parameter fields. Its property
 * setters are no-ops, so the resource names cannot be changed after construction.
 */
namespace TxReport.ReportCompanyinfo
{
    using System.ComponentModel;
    using CrystalDecisions.Shared;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Windows.Forms;
    
    
    public class CrystalReport_CompanyInfo : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        
        public CrystalReport_CompanyInfo()
        {
        }
        
        public override string ResourceName
        {
            get
            {
                // The short file name. FullResourceName below gives the namespace-qualified name
                // of the same resource.
                return "CrystalReport_CompanyInfo.rpt";
            }
            set
            {
                // Cannot set the ResourceName for a typed report.
            }
        }
        
        public override bool NewGenerator
        {
            get
            {
                // Always reports true, and the setter ignores assignment.
                return true;
            }
            set
            {
                // Cannot set the NewGenerator for a typed report.
            }
        }
        
        public override string FullResourceName
        {
            get
            {
                // Must match the embedded resource's namespace and file name.
                return "TxReport.ReportCompanyinfo.CrystalReport_CompanyInfo.rpt";
            }
            set
            {
                // Cannot set the FullResourceName for a typed report.
            }
        }
        
        /// <summary>
        /// Sections are found by position, so Section1 through Section5 return indices 0 to 4.
        /// Reordering sections in the layout changes what each property returns.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// Parameters are also found by position: index 0 is exposed as the user id and index 1 as
        /// the company name. Both accessors depend on the order of parameters in the layout.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_userIdField
        {
            get
            {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_companyName
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }
    }
}
