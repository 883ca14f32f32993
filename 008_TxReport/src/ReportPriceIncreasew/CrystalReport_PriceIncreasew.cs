namespace TxReport.ReportPriceIncreasew
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Layout class of CrystalReport_PriceIncreasew.rpt. The layout file is not in the tree, so the report is drawn from
    /// its bound data and parameters.
    /// </summary>
    public class CrystalReport_PriceIncreasew : ReportClass
    {
        public CrystalReport_PriceIncreasew()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "CrystalReport_PriceIncreasew.rpt";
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
                return "TxReport.ReportPriceIncreasew.CrystalReport_PriceIncreasew.rpt";
            }
            set
            {
                // Cannot set the FullResourceName for a typed report.
            }
        }
    }
}
