/*
 * Runs the billing pipeline for one terminal, checks the billing periods of the invoices it
 * creates, and builds the SQL for invoice detail and invoice totals. StartTerminalBilling opens a
 * long-timeout connection and clears the terminal's BTMP work rows. It then runs a fixed order of
 * stored procedures, each only while every earlier one returned 0, and the company-type flags
 * decide which groups run. When invoices are created, it logs the last invoice number and passes
 * it to ValidateInvoicePeriodId, which moves charge rows to the period that holds the invoice
 * date. The three GetSqlScript methods only build and return SQL text, and run nothing themselves.
 */
using System.Data.SqlClient;
using System.Data;
using System;
using MelveZo.TxLogging;

namespace MelveZo
{
    public static partial class CommonUtility
    {
        /// <summary>
        /// Returns 0 when every step that ran returned 0. Otherwise it returns the first nonzero
        /// code, and all later steps are skipped. strType "I" creates temporary invoices, but only
        /// when bCreateTemporaryInvoices is set. "B" creates real invoices. Any other value still
        /// runs the charge and tax procedures but creates no invoices. terminalBilling picks the
        /// terminal-suffixed tables and procedures over the shared ones. billingSite is used only
        /// in the log entry.
        /// </summary>
        public static int StartTerminalBilling(int custFrom, int custTo, DateTime dtDate, string strType, bool bCreateTemporaryInvoices,string companyCode,int billingSite,bool terminalBilling)
        {
            // The company database name is built from companyCode, so billing can run for a
            // company other than the logged-in one.
            Database _m_dbCompany = new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_" + companyCode + "_COMP");
            string strConnectvar = _m_dbCompany.strConnect;
            // Everything from "Timeout" to the end of the connection string is cut out and
            // replaced in the next lines. If the string has no "Timeout", IndexOf returns -1 and
            // Substring throws.
            int nIndex = strConnectvar.IndexOf("Timeout");
            string strtimeout = strConnectvar.Substring(nIndex, strConnectvar.Length - nIndex);
            // Any keywords after the timeout setting are dropped along with it, because the
            // replaced text runs to the end of the string.
            strConnectvar = strConnectvar.Replace(strtimeout, "Timeout=7200");
            // This connection is handed to every stored-procedure call below and is closed only at
            // the end of the method.
            SqlConnection conn = new SqlConnection(strConnectvar);
            conn.Open();
            // Doubling single quotes lets the type text sit inside the quoted @type literals of
            // the surcharge calls. A null type becomes an empty string here.
            string sqlType = (strType ?? "").Replace("'", "''");
            // The suffix is added to table and procedure names. For example, terminal "07" gives
            // "_07", so the call becomes sp_TaxCalculation_07. With shared tables the suffix is
            // empty.
            string tmIndex = terminalBilling == true ? "_" + User.sTerminalID : "";
            // A per-terminal BTMP table holds only this terminal's rows, so it can be emptied
            // whole.
            if (terminalBilling == true)
            {
                _m_dbCompany.ExcuteSqlNonQuery("TRUNCATE TABLE BTMP" + tmIndex);
            }
            else
            {
                // The shared BTMP table also holds other terminals' rows, so only this terminal's
                // rows are deleted.
                _m_dbCompany.ExcuteSqlNonQuery("DELETE BTMP WHERE BTMP_TERMID = '" + User.sTerminalID + "' ");
            }
            int iRetVal = 0;
            if (bCreateTemporaryInvoices)
            {
                // The purge result seeds iRetVal, so a nonzero purge skips the whole pipeline.
                // When no temporary invoices are requested, iRetVal stays 0.
                iRetVal = _m_dbCompany.ExecStoredProc("sp_PurgeTemporaryTablesForInquiry" + tmIndex, "@term = '" + User.sTerminalID + "'", conn);
            }
            // The company-type string is read as character flags. The first character enables the
            // billing procedures and the second enables the WeighIt procedures, so both groups can
            // run.
            string tmpcompanytype = User.sCompanyType;
            // The logged-in user's company type fits only its own company. Any other company's
            // type is read from SY03 by code, through a three-part name.
            if (User.strLoggedInCompanyCode != companyCode)
            {
                SqlCommand cmdCompanyType = new SqlCommand("SELECT SY03_HWR FROM MELTEREN_DATA.dbo.SY03 WHERE SY03_CODE = @code", conn);
                cmdCompanyType.Parameters.AddWithValue("@code", companyCode ?? "");
                // If no SY03 row matches, ExecuteScalar returns null and ToString throws.
                tmpcompanytype = cmdCompanyType.ExecuteScalar().ToString();
            }
            // This flag covers disposal, miscellaneous, service, period and surcharge billing, run
            // in that order. Each step runs only if iRetVal is still 0.
            if (tmpcompanytype.Substring(0, 1) == "1")
            {
                if (iRetVal == 0)
                {
                    iRetVal = _m_dbCompany.ExecStoredProc("sp_DisposalForBilling" + tmIndex, "@terminalID = '" + User.sTerminalID + "', @customerFrom = " + custFrom + ", @customerTo = " + custTo + ", @dtToDate ='" + dtDate.ToShortDateString() + "'", conn);

                }
                if (iRetVal == 0)
                {
                    iRetVal = _m_dbCompany.ExecStoredProc("sp_MiscellaneousForBilling" + tmIndex, "@terminalID = '" + User.sTerminalID + "', @customerFrom = " + custFrom + ", @customerTo = " + custTo + ", @dtToDate ='" + dtDate.ToShortDateString() + "'", conn);

                }
                if (iRetVal == 0)
                {
                    iRetVal = _m_dbCompany.ExecStoredProc("sp_ServiceChargesForBilling" + tmIndex, "@terminalID = '" + User.sTerminalID + "', @customerFrom = " + custFrom + ", @customerTo = " + custTo + ", @dtToDate ='" + dtDate.ToShortDateString() + "'", conn);
                }
                if (iRetVal == 0)
                {
                    // Unlike the three calls before it, this procedure takes the date as
                    // @invoiceDate rather than @dtToDate.
                    iRetVal = _m_dbCompany.ExecStoredProc("sp_PeriodChargesForBilling" + tmIndex, "@terminalID = '" + User.sTerminalID + "', @customerFrom = " + custFrom + ", @customerTo = " + custTo + ", @invoiceDate = '" + dtDate.ToShortDateString() + "'", conn);

                }
                if (iRetVal == 0)
                {
                    // The surcharge procedures receive the user and the escaped type, not the
                    // customer range.
                    iRetVal = _m_dbCompany.ExecStoredProc("sp_GenerateSurcharges" + tmIndex, "@terminalID = '" + User.sTerminalID + "',@user = '" + User.strUserId + "',@type = '" + sqlType + "',@invoiceDate ='" + dtDate.ToShortDateString() + "' ", conn);

                }
            }

            // Reading the second flag needs a type string at least two characters long, or
            // Substring throws. This group also chains on iRetVal, so a failure in the first group
            // skips it.
            if (tmpcompanytype.Substring(1, 1) == "1")
            {
                if (iRetVal == 0)
                {
                    iRetVal = _m_dbCompany.ExecStoredProc("sp_DisposalForWeighIt" + tmIndex, "@terminalID = '" + User.sTerminalID + "', @customerFrom = " + custFrom + ", @customerTo = " + custTo + ", @dtToDate ='" + dtDate.ToShortDateString() + "'", conn);

                }
                if (iRetVal == 0)
                {
                    // Only the WeighIt miscellaneous call passes @billDispToo, set to 'true'.
                    iRetVal = _m_dbCompany.ExecStoredProc("sp_MiscellaneousForWeighIt" + tmIndex, "@terminalID = '" + User.sTerminalID + "', @customerFrom = " + custFrom + ", @customerTo = " + custTo + ", @dtToDate ='" + dtDate.ToShortDateString() + "', @billDispToo = 'true'", conn);

                }
                if (iRetVal == 0)
                {
                    iRetVal = _m_dbCompany.ExecStoredProc("sp_GenerateSurchargesForWeighIt" + tmIndex, "@terminalID = '" + User.sTerminalID + "',@user = '" + User.strUserId + "',@type = '" + sqlType + "',@invoiceDate ='" + dtDate.ToShortDateString() + "' ", conn);

                }
            }
            // Tax is calculated after every charge group, whichever flags were set, as long as no
            // step has failed.
            if (iRetVal == 0)
            {
                iRetVal = _m_dbCompany.ExecStoredProc("sp_TaxCalculation" + tmIndex, "@terminalID = '" + User.sTerminalID + "', @invoiceDate = '" + dtDate.ToShortDateString() + "'", conn);

            }
            if (iRetVal == 0)
            {
                if (strType == "I")
                {
                    if (bCreateTemporaryInvoices)
                    {
                        // Temporary invoices are created only for type "I" when the caller asked
                        // for them. The purge at the start ran under the same condition.
                        iRetVal = _m_dbCompany.ExecStoredProc("sp_CreateTemporaryInvoices" + tmIndex, "@terminalID = '" + User.sTerminalID + "', @invoiceDate = '" + dtDate.ToShortDateString() + "', @user = '" + User.strUserId + "'", conn);

                    }
                }
                if (strType == "B")
                {
                    // Type "B" creates real invoices regardless of bCreateTemporaryInvoices.
                    iRetVal = _m_dbCompany.ExecStoredProc("sp_CreateInvoices" + tmIndex, "@terminalID = '" + User.sTerminalID + "', @invoiceDate = '" + dtDate.ToShortDateString() + "', @user = '" + User.strUserId + "'", conn);
                    if (iRetVal == 0)
                    {
                            // SY00_LAST for type 'INVOICE' is read after creation. The cast to int
                            // assumes the column returns an int.
                            int iInvLast = (int)_m_dbCompany.ExecuteScalar("SELECT SY00_LAST FROM SY00 WHERE SY00_TYPE = 'INVOICE'");
                            // The code treats the counter as one past the last invoice issued. For
                            // example, SY00_LAST 1235 gives 1234, which is logged as "0000001234".
                            iInvLast -= 1;
                            string sLogMessage = "Account Inquiry Billing - Invoice Generated: " + iInvLast.ToString("0000000000") + " Invoice Date: " + dtDate.ToShortDateString() + " Customer " + custFrom + " Site " + billingSite;
                            // Only custFrom is recorded as the customer, even when the range spans
                            // more customers. The -1 is passed through as given.
                            TxLog.WriteEventLog(TxLog.LogTypes.GenerateInvoices, sLogMessage, custFrom, billingSite, -1);
                            // From and to are the same invoice, so only that one invoice's charge
                            // periods are checked and corrected.
                            ValidateInvoicePeriodId(iInvLast, iInvLast, "Account Inquiry Billing - Invoice " + iInvLast.ToString("0000000000"), _m_dbCompany);
                    }
                }

            }
            conn.Close();
            return iRetVal;
        }
        /// <summary>
        /// First checks whether any invoice in the range has charge rows whose period-close id
        /// differs from the period that holds the invoice date. Only then does it run the
        /// corrective updates. Either way, one GenerateInvoices log entry is written with message
        /// plus an outcome suffix.
        /// </summary>
        public static void ValidateInvoicePeriodId(int nInvoiceFrom, int nInvoiceTo, string message, Database _m_dbCompany)
        {
            // Invoice numbers are padded to ten digits so that text BETWEEN orders them like
            // numbers. For example, 42 becomes "0000000042". Charge rows ('C') from the five
            // detail tables are unioned. PETT is matched by the invoice date falling within its
            // start and end dates. An invoice whose date falls in no period gets a NULL PETT_ID,
            // so the <> test drops it and it is never flagged.
            string sql = @"SELECT DM01_ID, DM01_INVC   
                FROM (SELECT * FROM DM01 WHERE DM01_INVC BETWEEN '" + nInvoiceFrom.ToString("0000000000") + @"' AND '" + nInvoiceTo.ToString("0000000000") + @"')JJ
                INNER JOIN 
                (SELECT DM05A_LINK AS DM05_LINK, DM05A_AMNT AS DM05_AMNT, DM05A_PERIODCLOSEID AS DM05_PERIODCLOSEID, DM05A_RTYPE AS DM05_RTYPE, DM05A_ID AS DM05_ID, DM05A_RDATE AS DM05_RDATE,'A' AS TYPE  FROM DM05A WHERE DM05A_RTYPE = 'C' UNION ALL 
	                SELECT DM05B_LINK AS DM05_LINK, DM05B_AMNT AS DM05_AMNT,DM05B_PERIODCLOSEID AS DM05_PERIODCLOSEID, DM05B_RTYPE AS DM05_RTYPE, DM05B_ID AS DM05_ID, DM05B_RDATE AS DM05_RDATE, 'B' AS TYPE FROM DM05B WHERE DM05B_RTYPE = 'C' UNION ALL 
	                SELECT DM05L_LINK AS DM05_LINK, DM05L_AMNT AS DM05_AMNT,DM05L_PERIODCLOSEID AS DM05_PERIODCLOSEID, DM05L_RTYPE AS DM05_RTYPE, DM05L_ID AS DM05_ID, DM05L_RDATE AS DM05_RDATE,'L' AS TYPE  FROM DM05L WHERE DM05L_RTYPE = 'C' UNION ALL 
	                SELECT DM05Z_LINK AS DM05_LINK, DM05Z_AMNT AS DM05_AMNT,DM05Z_PERIODCLOSEID AS DM05_PERIODCLOSEID, DM05Z_RTYPE AS DM05_RTYPE, DM05Z_ID AS DM05_ID, DM05Z_RDATE AS DM05_RDATE,'Z' AS TYPE  FROM DM05Z WHERE DM05Z_RTYPE = 'C' UNION ALL 
	                SELECT DM05FT_LINK AS DM05_LINK, DM05FT_AMNT AS DM05_AMNT,DM05FT_PERIODCLOSEID AS DM05_PERIODCLOSEID, DM05FT_RTYPE AS DM05_RTYPE, DM05FT_ID AS DM05_ID, DM05FT_RDATE AS DM05_RDATE, 'FT' AS TYPE  FROM DM05FT WHERE DM05FT_RTYPE = 'C'
                )tt ON DM05_LINK = DM01_ID
                LEFT OUTER JOIN PETT ON DM01_DATE >= PETT_SDATE AND DM01_DATE <= PETT_EDATE
                WHERE PETT_ID <> DM05_PERIODCLOSEID GROUP by DM01_ID, DM01_INVC";

            DataView dv01 = _m_dbCompany.GetDataView(sql, "DM01");
            // Any row found means at least one invoice in the range is mismatched.
            if (dv01.Count > 0)
            {

                // The same mismatch test is applied table by table. Each UPDATE sets PERIODCLOSEID
                // to the PETT_ID of the period that holds the invoice date. It only touches charge
                // rows in the range whose id differs, so rows that already match are left
                // unchanged.
                sql = @"-- update period ID for charges
                        DECLARE @start varchar(10), @end varchar(10)
                        SET @start = '" + nInvoiceFrom.ToString("0000000000") + "' SET @end = '" + nInvoiceTo.ToString("0000000000") + @"'
                        UPDATE DM05A SET DM05A_PERIODCLOSEID = PETT_ID FROM DM05A, 
                        (SELECT DM05A_ID AS IDD, PETT_ID FROM (SELECT * FROM DM01 WHERE DM01_INVC BETWEEN @start AND @end )DM01
                        INNER JOIN DM05A ON DM05A_LINK = DM01_ID
                        LEFT OUTER JOIN PETT ON DM01_DATE >= PETT_SDATE AND DM01_DATE <= PETT_EDATE
                        WHERE PETT_ID <> DM05A_PERIODCLOSEID AND DM05A_RTYPE = 'C')DM WHERE DM05A_ID = IDD

                        UPDATE DM05B SET DM05B_PERIODCLOSEID = PETT_ID FROM DM05B, 
                        (SELECT DM05B_ID AS IDD, PETT_ID FROM (SELECT * FROM DM01 WHERE DM01_INVC BETWEEN @start AND @end )DM01
                        INNER JOIN DM05B ON DM05B_LINK = DM01_ID
                        LEFT OUTER JOIN PETT ON DM01_DATE >= PETT_SDATE AND DM01_DATE <= PETT_EDATE
                        WHERE PETT_ID <> DM05B_PERIODCLOSEID AND DM05B_RTYPE = 'C')DM WHERE DM05B_ID = IDD

                        UPDATE DM05L SET DM05L_PERIODCLOSEID = PETT_ID FROM DM05L, 
                        (SELECT DM05L_ID AS IDD, PETT_ID FROM (SELECT * FROM DM01 WHERE DM01_INVC BETWEEN @start AND @end )DM01
                        INNER JOIN DM05L ON DM05L_LINK = DM01_ID
                        LEFT OUTER JOIN PETT ON DM01_DATE >= PETT_SDATE AND DM01_DATE <= PETT_EDATE
                        WHERE PETT_ID <> DM05L_PERIODCLOSEID AND DM05L_RTYPE = 'C')DM WHERE DM05L_ID = IDD

                        UPDATE DM05Z SET DM05Z_PERIODCLOSEID = PETT_ID FROM DM05Z, 
                        (SELECT DM05Z_ID AS IDD, PETT_ID FROM (SELECT * FROM DM01 WHERE DM01_INVC BETWEEN @start AND @end )DM01
                        INNER JOIN DM05Z ON DM05Z_LINK = DM01_ID
                        LEFT OUTER JOIN PETT ON DM01_DATE >= PETT_SDATE AND DM01_DATE <= PETT_EDATE
                        WHERE PETT_ID <> DM05Z_PERIODCLOSEID AND DM05Z_RTYPE = 'C')DM WHERE DM05Z_ID = IDD

                        UPDATE DM05FT SET DM05FT_PERIODCLOSEID = PETT_ID FROM DM05FT, 
                        (SELECT DM05FT_ID AS IDD, PETT_ID FROM (SELECT * FROM DM01 WHERE DM01_INVC BETWEEN @start AND @end )DM01
                        INNER JOIN DM05FT ON DM05FT_LINK = DM01_ID
                        LEFT OUTER JOIN PETT ON DM01_DATE >= PETT_SDATE AND DM01_DATE <= PETT_EDATE
                        WHERE PETT_ID <> DM05FT_PERIODCLOSEID AND DM05FT_RTYPE = 'C')DM WHERE DM05FT_ID = IDD ";

                // The five updates run as one batch. The check above only decides whether the
                // batch runs, and the batch finds its own rows again.
                _m_dbCompany.ExcuteSqlNonQuery(sql);

                // The log text shows whether corrections were applied ("verified and validated")
                // or none were needed ("passed").
                message += " verified and validated for billing period discrepancies.";

                TxLog.WriteEventLog(TxLog.LogTypes.GenerateInvoices, message);

            }
            else
            {
                message += " passed billing period validation.";
                TxLog.WriteEventLog(TxLog.LogTypes.GenerateInvoices, message);
            }
        }
        /// <summary>
        /// Builds a script that creates #vDM05tmp_tbl and fills it with detail lines of types A, B,
        /// FT, L and Z. The lines come from the shared _tmp tables, kept to this terminal's rows
        /// and to invoices in the given range. The script holds no final SELECT, so whoever runs it
        /// must query the temporary table in the same session.
        /// </summary>
        public static string GetSqlScriptForvDM05tmp(long iInvoiceFrom, long iInvoiceTo)
        {
            string sql = "";

            // Every branch maps its columns onto the same 18-column layout and fills the columns
            // it lacks with NULL. Only Z rows use ISNULL to fall back to this terminal's BTMP site
            // and service when MT02 has no match. MT02 references starting with 'SC' are skipped,
            // and the BTMP rows are limited to type 'Z' with descriptions starting 'SCH'.
            sql = "DECLARE @invFrom varchar(10) "
                + "DECLARE @invTo varchar(10) "

                + "CREATE TABLE #vDM05tmp_tbl (DM05_RECTYPE varchar(2), DM05_LINK int, DM05_SSIT int, DM05_SERV int, DM05_TDTE smalldatetime, DM05_AMNT decimal(18,2), DM05_QTY decimal(18,2), DM05_DESC varchar(50), DM05_CODE char(2), DM05_ROUT int, DM05_SEQU decimal(6,2), DM05_BILLF smalldatetime, DM05_BILLT smalldatetime, DM05_DSTE char(2), DM05_TICKET varchar(12), DM05_UOM char(2), DM05_REFN varchar(20), DM05_ADJR char(2)) "

                + "SET @invFrom = '" + iInvoiceFrom.ToString("0000000000") + "' "
                + "SET @invTo = '" + iInvoiceTo.ToString("0000000000") + "' "

                + "INSERT INTO #vDM05tmp_tbl "
                + "SELECT 'A' AS DM05_RECTYPE, DM05A_LINK AS DM05_LINK, SM01_SITE AS DM05_SSIT, SM01_SERV AS DM05_SERV, DM05A_TDTE AS DM05_TDTE, DM05A_AMNT AS DM05_AMNT, DM05A_QTY AS DM05_QTY, CM12_DESC AS DM05_DESC, SM01_ACTV AS DM05_CODE, DM05A_ROUT AS DM05_ROUT, DM05A_SEQU AS DM05_SEQU, NULL AS DM05_BILLF, NULL AS DM05_BILLT, NULL"
                + "\tAS DM05_DSTE, NULL AS DM05_TICKET, NULL AS DM05_UOM, NULL AS DM05_REFN, DM05A_ADJR AS DM05_ADJR "
                + "FROM (SELECT dm01_ID FROM DM01_tmp WHERE DM01_TERMID = '" + User.sTerminalID + "' AND DM01_INVC >= @invFrom AND DM01_INVC <= @invTo) DM01 INNER JOIN dm05a_tmp ON DM05A_LINK = DM01_ID LEFT OUTER JOIN sm01 ON DM05A_TDTE=SM01_DATE AND DM05A_ROUT=SM01_ROUT AND DM05A_SEQU=SM01_SEQU LEFT OUTER JOIN cm12 ON SM01_ACTV=CM12_CODE "

                + "UNION ALL "
                + "SELECT 'B' AS DM05_RECTYPE, DM05B_LINK AS DM05_LINK, CM19_SITE AS DM05_SSIT, CM19_SERV AS DM05_SERV, DM05B_TDTE AS DM05_TDTE, DM05B_AMNT AS DM05_AMNT, DM05B_QTY AS DM05_QTY, CM19_DESC AS DM05_DESC, CM19_ACTV AS DM05_CODE, NULL AS DM05_ROUT, NULL AS DM05_SEQU, DM05B_BILLF AS DM05_BILLF, DM05B_BILLT AS DM05_BILLT, NULL AS DM05_DSTE, NULL AS DM05_TICKET, NULL AS DM05_UOM, NULL AS DM05_REFN, DM05B_ADJR AS DM05_ADJR "
                + "FROM (SELECT dm01_ID FROM DM01_tmp WHERE DM01_TERMID = '" + User.sTerminalID + "' AND DM01_INVC >= @invFrom AND DM01_INVC <= @invTo) DM01 INNER JOIN dm05b_tmp ON DM05B_LINK = DM01_ID LEFT OUTER JOIN cm19 ON DM05B_ARATEID=CM19_ID "

                + "UNION ALL "
                + "SELECT 'FT' AS DM05_RECTYPE, DM05FT_LINK AS DM05_LINK, DM05FT_SSIT AS DM05_SSIT, DM05FT_SERV AS DM05_SERV, DM05FT_TDTE AS DM05_TDTE, DM05FT_AMNT AS DM05_AMNT, DM05FT_QTY AS DM05_QTY, DM05FT_DESC AS DM05_DESC, DM05FT_CODE AS DM05_CODE, NULL AS DM05_ROUT, NULL AS DM05_SEQU, NULL AS DM05_BILLF, NULL AS DM05_BILLT, NULL AS DM05_DSTE, NULL AS DM05_TICKET, NULL AS DM05_UOM, NULL AS DM05_REFN, DM05FT_ADJR AS DM05_ADJR "
                + "FROM (SELECT dm01_ID FROM DM01_tmp WHERE DM01_TERMID = '" + User.sTerminalID + "' AND DM01_INVC >= @invFrom AND DM01_INVC <= @invTo) DM01 INNER JOIN dm05ft_tmp ON DM05FT_LINK = DM01_ID LEFT OUTER JOIN cm20 ON DM05FT_CODE=CM20_CODE "

                + "UNION ALL "
                + "SELECT  'L' AS DM05_RECTYPE, DM05L_LINK AS DM05_LINK, LM02_SITE AS DM05_SSIT, LM02_SERV AS DM05_SERV, DM05L_TDTE AS DM05_TDTE, DM05L_AMNT AS DM05_AMNT, DM05L_QTY AS DM05_QTY, LM04_DESC AS DM05_DESC, LM02_MATL AS DM05_CODE, NULL AS DM05_ROUT, NULL AS DM05_SEQU, NULL AS DM05_BILLF, NULL AS DM05_BILLT, DM05L_DSTE AS DM05_DSTE, DM05L_TICK AS DM05_TICKET, LM02_BUOM AS DM05_UOM, NULL AS DM05_REFN, DM05L_ADJR AS DM05_ADJR "
                + "FROM (SELECT dm01_ID FROM DM01_tmp WHERE DM01_TERMID = '" + User.sTerminalID + "' AND DM01_INVC >= @invFrom AND DM01_INVC <= @invTo) DM01 INNER JOIN dm05l_tmp ON DM05L_LINK = DM01_ID LEFT OUTER JOIN lm02 ON DM05L_DTID=LM02_ID LEFT OUTER JOIN lm04 ON LM02_MATL=LM04_CODE "

                + "UNION ALL "
                + "SELECT 'Z' AS DM05_RECTYPE, DM05Z_LINK AS DM05_LINK, ISNULL(MT02_SITE, BTMP_SSIT) AS DM05_SSIT, ISNULL(MT02_SERV, BTMP_SERV) AS DM05_SERV, DM05Z_TDTE AS DM05_TDTE, DM05Z_AMNT AS DM05_AMNT, DM05Z_QTY AS DM05_QTY, MT00_DESC AS DM05_DESC, DM05Z_CODE AS DM05_CODE, NULL AS DM05_ROUT, NULL AS DM05_SEQU, NULL AS DM05_BILLF, NULL AS DM05_BILLT, NULL AS DM05_DSTE, NULL AS DM05_TICKET, NULL AS DM05_UOM, DM05Z_REFN AS DM05_REFN, DM05Z_ADJR AS DM05_ADJR "
                + "FROM (SELECT * FROM DM01_tmp WHERE DM01_TERMID = '" + User.sTerminalID + "' AND DM01_INVC >= @invFrom AND DM01_INVC <= @invTo) DM01 INNER JOIN dm05z_tmp ON DM05Z_LINK = DM01_ID LEFT OUTER JOIN mt02 ON DM05Z_REFN = MT02_REFR AND MT02_REFR NOT LIKE 'SC%' LEFT OUTER JOIN (SELECT * FROM BTMP WHERE BTMP_TERMID = '" + User.sTerminalID + "' AND BTMP_TYPE = 'Z' AND BTMP_DESC LIKE 'SCH%')BTMP ON DM05Z_REFN = BTMP_REFN AND BTMP_CUST = DM01_CUST AND BTMP_BSIT = DM01_SITE LEFT OUTER JOIN MT00 ON DM05Z_CODE = MT00_CODE "
                ;

            // Only the script text is returned. Nothing is executed here.
            return sql;
        }
        /// <summary>
        /// Same layout and invoice range as GetSqlScriptForvDM05tmp, but it reads tables suffixed
        /// with the terminal id, so no DM01_TERMID filter is needed. Its Z branch joins MT02 on the
        /// reference alone, with no BTMP fallback and no 'SC' exclusion.
        /// </summary>
        public static string GetSqlScriptvDM05tmpTerm(long iInvoiceFrom, long iInvoiceTo)
        {
            string sql = "";

            // The suffix comes from User.sTerminalID at build time, so the script names the
            // current terminal's tables.
            sql = "DECLARE @invFrom varchar(10) "
                + "DECLARE @invTo varchar(10) "

                + "CREATE TABLE #vDM05tmp_tbl (DM05_RECTYPE varchar(2), DM05_LINK int, DM05_SSIT int, DM05_SERV int, DM05_TDTE smalldatetime, DM05_AMNT decimal(18,2), DM05_QTY decimal(18,2), DM05_DESC varchar(50), DM05_CODE char(2), DM05_ROUT int, DM05_SEQU decimal(6,2), DM05_BILLF smalldatetime, DM05_BILLT smalldatetime, DM05_DSTE char(2), DM05_TICKET varchar(12), DM05_UOM char(2), DM05_REFN varchar(20), DM05_ADJR char(2)) "

                + "SET @invFrom = '" + iInvoiceFrom.ToString("0000000000") + "' "
                + "SET @invTo = '" + iInvoiceTo.ToString("0000000000") + "' "

                + "INSERT INTO #vDM05tmp_tbl "
                + "SELECT 'A' AS DM05_RECTYPE, DM05A_LINK AS DM05_LINK, SM01_SITE AS DM05_SSIT, SM01_SERV AS DM05_SERV, DM05A_TDTE AS DM05_TDTE, DM05A_AMNT AS DM05_AMNT, DM05A_QTY AS DM05_QTY, CM12_DESC AS DM05_DESC, SM01_ACTV AS DM05_CODE, DM05A_ROUT AS DM05_ROUT, DM05A_SEQU AS DM05_SEQU, NULL AS DM05_BILLF, NULL AS DM05_BILLT, NULL"
                + "\tAS DM05_DSTE, NULL AS DM05_TICKET, NULL AS DM05_UOM, NULL AS DM05_REFN, DM05A_ADJR AS DM05_ADJR "
                + "FROM (SELECT dm01_ID FROM DM01_tmp_" + User.sTerminalID + " WHERE DM01_INVC >= @invFrom AND DM01_INVC <= @invTo) DM01 INNER JOIN dm05a_tmp_" + User.sTerminalID + " ON DM05A_LINK = DM01_ID LEFT OUTER JOIN sm01 ON DM05A_TDTE=SM01_DATE AND DM05A_ROUT=SM01_ROUT AND DM05A_SEQU=SM01_SEQU LEFT OUTER JOIN cm12 ON SM01_ACTV=CM12_CODE "

                + "UNION ALL "
                + "SELECT 'B' AS DM05_RECTYPE, DM05B_LINK AS DM05_LINK, CM19_SITE AS DM05_SSIT, CM19_SERV AS DM05_SERV, DM05B_TDTE AS DM05_TDTE, DM05B_AMNT AS DM05_AMNT, DM05B_QTY AS DM05_QTY, CM19_DESC AS DM05_DESC, CM19_ACTV AS DM05_CODE, NULL AS DM05_ROUT, NULL AS DM05_SEQU, DM05B_BILLF AS DM05_BILLF, DM05B_BILLT AS DM05_BILLT, NULL AS DM05_DSTE, NULL AS DM05_TICKET, NULL AS DM05_UOM, NULL AS DM05_REFN, DM05B_ADJR AS DM05_ADJR "
                + "FROM (SELECT dm01_ID FROM DM01_tmp_" + User.sTerminalID + " WHERE DM01_INVC >= @invFrom AND DM01_INVC <= @invTo) DM01 INNER JOIN dm05b_tmp_" + User.sTerminalID + " ON DM05B_LINK = DM01_ID LEFT OUTER JOIN cm19 ON DM05B_ARATEID=CM19_ID "

                + "UNION ALL "
                + "SELECT 'FT' AS DM05_RECTYPE, DM05FT_LINK AS DM05_LINK, DM05FT_SSIT AS DM05_SSIT, DM05FT_SERV AS DM05_SERV, DM05FT_TDTE AS DM05_TDTE, DM05FT_AMNT AS DM05_AMNT, DM05FT_QTY AS DM05_QTY, DM05FT_DESC AS DM05_DESC, DM05FT_CODE AS DM05_CODE, NULL AS DM05_ROUT, NULL AS DM05_SEQU, NULL AS DM05_BILLF, NULL AS DM05_BILLT, NULL AS DM05_DSTE, NULL AS DM05_TICKET, NULL AS DM05_UOM, NULL AS DM05_REFN, DM05FT_ADJR AS DM05_ADJR "
                + "FROM (SELECT dm01_ID FROM DM01_tmp_" + User.sTerminalID + " WHERE DM01_INVC >= @invFrom AND DM01_INVC <= @invTo) DM01 INNER JOIN dm05ft_tmp_" + User.sTerminalID + " ON DM05FT_LINK = DM01_ID LEFT OUTER JOIN cm20 ON DM05FT_CODE=CM20_CODE "

                + "UNION ALL "
                + "SELECT  'L' AS DM05_RECTYPE, DM05L_LINK AS DM05_LINK, LM02_SITE AS DM05_SSIT, LM02_SERV AS DM05_SERV, DM05L_TDTE AS DM05_TDTE, DM05L_AMNT AS DM05_AMNT, DM05L_QTY AS DM05_QTY, LM04_DESC AS DM05_DESC, LM02_MATL AS DM05_CODE, NULL AS DM05_ROUT, NULL AS DM05_SEQU, NULL AS DM05_BILLF, NULL AS DM05_BILLT, DM05L_DSTE AS DM05_DSTE, DM05L_TICK AS DM05_TICKET, LM02_BUOM AS DM05_UOM, NULL AS DM05_REFN, DM05L_ADJR AS DM05_ADJR "
                + "FROM (SELECT dm01_ID FROM DM01_tmp_" + User.sTerminalID + " WHERE DM01_INVC >= @invFrom AND DM01_INVC <= @invTo) DM01 INNER JOIN dm05l_tmp_" + User.sTerminalID + " ON DM05L_LINK = DM01_ID LEFT OUTER JOIN lm02 ON DM05L_DTID=LM02_ID LEFT OUTER JOIN lm04 ON LM02_MATL=LM04_CODE "

                + "UNION ALL "
                + "SELECT 'Z' AS DM05_RECTYPE, DM05Z_LINK AS DM05_LINK, MT02_SITE AS DM05_SSIT, MT02_SERV AS DM05_SERV, DM05Z_TDTE AS DM05_TDTE, DM05Z_AMNT AS DM05_AMNT, DM05Z_QTY AS DM05_QTY, MT00_DESC AS DM05_DESC, DM05Z_CODE AS DM05_CODE, NULL AS DM05_ROUT, NULL AS DM05_SEQU, NULL AS DM05_BILLF, NULL AS DM05_BILLT, NULL AS DM05_DSTE, NULL AS DM05_TICKET, NULL AS DM05_UOM, DM05Z_REFN AS DM05_REFN, DM05Z_ADJR AS DM05_ADJR "
                + "FROM (SELECT dm01_ID FROM DM01_tmp_" + User.sTerminalID + " WHERE DM01_INVC >= @invFrom AND DM01_INVC <= @invTo) DM01 INNER JOIN dm05z_tmp_" + User.sTerminalID + " ON DM05Z_LINK = DM01_ID LEFT OUTER JOIN mt02 ON DM05Z_REFN = MT02_REFR LEFT OUTER JOIN MT00 ON DM05Z_CODE = MT00_CODE "
                ;

            // Whoever runs the script must read #vDM05tmp_tbl on the same connection, because the
            // temporary table lasts only for that session.
            return sql;
        }
        /// <summary>
        /// strDM01Where is inserted as the whole WHERE clause of the dm01 subquery, so the caller
        /// must pass a complete, valid predicate.
        /// </summary>
        public static string GetSqlScriptForvDM01_INVTOTALS(string strDM01Where)
        {
            string sql = "";

            // INVTOTAL is the invoice amount plus the sum of type 'A' dm01p rows minus the sum of
            // type 'P' rows, with missing values taken as 0. For example, 100.00 + 15.00 - 40.00
            // gives 75.00. The primary key on DM01_ID keeps one row per invoice.
            sql = "CREATE TABLE #vDM01_INVTOTALS_tbl (DM01_ID int, DM01_CUST int, DM01_SITE int, DM01_INVC varchar(13), DM01_DATE smalldatetime, INVTOTAL decimal(18,2), PRIMARY KEY(DM01_ID)) "
                + "INSERT INTO #vDM01_INVTOTALS_tbl "
                + "SELECT DM01_ID, DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, "
                + "IsNull(DM01_AMOUNT,0.00) + IsNull(P_TOTALA,0.00) - IsNull(P_TOTALP,0.00) AS INVTOTAL "
                + "FROM (SELECT * FROM dm01 WHERE " + strDM01Where + ") I "
                + "LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALA "
                + "FROM dm01p  WHERE DM01P_TYPE = 'A' "
                + "GROUP BY DM01P_LINK) P ON (I.DM01_ID=P.DM01P_LINK) "
                + "LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALP "
                + "FROM dm01p  WHERE DM01P_TYPE = 'P' "
                + "GROUP BY DM01P_LINK) Q ON (I.DM01_ID=Q.DM01P_LINK) ";

            // The script creates and fills #vDM01_INVTOTALS_tbl but selects nothing from it.
            return sql;
        }
    }
}
