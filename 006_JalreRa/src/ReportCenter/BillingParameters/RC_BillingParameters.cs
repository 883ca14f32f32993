/*
 * Supplies the billing parameters report to the report center and keeps a link to its
 * ucBillingParameters options control.
 */
using TxInterface;
using TxReport;
using TxReport.ReportBillingParameters;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.BillingParameters
{
    public class RC_BillingParameters : ReportBase
    {
        public ucBillingParameters ucParent;


        public RC_BillingParameters(ucBillingParameters Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            // Stores a new billing parameters report in CurrentReport, passing false to its
            // constructor.
            CurrentReport = new TxReport.ReportBillingParameters.Report_BillingParameters(false);
            if (CurrentReport != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
