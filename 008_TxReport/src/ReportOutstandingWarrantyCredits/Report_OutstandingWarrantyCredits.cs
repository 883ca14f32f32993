/*
 * Builds a Crystal report of repair-order warranty and core credits that are flagged but not yet
 * processed, for a date range and a set of vendors. The constructor only stores the inputs and
 * attaches the report and an empty dataset. CustomizeReport must then be called: it sets the
 * header parameters, checks the vendor list with VendorLiteralList, runs one SQL query and
 * replaces the dataset with the result.
 */
using CrystalDecisions.CrystalReports.Engine;
using System;
using System.Text.RegularExpressions;
using TxObjects;
using TxReport.ReportBase;
using MelveZo;

namespace TxReport.ReportOutstandingWarrantyCredits
{
	public class Report_OutstandingWarrantyCredits : TxReport.ReportBase.TxReport
	{
		DateTime _dtFrom;
		DateTime _dtTo;
		/// <summary>
		/// Vendor codes as single-quoted, comma-separated SQL literals; any tilde characters are
		/// stripped before the list is checked and used.
		/// </summary>
		string _strVendors;
        /// <summary>
        /// Display text for the VENDORLIST header parameter only; it never reaches the query.
        /// </summary>
        string _vendorNames;

        public Report_OutstandingWarrantyCredits(DateTime dateFrom, DateTime dateTo, string vendors, string vendorNames)
        {
            this.CrystalReport = new CrystalReport_OutstandingWarrantyCredits();
            this.ReportDataSet = new DataSet_OutstandingWarrantyCredits();
            this.ReportFileName = "CrystalReport_OutstandingWarrantyCredits.rpt";
            _dtFrom = dateFrom;
            _dtTo = dateTo;
            _strVendors = vendors;
            _vendorNames = vendorNames;
        }

		public override bool CustomizeReport()
		{
            // Both dates use the current culture's short date pattern, here and again inside the
            // SQL text below.
            string strDateRange = _dtFrom.ToShortDateString() + " - " + _dtTo.ToShortDateString();
            // Header text made of the user id, today's date and the current time, separated by
            // spaces.
            string strCustomText = User.strUserId + " " + System.DateTime.Today.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();
            // Throws ArgumentException before any parameter is set if the stripped list is null or
            // is not a quoted list.
            string strVendors = VendorLiteralList(_strVendors.Replace("~",""));
            SetDiscreteParameterValue("DATERANGE", strDateRange);
            SetDiscreteParameterValue("COMPANY", new TxCompany(true).Name.Trim());
            SetDiscreteParameterValue("USER", strCustomText);
            SetDiscreteParameterValue("VENDORLIST", _vendorNames);

            // Three branches share one column layout: parts, in-house labor and outside labor.
            // Each keeps only repair orders with no void date, a start date in the range and a
            // vendor code in the list, and a missing vendor is compared as an empty string. A row
            // needs its warranty flag set and its warranty-processed flag clear; parts also
            // qualify through the core flags. Labor hours sum, per labor line, each RO06 entry's
            // minutes divided by 60, rounded to two decimals, times cd37_prod; for example 90
            // minutes with cd37_prod 1 gives 1.50 hours. UNION drops fully identical rows.
            string strSQLSelect = @" DECLARE @date1 smalldatetime
                            DECLARE @date2 smalldatetime
                            SET @date1 = '" + _dtFrom.ToShortDateString() + @"'
                            SET @date2 = '" + _dtTo.ToShortDateString() + @"'

                            SELECT 'Parts' AS [TYPE], RO01_NUMBER AS RONUMBER, CD44_DESC AS SUBSYSTEM, RO01_SDTE AS STARTDATE, RO01_EDTE AS ENDDATE, PT01_DESC AS PART,
	                            RO03_TCOST AS COST, isnull(VE01_NAME,'NO VENDOR') AS VENDOR, '' AS INVOICE, RO03_WARR AS WARRANTY, RO03_WARRCRED AS WARRCRED, RO03_CORE AS CORE,
	                            RO03_CORECRED AS CORECRED, RO03_REFN AS REFERENCE
                            FROM RO03
                            INNER JOIN (select * from RO01 where RO01_VDATE is null)RO01 ON RO01_ID=RO03_ROID
                            INNER JOIN CD44 ON CD44_CODE=RO03_REPID
                            INNER JOIN PT01 ON PT01_NUMBER=RO03_PART
                            LEFT OUTER JOIN VE01 ON VE01_CODE=RO03_VEND
                            WHERE RO01_SDTE BETWEEN @date1 AND @DATE2 AND isnull(VE01_CODE,'') IN (" + strVendors + @") AND
	                            ((ISNULL(RO03_WARR,CAST(0 AS BIT))=1 AND ISNULL(RO03_WARRPRO, CAST(0 AS BIT))=0) OR (ISNULL(RO03_CORE, CAST(0 AS BIT))=1 AND ISNULL(RO03_COREPRO,CAST(0 AS BIT))=0))
                            	
                            UNION

                             SELECT 'Labor' AS [TYPE], RO01_NUMBER AS RO01_NUMBER, CD44_DESC AS SUBSYSTEM, RO01_SDTE AS STARTDATE, RO01_EDTE AS ENDDATE, '' AS PART,
                                dbo.fn_GetCost('EC01',RO04_MECH,RO01_SDTE) * ro06.hrs AS COST, isnull(VE01_NAME,'NO VENDOR') AS VENDOR, '' AS INVOICE, RO04_WARR AS WARRANTY, RO04_WARRCRED AS WARRCRED, CAST(0 AS BIT) AS CORE,
                                0.00 AS CORECRED, RO04_REFN AS REFERENCE
                            FROM RO04
                            INNER JOIN (select * from RO01 where RO01_VDATE is null)RO01 ON RO01_ID=RO04_ROID
                            INNER JOIN CD44 ON CD44_CODE=RO04_RCODE
                            LEFT OUTER JOIN VE01 ON VE01_CODE=RO04_VEND
                            left outer join (select ro06_laborid, sum(cast(cast(DATEDIFF(MINUTE,ro06_stim,ro06_etim) as decimal(18,2)) / 60.00 as decimal(18,2)) * cd37_prod) as hrs 
                                             from RO06 
                                             inner join cd37 on cd37_code = ro06_lcode
                                             group by ro06_laborid)ro06 on RO06_LABORID=RO04_ID
                            WHERE RO01_SDTE BETWEEN @DATE1 AND @DATE2 AND ISNULL(VE01_CODE,'') IN (" + strVendors + @") AND
	                            (ISNULL(RO04_WARR,CAST(0 AS BIT))=1 AND ISNULL(RO04_WARRPRO,CAST(0 AS BIT))=0)
                            	
                            UNION

                            SELECT 'Outside Labor' AS [TYPE], RO01_NUMBER AS RONUMBER, '' AS SUBSYSTEM, RO01_SDTE AS STARTDATE, RO01_EDTE AS ENDDATE, '' AS PART,
	                            RO05_COST AS COST, isnull(VE01_NAME,'NO VENDOR') AS VENDOR, RO05_INVC AS INVOICE, RO05_WARR AS WARRANTY, RO05_WARRCRED AS WARRCRED, CAST(0 AS BIT) AS CORE,
	                            0.00 AS CORECRED, RO05_REFN AS REFERENCE
                            FROM RO05
                            INNER JOIN (select * from RO01 where RO01_VDATE is null)RO01 ON RO01_ID=RO05_ROID
                            INNER JOIN VE01 ON VE01_CODE=RO05_RSITE
                            WHERE RO01_SDTE BETWEEN @date1 AND @date2 AND ISNULL(VE01_CODE,'') IN (" + strVendors + @") AND
	                            (ISNULL(RO05_WARR,CAST(0 AS BIT))=1 AND ISNULL(RO05_WARRPRO,CAST(0 AS BIT))=0)";

            // Replaces the empty dataset from the constructor with the query result, held in a
            // table named CREDITS.
            this.ReportDataSet = dbCompany.GetDataSet(strSQLSelect, "CREDITS");

            return true;
        }

        /// <summary>
        /// Returns the list unchanged once it matches; it neither builds nor escapes anything
        /// itself.
        /// </summary>
        private static string VendorLiteralList(string list)
        {
            // Accepts one or more single-quoted items separated by commas, with optional
            // whitespace around them, and inside an item a quote only as a doubled pair. For
            // example 'A1', 'B''X' passes, while an empty string, an unquoted A1 or a trailing
            // comma is rejected.
            if (list == null || !Regex.IsMatch(list, @"\A\s*'(?:[^']|'')*'(?:\s*,\s*'(?:[^']|'')*')*\s*\z"))
                throw new ArgumentException("Vendor list must be a comma-separated list of quoted codes.", "vendors");
            return list;
        }
	}
}
