/*
 * Lists open tickets dated before the day after the invoice date, one row per ticket detail line
 * or MT02 entry. Each row carries customer, vehicle, container, job, material, quantity, tax and
 * totals. CustomizeReport sets the Company and User parameters and passes the query result, table
 * LF05H, to the report as it is.
 */
using System;
using TxObjects;
using MelveZo;
using TxReport.ReportBase;
using System.Data;
using System.Globalization;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace TxReport.ReportBillingParameters
{
    public class Report_OpenTickets : TxReport.ReportBase.TxReport
    {
        private DateTime _invoiceDate;
        public Report_OpenTickets(DateTime invoiceDate)
            : base()
        {
            CrystalReport = new CrystalReport_OpenTickets();
            ReportDataSet = new DataSet_OpenTickets();
            ReportFileName = "CrystalReport_OpenTickets.rpt";
            bDefaultReport = CustReport.bDefault_ReportOpenTickets;
            ReportOrientation = TxReportOrientation.Portrait; 
            TopMargin = 500;
            _invoiceDate = invoiceDate;
        }

        public override Boolean CustomizeReport()
        {
            String sUserField = User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
            // These parameters are named Company and User, unlike the companyName and userIdField
            // names used by the other reports here.
            SetDiscreteParameterValue("Company", new TxObjects.TxCompany(true).Name);
            SetDiscreteParameterValue("User", sUserField);
            // The query unions two sources for each open ticket, meaning one that is not closed,
            // not void, not cash and numbered above zero: its LF05D detail lines, and its MT02
            // entries with their MT02T tax summed per entry. The material shown prefers the LM04
            // description and falls back to the MT00 description of the MT02 code.
            DataSet ds = new DataSet();

            // @enddate is the invoice date plus one day, and tickets must fall strictly before it,
            // so any time on the invoice date counts. Inbound tickets are dated by DTEI and
            // outbound tickets by DTEO. Inbound tickets are always listed. Outbound tickets of a
            // customer whose CP01 confirm flag is 1 are listed only when WC counts no lines with a
            // null LF05D_CQTY; they then show the confirmed unit and quantity instead of the
            // billed ones. Customer numbers are zero-padded to six digits, so 42 prints as 000042
            // - name.
            ds = dbCompany.GetDataSet(@"declare @enddate smalldatetime set @endDate = '" + _invoiceDate.AddDays(1).ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"'
                SELECT LF05H_NUMB AS TICKET, TR01LF_NUMB AS VEHICLE, TR02LF_NUMB AS CONTAINER, RIGHT('000000' + CAST(LF05H_CUST AS VARCHAR(6)),6) + ' - ' + CM03_NAME AS [NAME], 
                LF10H_DESC AS JOB, CASE WHEN LM04_DESC IS NULL THEN MT00_DESC ELSE LM04_DESC END AS MATL, CASE WHEN LF05H_INBOUND = 0 AND ISNULL(CP01_CONFIRM,0) = 1 THEN LF05D_CUOM ELSE LF05D_BUOM END AS BUOM, 
                CASE WHEN LF05H_INBOUND = 0 AND ISNULL(CP01_CONFIRM,0) = 1 THEN LF05D_CQTY ELSE LF05D_BQTY END AS BQTY, 
                LF05D_TAX, LF05D_TOT, LF05D_TAX + LF05D_TOT AS AMOUNT, CASE WHEN LF05H_INBOUND = 1 THEN LF05H_DTEI ELSE LF05H_DTEO END AS TDATE, LF05H_FCTY AS FCTY, LF05H_INBOUND AS INBOUND, LM01_NAME
                FROM (SELECT LF05H_ID, LF05H_NUMB, LF05H_CUST, LF05H_CONT, LF05H_TRUK, LF05H_DTEI, LF05H_DTEO, LF05H_FCTY, LF05H_INBOUND, LF05D_ID, LF05D_MATL, LF05D_JOB, LF05D_BUOM, LF05D_BQTY, LF05D_TAX, LF05D_TOT, 
                LF05D_CUOM, ISNULL(LF05D_CQTY, 0.00) AS LF05D_CQTY, NULL AS MT02_CODE 
                FROM (SELECT * FROM LF05H WHERE LF05H_CLOSED = 0 AND LF05H_VOID = 0 AND LF05H_CASH = 0 AND CASE WHEN LF05H_INBOUND = 1 THEN LF05H_DTEI ELSE LF05H_DTEO END <  @enddate 
                AND LF05H_NUMB > 0) LL 
                INNER JOIN LF05D ON LF05D_LINK = LF05H_ID 
                UNION ALL 
                SELECT LF05H_ID, LF05H_NUMB, LF05H_CUST, LF05H_CONT, LF05H_TRUK, LF05H_DTEI, LF05H_DTEO, LF05H_FCTY, LF05H_INBOUND,
                NULL AS LF05D_ID, NULL AS LF05D_MATL, LF05H_JOB, NULL AS LF05D_BUOM, MT02_QTY AS LF05D_BQTY, ISNULL(MT02T_TOT,0) AS LF05D_TAX, MT02_AMNT AS LF05D_TOT, 
                NULL AS LF05D_CUOM, 0 as LF05D_CQTY, MT02_CODE 
                FROM (SELECT * FROM LF05H WHERE LF05H_CLOSED = 0 AND LF05H_VOID = 0 AND LF05H_CASH = 0 AND CASE WHEN LF05H_INBOUND = 1 THEN LF05H_DTEI ELSE LF05H_DTEO END <  @enddate 
                AND LF05H_NUMB > 0 ) LL 
                INNER JOIN MT02 ON MT02_LF05ID = LF05H_ID 
                LEFT OUTER JOIN (SELECT MT02T_LINK, SUM(MT02T_TOT) AS MT02T_TOT FROM MT02T GROUP BY MT02T_LINK)MT02T ON MT02T_LINK = MT02_REFR 
                LEFT OUTER JOIN (SELECT LF05D_LINK, MIN(LF05D_ID) AS LF05DID FROM LF05D GROUP BY LF05D_LINK)LF5 ON LF05H_ID = LF5.LF05D_LINK 
                LEFT OUTER JOIN LF05D ON LF05D_ID = LF05DID 
                ) LF05H 
                LEFT OUTER JOIN (SELECT LF05D_LINK, COUNT(LF05D_LINK) AS NR FROM (SELECT LF05H_ID FROM LF05H WHERE LF05H_CLOSED = 0 AND LF05H_DTEO < @enddate AND LF05H_INBOUND = 0 AND LF05H_NUMB > 0 AND LF05H_VOID = 0 AND LF05H_CASH = 0 
                )LF5 INNER JOIN LF05D ON LF5.LF05H_ID = LF05D_LINK WHERE LF05D_CQTY IS NULL GROUP BY LF05D_LINK )WC 
                ON LF05H_ID = WC.LF05D_LINK 
                LEFT OUTER JOIN CM03 ON LF05H_CUST = CM03_CUST 
                LEFT OUTER JOIN LM04 ON LF05D_MATL = LM04_CODE 
                LEFT OUTER JOIN MT00 ON MT02_CODE = MT00_CODE 
                LEFT OUTER JOIN LF10H ON LF05D_JOB = LF10H_ID 
                LEFT OUTER JOIN TR01LF ON TR01LF_ID = LF05H_TRUK  
                LEFT OUTER JOIN TR02LF ON TR02LF_ID = LF05H_CONT 
                LEFT OUTER JOIN CP01 ON CP01_CUST = LF05H_CUST and CP01_SITE IS NULL
                LEFT OUTER JOIN LM01 ON LF05H_FCTY = LM01_DSTE 
                WHERE LF05H_INBOUND = 1 OR (LF05H_INBOUND = 0 AND ((ISNULL(CP01_CONFIRM,0) = 1 AND ISNULL(NR, 0) = 0) OR ISNULL(CP01_CONFIRM,0) = 0)) 
                 ", "LF05H");
            // AMOUNT is LF05D_TAX plus LF05D_TOT in SQL, so a null in either column gives a null
            // amount.
            ReportDataSet = ds;
            return true;
        }
    }
}
