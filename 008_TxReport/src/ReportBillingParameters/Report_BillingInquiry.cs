/*
 * Prints billing inquiry data for one terminal. The constructor keeps the terminal ID, and
 * CustomizeReport sets the company and user stamp parameters. It then loads the DM01_tmp and
 * vDM05_tmp rows for that terminal into one data set, which becomes the report's data.
 */
using System;
using System.Linq;
using TxObjects;
using MelveZo;
using TxReport.ReportBase;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace TxReport.ReportBillingParameters
{
    public class Report_BillingInquiry : TxReport.ReportBase.TxReport
    {
        private String terminalID;
        public Report_BillingInquiry(String termID)
            : base()
        {
            CrystalReport = new CrystalReport_BillingInquiry();
            ReportDataSet = new Dataset_BillingInquiry();
            ReportFileName = "CrystalReport_BillingInquiry.rpt";
            ReportOrientation = TxReportOrientation.Portrait;
            bDefaultReport = CustReport.bdefault_ReportBillingInquiry;
            terminalID = termID;
            TopMargin = 500;
        }

        public override Boolean CustomizeReport()
        {
            TxUser user = new TxUser(User.strUserId);
            String sUserField = User.strUserId + " " + DateTime.Today.ToString("MMM-dd-yyyy") + " " +
                DateTime.Now.ToShortTimeString(); 
            DataSet Dset = new DataSet();
            // A null terminal ID becomes empty, and each single quote is doubled so the value
            // stays inside the quoted SQL literal; for example O'Hare becomes O''Hare.
            String safeTerminalID = (terminalID ?? "").Replace("'", "''");

            SetDiscreteParameterValue("companyName", new TxObjects.TxCompany(true).Name);

            SetDiscreteParameterValue("userIdField", sUserField);

            Dset = dbCompany.GetDataSet("SELECT * FROM DM01_tmp where dm01_termid ='" + 
                safeTerminalID + "'", "DM01_tmp");

            // Adds the vDM05_tmp rows as a second table in the same data set that already holds
            // DM01_tmp.
            dbCompany.GetTableIntoDataSet(ref Dset, "vDM05_tmp", "SELECT * from vDM05_tmp where dm05_termid = '" +
                safeTerminalID + "'");
          
            ReportDataSet = Dset;

            return true;
        }
    } //Class
} //Name space
