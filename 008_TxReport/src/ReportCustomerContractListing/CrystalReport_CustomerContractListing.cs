/*
 * Gives typed access to the embedded CustomerContractListing Crystal report. The resource names
 * tell the Crystal engine which .rpt to load. The Section and Parameter properties return the
 * loaded definition's sections and parameter fields by fixed position, so they stay correct only
 * while the layout stored in the .rpt keeps that order.
 */
namespace TxReport.ReportCustomerContractListing
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;

    public class CrystalReport_CustomerContractListing : ReportClass
    {
        public CrystalReport_CustomerContractListing() { }
        /// <summary>
        /// ResourceName and FullResourceName return fixed strings, and their setters ignore any
        /// value; FullResourceName is the namespace-qualified name of the embedded .rpt resource.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CrystalReport_CustomerContractListing.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// NewGenerator always reports true, and an assignment to it has no effect.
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

        public override string FullResourceName
        {
            get
            {
                return "TxReport.ReportCustomerContractListing.CrystalReport_CustomerContractListing.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// The Browsable and DesignerSerializationVisibility attributes keep these properties out
        /// of the property grid and out of designer-generated code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        /// <summary>
        /// Section numbers do not follow index order, because Section8 is index 2 and Section6 is
        /// index 3, so find a section by its property here rather than assuming SectionN is index
        /// N-1.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section8
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section6
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        /// <summary>
        /// Section10 is the fifth section, at index 4, even though its number is the highest.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section10
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section7
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section9
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[8];
            }
        }

        /// <summary>
        /// Section5 reads index 9, the highest index used, so the report definition must hold at
        /// least ten sections for every Section property to resolve.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[9];
            }
        }

        /// <summary>
        /// The parameter properties read ParameterFields by position from 0 to 5, in this order:
        /// Company, User, Customer_Selection, Bound, Contract_Type and Material, matching the
        /// parameter order stored in the .rpt.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Company
        {
            get
            {
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_User
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Customer_Selection
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Bound
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Contract_Type
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }

        /// <summary>
        /// Parameter_Material is index 5, the last parameter read here, so the definition must hold
        /// at least six parameter fields.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Material
        {
            get
            {
                return this.DataDefinition.ParameterFields[5];
            }
        }
    }
}
