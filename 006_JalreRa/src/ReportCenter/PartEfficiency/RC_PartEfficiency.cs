/*
 * Checks the Part Efficiency panel's choices and, if they pass, builds the report from its dates,
 * its vehicle radio button and its part and asset selection strings. Each check shows its own
 * dialog and returns false at the first failure, so a user sees one problem at a time.
 */
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.PartEfficiency
{
    internal class RC_PartEfficiency : ReportBase
   {
      public   ucPartEfficiency     ucParent;

      public RC_PartEfficiency(ucPartEfficiency Parent)
      {
         ucParent    = Parent;
         
      }
      //-----------------------------------------------------------------------------------------
      public override bool BuildPrintReport()
      {
         // Equal start and end dates pass, which allows a single-day report.
         if (ucParent.dtpStart.Value > ucParent.dtpEnd.Value)
         {
            TxMessageDialog.Show("Start Date must be less than or equal to End Date", "Invalid Date Selection", MessageBoxButtons.OK);
            return false;
         }

         //--------Part Selections--------
         if (ucParent.SelectedParts == "")
         {
            // An empty SelectedParts string counts as no part chosen, and the same rule applies to
            // SelectedAssets below.
            TxMessageDialog.Show("At least one part must be selected", "Part Required", MessageBoxButtons.OK);
            return false;
         }
         //---------------------------------

         //--------Asset Selections--------
         if (ucParent.SelectedAssets == "")
         {
            TxMessageDialog.Show("At least one asset must be selected", "Asset Required", MessageBoxButtons.OK);
            return false;
         }
         //--------------------------------

         CurrentReport = new TxReport.ReportPartEfficiency.Report_PartEfficiency(ucParent.dtpStart.Value,ucParent.dtpEnd.Value,ucParent.radVehicle.Checked,ucParent.SelectedAssets,ucParent.SelectedParts);

         return true;
      }

   }
}
