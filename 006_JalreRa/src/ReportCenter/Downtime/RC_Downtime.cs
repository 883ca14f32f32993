/*
 * Checks the date range and the parent control's validation, then builds a Report_Downtime from
 * the control's dates and selections and stores it as the current report; false means no report
 * was built.
 */
using System;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

using TxInterface;

using MelveZo.MessageDialogs;

using JalreRa.ReportCenter.Common;

using TxReport.ReportDowntime;

namespace JalreRa.ReportCenter.Downtime
{
    public class RC_Downtime : ReportBase
    {
        private ucDowntime _parent;

        public RC_Downtime(ucDowntime Parent)
        {
            _parent = Parent;
        }

        public override bool BuildPrintReport()
        {
            DateTime startDate;
            DateTime endDate;
            Report_Downtime r;

            // Only the date parts are compared, so a same-day range passes even when the start
            // time is later; the full values are still passed on.
            if (_parent.dtStartDate.Value.Date > _parent.dtEndDate.Value.Date)
            {
                TxMessageDialog.Show("Start date cannot be after end date.", "Report Center");
                return false;
            }

            if (!_parent.Valid())
                return false;

            startDate= _parent.dtStartDate.Value;
            endDate = _parent.dtEndDate.Value;

            r = new Report_Downtime(startDate, endDate, _parent.radSummary.Checked, 
                _parent.Reasons, _parent.Group, _parent.Codes, _parent.AllCodes);
    
            // When either check above fails, CurrentReport keeps its earlier value.
            CurrentReport = r;
           
            return true;
        }
    }
}
