/*
 * Builds the grid routing analysis report from the parent panel's route, service type and map code
 * choices, each passed on as a string. If any of the three is empty, it shows a stop message and
 * does not build the report.
 */
using System;
using System.Windows.Forms;
using MelveZo.MessageDialogs;
using TxReport.ReportGridRoutingAnalysis;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.GridRoutingAnalysis
{
  /// <summary>
  /// Summary description for RC_GridRoutingAnalysis.
  /// </summary>
  public class RC_GridRoutingAnalysis : ReportBase
  {
    public ucGridRoutingAnalysis ucParent;

    public RC_GridRoutingAnalysis(ucGridRoutingAnalysis Parent)
    {
      this.ucParent = Parent;
    }

    /// <summary>
    /// Checks the route first, then service types, then map codes, so only the first empty choice
    /// is reported each time.
    /// </summary>
    public override bool BuildPrintReport()
    {
      // Verify Entry
      if (ucParent.SelectedRoute == "")
      {
        TxMessageDialog.Show("You must select at least one Route Number to run this report.", "Route Required", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        return false;
      }
      if (ucParent.ServiceTypes == "")
      {
        TxMessageDialog.Show("You must select at least one Service Type to run this report.", "Service Type Required", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        return false;
      }
      if (ucParent.MapCodes == "")
      {
        TxMessageDialog.Show("You must select at least one Map Code to run this report.", "Map Code Required", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        return false;
      }

      // CurrentReport is set only after all three strings are non-empty, and they reach the report
      // unchanged.
      this.CurrentReport = new Report_GridRouting(
        this.ucParent.SelectedRoute,
        this.ucParent.ServiceTypes,
        this.ucParent.MapCodes);

      return true;
    }
  }
}
