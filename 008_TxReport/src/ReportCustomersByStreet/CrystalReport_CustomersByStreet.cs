/*
 * Wraps the CustomersByStreet Crystal Reports definition as a ReportClass subclass. The report is
 * found through fixed embedded-resource names, and named sections and parameter fields are exposed
 * as positional lookups into the loaded definition. Each accessor depends on the layout order
 * inside the .rpt file, so any change there must be matched here.
 */
using System.ComponentModel;

namespace TxReport.ReportCustomersByStreet
{
    /// <summary>
    /// Summary description for CrystalReport_CustomersByStreet.
    /// </summary>
    public class CrystalReport_CustomersByStreet : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public CrystalReport_CustomersByStreet()
        {
        }

        /// <summary>
        /// Fixed short resource name of the embedded report. The setter ignores any value it is
        /// given, so this name cannot be changed at run time.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CrystalReport_CustomersByStreet.rpt";
            }
            set
            {
                // do nothing
            }
        }
        /// <summary>
        /// Always reports true and ignores assignment.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // do nothing
            }
        }
        /// <summary>
        /// Full name of the embedded resource, made of the namespace plus the file name. It must
        /// match the manifest name the .rpt is embedded under, or the report cannot be loaded.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
				return "TxReport.ReportCustomersByStreet.CrystalReport_CustomersByStreet.rpt";
            }
            set
            {
                // do nothing
            }
        }
        /// <summary>
        /// Browsable(false) hides these accessors from the property grid, and the Hidden
        /// serialization setting stops the designer from writing them into generated code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }
        /// <summary>
        /// The section names do not follow index order: Section7 is Sections[2]. Each getter
        /// returns whatever section sits at that position in the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section7
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section11
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section9
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section8
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section12
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }

        /// <summary>
        /// Parameter_ServiceStatus through Parameter_StartedWithinLastXDays read ParameterFields[0]
        /// to [6] in order. If parameters are added to or reordered in the .rpt, these indexes
        /// return different fields.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ServiceStatus
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ServiceTypes
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_StopCodes
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_printCityState
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CurrUser
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CompanyName
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_StartedWithinLastXDays
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }
    }
}
