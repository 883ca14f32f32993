/*
 * Wraps an embedded Crystal Reports definition as a typed ReportClass. It gives the ReportClass
 * base the .rpt resource names to load, and exposes the report's five sections and four parameter
 * fields by fixed index. Every override ignores assigned values, so the resource names stay
 * constant.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace TxReport.ReportCodeReplacementExceptions
{
    public class CrystalReport_CodeReplacementExceptions : ReportClass
    {
        public CrystalReport_CodeReplacementExceptions()
        {

        }

        public override string ResourceName
        {
            // The setter is empty, so any assigned value is discarded and the getter always
            // returns this file name.
            get { return "CrystalReport_CodeReplacementExceptions.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            // Always reports true; as with the resource names, assignments are silently ignored.
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            // Namespace-qualified form of the same .rpt file name; assignments are ignored.
            get { return "TxReport.ReportCodeReplacementExceptions.CrystalReport_CodeReplacementExceptions.rpt"; }
            set { }
        }

        /// <summary>
        /// Browsable(false) hides the property from designer property grids, and Hidden keeps the
        /// designer from serializing it into generated code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            // Sections are looked up by position, so Section1 through Section5 map to indexes 0
            // through 4 in the report definition's section order.
            get { return this.ReportDefinition.Sections[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get { return this.ReportDefinition.Sections[1]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get { return this.ReportDefinition.Sections[2]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get { return this.ReportDefinition.Sections[3]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get { return this.ReportDefinition.Sections[4]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_UserIdField
        {
            // Parameters are fetched by index, not by name, so index 0 through 3 must follow the
            // report's parameter order.
            get { return this.DataDefinition.ParameterFields[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CompanyName
        {
            get { return this.DataDefinition.ParameterFields[1]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CompanyType
        {
            get { return this.DataDefinition.ParameterFields[2]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SubHeader
        {
            get { return this.DataDefinition.ParameterFields[3]; }
        }
    }
}
