using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportActivityGraph
{
	/// <summary>
	/// The scale activity of the chosen facilities in the dates, inbound, outbound or both (ticket
	/// dated in when inbound, out when outbound; void tickets left out), summed by customer,
	/// material, vehicle or origin: the billed amount, the net weight or the volume in the chosen
	/// unit; drawn as a bar or a pie graph.
	/// </summary>
	public class Report_ActivityGraph : ReportBase.TxReport
	{
		public enum ReportType { ByCustomer, ByOrigin, ByMaterial, ByVehicle }

		public enum GraphType { WEIGHT, VOLUME, BILLTO }

		private DateTime _dtStart, _dtEnd;
		private object _oFacility, _oBound, _oVolumeUOM;
		private string _strFacilityDesc;
		private ReportType _type;
		private GraphType _graph;
		private bool _bBar;

		/// <param name="facility">the quoted facility codes</param>
		/// <param name="bound">"Inbound & Outbound", "Inbound" or "Outbound"</param>
		/// <param name="bar">a bar graph; a pie otherwise</param>
		/// <param name="volumeUOM">the volume unit of a volume graph</param>
		public Report_ActivityGraph(DateTime startDate, DateTime endDate, object facility, string facilityDesc, ReportType type, object bound,
			GraphType graph, bool bar, object volumeUOM)
		{
			CrystalReport = new CrystalReport_ActivityGraph();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_ActivityGraph.rpt";
			bDefaultReport = CustReport.bDefault_ReportActivityGraph;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			_dtStart = startDate;
			_dtEnd = endDate;
			_oFacility = facility;
			_strFacilityDesc = facilityDesc;
			_type = type;
			_oBound = bound;
			_graph = graph;
			_bBar = bar;
			_oVolumeUOM = volumeUOM;
		}

		public override bool CustomizeReport()
		{
			string strBound = _oBound == null ? "Inbound & Outbound" : _oBound.ToString();
			SetDiscreteParameterValue("companyName", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", User.strUserId);
			SetDiscreteParameterValue("Date From", _dtStart.ToShortDateString());
			SetDiscreteParameterValue("Date To", _dtEnd.ToShortDateString());
			SetDiscreteParameterValue("Facility", _strFacilityDesc);
			SetDiscreteParameterValue("Type", _type.ToString());
			SetDiscreteParameterValue("Graph Type", _graph.ToString());
			SetDiscreteParameterValue("Bound", strBound);
			SetDiscreteParameterValue("Show Bar", _bBar);
			SetDiscreteParameterValue("VUOM", _oVolumeUOM == null ? "" : _oVolumeUOM.ToString());

			SqlCommand cmd = new SqlCommand();
			cmd.Parameters.AddWithValue("@start", _dtStart.Date);
			cmd.Parameters.AddWithValue("@dayAfter", _dtEnd.Date.AddDays(1));
			string strValue = _graph == GraphType.BILLTO ? "ISNULL(LF05D_TOT, 0)"
				: _graph == GraphType.VOLUME ? "CASE WHEN LF05D_TUOM = @volumeUOM THEN ISNULL(LF05D_TQTY, 0) ELSE 0 END"
				: "ABS(ISNULL(LF05D_WEII, 0) - ISNULL(LF05D_WEIO, 0)) - ISNULL(LF05D_ADJQTY, 0)";
			if (_graph == GraphType.VOLUME)
				cmd.Parameters.AddWithValue("@volumeUOM", _oVolumeUOM == null ? "" : _oVolumeUOM.ToString());
			string strGroup, strDesc, strFrom = "";
			switch (_type)
			{
				case ReportType.ByCustomer:
					strGroup = "CAST(LF05H_CUST AS varchar(10))";
					strDesc = "CM03_NAME";
					strFrom = "LEFT OUTER JOIN CM03 ON LF05H_CUST = CM03_CUST ";
					break;
				case ReportType.ByMaterial:
					strGroup = "LF05D_MATL";
					strDesc = "LM04_DESC";
					strFrom = "LEFT OUTER JOIN LM04 ON LF05D_MATL = LM04_CODE ";
					break;
				case ReportType.ByOrigin:
					// Each ticket line's value is shared among its origins by their percentages.
					strGroup = "LF05O_ORIG";
					strDesc = "CD24_DESC";
					strFrom = "INNER JOIN LF05O ON LF05D_ID = LF05O_LINK LEFT OUTER JOIN CD24 ON LF05O_ORIG = CD24_CODE ";
					strValue = "(" + strValue + ") * ISNULL(LF05O_PERC, 100) / 100";
					break;
				default:
					strGroup = "LF05H_TRUK";
					strDesc = "LF05H_TRUK";
					break;
			}
			string strSQL = "SELECT " + strGroup + " AS GROUPCODE, " + strDesc + " AS GROUPDESC, CAST(SUM(" + strValue + ") AS decimal(18,2)) AS VALUE " +
				"FROM LF05H INNER JOIN LF05D ON LF05H_ID = LF05D_LINK " + strFrom +
				"WHERE LF05H_VOID = 0 AND LF05H_FCTY IN (" + _AddListParameters(cmd, "@facility", _oFacility.ToString()) + ") " +
				"AND CASE WHEN LF05H_INBOUND = 1 THEN LF05H_DTEI ELSE LF05H_DTEO END >= @start " +
				"AND CASE WHEN LF05H_INBOUND = 1 THEN LF05H_DTEI ELSE LF05H_DTEO END < @dayAfter ";
			if (strBound == "Inbound")
				strSQL += "AND LF05H_INBOUND = 1 ";
			else if (strBound == "Outbound")
				strSQL += "AND LF05H_INBOUND = 0 ";
			cmd.CommandText = strSQL + "GROUP BY " + strGroup + ", " + strDesc + " ORDER BY " + strGroup;
			ReportDataSet = _GetDataSet(cmd, "Activity");

			return true;
		}
	}
}
