/*
 * Delivers a message either as internal mail in the MAIL and MAILBOXES tables or as SMTP email,
 * depending on SendEmail. On the internal path, the first send on an instance calls
 * CreateMailMessage to insert one MAIL row and keeps its identity in _mailID. Each recipient then
 * gets a MAILBOXES row pointing at that row, and rows already present are skipped. The email path
 * looks up addresses through TxUser and hands the message to TxSendSMTP. Body and subject are held
 * with single quotes doubled and are restored before they go into SQL parameters or email. The
 * public SendMailMessage overloads form a separate SMTP path that also deletes temporary
 * attachment files after sending.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using MelveZo;
using MelveZo.MessageDialogs;
using System.IO;
using System.Collections;
using TxObjects;
using System.Net.Mail;

namespace TxObjects
{
    public class TxMailMessage
    {
        #region Private Fields

        private TxUser _sender;
        private string _body;
        private string _subject;
        private TxCompany _company;
        private int _ticket;
        private MailMessagePriority _priority;
        private string _recipientList;
        /// <summary>
        /// _isCreated and _mailID are set together by the first internal send. _mailID holds the
        /// new MAIL identity, or -1 if creation failed. Because _isCreated is true either way, a
        /// failed creation is not attempted again on this instance, and later internal sends return
        /// false.
        /// </summary>
        private bool _isCreated;
        private int _mailID;
        /// <summary>
        /// dbMELTEREN_DATA and sqlCon_MELTEREN_DATA are assigned only in CreateMailMessage and then
        /// reused by SendMailMessage(int, string) and AlreadyDelivered, so a mailbox insert needs
        /// CreateMailMessage to have run first on the same instance.
        /// </summary>
        private Database dbMELTEREN_DATA;
        private SqlConnection sqlCon_MELTEREN_DATA;
        private SqlCommand sqlInsert_MAIL;
        private SqlCommand sqlInsert_MAILBOXES;
        private SqlParameter sqlParam_MAIL;

        /// <summary>
        /// _bEmail chooses the path: true sends SMTP email through _SendEmail, and false writes
        /// internal MAIL and MAILBOXES rows.
        /// </summary>
        private bool _bEmail;
        private string _attachment;

        // There can be multiple attachments, which can't be inserted into the database.
        private ArrayList _alExtraAttch;

        #endregion

        public TxUser Sender { get { return (this._sender); } set { this._sender = value; } }
        /// <summary>
        /// The setter doubles single quotes, so "It's done" is stored and returned as "It''s done".
        /// ToDbText and _SendEmail turn "''" back into "'" before the text leaves the object.
        /// Assigning null throws NullReferenceException at Replace.
        /// </summary>
        public string Body { get { return (this._body); } set { this._body = value.Replace("'", "''"); } }
        public string Subject { get { return (this._subject); } set { this._subject = value.Replace("'", "''"); } }
        public TxCompany Company { get { return (this._company); } set { this._company = value; } }
        public int Ticket { get { return (this._ticket); } set { this._ticket = value; } }
        public MailMessagePriority Priority { get { return (this._priority); } set { this._priority = value; } }
        public string RecipientList { get { return (this._recipientList); } set { this._recipientList = value; } }
        /// <summary>
        /// Attachment and ExtraAttachments are read only by _SendEmail. Attachment goes first in
        /// the file list, followed by each extra entry through ToString.
        /// </summary>
        public string Attachment { get { return (this._attachment); } set { this._attachment = value; } }
        public ArrayList ExtraAttachments { get { return (this._alExtraAttch); } set { this._alExtraAttch = value; } }

        public bool SendEmail { get { return (this._bEmail); } set { this._bEmail = value; } }

        /// <summary>
        /// CreateMailMessage writes these numeric values (1 to 3) to MAIL_PRIORITY.
        /// </summary>
        public enum MailMessagePriority
        {
            Low = 1,
            Normal = 2,
            High = 3
        }

        //-------------------------------------------------------------
        //             CONSTRUCTOR METHODS
        //-------------------------------------------------------------

        public TxMailMessage()
        {
            // CreateMailMessage inserts only when _sender.Exists() is true. Otherwise it shows a
            // dialog and returns -1.
            _sender = new TxUser();
            _body = "";
            _subject = "";
            _company = null;
            // A ticket of -1 means none and is written to MAIL_TICKET as NULL.
            _ticket = -1;
            _priority = MailMessagePriority.Normal;
            // _mailID 0 with _isCreated false means no MAIL row has been created for this instance
            // yet.
            _mailID = 0;
            _isCreated = false;
        }

        public TxMailMessage(string body, string subject)
        {
            _sender = new TxUser();
            _body = body.Replace("'", "''");
            _subject = subject.Replace("'", "''");
            _company = null;
            _ticket = -1;
            _priority = MailMessagePriority.Normal;
            _mailID = 0;
            _isCreated = false;
        }

        public TxMailMessage(TxUser sender, string body, string subject, TxCompany company,
            int ticket, MailMessagePriority priority)
        {
            _sender = sender;
            _body = body.Replace("'", "''");
            _subject = subject.Replace("'", "''");
            _company = company;
            _ticket = ticket;
            _priority = priority;
            _mailID = 0;
            _isCreated = false;
        }

        //-------------------------------------------------------------
        //             PUBLIC METHODS
        //-------------------------------------------------------------

        /// <summary>
        /// Send the message to a user
        /// </summary>
        /// <param name="recipientUser"></param>
        /// <returns>Boolean flag indicating if message sent successfully</returns>
        public bool SendToUser(TxUser recipientUser)
        {
            if (_bEmail)
            {
                // Both branches pass recipientUser.Code. The non-email branch delegates to the
                // string overload, which checks _bEmail again and then does the database work.
                return _SendEmail(recipientUser.Code);
            }
            else
            {
                return this.SendToUser(recipientUser.Code);
            }
        }
        public bool SendToUser(string userID)
        {
            if (_bEmail)
            {
                return _SendEmail(userID);
            }
            else
            {
                // Only the first internal send creates the MAIL row. Later calls reuse _mailID, so
                // sending to three users one by one gives one MAIL row and three MAILBOXES rows.
                if (!_isCreated)
                {
                    _mailID = CreateMailMessage();
                    _isCreated = true;
                }

                if (_mailID != -1)
                {
                    return SendMailMessage(_mailID, userID);
                }
                return false;
            }
        }

        /// <summary>
        /// Send the message to a MAILGROUP
        /// </summary>
        /// <param name="groupID"></param>
        /// <returns>Boolean flag indicating if message sent successfully</returns>
        public bool SendToGroup(int groupID)
        {
            // TxMailGroup loads its members in its constructor. For an id with no MAILGROUPS row,
            // GroupMembers stays an empty list, so the overload below sends to nobody and still
            // returns true.
            TxMailGroup recipientGroup = new TxMailGroup(groupID);
            return SendToGroup(recipientGroup);
        }

        /// <summary>
        /// Send the message to a MAILGROUP
        /// </summary>
        /// <param name="recipientGroup"></param>
        /// <returns>Boolean flag indicating if message sent successfully</returns>
        public bool SendToGroup(TxMailGroup recipientGroup)
        {
            if (_bEmail)
            {
                string strErrorNoBody = "";
                // Each member's address is looked up here. Members without an address are
                // collected as " Name," and skipped. The others go to _SendEmail, which looks the
                // address up again and whose result is not checked.
                foreach (TxUser groupMember in recipientGroup.GroupMembers)
                {
                    if (this._GetEmailAddress(groupMember.Code).Length == 0)
                    {
                        strErrorNoBody += " " + groupMember.FullName() + ",";
                    }
                    else
                    {
                        _SendEmail(groupMember.Code);
                    }
                }
                if (strErrorNoBody.Length > 0)
                {
                    // This drops the trailing comma, e.g. " Ann Lee, Bo Ng," becomes " Ann Lee, Bo
                    // Ng" for the dialog.
                    strErrorNoBody = strErrorNoBody.Substring(0, strErrorNoBody.Length - 1);
                    TxMessageDialog.Show("Email addresses not defined for: " + strErrorNoBody, "Mail Message");
                    // The email branch returns true whether or not addresses were missing.
                    return true;
                }
                return true;
            }
            else
            {
                if (!_isCreated)
                {
                    _mailID = CreateMailMessage();
                    _isCreated = true;
                }

                if (_mailID != -1)
                {
                    // isSent starts true and becomes false if any member's mailbox insert fails.
                    // The loop keeps going, so the remaining members still get their rows.
                    bool isSent = true;
                    foreach (TxUser user in recipientGroup.GroupMembers)
                    {
                        if (!SendMailMessage(_mailID, user.Code))
                        {
                            isSent = false;
                        }
                    }
                    return isSent;
                }
                return false;
            }                
        }

        /// <summary>
        /// Send the message to a MAILGROUP
        /// </summary>
        /// <param name="customizedGroup">The recipients</param>
        /// <returns>Boolean flag indicating if message sent successfully</returns>
        public bool SendToGroup(System.Collections.ArrayList customizedGroup)
        {
            // This overload inserts a new MAIL row on every call and reads neither _isCreated nor
            // SendEmail, so it uses only the internal mailbox path.
            int mailID = CreateMailMessage();
            if (mailID != -1)
            {
                bool isSent = true;
                foreach (TxUser user in customizedGroup)
                {
                    if (!SendMailMessage(mailID, user.Code))
                    {
                        isSent = false;
                    }
                }
                return isSent;
            }
            else
                return false;
        }

        public bool SendMailMessage(string mailTo, string mailCC, string mailSubject, string mailMessage, System.Collections.ArrayList attachments, string extraAttachment)
        {
            // The overloads chain downward. This one adds DocumentType.None; the next-but-one sets
            // bShowException to false and discards the error text; the one after that adds a null
            // htmlView. All of them end in the ten-argument version.
            return SendMailMessage(mailTo, mailCC, mailSubject, mailMessage, attachments, extraAttachment, TxObjects.EmailNotification.DocumentType.None);
        }

        /// <summary>
        /// This overload passes htmlView straight through and discards the error text, with
        /// bShowException false.
        /// </summary>
        public bool SendMailMessage(string mailTo, string mailCC, string mailSubject, string mailMessage, System.Collections.ArrayList attachments, string extraAttachment, AlternateView htmlView)
        {
            string strError = "";

            // Use the standard method.  This overload uses an HTML-based MIME type instead of "text/plain"
            return this.SendMailMessage(mailTo, mailCC, mailSubject, mailMessage, attachments, extraAttachment, false, ref strError, TxObjects.EmailNotification.DocumentType.None, htmlView);
        }

        public bool SendMailMessage(string mailTo, string mailCC, string mailSubject, string mailMessage, System.Collections.ArrayList attachments, string extraAttachment, TxObjects.EmailNotification.DocumentType documentType)
        {
            string strError = "";
            return SendMailMessage(mailTo, mailCC, mailSubject, mailMessage, attachments, extraAttachment, false, ref strError, documentType);
        }

        public bool SendMailMessage(string mailTo, string mailCC, string mailSubject, string mailMessage, System.Collections.ArrayList attachments, string extraAttachment, bool bShowException, ref string error)
        {
            return SendMailMessage(mailTo, mailCC, mailSubject, mailMessage, attachments, extraAttachment, bShowException, ref error, TxObjects.EmailNotification.DocumentType.None);
        }

        public bool SendMailMessage(string mailTo, string mailCC, string mailSubject, string mailMessage, System.Collections.ArrayList attachments, string extraAttachment, bool bShowException, ref string error, TxObjects.EmailNotification.DocumentType documentType)
        {
            return SendMailMessage(mailTo, mailCC, mailSubject, mailMessage, attachments, extraAttachment, bShowException, ref error, documentType, null);
        }

        public bool SendMailMessage(string mailTo, string mailCC, string mailSubject, string mailMessage, System.Collections.ArrayList attachments, string extraAttachment, bool bShowException, ref string error, TxObjects.EmailNotification.DocumentType documentType, AlternateView htmlView)
        {
            try
            {
                // ToArray(typeof(string)) needs every element to be a string. A non-string element
                // or a null list throws, and the catch turns that into a false result with error
                // set.
                List<string> filesToBeAttached = new List<string>(attachments.ToArray(typeof(string)) as string[]);

                if (!string.IsNullOrEmpty(extraAttachment))
                {
                    filesToBeAttached.Add(extraAttachment);
                }

                // The From address is the email of the logged-in user (User.strUserId). The send
                // result is held while cleanup runs.
                bool sent = TxSendSMTP.SendNetMessage(mailTo, new TxUser(User.strUserId).Email, mailCC, mailSubject, mailMessage, filesToBeAttached, bShowException, ref error, htmlView, documentType);

                //so we don't have the file locked, so it can be deleted after it's sent.
                if (!User.IsMainThread)
                {
                    // GetTempPath ends with a separator, so GetDirectoryName gives the temp folder
                    // itself, e.g. "C:\Temp\" yields "C:\Temp". An attachment at
                    // "C:\Temp\job1\a.pdf" has the whole "C:\Temp\job1" folder deleted
                    // recursively. One directly in "C:\Temp" has only its file deleted. Errors
                    // from either delete are ignored.
                    var rootDir = Path.GetDirectoryName(Path.GetTempPath()) ?? "";
                    // Only entries of attachments are cleaned up; extraAttachment is left where it
                    // is.
                    foreach (var attachment in attachments)
                    {
                        var fileDir = Path.GetDirectoryName(attachment.ToString());
                        if (!string.IsNullOrWhiteSpace(fileDir) && fileDir.Contains(rootDir))
                        {
                            // own folder in temp
                            if (fileDir.Length > rootDir.Length)
                            {
                                if (Directory.Exists(fileDir))
                                {
                                    try
                                    {
                                        Directory.Delete(fileDir, true);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                            // the rootdir is empty, so delete just the file
                            else if (File.Exists(attachment.ToString()))
                            {
                                try
                                {
                                    File.Delete(attachment.ToString());
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                }
                else
                {
                    // On the main thread, only files whose folder contains the folder part of
                    // User.strTempFolder are deleted. There is no inner try here, so a failed
                    // delete reaches the outer catch and the method returns false even after the
                    // message was sent.
                    var txLocalAppDir = Path.GetDirectoryName(User.strTempFolder) ?? "";
                    foreach (var attachment in attachments)
                    {
                        var fileDir = Path.GetDirectoryName(attachment.ToString());
                        if (!string.IsNullOrWhiteSpace(fileDir) && fileDir.Contains(txLocalAppDir))
                        {
                            File.Delete(attachment.ToString());
                        }
                    }
                }

                return sent;
            }
            catch (Exception ex)
            {
                if (bShowException)
                {
                    TxMessageDialog.Show(ex.ToString());
                }
                // error receives the full exception text in every failure case. The dialog appears
                // only when bShowException is true.
                error = ex.ToString();
                return false;
            }
        }

        private bool _SendEmail(string strUserCode)
        {
            // The sender is the logged-in user. An empty recipient or sender address shows a
            // dialog and returns false before anything is sent.
            string recipientEmail = _GetEmailAddress(strUserCode);
            string senderEmail = _GetEmailAddress(User.strUserId);

            if (recipientEmail.Length == 0)
            {                
                TxMessageDialog.Show("Email address of recipient not defined.", "Mail Message");
                return false;
            }

            if (senderEmail.Length == 0)
            {
                TxMessageDialog.Show("Email address of sender not defined.", "Mail Message");
                return false;
            }

            List<string> files = new List<string>();
            // Attachment is added first, even if it was never set, followed by each
            // ExtraAttachments entry.
            files.Add(this._attachment);
            if (_alExtraAttch != null)
                for (int x = 0; x < _alExtraAttch.Count; x++)
                {
                    files.Add(this._alExtraAttch[x].ToString());
                }
            EmailNotification.DocumentType documentType;
            documentType = EmailNotification.DocumentType.None;
            // Doubled quotes are restored, e.g. a subject "It''s" goes out as "It's". The CC is
            // empty and the document type is None.
            return TxSendSMTP.SendNetMessage(recipientEmail, senderEmail, "", _subject.Replace("''", "'"), _body.Replace("''", "'"), files, documentType);
        }



        // GetEmailAddress
        private string _GetEmailAddress(string strUserCode)
        {
            // Each call builds a new TxUser from the code, so every address lookup repeats the
            // user query.
            TxUser wantedUser = new TxUser(strUserCode);
            return (wantedUser.Email);
        }


        //-------------------------------------------------------------
        //             PRIVATE METHODS
        //-------------------------------------------------------------
        private static string CheckNull(object field)
        {
            // Examples of the returned SQL fragments: 5 gives "5", -1 gives "NULL", "ab" gives
            // "'ab'", "" gives "NULL". A null field or any other type matches no branch and also
            // gives "NULL".
            string returnValue = "NULL";
            if (field is int)
            {
                if ((int)field != -1)
                    returnValue = field.ToString();
            }
            else if (field is string)
            {
                if ((string)field != "")
                    returnValue = "'" + field.ToString() + "'";
            }
            else if (field is TxCompany)
            {
                if (((TxCompany)field) != null)
                    returnValue = "'" + ((TxCompany)field).Code + "'";
            }
            return (returnValue);
        }
        private static object ToDbText(string field)
        {
            // Null or empty text becomes a database NULL. Otherwise the doubled quotes are undone,
            // since a parameter value needs no escaping.
            if (string.IsNullOrEmpty(field))
                return DBNull.Value;
            return field.Replace("''", "'");
        }
        private int CreateMailMessage()
        {
            // A new Database and connection are built on each call. The connection is kept in
            // fields for the mailbox inserts that follow.
            dbMELTEREN_DATA = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, true);
            sqlCon_MELTEREN_DATA = dbMELTEREN_DATA.GetConnection();

            // A null company is replaced by new TxCompany(true), and that object stays in _company
            // for later calls.
            if (_company == null)
                _company = new TxCompany(true);

            // Execute SQL Query
            sqlInsert_MAIL = new SqlCommand();
            string sqlInsertQuery = " INSERT INTO MAIL ( MAIL_SUBJECT, MAIL_TEXT, MAIL_DTSENT, MAIL_SENDER, MAIL_RECIPIENTLIST, MAIL_COMPANY, MAIL_TICKET, MAIL_PRIORITY, MAIL_SENDERSTATE ) ";
            sqlInsertQuery += " VALUES ";
            sqlInsertQuery += " ( @subject, @text, @dtSent, @sender, @recipientList, @company, @ticket, @priority, @senderState ) ";
            // SCOPE_IDENTITY returns the identity created by this INSERT in the same batch. It
            // comes back through the output parameter @newMailID.
            sqlInsertQuery += " SELECT @newMailID = SCOPE_IDENTITY() ";
            this.sqlInsert_MAIL.CommandText = sqlInsertQuery;
            this.sqlInsert_MAIL.Connection = this.sqlCon_MELTEREN_DATA;
            this.sqlInsert_MAIL.Parameters.AddWithValue("@subject", ToDbText(this._subject));
            this.sqlInsert_MAIL.Parameters.AddWithValue("@text", ToDbText(this._body));
            // The send time is passed as a DateTime value, so SQL Server does not parse text.
            this.sqlInsert_MAIL.Parameters.AddWithValue("@dtSent", System.DateTime.Now);
            this.sqlInsert_MAIL.Parameters.AddWithValue("@sender", this._sender.Code ?? "");
            this.sqlInsert_MAIL.Parameters.AddWithValue("@recipientList", (object)_recipientList ?? DBNull.Value);
            this.sqlInsert_MAIL.Parameters.AddWithValue("@company", this._company.Code ?? "");
            // A ticket of -1 is written as NULL; any other value is written as is.
            this.sqlInsert_MAIL.Parameters.AddWithValue("@ticket", this._ticket != -1 ? (object)this._ticket : DBNull.Value);
            // GetHashCode on this int-based enum returns its numeric value, so High writes 3.
            this.sqlInsert_MAIL.Parameters.AddWithValue("@priority", this._priority.GetHashCode());
            this.sqlInsert_MAIL.Parameters.AddWithValue("@senderState", "S");
            this.sqlParam_MAIL= this.sqlInsert_MAIL.Parameters.Add("@newMailID", SqlDbType.Int );
            this.sqlParam_MAIL.Direction = ParameterDirection.Output;
            // If the sender is not found, nothing is inserted, a dialog names the sender code, and
            // -1 is returned.
            if (_sender.Exists())
            {
                try
                {
                    this.sqlCon_MELTEREN_DATA.Open();
                    this.sqlInsert_MAIL.ExecuteNonQuery();
                    this.sqlCon_MELTEREN_DATA.Close();
                }
                catch (SqlException ex)
                {
                    TxMessageDialog.Show(ex.ToString(), "CreateMailMessage");
                    return -1;
                }
            }
            else // Sender is not in the User table.
            {
                // Throw an error indicating that user is not in User table.
                TxMessageDialog.Show("The sender ( User Code: '" + _sender.Code + "' ) does not exist in User table.",
                "Sender Not Found");
                return -1;
            }
            // The output parameter holds the new MAIL identity once ExecuteNonQuery has run.
            return ((int)sqlInsert_MAIL.Parameters["@newMailId"].Value);
        }
        //-------------------------------------------------------------
        //Name: SendMailMessage(int mailID, String userID)
        //Purpose: We already have the MAILMESSAGES inserted into the 
        //         Database, so all that's left is to insert the mailbox.
        //Param: mailID int
        //       userID String
        //Return: bool (true if everything went well)
        //Notes: _mailID indirectly modded in CreateMailMessage()
        //-------------------------------------------------------------
        private bool SendMailMessage(int mailID, String userID)
        {
            // Execute SQL Querry
            sqlInsert_MAILBOXES = new SqlCommand();
            // Each recipient gets one row with state "N". The row is linked to the MAIL row
            // through MAILBOXES_MAILNUMB.
            string sqlInsertQuery = " INSERT INTO MAILBOXES ( MAILBOXES_RECIPIENT, MAILBOXES_MAILNUMB, MAILBOXES_STATE ) ";
            sqlInsertQuery += " VALUES ";
            sqlInsertQuery += " ( @recipient, @mailNumb, @state ) ";
            sqlInsert_MAILBOXES.CommandText = sqlInsertQuery;
            sqlInsert_MAILBOXES.Connection = sqlCon_MELTEREN_DATA;
            sqlInsert_MAILBOXES.Parameters.AddWithValue("@recipient", userID ?? "");
            sqlInsert_MAILBOXES.Parameters.AddWithValue("@mailNumb", mailID);
            sqlInsert_MAILBOXES.Parameters.AddWithValue("@state", "N");
            // If the row already exists, no insert is made but true is still returned, so
            // repeating a send to the same user counts as success.
            if (!AlreadyDelivered(mailID, userID))
            {
                try
                {
                    this.sqlCon_MELTEREN_DATA.Open();
                    this.sqlInsert_MAILBOXES.ExecuteNonQuery();
                    this.sqlCon_MELTEREN_DATA.Close();
                }
                catch (SqlException ex)
                {
                    // The connection is closed before the dialog, and false is returned so group
                    // loops can record the failure and continue.
                    this.sqlCon_MELTEREN_DATA.Close();
                    TxMessageDialog.Show(ex.ToString(), "SendMailMessage");
                    return false;
                }
            }
            return true;
        }
        //-------------------------------------------------------------
        //Name: AlreadyDelivered(int mailID, String userID)
        //Purpose: Check everytime to see if already delivered?
        //Recipient's screen is refreshed on 'RefreshesAtoConfirm',
        //if another e-mail comes in while say we're refreshing
        //it can cause a bug. (doesn't get deleted?)
        //Param: mailID int
        //       userID String
        //Return: bool (true if everything went well)
        //-------------------------------------------------------------
        private bool AlreadyDelivered(int mailID, String userID)
        {
            // The user code is quote-escaped, e.g. "O'Neil" becomes "O''Neil". GetRecordCount
            // receives a table-and-WHERE fragment, and any count above zero means a row for this
            // mail and user exists.
            string query = " MAILBOXES WHERE ( MAILBOXES_RECIPIENT = '" + (userID ?? "").Replace("'", "''") + "' ) AND ( MAILBOXES_MAILNUMB = '" + mailID + "' )";
            if (dbMELTEREN_DATA.GetRecordCount(query) > 0)
            {
                return true;
            }
            return false;
        }
    } // END -- TxMailMessage
} // END -- TxObjects
