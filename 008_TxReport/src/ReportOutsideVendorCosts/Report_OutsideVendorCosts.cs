/*
 * Builds the outside vendor costs report. The constructor stores the date range, vendor filter,
 * part-only flag and company list, and CustomizeReport later turns them into report parameters and
 * a SQL query whose result replaces ReportDataSet. The query takes repair orders dated in the
 * range and adds each order's net parts cost to one of its vendor lines. It keeps only orders
 * whose repair site has CD41_OUT = 1, whose RO01_VDATE is null and whose truck or unit carries the
 * MI flag. The query is expanded through UnionQuery over the chosen companies and then run against
 * dbCompany.
 */
using System;

namespace TxReport.ReportOutsideVendorCosts
{
    public class Report_OutsideVendorCosts:ReportBase.TxReport
    {
        #region Constructors

        /// <summary>
        /// A vendors value of "--" means every vendor. Any other value is matched as one exact code
        /// against VE01_CODE.
        /// </summary>
        public Report_OutsideVendorCosts(DateTime dateFrom, DateTime dateTo, string vendors, bool PartOnly,
            string[] companies)
        {
            CrystalReport = new CrystalReport_OutsideVendorCosts();
            ReportDataSet = new DataSet_OutsideVendorCosts();
            ReportFileName = "CrystalReport_OutsideVendorCosts.rpt";
            _companies = companies;
            _dtFrom = dateFrom;
            _dtTo = dateTo;
            _strVendors = vendors;
            _bPartOnly = PartOnly;
        }

        #endregion

        #region Overrides of TxReport

        /// <summary>
        /// Sets the parameters first, then runs the query and replaces ReportDataSet with its
        /// result. It returns true on every path that reaches the end.
        /// </summary>
        public override bool CustomizeReport()
        {
            var strRange = _dtFrom.ToShortDateString() + " - " + _dtTo.ToShortDateString();

            var strUser = MelveZo.User.strUserId + " " + DateTime.Today.ToShortDateString() + " " +
                          DateTime.Now.ToShortTimeString();


            var strVendors = _strVendors == "--" ? "All Vendors" : "Selected Vendor";

            SetDiscreteParameterValue("DateRange", strRange);
            SetDiscreteParameterValue("Company", new TxObjects.TxCompany(true).Name.Trim());
            SetDiscreteParameterValue("User", strUser);
            // With companies { "A", "B" } the report shows "A, B".
            SetDiscreteParameterValue("Companies", string.Join(", ", _companies));
            SetDiscreteParameterValue("Vendors", strVendors);
            // PartOnly reaches the report only as a parameter. The query returns the same rows
            // whatever its value.
            SetDiscreteParameterValue("PartOnly", _bPartOnly);

            // Dates are written as yyyyMMdd, which SQL Server reads the same under any language
            // or date format; both bounds are inclusive.
            var strDates = @"DECLARE @date1 smalldatetime
                DECLARE @date2 smalldatetime
                SET @date1 = '" + _dtFrom.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + @"'
                SET @date2 = '" + _dtTo.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' ";

            // The order's parts total (RO03) is added to its first vendor line only, so an order
            // with several vendor lines counts its parts once.
            var strSQL = @" SELECT 
	                RO01_NUMBER, 
	                RO01_SDTE, 
	                RO01_TRUK, 
	                RO01_CONT, 
	                CD40_DESC, 
	                TR01_DESC, 
	                RO05_DESC, 
	                isnull(RO05_COST,0) -isnull(RO05_WARRCRED,0) + case when ROW_NUMBER() OVER (PARTITION BY RO01_ID ORDER BY RO05_ID) = 1 then isnull(RO03_TCOST,0) else 0 end as RO05_COST,
	                RO03_TCOST, 
	                RO05_RSITE, 
	                VE01_NAME,
                    @COMPANYCODE as SY03_CODE
                FROM 
                (
	                SELECT 
		                * 
	                FROM 
		                @TRUXDB.dbo.RO01 
	                WHERE 
		                RO01_SDTE >= @date1 AND 
		                RO01_SDTE <= @date2
                )RO01
                LEFT OUTER JOIN 
                (
	                SELECT 
		                SUM(ISNULL(RO03_TCOST,0.00)-ISNULL(RO03_WARRCRED,0.00)-ISNULL(RO03_CORECRED,0.00)) AS RO03_TCOST, 
		                RO03_ROID 
	                FROM 
		                @TRUXDB.dbo.RO03 
	                GROUP BY 
		                RO03_ROID
                )RO03 ON RO03_ROID = RO01_ID
                LEFT OUTER JOIN @TRUXDB.dbo.CD40 ON RO01_REPRSN = CD40_CODE
                LEFT OUTER JOIN @TRUXDB.dbo.TR01 ON TR01_NUMB = RO01_TRUK
                LEFT OUTER JOIN @TRUXDB.dbo.ci01 ON CI01_UNIT = RO01_CONT
                LEFT OUTER JOIN @TRUXDB.dbo.RO05 ON RO05_ROID = RO01_ID
                LEFT OUTER JOIN @TRUXDB.dbo.VE01 ON VE01_CODE = RO05_RSITE 
                INNER JOIN @TRUXDB.dbo.CD41 ON CD41_CODE = RO01_REPSITE";

            var strWhere = " WHERE ";

            // Single quotes in the vendor code are doubled so that the value stays inside one
            // string literal. For example, AB'C becomes 'AB''C'.
            if (_strVendors != "--")
            {
                // ISNULL turns a missing vendor row into '', so an order without a matching vendor
                // line fails this test and drops out.
                strWhere = strWhere + " ISNULL(VE01_CODE,'') = '" + (_strVendors ?? "").Replace("'", "''") + "' AND ";
            }

            // TR01 and CI01 come from left joins. If an order has no matching truck and no
            // matching unit, both flags are NULL and the order is excluded.
            strWhere = strWhere + @"CD41_OUT = 1 " +
                       @"AND RO01_VDATE IS NULL " +
                       @"AND (TR01_MI = 1 OR CI01_MI = 1)";

            strSQL = strSQL + strWhere;

            // The date declarations are passed separately from the SELECT, together with the
            // company list.
            strSQL = MelveZo.CommonUtility.UnionQuery(strDates, strSQL, "", _companies, true);

            // The result table is named RO05.
            ReportDataSet = dbCompany.GetDataSet(strSQL, "RO05");

            return true;
        }

        #endregion

        #region Private Fields

        private readonly bool _bPartOnly;
        private readonly string[] _companies;
        private readonly string _strVendors;
        private DateTime _dtFrom;
        private DateTime _dtTo;

        #endregion
    }
}
