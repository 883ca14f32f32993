namespace TxReport.ReportDisposalTicketLog
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Layout class of CrystalReportDisposalTicketLog2.rpt. The layout file is not in the tree, so the report is drawn from
    /// its bound data and parameters.
    /// </summary>
    public class CrystalReportDisposalTicketLog2 : ReportClass
    {
        public CrystalReportDisposalTicketLog2()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "CrystalReportDisposalTicketLog2.rpt";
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
                return "TxReport.ReportDisposalTicketLog.CrystalReportDisposalTicketLog2.rpt";
            }
            set
            {
                // Cannot set the FullResourceName for a typed report.
            }
        }
    }
}
