/*
 * Gives typed access to a Crystal Reports report whose layout is stored in an embedded .rpt
 * resource. The resource-name properties return fixed strings, and their empty setters drop any
 * value assigned to them. Each Section property looks up one entry of ReportDefinition.Sections by
 * a fixed index, and each Parameter_ property looks up one entry of DataDefinition.ParameterFields
 * the same way. Because every lookup is by position, these properties only match the report while
 * its sections and parameters keep the order this class assumes.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.ComponentModel;
namespace TxReport.ReportCustomerStatement
{
    /// <summary>
    /// Subclasses ReportClass, so loading, data binding and export come from the Crystal engine.
    /// This class only adds named shortcuts into the report's definition.
    /// </summary>
    public class CrystalReport_CustStatement : ReportClass
    {
        /// <summary>
        /// Sets nothing itself; every member below reads state that the ReportClass base holds.
        /// </summary>
        public CrystalReport_CustStatement()
        {
        }
        /// <summary>
        /// A bare file name with no namespace; FullResourceName below is the qualified form of the
        /// same file.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CrystalReport_CustStatement.rpt";
            }
            // The empty setter makes the name read-only in effect: an assignment compiles but
            // changes nothing.
            set
            {
            }
        }
        /// <summary>
        /// Always reports true, and like the names above it ignores assignments.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        /// <summary>
        /// Equals this class's namespace, a dot, then ResourceName, so renaming either one means
        /// editing this string to match.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "TxReport.ReportCustomerStatement.CrystalReport_CustStatement.rpt";
            }
            set
            {
            }
        }
        /// <summary>
        /// These two attributes keep the property out of designer-serialized code and hide it in
        /// the property grid. The same pair is on every section and parameter accessor below.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section1
        {
            // The property name and the index are separate: the number in a property's name does
            // not give its position.
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section10
        {
            // An example of names and indexes not matching: Section10 reads index 2, while
            // Section3 reads index 6.
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section GroupHeaderSection1
        {
            // The group header sits at index 3, between the page-level sections at 0 to 2 and the
            // body sections that follow.
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section6
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section8
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section11
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section9
        {
            get
            {
                return this.ReportDefinition.Sections[8];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section7
        {
            get
            {
                return this.ReportDefinition.Sections[9];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section GroupFooterSection1
        {
            get
            {
                // The group footer is at index 10. Together the thirteen accessors use indexes 0
                // through 12 with no gaps.
                return this.ReportDefinition.Sections[10];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[11];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[12];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_CompanyName
        {
            get
            {
                // Parameters are also looked up by position, using indexes 0 through 11. Adding,
                // removing or reordering a parameter in the .rpt shifts every accessor after that
                // point.
                return this.DataDefinition.ParameterFields[0];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_Address1
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_Address2
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_CityStat
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_Phone
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_StatementDate
        {
            get
            {
                // Index 5 is the statement date. A value is set on the returned IParameterField,
                // not through this property, which has no setter.
                return this.DataDefinition.ParameterFields[5];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_OneStatementPerCust
        {
            get
            {
                // Index 6. The value type of this parameter is fixed in the .rpt, not here.
                return this.DataDefinition.ParameterFields[6];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_ShowSite
        {
            get
            {
                return this.DataDefinition.ParameterFields[7];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_s3160
        {
            get
            {
                // Indexes 8, 9 and 10 hold the three s-prefixed parameters, in the order s3160,
                // s6190, sOver90.
                return this.DataDefinition.ParameterFields[8];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_s6190
        {
            get
            {
                return this.DataDefinition.ParameterFields[9];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_sOver90
        {
            get
            {
                return this.DataDefinition.ParameterFields[10];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_SortbyNumber
        {
            get
            {
                // Index 11 is the last parameter this class exposes. Any parameter added after it
                // in the report has no typed accessor.
                return this.DataDefinition.ParameterFields[11];
            }
        }
    }
}
