/*
 * Builds the data behind a Crystal invoice report, or behind a flat-file invoice export, for a
 * range of invoice numbers. A constructor reads the SY05 settings row for the chosen invoice type,
 * picks the standard or residential layout and stores the range and filters. CustomizeReport then
 * uses that row and those filters to run one large SQL batch of temporary tables, aging buckets,
 * balance-forward figures and five kinds of line items. It loads payments and remit-to data
 * alongside, fills aging-based messages and periodic dates in memory, and assigns the result to
 * ReportDataSet. ExportToFile and ExportToMOBFile turn off Crystal parameter setting, call
 * CustomizeReport, and hand its data to an exporter.
 */
using System;
using System.Data;
using System.Windows.Forms;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;
using MelveZo.MessageDialogs;
using MelveZo.StatusDialog;

namespace TxReport.ReportPrintInvoices
{
    /// <summary>
    /// This report prints Invoices for a given invoice range.
    /// </summary>
    public class Report_PrintInvoices : TxReport.ReportBase.TxReport
    {
        #region Enumerations

        /// <summary>
        /// Only Invoice, InvoiceNumber, CustomerName, ZipOrPostalCode and CustomerNumber map to a
        /// PrintOrder parameter in CustomizeReport, as 0, 0, 1, 2 and 3. The by-prefixed values set
        /// no PrintOrder there, but every value is still passed to the exporters' DoExport.
        /// </summary>
        public enum SortBy {
            Invoice,
            CustomerName,
            ZipOrPostalCode,
            CustomerNumber,
            InvoiceNumber,
            byCustomer,
            byDate,
            byHauler,
            bySite };

        // Because the report printexport code can be called by either
        // taxware (printreport) or the external code (externalprintreports),
        // the report class still needs to know if it's supposed to preview,
        // print, email, or export (since they have different doexport 
        // methods).  So this tells the class that when constructed from
        // the measuringframework.
        public enum CalledBy {
            /// <summary>
            /// In CustomizeReport, Preview adds no e-mail filter, Print and Export may drop
            /// customers that have an e-mail list, and Email keeps only those that have one.
            /// </summary>
            Preview,
            Print,
            Email,
            Export,
            /// <summary>
            /// PrintOrPreviewInvoice and EmailInvoice make CustomizeReport take the general
            /// messages from SY05_MSG1 and SY05_MSG2 instead of the constructor's strMessage1 and
            /// strMessage2.
            /// </summary>
            PrintOrPreviewInvoice,
            EmailInvoice,
            /// <summary>
            /// IGNORE, PrintInvoices and AcctReport match no case in CustomizeReport, so they add
            /// no e-mail filter and keep the constructor's messages.
            /// </summary>
            IGNORE,
            PrintInvoices,
            AcctReport
        }

        #endregion

        #region Data Members

        /// <summary>
        /// First invoice number of the range, inclusive. It is formatted as ten zero-padded digits
        /// and compared as text against DM01_INVC.
        /// </summary>
        private long    nInvoiceFrom;
        private long    nInvoiceTo;
        private SortBy  sortParam;
        /// <summary>
        /// bZeroInvoice and bCreditInvoice widen the final ORIGINVBAL &gt; 0 filter so that zero
        /// and negative invoice balances also pass.
        /// </summary>
        private bool    bZeroInvoice;
        private bool    bCreditInvoice;
        /// <summary>
        /// bZeroAccount and bCreditAccount widen the account-level filter on the aging total (&gt;
        /// 0) so that zero and negative totals also pass.
        /// </summary>
        private bool    bZeroAccount;
        private bool    bCreditAccount;
        /// <summary>
        /// General messages that are placed into every header row as MESSAGE1 and MESSAGE2, unless
        /// they are replaced from SY05 or by an aging message.
        /// </summary>
        private string  strGenMessage1;
        private string  strGenMessage2;
        private string  strEmailBodyText;
        /// <summary>
        /// Sent to Crystal as the CCMessage and PPMessage parameters and handed to both exporters.
        /// </summary>
        private string  CCMessage;
        private string  PPMessage;
        /// <summary>
        /// Customer to restrict to; -1 means no restriction. It is applied to #Account, #Invoices,
        /// #Transact and the header query, but not to the #PAO or Payments queries.
        /// </summary>
        private int     iCustomer = 0;
        /// <summary>
        /// SQL condition appended as written, with AND, to the account filter when it is not empty.
        /// </summary>
        private string  sInvAction = "";
        /// <summary>
        /// When false, Print and Export calls drop customers that have an e-mail list, provided the
        /// company has a MailServer row.
        /// </summary>
        private bool    _bIncludeEmail;
        
        private CalledBy calledParam; 
        
        // for use in ExportToFile/ExportInvoices
        private bool bSetParams = true;
        /// <summary>
        /// Holds the SY05 settings row for the invoice type. CustomizeReport and the exporters read
        /// Rows[0] of table SY05 from it.
        /// </summary>
        private System.Data.DataSet dsParameters = new System.Data.DataSet();

        #endregion

        #region Constructors

        /// <summary>
        /// Passes true for both credit flags, so negative invoice and account balances are
        /// included.
        /// </summary>
        public Report_PrintInvoices(
                long nInvFrom, 
                long nInvTo,
                SortBy param,
                string strInvType,
                bool bZeroInvoiceFlag,
                bool bZeroAccountFlag,
                string strMessage1,
                string strMessage2,
                string strCCMessage,
                string strPPMessage,
                CalledBy cbParam,
                int specificCust,
                string strInvAction,
                bool bEmailIncluded)
        {
            Report_PrintInvoicesBase(nInvFrom, nInvTo, param, strInvType, bZeroInvoiceFlag, bZeroAccountFlag, strMessage1, strMessage2,
                        strCCMessage, strPPMessage, cbParam, specificCust, strInvAction, bEmailIncluded, true, true);
        }

        /// <summary>
        /// Same as the shorter overload, but the caller decides whether negative invoice balances
        /// and negative account totals are included.
        /// </summary>
        public Report_PrintInvoices(
            long nInvFrom,
            long nInvTo,
            SortBy param,
            string strInvType,
            bool bZeroInvoiceFlag,
            bool bZeroAccountFlag,
            string strMessage1,
            string strMessage2,
            string strCCMessage,
            string strPPMessage,
            CalledBy cbParam,
            int specificCust,
            string strInvAction,
            bool bEmailIncluded,
            bool bCreditInvoiceFlag,
            bool bCreditAccountFlag)
        {
            Report_PrintInvoicesBase(nInvFrom, nInvTo, param, strInvType, bZeroInvoiceFlag, bZeroAccountFlag, strMessage1, strMessage2,
                        strCCMessage, strPPMessage, cbParam, specificCust, strInvAction, bEmailIncluded, bCreditInvoiceFlag, bCreditAccountFlag);
        }


        /// <summary>
        /// Shared constructor body. The invoice type must have a SY05 row, because Rows[0] is read
        /// without a check, and the database work here runs on every construction.
        /// </summary>
        public void Report_PrintInvoicesBase(
                long nInvFrom, 
                long nInvTo,
                SortBy param,
                string strInvType,
                bool bZeroInvoiceFlag,
                bool bZeroAccountFlag,
                string strMessage1,
                string strMessage2,
                string strCCMessage,
                string strPPMessage,
                CalledBy cbParam,
                int specificCust,
                string strInvAction,
                bool bEmailIncluded,
                bool bCreditInvoiceFlag,
                bool bCreditAccountFlag)
        {

            // Single quotes in the type are doubled before it goes into the SQL literal, so A'B is
            // sent as A''B.
            dsParameters = dbCompany.GetDataSet("SELECT * FROM SY05 WHERE SY05_TYPE ='" + strInvType.Replace("'", "''") + "'", "SY05");
            
            ReportDataSet = new Dataset_PrintInvoices();
            // SY05_RESLAYOUT selects the residential Crystal layout. ReportFileName is set to
            // match whichever report object is created.
            if ((bool)dsParameters.Tables["SY05"].Rows[0]["SY05_RESLAYOUT"])
            {
                CrystalReport = new CrystalReport_ResidentialPrintInvoices();
                ReportFileName = "CrystalReport_ResidentialPrintInvoices.rpt";
            }
            else
            {
                CrystalReport = new CrystalReport_PrintInvoices();
                ReportFileName = "CrystalReport_PrintInvoices.rpt";
            }

            bDefaultReport = CustReport.bdefault_ReportPrintInvoices;

            TopMargin = 500;
            BottomMargin = 0;
            ReportOrientation = TxReportOrientation.Portrait;

            nInvoiceFrom    = nInvFrom;
            // The +1 turns the inclusive upper bound into the exclusive bound the SQL uses.
            nInvoiceTo      = nInvTo + 1;
            sortParam   = param;
            calledParam = cbParam;
            bZeroInvoice = bZeroInvoiceFlag;
            bZeroAccount = bZeroAccountFlag;
            bCreditAccount = bCreditAccountFlag;
            bCreditInvoice = bCreditInvoiceFlag;
            strGenMessage1 = strMessage1;
            strGenMessage2 = strMessage2;
            CCMessage   = strCCMessage;
            PPMessage   = strPPMessage;
            iCustomer   = specificCust;
            sInvAction  = strInvAction;
            _bIncludeEmail = bEmailIncluded;

            // Cover Query for Email feature, adding the reference to the customer to the invoice.
            string strSql = "if exists (select * from dbo.sysobjects "
                + "where id = object_id(N'[dbo].[LM02X]') and OBJECTPROPERTY(id, N'IsUserTable') = 1) and \r\n ";
            strSql += " not exists (SELECT * FROM syscolumns inner join sysobjects on sysobjects.id=syscolumns.id WHERE syscolumns.[name] = 'lm02_cm09id' and sysobjects.name='LM02X') \r\n";
            strSql += "BEGIN\r\n\t";
            strSql += "ALTER TABLE [dbo].[LM02X] ADD LM02_CM09ID int null\r\n";
            strSql += "END";
            // Adds a nullable LM02_CM09ID column to LM02X only when LM02X exists as a user table
            // and lacks that column, so repeating it is harmless. The 'L' line-item query joins
            // CM09 through LM02_CM09ID, and it reads lm02X when User.bNational is set.
            dbCompany.ExcuteSqlNonQuery(strSql);
        }

        #endregion

        #region CustomizeReport

        /// <summary>
        /// Fills ReportDataSet and, when bSetParams is true, the Crystal parameters. When the main
        /// query finds no rows, it throws for web-service calls and otherwise shows a dialog and
        /// returns false; on success it returns true.
        /// </summary>
        public override bool   CustomizeReport()
        {

            string strWhereClause = "";
            bool bHasEmailPrefs = true;
            // A company with no MailServer row leaves bHasEmailPrefs false. Print and Export then
            // add no e-mail filter, whatever _bIncludeEmail says.
            DataView dvEmailServer = dbDATA.GetDataView("SELECT * FROM MailServer WHERE MailServer_COMP ='" + User.strLoggedInCompanyCode.Replace("'", "''") + "'", "MailServer");
            if (dvEmailServer.Count <= 0) { bHasEmailPrefs = false; }

            if (calledParam == CalledBy.PrintOrPreviewInvoice || calledParam == CalledBy.EmailInvoice)
            {
                // For single-invoice print or e-mail calls, the general messages come from the
                // SY05 row and override the constructor values before they are placed into the
                // SQL.
                strGenMessage1 = dsParameters.Tables["SY05"].Rows[0]["SY05_MSG1"].ToString();
                strGenMessage2 = dsParameters.Tables["SY05"].Rows[0]["SY05_MSG2"].ToString();
                strEmailBodyText = dsParameters.Tables["SY05"].Rows[0].ToString();
            }

            // Only set report parameters here if it's a report, not an export.  Otherwise it fails since
            // Central call ReportBase.GetReport() to set the output type.
            if (this.bSetParams)
            {
                // Discrete values
                SetDiscreteParameterValue("ZeroDollarLine", (bool)dsParameters.Tables["SY05"].Rows[0]["SY05_PRTZERO"]);
                // Each switch is the SY05 column cast straight to bool, so every one of these
                // columns must be non-null in the settings row.
                SetDiscreteParameterValue("DisposalInformation", (bool)dsParameters.Tables["SY05"].Rows[0]["SY05_DISPINFO"]);
                SetDiscreteParameterValue("SiteTotals", (bool)dsParameters.Tables["SY05"].Rows[0]["SY05_SITETOTALS"]);
                SetDiscreteParameterValue("BalanceForward", (bool)dsParameters.Tables["SY05"].Rows[0]["SY05_BFWD"]);
                SetDiscreteParameterValue("MaterialSummary", (bool)dsParameters.Tables["SY05"].Rows[0]["SY05_MATSUM"]);
                SetDiscreteParameterValue("TaxBySite", (bool)dsParameters.Tables["SY05"].Rows[0]["SY05_SITETAX"]);
                SetDiscreteParameterValue("GroupPeriodCharges", (bool)dsParameters.Tables["SY05"].Rows[0]["SY05_GRPACT"]);
                SetDiscreteParameterValue("CustomerWeights", (bool)dsParameters.Tables["SY05"].Rows[0]["SY05_PRNT"]);
                // CustomerWeights and SummaryCustomerWeights both follow SY05_PRNT. The same flag
                // later keeps starred 'L' tickets when zero lines are hidden.
                SetDiscreteParameterValue("SummaryCustomerWeights", (bool)dsParameters.Tables["SY05"].Rows[0]["SY05_PRNT"]);
                SetDiscreteParameterValue("CCMessage", CCMessage);
                SetDiscreteParameterValue("PPMessage", PPMessage);

                TxCompany tCompany = new TxCompany(User.strLoggedInCompanyCode);

                string strZip = CommonUtility.FormartZip(tCompany.ZipCode);
                string strPhone = CommonUtility.FormartPhone(tCompany.PhoneNumber);

                SetDiscreteParameterValue("PrintCompanyName", tCompany.bPrintCompanyName);
                SetDiscreteParameterValue("CompanyName", tCompany.Name);
                SetDiscreteParameterValue("Address1", tCompany.Address1);
                SetDiscreteParameterValue("Address2", tCompany.Address2);
                // Built as "City, ST zip", using the formatted zip code from the company record.
                SetDiscreteParameterValue("CityStat", tCompany.City + ", " + tCompany.State + " " + strZip);
                SetDiscreteParameterValue("Phone", strPhone);
                // Labels follow the configured buckets. With AgingBuckets of 30, 60 and 90, they
                // read "31 - 60 DAYS", "61 - 90 DAYS" and "OVER 90 DAYS", matching the
                // @i30/@i60/@i90 ranges in the SQL.
                SetDiscreteParameterValue("s3160", (User.AgingBuckets[0] + 1).ToString() + " - " + User.AgingBuckets[1].ToString() + " DAYS");
                SetDiscreteParameterValue("s6190", (User.AgingBuckets[1] + 1).ToString() + " - " + User.AgingBuckets[2].ToString() + " DAYS");
                SetDiscreteParameterValue("sOver90", "OVER " + User.AgingBuckets[2].ToString() + " DAYS");

                // Switches on the enum's name. Values without a case leave PrintOrder as the
                // report already holds it.
                switch(this.sortParam.ToString( ))
                {
                    case "Invoice":
                    case "InvoiceNumber":
                    SetDiscreteParameterValue("PrintOrder", 0);
                    break;

                    case "CustomerName":
                    SetDiscreteParameterValue("PrintOrder", 1);
                    break;

                    case "ZipOrPostalCode":
                    SetDiscreteParameterValue("PrintOrder", 2);
                    break;

                    case "CustomerNumber":
                    SetDiscreteParameterValue("PrintOrder", 3);
                    break;
                }

            }

            // Mixed calc and simple value
            bool   bUsePrintInvoiceDate = (bool)dsParameters.Tables["SY05"].Rows[0]["SY05_INVDATE"];
            // Balance-forward figures (#PAO, PAYMENT, ADJUSTMENT, BALANCE) are produced only when
            // SY05_BFWD is set, which is the same flag sent as the BalanceForward parameter.
            bool   bTransfers = (bool)dsParameters.Tables["SY05"].Rows[0]["SY05_BFWD"];
            string m90ID = dsParameters.Tables["SY05"].Rows[0]["SY05_M90A"].ToString();
            string m90MSG = dsParameters.Tables["SY05"].Rows[0]["SY05_M90B"].ToString();
            string m60ID = dsParameters.Tables["SY05"].Rows[0]["SY05_M60A"].ToString();
            string m60MSG = dsParameters.Tables["SY05"].Rows[0]["SY05_M60B"].ToString();
            string m30ID = dsParameters.Tables["SY05"].Rows[0]["SY05_M30A"].ToString();
            string m30MSG = dsParameters.Tables["SY05"].Rows[0]["SY05_M30B"].ToString();

            // Set report data here (and everything else!)
            DataSet dsResults = new DataSet();
            string strInvWhere = "";

            string cheatReport = "";
            
            // When User.bNational is true, the sm01, cm19, lm02 and mt02 joins below read the
            // tables named with an X suffix instead.
            if(User.bNational)
            {
                cheatReport = "X";
            }

            // Optimize the SQL statement better then CTE so we can get the aging to work.
            string strSQL = "SET NOCOUNT ON " +
                "DECLARE @invFrom varchar(10), @invTo varchar(10), @today smalldatetime \r\n" +
                "DECLARE @i30 int, @i60 int, @i90 int \r\n" +
                "SET @i30 = " + User.AgingBuckets[0].ToString() + " SET @i60 = " + User.AgingBuckets[1].ToString() + " SET @i90 = " + User.AgingBuckets[2].ToString() + " \r\n" +
                "CREATE TABLE #Account (CUST int, SITE int, PRIMARY KEY (CUST, SITE)) \r\n" +
                "CREATE TABLE #Transact (DM01_CUST int, DM01_SITE int, DM01_INVC varchar(13), DM01_DATE smalldatetime, DM01_ID int, \r\n" +
                "CUST int, SITE int, IINVC char(13), IDATE smalldatetime, TDATE smalldatetime, DM01_AMNT decimal(18,2), DM01_TYPE char(1), DM01_PBLE char(1)) \r\n" +
                "CREATE TABLE #PAO (DM01_ID int, PAYMENT decimal(18,     2), ADJUSTMENT decimal(18,2), TOTALO decimal(18,2) PRIMARY KEY (DM01_ID)) \r\n" +
                "CREATE TABLE #Invoices (ID int, PRIMARY KEY(ID)) \r\n" +
                "";
            // CONVERT style 101 followed by the cast drops the time of day, so DATEDIFF against
            // @today counts whole calendar days.
            strSQL += "SET @today = CAST(CONVERT(CHAR(10), GETDATE(), 101) as smalldatetime)\r\n";
            // Both bounds are ten-digit zero-padded strings, so the range test is a text
            // comparison. Invoice numbers must share that padding to sort in numeric order.
            strSQL += "SET @invFrom = '" + nInvoiceFrom.ToString("0000000000") + "' SET @invTo = '" + nInvoiceTo.ToString("0000000000") + "' ";
            // #Account holds each distinct customer/site pair that has an invoice in range. Aging
            // and balance-forward work is limited to these accounts.
            strSQL += "INSERT INTO #Account SELECT DISTINCT DM01_CUST, DM01_SITE FROM dm01 WHERE DM01_INVC >= @invFrom AND DM01_INVC < @invTo ";
            if(iCustomer != -1) { 
                strSQL += " AND DM01_CUST = " + iCustomer + " "; 
            }
            // #Invoices holds the DM01_ID of every invoice in range. Each line-item branch
            // inner-joins it to keep only lines of those invoices.
            strSQL += "INSERT INTO #Invoices SELECT DM01_ID FROM dm01 WHERE DM01_INVC >= @invFrom AND DM01_INVC < @invTo ";
            if(iCustomer != -1) { 
                strSQL += " AND DM01_CUST = " + iCustomer + " "; 
            }
            // With SY05_INVDATE set, aging is computed per printed invoice as of that invoice's
            // own date; otherwise it is computed per account as of today.
            if(bUsePrintInvoiceDate)
            {
                strSQL += "\r\n" +
                    "CREATE TABLE #AGING (DM01_CUST int, DM01_SITE int, DM01_PBLE char(1), DM01_INVC varchar(13), BAL0030 decimal(18,2), BAL3160 decimal(18,2), BAL6190 decimal(18,2), BAL9100 decimal(18,2), PRIMARY KEY(DM01_CUST, DM01_SITE, DM01_INVC, DM01_PBLE)) \r\n" +
                    "INSERT INTO #Transact \r\n" +
                    "SELECT D.DM01_CUST, D.DM01_SITE, D.DM01_INVC, D.DM01_DATE, Y.* FROM (SELECT * FROM DM01 WHERE DM01_INVC >= @invFrom AND DM01_INVC < @invTo ";
                if(iCustomer != -1) { 
			    strSQL += " AND DM01_CUST = " + iCustomer + " ";
		        }
			    // Y gathers, for each DM01 row of the accounts, its own amount plus 'A'
			    // adjustments and negated 'P' payments, each with its transaction date. Only
			    // transactions dated on or before the printed invoice's DM01_DATE are kept, and
			    // printed invoices with no such transaction drop out.
			    strSQL += ") D LEFT OUTER JOIN \r\n" +
                    "(SELECT DD.DM01_ID, DD.DM01_CUST AS CUST, DD.DM01_SITE AS SITE, DD.DM01_INVC AS IINVC, DD.DM01_DATE AS IDATE, TDATE, DM01_AMNT, DM01_TYPE, DM01_PBLE FROM DM01 DD \r\n" +
                    "LEFT OUTER JOIN \r\n" +
                    "(SELECT V.DM01_ID as IDD, DM01_AMOUNT AS DM01_AMNT,  V.DM01_DATE AS TDATE,' ' as DM01_TYPE FROM (SELECT * FROM dm01 INNER JOIN #Account ON CUST = DM01_CUST AND SITE = DM01_SITE)V \r\n" +
                    "UNION ALL \r\n" +
                    "SELECT A.DM01P_LINK AS IDD, A.DM01P_AMNT AS DM01_AMNT, A.DM01P_DATE AS TDATE, A.DM01P_TYPE AS DM01_TYPE FROM DM01P A WHERE DM01P_TYPE = 'A' \r\n" +
                    "UNION ALL \r\n" +
                    "SELECT P.DM01P_LINK AS IDD, -P.DM01P_AMNT AS DM01_AMNT, P.DM01P_DATE AS TDATE, P.DM01P_TYPE AS DM01_TYPE FROM DM01P P WHERE DM01P_TYPE = 'P') X \r\n" +
                    "ON X.IDD = DD.DM01_ID) Y ON Y.CUST = D.DM01_CUST AND Y.SITE = D.DM01_SITE  AND (Y.TDATE <= D.DM01_DATE )\r\n" +
                    "WHERE  Y.DM01_ID IS NOT NULL ";
                // Buckets each amount by the days between the transaction's invoice date (IDATE)
                // and the printed invoice's date. For example, with @i30=30 a gap of 45 days lands
                // in BAL3160. Rows with the ' O A  ' invoice value go to BAL0030 whatever their
                // age.
                strSQL += "\r\n" +
                    "INSERT INTO #AGING (DM01_CUST, DM01_SITE, DM01_INVC, DM01_PBLE, BAL0030, BAL3160, BAL6190, BAL9100) \r\n" +
                    "SELECT DM01_CUST, DM01_SITE, DM01_INVC, DM01_PBLE, SUM(ISNULL(AMNT0030,0)) AS BAL0030, SUM(ISNULL(AMNT3160,0)) AS BAL3160, SUM(ISNULL(AMNT6190,0)) as BAL6190, SUM(ISNULL(AMNT9100,0)) AS BAL9100 FROM \r\n" +
                    // @timebox is based off SM01_DATE (donesite), not DM01_DATE
                    "(SELECT DM01_CUST,DM01_SITE, DM01_INVC, DM01_PBLE, CASE WHEN IINVC = ' O A  ' OR DATEDIFF(day, IDATE, DM01_DATE) < @i30 THEN DM01_AMNT ELSE 0.00 END AS AMNT0030, \r\n" +
                        "CASE WHEN IINVC > '000000000' AND DATEDIFF(day, IDATE, DM01_DATE) >= @i30 AND DATEDIFF(day, IDATE, DM01_DATE) < @i60 THEN DM01_AMNT ELSE 0.00 END AS AMNT3160,\r\n" +
                        "CASE WHEN IINVC > '000000000' AND DATEDIFF(day, IDATE, DM01_DATE) >= @i60 AND DATEDIFF(day, IDATE, DM01_DATE) < @i90 THEN DM01_AMNT ELSE 0.00 END AS AMNT6190,\r\n" +
                        "CASE WHEN IINVC > '000000000' AND DATEDIFF(day, IDATE, DM01_DATE) >= @i90 THEN DM01_AMNT ELSE 0.00 END AS AMNT9100 \r\n" +
                    "FROM #Transact)AG GROUP BY DM01_CUST, DM01_SITE, DM01_INVC, DM01_PBLE "; //[SM T30:D60:D90]
            } else {
                // Per customer, site and DM01_PBLE, each DM01 amount is adjusted by its 'A' totals
                // minus its 'P' totals and then aged against @today. For example, 200 billed 70
                // days ago with 50 paid puts 150 into BAL6190 when the buckets are 30, 60 and 90.
                strSQL += "\r\n" +
                    "CREATE TABLE #AGING (DM01_CUST int, DM01_SITE int, DM01_PBLE char(1), BAL0030 decimal(18,2), BAL3160 decimal(18,2), BAL6190 decimal(18,2), BAL9100 decimal(18,2), PRIMARY KEY(DM01_CUST, DM01_SITE, DM01_PBLE)) \r\n" +
                    "INSERT INTO #AGING (DM01_CUST, DM01_SITE, DM01_PBLE, BAL0030, BAL3160, BAL6190, BAL9100)  \r\n" +
                    "SELECT DM01_CUST, DM01_SITE, DM01_PBLE, SUM(ISNULL(AMNT0030,0)) AS BAL0030, SUM(ISNULL(AMNT3160,0)) AS BAL3160, SUM(ISNULL(AMNT6190,0)) as BAL6190, SUM(ISNULL(AMNT9100,0)) AS BAL9100 \r\n" +
                    "FROM (SELECT DM01_CUST,DM01_SITE, DM01_PBLE, CASE WHEN DM01_INVC = ' O A  ' OR DATEDIFF(day, DM01_DATE, @today) < @i30 THEN DM01_AMNT ELSE 0.00 END AS AMNT0030, \r\n" +
                        "CASE WHEN DM01_INVC > '000000000' AND DATEDIFF(day, DM01_DATE, @today) >= @i30 AND DATEDIFF(day, DM01_DATE, @today) < @i60 THEN DM01_AMNT ELSE 0.00 END AS AMNT3160, \r\n" +
                        "CASE WHEN DM01_INVC > '000000000' AND DATEDIFF(day, DM01_DATE, @today) >= @i60 AND DATEDIFF(day, DM01_DATE, @today) < @i90 THEN DM01_AMNT ELSE 0.00 END AS AMNT6190, \r\n" +
                        "CASE WHEN DM01_INVC > '000000000' AND DATEDIFF(day, DM01_DATE, @today) >= @i90 THEN DM01_AMNT ELSE 0.00 END AS AMNT9100 \r\n" +
                    "from (SELECT DM01_CUST, DM01_SITE, DM01_DATE, DM01_INVC, DM01_PBLE, IsNull(DM01_AMOUNT + IsNull(P_TOTALA,0.00) - IsNull(P_TOTALP,0.00),0.00) AS DM01_AMNT \r\n" +
                    "FROM (SELECT * FROM DM01 INNER JOIN #Account ON CUST = DM01_CUST AND SITE = DM01_SITE) BG \r\n" +
                    "LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALA FROM dm01p  WHERE DM01P_TYPE = 'A' GROUP BY DM01P_LINK) P ON (DM01_ID=P.DM01P_LINK) \r\n" +
                    "LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALP FROM dm01p  WHERE DM01P_TYPE = 'P' GROUP BY DM01P_LINK) Q ON (DM01_ID=Q.DM01P_LINK))AA \r\n" +
                    ")AG GROUP BY DM01_CUST, DM01_SITE, DM01_PBLE ";
            }
            // #PAO stores, per invoice in range, the payments and adjustments counted since the
            // account's previous invoice, and TOTALO.
            if(bTransfers)
            {
                strSQL += "\r\n" +
                    "INSERT INTO #PAO(DM01_ID, TOTALO, PAYMENT, ADJUSTMENT) SELECT Invoice.DM01_ID, ";
                // In print-date mode TOTALO is stored as 0, so later-dated amounts do not affect
                // BALANCE.
                if(bUsePrintInvoiceDate)
                {
                    strSQL += "0 as ";
                }
                // MAXD is the date of the latest earlier invoice for the same customer, site and
                // DM01_PBLE, where a same-day invoice counts as earlier when its number is lower.
                // It defaults to 01/01/1900 when there is none. Payments count when dated after
                // MAXD or when linked to this very invoice.
                strSQL += "TOTALO, TOTALP, TOTALAI FROM (SELECT * FROM DM01 DV WHERE DV.DM01_INVC >= @invFrom AND DV.DM01_INVC < @invTo) Invoice \r\n" +
                         "LEFT OUTER JOIN (SELECT DD.DM01_ID, DD.DM01_CUST, DD.DM01_SITE, DD.DM01_INVC, DD.DM01_DATE, ISNULL(SUM(C.Pay),0.00) AS TOTALP, ISNULL(SUM(C.Adj),0.00) AS TOTALAI \r\n " +
                         "FROM (SELECT * FROM DM01 WHERE DM01_INVC >= @invFrom AND DM01_INVC < @invTo )DD \r\n" +
                         "LEFT OUTER JOIN (SELECT D.DM01_CUST, D.DM01_SITE, D.DM01_INVC, ISNULL(MAX(Z.DM01_DATE), '01/01/1900') AS MAXD \r\n" +
                         "FROM (SELECT * FROM DM01 INNER JOIN #Account ON DM01_CUST = CUST AND DM01_SITE = SITE)D \r\n" +
                         "LEFT OUTER JOIN (SELECT * FROM DM01 WHERE DM01_INVC >'0000000000')Z \r\n" +
                         "ON Z.DM01_CUST = D.DM01_CUST and Z.DM01_SITE = D.DM01_SITE AND Z.DM01_PBLE = D.DM01_PBLE AND (Z.DM01_DATE < D.DM01_DATE OR Z.DM01_DATE = D.DM01_DATE AND Z.DM01_INVC < D.DM01_INVC) \r\n" +
                         "GROUP BY D.DM01_CUST, D.DM01_SITE, D.DM01_INVC)D ON DD.DM01_CUST = D.DM01_CUST AND DD.DM01_SITE  = D.DM01_SITE AND DD.DM01_INVC = D.DM01_INVC \r\n" +
                         "LEFT OUTER JOIN (SELECT DM01P_LINK, DM01P_DATE, CASE WHEN DM01P_TYPE = 'P' THEN DM01P_AMNT ELSE 0.00 END AS Pay, CASE WHEN DM01P_TYPE = 'P' THEN 0.00 ELSE DM01P_AMNT END AS Adj, B.* \r\n" +
                         "FROM DM01P INNER JOIN DM01 B ON DM01P_LINK = B.DM01_ID \r\n" +
                         ")C ON C.DM01_CUST = DD.DM01_CUST AND C.DM01_SITE = DD.DM01_SITE AND C.DM01_PBLE = DD.DM01_PBLE AND (C.DM01P_DATE > D.MAXD OR C.DM01_INVC = DD.DM01_INVC) ";
                // In print-date mode, payments and adjustments dated after the printed invoice are
                // left out.
                if(bUsePrintInvoiceDate)
                {
                    strSQL += " AND C.DM01P_DATE <= DD.DM01_DATE ";
                }
                // TOTALO sums DM01 amounts of the same account dated on or after this invoice's
                // date, then subtracts this invoice's own amount. That leaves only the other
                // amounts from that date onward.
                strSQL += "GROUP BY DD.DM01_ID, DD.DM01_CUST, DD.DM01_SITE, DD.DM01_INVC, DD.DM01_DATE) Payments ON Payments.DM01_ID = Invoice.DM01_ID \r\n" +
                        "LEFT OUTER JOIN (SELECT HH.DM01_ID, SUM(ISNULL(OO,0)) - HH.DM01_AMOUNT AS TOTALO FROM (SELECT * FROM DM01 WHERE DM01_INVC >= @invFrom AND DM01_INVC < @invTo) HH \r\n" +
                        "LEFT OUTER JOIN (SELECT DM01_ID, DM01_CUST, DM01_SITE, DM01_PBLE, DM01_DATE, DM01_AMOUNT AS OO FROM DM01)II \r\n"+
                        "ON II.DM01_CUST = HH.DM01_CUST AND II.DM01_SITE = HH.DM01_SITE AND II.DM01_PBLE = HH.DM01_PBLE AND II.DM01_DATE >= HH.DM01_DATE \r\n" +
                        "GROUP BY HH.DM01_ID, HH.DM01_AMOUNT) TOTO ON TOTO.DM01_ID = Invoice.DM01_ID ";
            }
            
            // CM19_DESC wins for 'A' and 'B' lines when it is not empty, otherwise CM14_DESC and
            // then CM12_DESC. 'Z' lines use MT00_DESC.
            strSQL += "\r\n" +
		    "SELECT MM.*, CASE WHEN DM05_RECTYPE = 'A' OR DM05_RECTYPE = 'B' THEN CASE WHEN ISNULL(CM19_DESC,'') <> '' THEN CM19_DESC \r\n" +
		    "ELSE ISNULL(CM14_DESC,CM12_DESC) END ELSE CASE WHEN DM05_RECTYPE = 'Z' THEN MT00_DESC ELSE ";
            // With SY05_AUX set, 'L' lines fall back to LM04_AUX2 only when a LM04_AUX2 value
            // exists and both CM12_DESC and CM14_DESC are empty.
            if((bool)dsParameters.Tables["SY05"].Rows[0]["SY05_AUX"])
            {
                strSQL += " CASE WHEN DM05_RECTYPE = 'L' THEN CASE WHEN ISNULL(LM04_AUX2, '') = '' THEN ISNULL(CM12_DESC, ISNULL(CM14A_DESC,DM05_DESC)) ELSE  \r\n" +
			    "            CASE WHEN ISNULL(CM12_DESC,'') = '' AND ISNULL(CM14_DESC,'') = '' THEN LM04_AUX2 ELSE ISNULL(CM12_DESC,CM14A_DESC) END END ELSE DM05_DESC END END END AS DM05_CODEDESC, ";
            } else {
                // Without SY05_AUX, 'L' lines use CM12_DESC, then CM14A_DESC, then DM05_DESC.
                strSQL += " CASE WHEN DM05_RECTYPE = 'L' THEN ISNULL(CM12_DESC, ISNULL(CM14A_DESC,DM05_DESC)) ELSE DM05_DESC END END END AS DM05_CODEDESC, ";
            }
            if (bTransfers)
            {
                // TOTALO travels as text in the DM01_TYPE column. BALANCE backs out of the aging
                // total this invoice, later amounts and this period's activity: a total of 500, an
                // invoice of 200, TOTALO 0, payments 50 and adjustments 0 give 500 - 200 - 0 + 50
                // - 0 = 350.
                strSQL += "CAST(TOTALO AS VARCHAR(21)) AS DM01_TYPE, PAYMENT, ADJUSTMENT, BAL0030 + BAL3160 + BAL6190 + BAL9100 - MM.DM01_AMNT - ISNULL(TOTALO,0) + ISNULL(PAYMENT,0) - ISNULL(ADJUSTMENT,0) AS BALANCE, ";
            }else{
                // Without balance forward, the same columns exist but are all zero, so the dataset
                // shape does not change.
                strSQL += "'0' AS DM01_TYPE, 0 AS PAYMENT, 0 AS ADJUSTMENT, 0 AS BALANCE, ";
            }

            // ACTIVECCARD is 1 when the two-digit CC02_EXPYE is later than the invoice year minus
            // 2000, or equal to it with CC02_EXPMO at least the invoice month, and the charge type
            // is not 'S'. CM03_BILLTO is 1 for a customer-level invoice without DM01_SSIT, 2 with
            // one, and 3 for a site invoice.
            strSQL += " INVBAL,  \r\n" +
                "CASE WHEN (ISNULL(CC02_EXPYE,0) > YEAR(DM01_DATE)-2000 OR ISNULL(CC02_EXPYE,0) = YEAR(DM01_DATE)-2000 AND ISNULL(CC02_EXPMO,0) >= MONTH(DM01_DATE)) AND ISNULL(CC02_CHRGTYPE,'') <> 'S' THEN CAST(1 AS BIT) ELSE CAST(0 AS BIT) END AS ACTIVECCARD FROM\r\n" +
                "(SELECT D.*, CM03_CUST, CM03_NAME, CM03_ADD1, CM03_ADD2, CM03_ADD3, CM03_CITY, CM03_STAT, CM03_PZIP, CM03_PHON, CM03_FAX, CASE WHEN DM01_SITE > 0 THEN CM04_INVACTION ELSE CM03_INVACTION END AS CM03_INVACTION, \r\n" +
		        "CASE WHEN DM01_SITE > 0 THEN A2.CD35_DESC ELSE A1.CD35_DESC END AS CD35_DESC, CM03_FLD1, CM03_FLD2, CM03_FLD3, CM03_FLD4, CM03_FLD5, CM03_FLD6, CM03_FLD7, CM03_FLD8, CM03_FLD9, CM03_FLD10, CM03_CONT, CM03_AGRE, CM03_INVNOTE, CM03_ADD4, CM03_PONUM, CM03_INVNOTEEXPIRES, \r\n" +
		        "CASE WHEN CC02_CUST IS NULL THEN '' ELSE  CM03_CCARDTYPE END AS CM03_CCARDTYPE, \r\n" +
	            "CM04_SITE, CM04_NAME, CM04_ANUM, CM04_UNIT, CM04_SPFX, CM04_ROAD, CM04_NESW, CM04_ADD2, CM04_ADD3, CM04_ADD4, CM04_ADD5, CM04_CITY, CM04_STAT, CM04_PZIP, CM04_PHON, CM04_FAX, CM04_CONT, CM04_MNAM, CM04_MAD1, CM04_MAD2, CM04_MCIT, CM04_MSTA, CM04_MPZI, CM04_AGRE, CM04_INVNOTE, \r\n" +
				"CM04_MAD3, CM04_MAD4, CM04_INVNOTEEXPIRES, CM04_PONUM, CASE WHEN CC02_CUST IS NULL THEN '' ELSE CM04_CCARDTYPE END AS CM04_CCARDTYPE, CM04_LEED,  CM04_FLD1, CM04_FLD2, CM04_FLD3, CM04_FLD4, CM04_FLD5, CM04_FLD6, CM04_FLD7, CM04_FLD8, CM04_FLD9, CM04_FLD10, \r\n" +
                "CM05_SERV, CM05_TYPE, CM05_SIZE, CM05_COMP, CM05_QTY, CM05_WEEK, CM05_MAXL, CM05_COWN, CM05_UOM, CM05_PONUM, CM05_AGRE, ISNULL(cm141.CM14_DESC,ISNULL(cm142.CM14_DESC,ISNULL(cm143.CM14_DESC,cm144.CM14_DESC))) as CM14_DESC, ISNULL(cm14A1.CM14A_DESC,ISNULL(cm14A2.CM14A_DESC,ISNULL(cm14A3.CM14A_DESC,cm14A4.CM14A_DESC))) as CM14A_DESC, M.DM01_ID, M.DM01_CUST, M.DM01_SITE, M.DM01_INVC, M.DM01_DATE, CASE WHEN M.DM01_PBLE = 'X' THEN 'P' ELSE 'R' END AS DM01_TRANTYPE, M.DM01_SSIT, \r\n" +
	            "BAL0030, BAL3160, BAL6190, BAL9100, MESSAGE1, MESSAGE2, CD02_DESC, CD05_DESC, CM03_ALPH, CM03_CUSTTYPE, EMAILNOTIFICATIONCACHE_EMAILLIST, ISNULL(CP01_PAYTERMS, 0) AS CP01_PAYTERMS, \r\n" +
		        "ISNULL(c1.CC01_LNAME,'') + CASE WHEN ISNULL(c1.CC01_FNAME, '') <> '' AND ISNULL(c1.CC01_LNAME, '') <> '' THEN ',' ELSE '' END + ISNULL(c1.CC01_FNAME,'') AS CUST_CONTACT, \r\n" +
		        "ISNULL(c2.CC01_LNAME,'') + CASE WHEN ISNULL(c2.CC01_FNAME, '') <> '' AND ISNULL(c2.CC01_LNAME, '') <> '' THEN ',' ELSE '' END + ISNULL(c2.CC01_FNAME,'') AS SITE_CONTACT,\r\n" +
        "CM05_W_O, DM01_AMOUNT AS DM01_AMNT, CASE WHEN DM01_SITE = 0 THEN CASE WHEN DM01_SSIT IS NULL THEN 1 ELSE 2 END ELSE 3 END AS CM03_BILLTO, CC02_EXPYE, CC02_EXPMO, CC02_CHRGTYPE \r\n" +
		        "FROM \r\n" +
				"(SELECT dm01.*, BAL0030, BAL3160, BAL6190, BAL9100, '" + MelveZo.CommonUtility.CheckSingleQuotation(strGenMessage1) + "' AS MESSAGE1, '" + MelveZo.CommonUtility.CheckSingleQuotation(strGenMessage2) + "' AS MESSAGE2 \r\n" +
				"FROM (SELECT * FROM (SELECT D1.*, CASE WHEN D1.DM01_ORIGINVID IS NULL THEN D1.DM01_AMOUNT ELSE D2.DM01_AMOUNT END AS ORIGINVAMNT FROM dm01 D1 \r\n" +
				"LEFT OUTER JOIN dm01 D2 ON D1.DM01_ORIGINVID = D2.DM01_ID WHERE D1.DM01_INVC >= @invFrom AND D1.DM01_INVC < @invTo)DMM ";
			// The customer filter applies to the header subquery, which also carries ORIGINVAMNT
			// (the original invoice's amount for rows with DM01_ORIGINVID).
			if(iCustomer != -1)
			{
				strSQL += "  WHERE DM01_CUST = " + iCustomer;
			}
            strSQL += ")dm01 LEFT OUTER JOIN #AGING V1 ";
            // The #AGING join must match how #AGING was keyed: per invoice in print-date mode, per
            // account otherwise.
            if(bUsePrintInvoiceDate)
            {
                strSQL += "ON dm01.DM01_CUST = V1.DM01_CUST AND dm01.DM01_SITE = V1.DM01_SITE AND dm01.DM01_INVC = V1.DM01_INVC AND dm01.DM01_PBLE = V1.DM01_PBLE ";
            } else {
                strSQL += "ON dm01.DM01_CUST = V1.DM01_CUST AND dm01.DM01_SITE = V1.DM01_SITE AND dm01.DM01_PBLE = V1.DM01_PBLE ";
            }
            // Unions five line sources into one shape: 'A', 'B', 'FT', 'L' and 'Z'. Unit price is
            // the amount divided by quantity, or the amount itself when quantity is 0 (120 over 4
            // gives 30.000). 'L' lines prefer LM02_UCHG. 'Z' rows with MT00_ONCE = 1 are summed
            // per link, type, reason, code and site; rows with MT00_ONCE = 0 are kept one by one.
            strSQL += ") M \r\n" +
                "INNER JOIN (SELECT * FROM \r\n" +
				"((SELECT 'A' AS DM05_RECTYPE, '1' AS DM05_SORT, DM05A_LINK AS DM05_LINK, SM01_SITE AS DM05_SSIT, SM01_SERV AS DM05_SERV, DM05A_TDTE AS DM05_TDTE, \r\n" +
				"DM05A_AMNT AS DM05_AMNT, DM05A_QTY AS DM05_QTY, CM12_DESC AS DM05_DESC, SM01_ACTV AS DM05_CODE, ISNULL(DM05A_ROUT, 9999) AS DM05_ROUT, DM05A_SEQU AS DM05_SEQU, \r\n" +
				"NULL AS DM05_BILLF, NULL AS DM05_BILLT, NULL AS DM05_TYPE, NULL AS DM05_DSTE, NULL AS DM05_TICKET, NULL AS DM05_UOM, NULL AS DM05_REFN, DM05A_RTYPE AS DM05_RTYPE, \r\n" +
				"DM05A_ADJR AS DM05_ADJR, null as LM02_UCHG, null as LM02_BLAD, null AS LM02_PORD, null as LM02_CARR, null as LM02_NOT1, null as LM02_NOT2, null as LM02_DQTY, null as LM02_DUOM, SM01_WONU, \r\n" + 
                "CASE WHEN ISNULL(DM05A_QTY,0) = 0 THEN DM05A_AMNT*1.000 ELSE DM05A_AMNT/DM05A_QTY*1.000 END AS DM05_UPRICE, '' AS DM05_UPRICEUOM, REPLACE(SM01_REFN, CHAR(13) + CHAR(10), ' ') AS SM01_REFN,\r\n" +
                "null as MT02_DESC0, null as MT02_DESC1, null as MT02_DESC2, null as MT02_DESC3, CM19_DESC, CM12_DESC, null AS LM04_AUX2, null as LM02_RDATE FROM DM05A \r\n" +
                "INNER JOIN #Invoices ON DM05A_LINK = ID \r\n" +
                "LEFT OUTER JOIN sm01" + cheatReport + " ON DM05A_TDTE=SM01_DATE AND DM05A_ROUT=SM01_ROUT AND DM05A_SEQU=SM01_SEQU \r\n" +
                "LEFT OUTER JOIN cm19" + cheatReport + " ON SM01_ARATEID = CM19_ID \r\n" +
                "LEFT OUTER JOIN cm12 ON SM01_ACTV = CM12_CODE) \r\n" +
                "UNION ALL \r\n" +
                "(SELECT 'B' AS DM05_RECTYPE, '2' AS DM05_SORT, DM05B_LINK AS DM05_LINK, CM19_SITE AS DM05_SSIT, CM19_SERV AS DM05_SERV, DM05B_TDTE AS DM05_TDTE, \r\n" +
                "DM05B_AMNT AS DM05_AMNT, DM05B_QTY AS DM05_QTY, CM12_DESC AS DM05_DESC, CM19_ACTV AS DM05_CODE, 9999 AS DM05_ROUT, NULL AS DM05_SEQU, \r\n" +
                "DM05B_BILLF AS DM05_BILLF, DM05B_BILLT AS DM05_BILLT, NULL AS DM05_TYPE, NULL AS DM05_DSTE, NULL AS DM05_TICKET, NULL AS DM05_UOM, NULL AS DM05_REFN, DM05B_RTYPE AS DM05_RTYPE, \r\n" +
                "DM05B_ADJR AS DM05_ADJR, null as LM02_UCHG, null as LM02_BLAD, null AS LM02_PORD, null as LM02_CARR, null as LM02_NOT1, null as LM02_NOT2, null as LM02_DQTY, null as LM02_DUOM, null as SM01_WONU, \r\n" +
				"ISNULL(CM19_RATE, CM12_RATE)*1.000 AS DM05_UPRICE, '' AS DM05_UPRICEUOM, null as SM01_REFN, \r\n" +
				"null as MT02_DESC0, null as MT02_DESC1, null as MT02_DESC2, null as MT02_DESC3, CM19_DESC, CM12_DESC, null AS LM04_AUX2, null as LM02_RDATE FROM DM05B\r\n" +
                "INNER JOIN #Invoices ON DM05B_LINK = ID  \r\n" +
				"LEFT OUTER JOIN cm19" + cheatReport + " ON DM05B_ARATEID = CM19_ID \r\n" +
				"LEFT OUTER JOIN cm12 ON CM19_ACTV = CM12_CODE) \r\n" +
                "UNION ALL \r\n" +
                 "(SELECT 'FT' AS DM05_RECTYPE, '3' AS DM05_SORT, DM05FT_LINK AS DM05_LINK, ISNULL(DM05FT_SSIT,0) AS DM05_SSIT, DM05FT_SERV AS DM05_SERV, DM05FT_TDTE AS DM05_TDTE, \r\n" +
                "DM05FT_AMNT AS DM05_AMNT, DM05FT_QTY AS DM05_QTY, CASE WHEN ISNULL(DM05FT_DESC,'') = '' THEN CM20_DESC ELSE DM05FT_DESC END AS DM05_DESC, DM05FT_CODE AS DM05_CODE, 9999 AS DM05_ROUT, NULL AS DM05_SEQU, \r\n" +
                "NULL AS DM05_BILLF, NULL AS DM05_BILLT, CM20_TYPE AS DM05_TYPE, NULL AS DM05_DSTE, NULL AS DM05_TICKET, NULL AS DM05_UOM, NULL AS DM05_REFN, DM05FT_RTYPE AS DM05_RTYPE, \r\n" +
                "DM05FT_ADJR AS DM05_ADJR, null as LM02_UCHG, null as LM02_BLAD, null AS LM02_PORD, null as LM02_CARR, null as LM02_NOT1, null as LM02_NOT2, null as LM02_DQTY, null as LM02_DUOM, null as SM01_WONU, \r\n" +
				"0.000 AS DM05_UPRICE, '' AS DM05_UPRICEUOM, null as SM01_REFN, \r\n" +
				"null as MT02_DESC0, null as MT02_DESC1, null as MT02_DESC2, null as MT02_DESC3, null AS CM19_DESC, null AS CM12_DESC, null AS LM04_AUX2, null as LM02_RDATE FROM dm05ft \r\n" +
                "INNER JOIN #Invoices ON DM05FT_LINK = ID  \r\n" +
				"LEFT OUTER JOIN cm20 ON DM05FT_CODE = CM20_CODE) \r\n" +
                "UNION ALL \r\n" +
                 "(SELECT 'L' AS DM05_RECTYPE, '1' AS DM05_SORT, DM05L_LINK AS DM05_LINK, LM02_SITE AS DM05_SSIT, LM02_SERV AS DM05_SERV, DM05L_TDTE AS DM05_TDTE, \r\n" +
                "DM05L_AMNT AS DM05_AMNT, DM05L_QTY AS DM05_QTY, LM04_DESC AS DM05_DESC, LM02_MATL AS DM05_CODE, ISNULL(LM02_ROUT, 9999) AS DM05_ROUT, LM02_SEQ1 AS DM05_SEQU, \r\n" +
                "NULL AS DM05_BILLF, NULL AS DM05_BILLT, NULL AS DM05_TYPE, DM05L_DSTE AS DM05_DSTE, DM05L_TICK AS DM05_TICKET, ISNULL(LM02_BUOM, LM02_DUOM) AS DM05_UOM, NULL AS DM05_REFN, DM05L_RTYPE AS DM05_RTYPE, \r\n" +
                "DM05L_ADJR AS DM05_ADJR, LM02_UCHG, LM02_BLAD, LM02_PORD, LM02_CARR, LM02_NOT1, LM02_NOT2, LM02_DQTY, LM02_DUOM, SM01_WONU, \r\n" +
                "CASE WHEN ISNULL(LM02_UCHG,0) <> 0 THEN LM02_UCHG ELSE CASE WHEN ISNULL(DM05L_QTY,0) = 0 THEN DM05L_AMNT*1.000 ELSE DM05L_AMNT/DM05L_QTY*1.000 END END AS DM05_UPRICE, \r\n" +
				"CASE WHEN ISNULL(LM02_UCHG,0) <> 0 THEN LM02_UCHGUOM ELSE CASE WHEN ISNULL(DM05L_QTY,0) = 0 THEN LM02_BUOM ELSE LM02_BUOM END END AS DM05_UPRICEUOM, null as SM01_REFN, \r\n" +
				"null as MT02_DESC0, null as MT02_DESC1, null as MT02_DESC2, null as MT02_DESC3, null AS CM19_DESC, CASE WHEN CM09_INOTE = '' THEN NULL ELSE CM09_INOTE END AS CM12_DESC, \r\n" +
				"LM04_AUX2, LM02_RDATE FROM dm05l \r\n" +
                "INNER JOIN #Invoices ON DM05L_LINK = ID  \r\n" +
				"LEFT OUTER JOIN lm02" + cheatReport + " ON DM05L_DTID = LM02_ID \r\n" +
                "LEFT OUTER JOIN lm04 ON LM02_MATL = LM04_CODE\r\n" +
				"LEFT OUTER JOIN sm01" + cheatReport + " ON LM02_DATE = SM01_DATE AND LM02_ROUT = SM01_ROUT AND LM02_SEQ1 = SM01_SEQU AND LM02_SEQ1 = LM02_SEQ2\r\n" +
				"LEFT OUTER JOIN CM09 ON LM02_CM09ID = CM09_ID) \r\n" +
                "UNION ALL \r\n" +
                 "(SELECT 'Z' AS DM05_RECTYPE, '1' AS DM05_SORT, DM05Z_LINK AS DM05_LINK, MT02_SITE AS DM05_SSIT, MT02_SERV AS DM05_SERV, DM05Z_TDTE AS DM05_TDTE, \r\n" +
                "DM05Z_AMNT AS DM05_AMNT, DM05Z_QTY AS DM05_QTY, MT02_DESC0 AS DM05_DESC, MT02_CODE AS DM05_CODE, ISNULL(MT02_ROUT,9999) AS DM05_ROUT, MT02_SEQU AS DM05_SEQU, \r\n" +
                "NULL AS DM05_BILLF, NULL AS DM05_BILLT, NULL AS DM05_TYPE, NULL AS DM05_DSTE, NULL AS DM05_TICKET, NULL AS DM05_UOM, DM05Z_REFN AS DM05_REFN, DM05Z_RTYPE AS DM05_RTYPE, \r\n" +
                "DM05Z_ADJR AS DM05_ADJR, null as LM02_UCHG, null as LM02_BLAD, null AS LM02_PORD, null as LM02_CARR, null as LM02_NOT1, null as LM02_NOT2, null as LM02_DQTY, null as LM02_DUOM, SM01_WONU,\r\n" +
                "MT02_RATE*1.000 AS DM05_UPRICE, '' AS DM05_UPRICEUOM, null as SM01_REFN, \r\n" +
                "MT02_DESC0, MT02_DESC1, MT02_DESC2, MT02_DESC3, null AS CM19_DESC, null AS CM12_DESC, null AS LM04_AUX2, null as LM02_RDATE FROM \r\n" +
				"(SELECT DM05Z_LINK, MAX(DM05Z_TDTE) as DM05Z_TDTE, SUM(DM05Z_AMNT) AS DM05Z_AMNT, SUM(DM05Z_QTY) AS DM05Z_QTY, CASE WHEN SUM(DM05Z_QTY) <> 0 THEN SUM(DM05Z_AMNT)/SUM(DM05Z_QTY) * 1.000 ELSE SUM(DM05Z_AMNT)*1.000 END AS MT02_RATE,\r\n" +
				"'' AS DM05Z_REFN, DM05Z_RTYPE, DM05Z_ADJR, MT02_CODE, NULL AS MT02_DESC,NULL AS MT02_DESC0, NULL AS MT02_DESC1, NULL AS MT02_DESC2,NULL AS MT02_DESC3, MT00_DESC, MT02_SITE, \r\n" +
				"998 AS MT02_SERV, 9999 AS MT02_ROUT, NULL AS MT02_SEQU FROM dm05z \r\n" +
                "INNER JOIN #Invoices ON DM05Z_LINK = ID  \r\n" +
				"LEFT OUTER JOIN mt02" + cheatReport + " ON DM05Z_REFN = MT02_REFR \r\n" +
				"LEFT OUTER JOIN mt00 ON MT02_CODE = MT00_CODE \r\n" +
				"WHERE MT00_ONCE = 1 GROUP BY DM05Z_LINK, DM05Z_RTYPE, DM05Z_ADJR, MT00_DESC, MT02_CODE, MT02_SITE \r\n" +
				"UNION ALL \r\n" +
				"SELECT DM05Z_LINK, DM05Z_TDTE, DM05Z_AMNT, DM05Z_QTY, MT02_RATE, DM05Z_REFN, DM05Z_RTYPE, DM05Z_ADJR, MT02_CODE, ISNULL(MT02_DESC0,'') + ' ' + ISNULL(MT02_DESC1, '') + ' ' + ISNULL(MT02_DESC2, '') + ' ' + ISNULL(MT02_DESC3, '') AS MT02_DESC, MT02_DESC0, MT02_DESC1, MT02_DESC2, MT02_DESC3,\r\n" +
                "MT00_DESC, MT02_SITE, MT02_SERV, MT02_ROUT, MT02_SEQU FROM dm05z \r\n" +
                "INNER JOIN #Invoices ON DM05Z_LINK = ID  \r\n" +
				"LEFT OUTER JOIN mt02" + cheatReport + " ON DM05Z_REFN = MT02_REFR \r\n" +
				"LEFT OUTER JOIN mt00 ON MT02_CODE = MT00_CODE\r\n" +
				"WHERE MT00_ONCE = 0)DZ\r\n" +
				"LEFT OUTER JOIN sm01" + cheatReport + " ON DM05Z_TDTE = SM01_DATE AND MT02_ROUT = SM01_ROUT AND MT02_SEQU = SM01_SEQU \r\n" +
				"))DA ";
			// When SY05_PRTZERO is off, zero-amount lines are removed before they are joined to
			// their headers.
			if(!((bool)dsParameters.Tables["SY05"].Rows[0]["SY05_PRTZERO"]))
			{
				strSQL += " WHERE DM05_AMNT <> 0 ";
				if ((bool)dsParameters.Tables["SY05"].Rows[0]["SY05_PRNT"])
				{
					// With SY05_PRNT on, 'L' lines whose ticket starts with '*' are kept even at
					// zero amount.
					strSQL += " OR (DM05_RECTYPE = 'L' AND left(DM05_TICKET,1)='*')";
				}
			}
            // The inner join drops headers that end up with no line items at all.
            strSQL += ")D ON M.DM01_ID = D.DM05_LINK ";
            strSQL += " LEFT OUTER JOIN cm03 ON M.DM01_CUST = CM03_CUST ";
            // Each cm14 and cm14A join tries a looser match: service type and code, service type
            // only, code only, then neither. The ISNULL chains in the select take the first match
            // found.
            strSQL += "\r\n" +
				"LEFT OUTER JOIN cm04 ON M.DM01_CUST = CM04_CUST AND DM05_SSIT = CM04_SITE \r\n" +
				"LEFT OUTER JOIN cm05 ON M.DM01_CUST = CM05_CUST AND DM05_SSIT = CM05_SITE AND DM05_SERV = CM05_SERV \r\n" +
				"LEFT OUTER JOIN cm14 as cm141 ON CM05_TYPE = cm141.CM14_SERV AND D.DM05_CODE = cm141.CM14_ACTV AND (D.DM05_RECTYPE = 'A' OR D.DM05_RECTYPE = 'B') \r\n" +
				"LEFT OUTER JOIN cm14 as cm142 ON CM05_TYPE = cm142.CM14_SERV AND cm142.CM14_ACTV is null AND (D.DM05_RECTYPE = 'A' OR D.DM05_RECTYPE = 'B') \r\n" +
				"LEFT OUTER JOIN cm14 as cm143 ON cm143.CM14_SERV is null AND D.DM05_CODE = cm143.CM14_ACTV AND (D.DM05_RECTYPE = 'A' OR D.DM05_RECTYPE = 'B') \r\n" +
				"LEFT OUTER JOIN cm14 as cm144 ON cm144.CM14_SERV is null AND cm144.CM14_ACTV is null AND (D.DM05_RECTYPE = 'A' OR D.DM05_RECTYPE = 'B') \r\n" +
				"LEFT OUTER JOIN cm14A as cm14A1 ON CM05_TYPE = cm14A1.CM14A_SERV AND D.DM05_CODE = cm14A1.CM14A_MATL AND (D.DM05_RECTYPE = 'L') \r\n" +
				"LEFT OUTER JOIN cm14A as cm14A2 ON CM05_TYPE = cm14A2.CM14A_SERV AND cm14A2.CM14A_MATL IS NULL AND (D.DM05_RECTYPE = 'L') \r\n" +
				"LEFT OUTER JOIN cm14A as cm14A3 ON cm14A3.CM14A_SERV IS NULL AND D.DM05_CODE = cm14A3.CM14A_MATL AND (D.DM05_RECTYPE = 'L') \r\n" +
				"LEFT OUTER JOIN cm14A as cm14A4 ON cm14A4.CM14A_SERV IS NULL AND cm14A4.CM14A_MATL IS NULL AND (D.DM05_RECTYPE = 'L') \r\n" +
				"LEFT OUTER JOIN CD05 ON CM05_TYPE = CD05_CODE \r\n" +
                "LEFT OUTER JOIN CD35 A1 ON CM03_INVACTION = A1.CD35_CODE \r\n" +
                "LEFT OUTER JOIN CD35 A2 ON CM04_INVACTION = A2.CD35_CODE \r\n" +
				"LEFT OUTER JOIN CD02 ON D.DM05_ADJR = CD02_CODE AND D.DM05_RTYPE = 'A' AND CD02_TYPE = 'A' \r\n" +
			    "LEFT OUTER JOIN CC02 ON CC02_CUST = M.DM01_CUST AND isnull(CC02_SITE,0) = isnull(M.DM01_SITE,0) AND CC02_ACTIVE = 1 AND CC02_CHRGTYPE  <> 'S'\r\n" +
                "LEFT OUTER JOIN CC01 c1 ON CM03_CONT = c1.CC01_NUM \r\n" +
                "LEFT OUTER JOIN CC01 c2 ON CM04_CONT = c2.CC01_NUM\r\n" +
                "LEFT OUTER JOIN CP01 ON CP01_CUST = M.DM01_CUST AND ISNULL(CP01_SITE, 0) = M.DM01_SITE\r\n" +
			    "LEFT OUTER JOIN EMAILNOTIFICATIONCACHE on [EMAILNOTIFICATIONCACHE_LINK] = 1 and [EMAILNOTIFICATIONCACHE_CUSTOMER] = M.DM01_CUST AND [EMAILNOTIFICATIONCACHE_SITE] = ISNULL(ISNULL(M.DM01_SSIT,M.DM01_SITE), 0) ";

            // Account filter on the aging total. With both account flags false, an account whose
            // total is 0 or negative is excluded.
            strWhereClause = "WHERE (BAL0030 + BAL3160 + BAL6190 + BAL9100 > 0 ";
            if(bZeroAccount)
            strWhereClause += " OR BAL0030 + BAL3160 + BAL6190 + BAL9100 = 0 ";
            if(bCreditAccount)
            strWhereClause += " OR BAL0030 + BAL3160 + BAL6190 + BAL9100 < 0 ";
            strWhereClause += ") ";
            // sInvAction is added as a further AND condition on the same query level, so it can
            // refer to any column of the joined rows.
            if(sInvAction != "")
            {
                strWhereClause += " AND " + sInvAction;
            }

            // The e-mail filter depends on the caller: Print and Export without _bIncludeEmail
            // keep rows with an empty EMAILNOTIFICATIONCACHE_EMAILLIST, and Email keeps rows with
            // a non-empty one.
            switch (calledParam.ToString())
            {

                case "PrintOrPreviewInvoice":
                    break;
                case "EmailInvoice":
                    break;
                case "Preview":
                    break;
                case "Print":
                    if (bHasEmailPrefs)
                    {
                        if (_bIncludeEmail == false)
                        {
                            if (strWhereClause.Length > 0)
                            {
                                strWhereClause += "AND (ISNULL(EMAILNOTIFICATIONCACHE_EMAILLIST,'') = '') ";
                            }
                            else
                            {
                                strWhereClause += "WHERE (ISNULL(EMAILNOTIFICATIONCACHE_EMAILLIST,'') = '') ";
                            }
                        }
                    }
                    break;
                case "Export":
                    if (bHasEmailPrefs)
                    {
                        if (_bIncludeEmail == false)
                        {
                            if (strWhereClause.Length > 0)
                            {
                                strWhereClause += "AND (ISNULL(EMAILNOTIFICATIONCACHE_EMAILLIST,'') = '') ";
                            }
                            else
                            {
                                strWhereClause += "WHERE (ISNULL(EMAILNOTIFICATIONCACHE_EMAILLIST,'') = '') ";
                            }
                        }
                    }
                    break;
                // Email filters on the e-mail list even when the company has no MailServer row.
                case "Email":
                    if (strWhereClause.Length > 0)
                    {
                        strWhereClause += "AND (ISNULL(EMAILNOTIFICATIONCACHE_EMAILLIST,'') <> '') ";
                    }
                    else
                    {
                        strWhereClause += "WHERE (ISNULL(EMAILNOTIFICATIONCACHE_EMAILLIST,'') <> '') ";
                    }
                    break;
            }


            strSQL += strWhereClause + ")MM ";
            // mt00 is joined again here only for 'Z' lines, to supply MT00_DESC for DM05_CODEDESC.
            strSQL += " LEFT OUTER JOIN mt00 ON DM05_CODE = MT00_CODE AND DM05_RECTYPE='Z' ";
            if(bTransfers)
            {
                // #PAO exists only when balance forward is on, and so does this join that supplies
                // TOTALO, PAYMENT and ADJUSTMENT.
                strSQL += "LEFT OUTER JOIN #PAO P ON MM.DM01_ID = P.DM01_ID ";
            }
    // calculate current invoice balance INVBAL - used in Paid formula in crystal and maybe more
    // and original invoice balance (invoice balance for regular invoices and original invoice balance for credit memo invoices) ORIGINVBAL 
    // which will be used in the selection criteria for WHERE condition (will not be in the dataset for crystal)

    strSQL += " \r\n" +
    "-- calculate current invoice balance INVBAL - used in Paid formula in crystal and maybe more\r\n" +
    "-- and original invoice balance (invoice balance for regular invoices and original invoice balance for credit memo invoices) ORIGINVBAL \r\n" +
    "-- which will be used in the selection criteria for WHERE condition (will not be in the dataset for crystal)\r\n" +
    "LEFT OUTER JOIN (SELECT BG.DM01_ID, IsNull(BG.DM01_AMOUNT + IsNull(P.P_TOTALA,0.00) - IsNull(Q.P_TOTALP,0.00),0.00)  AS INVBAL, \r\n" +
    "CASE WHEN len(BG.DM01_INVC) = 10 THEN IsNull(BG.DM01_AMOUNT + IsNull(P.P_TOTALA,0.00) - IsNull(Q.P_TOTALP,0.00),0.00) \r\n" +
    "ELSE IsNull(CM.DM01_AMOUNT + IsNull(PCM.P_TOTALA,0.00) - IsNull(QCM.P_TOTALP,0.00),0.00) END AS ORIGINVBAL \r\n" +
    "FROM (SELECT * FROM DM01 WHERE DM01_INVC >= @invFrom AND DM01_INVC < @invTo) BG \r\n" +
    "LEFT OUTER JOIN DM01 CM ON BG.DM01_ORIGINVID = CM.DM01_ID\r\n" +
    "LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALA FROM dm01p  WHERE DM01P_TYPE = 'A' GROUP BY DM01P_LINK) P ON BG.DM01_ID = P.DM01P_LINK \r\n" +
    "LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALP FROM dm01p  WHERE DM01P_TYPE = 'P' GROUP BY DM01P_LINK) Q ON BG.DM01_ID = Q.DM01P_LINK\r\n" +
    "LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALA FROM dm01p  WHERE DM01P_TYPE = 'A' GROUP BY DM01P_LINK) PCM ON BG.DM01_ORIGINVID = PCM.DM01P_LINK \r\n" +
    "LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALP FROM dm01p  WHERE DM01P_TYPE = 'P' GROUP BY DM01P_LINK) QCM ON BG.DM01_ORIGINVID = QCM.DM01P_LINK\r\n" +
    ")IB ON MM.DM01_ID = IB.DM01_ID ";

    string strWhereInv = ""; //bCreditInvoice = Regular Inv and CredMems; bZeroInvoice = Regular Inv and Z CM
    // For example, a 100 invoice paid in full has ORIGINVBAL 0 and is printed only when
    // bZeroInvoice is set.
    if (bZeroInvoice) { strWhereInv += " OR ORIGINVBAL = 0 "; }
    if (bCreditInvoice) { strWhereInv += " OR ORIGINVBAL < 0 "; }

            // ORIGINVBAL uses the invoice's own balance when DM01_INVC is ten characters long, and
            // otherwise the balance of the row named by DM01_ORIGINVID. The temporary tables are
            // dropped at the end of the same batch.
            strSQL += " WHERE ORIGINVBAL > 0 " + strWhereInv +
                      "DROP TABLE #AGING DROP TABLE #Transact DROP TABLE #PAO DROP TABLE #Account DROP TABLE #Invoices ";
                    
            // The whole batch runs in one call into table DM05, with 7200 passed as the third
            // argument.
            dsResults = dbCompany.GetDataSet(strSQL, "DM05", 7200);
            if(dsResults.Tables["DM05"].Rows.Count == 0)
            {
                // Web-service callers get an exception instead of a dialog, so no window is shown
                // for them.
                if (this.ReportCalledBy == TxReport.ReportBase.TxReport.CallType.Webservice)
                {
                    throw new NoRecordsFoundException("No records found matching the given criteria");
                }
                else
                {               
                    TxMessageDialog.Show("No records found matching the given criteria.  Cannot create report."
                        , "No Records Found");
                    return false;
                }
            }
            
            // Loads one row per payment or adjustment for the in-range invoices, using the same
            // MAXD window as #PAO, along with its reference, date and CD02 description. No
            // customer filter is applied here.
            strSQL = " DECLARE @invFrom varchar(10), @invTo varchar(10)\r\n" +
		    "SET @invFrom = '" + nInvoiceFrom.ToString("0000000000") + "' SET @invTo = '" + nInvoiceTo.ToString("0000000000") + "' \r\n" +

		    "CREATE TABLE #Account (CUST int, SITE int, PRIMARY KEY (CUST, SITE)) \r\n" +
		    "INSERT INTO #Account \r\n" +
		    "SELECT DISTINCT DM01_CUST, DM01_SITE FROM dm01 WHERE DM01_INVC >= @invFrom AND DM01_INVC < @invTo \r\n" +

            "SELECT PAYMENTS.*\r\n" +
            "    FROM ( SELECT * FROM DM01 DV WHERE DV.DM01_INVC >= @invFrom AND DV.DM01_INVC < @invTo ) Invoice \r\n" +
            "    LEFT OUTER JOIN ( SELECT PAYADJ_INV, DM01P_DATE as PAYADJ_DATE, DM01P_REFN, INV.DM01_ID,  ISNULL(PAYADJ.Pay,0.00) AS PAYAMT, ISNULL(PAYADJ.Adj,0.00) AS ADJAMT, CD02_DESC as PAYTYPE\r\n" +
            "    FROM ( SELECT * FROM DM01 WHERE DM01_INVC >= @invFrom AND DM01_INVC < @invTo 	)INV \r\n" +
            "        LEFT OUTER JOIN (	SELECT D.DM01_CUST, D.DM01_SITE, D.DM01_INVC, ISNULL(MAX(Z.DM01_DATE), '01/01/1900') AS MAXD \r\n" +
            "    FROM ( SELECT * FROM DM01 INNER JOIN #Account ON DM01_CUST = CUST AND DM01_SITE = SITE )D \r\n" +
            "        --Join to get the invoices that are for this customer/site prior to this one.\r\n" +
            "        LEFT OUTER JOIN (SELECT * FROM DM01 WHERE DM01_INVC >'0000000000')Z ON Z.DM01_CUST = D.DM01_CUST and Z.DM01_SITE = D.DM01_SITE AND Z.DM01_PBLE = D.DM01_PBLE AND (Z.DM01_DATE < D.DM01_DATE OR Z.DM01_DATE = D.DM01_DATE AND Z.DM01_INVC < D.DM01_INVC) \r\n" +
            "    GROUP BY D.DM01_CUST, D.DM01_SITE, D.DM01_INVC\r\n" +
            "        )D ON INV.DM01_CUST = D.DM01_CUST AND INV.DM01_SITE  = D.DM01_SITE AND INV.DM01_INVC = D.DM01_INVC \r\n" +    
            "    LEFT OUTER JOIN ( SELECT B.DM01_INVC AS PAYADJ_INV, DM01P_REFN, DM01P_LINK, DM01P_DATE, CASE WHEN DM01P_TYPE = 'P' THEN DM01P_AMNT ELSE 0.00 END AS Pay, CASE WHEN DM01P_TYPE = 'P' THEN 0.00 ELSE DM01P_AMNT END AS Adj, B.*, CD02_DESC \r\n" +
            "        FROM DM01P \r\n" +
            "        INNER JOIN DM01 B ON DM01P_LINK = B.DM01_ID \r\n" +
			"LEFT OUTER JOIN CD02 ON DM01P_TYPE = CD02_TYPE AND DM01P_ADJR = CD02_CODE\r\n" +
            "        )PAYADJ ON PAYADJ.DM01_CUST = INV.DM01_CUST AND PAYADJ.DM01_SITE = INV.DM01_SITE AND PAYADJ.DM01_PBLE = INV.DM01_PBLE AND (PAYADJ.DM01P_DATE > D.MAXD OR PAYADJ_INV = INV.DM01_INVC) ";
            if(bUsePrintInvoiceDate)
            {
                // In print-date mode, this query leaves out later payments in the same way #PAO
                // does.
                strSQL += " AND PayAdj.DM01P_DATE <= INV.DM01_DATE ";
            }
            // The WHERE clause removes invoices that have no payment or adjustment, both of which
            // show as zero (or NULL) amounts.
            strSQL += "  ) Payments ON Payments.DM01_ID = Invoice.DM01_ID \r\n" +
        "WHERE NOT( PAYAMT = 0 AND ADJAMT = 0 )\r\n" +

		    "DROP TABLE #Account";

            // Payments goes into the same dataset as DM05, so the report and the exporters can
            // read both tables.
            dbCompany.GetTableIntoDataSet(dsResults, "Payments", strSQL);

            #region Set up message1 and message2 for each invoice
            decimal balanceTest = 0.00M;
            // The message pass runs only when at least one of the six SY05 aging message fields is
            // set.
            if(dsParameters.Tables["SY05"].Rows[0]["SY05_M90A"].ToString().Length > 0 
                || dsParameters.Tables["SY05"].Rows[0]["SY05_M90B"].ToString().Length > 0 
                || dsParameters.Tables["SY05"].Rows[0]["SY05_M60A"].ToString().Length > 0 
                || dsParameters.Tables["SY05"].Rows[0]["SY05_M60B"].ToString().Length > 0 
                || dsParameters.Tables["SY05"].Rows[0]["SY05_M30A"].ToString().Length > 0 
                || dsParameters.Tables["SY05"].Rows[0]["SY05_M30B"].ToString().Length > 0)
            {

                // new synamic messages 6/26/2003
                // set the custom messages if customer was not zero balance

                foreach(DataRow dr in dsResults.Tables["DM05"].Rows)
                {
                    // The bucket columns come from the outer join to #AGING and are cast directly
                    // to decimal, so each row needs a matching aging row.
                    balanceTest = (decimal)dr["BAL0030"]
                        + (decimal)dr["BAL3160"]
                        + (decimal)dr["BAL6190"]
                        + (decimal)dr["BAL9100"];

                    // Only accounts owing money get aging messages. The oldest positive bucket
                    // wins: with BAL9100 0 and BAL6190 25, the 60-day messages apply. A blank SY05
                    // message leaves the general one in place.
                    if(balanceTest > 0.00M)
                    {
                        // assign the appropriate message

                        // 90 days
                        if((decimal)dr["BAL9100"] > 0.00M)
                        {
                            if(dsParameters.Tables["SY05"].Rows[0]["SY05_M90A"].ToString().Length > 0)
                            {
                                dr["MESSAGE1"] = dsParameters.Tables["SY05"].Rows[0]["SY05_M90A"].ToString();
                            }
                            if(dsParameters.Tables["SY05"].Rows[0]["SY05_M90B"].ToString().Length > 0)
                            {
                                dr["MESSAGE2"] = dsParameters.Tables["SY05"].Rows[0]["SY05_M90B"].ToString();
                            }
                        }
                        // 60 days
                        else if((decimal)dr["BAL6190"] > 0.00M)
                        {
                            if(dsParameters.Tables["SY05"].Rows[0]["SY05_M60A"].ToString().Length > 0)
                            {
                                dr["MESSAGE1"] = dsParameters.Tables["SY05"].Rows[0]["SY05_M60A"].ToString();
                            }
                            if(dsParameters.Tables["SY05"].Rows[0]["SY05_M60B"].ToString().Length > 0)
                            {
                                dr["MESSAGE2"] = dsParameters.Tables["SY05"].Rows[0]["SY05_M60B"].ToString();
                            }
                        }
                        // 30 days
                        else if((decimal)dr["BAL3160"] > 0.00M)
                        {
                            if(dsParameters.Tables["SY05"].Rows[0]["SY05_M30A"].ToString().Length > 0)
                            {
                                dr["MESSAGE1"] = dsParameters.Tables["SY05"].Rows[0]["SY05_M30A"].ToString();
                            }
                            if(dsParameters.Tables["SY05"].Rows[0]["SY05_M30B"].ToString().Length > 0)
                            {
                                dr["MESSAGE2"] = dsParameters.Tables["SY05"].Rows[0]["SY05_M30B"].ToString();
                            }
                        }
                    }
                    
                }
                // AcceptChanges marks the edited rows unchanged before the dataset is handed to
                // the report.
                dsResults.Tables["DM05"].AcceptChanges();
            }
            #endregion

            #region Group periodic Activity
            // With SY05_GRPACT set, all 'B' lines of the same invoice, site and code take the
            // latest transaction date and DM05_SERV found in that group.
            if((bool)dsParameters.Tables["SY05"].Rows[0]["SY05_GRPACT"])
            {
                dsResults.Tables["DM05"].DefaultView.RowFilter = "DM05_RECTYPE = 'B'";
                // Sorting by date descending within each group puts the latest row first, and that
                // row seeds date and stype.
                dsResults.Tables["DM05"].DefaultView.Sort = "DM05_LINK,DM05_SSIT,DM05_CODE,DM05_TDTE DESC";
                DateTime date = DateTime.MinValue;
                int link = 0; //invoice link
                int site = 0;
                string code = "";
                int stype = 0;
                for(int i = 0; i < dsResults.Tables["DM05"].DefaultView.Count; i++)
                {
                    // A row continuing the current group gets the first row's date and service
                    // type. A new group reloads the values from its own row.
                    if(((int)dsResults.Tables["DM05"].DefaultView[i]["DM05_LINK"] == link) && ((int)dsResults.Tables["DM05"].DefaultView[i]["DM05_SSIT"] == site)  && (dsResults.Tables["DM05"].DefaultView[i]["DM05_CODE"].ToString() == code))
                    {
                        dsResults.Tables["DM05"].DefaultView[i]["DM05_TDTE"] = date;
                        dsResults.Tables["DM05"].DefaultView[i]["DM05_SERV"] = stype;
                    }
                    else
                    {
                        date = (System.DateTime)dsResults.Tables["DM05"].DefaultView[i]["DM05_TDTE"];
                        link = (int)dsResults.Tables["DM05"].DefaultView[i]["DM05_LINK"];
                        site = (int)dsResults.Tables["DM05"].DefaultView[i]["DM05_SSIT"];
                        stype = (int)dsResults.Tables["DM05"].DefaultView[i]["DM05_SERV"];
                        code = dsResults.Tables["DM05"].DefaultView[i]["DM05_CODE"].ToString();
                    }
                }
                // Commits the rewritten dates and service types, as the message pass does.
                dsResults.Tables["DM05"].AcceptChanges();
            }
            #endregion

            // Remit-to details for the logged-in company are added as table SY03, read through
            // dbDATA rather than dbCompany.
            dbDATA.GetTableIntoDataSet(dsResults, "SY03", "select SY03_REMADD1, SY03_REMADD2, SY03_REMCITY, SY03_REMSTAT, SY03_REMPZIP, " +
                                                          "SY03_REMCOUN, SY03_REMPHON, SY03_REMFAX, SY03_REMEMAIL, SY03_CODE, SY03_REFN " + 
                                                          "from SY03 " +
                                                          "where SY03_CODE = '" + User.strLoggedInCompanyCode.Replace("'", "''") + "'");

            // The full dataset replaces the empty Dataset_PrintInvoices set in the constructor.
            ReportDataSet = dsResults;            
            dsResults = null;

            // Forces a full garbage collection once the local reference to the dataset is cleared.
            GC.Collect();

            return true;
        }

        #endregion

        #region ExportToFile

        /// <summary>
        /// Builds the invoice data without Crystal parameters and writes it to fileName through
        /// whichever exporter the user's layout setting selects.
        /// </summary>
        public void ExportToFile(string fileName)
        {
            using (LaunchStatus statusForm = new LaunchStatus("Building invoices"))
            {
                // Setting bSetParams to false makes CustomizeReport skip the Crystal parameter
                // block. The flag is not reset afterwards, so later calls on this instance skip it
                // as well.
                this.bSetParams = false;
                // The return value is not checked, so the exporter receives whatever ReportDataSet
                // holds afterwards.
                CustomizeReport();

                statusForm.MessageText = "Exporting Invoices";

                // User.InvoiceExportNewLayout selects ExportInvoices_717, which also receives
                // dbDATA. Otherwise ExportInvoices is used.
                if (User.InvoiceExportNewLayout)
                {
                    ExportInvoices_717 EI = new ExportInvoices_717(dbDATA, ReportDataSet, dsParameters, CCMessage, PPMessage);
                    EI.DoExport(fileName, sortParam);
                }
                else
                {
                    ExportInvoices EI = new ExportInvoices(ReportDataSet, dsParameters, CCMessage, PPMessage);
                    EI.DoExport(fileName, sortParam);
                }
            }

            return;
        }

        /// <summary>
        /// Builds the invoice data the same way as ExportToFile, writes it through
        /// ExportInvoices.DoMOBExport for MOBid, and returns the file name that call produces.
        /// </summary>
        public string ExportToMOBFile(string MOBid)
        {
            string filename = "";

            using (LaunchStatus statusForm = new LaunchStatus("Building invoices"))
            {
                this.bSetParams = false;
                CustomizeReport();

                statusForm.MessageText = "Exporting Invoices";

                // This path uses ExportInvoices whatever User.InvoiceExportNewLayout says.
                ExportInvoices EI = new ExportInvoices(ReportDataSet, dsParameters, CCMessage, PPMessage);
                filename = EI.DoMOBExport(MOBid);
            }

            return filename;
        }

        #endregion ExportToFile

    }
}
