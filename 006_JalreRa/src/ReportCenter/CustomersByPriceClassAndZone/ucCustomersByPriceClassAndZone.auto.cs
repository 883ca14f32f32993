/*
 * Builds the customers-by-price-class-and-zone report from the criteria on its parent control.
 * BuildPrintReport asks the parent to validate and return eight range bounds, and creates the
 * report into CurrentReport only when that succeeds.
 */
using TxInterface;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.CustomersByPriceClassAndZone
{
    class RC_CustomersByPriceClassAndZone : ReportBase
    {
        public ucCustomersByPriceClassAndZone ucParent;

        public RC_CustomersByPriceClassAndZone(ucCustomersByPriceClassAndZone Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            string SRegion = "", ERegion = "", SSalesRegion = "", ESalesRegion = "", SAccountType = "", EAccountType = "", SAccountStatus = "", EAccountStatus = "";

            // The eight strings start empty and are filled by ref; when VerifyEntry returns false,
            // no report is built and CurrentReport is not assigned here.
            if (!ucParent.VerifyEntry(ref SRegion, ref ERegion, ref SSalesRegion, ref ESalesRegion, ref SAccountType, ref EAccountType, ref SAccountStatus, ref EAccountStatus))
                return false;
            else
            {
                CurrentReport = new TxReport.ReportCustomersByPriceClassAndZone.Report_CustomersByPriceClassAndZone(SRegion , ERegion, SSalesRegion, ESalesRegion, SAccountType, EAccountType, SAccountStatus, EAccountStatus,ucParent.chkIncludeClosed.Checked);

                return true;
            }
        }
    }
}
