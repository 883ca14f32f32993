/*
 * Builds the repair cost report: when printing is requested, it validates the owning ucRepairCost
 * panel and creates the report from the panel's dates, group choices and selected companies.
 */
using System.Windows.Forms;

using TxReport;

using JalreRa.ReportCenter.Common;

namespace  JalreRa.ReportCenter.RepairCost
{

    public class RC_RepairCost : ReportBase
    {
        ucRepairCost ucParent;

        public RC_RepairCost(ucRepairCost Parent)
            : base()
        {
            this.ucParent = Parent;
        }
        public override bool BuildPrintReport()
        {
            bool returnValue = ucParent.isValid();
            if (returnValue)
            {
                CurrentReport = new TxReport.ReportRepairCostByClassOrReason.Report_RepairCostByClassOrReason(ucParent.StartDate, ucParent.EndDate, ucParent.IsTruck, ucParent.Group, ucParent.GroupList,ucParent.ucTransferableCompany1.SelectedCompanies() );
            }
            // On false, CurrentReport is left as it was.
            return returnValue;
        }
    }
}
