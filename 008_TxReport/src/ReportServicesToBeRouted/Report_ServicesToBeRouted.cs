using System;
using System.Data;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportServicesToBeRouted
{
	/// <summary>
	/// Lists the services waiting to be routed, as the Report Center's queue shows them: the rows
	/// of the given view, in its filter and order, under the queue description.
	/// </summary>
	public class Report_ServicesToBeRouted : ReportBase.TxReport
	{
		DataView dvServices;
		string strQueueType;

		public Report_ServicesToBeRouted(DataView dv, string sQueueType)
		{
			CrystalReport = new CrystalReport_ServicesToBeRouted();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_ServicesToBeRouted.rpt";
			bDefaultReport = CustReport.bdefault_ReportServicesToBeRouted;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			dvServices = dv;
			strQueueType = sQueueType;
		}

		public override bool CustomizeReport()
		{
			string strUserInfo = User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", strUserInfo);
			SetDiscreteParameterValue("queueType", strQueueType);

			// The view's rows, filtered and sorted as shown, become the report's one table.
			DataSet ds = new DataSet("ServicesToBeRouted");
			ds.Tables.Add(dvServices.ToTable("ServicesToBeRouted"));
			ReportDataSet = ds;

			return true;
		}
	}
}
