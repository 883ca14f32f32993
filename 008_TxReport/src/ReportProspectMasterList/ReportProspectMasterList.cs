/*
 * Holds the choices for a prospect master list report: the report and selection kinds, from-to
 * number ranges for prospects and customers, and lists of specific prospect and customer numbers.
 */
using MelveZo;

namespace TxReport.ReportProspectMasterList
{
	public struct NumericTypeParams
	{
		public int NumericFrom;
		public int NumericTo;
	}
	public struct NumericTypeCustomerParams
	{
		public int NumericFromCustomer;
		public int NumericToCustomer;
	}
	public struct ReportParameters
	{
		public Report_ProspectMasterList.ReportTypes ReportType;
		public Report_ProspectMasterList.SelectionTypes SelectionType;
		public Report_ProspectMasterList.SelectionCustomerTypes SelectionCustomerType;
		public NumericTypeParams NumericTypeParam;
		public NumericTypeCustomerParams NumericTypeCustomerParam;
		/// <summary>
		/// Arrays are reference types, so copies of this struct share the same list.
		/// </summary>
		public int[] SpecificProspects;
		public int[] SpecificCustomers;
		public bool SuppressFilterSection;
	}
}
