/*
 * Recognises what kind of value a search string is, builds the prospect search query, and turns
 * the grid row the user picks into a SearchResult raised through OnSearchResultsFound. Search text
 * goes from InitiateSearch, which trims and uppercases it, to DoSearch and then into the history
 * list. The flags flagCust, flagSite and flagServ, with their checkboxes, limit which prospect row
 * types the query returns. _returnType decides which selected row types are accepted.
 * InitializeConnectionString must run before any code that queries through dbMELTEREN_COMP, such
 * as _GetContainerNumbers and CellImages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using TxInterface;
using MelveZo;
using MelveZo.MessageDialogs;

using TxReport;
using TxObjects;

namespace JalreRa.SearchDialog
{
	/// <summary>
	/// Summary description for ucSearchControl.
	/// </summary>
	public partial class ucSearchControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Read by InitializeControlsAndColumnFormatting only when User.AllowSalesModule is true.
		/// All shows the display-type list at index 0, ProspectOnly hides it at index 1, and any
		/// other case hides it at index 2.
		/// </summary>
		public enum SearchForType
		{
			CustomerOnly, ProspectOnly, All, PartOnly
		}

		#region Events

		/// <summary>
		/// Signature that handlers of OnSearchResultsFound must match; GetSearchResults is what
		/// raises it, with the chosen result.
		/// </summary>
		public delegate void SearchResultsEventHandler (object sender, SearchResultEventArgs e);

		/// <summary>
		/// Raises the event only when a handler is attached, so a result picked with no subscriber
		/// is silently dropped.
		/// </summary>
		protected void SearchResultsFound (SearchResultEventArgs e)
		{
			if (OnSearchResultsFound != null)
				OnSearchResultsFound (this, e);
		} // SearchResultsFound

		#endregion Events

		#region Methods

		/// <summary>
		/// Writes the whole prospect query into sqlCmdProspects.CommandText: prospect-customer rows
		/// (Type PCUST) and prospect-site rows (Type PSITE) joined by UNION ALL and wrapped as
		/// NewTable. whereCust and whereSite are appended as given, so each must be empty or a full
		/// WHERE clause for its branch. whereAll must likewise be empty or begin with WHERE,
		/// because its length alone decides whether the type filter starts with WHERE or AND.
		/// </summary>
		private void MakeSQLProspect(string whereCust, string whereSite, string whereAll)
		{
			DateTime dtToday = DateTime.Today;
			
			// The date is written as yyyyMMdd with the invariant culture, so the literal text is
			// the same whatever the machine's culture.
			sqlCmdProspects.CommandText = "declare @dtToday smalldatetime set @dtToday = '" + dtToday.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' ";
			      
			// UNION ALL matches columns by position, so both branches list the same aliases in the
			// same order. The CAST(null ...) and empty-string columns give types to columns a
			// branch has no data for.
			sqlCmdProspects.CommandText += " SELECT * FROM ( ( ";
            //'--------- PROSPECT - CUSTOMER ELEMENT
			sqlCmdProspects.CommandText += " SELECT CAST(null as nvarchar) as 'SuspendReason','PCUST' AS 'Type', CONTPROSPECT_PROSPECT as 'Customer',  '('+cast(CONTPROSPECT_PROSPECT as varchar)+')' AS 'Customer_Display', null AS 'Site', null AS 'Site_Display', null AS 'Service', CONTPROSPECT_NAME AS 'Name/Description', CONTPROSPECT_ADD1 AS 'Address/Note', CONTPROSPECT_CITY AS 'City/Note',cast(null as smalldatetime) AS 'Closed', cast(null as smalldatetime) AS 'Suspend','' AS Billto,  null as 'Number', null as 'Road', null as 'ServiceCategory', '' as 'CustType', '' as 'BusinessType' ";
			sqlCmdProspects.CommandText += " FROM CONTPROSPECT ";
			sqlCmdProspects.CommandText += whereCust;
			sqlCmdProspects.CommandText += " ) UNION ALL ( ";
			
            //'--------- PROSPECT - SITE ELEMENT... INCL. LINKED TO PROSPECT CUSTOMER
			sqlCmdProspects.CommandText += " SELECT CAST(null as nvarchar) as 'SuspendReason','PSITE' AS 'Type', case when CONTSITE_PROSPECT is not null then CONTSITE_PROSPECT else CONTSITE_CUST end AS 'Customer', case when CONTSITE_PROSPECT is not null then '('+cast(CONTSITE_PROSPECT as varchar)+')' else cast(CONTSITE_CUST as varchar) end AS 'Customer_Display', CONTSITE_SITE  AS 'Site', '(' +  cast(CONTSITE_SITE as varchar) + ')' AS 'Site_Display', null AS 'Service', CONTSITE_NAME AS 'Name/Description', CASE WHEN LEN(LTRIM(CONTSITE.CONTSITE_ROAD))> 0 ";
            // When CONTSITE_ROAD has non-blank text, Address/Note is CONTSITE_ANUM, CONTSITE_SPFX,
            // CONTSITE_ROAD and CONTSITE_NESW joined by spaces, each NULL turned into empty text;
            // otherwise it falls back to CONTSITE_ADD1.
            sqlCmdProspects.CommandText += " THEN rtrim(ISNULL(convert(char(10),CONTSITE.CONTSITE_ANUM),'')) + ' ' + ISNULL(CONTSITE.CONTSITE_SPFX,'') + ' ' + ISNULL(CONTSITE.CONTSITE_ROAD,'') + ' ' + ISNULL(CONTSITE.CONTSITE_NESW,'') ";
            sqlCmdProspects.CommandText += " ELSE ISNULL(CONTSITE.CONTSITE_ADD1, N'') END AS 'Address/Note',  CONTSITE_CITY AS 'City/Note',cast(null as smalldatetime) AS 'Closed', cast(null as smalldatetime) AS 'Suspend','' AS Billto,  CONTSITE_ANUM as  'Number', CONTSITE_ROAD as 'Road', null as 'ServiceCategory', '' as 'CustType', '' as 'BusinessType' ";
            sqlCmdProspects.CommandText += " FROM CONTSITE ";
			sqlCmdProspects.CommandText += " LEFT OUTER JOIN CONTPROSPECT ON CONTSITE_PROSPECT = CONTPROSPECT_PROSPECT ";
			sqlCmdProspects.CommandText += " LEFT OUTER JOIN CM03 ON CONTSITE_CUST = CM03_CUST ";			
			sqlCmdProspects.CommandText += whereSite;
      
            // Naming the union NewTable lets whereAll and the type filter below refer to its
            // columns.
            sqlCmdProspects.CommandText += "\t)  ) NewTable "; 
			sqlCmdProspects.CommandText += whereAll; 
      
			// Example with only flagSite set and whereAll empty: the text builds as " WHERE  (  OR
			// ( NewTable.Type = 'PSITE' )  ) ". The first Replace then turns "(  OR" into "(",
			// leaving a valid single condition. With both flags set it becomes "( PCUST ) OR (
			// PSITE )".
			if ((flagCust == true) || (flagSite == true))
			{
				string strRowTypeFilter = "";
				if (whereAll.Length == 0)
					strRowTypeFilter = strRowTypeFilter + " WHERE ";
				else
					strRowTypeFilter = strRowTypeFilter + " AND ";

				strRowTypeFilter = strRowTypeFilter + " ( ";
				if (flagCust == true)
					strRowTypeFilter = strRowTypeFilter + " ( NewTable.Type = 'PCUST' ) ";
				if (flagSite == true)
					strRowTypeFilter = strRowTypeFilter + " OR ( NewTable.Type = 'PSITE' ) ";
						
				strRowTypeFilter = strRowTypeFilter + " ) ";

				sqlCmdProspects.CommandText += strRowTypeFilter.Replace("(  OR", "(")
                                                                             .Replace("(  ) AND", "AND")
                                                                             .Replace("WHERE  AND", "WHERE");
			}

			// SQL Server sorts NULL first in ascending order, so a prospect's PCUST row, whose
			// Site is null, comes before its PSITE rows.
			sqlCmdProspects.CommandText += " ORDER BY Customer,Customer_Display, Site, Site_Display, Service ";
		}

		/// <summary>
		/// Returns the CI02_UNIT values of rows with no CI02_UDATE, as comma-separated text. The
		/// filter is chosen by the narrowest positive level: service when Serv &gt; 0, else site
		/// when Site &gt; 0, else the whole customer. For example, units 12 and 7 give "12, 7". No
		/// rows, or only NULL units, give "".
		/// </summary>
		private string _GetContainerNumbers(int Cust, int Site, int Serv)
		{
			string containers="";
			string sqlString="";
			if (Serv>0)
			{
				sqlString="SELECT CI02_UNIT from CI02 where CI02_CUST="+Cust+" and CI02_SITE="+Site+" and CI02_SERV="+Serv+"  AND CI02_UDATE IS NULL";
			}
			else if (Site>0)
			{
				sqlString="SELECT CI02_UNIT from CI02 where CI02_CUST="+Cust+" and CI02_SITE="+Site+"  AND CI02_UDATE IS NULL";
			}
			else
			{
				sqlString="SELECT CI02_UNIT from CI02 where CI02_CUST="+Cust+"  AND CI02_UDATE IS NULL";
			}
			
			DataSet ds=dbMELTEREN_COMP.GetDataSet(sqlString,"CI02");
			foreach(DataRow dr in ds.Tables["CI02"].Rows)
			{
				if(dr["CI02_UNIT"]!=DBNull.Value)
				{
					containers += dr["CI02_UNIT"].ToString() +", ";
				}
			}
			if (containers!="")
			{
				// Spaces must go before commas: TrimEnd(',') on "12, 7, " would stop at the
				// trailing space and remove nothing.
				containers= containers.TrimEnd(' ');
				containers= containers.TrimEnd(',');
			}

			return containers;
		}

		/// <summary>
		/// Only 1 to 6 digits and nothing else: "386" matches, "1234567" and "386A" do not.
		/// </summary>
		private bool IsCustomer(string strSearch)
		{
			//This regex pattern is for Customer number retrieval
			//ie. 386,2,23565, etc.
			string pattern = @"^(\d{1,6})$";
			Regex regex = new Regex (pattern);
			return regex.IsMatch(strSearch);
		}

		/// <summary>
		/// The area code and every separator are optional, so bare "1231234" and "1231234567" also
		/// match. A 7-digit string never overlaps IsCustomer, which stops at 6 digits.
		/// </summary>
		private bool IsPhone(string strSearch)
		{
			//This regex pattern is for:
			//ie. (123) 123-1234, 123-123-1234, 123 123-1234, (123)123-1234, 123-1234
			string pattern = @"^(\(\d{3}\)(-|\s)?|\d{3}(-|\s)?)?\d{3}(-|\s)?\d{4}$";
			Regex regex = new Regex (pattern);
			return regex.IsMatch(strSearch);
		}

		/// <summary>
		/// Matches phone numbers typed only partway: "123 4", "(123)45" and "123-456-78" match,
		/// while a full "123-456-7890" does not and is left to IsPhone.
		/// </summary>
		private bool IsPartialPhone(string strSearch)
		{
			//This regex pattern is for:
			//ie. (123, 123), (123-123, (123)-123,
			string pattern = @"(^(\d{3}(-|\s)(\d{1,3})?)$)|(^(\(\d{3}\)(-|\s)?(\d{1,3})?(-)?)$)|^(\d{3}-(\d{3}(-(\d{1,3})?)?)?)$|^(d{3}-d{4})$";
			Regex regex = new Regex (pattern);
			return regex.IsMatch(strSearch);
		}

		/// <summary>
		/// The first pattern needs a number followed by two more words and has no end anchor, so
		/// "7189 Lynwood Road NW" matches. A number with a single word, such as "7189 Lynwood",
		/// fails it. The second pattern then accepts a number followed by exactly one or two words
		/// made only of letters.
		/// </summary>
		private bool IsAddress (string strSearch)
		{
			//This regex pattern is for:
			//ie. 7189 Lynwood Road NW High River Alberta T1V1E4   (full Address)
			//    7189 Lynwood (Partial Address)
			string pattern = @"^[0-9]+\s+\S+\s+\S+\s*\S*";
			Regex regex = new Regex (pattern);
			bool _bIsAddress = regex.IsMatch(strSearch);
			if (_bIsAddress == false)
			{
                pattern = @"^[0-9]+\s+([a-zA-Z]+|[a-zA-Z]+\s[a-zA-Z]+)$";
				regex = new Regex (pattern);
				_bIsAddress=regex.IsMatch(strSearch);
			}
			return _bIsAddress;
		}

		/// <summary>
		/// Like the other bare-tag tests below, the match ignores case and is not anchored, so the
		/// tag counts anywhere in the text ("xadd:1" matches).
		/// </summary>
		private bool IsSpecificAddress(string strSearch)
		{
			//This regex pattern is for:
			//ie. ADD:7189 Lynwood Road NW High River Alberta T1V1E4(full Address)
			//    ADD:7189 Lynwood (Partial Address)
			string pattern = @"ADD:";
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}
	
		private bool IsSpecificCustAddress(string strSearch)
		{
			//This regex pattern is for:
			//ie. STN:7189 Lynwood Road NW High River Alberta T1V1E4(full Address)
			//    STN:7189 Lynwood (Partial Address)
			string pattern = @"STN:";
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}

		private bool IsZipCode (string strSearch)
		{
			//This regex pattern is for:
			//ie. 99035   (full ZipCode)
			//    99035-1234
			string pattern = @"^((\d{5})(-\d{4})?)$";
			Regex regex = new Regex (pattern);
			// The text is uppercased and trimmed, and "ZP:" is removed, before matching, so "zp:
			// 99035-1234" matches. A plain "99035" matches too, and it also passes IsCustomer, so
			// the order in which callers test decides how it is treated.
			return regex.IsMatch(strSearch.ToUpper().Replace("ZP:", "").Trim());
		}

 		private bool IsPostalCode (string strSearch)
		{
			//This regex pattern is for:
			//ie. T2K6D6   (full PostalCode)
			//    T2K 6D6
			string pattern = @"^([a-zA-Z]\d[a-zA-Z]( )?\d[a-zA-Z]\d)$";
			// Letters of either case are accepted, with at most one space in the middle: "t2k 6d6"
			// matches, "T2K  6D6" does not.
			Regex regex = new Regex (pattern);
			return regex.IsMatch(strSearch);
		}

		private bool IsOldCustomer(string strSearch)
		{
			//This regex pattern is for:
			//ie. OC:1234
			string pattern = @"OC:";
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}

		private bool IsSite(string strSearch)
		{
			//This regex pattern is for:
			//ie. 2.1, 1.23, 20305.1  (not contract)
			string pattern = @"^((\d)+\.(\d)+)$";
			Regex regex = new Regex (pattern);
			return regex.IsMatch(strSearch);
		}
		
		private bool IsService(string strSearch)
		{
			//This regex pattern is for:
			//ie. 2.1.1, 1.23.23, 20305.3.4  (not contract)
			string pattern = @"^((\d)+\.(\d)+\.(\d)+)$";
			Regex regex = new Regex (pattern);
			return regex.IsMatch(strSearch);
		}

		private bool IsEmail(string strSearch)
		{
			//This regex pattern is for:
			//ie. xxxxx@xxxx.xxx   
			string pattern = @"@";
			Regex regex = new Regex (pattern);
			return regex.IsMatch(strSearch);
		}

		private bool IsContractNumber(string strSearch)
		{
			//This regex pattern is for:
			//ie. CT:1234
			string pattern = @"CT:";
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}

		private bool IsPONumber(string strSearch)
		{
			//This regex pattern is for:
			//ie. PO:1234
			string pattern = @"PO:";
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}

		private bool IsWorkOrderNumber(string strSearch)
		{
			//This regex pattern is for:
			//ie. WO:1234          
			//    or "WO: 1234"  (with space allowed)
			string pattern = @"WO:( )?\d*$";
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}
		
		private bool IsWorkOrderText(string strSearch)
		{
			//This regex pattern is for:
			//ie. WO:1234          
			//    or "WO: 1234"  (with space allowed)
			string pattern = @"WO:";
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}

		private bool IsServiceCallNumber(string strSearch)
		{
			//This regex pattern is for:
			//ie. SC:1234          
			//    or "SC: 1234"  (with space allowed)
			string pattern = @"SC:( )?\d*$";
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}

		private bool IsDisposalTicketNumber(string strSearch)
		{
			//This regex pattern is for:
			//ie. DT:1234
			string pattern = @"DT:";
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}

		private bool IsInvoiceNumber(string strSearch)
		{
			//This regex pattern is for:
			//ie. I:1234          
			//    or "I: 1234"  (with space allowed)
			//    or "INVOICE NUMBER = I:1234" (from Master Contract)
			string pattern = @"^I:( )?\d*$";
			RegexOptions option=RegexOptions.IgnoreCase;
			bool _bIsInvoiceNumber=Regex.IsMatch (strSearch, pattern, option);
			if (_bIsInvoiceNumber == false)
			{
				pattern = @"^Invoice Number = I:( )?\d*$";
				option=RegexOptions.IgnoreCase;
				_bIsInvoiceNumber=Regex.IsMatch (strSearch, pattern, option);
			}
			return _bIsInvoiceNumber; 
		}

		private bool IsContactName(string strSearch)
		{
			//This regex pattern is for:
			//ie. CN:1234
			string pattern = @"CN:";
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}

		private bool IsCity(string strSearch)
		{
			//This regex pattern is for:
			//ie. CITY:BLUERIVER
			string pattern = @"CITY:";
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}

		private bool IsAlphaCode(string strSearch)
		{
			//This regex pattern is for:
			//ie. ALPHA:ZZ325
			string pattern = @"ALPHA:";
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}

		private bool IsContainerNumber(string strSearch)
		{
			//This regex pattern is for:
			//ie. CO:1234
			string pattern = @"CO:";
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}

		private bool IsChequeNumber(string strSearch)
		{
			//This regex pattern is for:
			//ie. CH:1234
			string pattern = @"CH:";
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}

		private bool IsCreditCardNumber(string strSearch)
		{
			//This regex pattern is for:
			//ie. CC:1234
			string pattern = @"CC:";
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}

		private bool IsCustomFieldValue(string strSearch)
		{
			//This regex pattern is for:
			//ie. CF:[identifier]:[value]
			string pattern = @"CF:"; 
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}

		private bool IsBankAccountNumber(string strSearch)
		{
			//This regex pattern is for:
			//ie. BA:1234
			string pattern = @"BA:";
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}

		private bool IsBusinessCode(string strSearch)
		{
			//This regex pattern is for:
			//ie. BU:1234
			string pattern = @"BU:";
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}

		private bool IsServiceType(string strSearch)
		{
			//This regex pattern is for:
			//ie. ST:1234
			string pattern = @"ST:";
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}

		private bool IsBillingCycle(string strSearch)
		{
			//This regex pattern is for:
			//ie. BI:1234
			string pattern = @"BI:";
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}

		private bool IsSalesRep(string strSearch)
		{
			//This regex pattern is for:
			//ie. SR:SR1
			string pattern = @"SR:";
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}

		private bool IsContractNote(string strSearch)
		{
			//This regex pattern is for:
			//ie. N:1234          
			//    or "N: 1234"  (with space allowed)
			//    or "CONTRACT NOTE = N:1234" (from Master Contract)
			string pattern = @"^N:";
			RegexOptions option=RegexOptions.IgnoreCase;
			bool _bIsContractNote=Regex.IsMatch (strSearch, pattern, option);
			if (_bIsContractNote == false)
			{
				pattern = @"^Contract Note = N:";
				option=RegexOptions.IgnoreCase;
				_bIsContractNote=Regex.IsMatch (strSearch, pattern, option);
			}
			return _bIsContractNote; 
		}

		private bool IsCustomerType(string strSearch)
		{
			//This regex pattern is for:
			//ie. T:1234          
			//    or "T: 1234"  (with space allowed)
			//    or "CUSTOMER TYPE = T:1234" (from Master Contract)
			string pattern = @"^T:";
			RegexOptions option=RegexOptions.IgnoreCase;
			bool _bIsCustomerType=Regex.IsMatch (strSearch, pattern, option);
			if (_bIsCustomerType == false)
			{
				pattern = @"^Customer Type = T:";
				option=RegexOptions.IgnoreCase;
				_bIsCustomerType=Regex.IsMatch (strSearch, pattern, option);
			}
			return _bIsCustomerType; 
		}

		private bool IsCustomerName(string strSearch)
		{
			//This regex pattern is for:
			//ie. NA:1234
			string pattern = @"NA:";
			RegexOptions option=RegexOptions.IgnoreCase;
			return Regex.IsMatch (strSearch, pattern, option);
		}

		#endregion Methods

		#region GetSearchResults

		/// <summary>
		/// Does nothing unless a grid row is current. The row is read from dataView_searchResults
		/// at the grid's current index, so the view and the grid must list rows in the same order.
		/// A row is returned only when its Type is one that _returnType accepts; otherwise the user
		/// gets an input-error dialog naming the accepted kinds.
		/// </summary>
		private void GetSearchResults()
		{
			if (dgSearchResults.CurrentRowIndex >= 0)
			{
				DataRowView row = dataView_searchResults[dgSearchResults.CurrentRowIndex];
				string rowType = (string) row["Type"];

				if (rowType == "CUST" || rowType == "CUSTONLINE" || rowType == "PCUST")
				{
					if (_returnType==SearchResult.ReturnTypes.Customer
						|| _returnType==SearchResult.ReturnTypes.CustomerOrSite
						|| _returnType==SearchResult.ReturnTypes.CustomerOrSiteOrService)
					{
						if (rowType == "PCUST")
						{
							// A "(" in Customer_Display marks a prospect number, as built in
							// MakeSQLProspect, and this is what the bool passed to
							// SearchResultProspect carries.
							if (row["Customer_Display"].ToString().Contains("("))
								_searchResults = new SearchResultProspect(int.Parse(row["Customer"].ToString()), true);
							else
								_searchResults = new SearchResultProspect(int.Parse(row["Customer"].ToString()), false);
							SearchResultsFound(new SearchResultEventArgs(_searchResults));
							return;
						}
						_searchResults = new SearchResult(int.Parse(row["Customer"].ToString()));
						SearchResultsFound(new SearchResultEventArgs(_searchResults));
						return;
					}
				}  

				if (rowType == "SITE" || rowType == "SITEONLINE" || rowType == "PSITE")
				{
					if (_returnType == SearchResult.ReturnTypes.Site
						|| _returnType == SearchResult.ReturnTypes.CustomerOrSite
						|| _returnType == SearchResult.ReturnTypes.SiteOrService
						|| _returnType == SearchResult.ReturnTypes.CustomerOrSiteOrService)
					{
						if (rowType == "PSITE")
						{
							if (row["Customer_Display"].ToString().Contains("("))
								_searchResults = new SearchResultProspect(int.Parse(row["Customer"].ToString()), int.Parse(row["Site"].ToString()), true);
							else
								_searchResults = new SearchResultProspect(int.Parse(row["Customer"].ToString()), int.Parse(row["Site"].ToString()), false);
							SearchResultsFound(new SearchResultEventArgs(_searchResults));
							return;
						}
						_searchResults = new SearchResult(int.Parse(row["Customer"].ToString()),
							int.Parse(row["Site"].ToString()));
						SearchResultsFound(new SearchResultEventArgs(_searchResults));
						return;
					}
				}

				if (rowType == "SERV")
				{
					if (_returnType == SearchResult.ReturnTypes.Service
						|| _returnType == SearchResult.ReturnTypes.CustomerOrSiteOrService
						|| _returnType == SearchResult.ReturnTypes.SiteOrService)
					{
						// Service is unboxed directly, so the column must hold an int. Customer
						// and Site go through int.Parse and accept any value whose text is an
						// integer.
						_searchResults = new SearchResult(int.Parse(row["Customer"].ToString()),
							int.Parse(row["Site"].ToString()), 
							(int)row["Service"]);
						SearchResultsFound(new SearchResultEventArgs(_searchResults));
						return;
					}
				}

				// Reached when the row type is not accepted. For example, with _returnType Service
				// and a CUST row, the dialog reads "Must select a Service.".
				string strMessage = "";
				switch (_returnType)
				{
					case SearchResult.ReturnTypes.CustomerOrSite:
						strMessage = "a Customer or a Site";
						break;
					case SearchResult.ReturnTypes.CustomerOrSiteOrService:
						strMessage = "one of the following: Customer, Site, Service";
						break;
					case SearchResult.ReturnTypes.SiteOrService:
						strMessage = "a Site or a Service";
						break;
					case SearchResult.ReturnTypes.Customer:
						strMessage = "a Customer";
						break;
					case SearchResult.ReturnTypes.Site:
						strMessage = "a Site";
						break;
					case SearchResult.ReturnTypes.Service:
						strMessage = "a Service";
						break;
					default:
						break;
				}
			   TxMessageDialog.Show("Must select " + strMessage + ".", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Hand );

			}
		}
		
		#endregion GetSearchResults

		#region GENERAL


		/// <summary>
		/// The text must be non-empty, since text[0] is read. A lone '"' returns true, because its
		/// first and last characters are the same one.
		/// </summary>
		private bool HasQuotationMarks(string text)
		{
			bool bHasQuotationMarks = false;
            
            if (text[0] == '"' && text[text.Length - 1] == '"')
            {
				bHasQuotationMarks = true;
            }
            
            return bHasQuotationMarks;
		}
        
		/// <summary>
		/// Adds the text param to the list, unless there is already an identical item in the list. 
		/// If is is already in the list, it is moved to the insertion point only.
		/// </summary>
		/// <param name="text"></param>
		private void AddToSearchList(string text)
		{
			// Example: with User.iVelsaVo equal to 1 and _bGlobalPaymentGateway set, the insert
			// point is 23. The list must hold at least that many items when Insert runs.
			int iInsertPoint = 0;

			if (User.iVelsaVo == 1)
				iInsertPoint = 24;
			else
				iInsertPoint = 20;

			if (_bGlobalPaymentGateway)
				iInsertPoint = iInsertPoint - 1;

			if (text.Trim() != "" && text != "--------------------------------") 
				// don't add empty string or LINE as search text
			{
				// Removing first keeps one copy of the text, moved to the insert point instead of
				// duplicated. The text reaching here from InitiateSearch is already uppercased, so
				// copies differing only in case are still treated as different from any mixed-case
				// entries.
				searchText.Items.Remove(text);
				searchText.Items.Insert(iInsertPoint, text);
				searchText.SelectedIndex = iInsertPoint;
				
			}
		}
        
		private void InitiateSearch()
		{
			// With no row-type flag set, the boxes are checked before searching: customer and site
			// for display index 1, all three otherwise.
			if (cmbDisplayType.SelectedIndex == 1 && (flagCust == false) && (flagSite == false)) // 1 PROSPECT
			{
				cbCustOrPros.Checked = true;
				cbSite.Checked = true;
			}
			else if ((flagCust == false) && (flagSite == false) && (flagServ == false)) 
			{
				cbCustOrPros.Checked = true;
				cbSite.Checked = true;
				cbServ.Checked = true;
			}
		
			_strSearch = searchText.Text.Trim().ToUpper();

			// _strSearch is already uppercased, so a typed "add:" also passes this check.
			if (chkServiceAddresses.Checked && !_strSearch.Contains("ADD:"))
			{
				TxMessageDialog.Show("To search service addresses, please enter ADD:\"Street Name\"\n\n Example:\n ADD:196 Sixth Ave", "Search Service Addresses", 
                                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			DoSearch(_strSearch);
			AddToSearchList(_strSearch);
		}

		private void InitializeConnectionString()
		{
			// An empty _strDBComp falls back to User.strDataBase_COMP. sqlCon_MELTEREN_COMP gets
			// the same connection string, so direct SQL commands and the Database helper reach the
			// same database.
			if (_strDBComp.Length==0)
			{
				dbMELTEREN_COMP=new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP,true);
			}
			else
				dbMELTEREN_COMP=new Database(User.strServer, User.strUserId, User.strPassWord, _strDBComp,true);
			sqlCon_MELTEREN_COMP.ConnectionString=dbMELTEREN_COMP.GetConnection().ConnectionString;
			dbMELTEREN_DATA=new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_DATA",true);
		}

		private void InitializeControlsAndColumnFormatting()
		{
			colType.SetImageFormat += new ImageCellEventHandler(CellImages);
			colLeed.SetImageFormat += new ImageCellEventHandler(LeedCellImages);
            colSchedPriority.SetImageFormat += new ImageCellEventHandler(PriorityCellImages);

			// Only the first character of User.sCompanyType is read; it must be non-empty. For "0"
			// only the customer level is searched and the level checkboxes are hidden; otherwise
			// the boxes mirror the current flags.
			if (User.sCompanyType.Substring(0,1)=="0") // if Regular(0)
			{
				cbCustOrPros.Checked = true;
				cbSite.Checked = false;
				cbServ.Checked = false;

				chkServiceAddresses.Checked = false;
				cbCustOrPros.Visible = false;
				cbSite.Visible = false;
				cbServ.Visible = false;
				chkServiceAddresses.Visible = false;
				chkShowClosed.Checked = flagDisplayClosed;
				chkShowClosed.Location = new Point(76, 100);
			}
			else
			{
				cbCustOrPros.Checked = flagCust;
				cbSite.Checked = flagSite;
				cbServ.Checked = flagServ;
				chkShowClosed.Checked = flagDisplayClosed;
			}

			if (User.AllowSalesModule == true && SFTSearchForType == SearchForType.All)
			{
				cmbDisplayType.SelectedIndex = 0;
				cbCustOrPros.Text = "Customer/Prospect";
			}
			else if (User.AllowSalesModule == true && SFTSearchForType == SearchForType.ProspectOnly)
			{
				cmbDisplayType.Visible = false;
				cmbDisplayType.SelectedIndex = 1;
				cbCustOrPros.Text = "Prospect";
			}
			else
			{
				cmbDisplayType.Visible = false;
				cmbDisplayType.SelectedIndex = 2;
				cbCustOrPros.Text = "Customer";
			}

            // The foreach casts each column style to TextBoxColumn, so every style in the
            // collection must be one, or the loop throws.
            foreach (TextBoxColumn t in tableStylesCollection1.GridColumnStyles)
                t.CellFormatHandler += new CellFormatEventHandler(ColourCells);
        }

		private void ResetCheckBoxes()
		{
			// Boxes and flags are set together so that the next InitiateSearch sees flags that
			// match the visible checkboxes.
			cbCustOrPros.Checked=true;
			cbSite.Checked=true;
			cbServ.Checked=true;

            //after selecting an output of Customer or Prospect, the first
            //search by default will retrieve both Customers and Prospects
			flagCust = true;
			flagSite = true;
			flagServ = true;
		}

		private string _CurrentNoteTypeQuery(string NoteTypeName)
		{
			// Single quotes are doubled so the user and company codes stay inside their SQL string
			// literals.
			string userId = (User.strUserId ?? "").Replace("'", "''");
			string companyCode = (User.strLoggedInCompanyCode ?? "").Replace("'", "''");

			string query = "";
			// NoteTypeName is appended directly to "notetypes_id" to form the selected column
			// name; "X" gives notetypes_idX. Rows are limited to note types that are both in the
			// user's profile for the logged-in company and enabled for that company.
			query += " select notetypes_id" + NoteTypeName + " from notetypes ";
			query += " where notetypes_id in ";
			query += " ( select profnote_notetype from profnote where profnote_profile in ";
			query += " ( select usercomp_profile from usercomp where usercomp_user = '" + userId + "' AND usercomp_company = '" + companyCode + "' ) ) ";
			query += " and notetypes_id in ";
			query += " ( select compnote_notetype from compnote where compnote_company = '" + companyCode + "' ) ";
			return query;
		}

		public void SetFocusToSearchText()
		{
			searchText.Focus();
		}

		public void ResetSearchControl()
		{
			searchText.Text = "";
			dsSearch.Table.Clear();
			searchText.Focus();
			lblResults.Text = "";
		}

		#endregion GENERAL

		#region Grid Display Related

		private void LeedCellImages(object source, ImageCellEventArgs e)
		{
			// Any non-null Leed value other than the text "False" shows the image, so a bit column
			// showing true does, and false or NULL shows none.
			if ((dataView_searchResults[e.Row]["Leed"] != System.DBNull.Value) && (dataView_searchResults[e.Row]["Leed"].ToString() != "False"))
			{
				e.Image = imgTypes.Images[17];
			}
			else
			{
				e.Image = null;
			}
		}

		private void CellImages(object source, ImageCellEventArgs e)
		{
			
			if (dataView_searchResults[e.Row]["Type"].ToString() == "CUST")
			{
				e.Image = imgTypes.Images[0];
			}
			else if (dataView_searchResults[e.Row]["Type"].ToString() == "PCUST")
			{
				// For PCUST rows that have a Number, the icon depends on a CM03 count run for
				// every painted cell. A count above zero of CM03_CDTE values before now picks the
				// other image.
				if (dataView_searchResults[e.Row]["Number"] != DBNull.Value)
				{
					int cust = Convert.ToInt32(dataView_searchResults[e.Row]["Number"]);
					int SuspendCount = int.Parse(dbMELTEREN_COMP.ExecuteScalar("Select count(*) from CM03 where CM03_CUST=" + cust + " and CM03_CDTE<'" + DateTime.Now + "' ").ToString());
					if (SuspendCount > 0)
					{
						e.Image = imgTypes.Images[14];
					}
					else
					{
						e.Image = imgTypes.Images[12];
					}
				}
				else
				{
					e.Image = imgTypes.Images[12];
				}
			}
			else if (dataView_searchResults[e.Row]["Type"].ToString() == "SITE")
			{
				e.Image = imgTypes.Images[1];
			}
			else if (dataView_searchResults[e.Row]["Type"].ToString() == "PSITE")
			{
				e.Image = imgTypes.Images[11];
			}
			else if (dataView_searchResults[e.Row]["Type"].ToString() == "SERV")
			{
				e.Image = imgTypes.Images[2];
			}
			else if (dataView_searchResults[e.Row]["Type"].ToString() == "CUSTONLINE")
			{
				e.Image = imgTypes.Images[15];
			}
			else if (dataView_searchResults[e.Row]["Type"].ToString() == "SITEONLINE")
			{
				e.Image = imgTypes.Images[16];
			}
			else
			{
				e.Image = null;
			}
		}

		private void PriorityCellImages(object source, ImageCellEventArgs e)
		{
			string Type=dataView_searchResults[e.Row]["Type"].ToString();
			
			if ( Type.Equals("CUST") || Type.Equals("CUSTONLINE")  )
			{
				// Sched_Priority is used directly as the index into imageList1, so it must be an
				// int within that list's range.
				if (dataView_searchResults[e.Row]["Sched_Priority"] != System.DBNull.Value) 
					e.Image = imageList1.Images[(int)dataView_searchResults[e.Row]["Sched_Priority"]]; 
				else 
					e.Image = null;
			}
			else
				e.Image = null;
		}
		
		private void ColourCells(object sender, CellFormatEventArgs e)
		{
			//highlight the current row
			if ((e.Row == dgSearchResults.CurrentRowIndex))
			{
				e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
			}

			// colour cells red if a Contract/Prospect has Closed Date set
			if (dataView_searchResults[e.Row]["Closed"] != System.DBNull.Value)
			{
				DateTime dtToday = DateTime.Today;
				DateTime dtSuspendDate = (DateTime) dataView_searchResults[e.Row]["Closed"];

				if (dtSuspendDate <= dtToday)
					e.ForeBrush = Brushes.Red;
			}
			// colour cells blue if a Contract/Prospect has Suspended Date set
			if (dataView_searchResults[e.Row]["Suspend"] != System.DBNull.Value)
			{
				DateTime dtToday = DateTime.Today;
				DateTime dtSuspendDate = (DateTime) dataView_searchResults[e.Row]["Suspend"];

				if (dtSuspendDate <= dtToday)
					e.ForeBrush = Brushes.Blue;
			}
            
		}
		#endregion Grid Display Related

		void linkSearchHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
		}
	}
}
