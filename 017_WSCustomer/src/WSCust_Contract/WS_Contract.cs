/*
 * Exposes SOAP web methods for reading and creating contracts, contract prospects and their sites,
 * contract legal text, notes and attachments for a company. Every method first calls IsAuthorized
 * from the base class and returns a sentinel when it fails: null, -1, an empty string or false,
 * depending on the return type. Each method passes the login company code to InitalizeCompDB
 * before any database work, either through db_Company or through the TxObjects contract types.
 * Input checks run in this class, and saving is handed to those types. Failures reach the caller
 * as SoapException client faults, and some are also written through ErrorLogger.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using TxObjects.Contract;
using TxObjects.Exceptions;
using MelveZo;
using MelveZo.ErrorLogging;



namespace WSCustomer.WSCust_Contract
{
    /// <summary>
    /// The SoapHeader attributes below name a member called token, which this class does not
    /// declare, so it comes from TxWebBase. The base class also supplies IsAuthorized,
    /// InitalizeCompDB and db_Company, which every method here depends on.
    /// </summary>
    [WebService(Namespace = "http://www.contracts.example",
        Description = "Web Service to create contracts",
                Name = "WS_Contract")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    public class WS_Contract : TxWebService.TxWebBase.TxWebBase
    {
        [WebMethod(Description = @"
        <summary>Get custom contract columns.</summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <returns>Returns additional contract columns to be added to the contract detail
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CONTCOLSETUP_NUMB</term><description>Column Number</description></item>
        <item><term>CONTCOLSETUP_NAME</term><description>Column Name</description></item>
        <item><term>CONTCOLSETUP_TYPE</term><description>Column Type (P = Period, M = Material, A = Activity)</description></item>
        <item><term>CONTCOLSETUP_CAPTYPE</term><description>Weight Cap Type (null = None, 1 = max, 0 = min)</description></item>
        </list></returns>")]
[SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetContractRateColumnSettingForComp(String sLoginComp)
        {
            // An unauthorized call gets null rather than a fault, so a client cannot tell a
            // refused call from an empty result by the return type alone.
            if(!base.IsAuthorized("~~")) { return null; }
            InitalizeCompDB(sLoginComp);
            // Only rows with a non-null CONTCOLSETUP_NAME are returned, with all of their columns.
            // The caller gets the DataTable behind the returned view, not the view itself.
            return base.db_Company.GetDataView("select * from CONTCOLSETUP WHERE CONTCOLSETUP_NAME IS NOT NULL", "CONTCOLSETUP").Table;

        }

        /// <summary>
        /// Creates a contract
        /// </summary>
        [WebMethod(Description = @"
        <summary>Creates a contract from the provided contract object.</summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='contract'>Contract object to create:
        TxContract 
        Required Fields:
        Number
        (Customer and Site) or (Customer and ProspectSite) or (Prospect and ProspectSite)
        Type (New Contract = N, Renewal = R, Temp / Seasonal / Short Term = T, Service Change = S)
        CreationDate
        EffectiveDate
        StartDate

        Info:
        SalesRep (Set to salesrep for WEB_USER if null)

        Unused:
        Id (must be 0)
        Creation Date
        Status (Default first status)
        RenewFrom (must be null)
        CreateUser (Default WEB_USER)

        TxContractDetail 
        Required Fields:
        Type (Service Type)
        UnitOfMeasure

        Format:
        ScheduledDays (0101101 starting from sunday -> saturday.  (1 = scheduled, 0 = not scheduled))

        Unused:
        Id
        Link

        TxContractRate 
        Required Fields:
        Column Number

        Unused:
        Id
        Detail Link
        Column Link

        </param>
        <returns>Contract ID for created contract</returns>")]
[SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public int CreateContract(String sLoginComp, TxObjects.Contract.TxContract contract)
        {
            // This -1 is only returned when the call is refused. Once past this point the method
            // either returns the commit result or throws.
            if (!base.IsAuthorized("~~")) { return -1; }
            InitalizeCompDB(sLoginComp);

            //ensure new contract
            if (contract.Id > 0) { throw new SoapException("Service can only create or renew contracts", SoapException.ClientFaultCode); }

            // Every detail, rate and activity/material row must be new, which means an Id of 0 or
            // below. The first row with a positive Id aborts the whole request with a client fault
            // before anything is committed. A positive contract Id is rejected the same way just
            // above.
            foreach (TxContractDetail d in contract.ContractDetails)
            {
                //ensure new
                if (d.Id > 0) { throw new SoapException("Service can only create or renew contracts", SoapException.ClientFaultCode); }
                foreach (TxContractRate r in d.ContractRate)
                {
                    // The rate object passed in is uppercased in place, so Commit sees the
                    // uppercased unit. A null unit is left as null.
                    if (r.UnitOfMeasure != null) { r.UnitOfMeasure = r.UnitOfMeasure.ToUpper(); }
                    if (r.Id > 0) { throw new SoapException("Service can only create or renew contracts", SoapException.ClientFaultCode); }
                }
                // Activity/material rows get the same treatment as rates: their unit of measure is
                // uppercased in place, and a positive Id is rejected.
                foreach (TxContractRateActivityMaterial m in d.ContractRateActivityMaterial)
                {
                    if (m.UnitOfMeasure != null) { m.UnitOfMeasure = m.UnitOfMeasure.ToUpper(); }
                    if (m.Id > 0) { throw new SoapException("Service can only create new contracts", SoapException.ClientFaultCode); }
                }
            }

            //set create user
            contract.CreateUser = "WEB_USER";
            // The sales rep is filled in only when the caller left it null. An existing value is
            // never overwritten.
            if (!contract.SalesRep.HasValue)
            {
                // This takes the code of the first active cd07 row whose user id is WEB_USER. If
                // there is no such row, or the column is null, SalesRep stays null and Commit gets
                // the contract without one.
                Object webUser = db_Company.ExcuteScalar("select TOP 1 CD07_CODE from cd07 where CD07_ACTIVE = 1 and CD07_USERID = 'WEB_USER'");
                if (webUser != null && webUser != DBNull.Value)
                {
                    // The (int) cast unboxes the scalar, so the column value must come back as a
                    // boxed int. This cast sits outside the try below, so a failure here is not
                    // turned into the generic fault.
                    contract.SalesRep = (int)webUser;
                }
            }
            // Every catch block below rethrows, so when the method returns, iContNumb always holds
            // the value from Commit and never the initial -1.
            int iContNumb = -1;
            try
            {
                // Commit does the actual persistence, and its return value is passed straight back
                // to the caller as the new contract's ID.
                iContNumb = contract.Commit();
            }
            catch (ContractValidationException ex)
            {
                // Validation messages from the contract object go back to the client unchanged, as
                // a client fault.
                throw new SoapException(ex.Message, SoapException.ClientFaultCode);

            }
            catch (SqlException ex)
            {
                // Database errors also go back as client faults with the SqlException message text
                // unchanged.
                throw new SoapException(ex.Message, SoapException.ClientFaultCode);
            }
            catch (Exception e)
            {
                // Any other exception is logged together with the exception itself, and the client
                // only gets the fixed message below.
                ErrorLogger err = new ErrorLogger(e);
                err.Write("Error creating contract.");
                throw new SoapException("An error occured while creating contract.  Please check your data and try again.", SoapException.ClientFaultCode);
            }
            return iContNumb;
        }


        /// <summary>
        /// Get contract
        /// </summary>
        [WebMethod(Description = @"
        <summary>Get contract object for given contract ID.</summary>
        <param name='sLoginComp'>Login Company Code[2 characters]</param>
        <param name='contractId'>Contract ID [int]</param>
        <param name='renew'>Get contract for renewal</param>
        <returns>Contract object for given contract ID</returns>")]
[SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public TxObjects.Contract.TxContract GetContract(String sLoginComp, int contractId, bool renew)
        {
            if (!base.IsAuthorized("~~")) { return null; }
            InitalizeCompDB(sLoginComp);
            // The renew flag is passed through unchanged. Whatever LoadContract returns, including
            // null, is sent back as the result.
            return TxContract.LoadContract(contractId, renew);

        }

        /// <summary>
        /// Create Prospect
        /// </summary>
        [WebMethod(Description = @"
        <summary>Create Prospect, using Authentication Key.</summary>
        <param name='sLoginComp'>Login Company Code[2 characters];</param>
        <param name='name'>Prospect Name;</param>
        <param name='add1'>Address;</param>
        <param name='city'>City;</param>
        <param name='state'>State/Province[2 characters short code for state/province];</param>
        <param name='pzip'>Postal Code or Zip Code[eg: Canada N1N1N1, USA 12345-1234];</param>
        <param name='phone'>Phone[eg: 1234567890];</param>
        <param name='fax'>Fax[eg: 1234567890];</param>
        <param name='contact'>Contact;</param>
        <param name='email'>Contact Email;</param>
        <returns>Return: Propsect ID [int]</returns>")]
[SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public int CreateProspect(String sLoginComp, String name, String add1, String city, String state,
                                  String pzip, String phone, String fax, String contact, String email)
        {

            // All input checks below run before InitalizeCompDB. A request that fails them
            // therefore never touches the company database.
            if (!base.IsAuthorized("~~")) { return -1; }

            //ERROR CHECKING HERE
            var sErrorMessage = "";

            //STATE AND PROVINCES
            if (state.Length != 2)
            {
                // sErrorMessage collects text, but each check throws straight away, so a fault
                // from this part carries at most one validation message.
                sErrorMessage += "Please enter the short name of the state (2 characters).\n";
                throw new SoapException("An error occured while creating prospect site: " + sErrorMessage, SoapException.ClientFaultCode);
            }

            //CA REGEX
            if (state.ToUpper() == "AB" ||
                state.ToUpper() == "BC" ||
                state.ToUpper() == "MB" ||
                state.ToUpper() == "NB" ||
                state.ToUpper() == "NL" ||
                state.ToUpper() == "NS" ||
                state.ToUpper() == "NT" ||
                state.ToUpper() == "NU" ||
                state.ToUpper() == "ON" ||
                state.ToUpper() == "PE" ||
                state.ToUpper() == "QC" ||
                state.ToUpper() == "SK" ||
                state.ToUpper() == "YT")
            {
                //Ontario K1M 3X4
                string myRegex = "[ABCEGHJKLMNPRSTVXY][0-9][ABCEGHJKLMNPRSTVWXYZ][0-9][ABCEGHJKLMNPRSTVWXYZ][0-9]";
                // The postal code is uppercased and its spaces are removed before matching, so
                // "k1m 3x4" becomes "K1M3X4" and passes. The pattern has no ^ or $ anchors, so
                // IsMatch succeeds wherever the six-character sequence appears in the cleaned
                // string.
                if (!System.Text.RegularExpressions.Regex.IsMatch(pzip.ToUpper().Replace(" ", ""), myRegex))
                {
                    sErrorMessage += "Please enter correct postal code (eg. A0A0A0).\n";
                    throw new SoapException("An error occured while creating prospect " + sErrorMessage, SoapException.ClientFaultCode);
                }
            }
            else
            {
                //REST OF THE WORLD
                //USA 12345-1111
                string myRegex = @"^\d{5}(?:[-\s]\d{4})?$";
                // Any state that is not one of the thirteen codes listed above, including any
                // other two-character value, is checked as a zip code. Spaces are removed before
                // matching, so "12345-6789" and "12345" pass, but "12345 6789" becomes "123456789"
                // and fails.
                if (!System.Text.RegularExpressions.Regex.IsMatch(pzip.Replace(" ", ""), myRegex))
                {
                    sErrorMessage += "Please enter correct zip code (eg. 12345 or 12345-6789).\n";
                    throw new SoapException("An error occured while creating prospect " + sErrorMessage, SoapException.ClientFaultCode);
                }
            }

            // The company database is selected only after validation has passed, just before the
            // prospect object is built and saved.
            InitalizeCompDB(sLoginComp);

            int createdProspectId = -1;

            var contpros = new TxObjects.Contract.TxContProspect(0, 0);
            contpros.Name = name;
            contpros.Address1 = add1;
            contpros.City = city;
            contpros.State = state;
            contpros.ZipCode = pzip;

            contpros.PhoneNumber = phone;
            contpros.FaxNumber = fax;
            contpros.Email = email;
            contpros.Contact = contact;

            // SaveContProspect reports failure with a negative number. Its decimal digits act as
            // four yes/no flags, and any value of zero or more counts as success.
            var ret = contpros.SaveContProspect();

            if (ret < 0)
            {
                // Example: ret = -101 gives "101", which is padded to "0101". That sets flag 1
                // (phone) and flag 3 (email). The name and fax flags stay clear.
                var errorFlags = (ret * -1).ToString().PadLeft(4, '0').ToCharArray();

                if (errorFlags[0] == '1') { sErrorMessage += "The Prospect/Customer Name is required \n"; }

                if (errorFlags[1] == '1') { sErrorMessage += "The Prospect/Customer phone is invalid \n"; }

                if (errorFlags[2] == '1') { sErrorMessage += "The Prospect/Customer fax is invalid \n"; }

                if (errorFlags[3] == '1') { sErrorMessage += "The Prospect/Customer email is invalid \n"; }

                // This logger is created without an exception and writes only the fixed text. The
                // flag messages built above go to the client in the fault, not to the log.
                var err = new ErrorLogger();
                err.Write("Error creating prospect.");
                throw new SoapException("An error occured while creating prospect" + sErrorMessage, SoapException.ClientFaultCode);
            }
            else
            {
                // Once the save has succeeded, the new ID is read from the prospect object's
                // Prospect property.
                createdProspectId = contpros.Prospect;
            }
            return createdProspectId;
        }

        /// <summary>
        /// Create Prospect Site With Parsed Adress
        /// </summary>
        [WebMethod(Description = @"
        <summary>Create Prospect Site With Parsed Address, using Authentication Key;</summary>
        <param name='sLoginComp'>Login Company Code[2 characters];</param>
        <param name='prospectId'>Prospect ID[if the site belong to a customer, then 0];</param>
        <param name='customerId'>Customer ID[if the site belong to a prospect, then 0];</param>
        <param name='name'>Prospect Name;</param>
        <param name='add1'>Address;</param>
        <param name='city'>City;</param>
        <param name='state'>State/Province[2 characters short code for state/province];</param>
        <param name='pzip'>Postal Code or Zip Code[eg: Canada N1N1N1, USA 12345-1234];</param>
        <param name='phone'>Phone[eg: 1234567890];</param>
        <param name='fax'>Fax[eg: 1234567890];</param>
        <param name='contact'>Contact;</param>
        <param name='email'>Contact Email;</param>
        <param name='parsedaddrnum'>Parse Address- Address Num [int];</param>
        <param name='parsedaddrunit'>Parse Address- Unit;</param>
        <param name='parsedaddrpref'>Parse Address- Pref;</param>
        <param name='parsedaddrdirection'>Parse Address- Direction;</param>
        <param name='parsedddrstreet'>Parse Address- Street;</param>
        <returns>Return: Propsect Site ID </returns>")]
[SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public int CreateProspectSiteWithParsedAddress(String sLoginComp, int prospectId, int customerId, String name, String add1, String city, String state,
                                                       String pzip, String phone, String fax, String contact, String email,
                                                       int parsedaddrnum, string parsedaddrunit, string parsedaddrpref, string parsedaddrdirection, string parsedddrstreet)
        {

            // Unlike CreateProspect and the site method without a parsed address, this method
            // selects the company database before validating input.
            if (!base.IsAuthorized("~~")) { return -1; }

            InitalizeCompDB(sLoginComp);

            int createdProspectSiteId = -1;

            var sErrorMessage = "";

            //lengths
            if (parsedaddrunit != "" && parsedaddrunit.Length > 6)
            {
                sErrorMessage += "Parsed address unit can be no more than 6 characters.\n";
                throw new SoapException("An error occured while creating prospect site: " + sErrorMessage, SoapException.ClientFaultCode);
            }

            if (parsedaddrpref != "" && parsedaddrpref.Length > 2)
            {
                sErrorMessage += "Parsed address prefix can be no more than 2 characters.\n";
                throw new SoapException("An error occured while creating prospect site: " + sErrorMessage, SoapException.ClientFaultCode);
            }

            if (parsedaddrdirection != "" && parsedaddrdirection.Length > 2)
            {
                sErrorMessage += "Parsed address direction can be no more than 2 characters.\n";
                throw new SoapException("An error occured while creating prospect site: " + sErrorMessage, SoapException.ClientFaultCode);
            }

            //STATE AND PROVINCES
            if (state.Length != 2)
            {
                // The state and postal code checks from here on are the same as in CreateProspect,
                // except that the fault text names the prospect site.
                sErrorMessage += "Please enter the short name of the state (2 characters).\n";
                throw new SoapException("An error occured while creating prospect site: " + sErrorMessage, SoapException.ClientFaultCode);
            }

            //CA REGEX
            if (state.ToUpper() == "AB" ||
                state.ToUpper() == "BC" ||
                state.ToUpper() == "MB" ||
                state.ToUpper() == "NB" ||
                state.ToUpper() == "NL" ||
                state.ToUpper() == "NS" ||
                state.ToUpper() == "NT" ||
                state.ToUpper() == "NU" ||
                state.ToUpper() == "ON" ||
                state.ToUpper() == "PE" ||
                state.ToUpper() == "QC" ||
                state.ToUpper() == "SK" ||
                state.ToUpper() == "YT")
            {
                //Ontario K1M 3X4
                string myRegex = "[ABCEGHJKLMNPRSTVXY][0-9][ABCEGHJKLMNPRSTVWXYZ][0-9][ABCEGHJKLMNPRSTVWXYZ][0-9]";
                if (!System.Text.RegularExpressions.Regex.IsMatch(pzip.ToUpper().Replace(" ", ""), myRegex))
                {
                    sErrorMessage += "Please enter correct postal code (eg. A0A0A0).\n";
                    throw new SoapException("An error occured while creating prospect site: " + sErrorMessage, SoapException.ClientFaultCode);
                }
            }
            else
            {
                //REST OF THE WORLD
                //USA 12345-1111
                string myRegex = @"^\d{5}(?:[-\s]\d{4})?$";
                if (!System.Text.RegularExpressions.Regex.IsMatch(pzip.Replace(" ", ""), myRegex))
                {
                    sErrorMessage += "Please enter correct zip code (eg. 12345 or 12345-6789).\n";
                    throw new SoapException("An error occured while creating prospect site: " + sErrorMessage, SoapException.ClientFaultCode);
                }
            }

            // The prospect and customer IDs go to the constructor and are then also set through
            // the properties. The flag messages below expect exactly one of them to be above 0 and
            // the other to equal 0.
            var contsite = new TxObjects.Contract.TxContSite(prospectId, customerId, 0, 0);
            contsite.Prospect = prospectId;
            contsite.Customer = customerId;
            contsite.Name = name;
            contsite.Address1 = add1;
            contsite.City = city;
            contsite.State = state;
            contsite.ZipCode = pzip;
            contsite.PhoneNumber = phone;
            contsite.FaxNumber = fax;
            contsite.Email = email;
            contsite.Contact = contact;
            contsite.Addrnum = parsedaddrnum;
            contsite.Unit = parsedaddrunit;
            contsite.Pref = parsedaddrpref;
            contsite.Direction = parsedaddrdirection;
            contsite.Street = parsedddrstreet;

            // SaveContSite uses the same negative-number scheme as the prospect save, but with six
            // digit flags instead of four.
            var ret = contsite.SaveContSite();

            if (ret < 0)
            {
                // Example: ret = -10100 gives "10100", which is padded to "010100". That sets flag
                // 1 (the one-of-prospect-or-customer rule) and flag 3 (invalid phone), so both
                // messages are added to the fault.
                var errorFlags = (ret * -1).ToString().PadLeft(6, '0').ToCharArray();

                if (errorFlags[0] == '1') { sErrorMessage += "Prospect/Customer does not exist.\n"; }

                if (errorFlags[1] == '1') { sErrorMessage += "One of the Prospect ID and Customer ID must be great thean 0, the other one must be equal to 0.\n"; }

                if (errorFlags[2] == '1') { sErrorMessage += "The Site Name is required \n"; }

                if (errorFlags[3] == '1') { sErrorMessage += "The Site phone is invalid \n"; }

                if (errorFlags[4] == '1') { sErrorMessage += "The Site fax is invalid \n"; }

                if (errorFlags[5] == '1') { sErrorMessage += "The Site is invalid \n"; }

                // Only the fixed text is logged. The detailed flag messages reach the caller in
                // the fault.
                var err = new ErrorLogger();
                err.Write("Error creating prospect site.");
                throw new SoapException("An error occured while creating prospect site: " + sErrorMessage, SoapException.ClientFaultCode);
            }
            else
            {
                // The returned ID always comes from ProspectSite, whether the site was attached to
                // a prospect or to a customer.
                createdProspectSiteId = contsite.ProspectSite;
            }
            return createdProspectSiteId;
        }

        /// <summary>
        /// Create Prospect Site Without Parsed Address
        /// </summary>
        [WebMethod(Description = @"
        <summary>Create Prospect Site Without Parsed Address, using Authentication Key;</summary>
        <param name='sLoginComp'>Login Company Code[2 characters];</param>
        <param name='prospectId'>Prospect ID[if the site belong to a customer, then 0];</param>
        <param name='customerId'>Customer ID[if the site belong to a prospect, then 0];</param>
        <param name='name'>Prospect Name;</param>
        <param name='add1'>Address;</param>
        <param name='city'>City;</param>
        <param name='state'>State/Province[2 characters short code for state/province];</param>
        <param name='pzip'>Postal Code or Zip Code[eg: Canada N1N1N1, USA 12345-1234];</param>
        <param name='phone'>Phone[eg: 1234567890];</param>
        <param name='fax'>Fax[eg: 1234567890];</param>
        <param name='contact'>Contact;</param>
        <param name='email'>Contact Email;</param>
        <returns>Return: Propsect Site ID [int]</returns>")]
[SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public int CreateProspectSiteWithoutParsedAddress(String sLoginComp, int prospectId, int customerId, String name, String add1, String city, String state,
                                                          String pzip, String phone, String fax, String contact, String email)
        {

            // Same flow as CreateProspectSiteWithParsedAddress, minus the parsed-address fields
            // and their length checks. Here validation runs before InitalizeCompDB.
            if (!base.IsAuthorized("~~")) { return -1; }
            var sErrorMessage = "";

            //STATE AND PROVINCES
            if (state.Length != 2)
            {
                sErrorMessage += "Please enter the short name of the state (2 characters).\n";
                throw new SoapException("An error occured while creating prospect site: " + sErrorMessage, SoapException.ClientFaultCode);
            }

            //CA REGEX
            if (state.ToUpper() == "AB" ||
                state.ToUpper() == "BC" ||
                state.ToUpper() == "MB" ||
                state.ToUpper() == "NB" ||
                state.ToUpper() == "NL" ||
                state.ToUpper() == "NS" ||
                state.ToUpper() == "NT" ||
                state.ToUpper() == "NU" ||
                state.ToUpper() == "ON" ||
                state.ToUpper() == "PE" ||
                state.ToUpper() == "QC" ||
                state.ToUpper() == "SK" ||
                state.ToUpper() == "YT")
            {
                //Ontario K1M 3X4
                string myRegex = "[ABCEGHJKLMNPRSTVXY][0-9][ABCEGHJKLMNPRSTVWXYZ][0-9][ABCEGHJKLMNPRSTVWXYZ][0-9]";
                if (!System.Text.RegularExpressions.Regex.IsMatch(pzip.ToUpper().Replace(" ", ""), myRegex))
                {
                    sErrorMessage += "Please enter correct postal code (eg. A0A0A0).\n";
                    throw new SoapException("An error occured while creating prospect site: " + sErrorMessage, SoapException.ClientFaultCode);
                }
            }
            else
            {
                //REST OF THE WORLD
                //USA 12345-1111
                string myRegex = @"^\d{5}(?:[-\s]\d{4})?$";
                if (!System.Text.RegularExpressions.Regex.IsMatch(pzip.Replace(" ", ""), myRegex))
                {
                    sErrorMessage += "Please enter correct zip code (eg. 12345 or 12345-6789).\n";
                    throw new SoapException("An error occured while creating prospect site: " + sErrorMessage, SoapException.ClientFaultCode);
                }
            }

            InitalizeCompDB(sLoginComp);

            int createdProspectSiteId = -1;

            // Only the basic site fields are set. Addrnum, Unit, Pref, Direction and Street are
            // left as the constructor set them.
            var contsite = new TxObjects.Contract.TxContSite(prospectId, customerId, 0, 0);
            contsite.Prospect = prospectId;
            contsite.Customer = customerId;
            contsite.Prospect = prospectId;
            contsite.Customer = customerId;
            contsite.Name = name;
            contsite.Address1 = add1;
            contsite.City = city;
            contsite.State = state;
            contsite.ZipCode = pzip;
            contsite.PhoneNumber = phone;
            contsite.FaxNumber = fax;
            contsite.Email = email;
            contsite.Contact = contact;

            // The flag decoding that follows matches the parsed-address method: six digits, one
            // message per set flag, logged once and then thrown as a client fault.
            var ret = contsite.SaveContSite();

            if (ret < 0)
            {
                var errorFlags = (ret * -1).ToString().PadLeft(6, '0').ToCharArray();

                if (errorFlags[0] == '1') { sErrorMessage += "Prospect/Customer does not exist.\n"; }

                if (errorFlags[1] == '1') { sErrorMessage += "One of the Prospect ID and Customer ID must be great thean 0, the other one must be equal to 0.\n"; }

                if (errorFlags[2] == '1') { sErrorMessage += "The Site Name is required \n"; }

                if (errorFlags[3] == '1') { sErrorMessage += "The Site phone is invalid \n"; }

                if (errorFlags[4] == '1') { sErrorMessage += "The Site fax is invalid \n"; }

                if (errorFlags[5] == '1') { sErrorMessage += "The Site is invalid \n"; }

                var err = new ErrorLogger();
                err.Write("Error creating prospect site.");
                throw new SoapException("An error occured while creating prospect site: " + sErrorMessage, SoapException.ClientFaultCode);
            }
            else
            {
                // As in the parsed-address method, the new site's ID is read from ProspectSite
                // after a successful save.
                createdProspectSiteId = contsite.ProspectSite;
            }
            return createdProspectSiteId;
        }

        /// <summary>
        /// Get contract legal
        /// </summary>
        [WebMethod(Description = @"
        <summary>Get the latest contract legal before the time stamp, using Authentication Key.</summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='timestamp'>Time stamp (mm/dd/yyyy)</param>
        <returns>Returns contract legal text in Richtext format(rtf)</returns>")]
[SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public string GetContractLegal(string sLoginComp, DateTime timestamp)
        {
            if(!base.IsAuthorized("~~")) { return ""; }
            InitalizeCompDB(sLoginComp);

            // This picks the legal text with the latest effective date on or before the given
            // date. ToShortDateString drops the time of day and formats the date using the
            // server's current culture, and the result is embedded as a literal in the SQL text.
            Object latestLegalText = base.db_Company.ExecuteScalar("select TOP 1 CONTLEGALSETUP_TEXT from CONTLEGALSETUP where CONTLEGALSETUP_EFFD <='" + timestamp.ToShortDateString() + "' ORDER BY CONTLEGALSETUP_EFFD DESC");

            // When no row has an effective date on or before the given date, the caller gets an
            // empty string instead of null.
            if (latestLegalText == null) { return ""; }
            return latestLegalText.ToString();
        }

        /// <summary>
        /// Add contract note
        /// </summary>
        [WebMethod(Description = @"
        <summary>Add note to contract header.</summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <param name='contractId'>Contract ID</param>
        <param name='note'>Note</param>
        <returns>Returns ID of created contract note, -1 if failure</returns>")]
[SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public int AddContractNote(string sLoginComp, string sLoginUser, Int32 contractId, string note)
        {
            if (!IsAuthorized("~~")) { return -1; }
            InitalizeCompDB(sLoginComp);
            // The note is tied to the contract ID and the given user. Any exception from
            // construction or Save is not caught here, so it reaches the caller as a SOAP fault.
            TxObjects.Contract.TxContractNote conNote = new TxContractNote(contractId, note, sLoginUser, false);
            // Save's return value goes back unchanged. The method description documents -1 as the
            // failure value.
            return conNote.Save();
        }

        /// <summary>
        /// Add contract attachment
        /// </summary>
        [WebMethod(Description = @"
        <summary>Add attachment to contract header.</summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <param name='contractId'>Contract ID</param>
        <param name='fileName'>Attachment File Name</param>
        <param name='attachment'>Attachment Data</param>
        <param name='note'>Attachment Note</param>
        <returns>True or False indicating success</returns>")]
[SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public bool AddContractAttachment(string sLoginComp, string sLoginUser, Int32 contractId, string fileName, Byte[] attachment, string note)
        {
            if (!IsAuthorized("~~")) { return false; }
            InitalizeCompDB(sLoginComp);

            // Every exception, including one from the attachment constructor, is swallowed, and
            // the caller only sees false.
            try
            {
                TxObjects.Contract.TxContractAttachment conAttachment = new TxContractAttachment(contractId, fileName, attachment, note);
                // Any Save result of 0 or above counts as success, so an ID of 0 still returns
                // true.
                return conAttachment.Save() > -1;
            }
            catch (Exception)
            {
                return false;
            }
        }

    }
}
