using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportCarrierCost
{
	/// <summary>
	/// What the carriers (cr01) cost in a date range: per carrier, the freight charges (mp13) that
	/// are not void, their estimated and their actual amounts; of all carriers or one, and of all
	/// freight or only what the carrier's invoice has reconciled or not.
	/// </summary>
	public class Report_CarrierCost : ReportBase.TxReport
	{
		DateTime dtStart;
		DateTime dtEnd;
		int iCarrier;
		bool bOnlyGraphic;
		int iRange;

		/// <param name="carrier">one carrier's id, or -1 for all</param>
		/// <param name="onlyGraphic">the graph alone</param>
		/// <param name="range">0 all freight, 1 reconciled (invoiced) only, 2 not reconciled only</param>
		public Report_CarrierCost(DateTime start, DateTime end, int carrier, bool onlyGraphic, int range)
		{
			CrystalReport = new CrystalReport_CarrierCost();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_CarrierCost.rpt";
			bDefaultReport = CustReport.bDefault_ReportCarrierCost;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
			dtStart = start.Date;
			dtEnd = end.Date;
			iCarrier = carrier;
			bOnlyGraphic = onlyGraphic;
			iRange = range;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
			SetDiscreteParameterValue("dateRange", dtStart.ToShortDateString() + " to " + dtEnd.ToShortDateString());
			SetDiscreteParameterValue("freight", iRange == 0 ? "All Freight" : iRange == 1 ? "Reconciled Freight Only" : "Non-Reconciled Freight Only");
			SetDiscreteParameterValue("onlyGraphic", bOnlyGraphic);

			SqlCommand cmd = new SqlCommand();
			cmd.Parameters.AddWithValue("@start", dtStart);
			cmd.Parameters.AddWithValue("@dayAfter", dtEnd.AddDays(1));
			string strSQL = "SELECT CR01_ID, CR01_NAME, COUNT(*) AS CHARGES, SUM(ISNULL(MP13_ECHG,0)) AS ESTIMATED, SUM(ISNULL(MP13_ACHG,0)) AS ACTUAL \r\n" +
				"FROM MP13 \r\n" +
				"INNER JOIN CR02 ON CR02_ID = MP13_CARR \r\n" +
				"INNER JOIN CR01 ON CR01_ID = CR02_LINK \r\n" +
				"WHERE MP13_VOID = 0 AND MP13_DATE >= @start AND MP13_DATE < @dayAfter \r\n";
			if (iCarrier > 0)
			{
				strSQL += " AND CR01_ID = @carrier \r\n";
				cmd.Parameters.AddWithValue("@carrier", iCarrier);
			}
			if (iRange == 1)
			{
				strSQL += " AND ISNULL(MP13_INVC,'') <> '' \r\n";
			}
			else if (iRange == 2)
			{
				strSQL += " AND ISNULL(MP13_INVC,'') = '' \r\n";
			}
			cmd.CommandText = strSQL +
				"GROUP BY CR01_ID, CR01_NAME \r\n" +
				"ORDER BY CR01_NAME";

			ReportDataSet = _GetDataSet(cmd, "CarrierCost");

			return true;
		}
	}
}
