/*
 * Builds a landscape Crystal Reports listing of tickets that have detail lines entered manually,
 * for a date range and optionally one facility. The constructor stores the range and facility and
 * sets the report layout; CustomizeReport then fills the header parameters and runs the query,
 * replacing ReportDataSet with its result table "TICK".
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using TxObjects;
using MelveZo;

namespace TxReport.ReportManuallyEnteredTickets {
    public class Report_ManuallyEnteredTickets : ReportBase.TxReport {

        private DateTime _dtFrom;
        private DateTime _dtTo;
        /// <summary>
        /// An empty string means no facility filter; both the header label and the SQL filter check
        /// for it.
        /// </summary>
        private string _sfacilities = "";

        public Report_ManuallyEnteredTickets(DateTime dtFrom, DateTime dtTo, string strFacilities) {
            CrystalReport = new CrystalReport_ManuallyEnteredTickets();
            ReportDataSet = new DataSet_ManuallyEnteredTickets();
            ReportFileName = "CrystalReport_ManuallyEnteredTickets.rpt";
            bDefaultReport = ReportBase.CustReport.bDefault_ManuallyEnteredTickets;
            ReportOrientation = ReportBase.TxReportOrientation.Landscape;
            TopMargin = 500;
            _dtFrom = dtFrom;
            _dtTo = dtTo;
            _sfacilities = strFacilities;
        }

        public override bool CustomizeReport() {

            string strDateRange = "From: " + _dtFrom.ToString("MMMM dd, yyyy")
                   + " Through " + _dtTo.ToString("MMMM dd, yyyy");
            string sUser = User.strUserId + " " + DateTime.Today.ToShortDateString()
                + " " + DateTime.Now.ToShortTimeString();
            // The header shows "All Facilities" unless a facility was given.
            string sFacilities = "All Facilities";
            if (_sfacilities.Length > 0) {
                sFacilities = _sfacilities;
            }
            SetDiscreteParameterValue("DateRange", strDateRange);
            SetDiscreteParameterValue("Facilities", sFacilities);
            SetDiscreteParameterValue("Company", new TxObjects.TxCompany(true).Name.Trim());
            SetDiscreteParameterValue("User", sUser);

            // The bounds start one second into the first day and end at the last second of the
            // final day.
            string sSql = "DECLARE @date1 smalldatetime DECLARE @date2 smalldatetime " +
                "SET @date1 = '" + _dtFrom.ToShortDateString() + " 00:00:01'" +
                "SET @date2 = '" + _dtTo.ToShortDateString() + " 23:59:59'";
                // Inbound tickets are dated by LF05H_DTEI and others by LF05H_DTEO; the filter
                // below uses the same CASE, so TDATE matches the dates that selected the row.
                sSql += @"
                SELECT LF05H_FCTY, LF05H_NUMB, LF05H_DTEI, LF05H_DTEO, LF05D_MANI, LF05D_MANO, LF05D_USERI, LF05D_USERO, LF05D_MANIREAS, LF05D_MANOREAS, LF05D_MATL, LM04_DESC,  
                LF05D_RATE, LF05D_WEII, LF05D_WEIO, LF05H_SUOM, CASE WHEN LF05H_INBOUND = 1 THEN LF05H_DTEI ELSE LF05H_DTEO END AS TDATE, LF05H_INBOUND, LM01_NAME, LF05D_MANICODE, 
                LF05D_MANOCODE, CD53_IN.CD53_DESC AS CD53_DESC_IN, CD53_OUT.CD53_DESC AS CD53_DESC_OUT FROM 
                (SELECT * FROM LF05H WHERE LF05H_NUMB > 0 ";
            if (_sfacilities != "") {
                // Single quotes are doubled, so A'B becomes A''B and stays inside the SQL literal.
                sSql += "AND LF05H_FCTY = '" + _sfacilities.Replace("'", "''") + "' ";
            }
                // A detail line is kept when either manual flag is 'M'; the left joins keep lines
                // without a material, facility or reason match, leaving those columns null.
                sSql += @" AND LF05H_VOID = 0 AND
                CASE WHEN LF05H_INBOUND = 1 THEN LF05H_DTEI ELSE LF05H_DTEO END >=  @date1  AND CASE WHEN LF05H_INBOUND = 1 THEN LF05H_DTEI ELSE LF05H_DTEO END <  @date2)LF05H 
                INNER JOIN (SELECT * FROM LF05D WHERE LF05D_MANI = 'M' OR LF05D_MANO = 'M')LF05D ON LF05H_ID = LF05D_LINK
                LEFT OUTER JOIN lm04 ON LM04_CODE = LF05D_MATL
                LEFT OUTER JOIN lm01 ON LM01_DSTE = LF05H_FCTY
                LEFT OUTER JOIN CD53 CD53_IN ON LF05D_MANICODE = CD53_IN.CD53_CODE 
                LEFT OUTER JOIN CD53 CD53_OUT ON LF05D_MANOCODE = CD53_OUT.CD53_CODE ";

            // This result replaces the empty dataset set in the constructor.
            ReportDataSet = dbCompany.GetDataSet(sSql, "TICK");
            return true;

        }
    
    }
}
