/*
 * Wraps the contract price list report layout as a Crystal Reports ReportClass so code can load
 * and reach its parts by name. The resource properties tell the engine where to find the embedded
 * layout. Every Section and Parameter accessor reads a fixed position in ReportDefinition.Sections
 * or DataDefinition.ParameterFields. Because of this, each index must match the order of sections
 * and parameters in the layout file; if sections or parameters are added, removed or reordered
 * there, these properties return the wrong object or throw when the index runs past the
 * collection.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace TxReport.ReportContractPriceList
{
    public class CrystalReport_ContractPriceList : ReportClass
    {
        public CrystalReport_ContractPriceList()
        {
        }
        /// <summary>
        /// Names the layout resource by its file name; the setter discards any value, so the name
        /// cannot be changed at run time.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CrystalReport_ContractPriceList.rpt";
            }
            set
            {
                // Do Nothing as readonly Property
            }
        }

        /// <summary>
        /// Always reports true, and assignments are ignored.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // Do Nothing as readonly Property
            }
        }

        /// <summary>
        /// Namespace-qualified resource name: the namespace plus the file name, matching the
        /// embedded resource the engine loads.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "TxReport.ReportContractPriceList.CrystalReport_ContractPriceList.rpt";
            }
            set
            {
                // Do Nothing as ReadOnly Property
            }
        }

        /// <summary>
        /// Browsable(false) keeps these accessors out of property grids, and Hidden keeps the
        /// designer from serializing them, since each one only reads from the loaded definition.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get { return this.ReportDefinition.Sections[0]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get { return this.ReportDefinition.Sections[1]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            // Group header names do not follow index order: GroupHeaderSection4 sits at index 4
            // and GroupHeaderSection3 at index 5, so pick sections by index, not by the number in
            // the name.
            get { return this.ReportDefinition.Sections[2]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get { return this.ReportDefinition.Sections[3]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4
        {
            get { return this.ReportDefinition.Sections[4]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            get { return this.ReportDefinition.Sections[5]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection5
        {
            get { return this.ReportDefinition.Sections[6]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            // Section3 at index 7 lies between the last group header (index 6) and the first group
            // footer (index 8).
            get { return this.ReportDefinition.Sections[7]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection5
        {
            // Group footers run from index 8 to 12 in the order 5, 3, 4, 2, 1, which closes the
            // groups opposite to the header order 1, 2, 4, 3, 5.
            get { return this.ReportDefinition.Sections[8]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get { return this.ReportDefinition.Sections[9]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection4
        {
            get { return this.ReportDefinition.Sections[10]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get { return this.ReportDefinition.Sections[11]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get { return this.ReportDefinition.Sections[12]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            // Section4 and Section5 are the last two positions, indexes 13 and 14, so the layout
            // is expected to hold at least 15 sections.
            get { return this.ReportDefinition.Sections[13]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get { return this.ReportDefinition.Sections[14]; }
        }

        /// <summary>
        /// Parameters are reached by position 0 to 4 in DataDefinition.ParameterFields: User,
        /// Company, Customer_Selection, Effective_Date, Numeric. Values set through these objects
        /// apply to whichever parameter holds that slot in the layout.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_User
        {
            get { return this.DataDefinition.ParameterFields[0]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Company
        {
            get { return this.DataDefinition.ParameterFields[1]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Customer_Selection
        {
            get { return this.DataDefinition.ParameterFields[2]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Effective_Date
        {
            // Index 3; if a parameter is inserted before it in the layout, this property returns
            // that parameter.
            get { return this.DataDefinition.ParameterFields[3]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_Numeric
        {
            // The last index used is 4, so the layout must declare at least five parameter fields.
            get { return this.DataDefinition.ParameterFields[4]; }
        }

    }
}
