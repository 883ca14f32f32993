using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportContainerHistory
{
	/// <summary>
	/// The placements (ci02) of containers at customers' services that fall in a date range: the
	/// unit, where it stood and from when to when, for a range or a list of containers or of
	/// customers.
	/// </summary>
	public class Report_ContainerHistory : ReportBase.TxReport
	{
		string strTitle;
		DateTime dtStart;
		DateTime dtEnd;
		string strContainerType;
		decimal dSize;
		int iDetailLevel;
		bool bByCustomer;
		bool bRange;
		string strRangeFrom;
		string strRangeTo;
		ArrayList aSpecific;
		bool bFullHistory;

		/// <param name="title">the report's title; "" for the default</param>
		/// <param name="containerType">a cd16 code, or "" for all types</param>
		/// <param name="size">one size, or -1 for all sizes</param>
		/// <param name="detailLevel">0 all services, 1 compactor services only, 2 the others</param>
		/// <param name="selection">"Container Selection" or "Customer Selection"</param>
		/// <param name="agreementType">"Range" or "Specific"</param>
		/// <param name="specific">the containers or customers of a "Specific" selection</param>
		/// <param name="fullHistory">every placement of the containers, whatever the dates</param>
		public Report_ContainerHistory(string title, DateTime start, DateTime end, string containerType, decimal size, int detailLevel,
			string selection, string agreementType, string rangeFrom, string rangeTo, ArrayList specific, bool fullHistory)
		{
			CrystalReport = new CrystalReport_ContainerHistory();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_ContainerHistory.rpt";
			bDefaultReport = CustReport.bDefault_ReportContainerHistory;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			strTitle = title;
			dtStart = start.Date;
			dtEnd = end.Date;
			strContainerType = containerType;
			dSize = size;
			iDetailLevel = detailLevel;
			bByCustomer = selection == "Customer Selection";
			bRange = agreementType == "Range";
			strRangeFrom = rangeFrom;
			strRangeTo = rangeTo;
			aSpecific = specific ?? new ArrayList();
			bFullHistory = fullHistory;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("title", strTitle == "" ? "Container History" : strTitle);
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
			SetDiscreteParameterValue("dateRange", bFullHistory ? "Full History" : dtStart.ToShortDateString() + " to " + dtEnd.ToShortDateString());

			SqlCommand cmd = new SqlCommand();
			string strSQL = "SELECT CI02_UNIT, CI01_TYPE, CD16_DESC, CI01_SIZE, CI01_UOM, CI02_CUST, CM03_NAME, CI02_SITE, CM04_NAME, CI02_SERV, CI02_ADATE, CI02_UDATE \r\n" +
				"FROM CI02 \r\n" +
				"INNER JOIN CI01 ON CI01_UNIT = CI02_UNIT \r\n" +
				"LEFT OUTER JOIN CD16 ON CD16_CODE = CI01_TYPE \r\n" +
				"LEFT OUTER JOIN CM03 ON CM03_CUST = CI02_CUST \r\n" +
				"LEFT OUTER JOIN CM04 ON CM04_CUST = CI02_CUST AND CM04_SITE = CI02_SITE \r\n" +
				"LEFT OUTER JOIN CM05 ON CM05_CUST = CI02_CUST AND CM05_SITE = CI02_SITE AND CM05_SERV = CI02_SERV \r\n" +
				"WHERE 1 = 1 \r\n";
			if (!bFullHistory)
			{
				// Placements that stood at any time in the range.
				strSQL += " AND CI02_ADATE < @dayAfter AND (CI02_UDATE IS NULL OR CI02_UDATE >= @start) \r\n";
				cmd.Parameters.AddWithValue("@start", dtStart);
				cmd.Parameters.AddWithValue("@dayAfter", dtEnd.AddDays(1));
			}
			if (strContainerType != "")
			{
				strSQL += " AND CI01_TYPE = @type \r\n";
				cmd.Parameters.AddWithValue("@type", strContainerType);
			}
			if (dSize != -1)
			{
				strSQL += " AND CI01_SIZE = @size \r\n";
				cmd.Parameters.AddWithValue("@size", dSize);
			}
			if (iDetailLevel != 0)
			{
				strSQL += " AND ISNULL(CM05_COMP,0) = @compactor \r\n";
				cmd.Parameters.AddWithValue("@compactor", iDetailLevel == 1);
			}
			string strColumn = bByCustomer ? "CI02_CUST" : "CI02_UNIT";
			if (bRange)
			{
				strSQL += " AND " + strColumn + " >= @from AND " + strColumn + " <= @to \r\n";
				cmd.Parameters.AddWithValue("@from", bByCustomer ? (object)Convert.ToInt32(strRangeFrom) : strRangeFrom);
				cmd.Parameters.AddWithValue("@to", bByCustomer ? (object)Convert.ToInt32(strRangeTo) : strRangeTo);
			}
			else
			{
				strSQL += " AND " + strColumn + " IN (" + _AddListParameters(cmd, "@item", Array.ConvertAll(aSpecific.ToArray(), o => o.ToString())) + ") \r\n";
			}
			strSQL += "ORDER BY " + (bByCustomer ? "CI02_CUST, CI02_SITE, CI02_SERV, CI02_ADATE" : "CI02_UNIT, CI02_ADATE");
			cmd.CommandText = strSQL;

			ReportDataSet = _GetDataSet(cmd, "ContainerHistory");

			return true;
		}
	}
}
