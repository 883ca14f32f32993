/*
 * Lists prospects, and customers that have prospect sites, chosen by a range or a list of numbers
 * for each kind. CustomizeReport turns the ReportParameters into two WHERE fragments, one for
 * prospects and one for customers, and adds their values to one shared SqlCommand. A summary query
 * unions the two kinds into the Prospects table. The Detail type runs a second union with the same
 * fragments to build the Sites table. Header parameters include captions that describe each
 * selection.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportProspectMasterList
{
	/// <summary>
	/// The prospects (contprospect) in the range or the ones named, and the customers in their
	/// range or named that have prospect sites (contsite); the detail also lists their prospect
	/// sites.
	/// </summary>
	public class Report_ProspectMasterList : ReportBase.TxReport
	{
		/// <summary>
		/// Detail adds the Sites table; the chosen name is also sent to the layout as the
		/// ReportType parameter.
		/// </summary>
		public enum ReportTypes { Summary, Detail }

		/// <summary>How the prospects are chosen; the range is also called the numeric range.</summary>
		public enum SelectionTypes { Range, Specific, NumericRange = Range }

		/// <summary>How the customers with prospect sites are chosen.</summary>
		public enum SelectionCustomerTypes { Range, Specific, NumericCustomerRange = Range, SpecificCustomer = Specific }

		/// <summary>
		/// Set by the constructor and read only by CustomizeReport.
		/// </summary>
		private ReportParameters _parameters;

		public Report_ProspectMasterList(ReportParameters parameters)
		{
			CrystalReport = new CrystalReport_ProspectMasterList();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_ProspectMasterList.rpt";
			bDefaultReport = CustReport.bDefault_ReportProspectMasterList;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			_parameters = parameters;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("CompanyName", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("LoginUser", User.strUserId);
			SetDiscreteParameterValue("ReportType", _parameters.ReportType.ToString());
			SetDiscreteParameterValue("SuppressFilterSection", _parameters.SuppressFilterSection);

			// Shared by both queries: each parameter is added once here, and the summary and
			// detail queries embed the same fragments that refer to those parameters.
			SqlCommand cmd = new SqlCommand();
			string strProspects, strCustomers;
			// Only Specific uses the list; any other value falls to the range. The numbers go to
			// _AddListParameters as one comma-joined string, and the text it returns goes inside
			// IN (...). A null SpecificProspects makes Array.ConvertAll throw.
			if (_parameters.SelectionType == SelectionTypes.Specific)
				strProspects = "CONTPROSPECT_PROSPECT IN (" + _AddListParameters(cmd, "@prospect", string.Join(",", Array.ConvertAll(_parameters.SpecificProspects, n => n.ToString()))) + ")";
			else
			{
				// BETWEEN includes both ends, so 100 to 105 takes prospects 100 through 105; a
				// from value above the to value matches none.
				strProspects = "CONTPROSPECT_PROSPECT BETWEEN @prospectFrom AND @prospectTo";
				cmd.Parameters.AddWithValue("@prospectFrom", _parameters.NumericTypeParam.NumericFrom);
				cmd.Parameters.AddWithValue("@prospectTo", _parameters.NumericTypeParam.NumericTo);
			}
			if (_parameters.SelectionCustomerType == SelectionCustomerTypes.Specific)
				strCustomers = "CM03_CUST IN (" + _AddListParameters(cmd, "@customer", string.Join(",", Array.ConvertAll(_parameters.SpecificCustomers, n => n.ToString()))) + ")";
			else
			{
				strCustomers = "CM03_CUST BETWEEN @customerFrom AND @customerTo";
				cmd.Parameters.AddWithValue("@customerFrom", _parameters.NumericTypeCustomerParam.NumericFromCustomer);
				cmd.Parameters.AddWithValue("@customerTo", _parameters.NumericTypeCustomerParam.NumericToCustomer);
			}
			// The caption shows either the list, such as "Prospects: 3, 7", or the range, such as
			// "Prospects 100 - 105".
			SetDiscreteParameterValue("ProspectSelection", _parameters.SelectionType == SelectionTypes.Specific ? "Prospects: " + string.Join(", ", Array.ConvertAll(_parameters.SpecificProspects, n => n.ToString()))
				: "Prospects " + _parameters.NumericTypeParam.NumericFrom + " - " + _parameters.NumericTypeParam.NumericTo);
			SetDiscreteParameterValue("CustomerSelection", _parameters.SelectionCustomerType == SelectionCustomerTypes.Specific ? "Customers: " + string.Join(", ", Array.ConvertAll(_parameters.SpecificCustomers, n => n.ToString()))
				: "Customers " + _parameters.NumericTypeCustomerParam.NumericFromCustomer + " - " + _parameters.NumericTypeCustomerParam.NumericToCustomer);

			// The column names of the first SELECT name the columns of the whole union. A customer
			// appears only if it has at least one CONTSITE row. TYPE DESC puts 'Prospect' rows
			// before 'Customer' rows, and each group is then ordered by number.
			cmd.CommandText = "SELECT 'Prospect' AS TYPE, CONTPROSPECT_PROSPECT AS NUMB, CONTPROSPECT_NAME AS NAME, CONTPROSPECT_ADD1 AS ADDRESS, CONTPROSPECT_CITY AS CITY, " +
				"CONTPROSPECT_STAT AS STAT, CONTPROSPECT_PZIP AS PZIP, CONTPROSPECT_PHON AS PHON, CONTPROSPECT_CONTACT AS CONTACT FROM CONTPROSPECT WHERE " + strProspects + " " +
				"UNION ALL SELECT 'Customer', CM03_CUST, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_STAT, CM03_PZIP, CM03_PHON, CM03_CONT FROM CM03 " +
				"WHERE EXISTS (SELECT CONTSITE_SITE FROM CONTSITE WHERE CONTSITE_CUST = CM03_CUST) AND " + strCustomers + " ORDER BY TYPE DESC, NUMB";
			DataSet ds = _GetDataSet(cmd, "Prospects");
			if (_parameters.ReportType == ReportTypes.Detail)
			{
				// The inner joins drop prospects and customers without sites, so Sites can cover
				// fewer of them than Prospects does. Rows are sorted as in the summary and then by
				// site.
				cmd.CommandText = "SELECT 'Prospect' AS TYPE, CONTPROSPECT_PROSPECT AS NUMB, CONTSITE_SITE, CONTSITE_NAME, CONTSITE_ANUM, CONTSITE_ROAD, CONTSITE_CITY, CONTSITE_STAT, " +
					"CONTSITE_PZIP, CONTSITE_PHON, CONTSITE_CONTACT FROM CONTPROSPECT INNER JOIN CONTSITE ON CONTSITE_PROSPECT = CONTPROSPECT_PROSPECT WHERE " + strProspects + " " +
					"UNION ALL SELECT 'Customer', CM03_CUST, CONTSITE_SITE, CONTSITE_NAME, CONTSITE_ANUM, CONTSITE_ROAD, CONTSITE_CITY, CONTSITE_STAT, CONTSITE_PZIP, CONTSITE_PHON, CONTSITE_CONTACT " +
					"FROM CM03 INNER JOIN CONTSITE ON CONTSITE_CUST = CM03_CUST WHERE " + strCustomers + " ORDER BY TYPE DESC, NUMB, CONTSITE_SITE";
				// Copied because a DataTable can belong to only one DataSet.
				ds.Tables.Add(_GetDataSet(cmd, "Sites").Tables[0].Copy());
			}
			ReportDataSet = ds;

			return true;
		}
	}
}
