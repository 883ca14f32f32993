/*
 * Builds the disposal-ticket log report. The constructor fixes the report object, dataset, file
 * name, margin and orientation and stores the log number and user id. CustomizeReport must run
 * afterwards: it fills the header parameters and replaces the dataset with the rows of one SQL
 * query. The stored user id decides which tickets appear, while the log number only reaches the
 * header text.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using MelveZo;
using TxReport.ReportBase;
using TxReport.ReportDisposalTicketLog;
using TxObjects;

namespace TxReport.ReportDisposalTicketLog
{
    public class Report_DisposalTicketLog : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Shown in the header, for example 42 becomes "LOG Number: 42"; it does not enter the
        /// query filter.
        /// </summary>
        private int logNum;
        /// <summary>
        /// Matched against DISPLOG_USERID. Null is treated as an empty string and single quotes are
        /// doubled before insertion, so a'b becomes a''b in the SQL literal.
        /// </summary>
        private string sUserid;
        public Report_DisposalTicketLog(int lgNum, string strUserID)
        {
            CrystalReport = new CrystalReportDisposalTicketLog2();
            ReportDataSet = new DatasetDisposalTicketLog();
            ReportFileName = "CrystalReportDisposalTicketLog.rpt";
            bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportDisposalTicketLog;
            TopMargin = 500;
            logNum = lgNum;
            sUserid = strUserID;
            ReportOrientation = TxReportOrientation.Landscape;
        }

        // This method customizes the report using information that the user has already entered.
        public override bool CustomizeReport()
        {
            TxCompany Company = new TxCompany(true);
            // Report specific information.
            string lognum;
            DataSet DisplayQuery = new DataSet();

            // Build the user id field.
            string userIdField =
                User.strUserId + " " +
                System.DateTime.Today.ToShortDateString() + " " +
                System.DateTime.Now.ToShortTimeString();

            //  Create the report header fields
            lognum = "LOG Number: " + logNum.ToString();


            // Set the report parameter values using the discrete parameters passed to this method.
            SetDiscreteParameterValue("companyName", Company.Name);
            // The stamp is the current user id, the short date and the short time joined by single
            // spaces, read from the local clock when the report is customized.
            SetDiscreteParameterValue("userIdField", userIdField);
            SetDiscreteParameterValue("logNum", lognum);
            SetDiscreteParameterValue("iHaulIt", User.iHaulIt);
            SetDiscreteParameterValue("ShowPrices", User.bDisplayPricing);

           
            // DISTINCT collapses duplicates when several DISPLOG entries match one ticket,
            // facility and material. The CASE takes the site name from CM04 when LM02_SITE is set
            // and the customer name from CM03 otherwise. Because those joins are outer joins, a
            // missing customer or site leaves the name null instead of dropping the ticket. The
            // inner joins to LM01 and DISPLOG, however, drop tickets that have no facility or log
            // entry.
            DisplayQuery = dbCompany.GetDataSet("SELECT DISTINCT "
            						+ "LM02_NUMB AS TICKET, "
               						+ "LM02_DSTE AS FACILITY,"
                                    + "LM01_NAME as FACILITY_NAME, "
               						+ "LM02_DATE AS DATE, "
               						+ "LM04_DESC AS MATERIAL, "
               						+ "LM02_ROUT AS ROUTE, "
               						+ "LM02_SEQ1 AS CALL1,"
               						+ "LM02_SEQ2 AS CALL2, "
               						+ "LM02_DQTY AS DQTY, "
               						+ "LM02_DUOM AS DUOM, "
               						+ "LM02_DAMT AS DAMT, "
               						+ "LM02_CUST AS CUST, "
               						+ "LM02_SITE AS SITE, "
               						+ "LM02_SERV AS SERV, "
               						+ "CASE WHEN LM02_SITE IS NULL THEN CM03_NAME ELSE CM04_NAME END AS CUSTOMER, "
               						+ "LM02_BQTY AS BQTY, "
               						+ "LM02_BUOM AS BUOM, "
               						+ "LM02_BAMT AS BAMNT, "
               						+ "LM02_NOT2 AS NOTE2 "
                                    + "FROM LM02 "
                                    + "INNER JOIN LM01 on LM01_DSTE=LM02_DSTE "
                                    + "INNER JOIN DISPLOG ON DISPLOG_TICKNUM = LM02_NUMB "
                                    + "AND DISPLOG_DSTE = LM02_DSTE "
                                    + "AND  DISPLOG_MATL = LM02_MATL "
                                    + "LEFT OUTER JOIN CM03 ON CM03_CUST = LM02_CUST "
                                    + "LEFT OUTER JOIN CM04 ON CM04_CUST = LM02_CUST "
                                    + "AND CM04_SITE = LM02_SITE "
                                    + "LEFT OUTER JOIN LM04 ON LM04_CODE = LM02_MATL " 
                                    + " WHERE DISPLOG_USERID = '" + (sUserid ?? "").Replace("'", "''") + "' "
                                    + "AND DISPLOG_TYPE IS NOT NULL "
            						+ "AND LM02_OWN =" + User.iHaulIt + " "
			                		+ "ORDER BY TICKET ", "DISPLOG");

     

            //Select record for report                      
            this.ReportDataSet = DisplayQuery;

            // Always reports success. By this point the queried data set, holding one table named
            // DISPLOG, has replaced the typed dataset set in the constructor.
            return true;
        }

    }
}
