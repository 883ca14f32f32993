/*
 * Binds the NA cross-reference report layout to code. The resource-name properties point the
 * Crystal engine at CrystalReport_NACrossReference.rpt by fixed strings. The other properties give
 * named, typed access to the layout's sections and parameter fields by position. The class holds
 * no state of its own: each getter reads from the ReportDefinition or DataDefinition of the base
 * ReportClass.
 */
using TxReport.ReportBase;
using System.ComponentModel;

namespace TxReport.ReportNACrossReference
{
    public class CrystalReport_NACrossReference : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public CrystalReport_NACrossReference() : 
                base()
        {
        }
        
        public override string ResourceName
        {
            get
            {
                return "CrystalReport_NACrossReference.rpt";
            }
            // The setters of ResourceName, NewGenerator and FullResourceName discard the value, so
            // the getters' fixed values are what the engine sees.
            set
            {
                // Cannot set the ResourceName for this report
            }
        }
        
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // Cannot set the NewGenerator for this report
            }
        }
        
        /// <summary>
        /// The namespace-qualified name used to find the .rpt among the assembly's resources.
        /// Moving the class or the file to another namespace needs this string changed to match.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "TxReport.ReportNACrossReference.CrystalReport_NACrossReference.rpt";
            }
            set
            {
                // Cannot set the FullResourceName for this report
            }
        }
        
        /// <summary>
        /// Section1 to Section5 return Sections[0] to Sections[4] in layout order. Reordering
        /// sections in the .rpt changes which section each property returns. The attributes hide
        /// these properties from the property grid and from designer serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// The parameters are read by index, not by name. Parameter_CurrUser, Parameter_CompanyName
        /// and Parameter_ShowInactive therefore depend on the parameter order saved in the .rpt.
        /// Adding or reordering parameters there shifts which field each property returns.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_CurrUser
        {
            get
            {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_CompanyName
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_ShowInactive
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }
    }
}
