using System;

using TxReport.ReportBase;

namespace TxReport.ReportARRebateAdjutJournal
{
	/// <summary>
	/// The adjustment listing: the adjustments posted to invoices in the dates (dm01p type A), of
	/// the chosen customers, customer types, adjustment types and facilities, listed like the
	/// cash listing.
	/// </summary>
	public class Report_ARRebateAdjustJournal : ReportCashDisbursementJournal.Report_CashDisbursementJournal
	{
		/// <param name="custOption">0 all customers, 1 the range</param>
		/// <param name="custTypes">the customer types: ('A', 'B' )</param>
		/// <param name="adjustments">the adjustment types: ('A', 'B' )</param>
		public Report_ARRebateAdjustJournal(int custOption, int firstCustomer, int lastCustomer, DateTime startDate, DateTime endDate,
			string custTypes, bool detail, bool allCustTypes, string custTypeDesc, int custTypeCount, bool customerSort,
			string adjustments, bool allAdjustments, string adjustmentDesc, int adjustmentCount)
			: this(custOption, firstCustomer, lastCustomer, startDate, endDate, custTypes, detail, allCustTypes, custTypeDesc, custTypeCount,
				customerSort, adjustments, allAdjustments, adjustmentDesc, adjustmentCount, null)
		{
		}

		/// <param name="facilities">the quoted facility codes ('' for none), or null for every facility</param>
		public Report_ARRebateAdjustJournal(int custOption, int firstCustomer, int lastCustomer, DateTime startDate, DateTime endDate,
			string custTypes, bool detail, bool allCustTypes, string custTypeDesc, int custTypeCount, bool customerSort,
			string adjustments, bool allAdjustments, string adjustmentDesc, int adjustmentCount, string facilities)
			: base(custOption, firstCustomer, lastCustomer, startDate, endDate, custTypes, detail, allCustTypes, custTypeDesc, custTypeCount,
				customerSort, true, adjustments, null, allAdjustments, adjustmentDesc, adjustmentCount, false, facilities)
		{
			CrystalReport = new CrystalReport_ARRebateAdjustJournal();
			ReportFileName = "CrystalReport_ARRebateAdjustJournal.rpt";
			bDefaultReport = CustReport.bDefault_ReportARRebateAdjustJournal;
			SetAdjustments();
		}
	}
}
