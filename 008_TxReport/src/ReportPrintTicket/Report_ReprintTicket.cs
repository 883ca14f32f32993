using System;

namespace TxReport.ReportPrintTicket
{
    /// <summary>
    /// The reprint of one disposal ticket: Report_PrintTicket's reprint constructor under the
    /// name the Report Center's ticket reprint uses.
    /// </summary>
    public class Report_ReprintTicket : Report_PrintTicket
    {
        public Report_ReprintTicket(Int32 id, bool fromReprint, bool b2up, decimal dAccountBalance, bool bPrintAccountBalance)
            : base(id, fromReprint, b2up, dAccountBalance, bPrintAccountBalance)
        {
        }
    }
}
