using System;
using System.Data;
using System.Data.SqlClient;
using MelveZo.ErrorLogging;

namespace MelveZo.TxLogging
{
    /// <summary>
    /// The event log of a company: one row per event in MELTEREN_LOGGING.dbo.[company]_LOG. A
    /// customer, site, service or field of -1 is stored as NULL. A failed write goes to the error
    /// log and does not stop the caller.
    /// </summary>
    public static class TxLog
    {
        #region Types
        /// <summary>
        /// LOG_TYPE values. Several names share a value where the callers use both spellings.
        /// </summary>
        public enum LogTypes
        {
            CUST = 12,
            Customer = 12,
            SITE = 13,
            Site = 13,
            Service = 14,
            CustomerCreated = 16,
            SiteNew = 17,
            RouteModelImplementation = 23,
            CustomerIssueAssigned = 47,
            TicketNotFinished = 97,

            Info = 100,
            Information = 100,
            Error = 101,
            CodeMaintenance = 102,
            DatabaseUpdates = 103,
            EMAIL = 104,
            Email = 104,
            Sending_Email = 105,
            Call = 106,
            CallCanceled = 107,
            CallDeleted = 108,
            ChangedAssignedCall = 109,
            Change = 110,
            TRANSACTION = 111,
            ADD_TRANSACTION_LOG = 112,
            ENTRY = 113,
            CustomerTelLog = 114,
            SiteTelLog = 115,
            CustomerServLevel = 116,
            CustomerContactCreated = 117,
            CustomerContactUpdated = 118,
            CUSTOMER_CONTACT_DELETE = 119,
            CUSTOMERSITE_CONTACT_DELETE = 120,
            SiteContactCreated = 121,
            MISC_CUSTOMERCONTACT = 122,
            OTHER_CUSTOMERCONTACTADD = 123,
            OTHER_CUSTOMERCONTACTDELETED = 124,
            OTHER_SITECONTACTADD = 125,
            OTHER_SITECONTACTDELETED = 126,
            HaulitCustomCHG = 127,
            HaulitCustomCopy = 128,
            ActvityModified = 129,
            Container = 130,
            ModelInsDet = 131,
            InsCallToRoute = 132,
            ResequenceRoute = 133,
            RouteModelAction = 134,
            OBCListenerCallCreated = 135,
            AirClicAction = 136,
            WS_Call_Delivered = 137,
            OnlinePayment = 138,
            PaymentApplied = 139,
            PaymentReceiptEmailed = 140,
            GenerateInvoices = 141,
            FinalizeQuote = 142,
            DataMerge = 143,
            DataTransfer = 144,
            PRINT = 145,
            PrintReportPrinted = 146,
            DISPOSALTICKET_EMAILED_FALSE = 147,
            U128 = 148
        }

        public enum LogLevel
        {
            INFO = 0,
            Info = 0,
            WARNING = 1,
            ERROR = 2
        }
        #endregion

        #region WriteEventLog
        public static void WriteEventLog(LogTypes type, string message)
        {
            _Write(User.strLoggedInCompanyCode, type, message, -1, -1, -1, -1, -1, null, null, null, User.strUserId, DateTime.Now);
        }

        public static void WriteEventLog(LogTypes type, string message, LogLevel level)
        {
            _Write(User.strLoggedInCompanyCode, type, message, -1, -1, -1, -1, -1, null, null, null, User.strUserId, DateTime.Now);
        }

        /// <summary>
        /// The id is the call (LOG_CALLID) the event belongs to.
        /// </summary>
        public static void WriteEventLog(LogTypes type, string message, int logId)
        {
            _Write(User.strLoggedInCompanyCode, type, message, -1, -1, -1, logId, -1, null, null, null, User.strUserId, DateTime.Now);
        }

        public static void WriteEventLog(LogTypes type, string message, int cust, int site)
        {
            _Write(User.strLoggedInCompanyCode, type, message, cust, site, -1, -1, -1, null, null, null, User.strUserId, DateTime.Now);
        }

        public static void WriteEventLog(LogTypes type, string message, int cust, int site, int serv)
        {
            _Write(User.strLoggedInCompanyCode, type, message, cust, site, serv, -1, -1, null, null, null, User.strUserId, DateTime.Now);
        }

        /// <summary>
        /// An event of a call (its log id) written for the given user.
        /// </summary>
        public static void WriteEventLog(LogTypes type, string message, int cust, int site, int serv, int logId, string user)
        {
            _Write(User.strLoggedInCompanyCode, type, message, cust, site, serv, logId, -1, null, null, null, user, DateTime.Now);
        }

        public static void WriteEventLog(LogTypes type, string message, int cust, int site, int serv, string oldValue, string newValue, string user)
        {
            _Write(User.strLoggedInCompanyCode, type, message, cust, site, serv, -1, -1, null, oldValue, newValue, user, DateTime.Now);
        }

        /// <summary>
        /// A change of a call: its log id, and the route and sequence (-1 for none).
        /// </summary>
        public static void WriteEventLog(LogTypes type, string message, int cust, int site, int serv, int logId, int route, decimal sequence)
        {
            _Write(User.strLoggedInCompanyCode, type, message, cust, site, serv, logId, -1, null, null, null, User.strUserId, DateTime.Now, route, sequence);
        }

        public static void WriteEventLog(LogTypes type, string message, int cust, int site, int serv, int fieldId, string reason, string oldValue, string newValue)
        {
            _Write(User.strLoggedInCompanyCode, type, message, cust, site, serv, -1, fieldId, reason, oldValue, newValue, User.strUserId, DateTime.Now);
        }

        public static void WriteEventLog(LogTypes type, string message, int cust, int site, int serv, int fieldId, string reason, string oldValue, string newValue, DateTime date)
        {
            _Write(User.strLoggedInCompanyCode, type, message, cust, site, serv, -1, fieldId, reason, oldValue, newValue, User.strUserId, date);
        }

        public static void WriteEventLog(string companyCode, LogTypes type, string message, LogLevel level, int customer = -1, int site = -1, int service = -1)
        {
            _Write(companyCode, type, message, customer, site, service, -1, -1, null, null, null, User.strUserId, DateTime.Now);
        }

        private static object _Null(int value)
        {
            return value == -1 ? (object)DBNull.Value : value;
        }

        private static void _Write(string companyCode, LogTypes type, string message, int cust, int site, int serv, int callId, int fieldId,
            string reason, string oldValue, string newValue, string user, DateTime date, int route = -1, decimal sequence = -1m)
        {
            try
            {
                Database db = new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_LOGGING", User.bUseSSPISecurity);
                using (SqlConnection conn = db.GetConnection())
                {
                    SqlCommand cmd = new SqlCommand("INSERT INTO [" + (companyCode ?? "").Replace("]", "]]") + "_LOG] " +
                        "(LOG_TYPE, LOG_DATE, LOG_USER, LOG_TERMID, LOG_NOTES, LOG_CUST, LOG_SITE, LOG_SERV, LOG_CALLID, LOG_FNUM, LOG_REAS, LOG_BVAL, LOG_AVAL, LOG_ROUT, LOG_SEQU) " +
                        "VALUES (@type, @date, @user, @termid, @notes, @cust, @site, @serv, @callid, @fnum, @reas, @bval, @aval, @rout, @sequ)", conn);
                    cmd.Parameters.AddWithValue("@type", (int)type);
                    cmd.Parameters.AddWithValue("@date", date);
                    cmd.Parameters.AddWithValue("@user", (object)user ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@termid", (object)User.sTerminalID ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@notes", (object)message ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@cust", _Null(cust));
                    cmd.Parameters.AddWithValue("@site", _Null(site));
                    cmd.Parameters.AddWithValue("@serv", _Null(serv));
                    cmd.Parameters.AddWithValue("@callid", _Null(callId));
                    cmd.Parameters.AddWithValue("@fnum", _Null(fieldId));
                    cmd.Parameters.AddWithValue("@reas", (object)reason ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@bval", (object)oldValue ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@aval", (object)newValue ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@rout", _Null(route));
                    cmd.Parameters.AddWithValue("@sequ", sequence == -1m ? (object)DBNull.Value : sequence);
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                new ErrorLogger(ex).Write("Event log entry not written: " + type + " " + message);
            }
        }
        #endregion

        #region Field settings (CA01)
        /// <summary>
        /// True when changes of the field are logged for the company (CA01_LOGGED); bReqReason
        /// tells whether a change reason is asked for (CA01_REQREASON).
        /// </summary>
        public static bool CheckIfCustomerFieldIsLogged(int fieldId, ref bool bReqReason)
        {
            DataRow row = _GetFieldRow(User.strDataBase_COMP, fieldId);
            bReqReason = row != null && Convert.ToBoolean(row["CA01_REQREASON"] == DBNull.Value ? false : row["CA01_REQREASON"]);
            return row != null && Convert.ToBoolean(row["CA01_LOGGED"] == DBNull.Value ? false : row["CA01_LOGGED"]);
        }

        public static bool CheckIfFieldIsRequired(int fieldId)
        {
            return CheckIfFieldIsRequired(fieldId, false);
        }

        /// <summary>
        /// For an intercompany customer the list of MELTEREN_DATA is used, otherwise the
        /// company's own (CA01_REQUIRED).
        /// </summary>
        public static bool CheckIfFieldIsRequired(int fieldId, bool bIntercompany)
        {
            DataRow row = _GetFieldRow(bIntercompany ? User.strDataBase_DATA : User.strDataBase_COMP, fieldId);
            return row != null && Convert.ToBoolean(row["CA01_REQUIRED"] == DBNull.Value ? false : row["CA01_REQUIRED"]);
        }

        private static DataRow _GetFieldRow(string dataBase, int fieldId)
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, dataBase, User.bUseSSPISecurity);
            DataView dv = db.GetDataView("SELECT CA01_LOGGED, CA01_REQREASON, CA01_REQUIRED FROM CA01 WHERE CA01_FNUM = " + fieldId, "CA01");
            return dv.Count > 0 ? dv[0].Row : null;
        }
        #endregion
    }
}
