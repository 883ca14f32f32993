using System.Data;

using TxReport.ReportBase;

namespace TxReport.ReportSummaryByBillingCycle
{
	/// <summary>
	/// The billing preview's unbilled charges summed by billing cycle, as the Report
	/// Center's view shows them, with the charge breakdown: printed like the summary by customer
	/// type, in its own layout.
	/// </summary>
	public class Report_SummaryByBillingCycle : ReportSummaryByCustomerType.Report_SummaryByCustomerType
	{
		public Report_SummaryByBillingCycle(DataView source) : base(source)
		{
			CrystalReport = new CrystalReport_SummaryByBillingCycle();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_SummaryByBillingCycle.rpt";
			bDefaultReport = CustReport.bdefault_ReportSummaryByBillingCycle;
		}
	}
}
