/*
 * Stores a contact for a customer or for one of the customer's sites in a SQL Server database.
 * AssignToCustomer inserts a new CC01 row along with its EN01 subscription rows. UpdateContact
 * rewrites an existing CC01 row and replaces its EN01 rows. MakePrimary points the customer's CM03
 * row, or the site's CM04 row, at the contact. Callers fill the string properties and call
 * SetDBConnection first, because all three write methods throw ArgumentException when no
 * connection string is set. MakePrimary reads the contact, customer and site numbers that
 * AssignToCustomer stores in the instance, so it relies on that call having run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Data.SqlTypes;
using System.Data;
using MelveZo;
using MelveZo.TxLogging;

namespace WSCustomer
{
    /// <summary>
    /// Carries every value as a string, because the properties are parsed only when a write method
    /// builds its SQL parameters. Input that does not parse therefore fails at write time, not when
    /// the property is set.
    /// </summary>
    public class Contact
    {
        /// <summary>
        /// A phone extension must be one or more digits and nothing else. For example, "204"
        /// passes, while "x204" or "2 04" fail.
        /// </summary>
        private readonly Regex _regexPhoneExtension = new Regex("^\\d+$");
        /// <summary>
        /// Phone, fax and mobile numbers must be exactly ten digits with no separators. For
        /// example, "5551234567" passes, while "555-123-4567" and "555123456" fail.
        /// </summary>
        private readonly Regex _regexPhoneNumber = new Regex("^\\d{10}$");

        /// <summary>
        /// Stays null until the constructor, the ContactNumber setter or AssignToCustomer gives it
        /// a value. After a failed insert it holds 0.
        /// </summary>
        private int? _contactNumber;
        private int? _customerNumber;
        /// <summary>
        /// Holds the site passed to AssignToCustomer, including its default of -1. Any value of 0
        /// or less makes MakePrimary update CM03 and not CM04.
        /// </summary>
        private int? _siteNumber;
        /// <summary>
        /// A connection string, not an open connection. Each method opens and disposes its own
        /// SqlConnection from it.
        /// </summary>
        private string _dbConnection;

        public Contact() { }
        /// <summary>
        /// Use this constructor for a contact that already exists, so UpdateContact can find its
        /// CC01 row by number.
        /// </summary>
        public Contact(int contactNumber)
        {
            _contactNumber = contactNumber;
        }

        /// <summary>
        /// The getter returns an empty string while the number is null, because a null int? renders
        /// as "". The setter uses int.Parse, so a non-numeric value such as "abc" throws
        /// FormatException.
        /// </summary>
        public string ContactNumber
        {
            get { return _contactNumber.ToString(); }
            set { _contactNumber = int.Parse(value); }
        }
        public string Salutation { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Title { get; set; }
        public string PhoneNumber { get; set; }
        public string FaxNumber { get; set; }
        public string MobileNumber { get; set; }
        public string EmailAddress { get; set; }
        public string Note { get; set; }
        public string PhoneExtension { get; set; }

        /// <summary>
        /// AssignToCustomer reads this with Convert.ToBoolean, so "true" and "false" are accepted
        /// and null is stored as false. UpdateContact does not write it.
        /// </summary>
        public string SharedContact { get; set; }

        /// <summary>
        /// Each subscription property maps to one EN01 type number, in declaration order. Invoice
        /// is 1, Statement 2, OverdueLetter 3, CustomerIssue 4, OnlinePaymentReceipt 5,
        /// DisposalTicketTransactionInvoice 6, DisposalTicket 7, WorkOrder 8, Announcement 9,
        /// PriceIncrease 10 and RouteModelingNotificationLetter 11. Blank means off. Any other
        /// value goes through bool.Parse, which throws FormatException for text other than true or
        /// false.
        /// </summary>
        public string InvoiceSubscription { get; set; }
        public string StatementSubscription { get; set; }
        public string OverdueLetterSubscription { get; set; }
        public string CustomerIssueSubscription { get; set; }
        public string OnlinePaymentReceiptSubscription { get; set; }
        public string DisposalTicketTransactionInvoiceSubscription { get; set; }
        public string DisposalTicketSubscription { get; set; }
        public string WorkOrderSubscription { get; set; }
        public string AnnouncementSubscription { get; set; }
        public string PriceIncreaseSubscription { get; set; }
        public string RouteModelingNotificationLetterSubscription { get; set; }

        /// <summary>
        /// This must be called before MakePrimary, UpdateContact or AssignToCustomer, which all
        /// reject a null or empty string.
        /// </summary>
        public void SetDBConnection(string connection)
        {
            _dbConnection = connection;
        }
        /// <summary>
        /// Makes this contact the primary one by writing its number into the owning CM03 customer
        /// row, or into the CM04 row for the site when a positive site number is held. The customer
        /// and site values come from the fields that AssignToCustomer sets.
        /// </summary>
        public void MakePrimary()
        {
            if (string.IsNullOrEmpty(_dbConnection))
                throw new ArgumentException("No db connection is set.");

            // Only the contact number is checked here. The customer number is taken from the field
            // as it stands.
            if (_contactNumber == null)
                throw new ArgumentException("Contact has not been assigned to a customer.");

            string updateCmd = @"update 
	                cm03
                set 
	                CM03_CONT = @CONT 
                where 
	                cm03_cust = @CUST";

            // A site number of 0, -1 or null keeps the customer-level CM03 statement. Only a
            // positive site switches to CM04 and adds the site filter.
            if (_siteNumber != null && _siteNumber > 0)
            {
                updateCmd = @"update 
	                cm04
                set 
	                CM04_CONT = @CONT 
                where 
	                cm04_cust = @CUST and
                    cm04_site = @SITE";
            }

            using (SqlConnection connection = new SqlConnection(_dbConnection))
            using (SqlCommand command = new SqlCommand(updateCmd, connection))
            {
                command.Parameters.AddWithValue("@CONT", _contactNumber);
                command.Parameters.AddWithValue("@CUST", _customerNumber);
                // @SITE is added only when the CM04 statement is in use, because the CM03
                // statement has no @SITE placeholder.
                if (_siteNumber != null && _siteNumber > 0)
                    command.Parameters.AddWithValue("@SITE", _siteNumber);

                command.Connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Validates the properties, then runs one batch that updates the CC01 row, snapshots the
        /// EN01 subscriptions, replaces them, and snapshots them again. It returns true when the
        /// batch produced its three result sets and the update touched a row. After a successful
        /// update it compares before and after values to decide whether to write an audit entry.
        /// </summary>
        public bool UpdateContact()
        {
            if (string.IsNullOrEmpty(_dbConnection))
                throw new ArgumentException("No db connection is set.");

            // At least one of the two names is required. A contact with only a last name, such as
            // "Smith", is accepted.
            if (string.IsNullOrEmpty(LastName) && string.IsNullOrEmpty(FirstName))
                throw new ArgumentException("Contact must have a first or last name.");

            if (!string.IsNullOrEmpty(PhoneNumber) && !_regexPhoneNumber.IsMatch(PhoneNumber))
                throw new ArgumentException("Phone Number is in an incorrect format.");

            if (!string.IsNullOrEmpty(FaxNumber) && !_regexPhoneNumber.IsMatch(FaxNumber))
                throw new ArgumentException("Fax Number is in an incorrect format.");

            if (!string.IsNullOrEmpty(MobileNumber) && !_regexPhoneNumber.IsMatch(MobileNumber))
                throw new ArgumentException("Mobile Number is in an incorrect format.");

            if (!string.IsNullOrEmpty(PhoneExtension) && !_regexPhoneExtension.IsMatch(PhoneExtension))
                throw new ArgumentException("Phone Extension is in an incorrect format.");

            // The email check is delegated to CommonUtility.IsValidEmail. Like the phone checks,
            // it is skipped for an empty value, which is then stored as NULL.
            if (!string.IsNullOrEmpty(EmailAddress) && !CommonUtility.IsValidEmail(EmailAddress))
                throw new ArgumentException("Email Address is in an incorrect format.");

            bool success;
            // The adapter fills this set with one DataTable per SELECT or OUTPUT result. In order
            // these are the updated CC01 row (old columns then new columns), the subscription
            // flags before the change, and the flags after it.
            DataSet ds = new DataSet();
            using (SqlConnection connection = new SqlConnection(_dbConnection))
            using (SqlCommand command = new SqlCommand(@"BEGIN TRANSACTION [UpdateContact] 
                    BEGIN TRY 
                        ;with originalContact as
                        (
                            select * from cc01 where CC01_NUM = @CC01_NUM
                        )
                        Update CC01 set
	                        CC01_SALU = @SALU,
	                        CC01_FNAME = @FNAME, 
	                        CC01_MNAME = @MNAME, 
	                        CC01_LNAME = @LNAME, 
	                        CC01_TITLE = @TITLE,
	                        CC01_PHON = @PHON, 
	                        CC01_FAX = @FAX, 
	                        CC01_MOBILE = @MOBILE, 
	                        CC01_EMAIL = @EMAIL, 
	                        CC01_NOTE = @NOTE, 
	                        CC01_PEXT = @PEXT
                        output deleted.*,inserted.*
                        from 
                            cc01
                        join originalContact
                        on ISNULL(cc01.CC01_FNAME,'') = ISNULL(originalContact.CC01_FNAME,'') AND
                        ISNULL(cc01.CC01_MNAME,'') = ISNULL(originalContact.CC01_MNAME,'') AND
                        ISNULL(cc01.CC01_LNAME,'') = ISNULL(originalContact.CC01_LNAME,'') AND
                        CC01.CC01_CUST = originalContact.CC01_CUST AND
                        cc01.CC01_NUM = originalContact.CC01_NUM

                        SELECT
	                        CAST(ISNULL([1], 0) AS BIT) [1],
	                        CAST(ISNULL([2], 0) AS BIT) [2],
	                        CAST(ISNULL([3], 0) AS BIT) [3],
	                        CAST(ISNULL([4], 0) AS BIT) [4],
	                        CAST(ISNULL([5], 0) AS BIT) [5],
	                        CAST(ISNULL([6], 0) AS BIT) [6],
	                        CAST(ISNULL([7], 0) AS BIT) [7],
	                        CAST(ISNULL([8], 0) AS BIT) [8],
                            CAST(ISNULL([9], 0) AS BIT) [9],
                            CAST(ISNULL([10], 0) AS BIT) [10],
                            CAST(ISNULL([11], 0) AS BIT) [11]
                        FROM
	                        (
		                        SELECT
			                        *
		                        FROM
			                        (
    			                        SELECT
                                        1 as [ENABLED],
				                         EN01_TYPE,
				                         en01_link
			                         FROM
				                         en01
						                     where 
						                     en01_link = @CC01_NUM
			                        ) as a
			                        PIVOT
			                        (
			                        MAX([ENABLED]) FOR en01_type IN ([1], [2], [3], [4], [5], [6], [7], [8], [9], [10], [11])
			                        ) AS pvt
	                        ) b                    
                        DELETE FROM EN01 WHERE EN01_LINK = @CC01_NUM

                        IF @EN01_INVOICE = 1 BEGIN
                            INSERT INTO EN01 VALUES (@CC01_NUM, 1) 
                        END 
                        IF @EN01_STATEMENT = 1 BEGIN
                            INSERT INTO EN01 VALUES (@CC01_NUM, 2) 
                        END 
                        IF @EN01_OVERDUELETTER = 1 BEGIN
                            INSERT INTO EN01 VALUES (@CC01_NUM, 3) 
                        END 
                        IF @EN01_CUSTOMERISSUE = 1 BEGIN
                            INSERT INTO EN01 VALUES (@CC01_NUM, 4) 
                        END 
                        IF @EN01_ONLINEPAYMENTRECEIPT = 1 BEGIN
                            INSERT INTO EN01 VALUES (@CC01_NUM, 5) 
                        END 
                        IF @EN01_DISPOSALTICKETTRANSACTION = 1 BEGIN
                            INSERT INTO EN01 VALUES (@CC01_NUM, 6)
                        END 
                        IF @EN01_DISPOSALTICKET = 1 BEGIN
                            INSERT INTO EN01 VALUES (@CC01_NUM, 7) 
                        END 
                        IF @EN01_WORKORDER = 1 BEGIN
                            INSERT INTO EN01 VALUES (@CC01_NUM, 8) 
                        END 
                        IF @EN01_ANNOUNCEMENT = 1 BEGIN
                            INSERT INTO EN01 VALUES (@CC01_NUM, 9) 
                        END 
                        IF @EN01_PRICEINCREASE = 1 BEGIN
                            INSERT INTO EN01 VALUES (@CC01_NUM, 10) 
                        END
                        IF @EN01_NOTLETTERS = 1 BEGIN
	                        INSERT INTO EN01 VALUES (@CC01_NUM, 11)
	                    END                                          

                        SELECT
	                        CAST(ISNULL([1], 0) AS BIT) [1],
	                        CAST(ISNULL([2], 0) AS BIT) [2],
	                        CAST(ISNULL([3], 0) AS BIT) [3],
	                        CAST(ISNULL([4], 0) AS BIT) [4],
	                        CAST(ISNULL([5], 0) AS BIT) [5],
	                        CAST(ISNULL([6], 0) AS BIT) [6],
	                        CAST(ISNULL([7], 0) AS BIT) [7],
	                        CAST(ISNULL([8], 0) AS BIT) [8],
                            CAST(ISNULL([9], 0) AS BIT) [9],
                            CAST(ISNULL([10], 0) AS BIT) [10],
                            CAST(ISNULL([11], 0) AS BIT) [11]
                        FROM
	                        (
		                        SELECT
			                        *
		                        FROM
			                        (
    			                        SELECT
                                        1 as [ENABLED],
				                         EN01_TYPE,
				                         en01_link
			                         FROM
				                         en01
						                     where 
						                     en01_link = @CC01_NUM
			                        ) as a
			                        PIVOT
			                        (
			                        MAX([ENABLED]) FOR en01_type IN ([1], [2], [3], [4], [5], [6], [7], [8], [9], [10], [11])
			                        ) AS pvt
	                        ) c    

                        COMMIT TRANSACTION [UpdateContact] 
                    END TRY 
                BEGIN CATCH 
                    ROLLBACK TRANSACTION [UpdateContact] 
                END CATCH", connection))
            {
                // Empty strings become SQL NULL, so clearing a field on the object clears the
                // column rather than storing "".
                command.Parameters.AddWithValue("@SALU", string.IsNullOrEmpty(Salutation) ? SqlString.Null : Salutation);
                command.Parameters.AddWithValue("@FNAME", string.IsNullOrEmpty(FirstName) ? SqlString.Null : FirstName);
                command.Parameters.AddWithValue("@MNAME", string.IsNullOrEmpty(MiddleName) ? SqlString.Null : MiddleName);
                command.Parameters.AddWithValue("@LNAME", string.IsNullOrEmpty(LastName) ? SqlString.Null : LastName);
                command.Parameters.AddWithValue("@TITLE", string.IsNullOrEmpty(Title) ? SqlString.Null : Title);
                command.Parameters.AddWithValue("@PHON", string.IsNullOrEmpty(PhoneNumber) ? SqlString.Null : PhoneNumber);
                command.Parameters.AddWithValue("@FAX", string.IsNullOrEmpty(FaxNumber) ? SqlString.Null : FaxNumber);
                command.Parameters.AddWithValue("@MOBILE", string.IsNullOrEmpty(MobileNumber) ? SqlString.Null : MobileNumber);
                command.Parameters.AddWithValue("@EMAIL", string.IsNullOrEmpty(EmailAddress) ? SqlString.Null : EmailAddress);
                command.Parameters.AddWithValue("@NOTE", string.IsNullOrEmpty(Note) ? SqlString.Null : Note);
                // The extension is written as an empty string, not NULL, when blank.
                command.Parameters.AddWithValue("@PEXT", string.IsNullOrWhiteSpace(PhoneExtension) ? "" : PhoneExtension);

                command.Parameters.AddWithValue("@EN01_INVOICE", string.IsNullOrWhiteSpace(InvoiceSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(InvoiceSubscription));
                command.Parameters.AddWithValue("@EN01_STATEMENT", string.IsNullOrWhiteSpace(StatementSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(StatementSubscription));
                command.Parameters.AddWithValue("@EN01_OVERDUELETTER", string.IsNullOrWhiteSpace(OverdueLetterSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(OverdueLetterSubscription));
                command.Parameters.AddWithValue("@EN01_CUSTOMERISSUE", string.IsNullOrWhiteSpace(CustomerIssueSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(CustomerIssueSubscription));
                command.Parameters.AddWithValue("@EN01_ONLINEPAYMENTRECEIPT", string.IsNullOrWhiteSpace(OnlinePaymentReceiptSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(OnlinePaymentReceiptSubscription));
                command.Parameters.AddWithValue("@EN01_DISPOSALTICKETTRANSACTION", string.IsNullOrWhiteSpace(DisposalTicketTransactionInvoiceSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(DisposalTicketTransactionInvoiceSubscription));
                command.Parameters.AddWithValue("@EN01_DISPOSALTICKET", string.IsNullOrWhiteSpace(DisposalTicketSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(DisposalTicketSubscription));
                command.Parameters.AddWithValue("@EN01_WORKORDER", string.IsNullOrWhiteSpace(WorkOrderSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(WorkOrderSubscription));
                command.Parameters.AddWithValue("@EN01_ANNOUNCEMENT", string.IsNullOrWhiteSpace(AnnouncementSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(AnnouncementSubscription));
                command.Parameters.AddWithValue("@EN01_PRICEINCREASE", string.IsNullOrWhiteSpace(PriceIncreaseSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(PriceIncreaseSubscription));
                command.Parameters.AddWithValue("@EN01_NOTLETTERS", string.IsNullOrWhiteSpace(RouteModelingNotificationLetterSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(RouteModelingNotificationLetterSubscription));

                // Fails with FormatException when no contact number was given, because the getter
                // then returns an empty string.
                command.Parameters.AddWithValue("@CC01_NUM", Int32.Parse(ContactNumber));
                // The connection is opened before Fill so the adapter leaves it open. The audit
                // lookup below then runs on the same command and connection.
                command.Connection.Open();
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(ds);
                }
                // A rollback in the SQL CATCH block, or an update that matched no row, leaves
                // fewer tables or an empty first table. In that case the method returns false and
                // skips auditing.
                success = ds.Tables.Count == 3 && ds.Tables[0].Rows.Count > 0;

                if (success)
                {
                    // Any failure while comparing values or writing the audit entry is caught and
                    // ignored, so logging never changes the returned result.
                    try
                    {
                        List<string> changeRecordsBefore = new List<string>();
                        List<string> changeRecordsAfter = new List<string>();
                        bool changesDetected = false;
                        //cc01
                        for (int i = 0; i < ds.Tables[0].Columns.Count / 2; i++)
                        {
                            changeRecordsBefore.Add(ds.Tables[0].Rows[0][i].ToString());
                            changeRecordsAfter.Add(ds.Tables[0].Rows[0][i + ds.Tables[0].Columns.Count / 2].ToString());
                            if (!ds.Tables[0].Rows[0][i].ToString().Equals(ds.Tables[0].Rows[0][i + ds.Tables[0].Columns.Count / 2].ToString()))
                                changesDetected = true;
                        }

                        // The PIVOT returns no row when the contact has no EN01 rows. An empty row
                        // is added so the loop below can read every column, and each blank value
                        // is recorded as "False".
                        if (ds.Tables[1].Rows.Count < 1)
                            ds.Tables[1].Rows.Add(ds.Tables[1].NewRow());
                        if (ds.Tables[2].Rows.Count < 1)
                            ds.Tables[2].Rows.Add(ds.Tables[2].NewRow());

                        // Both pivot tables have the same eleven flag columns, [1] through [11],
                        // so one index walks the before and after subscription sets together.
                        for (int i = 0; i < ds.Tables[1].Columns.Count; i++)
                        {
                            changeRecordsBefore.Add(string.IsNullOrWhiteSpace(ds.Tables[1].Rows[0][i].ToString()) ? false.ToString() : ds.Tables[1].Rows[0][i].ToString());
                            changeRecordsAfter.Add(string.IsNullOrWhiteSpace(ds.Tables[2].Rows[0][i].ToString()) ? false.ToString() : ds.Tables[2].Rows[0][i].ToString());
                            if (!ds.Tables[1].Rows[0][i].ToString().Equals(ds.Tables[2].Rows[0][i].ToString()))
                                changesDetected = true;
                        }

                        if (changesDetected)
                        {
                            // A blank CC01_SITE marks a customer-level contact and maps to -1.
                            // That value selects the 118 lookup and the customer-only log call.
                            int site = string.IsNullOrWhiteSpace(ds.Tables[0].Rows[0]["CC01_SITE"].ToString()) ? -1 : (int)ds.Tables[0].Rows[0]["CC01_SITE"];
                            int customer = (int)ds.Tables[0].Rows[0]["CC01_CUST"];
                            // The parameters are cleared because the lookup query has no
                            // placeholders. The command is reused on the connection that is still
                            // open.
                            command.Parameters.Clear();
                            command.CommandText = site > 0 ? "select ca01_logged from ca01 where ca01_FNUM = 225" : "select ca01_logged from ca01 where ca01_FNUM = 118";
                            // ca01_logged for FNUM 225 (site contacts) or 118 (customer contacts)
                            // decides whether anything is written. A non-boolean or missing value
                            // throws here, and that exception is swallowed below.
                            bool logged = (bool)command.ExecuteScalar();
                            if (logged)
                            {
                                string oldVal = string.Join(", ", changeRecordsBefore.ToArray());
                                string newVal = string.Join(", ", changeRecordsAfter.ToArray());
                                // The old and new values are joined with ", " in column order,
                                // with the eleven flags appended. For example, contact 17 might
                                // produce: Contact 17 changed from 'Smith, Jane, False' to 'Smith,
                                // Janet, False'.
                                string auditMessage = string.Format("Contact {0} changed from '{1}' to '{2}'", int.Parse(ContactNumber), oldVal, newVal);
                                if (site > 0)
                                    TxLog.WriteEventLog(TxLog.LogTypes.CustomerContactUpdated, auditMessage, customer, site, -1, 225, "", oldVal, newVal);
                                else
                                    TxLog.WriteEventLog(TxLog.LogTypes.CustomerContactUpdated, auditMessage, customer, -1, -1, 118, "", oldVal, newVal);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        //exception logging the event
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Validates the properties and the customer number, then inserts a CC01 row and its EN01
        /// subscription rows in one transaction. It returns the new contact number, or 0 when the
        /// SQL rolled back. If the customer or site has no other contact and no primary contact
        /// yet, the SQL also makes the new contact primary.
        /// </summary>
        public int AssignToCustomer(int customer, int site = -1)
        {
            if (string.IsNullOrEmpty(_dbConnection))
                throw new ArgumentException("No db connection is set.");

            if (string.IsNullOrEmpty(LastName) && string.IsNullOrEmpty(FirstName))
                throw new ArgumentException("Contact must have a first or last name.");

            if (!string.IsNullOrEmpty(PhoneNumber) && !_regexPhoneNumber.IsMatch(PhoneNumber))
                throw new ArgumentException("Phone Number is in an incorrect format.");

            if (!string.IsNullOrEmpty(FaxNumber) && !_regexPhoneNumber.IsMatch(FaxNumber))
                throw new ArgumentException("Fax Number is in an incorrect format.");

            if (!string.IsNullOrEmpty(MobileNumber) && !_regexPhoneNumber.IsMatch(MobileNumber))
                throw new ArgumentException("Mobile Number is in an incorrect format.");

            if (!string.IsNullOrEmpty(PhoneExtension) && !_regexPhoneExtension.IsMatch(PhoneExtension))
                throw new ArgumentException("Phone Extension is in an incorrect format.");

            if (!string.IsNullOrEmpty(EmailAddress) && !CommonUtility.IsValidEmail(EmailAddress))
                throw new ArgumentException("Email Address is in an incorrect format.");

            // The customer check comes after the field checks, so a contact with a bad phone
            // number and customer 0 reports the phone error first.
            if (customer < 1)
                throw new ArgumentException("Customer number must be greater than 0.");

            using (SqlConnection connection = new SqlConnection(_dbConnection))
            using (SqlCommand command = new SqlCommand(@"
                BEGIN TRANSACTION [InsertContact]
                    BEGIN TRY
                        DECLARE @contactNumber int
                        
                        INSERT INTO CC01 
                        (
	                        CC01_CUST, 
	                        CC01_SITE, 
	                        CC01_SALU, 
	                        CC01_FNAME, 
	                        CC01_MNAME, 
	                        CC01_LNAME, 
	                        CC01_TITLE,
	                        CC01_PHON, 
	                        CC01_FAX, 
	                        CC01_MOBILE, 
	                        CC01_EMAIL, 
	                        CC01_NOTE, 
	                        CC01_PEXT, 
	                        CC01_SHARED
                        )
                        VALUES 
                        (
	                        @CUST, 
	                        @SITE, 
	                        @SALU, 
	                        @FNAME, 
	                        @MNAME, 
	                        @LNAME,
	                        @TITLE, 
	                        @PHON, 
	                        @FAX, 
	                        @MOBILE, 
	                        @EMAIL, 
	                        @NOTE, 
	                        @PEXT,
	                        @SHARED
                        )
                        SET @contactNumber = Scope_Identity()
                        IF @SITE IS NULL 
                        BEGIN
                            UPDATE CM03 SET CM03_CONT = scope_identity() WHERE (SELECT COUNT(*) FROM CC01 where CC01_CUST = @CUST AND CC01_SITE is null and CC01_NUM <> scope_identity()) < 1 AND CM03_CONT is null and CM03_CUST = @CUST
                        END
			            ELSE
			            BEGIN
				        UPDATE CM04 SET CM04_CONT = scope_identity() WHERE (SELECT COUNT(*) FROM CC01 where CC01_CUST = @CUST AND CC01_SITE = @SITE and CC01_NUM <> scope_identity()) < 1 AND CM04_CONT is null and CM04_CUST = @CUST and CM04_SITE = @SITE
			            END

                        IF @EN01_INVOICE = 1 BEGIN
                            INSERT INTO EN01 VALUES (@contactNumber, 1) 
                        END 
                        IF @EN01_STATEMENT = 1 BEGIN
                            INSERT INTO EN01 VALUES (@contactNumber, 2) 
                        END 
                        IF @EN01_OVERDUELETTER = 1 BEGIN
                            INSERT INTO EN01 VALUES (@contactNumber, 3) 
                        END 
                        IF @EN01_CUSTOMERISSUE = 1 BEGIN
                            INSERT INTO EN01 VALUES (@contactNumber, 4) 
                        END 
                        IF @EN01_ONLINEPAYMENTRECEIPT = 1 BEGIN
                            INSERT INTO EN01 VALUES (@contactNumber, 5) 
                        END 
                        IF @EN01_DISPOSALTICKETTRANSACTION = 1 BEGIN
                            INSERT INTO EN01 VALUES (@contactNumber, 6)
                        END 
                        IF @EN01_DISPOSALTICKET = 1 BEGIN
                            INSERT INTO EN01 VALUES (@contactNumber, 7) 
                        END 
                        IF @EN01_WORKORDER = 1 BEGIN
                            INSERT INTO EN01 VALUES (@contactNumber, 8) 
                        END 
                        IF @EN01_ANNOUNCEMENT = 1 BEGIN
                            INSERT INTO EN01 VALUES (@contactNumber, 9) 
                        END 
                        IF @EN01_PRICEINCREASE = 1 BEGIN
                            INSERT INTO EN01 VALUES (@contactNumber, 10) 
                        END
                        IF @EN01_NOTLETTERS = 1 BEGIN
	                        INSERT INTO EN01 VALUES (@contactNumber, 11)
	                    END

                        COMMIT TRANSACTION [InsertContact]
                        
                        select @contactNumber
                    END TRY 
                    BEGIN CATCH
                        ROLLBACK TRANSACTION [InsertContact]
                    END CATCH; ", connection))
            {
                // Inside the SQL, scope_identity() gives the CC01 number just inserted. The CM03
                // or CM04 update applies it only when no other CC01 row exists for the same
                // customer and site and the primary is still null. For example, the first contact
                // for customer 42 becomes primary, but a second one does not.
                command.Parameters.AddWithValue("@CUST", customer);
                // A site below 1, including the default -1, is stored as NULL. The SQL then takes
                // the customer-level CM03 branch.
                command.Parameters.AddWithValue("@SITE", site < 1 ? SqlInt32.Null : site);
                command.Parameters.AddWithValue("@SALU", string.IsNullOrEmpty(Salutation) ? SqlString.Null : Salutation);
                command.Parameters.AddWithValue("@FNAME", string.IsNullOrEmpty(FirstName) ? SqlString.Null : FirstName);
                command.Parameters.AddWithValue("@MNAME", string.IsNullOrEmpty(MiddleName) ? SqlString.Null : MiddleName);
                command.Parameters.AddWithValue("@LNAME", string.IsNullOrEmpty(LastName) ? SqlString.Null : LastName);
                command.Parameters.AddWithValue("@TITLE", string.IsNullOrEmpty(Title) ? SqlString.Null : Title);
                command.Parameters.AddWithValue("@PHON", string.IsNullOrEmpty(PhoneNumber) ? SqlString.Null : PhoneNumber);
                command.Parameters.AddWithValue("@FAX", string.IsNullOrEmpty(FaxNumber) ? SqlString.Null : FaxNumber);
                command.Parameters.AddWithValue("@MOBILE", string.IsNullOrEmpty(MobileNumber) ? SqlString.Null : MobileNumber);
                command.Parameters.AddWithValue("@EMAIL", string.IsNullOrEmpty(EmailAddress) ? SqlString.Null : EmailAddress);
                command.Parameters.AddWithValue("@NOTE", string.IsNullOrEmpty(Note) ? SqlString.Null : Note);
                command.Parameters.AddWithValue("@PEXT", string.IsNullOrEmpty(PhoneExtension) ? "" : PhoneExtension);
                // Convert.ToBoolean accepts "true" or "false" in any case and throws
                // FormatException on other text.
                command.Parameters.AddWithValue("@SHARED", SharedContact != null ? Convert.ToBoolean(SharedContact) : SqlBoolean.False);

                command.Parameters.AddWithValue("@EN01_INVOICE", string.IsNullOrWhiteSpace(InvoiceSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(InvoiceSubscription));
                command.Parameters.AddWithValue("@EN01_STATEMENT", string.IsNullOrWhiteSpace(StatementSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(StatementSubscription));
                command.Parameters.AddWithValue("@EN01_OVERDUELETTER", string.IsNullOrWhiteSpace(OverdueLetterSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(OverdueLetterSubscription));
                command.Parameters.AddWithValue("@EN01_CUSTOMERISSUE", string.IsNullOrWhiteSpace(CustomerIssueSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(CustomerIssueSubscription));
                command.Parameters.AddWithValue("@EN01_ONLINEPAYMENTRECEIPT", string.IsNullOrWhiteSpace(OnlinePaymentReceiptSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(OnlinePaymentReceiptSubscription));
                command.Parameters.AddWithValue("@EN01_DISPOSALTICKETTRANSACTION", string.IsNullOrWhiteSpace(DisposalTicketTransactionInvoiceSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(DisposalTicketTransactionInvoiceSubscription));
                command.Parameters.AddWithValue("@EN01_DISPOSALTICKET", string.IsNullOrWhiteSpace(DisposalTicketSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(DisposalTicketSubscription));
                command.Parameters.AddWithValue("@EN01_WORKORDER", string.IsNullOrWhiteSpace(WorkOrderSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(WorkOrderSubscription));
                command.Parameters.AddWithValue("@EN01_ANNOUNCEMENT", string.IsNullOrWhiteSpace(AnnouncementSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(AnnouncementSubscription));
                command.Parameters.AddWithValue("@EN01_PRICEINCREASE", string.IsNullOrWhiteSpace(PriceIncreaseSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(PriceIncreaseSubscription));
                command.Parameters.AddWithValue("@EN01_NOTLETTERS", string.IsNullOrWhiteSpace(RouteModelingNotificationLetterSubscription) ? SqlBoolean.False : (SqlBoolean)bool.Parse(RouteModelingNotificationLetterSubscription));

                command.Connection.Open();
                // The batch selects the new number only after COMMIT. When the CATCH block rolls
                // back, no value is returned, Convert.ToInt32 turns the null into 0, and auditing
                // is skipped.
                _contactNumber = Convert.ToInt32(command.ExecuteScalar());

                if (_contactNumber > 0)
                {
                    try
                    {
                        command.Parameters.Clear();
                        // The audit flag is looked up as in UpdateContact. FNUM 225 is used for a
                        // positive site and 118 otherwise.
                        command.CommandText = site > 0 ? "select ca01_logged from ca01 where ca01_FNUM = 225" : "select ca01_logged from ca01 where ca01_FNUM = 118";
                        bool logged = (bool)command.ExecuteScalar();
                        if (logged)
                        {
                            // Blank names are dropped before joining. For example, LastName
                            // "Smith" with FirstName "Jane" gives "Customer Contact [Smith, Jane]
                            // was created.", and with a blank first name it gives "[Smith]".
                            string auditMessage = (site > 0 ? "Site Contact " : "Customer Contact ") + "[" + string.Join(", ", new[] { LastName, FirstName }.Where(name => !string.IsNullOrWhiteSpace(name)).ToArray()) + "] was created.";
                            TxLog.WriteEventLog(site > 0 ? TxLog.LogTypes.SiteContactCreated : TxLog.LogTypes.CustomerContactCreated, auditMessage, customer, site > 0 ? site : -1, -1, -1, "", null, "Contact Created");
                        }
                    }
                    catch (Exception)
                    {
                        //exception logging the event
                    }
                }
            }

            // Both values are stored even when the insert returned 0, so a later MakePrimary uses
            // them. A site of -1 stays -1, which MakePrimary treats as customer level.
            this._customerNumber = customer;
            this._siteNumber = site;

            // .Value is safe here because _contactNumber was assigned from Convert.ToInt32 above.
            return _contactNumber.Value;
        }
    }
}
