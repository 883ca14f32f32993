/*
 * Builds the data set behind invoice printing, previewing, emailing and exporting. Each
 * constructor calls a Report_PrintInvoicesWBase overload. That overload loads the SY05 settings
 * for the invoice type, picks the residential or standard Crystal layout, and stores the invoice
 * range, sort, balance filters and messages in fields. CustomizeReport then optionally pushes SY05
 * flags, company details and aging labels into report parameters. It runs one large T-SQL batch
 * that ages each account, joins invoice headers to their fee, line and charge detail, and filters
 * by balance and email delivery; it then adds Payments and SY03 tables and may swap in aging
 * messages. ExportToFile reruns CustomizeReport without report parameters and hands the result to
 * one of two exporters.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using MelveZo;
using MelveZo.MessageDialogs;
using TxObjects;

using TxReport.ReportBase;

namespace TxReport.ReportPrintInvoicesW
{
    /// <summary>
    /// Report subclass whose fields carry the caller's choices from construction to
    /// CustomizeReport; a constructor must run first, because CustomizeReport reads row 0 of
    /// dsParameters throughout.
    /// </summary>
    public class Report_PrintInvoicesW : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Only Invoice, InvoiceNumber, CustomerName, ZipOrPostalCode and CustomerNumber map to a
        /// PrintOrder report parameter in CustomizeReport; the by* values set none. The value is
        /// also passed unchanged to the exporters.
        /// </summary>
        public enum SortBy { Invoice, CustomerName, ZipOrPostalCode, CustomerNumber, InvoiceNumber, byCustomer, byDate, byHauler, bySite };
        /// <summary>
        /// Picks the email filter in CustomizeReport. Print and Export drop customers with an email
        /// list unless email is included. Email keeps only those customers. PrintOrPreviewInvoice
        /// and EmailInvoice add no filter but replace the messages with the SY05 ones. IGNORE,
        /// PrintInvoices and AcctReport add nothing.
        /// </summary>
        public enum CalledBy { Preview, Print, Email, Export, PrintOrPreviewInvoice, EmailInvoice, IGNORE, PrintInvoices, AcctReport };

        /// <summary>
        /// nInvoiceTo holds one past the requested upper bound so the SQL can compare with an
        /// exclusive "&lt;". For example, a range of 100 to 250 becomes the strings '0000000100'
        /// and '0000000251'.
        /// </summary>
        private long nInvoiceFrom, nInvoiceTo;
        private SortBy sortParam;
        /// <summary>
        /// The invoice flags widen the final filter on ORIGINVBAL to zero or negative balances. The
        /// account flags (next line) widen the filter on the summed aging buckets in the same way.
        /// </summary>
        private bool bZeroInvoice, bCreditInvoice;
        private bool bZeroAccount, bCreditAccount;
        /// <summary>
        /// Starts true; ExportToFile clears it so CustomizeReport skips every Crystal parameter
        /// call.
        /// </summary>
        private bool bSetParams = true;
        private string strGenMessage1, strGenMessage2;
        /// <summary>
        /// Set only by the overloads that take bEmailIncluded and otherwise stays false. In that
        /// case Print and Export exclude emailed customers whenever a mail server row exists.
        /// </summary>
        private bool _bIncludeEmail;
        private string CCMessage;
        /// <summary>
        /// When not empty, this text is appended after "AND" in the join to cm03, which turns that
        /// join into an inner join; an empty value gives a plain left join.
        /// </summary>
        private string sInvAction;
        private string PPMessage;
        private int iCustomer;
        /// <summary>
        /// Replaced by the SY05 query in the Base method. Only Rows[0] is ever read, so an invoice
        /// type with no SY05 row makes the first Rows[0] access throw IndexOutOfRangeException.
        /// </summary>
        private DataSet dsParameters=new DataSet();
        private CalledBy calledParam;



        /// <summary>
        /// Overload that leaves the credit invoice and credit account filters on (true) and clears
        /// sInvAction.
        /// </summary>
        public Report_PrintInvoicesW(long nInvFrom, long nInvTo, SortBy param, string strInvType, bool bZeroInvoiceFlag, bool bZeroAccountFlag,
            string strMessage1, string strMessage2, string strCCMessage, string strPPMessage, CalledBy cbParam, int specificCustomer)
        {
            // Goes through the 14-argument Base method, so _bIncludeEmail keeps its default of
            // false.
            Report_PrintInvoicesWBase(nInvFrom, nInvTo, param, strInvType, bZeroInvoiceFlag, bZeroAccountFlag,
            strMessage1, strMessage2, strCCMessage, strPPMessage, cbParam, specificCustomer, true, true);
        }

        /// <summary>
        /// Same as the overload above, but the caller chooses whether negative account and invoice
        /// balances are included.
        /// </summary>
        public Report_PrintInvoicesW(long nInvFrom, long nInvTo, SortBy param, string strInvType, bool bZeroInvoiceFlag, bool bZeroAccountFlag,
            string strMessage1, string strMessage2, string strCCMessage, string strPPMessage, CalledBy cbParam, int specificCustomer, bool bCreditInvoiceFlag, bool bCreditAccountFlag)
        {
            Report_PrintInvoicesWBase(nInvFrom, nInvTo, param, strInvType, bZeroInvoiceFlag, bZeroAccountFlag,
            strMessage1, strMessage2, strCCMessage, strPPMessage, cbParam, specificCustomer, bCreditInvoiceFlag, bCreditAccountFlag);
        }

        /// <summary>
        /// An ordinary public method, not a constructor; the constructors call it to do all setup.
        /// It sets sInvAction to empty and leaves _bIncludeEmail untouched.
        /// </summary>
        public void Report_PrintInvoicesWBase(long nInvFrom, long nInvTo, SortBy param, string strInvType, bool bZeroInvoiceFlag, bool bZeroAccountFlag,
            string strMessage1, string strMessage2, string strCCMessage, string strPPMessage, CalledBy cbParam, int specificCustomer,
            bool bCreditInvoiceFlag, bool bCreditAccountFlag)

        {
            // Reads the settings row for the invoice type, with single quotes escaped by
            // CheckSingleQuotation before the value goes into the SQL text.
            dsParameters = dbCompany.GetDataSet("SELECT * FROM SY05 WHERE SY05_TYPE ='" + CommonUtility.CheckSingleQuotation(strInvType) + "'", "SY05");

            // Empty typed placeholder; CustomizeReport replaces it with the queried data set only
            // when rows are found.
            ReportDataSet = new Dataset_PrintInvoicesW();

            // SY05_RESLAYOUT chooses the residential layout. The cast to bool throws if the column
            // holds DBNull.
            if ((bool)dsParameters.Tables["SY05"].Rows[0]["SY05_RESLAYOUT"])
            {
                CrystalReport = new CrystalReport_ResidentialPrintInvoicesW();
                ReportFileName = "CrystalReport_ResidentialPrintInvoicesW.rpt";
            }
            else
            {
                CrystalReport = new CrystalReport_PrintInvoicesW();
                ReportFileName = "CrystalReport_PrintInvoicesW.rpt";
            }

            
            // Whether the default report file is used comes from a static flag on CustReport, not
            // from the constructor arguments.
            bDefaultReport = TxReport.ReportBase.CustReport.bdefault_ReportPrintInvoicesW;

            TopMargin = 500;
            BottomMargin = 0;
            ReportOrientation = TxReportOrientation.Portrait;

            nInvoiceFrom = nInvFrom;
            // Adds one to make the upper bound exclusive; see the note on the fields.
            nInvoiceTo = nInvTo +1;
            sortParam = param;
            calledParam = cbParam;

            bZeroInvoice = bZeroInvoiceFlag;
            bZeroAccount = bZeroAccountFlag;
            bCreditAccount = bCreditAccountFlag;
            bCreditInvoice = bCreditInvoiceFlag;
            
            strGenMessage1 = strMessage1;
            strGenMessage2 = strMessage2;
            CCMessage = strCCMessage;
            PPMessage = strPPMessage;
            iCustomer = specificCustomer;
            // An empty action means CustomizeReport uses a left outer join to cm03, so customers
            // are not filtered by invoice action.
            sInvAction = "";

        }

        /// <summary>
        /// Overload that adds an invoice-action SQL fragment and the email-inclusion choice, with
        /// both credit filters on.
        /// </summary>
        public Report_PrintInvoicesW(long nInvFrom, long nInvTo, SortBy param, string strInvType, bool bZeroInvoiceFlag, bool bZeroAccountFlag,
            string strMessage1, string strMessage2, string strCCMessage, string strPPMessage, CalledBy cbParam, int specificCustomer,
            string strInvAction, bool bEmailIncluded)
        {
            // Calls the 16-argument Base method, which also stores sInvAction and _bIncludeEmail.
            Report_PrintInvoicesWBase(nInvFrom, nInvTo, param, strInvType, bZeroInvoiceFlag, bZeroAccountFlag,
            strMessage1, strMessage2, strCCMessage, strPPMessage, cbParam, specificCustomer,
            strInvAction, bEmailIncluded, true, true);
        }
    
        /// <summary>
        /// Full overload: invoice action, email inclusion and both credit filters are all supplied
        /// by the caller.
        /// </summary>
        public Report_PrintInvoicesW(long nInvFrom, long nInvTo, SortBy param, string strInvType, bool bZeroInvoiceFlag, bool bZeroAccountFlag,
            string strMessage1, string strMessage2, string strCCMessage, string strPPMessage, CalledBy cbParam, int specificCustomer,
            string strInvAction, bool bEmailIncluded, bool bCreditInvoiceFlag, bool bCreditAccountFlag)
        {            
            Report_PrintInvoicesWBase(nInvFrom, nInvTo, param, strInvType, bZeroInvoiceFlag, bZeroAccountFlag,
            strMessage1, strMessage2, strCCMessage, strPPMessage, cbParam, specificCustomer,
            strInvAction, bEmailIncluded, bCreditInvoiceFlag, bCreditAccountFlag);
        }

        /// <summary>
        /// Same steps as the 14-argument Base method, plus storing strInvAction and bEmailIncluded.
        /// </summary>
        public void Report_PrintInvoicesWBase(long nInvFrom, long nInvTo, SortBy param, string strInvType, bool bZeroInvoiceFlag, bool bZeroAccountFlag,
            string strMessage1, string strMessage2, string strCCMessage, string strPPMessage, CalledBy cbParam, int specificCustomer,
            string strInvAction, bool bEmailIncluded, bool bCreditInvoiceFlag, bool bCreditAccountFlag)
        {
            dsParameters = dbCompany.GetDataSet("SELECT * FROM SY05 WHERE SY05_TYPE ='" + CommonUtility.CheckSingleQuotation(strInvType) + "'", "SY05");

            ReportDataSet = new Dataset_PrintInvoicesW();

            if ((bool)dsParameters.Tables["SY05"].Rows[0]["SY05_RESLAYOUT"])
            {
                CrystalReport = new CrystalReport_ResidentialPrintInvoicesW();
                ReportFileName = "CrystalReport_ResidentialPrintInvoicesW.rpt";
            }
            else
            {
                CrystalReport = new CrystalReport_PrintInvoicesW();
                ReportFileName = "CrystalReport_PrintInvoicesW.rpt";
            }


            bDefaultReport = TxReport.ReportBase.CustReport.bdefault_ReportPrintInvoicesW;

            TopMargin = 500;
            BottomMargin = 0;
            ReportOrientation = TxReportOrientation.Portrait;

            nInvoiceFrom = nInvFrom;
            // Exclusive bound, as in the other Base method.
            nInvoiceTo = nInvTo +1;
            sortParam = param;
            calledParam = cbParam;

            bZeroInvoice = bZeroInvoiceFlag;
            bZeroAccount = bZeroAccountFlag;
            bCreditAccount = bCreditAccountFlag;
            bCreditInvoice = bCreditInvoiceFlag;

            strGenMessage1 = strMessage1;
            strGenMessage2 = strMessage2;
            CCMessage = strCCMessage;
            PPMessage = strPPMessage;
            iCustomer = specificCustomer;
            // Stored as is and spliced into the cm03 join in CustomizeReport.
            sInvAction = strInvAction;
            _bIncludeEmail = bEmailIncluded;


        }

        /// <summary>
        /// Returns false after a dialog (or throws for web service calls) when the main query
        /// yields no rows, and true once ReportDataSet holds the DM05, Payments and SY03 tables.
        /// Steps run in this order: report parameters, main batch, empty check, payment detail
        /// batch, aging message overrides, remit-to row.
        /// </summary>
        public override bool CustomizeReport()
        {
            string strSql = "";
            // bEmailPrinted is true only if the logged-in company has at least one MailServer row.
            // Without such a row, Print and Export never filter out emailed customers.
            bool bEmailPrinted = true;
            DataView dvEmailParam = dbDATA.GetDataView("SELECT * FROM MailServer WHERE MailServer_COMP ='" + CommonUtility.CheckSingleQuotation(User.strLoggedInCompanyCode) + "'", "MailServer");
            if (dvEmailParam.Count <= 0) bEmailPrinted = false;


            // Single-invoice print and email ignore the messages passed to the constructor and use
            // SY05_MSG1 and SY05_MSG2.
            if (calledParam == CalledBy.PrintOrPreviewInvoice || calledParam == CalledBy.EmailInvoice)
            {
                strGenMessage1 = dsParameters.Tables["SY05"].Rows[0]["SY05_MSG1"].ToString();
                strGenMessage2 = dsParameters.Tables["SY05"].Rows[0]["SY05_MSG2"].ToString();
            }
            

            //bring in params into the report
            if (bSetParams)
            {
                // Company header data for the report parameters comes from the logged-in company
                // code.
                TxObjects.TxCompany theCompany = new TxObjects.TxCompany(User.strLoggedInCompanyCode);
                string strZip = CommonUtility.FormartZip(theCompany.ZipCode);
                string strPhone = CommonUtility.FormartPhone(theCompany.PhoneNumber);

                // Each SY05 flag is cast straight to bool or int, so a null column throws here.
                SetDiscreteParameterValue("ZeroDollarLine", (bool)dsParameters.Tables["SY05"].Rows[0]["SY05_PRTZERO"]);
                SetDiscreteParameterValue("BalanceForward", (bool)dsParameters.Tables["SY05"].Rows[0]["SY05_BFWD"]);
                SetDiscreteParameterValue("MaterialSummary", (bool)dsParameters.Tables["SY05"].Rows[0]["SY05_MATSUM"]);
                SetDiscreteParameterValue("Contract", (bool)dsParameters.Tables["SY05"].Rows[0]["SY05_CONTRACT"]);
                SetDiscreteParameterValue("Vehicle", (bool)dsParameters.Tables["SY05"].Rows[0]["SY05_VEHCONT"]);
                SetDiscreteParameterValue("Reference", (bool)dsParameters.Tables["SY05"].Rows[0]["SY05_BOLREF"]);
                SetDiscreteParameterValue("GeneratorName", (bool)dsParameters.Tables["SY05"].Rows[0]["SY05_GENER"]);
                SetDiscreteParameterValue("SecondaryQty", (bool)dsParameters.Tables["SY05"].Rows[0]["SY05_SECQTY"]);
                SetDiscreteParameterValue("CCMessage", CCMessage);
                SetDiscreteParameterValue("PPMessage", PPMessage);

                SetDiscreteParameterValue("PrintCompanyName", theCompany.bPrintCompanyName);
                SetDiscreteParameterValue("CompanyName", theCompany.Name);
                SetDiscreteParameterValue("Address1", theCompany.Address1);
                SetDiscreteParameterValue("Address2", theCompany.Address2);
                // Built as City + ", " + State + " " + the formatted zip code.
                SetDiscreteParameterValue("CityStat", theCompany.City + ", " + theCompany.State + " " + strZip);
                SetDiscreteParameterValue("Phone", strPhone);
                // SY05_SORTORDER also decides later whether line detail is grouped: a value of 3
                // uses the summed line query.
                SetDiscreteParameterValue("LineOrder", (int)dsParameters.Tables["SY05"].Rows[0]["SY05_SORTORDER"]);


                // Labels are built from the aging bucket limits. With buckets 30, 60 and 90 they
                // read "31 - 60 DAYS", "61 - 90 DAYS" and "OVER 90 DAYS".
                SetDiscreteParameterValue("s3160", (User.AgingBuckets[0] + 1).ToString() + " - " + User.AgingBuckets[1].ToString() + " DAYS");
                SetDiscreteParameterValue("s6190", (User.AgingBuckets[1] + 1).ToString() + " - " + User.AgingBuckets[2].ToString() + " DAYS");
                SetDiscreteParameterValue("sOver90", "OVER " + User.AgingBuckets[2].ToString() + " DAYS");

                // Matches on the enum name. byCustomer, byDate, byHauler and bySite match no case,
                // so PrintOrder is not set for them.
                switch (sortParam.ToString())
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

            // bInvDate ages balances as of each invoice's own date instead of today. It also fills
            // #Transact and limits payments to those on or before the invoice date.
            bool bInvDate = (bool)dsParameters.Tables["SY05"].Rows[0]["SY05_INVDATE"];
            bool bBalanceForward = (bool)dsParameters.Tables["SY05"].Rows[0]["SY05_BFWD"];

            string rec = "";
            // When National is on, the lm02 and mt02 table names get an "X" suffix everywhere they
            // are joined below.
            if (MelveZo.User.bNational)
                rec = "X";



            DataSet ds = new DataSet();
            
            // Preamble of the batch. The range bounds become ten-digit zero-padded strings. @today
            // is today's date with the time removed by converting through style 101. Both temp
            // tables are always created, so the DROP statements at the end succeed even when the
            // optional INSERTs are skipped.
            strSql = strSql + @"DECLARE @invFrom varchar(10), @invTo varchar(10), @today smalldatetime  
                DECLARE @i30 int, @i60 int, @i90 int 
                SET @i30 = " + User.AgingBuckets[0].ToString() +
                " SET @i60 = " + User.AgingBuckets[1].ToString() +
                " SET @i90 = " + User.AgingBuckets[2].ToString() + @" 
                DECLARE @Account TABLE  (CUST int, SITE int PRIMARY KEY (CUST, SITE)) 
                CREATE TABLE #Transact (DM01_CUST int, DM01_SITE int, DM01_INVC varchar(13), DM01_DATE smalldatetime, DM01_ID int, 
                CUST int, SITE int, IINVC char(13), IDATE smalldatetime, TDATE smalldatetime, DM01_AMNT decimal(18,2), DM01_TYPE char(1), DM01_PBLE char(1)) 
                CREATE TABLE #PAO (DM01_ID int, PAYMENT decimal(18,2), ADJUSTMENT decimal(18,2), TOTALO decimal(18,2) PRIMARY KEY (DM01_ID)) 

                SET @today = CAST(CONVERT(CHAR(10), GETDATE(), 101) as smalldatetime)
                SET @invFrom = '" + nInvoiceFrom.ToString("0000000000") +@"' 
                SET @invTo = '" + nInvoiceTo.ToString("0000000000") +"' ";

            // @Account holds each distinct customer/site pair that has an invoice in the range;
            // later subqueries join to it to limit their scans to those accounts.
            strSql = strSql + "INSERT INTO @Account SELECT DISTINCT DM01_CUST, DM01_SITE FROM dm01 WHERE DM01_INVC >= @invFrom AND DM01_INVC < @invTo ";

            if (iCustomer != -1)
            {
                strSql = strSql + " AND DM01_CUST = " + iCustomer.ToString() + " ";
            }

            // For each invoice in the range, #Transact gets every transaction of the same
            // customer/site dated on or before that invoice. Transactions are invoice amounts
            // (type ' '), adjustments 'A' as positive values and payments 'P' negated, each tagged
            // with its source invoice's number (IINVC) and date (IDATE).
            if (bInvDate)
            {
                strSql += @" INSERT INTO #Transact 
					SELECT D.DM01_CUST, D.DM01_SITE, D.DM01_INVC, D.DM01_DATE, Y.* FROM (SELECT * FROM DM01 WHERE DM01_INVC>= @invFrom AND DM01_INVC < @invTo ";
                if (iCustomer != -1)
                {
                    strSql = strSql + " AND DM01_CUST = " + iCustomer.ToString() + " ";
                }

                // Y pairs each DM01 row with its transactions. The join keeps only transactions
                // with TDATE on or before the outer invoice's date, and the WHERE drops outer
                // invoices that matched nothing.
                strSql = strSql + @") D 
					LEFT OUTER JOIN 
                    (SELECT DD.DM01_ID, DD.DM01_CUST AS CUST, DD.DM01_SITE AS SITE, DD.DM01_INVC AS IINVC, DD.DM01_DATE AS IDATE, TDATE, DM01_AMNT, DM01_TYPE, DM01_PBLE FROM DM01 DD 
					LEFT OUTER JOIN 
					(SELECT V.DM01_ID as IDD, DM01_AMOUNT AS DM01_AMNT,  V.DM01_DATE AS TDATE,' ' as DM01_TYPE FROM DM01 V INNER JOIN @Account ON DM01_CUST = CUST AND DM01_SITE = SITE 
					UNION ALL 
					SELECT A.DM01P_LINK AS IDD, A.DM01P_AMNT AS DM01_AMNT, A.DM01P_DATE AS TDATE, A.DM01P_TYPE AS DM01_TYPE FROM DM01P A WHERE DM01P_TYPE = 'A' 
					UNION ALL 
					SELECT P.DM01P_LINK AS IDD, -P.DM01P_AMNT AS DM01_AMNT, P.DM01P_DATE AS TDATE, P.DM01P_TYPE AS DM01_TYPE FROM DM01P P WHERE DM01P_TYPE = 'P') X 
					ON X.IDD = DD.DM01_ID) Y ON Y.CUST = D.DM01_CUST AND Y.SITE = D.DM01_SITE  AND (Y.TDATE <= D.DM01_DATE) 
					WHERE  Y.DM01_ID IS NOT NULL ";
            }

            // #PAO gets, per invoice in the range, TOTALP and TOTALAI (payments and non-payment
            // amounts) counted since the previous invoice. MAXD is the latest earlier invoice date
            // for the same customer, site and DM01_PBLE ("earlier" also covers the same date with
            // a lower number), or '01/01/1900' when none exists. A DM01P row counts when it is
            // dated after MAXD or is linked to this invoice.
            if (bBalanceForward)
            {
                strSql += @"INSERT INTO #PAO(DM01_ID, TOTALO, PAYMENT, ADJUSTMENT) 
                        SELECT Invoice.DM01_ID, TOTALO, TOTALP, TOTALAI FROM (SELECT * FROM DM01 DV WHERE DV.DM01_INVC >= @invFrom AND DV.DM01_INVC < @invTo) Invoice 
                        LEFT OUTER JOIN (SELECT DD.DM01_ID, DD.DM01_CUST, DD.DM01_SITE, DD.DM01_INVC, DD.DM01_DATE, ISNULL(SUM(C.Pay),0.00) AS TOTALP, ISNULL(SUM(C.Adj),0.00) AS TOTALAI 
                        FROM (SELECT * FROM DM01 WHERE DM01_INVC >= @invFrom AND DM01_INVC < @invTo )DD 
                        LEFT OUTER JOIN (SELECT D.DM01_CUST, D.DM01_SITE, D.DM01_INVC, ISNULL(MAX(Z.DM01_DATE), '01/01/1900') AS MAXD 
                        FROM (SELECT * FROM DM01 INNER JOIN @Account ON DM01_CUST = CUST AND DM01_SITE = SITE)D 
                        LEFT OUTER JOIN (SELECT * FROM DM01 WHERE DM01_INVC >'0000000000')Z 
                        ON Z.DM01_CUST = D.DM01_CUST and Z.DM01_SITE = D.DM01_SITE AND Z.DM01_PBLE = D.DM01_PBLE AND (Z.DM01_DATE < D.DM01_DATE OR Z.DM01_DATE = D.DM01_DATE AND Z.DM01_INVC < D.DM01_INVC) 
                        GROUP BY D.DM01_CUST, D.DM01_SITE, D.DM01_INVC)D ON DD.DM01_CUST = D.DM01_CUST AND DD.DM01_SITE  = D.DM01_SITE AND DD.DM01_INVC = D.DM01_INVC 
                        LEFT OUTER JOIN (SELECT DM01P_LINK, DM01P_DATE, CASE WHEN DM01P_TYPE = 'P' THEN DM01P_AMNT ELSE 0.00 END AS Pay, CASE WHEN DM01P_TYPE = 'P' THEN 0.00 ELSE DM01P_AMNT END AS Adj, B.* 
                        FROM DM01P INNER JOIN DM01 B ON DM01P_LINK = B.DM01_ID 
                        )C ON C.DM01_CUST = DD.DM01_CUST AND C.DM01_SITE = DD.DM01_SITE AND C.DM01_PBLE = DD.DM01_PBLE AND (C.DM01P_DATE > D.MAXD OR C.DM01_INVC = DD.DM01_INVC) ";
                // With invoice-date aging, payments and adjustments dated after the invoice are
                // left out of its totals.
                if (bInvDate)
                    strSql += " AND C.DM01P_DATE <= DD.DM01_DATE ";
                // TOTALO sums the amounts of the same account's invoices for the same DM01_PBLE
                // and then subtracts this invoice's amount, because the join matches the invoice
                // itself. For example, an invoice of 100 plus another of 40 gives 140 - 100 = 40.
                strSql += @"GROUP BY DD.DM01_ID, DD.DM01_CUST, DD.DM01_SITE, DD.DM01_INVC, DD.DM01_DATE) Payments ON Payments.DM01_ID = Invoice.DM01_ID 
                        LEFT OUTER JOIN (SELECT HH.DM01_ID, SUM(ISNULL(OO,0)) - HH.DM01_AMOUNT AS TOTALO FROM (SELECT * FROM DM01 WHERE DM01_INVC >= @invFrom AND DM01_INVC < @invTo) HH 
                        LEFT OUTER JOIN (SELECT DM01_ID, DM01_CUST, DM01_SITE, DM01_PBLE, DM01_DATE, DM01_AMOUNT AS OO FROM DM01)II 
                        ON II.DM01_CUST = HH.DM01_CUST AND II.DM01_SITE = HH.DM01_SITE AND II.DM01_PBLE = HH.DM01_PBLE ";
                // With invoice-date aging the other invoices must share this invoice's date;
                // otherwise they must be dated on or after it.
                if (bInvDate)
                    strSql += " AND II.DM01_DATE = HH.DM01_DATE ";
                else
                    strSql += " AND II.DM01_DATE >= HH.DM01_DATE ";
                strSql += " GROUP BY HH.DM01_ID, HH.DM01_AMOUNT) TOTO ON TOTO.DM01_ID = Invoice.DM01_ID ";
            }
            
            // 'Z' rows take MT00_DESC as their description. Other rows take DM05_DESC, except that
            // 'L' rows use a non-blank LM04_AUX2 when SY05_AUX is set.
            strSql += "SELECT MM.*, CASE WHEN DM05_RECTYPE = 'Z' THEN MT00_DESC ELSE ";
            if ((bool)dsParameters.Tables["SY05"].Rows[0]["SY05_AUX"])
                strSql += " CASE WHEN DM05_RECTYPE = 'L' THEN CASE WHEN ISNULL(LM04_AUX2, '') = '' THEN DM05_DESC ELSE LM04_AUX2 END ELSE DM05_DESC END END AS DM05_CODEDESC, ";
            else
                strSql += "DM05_DESC END AS DM05_CODEDESC, ";

            // TOTALO is passed out as text in the DM01_TYPE column. BALANCE is the aged total
            // minus this invoice, minus TOTALO, plus payments, minus adjustments. For example, 500
            // - 100 - 40 + 60 - 0 = 420. Without balance forward these columns are constants.
            if (bBalanceForward)
                strSql += "CAST(TOTALO AS VARCHAR(21)) AS DM01_TYPE, PAYMENT, ADJUSTMENT, BAL0030 + BAL3160 + BAL6190 + BAL9100 - MM.DM01_AMNT - ISNULL(TOTALO,0) + ISNULL(PAYMENT,0) - ISNULL(ADJUSTMENT,0) AS BALANCE, INVBAL  FROM ";
            else
                strSql += "'0' AS DM01_TYPE, 0 AS PAYMENT, 0 AS ADJUSTMENT, 0 AS BALANCE, INVBAL FROM ";

               
            // M is the invoice header with customer fields. DM01_TRANTYPE is 'P' when DM01_PBLE is
            // 'X' and 'R' otherwise; the card type is blanked when no CC02 row joins. ACTIVECCARD
            // is 1 when the card's expiry year (compared with the invoice year minus 2000) is
            // later, or is the same with an expiry month on or after the invoice month, and the
            // charge type is not 'S'.
            strSql = strSql +  @"(SELECT D.*, CM03_CUST, CM03_NAME, CM03_CUSTTYPE, CM03_ADD1, CM03_ADD2, CM03_ADD3, CM03_CITY, CM03_STAT, CM03_PZIP, CM03_PHON, CM03_FAX, CM03_CONT, CM03_AGRE, CM03_INVNOTE, CM03_ADD4, 
				CM03_PONUM, CM03_INVNOTEEXPIRES, CASE WHEN CC02_CUST IS NULL THEN '' ELSE  CM03_CCARDTYPE END AS CM03_CCARDTYPE, CM03_INVACTION, CD35_DESC, EMAILNOTIFICATIONCACHE_EMAILLIST, CM03_FLD1, CM03_FLD2, CM03_FLD3, CM03_FLD4, CM03_FLD5, CM03_FLD6, CM03_FLD7, CM03_FLD8, CM03_FLD9, CM03_FLD10,
                M.DM01_ID, M.DM01_CUST, M.DM01_SITE, M.DM01_INVC, M.DM01_DATE, CASE WHEN M.DM01_PBLE = 'X' THEN 'P' ELSE 'R' END AS DM01_TRANTYPE, M.DM01_SSIT, CP01_PAYTERMS,
				BAL0030, BAL3160, BAL6190, BAL9100, MESSAGE1, MESSAGE2, CD02_DESC, DM01_AMOUNT AS DM01_AMNT, DM01_FCTY, CM03_BILLTO, CM03_ALPH, 
                CASE WHEN (ISNULL(CC02_EXPYE,0) > YEAR(DM01_DATE)-2000 OR ISNULL(CC02_EXPYE,0) = YEAR(DM01_DATE)-2000 AND ISNULL(CC02_EXPMO,0) >= MONTH(DM01_DATE)) AND ISNULL(CC02_CHRGTYPE,'') <> 'S' THEN CAST(1 AS BIT) ELSE CAST(0 AS BIT) END AS ACTIVECCARD
				FROM (SELECT dm01.*, BAL0030, BAL3160, BAL6190, BAL9100, '" + CommonUtility.CheckSingleQuotation(strGenMessage1) + "' AS MESSAGE1, '" + CommonUtility.CheckSingleQuotation(strGenMessage2) + "' AS MESSAGE2 FROM " +
            @"
				(SELECT * FROM (SELECT D1.*, CASE WHEN D1.DM01_ORIGINVID IS NULL THEN D1.DM01_AMOUNT ELSE D2.DM01_AMOUNT END AS ORIGINVAMNT FROM dm01 D1 
				LEFT OUTER JOIN dm01 D2 ON D1.DM01_ORIGINVID = D2.DM01_ID WHERE D1.DM01_INVC >= @invFrom AND D1.DM01_INVC < @invTo)DMM ";
                // The customer filter applies to the DMM invoice list, which also carries
                // ORIGINVAMNT, the original invoice's amount for rows that link to one.
                if (iCustomer != -1)
                {
                    strSql = strSql + " WHERE DM01_CUST = " + iCustomer.ToString();
                }
            
               strSql = strSql + @")dm01 ";
                // With invoice-date aging, V1 sums #Transact per invoice into buckets by days from
                // source invoice to this invoice: under @i30, [@i30, @i60), [@i60, @i90), and @i90
                // or more. IINVC ' O A      ' always counts as current, and the older buckets need
                // IINVC > '0000000000'. With 30/60/90, a transaction 45 days older lands in
                // BAL3160. The else branch ages each invoice's open amount (amount + adjustments -
                // payments) against @today per customer/site/DM01_PBLE, so every invoice of that
                // account gets the same totals.
                if ( bInvDate) {
                    strSql += @"
                    LEFT OUTER JOIN (
                    SELECT DM01_CUST, DM01_SITE, DM01_INVC, DM01_PBLE, SUM(ISNULL(AMNT0030,0)) AS BAL0030, SUM(ISNULL(AMNT3160,0)) AS BAL3160, SUM(ISNULL(AMNT6190,0)) as BAL6190, SUM(ISNULL(AMNT9100,0)) AS BAL9100 FROM 
                    (SELECT DM01_CUST,DM01_SITE, DM01_INVC, DM01_PBLE, CASE WHEN IINVC = ' O A      ' OR DATEDIFF(day, IDATE, DM01_DATE) < @i30 THEN DM01_AMNT ELSE 0.00 END AS AMNT0030, 
                    CASE WHEN IINVC > '0000000000' AND DATEDIFF(day, IDATE, DM01_DATE) >= @i30 AND DATEDIFF(day, IDATE, DM01_DATE) < @i60 THEN DM01_AMNT ELSE 0.00 END AS AMNT3160,
                    CASE WHEN IINVC > '0000000000' AND DATEDIFF(day, IDATE, DM01_DATE) >= @i60 AND DATEDIFF(day, IDATE, DM01_DATE) < @i90 THEN DM01_AMNT ELSE 0.00 END AS AMNT6190,
                    CASE WHEN IINVC > '0000000000' AND DATEDIFF(day, IDATE, DM01_DATE) >= @i90 THEN DM01_AMNT ELSE 0.00 END AS AMNT9100 
                    FROM #Transact)AG 
                    GROUP BY DM01_CUST, DM01_SITE, DM01_INVC, DM01_PBLE 
                    )V1 ON dm01.DM01_CUST = V1.DM01_CUST AND dm01.DM01_SITE = V1.DM01_SITE AND dm01.DM01_INVC = V1.DM01_INVC AND dm01.DM01_PBLE = V1.DM01_PBLE ";
                }
                else
                {
                    //this is a very inefficient query as compared to the bInvDate version.  It is scanning dm05 and the various tables it is joined to a lot more
                    strSql += @"
                    LEFT OUTER JOIN 
                    (SELECT DM01_CUST, DM01_SITE, DM01_PBLE, SUM(ISNULL(AMNT0030,0)) AS BAL0030, SUM(ISNULL(AMNT3160,0)) AS BAL3160, SUM(ISNULL(AMNT6190,0)) as BAL6190, SUM(ISNULL(AMNT9100,0)) AS BAL9100 FROM 
                    (SELECT DM01_CUST,DM01_SITE, DM01_PBLE, CASE WHEN DM01_INVC = ' O A      ' OR DATEDIFF(day, DM01_DATE, @today) < @i30 THEN DM01_AMNT ELSE 0.00 END AS AMNT0030,
                    CASE WHEN DM01_INVC > '0000000000' AND DATEDIFF(day, DM01_DATE, @today) >= @i30 AND DATEDIFF(day, DM01_DATE, @today) < @i60 THEN DM01_AMNT ELSE 0.00 END AS AMNT3160, 
                    CASE WHEN DM01_INVC > '0000000000' AND DATEDIFF(day, DM01_DATE, @today) >= @i60 AND DATEDIFF(day, DM01_DATE, @today) < @i90 THEN DM01_AMNT ELSE 0.00 END AS AMNT6190, 
                    CASE WHEN DM01_INVC > '0000000000' AND DATEDIFF(day, DM01_DATE, @today) >= @i90 THEN DM01_AMNT ELSE 0.00 END AS AMNT9100 
                    FROM (SELECT VIT.DM01_CUST, VIT.DM01_SITE, VIT.DM01_INVC, VIT.DM01_DATE, VIT.DM01_PBLE, VIT.DM01_AMNT from 
                    (SELECT DM01_CUST, DM01_SITE, DM01_DATE, DM01_INVC, DM01_PBLE, IsNull(DM01_AMOUNT + IsNull(P_TOTALA,0.00) - IsNull(P_TOTALP,0.00),0.00) AS DM01_AMNT 
                    FROM 
                    (SELECT DM01_CUST, DM01_SITE, DM01_DATE, DM01_INVC, DM01_PBLE, DM01_AMOUNT, P_TOTALA, P_TOTALP FROM (SELECT * FROM DM01 INNER JOIN @Account ON CUST = DM01_CUST AND SITE = DM01_SITE) BG 
                    LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALA FROM dm01p  WHERE DM01P_TYPE = 'A' GROUP BY DM01P_LINK) P ON (DM01_ID=P.DM01P_LINK) 
                    LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALP FROM dm01p  WHERE DM01P_TYPE = 'P' GROUP BY DM01P_LINK) Q ON (DM01_ID=Q.DM01P_LINK))AA)VIT)TBL)AG 
                    GROUP BY DM01_CUST, DM01_SITE, DM01_PBLE 
                    ) V1 ON dm01.DM01_CUST = V1.DM01_CUST AND dm01.DM01_SITE = V1.DM01_SITE AND dm01.DM01_PBLE = V1.DM01_PBLE ";
                }

                // D stacks three detail kinds under one column list: fees 'FT' (sort '3'), lines
                // 'L' (sort '1') and charges 'Z'. Every branch must keep the same columns in the
                // same order, so a column added to one branch must be added, as null or a
                // constant, to all of them.
                strSql = strSql +  @") M 
			    INNER JOIN 
				((SELECT 'FT' AS DM05_RECTYPE, '3' AS DM05_SORT, DM05FT_LINK AS DM05_LINK, DM05FT_TDTE AS DM05_TDTE, DM05FT_AMNT AS DM05_AMNT, DM05FT_QTY AS DM05_QTY, DM05FT_DESC AS DM05_DESC, 
				DM05FT_CODE AS DM05_CODE, CM20_TYPE AS DM05_TYPE, NULL AS DM05_DSTE, NULL AS DM05_TICKET, NULL AS DM05_UOM, NULL AS DM05_REFN,DM05FT_RTYPE AS DM05_RTYPE, DM05FT_ADJR AS DM05_ADJR, null AS LM04_AUX2,
				null as MT00_DESC, CM20_DESC, null as LM02_UCHG, null as LM02_BLAD, null AS LM02_PORD, null as LM02_CARR, null as LM02_NOT1, null as LM02_NOT2, null AS LM02_FQTY, null AS LM02_FUOM, 
                0.000 AS DM05_UPRICE, '' AS DM05_UPRICEUOM, null as MT02_DESC0, null as MT02_DESC1, null as MT02_DESC2, null as MT02_DESC3, NULL AS LF10D_LEED, null as LF10H_NOTE, null as LF10H_PONUMB, NULL as Origins, NULL AS CR01_NAME, NULL AS TR01LF_DESC 
                FROM dm05ft 
				LEFT OUTER JOIN cm20 ON (DM05FT_CODE=CM20_CODE)) 
				UNION ALL ";
    
            // Sort order 3 sums lines per invoice, date, material, unit of measure, type and
            // reason. LM02_B* values are preferred over LM02_D*; ticket and site are blank and the
            // unit price is 0.
            if ((int)dsParameters.Tables["SY05"].Rows[0]["SY05_SORTORDER"] == 3)
            {
                strSql = strSql + @"( SELECT 'L' AS DM05_RECTYPE, '1' AS DM05_SORT, qq.DM05L_LINK AS DM05_LINK, 
                    qq.DM05L_TDTE AS DM05_TDTE, amount AS DM05_AMNT, qty AS DM05_QTY, LM04_DESC AS DM05_DESC, 
                    qq.LM02_MATL AS DM05_CODE, NULL AS DM05_TYPE, '' AS DM05_DSTE, '' AS DM05_TICKET, 
                    lm02_buom AS DM05_UOM, NULL AS DM05_REFN, DM05L_RTYPE AS DM05_RTYPE, DM05L_ADJR AS DM05_ADJR,
                    LM04_AUX2, null as MT00_DESC, null as CM20_DESC, 0.00 AS LM02_UCHG,'' AS LM02_BLAD, 
                    '' AS LM02_PORD, '' AS LM02_CARR,  '' AS LM02_NOT1, '' AS LM02_NOT2, 0.00 AS LM02_FQTY, '' AS LM02_FUOM, 
                    0.000 AS DM05_UPRICE, 
                    '' AS DM05_UPRICEUOM, 
                    null as MT02_DESC0, null as MT02_DESC1, null as MT02_DESC2, null as MT02_DESC3,
                    NULL AS LF10D_LEED, null as LF10H_NOTE, null as LF10H_PONUMB, NULL as Origins, NULL AS CR01_NAME, NULL AS TR01LF_DESC
                    FROM                     
                    (select dm05l_link, dm05l_tdte, lm02_matl, ISNULL(LM02_BUOM, LM02_DUOM) AS lm02_buom, sum(ISNULL(LM02_BAMT, LM02_DAMT)) as amount, 
						sum(ISNULL(LM02_BQTY, LM02_DQTY)) as qty, DM05L_RTYPE, DM05L_ADJR
                     from dm05l 
                     left outer join lm02" + rec + @" on dm05l_dtid = lm02_id 
                     group by dm05l_link, dm05l_tdte, lm02_matl, ISNULL(LM02_BUOM, LM02_DUOM), DM05L_RTYPE, DM05L_ADJR)qq
                     LEFT OUTER JOIN lm04 ON qq.LM02_MATL=LM04_CODE)  
               ";
            }
            else
            {

                // Otherwise there is one row per line. The unit price is LM02_UCHG when non-zero,
                // else amount divided by quantity, or the amount when the quantity is zero; for
                // example, 50 over 4 gives 12.5. Origins joins "description(percent)" entries with
                // ';' through FOR XML PATH, and SUBSTRING from position 2 drops the leading ';',
                // keeping at most 1000 characters.
                strSql = strSql + @"(SELECT 'L' AS DM05_RECTYPE, '1' AS DM05_SORT, DM05L_LINK AS DM05_LINK, DM05L_TDTE AS DM05_TDTE, 
					DM05L_AMNT AS DM05_AMNT, DM05L_QTY AS DM05_QTY, LM04_DESC AS DM05_DESC, LM02_MATL AS DM05_CODE, NULL AS DM05_TYPE, DM05L_DSTE AS DM05_DSTE, 
					DM05L_TICK AS DM05_TICKET, ISNULL(LM02_BUOM, LM02_DUOM) AS DM05_UOM, NULL AS DM05_REFN, DM05L_RTYPE AS DM05_RTYPE, DM05L_ADJR AS DM05_ADJR, LM04_AUX2, 
					null as MT00_DESC, null as CM20_DESC, LM02_UCHG, LM02_BLAD, LM02_PORD, LM02_CARR, LM02_NOT1,LM02_NOT2, LM02_FQTY, LM02_FUOM, 
                    CASE WHEN ISNULL(LM02_UCHG,0) <> 0 THEN LM02_UCHG ELSE CASE WHEN ISNULL(DM05L_QTY,0) = 0 THEN 1.000 * DM05L_AMNT ELSE DM05L_AMNT/DM05L_QTY * 1.000 END END AS DM05_UPRICE, 
                    CASE WHEN ISNULL(LM02_UCHG,0) <> 0 THEN LM02_UCHGUOM ELSE CASE WHEN ISNULL(DM05L_QTY,0) = 0 THEN LM02_BUOM ELSE LM02_BUOM END END AS DM05_UPRICEUOM, 
					null as MT02_DESC0, null as MT02_DESC1, null as MT02_DESC2, null as MT02_DESC3, LF10D_LEED, LF10H_NOTE, LF10H_PONUMB, Origins, CR01_NAME, TR01LF_DESC 
                    FROM dm05l 
					LEFT OUTER JOIN lm02" + rec + @" ON (DM05L_DTID=LM02_ID) 
                    LEFT OUTER JOIN LF05D ON LM02_LF05ID = LF05D_ID
                    LEFT OUTER JOIN LF10H on LF05D_JOB = LF10H_ID
					LEFT OUTER JOIN LF10D ON LF05D_RATEID = LF10D_ID
					LEFT OUTER JOIN lm04 ON (LM02_MATL=LM04_CODE) 
                    LEFT OUTER JOIN LF05H ON LF05H_ID = LF05D_LINK
                    LEFT OUTER JOIN TR01LF ON TR01LF_ID = LF05H_TRUK  
                    LEFT OUTER JOIN CR01 ON CR01_ID = TR01LF_CARR
                    LEFT OUTER JOIN (SELECT LF05O_LINK, Origins = substring((SELECT ';' + ORIG_DESC FROM 
				    (      
					SELECT LF05O_LINK, CD24_DESC + '(' + cast(LF05O_PERC as varchar(10)) + ')' AS ORIG_DESC FROM LF05O
					LEFT JOIN CD24 ON CD24_CODE = LF05O_ORIG    
                    ) t2  WHERE T1.LF05O_LINK = T2.LF05O_LINK
				    FOR XML PATH ('')), 2,1000) FROM LF05O T1 GROUP BY LF05O_LINK)OO ON LF05D_ID = LF05O_LINK)";
            
            }

            // Once-only charges (MT00_ONCE = 1) collapse per invoice and code, with summed amount
            // and quantity, the latest date, and a rate of amount over quantity (or the amount
            // when the summed quantity is 0); they sort '2'. Recurring charges stay one row each,
            // with site and ticket taken from LF05H. Null site and ticket become 'ZZ' and
            // 99999999.
            strSql = strSql + @" 
                UNION ALL 
                (SELECT 'Z' AS DM05_RECTYPE, CASE WHEN MT00_ONCE = 1 THEN '2' ELSE '1' END AS DM05_SORT, DM05Z_LINK AS DM05_LINK, 
				DM05Z_TDTE AS DM05_TDTE, DM05Z_AMNT AS DM05_AMNT, DM05Z_QTY AS DM05_QTY, MT02_DESC0 AS DM05_DESC, MT02_CODE AS DM05_CODE, 
				NULL AS DM05_TYPE, ISNULL(DM05_DSTE, 'ZZ') AS DM05_DSTE, ISNULL(DM05_TICKET, 99999999) AS DM05_TICKET, NULL AS DM05_UOM, DM05Z_REFN AS DM05_REFN, DM05Z_RTYPE AS DM05_RTYPE, DM05Z_ADJR AS DM05_ADJR, 
				null AS LM04_AUX2, MT00_DESC, null as CM20_DESC, null as LM02_UCHG, null as LM02_BLAD, null AS LM02_PORD, null as LM02_CARR, 
				null as LM02_NOT1, null as LM02_NOT2, null AS LM02_FQTY, null AS LM02_FUOM, MT02_RATE * 1.000 AS DM05_UPRICE, 
				'' AS DM05_UPRICEUOM, MT02_DESC0, MT02_DESC1, MT02_DESC2, MT02_DESC3, NULL AS LF10D_LEED, null as LF10H_NOTE, null as LF10H_PONUMB, NULL AS Origins, NULL AS CR01_NAME, NULL AS TR01LF_DESC  
				FROM 
				(SELECT DM05Z_LINK, MAX(DM05Z_TDTE) as DM05Z_TDTE, SUM(DM05Z_AMNT) AS DM05Z_AMNT, SUM(DM05Z_QTY) AS DM05Z_QTY, CASE WHEN SUM(DM05Z_QTY) <> 0 THEN SUM(DM05Z_AMNT)/SUM(DM05Z_QTY) * 1.000 ELSE SUM(DM05Z_AMNT)*1.000 END AS MT02_RATE,
				'' AS DM05Z_REFN, DM05Z_RTYPE, DM05Z_ADJR, MT02_CODE, NULL AS MT02_DESC,NULL AS MT02_DESC0,NULL AS MT02_DESC1,NULL AS MT02_DESC2,NULL AS MT02_DESC3, MT00_DESC, 9999 AS MT02_SITE, 
                999 AS MT02_SERV, 9999 AS MT02_ROUT, NULL AS MT02_SEQU, null as MT02_LF05ID, NULL AS DM05_DSTE, NULL AS DM05_TICKET, MT00_ONCE FROM dm05z 
				LEFT OUTER JOIN mt02" + rec + @" ON DM05Z_REFN=MT02_REFR 
				LEFT OUTER JOIN mt00 ON MT02_CODE = MT00_CODE 
				WHERE MT00_ONCE = 1 
				GROUP BY DM05Z_LINK, DM05Z_RTYPE, DM05Z_ADJR, MT00_DESC, MT02_CODE, MT00_ONCE 
				UNION ALL 
                SELECT DM05Z_LINK, DM05Z_TDTE, DM05Z_AMNT, DM05Z_QTY, MT02_RATE, DM05Z_REFN, DM05Z_RTYPE, DM05Z_ADJR, MT02_CODE, ISNULL(MT02_DESC0,'') + ' ' + ISNULL(MT02_DESC1, '') + ' ' + ISNULL(MT02_DESC2, '') + ' ' + ISNULL(MT02_DESC3, '') AS MT02_DESC, MT02_DESC0, MT02_DESC1, MT02_DESC2, MT02_DESC3,
                MT00_DESC, MT02_SITE, MT02_SERV, MT02_ROUT, MT02_SEQU, MT02_LF05ID, LF05H_FCTY AS DM05_DSTE, cast(LF05H_NUMB as varchar(8)) AS DM05_TICKET, MT00_ONCE FROM dm05z 
				LEFT OUTER JOIN mt02" + rec + @" ON DM05Z_REFN=MT02_REFR 
				LEFT OUTER JOIN mt00 ON MT02_CODE = MT00_CODE 
                LEFT OUTER JOIN LF05H ON MT02_LF05ID = LF05H_ID 
				WHERE MT00_ONCE = 0)DZ 
				))D ON M.DM01_ID = D.DM05_LINK ";

            //handle flag for selecting active invoice action from Customers
            if (sInvAction != "")
                strSql = strSql + " INNER JOIN cm03 ON (M.DM01_CUST=CM03_CUST) AND " + sInvAction;
            else
                strSql = strSql + " LEFT OUTER JOIN cm03 ON M.DM01_CUST = CM03_CUST ";

            // Extra joins: the customer-level active card (site null, not 'S'), the CD02 reason
            // for adjustment rows, the customer-level CP01 terms, and the email list cached for
            // link 1 and site 0.
            strSql = strSql + @"	
            LEFT OUTER JOIN CC02 ON CC02_CUST = M.DM01_CUST AND CC02_SITE IS NULL AND CC02_ACTIVE = 1 AND CC02_CHRGTYPE  <> 'S'
            LEFT OUTER JOIN CD02 ON D.DM05_ADJR = CD02_CODE AND D.DM05_RTYPE = 'A' AND CD02_TYPE = 'A'
            LEFT OUTER JOIN CD35 ON CM03_INVACTION = CD35_CODE 
            LEFT OUTER JOIN CP01 ON CP01_CUST = M.DM01_CUST AND CP01_SITE IS NULL
            LEFT OUTER JOIN EMAILNOTIFICATIONCACHE on [EMAILNOTIFICATIONCACHE_LINK] = 1 and [EMAILNOTIFICATIONCACHE_CUSTOMER] = M.DM01_CUST AND [EMAILNOTIFICATIONCACHE_SITE] = 0 ";            

            // Positive account totals are always kept; zero and negative totals only when their
            // flags are set. When no aging row joined, the BAL columns are null, the sum is null
            // and the row fails every comparison.
            string strWhere = "WHERE (BAL0030 + BAL3160 + BAL6190 + BAL9100 > 0 ";
            if (bZeroAccount)
            {
                strWhere += " OR BAL0030 + BAL3160 + BAL6190 + BAL9100 = 0 ";
            }
            if (bCreditAccount)
            {
                strWhere += " OR BAL0030 + BAL3160 + BAL6190 + BAL9100 < 0 ";
            }

            strWhere += ") ";

            // Matches on the enum name; any value not listed adds no email condition.
            switch (calledParam.ToString())
            {
                case "PrintOrPreviewInvoice":
                case "EmailInvoice":
                case "Preview":
                    break;
                case "Print":
                    // strWhere already starts with WHERE here, so the AND form is the one that is
                    // appended.
                    if (bEmailPrinted && !_bIncludeEmail)   //M65_14426:  Parameter to direct whether or not to include customers marked to receive email invoices.
                    {
                        if (strWhere.Length > 0)
                            strWhere += " AND (ISNULL(EMAILNOTIFICATIONCACHE_EMAILLIST,'') = '') ";
                        else
                            strWhere += " WHERE (ISNULL(EMAILNOTIFICATIONCACHE_EMAILLIST,'') = '') ";
                    }
                    break;
                case "Export":
                    if (bEmailPrinted && !_bIncludeEmail)   //M65_14426:  Parameter to direct whether or not to include customers marked to receive email invoices.
                    {
                        if (strWhere.Length > 0)
                            strWhere += " AND (ISNULL(EMAILNOTIFICATIONCACHE_EMAILLIST,'') = '') ";
                        else
                            strWhere += " WHERE (ISNULL(EMAILNOTIFICATIONCACHE_EMAILLIST,'') = '') ";
                    }
                    break;
                // Email keeps only customers with a non-empty cached email list, whether or not a
                // mail server row exists.
                case "Email":
                    if (strWhere.Length > 0)
                        strWhere += " AND (ISNULL(EMAILNOTIFICATIONCACHE_EMAILLIST,'') <> '') ";
                    else
                        strWhere += " WHERE (ISNULL(EMAILNOTIFICATIONCACHE_EMAILLIST,'') <> '') ";
                    break;
            }
            
            // Closes the derived table MM, which the #PAO and invoice-balance joins then attach
            // to.
            strSql = strSql + strWhere + ")MM ";

            // #PAO is joined only with balance forward, the only case in which the outer select
            // reads TOTALO, PAYMENT and ADJUSTMENT.
            if (bBalanceForward)
                strSql += "LEFT OUTER JOIN #PAO P ON MM.DM01_ID = P.DM01_ID ";

            // ORIGINVBAL uses the invoice's own open amount when its number is ten characters
            // long; otherwise it uses the open amount of the invoice that DM01_ORIGINVID points
            // to.
            strSql += @" 
                    -- calculate current invoice balance INVBAL - used in Paid formula in crystal and maybe more
                    -- and original invoice balance (invoice balance for regular invoices and original invoice balance for credit memo invoices) ORIGINVBAL 
                    -- which will be used in the selection criteria (will not be in the dataset for crystal)
                    LEFT OUTER JOIN (SELECT BG.DM01_ID, IsNull(BG.DM01_AMOUNT + IsNull(P.P_TOTALA,0.00) - IsNull(Q.P_TOTALP,0.00),0.00)  AS INVBAL, 
				    CASE WHEN len(BG.DM01_INVC) = 10 THEN IsNull(BG.DM01_AMOUNT + IsNull(P.P_TOTALA,0.00) - IsNull(Q.P_TOTALP,0.00),0.00) 
				    ELSE IsNull(CM.DM01_AMOUNT + IsNull(PCM.P_TOTALA,0.00) - IsNull(QCM.P_TOTALP,0.00),0.00) END AS ORIGINVBAL 
                    FROM (SELECT * FROM DM01 WHERE DM01_INVC >= @invFrom AND DM01_INVC < @invTo) BG 
				    LEFT OUTER JOIN DM01 CM ON BG.DM01_ORIGINVID = CM.DM01_ID
                    LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALA FROM dm01p  WHERE DM01P_TYPE = 'A' GROUP BY DM01P_LINK) P ON BG.DM01_ID = P.DM01P_LINK 
                    LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALP FROM dm01p  WHERE DM01P_TYPE = 'P' GROUP BY DM01P_LINK) Q ON BG.DM01_ID = Q.DM01P_LINK
                    LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALA FROM dm01p  WHERE DM01P_TYPE = 'A' GROUP BY DM01P_LINK) PCM ON BG.DM01_ORIGINVID = PCM.DM01P_LINK 
                    LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALP FROM dm01p  WHERE DM01P_TYPE = 'P' GROUP BY DM01P_LINK) QCM ON BG.DM01_ORIGINVID = QCM.DM01P_LINK
                    )IB ON MM.DM01_ID = IB.DM01_ID ";

            // Unlike the account filter, this clause has no enclosing parentheses. For example,
            // with the zero flag off and the credit flag on, it reads ORIGINVBAL > 0 OR ORIGINVBAL
            // < 0.
            string strWhere2 =  " WHERE ORIGINVBAL > 0 ";
            if (bZeroInvoice)
            {
                strWhere2 += " OR ORIGINVBAL = 0 ";
            }
            if (bCreditInvoice)
            {
                strWhere2 += " OR ORIGINVBAL < 0 ";
            }

            // The temp tables are dropped inside the same batch, after the final select.
            strSql = strSql + strWhere2 + " DROP TABLE #Transact DROP TABLE #PAO "; 

            // The result table is named DM05 and later becomes the report's main table; 7200 is
            // passed as GetDataSet's third argument.
            ds = dbCompany.GetDataSet(strSql, "DM05", 7200);

            // No rows ends the report. Web service calls get NoRecordsFoundException; interactive
            // calls get a dialog and false, leaving ReportDataSet as the empty placeholder.
            if (ds.Tables["DM05"].Rows.Count == 0)
            {
                if (ReportCalledBy == CallType.Webservice)
                    throw new NoRecordsFoundException("No records found matching the given criteria");

                TxMessageDialog.Show("No records found matching the given criteria.  Cannot create report.", "No Records Found");
                return false;
            }

            // Calculate payment information for trancsations to be printed for crystal reports
            strSql = @" DECLARE @invFrom varchar(10), @invTo varchar(10)

		    SET @invFrom = '" + nInvoiceFrom.ToString("0000000000") + @"' SET @invTo = '" + nInvoiceTo.ToString("0000000000") + @"' 

		    CREATE TABLE #Account (CUST int, SITE int, PRIMARY KEY (CUST, SITE)) 

		    INSERT INTO #Account 
		    SELECT DISTINCT DM01_CUST, DM01_SITE FROM dm01 WHERE DM01_INVC >= @invFrom AND DM01_INVC < @invTo 

		     SELECT PAYMENTS.*
		        FROM ( SELECT * FROM DM01 DV WHERE DV.DM01_INVC >= @invFrom AND DV.DM01_INVC < @invTo ) Invoice 
		        LEFT OUTER JOIN ( SELECT PAYADJ_INV, DM01P_DATE as PAYADJ_DATE, DM01P_REFN, INV.DM01_ID,  ISNULL(PAYADJ.Pay,0.00) AS PAYAMT, ISNULL(PAYADJ.Adj,0.00) AS ADJAMT, CD02_DESC as PAYTYPE
		    FROM ( SELECT * FROM DM01 WHERE DM01_INVC >= @invFrom AND DM01_INVC < @invTo 	)INV 
		        LEFT OUTER JOIN (	SELECT D.DM01_CUST, D.DM01_SITE, D.DM01_INVC, ISNULL(MAX(Z.DM01_DATE), '01/01/1900') AS MAXD 
		    FROM ( SELECT * FROM DM01 INNER JOIN #Account ON DM01_CUST = CUST AND DM01_SITE = SITE )D 
		        --Join to get the invoices that are for this customer/site prior to this one.
		        LEFT OUTER JOIN (SELECT * FROM DM01 WHERE DM01_INVC >'0000000000')Z ON Z.DM01_CUST = D.DM01_CUST and Z.DM01_SITE = D.DM01_SITE AND Z.DM01_PBLE = D.DM01_PBLE AND (Z.DM01_DATE < D.DM01_DATE OR Z.DM01_DATE = D.DM01_DATE AND Z.DM01_INVC < D.DM01_INVC) 
		    GROUP BY D.DM01_CUST, D.DM01_SITE, D.DM01_INVC
		        )D ON INV.DM01_CUST = D.DM01_CUST AND INV.DM01_SITE  = D.DM01_SITE AND INV.DM01_INVC = D.DM01_INVC 
		    LEFT OUTER JOIN ( SELECT B.DM01_INVC AS PAYADJ_INV, DM01P_REFN, DM01P_LINK, DM01P_DATE, CASE WHEN DM01P_TYPE = 'P' THEN DM01P_AMNT ELSE 0.00 END AS Pay, CASE WHEN DM01P_TYPE = 'P' THEN 0.00 ELSE DM01P_AMNT END AS Adj, B.*, CD02_DESC 
		        FROM DM01P 
		        INNER JOIN DM01 B ON DM01P_LINK = B.DM01_ID 
				LEFT OUTER JOIN CD02 ON DM01P_TYPE = CD02_TYPE AND DM01P_ADJR = CD02_CODE
		        )PAYADJ ON PAYADJ.DM01_CUST = INV.DM01_CUST AND PAYADJ.DM01_SITE = INV.DM01_SITE AND PAYADJ.DM01_PBLE = INV.DM01_PBLE AND (PAYADJ.DM01P_DATE > D.MAXD OR PAYADJ_INV = INV.DM01_INVC) ";
            // The Payments batch repeats the MAXD window used for #PAO but returns one row per
            // payment or adjustment, with its date, reference, amounts and CD02 description. With
            // invoice-date aging it keeps only rows on or before the invoice date.
            if (bInvDate)
                strSql += " AND PayAdj.DM01P_DATE <= INV.DM01_DATE ";
            // Invoices with no payments produce null PAYAMT and ADJAMT, so NOT(...) is unknown and
            // those rows are dropped along with rows where both amounts are zero.
            strSql += @"  ) Payments ON Payments.DM01_ID = Invoice.DM01_ID 
            WHERE NOT( PAYAMT = 0 AND ADJAMT = 0 )

		    DROP TABLE #Account";


            //paid table returns a line per payment or adjustment
            dbCompany.GetTableIntoDataSet(ds, "Payments", strSql);

            // Holds the row's total aged balance while choosing its aging message.
            decimal minPayment = 0.00m; 


            // Test to see if messages need to be changed based on 30-60-90
            // or fall back to invoice messages 



            if (dsParameters.Tables["SY05"].Rows[0]["SY05_M90A"].ToString().Length > 0 ||
            dsParameters.Tables["SY05"].Rows[0]["SY05_M90B"].ToString().Length > 0 ||
            dsParameters.Tables["SY05"].Rows[0]["SY05_M60A"].ToString().Length > 0 ||
            dsParameters.Tables["SY05"].Rows[0]["SY05_M60B"].ToString().Length > 0 ||
            dsParameters.Tables["SY05"].Rows[0]["SY05_M30A"].ToString().Length > 0 ||
            dsParameters.Tables["SY05"].Rows[0]["SY05_M30B"].ToString().Length > 0)
            {
                // Runs only when at least one aging message is configured. For rows with a
                // positive total, the oldest bucket that has a positive amount picks the message
                // pair, and a blank SY05 message keeps the current one. For example, BAL9100 0 and
                // BAL6190 20 give the M60 messages.
                foreach (DataRow dr in ds.Tables["DM05"].Rows)
                {
                    minPayment = (decimal)dr["BAL0030"] + (decimal)dr["BAL3160"] + (decimal)dr["BAL6190"] + (decimal)dr["BAL9100"];
                    if (minPayment > 0)
                    {
                        if ((decimal)dr["BAL9100"] > 0)
                        {
                            if (dsParameters.Tables["SY05"].Rows[0]["SY05_M90A"].ToString().Length > 0)
                                dr["MESSAGE1"] = dsParameters.Tables["SY05"].Rows[0]["SY05_M90A"].ToString();

                            if (dsParameters.Tables["SY05"].Rows[0]["SY05_M90B"].ToString().Length > 0)
                                dr["MESSAGE2"] = dsParameters.Tables["SY05"].Rows[0]["SY05_M90B"].ToString();
                        }
                        else if ((decimal)dr["BAL6190"] > 0)
                        {
                            if (dsParameters.Tables["SY05"].Rows[0]["SY05_M60A"].ToString().Length > 0)
                                dr["MESSAGE1"] = dsParameters.Tables["SY05"].Rows[0]["SY05_M60A"].ToString();

                            if (dsParameters.Tables["SY05"].Rows[0]["SY05_M60B"].ToString().Length > 0)
                                dr["MESSAGE2"] = dsParameters.Tables["SY05"].Rows[0]["SY05_M60B"].ToString();

                        }
                        else if ((decimal)dr["BAL3160"] > 0)
                        {

                            if (dsParameters.Tables["SY05"].Rows[0]["SY05_M30A"].ToString().Length > 0)
                                dr["MESSAGE1"] = dsParameters.Tables["SY05"].Rows[0]["SY05_M30A"].ToString();

                            if (dsParameters.Tables["SY05"].Rows[0]["SY05_M30B"].ToString().Length > 0)
                                dr["MESSAGE2"] = dsParameters.Tables["SY05"].Rows[0]["SY05_M30B"].ToString();

                        }//else then carry over the messages set above
                    }
                }
                // Marks the message edits as unchanged rows before the data set is handed to the
                // report.
                ds.Tables["DM05"].AcceptChanges();
            }
            

            //Remit To note default
            //SY03 Refn is included to pull proper company information
            dbDATA.GetTableIntoDataSet(ds, "SY03", "select SY03_REMADD1, SY03_REMADD2, SY03_REMCITY, SY03_REMSTAT, SY03_REMPZIP, " +
            "SY03_REMCOUN, SY03_REMPHON, SY03_REMFAX, SY03_REMEMAIL, SY03_CODE, SY03_REFN from SY03 where SY03_CODE = '" + 
            CommonUtility.CheckSingleQuotation(User.strLoggedInCompanyCode) + "'");

            // The queried set (DM05, Payments, SY03) replaces the placeholder. The local reference
            // is cleared and a full garbage collection is forced after the large load.
            ReportDataSet = ds;
            ds = null;
            System.GC.Collect();

            return true;
        }

        /// <summary>
        /// Wraps the work in a status dialog. The return value of CustomizeReport is not checked,
        /// so an empty query leaves the placeholder data set in ReportDataSet.
        /// </summary>
        public void ExportToFile(string fileName)
        {
            using (MelveZo.StatusDialog.LaunchStatus ld = new MelveZo.StatusDialog.LaunchStatus("Building invoices"))
            {
                // Not reset afterwards, so later CustomizeReport calls on this instance also skip
                // report parameters.
                bSetParams = false;
                CustomizeReport();
                ld.MessageText = "Exporting Invoices";

                // InvoiceExportNewLayout selects the exporter; only ExportInvoicesW_717 also
                // receives dbDATA. Both get the sort choice and SY05_SORTORDER.
                if (MelveZo.User.InvoiceExportNewLayout)
                {
                    ExportInvoicesW_717 exportInvoices = new ExportInvoicesW_717(dbDATA, ReportDataSet, dsParameters, CCMessage, PPMessage);
                    exportInvoices.DoExport(fileName, sortParam, (int)dsParameters.Tables["SY05"].Rows[0]["SY05_SORTORDER"]);
                }
                else
                {
                    ExportInvoicesW exportInvoices = new ExportInvoicesW(ReportDataSet, dsParameters, CCMessage, PPMessage);
                    exportInvoices.DoExport(fileName, sortParam,  (int)dsParameters.Tables["SY05"].Rows[0]["SY05_SORTORDER"]);
                }
            }
        }


    }


}
