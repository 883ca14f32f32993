namespace TxReport.ReportBillingParameters
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Layout class of CrystalReportBillingParameters.rpt. The layout file is not in the tree, so the report is drawn from
    /// its bound data and parameters.
    /// </summary>
    public class CrystalReportBillingParameters : ReportClass
    {
        public CrystalReportBillingParameters()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "CrystalReportBillingParameters.rpt";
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
                return "TxReport.ReportBillingParameters.CrystalReportBillingParameters.rpt";
            }
            set
            {
                // Cannot set the FullResourceName for a typed report.
            }
        }
    }
}
