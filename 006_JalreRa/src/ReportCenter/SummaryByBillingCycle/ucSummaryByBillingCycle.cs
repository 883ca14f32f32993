using System;
using System.Data;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.SummaryByBillingCycle
{
	/// <summary>
	/// The billing preview's unbilled charges of this terminal summed by the billing cycle of the
	/// service they are for, with the revenue total.
	/// </summary>
	public partial class ucSummaryByBillingCycle : ucBase
	{
		/// <summary>The rows shown, which the report prints.</summary>
		public DataView dvSource;

		public ucSummaryByBillingCycle(Panel parent)
		{
			InitializeComponent();
			components = null;

			Parent = parent;
			SetBounds(0, 0, parent.Size.Width, parent.Size.Height);

			MelveZo.CommonUtility.VerifyUpdateDatabase();
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(GetPreviewSQL());
			cmd.Parameters.AddWithValue("@term", MelveZo.User.sTerminalID ?? "");
			DataSet ds = new DataSet();
			_m_dbCompany.GetTableIntoDataSet(ds, "Preview", cmd);
			dvSource = ds.Tables[0].DefaultView;
			dvSource.AllowDelete = false;
			dvSource.AllowEdit = false;
			dvSource.AllowNew = false;
			dgPreview.DataSource = dvSource;

			object oTotal = dvSource.Table.Compute("SUM(Total)", "");
			lblRevenue.Text = "Revenue Total: " + (oTotal == DBNull.Value ? 0.00m : Convert.ToDecimal(oTotal)).ToString("$###,###,##0.00");
		}

		/// <summary>
		/// Each charge of the terminal's preview under the service it is for: service charges by
		/// their route stop, period charges by their rate, disposal charges by their ticket,
		/// miscellaneous charges by their transaction, taxes as staged.
		/// </summary>
		private string GetPreviewSQL()
		{
			return "SELECT ISNULL(CD17_DESC, 'NO BILLING CYCLE') AS [Billing Cycle], CAST(SUM(AMOUNTA) AS decimal(18,2)) AS [Service], " +
				"CAST(SUM(AMOUNTB) AS decimal(18,2)) AS [Period], CAST(SUM(AMOUNTL) AS decimal(18,2)) AS [Disposal], CAST(SUM(AMOUNTZ) AS decimal(18,2)) AS [Misc], " +
				"CAST(SUM(AMOUNTFT) AS decimal(18,2)) AS [Taxes], CAST(SUM(AMOUNTA + AMOUNTB + AMOUNTL + AMOUNTZ + AMOUNTFT) AS decimal(18,2)) AS [Total] FROM (" +
				"SELECT DM05A_LINK AS DM05_LINK, SM01_SITE AS DM05_SSIT, SM01_SERV AS DM05_SERV, ISNULL(DM05A_AMNT, 0) AS AMOUNTA, 0.00 AS AMOUNTB, 0.00 AS AMOUNTL, 0.00 AS AMOUNTZ, 0.00 AS AMOUNTFT " +
				"FROM DM05A_TMP LEFT OUTER JOIN SM01 ON DM05A_TDTE = SM01_DATE AND DM05A_ROUT = SM01_ROUT AND DM05A_SEQU = SM01_SEQU WHERE DM05A_TERMID = @term " +
				"UNION ALL SELECT DM05B_LINK, CM19_SITE, CM19_SERV, 0.00, ISNULL(DM05B_AMNT, 0), 0.00, 0.00, 0.00 " +
				"FROM DM05B_TMP LEFT OUTER JOIN CM19 ON DM05B_ARATEID = CM19_ID WHERE DM05B_TERMID = @term " +
				"UNION ALL SELECT DM05L_LINK, LM02_SITE, LM02_SERV, 0.00, 0.00, ISNULL(DM05L_AMNT, 0), 0.00, 0.00 " +
				"FROM DM05L_TMP LEFT OUTER JOIN LM02 ON DM05L_DTID = LM02_ID WHERE DM05L_TERMID = @term " +
				"UNION ALL SELECT DM05Z_LINK, MT02_SITE, MT02_SERV, 0.00, 0.00, 0.00, ISNULL(DM05Z_AMNT, 0), 0.00 " +
				"FROM DM05Z_TMP LEFT OUTER JOIN MT02 ON DM05Z_REFN = MT02_REFR WHERE DM05Z_TERMID = @term " +
				"UNION ALL SELECT DM05FT_LINK, DM05FT_SSIT, DM05FT_SERV, 0.00, 0.00, 0.00, 0.00, ISNULL(DM05FT_AMNT, 0) " +
				"FROM DM05FT_TMP WHERE DM05FT_TERMID = @term) DM05 " +
				"LEFT OUTER JOIN DM01_TMP ON DM05_LINK = DM01_ID " +
				"LEFT OUTER JOIN CM05 ON DM01_CUST = CM05_CUST AND DM05_SSIT = CM05_SITE AND DM05_SERV = CM05_SERV " +
				"LEFT OUTER JOIN CD17 ON CM05_CYCL = CD17_CODE " +
				"GROUP BY CD17_DESC ORDER BY CD17_DESC";
		}
	}
}
