/*
 * Builds the data for a listing of voided RO01 records in a date range and passes it, with display
 * parameters, to a Crystal report. The constructor sets up the layout, margins and orientation,
 * and stores the dates and two flags. CustomizeReport then runs four SQL queries: one for the RO01
 * headers and one each for the detail tables RO03, RO04 and RO05. The vehicle flag picks a
 * TR01-based or a CI01-based variant of each query. Every variant repeats the same void, date and
 * MI filters, so a detail row only belongs to a header the header query can return. The filled
 * DataSet replaces the typed one set in the constructor, and the report parameters are set after
 * that.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using CrystalDecisions.Windows.Forms;
using TxReport.ReportBase;
using TxReport.ReportVoidROListing;
using MelveZo;
 
namespace TxReport.ReportVoidROListing
{
    /// <summary>
    /// Only the constructor and CustomizeReport are defined here. Margins, data set, report object
    /// and parameter handling are members of the TxReport base class.
    /// </summary>
    public class Report_VoidROListing : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Range bounds compared with RO01_SDTE in every query and also printed in the dateDisplay
        /// parameter.
        /// </summary>
        DateTime from;
        DateTime to;
        /// <summary>
        /// Reaches the report only through the Summary parameter. None of the queries change with
        /// it.
        /// </summary>
        bool _summary;
        /// <summary>
        /// When true, all four queries join TR01 and filter on TR01_MI, and the header fills
        /// RO01_TRUK. When false, they join CI01, filter on CI01_MI and fill RO01_CONT. The flag is
        /// also sent as the IsVehicle parameter.
        /// </summary>
        bool _isvehicle;

        //Class constructor
        public Report_VoidROListing(DateTime dateFrom, DateTime dateTo ,bool summary, bool isVehicle)
        {
            // The typed report and typed DataSet are set first. CustomizeReport later replaces
            // ReportDataSet with an untyped DataSet it fills itself.
            CrystalReport = new CrystalReport_VoidROListing();
            ReportDataSet = new DataSet_VoidROListing();

            //Default report setup
            ReportFileName = "CrystalReport_VoidROListing.rpt";
            // The default-report flag comes from a shared CustReport setting kept for this report.
            bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportVoidROListing;

            // All four margins are the same value, 250, and the page is landscape.
            RightMargin = 250;
            LeftMargin = 250;
            TopMargin = 250;
            BottomMargin = 250;
            ReportOrientation = TxReport.ReportBase.TxReportOrientation.Landscape;

            //Report variable initialization
            _summary = summary;
            _isvehicle = isVehicle;

            // Dates are stored as given. Only their date part is used, because the SQL prefix
            // formats them as yyyyMMdd.
            from = dateFrom;
            to = dateTo;

        }

        //Customize the report
        public override bool CustomizeReport()
        {
            // Collects the four result sets under the table names RO01, RO03, RO04 and RO05.
            DataSet ds = new DataSet();
            string cmdText = "";
            // This prefix is prepended to every query below, so each command text declares and
            // sets @DATE1 and @DATE2 itself. Dates are written as eight-digit yyyyMMdd with the
            // invariant culture, an unseparated form SQL Server reads the same under any language
            // setting. Both bounds therefore carry no time of day.
            string cmdDates = "DECLARE @DATE1 SMALLDATETIME\r\n" +
                            "                            DECLARE @DATE2 SMALLDATETIME\r\n" +
                            "                            SET @DATE1 = '" + from.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'\r\n" +
                            "                            SET @DATE2 = '" + to.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' ";
            // Both header variants return the same columns. The vehicle branch fills RO01_TRUK as
            // TR01 number, '-', description, and leaves RO01_CONT empty. The other branch fills
            // RO01_CONT from CI01 unit and type and leaves RO01_TRUK empty.
            if (_isvehicle)
            {
                // The INNER JOIN to TR01 drops orders with no matching TR01 row. Lookup tables use
                // LEFT joins, so an unmatched code only gives a null description. Each CASE turns
                // a ', ' result (both name parts empty) into an empty string instead of a lone
                // comma.
                cmdText = cmdDates +

                    @"
                    SELECT RO01_ID, RO01_NUMBER, CAST(TR01_NUMB AS VARCHAR) + '-' + TR01_DESC AS RO01_TRUK,'' AS RO01_CONT, RO01_SDTE,RO01_EDTE, RO01_HOUR,RO01_ODOM,
                        CD39_DESC AS RO01_REPCLS, CD40_DESC AS RO01_REPRSN, CD41_DESC AS RO01_REPSITE, CASE USER1.USER_LNAME + ', ' + USER1.USER_FNAME WHEN ', ' then '' else USER1.USER_LNAME + ', ' + USER1.USER_FNAME END AS RO01_UKEYED,
                        PM01_NAME AS RO01_PM, RO01_REFR, CD48_DESC AS RO01_STATUS, CASE USER2.USER_LNAME + ', ' + USER2.USER_FNAME WHEN ', ' then '' else USER2.USER_LNAME + ', ' + USER2.USER_FNAME END AS RO01_VUSER, RO01_VDATE, 
                        CD49_DESC AS RO01_VRSN
                    FROM RO01
                    INNER JOIN TR01 ON RO01_TRUK=TR01_NUMB
                    LEFT OUTER JOIN CD39 ON CD39_CODE=RO01_REPCLS
                    LEFT OUTER JOIN CD40 ON CD40_CODE=RO01_REPRSN
                    LEFT OUTER JOIN CD41 ON CD41_CODE=RO01_REPSITE
                    LEFT OUTER JOIN MELTEREN_DATA.dbo.[USER] USER1 ON USER1.USER_CODE=RO01_UKEYED
                    LEFT OUTER JOIN PM01 ON PM01_ID=RO01_PM
                    LEFT OUTER JOIN CD48 ON CD48_CODE=RO01_STATUS
                    LEFT OUTER JOIN MELTEREN_DATA.dbo.[USER] USER2 ON USER2.USER_CODE=RO01_VUSER
                    LEFT OUTER JOIN CD49 ON CD49_CODE=RO01_VRSN
                    WHERE RO01_VDATE IS NOT NULL AND RO01_SDTE BETWEEN @DATE1 AND @DATE2 AND TR01_MI=1";
            }
            else
            {
                // Same columns and filters as the vehicle branch, but joined through CI01 on
                // RO01_CONT and limited to CI01_MI=1.
                cmdText = cmdDates +

                    @"
                    SELECT RO01_ID, RO01_NUMBER, '' AS RO01_TRUK,CI01_UNIT  + '-' + CI01_TYPE AS RO01_CONT,  RO01_SDTE,RO01_EDTE, RO01_HOUR,RO01_ODOM,
                        CD39_DESC AS RO01_REPCLS, CD40_DESC AS RO01_REPRSN, CD41_DESC AS RO01_REPSITE, CASE USER1.USER_LNAME + ', ' + USER1.USER_FNAME WHEN ', ' then '' else USER1.USER_LNAME + ', ' + USER1.USER_FNAME END AS RO01_UKEYED,
                        PM01_NAME AS RO01_PM, RO01_REFR, CD48_DESC AS RO01_STATUS, CASE USER2.USER_LNAME + ', ' + USER2.USER_FNAME WHEN ', ' then '' else USER2.USER_LNAME + ', ' + USER2.USER_FNAME END AS RO01_VUSER, RO01_VDATE, 
                        CD49_DESC AS RO01_VRSN
                    FROM RO01
                    INNER JOIN CI01 ON RO01_CONT=CI01_UNIT
                    LEFT OUTER JOIN CD39 ON CD39_CODE=RO01_REPCLS
                    LEFT OUTER JOIN CD40 ON CD40_CODE=RO01_REPRSN
                    LEFT OUTER JOIN CD41 ON CD41_CODE=RO01_REPSITE
                    LEFT OUTER JOIN MELTEREN_DATA.dbo.[USER] USER1 ON USER1.USER_CODE=RO01_UKEYED
                    LEFT OUTER JOIN PM01 ON PM01_ID=RO01_PM
                    LEFT OUTER JOIN CD48 ON CD48_CODE=RO01_STATUS
                    LEFT OUTER JOIN MELTEREN_DATA.dbo.[USER] USER2 ON USER2.USER_CODE=RO01_VUSER
                    LEFT OUTER JOIN CD49 ON CD49_CODE=RO01_VRSN
                    WHERE RO01_VDATE IS NOT NULL AND RO01_SDTE BETWEEN @DATE1 AND @DATE2 AND CI01_MI=1";
            
            }

            // Header rows are stored as RO01. The detail queries below link to them through their
            // ROID columns, which match RO01_ID.
            dbCompany.GetTableIntoDataSet(ds, "RO01", cmdText);

            // RO03 rows are reached from RO01 under the same filters as the header. INNER joins to
            // PT01 and CD44 drop any line whose part number or CD44 code has no match. RO03_PART
            // is built as part number, '-', description.
            if (_isvehicle)
            {
                cmdText = cmdDates +

                    @"
                    SELECT PT01_NUMBER + '-' + PT01_DESC AS RO03_PART, CD44_DESC AS RO03_REPID, RO03_ROID, RO03_QTY, RO03_UCOST,RO03_TCOST,
	                    RO03_UOM, CD38_DESC AS RO03_LOC, RO03_INV, RO03_WARR,RO03_WARRCRED,RO03_CORE,RO03_CORECRED, RO03_REFN, VE01_NAME AS RO03_VEND
                    FROM RO01
                    INNER JOIN TR01 ON TR01_NUMB=RO01_TRUK
                    INNER JOIN RO03 ON RO03_ROID=RO01_ID
                    INNER JOIN PT01 ON PT01_NUMBER=RO03_PART
                    INNER JOIN CD44 ON CD44_CODE=RO03_REPID
                    LEFT OUTER JOIN CD38 ON CD38_CODE=RO03_LOC
                    LEFT OUTER JOIN VE01 ON VE01_CODE=RO03_VEND
                    WHERE RO01_VDATE IS NOT NULL AND RO01_SDTE BETWEEN @DATE1 AND @DATE2 AND TR01_MI=1";
            }
            else
            {
                // CI01 counterpart of the RO03 query, with CI01_MI=1 in place of TR01_MI=1.
                cmdText = cmdDates +

                    @"
                    SELECT PT01_NUMBER + '-' + PT01_DESC AS RO03_PART, CD44_DESC AS RO03_REPID, RO03_ROID, RO03_QTY, RO03_UCOST,RO03_TCOST,
                        RO03_UOM, CD38_DESC AS RO03_LOC, RO03_INV, RO03_WARR,RO03_WARRCRED,RO03_CORE,RO03_CORECRED, RO03_REFN, VE01_NAME AS RO03_VEND
                    FROM RO01
                    INNER JOIN CI01 ON CI01_UNIT=RO01_CONT
                    INNER JOIN RO03 ON RO03_ROID=RO01_ID
                    INNER JOIN PT01 ON PT01_NUMBER=RO03_PART
                    INNER JOIN CD44 ON CD44_CODE=RO03_REPID
                    LEFT OUTER JOIN CD38 ON CD38_CODE=RO03_LOC
                    LEFT OUTER JOIN VE01 ON VE01_CODE=RO03_VEND
                    WHERE RO01_VDATE IS NOT NULL AND RO01_SDTE BETWEEN @DATE1 AND @DATE2 AND CI01_MI=1";
            
            }

            // Stored as RO03. RO03_ROID points back to the RO01 rows fetched above.
            dbCompany.GetTableIntoDataSet(ds, "RO03", cmdText);


            // RO04_LCOST is an hours figure multiplied by a rate. The derived table sums DATEDIFF
            // minutes of every RO06 row per RO04_ID and divides by 60.00. For example, entries of
            // 90 and 30 minutes give 120 / 60.00 = 2.00. That value is multiplied by
            // fn_GetCost('EC01', RO04_MECH, RO01_SDTE), and a null rate counts as 0.00. A labor
            // line with no RO06 rows gets a null MINUTES and therefore a null RO04_LCOST.
            if (_isvehicle)
            {
                cmdText = cmdDates +

                    @"
                    SELECT CD37_DESC AS RO04_RCODE, CASE RM04_LNAM + ', ' + RM04_FNAM WHEN ', ' then '' else RM04_LNAM + ', ' + RM04_FNAM END AS RO04_MECH, RO04_ROID, RO06.MINUTES * ISNULL(dbo.fn_GetCost('EC01', RO04_MECH, RO01_SDTE),0.00) AS RO04_LCOST, 
                        RO04_WARR,RO04_WARRCRED, RO04_REFN, VE01_NAME AS RO04_VEND
                    FROM RO01
                    INNER JOIN TR01 ON TR01_NUMB=RO01_TRUK
                    INNER JOIN RO04 ON RO04_ROID=RO01_ID
                    INNER JOIN CD37 ON CD37_CODE=RO04_RCODE
                    INNER JOIN RM04 ON RM04_NUMB=RO04_MECH
                    LEFT OUTER JOIN VE01 ON VE01_CODE=RO04_VEND
                    LEFT OUTER JOIN (SELECT SUM(DATEDIFF(MI, RO06_STIM,RO06_ETIM)) / 60.00 AS [MINUTES], RO06_LABORID FROM RO06 GROUP BY RO06_LABORID)RO06 ON RO06_LABORID=RO04_ID
                    WHERE RO01_VDATE IS NOT NULL AND RO01_SDTE BETWEEN @DATE1 AND @DATE2 AND TR01_MI=1";
            }
            else
            {
                // CI01 counterpart of the RO04 query, using the same cost calculation and the same
                // INNER joins to CD37 and RM04.
                cmdText = cmdDates +

                    @"
                    SELECT CD37_DESC AS RO04_RCODE, CASE RM04_LNAM + ', ' + RM04_FNAM WHEN ', ' then '' else RM04_LNAM + ', ' + RM04_FNAM END AS RO04_MECH, RO04_ROID, RO06.MINUTES * ISNULL(dbo.fn_GetCost('EC01', RO04_MECH, RO01_SDTE),0.00) AS RO04_LCOST, 
                        RO04_WARR,RO04_WARRCRED, RO04_REFN, VE01_NAME AS RO04_VEND
                    FROM RO01
                    INNER JOIN CI01 ON CI01_UNIT=RO01_CONT
                    INNER JOIN RO04 ON RO04_ROID=RO01_ID
                    INNER JOIN CD37 ON CD37_CODE=RO04_RCODE
                    INNER JOIN RM04 ON RM04_NUMB=RO04_MECH
                    LEFT OUTER JOIN VE01 ON VE01_CODE=RO04_VEND
                    LEFT OUTER JOIN (SELECT SUM(DATEDIFF(MI, RO06_STIM,RO06_ETIM)) / 60.00 AS [MINUTES], RO06_LABORID FROM RO06 GROUP BY RO06_LABORID)RO06 ON RO06_LABORID=RO04_ID
                    WHERE RO01_VDATE IS NOT NULL AND RO01_SDTE BETWEEN @DATE1 AND @DATE2 AND CI01_MI=1";
            
            }

            // Stored as RO04.
            dbCompany.GetTableIntoDataSet(ds, "RO04", cmdText);

            // On top of the header filters, keeps only RO05 rows whose RO05_INVC is neither null
            // nor empty. RO05_RSITE is shown as the matching VE01 name.
            if (_isvehicle)
            {
                cmdText = cmdDates +

                    @"
                    SELECT RO05_ROID, VE01_NAME AS RO05_RSITE, RO05_DESC,RO05_INVC,RO05_COST,RO05_WARR,RO05_WARRCRED,RO05_REFN
                    FROM RO01
                    INNER JOIN TR01 ON TR01_NUMB=RO01_TRUK
                    INNER JOIN RO05 ON RO05_ROID=RO01_ID
                    LEFT OUTER JOIN VE01 ON VE01_CODE=RO05_RSITE
                    WHERE RO01_VDATE IS NOT NULL AND RO01_SDTE BETWEEN @DATE1 AND @DATE2 AND ISNULL(RO05_INVC,'') <> '' AND TR01_MI=1";
            }
            else
            {
                // CI01 counterpart of the RO05 query, with the same non-empty RO05_INVC condition.
                cmdText = cmdDates +

                    @"
                    SELECT RO05_ROID, VE01_NAME AS RO05_RSITE, RO05_DESC,RO05_INVC,RO05_COST,RO05_WARR,RO05_WARRCRED,RO05_REFN
                    FROM RO01
                    INNER JOIN CI01 ON CI01_UNIT=RO01_CONT
                    INNER JOIN RO05 ON RO05_ROID=RO01_ID
                    LEFT OUTER JOIN VE01 ON VE01_CODE=RO05_RSITE
                    WHERE RO01_VDATE IS NOT NULL AND RO01_SDTE BETWEEN @DATE1 AND @DATE2 AND ISNULL(RO05_INVC,'') <> '' AND CI01_MI=1";
            
            }
            

            // Stored as RO05, the last of the four tables.
            dbCompany.GetTableIntoDataSet(ds, "RO05", cmdText);

            // Swaps in the filled DataSet before any parameter is set.
            ReportDataSet = ds;

            //Fill CrystalReport parameter fields
            SetDiscreteParameterValue("Company", MelveZo.User.strLoggedInCompanyName);
            // Current user id, then today's date and the current time, both in the current
            // culture's short formats.
            SetDiscreteParameterValue("User Time", MelveZo.User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
            // The report gets the summary flag as a parameter. The data above is the same either
            // way.
            SetDiscreteParameterValue("Summary", _summary);
            // Range text uses "MMM dd,yyyy" without a fixed culture, so month abbreviations follow
            // the current culture. The SQL dates above use the invariant culture instead.
            SetDiscreteParameterValue("dateDisplay", "Date Range: " + from.ToString("MMM dd,yyyy") + " to " + to.ToString("MMM dd,yyyy"));
            SetDiscreteParameterValue("IsVehicle", _isvehicle);

            // Every path that reaches this point returns true.
            return true;
        }
    }//end of class
}//end of namespace
