/*
 * Produces customer statements: it reads every invoice up to the statement date together with its
 * customer and site data, totals each account (customer and site), and keeps the invoices of the
 * accounts that qualify, with each one aged into the user's aging buckets. The constructor only
 * stores the choices and picks the commercial or residential layout; all database work happens
 * when CustomizeReport runs. That method calls _GetInvoices, which builds one parameterised query,
 * then _BuildStatement, which filters, ages and sorts the rows in memory. It then swaps the built
 * table in as the report's data and sets the heading and bucket-label parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

using TxReport.ReportBase;
using MelveZo;
using MelveZo.MessageDialogs;
using TxObjects.EmailNotification;

namespace TxReport.ReportCustomerStatement
{
    /// <summary>
    /// Customer statements: for each account (customer and site) chosen, its invoices still open on
    /// the statement date, aged into the company's buckets as of that date. Accounts are chosen
    /// either by customer range ("accounts over" a number of days) or from a list of customers and
    /// sites, and both ways are narrowed by customer type, collection agent and suspension reason.
    /// </summary>
    public class Report_CustStatement : TxReport.ReportBase.TxReport
    {
        #region Data Members

        private DateTime dtStatementDate;
        private bool bAccountOver;
        /// <summary>
        /// Minimum invoice age, in days, that makes an account count in "accounts over" mode; only
        /// _BuildStatement reads it.
        /// </summary>
        private int iOverDays;
        private int iFirstCustomer;
        private int iLastCustomer;
        private bool bOneStatementPerCust;
        private bool bOnlyClosedAccount;
        private bool bAccount30Days;
        /// <summary>
        /// Unquoted customer type codes parsed from the constructor's SQL IN list; an empty list
        /// matches no customer at all.
        /// </summary>
        private List<string> lCustomerTypes;
        private ArrayList alSelected;
        private bool bSortNumeric;
        private bool bIncludeEmail;
        /// <summary>
        /// Raw text of the minimum balance, parsed only when the statement is built.
        /// </summary>
        private string strBalanceOver;
        private string[] aCollectionAgents;
        private string[] aSuspendReasons;

        #endregion

        #region Constructors

        /// <summary>
        /// The web services' statement. Customers who take their statements by e-mail are kept, and
        /// neither a minimum balance nor an agent or suspension filter applies. The layouts hold no
        /// barcode field, and every output already closes the report after itself, so bBarcode and
        /// bAutoDispose change nothing.
        /// </summary>
        public Report_CustStatement(DateTime StatementDate, bool AccountOver, int Over,
            int FirstAccountCustomer, int LastAccountCustomer, bool Commercial,
            bool OneStatementPerCust, bool OnlyClosedAccount, bool Account30Days,
            string CustomerTypes, ArrayList Selected, bool SortNumeric, bool bBarcode, bool bAutoDispose)
            : this(StatementDate, AccountOver, Over, FirstAccountCustomer, LastAccountCustomer, Commercial,
                OneStatementPerCust, OnlyClosedAccount, Account30Days, CustomerTypes, Selected, SortNumeric,
                true, null, new string[0], new string[0])
        {
        }

        /// <summary>
        /// CustomerTypes is an SQL IN list of customer type codes, e.g. "('C', 'R' )". Selected holds
        /// "customer,site" entries (site 0 takes all of the customer's accounts) and is used only when
        /// AccountOver is false. An empty agent or reason list means no filter. BalanceOver, when
        /// given, keeps only accounts whose balance is greater than it.
        /// </summary>
        public Report_CustStatement(DateTime StatementDate, bool AccountOver, int Over,
            int FirstAccountCustomer, int LastAccountCustomer, bool Commercial,
            bool OneStatementPerCust, bool OnlyClosedAccount, bool Account30Days,
            string CustomerTypes, ArrayList Selected, bool SortNumeric, bool IncludeEmail,
            string BalanceOver, string[] CollectionAgents, string[] SuspendReasons)
        {
            // Commercial picks the commercial layout; otherwise the residential one is used, and
            // both are filled from the same table.
            if (Commercial)
            {
                CrystalReport = new CrystalReport_CustStatement();
                ReportFileName = "CrystalReport_CustStatement.rpt";
            }
            else
            {
                CrystalReport = new CrystalReport_CustStatementResidential();
                ReportFileName = "CrystalReport_CustStatementResidential.rpt";
            }
            ReportDataSet = new Dataset_CustSatement();
            bDefaultReport = CustReport.bDefault_ReportCustStatement;
            TopMargin = 500;
            BottomMargin = 0;
            ReportOrientation = TxReportOrientation.Portrait;

            // Time of day is dropped so ages and the @dayAfter bound are counted from midnight.
            dtStatementDate = StatementDate.Date;
            bAccountOver = AccountOver;
            iOverDays = Over;
            iFirstCustomer = FirstAccountCustomer;
            iLastCustomer = LastAccountCustomer;
            bOneStatementPerCust = OneStatementPerCust;
            bOnlyClosedAccount = OnlyClosedAccount;
            bAccount30Days = Account30Days;
            lCustomerTypes = new List<string>();
            // Takes each single-quoted item and turns a doubled quote back into one, so "('C',
            // 'O''B')" gives C and O'B; a null list gives no types.
            foreach (Match m in Regex.Matches(CustomerTypes ?? "", "'((?:[^']|'')*)'"))
                lCustomerTypes.Add(m.Groups[1].Value.Replace("''", "'"));
            // May be null; _GetInvoices then treats it as an empty selection, which returns no
            // rows.
            alSelected = Selected;
            bSortNumeric = SortNumeric;
            bIncludeEmail = IncludeEmail;
            strBalanceOver = BalanceOver;
            // Null agent or reason lists become empty arrays, so the Length checks in _GetInvoices
            // add no filter.
            aCollectionAgents = CollectionAgents ?? new string[0];
            aSuspendReasons = SuspendReasons ?? new string[0];
        }

        #endregion

        #region CustomizeReport

        /// <summary>
        /// Works in a fixed order: fetch invoices, build the statement, then set parameters; when
        /// no rows remain it returns false after a dialog, or throws for web service callers.
        /// </summary>
        public override bool CustomizeReport()
        {
            DataTable dtInvoices = _GetInvoices();
            DataTable dtStatement = _BuildStatement(dtInvoices);

            if (dtStatement.Rows.Count == 0)
            {
                if (this.ReportCalledBy == CallType.Webservice)
                {
                    throw new NoRecordsFoundException("No records found matching the given criteria");
                }
                TxMessageDialog.Show("No records found matching the given criteria.  Cannot create report.", "No Records Found");
                return false;
            }

            // The built table replaces the constructor's Dataset_CustSatement; it keeps the name
            // vDM01_INVTOTALS that _BuildStatement gives it.
            DataSet dsStatement = new DataSet("Dataset_CustSatement");
            dsStatement.Tables.Add(dtStatement);
            ReportDataSet = dsStatement;

            _SetCompanyParameters();
            SetDiscreteParameterValue("StatementDate", dtStatementDate);
            SetDiscreteParameterValue("OneStatementPerCust", bOneStatementPerCust);
            // Substring(0, 1) needs sCompanyType to hold at least one character; the site column
            // shows only when that character is "1".
            SetDiscreteParameterValue("ShowSite", User.sCompanyType.Substring(0, 1) == "1");
            // Heading of the second bucket is built from the first two bucket limits; with limits
            // 30, 60 and 90 it reads "31 - 60 DAYS".
            SetDiscreteParameterValue("s3160", (User.AgingBuckets[0] + 1).ToString() + " - " + User.AgingBuckets[1].ToString() + " DAYS");
            SetDiscreteParameterValue("s6190", (User.AgingBuckets[1] + 1).ToString() + " - " + User.AgingBuckets[2].ToString() + " DAYS");
            SetDiscreteParameterValue("sOver90", "OVER " + User.AgingBuckets[2].ToString() + " DAYS");
            SetDiscreteParameterValue("SortbyNumber", bSortNumeric);

            return true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Every invoice dated up to the statement date of the customers that pass the customer
        /// filters, with its total as of that date (amount plus adjustments less payments).
        /// </summary>
        private DataTable _GetInvoices()
        {
            SqlCommand cmd = new SqlCommand();
            // Compared with "<", the day after takes in the whole statement date: for a statement
            // of 31 March, an invoice stamped 31 March 15:00 still counts.
            cmd.Parameters.AddWithValue("@dayAfter", dtStatementDate.AddDays(1));

            // Only adjustments ('A') and payments ('P') dated up to the statement date count, so
            // an invoice of 100 with an adjustment of 10 and a later-dated payment of 40 totals
            // 110. ISNULL turns an invoice with neither into its plain amount.
            string strSQL = "SELECT DM01_ID, DM01_CUST, DM01_SITE, DM01_SSIT, DM01_INVC, DM01_DATE, DM01_AMOUNT, \r\n" +
                "ISNULL(DM01_AMOUNT,0.00) + ISNULL(P_TOTALA,0.00) - ISNULL(P_TOTALP,0.00) AS INVTOTAL, \r\n" +
                "CM03_NAME, CM03_ADD1, CM03_ADD2, CM03_CITY, CM03_STAT, CM03_PZIP, CM03_CUSTTYPE, CM03_ALPH, CM03_CDTE, CM03_SUSDATE, \r\n" +
                "CM04_NAME, CM04_EDTE, CM04_SUSDATE \r\n" +
                "FROM DM01 \r\n" +
                "INNER JOIN CM03 ON DM01_CUST = CM03_CUST \r\n" +
                "LEFT OUTER JOIN CM04 ON DM01_CUST = CM04_CUST AND DM01_SITE = CM04_SITE \r\n" +
                "LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALA FROM DM01P WHERE DM01P_TYPE = 'A' AND DM01P_DATE < @dayAfter GROUP BY DM01P_LINK) P ON DM01_ID = P.DM01P_LINK \r\n" +
                "LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALP FROM DM01P WHERE DM01P_TYPE = 'P' AND DM01P_DATE < @dayAfter GROUP BY DM01P_LINK) Q ON DM01_ID = Q.DM01P_LINK \r\n" +
                "WHERE DM01_DATE < @dayAfter \r\n";

            // Always applied; with no types the list is NULL and no invoice matches.
            strSQL += " AND CM03_CUSTTYPE IN (" + _AddListParameters(cmd, "@type", lCustomerTypes) + ") \r\n";
            if (aCollectionAgents.Length > 0)
            {
                // A blank or null agent becomes '', so an empty string in the agent list selects
                // customers with no agent; the list values are trimmed to match the RTRIM.
                strSQL += " AND ISNULL(RTRIM(CM03_COLLAGNT),'') IN (" + _AddListParameters(cmd, "@agent", aCollectionAgents) + ") \r\n";
            }
            if (aSuspendReasons.Length > 0)
            {
                strSQL += " AND ISNULL(RTRIM(CM03_SUSREA),'') IN (" + _AddListParameters(cmd, "@reason", aSuspendReasons) + ") \r\n";
            }

            if (bAccountOver)
            {
                // Both ends of the customer range are inclusive.
                strSQL += " AND DM01_CUST >= @firstCust AND DM01_CUST <= @lastCust \r\n";
                cmd.Parameters.AddWithValue("@firstCust", iFirstCustomer);
                cmd.Parameters.AddWithValue("@lastCust", iLastCustomer);
            }
            else
            {
                // Each entry is "customer,site"; site 0 stands for the whole customer.
                string strAccounts = "";
                int i = 0;
                foreach (object entry in alSelected ?? new ArrayList())
                {
                    // int.Parse throws on an entry whose customer part is not a number.
                    string[] parts = entry.ToString().Split(',');
                    int iCust = int.Parse(parts[0].Trim());
                    // "1200,3" gives site 3, while "1200", "1200," and "1200,0" all give 0, the
                    // whole customer.
                    int iSite = parts.Length > 1 && parts[1].Trim() != "" ? int.Parse(parts[1].Trim()) : 0;
                    // Each entry gets its own numbered parameters, so "1200,3" then "1300" give
                    // "(DM01_CUST = @cust0 AND DM01_SITE = @site0) OR (DM01_CUST = @cust1)".
                    strAccounts += (strAccounts == "" ? "" : " OR ") + "(DM01_CUST = @cust" + i;
                    cmd.Parameters.AddWithValue("@cust" + i, iCust);
                    if (iSite != 0)
                    {
                        strAccounts += " AND DM01_SITE = @site" + i;
                        cmd.Parameters.AddWithValue("@site" + i, iSite);
                    }
                    strAccounts += ")";
                    i++;
                }
                // With no entries the condition becomes "1 = 0", so nothing is selected instead of
                // everything.
                strSQL += " AND (" + (strAccounts == "" ? "1 = 0" : strAccounts) + ") \r\n";
            }

            // Accounts that take their statements by e-mail are left out unless asked for, and only
            // while statement e-mails are switched on.
            if (!bIncludeEmail && DocumentType.Statement.Enabled())
            {
                // Matches on customer and site, and only cache rows with a non-blank e-mail list
                // exclude an account.
                strSQL += " AND NOT EXISTS (SELECT EMAILNOTIFICATIONCACHE_CUSTOMER FROM EMAILNOTIFICATIONCACHE WHERE EMAILNOTIFICATIONCACHE_LINK = @emailLink \r\n" +
                    " AND EMAILNOTIFICATIONCACHE_CUSTOMER = DM01_CUST AND EMAILNOTIFICATIONCACHE_SITE = DM01_SITE AND ISNULL(EMAILNOTIFICATIONCACHE_EMAILLIST,'') <> '') \r\n";
                cmd.Parameters.AddWithValue("@emailLink", (int)DocumentType.Statement);
            }

            cmd.CommandText = strSQL;
            // Timeout is in seconds, one hour.
            cmd.CommandTimeout = 3600;
            DataTable dt = new DataTable("DM01");
            // The connection and adapter are disposed when Fill has finished, so the returned
            // table stands on its own.
            using (SqlConnection conn = dbCompany.GetConnection())
            {
                cmd.Connection = conn;
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>Adds one parameter per value and returns their names as an IN list.</summary>
        private static string _AddListParameters(SqlCommand cmd, string prefix, IList<string> values)
        {
            // With prefix "@type" and values "C" and " R" this adds @type0 = "C" and @type1 = "R"
            // and returns "@type0, @type1"; null values are sent as "".
            string strList = "";
            for (int i = 0; i < values.Count; i++)
            {
                strList += (i == 0 ? "" : ", ") + prefix + i;
                cmd.Parameters.AddWithValue(prefix + i, (values[i] ?? "").Trim());
            }
            // "NULL" keeps the IN list valid when there are no values; IN (NULL) matches no row.
            return strList == "" ? "NULL" : strList;
        }

        /// <summary>
        /// Keeps the open invoices of the accounts that qualify, aged as of the statement date, in
        /// the print sequence asked for.
        /// </summary>
        private DataTable _BuildStatement(DataTable dtInvoices)
        {
            decimal dBalanceOver = 0;
            // "$1,250.00" is read as 1250.00; an empty or unreadable value turns the balance
            // filter off instead of failing.
            bool bBalanceOver = !string.IsNullOrEmpty(strBalanceOver) && decimal.TryParse(strBalanceOver.Replace("$", "").Replace(",", ""), out dBalanceOver);

            // Totals per account (customer and site).
            Dictionary<string, decimal> accountTotal = new Dictionary<string, decimal>();
            // overTotal sums the invoices of each account aged at least iOverDays; with 60 days,
            // an invoice 75 days old with a total of 50 adds 50.
            Dictionary<string, decimal> overTotal = new Dictionary<string, decimal>();
            // Marks an account that has a real invoice, not an open-account line, under 30 days
            // old; this 30 is fixed and does not follow the aging buckets.
            Dictionary<string, bool> billedIn30 = new Dictionary<string, bool>();
            foreach (DataRow row in dtInvoices.Rows)
            {
                string key = _AccountKey(row);
                decimal total = Convert.ToDecimal(row["INVTOTAL"]);
                int age = _Age(row);
                if (!accountTotal.ContainsKey(key))
                {
                    accountTotal[key] = 0;
                    overTotal[key] = 0;
                    billedIn30[key] = false;
                }
                accountTotal[key] += total;
                if (age >= iOverDays)
                    overTotal[key] += total;
                if (!_IsOpenAccountLine(row) && age < 30)
                    billedIn30[key] = true;
            }

            DataTable dt = new DataTable("vDM01_INVTOTALS");
            dt.Columns.Add("DM01_ID", typeof(int));
            dt.Columns.Add("DM01_CUST", typeof(int));
            dt.Columns.Add("DM01_SITE", typeof(int));
            dt.Columns.Add("DM01_INVC", typeof(string));
            dt.Columns.Add("DM01_DATE", typeof(DateTime));
            dt.Columns.Add("INVTOTAL", typeof(decimal));
            dt.Columns.Add("bal0030", typeof(decimal));
            dt.Columns.Add("bal3160", typeof(decimal));
            dt.Columns.Add("bal6190", typeof(decimal));
            dt.Columns.Add("bal90", typeof(decimal));
            dt.Columns.Add("CM03_NAME", typeof(string));
            dt.Columns.Add("CM03_ADD1", typeof(string));
            dt.Columns.Add("CM03_ADD2", typeof(string));
            dt.Columns.Add("CM03_CITY", typeof(string));
            dt.Columns.Add("CM03_STAT", typeof(string));
            dt.Columns.Add("CM03_PZIP", typeof(string));
            dt.Columns.Add("CM03_CUSTTYPE", typeof(string));
            dt.Columns.Add("CM03_ALPH", typeof(string));
            dt.Columns.Add("SITENAME", typeof(string));
            dt.Columns.Add("DM01_SSIT", typeof(int));
            dt.Columns.Add("DM01_AMOUNT", typeof(decimal));

            // Second pass: the per-account totals from the first pass decide which rows are kept.
            foreach (DataRow row in dtInvoices.Rows)
            {
                string key = _AccountKey(row);
                decimal total = Convert.ToDecimal(row["INVTOTAL"]);
                // Invoices settled as of the statement date are dropped; credits, with negative
                // totals, stay.
                if (total == 0)
                    continue;
                if (bAccountOver)
                {
                    // Old invoices can be cancelled out by credits: an invoice of 100 aged 70 and
                    // a credit of -100 aged 80 give an over-total of 0, so that account is kept
                    // only through the 30-day rule.
                    if (!(overTotal[key] > 0 || (bAccount30Days && billedIn30[key])))
                        continue;
                    // Tested per row, but the dates come from the customer and site joins, so
                    // every row of one account gets the same answer.
                    if (bOnlyClosedAccount && !_IsClosedOrSuspended(row))
                        continue;
                }
                // Applies in both selection modes and is strictly greater: a balance of exactly
                // 500 fails a 500 minimum.
                if (bBalanceOver && !(accountTotal[key] > dBalanceOver))
                    continue;

                // Open-account lines (unapplied cash) are always current.
                int age = _IsOpenAccountLine(row) ? 0 : _Age(row);
                DataRow r = dt.NewRow();
                r["DM01_ID"] = row["DM01_ID"];
                r["DM01_CUST"] = row["DM01_CUST"];
                r["DM01_SITE"] = row["DM01_SITE"];
                r["DM01_INVC"] = row["DM01_INVC"];
                r["DM01_DATE"] = row["DM01_DATE"];
                r["INVTOTAL"] = total;
                // Each total lands in exactly one bucket by its lower limit; with limits 30, 60
                // and 90, ages 29, 30, 60 and 90 go to bal0030, bal3160, bal6190 and bal90.
                r["bal0030"] = age < User.AgingBuckets[0] ? total : 0;
                r["bal3160"] = age >= User.AgingBuckets[0] && age < User.AgingBuckets[1] ? total : 0;
                r["bal6190"] = age >= User.AgingBuckets[1] && age < User.AgingBuckets[2] ? total : 0;
                r["bal90"] = age >= User.AgingBuckets[2] ? total : 0;
                foreach (string col in new string[] { "CM03_NAME", "CM03_ADD1", "CM03_ADD2", "CM03_CITY", "CM03_STAT", "CM03_PZIP", "CM03_CUSTTYPE", "CM03_ALPH" })
                    r[col] = row[col];
                // DBNull when the account has no CM04 site row.
                r["SITENAME"] = row["CM04_NAME"];
                r["DM01_SSIT"] = row["DM01_SSIT"];
                r["DM01_AMOUNT"] = row["DM01_AMOUNT"];
                dt.Rows.Add(r);
            }

            DataView dv = new DataView(dt);
            // Numeric order follows customer and site; otherwise CM03_ALPH then the name lead,
            // with customer and site keeping equal names apart.
            dv.Sort = bSortNumeric ? "DM01_CUST, DM01_SITE, DM01_DATE, DM01_INVC"
                                   : "CM03_ALPH, CM03_NAME, DM01_CUST, DM01_SITE, DM01_DATE, DM01_INVC";
            // ToTable copies the rows in the view's sort order into a new table under the same
            // name.
            return dv.ToTable("vDM01_INVTOTALS");
        }

        private static string _AccountKey(DataRow row)
        {
            // "1200,3" for a site account and "1200,0" for a customer-level one, so each site is
            // totalled apart.
            return row["DM01_CUST"].ToString() + "," + row["DM01_SITE"].ToString();
        }

        /// <summary>Days from the invoice date to the statement date.</summary>
        private int _Age(DataRow row)
        {
            // Both dates are date-only, so 1 March to 31 March is 30 days; the query already drops
            // invoices dated after the statement.
            return (dtStatementDate - Convert.ToDateTime(row["DM01_DATE"]).Date).Days;
        }

        private static bool _IsOpenAccountLine(DataRow row)
        {
            // Exact and case-sensitive after trimming, so only "O A" counts as an open-account
            // line.
            return row["DM01_INVC"].ToString().Trim() == "O A";
        }

        /// <summary>
        /// The customer is closed or suspended by the statement date, or, for a site account, the
        /// site has ended or is suspended by then.
        /// </summary>
        private bool _IsClosedOrSuspended(DataRow row)
        {
            // A customer-level account (site 0) looks only at the customer's close and suspension
            // dates.
            bool bSite = Convert.ToInt32(row["DM01_SITE"]) != 0;
            return _OnOrBefore(row["CM03_CDTE"]) || _OnOrBefore(row["CM03_SUSDATE"]) ||
                (bSite && (_OnOrBefore(row["CM04_EDTE"]) || _OnOrBefore(row["CM04_SUSDATE"])));
        }

        private bool _OnOrBefore(object value)
        {
            // A missing date never counts; a suspension dated 1 April does not count for a
            // statement of 31 March.
            return value != DBNull.Value && value != null && Convert.ToDateTime(value).Date <= dtStatementDate;
        }

        /// <summary>The company's name, address and phone for the statement heading.</summary>
        private void _SetCompanyParameters()
        {
            // Reads from dbDATA, not the company database used for invoices, and looks up the
            // logged-in company's code.
            DataTable dt = new DataTable("SY03");
            using (SqlConnection conn = dbDATA.GetConnection())
            using (SqlCommand cmd = new SqlCommand("SELECT SY03_NAME, SY03_ADD1, SY03_ADD2, SY03_CITY, SY03_STAT, SY03_PZIP, SY03_PHON FROM SY03 WHERE SY03_CODE = @code", conn))
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                cmd.Parameters.AddWithValue("@code", User.strLoggedInCompanyCode ?? "");
                da.Fill(dt);
            }
            DataRow row = dt.Rows.Count > 0 ? dt.Rows[0] : null;
            // Builds "city, state zip" with the zip formatted; with no SY03 row every address line
            // is blank and the name falls back to User.strLoggedInCompanyName.
            string strCity = row == null ? "" : row["SY03_CITY"].ToString() + ", " + row["SY03_STAT"].ToString() + " " + CommonUtility.FormartZip(row["SY03_PZIP"].ToString());
            SetDiscreteParameterValue("CompanyName", row == null ? User.strLoggedInCompanyName : row["SY03_NAME"].ToString());
            SetDiscreteParameterValue("Address1", row == null ? "" : row["SY03_ADD1"].ToString());
            SetDiscreteParameterValue("Address2", row == null ? "" : row["SY03_ADD2"].ToString());
            SetDiscreteParameterValue("CityStat", strCity);
            SetDiscreteParameterValue("Phone", row == null ? "" : CommonUtility.FormartPhone(row["SY03_PHON"].ToString()));
        }

        #endregion
    }
}
