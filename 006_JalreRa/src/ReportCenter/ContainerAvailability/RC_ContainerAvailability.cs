/*
 * Builds the container availability report from its user control's selections. If no container
 * type is marked used, it warns, moves focus to the type grid and returns false. Otherwise it
 * passes the type and style datasets, the chosen size and whether all styles are used.
 */
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using TxReport.ReportContainerAvailability;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.ContainerAvailability
{
    public class RC_ContainerAvailability : ReportBase
    {
        public ucContainerAvailability ucParent;
        private string _messageTitle = "Container Availability Report";

        public RC_ContainerAvailability(ucContainerAvailability Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            //Must select at least one container type
            if (ucParent.dtContainerTypes.Select("cd16_used=true").Length == 0)
            {
                TxMessageDialog.Show("You must select at least one container type", _messageTitle);
                ucParent.dgContainerTypes.Focus();
                return false;
            }

            //Check if all rows are checked in the container styles table
            bool allSelected = (ucParent.dtContainerStyles.Rows.Count > 0 && ucParent.dtContainerStyles.Rows.Count == ucParent.dtContainerStyles.Select("cd32_used=true").Length);

            // An empty style table counts as not all selected, while three styles with three
            // marked used give true. SelectedValue is unboxed as decimal, so the combo's values
            // must be decimals.
            CurrentReport = new Report_ContainerAvailability(
                ucParent.dtContainerTypes.DataSet,
                (decimal)ucParent.cmbContainerSize.SelectedValue,
                ucParent.dtContainerStyles.DataSet,
                allSelected
            );

            return true;
        }
    }
}
