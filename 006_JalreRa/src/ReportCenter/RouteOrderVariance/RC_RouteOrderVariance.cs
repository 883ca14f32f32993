/*
 * Builds the route order variance report from a ucRouteOrderVariance control. It commits any
 * pending edit in the route grid, collects the ROUTE value of every row whose USE is true, and
 * creates the report from the radOriginal choice, the date range and that list. When no row is
 * ticked, or the grid has no data source, it shows a dialog and returns false.
 */
using System;
using System.Collections.Generic;
using TxReport.ReportRouteOrderVariance;
using System.Data;
using MelveZo.MessageDialogs;
using System.Windows.Forms;

namespace JalreRa.ReportCenter.RouteOrderVariance
{
    public class RC_RouteOrderVariance : JalreRa.ReportCenter.Common.ReportBase
    {
        public ucRouteOrderVariance ucParent;

        //----------------------------------------------------------------------
        // New
        //
        public RC_RouteOrderVariance(ucRouteOrderVariance Parent)
        {
            ucParent = Parent;
        }



        //----------------------------------------------------------------------
        // BuildPrintReport
        //
        public override bool BuildPrintReport()
        {
            ucRouteOrderVariance ucRouteOrderVariance = ucParent;
            bool useRoute = false;
            // Committing the cell edit and the current row edit makes a tick the user just clicked
            // count before USE is read.
            ucRouteOrderVariance.dgvRoute.EndEdit(DataGridViewDataErrorContexts.Commit);
            ucRouteOrderVariance.dgvRoute.BindingContext[ucRouteOrderVariance.dgvRoute.DataSource].EndCurrentEdit();
            if (ucRouteOrderVariance.dgvRoute.DataSource != null)
            {
                // This first pass only looks for any ticked row and stops at the first one found;
                // the list is built in a second pass.
                foreach (DataRowView dr in (DataView)ucRouteOrderVariance.dgvRoute.DataSource)
                {
                    if (Convert.ToBoolean(dr["USE"]))
                    {
                        useRoute = true;
                        break;
                    }
                }
            }
            if (useRoute)
            {
                // Routes are added in view order, and a route ticked on two rows appears twice.
                List<string> listRoutes = new List<string>();
                foreach (DataRowView dr in (DataView)ucRouteOrderVariance.dgvRoute.DataSource)
                {
                    if (Convert.ToBoolean(dr["USE"]))
                    {
                        listRoutes.Add(dr["ROUTE"].ToString());

                    }

                }

                // The picker values are passed with their time parts, and radOriginal.Checked is
                // the first argument.
                CurrentReport = new Report_RouteOrderVariance(
                                     ucRouteOrderVariance.radOriginal.Checked,
                                     ucRouteOrderVariance.dtpStart.Value,
                                     ucRouteOrderVariance.dtpEnd.Value,
                                     listRoutes
                                     );
            }
            else
            {
                // No report is built in this case and CurrentReport is left as it was.
                TxMessageDialog.Show("At least one route must be selected.",
                                                              "Route Order Variance Report",
                                                              MessageBoxButtons.OK);
                return false;
            }
            return true;
        }
    }
}
