/*
 * Sets up the NA code exceptions report. The constructor picks the Crystal layout, an empty typed
 * dataset, the .rpt file name, the default-report flag, a 500 top margin and portrait layout, and
 * keeps the caller's dataset. CustomizeReport later fills the Company and User parameters and puts
 * that kept dataset in as the report data.
 */
using System;
using System.Data;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportNAInvoiceTransfer
{
    public class Report_NACodeExceptions : ReportBase.TxReport
    {
        DataSet ds = new DataSet();
        public Report_NACodeExceptions(DataSet dSet)
        {
            CrystalReport = new CrystalReport_NACodeExceptions();
            ReportDataSet = new DataSet_NAInvoiceTransfer();
            ReportFileName = "CrystalReport_NACodeExceptions.rpt";
            bDefaultReport = CustReport.bDefault_ReportNACodeExceptions;
            TopMargin = 500;
            ReportOrientation = TxReportOrientation.Portrait;
            ds = dSet;
        }
        public override bool CustomizeReport()
        {
            string strUserInfo = User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
            SetDiscreteParameterValue("Company", (new TxCompany(true)).Name);
            SetDiscreteParameterValue("User", strUserInfo);
            // Replaces the empty DataSet_NAInvoiceTransfer set in the constructor with the
            // caller's dataset.
            ReportDataSet = ds;

            return true;
        }
    }
}
