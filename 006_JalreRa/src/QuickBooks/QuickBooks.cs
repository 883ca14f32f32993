/*
 * Posts customers and journal entries to a local QuickBooks company file through the QBFC COM
 * library. Each public operation takes the same path: createSessionManager opens a connection and
 * a session on the file, createRequestSet picks the highest qbXML version the session reports, a
 * Build method appends one request, and DoRequests sends it, checks every response through
 * processResponse and ends the session. The currencyCode field is shared state: the file
 * constructor sets it to "US" and GetLatestSupportedVersion may switch it to "CA". Any exception
 * is caught in the public method, which closes the session, shows the message and returns false.
 */
using System;
using System.Windows.Forms;

using MelveZo;
using MelveZo.MessageDialogs;

using System.Data;
using System.Data.SqlClient;
using TxReport;
using QBFC4Lib;

namespace JalreRa.QuickBooks {
    public class QuickBooks {
        /// <summary>
        /// Path handed to BeginSession; it stays empty when the parameterless constructor is used.
        /// </summary>
        private String sQBWFile = "";
        /// <summary>
        /// Passed as the first argument of every CreateMsgSetRequest call.
        /// </summary>
        private String currencyCode = "";

        public enum CustomerType
        {
            Commercial = 0,
            Residential = 1
        }

        public enum Currency
        {
            US = 0,
            CANADA = 1
        }

        public QuickBooks()
        {
        }

        public QuickBooks(string qbwFile)
        {
            sQBWFile = qbwFile;
            currencyCode = "US";
            // The same name is written as the entity on every journal line by BuildJournalEntry.
            // Dialogs are off, so a non-zero status here is not shown, though an exception still
            // is.
            AddCustomer("MELTEREN Controller", CustomerType.Commercial, false);
        }

        public Boolean AddCustomer(String CustomerName, CustomerType aCustomerType, Boolean bShowException)
        {
            // Kept null until createSessionManager returns, so the catch knows whether there is a
            // session to close.
            QBSessionManager sessionManager = null;
            try
            {
                sessionManager = createSessionManager();
                IMsgSetRequest requestSet = createRequestSet(sessionManager);
                // BuildCustomer sets only the customer name on the request.
                BuildCustomer(requestSet, CustomerName, aCustomerType);
                return DoRequests(sessionManager, requestSet, bShowException);
            }
            catch (Exception ex)
            {
                closeSession(sessionManager);
                TxMessageDialog.Show(ex.Message.ToString());
                return false;
            }
        }

        public Boolean AddJournalEntry(DataTable dtgl)
        {
            QBSessionManager sessionManager = null;
            try
            {
                sessionManager = createSessionManager();
                IMsgSetRequest requestSet = createRequestSet(sessionManager);
                // Every row of dtgl becomes one line of a single journal entry.
                BuildJournalEntry(requestSet, dtgl);
                return DoRequests(sessionManager, requestSet, true);
            }
            catch (Exception ex)
            {
                closeSession(sessionManager);
                TxMessageDialog.Show(ex.Message.ToString());
                return false;
            }
        }

        private QBSessionManager createSessionManager()
        {
            QBSessionManager sessionManager = new QBSessionManagerClass();
            // The connection is opened before the try, so a failure here leaves nothing open and
            // simply propagates.
            sessionManager.OpenConnection2("", "Melteren7", ENConnectionType.ctLocalQBD);
            try
            {
                sessionManager.BeginSession(sQBWFile, ENOpenMode.omDontCare);
            }
            catch (Exception)
            {
                // The caller's variable is never assigned when this throws, so its closeSession
                // would see null; the connection has to be closed here instead.
                sessionManager.CloseConnection();
                throw;
            }
            return sessionManager;
        }

        private void closeSession(QBSessionManager sessionManager)
        {
            if (sessionManager == null) return;
            // Each call has its own try, so a failing EndSession, for example when no session
            // began, still lets CloseConnection run.
            try { sessionManager.EndSession(); } catch (Exception) { }
            try { sessionManager.CloseConnection(); } catch (Exception) { }
        }

        private IMsgSetRequest createRequestSet(QBSessionManager sessionManager)
        {
            IMsgSetRequest requestSet = null;

            // This call must come before CreateMsgSetRequest, because it is where currencyCode may
            // change to "CA".
            double dVersion = GetLatestSupportedVersion(sessionManager);
            // The reported version is rounded down to a major bracket: a highest version of 3.5
            // gives a 3.0 request set.
            if (dVersion >= 4.0)
            {
                requestSet = sessionManager.CreateMsgSetRequest(currencyCode, 4, 0);
            }
            else if (dVersion >= 3.0)
            {
                requestSet = sessionManager.CreateMsgSetRequest(currencyCode, 3, 0);
            }
            else if (dVersion >= 2.0)
            {
                requestSet = sessionManager.CreateMsgSetRequest(currencyCode, 2, 0);
            }
            else if (dVersion == 1.1)
            {
                requestSet = sessionManager.CreateMsgSetRequest(currencyCode, 1, 1);
            }
            else
            {
                requestSet = sessionManager.CreateMsgSetRequest(currencyCode, 1, 0);
            }

            // Requests after a failing one are still processed; processResponse then reports the
            // first non-zero status.
            requestSet.Attributes.OnError = ENRqOnError.roeContinue;

            return requestSet;
        }

        private double GetLatestSupportedVersion(QBSessionManager sessionManager)
        {
            Array QBXMLVersions;
            double supportedVersion = 0;
            double result = 0;

            QBXMLVersions = (Array)sessionManager.QBXMLVersionsForSession;
            for (int i = QBXMLVersions.GetLowerBound(0); i <= QBXMLVersions.GetUpperBound(0); i++)
            {
                string strVersion = QBXMLVersions.GetValue(i).ToString();
                // A version string containing "CA" marks the currency and has its first two
                // characters removed: "CA3.0" is parsed as 3.0.
                if (strVersion.IndexOf("CA") >= 0)
                {
                    currencyCode = "CA";
                    strVersion = strVersion.Substring(2, strVersion.Length - 2);
                }
                // double.Parse uses the invariant culture, so "2.0" reads the same whatever the
                // system's decimal separator.
                supportedVersion = double.Parse(strVersion, System.Globalization.CultureInfo.InvariantCulture);
                // Only the largest value is kept; with no versions listed the result stays 0 and
                // createRequestSet falls to 1.0.
                if (supportedVersion > result)
                {
                    result = supportedVersion;
                }
            }

            return result;
        }

        private Boolean DoRequests(QBSessionManager sessionManager, IMsgSetRequest requestSet, Boolean bShowException)
        {
            if (sessionManager == null || requestSet == null)
                return false;

            String str = requestSet.ToXMLString();

            // Sends all requests in the set in one call.
            IMsgSetResponse responseSet = sessionManager.DoRequests(requestSet);

            IResponseList responseList = responseSet.ResponseList;
            IResponse response = (IResponse)responseList.GetAt(0);

            // The response must be processed before the session ends. When anything here throws
            // first, the caller's catch ends the session and closes the connection.
            Boolean bOperationSuccess = processResponse(responseSet, bShowException);

            // The session is ended here only on the success path; if anything above throws, the
            // public caller's catch does it.
            sessionManager.EndSession();
            sessionManager.CloseConnection();

            return bOperationSuccess;
        }

        private Boolean processResponse(IMsgSetResponse responseSet, Boolean bShowException)
        {
            if (responseSet == null) return false;

            IResponseList responseList = responseSet.ResponseList;
            if (responseList == null) return false;
            // An empty response list is treated as failure.
            if (responseList.Count <= 0) return false;

            IResponse response = null;


            for (int i = 0; i < responseList.Count; i++)
            {
                response = responseList.GetAt(i);
                if (response == null) return false;
                if (response.Type == null) return false;
                // Any non-zero status fails the whole set, and the loop stops at the first one, so
                // later responses are not checked.
                if (response.StatusCode != 0)
                {
                    if (bShowException)
                    {
                        // Shows code, severity and message from the QuickBooks response.
                        TxMessageDialog.Show("Status: code= " + response.StatusCode + " , Severity=" + response.StatusSeverity + ", message=" + response.StatusMessage);
                    }
                    return false;
                }
            }

            return true;
        }

        private void BuildCustomer(IMsgSetRequest requestSet, String CustomerName, CustomerType aCustomerType)
        {
            ICustomerAdd CustomerAddRq = requestSet.AppendCustomerAddRq();
            CustomerAddRq.Name.SetValue(CustomerName);
        }

        private void BuildCustomerQuery(IMsgSetRequest requestSet, String CustomerName)
        {
            ICustomerQuery CustomerQueryRq = requestSet.AppendCustomerQueryRq();
            CustomerQueryRq.ORCustomerListQuery.FullNameList.Add(CustomerName);
            // Asks for at most one matching customer.
            CustomerQueryRq.ORCustomerListQuery.CustomerListFilter.MaxReturned.SetValue(1);
            CustomerQueryRq.ORCustomerListQuery.CustomerListFilter.ORNameFilter.NameFilter.MatchCriterion.SetValue(ENMatchCriterion.mcStartsWith);
        }

        private Boolean QueryCustomer(String CustomerName, CustomerType aCustomerType)
        {
            QBSessionManager sessionManager = null;
            try
            {
                sessionManager = createSessionManager();
                IMsgSetRequest requestSet = createRequestSet(sessionManager);
                BuildCustomerQuery(requestSet, CustomerName);
                // Returns true only when the query response has status zero.
                return DoRequests(sessionManager, requestSet, true);
            }
            catch (Exception ex)
            {
                closeSession(sessionManager);
                TxMessageDialog.Show(ex.Message.ToString());
                return false;
            }
        }


        private void BuildJournalEntry(IMsgSetRequest requestSet, DataTable dtgl)
        {
            IJournalEntryAdd JournalEntryAddRq = requestSet.AppendJournalEntryAddRq();
            // The entry is always dated today, whatever the rows contain.
            JournalEntryAddRq.TxnDate.SetValue(DateTime.Today);
            Double debit, credit;

            int lineNo = 0;
            foreach (DataRow r in dtgl.Rows)
            {
                
                // Parsed with the current culture; the columns debit, credit, glcode and memo must
                // all be present.
                debit = double.Parse(r["debit"].ToString());
                credit = double.Parse(r["credit"].ToString());
                // A negative amount with an empty opposite side moves across with its sign
                // flipped: debit -50, credit 0 becomes debit 0, credit 50.
                if (debit<0 && credit==0) {
                    credit = -debit;
                    debit = 0;
                }
                else if (debit==0 && credit<0)
                {
                    debit = -credit;
                    credit = 0;
                }

                // Rows whose debit is not positive after the swap, including rows where both sides
                // are zero, become credit lines.
                if (debit>0)
                {
                    IORJournalLine ORJournalLine = JournalEntryAddRq.ORJournalLineList.Append();
                    // The row index plus ".0" for a debit, so the third row as a debit gets "2.0".
                    ORJournalLine.JournalDebitLine.TxnLineID.SetValue(lineNo.ToString() + ".0");
                    ORJournalLine.JournalDebitLine.AccountRef.FullName.SetValue(r["glcode"].ToString());
                    ORJournalLine.JournalDebitLine.Amount.SetValue(debit);
                                                              
                    ORJournalLine.JournalDebitLine.Memo.SetValue(r["memo"].ToString());
                    ORJournalLine.JournalDebitLine.EntityRef.FullName.SetValue("MELTEREN Controller");
                }
                else
                {
                    IORJournalLine ORJournalLine = JournalEntryAddRq.ORJournalLineList.Append();
                    // The row index plus ".1" for a credit, so the first row as a credit gets
                    // "0.1".
                    ORJournalLine.JournalCreditLine.TxnLineID.SetValue(lineNo.ToString() + ".1");
                    ORJournalLine.JournalCreditLine.AccountRef.FullName.SetValue(r["glcode"].ToString());
                    ORJournalLine.JournalCreditLine.Amount.SetValue(credit);
                    
                    ORJournalLine.JournalCreditLine.Memo.SetValue(r["memo"].ToString());
                    ORJournalLine.JournalCreditLine.EntityRef.FullName.SetValue("MELTEREN Controller");
                }
                // Counts every row, so line IDs follow the table's row order.
                lineNo++;
            }
        }


    }

}
