/*
 * Builds the billing-cycle summary print report: the constructor keeps the parent control, and
 * BuildPrintReport creates the report from that control's dvSource.
 */
using ReportServices = TxReport.ReportSummaryByBillingCycle;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.SummaryByBillingCycle
{
    public class RC_SummaryByBillingCycle : ReportBase
    {
        #region ==========  Variables  ==========

        public ucSummaryByBillingCycle ucParent;

        #endregion

        #region ==========  Constructors  ==========
        /// <summary>
        /// The parent's data is not read here; it is taken when BuildPrintReport runs.
        /// </summary>
        public RC_SummaryByBillingCycle(ucSummaryByBillingCycle Parent)

        {
            ucParent = Parent;

        } // end Constructor
        #endregion

        #region ==========  Standard Methods  ==========

        /// <summary>
        /// Handle Non-ListView Reports
        /// </summary>
        /// <returns></returns>
        public override bool BuildPrintReport()
        {
            //  Create Report
            CurrentReport = new ReportServices.Report_SummaryByBillingCycle(ucParent.dvSource);
            // Reports success in every case once the report object has been created.
            return true;

        } // end BuildPrintReport
        #endregion

    } // end Clas RC_SummaryByBillingCycle
}
