/*
 * Collects local license values, company details and server facts from SQL Server, sends them to a
 * remote WCF license service, and applies or records what the service returns. The constructor
 * rejects test companies, resolves the service address by downloading it from a configured page,
 * and opens one channel that every later call shares until Dispose closes it. UpdateLicense and
 * RequestNewDatekey each make a fresh IV and encrypt the site identity with it. They pass that
 * identity and IV, together with BuildLicenseTable, GetVersionString, GetSqlServerInfo and
 * PopulateCompanyInformation output, into one request. UpdateLicense then writes each returned key
 * into TRUXSYS and TRUXSYSHIST in a T-SQL transaction, reports the applied rows back and returns
 * readable names for them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using TxObjects.Cryptography;
using TxObjects.LicenseService;
using MelveZo;
using MelveZo.DBCreation;
using Microsoft.Win32;

namespace TxObjects
{
    /// <InternalNote>
    /// https://docs.microsoft.com/en-us/dotnet/standard/security/encrypting-data
    /// </InternalNote>
    /// <remarks>
    /// Class: TxLicense
    /// This class is used to manage the melteren user license.
    /// </remarks>
    public class TxLicense : IDisposable
    {
        #region Private Members

        /// <summary>
        /// Channel created once in the constructor and used by every service call; Dispose casts it
        /// to IClientChannel to close it.
        /// </summary>
        private readonly ITxLicense _licenseService;
        private bool _disposed;
        /// <summary>
        /// Uses the same server and credentials as _m_dbData but the company database;
        /// PopulateCompanyInformation runs the service-supplied per-company queries over this
        /// connection.
        /// </summary>
        private readonly Database _m_dbCompany;
        /// <summary>
        /// Data database holding SY03, TRUXSYS and TRUXSYSHIST; most reads and all key writes go
        /// here.
        /// </summary>
        private readonly Database _m_dbData;
        /// <summary>
        /// Keys whose stored values are date keys; BuildLicenseTable turns them into month-end
        /// dates before they are sent.
        /// </summary>
        private readonly string[] _dateKeys = new[] { "DATEKEY", "OBCDATEKEY", "FMDATEKEY", "ANDATEKEY", "AVDATEKEY", "PHONEDATEKEY", "GOOGLEDATEKEY", "RMDATEKEY" };

        /// <summary>
        /// Display text looked up by UpdateLicense; a returned key that matches neither regex must
        /// appear here, or the lookup throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, string> _keyDescriptions = new Dictionary<string, string>
        {
            {"AN","Max Android Routes"},
            {"ANDATEKEY","Android Datekey"},
            {"AVDATEKEY","Address Verification Datekey"},
            {"CONTAINERS","Containers"},
            {"DATEKEY","Melteren Datekey"},
            {"FM","Max FleetMind Trucks"},
            {"FMDATEKEY","FleetMind Datekey"},
            {"MAXADDVERI","Max Companies Address Verification"},
            {"MAXCOMP","Max Companies"},
            {"MAXCUST","Max Sites"},
            {"MAXFCTY","Max Facilities"},
            {"MAXTRUCKSGOOGLEMAP","Max Trucks for Google Map"},
            {"MAXTRUK","Max Trucks"},
            {"MAXUSER","Max Users"},
            {"MAXVIEWER","Max Melteren Report Tools Viewer"},
            {"OBC","Max OBC Trucks"},
            {"OBCDATEKEY","OBC Datekey"},
            {"SALES","Sales"},
            {"PHONEDATEKEY","Phone Datekey"},
            {"PHONE","Max Phones"},
            {"GOOGLEDATEKEY","Google Datekey"},
            {"RMDATEKEY","Route Modeling Datekey"},
            {"MAXROUTESROUTEMODEL","Max Routes For Route Modeling"}
        };

        /// <summary>
        /// Keys whose values BuildLicenseTable decodes with DateKey.GetSystemKeyValue.
        /// </summary>
        private readonly string[] _numberkeys = new[] { "SALES", "MAXCOMP", "MAXUSER", "MAXCUST", "MAXTRUK", "MAXFCTY", "OBC", "FM", "AN", "CONTAINERS", "MAXVIEWER", "MAXADDVERI", "PHONE" };
        /// <summary>
        /// Matches five-character per-company keys: "LI" in any case, two letters or digits, then
        /// G. For "LIABG", characters 2-3 give the company code "AB".
        /// </summary>
        private readonly Regex _regexGoogleKey = new Regex("^([lL][Ii])[A-Za-z0-9]{2}([Gg]){1}$");
        /// <summary>
        /// Matches four-character per-company keys such as "RMAB", whose characters 2-3 ("AB") are
        /// the company code.
        /// </summary>
        private readonly Regex _regexRouteModelKey = new Regex("^[Rr][Mm][A-Za-z0-9]{2}$");

        #endregion

        /// <summary>
        /// Checks the logged-in company before any network access, so a test company fails with
        /// AccessViolationException and no service channel is opened. A null company code is sent
        /// as an empty string.
        /// </summary>
        public TxLicense()
        {
            _m_dbData = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA);
            _m_dbCompany = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);

            object isTest;
            using (var sqlConnection = new SqlConnection(_m_dbData.strConnect))
            {
                using (SqlCommand sqlCommand = new SqlCommand("SELECT SY03_TEST from SY03 WHERE SY03_CODE = @companyCode", sqlConnection))
                {
                    sqlCommand.Parameters.AddWithValue("@companyCode", User.strLoggedInCompanyCode ?? "");
                    sqlConnection.Open();
                    isTest = sqlCommand.ExecuteScalar();
                }
            }

            // The cast requires the query to return a bool value for this company.
            if ((bool)isTest)
            {
                throw new AccessViolationException("Test companies cannot use the online license update functionality.");
            }
            using (WebClient webClient = new WebClient())
            {
                string[] trxDomain = new[] { "TRXDOMAIN", "SYNOLIO" };

                // Listed user domains, or the employee flag, select the test URL setting;
                // otherwise the production one is used. The setting names a page whose downloaded
                // text is the real endpoint address.
                string Url = System.Configuration.ConfigurationManager.AppSettings[trxDomain.Contains(Environment.UserDomainName) || User.bMelterenEmployee ? "LicenseTestUrlPage" : "LicenseUrlPage"];

                string strUrl = webClient.DownloadString(Url);

                // A returned address containing "https" gets a WSHttpBinding with transport
                // security; any other address gets a plain BasicHttpBinding.
                ChannelFactory<ITxLicense> f = strUrl.Contains("https")
                    ? new ChannelFactory<ITxLicense>(new WSHttpBinding(SecurityMode.Transport), new EndpointAddress(strUrl))
                    : new ChannelFactory<ITxLicense>(new BasicHttpBinding(), new EndpointAddress(strUrl));

                // The channel lives on after the WebClient is disposed; only the download needed
                // it.
                _licenseService = f.CreateChannel();
            }
        }
        /// <summary>
        /// Reads every TRUXSYS row, rewrites its encoded value in place into readable form, and
        /// appends two synthesized per-company summary rows. Nothing here writes the table back to
        /// the database; it only feeds requests.
        /// </summary>
        private DataTable BuildLicenseTable()
        {
            DataTable licenseKeyTable = _m_dbData.GetDataSet("Select * from TRUXSYS").Tables[0];
            DataTable companiesFromDataTable = _m_dbData.GetDataSet("select sy03_code from sy03").Tables[0];

            string[] strCompanyList = companiesFromDataTable.Rows.Cast<DataRow>().Select(row => row["sy03_code"].ToString()).ToArray();

            // Seeds one placeholder per company. With companies AB and CD, googleKeyValue is
            // "AB0,CD0" and routeModelValue is "ABR0,CDR0"; a company without a matching key keeps
            // its 0 placeholder.
            string googleKeyValue = string.Join("0,", strCompanyList) + "0";
            string routeModelValue = string.Join("R0,", strCompanyList) + "R0";

            foreach (DataRow licRow in licenseKeyTable.Rows)
            {
                string sKeyType = licRow["TRUXSYS_KEY"].ToString();
                string sValue = licRow["TRUXSYS_VALUE"].ToString();

                // Branch order matters: exact date and number key names are tested before the
                // per-company patterns.
                if (_dateKeys.Contains(sKeyType))
                {
                    // Converts the key to an MMyyyy month, then moves to the first of the next
                    // month and back one day. If the conversion yields "032024", the result is
                    // "3/31/2024".
                    licRow["TRUXSYS_VALUE"] = DateTime.ParseExact(DateKey.ConvertDateKeyToDate(sValue), "MMyyyy", null).AddMonths(1).AddDays(-1).ToString("M/d/yyyy");
                }
                else if (_numberkeys.Contains(sKeyType))
                {
                    licRow["TRUXSYS_VALUE"] = DateKey.GetSystemKeyValue(sKeyType, sValue);
                }
                else if (_regexGoogleKey.IsMatch(sKeyType))
                {
                    licRow["TRUXSYS_VALUE"] = DateKey.GetSystemKeyValue(sKeyType, sValue);
                    // The placeholder becomes the code followed by the decoded value, so with a
                    // decoded value of 5, "AB0" becomes "AB5".
                    string companyCode = sKeyType.Substring(2, 2);

                    googleKeyValue = googleKeyValue.Replace(companyCode + "0", companyCode + licRow["TRUXSYS_VALUE"]);
                }
                else if (_regexRouteModelKey.IsMatch(sKeyType))
                {
                    // Here the decoded value replaces the whole "ABR0" entry, with no code prefix
                    // added.
                    licRow["TRUXSYS_VALUE"] = Cryptography.Cryptography.Decode(sValue);
                    string companyCode = sKeyType.Substring(2, 2);
                    routeModelValue = routeModelValue.Replace(companyCode + "R0", licRow["TRUXSYS_VALUE"].ToString());
                }
            }

            // Summary rows are added after the loop so the loop never processes them.
            DataRow newRow = licenseKeyTable.NewRow();

            newRow["TRUXSYS_KEY"] = "MAXTRUCKSGOOGLEMAP";
            newRow["TRUXSYS_VALUE"] = googleKeyValue;
            licenseKeyTable.Rows.Add(newRow);

            DataRow routeModelRow = licenseKeyTable.NewRow();
            routeModelRow["TRUXSYS_KEY"] = "MAXROUTESROUTEMODEL";
            routeModelRow["TRUXSYS_VALUE"] = routeModelValue;
            licenseKeyTable.Rows.Add(routeModelRow);

            return licenseKeyTable;
        }
        /// <summary>
        /// Reads companies whose sy03_db names a database that exists on the server, fetches named
        /// count queries from the service, and runs each query for each company. The result is
        /// keyed by company code.
        /// </summary>
        private Dictionary<string, Company> PopulateCompanyInformation(byte[] encryptedIdentity, byte[] iv)
        {
            Dictionary<string, Company> returnDict = new Dictionary<string, Company>();

            DataTable result = new DataTable();
            // (SY03_HWR/n)&1 isolates one bit: with SY03_HWR = 5 (binary 101), HAULIT = 1, WEIGHIT
            // = 0 and MAINTAINIT = 1. The subquery against master..sysdatabases skips companies
            // whose database is absent.
            string strCompanyInfoSQL = "select \r\n\t                sy03_code,\r\n\t                sy03_name,\r\n\t                sy03_add1,\r\n\t                sy03_add2, \r\n\t                SY03_NAT,\r\n                    SY03_TEST,\r\n\t                (SY03_HWR/4)&1 as SY03_HAULIT,\r\n\t                (SY03_HWR/2)&1 as SY03_WEIGHIT,\r\n\t                (SY03_HWR/1)&1 as SY03_MAINTAINIT,\r\n                    sy03_db\r\n                from \r\n\t                sy03\r\n                where\r\n                    sy03_db in \r\n                (\r\n\t                SELECT \r\n\t\t                name\r\n\t                FROM \r\n\t\t                master..sysdatabases\r\n                )";

            using (var sqlConnection = new SqlConnection(_m_dbData.strConnect))
            {
                using (SqlCommand sqlCommand = new SqlCommand(strCompanyInfoSQL, sqlConnection))
                {
                    using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand))
                    {
                        sqlDataAdapter.Fill(result);
                    }
                }
            }
            // Sends the caller's identity and IV so the service sees the same site identity as in
            // the main request.
            ClientMessage clientMessage = new ClientMessage
            {
                CustomerSiteIdentity = encryptedIdentity,
                IV = iv,
                SqlServerInfo = GetSqlServerInfo()
            };
            // Queries maps a result name to SQL text that may contain @companyDB and @companyCode.
            QueryResponse queryResponse = _licenseService.GetDatabaseQueries(clientMessage);

            // One open connection serves every query for every company.
            using (var sqlConnection = new SqlConnection(_m_dbCompany.strConnect))
            {
                sqlConnection.Open();

                foreach (DataRow dataRow in result.Rows)
                {
                    Dictionary<string, int> companyInformation = new Dictionary<string, int>();

                    foreach (KeyValuePair<string, string> item in queryResponse.Queries)
                    {
                        try
                        {
                            // The database name is substituted as text because SQL parameters
                            // cannot stand for identifiers. The company code is bound as a real
                            // parameter.
                            Regex command = new Regex("@companyDB");
                            using (SqlCommand command2 = new SqlCommand(command.Replace(item.Value, dataRow["sy03_db"].ToString()), sqlConnection))
                            {
                                command2.Parameters.AddWithValue("@companyCode", dataRow["sy03_code"].ToString());
                                // The scalar is cast to int. Any exception, including a null or
                                // non-int result or a failed query, leaves that key out of this
                                // company's dictionary while the other queries still run.
                                companyInformation.Add(item.Key, (int)command2.ExecuteScalar());
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // The address joins the trimmed lines with commas and drops empty ones, so "12
                    // Main" and "" give "12 Main". NAT and TEST are parsed from their
                    // "True"/"False" text.
                    Company company = new Company
                    {
                        CompanyInformaion = companyInformation,
                        CompanyAddress = string.Join(",", new[] { dataRow["SY03_ADD1"].ToString().Trim(), dataRow["sy03_add2"].ToString().Trim() }.Where(s => !string.IsNullOrEmpty(s)).ToArray()),
                        CompanyCode = dataRow["sy03_code"].ToString(),
                        CompanyName = dataRow["sy03_name"].ToString(),
                        NationalCompany = bool.Parse(dataRow["SY03_NAT"].ToString()),
                        TestCompany = bool.Parse(dataRow["SY03_TEST"].ToString()),
                        HaulIT = (int)dataRow["SY03_HAULIT"] > 0,
                        WeightIT = (int)dataRow["SY03_WEIGHIT"] > 0,
                        MaintainIT = (int)dataRow["SY03_MAINTAINIT"] > 0
                    };
                    // Dictionary.Add throws if two SY03 rows share a code.
                    returnDict.Add(company.CompanyCode, company);
                }
            }
            return returnDict;
        }
        /// <summary>
        /// Appends feature letters to the version number from the LICENCE system value. Features 5
        /// (bits 0x01 and 0x04) give "&lt;version&gt; (H/M)". An empty LICENCE value returns the
        /// bare version, and a value with none of the three bits gives " ()".
        /// </summary>
        private string GetVersionString(int iMelterenID)
        {
            string strReturnValue = DBUpdater.sVersionNumber;
            string strDMFeatures = DateKey.RetrieveSystemValue("LICENCE");

            if (strDMFeatures.Length != 0)
            {
                int iDMFeatures = LicenceKey.GetFeatureValueFromLicenseKey(strDMFeatures, iMelterenID.ToString());
                List<string> lstFeatures = new List<string>();
                if ((iDMFeatures & 0x01) == 0x01)
                    lstFeatures.Add("H");

                if ((iDMFeatures & 0x02) == 0x02)
                    lstFeatures.Add("W");

                if ((iDMFeatures & 0x04) == 0x04)
                    lstFeatures.Add("M");
                strReturnValue = strReturnValue + " (" + string.Join("/", lstFeatures.ToArray()) + ")";
            }
            return strReturnValue;
        }
        /// <summary>
        /// Returns one row of SERVERPROPERTY values. ISNULL turns null properties, such as
        /// InstanceName on a default instance, into empty strings.
        /// </summary>
        private SqlServerInfo GetSqlServerInfo()
        {
            DataTable infoTable = new DataTable();
            string strSQL = "SELECT \r\n\t                ISNULL(SERVERPROPERTY('MachineName'),'') as 'MachineName',\r\n\t                ISNULL(SERVERPROPERTY('InstanceName'),'') as 'InstanceName',\r\n\t                ISNULL(SERVERPROPERTY('ServerName'),'') as 'ServerName',\r\n\t                ISNULL(SERVERPROPERTY('ProductVersion'),'') as 'ProductVersion'";
            using (var sqlConnection = new SqlConnection(_m_dbData.strConnect))
            {
                using (SqlCommand sqlCommand = new SqlCommand(strSQL, sqlConnection))
                {
                    using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand))
                    {
                        sqlDataAdapter.Fill(infoTable);
                    }
                }
            }
            return new SqlServerInfo
            {
                MachineName = infoTable.Rows[0]["MachineName"].ToString(),
                InstanceName = infoTable.Rows[0]["InstanceName"].ToString(),
                ServerName = infoTable.Rows[0]["ServerName"].ToString(),
                ProductVersion = infoTable.Rows[0]["ProductVersion"].ToString()
            };
        }
        /// <summary>
        /// Sends current license state to the service, stores each returned key locally with
        /// history, confirms the applied IDs back to the service, and returns newline-separated
        /// descriptions of the non-cancelled keys, or "" when there are none.
        /// </summary>
        public string UpdateLicense()
        {
            TxUser user = new TxUser();
            // Aes is used only to generate a random IV. One IV serves every message of this call
            // and must travel with the identity it encrypted.
            Aes aesCryptoServiceProvider = Aes.Create();
            aesCryptoServiceProvider.GenerateIV();
            byte[] _IV = aesCryptoServiceProvider.IV;
            // The stored site ID must decode to an integer, or int.Parse throws FormatException
            // before anything is sent.
            int iMelterenId = int.Parse(Cryptography.Cryptography.Decode(DateKey.RetrieveSystemValue("ITRUXID")));

            byte[] customerSiteId = Cryptography.Cryptography.EncryptToArray(iMelterenId, _IV);
            DataTable licenseTable = BuildLicenseTable();
            string strVersionNumber = GetVersionString(iMelterenId);

            LicenseUpdateRequest licenseRequest = new LicenseUpdateRequest
            {
                SqlServerInfo = GetSqlServerInfo(),
                CustomerSiteIdentity = customerSiteId,
                LicenseTable = licenseTable,
                ClientVersion = strVersionNumber,
                Companies = PopulateCompanyInformation(customerSiteId, _IV),
                IV = _IV
            };

            // Prepared now but sent only after every returned key has been written locally.
            LicenseUpdateSuccess licenseUpdateSuccess = new LicenseUpdateSuccess
            {
                SqlServerInfo = GetSqlServerInfo(),
                IV = _IV,
                CustomerSiteIdentity = customerSiteId,
                ClientVersion = strVersionNumber,
                UserName = user.LastName + ", " + user.FirstName
            };

            LicenseUpdateResponse response = _licenseService.UpdateLicense(licenseRequest);

            if (response.Keys.Rows.Count > 0)
            {
                using (SqlConnection sqlConnection = new SqlConnection(_m_dbData.strConnect))
                {
                    // One timestamp is shared by all history rows written in this update.
                    DateTime _now = DateTime.Now;

                    sqlConnection.Open();

                    foreach (DataRow row in response.Keys.Rows)
                    {
                        string licenseType = row["LICEKEY_KEYTYPE"].ToString();
                        string licenseMastValue = row["LICEMAST_VALUE"].ToString();
                        string licenseKey = row["LICEMAST_KEY"].ToString();
                        string licenseMastEncodeValue = "";

                        // Reduces the service's date to its month, discarding the day. "3/31/2024"
                        // becomes "032024" before conversion, which matches BuildLicenseTable
                        // expanding date keys to month-end.
                        if (licenseType == "DATE")
                        {
                            string licenseMastValueAsDateKey = DateTime.Parse(licenseMastValue).ToString("MMyyyy");
                            licenseMastEncodeValue = DateKey.ConvertDateToDateKey(licenseMastValueAsDateKey);
                        }
                        else if(_regexRouteModelKey.IsMatch(licenseKey))
                        {
                            licenseMastEncodeValue = Cryptography.Cryptography.Encode(licenseMastValue);
                        }
                        else
                        {
                            DateKey.EncodeSystemAccessValue(licenseKey, licenseMastValue, ref licenseMastEncodeValue);
                        }

                        // Stage 'D' skips the TRUXSYS write. The updlock and serializable hints
                        // hold the key range, so two concurrent runs cannot both insert the same
                        // key. AN, OBC, FM and LI%G keys also set DISPATCH parameter 63 to '130'.
                        // If an active history row exists, a new inactive row is added and all
                        // active rows are cleared. Otherwise an active-free 'A' row is added
                        // unless the stage is 'D'. Any error rolls back and is re-raised, so
                        // ExecuteNonQuery throws and later rows are not applied.
                        string updateString =

@"BEGIN TRY
	                    BEGIN TRANSACTION UpdateClientKey
		                    DECLARE @CANCELLED nchar(1)
		                    SET @CANCELLED = @STAGE
		                    IF NOT @CANCELLED = 'D'
			                    BEGIN
				                    IF exists (select * from TRUXSYS with (updlock,serializable) where TRUXSYS_KEY = @KEY)
					                    BEGIN
						                    UPDATE TRUXSYS set TRUXSYS_VALUE = @ENCODEDVALUE
						                    WHERE TRUXSYS_KEY = @KEY
										    IF(@KEY = 'AN' or @KEY= 'OBC' or @KEY= 'FM' OR @KEY LIKE 'LI%G')
										    BEGIN
										        UPDATE DISPATCH SET VALUE = '130' where Parameter = 63
										    END
					                    END
				                    ELSE
					                    BEGIN
						                    INSERT INTO TRUXSYS
						                    VALUES (@KEY,@ENCODEDVALUE)
										    IF(@KEY = 'AN' or @KEY= 'OBC' or @KEY= 'FM' OR @KEY LIKE 'LI%G')
										    BEGIN
										        UPDATE DISPATCH SET VALUE = '130' where Parameter = 63
										    END
					                    END
			                    END
		                    IF exists (select * from TRUXSYSHIST with (updlock,serializable) where TRUXSYSHIST_KEY = @KEY and TRUXSYSHIST_ACTIVE=1)
			                    BEGIN
                                    insert into TRUXSYSHIST 
										values
										(
											@KEY,
											@USER,
											@DATE,
											@VALUE,
											@ISSUETYPE,
											CASE
												WHEN 
													@CANCELLED = 'D'
												THEN
													'D'
												ELSE
													'A'
											END,
											@NOTE,
											0
										)
				                    UPDATE TRUXSYSHIST
				                    set 
					                    TRUXSYSHIST_ACTIVE = 0
				                    WHERE
					                    TRUXSYSHIST_KEY = @KEY and 
					                    TRUXSYSHIST_ACTIVE=1
			                    END
		                    ELSE
			                    BEGIN
				                    IF NOT @CANCELLED = 'D'
					                    BEGIN
						                    insert into TRUXSYSHIST 
						                    values(@KEY,@USER,@DATE,@VALUE,@ISSUETYPE,'A',@NOTE,0)
					                    END
			                    END
	                    COMMIT TRANSACTION UpdateClientKey
                    END TRY
                    BEGIN CATCH
                        IF @@TRANCOUNT > 0
                            ROLLBACK TRANSACTION UpdateClientKey
	                    DECLARE @ErrorMessage NVARCHAR(MAX);
                        DECLARE @ErrorSeverity INT;
                        DECLARE @ErrorState INT;

                        SELECT 
                            @ErrorMessage = ERROR_MESSAGE(),
                            @ErrorSeverity = ERROR_SEVERITY(),
                            @ErrorState = ERROR_STATE();
                        RAISERROR (@ErrorMessage,@ErrorSeverity, @ErrorState);
                    END CATCH";

                        using (SqlCommand command = new SqlCommand(updateString, sqlConnection))
                        {
                            //Sets the license key to the appropriate value
                            command.Parameters.AddWithValue("@KEY", licenseKey);
                            // The encoded value goes to TRUXSYS and the plain value to history.
                            command.Parameters.AddWithValue("@ENCODEDVALUE", licenseMastEncodeValue);
                            command.Parameters.AddWithValue("@VALUE", licenseMastValue);
                            command.Parameters.AddWithValue("@STAGE", row["LICEMAST_STAGE"].ToString());
                            command.Parameters.AddWithValue("@USER", row["LICEHIST_USER"].ToString());
                            command.Parameters.AddWithValue("@ISSUETYPE", row["LICEMAST_ISSUETYPE"].ToString());
                            command.Parameters.AddWithValue("@NOTE", row["LICEMAST_NOTE"].ToString());
                            command.Parameters.AddWithValue("@DATE", _now);
                            command.ExecuteNonQuery();
                        }
                    }
                }
                // Every returned row ID, including stage 'D' rows, is reported. This point is
                // reached only if every row was written without an exception.
                var idsToDeactivate = (from row in response.Keys.AsEnumerable() select row.Field<int>("LICEMAST_ID"));

                licenseUpdateSuccess.UpdatedKeys = idsToDeactivate.ToArray();
                _licenseService.DeactivateLicense(licenseUpdateSuccess);


                // Skips stage 'D' rows. An LI..G key yields the map-trucks description with its
                // code. An RM key adds " (Plus)" when the value's third character is P or p, for
                // example "Max Routes For Route Modeling (Plus) (AB)". Any other key uses its own
                // dictionary entry.
                EnumerableRowCollection<string> keyDescriptions = from row in response.Keys.AsEnumerable()
                                                                  where row.Field<string>("LICEMAST_STAGE") != "D"
                                                                  select (_regexGoogleKey.IsMatch(row.Field<string>("LICEMAST_KEY")) ? _keyDescriptions["MAXTRUCKSGOOGLEMAP"] + " (" + row.Field<string>("LICEMAST_KEY").Substring(2, 2) + ")" : null) ??
                                                                  (_regexRouteModelKey.IsMatch(row.Field<string>("LICEMAST_KEY")) ? _keyDescriptions["MAXROUTESROUTEMODEL"] +
                                                                    (row.Field<string>("LICEMAST_VALUE")[2].ToString().Equals("P", StringComparison.OrdinalIgnoreCase) ? " (Plus)" : "") +
                                                                    " (" + row.Field<string>("LICEMAST_KEY").Substring(2, 2) + ")" : null) ??
                                                                  _keyDescriptions[row.Field<string>("LICEMAST_KEY")];

                // If every returned row was stage 'D', the method falls through and returns "".
                if (keyDescriptions.ToArray().Any())
                {
                    string updatedKeys = string.Join(Environment.NewLine, keyDescriptions.ToArray());

                    return updatedKeys;
                }
            }
            return "";
        }
        /// <summary>
        /// Asks the service for a new main date key ending monthOffset months after the current
        /// expiry month. Expiry on day 15 of month M with offset 2 requests the last day of month
        /// M+2. An offset of 0 requests the end of the current month, and negative offsets move
        /// earlier.
        /// </summary>
        public bool RequestNewDatekey(int monthOffset, string customerNote)
        {
            TxUser user = new TxUser();
            DataTable licenseTable = BuildLicenseTable();
            Aes aesCryptoServiceProvider = Aes.Create();
            aesCryptoServiceProvider.GenerateIV();
            byte[] _IV = aesCryptoServiceProvider.IV;
            int iMelterenId = int.Parse(Cryptography.Cryptography.Decode(DateKey.RetrieveSystemValue("ITRUXID")));
            byte[] customerSiteId = Cryptography.Cryptography.EncryptToArray(iMelterenId, _IV);
            string strVersionNumber = GetVersionString(iMelterenId);
            
            DateTime dtExpiryDate = DateKey.GetExpiryDate();
            DateTime dtExpiryMonth = new DateTime(dtExpiryDate.Year, dtExpiryDate.Month, 1);
            DateTime dtNewLicenseMonth = dtExpiryMonth.AddMonths(monthOffset);
            DateTime dtNewExpiryDate = dtNewLicenseMonth.AddMonths(1).AddDays(-1);
            
            LicenseRequest licenseRequest = new LicenseRequest
            {
                SqlServerInfo = GetSqlServerInfo(),
                LicenseTable = licenseTable,
                Companies = PopulateCompanyInformation(customerSiteId, _IV),
                ClientVersion = strVersionNumber,
                UserName = user.LastName + ", " + user.FirstName,
                IV = _IV,
                CustomerSiteIdentity = customerSiteId,
                LicenseKeyValue = dtNewExpiryDate.ToString("M/d/yyyy"),
                CustomerNote = customerNote,
                LicenseType = "DATEKEY"
            };

            // On acceptance, records the pending request in history with stage 'R', issue type
            // 'pull' and active flag 1. Quotes are doubled because the values are concatenated
            // into SQL text.
            if (_licenseService.RequestNewLicense(licenseRequest))
            {
                _m_dbData.InsertRecord("TRUXSYSHIST", "TRUXSYSHIST_KEY,TRUXSYSHIST_USER,TRUXSYSHIST_DATE,TRUXSYSHIST_VALUE,TRUXSYSHIST_ISSUETYPE,TRUXSYSHIST_STAGE,TRUXSYSHIST_NOTE,TRUXSYSHIST_ACTIVE", "'DATEKEY', '" + licenseRequest.UserName.Replace("'", "''") + "',GETDATE(),'" + licenseRequest.LicenseKeyValue.Replace("'", "''") + "','pull','R','" + licenseRequest.CustomerNote.Replace("'", "''") + "',1");
                return true;
            }
            return false;
        }

        #region IDisposable Implementation

        /// <summary>
        /// Standard dispose pattern; suppressing finalization is harmless here because no finalizer
        /// is declared.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closes the service channel on the first call only; the _disposed flag makes later calls
        /// return at once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                ((IClientChannel)_licenseService).Close();
            }

            _disposed = true;
        }

        #endregion
    }
}
