/*
 * Validates the date range and facility chosen on its ucActivityGraph options control, then builds
 * the activity-graph report into CurrentReport from that control's settings. It returns false
 * after a warning when validation fails, so the caller does not go on to show the report.
 */
using System;
using System.Windows.Forms;

using MelveZo;
using MelveZo.MessageDialogs;
using JalreRa.ReportCenter.Common;
using TxReport.ReportBase;

namespace JalreRa.ReportCenter.ActivityGraph
{
    public class RC_ActivityGraph : ReportBase
    {
        public ucActivityGraph ucParent;

        public RC_ActivityGraph(ucActivityGraph Parent)
        {
            ucParent = Parent;
        }

        public override Boolean BuildPrintReport()
        {
            // Equal start and end dates pass; only an end before the start is refused.
            if (ucParent.dtStartDate.Value > ucParent.dtEndDate.Value)
            {
                TxMessageDialog.Show("The 'End Date' cannot precede the 'Start Date'", "Warning");
                ucParent.dtEndDate.Focus();
                return false;
            }
            else if (ucParent.Facility.ToString() == "")
            {
                TxMessageDialog.Show("Please select a facility.", "Warning");                
                return false;
            }
            else
            {
                // Every option is read from the parent control at build time, so later changes to
                // the control only take effect on the next build.
                CurrentReport = new TxReport.ReportActivityGraph.Report_ActivityGraph(
                    ucParent.dtStartDate.Value,
                    ucParent.dtEndDate.Value,
                    ucParent.Facility,
                    ucParent.FacilityDesc, 
                    ucParent.type,
                    ucParent.Bound,
                    ucParent.graphType,
                    ucParent.Format,
                    ucParent.vuom
                    );
                return true;
            }
        }
    }
}
