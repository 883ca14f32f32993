/*
 * Turns the disposal-site choices held by a ucDisposalFacilities control into a rates report.
 * BuildPrintReport needs the control's Load handler to have filled dtSites already. It warns and
 * returns false when no row has include set; otherwise it stores a new Report_DisposalRates in
 * CurrentReport.
 */
using System.Data;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using TxReport;
using TxReport.ReportDisposalRates;
using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.DisposalFacilities
{
    public class RC_DisposalFacilities : ReportBase
    {
        public ucDisposalFacilities ucParent;

        public RC_DisposalFacilities(ucDisposalFacilities Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            bool found = false;
            foreach (DataRow dr in ucParent.dtSites.Rows)
                if ((bool)dr["include"])
                    found = true;
            if (found == false)
            {
                TxMessageDialog.Show("At least one disposal site is required", "Warning");
                return false;
            }

            // The whole DataSet is passed, so unchecked rows go to the report too, along with the
            // history checkbox state.
            CurrentReport = new Report_DisposalRates(ucParent.dtSites.DataSet, ucParent.chkHistory.Checked);

            return true;
        }
    }
}
