/*
 * Builds the service master listing report from filter choices captured by the constructor.
 * CustomizeReport turns those choices into parenthesized SQL fragments held in instance fields,
 * then composes one grouped query over cm05 joined to cm04, cd05, rm08, rm03 and sm01. It loads
 * the result into ReportDataSet and sets the report's parameters. The fragments are appended with
 * +=, so each instance expects a single CustomizeReport call; a second call would append every
 * condition again.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using TxReport.ReportBase;
using MelveZo;

namespace TxReport.ReportServiceMasterListing
{
	public class Report_ServiceMasterListing : TxReport.ReportBase.TxReport
	{
		
		/// <summary>
		/// Raw text of the size range, shown as typed in the report title and converted to SQL
		/// numbers by ToSqlDecimal.
		/// </summary>
		private string _SizeFrom = "";
		private string _SizeTo = "";
		
		private bool _RadSummary;
		private bool _RadDetail;
		private bool _RadAllServices;
		private bool _RadActive;
		private bool _RadInactive;
		private bool _RadAllSites;
		private bool _RadByCity;
		private bool _RadByZipCode;
		private bool _RadByArea;
		/// <summary>
		/// Day count as text; it is parsed with Convert.ToInt32 only when active services are
		/// chosen, so non-numeric text throws a FormatException at that point.
		/// </summary>
		private string _ServicesStarted = "";
		private DateTime _dtServicesOnAfter;
		
		private ArrayList  _arrayCity;
		private ArrayList  _arrayZipCode ;
		private ArrayList _arrayArea;
		private ArrayList  _arrayServiceTypes;
		
		/// <summary>
		/// Each condition field holds a complete parenthesized SQL fragment, or "" when that filter
		/// does not apply; the query builder adds only non-empty ones.
		/// </summary>
		private string _condServiceStatus = "";
		private string _condSiteLocation = "";
		private string _condServiceTypes = "";
		private string _condReportTypes = "";
		private string _ServiceStatus = "";
		
		private string _condCustomers = "";
		private bool _radByCustNum;
		/// <summary>
		/// Rows are read through their "customer" and "site" columns; a null site means the whole
		/// customer.
		/// </summary>
		private DataTable _dtCustSite;

		public Report_ServiceMasterListing(bool radSummary_Checked, 
									bool radDetail_Checked,
									bool radAllServices_Checked,
									bool radActiveServices_Checked,
									bool radInactiveServices_Checked,
									ArrayList City,  
									ArrayList ZipPostal,  
									ArrayList Area,
									ArrayList ServiceType, 
									string sizeFrom, 
									string sizeTo,
									bool radByCity_Checked,
									bool radByZipPostal_Checked,
									bool radByArea_Checked,
									bool radAllLocations_Checked,
									string ServicesStarted, 
									DateTime ServicesClosed,
									bool radByCustNum_checked,
									DataTable dtCustSite)
		{
			TopMargin = 500;
			CrystalReport = new CrystalReport_ServiceMasterListing();
			ReportDataSet= new Dataset_ServiceMasterListing();
			ReportFileName = "CrystalReport_ServiceMasterListing.rpt";
			bDefaultReport = CustReport.bDefault_ReportServiceMasterListing;


			#region   "From the report form"

			_RadSummary =  radSummary_Checked;
			_RadDetail = radDetail_Checked;
			_RadAllServices = radAllServices_Checked;
			_RadActive = radActiveServices_Checked;
			_RadInactive = radInactiveServices_Checked;
			_RadAllSites = radAllLocations_Checked;
			_RadByCity = radByCity_Checked;
			_RadByZipCode = radByZipPostal_Checked;
			_RadByArea = radByArea_Checked;
			// Appending to "" gives the same result as assignment on a new instance, and a null
			// argument ends up as "" because string concatenation treats null as empty.
			_SizeFrom += sizeFrom;
			_SizeTo += sizeTo;
			_ServicesStarted += ServicesStarted;
			_dtServicesOnAfter = ServicesClosed;
			
			_arrayCity = City;
			_arrayZipCode = ZipPostal;
			_arrayArea = Area;
			_arrayServiceTypes = ServiceType;
			_radByCustNum = radByCustNum_checked;
			_dtCustSite = dtCustSite;

			#endregion
			
		}
		
		/// <summary>
		/// Parses with the current culture but writes invariant text, so the SQL always gets a '.'
		/// separator. Empty or unparsable input yields NULL, and a comparison with NULL matches no
		/// row.
		/// </summary>
		private static string ToSqlDecimal(string value)
		{
			decimal d;
			if (decimal.TryParse(value, out d))
			{
				return d.ToString(CultureInfo.InvariantCulture);
			}
			return "NULL";
		}
		
		public override bool CustomizeReport()
		{
			
			#region "Report Type"
			
			string s_ReportType = "";
			
			if (_RadSummary)
			{
				s_ReportType += "Summary";
			}
			else
			{
				// Only the detail report filters by size; the summary report leaves
				// _condReportTypes empty.
				s_ReportType += "Detail - Size: " + _SizeFrom + " to " + _SizeTo;
				
				_condReportTypes = "(cm05.CM05_SIZE >= @sizefrom" +
							" and cm05.CM05_SIZE <= @sizeto )";
			}
			
			SetDiscreteParameterValue("ReportType", s_ReportType);
			
			#endregion
			
			#region "Service Status"
			
			// dtNow starts at the current time; for active services it moves back N days and
			// becomes the lower bound @dtTmp. For example, 30 gives a window from 30 days ago
			// through today, both cut to whole days by the yyyyMMdd format.
			DateTime dtNow = DateTime.Now;
			
			if (_RadActive)
			{
				int iServicesStarted = Convert.ToInt32(_ServicesStarted);
				dtNow = dtNow.AddDays(-1 * iServicesStarted);
				_condServiceStatus += "( cm05.CM05_EDTE IS NULL AND " +
					"(cm05.CM05_SDTE >= @dtTmp and cm05.CM05_SDTE <= @dtNow) )";
				
				_ServiceStatus = _ServiceStatus + "Active Services Only - Started in the Last " + _ServicesStarted + " Days";
			}
			else if (_RadInactive)
			{	
				_condServiceStatus += "( cm05.CM05_EDTE IS NOT NULL AND "
					+ "cm05.CM05_EDTE >= @dtServicesOnAfter )";
				
				
				_ServiceStatus = _ServiceStatus + "Inactive Services Only - Closed On or After " 
					+ _dtServicesOnAfter.ToString("MMMM dd, yyyy");
			}
			else
			{
				_ServiceStatus += "All Services";
			}
			#endregion
			
			#region   "Site Location"
			
			if (_RadByCity)
			{
				for(int i_City = 0; i_City < _arrayCity.Count; i_City++)
				{
					// Each value is quoted through CheckSingleQuotation and followed by " OR ";
					// the trailing four characters are trimmed below.
					_condSiteLocation += "cm04.CM04_CITY = '" + CommonUtility.CheckSingleQuotation(_arrayCity[i_City].ToString())
						+ "' OR ";
				}
			}
			else if (_RadByZipCode)
			{
				for (int i_ZipCode = 0; i_ZipCode < _arrayZipCode.Count; i_ZipCode++)
				{
					_condSiteLocation += "cm04.CM04_PZIP = '" + CommonUtility.CheckSingleQuotation(_arrayZipCode[i_ZipCode].ToString())
						+ "' OR ";
				}
			}
			else if (_RadByArea)
			{
				for (int i_Area = 0; i_Area  < _arrayArea.Count; i_Area ++)
				{
					_condSiteLocation += "rm08.RM08_NAME = '" + CommonUtility.CheckSingleQuotation(_arrayArea[i_Area].ToString())
						+ "' OR ";
				}
			}
			
			if (_condSiteLocation.Length > 0)
			{
				// For cities A and B this gives "(cm04.CM04_CITY = 'A' OR cm04.CM04_CITY = 'B')";
				// an empty selection leaves the field "" and adds no location filter.
				_condSiteLocation = "(" + _condSiteLocation.Substring(0, _condSiteLocation.Length - 4) + ")";
			}
			
			#endregion
			
			#region   "Service Type"
			
			for (int i_ServiceType = 0; i_ServiceType < _arrayServiceTypes.Count; i_ServiceType ++)
			{
				_condServiceTypes += "cd05.CD05_CODE = '" + CommonUtility.CheckSingleQuotation(_arrayServiceTypes[i_ServiceType].ToString())
					+ "' OR ";
			}
			
			if (_condServiceTypes.Length > 0)
			{
				_condServiceTypes = "(" + _condServiceTypes.Substring(0, _condServiceTypes.Length - 4) + ")";
			}
			#endregion
		    
			#region "Customer/Site Numbers"
			if (_radByCustNum)
			{
				// Deleted and detached rows are skipped, because reading field values from a
				// deleted row throws.
				foreach (DataRow dr in _dtCustSite.Rows)
				{
					if (dr.RowState != DataRowState.Deleted && dr.RowState != DataRowState.Detached)
					{
						object dr_field_site = dr["site"];
						object dr_field_cust = dr["customer"];
						// A row counts if either column has a value; a row with a site but no
						// customer becomes cm04_cust = '' because DBNull.ToString() returns "".
						if ((dr_field_site != null && dr_field_site != DBNull.Value) | (dr_field_cust != null && dr_field_cust != DBNull.Value))
						{
							if (dr["site"] == null || dr["site"] == System.DBNull.Value)
							{
								_condCustomers += "or (cm04_cust = '" + CommonUtility.CheckSingleQuotation(dr["customer"].ToString()) + "' )";
							}
							else
							{
								_condCustomers += "or (cm04_cust = '" + CommonUtility.CheckSingleQuotation(dr["customer"].ToString()) + "' and cm04_site = '" + CommonUtility.CheckSingleQuotation(dr["site"].ToString()) + "')";
							}
						} 
					}
				}
		
				if (_condCustomers.Length > 0)
				{
					// Every fragment begins with "or", and Substring(2) drops the first one; two
					// rows give "( (cm04_cust = 'C1' ) or (cm04_cust = 'C2' and cm04_site = 'S1'))
					// ".
					_condCustomers = "( " + _condCustomers.Substring(2) + ") ";
				}
			}
			#endregion
		    
			#region   "Dataset"
			
			// Dates are embedded as quoted literals in the unambiguous yyyyMMdd format and
			// assigned to smalldatetime variables.
			string sqlCommand = "declare @dtServicesOnAfter smalldatetime," +
					" @dtTmp smalldatetime," +
					" @dtNow smalldatetime " +
					", @sizefrom decimal(18, 2), @sizeto decimal(18, 2) " +
				" set @dtServicesOnAfter = '" + _dtServicesOnAfter.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'" +
				" set @dtTmp = '" + dtNow.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' " +
				" set @dtNow ='" + DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' ";
			
			// Sizes go in as bare numeric literals or NULL, never as quoted text.
			sqlCommand += " set @sizefrom = " + ToSqlDecimal(_SizeFrom)  +
				" set @sizeto = " + ToSqlDecimal(_SizeTo);
			
			// The aggregates yield one row per service group: sm01_date is the latest sm01 date as
			// text, and cm05_date is the latest sm01 date, or else the latest rm03 date, formatted
			// m/d/yyyy without zero padding, or '' when both are missing.
			sqlCommand += " select isnull(cast(max(sm01.sm01_date) as varchar(50)), '') as sm01_date, ";
			sqlCommand += " isnull(cast(datepart(mm, isnull(max(sm01.sm01_date), max(rm03.RM03_DATE))) as varchar(2)) ";
			sqlCommand += " + '/' + cast(datepart(dd, isnull(max(sm01.sm01_date), max(rm03.RM03_DATE))) ";
			sqlCommand += " as varchar(2)) + '/' + cast(datepart(yyyy, isnull(max(sm01.sm01_date), ";
			sqlCommand += " max(rm03.RM03_DATE))) as varchar(4)), '') as cm05_date, ";
			sqlCommand += " cm04.CM04_NAME as CM05_SINAME, rm08.RM08_NAME as CM05_AREA, ";
			sqlCommand += " cm05.CM05_QTY, cm05.CM05_CUST, cm05.CM05_SITE, cm05.CM05_SERV, cm05.CM05_EDTE, cm05.CM05_SDTE, cd05.CD05_DESC";
			sqlCommand += " as CM05_DESC, cm04.CM04_ADD2 as CM05_ADD2, cm04.CM04_CITY as CM05_CITY, cm04.CM04_STAT as CM05_STAT,";
			sqlCommand += " cm04.CM04_PZIP as CM05_PZIP, cm04.CM04_ANUM as CM05_ANUM, cm04.CM04_UNIT as CM05_UNIT, cm04.CM04_SPFX";
			sqlCommand += " as CM05_SPFX, cm04.CM04_ROAD as CM05_ROAD, cm04.CM04_NESW as CM05_NESW, cm05.CM05_UOM, cm05.CM05_SIZE, cm05.CM05_TYPE from cm05 left outer";
			sqlCommand += " join cm04 on cm05.CM05_CUST = cm04.CM04_CUST and cm05.CM05_SITE = cm04.CM04_SITE left outer join cd05 on";
			sqlCommand += " cm05.CM05_TYPE = cd05.CD05_CODE left outer join rm08 on cm04.CM04_MAP = rm08.RM08_MAP and cm04.CM04_MCOL";
			sqlCommand += " = rm08.RM08_MCOL and cm04.CM04_MROW = rm08.rm08_MROW left outer join rm03 on cm05.CM05_CUST = rm03.RM03_CUST";
			sqlCommand += " and cm05.CM05_SITE = rm03.RM03_SITE and cm05.CM05_SERV = rm03.RM03_SERV ";
			
			sqlCommand +=	" left outer join sm01 on cm05.cm05_cust = sm01.sm01_cust and ";
            sqlCommand +=	" cm05.cm05_site = sm01.sm01_site and cm05.cm05_serv = sm01.sm01_serv ";
			
			// The service-type fragment always comes directly after "where", and every other
			// filter is joined to it with "and".
			sqlCommand += " where " + _condServiceTypes;
			
			if (!_condSiteLocation .Equals(""))
			{
			    // Rewriting "= ''" to "IS NULL" lets a blank selected city, zip or area match
			    // sites whose column is null, so "cm04.CM04_CITY = ''" becomes "cm04.CM04_CITY IS
			    // NULL".
			    sqlCommand += " and " + _condSiteLocation.Replace("= ''", "IS NULL");
			}

			if (!_condServiceStatus.Equals(""))
			{
			    sqlCommand += " and " + _condServiceStatus;
			}

			if (!_condReportTypes.Equals(""))
			{
			    sqlCommand += " and " + _condReportTypes;
			}

			if (!_condCustomers.Equals(""))
			{
			    sqlCommand += " and " + _condCustomers;
			}

			// Every non-aggregated column in the select list must appear here, so any column added
			// to the select needs a matching entry.
			sqlCommand += " group by cm04.CM04_NAME, rm08.RM08_NAME, cm05.CM05_CUST,";
			sqlCommand += " cm05.CM05_SITE, cm05.CM05_SERV, cm05.CM05_QTY, cm05.CM05_EDTE, cm05.CM05_SDTE, cd05.CD05_DESC, cm04.CM04_ADD2,";
			sqlCommand += " cm04.CM04_CITY, cm04.CM04_STAT, cm04.CM04_PZIP, cm04.CM04_ANUM, cm04.CM04_UNIT, cm04.CM04_SPFX,";
			sqlCommand += " cm04.CM04_ROAD, cm04.CM04_NESW, cm05.CM05_UOM, cm05.CM05_SIZE, cm05.CM05_TYPE ";
			
			// Replaces the empty dataset created in the constructor with the query result, in a
			// table named "cm05".
			ReportDataSet = dbCompany.GetDataSet(sqlCommand,"cm05");
			#endregion
			
			#region   "Report Parameters"
			
			SetDiscreteParameterValue("ServiceStatus", _ServiceStatus);
			SetDiscreteParameterValue("CurrUser", MelveZo.User.strUserId);
			SetDiscreteParameterValue("CompanyName", MelveZo.User.strLoggedInCompanyName);

			int i_SiteLocationTypes;

			// The code for the report layout gives customer/site selection priority over the
			// location flags: customer 5, all sites 1, city 2, zip 3, and anything else, meaning
			// area, 4.
			if (_radByCustNum )
			{
				i_SiteLocationTypes = 5;
			}
			else if (_RadAllSites)
			{
				i_SiteLocationTypes = 1;
			}
			else if (_RadByCity)
			{
				i_SiteLocationTypes = 2;
			}
			else if (_RadByZipCode)
			{
				i_SiteLocationTypes = 3;
			}
			else
			{
				i_SiteLocationTypes = 4;
			}


			SetDiscreteParameterValue("SiteLocationTypes", i_SiteLocationTypes);
			#endregion
			
			// Returns true on every path that does not throw.
			return true;
		}
	}
}
