/*
 * Produces a landscape Crystal report for bin online orders from a DataSet the caller passes in.
 * The constructor sets up the report, file name, default flag and top margin, and keeps the
 * DataSet; CustomizeReport then fills the Company and User parameters and uses that DataSet as the
 * data source.
 */
using System;
using System.Data;
using Shared = CrystalDecisions.Shared;
using TxReport.ReportBase;

namespace TxReport.ReportBinOnlineOrder
{
    public class Report_BinOnlineOrder : TxReport.ReportBase.TxReport
    {
        DataSet _ds = null;

        public Report_BinOnlineOrder(DataSet ds)
        {
            // Define Crystal Report and Data Set
            CrystalReport = new CrystalReport_BinOnlineOrder();
            // This empty DataSet_BinOnlineOrder is replaced by the caller's DataSet once
            // CustomizeReport runs.
            ReportDataSet = new DataSet_BinOnlineOrder();

            // Report File Name
            ReportFileName = "CrystalReport_BinOnlineOrder.rpt";

            // Default flag --
            bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportBinOnlineOrder;

            // Report Margin
            TopMargin = 500;
            ReportOrientation = TxReport.ReportBase.TxReportOrientation.Landscape;
            _ds = ds;
        }

        public override bool CustomizeReport()
        {
            //User Name and Current Date
            string strUserName = MelveZo.User.strUserId + " " + System.DateTime.Today.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();
            SetDiscreteParameterValue("Company", MelveZo.User.strLoggedInCompanyName);
            // The User value is the user id, today's short date and the current short time,
            // separated by spaces.
            SetDiscreteParameterValue("User", strUserName);
            // Set Data Source to Data Set
            ReportDataSet = _ds;
            return true;
        }
    }
}
