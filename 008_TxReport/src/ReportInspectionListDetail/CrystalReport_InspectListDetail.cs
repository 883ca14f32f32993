/*
 * Wraps the embedded Crystal layout CrystalReport_InspectListDetail.rpt as a ReportClass, with
 * fixed resource names whose setters ignore assignment. It exposes nine sections and two parameter
 * fields by position in the layout, so each property returns whatever sits at its index. The
 * property names do not follow index order. Adding, removing or reordering sections or parameters
 * in the layout shifts what each property returns.
 */
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace TxReport.ReportInspectionListDetail
{
	/// <summary>
	/// Summary description for CrystalReport_InspectListDetail.
	/// </summary>
	public class CrystalReport_InspectListDetail : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public CrystalReport_InspectListDetail() : base()
		{
		}

        /// <summary>
        /// File name only; the setter is a no-op.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CrystalReport_InspectListDetail.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Fixed true; the setter is a no-op.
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
        /// Namespace-qualified resource name; it has to match the namespace and folder of the
        /// embedded .rpt.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "TxReport.ReportInspectionListDetail.CrystalReport_InspectListDetail.rpt";
            }
            set
            {
                // do nothing
            }
        }

		/// <summary>
		/// Section1 to Section3 are indexes 0 to 2, followed by four detail sections at indexes 3
		/// to 6.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				return this.ReportDefinition.Sections[0];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}

		/// <summary>
		/// DetailSection2 is at index 3, not 1; the number in the name is not the position, and the
		/// same holds for DetailSection4 to DetailSection6 at 4 to 6.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section DetailSection2
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section DetailSection4
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section DetailSection5
		{
			get
			{
				return this.ReportDefinition.Sections[5];
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section DetailSection6
		{
			get
			{
				return this.ReportDefinition.Sections[6];
			}
		}

		/// <summary>
		/// Section4 and Section5 come after the detail sections, at indexes 7 and 8.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return this.ReportDefinition.Sections[7];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return this.ReportDefinition.Sections[8];
			}
		}

		/// <summary>
		/// Parameter_LoginUser is ParameterFields[0] and Parameter_CompanyName is
		/// ParameterFields[1]; the order comes from the layout's parameter list, not from the
		/// names.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_LoginUser
		{
			get
			{
				return this.DataDefinition.ParameterFields[0];
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_CompanyName
		{
			get
			{
				return this.DataDefinition.ParameterFields[1];
			}
		}



	}
}
