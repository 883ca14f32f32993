namespace TxReport.ReportGridRoutingAnalysis
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Layout class of CrystalReport_GridRouting.rpt. The layout file is not in the tree, so the report is drawn from
    /// its bound data and parameters.
    /// </summary>
    public class CrystalReport_GridRouting : ReportClass
    {
        public CrystalReport_GridRouting()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "CrystalReport_GridRouting.rpt";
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
                return "TxReport.ReportGridRoutingAnalysis.CrystalReport_GridRouting.rpt";
            }
            set
            {
                // Cannot set the FullResourceName for a typed report.
            }
        }
    }
}
