/*
 * Checks that the linked panel has both a prospect and a contract, then builds the prospect
 * contract report from the panel's current values. BuildPrintReport shows a message and returns
 * false if either one is missing. Otherwise it stores the new report in CurrentReport and returns
 * true.
 */
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.ProspectContract
{
    public class RC_ProspectContract : ReportBase
    {
        public ucProspectContract ucParent;

        public RC_ProspectContract(ucProspectContract Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            // Prompt
            if (ucParent.ProspectID < 0)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("No Prospect has been selected", "Prospect Contract Report");
                return false;
            }

            // Prompt
            if (ucParent.ContractNumber.Length == 0)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("No Contract has been selected", "Prospect Contract Report");
                return false;
            }


            this.CurrentReport = new TxReport.ReportProspectContract.Report_ProspectContract(
                ucParent.ProspectID, ucParent.OneContractPerSite, ucParent.ContractID, ucParent.ContractNumber, ucParent.IncludeNotes);

            return true;
        }
    }
}
