/*
 * Builds the data for the surcharge report. The constructor stores which kinds of rows to produce.
 * CustomizeReport sets the report parameters, picks one of two SQL builders by the current
 * software type, runs the text through dbCompany and makes the resulting DataSet the report's
 * data. GetSqlStringH reads SP01/SP03 rows and reports per customer and per site. GetSqlStringW
 * reads SP01LF/SP02LF rows, per customer only, using each code's latest row effective on or before
 * the current date. Both tag rows with a TYPE letter: 'I' for surcharges that apply, 'E' for those
 * that don't, and 'Z' for customers exempt from every surcharge.
 */
namespace TxReport.ReportSurchargeReport
{
	public class Report_SurchargeReport : TxReport.ReportBase.TxReport
	{
		/// <summary>
		/// When set, the queries emit TYPE 'I' rows: default surcharges the customer has no link
		/// row for, plus non-default surcharges it is linked to.
		/// </summary>
		private bool _included;

		/// <summary>
		/// When set, TYPE 'E' rows are emitted: default surcharges the customer is linked to, plus
		/// non-default surcharges it has no link row for. These follow the 'I' rows through UNION
		/// ALL when both flags are on.
		/// </summary>
		private bool _excluded;

		/// <summary>
		/// When false, closed customers (CM03_CDTE set) are filtered out, and in the site-aware
		/// query so are ended sites (CM04_EDTE set). The value is also passed to the report as the
		/// IncludeClosedCustomers parameter.
		/// </summary>
		private bool _includeClosedCustomers;

		/// <summary>
		/// Spliced as-is inside IN (...) lists. GetSqlStringH compares it with SP01_ID and
		/// GetSqlStringW with SP01LF_CODE, so its content has to match the column the active
		/// builder uses. The exempt-from-all queries don't use it.
		/// </summary>
		private string _surcharges;

		/// <summary>
		/// Takes priority over _included and _excluded: when set, both builders return only 'Z'
		/// rows.
		/// </summary>
		private bool _bExcludedFromAll;


		/// <summary>
		/// Only stores the choices; no query runs until CustomizeReport.
		/// </summary>
		public Report_SurchargeReport(bool bInclude, bool bExcluded, string strSurcharge, bool bExcludedFromAll, bool includeClosed)
		{
			this.CrystalReport = new TxReport.ReportSurchargeReport.CrystalReport_SurchargeReport();
			this.ReportDataSet = new TxReport.ReportSurchargeReport.DataSet_SurchargeReport();
			base.ReportFileName = "CrystalReport_SurchargeReport.rpt";
			this.bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportSurchargeReport;
			base.TopMargin = 500;
			base.ReportOrientation = TxReport.ReportBase.TxReportOrientation.Portrait;
			this._included = bInclude;
			this._excluded = bExcluded;
			this._surcharges = strSurcharge;
			this._bExcludedFromAll = bExcludedFromAll;
			this._includeClosedCustomers = includeClosed;
		}

		/// <summary>
		/// The User parameter is the user id, today's short date and the current short time joined
		/// by spaces. Every path shown returns true, and any exception from the query is not caught
		/// here.
		/// </summary>
		public override bool CustomizeReport()
		{
			bool bShowSite = false;
			string sqlStringW = "";
			string strUserInfo = string.Concat(MelveZo.User.strUserId, " ", System.DateTime.Today.ToShortDateString(), " ", System.DateTime.Now.ToShortTimeString());
			base.SetDiscreteParameterValue("Company", (new TxObjects.TxCompany(true)).Name);
			base.SetDiscreteParameterValue("User", strUserInfo);
			base.SetDiscreteParameterValue("IncludeClosedCustomers", this._includeClosedCustomers);
			// Any software type other than Haul_iT takes the customer-only SP01LF query. Haul_iT
			// takes the site-aware SP01 query and turns on the ShowSite parameter.
			if (MelveZo.User.iHaulIt != (int)MelveZo.User.SoftwareType.Haul_iT)
			{
				sqlStringW = this.GetSqlStringW();
			}
			else
			{
				sqlStringW = this.GetSqlStringH();
				bShowSite = true;
			}
			base.SetDiscreteParameterValue("ShowSite", bShowSite);
			// A plain DataSet replaces the typed one set in the constructor, and the rows are
			// loaded under the table name SP01. The text runs as one batch, so in the
			// exempt-from-all case the DECLARE and the @sCount assignment run before the final
			// SELECT.
			System.Data.DataSet dataSet = new System.Data.DataSet();
			this.dbCompany.GetTableIntoDataSet(dataSet, "SP01", sqlStringW);
			this.ReportDataSet = dataSet;
			return true;
		}

		/// <summary>
		/// Both the 'I' and 'E' parts start from one row per customer (site NULL) plus one row per
		/// site from CM04, so each surcharge is reported at customer level and at each site. An
		/// SP03 link reverses a surcharge's default: for SP01_DEFA = 1 a link means excluded, and
		/// for SP01_DEFA = 0 it means included. Sites are compared through ISNULL(...,0), so a
		/// customer-level row only matches a link whose site is NULL or 0.
		/// </summary>
		private string GetSqlStringH()
		{
			string strSQL = "";
			string strCustomerWhere = "";
			string strSiteWhere = "";
			if (!this._bExcludedFromAll)
			{
				if (!this._includeClosedCustomers)
				{
					// The two filters are set together. The second 'I' subquery reuses
					// strSiteWhere with WHERE turned into AND, so it ends in WHERE CM03_CDTE IS
					// NULL AND CM04_EDTE IS NULL. A customer-level link still passes there,
					// because its CM04 join yields NULL.
					strCustomerWhere = " WHERE CM03_CDTE IS NULL ";
					strSiteWhere = " WHERE CM04_EDTE IS NULL ";
				}
				if (this._included)
				{
					// First half: active default surcharges from the list, crossed with every
					// customer and site and kept where no SP03 link exists. Second half: active
					// non-default surcharges from the list that have an SP03 link, with the site's
					// name and address preferred over the customer's through ISNULL.
					strSQL = string.Concat(strSQL, "\r\n                    SELECT DISTINCT CM03_CUST, CM04_SITE, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_STAT, SCHID AS SP01_ID, SP01_NAME, 'I' AS [TYPE], SP01_DEFA, SP01_PERCENT, SP01_FLAT, SP01_CODE FROM \r\n                    (SELECT CM03_CUST, CM04_SITE, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_STAT, S1.SP01_ID AS SCHID, C.SP03_CUST, SP01_NAME, SP01_DEFA, SP01_PERCENT, SP01_FLAT, SP01_CODE FROM \r\n                    (SELECT CM03_CUST, NULL AS CM04_SITE, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_STAT FROM CM03 ", strCustomerWhere, "\r\n                    UNION ALL \r\n                    SELECT CM04_CUST AS CM03_CUST, CM04_SITE, CM04_NAME AS CM03_NAME, CM04_ADD2 AS CM03_ADD1, CM04_CITY AS CM03_CITY, CM04_STAT AS CM03_STAT FROM CM04 ", strSiteWhere, ")CS \r\n                    CROSS JOIN (SELECT * FROM SP01 WHERE SP01_DEFA = 1 AND SP01_ACTIVE = 1 AND SP01_ID IN (", this._surcharges, ")) S1             \r\n                    LEFT OUTER JOIN (SELECT SP03_CUST, SP03_SITE, SP03_LINK FROM dbo.SP03 INNER JOIN dbo.SP01 ON SP01_ID = SP03_LINK AND SP01_DEFA = 1 )C \r\n                    ON C.SP03_LINK = S1.SP01_ID AND C.SP03_CUST = CM03_CUST AND ISNULL(C.SP03_SITE, 0) = ISNULL(CM04_SITE,0) \r\n                    )UU WHERE SP03_CUST IS NULL       \r\n                    UNION ALL             \r\n                    SELECT DISTINCT CM03_CUST, CM04_SITE, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_STAT, SCHID AS SP01_ID, SP01_NAME, 'I' AS [TYPE], SP01_DEFA, SP01_PERCENT, SP01_FLAT, SP01_CODE FROM (             \r\n                    SELECT SP03_CUST AS CM03_CUST, SP03_SITE AS CM04_SITE, ISNULL(CM04_NAME, CM03_NAME) AS CM03_NAME, ISNULL(CM04_ADD2, CM03_ADD1) AS CM03_ADD1, ISNULL(CM04_CITY, CM03_CITY) AS CM03_CITY, \r\n                    ISNULL(CM04_STAT, CM03_STAT) AS CM03_STAT, SP03_LINK AS SCHID, SP01_NAME, SP01_DEFA, SP01_PERCENT, SP01_FLAT, SP01_CODE FROM dbo.SP03             \r\n                    INNER JOIN dbo.SP01 ON SP01_ID = SP03_LINK AND SP01_DEFA = 0 AND SP01_ACTIVE = 1 AND SP01_ID IN (", this._surcharges, ") \r\n                    LEFT OUTER JOIN CM03 ON CM03_CUST = SP03_CUST \r\n                    LEFT OUTER JOIN CM04 ON CM04_CUST = SP03_CUST AND CM04_SITE = SP03_SITE ", strCustomerWhere, strSiteWhere.Replace("WHERE", " AND "), "\r\n                    )UU");
				}
				if (this._excluded)
				{
					if (!this._included)
					{
						strSQL = (strSQL == null ? "" : strSQL);
					}
					else
					{
						// With both flags set, the 'E' rows follow the 'I' rows in one statement.
						// Both parts list the same thirteen columns in the same order, which UNION
						// ALL needs.
						strSQL = string.Concat(strSQL, " UNION ALL ");
					}
					// Mirror of the 'I' query. Default surcharges are kept where an SP03 link
					// exists (SP03_CUST IS NOT NULL). Non-default surcharges are crossed with
					// every customer and site and kept where no link exists.
					strSQL = string.Concat(strSQL, "\r\n                    SELECT DISTINCT CM03_CUST, CM04_SITE, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_STAT, SCHID AS SP01_ID, SP01_NAME, 'E' AS [TYPE], SP01_DEFA, SP01_PERCENT, SP01_FLAT, SP01_CODE FROM \r\n                    (SELECT CM03_CUST, CM04_SITE, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_STAT, S1.SP01_ID AS SCHID, C.SP03_CUST, SP01_NAME, SP01_DEFA, SP01_PERCENT, SP01_FLAT, SP01_CODE FROM \r\n                    (SELECT CM03_CUST, NULL AS CM04_SITE, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_STAT FROM CM03 ", strCustomerWhere, "\r\n                    UNION ALL \r\n                    SELECT CM04_CUST AS CM03_CUST, CM04_SITE, CM04_NAME AS CM03_NAME, CM04_ADD2 AS CM03_ADD1, CM04_CITY AS CM03_CITY, CM04_STAT AS CM03_STAT FROM CM04 ", strSiteWhere, ")CS \r\n                    CROSS JOIN (SELECT * FROM SP01 WHERE SP01_DEFA = 1 AND SP01_ACTIVE = 1 AND SP01_ID IN (", this._surcharges, ")) S1             \r\n                    LEFT OUTER JOIN (SELECT SP03_CUST, SP03_SITE, SP03_LINK FROM dbo.SP03 INNER JOIN dbo.SP01 ON SP01_ID = SP03_LINK AND SP01_DEFA = 1 )C \r\n                    ON C.SP03_LINK = S1.SP01_ID AND C.SP03_CUST = CM03_CUST AND ISNULL(C.SP03_SITE, 0) = ISNULL(CM04_SITE,0) \r\n                    )UU WHERE SP03_CUST IS NOT NULL       \r\n                    UNION ALL             \r\n                    SELECT DISTINCT CM03_CUST, CM04_SITE, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_STAT, S1.SP01_ID AS SCHID, SP01_NAME, 'E' AS [TYPE], SP01_DEFA, SP01_PERCENT, SP01_FLAT, SP01_CODE FROM \r\n                    (SELECT CM03_CUST, NULL AS CM04_SITE, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_STAT FROM CM03 ", strCustomerWhere, "\r\n                    UNION ALL \r\n                    SELECT CM04_CUST AS CM03_CUST, CM04_SITE, CM04_NAME AS CM03_NAME, CM04_ADD2 AS CM03_ADD1, CM04_CITY AS CM03_CITY, CM04_STAT AS CM03_STAT FROM CM04 ", strSiteWhere, ")CS \r\n                    CROSS JOIN (SELECT * FROM SP01 WHERE SP01_DEFA = 0 AND SP01_ACTIVE = 1 AND SP01_ID IN (", this._surcharges, ")) S1             \r\n                    LEFT OUTER JOIN (SELECT SP03_CUST, SP03_SITE, SP03_LINK FROM dbo.SP03 INNER JOIN dbo.SP01 ON SP01_ID = SP03_LINK AND SP01_DEFA = 0 )C \r\n                    ON C.SP03_LINK = S1.SP01_ID AND C.SP03_CUST = CM03_CUST AND ISNULL(C.SP03_SITE, 0) = ISNULL(CM04_SITE,0) \r\n                    WHERE SP03_CUST IS NULL ");
				}
			}
			else
			{
				// @sCount holds the number of active surcharges. For each customer or site, the
				// inner query adds the active default surcharges it has SP03 links for to the
				// active non-default ones it has no link for. Only those whose sum equals @sCount
				// are returned, with the fixed id 999999. Example: with active defaults A and B
				// and non-default C, a customer linked to A and B but not C sums 2 + 1 = 3 and is
				// listed; if it is also linked to C, the sum is 2 and it is dropped.
				strSQL = string.Concat(strSQL, "  declare @sCount int\r\n                            select @sCount = COUNT(*) from SP01 where SP01_ACTIVE = 1\r\n                             select sp03_cust as cm03_cust, sp03_site as cm04_site, ISNULL(CM04_NAME, CM03_NAME) AS CM03_NAME, ISNULL(CM04_ADD2, CM03_ADD1) AS CM03_ADD1, \r\n\t\t\t\t\t\t\tISNULL(CM04_CITY, CM03_CITY) as CM03_CITY, ISNULL(CM04_STAT, CM03_STAT) AS CM03_STAT, 999999 as sp01_id, 'EXEMPT FROM ALL' as SP01_NAME, 'Z' as [TYPE],\r\n\t                                null as sp01_defa, null as sp01_percent, null as sp01_flat, null as sp01_code \r\n                                from\r\n                                (\r\n\t                                select SUM(cnt) as s, sp03_cust, SP03_SITE from\r\n\t                                (\r\n\t\t                                select COUNT(*) as cnt, SP03_CUST, SP03_SITE \r\n\t\t                                from sp03\r\n\t\t                                inner join sp01 on SP03_LINK=SP01_ID where SP01_DEFA=1 and SP01_ACTIVE=1 group by sp03_cust, sp03_site\r\n\t\t                                union all\r\n\t\t                                select COUNT(*) as cnt, CM03_CUST as sp03_cust, cm04_site as sp03_site\r\n\t\t                                from (SELECT CM03_CUST, NULL AS CM04_SITE FROM CM03", (this._includeClosedCustomers ? "" : " where CM03_CDTE IS NULL"), "\r\n\t\t\t\t\t\t\t\t\t\t\t  UNION ALL \r\n\t\t\t\t\t\t\t\t\t\t\t  SELECT CM04_CUST AS CM03_CUST, CM04_SITE FROM CM04", (this._includeClosedCustomers ? "" : " where CM04_EDTE IS NULL"), "\r\n\t\t\t\t\t\t\t\t\t\t)cm03\r\n\t\t                                cross join (select * from SP01 where SP01_DEFA=0 and SP01_ACTIVE=1)sp01\r\n\t\t                                left outer join SP03 on SP03_CUST=CM03_CUST and ISNULL(CM04_SITE, 0) = ISNULL(SP03_SITE, 0) AND SP03_LINK=sp01_id\r\n\t\t                                where SP03_CUST is null\r\n\t\t                                group by cm03_cust, cm04_site\r\n\t                                )arg\r\n\t                                group by sp03_cust, sp03_site\r\n                                )arg2\r\n                                left outer join cm03 on CM03_CUST = SP03_CUST\r\n\t\t\t\t\t\t\t\tleft outer join cm04 on CM04_CUST = SP03_CUST AND CM04_SITE = SP03_SITE \r\n\t\t\t\t\t\t\t\twhere s=@sCount");
			}
			return strSQL;
		}

		/// <summary>
		/// Works at customer level only, so CM04_SITE is NULL in every row. Each code resolves to
		/// the row with the latest SP01LF_EFFD not after GETDATE(): a grouped subquery finds that
		/// date per code and is joined back to SP01LF on code and date. SP01LF_TYPE 0 puts the rate
		/// in SP01_PERCENT and type 1 puts it in SP01_FLAT; any other type leaves both NULL.
		/// </summary>
		private string GetSqlStringW()
		{
			string strSQL = "   ";
			if (!this._bExcludedFromAll)
			{
				if (this._included)
				{
					// The outer SELECT * FROM ( opened here is closed by ')UA' at the end.
					// Whichever of the 'I' and 'E' branches runs first opens it, so at least one
					// of _included and _excluded must be set for the parentheses to balance.
					strSQL = string.Concat(strSQL, "\tSELECT * FROM (SELECT DISTINCT CM03_CUST, NULL AS CM04_SITE, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_STAT, SCHID AS SP01_ID, SP01LF_NAME AS SP01_NAME, 'I' AS [TYPE], SP01LF_DEFA AS SP01_DEFA, \r\n\t                SP01_PERCENT, SP01_FLAT, SP01LF_CODE AS SP01_CODE  FROM (      \r\n\t                SELECT CM03_CUST, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_STAT, S1.SP01LF_ID AS SCHID, CASE WHEN SP01LF_TYPE = 0 THEN SP01LF_RATE ELSE NULL END AS SP01_PERCENT, SP01LF_NAME, \r\n\t                CASE WHEN SP01LF_TYPE = 1 THEN SP01LF_RATE ELSE NULL END AS SP01_FLAT, SP01LF_CODE, SP02LF_CUST, SP01LF_DEFA FROM (SELECT * FROM CM03 ");
					if (!this._includeClosedCustomers)
					{
						strSQL = string.Concat(strSQL, " WHERE CM03_CDTE IS NULL ");
					}
					// First half keeps latest default codes with no SP02LF link for the customer,
					// where a link only counts if the code has an SP01LF row with SP01LF_DEFA = 1.
					// Second half lists codes linked through SP02LF whose latest row is
					// non-default, reporting SP01_DEFA as 0.
					strSQL = string.Concat(strSQL, ")CM03      \r\n\t                CROSS JOIN (SELECT S2.* FROM (SELECT SP01LF_CODE, MAX(SP01LF_EFFD) AS EFFD FROM SP01LF WHERE SP01LF_EFFD <= GETDATE() AND SP01LF_CODE IN (", this._surcharges, ") GROUP BY SP01LF_CODE)S1         \r\n\t\t\t\t\tLEFT OUTER JOIN SP01LF S2 ON S1.SP01LF_CODE = S2.SP01LF_CODE AND S1.EFFD = S2.SP01LF_EFFD) S1      \r\n\t                LEFT OUTER JOIN (SELECT SP02LF_CUST, SP02LF_LINK FROM SP02LF \r\n\t                INNER JOIN (SELECT * FROM SP01LF WHERE SP01LF_CODE IN (", this._surcharges, "))SP01LF ON SP01LF_CODE = SP02LF_LINK AND SP01LF_DEFA = 1)SP02LF ON SP02LF_CUST = CM03_CUST AND SP02LF_LINK = S1.SP01LF_CODE      \r\n\t                )UU WHERE SP01LF_DEFA = 1 AND SP02LF_CUST IS NULL       \r\n\t                UNION ALL      \r\n\t                SELECT DISTINCT CM03_CUST, NULL AS CM04_SITE, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_STAT, SCHID AS SP01_ID, SP01LF_NAME AS SP01_NAME, 'I' AS [TYPE], 0 AS SP01_DEFA, \r\n\t                SP01_PERCENT, SP01_FLAT, SP01LF_CODE AS SP01_CODE FROM (      \r\n\t                SELECT SP02LF_CUST AS CM03_CUST, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_STAT, SP01LF_ID AS SCHID, CASE WHEN SP01LF_TYPE = 0 THEN SP01LF_RATE ELSE NULL END AS SP01_PERCENT, \r\n\t                SP01LF_NAME, CASE WHEN SP01LF_TYPE = 1 THEN SP01LF_RATE ELSE NULL END AS SP01_FLAT, SP01LF_CODE FROM SP02LF \r\n                    INNER JOIN CM03 ON SP02LF_CUST = CM03_CUST ");
					if (!this._includeClosedCustomers)
					{
						// The closed-customer test sits in the INNER JOIN condition here, so links
						// of closed customers drop out of the second half.
						strSQL = string.Concat(strSQL, " AND CM03_CDTE IS NULL ");
					}
					strSQL = string.Concat(strSQL, "INNER JOIN (SELECT S2.* FROM (SELECT SP01LF_CODE, MAX(SP01LF_EFFD) AS EFFD FROM SP01LF WHERE SP01LF_EFFD <= GETDATE() AND SP01LF_CODE IN (", this._surcharges, ") GROUP BY SP01LF_CODE)S1         \r\n\t\t\t\t\tLEFT OUTER JOIN SP01LF S2 ON S1.SP01LF_CODE = S2.SP01LF_CODE AND S1.EFFD = S2.SP01LF_EFFD)SP01LF ON SP01LF_CODE = SP02LF_LINK AND SP01LF_DEFA = 0)UU ");
				}
				if (this._excluded)
				{
					if (!this._included)
					{
						// When only 'E' rows are requested, this opens the outer wrapper that
						// ')UA' closes.
						strSQL = string.Concat(strSQL, "SELECT * FROM (");
					}
					else
					{
						strSQL = string.Concat(strSQL, " UNION ALL ");
					}
					// 'E' rows: first, latest default codes the customer is linked to through
					// SP02LF; then, latest non-default codes with no SP02LF link. The last part
					// closes its own subquery with ')AA'.
					strSQL = string.Concat(strSQL, "SELECT DISTINCT CM03_CUST, NULL AS CM04_SITE, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_STAT, SCHID AS SP01_ID, SP01LF_NAME AS SP01_NAME, 'E' AS [TYPE], SP01LF_DEFA AS SP01_DEFA, SP01_PERCENT, SP01_FLAT, SP01LF_CODE AS SP01_CODE  FROM (      \r\n                    SELECT CM03_CUST, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_STAT, S1.SP01LF_ID AS SCHID, CASE WHEN SP01LF_TYPE = 0 THEN SP01LF_RATE ELSE NULL END AS SP01_PERCENT, SP01LF_NAME, \r\n                    CASE WHEN SP01LF_TYPE = 1 THEN SP01LF_RATE ELSE NULL END AS SP01_FLAT, SP01LF_CODE, SP02LF_CUST, SP01LF_DEFA FROM (SELECT * FROM CM03 ");
					if (!this._includeClosedCustomers)
					{
						strSQL = string.Concat(strSQL, " WHERE CM03_CDTE IS NULL ");
					}
					strSQL = string.Concat(strSQL, ")CM03      \r\n                    CROSS JOIN (SELECT S2.* FROM (SELECT SP01LF_CODE, MAX(SP01LF_EFFD) AS EFFD FROM SP01LF WHERE SP01LF_EFFD <= GETDATE() AND SP01LF_CODE IN (", this._surcharges, ") GROUP BY SP01LF_CODE)S1         \r\n                    LEFT OUTER JOIN SP01LF S2 ON S1.SP01LF_CODE = S2.SP01LF_CODE AND S1.EFFD = S2.SP01LF_EFFD) S1      \r\n                    LEFT OUTER JOIN (SELECT SP02LF_CUST, SP02LF_LINK FROM SP02LF \r\n                    INNER JOIN (SELECT * FROM SP01LF WHERE SP01LF_CODE IN (", this._surcharges, "))SP01LF ON SP01LF_CODE = SP02LF_LINK AND SP01LF_DEFA = 1)SP02LF ON SP02LF_CUST = CM03_CUST AND SP02LF_LINK = S1.SP01LF_CODE      \r\n                    )UU WHERE SP01LF_DEFA = 1 AND SP02LF_CUST IS NOT NULL       \r\n                    UNION ALL      \r\n                    SELECT DISTINCT CM03_CUST, NULL AS CM04_SITE, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_STAT, SCHID AS SP01_ID, SP01LF_NAME AS SP01_NAME, 'E' AS [TYPE], 0 AS SP01_DEFA, SP01_PERCENT, SP01_FLAT, SP01LF_CODE AS SP01_CODE FROM (      \r\n                    SELECT CM03_CUST, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_STAT, SP01LF_ID AS SCHID, SP01LF_NAME, CASE WHEN SP01LF_TYPE = 0 THEN SP01LF_RATE ELSE NULL END AS SP01_PERCENT, \r\n                    CASE WHEN SP01LF_TYPE = 1 THEN SP01LF_RATE ELSE NULL END AS SP01_FLAT, SP01LF_CODE, SP01LF_DEFA FROM (SELECT * FROM CM03 ");
					if (!this._includeClosedCustomers)
					{
						strSQL = string.Concat(strSQL, " WHERE CM03_CDTE IS NULL ");
					}
					strSQL = string.Concat(strSQL, ")CM03      \r\n                    CROSS JOIN (SELECT S2.* FROM (SELECT SP01LF_CODE, MAX(SP01LF_EFFD) AS EFFD FROM SP01LF WHERE SP01LF_EFFD <= GETDATE() AND SP01LF_CODE IN (", this._surcharges, ") GROUP BY SP01LF_CODE)S1         \r\n                    LEFT OUTER JOIN SP01LF S2 ON S1.SP01LF_CODE = S2.SP01LF_CODE AND S1.EFFD = S2.SP01LF_EFFD)S1\r\n                    LEFT OUTER JOIN (SELECT SP02LF_CUST, SP02LF_LINK FROM SP02LF \r\n                    INNER JOIN (SELECT * FROM SP01LF WHERE SP01LF_CODE IN (", this._surcharges, "))SP01LF ON SP01LF_CODE = SP02LF_LINK AND SP01LF_DEFA = 0)SP02LF ON SP02LF_CUST = CM03_CUST AND SP02LF_LINK = S1.SP01LF_CODE \r\n                    WHERE SP01LF_DEFA = 0 AND SP02LF_CUST IS NULL )AA ");
				}
				// Closes the wrapper opened by whichever branch ran first.
				strSQL = string.Concat(strSQL, ")UA ");
			}
			else
			{
				// @sCount counts the latest row of every code with a nonzero rate, whatever
				// _surcharges holds. Each customer's sum adds its linked default codes with a
				// nonzero rate to the nonzero non-default codes it has no link for. A customer is
				// listed only when that sum reaches @sCount.
				strSQL = string.Concat(strSQL, " declare @sCount int\r\n                    select @sCount = COUNT(*) FROM SP01LF C INNER JOIN ( SELECT SP01LF_CODE, MAX(SP01LF_EFFD) AS EFFD FROM SP01LF WHERE SP01LF_EFFD <= GETDATE() GROUP BY SP01LF_CODE) D \r\n                    ON C.SP01LF_CODE = D.SP01LF_CODE AND C.SP01LF_EFFD = D.EFFD WHERE SP01LF_RATE <> 0\r\n\r\n                    select sp03_cust as cm03_cust, null as cm04_site, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_STAT,999999 as sp01_id, 'EXEMPT FROM ALL' as SP01_NAME,'Z' as [TYPE],\r\n                    null as sp01_defa, null as sp01_percent, null as sp01_flat, null as sp01_code \r\n                    from\r\n                    (\r\n                        select SUM(cnt) as s, sp03_cust from\r\n                        (\r\n                            select COUNT(*) as cnt, SP02LF_CUST as sp03_cust\r\n                            from sp02LF\r\n                            inner join (SELECT S2.* FROM (SELECT SP01LF_CODE, MAX(SP01LF_EFFD) AS EFFD FROM SP01LF WHERE SP01LF_EFFD <= GETDATE() GROUP BY SP01LF_CODE)S1         \r\n\t\t\t\t\t\t\tLEFT OUTER JOIN SP01LF S2 ON S1.SP01LF_CODE = S2.SP01LF_CODE AND S1.EFFD = S2.SP01LF_EFFD)sp01 on SP02LF_LINK = SP01LF_CODE\r\n                            where SP01LF_DEFA=1 and SP01LF_RATE <> 0\r\n                            group by sp02LF_cust\r\n                            union all\r\n                            select COUNT(*) as cnt, CM03_CUST as sp03_cust\r\n                            from cm03\r\n                            cross join (select * from (SELECT S2.* FROM (SELECT SP01LF_CODE, MAX(SP01LF_EFFD) AS EFFD FROM SP01LF WHERE SP01LF_EFFD <= GETDATE() GROUP BY SP01LF_CODE)S1         \r\n\t\t\t\t\t\t\tLEFT OUTER JOIN SP01LF S2 ON S1.SP01LF_CODE = S2.SP01LF_CODE AND S1.EFFD = S2.SP01LF_EFFD)SP01 where SP01LF_DEFA=0 and SP01LF_RATE <> 0)sp01\r\n                            left outer join SP02LF on SP02LF_CUST = CM03_CUST and SP02LF_LINK = SP01LF_CODE\r\n                            where SP02LF_CUST is null\r\n                            group by cm03_cust\r\n                        )arg\r\n                        group by sp03_cust\r\n                    )arg2\r\n                    INNER JOIN cm03 on CM03_CUST = SP03_CUST ");
				if (!this._includeClosedCustomers)
				{
					// Appended to the INNER JOIN condition before the final WHERE, so closed
					// customers are left out even when their counts match.
					strSQL = string.Concat(strSQL, " AND CM03_CDTE IS NULL ");
				}
				strSQL = string.Concat(strSQL, " where s=@sCount ");
			}
			return strSQL;
		}
	}
}
