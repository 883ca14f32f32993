/*
 * Turns one free-text search string into a prospect lookup query by working out what kind of value
 * it holds and building SQL WHERE clauses to match. The string is tested against a chain of
 * classifiers, and the first one that accepts it picks the branch. Each branch builds up to three
 * conditions, one each for the CM03p, CM04p and CM05p levels, plus a fourth applied to NewTable.
 * These go to WS_MakeSQLProspect, whose result is returned. Zip codes and unrecognised input
 * return the string "Nothing" instead of SQL.
 */
using System;

namespace MelveZo
{
    public static partial class CommonUtility
    {
        #region IntelligentSearch
        /// <summary>
        /// The tests run in a fixed order and only the first match counts, so reordering them
        /// changes which query a given string gets; for example, a string that passes both
        /// WS_IsPhone and WS_IsPartialPhone takes the full-phone path.
        /// </summary>
        public static string WS_IntelligentSearchProspect(string search)
        {
            // Stays empty unless a branch assigns it.
            string strReturn = "";
            // Doubles each single quote so the text can sit inside the quoted SQL literals built
            // below; the classifiers then see the doubled form.
            search = search.Replace("'", "''");
            if (IsCustomer(search))
            {
                // A customer number skips the per-table conditions (all empty) and filters only
                // through the fourth argument on NewTable.Customer.
                strReturn = WS_MakeSQLProspect("", "", "", " WHERE NewTable.Customer = '" + search + "'");
            }
            else if (WS_IsPhone(search))
            {
                // Strips common phone punctuation so only the digits remain, e.g. "(555) 123-4567"
                // becomes "5551234567".
                string sPhone = search.Replace(" ", "").Replace("-", "").Replace("(", "").Replace(")", "").Replace(".", "");
                // The pattern has a leading % only, so a stored number matches when it ends with
                // these digits.
                string strCM03Condition = " WHERE ( ( CM03p.CM03p_PHON LIKE '%" + sPhone + "'";
                strCM03Condition += " ) OR ( CM03p.CM03p_FAX LIKE '%" + sPhone + "' ) )";
                // The site-level condition also tests the CM03p phone and fax columns, so a site
                // matches on its own numbers or on its customer's.
                string strCM04Condition = " WHERE ( ( CM04p.CM04p_PHON LIKE '%" + sPhone + "'";
                strCM04Condition += " ) OR ( CM04p.CM04p_FAX LIKE '%" + sPhone + "'";
                strCM04Condition += " ) OR ( CM03p.CM03p_PHON LIKE '%" + sPhone + "'";
                strCM04Condition += " ) OR ( CM03p.CM03p_FAX LIKE '%" + sPhone + "' ) )";
                string strCM05Condition = " WHERE ( ( CM03p.CM03p_PHON LIKE '%" + sPhone + "'";
                strCM05Condition += " ) OR ( CM03p.CM03p_FAX LIKE '%" + sPhone + "'";
                strCM05Condition += " ) OR ( CM04p.CM04p_PHON LIKE '%" + sPhone + "'";
                strCM05Condition += " ) OR ( CM04p.CM04p_FAX LIKE '%" + sPhone + "' ) )";
                strReturn = WS_MakeSQLProspect(strCM03Condition, strCM04Condition, strCM05Condition, "");
            }
            else if (WS_IsPartialPhone(search))
            {
                // Parentheses are removed here, but dashes are removed at each use; spaces and
                // dots are kept, unlike the full-phone branch.
                search = search.Replace("(", "").Replace(")", "");
                // Wrapped in % on both sides, so the fragment can appear anywhere in the stored
                // number.
                string strCM03Condition = " WHERE ( ( CM03p.CM03p_PHON LIKE '%" + search.Replace("-", "") + "%'";
                strCM03Condition += " ) OR ( CM03p.CM03p_FAX LIKE '%" + search.Replace("-", "") + "%' ) )";
                string strCM04Condition = " WHERE ( ( CM04p.CM04p_PHON LIKE '%" + search.Replace("-", "") + "%'";
                strCM04Condition += " ) OR ( CM04p.CM04p_FAX LIKE '%" + search.Replace("-", "") + "%'";
                strCM04Condition += " ) OR ( CM03p.CM03p_PHON LIKE '%" + search.Replace("-", "") + "%'";
                strCM04Condition += " ) OR ( CM03p.CM03p_FAX LIKE '%" + search.Replace("-", "") + "%' ) )";
                string strCM05Condition = " WHERE ( ( CM03p.CM03p_PHON LIKE '%" + search.Replace("-", "") + "%'";
                strCM05Condition += " ) OR ( CM03p.CM03p_FAX LIKE '%" + search.Replace("-", "") + "%'";
                strCM05Condition += " ) OR ( CM04p.CM04p_PHON LIKE '%" + search.Replace("-", "") + "%'";
                strCM05Condition += " ) OR ( CM04p.CM04p_FAX LIKE '%" + search.Replace("-", "") + "%' ) )";
                strReturn = WS_MakeSQLProspect(strCM03Condition, strCM04Condition, strCM05Condition, "");
            }
            else if (IsAddress(search))
            {
                // Text before the first space is taken as the unit or street number and the rest
                // as the road, for the structured CM04p test below.
                int space = search.IndexOf(" ");
                string unit = search.Substring(0, space);
                string road = search.Substring(space + 1);
                int secondSpace = search.IndexOf(" ");
                if (secondSpace == -1)
                {
                    search = "%" + search;
                }
                else
                {
                    // Builds the LIKE prefix. For "123 Main St" the first token "123" is 1 to 6
                    // digits, so search becomes "123 %Main St" and the patterns read '123 %Main
                    // St%'. For "Main St" the token fails the regex and search becomes "%Main St".
                    string firstToken = search.Substring(0, secondSpace);
                    string pattern = @"^(\d{1,6})$";
                    System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex(pattern);
                    bool isMatch = regEx.IsMatch(firstToken);
                    if (isMatch)
                    {
                        search = firstToken + " %" + search.Substring(secondSpace+1);
                    }
                    else
                    {
                        search = "%" + search;
                    }
                }

                string strCM03Condition = " WHERE ( ( CM03p.CM03p_ADD1 LIKE '" + search + "%'";
                strCM03Condition += " ) OR ( CM03p.CM03p_ADD2 LIKE '" + search + "%'";
                strCM03Condition += " ) OR ( CM03p.CM03p_ADD3 LIKE '" + search + "%'";
                strCM03Condition += " ) OR ( CM03p.CM03p_ADD4 LIKE '" + search + "%' ) )";
                // Only this first CM04p test uses unit and road separately: the unit must equal
                // CM04p_UNIT or CM04p_ANUM, and the road must appear anywhere in CM04p_ROAD. Every
                // other column uses the rewritten search pattern.
                string strCM04Condition = " WHERE ( ( ( CM04p.CM04p_UNIT = '" + unit + "' OR CM04p.CM04p_ANUM = '" + unit + "' ) AND CM04p.CM04p_ROAD LIKE '%" + road + "%'";
                strCM04Condition += " ) OR ( CM04p.CM04p_ADD2 LIKE '" + search + "%'";
                strCM04Condition += " ) OR ( CM04p.CM04p_ADD3 LIKE '" + search + "%'";
                strCM04Condition += " ) OR ( CM04p.CM04p_ADD4 LIKE '" + search + "%'";
                strCM04Condition += " ) OR ( CM04p.CM04p_ADD5 LIKE '" + search + "%'";
                strCM04Condition += " ) OR ( CM04p.CM04p_MAD1 LIKE '" + search + "%'";
                strCM04Condition += " ) OR ( CM04p.CM04p_MAD2 LIKE '" + search + "%'";
                strCM04Condition += " ) OR ( CM04p.CM04p_MAD3 LIKE '" + search + "%'";
                strCM04Condition += " ) OR ( CM04p.CM04p_MAD4 LIKE '" + search + "%' ) )";
                // The service-level condition tests both the customer address columns (CM03p) and
                // the site address columns (CM04p).
                string strCM05Condition = " WHERE ( ( CM03p.CM03p_ADD1 LIKE '" + search + "%'";
                strCM05Condition += " ) OR ( CM03p.CM03p_ADD2 LIKE '" + search + "%'";
                strCM05Condition += " ) OR ( CM03p.CM03p_ADD3 LIKE '" + search + "%'";
                strCM05Condition += " ) OR ( CM03p.CM03p_ADD4 LIKE '" + search + "%'";
                strCM05Condition += " ) OR ( CM04p.CM04p_ROAD LIKE '" + search + "%'";
                strCM05Condition += " ) OR ( CM04p.CM04p_ADD2 LIKE '" + search + "%'";
                strCM05Condition += " ) OR ( CM04p.CM04p_ADD3 LIKE '" + search + "%'";
                strCM05Condition += " ) OR ( CM04p.CM04p_ADD4 LIKE '" + search + "%'";
                strCM05Condition += " ) OR ( CM04p.CM04p_ADD5 LIKE '" + search + "%'";
                strCM05Condition += " ) OR ( CM04p.CM04p_MAD1 LIKE '" + search + "%'";
                strCM05Condition += " ) OR ( CM04p.CM04p_MAD2 LIKE '" + search + "%'";
                strCM05Condition += " ) OR ( CM04p.CM04p_MAD3 LIKE '" + search + "%'";
                strCM05Condition += " ) OR ( CM04p.CM04p_MAD4 LIKE '" + search + "%' ) )";
                strReturn = WS_MakeSQLProspect(strCM03Condition, strCM04Condition, strCM05Condition, "");
            }
            else if (IsZipCode(search))
            {
                // Zip codes produce the "Nothing" sentinel rather than a query.
                strReturn = "Nothing";
            }
            else if (IsPostalCode(search))
            {
                // Normalises to the stored postal format: "k1a0b1" loses its spaces, gets a space
                // at index 3 and is upper-cased to "K1A 0B1". It is then compared with = rather
                // than LIKE.
                string sPostal = search.Replace(" ", "").Insert(3, " ").ToUpper();
                string strCM03Condition = " WHERE ( CM03p.CM03p_PZIP = '" + sPostal + "' ) ";
                string strCM04Condition = " WHERE ( ( CM04p.CM04p_PZIP = '" + sPostal + "'";
                strCM04Condition += " ) OR ( CM03p.CM03p_PZIP = '" + sPostal + "' ) ) ";
                string strCM05Condition = " WHERE ( ( CM03p.CM03p_PZIP = '" + sPostal + "'";
                strCM05Condition += " ) OR ( CM04p.CM04p_PZIP = '" + sPostal + "' ) ) ";
                strReturn = WS_MakeSQLProspect(strCM03Condition, strCM04Condition, strCM05Condition, "");
            }
            else if (IsSite(search))
            {
                // Input of the form customer.site, e.g. "100.2", splits at the first dot into cust
                // "100" and site "2".
                int dotIndex = search.IndexOf(".");
                string cust = search.Substring(0, dotIndex);
                string site = search.Substring(dotIndex + 1);

                // Also matches the customer's own row, where Site is NULL, so the owning customer
                // comes back along with the site.
                string strCM05Condition = " WHERE ( ( NewTable.Customer = '" + cust + "' AND NewTable.Site = '" + site + "')";
                strCM05Condition += " OR ( NewTable.Customer = '" + cust + "' AND NewTable.Site IS NULL ) ) ";
                strReturn = WS_MakeSQLProspect("", "", "", strCM05Condition);
            }
            else if (IsService(search))
            {
                // Input of the form customer.site.service, e.g. "100.2.3"; Split is called three
                // times on the same string, once per part.
                string cust = search.Split('.')[0];
                string site = search.Split('.')[1];
                string serv = search.Split('.')[2];
                string strCM05Condition = " WHERE ( ( NewTable.Customer = '" + cust + "' AND NewTable.Site = '" + site + "' AND NewTable.Service = '" + serv + "' )";
                string strServSite = strCM05Condition;
                // The three OR groups match the exact service, the site-level row (Service NULL)
                // and the customer-level row (Site and Service NULL), so the whole chain above the
                // service is returned.
                strCM05Condition = strServSite + " OR ( NewTable.Customer = '" + cust + "' AND NewTable.Site = '" + site + "' AND NewTable.Service IS NULL )";
                strCM05Condition += " OR ( NewTable.Customer = '" + cust + "' AND NewTable.Site IS NULL AND NewTable.Service IS NULL ) ) ";
                strReturn = WS_MakeSQLProspect("", "", "", strCM05Condition);
            }
            else if (IsEmail(search))
            {
                // Email is a contains match (% on both sides), so a domain alone such as
                // "example.com" also matches.
                string strCM03Condition = " WHERE ( CM03p.CM03p_EMAIL LIKE '%" + search + "%' ) ";
                string strCM04Condition = " WHERE ( ( CM04p.CM04p_EMAIL LIKE '%" + search + "%'";
                strCM04Condition += " ) OR ( CM03p.CM03p_EMAIL LIKE '%" + search + "%' ) ) ";
                string strCM05Condition = " WHERE ( ( CM03p.CM03p_EMAIL LIKE '%" + search + "%'";
                strCM05Condition += " ) OR ( CM04p.CM04p_EMAIL LIKE '%" + search + "%' ) ) ";
                strReturn = WS_MakeSQLProspect(strCM03Condition, strCM04Condition, strCM05Condition, "");
            }
            else if (IsContractNumber(search))
            {

            }
            else if (IsContactName(search))
            {
                // Everything after the first colon is the name; with no colon, IndexOf gives -1
                // and the whole string is used.
                string sContactName = search.Substring(search.IndexOf(":") + 1).Trim();
                string[] asContactName = sContactName.Split(' ');

                string strCM03Condition = " WHERE EXISTS ( SELECT * FROM cc01p WHERE CC01p_CUST = CM03p_CUST ";
                string strCM04Condition = " WHERE EXISTS ( SELECT * FROM cc01p WHERE CC01p_CUST = CM04p_CUST AND CC01p_SITE = CM04p_SITE ";
                string strCM05Condition = " WHERE EXISTS ( SELECT * FROM cc01p WHERE CC01p_CUST = CM05p_CUST AND CC01p_SITE = CM05p_SITE ";
                // Each non-empty token adds its own AND clause inside one EXISTS, so every token
                // must match the first, middle or last name of the same contact row. For "John
                // Smith", one contact must match both "John" and "Smith", in any of the three name
                // fields. Empty tokens from repeated spaces are skipped.
                foreach (string sSearchToken in asContactName)
                {
                    if (sSearchToken.Trim().Length > 0)
                    {
                        strCM03Condition += " AND ( CC01p_FNAME = '" + sSearchToken.Trim() + "' OR CC01p_MNAME = '" + sSearchToken.Trim() + "' OR CC01p_LNAME = '" + sSearchToken.Trim() + "' ) ";
                        strCM04Condition += " AND ( CC01p_FNAME = '" + sSearchToken.Trim() + "' OR CC01p_MNAME = '" + sSearchToken.Trim() + "' OR CC01p_LNAME = '" + sSearchToken.Trim() + "' ) ";
                        strCM05Condition += " AND ( CC01p_FNAME = '" + sSearchToken.Trim() + "' OR CC01p_MNAME = '" + sSearchToken.Trim() + "' OR CC01p_LNAME = '" + sSearchToken.Trim() + "' ) ";
                    }
                }

                // Closes the EXISTS opened above; the parentheses stay balanced even when no token
                // was added.
                strCM03Condition += " ) ";
                strCM04Condition += " ) ";
                strCM05Condition += " ) ";
                strReturn = WS_MakeSQLProspect(strCM03Condition, strCM04Condition, strCM05Condition, "");
            }
            else if (IsServiceType(search))
            {
                string sServiceType = search.Substring(search.IndexOf(":") + 1).Trim();

                // Customers and sites match if they own at least one service of that type. The
                // service level compares its own CM05p_TYPE column directly.
                string strCM03Condition = " WHERE EXISTS ( SELECT * FROM cm05p WHERE CM05p_CUST = CM03p_CUST AND CM05p_TYPE = '" + sServiceType + "' ) ";
                string strCM04Condition = " WHERE EXISTS ( SELECT * FROM cm05p WHERE CM05p_CUST = CM04p_CUST AND CM05p_SITE = CM04p_SITE AND CM05p_TYPE = '" + sServiceType + "' ) ";
                string strCM05Condition = " WHERE CM05p_TYPE = '" + sServiceType + "'";
                strReturn = WS_MakeSQLProspect(strCM03Condition, strCM04Condition, strCM05Condition, "");
            }
            else if (IsBusinessCode(search))
            {
                string sBusinessCode = search.Substring(search.IndexOf(":") + 1).Trim();

                // Only the customer and site levels search on business code. The service level
                // gets a fixed test against -1 instead.
                string strCM03Condition = " WHERE EXISTS ( SELECT * FROM cm04p WHERE CM04p_CUST = CM03p_CUST AND CM04p_BUCD = '" + sBusinessCode + "' ) ";
                string strCM04Condition = " WHERE CM04p_BUCD = '" + sBusinessCode + "'";
                string strCM05Condition = " WHERE CM05p_SERV = -1 ";
                strReturn = WS_MakeSQLProspect(strCM03Condition, strCM04Condition, strCM05Condition, "");
            }
            else if (IsSalesRep(search))
            {
                string sSalesRepID = search.Substring(search.IndexOf(":") + 1).Trim();
                try
                {
                    // Used only as a check. If parsing fails, -1 is put in the query instead,
                    // because the value is inserted unquoted as a number.
                    int.Parse(sSalesRepID);
                }
                catch
                {
                    sSalesRepID = "-1";
                }
                string strCM03Condition = " WHERE CM03p_SREP = " + sSalesRepID;
                string strCM04Condition = " WHERE CM04p_SREP = " + sSalesRepID;
                // The service level takes no part in sales rep search and gets a fixed test
                // against -1.
                string strCM05Condition = " WHERE CM05p_SERV = -1 ";
                strReturn = WS_MakeSQLProspect(strCM03Condition, strCM04Condition, strCM05Condition, "");
            }
            else if (IsSpecificAddress(search))
            {
                string sAddress = search.Substring(search.IndexOf(":") + 1).Trim();
                string sParsedAddresSQL = "";
                // Built from the prefix-stripped address before it is rewritten below. It is
                // appended right after the CM04p_ROAD test, inside the same parenthesised group,
                // so it combines with that test rather than with the whole OR chain.
                sParsedAddresSQL = WS_GetProspectParseAddressSQL(sAddress);

                // Same prefix rewrite as the address branch: a leading number of 1 to 6 digits is
                // kept, followed by " %", and anything else gets a leading %.
                int space = sAddress.IndexOf(" ");
                if (space == -1)
                {
                    sAddress = "%" + sAddress;
                }
                else
                {
                    string firstToken = sAddress.Substring(0, space);
                    string pattern = @"^(\d{1,6})$";
                    System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex(pattern);
                    bool isMatch = regEx.IsMatch(firstToken);
                    if (isMatch)
                    {
                        sAddress = firstToken + " %" + sAddress.Substring(space + 1);
                    }
                    else
                    {
                        sAddress = "%" + sAddress;
                    }
                }

                // The customer level tests CM03p address columns, but the site and service
                // conditions test only CM04p columns here.
                string strCM03Condition = " WHERE ( ( CM03p.CM03p_ADD1 LIKE '" + sAddress + "%'";
                strCM03Condition += " ) OR ( CM03p.CM03p_ADD2 LIKE '" + sAddress + "%'";
                strCM03Condition += " ) OR ( CM03p.CM03p_ADD3 LIKE '" + sAddress + "%'";
                strCM03Condition += " ) OR ( CM03p.CM03p_ADD4 LIKE '" + sAddress + "%' ) )";
                string strCM04Condition = " WHERE ( (  CM04p.CM04p_ROAD LIKE '" + sAddress + "%'";
                strCM04Condition += sParsedAddresSQL;
                strCM04Condition += " ) OR ( CM04p.CM04p_ADD2 LIKE '" + sAddress + "%'";
                strCM04Condition += " ) OR ( CM04p.CM04p_ADD3 LIKE '" + sAddress + "%'";
                strCM04Condition += " ) OR ( CM04p.CM04p_ADD4 LIKE '" + sAddress + "%'";
                strCM04Condition += " ) OR ( CM04p.CM04p_ADD5 LIKE '" + sAddress + "%'";
                strCM04Condition += " ) OR ( CM04p.CM04p_MAD1 LIKE '" + sAddress + "%'";
                strCM04Condition += " ) OR ( CM04p.CM04p_MAD2 LIKE '" + sAddress + "%'";
                strCM04Condition += " ) OR ( CM04p.CM04p_MAD3 LIKE '" + sAddress + "%'";
                strCM04Condition += " ) OR ( CM04p.CM04p_MAD4 LIKE '" + sAddress + "%' ) )";
                string strCM05Condition = " WHERE ( ( CM04p.CM04p_ROAD LIKE '" + sAddress + "%'";
                strCM05Condition += " ) OR ( CM04p.CM04p_ADD2 LIKE '" + sAddress + "%'";
                strCM05Condition += " ) OR ( CM04p.CM04p_ADD3 LIKE '" + sAddress + "%'";
                strCM05Condition += " ) OR ( CM04p.CM04p_ADD4 LIKE '" + sAddress + "%'";
                strCM05Condition += " ) OR ( CM04p.CM04p_ADD5 LIKE '" + sAddress + "%'";
                strCM05Condition += " ) OR ( CM04p.CM04p_MAD1 LIKE '" + sAddress + "%'";
                strCM05Condition += " ) OR ( CM04p.CM04p_MAD2 LIKE '" + sAddress + "%'";
                strCM05Condition += " ) OR ( CM04p.CM04p_MAD3 LIKE '" + sAddress + "%'";
                strCM05Condition += " ) OR ( CM04p.CM04p_MAD4 LIKE '" + sAddress + "%' ) )";
                // The fourth argument drops rows whose NewTable.Type is 'CUST', unlike the
                // unprefixed address branch.
                strReturn = WS_MakeSQLProspect(strCM03Condition, strCM04Condition, strCM05Condition, "WHERE NewTable.Type <> 'CUST'");
            }
            else if (IsCity(search))
            {
                string sCity = search.Substring(search.IndexOf(":") + 1).Trim();

                // The site-level condition is an unparenthesised OR over customer city, site city
                // and CM04p_MCIT, so a site matches when any one of the three equals the city.
                string strCM03Condition = " WHERE CM03p_CITY = '" + sCity + "' ";
                string strCM04Condition = " WHERE CM03p.CM03p_CITY = '" + sCity + "' OR CM04p.CM04p_CITY = '" + sCity + "' OR CM04p.CM04p_MCIT = '" + sCity + "' ";
                string strCM05Condition = " WHERE CM05p_SERV = -1 ";
                strReturn = WS_MakeSQLProspect(strCM03Condition, strCM04Condition, strCM05Condition, "");
            }
            else if (IsCustomerType(search))
            {
                string sCustomerType = search.Substring(search.IndexOf(":") + 1).Trim();

                // An empty type after the colon searches for customers with no type (IS NULL). The
                // site and service levels get fixed -1 tests.
                string strCM03Condition = sCustomerType.Length > 0 ? " WHERE CM03p_CUSTTYPE = '" + sCustomerType + "'" : " WHERE CM03p_CUSTTYPE IS NULL ";
                string strCM04Condition = " WHERE CM04p_SITE = -1 ";
                string strCM05Condition = " WHERE CM05p_SERV = -1 ";
                strReturn = WS_MakeSQLProspect(strCM03Condition, strCM04Condition, strCM05Condition, "");
            }
            else if (IsCustomerName(search))
            {
                string sCustomerName = search.Substring(search.IndexOf(":") + 1).Trim();

                // All three levels filter on CM03p_NAME, so sites and services come back under any
                // customer whose name contains the text. An empty name selects rows where
                // CM03p_NAME is NULL.
                string strCM03Condition = sCustomerName.Length > 0 ? " WHERE CM03p_NAME LIKE '%" + sCustomerName + "%' " : " WHERE CM03p_NAME IS NULL ";
                string strCM04Condition = sCustomerName.Length > 0 ? " WHERE CM03p_NAME LIKE '%" + sCustomerName + "%' " : " WHERE CM03p_NAME IS NULL ";
                string strCM05Condition = sCustomerName.Length > 0 ? " WHERE CM03p_NAME LIKE '%" + sCustomerName + "%' " : " WHERE CM03p_NAME IS NULL ";
                strReturn = WS_MakeSQLProspect(strCM03Condition, strCM04Condition, strCM05Condition, "");
            }
            else
            {
                // Input that no classifier accepts also yields the "Nothing" sentinel.
                strReturn = "Nothing";
            }
            return strReturn;
        }
        #endregion
    }
}
