/*
 * Exposes an embedded Crystal report to code. The resource properties name the .rpt file, and
 * every other property returns one section or parameter field of the loaded report by fixed
 * position. These positions are tied to the order inside the report file, so reordering sections
 * or parameters there shifts what each property returns without any error. None of the properties
 * holds state of its own; each one reads ReportDefinition or DataDefinition from ReportClass on
 * every call.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace TxReport.ReportProspectContractListing
{
    /// <summary>
    /// Derives from ReportClass and adds only fixed resource names and typed shortcuts to its
    /// sections and parameters.
    /// </summary>
    public class CrystalReport_ProspectContractListing : ReportClass
    {
        /// <summary>
        /// Empty: all setup comes from ReportClass and the overridden resource properties.
        /// </summary>
        public CrystalReport_ProspectContractListing()
        {
        }

        /// <summary>
        /// The setter discards any assignment, so the resource name cannot be changed at run time.
        /// </summary>
        public override string ResourceName { get => "CrystalReport_ProspectContractListing.rpt"; set { } }

        /// <summary>
        /// Fixed at true in the same way; assigned values are ignored.
        /// </summary>
        public override bool NewGenerator { get => true; set { } }

        /// <summary>
        /// Namespace-qualified name of the embedded .rpt, which must match the namespace and file
        /// name of the embedded resource.
        /// </summary>
        public override string FullResourceName { get => "TxReport.ReportProspectContractListing.CrystalReport_ProspectContractListing.rpt"; set { } }

        /// <summary>
        /// Fifteen section properties map to indexes 0 to 14 in report order. The attributes keep
        /// them out of designer serialization and the property grid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section1
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }
        /// <summary>
        /// The digit in these names does not give the position: PageHeaderSection3 is index 2 and
        /// PageHeaderSection2 is index 3.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section PageHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section PageHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section PageHeaderSection4
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        /// <summary>
        /// Group headers occupy indexes 5 to 8, again not in the numeric order of their names.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection6
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection4
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }
        /// <summary>
        /// Group footers take indexes 10 to 12, after Section3 at index 9.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection5
        {
            get
            {
                return ReportDefinition.Sections[11];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection3
        {
            get
            {
                return ReportDefinition.Sections[12];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section4
        {
            get
            {
                return ReportDefinition.Sections[13];
            }
        }
        /// <summary>
        /// Last section, at index 14; an index beyond the report's section count fails when the
        /// property is read.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section PageFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[14];
            }
        }

        /// <summary>
        /// Twelve parameter properties map to indexes 0 to 11 of DataDefinition.ParameterFields;
        /// each one reads by position, not by the parameter's name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_ProspectRange
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_CustomerRange
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_ContractStatus
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_ContractType
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }

        /// <summary>
        /// Company and User sit at indexes 4 and 5, after the four range and contract filters.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_Company
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_User
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }

        /// <summary>
        /// The order from here on must also follow the parameter list in the .rpt file, or each
        /// property returns a different parameter.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_ReportTitle
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SortBy
        {
            get
            {
                return DataDefinition.ParameterFields[7];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_SaleRep
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_DateRange
        {
            get
            {
                return DataDefinition.ParameterFields[9];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_IsSummary
        {
            get
            {
                return DataDefinition.ParameterFields[10];
            }
        }

        /// <summary>
        /// Last parameter, at index 11.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_ContractNum
        {
            get
            {
                return DataDefinition.ParameterFields[11];
            }
        }
    }
}
