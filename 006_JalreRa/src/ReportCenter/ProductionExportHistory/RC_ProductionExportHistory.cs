/*
 * Builds the production export history report from the date range and parameter set chosen on its
 * parent control. It refuses to build when the start date falls after the end date.
 */
using System;
using JalreRa.ReportCenter.Common;
using TxReport.ReportProductionExportHistory;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.ProductionExportHistory
{
    class RC_ProductionExportHistory : ReportBase
    {
        public ucProductionExportHistory ucParent;

        public RC_ProductionExportHistory()
        {

        }

        /// <summary>
        /// ucParent must be assigned through this constructor, or set directly, before
        /// BuildPrintReport runs.
        /// </summary>
        public RC_ProductionExportHistory(ucProductionExportHistory parent) 
        {
            this.ucParent = parent;
        }

 

        public override bool BuildPrintReport()
        {
            DateTime dtStartDate = ucParent.StartDate;
            // Only the date parts are compared, so a start and end on the same day always pass
            // whatever their times are.
            if (dtStartDate.Date > ucParent.EndDate.Date)
            {
                TxMessageDialog.Show("Start date cannot be after end date.", "Production Export History Report");
                return false;
            }
            CurrentReport = new Report_ProductionExportHistory(ucParent.StartDate,
                                                      ucParent.EndDate, ucParent.ParamId);
			return true;
        }

    }
}
