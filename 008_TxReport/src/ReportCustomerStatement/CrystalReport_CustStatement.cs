using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.ComponentModel;
namespace TxReport.ReportCustomerStatement
{
    /// <summary>
    /// Strongly typed wrapper for the customer statement layout. It is loaded from the embedded
    /// resource named below.
    /// </summary>
    public class CrystalReport_CustStatement : ReportClass
    {
        public CrystalReport_CustStatement()
        {
        }
        public override string ResourceName
        {
            get
            {
                return "CrystalReport_CustStatement.rpt";
            }
            // The setters are empty, so assignments are ignored and the resource names stay fixed.
            set
            {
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
            }
        }
        public override string FullResourceName
        {
            get
            {
                // This must match the namespace plus the file name of the embedded .rpt, or the
                // report will not load.
                return "TxReport.ReportCustomerStatement.CrystalReport_CustStatement.rpt";
            }
            set
            {
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section1
        {
            get
            {
                // Each section property reads a fixed position in the layout. The property names
                // do not follow that position; for example, Section10 is index 2.
                Section result = this.ReportDefinition.Sections[0];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section2
        {
            get
            {
                Section result = this.ReportDefinition.Sections[1];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section10
        {
            get
            {
                // Adding or reordering sections in the .rpt shifts these indexes, so every
                // property after the change must be updated to match.
                Section result = this.ReportDefinition.Sections[2];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section GroupHeaderSection1
        {
            get
            {
                Section result = this.ReportDefinition.Sections[3];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section6
        {
            get
            {
                Section result = this.ReportDefinition.Sections[4];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section8
        {
            get
            {
                Section result = this.ReportDefinition.Sections[5];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section3
        {
            get
            {
                Section result = this.ReportDefinition.Sections[6];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section11
        {
            get
            {
                Section result = this.ReportDefinition.Sections[7];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section9
        {
            get
            {
                Section result = this.ReportDefinition.Sections[8];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section7
        {
            get
            {
                Section result = this.ReportDefinition.Sections[9];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section GroupFooterSection1
        {
            get
            {
                Section result = this.ReportDefinition.Sections[10];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section4
        {
            get
            {
                Section result = this.ReportDefinition.Sections[11];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section5
        {
            get
            {
                Section result = this.ReportDefinition.Sections[12];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_CompanyName
        {
            get
            {
                // Parameters are also read by position, in the order they are defined in the .rpt.
                // Adding or reordering parameters there makes these properties return the wrong
                // field.
                IParameterField result = this.DataDefinition.ParameterFields[0];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_Address1
        {
            get
            {
                IParameterField result = this.DataDefinition.ParameterFields[1];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_Address2
        {
            get
            {
                IParameterField result = this.DataDefinition.ParameterFields[2];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_CityStat
        {
            get
            {
                IParameterField result = this.DataDefinition.ParameterFields[3];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_Phone
        {
            get
            {
                IParameterField result = this.DataDefinition.ParameterFields[4];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_StatementDate
        {
            get
            {
                IParameterField result = this.DataDefinition.ParameterFields[5];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_OneStatementPerCust
        {
            get
            {
                IParameterField result = this.DataDefinition.ParameterFields[6];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_ShowSite
        {
            get
            {
                IParameterField result = this.DataDefinition.ParameterFields[7];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_s3160
        {
            get
            {
                // These three parameters are kept by name as they appear in the layout, in
                // positions 8 to 10.
                IParameterField result = this.DataDefinition.ParameterFields[8];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_s6190
        {
            get
            {
                IParameterField result = this.DataDefinition.ParameterFields[9];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_sOver90
        {
            get
            {
                IParameterField result = this.DataDefinition.ParameterFields[10];
                return result;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_SortbyNumber
        {
            get
            {
                IParameterField result = this.DataDefinition.ParameterFields[11];
                return result;
            }
        }
    }
}
