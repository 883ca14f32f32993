/*
 * Checks the selections held by an activity trending control and, if they pass, builds the
 * matching Report_ActivityTrending as CurrentReport. BuildPrintReport reads every value from the
 * control given to the constructor. A failed check shows a warning dialog and returns false
 * without assigning a report. The filter type decides which extra criteria reach the report: none,
 * one item, a numeric range or a set of groups. The date type decides between a week ending date
 * and a month and year pair.
 */
using System;

using TxReport.ReportActivityTrending;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.ActivityTrending
{
    /// <summary>
    /// Keeps no state of its own beyond the control reference and the inherited CurrentReport it
    /// assigns.
    /// </summary>
    public class RC_ActivityTrending : Common.ReportBase
    {
        public ucActivityTrending ucParent;

        /// <summary>
        /// Stores the control whose properties supply every selection read later, with no null
        /// check, so a null control fails only when the report is built.
        /// </summary>
        public RC_ActivityTrending(ucActivityTrending Parent)
        {
            ucParent = Parent;
        }

        /// <summary>
        /// Returns true once a report is assigned, or false after a warning when a selection is
        /// missing or invalid; each check runs before any constructor call.
        /// </summary>
        public override bool BuildPrintReport()
        {
            //Check for valid selections and tell the user if there is a problem
            if (ucParent.Facility.ToString() == "")
            {
                TxMessageDialog.Show("At least one facility must be selected.", "Warning");
                return false;
            }

            //Other criteria and groups is now one return model (using filter)
            switch (ucParent.filter)
            {
                // With no filter, only the shared arguments are passed; DateType 1 sends the week
                // ending date, and any other value sends Month and Year instead.
                case Report_ActivityTrending.FilterType.None:
                    if (ucParent.DateType == 1)
                    {
                        CurrentReport = new Report_ActivityTrending(ucParent.byCustomer, ucParent.reportValue, 
                          ucParent.Bound, ucParent.Facility, ucParent.FacilityDesc, ucParent.weekEnding, ucParent.DateType,
                          ucParent.MatBreakdown);
                    }
                    else
                    {
                        CurrentReport = new Report_ActivityTrending(ucParent.byCustomer, ucParent.reportValue, 
                          ucParent.Bound, ucParent.Facility, ucParent.FacilityDesc, ucParent.Month, ucParent.Year, ucParent.DateType,
                          ucParent.MatBreakdown);
                    }
                    break;

                case Report_ActivityTrending.FilterType.Items:
                    // An empty Specific value means no item was chosen, so the build stops here.
                    if (ucParent.Specific == "")
                    {
                        TxMessageDialog.Show("No value has been selected to report", "Warning");
                        return false;
                    }

                    if (ucParent.DateType == 1)
                    {
                        CurrentReport = new Report_ActivityTrending(ucParent.byCustomer,
                          ucParent.reportValue, ucParent.Bound, ucParent.Facility, ucParent.FacilityDesc,
                          ucParent.weekEnding, ucParent.DateType, ucParent.Specific, ucParent.MatBreakdown);
                    }
                    else
                    {
                        CurrentReport = new Report_ActivityTrending(ucParent.byCustomer,
                          ucParent.reportValue, ucParent.Bound, ucParent.Facility, ucParent.FacilityDesc,
                          ucParent.Month, ucParent.Year, ucParent.DateType, ucParent.Specific,  ucParent.MatBreakdown);
                    }

                    break;

                case Report_ActivityTrending.FilterType.Range:
                    int rangeTo, rangeFrom;
                    // Both bounds must parse as integers; if either is empty or not numeric, such
                    // as "12a", the warning shows and the method stops.
                    if (!int.TryParse(Convert.ToString(ucParent.RangeTo), out rangeTo) ||
                        !int.TryParse(Convert.ToString(ucParent.RangeFrom), out rangeFrom))
                    {
                        TxMessageDialog.Show("A valid 'Range From' and 'Range To' must be entered.", "Warning");
                        return false;
                    }

                    // Equal bounds pass, so From 5 To 5 is accepted while From 5 To 3 is rejected;
                    // the parsed integers serve only these checks, and the constructor receives
                    // the original RangeFrom and RangeTo values.
                    if (rangeTo < rangeFrom)
                    {
                        TxMessageDialog.Show("The 'Range To' cannot precede the 'Range From' value", "Warning");
                        return false;

                    }

                    if (ucParent.RangeTo == null || ucParent.RangeFrom == null)
                    {
                        TxMessageDialog.Show("A valid 'Range From' and 'Range To' must be entered.", "Warning");
                        return false;
                    }

                    if (ucParent.DateType == 1)
                    {
                        CurrentReport = new Report_ActivityTrending(ucParent.byCustomer, ucParent.reportValue,
                          ucParent.Bound, ucParent.Facility, ucParent.FacilityDesc, ucParent.weekEnding, ucParent.DateType,
                          ucParent.RangeFrom, ucParent.RangeTo , ucParent.MatBreakdown);
                    }
                    else
                    {
                        CurrentReport = new Report_ActivityTrending(ucParent.byCustomer, ucParent.reportValue,
                          ucParent.Bound, ucParent.Facility, ucParent.FacilityDesc, ucParent.Month, ucParent.Year,
                          ucParent.DateType, ucParent.RangeFrom, ucParent.RangeTo, ucParent.MatBreakdown);
                    }
                    break;

                case Report_ActivityTrending.FilterType.Groups:
                    // GroupsSelected must hold at least one entry, and the array itself is what
                    // the report constructor receives.
                    if (ucParent.GroupsSelected.Length < 1)
                    {
                        TxMessageDialog.Show("At least one report group is required", "Warning");
                        return false;
                    }

                    if (ucParent.DateType == 1)
                    {
                        CurrentReport = new Report_ActivityTrending(ucParent.byCustomer, ucParent.reportValue,
                           ucParent.Bound, ucParent.Facility, ucParent.FacilityDesc, ucParent.weekEnding, ucParent.DateType,
                           ucParent.GroupsSelected, ucParent.MatBreakdown);
                    }
                    else
                    {
                        CurrentReport = new Report_ActivityTrending(ucParent.byCustomer, ucParent.reportValue,
                          ucParent.Bound, ucParent.Facility, ucParent.FacilityDesc, ucParent.Month, ucParent.Year,
                          ucParent.DateType, ucParent.GroupsSelected, ucParent.MatBreakdown);
                    }

                    break;
            }

            // A filter value matched by no case skips the switch without assigning CurrentReport,
            // yet still reaches this true result.
            return true;
        }
    }
}
