using System;
using System.Data;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportCheckRegister
{
	/// <summary>
	/// Prints the check register: every check held in mp12, the table the Report Center's check
	/// register panel totals and clears after printing.
	/// </summary>
	public class Report_CheckRegister : ReportBase.TxReport
	{
		public Report_CheckRegister()
		{
			CrystalReport = new CrystalReport_CheckRegister();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_CheckRegister.rpt";
			bDefaultReport = CustReport.bDefault_ReportCheckRegister;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("CompanyName", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("LoginUser", User.strUserId);
			SetDiscreteParameterValue("DisplayCurrency", User.bDisplayPricing);
			ReportDataSet = dbCompany.GetDataSet("SELECT * FROM mp12", "mp12");

			return true;
		}
	}
}
