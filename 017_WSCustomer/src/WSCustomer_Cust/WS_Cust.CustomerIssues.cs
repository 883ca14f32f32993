/*
 * Creates customer issue (service call) records and serves two lookups used while filling one in:
 * candidate routes and the sequence or log numbers for a customer, site and service on a date.
 * Each web method checks authorization, calls InitalizeCompDB with the login company, and then
 * opens its own SQL connections from db_Company.strConnect. CreateCustomerIssue validates its
 * input in two stages: first the arguments alone, then lookups against code and schedule tables.
 * Only after that does it run one transactional batch that draws a call number and writes the
 * issue and its first log row. Database and conversion errors are rethrown to the caller as SOAP
 * client faults carrying the original message.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Transactions;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;



using System.Net.Mail;


using System.Data.Sql;

using System.Xml.Serialization;


using TxWebService.TxWebBase;

namespace WSCustomer.WSCustomer_Cust
{
	public partial class WS_Cust : TxWebBase {
        /// <summary>
        /// Returns the new call number. All inputs arrive as strings and are converted just before
        /// use. A null optional argument becomes SQL NULL, while the customer number and the
        /// comment must be present. Validation failures are thrown as client faults before any row
        /// is written.
        /// </summary>
        [WebMethod(Description = @" 
        <summary>Create Customer Issue
        </summary>
        <param name='sLoginComp'>login company code [2 characters].</param>
        <param name='customerNumber'>Customer Number. [int]</param>
        <param name='siteNumber'>Site Number. [int]</param>
        <param name='serviceNumber'>Service Number. [int]</param>
        <param name='customerName'>Customer Name. [max 40 characters]</param>
        <param name='callerName'>Caller Name. [max 40 characters]</param>
        <param name='callProblem'>Call Problem. [ntext]</param>
        <param name='callType'>Call Type Code. [max 2 characters]</param>
        <param name='urgency'>Urgency Code. [max 2 characters]</param>
        <param name='comment'>Comment. [max 40 characters]</param>
        <param name='promiseDate'>Promise Date. [smalldatetime]</param>
        <param name='phoneNumber'>Telephone Number. [max 10 characters]</param>
        <param name='scheduledCall'>Call Scheduled. [int]</param>
        <returns>Call Number for the created customer issue</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public int CreateCustomerIssue(string sLoginComp, string customerNumber, string siteNumber, string serviceNumber, string customerName, string callerName, string callProblem, string callType, string urgency, string comment, string promiseDate, string phoneNumber, string scheduledCall)
        {
            // The authorization gate runs before any argument is read or any database is touched,
            // so an unauthorized caller learns nothing about input errors.
            if (IsAuthorized("~~") == false)
			{
                throw new SoapException("Unauthorized Access", SoapException.ClientFaultCode);
			}
			
			//validation
            if ((phoneNumber != null && _regexPhoneNumber.IsMatch(phoneNumber) == false))
            {
                // The phone format is only checked when a number is supplied. Null skips the
                // check, but an empty string is still tested against the shared pattern.
                throw new SoapException("Invalid Phone Number Format", SoapException.ClientFaultCode);
            }

            // A null, empty or whitespace-only customer number is rejected here. Whether it is
            // numeric is only found out later, when Convert.ToInt32 parses it.
            if ((customerNumber == null) || (string.IsNullOrEmpty(customerNumber.Trim())))
            {
                throw new SoapException("Customer Number is Required.", SoapException.ClientFaultCode);
            }

            // The comment is sent as @SC01_CMNT with no NULL fallback, so this check keeps that
            // column from receiving a blank value. Callers see it reported as the subject.
            if ((comment == null) || (string.IsNullOrEmpty(comment.Trim())))
            {
                throw new SoapException("Subject is required.", SoapException.ClientFaultCode);
            }

            // This must run before either connection below is built, because both read
            // db_Company.strConnect.
            InitalizeCompDB(sLoginComp);

            // The lookup checks use their own connection, which is closed before the insert
            // connection opens. The checks and the insert therefore do not share a transaction.
            using (SqlConnection sqlConn = new SqlConnection(this.db_Company.strConnect))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = sqlConn;
                    // Opened once and reused by up to three lookup queries on the same command
                    // object.
                    cmd.Connection.Open();

                    // A call type is accepted only if a matching code row in CD18 is flagged
                    // active. A missing code and an inactive code both give a count of 0.
                    cmd.CommandText = "select count(*) from CD18 where CD18_ACTIVE = 1 and cd18_code = @CODE";
                    cmd.Parameters.AddWithValue("@CODE", (object)callType);
                    // The null test comes first, so a parameter holding a null value is never
                    // executed. COUNT(*) comes back as an int, which makes the direct cast valid.
                    if (callType != null && (int)cmd.ExecuteScalar() < 1)
                    {
                        throw new SoapException("Cannot select inactive Call Type.", SoapException.ClientFaultCode);
                    }

                    // Cleared because the urgency query reuses the parameter name @CODE, and
                    // adding it twice to one command would fail.
                    cmd.Parameters.Clear();


                    cmd.CommandText = "select count(*) from CD19 where CD19_ACTIVE = 1 and cd19_code = @CODE";
                    cmd.Parameters.AddWithValue("@CODE", (object)urgency);
                    // Same rule as the call type, applied to urgency codes in CD19. A null urgency
                    // skips the lookup and is later stored as NULL.
                    if (urgency != null && (int)cmd.ExecuteScalar() < 1)
                    {
                        throw new SoapException("Cannot select inactive Urgency Code.", SoapException.ClientFaultCode);
                    }

                    // The scheduled call is only verified when one is given. Otherwise
                    // @SC01_SCHEDULEDCALL is stored as NULL.
                    if (scheduledCall != null)
                    {
                        // Removes the @CODE parameter left by the urgency lookup before the
                        // schedule query adds its own four parameters.
                        cmd.Parameters.Clear();
                        // Looks for the log id in SM01, RM03 and RM03U, each limited to the same
                        // customer, site and service. A NULL site or service matches only rows
                        // where that column is also NULL. Every branch returns the value equal to
                        // @LOGID, and UNION drops duplicates, so the count is 0 or 1.
                        cmd.CommandText = @"SELECT 
	                    COUNT(*) 
                    FROM
                    (
	                    SELECT 
		                    SM01_LOGID 
	                    from 
		                    SM01 
	                    where 
		                    SM01_LOGID = @LOGID and 
		                    SM01_CUST = @CUST and 
		                    ((SM01_SITE is null and @SITE IS NULL) or SM01_SITE = @SITE) and 
		                    ((SM01_SERV is null and @SERV IS NULL) or SM01_SERV = @SERV) 
	                    UNION
	                    SELECT 
		                    RM03_LOGID 
	                    from 
		                    RM03 
	                    where 
		                    RM03_LOGID = @LOGID and 
		                    RM03_CUST = @CUST and 
		                    ((RM03_SITE is null and @SITE IS NULL) or RM03_SITE = @SITE) and 
		                    ((RM03_SERV is null and @SERV IS NULL) or RM03_SERV = @SERV) 
	                    UNION
	                    SELECT 
		                    RM03U_LOGID 
	                    from 
		                    RM03U 
	                    where 
		                    RM03U_LOGID = @LOGID and 
		                    RM03U_CUST = @CUST and 
		                    ((RM03U_SITE is null and @SITE IS NULL) or RM03U_SITE = @SITE) and 
		                    ((RM03U_SERV is null and @SERV IS NULL) or RM03U_SERV = @SERV) 
                    ) LOGIDS";
                        cmd.Parameters.AddWithValue("@LOGID", Convert.ToInt32(scheduledCall));
                        cmd.Parameters.AddWithValue("@CUST", Convert.ToInt32(customerNumber));
                        // SqlInt32.Null sends SQL NULL rather than leaving the parameter out. For
                        // example, with siteNumber null, only rows whose SM01_SITE, RM03_SITE or
                        // RM03U_SITE is NULL satisfy the site test.
                        cmd.Parameters.AddWithValue("@SITE", (siteNumber != null ? (SqlInt32)Convert.ToInt32(siteNumber) : SqlInt32.Null));
                        cmd.Parameters.AddWithValue("@SERV", (serviceNumber != null ? (SqlInt32)Convert.ToInt32(serviceNumber) : SqlInt32.Null));

                        // A count of 0 means no schedule table has this log id for the given
                        // customer, site and service.
                        if ((int)cmd.ExecuteScalar() < 1)
                        {
                            throw new SoapException("Invalid Scheduled Call.", SoapException.ClientFaultCode);
                        }
                    }
                }
            }


            // Only assigned inside the try. Every failure path throws, so the return below is
            // reached only after a successful insert.
            int sc01_call;
			try{
				using(SqlConnection sqlConn= new SqlConnection(this.db_Company.strConnect))
				{
					// The batch is all-or-nothing: it draws a number, inserts the issue and its
					// log row, and commits. The UPDATE raises SY00_LAST for the SERVCALL row, and
					// OUTPUT deleted.SY00_LAST captures the value from before the increment. For
					// example, if the counter was 500, it becomes 501 and 500 is proposed. If SC01
					// already holds the proposed call number, GOTO START draws again. SC01_DREC
					// and the log timestamp come from GETDATE() on the server. The batch ends by
					// selecting the call number, which becomes the scalar result.
					using(SqlCommand cmd = new SqlCommand("BEGIN TRY\r\n" +
			                "	                " +
                            "BEGIN TRANSACTION AddCustomerIssue\r\n" +
			                "		                " +
                            "DECLARE @ID Table(id int)\r\n" +
			                "		                " +
                            "DECLARE @SC01_CALL INT\r\n" +
			                "\r\n" +
			                "		                " +
                            "START:\r\n" +
			                "		" +
                            "\r\n" +
			                "			                " +
                            "UPDATE \r\n" +
			                "			\t\t                " +
                            "SY00  \r\n" +
			                "			                " +
                            "SET \r\n" +
			                "			\t\t                " +
                            "SY00_LAST = (SELECT SY00_LAST FROM SY00 WHERE SY00_TYPE = 'SERVCALL') + 1\r\n" +
			                "			                " +
                            "OUTPUT \r\n" +
			                "			\t\t                " +
                            "deleted.SY00_LAST\r\n" +
			                "			                " +
                            "INTO \r\n" +
			                "			\t\t                " +
                            "@ID\r\n" +
			                "			                " +
                            "WHERE SY00_TYPE = 'SERVCALL'\r\n" +
			                "\r\n" +
			                "			                " +
                            "SELECT @SC01_CALL = id from @ID\r\n" +
			                "\r\n" +
			                "		                " +
                            "IF((SELECT COUNT(*) FROM SC01 WHERE SC01_CALL = @SC01_CALL) > 0) GOTO START\r\n" +
			                "\r\n" +
			                "		                " +
                            "INSERT INTO sc01  \r\n" +
			                "		                " +
                            "(   \r\n" +
			                "			                " +
                            "SC01_CALL,\r\n" +
			                "			                " +
                            "SC01_CUST, \r\n" +
			                "			                " +
                            "SC01_SITE, \r\n" +
			                "			                " +
                            "SC01_SERV, \r\n" +
			                "			                " +
                            "SC01_MISC, \r\n" +
			                "			                " +
                            "SC01_NAME, \r\n" +
			                "			                " +
                            "SC01_DREC, \r\n" +
			                "			                " +
                            "SC01_UREC,  \r\n" +
			                "			                " +
                            "SC01_PROB, \r\n" +
			                "			                " +
                            "SC01_TYPE, \r\n" +
			                "			                " +
                            "SC01_URGN, \r\n" +
			                "			                " +
                            "SC01_CMNT, \r\n" +
			                "			                " +
                            "SC01_PDTE, \r\n" +
                            "			                " +
                            "SC01_PHON,\r\n" +
			                "			                " +
                            "SC01_SCHEDULEDCALL  \r\n" +
			                "		                " +
                            ")  \r\n" +
			                "		                " +
                            "VALUES  \r\n" +
			                "		                " +
                            "( \r\n" +
			                "			                " +
                            "@SC01_CALL,\r\n" +
			                "			                " +
                            "@SC01_CUST, \r\n" +
			                "			                " +
                            "@SC01_SITE, \r\n" +
			                "			                " +
                            "@SC01_SERV, \r\n" +
			                "			                " +
                            "@SC01_MISC, \r\n" +
			                "			                " +
                            "@SC01_NAME, \r\n" +
			                "			                " +
                            "GETDATE(), \r\n" +
			                "			                " +
                            "@SC01_UREC,  \r\n" +
			                "			                " +
                            "@SC01_PROB, \r\n" +
			                "			                " +
                            "@SC01_TYPE, \r\n" +
			                "			                " +
                            "@SC01_URGN, \r\n" +
			                "			                " +
                            "@SC01_CMNT, \r\n" +
			                "			                " +
                            "@SC01_PDTE, \r\n" +
                            "			                " +
                            "@SC01_PHON,\r\n" +
			                "			                " +
                            "@SC01_SCHEDULEDCALL  \r\n" +
			                "		                " +
                            ")\r\n" +
			                "\r\n" +
			                "		                " +
                            "INSERT INTO sc02 \r\n" +
			                "		                " +
                            "VALUES \r\n" +
			                "		                " +
                            "( \r\n" +
			                "			                " +
                            "@SC01_CALL,\r\n" +
			                "			                " +
                            "GETDATE(), \r\n" +
			                "			                " +
                            "@SC02_USER,\r\n" +
			                "			                " +
                            "'The customer issue was created.',\r\n" +
			                "			                " +
                            "1\r\n" +
			                "		                " +
                            ")\r\n" +
			                "\r\n" +
			                "		                " +
                            "SELECT @SC01_CALL\r\n" +
			                "	                " +
                            "COMMIT TRANSACTION AddCustomerIssue\r\n" +
			                "                " +
                            "END TRY\r\n" +
			                "                " +
                            "BEGIN CATCH\r\n" +
			                "                    " +
                            "IF @@TRANCOUNT > 0\r\n" +
			                "                        " +
                            "ROLLBACK TRANSACTION AddCustomerIssue\r\n" +
			                "	                " +
                            "DECLARE @ErrorMessage NVARCHAR(MAX);\r\n" +
			                "                    " +
                            "DECLARE @ErrorSeverity INT;\r\n" +
			                "                    " +
                            "DECLARE @ErrorState INT;\r\n" +
			                "\r\n" +
			                "                    " +
                            "SELECT \r\n" +
			                "                        " +
                            "@ErrorMessage = ERROR_MESSAGE(),\r\n" +
			                "                        " +
                            "@ErrorSeverity = ERROR_SEVERITY(),\r\n" +
			                "                        " +
                            "@ErrorState = ERROR_STATE();\r\n" +
			                "                    " +
                            "RAISERROR (@ErrorMessage,@ErrorSeverity, @ErrorState);\r\n" +
			                "                " +
                            "END CATCH", sqlConn))
					{
						// Convert.ToInt32 runs inside the try, so a non-numeric customer number
						// becomes a client fault with the conversion message.
						cmd.Parameters.AddWithValue("@SC01_CUST", (object)Convert.ToInt32(customerNumber));
						// Each optional field follows the same pattern: a typed value when
						// supplied, otherwise the matching Sql*.Null, so the column receives NULL.
						cmd.Parameters.AddWithValue("@SC01_SITE", (siteNumber != null ? (SqlInt32)Convert.ToInt32(siteNumber) : SqlInt32.Null));
						cmd.Parameters.AddWithValue("@SC01_SERV", (serviceNumber != null ? (SqlInt32)Convert.ToInt32(serviceNumber) : SqlInt32.Null));
						cmd.Parameters.AddWithValue("@SC01_MISC", (customerName != null ? (SqlString)(customerName) : SqlString.Null));
						cmd.Parameters.AddWithValue("@SC01_NAME", (callerName != null ? (SqlString)(callerName) : SqlString.Null));
						cmd.Parameters.AddWithValue("@SC01_UREC", (object)MelveZo.User.strUserId);
						cmd.Parameters.AddWithValue("@SC01_PROB", (callProblem != null ? (SqlString)(callProblem) : SqlString.Null));
						cmd.Parameters.AddWithValue("@SC01_TYPE", (callType != null ? (SqlString)(callType) : SqlString.Null));
						cmd.Parameters.AddWithValue("@SC01_URGN", (urgency != null ? (SqlString)(urgency) : SqlString.Null));
						cmd.Parameters.AddWithValue("@SC01_CMNT", (object)comment);
						// The promise date is parsed by Convert.ToDateTime using the server's
						// current culture. A value SQL Server's datetime range cannot hold fails
						// on conversion to SqlDateTime, inside the try.
						cmd.Parameters.AddWithValue("@SC01_PDTE", (promiseDate != null ? (SqlDateTime)Convert.ToDateTime(promiseDate) : SqlDateTime.Null));
						cmd.Parameters.AddWithValue("@SC01_PHON", (phoneNumber != null ? (SqlString)(phoneNumber) : SqlString.Null));
						// This is the same log id checked against the schedule tables above,
						// stored as an integer.
						cmd.Parameters.AddWithValue("@SC01_SCHEDULEDCALL", (scheduledCall != null ? (SqlInt32)Convert.ToInt32(scheduledCall) : SqlInt32.Null));
						cmd.Parameters.AddWithValue("@SC02_USER", (object)MelveZo.User.strUserId);

						// Opened only after every parameter is added. ExecuteScalar needs an open
						// connection and does not open one itself.
						cmd.Connection.Open();
                        // ExecuteScalar returns the first column of the first row, here the final
                        // SELECT @SC01_CALL. Convert.ToInt32 turns that object into the returned
                        // call number.
                        sc01_call = Convert.ToInt32(cmd.ExecuteScalar());
                    }
				}
			}
			catch(Exception e) {
				// Every failure in the insert stage is reported as a client fault with the
				// underlying message. This includes the SQL error re-raised by the batch's CATCH
				// block after its rollback, and parse errors.
				throw new SoapException(e.Message, SoapException.ClientFaultCode);
			}

            // The call number drawn and inserted by the batch.
            return sc01_call;
        }

        /// <summary>
        /// Returns a DataTable named Routes with SrcTbl, ROUTE and RM01_FULLDESC. With full
        /// parameters it lists the routes scheduled on the date. Otherwise it runs a query with the
        /// same three column names, so the caller always gets the same layout.
        /// </summary>
        [WebMethod(Description = @" 
        <summary>
        Get Customer Issue Routes for new customer issue.
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='customerNumber'>Customer Number [int]</param>
        <param name='siteNumber'>Site Number [int]</param>
        <param name='serviceNumber'>Service Number [int]</param>
        <param name='routeDate'>Scheduled Date [smalldatetime]</param>
        <returns>Returns listing of Routes
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>SrcTbl</term><description>Source of Route information</description></item> 
        <item><term>ROUTE</term><description>Route Number</description></item> 
        <item><term>RM01_FULLDESC</term><description>Route Description</description></item>
        </list></returns>")]//[Description string]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]//[SOAP Header object]
        public DataTable GetCustomerIssueRoutes(string sLoginComp, string customerNumber, string siteNumber, string serviceNumber, string routeDate)
        {
            // Same authorization gate as issue creation, checked before any database work.
            if (IsAuthorized("~~") == false)
            {
                throw new SoapException("Unauthorized Access", SoapException.ClientFaultCode);
            }

            // Must precede building the connection below, which reads db_Company.strConnect.
            InitalizeCompDB(sLoginComp);

            // The table name "Routes" labels the DataTable returned to SOAP callers.
            DataTable dtInfo = new DataTable("Routes");

            try
            {
                using (SqlConnection sqlConn = new SqlConnection(this.db_Company.strConnect))
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        // The adapter is created around the command before that command has text
                        // or a connection. Both are set below, before Fill runs.
                        using (SqlDataAdapter da = new SqlDataAdapter(command))
                        {
                            // The full query runs only with a non-empty date and positive
                            // customer, site and service numbers. For example, siteNumber "0" or a
                            // null serviceNumber falls to the else branch. The null checks come
                            // before each Convert.ToInt32, and a non-numeric value throws inside
                            // the try.
                            if (!string.IsNullOrEmpty(routeDate) && customerNumber != null && Convert.ToInt32(customerNumber) > 0 && siteNumber != null && Convert.ToInt32(siteNumber) > 0 && serviceNumber != null && Convert.ToInt32(serviceNumber) > 0)
                            {
                                // Gathers the routes scheduled for this customer, site, service
                                // and date from RM03 and SM01. A matching RM03u row adds one entry
                                // with a NULL route, shown as 'Unassigned'. UNION removes repeated
                                // source and route pairs. The left join adds the route
                                // description, so route 12 with description North reads "12 -
                                // North".
                                command.CommandText = @"select 
	                            SrcTbl, 
	                            [ROUTE], 
	                            case 
		                            when 
			                            [ROUTE] is not null 
		                            then 
			                            cast([ROUTE] as varchar) + ' - ' + RM01_DESC 
		                            else 
			                            'Unassigned' 
	                            end as RM01_FULLDESC
                            from
                            ( 
	                            select 
		                            'RM03' as SrcTbl, 
		                            RM03_ROUT as [ROUTE]
	                            from 
		                            RM03
	                            where 
		                            RM03_CUST = @CUST and 
		                            RM03_SITE = @SITE and 
		                            RM03_SERV = @SERV and 
		                            RM03_DATE = @DATE
	                            union
	                            select 
		                            'RM03u' as SrcTbl, 
		                            null as [ROUTE]
	                            from 
		                            RM03u
	                            where 
		                            RM03u_CUST = @CUST and 
		                            RM03u_SITE = @SITE and 
		                            RM03u_SERV = @SERV and 
		                            RM03u_DATE = @DATE
	                            union
	                            select 
		                            'SM01' as SrcTbl, 
		                            SM01_ROUT as [ROUTE]
	                            from 
		                            SM01
	                            where 
		                            SM01_CUST = @CUST and 
		                            SM01_SITE = @SITE and 
		                            SM01_SERV = @SERV and 
		                            SM01_DATE = @DATE
                            ) R 
                            left outer join RM01 on [ROUTE] = RM01_NUMB
                            order by 
	                            [ROUTE]";

                                // These values are known to be non-null and positive because of
                                // the condition above, so no SqlInt32.Null fallback is needed
                                // here.
                                command.Parameters.AddWithValue("@CUST", Convert.ToInt32(customerNumber));
                                command.Parameters.AddWithValue("@SITE", Convert.ToInt32(siteNumber));
                                command.Parameters.AddWithValue("@SERV", Convert.ToInt32(serviceNumber));
                                // The date is parsed with the server's current culture and must
                                // equal the stored RM03, RM03u or SM01 date exactly.
                                command.Parameters.AddWithValue("@DATE", Convert.ToDateTime(routeDate));
                            }
                            else
                            {
                                // With incomplete parameters, RM01 is queried filtered on
                                // RM01_NUMB < 0 under the same column names as the full query.
                                command.CommandText = @"select 
	                            null as SrcTbl, 
	                            RM01_NUMB as [ROUTE], 
	                            RM01_DESC as RM01_FULLDESC 
                            from 
	                            RM01 
                            where 
	                            RM01_NUMB < 0";
                            }

                            // The connection is attached only after the query text is chosen, and
                            // is opened before Fill.
                            command.Connection = sqlConn;
                            command.Connection.Open();

                            // Fill uses the already open connection and loads whatever rows the
                            // chosen query returns into dtInfo.
                            da.Fill(dtInfo);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Conversion, connection and SQL errors are all returned as client faults carrying
                // the original message.
                throw new SoapException(e.Message, SoapException.ClientFaultCode);
            }

            // May hold zero rows. The columns are still present.
            return dtInfo;
        }
        /// <summary>
        /// Returns a DataTable named Sequence with RTE_DTE, SEQU and LOGID. The source table must
        /// be RM03, RM03U or SM01. An empty or null source table returns a table of the same shape
        /// from an RM03 query filtered on RM03_CUST &lt; 0.
        /// </summary>
        [WebMethod(Description = @" 
        <summary>
        Get Customer Issue Sequence Numbers
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sourceTable'>Source Table Name [string]</param>
        <param name='customerNumber'>Customer Number [int]</param>
        <param name='siteNumber'>Site Number [int]</param>
        <param name='serviceNumber'>Service Number [int]</param>
        <param name='routeDate'>Scheduled Date [smalldatetime]</param>
        <returns>Returns Sequence Numbers
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>RTE_DTE</term><description>Scheduled Date</description></item> 
        <item><term>SEQU</term><description>Sequence / Call Number</description></item> 
        <item><term>LOGID</term><description>Log ID</description></item> 
        </list></returns>")]//[Description string]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]//[SOAP Header object]
        public DataTable GetCustomerIssueSequenceNumbers(string sLoginComp, string sourceTable, string customerNumber, string siteNumber, string serviceNumber, string routeDate)
        {
            if (IsAuthorized("~~") == false)
            {
                throw new SoapException("Unauthorized Access", SoapException.ClientFaultCode);
            }

            // Must run before the connections below, which read db_Company.strConnect.
            InitalizeCompDB(sLoginComp);

            DataTable dtInfo = new DataTable("Sequence");

            // A null or empty source table skips validation and takes the fallback query in the
            // else branch.
            if (!string.IsNullOrEmpty(sourceTable))
            {
                // The comparison ignores case, so "rm03" passes. That same casing is later pasted
                // into the SQL text.
                if (!(sourceTable.Equals("RM03", StringComparison.OrdinalIgnoreCase) ||
                      sourceTable.Equals("RM03U", StringComparison.OrdinalIgnoreCase) ||
                      sourceTable.Equals("SM01", StringComparison.OrdinalIgnoreCase)))
                {
                    // Thrown outside the try below, so it reaches the caller directly without
                    // rewrapping.
                    throw new SoapException("Invalid source table.", SoapException.ClientFaultCode);
                }

                try
                {
                    using (SqlConnection sqlConn = new SqlConnection(this.db_Company.strConnect))
                    {
                        // Confirms that the named table exists in the company database before its
                        // name is used to build the query.
                        using (SqlCommand command = new SqlCommand("select count(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME = @TABLE", sqlConn))
                        {
                            using (SqlDataAdapter da = new SqlDataAdapter(command))
                            {
                                command.Parameters.AddWithValue("@TABLE", sourceTable);
                                command.Connection.Open();
                                if ((int)command.ExecuteScalar() < 1)
                                {
                                    // Thrown inside the try, so the catch below catches it and
                                    // throws a new client fault with the same message.
                                    throw new SoapException("Source table does not exist.", SoapException.ClientFaultCode);
                                }

                                // Removes @TABLE before the command is reused for the data query.
                                command.Parameters.Clear();

                                // Replace substitutes the table name for every "@SOURCETABLE"
                                // prefix, including the inserted SEQU placeholder. For sourceTable
                                // "SM01", @SOURCETABLE_DATE becomes SM01_DATE and "from
                                // @SOURCETABLE" becomes "from SM01". For RM03U, SEQU is the
                                // literal null, so no RM03U sequence column is referenced. A NULL
                                // parameter matches rows whose column is also NULL.
                                command.CommandText = @"select 
	                        @SOURCETABLE_DATE as RTE_DTE,
	                        " + (sourceTable.Equals("RM03U", StringComparison.OrdinalIgnoreCase) ? "null" : "@SOURCETABLE_SEQU") + @" as SEQU, 
	                        @SOURCETABLE_LOGID as LOGID 
                        from 
	                        @SOURCETABLE 
                        where 
	                        ((@SOURCETABLE_DATE is null and @DATE is null) or @SOURCETABLE_DATE = @DATE) and 
	                        ((@SOURCETABLE_CUST is null and @CUST is null) or @SOURCETABLE_CUST = @CUST) and 
	                        ((@SOURCETABLE_SITE is null and @SITE is null) or @SOURCETABLE_SITE = @SITE) and 
	                        ((@SOURCETABLE_SERV is null and @SERV is null) or @SOURCETABLE_SERV = @SERV)".Replace("@SOURCETABLE", sourceTable);

                                // Each filter accepts null, which becomes SQL NULL and selects
                                // rows where that column is NULL, instead of ignoring the filter.
                                command.Parameters.AddWithValue("@CUST", (customerNumber != null ? (SqlInt32)Convert.ToInt32(customerNumber) : SqlInt32.Null));
                                command.Parameters.AddWithValue("@SITE", (siteNumber != null ? (SqlInt32)Convert.ToInt32(siteNumber) : SqlInt32.Null));
                                command.Parameters.AddWithValue("@SERV", (serviceNumber != null ? (SqlInt32)Convert.ToInt32(serviceNumber) : SqlInt32.Null));
                                // When supplied, the date is parsed with Convert.ToDateTime under
                                // the current culture.
                                command.Parameters.AddWithValue("@DATE", (routeDate != null ? (SqlDateTime)Convert.ToDateTime(routeDate) : SqlDateTime.Null));

                                // Fill runs the rebuilt query on the connection the existence
                                // check already opened.
                                da.Fill(dtInfo);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Every error inside this block reaches the caller as a client fault with the
                    // original message, including the re-thrown "Source table does not exist."
                    throw new SoapException(e.Message, SoapException.ClientFaultCode);
                }
            }
            else
            {
                try
                {
                    using (SqlConnection sqlConn = new SqlConnection(this.db_Company.strConnect))
                    {
                        // Used when no source table is named. The query has RM03 date, sequence
                        // and log id columns under the same names as the main query, filtered on
                        // RM03_CUST < 0.
                        using (SqlCommand command = new SqlCommand(@"select 
	                    RM03_DATE as RTE_DTE, 
	                    RM03_SEQU as SEQU, 
	                    RM03_LOGID as LOGID 
                    from 
	                    RM03 
                    where 
	                    RM03_CUST < 0 ", sqlConn))
                        {
                            using (SqlDataAdapter da = new SqlDataAdapter(command))
                            {
                                command.Connection.Open();

                                da.Fill(dtInfo);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // As in the main branch, connection and SQL errors become client faults with
                    // their own message.
                    throw new SoapException(e.Message, SoapException.ClientFaultCode);
                }
            }
            // Returned for both branches, possibly with no rows but always with RTE_DTE, SEQU and
            // LOGID columns.
            return dtInfo;
        }
    }
}
