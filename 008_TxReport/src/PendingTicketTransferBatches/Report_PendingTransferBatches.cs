/*
 * Builds the list of transfer batches whose merge is not confirmed. The constructor binds the
 * layout, file name and landscape page setup. CustomizeReport sets the company name and a
 * user-and-time stamp, then runs one query whose result replaces the empty ReportDataSet.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;
using TxObjects.Scaling;

namespace TxReport.PendingTicketTransferBatches
{
	/// <summary>
	/// Lists the batches of scale tickets transferred from the facilities (sy0b) whose merge has
	/// not been confirmed as done.
	/// </summary>
	public class Report_PendingTransferBatches : ReportBase.TxReport
	{
		public Report_PendingTransferBatches()
		{
			CrystalReport = new CrystalReport_PendingTransferBatches();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_PendingTransferBatches.rpt";
			bDefaultReport = CustReport.bDefault_ReportPendingTransferBatches;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());

			// Keeps each SY0B row whose confirmation is not the merge-success value, with a
			// missing confirmation read as 0. STATUS marks merge failures apart from every other
			// pending batch. The left join keeps batches whose facility has no LM01 row, with a
			// null name.
			SqlCommand cmd = new SqlCommand("SELECT SY0B_FCTY, LM01_NAME, SY0B_BATCH, SY0B_FNAME, SY0B_CDTE, SY0B_USER, SY0B_STIK, SY0B_ETIK, SY0B_TCNT, SY0B_TCASH, \r\n" +
				"CASE WHEN SY0B_CONF = @failed THEN 'Merge failed' ELSE 'Not merged' END AS STATUS \r\n" +
				"FROM SY0B \r\n" +
				"LEFT OUTER JOIN LM01 ON LM01_DSTE = SY0B_FCTY \r\n" +
				"WHERE ISNULL(SY0B_CONF,0) <> @merged \r\n" +
				"ORDER BY SY0B_FCTY, SY0B_BATCH");
			// The enum states are passed as their integer values, to match the ISNULL(SY0B_CONF,0)
			// comparison.
			cmd.Parameters.AddWithValue("@failed", (int)TransferConfirmationState.MergeFail);
			cmd.Parameters.AddWithValue("@merged", (int)TransferConfirmationState.MergeSuccess);

			ReportDataSet = _GetDataSet(cmd, "PendingTransferBatches");

			return true;
		}
	}
}
