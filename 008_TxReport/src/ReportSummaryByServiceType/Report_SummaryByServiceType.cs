using System.Data;

using TxReport.ReportBase;

namespace TxReport.ReportSummaryByServiceType
{
	/// <summary>
	/// The billing preview's unbilled charges summed by service type, as the Report
	/// Center's view shows them, with the charge breakdown: printed like the summary by customer
	/// type, in its own layout.
	/// </summary>
	public class Report_SummaryByServiceType : ReportSummaryByCustomerType.Report_SummaryByCustomerType
	{
		public Report_SummaryByServiceType(DataView source) : base(source)
		{
			CrystalReport = new CrystalReport_SummaryByServiceType();
			ReportDataSet = new DataSet_SummaryByServiceType();
			ReportFileName = "CrystalReport_SummaryByServiceType.rpt";
			bDefaultReport = CustReport.bdefault_ReportSummaryByServiceType;
		}
	}
}
