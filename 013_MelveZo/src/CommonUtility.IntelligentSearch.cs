/*
 * Turns one free-text search term into SQL text for a search screen. The term is tested against a
 * chain of recognisers, from IsCustomer down to IsContractNote; the first one that returns true
 * decides how the term is cut up and which WHERE fragments are built. Most branches build three
 * fragments, one each for the customer level (CM03), site level (CM04, also joined with CM03) and
 * service level (CM05). They pass them to WS_MakeSQL, or pass a single filter on NewTable as its
 * fourth argument. A few branches use WS_MakeSQLAddress, WS_MakeSQLContainerWeighIt or write the
 * whole query themselves. The result is the SQL string, an empty string for a recognised type that
 * builds no query, or the literal "Nothing" when no recogniser matches.
 */
using System;
using System.Windows.Forms;
using System.Management;

namespace MelveZo
{
    /// <summary>
    /// Class contains some functions that will be used across some products i.e. customer information center
    /// </summary>
    public static partial class CommonUtility
    {
        /// <summary>
        /// Works out what kind of search term was entered and builds the matching search SQL
        /// </summary>
        public static string WS_IntelligentSearch(string search)
        {
            string strdata;
            strdata = "";
            // Doubles single quotes so the term can sit inside the single-quoted literals every
            // branch concatenates, e.g. O'Brien becomes O''Brien. This runs before any recogniser,
            // so each Is... check sees the doubled form, not the raw input.
            search = search.Replace("'", "''");

            // The checks are tried strictly in order and only the first match builds SQL. Moving a
            // branch can change how an ambiguous term is read, e.g. one that both phone checks
            // would accept.
            if (IsCustomer(search))
            {
                // A customer match needs no per-level fragments; only the fourth argument is
                // filled, filtering NewTable.Customer on the whole term.
                strdata = WS_MakeSQL("", "", "", " WHERE NewTable.Customer = '" + search + "'");
            }
            else if (WS_IsPhone(search))
            {
                // Strips spaces, dashes, brackets and dots so only the digits are compared, e.g.
                // "(555) 123-4567" becomes "5551234567".
                string phoneNum = search.Replace(" ", "").Replace("-", "").Replace("(", "").Replace(")", "").Replace(".", "");

                // The full-phone pattern has a leading % only, so it matches stored numbers that
                // end with the digits, such as ones stored with a longer prefix. The partial
                // branch below matches the digits anywhere.
                string serchCustWhere = " WHERE ( ( CM03.CM03_PHON LIKE '%" + phoneNum + "'";
                serchCustWhere += " ) OR ( CM03.CM03_FAX LIKE '%" + phoneNum + "' ) )";

                // The site and service fragments also test the CM03 phone and fax, so a number
                // held only on the customer still brings back its sites and services.
                string serchSiteWhere = " WHERE ( ( CM04.CM04_PHON LIKE '%" + phoneNum + "'";
                serchSiteWhere += " ) OR ( CM04.CM04_FAX LIKE '%" + phoneNum + "'";
                serchSiteWhere += " ) OR ( CM03.CM03_PHON LIKE '%" + phoneNum + "'";
                serchSiteWhere += " ) OR ( CM03.CM03_FAX LIKE '%" + phoneNum + "' ) )";

                string searchServWhere = " WHERE ( ( CM03.CM03_PHON LIKE '%" + phoneNum + "'";
                searchServWhere += " ) OR ( CM03.CM03_FAX LIKE '%" + phoneNum + "'";
                searchServWhere += " ) OR ( CM04.CM04_PHON LIKE '%" + phoneNum + "'";
                searchServWhere += " ) OR ( CM04.CM04_FAX LIKE '%" + phoneNum + "' ) )";

                strdata = WS_MakeSQL(serchCustWhere, serchSiteWhere, searchServWhere, "");
            }
            else if (WS_IsPartialPhone(search))
            {
                // Only brackets are removed up front. Dashes are removed at each use, while spaces
                // and dots stay, so "555 12" is searched with its space intact.
                search = search.Replace("(", "").Replace(")", "");

                // Percent signs on both sides make this a contains match, e.g. "123-45" is
                // searched as '%12345%'.
                string serchCustWhere = " WHERE ( ( CM03.CM03_PHON LIKE '%" + search.Replace("-", "") + "%'";
                serchCustWhere += " ) OR ( CM03.CM03_FAX LIKE '%" + search.Replace("-", "") + "%' ) )";

                string serchSiteWhere = " WHERE ( ( CM04.CM04_PHON LIKE '%" + search.Replace("-", "") + "%'";
                serchSiteWhere += " ) OR ( CM04.CM04_FAX LIKE '%" + search.Replace("-", "") + "%'";
                serchSiteWhere += " ) OR ( CM03.CM03_PHON LIKE '%" + search.Replace("-", "") + "%'";
                serchSiteWhere += " ) OR ( CM03.CM03_FAX LIKE '%" + search.Replace("-", "") + "%' ) )";

                string searchServWhere = " WHERE ( ( CM03.CM03_PHON LIKE '%" + search.Replace("-", "") + "%'";
                searchServWhere += " ) OR ( CM03.CM03_FAX LIKE '%" + search.Replace("-", "") + "%'";
                searchServWhere += " ) OR ( CM04.CM04_PHON LIKE '%" + search.Replace("-", "") + "%'";
                searchServWhere += " ) OR ( CM04.CM04_FAX LIKE '%" + search.Replace("-", "") + "%' ) )";

                strdata = WS_MakeSQL(serchCustWhere, serchSiteWhere, searchServWhere, "");
            }
            else if (IsAddress(search))
            {
                // firstPart and secondPart are taken from the term before it is rewritten below.
                // Only the first site clause uses them, to compare the unit or street number
                // exactly and the road by contains.
                int firstSpace = search.IndexOf(" ");
                string firstPart = search.Substring(0, firstSpace);
                string secondPart = search.Substring(firstSpace + 1);

                int firstSpc = search.IndexOf(" ");
                if (firstSpc == -1)
                {
                    search = "%" + search;
                }
                else
                {
                    string firstbit = search.Substring(0, firstSpc);
                    // When the text before the first space is 1 to 6 digits, it is taken as a
                    // house number and kept as a prefix. Otherwise the whole term becomes a
                    // contains pattern.
                    string searchNumber = @"^(\d{1,6})$";
                    System.Text.RegularExpressions.Regex regexNum = new System.Text.RegularExpressions.Regex(searchNumber);
                    bool blnMatchNum = regexNum.IsMatch(firstbit);

                    if (blnMatchNum)
                    {
                        // Example: "12 Main St" becomes "12 %Main St", so with the trailing % it
                        // matches "12 Main St" or "12 North Main St", but not "112 Main St". "Oak
                        // Ave" would become "%Oak Ave" instead.
                        search = firstbit + " %" + search.Substring(firstSpc + 1);
                    }
                    else
                    {
                        search = "%" + search;
                    }
                }

                // These fragments have no leading WHERE, unlike those given to WS_MakeSQL, because
                // they go to WS_MakeSQLAddress instead.
                string custQry = " CM03.CM03_ADD1 LIKE '" + search + "%' ";
                custQry += " OR CM03.CM03_ADD2 LIKE '" + search + "%'";
                custQry += " OR CM03.CM03_ADD3 LIKE '" + search + "%'";
                custQry += " OR CM03.CM03_ADD4 LIKE '" + search + "%' ";

                // Example with "12 Main St": unit or CM04_ANUM equal to "12" and road containing
                // "Main St", or any other site address column matching the rewritten "12 %Main
                // St%".
                string siteQry = "( ( CM04.CM04_UNIT = '" + firstPart + "' OR CM04.CM04_ANUM = '" + firstPart + "' ) AND CM04.CM04_ROAD LIKE '%" + secondPart + "%'";
                siteQry += " ) OR ( CM04.CM04_ADD2 LIKE '" + search + "%'";
                siteQry += " ) OR ( CM04.CM04_ADD3 LIKE '" + search + "%'";
                siteQry += " ) OR ( CM04.CM04_ADD4 LIKE '" + search + "%'";
                siteQry += " ) OR ( CM04.CM04_ADD5 LIKE '" + search + "%'";
                siteQry += " ) OR ( CM04.CM04_MAD1 LIKE '" + search + "%'";
                siteQry += " ) OR ( CM04.CM04_MAD2 LIKE '" + search + "%'";
                siteQry += " ) OR ( CM04.CM04_MAD3 LIKE '" + search + "%'";
                siteQry += " ) OR ( CM04.CM04_MAD4 LIKE '" + search + "%' ) ";

                strdata = WS_MakeSQLAddress(custQry, siteQry);
            }
            else if (IsZipCode(search))
            {
                // Upper-casing first lets a lower-case "zp:" prefix be removed too, e.g.
                // "zp:12345-6789" becomes "123456789". The SQL Replace strips dashes from the
                // stored value the same way, so both sides compare without dashes.
                string cleanedZip = search.ToUpper().Replace("ZP:", "").Replace("-", "").Trim();

                string custQry = " WHERE ( Replace(CM03.CM03_PZIP,'-','') = '" + cleanedZip + "' ) ";
                string siteQry = " WHERE ( ( Replace(CM04.CM04_PZIP,'-','') = '" + cleanedZip + "'";
                siteQry += " ) OR ( Replace(CM03.CM03_PZIP,'-','') = '" + cleanedZip + "' ) ) ";
                string servQry = " WHERE ( ( Replace(CM03.CM03_PZIP,'-','') = '" + cleanedZip + "'";
                servQry += " ) OR ( Replace(CM04.CM04_PZIP,'-','') = '" + cleanedZip + "' ) ) ";

                strdata = WS_MakeSQL(custQry, siteQry, servQry, "");
            }

            else if (IsPostalCode(search))
            {
                // Spaces are removed on both sides, e.g. "A1B 2C3" is compared as "A1B2C3" against
                // the stored code with its spaces replaced out.
                string cleanedZip = search.Replace(" ", "");

                string custQry = " WHERE ( Replace(CM03.CM03_PZIP,' ','') = '" + cleanedZip + "' ) ";
                string siteQry = " WHERE ( ( Replace(CM04.CM04_PZIP,' ','') = '" + cleanedZip + "'";
                siteQry += " ) OR ( Replace(CM03.CM03_PZIP,' ','') = '" + cleanedZip + "' ) ) ";
                string servQry = " WHERE ( ( Replace(CM03.CM03_PZIP,' ','') = '" + cleanedZip + "'";
                servQry += " ) OR ( Replace(CM04.CM04_PZIP,' ','') = '" + cleanedZip + "' ) ) ";

                strdata = WS_MakeSQL(custQry, siteQry, servQry, "");
            }
            else if (IsOldCustomer(search))
            {
                // The text after the first colon is the value. With no colon IndexOf gives -1, so
                // the substring starts at 0 and the whole term is used. Every prefixed branch
                // below works this way. All three levels filter on the same CM03 column.
                string oldCust = search.Substring(search.IndexOf(":") + 1).Trim();

                string custQry = " WHERE CM03_OLDCUST = '" + oldCust + "' ";
                string siteQry = " WHERE CM03_OLDCUST = '" + oldCust + "' ";
                string servQry = " WHERE CM03_OLDCUST = '" + oldCust + "' ";

                strdata = WS_MakeSQL(custQry, siteQry, servQry, "");
            }
            else if (IsSite(search))
            {
                // Splits at the first dot only, e.g. "1001.3" gives customer "1001" and site "3".
                // Anything after a second dot stays in Site.
                int dotIndex = search.IndexOf(".");
                string Cust = search.Substring(0, dotIndex);
                string Site = search.Substring(dotIndex + 1);

                // The second clause also keeps the customer's own row (Site IS NULL), so the
                // customer is listed with the matched site.
                string WhereClause = " WHERE ( ( NewTable.Customer = '" + Cust + "' AND NewTable.Site = '" + Site + "')";
                WhereClause += " OR ( NewTable.Customer = '" + Cust + "' AND NewTable.Site IS NULL ) ) ";

                strdata = WS_MakeSQL("", "", "", WhereClause);
            }
            else if (IsService(search))
            {
                // Expects at least three dot-separated parts, customer.site.service. Parts beyond
                // the third are ignored.
                string[] strSplit = search.Split('.');
                string Cust = strSplit[0];
                string Site = strSplit[1];
                string Service = strSplit[2];

                // The three OR clauses keep the exact service row plus its parent site row and
                // customer row, each identified by the finer columns being NULL.
                string WhereClause = " WHERE ( ( NewTable.Customer = '" + Cust + "' AND NewTable.Site = '" + Site + "' AND NewTable.Service = '" + Service + "' )";
                string HalfClause = WhereClause;
                WhereClause = HalfClause + " OR ( NewTable.Customer = '" + Cust + "' AND NewTable.Site = '" + Site + "' AND NewTable.Service IS NULL )";
                WhereClause += " OR ( NewTable.Customer = '" + Cust + "' AND NewTable.Site IS NULL AND NewTable.Service IS NULL ) ) ";

                strdata = WS_MakeSQL("", "", "", WhereClause);
            }
            else if (IsEmail(search))
            {
                // The LEFT OUTER JOIN keeps customers with no matching CC01 row. isnull turns the
                // missing CC01 email into '', so the row can still match on the CM03 email column.
                string custEmailQry = @" LEFT OUTER JOIN CC01 customerEmail on CM03_CUST = customerEmail.CC01_CUST and customerEmail.CC01_SITE is null 
                                                            WHERE ( CM03.CM03_EMAIL LIKE '%" + search + "%' ) OR ( isnull(customerEmail.CC01_EMAIL, '') LIKE '%" + search + "%' ) ";

                // The site join needs CC01 rows for that exact site. The site fragment also checks
                // the customer email, so a customer-level address brings back all its sites.
                string siteEmailQry = @" LEFT OUTER JOIN CC01 siteEmail on CM04_CUST = siteEmail.CC01_CUST and CM04_SITE = siteEmail.CC01_SITE 
                                                            WHERE ( CM04.CM04_EMAIL LIKE '%" + search + "%' ) OR ( CM03.CM03_EMAIL LIKE '%" + search + "%' ) OR ( isnull(siteEmail.CC01_EMAIL,'') LIKE '%" + search + "%' ) ";

                // The service join accepts CC01 rows for the service's site or with no site, so
                // contacts at either level can match.
                string servEmailQry = @" LEFT OUTER JOIN CC01 servEmail on CM05_CUST = servEmail.CC01_CUST and (CM05_SITE = servEmail.CC01_SITE or servEmail.CC01_SITE is null )
                                                            WHERE ( CM03.CM03_EMAIL LIKE '%" + search + "%' ) OR ( CM04.CM04_EMAIL LIKE '%" + search + "%' ) OR ( isnull(servEmail.CC01_EMAIL,'') LIKE '%" + search + "%' ) ";

                strdata = WS_MakeSQL(custEmailQry, siteEmailQry, servEmailQry, "");
            }
            else if (IsContractNumber(search))
            {
                // The contract number is compared exactly. Site and service levels accept it on
                // either the customer or the site record.
                string contNum = search.Substring(search.IndexOf(":") + 1).Trim();
                string custQry = " WHERE ( CM03.CM03_AGRE = '" + contNum + "')";
                string siteQry = " WHERE ( CM03.CM03_AGRE = '" + contNum + "' OR CM04.CM04_AGRE = '" + contNum + "')";
                string servQry = " WHERE ( CM03.CM03_AGRE = '" + contNum + "' OR CM04.CM04_AGRE = '" + contNum + "')";

                strdata = WS_MakeSQL(custQry, siteQry, servQry, "");
            }
            else if (IsPONumber(search))
            {
                // The PO number is checked on more levels as the level gets finer. Only the
                // service fragment adds the CM05 column.
                string ponum = search.Substring(search.IndexOf(":") + 1).Trim();
                string custQry = " WHERE ( CM03.CM03_PONUM = '" + ponum + "')";
                string siteQry = " WHERE ( CM03.CM03_PONUM = '" + ponum + "' OR CM04.CM04_PONUM = '" + ponum + "')";
                string servQry = " WHERE ( CM03.CM03_PONUM = '" + ponum + "' OR CM04.CM04_PONUM = '" + ponum + "' OR CM05.CM05_PONUM = '" + ponum + "')";

                strdata = WS_MakeSQL(custQry, siteQry, servQry, "");
            }
            else if (IsWorkOrderNumber(search))
            {
                // Non-numeric values become -1 because the number is spliced into the SQL without
                // quotes. Parsing and reprinting also normalises the text, e.g. "00123" becomes
                // "123".
                string wonum = search.Substring(search.IndexOf(":") + 1).Trim();
                long woValue;
                if (long.TryParse(wonum, out woValue))
                    wonum = woValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                else
                    wonum = "-1";
                // The customer matches when any of the three tables holds the work order for it.
                // Each finer level also ties the row on site, then service.
                string custWo = " WHERE EXISTS ( SELECT * FROM rm03 WHERE RM03_CUST = CM03_CUST AND RM03_WONU = " + wonum + " ) OR ";
                custWo += " EXISTS ( SELECT * FROM rm03u WHERE RM03U_CUST = CM03_CUST AND RM03U_WONU = " + wonum + " ) OR ";
                custWo += " EXISTS ( SELECT * FROM sm01 WHERE SM01_CUST = CM03_CUST AND SM01_WONU = " + wonum + " ) ";

                string siteWo = " WHERE EXISTS ( SELECT * FROM rm03 WHERE RM03_CUST = CM04_CUST AND RM03_SITE = CM04_SITE AND RM03_WONU = " + wonum + " ) OR ";
                siteWo += " EXISTS ( SELECT * FROM rm03u WHERE RM03U_CUST = CM04_CUST AND RM03U_SITE = CM04_SITE AND RM03U_WONU = " + wonum + " ) OR ";
                siteWo += " EXISTS ( SELECT * FROM sm01 WHERE SM01_CUST = CM04_CUST AND SM01_SITE = CM04_SITE AND SM01_WONU = " + wonum + " ) ";

                string servWo = " WHERE EXISTS ( SELECT * FROM rm03 WHERE RM03_CUST = CM05_CUST AND RM03_SITE = CM05_SITE AND RM03_SERV = CM05_SERV AND RM03_WONU = " + wonum + " ) OR ";
                servWo += " EXISTS ( SELECT * FROM rm03u WHERE RM03U_CUST = CM05_CUST AND RM03U_SITE = CM05_SITE AND RM03U_SERV = CM05_SERV AND RM03U_WONU = " + wonum + " ) OR ";
                servWo += " EXISTS ( SELECT * FROM sm01 WHERE SM01_CUST = CM05_CUST AND SM01_SITE = CM05_SITE AND SM01_SERV = CM05_SERV AND SM01_WONU = " + wonum + " ) ";

                strdata = WS_MakeSQL(custWo, siteWo, servWo, "");
            }
            else if (IsWorkOrderText(search))
            {
                // A contains match on the data column of the same three tables, linked to each
                // level as in the work order number branch.
                string wotext = search.Substring(search.IndexOf(":") + 1).Trim();
                string custWo = " WHERE EXISTS ( SELECT * FROM rm03 WHERE RM03_CUST = CM03_CUST AND RM03_DATA LIKE '%" + wotext + "%' ) OR ";
                custWo += " EXISTS ( SELECT * FROM rm03u WHERE RM03U_CUST = CM03_CUST AND RM03U_DATA LIKE '%" + wotext + "%' ) OR ";
                custWo += " EXISTS ( SELECT * FROM sm01 WHERE SM01_CUST = CM03_CUST AND SM01_DATA LIKE '%" + wotext + "%' ) ";

                string siteWo = " WHERE EXISTS ( SELECT * FROM rm03 WHERE RM03_CUST = CM04_CUST AND RM03_SITE = CM04_SITE AND RM03_DATA LIKE '%" + wotext + "%' ) OR ";
                siteWo += " EXISTS ( SELECT * FROM rm03u WHERE RM03U_CUST = CM04_CUST AND RM03U_SITE = CM04_SITE AND RM03U_DATA LIKE '%" + wotext + "%' ) OR ";
                siteWo += " EXISTS ( SELECT * FROM sm01 WHERE SM01_CUST = CM04_CUST AND SM01_SITE = CM04_SITE AND SM01_DATA LIKE '%" + wotext + "%' ) ";

                string servWo = " WHERE EXISTS ( SELECT * FROM rm03 WHERE RM03_CUST = CM05_CUST AND RM03_SITE = CM05_SITE AND RM03_SERV = CM05_SERV AND RM03_DATA LIKE '%" + wotext + "%' ) OR ";
                servWo += " EXISTS ( SELECT * FROM rm03u WHERE RM03U_CUST = CM05_CUST AND RM03U_SITE = CM05_SITE AND RM03U_SERV = CM05_SERV AND RM03U_DATA LIKE '%" + wotext + "%' ) OR ";
                servWo += " EXISTS ( SELECT * FROM sm01 WHERE SM01_CUST = CM05_CUST AND SM01_SITE = CM05_SITE AND SM01_SERV = CM05_SERV AND SM01_DATA LIKE '%" + wotext + "%' ) ";

                strdata = WS_MakeSQL(custWo, siteWo, servWo, "");
            }
            else if (IsServiceCallNumber(search))
            {
                // Same parse-or -1 rule as the work order number, since the call number is also
                // spliced unquoted.
                string callNum = search.Substring(search.IndexOf(":") + 1).Trim();
                long callValue;
                if (long.TryParse(callNum, out callValue))
                    callNum = callValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                else
                    callNum = "-1";

                string custCall = " WHERE EXISTS ( SELECT * FROM sc01 WHERE SC01_CUST = CM03_CUST AND SC01_CALL = " + callNum + " ) ";
                string siteCall = " WHERE EXISTS ( SELECT * FROM sc01 WHERE SC01_CUST = CM04_CUST AND SC01_SITE = CM04_SITE AND SC01_CALL = " + callNum + " ) ";
                string servCall = " WHERE EXISTS ( SELECT * FROM sc01 WHERE SC01_CUST = CM05_CUST AND SC01_SITE = CM05_SITE AND SC01_SERV = CM05_SERV AND SC01_CALL = " + callNum + " ) ";

                strdata = WS_MakeSQL(custCall, siteCall, servCall, "");
            }
            else if (IsDisposalTicketNumber(search))
            {
                // Unlike the work order and call numbers, the ticket number is compared as a
                // quoted string and is not parsed.
                string ticketNum = search.Substring(search.IndexOf(":") + 1).Trim();

                string custTicket = " WHERE EXISTS ( SELECT * FROM lm02 WHERE LM02_CUST = CM03_CUST AND LM02_NUMB = '" + ticketNum + "' ) ";
                string siteTicket = " WHERE EXISTS ( SELECT * FROM lm02 WHERE LM02_CUST = CM04_CUST AND LM02_SITE = CM04_SITE AND LM02_NUMB = '" + ticketNum + "' ) ";
                string servTicket = " WHERE EXISTS ( SELECT * FROM lm02 WHERE LM02_CUST = CM05_CUST AND LM02_SITE = CM05_SITE AND LM02_SERV = CM05_SERV AND LM02_NUMB = '" + ticketNum + "' ) ";

                strdata = WS_MakeSQL(custTicket, siteTicket, servTicket, "");
            }
            else if (IsInvoiceNumber(search))
            {
                // Left-pads to ten zeros for an exact string comparison, e.g. "4521" becomes
                // "0000004521". Values of ten or more characters are unchanged.
                string invcnum = search.Substring(search.IndexOf(":") + 1).Trim().PadLeft(10, '0');

                string custInvc = " WHERE EXISTS ( SELECT * FROM dm01 WHERE DM01_CUST = CM03_CUST AND DM01_INVC = '" + invcnum + "' ) ";
                string siteInvc = " WHERE EXISTS ( SELECT * FROM dm01 WHERE DM01_CUST = CM04_CUST AND DM01_SITE = CM04_SITE AND DM01_INVC = '" + invcnum + "' ) ";
                // The service fragment links on customer and site only, so every service of a site
                // with that invoice qualifies.
                string servInvc = " WHERE EXISTS ( SELECT * FROM dm01 WHERE DM01_CUST = CM05_CUST AND DM01_SITE = CM05_SITE AND DM01_INVC = '" + invcnum + "' ) ";

                strdata = WS_MakeSQL(custInvc, siteInvc, servInvc, "");
            }
            else if (IsContactName(search))
            {
                // Splitting on single spaces gives empty parts for repeated spaces; the length
                // check below skips them.
                string contact = search.Substring(search.IndexOf(":") + 1).Trim();
                string[] nameParts = contact.Split(' ');

                string custName = " WHERE EXISTS ( SELECT * FROM cc01 WHERE CC01_CUST = CM03_CUST ";
                string siteName = " WHERE EXISTS ( SELECT * FROM cc01 WHERE CC01_CUST = CM04_CUST AND CC01_SITE = CM04_SITE ";
                string servName = " WHERE EXISTS ( SELECT * FROM cc01 WHERE CC01_CUST = CM05_CUST AND CC01_SITE = CM05_SITE ";

                // Each word adds an AND clause, so "John Smith" needs one contact row in which
                // both words appear among the first, middle or last name. With no words, any
                // contact row for that level matches.
                foreach (string namePart in nameParts)
                {
                    if (namePart.Trim().Length > 0)
                    {
                        custName += " AND ( CC01_FNAME = '" + namePart.Trim() + "' OR CC01_MNAME = '" + namePart.Trim() + "' OR CC01_LNAME = '" + namePart.Trim() + "' ) ";
                        siteName += " AND ( CC01_FNAME = '" + namePart.Trim() + "' OR CC01_MNAME = '" + namePart.Trim() + "' OR CC01_LNAME = '" + namePart.Trim() + "' ) ";
                        servName += " AND ( CC01_FNAME = '" + namePart.Trim() + "' OR CC01_MNAME = '" + namePart.Trim() + "' OR CC01_LNAME = '" + namePart.Trim() + "' ) ";
                    }
                }

                // Closes the EXISTS subquery opened in the three fragments above; the loop only
                // appends inside it.
                custName += " ) ";
                siteName += " ) ";
                servName += " ) ";

                strdata = WS_MakeSQL(custName, siteName, servName, "");
            }
            else if (IsContainerNumber(search))
            {
                string container = search.Substring(search.IndexOf(":") + 1).Trim();

                // Only CI02 rows with CI02_UDATE NULL are considered, and the unit must equal the
                // container text exactly.
                string custContainer = " WHERE EXISTS ( SELECT * FROM ci02 WHERE CI02_CUST = CM03_CUST AND CI02_UDATE IS NULL AND CI02_UNIT = '" + container + "' ) ";
                string siteContainer = " WHERE EXISTS ( SELECT * FROM ci02 WHERE CI02_CUST = CM04_CUST AND CI02_SITE = CM04_SITE AND CI02_UDATE IS NULL AND CI02_UNIT = '" + container + "' ) ";
                string servContainer = " WHERE EXISTS ( SELECT * FROM ci02 WHERE CI02_CUST = CM05_CUST AND CI02_SITE = CM05_SITE AND CI02_SERV = CM05_SERV AND CI02_UDATE IS NULL AND CI02_UNIT= '" + container + "' ) ";

                // Which builder is used depends on User.iHaulIt. Only the matching software type
                // uses the three fragments; otherwise WS_MakeSQLContainerWeighIt gets just the
                // container text.
                if (User.iHaulIt == (int)User.SoftwareType.Haul_iT)
                    strdata = WS_MakeSQL(custContainer, siteContainer, servContainer, "");
                else
                    strdata = WS_MakeSQLContainerWeighIt(container);
            }
            else if (IsChequeNumber(search))
            {
                string cheque = search.Substring(search.IndexOf(":") + 1).Trim();

                // Joins DM01 to DM01P on DM01_ID = DM01P_LINK and matches the reference exactly.
                // Like invoices, the service level links only on customer and site.
                string custCheque = " WHERE EXISTS ( SELECT * FROM dm01 INNER JOIN DM01P on DM01_ID = DM01P_LINK WHERE DM01_CUST = CM03_CUST AND DM01P_REFN = '" + cheque + "' ) ";
                string siteCheque = " WHERE EXISTS ( SELECT * FROM dm01 INNER JOIN DM01P on DM01_ID = DM01P_LINK WHERE DM01_CUST = CM04_CUST AND DM01_SITE = CM04_SITE AND DM01P_REFN = '" + cheque + "' ) ";
                string servCheque = " WHERE EXISTS ( SELECT * FROM dm01 INNER JOIN DM01P on DM01_ID = DM01P_LINK WHERE DM01_CUST = CM05_CUST AND DM01_SITE = CM05_SITE AND DM01P_REFN = '" + cheque + "' ) ";

                strdata = WS_MakeSQL(custCheque, siteCheque, servCheque, "");
            }
            else if (IsCreditCardNumber(search))
            {
                // A recognised card number gives an empty string, which callers can tell apart
                // from the "Nothing" returned for unrecognised text.
                strdata = "";
            }
            else if (IsBankAccountNumber(search))
            {
                // Same empty result as the card number branch.
                strdata = "";
            }
            else if (IsServiceType(search))
            {
                string type = search.Substring(search.IndexOf(":") + 1).Trim();
                // Customer and site levels qualify through EXISTS on CM05. The service fragment
                // filters the CM05 column directly.
                string custQry = " WHERE EXISTS ( SELECT * FROM cm05 WHERE CM05_CUST = CM03_CUST AND CM05_TYPE = '" + type + "' ) ";
                string siteQry = " WHERE EXISTS ( SELECT * FROM cm05 WHERE CM05_CUST = CM04_CUST AND CM05_SITE = CM04_SITE AND CM05_TYPE = '" + type + "' ) ";
                string servQry = " WHERE CM05_TYPE = '" + type + "'";

                strdata = WS_MakeSQL(custQry, siteQry, servQry, "");
            }
            else if (IsBillingCycle(search))
            {
                string cycle = search.Substring(search.IndexOf(":") + 1).Trim();
                string custQry = " WHERE EXISTS ( SELECT * FROM cm05 WHERE CM05_CUST = CM03_CUST AND CM05_CYCL = '" + cycle + "' ) ";
                string siteQry = " WHERE EXISTS ( SELECT * FROM cm05 WHERE CM05_CUST = CM04_CUST AND CM05_SITE = CM04_SITE AND CM05_CYCL = '" + cycle + "' ) ";
                string servQry = " WHERE CM05_CYCL = '" + cycle + "'";

                strdata = WS_MakeSQL(custQry, siteQry, servQry, "");
            }
            else if (IsBusinessCode(search))
            {
                string type = search.Substring(search.IndexOf(":") + 1).Trim();
                string custQry = " WHERE EXISTS ( SELECT * FROM cm04 WHERE CM04_CUST = CM03_CUST AND CM04_BUCD = '" + type + "' ) ";
                string siteQry = " WHERE CM04_BUCD = '" + type + "'";
                // The service level gets a fixed comparison of CM05_SERV with -1 instead of a
                // business code filter; the city, alpha code and customer type branches use the
                // same pattern.
                string servQry = " WHERE CM05_SERV = -1 ";

                strdata = WS_MakeSQL(custQry, siteQry, servQry, "");
            }
            else if (IsSalesRep(search))
            {
                string type = search.Substring(search.IndexOf(":") + 1).Trim();

                try
                {
                    // int.Parse only validates the text. The trimmed text itself, not the parsed
                    // value, is spliced unquoted, and anything that fails to parse becomes -1.
                    int i = int.Parse(type);
                }
                catch
                {
                    type = "-1";
                }

                string custQry = " WHERE CM03_SREP = " + type;
                string siteQry = " WHERE CM04_SREP = " + type;
                string servQry = " WHERE CM05_SERV = -1 ";
                strdata = WS_MakeSQL(custQry, siteQry, servQry, "");
            }
            else if (IsSpecificCustAddress(search))
            {
                string address = search.Substring(search.IndexOf(":") + 1).Trim();

                int spacePos = address.IndexOf(" ");
                if (spacePos == -1)
                {
                    address = "%" + address;
                }
                else
                {
                    string firstbit = address.Substring(0, spacePos);
                    string searchNumber = @"^(\d{1,6})$";
                    System.Text.RegularExpressions.Regex regexNum = new System.Text.RegularExpressions.Regex(searchNumber);
                    bool blnMatchNum = regexNum.IsMatch(firstbit);

                    if (blnMatchNum)
                    {
                        address = firstbit + " %" + address.Substring(spacePos + 1);
                    }
                    else
                    {
                        address = "%" + address;
                    }
                }

                string queryWhere = " WHERE ( ( CM03.CM03_ADD1 LIKE '" + address + "%'";
                queryWhere += " ) OR ( CM03.CM03_ADD2 LIKE '" + address + "%'";
                queryWhere += " ) OR ( CM03.CM03_ADD3 LIKE '" + address + "%' ) )";
                // Site and service fragments compare CM04_ROAD with '-1' rather than the address,
                // so the search is driven by the customer fragment.
                string queryWhereSites = " WHERE ( ( CM04.CM04_ROAD = '-1'))";
                string queryWhereServ = " WHERE ( ( CM04.CM04_ROAD = '-1'))";
                strdata = (WS_MakeSQL(queryWhere, queryWhereSites, queryWhereServ, ""));
            }
            else if (IsSpecificAddress(search))
            {
                string address = search.Substring(search.IndexOf(":") + 1).Trim();
                string crossInQuery = "";
                // WS_GetParseAddressSQL gets the address before the % rewrite below. Its result is
                // inserted inside the first road group of the site fragment only.
                crossInQuery = WS_GetParseAddressSQL(address);

                int spacePos = address.IndexOf(" ");
                if (spacePos == -1)
                {
                    address = "%" + address;
                }
                else
                {
                    string firstbit = address.Substring(0, spacePos);
                    string searchNumber = @"^(\d{1,6})$";
                    System.Text.RegularExpressions.Regex regexNum = new System.Text.RegularExpressions.Regex(searchNumber);
                    bool blnMatchNum = regexNum.IsMatch(firstbit);

                    if (blnMatchNum)
                    {
                        address = firstbit + " %" + address.Substring(spacePos + 1);
                    }
                    else
                    {
                        address = "%" + address;
                    }
                }
                string queryWhere = "";
                // The customer fragment stays empty. The fourth argument (NewTable.Type <> 'CUST')
                // leaves customer rows out, so only site and service rows return.
                string queryWhereSites = " WHERE ( ( CM04.CM04_ROAD LIKE '" + address + "%'";
                queryWhereSites += crossInQuery;
                queryWhereSites += " ) OR ( CM04.CM04_ADD2 LIKE '" + address + "%'";
                queryWhereSites += " ) OR ( CM04.CM04_ADD3 LIKE '" + address + "%'";
                queryWhereSites += " ) OR ( CM04.CM04_ADD4 LIKE '" + address + "%'";
                queryWhereSites += " ) OR ( CM04.CM04_ADD5 LIKE '" + address + "%' ) )";
                string queryWhereServ = " WHERE ( ( CM04.CM04_ROAD LIKE '" + address + "%'";
                queryWhereServ += " ) OR ( CM04.CM04_ADD2 LIKE '" + address + "%'";
                queryWhereServ += " ) OR ( CM04.CM04_ADD3 LIKE '" + address + "%'";
                queryWhereServ += " ) OR ( CM04.CM04_ADD4 LIKE '" + address + "%'";
                queryWhereServ += " ) OR ( CM04.CM04_ADD5 LIKE '" + address + "%' ) )";
                strdata = (WS_MakeSQL(queryWhere, queryWhereSites, queryWhereServ, "WHERE NewTable.Type <> 'CUST'"));
            }
            else if (IsCity(search))
            {
                string city = search.Substring(search.IndexOf(":") + 1).Trim();

                string custQry = " WHERE CM03_CITY = '" + city + "' ";
                string siteQry = " WHERE CM03.CM03_CITY = '" + city + "' OR CM04.CM04_CITY = '" + city + "' OR CM04.CM04_MCIT = '" + city + "' ";
                string servQry = " WHERE CM05_SERV = -1 ";

                strdata = WS_MakeSQL(custQry, siteQry, servQry, "");
            }
            else if (IsAlphaCode(search))
            {
                string alphaCode = search.Substring(search.IndexOf(":") + 1).Trim();

                string custQry = " WHERE CM03_ALPH = '" + alphaCode + "'";
                string siteQry = " WHERE CM04_SITE = -1 ";
                string servQry = " WHERE CM05_SERV = -1 ";

                strdata = WS_MakeSQL(custQry, siteQry, servQry, "");
            }
            else if (IsCustomerType(search))
            {
                string custType = search.Substring(search.IndexOf(":") + 1).Trim();

                // An empty value after the colon searches for customers with no type instead of
                // comparing with ''.
                string custQry = (custType.Length > 0) ? " WHERE CM03_CUSTTYPE = '" + custType + "'" : " WHERE CM03_CUSTTYPE IS NULL ";
                string siteQry = " WHERE CM04_SITE = -1 ";
                string servQry = " WHERE CM05_SERV = -1 ";

                strdata = WS_MakeSQL(custQry, siteQry, servQry, "");
            }
            else if (IsCustomerName(search))
            {
                string custName = search.Substring(search.IndexOf(":") + 1).Trim();

                // All three levels filter on the CM03 name, so sites and services of matching
                // customers are included. An empty name selects NULL names.
                string custQry = (custName.Length > 0) ? " WHERE CM03_NAME LIKE '%" + custName + "%' " : " WHERE CM03_NAME IS NULL ";
                string siteQry = (custName.Length > 0) ? " WHERE CM03_NAME LIKE '%" + custName + "%' " : " WHERE CM03_NAME IS NULL ";
                string servQry = (custName.Length > 0) ? " WHERE CM03_NAME LIKE '%" + custName + "%' " : " WHERE CM03_NAME IS NULL ";

                strdata = WS_MakeSQL(custQry, siteQry, servQry, "");
            }
            else if (IsContractNote(search))
            {
                string note = search.Substring(search.IndexOf(":") + 1).Trim();

                // Built directly, not through WS_MakeSQL. DISTINCT LF10H_CUST gives one row per
                // customer however many notes match, and every row is typed 'CUST' with NULL in
                // the site, service, number and road columns.
                strdata = @"SELECT * FROM (SELECT 'CUST' AS 'Type', CM03_CUST AS 'Customer', null AS 'Site', null AS 'Service', 
                                        CM03_NAME AS 'Description', CM03_ADD1 AS 'Address', CM03_CITY AS 'City', CM03_CDTE AS 'Closed', 
                                        CM03_SUSDATE AS 'Suspend', BILLTOTYPES_DESCW AS Billto,  
                                        null as 'Number', null as 'Road'  FROM (SELECT DISTINCT LF10H_CUST FROM LF10H WHERE LF10H_NOTE LIKE '%" + note + @"%')CONT
                                        INNER JOIN CM03 ON CM03_CUST = LF10H_CUST LEFT OUTER JOIN MELTEREN_DATA.dbo.BILLTOTYPES ON CM03_BILLTO = BILLTOTYPES_CODE )CC ";
                strdata += @" ORDER BY Customer, Site, Service ";
            }
            else
            {
                // Marks text that no recogniser accepted; the empty-string branches above stay
                // distinguishable from this.
                strdata = "Nothing";
            }

            return strdata;
        }
    }
}
