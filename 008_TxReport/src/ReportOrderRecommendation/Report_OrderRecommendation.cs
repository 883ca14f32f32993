using System;
using System.Data;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportOrderRecommendation
{
	/// <summary>
	/// Lists the active parts whose stock, with what is on order, has fallen below their minimum.
	/// The Report Center runs the query and passes its rows in (table RO01).
	/// </summary>
	public class Report_OrderRecommendation : ReportBase.TxReport
	{
		DataSet ds;

		public Report_OrderRecommendation(DataSet dSet)
		{
			CrystalReport = new CrystalReport_OrderRecommendation();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_OrderRecommendation.rpt";
			bDefaultReport = CustReport.bDefault_OrderRecommendation;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
			ds = dSet;
		}

		public override bool CustomizeReport()
		{
			string strUserInfo = User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
			// Parameter names must match those defined in the report file.
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", strUserInfo);
			ReportDataSet = ds;

			return true;
		}
	}
}
