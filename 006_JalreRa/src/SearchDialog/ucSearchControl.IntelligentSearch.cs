/*
 * Turns one line of search text into three WHERE clauses, one each for the customer (CM03), site
 * (CM04) and service (CM05) queries, then runs them into the shared result table. Pattern tests
 * run in a fixed order and the first match wins, so text fitting several patterns takes the
 * earliest: number forms, then phone, address, postal or zip code, e-mail, name and city. The row
 * count is left in numResults.
 */
using System;
using System.Text.RegularExpressions;
using MelveZo;

namespace JalreRa.SearchDialog
{
	public partial class ucSearchControl : System.Windows.Forms.UserControl
	{
		#region IntelligentSearch

		/// <summary>
		/// Customer side of the intelligent search: recognises what the text is (customer, site or
		/// service number, phone, address, postal/zip code, e-mail, name, city) and fills the
		/// results with the matching customers, sites and services. Returns the kind found, or
		/// "Nothing" when the text is none of them, so that DoSearch runs the generic search.
		/// </summary>
		private string IntelligentSearch(string search)
		{
			string searchType = "Nothing";
			string whereCust = "";
			string whereSite = "";
			string whereServ = "";

			// Doubles single quotes so the text fits inside the quoted literals below; trimming
			// keeps edge spaces out of the tests.
			search = search.Replace("'", "''").Trim();

			if (IsCustomer(search))
			{
				// A customer number returns the customer, all its sites and all its services.
				whereCust = " WHERE CM03_CUST = " + search;
				whereSite = " WHERE CM04_CUST = " + search;
				whereServ = " WHERE CM05_CUST = " + search;
				searchType = "Customer";
			}
			else if (IsSite(search))
			{
				// "1200.3" splits into {"1200","3"}, giving customer 1200, its site 3 and that
				// site's services.
				string[] arr = search.Split('.');
				whereCust = " WHERE CM03_CUST = " + arr[0];
				whereSite = " WHERE CM04_CUST = " + arr[0] + " AND CM04_SITE = " + arr[1];
				whereServ = " WHERE CM05_CUST = " + arr[0] + " AND CM05_SITE = " + arr[1];
				searchType = "Site";
			}
			else if (IsService(search))
			{
				// "1200.3.2" narrows the services to service 2 of site 3 of customer 1200.
				string[] arr = search.Split('.');
				whereCust = " WHERE CM03_CUST = " + arr[0];
				whereSite = " WHERE CM04_CUST = " + arr[0] + " AND CM04_SITE = " + arr[1];
				whereServ = " WHERE CM05_CUST = " + arr[0] + " AND CM05_SITE = " + arr[1] + " AND CM05_SERV = " + arr[2];
				searchType = "Service";
			}
			else if (IsPhone(search) || IsPartialPhone(search))
			{
				// "(555) 123-4567" becomes "5551234567".
				string strTelephone = search.Replace(" ", "").Replace("-", "").Replace(".", "").Replace("(", "").Replace(")", "");
				// A full number must end the stored value ('%5551234567'); a partial one may sit
				// anywhere ('%123%').
				string like = IsPhone(search) ? "'%" + strTelephone + "'" : "'%" + strTelephone + "%'";
				whereCust = " WHERE ( CM03.CM03_PHON LIKE " + like + " OR CM03.CM03_FAX LIKE " + like + " )";
				whereSite = " WHERE ( CM04.CM04_PHON LIKE " + like + " OR CM04.CM04_FAX LIKE " + like + " )";
				// 1 = 0 makes the service query return no rows, so this search lists only
				// customers and sites.
				whereServ = " WHERE 1 = 0";
				searchType = IsPhone(search) ? "Phone/Fax Number" : "Partial Phone/Fax Number";
			}
			else if (IsSpecificAddress(search) || IsSpecificCustAddress(search) || IsAddress(search))
			{
				// A prefix up to the first colon is dropped, e.g. "x: 12 Oak" gives "12 Oak".
				string strResult = search.IndexOf(":") >= 0 ? search.Substring(search.IndexOf(":") + 1).Trim() : search;
				string like = "'" + _AddressPattern(strResult) + "%'";
				// A specific address leaves out customers and a specific customer address leaves
				// out sites; a plain address keeps both.
				whereCust = IsSpecificAddress(search) ? " WHERE 1 = 0" : " WHERE ( CM03.CM03_ADD1 LIKE " + like + " )";
				whereSite = IsSpecificCustAddress(search) ? " WHERE 1 = 0" : " WHERE ( CM04.CM04_ADD1 LIKE " + like + " )";
				whereServ = " WHERE 1 = 0";
				searchType = "Address";
			}
			else if (IsZipCode(search) || IsPostalCode(search))
			{
				// "k1a0b1" becomes "K1A 0B1" before the equality test; zip codes are compared as
				// typed.
				string strValue = IsPostalCode(search) ? search.Replace(" ", "").Insert(3, " ").ToUpper() : search;
				whereCust = " WHERE ( CM03.CM03_PZIP = '" + strValue + "' )";
				whereSite = " WHERE ( CM04.CM04_PZIP = '" + strValue + "' )";
				whereServ = " WHERE 1 = 0";
				searchType = IsPostalCode(search) ? "Postal Code" : "Zip Code";
			}
			else if (IsEmail(search))
			{
				whereCust = " WHERE ( CM03.CM03_EMAIL LIKE '%" + search + "%' )";
				whereSite = " WHERE ( CM04.CM04_EMAIL LIKE '%" + search + "%' )";
				whereServ = " WHERE 1 = 0";
				searchType = "Email";
			}
			else if (IsCustomerName(search))
			{
				// With no colon, IndexOf gives -1 and Substring(0) keeps the whole text.
				string strResult = search.Substring(search.IndexOf(":") + 1).Trim();
				whereCust = " WHERE ( CM03.CM03_NAME LIKE '%" + strResult + "%' )";
				// A site matches on its own name or its customer's name.
				whereSite = " WHERE ( CM03.CM03_NAME LIKE '%" + strResult + "%' OR CM04.CM04_NAME LIKE '%" + strResult + "%' )";
				whereServ = " WHERE 1 = 0";
				searchType = "Customer Name";
			}
			else if (IsCity(search))
			{
				string strResult = search.Substring(search.IndexOf(":") + 1).Trim();
				// City matches from the start of the stored value, unlike name and e-mail, which
				// match anywhere.
				whereCust = " WHERE ( CM03.CM03_CITY LIKE '" + strResult + "%' )";
				whereSite = " WHERE ( CM04.CM04_CITY LIKE '" + strResult + "%' )";
				whereServ = " WHERE 1 = 0";
				searchType = "City";
			}

			// Cleared even when nothing is recognised, so no stale rows remain and numResults
			// becomes 0.
			dsSearch.Table.Clear();
			if (searchType != "Nothing")
			{
				MakeSQL(whereCust, whereSite, whereServ, "");
				sqlDA_Search.Fill(dsSearch.Table);
				if (flagServiceAddresses)
				{
					_ShowServiceAddresses();
				}
			}
			numResults = dsSearch.Table.Count;
			return searchType;
		}

		/// <summary>
		/// "123 Main" matches "123 %Main"; anything else matches anywhere in the address.
		/// </summary>
		private static string _AddressPattern(string address)
		{
			int idxSpace = address.IndexOf(" ");
			// The number must be one to six digits: "1234567 Main" falls to "%1234567 Main". The
			// caller appends % after either form.
			if (idxSpace > 0 && Regex.IsMatch(address.Substring(0, idxSpace), "^(\\d{1,6})$"))
				return address.Substring(0, idxSpace) + " %" + address.Substring(idxSpace + 1);
			return "%" + address;
		}

		#endregion IntelligentSearch
	}
}
