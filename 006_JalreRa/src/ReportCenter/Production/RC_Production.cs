/*
 * Checks the productivity report options held by a parent control and, if they pass, builds the
 * report. BuildPrintReport reads criteria, dates, grouping and unit choices from the control given
 * to the constructor; bad input shows a message and returns false, otherwise it sets CurrentReport
 * and returns true.
 */
using System;
using System.Windows.Forms;

using System.Xml.Serialization;


using TxReport;

using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.Production
{
    public class RC_Production : ReportCenter.Common.ReportBase 
   {
       public ucProduction ucParent; 


       public RC_Production() { }
       public RC_Production(ucProduction Parent) 
       {
           // Reference to control
           ucParent = Parent;
       }

        public override bool BuildPrintReport()
        {
            string strType;

            // Check for criteria
            if (ucParent.SelectedCriteria.Length == 0)
            {
                strType = "";
                // ReportBy picks the word used in the message: 1 routes, 2 drivers, 3 trucks, any
                // other value service types; ReportBy 2 gives "No drivers selected."
                if (ucParent.ReportBy == 1) strType = "routes";
                else if (ucParent.ReportBy == 2) strType = "drivers";
                else if (ucParent.ReportBy == 3) strType = "trucks";
                else strType = "service types";

                TxMessageDialog.Show("No " + strType + " selected.", "Productivity Report");

                return false;
            }

            // Check the date range
            DateTime dtDateRange = ucParent.StartDate;
            // Only dates are compared, so a later start time on the same day passes.
            if (dtDateRange.Date > ucParent.EndDate.Date)
            {
                TxMessageDialog.Show("Start date cannot be after end date.", "Productivity Report");
                return false;
            }

            CurrentReport = new TxReport.ReportProduction.Report_Production(
                ucParent.StartDate, ucParent.EndDate,
                ucParent.ReportBy, ucParent.DistanceInMiles, ucParent.ShowServiceSummary, ucParent.HideDetail,
                ucParent.SelectedCriteria, ucParent.ServiceUOM, ucParent.ServiceUOMDesc,
                ucParent.cmbWeightUnits.SelectedValue.ToString(), ucParent.cmbVolumeUnits.SelectedValue.ToString());

            return true;
        }
    }
}
