/*
 * Prints one prospect contract. The constructor stores the prospect id, the contract id and
 * number, and the two flags. CustomizeReport fills the header parameters from the company and
 * prospect records. It then binds a data set holding the contract row and the prospect's sites
 * with their services, plus the prospect's notes when notes are wanted.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportProspectContract
{
	/// <summary>
	/// A prospect's contract (cp01hp) as printed for signing: the prospect's name and address, the
	/// company providing the service, the prospect's sites and their services (one contract a site
	/// when asked for), and the prospect's notes when asked for.
	/// </summary>
	public class Report_ProspectContract : ReportBase.TxReport
	{
		private int _iProspect;
		private bool _bOneContractPerSite, _bIncludeNotes;
		private string _strContractId, _strContractNumber;

		public Report_ProspectContract(int prospectId, bool oneContractPerSite, string contractId, string contractNumber, bool includeNotes)
		{
			CrystalReport = new CrystalReport_ProspectContract();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_ProspectContract.rpt";
			bDefaultReport = CustReport.bDefault_ReportProspectContract;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
			_iProspect = prospectId;
			_bOneContractPerSite = oneContractPerSite;
			_strContractId = contractId;
			_strContractNumber = contractNumber;
			_bIncludeNotes = includeNotes;
		}

		public override bool CustomizeReport()
		{
			TxCompany company = new TxCompany(true);
			TxPCustomer prospect = new TxPCustomer(_iProspect);
			SetDiscreteParameterValue("CompanyName", company.Name);
			SetDiscreteParameterValue("ContractNumber", _strContractNumber);
			SetDiscreteParameterValue("StreetAddress1", prospect.Address1);
			SetDiscreteParameterValue("StreetAddress2", prospect.Address2);
			SetDiscreteParameterValue("City", prospect.City);
			SetDiscreteParameterValue("ProvinceState", prospect.State);
			SetDiscreteParameterValue("PostalCode", prospect.ZipCode);
			SetDiscreteParameterValue("ServiceCompanyName", company.Name);
			SetDiscreteParameterValue("ServiceCompanyStreetAddress1", company.Address1);
			// The service company's second address line is city, state and postal code joined by
			// single spaces. The contact shown is the logged-in user's id.
			SetDiscreteParameterValue("ServiceCompanyStreetAddress2", company.City + " " + company.State + " " + company.ZipCode);
			SetDiscreteParameterValue("ServiceCompanyContact", User.strUserId);
			SetDiscreteParameterValue("ServiceCompanyPhone", company.PhoneNumber);
			SetDiscreteParameterValue("ServiceCompanyFax", company.FaxNumber);
			SetDiscreteParameterValue("ServiceCompanyEmail", company.Email);
			// Both flags reach the layout as parameters; in this method only _bIncludeNotes
			// changes the data, by adding a Notes table.
			SetDiscreteParameterValue("OneContractPerSite", _bOneContractPerSite);
			SetDiscreteParameterValue("IncludeNotes", _bIncludeNotes);

			// One command serves all three queries; its parameters stay attached, so each later
			// query can use @prospect without adding it again.
			SqlCommand cmd = new SqlCommand();
			cmd.Parameters.AddWithValue("@prospect", _iProspect);
			// int.Parse throws if contractId is null or not a whole number, before any query runs.
			cmd.Parameters.AddWithValue("@contract", int.Parse(_strContractId));
			// Matching on both the contract id and the prospect means a contract of another
			// prospect gives an empty Contract table.
			cmd.CommandText = "SELECT CP01HP_NUMBER, CP01HP_DESC, CP01HP_ESTREV, CM03P_CUST, CM03P_NAME FROM CP01HP INNER JOIN CM03P ON CP01HP_CUST = CM03P_CUST " +
				"WHERE CP01HP_ID = @contract AND CP01HP_CUST = @prospect";
			DataSet ds = _GetDataSet(cmd, "Contract");
			// The left outer joins keep a site that has no services, with its service columns
			// null, and a service whose type has no CD05 row.
			cmd.CommandText = "SELECT CM04P_SITE, CM04P_NAME, CM04P_ANUM, CM04P_ROAD, CM04P_CITY, CM04P_STAT, CM04P_PZIP, CM05P_SERV, CD05_DESC, CM05P_QTY, CM05P_SIZE, CM05P_UOM, CM05P_ESTREV " +
				"FROM CM04P LEFT OUTER JOIN CM05P ON CM04P_CUST = CM05P_CUST AND CM04P_SITE = CM05P_SITE LEFT OUTER JOIN CD05 ON CM05P_TYPE = CD05_CODE " +
				"WHERE CM04P_CUST = @prospect ORDER BY CM04P_SITE, CM05P_SERV";
			// The table is copied because a DataTable can belong to only one DataSet, and
			// Tables[0] already belongs to the set _GetDataSet returned.
			ds.Tables.Add(_GetDataSet(cmd, "Services").Tables[0].Copy());
			if (_bIncludeNotes)
			{
				cmd.CommandText = "SELECT CN03_DATE, CN03_USER, CN03_SUBJ, CN03_DATA FROM CN03P WHERE CN03_PROSPECT = @prospect ORDER BY CN03_DATE";
				ds.Tables.Add(_GetDataSet(cmd, "Notes").Tables[0].Copy());
			}
			ReportDataSet = ds;

			return true;
		}
	}
}
