using JalreRa.ReportCenter.Common;
using TxReport.ReportSummaryByCustomer;

namespace JalreRa.ReportCenter.SummaryByCustomer
{
	/// <summary>
	/// Print adapter for the summary-by-customer screen; it prints the view the control last
	/// loaded.
	/// </summary>
	public class RC_SummaryByCustomer : ReportBase
	{
		public ucSummaryByCustomer ucParent;

		public RC_SummaryByCustomer(ucSummaryByCustomer Parent)
		{
			ucParent = Parent;
		}

		public override bool BuildPrintReport()
		{
			CurrentReport = new Report_SummaryByCustomer(ucParent.dvSource);
			return true;
		}
	}
}
