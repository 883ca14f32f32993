/*
 * Creates one customer after checking its input against the company's field settings and lookup
 * tables, then attaches an optional contact and writes one change log entry per configured field.
 * _CreateHaulCustomer first trims the contact and maps parameter names to their values, then reads
 * the ca01 settings to learn which of those names are required and which are logged. Missing
 * required fields fail at once. Other problems are gathered and reported together in one
 * SoapException. Only then does a single transactional SQL batch insert the customer, and the
 * returned number drives the contact assignment and the log entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlTypes;
using System.Web;
using System.Web.Services;
using System.Web.Configuration;
using System.Linq;
using System.Web.Script.Serialization;
using System.Data.SqlClient;
using System.Web.Services.Protocols;


using MelveZo;
using MelveZo.TxLogging;


using TxWebService.TxWebBase;



namespace WSCustomer.WSCustomer_Cust
{
    /// <summary>
    /// Base Class for Customer Web Service.
    /// </summary>
    public partial class WS_Cust : TxWebBase
    {
        /// <summary>
        /// Creates a Customer
        /// </summary>
        /// <param name ="sLoginComp">Logging company</param>
        /// <param name ="customerName">Customer name</param>
        /// <param name ="customerType">Customer type Code (Must be valid in CD11 Table)</param>
        /// <param name ="customerAddress1">Address 1</param>
        /// <param name ="customerAddress2">Address 2</param>
        /// <param name ="customerAddress3">Address 3</param>
        /// <param name ="customerAddress4">Address 4</param>
        /// <param name ="customerCity">City</param>
        /// <param name ="customerState">State</param>
        /// <param name ="customerPostalZipCode">Postal/ Zip Code</param>
        /// <param name ="customerPhoneNumber">Phone Number</param>
        /// <param name ="customerFaxNumber">Fax Number</param>
        /// <param name ="customerContact">Customer Contact</param>
        /// <param name ="customerSalesRepresentativeCode">Sales Rep Id</param>
        /// <param name ="customerContractNumber">Contract Number</param>
        /// <param name ="customerContractStartDate">Contract Start Date</param>
        /// <param name ="customerContractExpiryDate">Contract Expiry Date</param>
        /// <param name ="customerAlphaSearch">Short Name</param>
        /// <param name ="customerPayInterestFlag">Payment Interest flag</param>
        /// <param name ="customerClosedDate">Date closed</param>
        /// <param name ="customerCreditWarning">Customer Credit Warning</param>
        /// <param name ="customerCreditLimit">Customer Credit Limit</param>
        /// <param name ="deliveryPointCarrier">Carrier Code</param>
        /// <param name ="customerTaxJurisdiction">Tax Jurisdiction Code (Must be valid in CD09 Table)</param>
        /// <param name ="suspendReason">Reason for suspending</param>
        /// <param name ="suspendDate">Suspend date</param>
        /// <param name ="currency">Currency</param>
        /// <param name ="customField1">Field.  If flds are set up is used for master code</param>
        /// <param name ="customField2">Field.  If flds are set up is used for master code</param>
        /// <param name ="customField3">Field.  If flds are set up is used for master code</param>
        /// <param name ="customField4">Field.  If flds are set up is used for master code</param>
        /// <param name ="customField5">Field.  If flds are set up is used for master code</param>
        /// <param name ="customField6">Field.  If flds are set up is used for master code</param>
        /// <param name ="customField7">Field.  If flds are set up is used for master code</param>
        /// <param name ="customField8">Field.  If flds are set up is used for master code</param>
        /// <param name ="customField9">Field.  If flds are set up is used for master code</param>
        /// <param name ="customField10">Field.  If flds are set up is used for master code</param>
        /// <param name ="oldMelterenCustomerNumber">Old Customer Number</param>
        /// <param name ="purchaseOrderNumber">Purchase Order number</param>
        /// <param name ="contractSigned">Contract Signed</param>
        /// <param name ="invoiceNoteExpiryDate">Invoice Note Expiry Date</param>
        /// <param name ="customerBillTo">Bill To Type Code (Must be valid BILLTOTYPE table in db_data)</param>
        /// <param name ="customerEmail">Email address</param>
        /// <param name ="cashOnDemand">Cash On Demand</param>
        /// <param name ="broker">Default Broker Id (must be a valid broker in the BK01 table)</param>
        /// <param name ="storeID">Store Id</param>
        /// <param name ="lostTo">Who the customer left to</param>
        /// <param name ="exemptionReason">Exemption Reason</param>
        /// <param name ="invoiceNote">Invoice Note</param>
        /// <param name ="reinstateDate">Reinstate Date</param>
        /// <param name ="overdueLetterFlag">Overdue Letter Flag</param>
        /// <param name ="initialTerm">Initial Term (days)</param>
        /// <param name ="renewalTerm">Renewal Term (days)</param>
        /// <param name ="cashAccount">Cash Account</param>
        /// <param name ="collectionAgent">Collection Agent Code (must be valid code in CD52 table)</param>
        /// <param name ="globalSuspend">Global Suspend Flag</param>
        /// <param name ="addressVerification">Address Verification Flag</param>
        /// <param name ="accountType">Account Type Code (should be valid in db_data ARPREFS table)</param>
        /// <param name ="paymentTerms">Payment Terms</param>
        /// <param name ="company">Standard Or Contract</param>
        /// <param name ="contraAllowed">Contra Allowed</param>
        /// <param name ="interCompany">Inter-Company</param>
        /// <param name ="changeReason">Change Reason Code (must be valid code in CR04 table of the db_data db)</param>
        /// <returns>Customer Number</returns>
        private int _CreateHaulCustomer(string sLoginComp,
            string customerName,
            string customerType,
            string customerAddress1,
            string customerAddress2,
            string customerAddress3,
            string customerAddress4,
            string customerCity,
            string customerState,
            string customerPostalZipCode,
            string customerPhoneNumber,
            string customerFaxNumber,
            Contact customerContact,
            string customerSalesRepresentativeCode,
            string customerContractNumber,
            string customerContractStartDate,
            string customerContractExpiryDate,
            string customerAlphaSearch,
            string customerPayInterestFlag,
            string customerClosedDate,
            string customerCreditWarning,
            string customerCreditLimit,
            string deliveryPointCarrier,
            string customerTaxJurisdiction,
            string suspendReason,
            string suspendDate,
            string currency,
            string customField1,
            string customField2,
            string customField3,
            string customField4,
            string customField5,
            string customField6,
            string customField7,
            string customField8,
            string customField9,
            string customField10,
            string oldMelterenCustomerNumber,
            string purchaseOrderNumber,
            string contractSigned,
            string invoiceNoteExpiryDate,
            string customerBillTo,
            string customerEmail,
            string cashOnDemand,
            string broker,
            string storeID,
            string lostTo,
            string exemptionReason,
            string invoiceNote,
            string reinstateDate,
            string overdueLetterFlag,
            string initialTerm,
            string renewalTerm,
            string cashAccount,
            string collectionAgent,
            string globalSuspend,
            string addressVerification,
            string accountType,
            string paymentTerms,
            string company,
            string contraAllowed,
            string interCompany,
            string changeReason)
        {
            // Stays empty unless the contact has a first or last name. It is the value stored
            // under customerContact in logDic, so it drives both the required-field check and the
            // logged text for the contact.
            string customerContactName = string.Empty;
            // Assigned and read only inside the null check below.
            bool bSharedContact;
            if (customerContact != null)
            {
                // TryParse already sets the result to false when parsing fails, so this default
                // matters only when SharedContact is null. Unparseable text such as "yes" also
                // ends up false.
                bSharedContact = false;
                if (customerContact.SharedContact != null)
                    Boolean.TryParse(customerContact.SharedContact, out bSharedContact);

                // Each text field is cut to a fixed maximum length: 5 for salutation, 50 for each
                // name, 150 for title, 80 for email and 300 for note. Null stays null. For
                // example, a 60-character first name keeps its first 50 characters, and the later
                // email check sees the 80-character cut.
                customerContact.Salutation = customerContact.Salutation != null ? customerContact.Salutation.Length <= 5 ? customerContact.Salutation : customerContact.Salutation.Substring(0, 5) : null;
                customerContact.FirstName = customerContact.FirstName != null ? customerContact.FirstName.Length <= 50 ? customerContact.FirstName : customerContact.FirstName.Substring(0, 50) : null;
                customerContact.MiddleName = customerContact.MiddleName != null ? customerContact.MiddleName.Length <= 50 ? customerContact.MiddleName : customerContact.MiddleName.Substring(0, 50) : null;
                customerContact.LastName = customerContact.LastName != null ? customerContact.LastName.Length <= 50 ? customerContact.LastName : customerContact.LastName.Substring(0, 50) : null;
                customerContact.Title = customerContact.Title != null ? customerContact.Title.Length <= 150 ? customerContact.Title : customerContact.Title.Substring(0, 150) : null;
                customerContact.EmailAddress = customerContact.EmailAddress != null ? customerContact.EmailAddress.Length <= 80 ? customerContact.EmailAddress : customerContact.EmailAddress.Substring(0, 80) : null;
                customerContact.Note = customerContact.Note != null ? customerContact.Note.Length <= 300 ? customerContact.Note : customerContact.Note.Substring(0, 300) : null;
                // Unlike the other fields, a null extension becomes an empty string rather than
                // null, and a longer value keeps its first 6 characters. The empty string is then
                // skipped by the extension format check further down.
                customerContact.PhoneExtension = customerContact.PhoneExtension != null ? customerContact.PhoneExtension.Length <= 6 ? customerContact.PhoneExtension : customerContact.PhoneExtension.Substring(0, 6) : "";
                // Writes the parsed flag back as "True" or "False", so the contact carries a
                // normalized value from here on.
                customerContact.SharedContact = bSharedContact.ToString();

                // Builds "Last, First" when both names are present, e.g. LastName "Smith" and
                // FirstName "Ann" give "Smith, Ann". Otherwise whichever single name exists is
                // used.
                if (!string.IsNullOrEmpty(customerContact.LastName) && !string.IsNullOrEmpty(customerContact.FirstName))
                    customerContactName = string.Join(", ", new string[] { customerContact.LastName, customerContact.FirstName });
                else if (!string.IsNullOrEmpty(customerContact.FirstName))
                    customerContactName = customerContact.FirstName;
                else if (!string.IsNullOrEmpty(customerContact.LastName))
                    customerContactName = customerContact.LastName;
            }

            // Keys match the BINDING names produced by the settings query, which is how required
            // and logged fields are found. The contact appears by its formatted name, not the
            // object. changeReason has no entry here, so it can be neither required nor logged
            // through this map.
            Dictionary<string, string> logDic = new Dictionary<string, string>()
            {
                {"customerName",customerName},
                {"customerType",customerType},
                {"customerAddress1",customerAddress1},
                {"customerAddress2",customerAddress2},
                {"customerAddress3",customerAddress3},
                {"customerCity",customerCity},
                {"customerState",customerState},
                {"customerPostalZipCode",customerPostalZipCode},
                {"customerPhoneNumber",customerPhoneNumber},
                {"customerFaxNumber",customerFaxNumber},
                {"customerContact",customerContactName},
                {"customerSalesRepresentativeCode",customerSalesRepresentativeCode},
                {"customerContractNumber",customerContractNumber},
                {"customerContractStartDate",customerContractStartDate},
                {"customerContractExpiryDate",customerContractExpiryDate},
                {"customerAlphaSearch",customerAlphaSearch},
                {"customerPayInterestFlag",customerPayInterestFlag},
                {"customerClosedDate",customerClosedDate},
                {"customerCreditLimit",customerCreditLimit},
                {"customerCreditWarning",customerCreditWarning},
                {"deliveryPointCarrier",deliveryPointCarrier},
                {"customerTaxJurisdiction",customerTaxJurisdiction},
                {"suspendReason",suspendReason},
                {"suspendDate",suspendDate},
                {"currency",currency},
                {"customField1",customField1},
                {"customField2",customField2},
                {"customField3",customField3},
                {"customField4",customField4},
                {"customField5",customField5},
                {"customField6",customField6},
                {"customField7",customField7},
                {"customField8",customField8},
                {"customField10",customField10},
                {"oldMelterenCustomerNumber",oldMelterenCustomerNumber},
                {"customerAddress4",customerAddress4},
                {"customField9",customField9},
                {"purchaseOrderNumber",purchaseOrderNumber},
                {"contractSigned",contractSigned},
                {"invoiceNoteExpiryDate",invoiceNoteExpiryDate},
                {"customerBillTo",customerBillTo},
                {"customerEmail",customerEmail},
                {"cashOnDemand",cashOnDemand},
                {"broker",broker},
                {"storeID",storeID},
                {"lostTo",lostTo},
                {"exemptionReason",exemptionReason},
                {"invoiceNote",invoiceNote},
                {"reinstateDate",reinstateDate},
                {"overdueLetterFlag",overdueLetterFlag},
                {"initialTerm",initialTerm},
                {"renewalTerm",renewalTerm},
                {"cashAccount",cashAccount},
                {"collectionAgent",collectionAgent},
                {"globalSuspend",globalSuspend},
                {"addressVerification",addressVerification},
                {"accountType",accountType},
                {"paymentTerms",paymentTerms},
                {"company",company},
                {"contraAllowed",contraAllowed},
                {"interCompany",interCompany},
            };

            // Reads the company's ca01 field settings, joined to a fixed list that pairs each
            // field number with the parameter name it governs (101 with customerName, and so on)
            // and to SYSFIELDS in MELTEREN_LOGGING for a description. The inner join to the list
            // drops any ca01 row whose number is not listed. The WHERE clause tests a SYSFIELDS
            // column, and a row with no SYSFIELDS match has NULL there, so those rows are dropped
            // as well and the LEFT JOIN acts as an inner join.
            string sQuery = @"SELECT 
	                ca01.*, 
	                SYSFIELDS_NAME,
	                BINDING
                FROM 
	                ca01 
                LEFT JOIN MELTEREN_LOGGING.dbo.SYSFIELDS ON CA01_FNUM = SYSFIELDS_ID 
                join
                (
	                select 101 as 'fnum' ,'customerName' as 'BINDING' union
	                select 102 ,'customerAddress1' union
	                select 103 ,'customerAddress2' union
	                select 104 ,'customerAddress3' union
	                select 105 ,'customerAddress4' union
	                select 106 ,'customerCity' union
	                select 107 ,'customerState' union
	                select 109 ,'customerPostalZipCode' union
	                select 110 ,'customerPhoneNumber' union
	                select 111 ,'customerFaxNumber' union
	                select 112 ,'customerType' union
	                select 113 ,'customerSalesRepresentativeCode' union
	                select 114 ,'customerAlphaSearch' union
	                select 115 ,'customerClosedDate' union
	                select 116 ,'suspendDate' union
	                select 117 ,'suspendReason' union
	                select 119 ,'customerContact' union
	                select 120 ,'customerContractNumber' union
	                select 121 ,'customerContractStartDate' union
	                select 122 ,'customerContractExpiryDate' union
	                select 123 ,'contractSigned' union
	                select 124 ,'customerPayInterestFlag' union
	                select 125 ,'customerCreditWarning' union
	                select 126 ,'customerCreditLimit' union
	                select 127 ,'customerTaxJurisdiction' union
	                select 131 ,'invoiceNote' union
	                select 132 ,'invoiceNoteExpiryDate' union
	                select 133 ,'customerBillTo' union
	                select 134 ,'currency' union
	                select 135 ,'purchaseOrderNumber' union
	                select 137 ,'customerEmail' union
	                select 138 ,'customField1' union
	                select 139 ,'customField2' union
	                select 140 ,'customField3' union
	                select 141 ,'customField4' union
	                select 142 ,'customField5' union
	                select 143 ,'customField6' union
	                select 144 ,'customField7' union
	                select 145 ,'customField8' union
	                select 146 ,'customField9' union
	                select 147 ,'customField10' union
	                select 149 ,'overdueLetterFlag' union
	                select 151 ,'initialTerm' union
	                select 152 ,'renewalTerm' union
	                select 154 ,'exemptionReason' union
	                select 155 ,'collectionAgent' union
	                select 156 ,'broker' union
	                select 157 ,'cashOnDemand' union
	                select 158 ,'nationalAccount' union
	                select 189 ,'globalSuspend' union
	                select 190 ,'reinstateDate'	union
                    select 903 ,'accountType' union
                    select 907 ,'paymentTerms' union
                    select 911 ,'company' union
                    select 908 ,'contraAllowed' union
                    select 902 ,'interCompany'
                ) a on a.fnum = CA01_FNUM
                WHERE 
	                SYSFIELDS_DESC != 2 
	                order by ca01_fnum";

            // Filled once and used only to derive requiredKeys and loggedKeys below.
            DataTable dt = new DataTable();

            // Any failure opening the connection or running the settings query reaches the caller
            // as a SOAP client fault carrying the original message.
            try
            {
                using (SqlConnection connection = new SqlConnection(db_Company.strConnect))
                using (SqlCommand dtCommand = new SqlCommand(sQuery, connection))
                using (SqlDataAdapter dataAdaptor = new SqlDataAdapter(dtCommand))
                {
                    // Fill would open and close a closed connection by itself. Here it is opened
                    // explicitly, and the using blocks close it on exit.
                    dtCommand.Connection.Open();
                    dataAdaptor.Fill(dt);
                }
            }
            catch (Exception e)
            {
                throw new SoapException(e.Message, SoapException.ClientFaultCode);
            }

            // Deferred query that runs when the foreach below walks it. It yields the BINDING name
            // of each setting row whose CA01_REQUIRED is 1.
            var requiredKeys = dt.AsEnumerable().Where(a => Convert.ToInt32(a["CA01_REQUIRED"]) == 1).Select(a => a["BINDING"].ToString());

            // Built at once into a map from BINDING name to the field's SYSFIELDS description and
            // ca01 field number, for each row whose CA01_LOGGED is 1. The logging loop at the end
            // uses it after the customer exists.
            var loggedKeys = dt.AsEnumerable().Where(a => Convert.ToInt32(a["CA01_LOGGED"]) == 1).Select(a =>
                new KeyValuePair<string, LoggedField>(a["BINDING"].ToString(),
                                            new LoggedField
                                            {
                                                Description = a["SYSFIELDS_NAME"].ToString(),
                                                FieldNumber = Convert.ToInt32(a["CA01_FNUM"].ToString())
                                            }))
                        .ToDictionary(k => k.Key, v => v.Value);

            // Collects every missing required name, one per line, so the caller sees all of them
            // in one fault instead of only the first.
            StringBuilder requiredFields = new StringBuilder();
            foreach (string rk in requiredKeys)
            {
                // A value counts as missing when it is null or only whitespace, e.g. customerCity
                // given as "   ". For customerContact this tests the formatted name, so a contact
                // with neither first nor last name counts as missing.
                if (logDic[rk] == null || string.IsNullOrEmpty(logDic[rk].Trim()))
                    requiredFields.AppendLine(rk);
            }

            // Raised before any other validation runs. A request missing a required field
            // therefore reports only the missing fields, with no format or lookup messages.
            if (requiredFields.Length > 0)
                throw new SoapException("The following fields are required:" + Environment.NewLine + requiredFields, SoapException.ClientFaultCode);

            // Accumulates every remaining validation message. Nothing is thrown until all checks,
            // including the database lookups, have run.
            StringBuilder sbError = new StringBuilder();
            // Has three states. True selects the zip code format and false the postal code format.
            // Null means no state was given or no SY08 row matched it.
            bool? isZipOrPostCode = null;
            if (!string.IsNullOrEmpty(customerState))
            {
                // Looks up the state code in SY08 through the db_Data connection. The first column
                // of the first matching row becomes the format choice through Convert.ToBoolean.
                sQuery = "select sy08_coun from SY08 where sy08_code = @state";
                using (SqlConnection conn = new SqlConnection(db_Data.strConnect))
                using (SqlCommand cmd = new SqlCommand(sQuery, conn))
                {
                    cmd.Parameters.AddWithValue("@state", customerState);
                    cmd.Connection.Open();
                    object o = cmd.ExecuteScalar();
                    // ExecuteScalar returns null when no row matches. That leaves isZipOrPostCode
                    // null, which reports the state as invalid if a postal or zip code was
                    // supplied.
                    if (o != null)
                        isZipOrPostCode = Convert.ToBoolean(o);
                }
            }
            // Contact fax, phone and mobile numbers share one phone pattern, the extension has its
            // own pattern, and the email goes through CommonUtility.IsValidEmail. Empty values are
            // not checked. The values checked are the truncated ones set above.
            if (customerContact != null)
            {
                if (!string.IsNullOrEmpty(customerContact.FaxNumber) && !_regexPhoneNumber.IsMatch(customerContact.FaxNumber))
                    sbError.AppendLine("Customer Contact Fax number is invalid.");

                if (!string.IsNullOrEmpty(customerContact.PhoneNumber) && !_regexPhoneNumber.IsMatch(customerContact.PhoneNumber))
                    sbError.AppendLine("Customer Contact Phone number is invalid.");

                if (!string.IsNullOrEmpty(customerContact.MobileNumber) && !_regexPhoneNumber.IsMatch(customerContact.MobileNumber))
                    sbError.AppendLine("Customer Contact Mobile number is invalid.");

                if (!string.IsNullOrEmpty(customerContact.PhoneExtension) && !_regexPhoneExtension.IsMatch(customerContact.PhoneExtension))
                    sbError.AppendLine("Customer Contact Phone extension is invalid.");

                if (!string.IsNullOrEmpty(customerContact.EmailAddress) && !CommonUtility.IsValidEmail(customerContact.EmailAddress))
                    sbError.AppendLine("Customer Contact Email Address is invalid.");
            }

            // Checked only when a code is given. If the state's SY08 value converts to true, the
            // code must match _regexZipCode; if false, it must match _regexPostalCode. An empty or
            // unknown state gives "State/Prov is invalid." instead of a format check.
            if (!string.IsNullOrEmpty(customerPostalZipCode))
            {
                if (isZipOrPostCode != null)
                {
                    if ((bool)isZipOrPostCode)
                    {
                        if (!_regexZipCode.IsMatch(customerPostalZipCode))
                            sbError.AppendLine("Customer Zip Code format is invalid.");
                    }
                    else
                    {
                        if (!_regexPostalCode.IsMatch(customerPostalZipCode))
                            sbError.AppendLine("Customer Postal Code format is invalid.");
                    }
                }
                else
                    sbError.AppendLine("State/Prov is invalid.");
            }

            // The customer's own phone and fax use the same pattern as the contact numbers and
            // stay optional.
            if (!string.IsNullOrEmpty(customerPhoneNumber) && !_regexPhoneNumber.IsMatch(customerPhoneNumber))
                sbError.AppendLine("Customer Phone number format is invalid.");

            if (!string.IsNullOrEmpty(customerFaxNumber) && !_regexPhoneNumber.IsMatch(customerFaxNumber))
                sbError.AppendLine("Customer Fax number format is invalid.");

            // These always-required checks apply whatever ca01 says. They use IsNullOrWhiteSpace,
            // so a spaces-only value is rejected, whereas changeReason and customerType below use
            // IsNullOrEmpty and let a spaces-only value pass this stage.
            if (string.IsNullOrWhiteSpace(customerBillTo))
                sbError.AppendLine("Customer Bill To is required.");

            // With an empty state and a postal code given, this message appears together with
            // "State/Prov is invalid.".
            if (string.IsNullOrWhiteSpace(customerState))
                sbError.AppendLine("Customer state/prov is required.");

            if (string.IsNullOrWhiteSpace(customerName))
                sbError.AppendLine("Customer name is required.");

            // changeReason has no logDic entry, so this is the only place it is required. It is
            // later passed to every log entry.
            if (string.IsNullOrEmpty(changeReason))
                sbError.AppendLine("Change Reason is required.");

            if (string.IsNullOrEmpty(customerType))
                sbError.AppendLine("Customer type is required.");

            // Compared as decimals only when both are given. A warning of 500 with a limit of 400
            // is an error, while equal values pass. Text that Convert.ToDecimal cannot parse
            // raises FormatException from this line, since no try surrounds it.
            if (!string.IsNullOrEmpty(customerCreditWarning) && !string.IsNullOrEmpty(customerCreditLimit))
                if (Convert.ToDecimal(customerCreditWarning) > Convert.ToDecimal(customerCreditLimit))
                    sbError.AppendLine(@"The credit warning can not exceed the credit limit.");

            // An expiry date without a start date is an error. A start date alone is allowed.
            if (!string.IsNullOrEmpty(customerContractExpiryDate))
                if (string.IsNullOrEmpty(customerContractStartDate))
                    sbError.AppendLine("A contract expiry date can not be used when there is no contract start date.\nPlease enter a valid contract start date.");

            // Both dates are parsed with Convert.ToDateTime under the current culture. An expiry
            // one day before the start is an error, and the same day passes.
            if (!string.IsNullOrEmpty(customerContractExpiryDate) && !string.IsNullOrEmpty(customerContractStartDate))
                if (Convert.ToDateTime(customerContractExpiryDate) < Convert.ToDateTime(customerContractStartDate))
                    sbError.AppendLine(@"The contract expiry date can not be before the contract start date.");

            // Runs only when both dates are given. It rejects a closed date earlier than the
            // suspend date, e.g. suspended one day after closing. Equal dates pass.
            if (!string.IsNullOrEmpty(customerClosedDate) && !string.IsNullOrEmpty(suspendDate))
                if (Convert.ToDateTime(customerClosedDate) < Convert.ToDateTime(suspendDate))
                    sbError.AppendLine(@"The suspend date can not be after the close date.");

            // This uses the company connection, so BILLTOTYPES and ARPREFS are reached through
            // three-part names in the MELTEREN_DATA database. The CD and BK tables are read from
            // the company database.
            using (SqlConnection txLogConnection = new SqlConnection(db_Company.strConnect))
            using (SqlCommand cmdCheck = new SqlCommand())
            {
                // One open connection and one command serve all lookups. Each query binds its
                // value to the same @CODE name, which is why the parameter list is cleared before
                // each new query.
                cmdCheck.Connection = txLogConnection;
                cmdCheck.Connection.Open();

                // Runs for any non-null Bill To, including a blank one already reported above,
                // against BILLTOTYPES in MELTEREN_DATA.
                if (customerBillTo != null)
                {
                    cmdCheck.CommandText = "select count(*) from MELTEREN_DATA.dbo.BILLTOTYPES where BILLTOTYPES_CODE = @CODE";
                    cmdCheck.Parameters.AddWithValue("@CODE", customerBillTo);

                    // count(*) always returns one integer row, so the cast to int never meets
                    // null.
                    int billToCodeCount = (int)cmdCheck.ExecuteScalar();

                    if (billToCodeCount < 1)
                        sbError.AppendLine("Invalid customer Bill To Type.");

                    // For any Bill To code other than "3" an Account Type is demanded, but only
                    // null is reported here. An empty or blank value passes this check and is
                    // later replaced by "0".
                    if (customerBillTo != "3")
                        if (accountType == null)
                            sbError.AppendLine("Account Type is required.");
                }

                // A non-blank Account Type must exist in ARPREFS in MELTEREN_DATA. A blank one
                // skips this lookup.
                if (!string.IsNullOrWhiteSpace(accountType))
                {
                    // Drops the @CODE bound for the Bill To check so this query carries a single
                    // @CODE.
                    cmdCheck.Parameters.Clear();

                    cmdCheck.CommandText = "select count(*) from MELTEREN_DATA.dbo.ARPREFS where ARPREFS_CODE = @CODE";
                    cmdCheck.Parameters.AddWithValue("@CODE", accountType);

                    int accountTypeCount = (int)cmdCheck.ExecuteScalar();

                    if (accountTypeCount < 1)
                        sbError.AppendLine("Invalid customer Account Type.");
                }

                // Cleared unconditionally, because either, both or neither of the two checks above
                // may have added a parameter.
                cmdCheck.Parameters.Clear();

                // The count matches only an active code. A code that does not exist and one that
                // is inactive both produce the same message.
                cmdCheck.CommandText = "select count(*) from CD08 where CD08_ACTIVE = 1 and cd08_code = @CODE";
                // The parameter is bound even when currency is empty, but the query runs only when
                // it is not.
                cmdCheck.Parameters.AddWithValue("@CODE", currency);

                // An inactive or unknown code is an error only while the customer is open, meaning
                // there is no closed date or the closed date is after today. A closed date of
                // today or earlier lets the code through, while a closed date of tomorrow still
                // reports the error. The same rule repeats for each lookup that follows.
                if (!string.IsNullOrEmpty(currency))
                    if ((int)cmdCheck.ExecuteScalar() < 1)
                        if (string.IsNullOrEmpty(customerClosedDate) || DateTime.Today.Date < Convert.ToDateTime(customerClosedDate))
                            sbError.AppendLine("Cannot select inactive currency.");

                cmdCheck.Parameters.Clear();

                // Customer type must be an active cd11 code under the same open-customer rule.
                cmdCheck.CommandText = "select count(*) from cd11 where cd11_ACTIVE = 1 and cd11_code = @CODE";
                cmdCheck.Parameters.AddWithValue("@CODE", customerType);

                if (!string.IsNullOrEmpty(customerType))
                    if ((int)cmdCheck.ExecuteScalar() < 1)
                        if (string.IsNullOrEmpty(customerClosedDate) || DateTime.Today.Date < Convert.ToDateTime(customerClosedDate))
                            sbError.AppendLine("Cannot select inactive Customer Type.");

                cmdCheck.Parameters.Clear();

                // Tax jurisdiction is checked against active cd09 codes under the same rule.
                cmdCheck.CommandText = "select count(*) from cd09 where cd09_ACTIVE = 1 and cd09_code = @CODE";
                cmdCheck.Parameters.AddWithValue("@CODE", customerTaxJurisdiction);

                if (!string.IsNullOrEmpty(customerTaxJurisdiction))
                    if ((int)cmdCheck.ExecuteScalar() < 1)
                        if (string.IsNullOrEmpty(customerClosedDate) || DateTime.Today.Date < Convert.ToDateTime(customerClosedDate))
                            sbError.AppendLine("Cannot select inactive Tax Jurisdiction.");

                cmdCheck.Parameters.Clear();

                // Sales rep is checked against active cd07 codes. The same text is later converted
                // to an integer for the insert.
                cmdCheck.CommandText = "select count(*) from cd07 where cd07_ACTIVE = 1 and cd07_code = @CODE";
                cmdCheck.Parameters.AddWithValue("@CODE", customerSalesRepresentativeCode);

                if (!string.IsNullOrEmpty(customerSalesRepresentativeCode))
                    if ((int)cmdCheck.ExecuteScalar() < 1)
                        if (string.IsNullOrEmpty(customerClosedDate) || DateTime.Today.Date < Convert.ToDateTime(customerClosedDate))
                            sbError.AppendLine("Cannot select inactive Sales Rep.");

                cmdCheck.Parameters.Clear();

                // Broker is matched on bk01_id rather than a code column and is later inserted as
                // an integer.
                cmdCheck.CommandText = "select count(*) from bk01 where bk01_ACTIVE = 1 and bk01_id = @CODE";
                cmdCheck.Parameters.AddWithValue("@CODE", broker);

                if (!string.IsNullOrEmpty(broker))
                    if ((int)cmdCheck.ExecuteScalar() < 1)
                        if (string.IsNullOrEmpty(customerClosedDate) || DateTime.Today.Date < Convert.ToDateTime(customerClosedDate))
                            sbError.AppendLine("Cannot select inactive Broker.");

                cmdCheck.Parameters.Clear();

                // Collection agent must be an active cd52 code under the same rule.
                cmdCheck.CommandText = "select count(*) from cd52 where cd52_ACTIVE = 1 and cd52_code = @CODE";
                cmdCheck.Parameters.AddWithValue("@CODE", collectionAgent);

                if (!string.IsNullOrEmpty(collectionAgent))
                    if ((int)cmdCheck.ExecuteScalar() < 1)
                        if (string.IsNullOrEmpty(customerClosedDate) || DateTime.Today.Date < Convert.ToDateTime(customerClosedDate))
                            sbError.AppendLine("Cannot select an inactive Collection Agent.");
            }

            // All collected messages go back together, one per line, as a single client fault.
            // Nothing has been written to the database at this point.
            if (sbError.Length > 0)
            {
                throw new SoapException(sbError.ToString(), SoapException.ClientFaultCode);
            }



            // Blank values become "0", "0" and "False", so the conversions below yield 0, 0 and
            // false. With Account Type 0 and Inter-Company false the batch skips the cp01 insert.
            // Account Type "2" alone, for example, is enough to create the cp01 row.
            if (accountType == null || string.IsNullOrEmpty(accountType.Trim()))
                accountType = "0";

            if (paymentTerms == null || string.IsNullOrEmpty(paymentTerms.Trim()))
                paymentTerms = "0";

            if (interCompany == null || string.IsNullOrEmpty(interCompany.Trim()))
                interCompany = bool.FalseString;

            // Overwritten by the batch's result. If the insert throws, the method leaves through
            // the fault below and this value is never returned.
            int customerNumber = 0;

            // Everything inside this try is reported as a SOAP client fault with the original
            // message. That includes the string-to-number and string-to-boolean conversions made
            // while binding parameters.
            try
            {
                // One batch inserts the cm03 row and reads its identity with SCOPE_IDENTITY inside
                // a named transaction. It inserts a cp01 row only when the account type is above 0
                // or inter-company is not 0. On any error the CATCH block rolls back and re-raises
                // the message with RAISERROR, so no cm03 row is left without its cp01 row. The
                // final select returns the new number.
                using (SqlConnection connection = new SqlConnection(db_Company.strConnect))
                using (SqlCommand command = new SqlCommand(@"BEGIN TRY
	                BEGIN TRANSACTION AddCustomer
		                DECLARE @customerNumber INT
		                INSERT INTO cm03
		                (
			                CM03_NAME,
			                CM03_CUSTTYPE,
			                CM03_ADD1,
			                CM03_ADD2,
			                CM03_ADD3,
			                CM03_CITY,
			                CM03_STAT,
			                CM03_PZIP,
			                CM03_PHON,
			                CM03_FAX,
			                CM03_CONT,
			                CM03_SREP,
			                CM03_AGRE,
			                CM03_ADTE,
			                CM03_XDTE,
			                CM03_ALPH,
			                CM03_ICHG,
			                CM03_CDTE,
			                CM03_CRED,
			                CM03_WARN,
			                CM03_CARR,
			                CM03_TXJU,
			                CM03_SUSREA,
			                CM03_SUSDATE,
			                CM03_CURR,
			                CM03_FLD1,
			                CM03_FLD2,
			                CM03_FLD3,
			                CM03_FLD4,
			                CM03_FLD5,
			                CM03_FLD6,
			                CM03_FLD7,
			                CM03_FLD8,
			                CM03_FLD10,
			                CM03_OLDCUST,
			                CM03_ADD4,
			                CM03_FLD9,
			                CM03_PONUM,
			                CM03_CONTRACTSIGNED,
			                CM03_INVNOTEEXPIRES,
			                CM03_BILLTO,
			                CM03_EMAIL,
			                CM03_COD,
			                CM03_BROKE,
			                CM03_STOREDID,
			                CM03_LOST,
			                CM03_EREA,
			                CM03_INVNOTE,
			                CM03_REINSDATE,
			                CM03_ODUL,
			                CM03_NATIONAL,
			                CM03_INITIALTERM,
			                CM03_RENEWTERM,
			                CM03_CASHACCT,
			                CM03_COLLAGNT,
			                CM03_GLOB,
			                CM03_ADDVERI
		                )
		                VALUES
		                (
			                @CM03_NAME,
			                @CM03_CUSTTYPE,
			                @CM03_ADD1,
			                @CM03_ADD2,
			                @CM03_ADD3,
			                @CM03_CITY,
			                @CM03_STAT,
			                @CM03_PZIP,
			                @CM03_PHON,
			                @CM03_FAX,
			                @CM03_CONT,
			                @CM03_SREP,
			                @CM03_AGRE,
			                @CM03_ADTE,
			                @CM03_XDTE,
			                @CM03_ALPH,
			                @CM03_ICHG,
			                @CM03_CDTE,
			                @CM03_CRED,
			                @CM03_WARN,
			                @CM03_CARR,
			                @CM03_TXJU,
			                @CM03_SUSREA,
			                @CM03_SUSDATE,
			                @CM03_CURR,
			                @CM03_FLD1,
			                @CM03_FLD2,
			                @CM03_FLD3,
			                @CM03_FLD4,
			                @CM03_FLD5,
			                @CM03_FLD6,
			                @CM03_FLD7,
			                @CM03_FLD8,
			                @CM03_FLD10,
			                @CM03_OLDCUST,
			                @CM03_ADD4,
			                @CM03_FLD9,
			                @CM03_PONUM,
			                @CM03_CONTRACTSIGNED,
			                @CM03_INVNOTEEXPIRES,
			                @CM03_BILLTO,
			                @CM03_EMAIL,
			                @CM03_COD,
			                @CM03_BROKE,
			                @CM03_STOREDID,
			                @CM03_LOST,
			                @CM03_EREA,
			                @CM03_INVNOTE,
			                @CM03_REINSDATE,
			                @CM03_ODUL,
			                @CM03_NATIONAL,
			                @CM03_INITIALTERM,
			                @CM03_RENEWTERM,
			                @CM03_CASHACCT,
			                @CM03_COLLAGNT,
			                @CM03_GLOB,
			                @CM03_ADDVERI
		                );
		                SELECT @customerNumber = SCOPE_IDENTITY()

		                IF 
		                ( 
			                @acctType > 0 OR @interco <> 0 
		                ) 	
		                BEGIN  		
			                INSERT INTO 
				                cp01 
				                (
					                CP01_CUST, 
					                CP01_PRTPRICE, 
					                CP01_CASHONLY, 
					                CP01_INTERCO,
					                CP01_CONFIRM, 
					                CP01_ACCTTYPE, 
					                CP01_LOADCOUNT, 
					                CP01_BILLINDV, 
					                CP01_PAYTERMS, 
					                CP01_CONTRA, 
					                CP01_COMPANY 
				                )  		
				                VALUES
				                ( 
					                @customerNumber, 
					                0, 
					                0, 
					                @interco, 
					                0, 
					                @acctType, 
					                0, 
					                0, 
					                @payTerms, 
					                @contra, 
					                @company 
				                ) 	
		                END  

		                select @customerNumber
	                COMMIT TRANSACTION AddCustomer
                END TRY
                BEGIN CATCH
                    IF @@TRANCOUNT > 0
                        ROLLBACK TRANSACTION AddCustomer
	                DECLARE @ErrorMessage NVARCHAR(MAX);
                    DECLARE @ErrorSeverity INT;
                    DECLARE @ErrorState INT;

                    SELECT 
                        @ErrorMessage = ERROR_MESSAGE(),
                        @ErrorSeverity = ERROR_SEVERITY(),
                        @ErrorState = ERROR_STATE();
                    RAISERROR (@ErrorMessage,@ErrorSeverity, @ErrorState);
                END CATCH", connection))
                {
                    // Two null rules are mixed here. Values bound with ?? keep an empty string as
                    // an empty string (name, type, city, state, phone, fax, company). Values
                    // tested with IsNullOrEmpty or IsNullOrWhiteSpace send NULL for empty input.
                    command.Parameters.AddWithValue("@CM03_NAME", customerName ?? SqlString.Null);
                    command.Parameters.AddWithValue("@CM03_CUSTTYPE", customerType ?? SqlString.Null);
                    command.Parameters.AddWithValue("@CM03_ADD1", (string.IsNullOrEmpty(customerAddress1) ? SqlString.Null : customerAddress1));
                    command.Parameters.AddWithValue("@CM03_ADD2", (string.IsNullOrEmpty(customerAddress2) ? SqlString.Null : customerAddress2));
                    command.Parameters.AddWithValue("@CM03_ADD3", (string.IsNullOrEmpty(customerAddress3) ? SqlString.Null : customerAddress3));
                    command.Parameters.AddWithValue("@CM03_CITY", customerCity ?? SqlString.Null);
                    command.Parameters.AddWithValue("@CM03_STAT", customerState ?? SqlString.Null);
                    command.Parameters.AddWithValue("@CM03_PZIP", (string.IsNullOrEmpty(customerPostalZipCode) ? SqlString.Null : customerPostalZipCode));
                    command.Parameters.AddWithValue("@CM03_PHON", customerPhoneNumber ?? SqlString.Null);
                    command.Parameters.AddWithValue("@CM03_FAX", customerFaxNumber ?? SqlString.Null);
                    // The cm03 contact column is always NULL. The contact is saved separately
                    // after the insert, once the customer number exists.
                    command.Parameters.AddWithValue("@CM03_CONT", DBNull.Value);
                    // A blank sales rep becomes NULL. Otherwise the text is converted to an
                    // integer, and non-numeric text fails inside the try and returns as a client
                    // fault.
                    command.Parameters.AddWithValue("@CM03_SREP", (!string.IsNullOrWhiteSpace(customerSalesRepresentativeCode) ? (SqlInt32)Convert.ToInt32(customerSalesRepresentativeCode) : SqlInt32.Null));
                    command.Parameters.AddWithValue("@CM03_AGRE", (string.IsNullOrEmpty(customerContractNumber) ? SqlString.Null : customerContractNumber));
                    // Dates are bound as the caller's text, not as the DateTime values the
                    // validation parsed. Blank ones become NULL.
                    command.Parameters.AddWithValue("@CM03_ADTE", (string.IsNullOrWhiteSpace(customerContractStartDate) ? SqlString.Null : customerContractStartDate));
                    command.Parameters.AddWithValue("@CM03_XDTE", (string.IsNullOrWhiteSpace(customerContractExpiryDate) ? SqlString.Null : customerContractExpiryDate));
                    // When no short name is given, one is produced from the customer name by
                    // GetAlphaCode.
                    command.Parameters.AddWithValue("@CM03_ALPH", (string.IsNullOrEmpty(customerAlphaSearch) ? GetAlphaCode(customerName) : customerAlphaSearch));
                    // Convert.ToBoolean accepts only "True" or "False" text, case-insensitive, so
                    // "1" fails and returns as a client fault. A blank flag defaults to false.
                    command.Parameters.AddWithValue("@CM03_ICHG", (!string.IsNullOrWhiteSpace(customerPayInterestFlag) ? Convert.ToBoolean(customerPayInterestFlag) : false));
                    command.Parameters.AddWithValue("@CM03_CDTE", (string.IsNullOrWhiteSpace(customerClosedDate) ? SqlString.Null : customerClosedDate));
                    // Credit limit and warning are sent as decimals, or NULL when blank.
                    command.Parameters.AddWithValue("@CM03_CRED", (!string.IsNullOrWhiteSpace(customerCreditLimit) ? (SqlDecimal)Convert.ToDecimal(customerCreditLimit) : SqlDecimal.Null));
                    command.Parameters.AddWithValue("@CM03_WARN", (!string.IsNullOrWhiteSpace(customerCreditWarning) ? (SqlDecimal)Convert.ToDecimal(customerCreditWarning) : SqlDecimal.Null));
                    command.Parameters.AddWithValue("@CM03_CARR", (string.IsNullOrEmpty(deliveryPointCarrier) ? SqlString.Null : deliveryPointCarrier));
                    command.Parameters.AddWithValue("@CM03_TXJU", (string.IsNullOrEmpty(customerTaxJurisdiction) ? SqlString.Null : customerTaxJurisdiction));
                    command.Parameters.AddWithValue("@CM03_SUSREA", (string.IsNullOrEmpty(suspendReason) ? SqlString.Null : suspendReason));
                    command.Parameters.AddWithValue("@CM03_SUSDATE", (string.IsNullOrWhiteSpace(suspendDate) ? SqlString.Null : suspendDate));
                    // A blank currency is stored as 1. Any other value must be numeric text.
                    command.Parameters.AddWithValue("@CM03_CURR", (!string.IsNullOrWhiteSpace(currency) ? Convert.ToInt32(currency) : 1));
                    command.Parameters.AddWithValue("@CM03_FLD1", (string.IsNullOrEmpty(customField1) ? SqlString.Null : customField1));
                    command.Parameters.AddWithValue("@CM03_FLD2", (string.IsNullOrEmpty(customField2) ? SqlString.Null : customField2));
                    command.Parameters.AddWithValue("@CM03_FLD3", (string.IsNullOrEmpty(customField3) ? SqlString.Null : customField3));
                    command.Parameters.AddWithValue("@CM03_FLD4", (string.IsNullOrEmpty(customField4) ? SqlString.Null : customField4));
                    command.Parameters.AddWithValue("@CM03_FLD5", (string.IsNullOrEmpty(customField5) ? SqlString.Null : customField5));
                    command.Parameters.AddWithValue("@CM03_FLD6", (string.IsNullOrEmpty(customField6) ? SqlString.Null : customField6));
                    command.Parameters.AddWithValue("@CM03_FLD7", (string.IsNullOrEmpty(customField7) ? SqlString.Null : customField7));
                    command.Parameters.AddWithValue("@CM03_FLD8", (string.IsNullOrEmpty(customField8) ? SqlString.Null : customField8));
                    command.Parameters.AddWithValue("@CM03_FLD10", (string.IsNullOrEmpty(customField10) ? SqlString.Null : customField10));
                    command.Parameters.AddWithValue("@CM03_OLDCUST", (string.IsNullOrEmpty(oldMelterenCustomerNumber) ? SqlString.Null : oldMelterenCustomerNumber));
                    command.Parameters.AddWithValue("@CM03_ADD4", (string.IsNullOrEmpty(customerAddress4) ? SqlString.Null : customerAddress4));
                    command.Parameters.AddWithValue("@CM03_FLD9", (string.IsNullOrEmpty(customField9) ? SqlString.Null : customField9));
                    command.Parameters.AddWithValue("@CM03_PONUM", (string.IsNullOrEmpty(purchaseOrderNumber) ? SqlString.Null : purchaseOrderNumber));
                    command.Parameters.AddWithValue("@CM03_CONTRACTSIGNED", (!string.IsNullOrEmpty(contractSigned) ? Convert.ToBoolean(contractSigned) : false));
                    // With no invoice note expiry given, today's date is sent as a short date
                    // string in the current culture's format.
                    command.Parameters.AddWithValue("@CM03_INVNOTEEXPIRES", (string.IsNullOrWhiteSpace(invoiceNoteExpiryDate) ? DateTime.Today.ToShortDateString() : invoiceNoteExpiryDate));
                    command.Parameters.AddWithValue("@CM03_BILLTO", (!string.IsNullOrEmpty(customerBillTo) ? (SqlInt32)Convert.ToInt32(customerBillTo) : SqlInt32.Null));
                    command.Parameters.AddWithValue("@CM03_EMAIL", (string.IsNullOrEmpty(customerEmail) ? SqlString.Null : customerEmail));
                    command.Parameters.AddWithValue("@CM03_COD", (!string.IsNullOrEmpty(cashOnDemand) ? Convert.ToBoolean(cashOnDemand) : false));
                    command.Parameters.AddWithValue("@CM03_BROKE", (!string.IsNullOrEmpty(broker) ? (SqlInt32)Convert.ToInt32(broker) : SqlInt32.Null));
                    command.Parameters.AddWithValue("@CM03_STOREDID", (string.IsNullOrEmpty(storeID) ? SqlString.Null : storeID));
                    command.Parameters.AddWithValue("@CM03_LOST", (string.IsNullOrEmpty(lostTo) ? SqlString.Null : lostTo));
                    command.Parameters.AddWithValue("@CM03_EREA", (string.IsNullOrEmpty(exemptionReason) ? SqlString.Null : exemptionReason));
                    command.Parameters.AddWithValue("@CM03_INVNOTE", (string.IsNullOrEmpty(invoiceNote) ? SqlString.Null : invoiceNote));
                    command.Parameters.AddWithValue("@CM03_REINSDATE", (string.IsNullOrWhiteSpace(reinstateDate) ? SqlString.Null : reinstateDate));
                    // Overdue letter and global suspend default to true when blank, unlike the
                    // other flags, which default to false.
                    command.Parameters.AddWithValue("@CM03_ODUL", (!string.IsNullOrWhiteSpace(overdueLetterFlag) ? Convert.ToBoolean(overdueLetterFlag) : true));
                    // National account is always false. The nationalAccount binding in the
                    // settings query has no matching parameter or logDic entry.
                    command.Parameters.AddWithValue("@CM03_NATIONAL", false);
                    command.Parameters.AddWithValue("@CM03_INITIALTERM", (!string.IsNullOrWhiteSpace(initialTerm) ? Convert.ToInt32(initialTerm) : 0));
                    command.Parameters.AddWithValue("@CM03_RENEWTERM", (!string.IsNullOrWhiteSpace(renewalTerm) ? Convert.ToInt32(renewalTerm) : 0));
                    command.Parameters.AddWithValue("@CM03_CASHACCT", (!string.IsNullOrWhiteSpace(cashAccount) ? Convert.ToBoolean(cashAccount) : false));
                    command.Parameters.AddWithValue("@CM03_COLLAGNT", (string.IsNullOrEmpty(collectionAgent) ? SqlString.Null : collectionAgent));
                    command.Parameters.AddWithValue("@CM03_GLOB", (!string.IsNullOrWhiteSpace(globalSuspend) ? Convert.ToBoolean(globalSuspend) : true));
                    command.Parameters.AddWithValue("@CM03_ADDVERI", (!string.IsNullOrWhiteSpace(addressVerification) ? Convert.ToBoolean(addressVerification) : false));
                    // After the defaults above, account type, payment terms and inter-company are
                    // never blank. @acctType and @payTerms therefore come from the conversions,
                    // and @interco is never NULL.
                    command.Parameters.AddWithValue("@acctType", (!string.IsNullOrWhiteSpace(accountType) ? Convert.ToInt32(accountType) : 0));
                    command.Parameters.AddWithValue("@payTerms", (!string.IsNullOrWhiteSpace(paymentTerms) ? Convert.ToInt32(paymentTerms) : 0));
                    command.Parameters.AddWithValue("@company", company ?? SqlString.Null);
                    // A blank Contra Allowed is sent as NULL into the cp01 row rather than false.
                    command.Parameters.AddWithValue("@contra", (!string.IsNullOrWhiteSpace(contraAllowed) ? (SqlBoolean)Convert.ToBoolean(contraAllowed) : SqlBoolean.Null));
                    command.Parameters.AddWithValue("@interco", (!string.IsNullOrWhiteSpace(interCompany) ? (SqlBoolean)Convert.ToBoolean(interCompany) : SqlBoolean.Null));
                    command.Connection.Open();
                    // ExecuteScalar reads the first column of the first result set. Here that is
                    // the final select of the INT variable that holds the SCOPE_IDENTITY value.
                    customerNumber = Convert.ToInt32(command.ExecuteScalar());
                }
            }
            catch (Exception e)
            {
                // SQL errors re-raised by the batch's CATCH block arrive here and reach the caller
                // with their message.
                throw new SoapException(e.Message, SoapException.ClientFaultCode);
            }

            // The contact is attached only after the customer exists, because AssignToCustomer
            // receives the new number. SetDBConnection is called first with the company connection
            // string.
            if (customerContact != null)
            {
                try
                {
                    customerContact.SetDBConnection(db_Company.strConnect);
                    customerContact.AssignToCustomer(customerNumber, -1);
                    customerContact.MakePrimary();
                }
                catch (Exception e)
                {
                    // A failure here neither undoes the customer nor fails the call. It only
                    // clears the contact's log value, so no log entry is written for the contact.
                    logDic["customerContact"] = null;
                }
            }

            #region Logging
            // Logging is best effort. Any failure inside or around the loop is swallowed, so a
            // created customer's number is still returned.
            try
            {
                // Walks every logged field. A field with no logDic entry or a null value is
                // skipped, so unset parameters produce no log line.
                foreach (var kvp in loggedKeys)
                {
                    if (logDic.ContainsKey(kvp.Key) && logDic[kvp.Key] != null)
                    {
                        // Example: a logged binding customerCity whose description is City and
                        // whose value is Springfield yields "The 'City' has been initialized to
                        // 'Springfield'.".
                        string sLogText = "" +
                            @"The '" + kvp.Value.Description + @"' has been initialized to '" + logDic[kvp.Key] + @"'.";

                        try
                        {
                            // Each entry carries the new customer number, the ca01 field number,
                            // the change reason and the raw value, with the -1 arguments passed as
                            // they stand. A failure for one field is ignored so the remaining
                            // fields are still logged.
                            TxLog.WriteEventLog(TxLog.LogTypes.ADD_TRANSACTION_LOG, sLogText, customerNumber, -1, -1, kvp.Value.FieldNumber, changeReason, null, logDic[kvp.Key]);
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                }
            }
            catch (Exception e)
            {

            }
            #endregion

            // Returns the identity of the new cm03 row.
            return customerNumber;
        }
    }
}
