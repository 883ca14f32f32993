namespace TxReport.ReportPriceIncrease
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Layout class of CrystalReport1.rpt. The layout file is not in the tree, so the report is drawn from
    /// its bound data and parameters.
    /// </summary>
    public class CrystalReport1 : ReportClass
    {
        public CrystalReport1()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "CrystalReport1.rpt";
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
                return "TxReport.ReportPriceIncrease.CrystalReport1.rpt";
            }
            set
            {
                // Cannot set the FullResourceName for a typed report.
            }
        }
    }
}
