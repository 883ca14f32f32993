/*
 * Creates customer sites through a SOAP web service and serves the lookup lists a client needs to
 * fill in the site form. Both CreateSite entry points check authorization, turn blank date, time
 * and flag strings into sentinel values, parse them and pass everything to SaveSiteCore; the
 * ForComp variant first points db_Company at the requested company. SaveSiteCore checks the
 * numeric inputs, packs each form value into the shared Reqfields dictionary and calls
 * ValidateParam, which reads that dictionary to reject missing or closed customers and blank
 * required fields. It then builds one INSERT into cm04, runs it and writes an event log entry.
 * Most lookup methods add a 'NONE' row whose code, '-1' or blank, is the value SaveSiteCore stores
 * as NULL.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using System.Data.SqlClient;
using TxWebService.TxWebBase;
using TxObjects;
using CrystalDecisions.Shared;
using TxReport;
using System.Collections.Generic;
using System.Runtime;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WSCustomer.WSCust_CreateSite
{
    /// <summary>
    /// Summary description for WS_CreateSite
    /// </summary>
	[WebService(Namespace = "http://www.melteren.com", Description = "Web Service that takes several parameters to create an new site", Name = "WS_CreateSite")]
	[ToolboxItem(false)]
	public class WS_CreateSite : TxWebBase
	{
        protected ComboBoxID CmbID;
        /// <summary>
        /// Maps a parameter name to "fieldId|value|rule", for example "211|Springfield|1".
        /// SaveSiteCore fills it and ValidateParam reads it on the same instance, so it must be
        /// filled before ValidateParam runs. Assignment by key replaces earlier entries, so a
        /// second call on one instance overwrites rather than duplicates. A rule of "1" means the
        /// field is checked whenever the company marks it required; "0" turns the check off for
        /// that field.
        /// </summary>
        private Dictionary<string, string> Reqfields = new Dictionary<string, string>();

        #region "Constructor"
		/// <summary>
		/// Runs before any web method on the instance, so the method group is already set when a
		/// web method starts.
		/// </summary>
		public WS_CreateSite()
		{
            // Places this service in the base class's Customers method group; the value is
            // inherited state, not read anywhere in this class.
            this.melterenMethodGroup = TxWebBase.MethodGroup.Customers;
		}
        #endregion

        #region "CreateSite"

        /// <summary>
        /// Creates a site on whatever company database db_Company already points to, because unlike
        /// CreateSiteForComp it never calls InitalizeCompDB. It returns "cust-site" on success or a
        /// string starting with "error" on a handled failure, so callers tell the two apart by that
        /// prefix.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Create Site, using Authentication Key.
        </summary>
        <param name='cust'>Customer Number [10 digits, unpadded]</param>
        <param name='site'>Site Number [4 digits, unpadded]</param>
        <param name='name'>Site Name</param>
        <param name='anum'>Address Number</param>
        <param name='unit'>Unit Number</param>
        <param name='spfx'>Street Prefix</param>
        <param name='road'>Road Name</param>
        <param name='nesw'>Direction</param>
        <param name='add2'>Address Line 2</param>
        <param name='add3'>Address Line 3</param>
        <param name='add4'>Address Line 4</param>
        <param name='add5'>Address Line 5</param>
        <param name='city'>City</param>
        <param name='stat'>State</param>
        <param name='pzip'>Postal/Zip Code</param>
        <param name='phon'>Phone Number</param>
        <param name='fax'>Fax Number</param>
        <param name='cont'>Primary Contact ID</param>
        <param name='bucd'>Business Code [2 characters]</param>
        <param name='mnam'>Mailing Name</param>
        <param name='mad1'>Mailing Address Line 1</param>
        <param name='mad2'>Mailing Address Line 2</param>
        <param name='mad3'>Mailing Address Line 3</param>
        <param name='mad4'>Mailing Address Line 4</param>
        <param name='mcity'>Mailing City</param>
        <param name='mpzip'>Mailing Postal/Zip Code</param>
        <param name='mstat'>Mailing State/Province</param>
        <param name='txju'>Tax Jurisdiction [2 characters]</param>
        <param name='txe1'>Tax Exempt License 1</param>
        <param name='txe2'>Tax Exempt License 2</param>
        <param name='edte'>Closed Date</param>
        <param name='cred'>Credit Limit</param>
        <param name='warn'>Credit Warning Amount</param>
        <param name='agre'>Contract Number</param>
        <param name='susrea'>Suspend Reason [2 characters]</param>
        <param name='susdate'>Suspend Date</param>
        <param name='curr'>Currency [3 characters, unpadded]</param>
        <param name='ponum'>Purchase Order Number</param>
        <param name='adte'>Contract Date</param>
        <param name='xdte'>Expiration Date</param>
        <param name='contractsigned'>Contract Signed ['False' = Not Signed, 'True' = Signed]</param>
        <param name='stim'>Service Between Start Time</param>
        <param name='etim'>Service Between End Time</param>
        <param name='srep'>Sales Representative [2 characters]</param>
        <param name='storedid'>Store ID</param>
        <param name='wocopies'>Number of Work Order Copies to Print</param>
        <param name='cod'>Cash On Demand ['False' = COD, 'True' = Non COD]</param>
        <param name='initialterm'>Initial Term</param>
        <param name='renewterm'>Renewal Term</param>
        <param name='email'>Email</param>
        <returns>Returns 'Customer Number - Site Number' [E.g. '111111-2222']</returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [STAThread]
		public string CreateSite(string cust, string site, string name, string anum, string unit, string spfx, string road, string nesw, string add2, string add3, string add4, string add5, string city, string stat, string pzip, string phon, string fax, string cont, string bucd, string mnam, string mad1, string mad2, string mad3, string mad4, string mcity, string mpzip, string mstat, string txju, string txe1, string txe2, string edte, string cred, string warn, string agre, string susrea, string susdate, string curr, string ponum, string adte, string xdte, string contractsigned, string stim, string etim, string srep, string storedid, string wocopies, string cod, string initialterm, string renewterm, string email)
		{
			// Only the authorization check sits inside this try. An ApplicationException from it
			// becomes an error string, and any other exception type leaves the web method
			// uncaught.
			try
			{                                               
				// Every web method in this class passes this same argument to IsAuthorized.
				if ( !IsAuthorized( "~~" ) )
				{
					return "error - Unauthorized user";
				}
			}
			catch (System.ApplicationException ae)
			{
                // Builds the reply from the exception's Source and Message, for example "error
                // Auth - token expired" if Source were "Auth".
                return "error " + ae.Source +  " - " + ae.Message;
			}

            string retsavecore;
			// An empty date becomes MinValue's short date string, which DateTime.Parse reads back
			// as 1 Jan 0001 in the same culture. SaveSiteCore treats that date as "no date" and
			// writes NULL. The same step is repeated for each optional date below.
			if (edte.Equals(""))
			{
			    edte = System.DateTime.MinValue.ToShortDateString();
			}
            if (susdate.Equals(""))
            {
                susdate = System.DateTime.MinValue.ToShortDateString();
            }
            if (adte.Equals(""))
            {
                adte = System.DateTime.MinValue.ToShortDateString();
            }
            if (xdte.Equals(""))
            {
                xdte = System.DateTime.MinValue.ToShortDateString();
            }
            // Blank service start and end times get the same MinValue sentinel. SaveSiteCore
            // compares only the time part, so any time that prints as midnight is also stored as
            // NULL, including an explicit "00:00".
            if (stim.Equals(""))
            {
                stim = System.DateTime.MinValue.ToShortDateString();
            }
            if (etim.Equals(""))
            {
                etim = System.DateTime.MinValue.ToShortDateString();
            }
            // bool.Parse accepts only "True" or "False", case-insensitive and trimmed, so an empty
            // flag is given "False" first to keep the parse below from throwing.
            if (contractsigned.Equals(""))
            {
                contractsigned = "False"; 
            }
            if (cod.Equals(""))
            {
                cod = "False";
            }
            // The parsing happens outside any try, so a date, time or flag string that
            // DateTime.Parse or bool.Parse rejects raises an exception instead of returning an
            // "error" string. The mailing arguments are passed as mcity, mstat, mpzip to match
            // SaveSiteCore's own order, which differs from this method's parameter order.
            retsavecore = SaveSiteCore(cust, site, name, anum, unit, spfx, road, nesw, add2, add3, add4, add5, city, stat, pzip, phon, fax, cont, bucd, mnam, mad1, mad2, mad3, mad4, mcity, mstat, mpzip, txju, txe1, txe2, DateTime.Parse(edte), cred, warn, agre, susrea, DateTime.Parse(susdate), curr, ponum, DateTime.Parse(adte), DateTime.Parse(xdte), bool.Parse(contractsigned), DateTime.Parse(stim), DateTime.Parse(etim), srep, storedid, wocopies, bool.Parse(cod), initialterm, renewterm, email);
            // Passes SaveSiteCore's reply through unchanged: either "cust-site" or a string
            // starting with "error - ".
            return retsavecore;
   
		}
        #endregion

        #region "CreateSiteForComp"
        /// <summary>
        /// Works like CreateSite but switches the company database first. sLoginComp picks the
        /// company, and the rest of the parameters follow the same blank-to-sentinel handling.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Create Site. 
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <param name='cust'>Customer Number [10 digits, unpadded]</param>
        <param name='site'>Site Number [4 digits, unpadded]</param>
        <param name='name'>Site Name</param>
        <param name='anum'>Address Number</param>
        <param name='unit'>Unit Number</param>
        <param name='spfx'>Street Prefix</param>
        <param name='road'>Road Name</param>
        <param name='nesw'>Direction</param>
        <param name='add2'>Address Line 2</param>
        <param name='add3'>Address Line 3</param>
        <param name='add4'>Address Line 4</param>
        <param name='add5'>Address Line 5</param>
        <param name='city'>City</param>
        <param name='stat'>State</param>
        <param name='pzip'>Postal/Zip Code</param>
        <param name='phon'>Phone Number</param>
        <param name='fax'>Fax Number</param>
        <param name='cont'>Primary Contact ID</param>
        <param name='bucd'>Business Code [2 characters]</param>
        <param name='mnam'>Mailing Name</param>
        <param name='mad1'>Mailing Address Line 1</param>
        <param name='mad2'>Mailing Address Line 2</param>
        <param name='mad3'>Mailing Address Line 3</param>
        <param name='mad4'>Mailing Address Line 4</param>
        <param name='mcity'>Mailing City</param>
        <param name='mpzip'>Mailing Postal/Zip Code</param>
        <param name='mstat'>Mailing State/Province</param>
        <param name='txju'>Tax Jurisdiction [2 characters]</param>
        <param name='txe1'>Tax Exempt License 1</param>
        <param name='txe2'>Tax Exempt License 2</param>
        <param name='edte'>Closed Date</param>
        <param name='cred'>Credit Limit</param>
        <param name='warn'>Credit Warning Amount</param>
        <param name='agre'>Contract Number</param>
        <param name='susrea'>Suspend Reason [2 characters]</param>
        <param name='susdate'>Suspend Date</param>
        <param name='curr'>Currency [3 characters, unpadded]</param>
        <param name='ponum'>Purchase Order Number</param>
        <param name='adte'>Contract Date</param>
        <param name='xdte'>Expiration Date</param>
        <param name='contractsigned'>Contract Signed ['False' = Not Signed, 'True' = Signed]</param>
        <param name='stim'>Service Between Start Time</param>
        <param name='etim'>Service Between End Time</param>
        <param name='srep'>Sales Representative [2 characters]</param>
        <param name='storedid'>Store ID</param>
        <param name='wocopies'>Number of Work Order Copies to Print</param>
        <param name='cod'>Cash On Demand ['False' = COD, 'True' = Non COD]</param>
        <param name='initialterm'>Initial Term</param>
        <param name='renewterm'>Renewal Term</param>
        <param name='email'>Email</param>
        <returns>Returns 'Customer Number - Site Number' [E.g. '111111-2222']</returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [STAThread]
		public string CreateSiteForComp(string sLoginComp, string sLoginUser, string cust, string site, string name, string anum, string unit, string spfx, string road, string nesw, string add2, string add3, string add4, string add5, string city, string stat, string pzip, string phon, string fax, string cont, string bucd, string mnam, string mad1, string mad2, string mad3, string mad4, string mcity, string mpzip, string mstat, string txju, string txe1, string txe2, string edte, string cred, string warn, string agre, string susrea, string susdate, string curr, string ponum, string adte, string xdte, string contractsigned, string stim, string etim, string srep, string storedid, string wocopies, string cod, string initialterm, string renewterm, string email)
		{
			try
			{                                               
				// Authorization is checked before the company database is switched, so an
				// unauthorized caller never opens a company connection.
				if ( !IsAuthorized( "~~" ) )
				{
					return "error - Unauthorized user";
				}
			}
			catch (System.ApplicationException ae)
			{
                return "error " + ae.Source +  " - " + ae.Message;
			}
            // Must run before SaveSiteCore. SaveSiteCore and ValidateParam query db_Company and
            // open their INSERT connection from its strConnect, so skipping this step would write
            // to whichever company was set earlier.
            this.InitalizeCompDB(sLoginComp);   /*initialize the db connection with the company*/
            string retsavecore;
            // Same sentinel substitution as in CreateSite. Both copies must stay in step, or the
            // two entry points would store blanks differently.
            if (edte.Equals(""))
            {
                edte = System.DateTime.MinValue.ToShortDateString();
            }
            if (susdate.Equals(""))
            {
                susdate = System.DateTime.MinValue.ToShortDateString();
            }
            if (adte.Equals(""))
            {
                adte = System.DateTime.MinValue.ToShortDateString();
            }
            if (xdte.Equals(""))
            {
                xdte = System.DateTime.MinValue.ToShortDateString();
            }
            if (stim.Equals(""))
            {
                stim = System.DateTime.MinValue.ToShortDateString();
            }
            if (etim.Equals(""))
            {
                etim = System.DateTime.MinValue.ToShortDateString();
            }
            if (contractsigned.Equals(""))
            {
                contractsigned = "False";
            }
            if (cod.Equals(""))
            {
                cod = "False";
            }
            // Takes the same path as CreateSite after the company switch. Arguments are matched to
            // SaveSiteCore by position, so a change to either parameter list needs the same change
            // here.
            retsavecore = SaveSiteCore(cust, site, name, anum, unit, spfx, road, nesw, add2, add3, add4, add5, city, stat, pzip, phon, fax, cont, bucd, mnam, mad1, mad2, mad3, mad4, mcity, mstat, mpzip, txju, txe1, txe2, DateTime.Parse(edte), cred, warn, agre, susrea, DateTime.Parse(susdate), curr, ponum, DateTime.Parse(adte), DateTime.Parse(xdte), bool.Parse(contractsigned), DateTime.Parse(stim), DateTime.Parse(etim), srep, storedid, wocopies, bool.Parse(cod), initialterm, renewterm, email);
            return retsavecore;
   
   
		}
        #endregion

        #region "validations"
        /// <summary>
        /// Returns true for null, "" or any text that decimal.TryParse accepts under
        /// NumberStyles.Float with the invariant culture.
        /// </summary>
        private static bool IsNumericOrEmpty(string value)
        {
            decimal parsed;
            // Float allows surrounding spaces, a sign, a decimal point and an exponent but not
            // thousands separators. So " 42 ", "-3", "1.5" and "1e3" pass, while "1,000" and "12a"
            // fail.
            return string.IsNullOrEmpty(value) || decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed);
        }

        /// <summary>
        /// Returns false and fills _reterr when the customer is missing, closed or has blank
        /// required fields. It reads Reqfields, so SaveSiteCore must fill that dictionary first.
        /// Messages are appended to whatever _reterr already holds.
        /// </summary>
        private bool ValidateParam(string cust, string site, ref string _reterr)
        {
            DataView dt;
            // The customer number is placed straight into the WHERE clause. SaveSiteCore has
            // already checked that it reads as a number.
            dt = db_Company.GetDataView(@"select CM03_CUST, CM03_CDTE from cm03 
                                                  where CM03_CUST = " + cust, "validate");
            if (dt.Count == 0)
            {
                _reterr = "Cust. " + cust + " does not exists!";
                return false;
            }
            // Only the first row is checked, and any non-null CM03_CDTE makes the customer count
            // as closed.
            if (dt[0]["CM03_CDTE"] != DBNull.Value)
            {
                _reterr = "Cust. " + cust + " is closed!";
                return false;
            }
            // Loads every field numbered 200 to 299 that this company marks required, with its
            // display name from the logging database's SYSFIELDS table. The numbers packed into
            // Reqfields must use the same ids for a match.
            dt = db_Company.GetDataView(@"select logf.SYSFIELDS_ID as REQID, logf.SYSFIELDS_NAME as FIELDNAME, ca01.CA01_REQUIRED from ca01
                                                    inner join MELTEREN_LOGGING.dbo.SYSFIELDS logf
                                                    on ca01.CA01_FNUM = logf.SYSFIELDS_ID
                                                    where ca01.CA01_FNUM >= 200 and ca01.CA01_FNUM <=299
                                                    and CA01_REQUIRED = 1
                                                    ", "requiredfields");
            // With no required fields configured the loop is skipped and validation succeeds,
            // whatever the values are.
            if (dt.Count > 0)
            {
                foreach (KeyValuePair<string, string> row in Reqfields)
                {
                    // Splits "211||1" into "211", "" and "1". The id is always the first part, the
                    // value the second and the rule the third.
                    string[] parts = row.Value.Split(new char[] { '|' });
                    string colid = parts[0];
                    string valuepred = parts[1];
                    string validrule = parts[2];
                    // DataView.Find needs a sort on the key column. Sorting by REQID lets the
                    // field id be looked up directly.
                    dt.Sort = "REQID";
                    // Returns the index of the row whose REQID equals colid in the sorted view, or
                    // -1 when the field is not required for this company.
                    int found = dt.Find(colid);
                    if (found != -1)
                    {
                        
                        // Empty text, the '-1' NONE code from the lookup lists and a false flag
                        // (any case) all count as missing. So a required contract-signed field
                        // rejects contractsigned = false.
                        if (valuepred.Equals("") || valuepred.Equals("-1") || valuepred.ToUpper().Equals("FALSE"))
                        {
                            // A rule of "0", set for example when the bill-to or parsed-address
                            // flag is off, skips the field even if it is required.
                            if (validrule.Equals("1"))
                            {
                                // Adds one message per missing field, separated by "<BR>", so the
                                // caller gets every missing field in a single reply.
                                _reterr += dt[found]["FIELDNAME"].ToString() + " is a required field! <BR>";
                            }
                        }

                    }
                }
                // Fails if at least one required-field message was added.
                if (_reterr.Length > 0)
                {
                    return false;
                }
            }
            // Reached when the customer exists, is open, and every required field has a value.
            return true;
        }
        #endregion

        #region "SaveSiteCore"
        /// <summary>
        /// Checks the inputs, validates them, assigns a site number if none was given, builds and
        /// runs one INSERT into cm04, and logs the new site. Handled failures return "error - ..."
        /// strings. Queries before the INSERT run outside any try, so their exceptions propagate.
        /// </summary>
        private string SaveSiteCore(string cust, string site, string name, string anum, string unit, string spfx, string road, string nesw, string add2, string add3, string add4, string add5, string city, string stat, string pzip, string phon, string fax, string cont, string bucd, string mnam, string mad1, string mad2, string mad3, string mad4, string mcit, string mstat, string mpzip, string txju, string txe1, string txe2, System.DateTime edte, string cred, string warn, string agre, string susrea, System.DateTime susdate, string curr, string ponum, System.DateTime adte, System.DateTime xdte, bool contractsigned, System.DateTime stim, System.DateTime etim, string srep, string storedid, string wocopies, bool cod, string initialterm, string renewterm, string email)
        {
            // Becomes 1 only when the customer's CM03_BILLTO is "3". It then serves as the
            // required-check rule for the mailing fields, credit limit, warning amount and email.
            int istaxable = 0;

            // These are exactly the values written into the INSERT without quotes, so each must be
            // empty or read as a number. For example curr "USD" is rejected here, while curr "2"
            // passes.
            if (!IsNumericOrEmpty(cust) || !IsNumericOrEmpty(site) || !IsNumericOrEmpty(anum) || !IsNumericOrEmpty(cred) || !IsNumericOrEmpty(warn) || !IsNumericOrEmpty(curr) || !IsNumericOrEmpty(srep) || !IsNumericOrEmpty(wocopies) || !IsNumericOrEmpty(initialterm) || !IsNumericOrEmpty(renewterm))
            {
                return "error - Invalid numeric value";
            }
            
            // If the customer has no row, istaxable stays 0. ValidateParam then reports the
            // missing customer.
            DataTable dt = db_Company.GetDataView("SELECT CM03_BILLTO FROM CM03 WHERE CM03_CUST = " + cust, "BILLTO").Table;
            DataRow dr;
            if (dt.Rows.Count > 0)
            {
                dr = dt.Rows[0];
                // Compares the column's text form, so a bill-to value of 3 gives istaxable = 1 and
                // any other value leaves it 0.
                if (dr["CM03_BILLTO"].ToString() == "3")
                {
                    istaxable = 1;
                }
            }
            int bparsed = 0;
            // Reads this company's address-parsing setting from the shared data database, keyed by
            // CompanyCode.
            dt = db_Company.GetDataView("select SY03_PARSED from MELTEREN_DATA.dbo.SY03 WHERE SY03_CODE = '" + CompanyCode + "'", "PARSEADDR").Table;
            if (dt.Rows.Count > 0)
            {
                dr = dt.Rows[0];
                // A bit column's ToString gives "True", so bparsed is 1 only when parsing is on.
                // It then turns on the required checks for the split street parts: number, unit,
                // prefix, road and direction.
                if (dr["SY03_PARSED"].ToString() == "True")
                {
                    bparsed = 1;
                }
            }
            //FORM SITE
            Reqfields["name"] = "201|" + name + "|1";
            // Each entry packs the field id, the raw value and a rule. Site name and the other
            // "|1" entries are always checked, and the street parts follow bparsed. The ids come
            // from the required-field table, not from the order of the entries.
            Reqfields["anum"] = "202|" + anum + "|" + bparsed;
            Reqfields["unit"] = "203|" + unit + "|" + bparsed;
            Reqfields["spfx"] = "204|" + spfx + "|" + bparsed;
            Reqfields["road"] = "205|" + road + "|" + bparsed;
            Reqfields["nesw"] = "206|" + nesw + "|" + bparsed;
            Reqfields["add2"] = "207|" + add2 + "|1";
            Reqfields["add3"] = "208|" + add3 + "|1";
            Reqfields["add4"] = "209|" + add4 + "|1";
            Reqfields["add5"] = "210|" + add5 + "|1";
            Reqfields["city"] = "211|" + city + "|1";
            Reqfields["stat"] = "212|" + stat + "|1";
            Reqfields["pzip"] = "213|" + pzip + "|1";
            Reqfields["phon"] = "214|" + phon + "|1";
            Reqfields["fax"] = "215|" + fax + "|1";
            // The mailing block follows istaxable. For a customer whose bill-to type is not 3,
            // these fields are never reported as missing.
            Reqfields["mnam"] = "216|" + mnam + "|" + istaxable;
            Reqfields["mad1"] = "217|" + mad1 + "|" + istaxable;
            Reqfields["mad2"] = "219|" + mad2 + "|" + istaxable;
            Reqfields["mad3"] = "218|" + mad3 + "|" + istaxable;
            Reqfields["mad4"] = "220|" + mad4 + "|" + istaxable;
            Reqfields["mcity"] = "221|" + mcit + "|" + istaxable;
            Reqfields["mpzip"] = "223|" + mpzip + "|" + istaxable;
            Reqfields["mstat"] = "222|" + mstat + "|" + istaxable;
            Reqfields["curr"] = "226|" + curr + "|1";
            // A sentinel date is packed with an empty value, "227||1", so ValidateParam sees it as
            // blank rather than as the text of year 1.
            if (edte.ToShortDateString() == System.DateTime.MinValue.ToShortDateString())
            {
                Reqfields["edte"] = "227||1";
            }
            else
            {
                Reqfields["edte"] = "227|" + edte.ToShortDateString() + "|1";
            }
            if (susdate.ToShortDateString() == System.DateTime.MinValue.ToShortDateString())
            {
                Reqfields["susdate"] = "228||1";
            }
            else
            {
                Reqfields["susdate"] = "228|" + susdate.ToShortDateString() + "|1";
            }
            Reqfields["susrea"] = "229|" + susrea + "|1";
            Reqfields["bucd"] = "235|" + bucd + "|1";
            Reqfields["txju"] = "241|" + txju + "|1";
            Reqfields["txe1"] = "242|" + txe1 + "|1";
            Reqfields["txe2"] = "243|" + txe2 + "|1";
            Reqfields["cred"] = "245|" + cred + "|" + istaxable;
            Reqfields["warn"] = "244|" + warn + "|" + istaxable;
            
            //FORM CONTRACT
            Reqfields["ponum"] = "248|" + ponum + "|1";
            Reqfields["agre"] = "249|" + agre + "|1";
            if (adte.ToShortDateString() == System.DateTime.MinValue.ToShortDateString())
            {
                Reqfields["adte"] = "250||1";
            }
            else
            {
                Reqfields["adte"] = "250|" + adte.ToShortDateString() + "|1";
            }
            if (xdte.ToShortDateString() == System.DateTime.MinValue.ToShortDateString())
            {
                Reqfields["xdte"] = "251||1";
            }
            else
            {
                Reqfields["xdte"] = "251|" + xdte.ToShortDateString() + "|1";
            }
            // bool.ToString gives "True" or "False". ValidateParam treats "False" as missing when
            // field 252 is required.
            Reqfields["contractsigned"] = "252|" + contractsigned.ToString() + "|1";
            Reqfields["email"] = "258|" + email + "|" + istaxable;
            Reqfields["srep"] = "270|" + srep + "|1";
            Reqfields["initialterm"] = "271|" + initialterm + "|1";
            Reqfields["renewterm"] = "272|" + renewterm + "|1";
            Reqfields["wocopies"] = "269|" + wocopies + "|1";

            // Starts empty so that ValidateParam's appended messages are the whole error text.
            string _reterr = "";
            // Runs before the site number is assigned and before anything is written, so a
            // rejected request changes nothing in cm04.
            if (!ValidateParam(cust, site, ref _reterr))
            {
                return "error - " + _reterr;
            }
            // An empty site asks TxCustomer for the next free number for this customer. That
            // number is both inserted and returned, and cust must convert to an Int32 here.
            if (site.Equals(""))
            {
                site = TxCustomer.getNextAvailableSiteNumber(System.Convert.ToInt32(cust)).ToString();
            }
            string sqlins;
            // The VALUES list must stay in the same order as the column list. Each appended piece
            // below fills the next column. Quote doubling keeps a value like O'Neil inside its SQL
            // string literal. cust and site go in unquoted as numbers.
            sqlins = @"INSERT INTO cm04
                                   ([CM04_CUST]
                                   ,[CM04_SITE]
                                   ,[CM04_NAME]
                                   ,[CM04_ANUM]
                                   ,[CM04_UNIT]
                                   ,[CM04_SPFX]
                                   ,[CM04_ROAD]
                                   ,[CM04_NESW]
                                   ,[CM04_ADD2]
                                   ,[CM04_ADD3]
                                   ,[CM04_ADD4]
                                   ,[CM04_ADD5]
                                   ,[CM04_CITY]
                                   ,[CM04_STAT]
                                   ,[CM04_PZIP]
                                   ,[CM04_PHON]
                                   ,[CM04_FAX]
                                   ,[CM04_CONT]
                                   ,[CM04_BUCD]
                                   ,[CM04_NOT1]
                                   ,[CM04_PRT1]
                                   ,[CM04_NOT2]
                                   ,[CM04_PRT2]
                                   ,[CM04_MAP]
                                   ,[CM04_MCOL]
                                   ,[CM04_MROW]
                                   ,[CM04_MNAM]
                                   ,[CM04_MAD1]
                                   ,[CM04_MAD2]
                                   ,[CM04_MCIT]
                                   ,[CM04_MSTA]
                                   ,[CM04_MPZI]
                                   ,[CM04_MCAR]
                                   ,[CM04_TXJU]
                                   ,[CM04_TXE1]
                                   ,[CM04_TXE2]
                                   ,[CM04_EDTE]
                                   ,[CM04_CRED]
                                   ,[CM04_WARN]
                                   ,[CM04_AGRE]
                                   ,[CM04_LONG]
                                   ,[CM04_LATT]
                                   ,[CM04_SUSREA]
                                   ,[CM04_SUSDATE]
                                   ,[CM04_CCARDTYPE]
                                   ,[CM04_CCARDNUM]
                                   ,[CM04_CCARDEXP]
                                   ,[CM04_CURR]
                                   ,[CM04_INVNOTE]
                                   ,[CM04_FLD1]
                                   ,[CM04_FLD2]
                                   ,[CM04_FLD3]
                                   ,[CM04_FLD4]
                                   ,[CM04_FLD5]
                                   ,[CM04_FLD6]
                                   ,[CM04_FLD7]
                                   ,[CM04_FLD8]
                                   ,[CM04_FLD9]
                                   ,[CM04_FLD10]
                                   ,[CM04_PCLASS]
                                   ,[CM04_MAD3]
                                   ,[CM04_MAD4]
                                   ,[CM04_PONUM]
                                   ,[CM04_ADTE]
                                   ,[CM04_XDTE]
                                   ,[CM04_CONTRACTSIGNED]
                                   ,[CM04_INVNOTEEXPIRES]
                                   ,[CM04_EMAIL]
                                   ,[CM04_STIM]
                                   ,[CM04_ETIM]
                                   ,[CM04_SREP]
                                   ,[CM04_STOREDID]
                                   ,[CM04_WOCOPIES]
                                   ,[CM04_COD]
                                   ,[CM04_LOST]
                                   ,[CM04_INITIALTERM]
                                   ,[CM04_RENEWTERM])
                             VALUES
                                (" + cust.Replace("'", "''") + @"
                                 ," + site.Replace("'", "''") + @"
                                 ,'" + name.Replace("'", "''") + @"'";
                        
            
            // anum is inserted unquoted as a number (checked earlier), and a blank number becomes
            // NULL.
            sqlins += ",";
            if (anum.Equals(""))
            {
                sqlins += "NULL";
            }
            else
            {
                sqlins += anum.Replace("'", "''");
            }
            // Unit, prefix, road and direction are quoted text, and each blank becomes NULL.
            sqlins += "," + (string.IsNullOrEmpty( unit) ? "NULL" : "'" + unit.Replace("'", "''") + "'");
            sqlins += ",";
            if (spfx.Equals(""))
            {
                sqlins += "NULL";
            }
            else
            {
                sqlins += "'" + spfx.Replace("'", "''") + "'";
            }
            sqlins += ",";
            sqlins += string.IsNullOrEmpty(road) ? "NULL" : "'" + road.Replace("'", "''") + "'";
            sqlins += ",";
            if (nesw.Equals(""))
            {
                sqlins += "NULL";
            }
            else
            {
                sqlins += "'" + nesw.Replace("'", "''") + "'";
            }
            // A blank state is stored as 'AL' rather than NULL, which keeps CM04_STAT always
            // filled. The value after the fax fills CM04_CONT. A blank cont or the '-1' 'NONE'
            // contact is stored as NULL.
            sqlins += "," + (string.IsNullOrEmpty(add2) ? "NULL" : "'" + add2.Replace("'", "''") + "'") + @"
                                 ," + (string.IsNullOrEmpty(add3) ? "NULL" : "'" + add3.Replace("'", "''") + "'") + @"
                                 ," + (string.IsNullOrEmpty(add4) ? "NULL" : "'" + add4.Replace("'", "''") + "'") + @"
                                 ," + (string.IsNullOrEmpty(add5) ? "NULL" : "'" + add5.Replace("'", "''") + "'") + @"
                                 ," + (string.IsNullOrEmpty(city) ? "NULL" : "'" + city.Replace("'", "''") + "'") + @"
                                 ,'" + (string.IsNullOrEmpty(stat) ? "AL" : stat.Replace("'", "''")) + @"'
                                 ," + (string.IsNullOrEmpty(pzip) ? "NULL" : "'" + pzip.Replace("'", "''") + "'") + @"
                                 ," + (string.IsNullOrEmpty(phon) ? "NULL" : "'" + phon.Replace("'", "''") + "'") + @"
                                 ," + (string.IsNullOrEmpty(fax) ? "NULL" : "'" + fax.Replace("'", "''") + "'") + @"
                                 ,@CM04_CONT";
            // The '-1' NONE row from GetBusinessCodesForComp and a blank code both store NULL.
            sqlins += ",";
            if (bucd.Equals("-1") || bucd.Equals(""))
            {
                sqlins += "NULL";
            }
            else
            {
                sqlins += "'" + bucd.Replace("'", "''") + "'";
            }
            sqlins += @",NULL
                                 ,'False'
                                 ,NULL
                                 ,'False'
                                 ,NULL
                                 ,NULL
                                 ,NULL
                                 ,'" + mnam.Replace("'", "''") + @"'
                                 ,'" + mad1.Replace("'", "''") + @"'
                                 ,'" + mad2.Replace("'", "''") + @"'
                                 ,'" + mcit.Replace("'", "''") + @"'
                                 ,'" + (string.IsNullOrEmpty(mstat) ? "AL" : mstat.Replace("'", "''")) + @"'
                                 ,'" + mpzip.Replace("'", "''") + @"'
                                 ,NULL";
            // The '-1' NONE row from GetTaxJurisdictionForComp and a blank jurisdiction both store
            // NULL.
            sqlins += ",";
            if (txju.Equals("-1") || txju.Equals(""))
            {
                sqlins += "NULL";
            }
            else
            {
                sqlins += "'" + txju.Replace("'", "''") + "'";
            }
            sqlins += "," + (string.IsNullOrEmpty(txe1) ? "NULL" : "'" + txe1.Replace("'", "''") + "'") + @"
                                 ," + (string.IsNullOrEmpty(txe2) ? "NULL" : "'" + txe2.Replace("'", "''") + "'");
            // Closed date: the 1 Jan 0001 sentinel stores NULL; any other date is written as
            // quoted short date text in the server's current culture.
            sqlins += ",";
            if (edte.ToShortDateString() == System.DateTime.MinValue.ToShortDateString() )
            {
                sqlins += "NULL";
            }
            else
            {
                sqlins += "'" + edte.ToShortDateString() + "'";
            }
            // A blank credit limit stores 0; otherwise the number is inserted unquoted. The
            // warning amount below works the same way.
            sqlins += ",";
            if (string.IsNullOrEmpty( cred))
            {
                sqlins += "0";
            }
            else
            {
                sqlins += cred.Replace("'", "''");
            }
            sqlins += ",";
            if (string.IsNullOrEmpty(warn))
            {
                sqlins += "0";
            }
            else
            {
                sqlins += warn.Replace("'", "''");
            }
            // A blank contract number stores NULL. The two NULLs that follow fill CM04_LONG and
            // CM04_LATT.
            sqlins += "," + (string.IsNullOrEmpty(agre) ? "NULL" : "'" + agre.Replace("'", "''") + "'") + @"
                                 ,NULL
                                 ,NULL";
            sqlins += ",";
            // The '-1' NONE row from GetSuspendReasonsForComp and a blank reason both store NULL,
            // and a sentinel suspend date stores NULL.
            if (susrea.Equals("-1") || susrea.Equals(""))
            {
                sqlins += "NULL";
            }
            else
            {
                sqlins += "'" + susrea.Replace("'", "''") + "'";
            }
            sqlins += ",";
            if (susdate.ToShortDateString() == System.DateTime.MinValue.ToShortDateString() )
            {
                sqlins += "NULL";
            }
            else
            {
                sqlins += "'" + susdate.ToShortDateString() + "'";
            }
            // Fills the three credit-card columns, CCARDTYPE, CCARDNUM and CCARDEXP, with NULL.
            sqlins += @",NULL
                                 ,NULL
                                 ,NULL";
            sqlins += ",";
            // A blank currency stores 1; otherwise the number is inserted unquoted, which is why
            // curr is part of the numeric check.
            if (string.IsNullOrEmpty( curr))
            {
                sqlins += "1";
            }
            else
            {
                sqlins += curr.Replace("'", "''");
            }
            sqlins += @",NULL
                                 ,NULL
                                 ,NULL
                                 ,NULL
                                 ,NULL
                                 ,NULL
                                 ,NULL
                                 ,NULL
                                 ,NULL
                                 ,NULL
                                 ,NULL
                                 ,NULL
                                 ,'" + mad3.Replace("'", "''") + @"'
                                 ,'" + mad4.Replace("'", "''") + @"'
                                 ," + (string.IsNullOrEmpty(ponum) ? "NULL" : "'" + ponum.Replace("'", "''") + "'");
            sqlins += ",";
            // Contract and expiration dates follow the same rule: the sentinel stores NULL, and
            // any other date is stored as short date text.
            if (adte.ToShortDateString() == System.DateTime.MinValue.ToShortDateString() )
            {
                sqlins += "NULL";
            }
            else
            {
                sqlins += "'" + adte.ToShortDateString() + "'";
            }
            sqlins += ",";
            if (xdte.ToShortDateString() == System.DateTime.MinValue.ToShortDateString() )
            {
                sqlins += "NULL";
            }
            else
            {
                sqlins += "'" + xdte.ToShortDateString() + "'";
            }
            // The flag is written as the literal 'True' or 'False'. INVNOTEEXPIRES takes the
            // database server's current date, not a value from the caller.
            sqlins += ",'" + contractsigned.ToString() + @"'
                                 ,CAST(GETDATE() as DATE)";
            sqlins += ",";
            // A blank email stores NULL.
            if (email.Equals(""))
            {
                sqlins += "NULL";
            }
            else
            {
                sqlins += "'" + email.Replace("'", "''") + "'";
            }
            sqlins += ",";
            // Only the time part is compared, so a sentinel or any midnight time stores NULL. For
            // example "08:30" is stored as the short time text of 08:30 in the server's current
            // culture.
            if (stim.ToShortTimeString() == System.DateTime.MinValue.ToShortTimeString() )
            {
                sqlins += "NULL";
            }
            else
            {
                sqlins += "'" + stim.ToShortTimeString() + "'";
            }
            sqlins += ",";
            if (etim.ToShortTimeString() == System.DateTime.MinValue.ToShortTimeString() )
            {
                sqlins += "NULL";
            }
            else
            {
                sqlins += "'" + etim.ToShortTimeString() + "'";
            }
            sqlins += ",";
            // Matches the -1 NONE row from GetSaleRepsForComp; a blank rep also stores NULL. Any
            // other rep is inserted unquoted as a number.
            if (srep.Equals("-1") || srep.Equals(""))
            {
                sqlins += "NULL";
            }
            else
            {
                sqlins += srep.Replace("'", "''");
            }
            // A blank store id stores NULL; otherwise it is quoted text.
            sqlins += "," + (string.IsNullOrEmpty(storedid) ? "NULL" : "'" + storedid.Replace("'", "''") + "'");
            sqlins += ",";
            // A blank work-order copy count defaults to 1.
            if (string.IsNullOrEmpty( wocopies))
            {
                sqlins += "1";
            }
            else
            {
                sqlins += wocopies.Replace("'", "''");
            }
            sqlins += ",";
            // The COD flag is written as 'True' or 'False', and CM04_LOST is fixed to NULL.
            sqlins += "'" + cod.ToString() + @"'
                                 ,NULL";
            sqlins += ",";
            // Blank initial and renewal terms each store 0; otherwise they are inserted unquoted
            // as numbers.
            if (string.IsNullOrEmpty(initialterm))
            {
                sqlins += "0";
            }
            else
            {
                sqlins += initialterm.Replace("'", "''");
            }
            sqlins += ",";
            if (string.IsNullOrEmpty(renewterm))
            {
                sqlins += "0";
            }
            else
            {
                sqlins += renewterm.Replace("'", "''");
            }
            
            // Closes the VALUES list, which now has one entry per listed column.
            sqlins += ")";
            // Only the connection and the INSERT are guarded, so database errors at this step come
            // back as an error string.
            try
            {
                // Opens a new connection from db_Company's connection string. The using blocks
                // dispose the command and the connection even when the INSERT throws.
                using (SqlConnection conn = new SqlConnection(this.db_Company.strConnect))
                {
                    using (SqlCommand cmd = new SqlCommand(sqlins, conn))
                    {
                        // The contact is the only value sent as a parameter, matching @CM04_CONT
                        // in the text. The (object) cast gives both branches of the conditional a
                        // common type, so DBNull and a string can share it.
                        cmd.Parameters.AddWithValue("@CM04_CONT", string.IsNullOrEmpty(cont) || cont.Equals("-1") ? (object)DBNull.Value : cont);
                        cmd.Connection.Open();
                        // A successful call inserts exactly one row. Failures such as a duplicate
                        // key or a type mismatch are caught below.
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Returns early, so no event is logged for a failed insert.
                return "error - " + ex.Source + " - " + ex.Message;
            }
            // Uses the final site number, including one assigned by getNextAvailableSiteNumber.
            string evDescription = "Site " + cust.ToString() + "-" + site + " was created.";
            // Logs a SiteNew event with the customer and site as integers and "WEB_USER" as the
            // user. It runs outside the try, so a logging exception escapes after the row has
            // already been written.
            MelveZo.TxLogging.TxLog.WriteEventLog(MelveZo.TxLogging.TxLog.LogTypes.SiteNew, evDescription, Convert.ToInt32(cust), Convert.ToInt32(site), -1, "", "", "WEB_USER");
            // Returns the success result, for example "1234-5" for customer 1234 and site 5.
            return cust + "-" + site;
            
        }
        #endregion

        #region "Lookup"

        /// <summary>
        /// Returns the one-column bill-to table for a customer. It returns null when the caller is
        /// not authorized or sCust does not read as a number, so callers must check for null rather
        /// than an error string.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Get Bill To Type for specified Customer Number. 
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <param name='cust'>Customer Number [10 digits, unpadded]</param>
        <returns>Returns Bill To Type for specified Customer Number
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CM03_BILLTO</term><description>Bill To Type</description></item>
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetClientBillToForComp(string sLoginComp, string sLoginUser, string sCust)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            // sCust goes unquoted into the query below, so it has to read as a number; an empty
            // value passes this check.
            if (!IsNumericOrEmpty(sCust))
            {
                return null;
            }
            // Switches db_Company to the requested company before the query runs.
            this.InitalizeCompDB(sLoginComp);   /*initialize the db connection with the company*/
            // This is the same query SaveSiteCore uses to decide istaxable, so a client can
            // predict which mailing fields become required.
            return db_Company.GetDataView("SELECT CM03_BILLTO FROM CM03 WHERE CM03_CUST = " + sCust, "BILLTO").Table;
        }

        /// <summary>
        /// Returns address directions for the nesw parameter, with null for an unauthorized caller.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Get listing of Address Directions 
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param> 
        <returns>Returns listing of Address Directions 
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>DIRECTIONS_CODE</term><description>Direction Code [2 characters]</description></item>
        <item><term>DIRECTIONS_DESC</term><description>Direction Description</description></item>
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetAddressDirectionForComp(string sLoginComp, string sLoginUser)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            this.InitalizeCompDB(sLoginComp);
            DataTable dt = null;
            // The first branch adds a blank-code 'NONE' row; a blank nesw is what SaveSiteCore
            // stores as NULL. UNION also removes duplicate rows, and the query has no ORDER BY, so
            // row order is left to the server.
            dt = db_Company.GetDataView(@"SELECT '' AS DIRECTIONS_CODE, 'NONE' AS DIRECTIONS_DESC
                                                    UNION
                                                    Select DIRECTIONS.DIRECTIONS_CODE, DIRECTIONS.DIRECTIONS_DESC from MELTEREN_DATA.dbo.DIRECTIONS
                                                    ", "DIRECTIONS").Table;
            return dt;
        }

        /// <summary>
        /// Returns active business codes for the bucd parameter, with null for an unauthorized
        /// caller.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Get Business Codes defined in Code Maintenance
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <returns>Returns Business Codes defined in Code Maintenance
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CD01_CODE</term><description>Business Code Code [2 characters]</description></item>
        <item><term>CD01_DESC</term><description>Business Code Description</description></item>
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetBusinessCodesForComp(string sLoginComp, string sLoginUser)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            this.InitalizeCompDB(sLoginComp);
            DataTable dt = null;
            // Adds a '-1' 'NONE' row; SaveSiteCore stores bucd '-1' as NULL. Only rows with
            // CD01_ACTIVE = 1 are listed.
            dt = db_Company.GetDataView(@"select '-1' as CD01_CODE, 'NONE' AS CD01_DESC
                                                union
                                                select CD01_CODE, CD01_DESC from cd01 where CD01_ACTIVE = 1
                                                ", "CD01").Table;
            return dt;
        }

        /// <summary>
        /// Returns contacts for the cont parameter, as a number and a full name. It returns null if
        /// the caller is not authorized or either id is not numeric.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Get listing of Contacts.
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <param name='cust'>Customer Number [10 digits, unpadded]</param>
        <param name='site'>Site Number [4 digits, unpadded]</param>
        <returns>Returns Contacts information.
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CC01_NUM</term><description>Contact Number</description></item>
        <item><term>CC01_FULLNAME</term><description>Contact Name</description></item>
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetContactsForComp(string sLoginComp, string sLoginUser, string cust, string site)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            // Both ids are placed unquoted into the queries below, so each must be empty or read
            // as a number.
            if (!IsNumericOrEmpty(cust) || !IsNumericOrEmpty(site))
            {
                return null;
            }
            this.InitalizeCompDB(sLoginComp);   /*initialize the db connection with the company*/
            DataTable dt = null;
            // Site "0" lists every contact of the customer; any other site limits the list to that
            // site's contacts.
            if (site == "0")
            {                
                // Builds the full name from first and last name with nulls as ''. For example a
                // null first name and 'Smith' give ' Smith', which the trims turn into 'Smith'.
                // The '-1' NONE row matches SaveSiteCore storing cont '-1' as NULL.
                dt = db_Company.GetDataView(@"SELECT '-1' AS CC01_NUM, 'NONE' AS CC01_FULLNAME UNION SELECT CC01_NUM, LTRIM( RTRIM( ISNULL( CC01_FNAME, '' ) + ' ' + 
                                                ISNULL( CC01_LNAME, '' ) ) ) AS CC01_FULLNAME FROM cc01 WHERE CC01_CUST =  " + cust, "CONTACT").Table;
            }
            else 
            {
                // Same query with an extra site filter on CC01_SITE.
                dt = db_Company.GetDataView(@"SELECT '-1' AS CC01_NUM, 'NONE' AS CC01_FULLNAME UNION SELECT CC01_NUM, LTRIM( RTRIM( ISNULL( CC01_FNAME, '' ) + ' ' + 
                                                ISNULL( CC01_LNAME, '' ) ) ) AS CC01_FULLNAME FROM cc01 WHERE CC01_CUST = " + cust + @"  AND CC01_SITE = " + site, "CONTACT").Table;
            }

            return dt;
        }

        /// <summary>
        /// Returns active currencies for the curr parameter, with null for an unauthorized caller.
        /// No NONE row is added, because a blank curr defaults to 1 on insert.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Get Currencies defined in Code Maintenance
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <returns>Returns Currencies defined in Code Maintenance
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CD08_CODE</term><description>Currency Code [2 characters]</description></item>
        <item><term>CD08_DESC</term><description>Currency Name</description></item>
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetCurrencyForComp(string sLoginComp, string sLoginUser)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            this.InitalizeCompDB(sLoginComp);   /*initialize the db connection with the company*/
            DataTable dt = null;
            // SaveSiteCore accepts only numeric curr values, so a client should send a code from
            // this list that reads as a number.
            dt = db_Company.GetDataView(@"SELECT CD08_CODE, CD08_DESC FROM cd08 where CD08_ACTIVE = 1", "CD08").Table;
            return dt;
        }

        /// <summary>
        /// Returns every state and province from the shared data database, with null for an
        /// unauthorized caller. No NONE row is added, because a blank state or mailing state is
        /// stored as 'AL'.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Get listing of States and Provinces
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <returns>Returns listing of States and Provinces
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>SY08_CODE</term><description>Code [2 characters]</description></item>
        <item><term>SY08_NAME</term><description>Name</description></item>
        <item><term>SY08_COUN</term><description>Country</description></item>
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetStatesProvincesForComp(string sLoginComp, string sLoginUser)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            this.InitalizeCompDB(sLoginComp);
            DataTable dt = null;
            // Lists all rows without an active filter or ordering.
            dt = db_Company.GetDataView(@"SELECT SY08_CODE, SY08_NAME, SY08_COUN FROM MELTEREN_DATA.dbo.SY08", "SY08").Table;
            return dt;
        }

        /// <summary>
        /// Returns active tax jurisdictions for the txju parameter, with null for an unauthorized
        /// caller.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Get Tax Jurisdictions defined in Code Maintenance
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <returns>Returns Tax Jurisdictions defined in Code Maintenance
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CD09_CODE</term><description>Tax Jurisdiction Code [2 characters]</description></item>
        <item><term>CD09_DESC</term><description>Tax Jurisdiction Description</description></item>
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetTaxJurisdictionForComp(string sLoginComp, string sLoginUser)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            this.InitalizeCompDB(sLoginComp);   /*initialize the db connection with the company*/
            DataTable dt = null;
            // The '-1' NONE row matches SaveSiteCore storing txju '-1' as NULL.
            dt = db_Company.GetDataView(@"SELECT '-1' AS CD09_CODE, 'NONE' AS CD09_DESC
                                                UNION
                                                select CD09_CODE, CD09_DESC from cd09 WHERE CD09_ACTIVE = 1
                                                ", "CD09").Table;
            return dt;
        }

        /// <summary>
        /// Returns active suspend reasons for the susrea parameter, with null for an unauthorized
        /// caller.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Get Suspend Reasons defined in Code Maintenance.
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <returns>Returns Suspend Reasons defined in Code Maintenance.
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CD03_CODE</term><description>Suspend Reasons Code [2 characters]</description></item>
        <item><term>CD03_DESC</term><description>Suspend Reasons Description</description></item>
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetSuspendReasonsForComp(string sLoginComp, string sLoginUser)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            this.InitalizeCompDB(sLoginComp);   /*initialize the db connection with the company*/
            DataTable dt = null;
            // The '-1' NONE row matches SaveSiteCore storing susrea '-1' as NULL.
            dt = db_Company.GetDataView(@"select '-1' as cd03_code, 'NONE' as cd03_desc
                                                 union
                                                 select CD03_CODE, CD03_DESC from cd03 where CD03_ACTIVE = 1", "CD03").Table;
            return dt;
        }

        /// <summary>
        /// Returns active sales representatives for the srep parameter, with null for an
        /// unauthorized caller.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Get Sales Representatives defined in Code Maintenance.
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <returns>Returns Sales Representatives defined in Code Maintenance.
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CD07_CODE</term><description>Sales Representative Code</description></item>
        <item><term>CD07_DESC</term><description>Sales Representative Name</description></item>
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetSaleRepsForComp(string sLoginComp, string sLoginUser)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            this.InitalizeCompDB(sLoginComp);   /*initialize the db connection with the company*/
            DataTable dt = null;
            // The NONE code here is the number -1, not a string. SaveSiteCore stores srep -1 as
            // NULL and inserts any other rep unquoted, so a rep must read as a number.
            dt = db_Company.GetDataView(@"select -1 as cd07_code, 'NONE' as cd07_desc
                                                union
                                                select CD07_CODE, CD07_DESC from cd07 WHERE CD07_ACTIVE = 1
                                                ", "CD07").Table;
            return dt;
        } 
        #endregion

        /// <summary>
        /// Gives each named list a fixed integer from 0 to 10. The values are set explicitly, so
        /// reordering the members does not change any name's number.
        /// </summary>
        public enum ComboBoxID : int
        {
            None = 0,
            AddrDirection = 1,
            AddrPrefix = 2,
            State = 3,
            Province = 4,
            Currency = 5,
            SuspendReason = 6,
            Contact = 7,
            BusinessCode = 8,
            TaxJur = 9,
            SalesRep = 10,
        }

    }
}
