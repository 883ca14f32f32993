/*
 * Builds the gate rate listing report from the choices on its parent panel. It first asks that
 * panel to verify the entry, and it passes on the selected rate id and the three checkbox
 * settings.
 */
using System.Windows.Forms;
using MelveZo.MessageDialogs;
using TxReport.ReportGateRateListing;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.GateRateListing
{
  /// <summary>
  /// Summary description for RC_GateRateListing.
  /// </summary>
  public class RC_GateRateListing : ReportBase
  {
    public ucGateRateListing ucParent;

    public RC_GateRateListing(ucGateRateListing Parent)
    {
      this.ucParent = Parent;
    }

    /// <summary>
    /// The selected value is cast to int. It is -1 when the parent panel's ' - All -' row is
    /// chosen.
    /// </summary>
    public override bool BuildPrintReport()
    {
      // Verify Entry
      if (!ucParent.VerifyEntry())
      {
        // Returns false without building a report, because VerifyEntry has already shown its
        // message and moved focus to the combo.
        return false;
      }

      // Generate Report
      this.CurrentReport = new Report_GateRateListing(
        (int)ucParent.cmbGateRate.SelectedValue,
        ucParent.chkHistory.Checked,
        ucParent.chkExpired.Checked,
        ucParent.chkPageBreak.Checked);
     
      return true;
    }
  }
}
