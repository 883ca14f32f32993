/*
 * Wraps the embedded Crystal layout CrystalReport_OilConsumption.rpt as a ReportClass, so code can
 * create the report by type. The three overridden properties return fixed values and ignore
 * assignment. The five Section properties give typed access to the layout's sections by position.
 */
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace TxReport.ReportFuelConsumption
{
	/// <summary>
	/// Summary description for CrystalReport_OilConsumption.
	/// </summary>
	public class CrystalReport_OilConsumption : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public CrystalReport_OilConsumption() : base()
		{
		}

        /// <summary>
        /// Short file name of the embedded layout; the setter discards any value, so it cannot be
        /// changed at run time.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CrystalReport_OilConsumption.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Always reports true; assignments are ignored.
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
        /// Manifest resource name, namespace plus file name; it must change along with the
        /// namespace or the location of the .rpt, or the layout is not found.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "TxReport.ReportFuelConsumption.CrystalReport_OilConsumption.rpt";
            }
            set
            {
                // do nothing
            }
        }

        

		/// <summary>
		/// Section1 to Section5 map to Sections[0] to [4] in layout order; the attributes hide them
		/// from the designer and from serialization. An index beyond the layout's section count
		/// throws when read.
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

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}
	}
}
