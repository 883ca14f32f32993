/*
 * Supplies the data for the move-call exceptions report. The constructor picks the Crystal report,
 * its dataset, file name, margin and landscape layout, and keeps two caller-supplied SQL
 * fragments. CustomizeReport runs after construction: it sets the user and company parameters,
 * builds one query from those fragments, runs it against the company database and puts the result
 * in ReportDataSet.
 */
using System;
using System.Data;
using TxReport.ReportBase;
using CrystalDecisions.CrystalReports.Engine;


namespace TxReport.ReportMoveCallExceptions
{
	public class Report_MoveCallExceptions : TxReport.ReportBase.TxReport
	{
		/// <summary>
		/// A boolean SQL condition placed after WHERE on rm03. When it is empty, the query falls
		/// back to rm03_date is null.
		/// </summary>
		private string _sqlCallIDsFilter = "";
		/// <summary>
		/// A comma-separated ID list placed inside IN (...) for the route model and route plan
		/// rows. When it is empty, those rows are left out.
		/// </summary>
		private string _strRMRPCallIds = "";

		public Report_MoveCallExceptions(string sqlCallIDsFilter, string strRMRPCallIds)
		{
			CrystalReport = new CrystalReport_MoveCallExceptions();
			ReportDataSet = new Dataset_MoveCallExceptions();
			ReportFileName =  "CrystalReport_MoveCallExceptions.rpt";
            bDefaultReport = CustReport.bDefault_ReportMoveCallExceptions;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;

			_sqlCallIDsFilter = sqlCallIDsFilter;
			_strRMRPCallIds = strRMRPCallIds;
		}

		public override bool CustomizeReport()
		{
            //Set report parameter

			string strUser = MelveZo.User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
			string strCompanyName = MelveZo.User.strLoggedInCompanyCode + " - " + MelveZo.User.strLoggedInCompanyName;

			SetDiscreteParameterValue("user", strUser);
			SetDiscreteParameterValue("company", strCompanyName);

			// The first query labels each rm03 row. A quantity below 1.00, such as 0.5, gives
			// Cancelled. Otherwise a work order number gives Work Order, and no work order gives
			// Message.
			DataSet oDS = null;

			// Move Report

			string strSql =
			@"SELECT RM03_DATE, RM03_ROUT, RM03_SEQU, RM03_QTY, RM03_WONU, RM03_DATA, RM03_CALLID, RM03_CUST, RM03_SITE, RM03_SERV,
								CASE WHEN RM03_QTY < 1.00 
								THEN 'Cancelled' 
								ELSE CASE WHEN RM03_WONU IS NOT NULL 
										THEN 'Work Order' 
										ELSE 'Message'
										END
								END as TYPE
						FROM rm03 
						WHERE " + (_sqlCallIDsFilter.Length > 0? _sqlCallIDsFilter : "rm03_date is null");

			// Adds rows for calls on route models whose status is not D or I, and for calls on
			// route plans. These rows carry a null date, the model or plan name as the message and
			// RTYPE as TYPE.
			if (_strRMRPCallIds.Length > 0)
			{

				strSql += @"
						union all

						select null as RM03_DATE, null, null as RM03_ROUT, null as RM03_QTY, null as RM03_WONU, RNAME as RM03_DATA, RM02ID as RM03_CALLID, 
							RM02_CUST as RM03_CUST, RM02_SITE as RM03_SITE, RM02_SERV as RM03_SERV, RTYPE as TYPE
						from (select 'Route Model' as RTYPE, RMODH_NAME as RNAME, RMODD_RM02ID as RM02ID
								from RMODD 
								inner join RMODH on RMODD_LINK = RMODH_ID and RMODH_STATUS not in('D', 'I')
								where RMODD_RM02ID in (" + _strRMRPCallIds + @")
								union all
								select 'Route Plan' as RTYPE, RPLANH_CODE + ' - ' + RPLANH_NAME as RNAME, RPLAND_RM02ID as RM02ID
								from RPLAND 
								left outer join RPLANH on RPLAND_LINK = RPLANH_ID 
								where RPLAND_RM02ID in (" + _strRMRPCallIds + @")
						)R
						left outer join RM02 on RM02ID = RM02_ID
						left outer join CM04 on RM02_CUST = CM04_CUST and RM02_SITE = CM04_SITE";
			}

			// Adds the site name, service type and an ACCOUNT key: customer 12, site 3, service 1
			// gives 12-3-1. Moves whose date and route appear in RM09 are dropped. Route model and
			// plan rows have a null date, so they never match RM09 and are kept.
			strSql = @"
                SELECT RM03_DATE as DTE, RM03_ROUT as ROUTE,RM03_SEQU as SEQU, RM03_QTY, RM03_WONU, RM03_DATA as MESSAGE, RM03_CALLID, RM03_CUST,
                    RM03_SITE, RM03_SERV, CM04_NAME as SITE, CD05_DESC as SERVTYPE, 
                    cast(RM03_CUST as varchar) + '-' + cast(RM03_SITE as varchar) + '-' + cast(RM03_SERV as varchar) as ACCOUNT,
                    TYPE
                FROM (" + strSql + @")R
                LEFT OUTER JOIN CM04 ON CM04_CUST=RM03_CUST AND CM04_SITE=RM03_SITE
                LEFT OUTER JOIN CM05 ON CM05_CUST=RM03_CUST AND CM05_SITE=RM03_SITE AND CM05_SERV=RM03_SERV
                LEFT OUTER JOIN CD05 ON CD05_CODE=CM05_TYPE
                LEFT OUTER JOIN (SELECT RM09_DATE, RM09_ROUT FROM RM09)RM09 ON RM03_DATE = RM09_DATE and RM03_ROUT = RM09_ROUT
                WHERE RM09_DATE IS NULL";
			// The result table is named RM03 and replaces the dataset created in the constructor.
			oDS = dbCompany.GetDataSet(strSql, "RM03");

			ReportDataSet = oDS;

            return true;
		}
	}
}
