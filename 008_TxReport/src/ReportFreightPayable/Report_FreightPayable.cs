/*
 * Builds the freight payable report: the constructor stores the transaction date cut to midnight,
 * the carrier range and two flags, and CustomizeReport sets the layout's parameters, builds one
 * query over MP13 joined to the carriers, and replaces ReportDataSet with table "FreightPayable".
 * A charge counts when it is not void, has a non-empty invoice number, and has no paid date or one
 * after the transaction date. Detail lists each charge; otherwise there is one row per carrier
 * with a charge count and total.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportFreightPayable
{
	/// <summary>
	/// The freight owed to the carriers of a range as of a date: the freight charges (mp13) their
	/// invoices have reconciled and that were not paid by that date, charge by charge or per
	/// carrier; with the charges dated after it when asked.
	/// </summary>
	public class Report_FreightPayable : ReportBase.TxReport
	{
		DateTime dtTransaction;
		int iCarrierFrom;
		int iCarrierTo;
		bool bShowFuture;
		bool bDetail;

		public Report_FreightPayable(DateTime transactionDate, int carrierFrom, int carrierTo, bool showFuture, bool detail)
		{
			CrystalReport = new CrystalReport_FreightPayable();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_FreightPayable.rpt";
			bDefaultReport = CustReport.bDefault_ReportFreightPayable;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
			// Taking .Date keeps the cutoff at midnight, since @dayAfter is built from this value.
			dtTransaction = transactionDate.Date;
			iCarrierFrom = carrierFrom;
			iCarrierTo = carrierTo;
			bShowFuture = showFuture;
			bDetail = detail;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
			SetDiscreteParameterValue("transactionDate", dtTransaction.ToShortDateString());
			SetDiscreteParameterValue("carrierRange", iCarrierFrom + " to " + iCarrierTo);
			SetDiscreteParameterValue("detail", bDetail);

			SqlCommand cmd = new SqlCommand();
			// For example, a transaction date of 6/30 gives @dayAfter 7/1: a charge paid 7/1 is
			// still owed, while one paid 6/30 is left out.
			cmd.Parameters.AddWithValue("@dayAfter", dtTransaction.AddDays(1));
			cmd.Parameters.AddWithValue("@carrierFrom", iCarrierFrom);
			cmd.Parameters.AddWithValue("@carrierTo", iCarrierTo);
			// Inner joins drop charges whose MP13_CARR has no CR02 row or whose CR02_LINK has no
			// CR01 row, and the range is tested on CR01_ID. Unless bShowFuture is set, charges
			// dated after the transaction date are left out.
			string strFrom = "FROM MP13 \r\n" +
				"INNER JOIN CR02 ON CR02_ID = MP13_CARR \r\n" +
				"INNER JOIN CR01 ON CR01_ID = CR02_LINK \r\n" +
				"LEFT OUTER JOIN LF05H ON LF05H_ID = MP13_TICK \r\n" +
				"WHERE MP13_VOID = 0 AND ISNULL(MP13_INVC,'') <> '' AND (MP13_PDTE IS NULL OR MP13_PDTE >= @dayAfter) \r\n" +
				" AND CR01_ID >= @carrierFrom AND CR01_ID <= @carrierTo \r\n" +
				(bShowFuture ? "" : " AND MP13_DATE < @dayAfter \r\n");
			if (bDetail)
			{
				// A null charge or tax is counted as zero, so one missing part does not make
				// AMOUNT null.
				cmd.CommandText = "SELECT CR01_ID, CR01_NAME, MP13_DATE, LF05H_NUMB, MP13_INVC, MP13_IDTE, ISNULL(MP13_ACHG,0) + ISNULL(MP13_TAX,0) AS AMOUNT \r\n" +
					strFrom +
					"ORDER BY CR01_ID, MP13_DATE";
			}
			else
			{
				// A carrier with no qualifying charge gets no row.
				cmd.CommandText = "SELECT CR01_ID, CR01_NAME, COUNT(*) AS CHARGES, SUM(ISNULL(MP13_ACHG,0) + ISNULL(MP13_TAX,0)) AS AMOUNT \r\n" +
					strFrom +
					"GROUP BY CR01_ID, CR01_NAME \r\n" +
					"ORDER BY CR01_ID";
			}

			ReportDataSet = _GetDataSet(cmd, "FreightPayable");

			return true;
		}
	}
}
