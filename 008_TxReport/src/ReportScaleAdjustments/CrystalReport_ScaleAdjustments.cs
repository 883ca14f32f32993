namespace TxReport.ReportScaleAdjustments
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Layout class of CrystalReport_ScaleAdjustments.rpt. The layout file is not in the tree, so the report is drawn from
    /// its bound data and parameters.
    /// </summary>
    public class CrystalReport_ScaleAdjustments : ReportClass
    {
        public CrystalReport_ScaleAdjustments()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "CrystalReport_ScaleAdjustments.rpt";
            }
            set
            {
                // Cannot set the ResourceName for a typed report.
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
                // Cannot set the NewGenerator for a typed report.
            }
        }

        public override string FullResourceName
        {
            get
            {
                return "TxReport.ReportScaleAdjustments.CrystalReport_ScaleAdjustments.rpt";
            }
            set
            {
                // Cannot set the FullResourceName for a typed report.
            }
        }
    }
}
