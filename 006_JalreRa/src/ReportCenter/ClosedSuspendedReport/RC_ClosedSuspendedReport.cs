/*
 * Checks the closed/suspended customers report options on the parent control and turns each
 * selection grid into SQL list fragments for the report object. The checks run in this order:
 * report type, date range, stop reason codes, customer types, collection agents, sales reps,
 * routes. The first check that fails shows a message and returns false, so no report is built.
 * Text codes are wrapped in single quotes with any embedded quotes doubled.
 */
using System;
using System.Data;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using TxReport;
using TxReport.ReportClosedSuspendedReport;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.ClosedSuspendedReport
{
    public class RC_ClosedSuspendedReport : ReportBase
    {
        public ucClosedSuspendedReport ucParent;

        public RC_ClosedSuspendedReport(ucClosedSuspendedReport Parent)
        {
            this.ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            
            if (!ucParent.chkSuspended.Checked && !ucParent.chkStopped.Checked)
            {
                TxMessageDialog.Show("You must select at least one report type.", "Closed/Suspended Customers Report");
                ucParent.chkSuspended.Focus();
                return false;
            }            

            // The date order is checked only when the range is in use. Equal dates pass.
            if (ucParent.chkDateRange.Checked)
            {
                if (ucParent.dtDateFrom.Value > ucParent.dtDateTo.Value)
                {
                    TxMessageDialog.Show("Stop Date To must be after Stop Date From.", "Closed/Suspended Customers Report");
                    ucParent.dtDateFrom.Focus();
                    return false;
                }
            }                       
                        

            // get the where clause for CD03_CODE
            string strWhereCD03 = "";
            // This reads the underlying table rather than the view, so rows that are hidden by a
            // view filter still count when Include is true. For example, ticking A and O'K gives
            // 'A','O''K'.
            foreach (DataRow dr in ucParent.dvCodes.Table.Rows)
            {
                if ((bool)dr["Include"])
                {
                    if (strWhereCD03.Length == 0)
                        strWhereCD03 = strWhereCD03 + "'" + dr["CD03_CODE"].ToString().Replace("'", "''") + "'";
                    else
                        strWhereCD03 = strWhereCD03 + ",'" + dr["CD03_CODE"].ToString().Replace("'", "''") + "'";
                }
            }
            if (strWhereCD03.Length == 0)
            {
                TxMessageDialog.Show("You must select at least one stop reason code!", "Closed/Suspended Customers Report");
                return false;
            }

            // get the where clause for CD11_CODE
            string strWhereCD11 = "";
            foreach (DataRowView drv in (DataView)ucParent.dgCustomerType.DataSource)
            {
                if (Convert.ToBoolean(drv["CD11_USE"]) == true)
                {
                    if (strWhereCD11 != "") strWhereCD11 += ",";
                    strWhereCD11 += "'" + drv["CD11_CODE"].ToString().Replace("'", "''") + "'";
                }
            }
            if (strWhereCD11.Length == 0)
            {
                TxMessageDialog.Show("You must select at least one customer type!", "Closed/Suspended Customers Report");
                return false;
            }


            // get the where clause for Collection Agent
            string strWhereCM03 = "";
            string wsWhereCM03 = "";

            
            foreach (DataRowView drv in (DataView)ucParent.dgCollectionAgent.DataSource)
            {
                if (Convert.ToBoolean(drv["CD52_USE"]) == true)
                {
                    // A code of "none", in any letter case, stands for customers without an agent.
                    // It adds an OR IS NULL clause instead of a list value.
                    if (drv["CD52_CODE"].ToString().ToLower() == "none")
                        wsWhereCM03 = " or (cm03_collagnt is null) ";
                    else
                    {
                        if (strWhereCM03 != "") strWhereCM03 += ",";
                        strWhereCM03 += "'" + drv["CD52_CODE"].ToString().Replace("'", "''") + "'";
                    }
                }
            }
            if (strWhereCM03.Length == 0 && wsWhereCM03.Length == 0)
            {
                TxMessageDialog.Show("You must select at least one Collection Agent!", "Closed/Suspended Customers Report");
                return false;
            }

            // Ticking X and none gives " and (cm03_collagnt in ('X')  or (cm03_collagnt is null) )
            // ". Ticking only none gives the IS NULL test alone. Ticking only X gives "and
            // cm03_collagnt in ('X') ".
            if (wsWhereCM03 != "")
            {
                if (strWhereCM03 != "")
                    strWhereCM03 = " and (cm03_collagnt in (" + strWhereCM03 + ") " + wsWhereCM03 + ") ";
                else
                    strWhereCM03 = " and (cm03_collagnt is null) ";
            }
            else strWhereCM03 = "and cm03_collagnt in (" + strWhereCM03 + ") ";

            // get the where clause for Sales Rep
            string strWhereCD07 = "";
        
            foreach (DataRowView drv in (DataView)ucParent.dgSalesReps.DataSource)
            {
                if (Convert.ToBoolean(drv["USE"]) == true)
                {
                    if (strWhereCD07 != "") strWhereCD07 += ",";
                    strWhereCD07 += drv["CD07_CODE"].ToString();
                }
            }
            if (strWhereCD07 == "")
            {
                TxMessageDialog.Show("You must select at least one Sales Rep.", "Closed/Suspended Customers Report");
                return false;
            }
            
            // Rows with a null cd07_code are compared as -1, so they match only when -1 is among
            // the selected codes.
            strWhereCD07 = " and isnull(cd07_code,-1) in (" + strWhereCD07 + ") ";

        

            // get the where clause for RM01_NUMB
            string strWhereRM01 = "";
            // haveAll stays true as long as no non-zero route is left unticked. An unticked route
            // 0 never clears it.
            bool haveAll = true;
            bool hasZeroRoute = false;
            foreach (DataRowView drv in ucParent.dvRoutes)
            {
                if ((bool)drv["RM01_USE"])
                {
                    if (drv["RM01_NUMB"].ToString().Equals("0"))
                    {
                        strWhereRM01 += "[0],";
                        hasZeroRoute = true;
                    }
                    else
                    {
                        strWhereRM01 += drv["RM01_NUMB"].ToString() + ",";
                    }

                }
                else if (!drv["RM01_NUMB"].ToString().Equals("0"))
                {
                    haveAll = false;
                    // don't break here, need to get all whereRM01 characters to work with
                }
            }


            // For routes 0, 5 and 7 with 0 and 5 ticked, the result is "[0],5". With every route
            // ticked it is "[0]". With every route but 0 ticked it is "".
            if (!haveAll)  // if only some routes, use all others
                strWhereRM01 = strWhereRM01.TrimEnd(',');
            else
                strWhereRM01 = hasZeroRoute ? "[0]" : "";
            

            // An empty route list fails only for a partial selection. When haveAll is true, an
            // empty string passes.
            if (!haveAll && strWhereRM01.Length == 0)
            {
                TxMessageDialog.Show("You must select at least one route!", "Closed/Suspended Customers Report");
                return false;
            }

            // instance the report object
            this.CurrentReport = new Report_ClosedSuspended(strWhereCD03, ucParent.dtDateFrom.Value,
                ucParent.dtDateTo.Value, ucParent.chkSuspended.Checked, ucParent.chkStopped.Checked,
                ucParent.chkDateRange.Checked, strWhereCD11, strWhereCM03, haveAll, strWhereRM01, strWhereCD07,
                ucParent.chkGroupBySalesRep.Checked);

            

            return true;
        }
    }
}
