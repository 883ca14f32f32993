/*
 * Adapts the company info user control to the report base. Building the print report asks the
 * control for its report, and it succeeds only when a report comes back.
 */
using JalreRa.ReportCenter.Common;
using TxReport.ReportCompanyinfo;

namespace JalreRa.ReportCenter.CompanyInfoReport
{
    public class RC_CompanyInfoReport : ReportBase
    {
        public ucCompanyInfoReport ucParent;

        public RC_CompanyInfoReport(ucCompanyInfoReport Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            CurrentReport = ucParent.CreateCReport();

            if (CurrentReport != null)
                return true;
            else
                return false;
        }
    }
}
