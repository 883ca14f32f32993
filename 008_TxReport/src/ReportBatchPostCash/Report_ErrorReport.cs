/*
 * Prints a batch error report from a DataSet that the caller has already filled. The constructor
 * stores that DataSet, the read and other-record counts, and the batch label. CustomizeReport
 * passes these, the company name and a user/timestamp string as report parameters, then hands the
 * DataSet over unchanged.
 */
using System;
using CrystalDecisions.Windows.Forms;
using System.Windows.Forms;
using System.Drawing.Printing;
using TxObjects;
using MelveZo.MessageDialogs;
using System.Data;
using TxReport.ReportBase;

namespace TxReport.ReportBatchPostCash
{
    public class Report_ErrorReport : TxReport.ReportBase.TxReport
    {
        int iRead;
        int iOthers;
        string strBatchNumber;
        /// <summary>
        /// The empty initial DataSet is always replaced by the constructor argument.
        /// </summary>
        DataSet _ds = new DataSet();

        public Report_ErrorReport(DataSet ds, int nRead, int nOthers,
                                    string batchNumber)
        {
            CrystalReport = new CrystalReport_ErrorReport();
            ReportDataSet = new Dataset_ErrorReport();
            ReportFileName = "CrystalReport_ErrorReport.rpt";
            bDefaultReport = CustReport.bDefault_ReportBatchErrorReport;
            TopMargin = 500;
            ReportOrientation = TxReportOrientation.Portrait;

            _ds = ds;

            iRead = nRead;
            // Stored as given; unlike the cash listing, no "Batch Number: " prefix is added.
            strBatchNumber = batchNumber;
            iOthers = nOthers;
        }

        /// <summary>
        /// Set the report parameters and use the supplied DataSet as the report's data source
        /// </summary>
        public override bool CustomizeReport()
        {
            //add the user id to the report
            string userField = MelveZo.User.strUserId + " " + System.DateTime.Today.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();

            SetDiscreteParameterValue("companyName", new TxObjects.TxCompany(true).Name);
            // "user id" parameter sent to report
            SetDiscreteParameterValue("userIdField", userField);
            SetDiscreteParameterValue("recordsRead", iRead);
            SetDiscreteParameterValue("recordsForOthers", iOthers);
            SetDiscreteParameterValue("ErrorBatchNumber", strBatchNumber);

            ReportDataSet = _ds;
            // Always succeeds: there is no check for an empty DataSet, so an empty report can
            // still print.
            return true;
        }
    }
}
