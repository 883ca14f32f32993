/*
 * Prepares the company-info Crystal report. The constructor sets the report class, the file name,
 * the default flag and the top margin. CustomizeReport then fills the user-stamp and company-name
 * parameters and swaps in the DataSet given at construction.
 */
using System;
using System.Data;
using TxReport.ReportBase;
using TxReport.ReportCompanyinfo;
using MelveZo;
using TxObjects;

namespace TxReport.ReportCompanyinfo
{
	public class Report_CompanyInfo : TxReport.ReportBase.TxReport
	{
		#region declaration
			private DataSet _ds;
		#endregion

		#region initialize variables
		public Report_CompanyInfo(DataSet ds)
		{
			CrystalReport = new CrystalReport_CompanyInfo();
			ReportDataSet = new Dataset_CompanyInfo();
			ReportFileName = "CrystalReport_CompanyInfo.rpt";
			bDefaultReport = CustReport.bdefault_ReportCompanyInfo;
			TopMargin = 500;
			_ds = ds;
		}

		#endregion

		#region override CustomizeReport

		public override bool CustomizeReport()
		{
			// The stamp is the user id, today's short date and the current short time, joined by
			// single spaces.
			string sUserId = User.strUserId + " " + DateTime.Today.ToShortDateString() + " " +
			                 DateTime.Now.ToShortTimeString();

			SetDiscreteParameterValue("userIdField", sUserId);
			SetDiscreteParameterValue("companyName", (new TxCompany(User.strLoggedInCompanyCode)).Name);
			// Replaces the placeholder dataset set in the constructor, so the caller's data is
			// what the report uses.
			ReportDataSet = _ds;
			return true;
		}

		#endregion
	}
}
