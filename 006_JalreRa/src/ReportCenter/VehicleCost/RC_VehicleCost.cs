using System;
using System.Data;
using System.Windows.Forms;

namespace JalreRa.ReportCenter.VehicleCost
{
  /// <summary>
  /// Running the Vehicle Cost Evaluation Report report itself
  /// </summary>
  public class RC_VehicleCost : JalreRa.ReportCenter.Common.ReportBase
  {
    public ucVehicleCost ucParent;
    string assets = "";

    /// <summary>
    /// Constructor binds the report runner to the Vehicle Cost UI panel.
    /// </summary>
    /// <param name="Parent">Vehicle Cost Report UI Panel on the MDI</param>
    public RC_VehicleCost(ucVehicleCost Parent)
      : base()
    {
      ucParent = Parent;
    }

    /// <summary>
    /// Overrides the standard BuildPrintReport routine, called from Executive.cs,
    /// describing the report run method.
    /// </summary>
    /// <returns>true when the input is valid and the report has been built</returns>
    public override bool BuildPrintReport()
    {
      // The list is cleared on every run, so assets chosen on an earlier run do not carry over.
      assets = "";

      DateTime tStart = ucParent.dtpStart.Value;
      DateTime tEnd = ucParent.dtpEnd.Value;

      // Each ticked asset is added to a comma-separated list, which Valid then checks for
      // emptiness.
      foreach (DataRowView v in (DataView)ucParent.dgAssets.DataSource)
      {
        if (Convert.ToBoolean(v["USE"]))
        {
          if (ucParent.rdoTrucks.Checked)
          {
            // Truck codes are added without quotes. For example, codes 12 and 15 give "12,15".
            if (assets != "") assets += ",";
            assets += v["Asset_code"].ToString();
          }
          else
          {
            if (assets != "") assets += ",";
            // Other asset codes are quoted, and any embedded quote is doubled. For example, codes
            // A1 and O'B give "'A1','O''B'".
            assets += "'" + v["Asset_code"].ToString().Replace("'", "''") + "'";
          }
        }
      }

      // The report constructor takes exactly eight cost descriptions and eight codes, one pair per
      // slot.
      string[] cost = new string[8];
      string[] code = new string[8];

      for (int i = 0; i < 8; i++)
      {
        cost[i] = "";
        // Slots with no ticked cost category keep the "^^" code and an empty description.
        code[i] = "^^";
      }

      // Valid is called after the asset list is built, because its empty-list check reads that
      // list.
      if (Valid())
      {
        int icount = 0;
        // Ticked cost categories fill the slots in view order, starting at slot 0.
        foreach (DataRowView rowView in ucParent._dv)
        {
          if ((bool)rowView["REP"])
          {
            cost[icount] = rowView["CD51_DESC"].ToString();
            code[icount] = rowView["CD51_CODE"].ToString();
            icount++;
          }
        }

        CurrentReport = new TxReport.ReportVehicleCost.Report_VehicleCost(assets, tStart, tEnd,
          cost[0], cost[1], cost[2], cost[3], cost[4], cost[5], cost[6], cost[7],
          code[0], code[1], code[2], code[3], code[4], code[5], code[6], code[7],
          ucParent.rdoTrucks.Checked, ucParent.ucTransferableCompany1.SelectedCompanies(), ucParent.SelectedMechanic);
        return true;
      }
      else
        return false;
    }

    bool Valid()
    {
      DateTime tStart = ucParent.dtpStart.Value;
      DateTime tEnd = ucParent.dtpEnd.Value;

      // Equal start and end dates are accepted. Only a start date after the end date is rejected.
      if (tStart > tEnd)
      {
        MelveZo.MessageDialogs.TxMessageDialog.Show("Start Date cannot be greater than End Date",
          "Invalid Date", MessageBoxButtons.OK);
        return false;
      }

      if (assets == "")
      {
        MelveZo.MessageDialogs.TxMessageDialog.Show("At least one asset must be selected",
          "Invalid Asset Selection", MessageBoxButtons.OK);
        return false;
      }

      // Checking the cost category selection is left to the panel, which shows its own message
      // when it fails.
      if (!ucParent.ValidateCost())
        return false;

      return true;
    }
  }
}
