using System.Data;

using TxReport.ReportBase;

namespace TxReport.ReportSummaryByCustomer
{
	/// <summary>
	/// The billing preview's unbilled charges summed by customer, as the Report
	/// Center's view shows them, with the charge breakdown: printed like the summary by customer
	/// type, in its own layout.
	/// </summary>
	public class Report_SummaryByCustomer : ReportSummaryByCustomerType.Report_SummaryByCustomerType
	{
		public Report_SummaryByCustomer(DataView source) : base(source)
		{
			CrystalReport = new CrystalReport_SummaryByCustomer();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_SummaryByCustomer.rpt";
			bDefaultReport = CustReport.bdefault_ReportSummaryByCustomer;
		}
	}
}
