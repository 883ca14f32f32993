/*
 * Report definition for the origins-by-customer report, which reads its date and customer range
 * filters from the parent control.
 */
using JalreRa.ReportCenter.Common;
using TxReport.ReportOriginsByCustomer;

namespace JalreRa.ReportCenter.OriginsByCustomer
{
    class RC_OriginsByCustomer : ReportBase
    {
        public ucOriginsByCustomer ucParent;

        /// <summary>
        /// Constructor
        /// </summary>
        public RC_OriginsByCustomer(ucOriginsByCustomer Parent)
        {
            this.ucParent = Parent;
        }

        /// <summary>
        /// Build the Report
        /// </summary>
        public override bool BuildPrintReport()
        {
            // When VerifyEntry fails, nothing is built, false is returned and CurrentReport is
            // left unchanged. On success, the time parts of the dates are dropped and the customer
            // range is passed on unchanged.
            if (ucParent.VerifyEntry())
            {
                this.CurrentReport = new Report_OriginsByCustomer(ucParent.dtStartDate.Value.Date, ucParent.dtEndDate.Value.Date, ucParent.CustNumbFrom, ucParent.CustNumbTo);
                return true;
            }
            return false;
        }
    }
}
