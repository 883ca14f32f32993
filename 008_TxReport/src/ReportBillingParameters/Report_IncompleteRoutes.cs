/*
 * Lists route dates up to the invoice date, one row per date and route, with the lowest and
 * highest sequence numbers and the weekday. A row counts only when RM03_QTY is above zero and
 * either it has no call ID or a matching RM09 row exists for the same date and route.
 */
using System;
using TxObjects;
using MelveZo;
using TxReport.ReportBase;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace TxReport.ReportBillingParameters
{
    public class Report_IncompleteRoutes : TxReport.ReportBase.TxReport
    {
        private DateTime _invoiceDate;
        public Report_IncompleteRoutes(DateTime invoiceDate)
            : base()
        {
            CrystalReport = new CrystalReportIncompleteRoutes();
            ReportDataSet = new DatasetIncompleteRoutes();
            ReportFileName = "CrystalReportIncompleteRoutes.rpt";
            bDefaultReport = CustReport.bDefault_ReportIncompleteRoutes;
            TopMargin = 500;
            _invoiceDate = invoiceDate;
        }

        public override Boolean CustomizeReport()
        {
            String sUserField = User.strUserId + " " + DateTime.Today.ToShortDateString()
                + " " + DateTime.Now.ToShortTimeString();
            SetDiscreteParameterValue("companyName", new TxObjects.TxCompany(true).Name);
            SetDiscreteParameterValue("userIdField", sUserField);
            DataSet ds = new DataSet();

            // The invoice date is written as yyyyMMdd with the invariant culture, so the SQL date
            // literal does not depend on local date settings.
            ds = dbCompany.GetDataSet(@"SELECT RM03_DATE, RM03_ROUT, MIN(RM03_SEQU) AS RM03_FROM, MAX(RM03_SEQU) AS RM03_TO, MIN(RM03_REFN) AS RM03_DAY FROM rm03 
                                        LEFT OUTER JOIN RM09 ON RM09_DATE = RM03_DATE AND RM09_ROUT = RM03_ROUT WHERE RM03_DATE <= '" + 
                                        _invoiceDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' AND RM03_QTY > 0 AND (RM03_CALLID IS NULL OR RM09_DATE IS NOT NULL) GROUP BY RM03_DATE, RM03_ROUT", "RM03");
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // RM03_DAY is overwritten with the weekday name of the row's date; for example a
                // date falling on a Tuesday becomes Tuesday.
                ds.Tables[0].Rows[i]["RM03_DAY"] = ((DateTime)ds.Tables[0].Rows[i]["RM03_DATE"]).DayOfWeek.ToString();
            }

            ReportDataSet = ds;
            return true;
        }
    }
}
