/*
 * Wraps a Crystal Reports definition embedded in the assembly so callers can load it and reach its
 * parts through typed properties. The resource-name properties tell the ReportClass base which
 * embedded .rpt file to use. Their setters discard any value, so the names stay fixed. Each
 * Section property returns an entry of ReportDefinition.Sections by position, and each Parameter_
 * property returns an entry of DataDefinition.ParameterFields by position. These lookups depend on
 * the .rpt file keeping the same order of sections and parameters as the indexes written here.
 */
namespace TxReport.ReportCustomerStatement
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    
    /// <summary>
    /// Adds no state of its own. Every member returns a fixed string or flag, or passes a fixed
    /// index to a collection held by the ReportClass base.
    /// </summary>
    public class CrystalReport_CustStatementResidential : ReportClass
    {
        
        /// <summary>
        /// Does nothing beyond the base constructor. No report data is touched until a property
        /// below asks the base class for its definition.
        /// </summary>
        public CrystalReport_CustStatementResidential()
        {
        }
        
        /// <summary>
        /// Short file name of the embedded report. Writes are ignored, so any code that assigns
        /// this property has no effect and the report always resolves to the same .rpt.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CrystalReport_CustStatementResidential.rpt";
            }
            set
            {
                // Do nothing
            }
        }
        
        /// <summary>
        /// Always returns true and ignores writes. Changing this flag takes an edit here, because
        /// assigning it does nothing.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // Do nothing
            }
        }
        
        /// <summary>
        /// Namespace-qualified resource name, which must match the name under which the .rpt is
        /// embedded in the assembly, or the definition cannot be found. Like the other name
        /// properties, its setter drops the value.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "TxReport.ReportCustomerStatement.CrystalReport_CustStatementResidential.rpt";
            }
            set
            {
                // Do nothing
            }
        }
        
        /// <summary>
        /// The two attributes hide this property from property grids and keep designers from
        /// serializing it, and every section and parameter property below carries the same pair.
        /// Section1 is position 0 of the loaded report's section list.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        /// Names do not follow positions. Section10 returns index 2, and further down Section6 is
        /// 4, Section8 is 5, Section3 is 6, Section9 is 7 and Section7 is 8. Go by the index, not
        /// the number in the name, when reaching a section.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section Section10
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        /// <summary>
        /// Index 3. Its matching GroupFooterSection1 sits at index 9, so the five sections at
        /// indexes 4 through 8 lie between header and footer in the list.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section Section6
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section Section8
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section Section9
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section Section7
        {
            get
            {
                return this.ReportDefinition.Sections[8];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[9];
            }
        }
        
        /// <summary>
        /// Indexes 10 and 11 are the last two sections used. These getters assume the definition
        /// holds at least 12 sections, and they make no check of their own before indexing.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[10];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[11];
            }
        }
        
        /// <summary>
        /// Parameter properties return the report's parameter fields by position, 0 through 11, so
        /// the order here must match the parameter order in the .rpt. Callers set values through
        /// the returned IParameterField, and nothing in this class stores or checks them.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CompanyName
        {
            get
            {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Address1
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Address2
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        /// <summary>
        /// Renaming this property changes only the C# name. The lookup goes by index 3 and is
        /// unaffected.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CityStat
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Phone
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_StatementDate
        {
            get
            {
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        /// <summary>
        /// Positions 6 and 7 are read by index like the rest. Which values they accept is decided
        /// by the report definition, not by this class.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_OneStatementPerCust
        {
            get
            {
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ShowSite
        {
            get
            {
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        /// <summary>
        /// Parameter_s3160, Parameter_s6190 and Parameter_sOver90 are positions 8, 9 and 10.
        /// Inserting a parameter ahead of them in the .rpt would shift every later index, and these
        /// properties would then return a different field with no error raised here.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_s3160
        {
            get
            {
                return this.DataDefinition.ParameterFields[8];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_s6190
        {
            get
            {
                return this.DataDefinition.ParameterFields[9];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_sOver90
        {
            get
            {
                return this.DataDefinition.ParameterFields[10];
            }
        }
        
        /// <summary>
        /// Position 11, the last parameter. With twelve parameters the indexes run 0 through 11
        /// with no gaps, so a new parameter appended to the report would need a new property at
        /// index 12.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SortbyNumber
        {
            get
            {
                return this.DataDefinition.ParameterFields[11];
            }
        }
    }
}
