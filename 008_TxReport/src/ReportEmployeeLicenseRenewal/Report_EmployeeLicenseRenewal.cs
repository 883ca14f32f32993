/*
 * Builds an employee license-renewal report: the constructor stores the date range and staff
 * filters alongside the report template settings, and CustomizeReport later uses them to fill
 * header parameters and query RM04 rows whose renewal date falls in that range.
 */
using System;
using System.Data;
using TxReport.ReportBase;

namespace TxReport.ReportEmployeeLicenseRenewal
{
	public class Report_EmployeeLicenseRenewal : TxReport.ReportBase.TxReport
	{
		private DateTime _startDate;
		private DateTime _endDate;
		private bool     _bMStaff;
		private bool     _bNMStaff;
		private bool     _bInactive;

		public Report_EmployeeLicenseRenewal(DateTime startDate, DateTime endDate, bool bMaintainItStaff, bool bNonMaintainItStaff, bool bInactive)
		{
			CrystalReport    = new CrystalReport_EmployeeLicenseRenewal();
			ReportDataSet   = new DataSet_EmployeeLicenseRenewal();      
			ReportFileName  = "CrystalReport_EmployeeLicenseRenewal.rpt";      
			bDefaultReport  = CustReport.bdefault_ReportEmployeeLicenseRenewal;
			TopMargin       = 500;
			_startDate      = startDate;
			_endDate        = endDate;
			_bMStaff        = bMaintainItStaff;
			_bNMStaff       = bNonMaintainItStaff;
			_bInactive      = bInactive;
		}


		public override bool CustomizeReport()
		{
            TxObjects.TxCompany company = new TxObjects.TxCompany(true);
			
            SetDiscreteParameterValue("CompanyName", company.Name); 
			SetDiscreteParameterValue("LoginUser", MelveZo.User.strUserId); 
			SetDiscreteParameterValue("DateRange", _startDate.ToShortDateString() +" - "+ _endDate.ToShortDateString()); 
            // When neither staff flag is set, the label falls through to "Non Maintain-It Staff",
            // matching the query's RM04_MECH = 0 filter.
            SetDiscreteParameterValue("StaffSelection", _bMStaff && _bNMStaff? "Maintain-It and Non Maintain-It Staff": _bMStaff? "Maintain-It Staff": "Non Maintain-It Staff");

			// BETWEEN keeps both end dates; the RM04_MECH filter is dropped only when both staff
			// flags are set, and inactive employees are excluded unless _bInactive is true.
			string sSQLcmd = @"
declare @startDte datetime, @endDte datetime
set @startDte = '"+ _startDate.ToShortDateString() +@"'
set @endDte = '"+ _endDate.ToShortDateString() +@"'
Select ltrim(rtrim(RM04_FNAM + ' ' + RM04_LNAM)) as EmployeeName, RM04_LICRDTE as RenewalDate 
from RM04 
where RM04_LICRDTE is not null and RM04_LICRDTE between @startDte and @endDte
" + (_bMStaff && _bNMStaff? "": " and RM04_MECH = " + (_bMStaff? "1": "0")) + @"
" + (_bInactive? "": " and RM04_ACTIVE = 1") + @"
order by RM04_LICRDTE";

			DataSet ds = dbCompany.GetDataSet(sSQLcmd, "LICENSE");

			// Replaces the empty DataSet assigned in the constructor with the query result.
			ReportDataSet = ds;
			return true;      
		}
	}
}
