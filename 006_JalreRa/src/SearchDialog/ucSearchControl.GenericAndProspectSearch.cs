/*
 * Builds SQL filter text from a user's search entry and runs the customer and prospect searches of
 * this control. IntelligentSearchProspect classifies the entry through a chain of Is... tests,
 * turns it into filter strings for MakeSQLProspect, fills DTProspectResult through sqlDAProspects
 * and returns a label naming the kind of search. GenericSearch and GenericSearchProspect run
 * free-text name searches through MakeSQL with sqlDA_Search, or MakeSQLProspect with
 * sqlDAProspects. When flagServiceAddresses is set, results go through _ShowServiceAddresses,
 * which writes a parsed house number and road into each row so the view can sort by street. Each
 * search builds its query first and fills its table after.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using MelveZo;
using TxObjects;
using System.Text.RegularExpressions;

namespace JalreRa.SearchDialog
{
	public partial class ucSearchControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Points sqlSelect_Search at the customer linked to the TR02LF record whose TR02LF_NUMB
		/// equals invoiceNumber, shaped like the other result rows with null site, service and sort
		/// columns. A null number becomes an empty string, and single quotes are doubled before the
		/// value is inlined.
		/// </summary>
		private void MakeSQLContainerWeighIt( string invoiceNumber )
		{
			string CommandText = "";

			CommandText += 
				"SELECT * FROM (SELECT CAST(null as nvarchar) as 'SuspendReason','CUST' AS 'Type',CM03_CUST  AS 'Customer', cast(CM03_CUST as varchar) AS 'Customer_Display', null AS 'Site', null AS 'Site_Display', null AS 'Leed', null AS 'Service', \r\n                        CM03_NAME AS 'Name/Description', CM03_ADD1 AS 'Address/Note', CM03_CITY AS 'City/Note', CM03_CDTE AS 'Closed', \r\n                        CM03_SUSDATE AS 'Suspend', BILLTOTYPES_DESCW AS Billto,  \r\n                        null as 'Number', null as 'Road', null as 'Sched_Priority'  FROM (SELECT * FROM TR02LF WHERE TR02LF_NUMB = '" + ( invoiceNumber ?? "" ).Replace( "'", "''" ) + "')CONT\r\n                        INNER JOIN TR01LF ON TR01LF_DEFC = TR02LF_ID\r\n                        INNER JOIN CM03 ON TR01LF_CUST = CM03_CUST LEFT OUTER JOIN MELTEREN_DATA.dbo.BILLTOTYPES ON BILLTOTYPES_CODE = CM03_BILLTO )CC "; 
			sqlSelect_Search.CommandText = CommandText;
			// The ordering goes after the derived table CC, so it can use the aliases Customer,
			// Site and Service.
			sqlSelect_Search.CommandText += " ORDER BY Customer, Site, Service ";
		}

		/// <summary>
		/// The first test that matches decides the branch, so order matters: text accepted by
		/// IsPhone never reaches IsPartialPhone. A return of "Nothing" means no query ran and
		/// DTProspectResult is left empty.
		/// </summary>
		private string IntelligentSearchProspect( string search )
		{
			string searchType = "";

			// Quotes are doubled once here so every branch below can inline search inside
			// single-quoted literals.
			search = search.Replace("'", "''");

			if ( IsCustomer( search ) )
			{
				// Only the third filter is used here, applied to the combined NewTable columns;
				// other branches pass CONTPROSPECT and CONTSITE filters in the first two slots.
				MakeSQLProspect("", "", " WHERE NewTable.Customer = '" + search + "'");
				searchType = "Prospect";
			}
			else if ( IsPhone( search ) )
			{
				// Spaces, dashes and dots are stripped, e.g. "555-123 4567" becomes "5551234567",
				// which is then matched as a suffix via LIKE '%5551234567'.
				var strTelephone = search.Replace(" ", "").Replace("-", "").Replace(".", "");

				var _sCONTPROSPECT = " WHERE ( ( CONTPROSPECT.CONTPROSPECT_PHON LIKE '%" + strTelephone + "'";
				_sCONTPROSPECT += " ) OR ( CONTPROSPECT.CONTPROSPECT_FAX LIKE '%" + strTelephone + "' ) )";
				var _sCONTSITE = " WHERE ( ( CONTSITE.CONTSITE_PHON LIKE '%" + strTelephone + "'";
				_sCONTSITE += " ) OR ( CONTSITE.CONTSITE_FAX LIKE '%" + strTelephone + "'";
				_sCONTSITE += " ) OR ( CONTPROSPECT.CONTPROSPECT_PHON LIKE '%" + strTelephone + "'";
				_sCONTSITE += " ) OR ( CM03.CM03_PHON LIKE '%" + strTelephone + "'";
				_sCONTSITE += " ) OR ( CM03.CM03_FAX LIKE '%" + strTelephone + "'";
				_sCONTSITE += " ) OR ( CONTPROSPECT.CONTPROSPECT_FAX LIKE '%" + strTelephone + "' ) )";
				MakeSQLProspect(_sCONTPROSPECT, _sCONTSITE, "");

				searchType = "Phone/Fax Number";
			}
			else if ( IsPartialPhone( search ) )
			{
				// Partial numbers match anywhere in the field ('%x%'), and only dashes are removed
				// here.
				var _sCONTPROSPECT = " WHERE ( ( CONTPROSPECT.CONTPROSPECT_PHON LIKE '%" + search.Replace("-","") + "%'";
				_sCONTPROSPECT += " ) OR ( CONTPROSPECT.CONTPROSPECT_FAX LIKE '%" + search.Replace("-", "") + "%' ) )";
				var _sCONTSITE = " WHERE ( ( CONTSITE.CONTSITE_PHON LIKE '%" + search.Replace("-", "") + "%'";
				_sCONTSITE += " ) OR ( CONTSITE.CONTSITE_FAX LIKE '%" + search.Replace("-", "") + "%'";
				_sCONTSITE += " ) OR ( CONTPROSPECT.CONTPROSPECT_PHON LIKE '%" + search.Replace("-", "") + "%'";
				_sCONTSITE += " ) OR ( CM03.CM03_PHON LIKE '%" + search.Replace("-", "") + "%'";
				_sCONTSITE += " ) OR ( CM03.CM03_FAX LIKE '%" + search.Replace("-", "") + "%'";
				_sCONTSITE += " ) OR ( CONTPROSPECT.CONTPROSPECT_FAX LIKE '%" + search.Replace("-", "") + "%' ) )";
				MakeSQLProspect(_sCONTPROSPECT, _sCONTSITE, "");

				searchType = "Partial Phone/Fax Number";
			}
			else if ( IsAddress( search ) )
			{
				// A leading 1–6 digit word is kept as an exact house number: "12 Main" becomes "12
				// %Main" and, with the trailing %, LIKE '12 %Main%'. Otherwise the whole text
				// floats: "Main St" gives '%Main St%', and "Main" gives '%Main%'.
				int idxSpace = search.IndexOf( " " );

				if ( idxSpace == -1 )
				{
					search = "%" + search;
				}
				else
				{
					string first = search.Substring( 0, idxSpace );

					string pattern = "^(\\d{1,6})$";

					Regex regex = new Regex( pattern );

					bool isMatch = regex.IsMatch( first );

					if ( isMatch )
					{
						search = first + " %" + search.Substring( idxSpace + 1 );
					}
					else
					{
						search = "%" + search;
					}
				}

				var _sCONTPROSPECT = " WHERE (  CONTPROSPECT.CONTPROSPECT_ADD1 LIKE '" + search + "%'  )";

				var _sCONTSITE = " WHERE (  CONTSITE.CONTSITE_ADD1 LIKE '" + search + "%') ";

				MakeSQLProspect(_sCONTPROSPECT, _sCONTSITE, "");

				searchType = "Address";
			}
			else if ( IsZipCode( search ) )
			{
				// Zip codes, contract numbers and sales reps are recognized, but they build no
				// query; the "Nothing" label skips the fill.
				searchType = "Nothing";
			}
			else if ( IsPostalCode( search ) )
			{
				// Spaces are removed, a space goes after the third character and the result is
				// uppercased: "k1a0b1" becomes "K1A 0B1". Insert needs at least three characters
				// left after spaces are removed.
				string strValue = search.Replace( " ", "" ).Insert( 3, " " ).ToUpper();

				var _sCONTPROSPECT = " WHERE ( CONTPROSPECT.CONTPROSPECT_PZIP = '" + strValue + "' ) ";
				var _sCONTSITE = " WHERE ( ( CONTSITE.CONTSITE_PZIP = '" + strValue + "'";
				_sCONTSITE += " ) OR ( CM03.CM03_PZIP = '" + strValue + "' ";
				_sCONTSITE += " ) OR ( CONTPROSPECT.CONTPROSPECT_PZIP = '" + strValue + "' ) ) ";
				MakeSQLProspect(_sCONTPROSPECT, _sCONTSITE, "");
				searchType = "Postal Code";
			}
			else if ( IsSite( search ) )
			{
				// format - "999.9"
				int idxSize = search.IndexOf( "." );
				// The entry is split at the first dot: "123.4" gives customer "123" and site "4".
				// IsSite must ensure a dot, because IndexOf returning -1 would make Substring
				// throw.
				string strCustomer = search.Substring( 0, idxSize );
				string strSite = search.Substring( idxSize + 1 );

				// Also matches the customer's own row (Site IS NULL), so the parent customer is
				// listed with the site.
				var _sCONTSITE = " WHERE ( ( NewTable.Customer = '" + strCustomer + "' AND NewTable.Site = '" + strSite + "')";
				_sCONTSITE += " OR ( NewTable.Customer = '" + strCustomer + "' AND NewTable.Site IS NULL ) ) ";
				MakeSQLProspect("",  "", _sCONTSITE);
				searchType = "Site";
			}
			else if ( IsService( search ) )
			{
				// "123.4.5" gives customer 123, site 4 and service 5. The filter also returns the
				// parent site row and the customer row, and needs at least three parts.
				var arrService = search.Split( '.' );
				var custVal = arrService[ 0 ];
				var siteVal = arrService[ 1 ];
				var serviceVal = arrService[ 2 ];

				var _sCONTPROSPECT = " WHERE ( ( NewTable.Customer = '" + custVal + "' AND NewTable.Site = '" + siteVal + "' AND NewTable.Service = '" + serviceVal + "' )";
				_sCONTPROSPECT += " OR ( NewTable.Customer = '" + custVal + "' AND NewTable.Site = '" + siteVal + "' AND NewTable.Service IS NULL )";
				_sCONTPROSPECT += " OR ( NewTable.Customer = '" + custVal + "' AND NewTable.Site IS NULL AND NewTable.Service IS NULL ) ) ";
				MakeSQLProspect("",  "", _sCONTPROSPECT);
				searchType = "Service";
			}
			else if ( IsEmail( search ) )
			{
				var _sCONTPROSPECT = " WHERE ( CONTPROSPECT.CONTPROSPECT_EMAIL LIKE '%" + search + "%' ) ";
				var _sCONTSITE = " WHERE ( ( CONTSITE.CONTSITE_EMAIL LIKE '%" + search + "%'";
				_sCONTSITE += " ) OR ( CM03.Cm03_EMAIL LIKE '%" + search + "%' ";
				_sCONTSITE += " ) OR ( CONTPROSPECT.CONTPROSPECT_EMAIL LIKE '%" + search + "%' ) ) ";
				MakeSQLProspect(_sCONTPROSPECT, _sCONTSITE, "");
				searchType = "Email";
			}
			else if ( IsContractNumber( search ) )
			{
				searchType = "Nothing";
			}
			else if ( IsContactName( search ) )
			{
				var _sCONTPROSPECT = " WHERE ( CONTPROSPECT.CONTPROSPECT_CONTACT LIKE '%" + search + "%' ) ";
				var _sCONTSITE = " WHERE  ( CONTPROSPECT.CONTPROSPECT_CONTACT LIKE '%" + search + "%' ) or ( CONTSITE.CONTSITE_CONTACT LIKE '%" + search + "%' )";
				MakeSQLProspect(_sCONTPROSPECT, _sCONTSITE, "");
				searchType = "Contact Name";
			}
			else if ( IsSalesRep( search ) )
			{
				searchType = "Nothing";
			}
			else if ( IsSpecificAddress( search ) )
			{
				// Takes the text after the first colon; with no colon, IndexOf + 1 is 0 and the
				// whole entry is used. For example, "addr: 12 Main" gives "12 Main".
				string strResult = search.Substring( search.IndexOf( ":" ) + 1 ).Trim();

				string strParsedAddressSQL = "";
				bool bShowParsedAddress = false;
				// The company setting decides whether parsed number, unit and road OR terms are
				// appended. They are built from strResult before the wildcards below change it.
				TxCompany txCompany = new TxCompany( true );
				if ( txCompany.bShowParsedAddress )
				{
					strParsedAddressSQL = _GetParseAddressSQLProspect( strResult );
					bShowParsedAddress = true;
				}

				int idxSpace = strResult.IndexOf( " " );

				if ( idxSpace == -1 )
				{
					strResult = "%" + strResult;
				}
				else
				{
					string first = strResult.Substring( 0, idxSpace );

					string pattern = "^(\\d{1,6})$";

					Regex regex = new Regex( pattern );

					bool isMatch = regex.IsMatch( first );

					if ( isMatch )
					{
						strResult = first + " %" + strResult.Substring( idxSpace + 1 );
					}
					else
					{
						strResult = "%" + strResult;
					}
				}



				// Matches CONTSITE_ROAD rather than ADD1, and the third filter drops combined rows
				// typed 'PCUST'.
				string _sCONTSITE = " WHERE  (CONTSITE.CONTSITE_ROAD LIKE '" + strResult + "%') ";
				if ( bShowParsedAddress )
				{
					_sCONTSITE += strParsedAddressSQL;
				}


				MakeSQLProspect("",  _sCONTSITE, "WHERE NewTable.Type <> 'PCUST'");
				searchType = "Address";
			}
			else if ( IsCity( search ) )
			{
				// City is a prefix match: "city: Ott" gives LIKE 'Ott%'.
				string strResult = search.Substring( search.IndexOf( ":" ) + 1 ).Trim();
				var _sCONTPROSPECT = " WHERE CONTPROSPECT_CITY like '" + strResult + "%' ";
				var _sCONTSITE = " WHERE CONTPROSPECT.CONTPROSPECT_CITY like '" + strResult + "%' OR CM03.CM03_CITY like '" + strResult + "%' OR CONTSITE.CONTSITE_CITY like '" + strResult + "%'  ";
				MakeSQLProspect(_sCONTPROSPECT, _sCONTSITE, "");
				searchType = "City";

			}
			else if ( IsCustomerName( search ) )
			{
				string strResult = search.Substring( search.IndexOf( ":" ) + 1 ).Trim();

				// An empty name after the colon switches both filters to CONTPROSPECT_NAME IS
				// NULL, listing prospects that have no name.
				string _sCONTPROSPECT = strResult.Length > 0 ? " WHERE CONTPROSPECT_NAME LIKE '%" + strResult + "%' " : " WHERE CONTPROSPECT_NAME IS NULL ";
				string _sCONTSITE = strResult.Length > 0 ? " WHERE CONTPROSPECT_NAME LIKE '%" + strResult + "%' or CONTSITE_NAME LIKE '%" + strResult + "%'  or CM03_NAME LIKE '%" + strResult + "%' " : " WHERE CONTPROSPECT_NAME IS NULL ";
				MakeSQLProspect(_sCONTPROSPECT, _sCONTSITE, "");
				searchType = "Customer Name";
			}
			else
			{
				searchType = "Nothing";
			}

			// Cleared even for "Nothing", so an unrecognized entry shows no rows rather than the
			// previous results.
			DTProspectResult.Clear();
			if ( searchType != "Nothing" )
			{
				sqlDAProspects.Fill( DTProspectResult );

				// Rows that cannot be parsed get sentinel Road and Number values, so the "Road,
				// Number" sort puts them after parsed addresses.
				if ( flagServiceAddresses )
				{
					_ShowServiceAddresses();
					dataView_searchResults.Sort = "Road, Number";
				}
				else
				{
					dataView_searchResults.Sort = "";
				}
			}

			return searchType;
		}

		/// <summary>
		/// Parses only when the company's bShowParsedAddress is off, and works on dsSearch.Table
		/// rows. xmlNodeList is a shared field that _ParseAddressForSort reads, so it is loaded
		/// first; a null list leaves the rows untouched.
		/// </summary>
		private void _ShowServiceAddresses()
		{
			var txCompany = new TxObjects.TxCompany( true );
			if ( !txCompany.bShowParsedAddress )
			{
				xmlNodeList = ParseAddressHelper.GetStreetList();
				if ( xmlNodeList != null )
				{
					foreach ( DataRow row in dsSearch.Table.Rows )
					{
						_ParseAddressForSort( row );
					}
				}
			}
		}


		/// <summary>
		/// Fills the Number and Road columns from the "Address/Note" text. The street type, house
		/// number and prefix are found in that order, and any failure sends the row to
		/// _MarkAsUnParsable. iIsResidence is passed by ref to the helpers and ends up as the start
		/// offset of the street name.
		/// </summary>
		private void _ParseAddressForSort( DataRow row )
		{
			// A null or DBNull address becomes "", which is treated as unparsable just below.
			string soureAddress = ( row[ "Address/Note" ] != null && row[ "Address/Note" ] != DBNull.Value ) ? (string)row[ "Address/Note" ] : "";

			int iIsResidence = 0;

			if ( soureAddress == "" )
			{
				_MarkAsUnParsable( row );
				return;
			}

			// determine/search for and assign Street Type
			string StreetType = ParseAddressHelper.GetStreetType( soureAddress, xmlNodeList );

			if ( StreetType == "" )
			{
				_MarkAsUnParsable( row );
				return;
			}

			// determine/search for and assign Location Number
			int streetNumber = ParseAddressHelper.GetLocationNumber( soureAddress.Trim(), ref iIsResidence );

			// if none found want no part of it
			if ( streetNumber == -1 )
			{
				_MarkAsUnParsable( row );
				return;
			}

			// NOTE - this value never used here any further.
			string ispaceUnitNumber = ParseAddressHelper.GetUnitNumber( soureAddress );

			// position of the Street Type found above
			int ispaceStreetType = soureAddress.ToUpper().IndexOf( StreetType );

			// determine/search for and assign Street Prefix
			string StreetPrefix = ParseAddressHelper.GetStreetPrefix( soureAddress.Trim().ToUpper(), ispaceStreetType, ref iIsResidence );

			// an unparsable prefix leaves the address to plain alphabetic sorting
			if ( StreetPrefix == "BAD" )
			{
				_MarkAsUnParsable( row );
				return;
			}

			// determine/search for and assign Street Suffix
			var StreetSuffix = ParseAddressHelper.GetStreetSuffix( soureAddress.ToUpper(), ispaceStreetType );

			// all done - build the street name
			string strStreetName = soureAddress.Substring( iIsResidence, ( ispaceStreetType + StreetType.Length ) - iIsResidence );

			// The stored street name runs from iIsResidence to the end of the street type found; a
			// blank name is stored as null.
			row[ "Number" ] = streetNumber;
			row[ "Road" ] = ( strStreetName.Trim() == "" ) ? null : strStreetName;
		}

		private void _MarkAsUnParsable( DataRow row )
		{
			// These sentinels sort after any real house number or road name.
			row[ "Number" ] = 9999999;
			row[ "Road" ] = "ZZZZZZZZZ";
		}

		/// <summary>
		/// Builds OR terms on CM04 columns that open with ")" to close the caller's pending
		/// parenthesis and leave their own last one open. A single numeric word matches ANUM or
		/// UNIT. A first word that is not numeric matches the whole text against ROAD. A number
		/// followed by more words, e.g. "12 Main", needs ANUM = 12 or UNIT '12', AND ROAD LIKE
		/// '%Main%'.
		/// </summary>
		private string _GetParseAddressSQL( string address )
		{
			StringBuilder sb = new StringBuilder();
			var stringsArray = CommonUtility.ParseList( address, ' ' );
			if ( stringsArray.Count == 1 &&
				CommonUtility.IsNumeric( stringsArray[ 0 ] ) )
			{
				sb.Append( ") OR ( CM04.CM04_ANUM = " + stringsArray[ 0 ].ToString() + " ) OR (CM04.CM04_UNIT = '" + stringsArray[ 0 ].ToString() + "' " );
			}
			else if ( stringsArray.Count >= 1 &&
				!CommonUtility.IsNumeric( stringsArray[ 0 ] ) )
			{
				sb.Append( ") OR ( CM04.CM04_ROAD LIKE '%" + address + "%'" );
			}
			else if ( stringsArray.Count >= 2 && CommonUtility.IsNumeric( stringsArray[ 0 ] ) )
			{
				int idx = address.IndexOf( " " );
				string numberVal = address.Substring( 0, idx );
				string roadVal = address.Substring( idx + 1 );
				sb.Append( ") OR ((( CM04.CM04_ANUM = " + numberVal + ") OR (CM04.CM04_UNIT = '" + numberVal + "') " );
				sb.Append( ") AND ( CM04.CM04_ROAD LIKE '%" + roadVal + "%')" );
			}
			return sb.ToString();
		}

		/// <summary>
		/// Same cases as _GetParseAddressSQL, but the terms are self-contained. In the
		/// number-and-road case, SQL AND binds tighter than OR, so "x OR (num) AND (road)" groups
		/// as x OR (num AND road).
		/// </summary>
		private string _GetParseAddressSQLProspect( string address )
		{
			StringBuilder sb = new StringBuilder();
			var stringsArray = CommonUtility.ParseList( address, ' ' );
			if ( stringsArray.Count == 1 &&
				CommonUtility.IsNumeric( stringsArray[ 0 ] ) )
			{
				sb.Append( " OR ( CONTSITE.CONTSITE_ANUM = " + stringsArray[ 0 ].ToString() + " ) OR (CONTSITE.CONTSITE_UNIT = '" + stringsArray[ 0 ].ToString() + "') " );
			}
			else if ( stringsArray.Count >= 1 &&
				!CommonUtility.IsNumeric( stringsArray[ 0 ] ) )
			{
				sb.Append( " OR ( CONTSITE.CONTSITE_ROAD LIKE '%" + address + "%')" );
			}
			else if ( stringsArray.Count >= 2 && CommonUtility.IsNumeric( stringsArray[ 0 ] ) )
			{
				int idx = address.IndexOf( " " );
				string numberVal = address.Substring( 0, idx );
				string roadVal = address.Substring( idx + 1 );
				sb.Append( " OR (( CONTSITE.CONTSITE_ANUM = " + numberVal + ") OR (CONTSITE.CONTSITE_UNIT = '" + numberVal + "')) " );
				sb.Append( " AND ( CONTSITE.CONTSITE_ROAD LIKE '%" + roadVal + "%')" );
			}
			return sb.ToString();

		}

		/// <summary>
		/// A single word, or quoted text, is matched whole against names passed through
		/// fn_RemoveSpecialCharacters. Several words are each required (ANDed). Split stops at 10
		/// pieces, so the tenth piece keeps any remaining spaces.
		/// </summary>
		private void GenericSearch( string search )
		{
			string[] searchStrings = null;
			string where1 = "";
			string where2 = "";
			string where3 = "";

			// The pattern removes the single quote among other punctuation, so this method does
			// not double quotes.
			var regex = new Regex( "[#',\\-()*/%@!$:;?<>|{}=~`]" );

			if ( search.Trim().Length == 0 )
			{
				// nothing...
			}
			else
			{
				searchStrings = search.Split( new char[] { ' ' }, 10 );
				if ( searchStrings.Length < 2 || HasQuotationMarks( search ) )
				{
					search = regex.Replace( search, "" );
					search = search.Trim().TrimStart( new char[] { '\"' } );
					search = search.TrimEnd( new char[] { '\"' } );
					search = search.Replace( "[", "" ).Replace( "]", "" ).Replace( "+", "" ).ToUpper();

					where1 = " WHERE ( MELTEREN_DATA.dbo.fn_RemoveSpecialCharacters( CM03.CM03_NAME) LIKE '%" + search + "%' )";

					where2 = " WHERE ( ( MELTEREN_DATA.dbo.fn_RemoveSpecialCharacters( CM03.CM03_NAME) LIKE '%" + search + "%'";
					where2 += " ) OR ( MELTEREN_DATA.dbo.fn_RemoveSpecialCharacters( CM04.CM04_NAME) LIKE '%" + search + "%'";
					where2 += " ) OR ( MELTEREN_DATA.dbo.fn_RemoveSpecialCharacters( CM04.CM04_MNAM) LIKE '%" + search + "%' ) )";

					where3 = " WHERE ( ( MELTEREN_DATA.dbo.fn_RemoveSpecialCharacters( CM03.CM03_NAME) LIKE '%" + search + "%'";
					where3 += " ) OR ( MELTEREN_DATA.dbo.fn_RemoveSpecialCharacters(CM04.CM04_NAME) LIKE '%" + search + "%'";
					where3 += " ) OR ( MELTEREN_DATA.dbo.fn_RemoveSpecialCharacters( CM04.CM04_MNAM ) LIKE '%" + search + "%' ) )";
				}
				else
				{
					where1 = " WHERE ";
					where2 = " WHERE ";
					where3 = " WHERE ";

					foreach ( var s in searchStrings )
					{
						// Only the regex-stripped word enters each clause. An empty word from
						// consecutive spaces gives LIKE '%%', which matches any non-null name.
						var word = regex.Replace( s, "" );

						search = search.Trim().TrimStart( new char[] { '\"' } );
						search = search.TrimEnd( new char[] { '\"' } );
						search = search.Replace( "[", "" ).Replace( "]", "" ).Replace( "+", "" ).ToUpper();

						where1 += " ( MELTEREN_DATA.dbo.fn_RemoveSpecialCharacters(CM03.CM03_NAME) LIKE '%" + word + "%' ) AND ";

						where2 += " ( ( MELTEREN_DATA.dbo.fn_RemoveSpecialCharacters(CM03.CM03_NAME ) LIKE '%" + word + "%'";
						where2 += " ) OR ( MELTEREN_DATA.dbo.fn_RemoveSpecialCharacters(CM04.CM04_NAME ) LIKE '%" + word + "%'";
						where2 += " ) OR ( MELTEREN_DATA.dbo.fn_RemoveSpecialCharacters( CM04.CM04_MNAM ) LIKE '%" + word + "%' ) ) AND ";

						where3 += " ( ( MELTEREN_DATA.dbo.fn_RemoveSpecialCharacters( CM03.CM03_NAME) LIKE '%" + word + "%'";
						where3 += " ) OR ( MELTEREN_DATA.dbo.fn_RemoveSpecialCharacters( CM04.CM04_NAME) LIKE '%" + word + "%'";
						where3 += " ) OR ( MELTEREN_DATA.dbo.fn_RemoveSpecialCharacters( CM04.CM04_MNAM ) LIKE '%" + word + "%' ) ) AND ";
					}
					// Drops the trailing " AND " (five characters) left by the last word.
					where1 = where1.Remove( where1.Length - 5, 5 );
					where2 = where2.Remove( where2.Length - 5, 5 );
					where3 = where3.Remove( where3.Length - 5, 5 );
				}
			}

			// With blank input, all three filters stay empty strings.
			MakeSQL( where1, where2, where3, "" );
			dsSearch.Table.Clear();
			sqlDA_Search.Fill( dsSearch.Table );
			numResults = dsSearch.Table.Count;
			if ( flagServiceAddresses )
			{
				_ShowServiceAddresses();
			}
		}

		/// <summary>
		/// Mirrors GenericSearch for prospects, with two filters; punctuation is kept and single
		/// quotes are doubled instead of stripped.
		/// </summary>
		private void GenericSearchProspect( string search )
		{
			string[] searchStrings = null;
			string where1 = "";
			string where2 = "";

			if ( search.Trim().Length == 0 )
			{
				// nothing...
			}
			else
			{
				searchStrings = search.Split( new char[] { ' ' }, 10 );
				if ( searchStrings.Length < 2 || HasQuotationMarks( search ) )
				{
					search = search.Trim().TrimStart( new char[] { '\"' } );
					search = search.TrimEnd( new char[] { '\"' } );
					search = search.Replace( "'", "''" );
					where1 = " WHERE ( CONTPROSPECT.CONTPROSPECT_NAME LIKE '%" + search + "%' )";
					where2 = " WHERE ( ( CONTPROSPECT.CONTPROSPECT_NAME LIKE '%" + search + "%' ) OR ( CM03.CM03_NAME LIKE '%" + search + "%') OR ( CONTSITE.CONTSITE_NAME LIKE '%" + search + "%') )";
				}
				else
				{
					where1 = " WHERE ";
					where2 = " WHERE ";

					foreach ( string s in searchStrings )
					{
						string searchString = s.Trim().TrimStart( new char[] { '\"' } );
						searchString = searchString.TrimEnd( new char[] { '\"' } );
						searchString = searchString.Replace( "'", "''" );
						where1 += " ( CONTPROSPECT.CONTPROSPECT_NAME LIKE '%" + searchString + "%' ) AND ";
						where2 += " ( ( CONTPROSPECT.CONTPROSPECT_NAME LIKE '%" + searchString + "%') OR ( CONTSITE.CONTSITE_NAME LIKE '%" + searchString + "%') OR ( CM03.CM03_NAME LIKE '%" + searchString + "%' ) ) AND ";
					}
					where1 = where1.Remove( where1.Length - 5, 5 );
					where2 = where2.Remove( where2.Length - 5, 5 );
				}
			}


			MakeSQLProspect( where1, where2, "" );
			DTProspectResult.Clear();
			// A failed fill is swallowed, leaving DTProspectResult as cleared above.
			try
			{
				sqlDAProspects.Fill( DTProspectResult );
			}
			catch ( Exception )
			{

			}

			if ( flagServiceAddresses )
			{
				_ShowServiceAddresses();
			}
		}
	}
}
