/*
 * Builds the rows and parameters for a printed payment receipt from one of three sources: card
 * payments found by an invoice range and date, a single card transaction found by its log id, or a
 * cash or cheque payment for one customer. Each constructor picks the report template and file
 * name and stores only the fields its mode needs. CustomizeReport must run after construction; it
 * reads those fields to choose the query, fills a new dataset that replaces ReportDataSet, and
 * sets the template parameters. Card paths return aging balances as columns, while the cash path
 * sets them as parameters through SetAgingBucketParameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TxReport.ReportBase;
using TxReport.ReportTransactionReceipt;
using TxReport.ReportCreditCardTransaction;
using TxObjects;
using MelveZo;

namespace TxReport.ReportTransactionReceipt
{
    /// <summary>
    /// Provides properties and methods for working with Credit Card Transaction reports.
    /// </summary>
    /// <remarks>
    /// Derrived from TxReport base class.
    /// </remarks>
    public class Report_TransactionReceipt : TxReport.ReportBase.TxReport
    {
        // The credit card number
        private string _creditCardNumber;
        // The credit card type code
        private string _creditCardTypeCode;
        // The credit card type description
        private string _creditCardTypeDesc;
        // The customer number
        private int _customerNo;
        // The site number
        private int _siteNo;
        // The approval status ID
        private int _approved;
        // The credit card log ID number
        private int _ccLogId = -1;
        //true if this is cash, false if this is a credit card payment
        private bool _bCash;
        // Invoice Start 50993
        private int _invoiceStart = -1;
        // Invoice End 50993
        private int _invoiceEnd = -1;
        // 62833/62095 This flag signifies whether data should be taken from the CCLOG_TMP tables or the final CCLOG tables.
        private bool _cclogTmp;

        // Payment Type 50010
        private string _payType = "";
        // CheckNumber
        private string _payRefn = "";

        // 50993 Payment Date
        private DateTime _payDate;
        // amount of payment 50010
        private decimal _payAmount;
        /// <summary>
        /// Initializes an instance of the Report_TransactionReceipt class
        /// </summary>
        public Report_TransactionReceipt
        (
            int cclogid,
            string creditCardNumber,
            string creditCardTypeCode,
            string creditCardTypeDesc,
            int customerNo,
            int siteNo,
            int approved,
            bool cclogTmp = false
        )
        {
            // Set report
            CrystalReport = new CrystalReport_CreditCardReceipt();
            // This dataset is only a placeholder; CustomizeReport swaps in a
            // Dataset_CreditCardTransaction that holds the real rows.
            ReportDataSet = new Dataset_TransactionReceipt();
            // The file name has to match the template type chosen above, since both describe the
            // same card receipt layout.
            ReportFileName = "CrystalReport_CreditCardReceipt.rpt";
            // Customizable report
            bDefaultReport = false;

            // Save passed parameters
            _creditCardNumber = creditCardNumber;
            _creditCardTypeCode = creditCardTypeCode;
            _creditCardTypeDesc = creditCardTypeDesc;
            _customerNo = customerNo;
            _siteNo = siteNo;
            _approved = approved;
            // Since this constructor leaves _bCash false and _invoiceStart at -1, CustomizeReport
            // takes its single receipt branch and looks up this log id.
            _ccLogId = cclogid;
            // When true, GenerateSingleReceiptSql reads every CCLOG and CC02 name with a _TMP
            // suffix and skips the CCLOGI item join, so no fee is taken off.
            _cclogTmp = cclogTmp;

        }
            
        /// <summary>
        /// Initializes an instance of the Report_TransactionReceipt class with range transaction
        /// 50993
        /// </summary>
        public Report_TransactionReceipt
        (
            int invoiceStart,
            int invoiceEnd,
            DateTime payDate

        )
        {
            // Set report
            CrystalReport = new CrystalReport_CreditCardReceipt();
            // As in the other card constructors, CustomizeReport replaces this dataset later.
            ReportDataSet = new Dataset_TransactionReceipt();
            ReportFileName = "CrystalReport_CreditCardReceipt.rpt";
            // Customizable report
            bDefaultReport = false;
            // Paper orientation
            ReportOrientation = TxReport.ReportBase.TxReportOrientation.Portrait;

            // The report is not a cash payment
            _bCash = false;

            // Save Invoice
            _invoiceEnd = invoiceEnd;
            // Any start value other than -1 sends CustomizeReport to the range query, which is
            // tested first. A caller passing -1 here would instead reach the single receipt query
            // with no log id set.
            _invoiceStart = invoiceStart;
            // Save Date
            _payDate = payDate;

        }

        /// <summary>
        /// Initializes an instance of the Report_TransactionReceipt class with Payment Receipt by cashier 50010
        /// </summary>
        public Report_TransactionReceipt
        (
            int cust,
            int site,
            string payType,
            DateTime payDate,
            string checkNumber,
            decimal payAmount,
            string invoice,
            DataTable dt
        )
        {
            // Set report
            CrystalReport = new CrystalReport_CashReceipt();
            // This is the only constructor that uses the cash template. Its parameters
            // PaymentType, PaymentReference, PaymentDate and the five aging bins are set in the
            // cash branch of CustomizeReport.
            ReportDataSet = new Dataset_TransactionReceipt();
            ReportFileName = "CrystalReport_CashReceipt.rpt";
            // Customizable report
            bDefaultReport = CustReport.bdefault_ReportCreditCardTransaction;
            // Paper orientation
            ReportOrientation = TxReport.ReportBase.TxReportOrientation.Portrait;

			// The report is a cash payment
            _bCash = true;

			// Save customer and site
            _customerNo = cust;
            // The customer number filters the cash item query. Customer and site together scope
            // the aging query in SetAgingBucketParameters, while the item query itself does not
            // filter by site.
            _siteNo = site;

            // Save Amount 50010
            _payAmount = payAmount;
            // Save Date
            _payDate = payDate;
            // save PayType
            _payType = payType;
            //  Save Ref Number
            _payRefn = checkNumber;
        }
        /// <summary>
        /// Initializes an instance of the Report_TransactionReceipt with Single Payment Receipt
        /// </summary>
        public Report_TransactionReceipt
        (
            int cust,
            int site,
            string invoice,
            DateTime payDate,
            string ccNumber,
            int cclogid
        )
        {
            // Set report
            CrystalReport = new CrystalReport_CreditCardReceipt();
            // Uses the same card template as the first and second constructors, so it gets the
            // same masking and Receipt table handling.
            ReportDataSet = new Dataset_TransactionReceipt();
            ReportFileName = "CrystalReport_CreditCardReceipt.rpt";
            // Customizable report
            bDefaultReport = false;
            // Paper orientation
            ReportOrientation = TxReport.ReportBase.TxReportOrientation.Portrait;

            // The report is not a cash payment
            _bCash = false;

            // Save customer and site
            _customerNo = cust;
            // These values scope the aging subquery that GenerateSingleReceiptSql joins onto the
            // receipt row.
            _siteNo = site;
            // Save Cclog ID
            _ccLogId = cclogid;
            // save credit card number
            _creditCardNumber = ccNumber;
        }

        /// <summary>
        /// Generate sql to get credit card transaction
        /// </summary>
        /// <param>None</param>
        /// <returns>String</returns>
        /// <executes>None</executes>
        private string GenerateSingleReceiptSql()
        {
            // The company record supplies the fee rate and fee description. Both are written into
            // the SQL as literals with single quotes doubled so they stay inside their string
            // literal.
            TxCompany _company = new TxCompany(MelveZo.User.strLoggedInCompanyCode);

            #region SQL code
            // The outer select reads the RECEIPT derived table and adds fee columns. In final mode
            // paymentAmount is the item amount minus its fee: 100.00 with a 2.50 fee gives 97.50
            // and ccfee 2.50. In temp mode the fee is null, so paymentAmount equals
            // TRANSACTION_AMOUNT and ccfee is 0.00. GlobalPayment becomes 1 only when the gateway
            // id equals the literal it is compared with. The card number is taken from the field,
            // not the database, and the invoice falls back to the item's invoice, or to an empty
            // string in temp mode.
            string StrSQL = "  DECLARE @i30 int, @i60 int, @i90 int, @120 INT SET @i30 = 30 SET @i60 = 60 SET @i90 = 90  SET @120 = 120 \r\n            select INVOICE_NUMBER, INVOICE_DATE, PAYMENT_DATE, CREDIT_CARD_NUMBER,  TRANSACTION_AMOUNT,\r\n                APPROVAL_CODE, REJECTION_CODE, MESSAGE, CREDIT_CARD_TYPE, CUST_SITE, CUST_SITE_NAME, CCLOG_APPV, CCLOG"
                + (_cclogTmp ? "_TMP" : "") + "_ID, BAL0030, BAL3160, BAL6190, BAL9100 AS BAL91120, BAL120, \r\n                ADDRESS1, ADDRESS2, ADDRESS3, ADDRESS4, CITY, STATE, PZIP, CM03_NAME, CM03_ADD1, CM03_ADD2, CM03_ADD3, CM03_ADD4,CM03_CITY, CM03_STAT, CM03_PZIP,\r\n                " + (_cclogTmp ? " TRANSACTION_AMOUNT " : " transaction_amount - isnull(cclogi_ccfee,0.00) ") + @" as paymentAmount,isnull(cclogi_ccfee,0.00) as ccfee,
                '" + _company.CreditCardProcessingFeeRate.ToString().Replace("'", "''") + @"' as ccFeeRate,
                " + (_company.CreditCardProcessingFeeDescription == null || _company.CreditCardProcessingFeeDescription == "" ? "'Credit Card Processing Fee:'" : "'" + _company.CreditCardProcessingFeeDescription.Replace("'", "''") + ":'") + @"
                    as ccFeeDesc, cast(" + (new TxCompany(true, true).GatewayId == 9999 ? "1" : "0") + @" as bit) as GlobalPayment
            from (
                SELECT CCLOG" + (_cclogTmp ? "_TMP" : "") + @"_ID, ISNULL(CAST(CCLOG" + (_cclogTmp ? "_TMP" : "") + @"_INVC AS VARCHAR(10)), " + (_cclogTmp ? "''" : "CCLOGI_INVC") + @") AS INVOICE_NUMBER, DM01_DATE AS INVOICE_DATE, CCLOG" + (_cclogTmp ? "_TMP" : "") + @"_PDATE AS PAYMENT_DATE, '" + (_creditCardNumber ?? "").Replace("'", "''") + "' AS CREDIT_CARD_NUMBER,  " + (_cclogTmp ? "CCLOG_TMP_AMNT" : "CCLOGI_AMNT") + " AS TRANSACTION_AMOUNT, " +
                "CCLOG" + (_cclogTmp ? "_TMP" : "") + @"_ACODE +' (TransactionID: '+ CCLOG" + (_cclogTmp ? "_TMP" : "") + @"_RTRANID+ ')' AS APPROVAL_CODE, CCLOG" + (_cclogTmp ? "_TMP" : "") + @"_RCODE AS REJECTION_CODE, CCLOG" + (_cclogTmp ? "_TMP" : "") + @"_RTEXT AS MESSAGE, ";
                // The card type text comes from a code table in another database, matched on the
                // card record's type code.
                StrSQL += "MELTEREN_DATA.dbo.CCCODES.CCCODES_DESC AS CREDIT_CARD_TYPE,";
                // The account label pads the customer to six digits and, for a nonzero site,
                // appends a dash and the site padded to four. Customer 123 at site 7 gives
                // "000123-0007", and at site 0 gives "000123".
                StrSQL += "CASE WHEN CCLOG" + (_cclogTmp ? "_TMP" : "") + "_SITE = 0 THEN RIGHT('000000' + CONVERT(varchar, CCLOG" + (_cclogTmp ? "_TMP" : "") + @"_CUST), 6) ELSE ";
                StrSQL += "RIGHT('000000' + CONVERT(varchar, CCLOG" + (_cclogTmp ? "_TMP" : "") + @"_CUST), 6)"+ @"+ '-' + RIGHT('0000' + CONVERT(varchar, CCLOG" + (_cclogTmp ? "_TMP" : "") + @"_SITE), 4)"+ @" END AS CUST_SITE, ";
                // Site 0 means a customer-level payment, so the name comes from CM03; any other
                // site takes its name from CM04.
                StrSQL += "CASE WHEN CCLOG" + (_cclogTmp ? "_TMP" : "") + "_SITE = 0 THEN CM03_NAME ELSE CM04_NAME END AS CUST_SITE_NAME, CCLOG" + (_cclogTmp ? "_TMP" : "") + "_APPV AS CCLOG_APPV, CCLOG" + (_cclogTmp ? "_TMP" : "") + "_CUST, CCLOG" + (_cclogTmp ? "_TMP" : "") + "_SITE, ";
                // The site address columns are shifted by one: CM04_ADD2 to CM04_ADD5 fill
                // ADDRESS1 to ADDRESS4, while customer-level rows use CM03_ADD1 to CM03_ADD4.
                StrSQL += "CASE WHEN CCLOG" + (_cclogTmp ? "_TMP" : "") + "_SITE = 0 THEN CM03_ADD1 ELSE CM04_ADD2 END AS ADDRESS1,";
                StrSQL += "CASE WHEN CCLOG" + (_cclogTmp ? "_TMP" : "") + "_SITE = 0 THEN CM03_ADD2 ELSE CM04_ADD3 END AS ADDRESS2,";
                StrSQL += "CASE WHEN CCLOG" + (_cclogTmp ? "_TMP" : "") + "_SITE = 0 THEN CM03_ADD3 ELSE CM04_ADD4 END AS ADDRESS3,";
                StrSQL += "CASE WHEN CCLOG" + (_cclogTmp ? "_TMP" : "") + "_SITE = 0 THEN CM03_ADD4 ELSE CM04_ADD5 END AS ADDRESS4,";
                StrSQL += "CASE WHEN CCLOG" + (_cclogTmp ? "_TMP" : "") + "_SITE = 0 THEN CM03_CITY ELSE CM04_CITY END AS CITY,";
                StrSQL += "CASE WHEN CCLOG" + (_cclogTmp ? "_TMP" : "") + "_SITE = 0 THEN CM03_STAT ELSE CM04_STAT END AS STATE,";
                StrSQL += "CASE WHEN CCLOG" + (_cclogTmp ? "_TMP" : "") + "_SITE = 0 THEN CM03_PZIP ELSE CM04_PZIP END AS PZIP,";
                // The customer-level CM03 fields are always returned as well, even for site rows.
                // Temp mode supplies a null fee so the outer select keeps the same columns.
                StrSQL += "CM03_NAME, CM03_ADD1, CM03_ADD2, CM03_ADD3, CM03_ADD4, CM03_CITY, CM03_STAT, CM03_PZIP, " + (_cclogTmp ? " null as cclogi_ccfee " : " cclogi_ccfee ");
                StrSQL += " FROM CCLOG" + (_cclogTmp ? "_TMP " : " ");
                // This is an inner join, so a log row with no matching card record, or a card type
                // missing from the code table, produces no receipt row.
                StrSQL += " INNER JOIN CC02" + (_cclogTmp ? "_TMP " : " ") + " ON CCLOG" + (_cclogTmp ? "_TMP" : "") + "_CC02ID = CC02" + (_cclogTmp ? "_TMP" : "") + "_ID ";
                if (!_cclogTmp)
                {
                    // Only the final tables have item rows. The left join keeps a log without
                    // items, but a payment spread across several items returns one row per item.
                    StrSQL += "LEFT OUTER JOIN CCLOGI ON CCLOG_ID = CCLOGI_LINK ";
                }
                StrSQL += "INNER JOIN MELTEREN_DATA.dbo.CCCODES ON CCCODES_CODE = CC02" + (_cclogTmp ? "_TMP" : "")  + "_TYPE ";
                StrSQL += "LEFT OUTER JOIN CM03 ON CM03_CUST = CCLOG" + (_cclogTmp ? "_TMP" : "") + "_CUST ";
                StrSQL += "LEFT OUTER JOIN CM04 ON CM04_CUST = CCLOG" + (_cclogTmp ? "_TMP" : "") + "_CUST AND CM04_SITE = CCLOG" + (_cclogTmp ? "_TMP" : "") + "_SITE ";
                // The invoice date is looked up with the same invoice expression used for
                // INVOICE_NUMBER, and a null site on either side is treated as 0 so customer-level
                // rows still match.
                StrSQL += "LEFT OUTER JOIN DM01 ON DM01_CUST = CCLOG" + (_cclogTmp ? "_TMP" : "") + "_CUST AND ISNULL(DM01_SITE,0) = ISNULL(CCLOG" + (_cclogTmp ? "_TMP" : "") + "_SITE,0) AND DM01_INVC = ISNULL(CAST(CCLOG" + (_cclogTmp ? "_TMP" : "") + "_INVC AS VARCHAR(10)), " + (_cclogTmp ? "''" : "CCLOGI_INVC") + ") ";
                // The result is limited to the one log id stored by the constructor.
                StrSQL += "WHERE CCLOG" + (_cclogTmp ? "_TMP" : "") + "_ID = " + _ccLogId + @"
                )RECEIPT";
                // The aging subquery takes each open item's balance as DM01_AMOUNT plus its 'A'
                // entries minus its 'P' entries. It buckets items by invoice date against today
                // using 30, 60, 90 and 120 day cut-offs written into the SQL, then sums the
                // buckets per customer and site. Because of the +1, today counts as day one, so
                // the first bucket covers dates back to today minus 29. Apart from the one special
                // invoice value listed for the first bucket, an item counts only if its invoice
                // sorts after '000000000'.
                StrSQL += @"
LEFT OUTER JOIN	(
	SELECT DM01_CUST, DM01_SITE, SUM(ISNULL(AMNT0030,0)) AS BAL0030, SUM(ISNULL(AMNT3160,0)) AS BAL3160, SUM(ISNULL(AMNT6190,0)) as BAL6190, SUM(ISNULL(AMNT91120,0)) AS BAL9100, SUM(ISNULL(AMNT120,0)) AS BAL120 
                    FROM (SELECT DM01_CUST,DM01_SITE, DM01_PBLE, CASE WHEN DM01_INVC=' O A  ' OR DM01_DATE >= CONVERT(CHAR(10),DATEADD(day, -30 + 1, GETDATE()),101) THEN DM01_AMNT ELSE 0.00 END AS AMNT0030, 
                    CASE WHEN DM01_INVC > '000000000' AND DM01_DATE < CONVERT(CHAR(10),DATEADD(day, -30 + 1, GETDATE()),101) AND DM01_DATE >= CONVERT(CHAR(10),DATEADD(day, -60 + 1, GETDATE()),101) THEN DM01_AMNT ELSE 0.00 END AS AMNT3160, 
                    CASE WHEN DM01_INVC > '000000000' AND DM01_DATE < CONVERT(CHAR(10),DATEADD(day, -60 + 1, GETDATE()),101) AND DM01_DATE >= CONVERT(CHAR(10),DATEADD(day, -90 + 1, GETDATE()),101) THEN DM01_AMNT ELSE 0.00 END AS AMNT6190, 
					CASE WHEN DM01_INVC > '000000000' AND DM01_DATE < CONVERT(CHAR(10),DATEADD(day, -90 + 1, GETDATE()),101) AND DM01_DATE >= CONVERT(CHAR(10),DATEADD(day, -120 + 1, GETDATE()),101) THEN DM01_AMNT ELSE 0.00 END AS AMNT91120, 
                    CASE WHEN DM01_INVC > '000000000' AND DM01_DATE < CONVERT(CHAR(10),DATEADD(day, -120 + 1, GETDATE()),101) THEN DM01_AMNT ELSE 0.00 END AS AMNT120 
                    from (SELECT DM01_CUST, DM01_SITE, DM01_DATE, DM01_INVC, DM01_PBLE, IsNull(DM01_AMOUNT + IsNull(P_TOTALA,0.00) - IsNull(P_TOTALP,0.00),0.00) AS DM01_AMNT 
                    FROM (SELECT * FROM DM01 WHERE DM01_CUST = " + _customerNo + " AND DM01_SITE = " + _siteNo + @")DM01
                    LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALA FROM dm01p  WHERE DM01P_TYPE = 'A' GROUP BY DM01P_LINK) P ON (DM01_ID=P.DM01P_LINK) 
                    LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALP FROM dm01p  WHERE DM01P_TYPE = 'P' GROUP BY DM01P_LINK) Q ON (DM01_ID=Q.DM01P_LINK))AA 
                    )AG GROUP BY DM01_CUST, DM01_SITE 
		)AGING ON AGING.DM01_CUST = " + _customerNo + " AND AGING.DM01_SITE = " + _siteNo;
            #endregion

            // The caller runs this text as a single batch; the result is one row per item of the
            // chosen log entry.
            return StrSQL;
        }
        /// <summary>
        /// Generate SQL for Transaction Receipt with range
        /// 50993
        /// </summary>
        /// <param></param>
        /// <returns>String</returns>
        private string GenerateCcReceiptRangeSql()
        {
            // The fee literals are built the same way as in GenerateSingleReceiptSql, so the
            // column set matches the single receipt query.
            TxCompany _company = new TxCompany(MelveZo.User.strLoggedInCompanyCode);

            #region SQL code
            // This query reads only the final tables and takes the card number from CC02, which
            // CustomizeReport masks later. It keeps log rows whose item invoice lies between the
            // two bounds and whose CCLOG_DATE equals the payment date's short date string. Because
            // the bounds are quoted, the comparison is done as strings. Aging is computed over
            // every DM01 row and joined on each receipt row's own customer and site, and the rows
            // are ordered by log id.
            string StrSQL = @"  DECLARE @i30 int, @i60 int, @i90 int, @120 INT SET @i30 = 30 SET @i60 = 60 SET @i90 = 90  SET @120 = 120 
            select INVOICE_NUMBER, INVOICE_DATE, PAYMENT_DATE, CREDIT_CARD_NUMBER, TRANSACTION_AMOUNT,
APPROVAL_CODE, REJECTION_CODE, MESSAGE, CREDIT_CARD_TYPE, CUST_SITE, CUST_SITE_NAME, CCLOG_APPV, CCLOG_ID, BAL0030, BAL3160, BAL6190, BAL9100 AS BAL91120, BAL120, 
ADDRESS1, ADDRESS2, ADDRESS3, ADDRESS4, CITY, STATE, PZIP,
CM03_NAME, CM03_ADD1, CM03_ADD2, CM03_ADD3, CM03_ADD4, CM03_CITY, CM03_STAT, CM03_PZIP, transaction_amount - isnull(cclogi_ccfee,0.00) as paymentAmount,isnull(cclogi_ccfee,0.00) as ccfee,
    '" + _company.CreditCardProcessingFeeRate.ToString().Replace("'","''") + @"' as ccFeeRate,
                " + (_company.CreditCardProcessingFeeDescription == null || _company.CreditCardProcessingFeeDescription == "" ? "'Credit Card Processing Fee:' " : "'" + _company.CreditCardProcessingFeeDescription.Replace("'","''") + ":' ") + @"
                    as ccFeeDesc, cast(" + (new TxCompany(true, true).GatewayId == 9999 ? "1" : "0") + @" as bit) as GlobalPayment
FROM
(
            SELECT 
	CCLOG_ID,
	CCLOGI_INVC AS INVOICE_NUMBER, 
	DM01_DATE AS INVOICE_DATE, 
	CCLOG_PDATE AS PAYMENT_DATE, 
	cc02_number AS CREDIT_CARD_NUMBER, 
	CCLOGI_AMNT AS TRANSACTION_AMOUNT, 
	CCLOG_ACODE +' (TransactionID: '+ CCLOG_RTRANID+ ')' AS APPROVAL_CODE, 
	CCLOG_RCODE AS REJECTION_CODE, 
	CCLOG_RTEXT AS MESSAGE, 
	MELTEREN_DATA.dbo.CCCODES.CCCODES_DESC AS CREDIT_CARD_TYPE,
	CASE WHEN CCLOG_SITE = 0 THEN RIGHT('000000' + CONVERT(varchar, CCLOG_CUST), 6) ELSE 
	RIGHT('000000' + CONVERT(varchar, CCLOG_CUST), 6)"+ @"+ '-' + RIGHT('0000' + CONVERT(varchar, CCLOG_SITE), 4)"+ @" END AS CUST_SITE, 
	CASE WHEN CCLOG_SITE = 0 THEN CM03_NAME ELSE CM04_NAME END AS CUST_SITE_NAME, CCLOG_APPV AS CCLOG_APPV, CCLOG_CUST, CCLOG_SITE,
    CASE WHEN CCLOG_SITE = 0 THEN CM03_ADD1 ELSE CM04_ADD2 END AS ADDRESS1,
    CASE WHEN CCLOG_SITE = 0 THEN CM03_ADD2 ELSE CM04_ADD3 END AS ADDRESS2,
    CASE WHEN CCLOG_SITE = 0 THEN CM03_ADD3 ELSE CM04_ADD4 END AS ADDRESS3,
    CASE WHEN CCLOG_SITE = 0 THEN CM03_ADD4 ELSE CM04_ADD5 END AS ADDRESS4,
    CASE WHEN CCLOG_SITE = 0 THEN CM03_CITY ELSE CM04_CITY END AS CITY,
    CASE WHEN CCLOG_SITE = 0 THEN CM03_STAT ELSE CM04_STAT END AS STATE,
    CASE WHEN CCLOG_SITE = 0 THEN CM03_PZIP ELSE CM04_PZIP END AS PZIP,
    CM03_NAME, CM03_ADD1, CM03_ADD2, CM03_ADD3, CM03_ADD4, CM03_CITY, CM03_STAT, CM03_PZIP, cclogi_ccfee 
FROM (
	SELECT CCLOG.* FROM CCLOG 
	LEFT OUTER JOIN CCLOGI ON CCLOG_ID = CCLOGI_LINK 
	WHERE CCLOGI_INVC BETWEEN '" + _invoiceStart + @"' AND '" + _invoiceEnd + @"' AND CCLOG_DATE = '" + _payDate.ToShortDateString() + @"'
	)CCLOG
INNER JOIN CC02 ON CCLOG_CC02ID = CC02_ID 
LEFT OUTER JOIN CCLOGI ON CCLOG_ID = CCLOGI_LINK 
INNER JOIN MELTEREN_DATA.dbo.CCCODES ON CCCODES_CODE = CC02_TYPE 
LEFT OUTER JOIN CM03 ON CM03_CUST = CCLOG_CUST 
LEFT OUTER JOIN CM04 ON CM04_CUST = CCLOG_CUST AND CM04_SITE = CCLOG_SITE 
LEFT OUTER JOIN DM01 ON DM01_CUST = CCLOG_CUST AND ISNULL(DM01_SITE,0) = ISNULL(CCLOG_SITE,0) AND DM01_INVC = ISNULL(CAST(CCLOG_INVC AS VARCHAR(10)), CCLOGI_INVC) 
)RECEIPT

LEFT OUTER JOIN	(
	SELECT DM01_CUST, DM01_SITE, SUM(ISNULL(AMNT0030,0)) AS BAL0030, SUM(ISNULL(AMNT3160,0)) AS BAL3160, SUM(ISNULL(AMNT6190,0)) as BAL6190, SUM(ISNULL(AMNT91120,0)) AS BAL9100, SUM(ISNULL(AMNT120,0)) AS BAL120 
                    FROM (SELECT DM01_CUST,DM01_SITE, DM01_PBLE, CASE WHEN DM01_INVC=' O A  ' OR DM01_DATE >= CONVERT(CHAR(10),DATEADD(day, -30 + 1, GETDATE()),101) THEN DM01_AMNT ELSE 0.00 END AS AMNT0030, 
                    CASE WHEN DM01_INVC > '000000000' AND DM01_DATE < CONVERT(CHAR(10),DATEADD(day, -30 + 1, GETDATE()),101) AND DM01_DATE >= CONVERT(CHAR(10),DATEADD(day, -60 + 1, GETDATE()),101) THEN DM01_AMNT ELSE 0.00 END AS AMNT3160, 
                    CASE WHEN DM01_INVC > '000000000' AND DM01_DATE < CONVERT(CHAR(10),DATEADD(day, -60 + 1, GETDATE()),101) AND DM01_DATE >= CONVERT(CHAR(10),DATEADD(day, -90 + 1, GETDATE()),101) THEN DM01_AMNT ELSE 0.00 END AS AMNT6190, 
					CASE WHEN DM01_INVC > '000000000' AND DM01_DATE < CONVERT(CHAR(10),DATEADD(day, -90 + 1, GETDATE()),101) AND DM01_DATE >= CONVERT(CHAR(10),DATEADD(day, -120 + 1, GETDATE()),101) THEN DM01_AMNT ELSE 0.00 END AS AMNT91120, 
                    CASE WHEN DM01_INVC > '000000000' AND DM01_DATE < CONVERT(CHAR(10),DATEADD(day, -120 + 1, GETDATE()),101) THEN DM01_AMNT ELSE 0.00 END AS AMNT120 
                    from (SELECT DM01_CUST, DM01_SITE, DM01_DATE, DM01_INVC, DM01_PBLE, IsNull(DM01_AMOUNT + IsNull(P_TOTALA,0.00) - IsNull(P_TOTALP,0.00),0.00) AS DM01_AMNT 
                    FROM DM01
                    LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALA FROM dm01p  WHERE DM01P_TYPE = 'A' GROUP BY DM01P_LINK) P ON (DM01_ID=P.DM01P_LINK) 
                    LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALP FROM dm01p  WHERE DM01P_TYPE = 'P' GROUP BY DM01P_LINK) Q ON (DM01_ID=Q.DM01P_LINK))AA 
                    )AG GROUP BY DM01_CUST, DM01_SITE 
		)AGING ON AGING.DM01_CUST = RECEIPT.CCLOG_CUST AND AGING.DM01_SITE = RECEIPT.CCLOG_SITE
ORDER BY CCLOG_ID";
            #endregion

            // Rows come back ordered by log id, but CustomizeReport walks them backward.
            return StrSQL;
        }
        /// <summary>
        /// Adds additional credit card fields to the dataset to read a
        /// single credit card transaction record.
        /// </summary>
        /// <returns>Always true</returns>
        /// <remarks>
        /// The current dataset does not contain credit card fields.
        /// </remarks>
        public override bool CustomizeReport()
        {
            // This dataset becomes ReportDataSet for every mode. Card modes fill its "Receipt"
            // table, and cash mode may replace its "dm01" table.
            Dataset_CreditCardTransaction _ccReceiptDataset = new Dataset_CreditCardTransaction();

            //get single receipt data
            DataView _ccDataView = new DataView();
            // The order of these tests matters. A range wins even though _ccLogId is -1; cash mode
            // applies only when no log id was given; everything else is read as a single
            // transaction.
            if (_invoiceStart != -1)
            {
                // The view is named "Receipt" to line up with the dataset table that the copy loop
                // fills.
                _ccDataView = dbCompany.GetDataView(GenerateCcReceiptRangeSql(), "Receipt");
            }
            else if (_bCash && _ccLogId == -1)
            {//Generate SQL from Dataset_TransactionReceipt for cash receipt / Status statement on cashieing / 50010
                // This query selects the customer's items that have a payment line with the given
                // reference on the payment date. If payDate has a time of day it compares
                // DM01P_RDATE, for example 10:15; a midnight value compares DM01P_DATE. The date
                // is written using DateTime's default text form. BALANCE is the item amount minus
                // 'P' entries plus 'A' entries, and constant fee columns are added so the template
                // finds the same fields as in card mode.
                string strSql = @"
                    SELECT	*,	DM01_AMNT AS BALANCE, DM01P_AMNT AS APPLIED,0.00 as ccfee, null as paymentAmount, '' as ccFeeRate, '' as ccFeeDesc
                    FROM (	SELECT
		                    DM01_ID, CASE WHEN DM01_SITE = 0 THEN CAST(DM01_CUST AS VARCHAR) ELSE CAST(DM01_CUST AS VARCHAR) + ' - ' + CAST(DM01_SITE AS VARCHAR) END AS ACNT_NUM,
		                    CASE WHEN DM01_SITE = 0 THEN CM03_NAME ELSE CM04_NAME END AS ACNT_NAME,
		                    CASE WHEN DM01_SITE = 0 THEN CM03_ADD1 ELSE CM04_ADD2 END AS ACNT_ADDR,
		                    DM01_INVC,	DM01_DATE,	DM01_CUST,	DM01_SITE,
		                    ISNULL(DM01_AMOUNT, 0.00) + (	SELECT	0 - ISNULL(SUM(DM01P_AMNT), 0.00)	FROM	dm01p	WHERE	DM01P_LINK = DM01_ID AND dm01p_type = 'P'	)
		                    +
		                    (   SELECT ISNULL(SUM(DM01P_AMNT), 0.00) FROM dm01p	WHERE DM01P_LINK = DM01_ID	AND dm01p_type = 'A') AS DM01_AMNT,

                            CASE WHEN DM01_SITE = 0 THEN CM03_ADD2 ELSE CM04_ADD3 END AS ACNT_ADR2,
                            CASE WHEN DM01_SITE = 0 THEN CM03_ADD3 ELSE CM04_ADD4 END AS ACNT_ADR3,
                            CASE WHEN DM01_SITE = 0 THEN CM03_ADD4 ELSE CM04_ADD5 END AS ACNT_ADR4,
                            CASE WHEN DM01_SITE = 0 THEN CM03_CITY ELSE CM04_CITY END AS ACNT_CITY,
                            CASE WHEN DM01_SITE = 0 THEN CM03_STAT ELSE CM04_STAT END AS ACNT_STAT,
                            CASE WHEN DM01_SITE = 0 THEN CM03_PZIP ELSE CM04_PZIP END AS ACNT_PZIP, 
                            CM03_NAME, CM03_ADD1, CM03_ADD2, CM03_ADD3, CM03_ADD4, CM03_CITY, CM03_STAT, CM03_PZIP,DM01P_AMNT
	                    FROM
		                    (
			                    SELECT	*	
                                FROM  dm01 
                                LEFT JOIN DM01P ON DM01P_LINK = DM01_ID 
                                WHERE	DM01_CUST = " + _customerNo + " and " + (_payDate.TimeOfDay.TotalMilliseconds != 0 ? "DM01P_RDATE" : "DM01P_DATE") + " = '" + _payDate + "' AND DM01P_REFN = '" + (_payRefn ?? "").Replace("'", "''") + @"' 
		                    ) dm01
		                    LEFT OUTER JOIN cm03 ON DM01_CUST = CM03_CUST
		                    LEFT OUTER JOIN cm04 ON DM01_CUST = CM04_CUST	AND DM01_SITE = CM04_SITE
                        ) A	
                    ORDER BY DM01_invc";
                // The rows are read under the table name "dm01", which is the table replaced
                // below.
                DataView ccDataViewCash = dbCompany.GetDataView(strSql, "dm01");

                // With no matching rows, the dataset keeps its own empty dm01 table, so the report
                // prints no item lines.
                if (ccDataViewCash.Count > 0)
                {
                    // The old table is removed first to avoid a duplicate name clash when the
                    // copied table is added. Copy detaches the rows from the view's table.
                    _ccReceiptDataset.Tables.Remove("dm01");
                    _ccReceiptDataset.Tables.Add(ccDataViewCash.Table.Copy());
                }

                // Only cash mode needs aging parameters, because card queries already return the
                // BAL columns on each row.
                SetAgingBucketParameters();

                //Payment Type 50010
                SetDiscreteParameterValue("PaymentType", _payType);
                //Cheque Number 50010
                SetDiscreteParameterValue("PaymentReference", _payRefn);
                //Payment Date 50010
                SetDiscreteParameterValue("PaymentDate", _payDate);

                //end status statement code 50010
            }
            else
            {
                _ccDataView = dbCompany.GetDataView(GenerateSingleReceiptSql(), "Receipt");
            }

            //Plonk dataview into the dataset and add credit card number
            if (!_bCash)
            {
                // In cash mode _ccDataView is still the empty default view, and the !_bCash check
                // skips this loop anyway. The loop runs backward, so rows reach the Receipt table
                // in reverse view order.
                for (int i = _ccDataView.Count - 1; i >= 0; i--) 
                {
                    // Get current
                    DataRowView _ccReceiptRow = _ccDataView[i];

                    // Mask Credit Card number
                    string _cardNumber = _ccReceiptRow["CREDIT_CARD_NUMBER"].ToString().Replace(" ", "");
                    // Spaces are removed before masking, and values of four characters or fewer
                    // are left as they are. "4111 1111 1111 1234" becomes 16 digits, then
                    // "************1234".
                    if (_cardNumber.Length > 4)
                    {
                        _cardNumber = _cardNumber.Substring(_cardNumber.Length - 4).PadLeft(_cardNumber.Length, '*');
                    }
                    // The masked value is written back into the view row before ItemArray is read,
                    // so the copy never holds the full number.
                    _ccReceiptRow["CREDIT_CARD_NUMBER"] = _cardNumber;

                    // ItemArray is added by position, so the column order of the query must match
                    // the column order of the Receipt table.
                    _ccReceiptDataset.Tables["Receipt"].Rows.Add(_ccReceiptRow.Row.ItemArray);
                }
            }

            // Update dataset
            ReportDataSet = _ccReceiptDataset;

            // Customize based on customer number and other Crystal features
            SetDiscreteParameterValue("LoginUser", MelveZo.User.strUserId + " " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt"));
            // The company name comes from a TxCompany built with a different constructor than the
            // one used for the address below.
            SetDiscreteParameterValue("CompanyName", new TxCompany(true).Name.Trim());

            // Company details
            TxCompany _company = new TxCompany(MelveZo.User.strLoggedInCompanyCode);
            // The zip code and phone number go through the shared formatting helpers before they
            // reach the template.
            string _zip = MelveZo.CommonUtility.FormartZip(_company.ZipCode);
            string _phone = MelveZo.CommonUtility.FormartPhone(_company.PhoneNumber);
            SetDiscreteParameterValue("Address1", _company.Address1);
            SetDiscreteParameterValue("Address2", _company.Address2);
            // These values combine into one line of the form "City, ST zip".
            SetDiscreteParameterValue("CityStat", _company.City + ", " + _company.State + " " + _zip);
            SetDiscreteParameterValue("Phone", _phone);

            // The method always returns true; any failure shows up as an exception from the
            // queries.
            return true;
        }
        /// <summary>
        /// Sets the parameters for representing the aging bin balances.
        /// </summary>
        /// <returns>None</returns>
        private void SetAgingBucketParameters()
        {
            // Each bin starts at zero, which is what the report shows when the customer has no
            // open items.
            decimal _bin0To30 = 0.00m;
            decimal _bin31To60 = 0.00m;
            decimal _bin61To90 = 0.00m;
            decimal _bin91to120 = 0.00m;
            decimal _binOver120 = 0.00m;

            // 51534: Get the Aging Balances
            string strSqlTemp = @"DECLARE @i30 int, @i60 int, @i90 int, @i120 int
                SET @i30 = " + MelveZo.User.AgingBuckets[0] + " SET @i60 = " + MelveZo.User.AgingBuckets[1] + " SET @i90 = " + MelveZo.User.AgingBuckets[2] + " SET @i120 = " + MelveZo.User.AgingBuckets[3] + @"  SELECT DM01_CUST, DM01_SITE, SUM(ISNULL(AMNT0030,0)) AS BAL0030, SUM(ISNULL(AMNT3160,0)) AS BAL3160, SUM(ISNULL(AMNT6190,0)) as BAL6190, SUM(ISNULL(AMNT91120,0)) AS BAL9100, SUM(ISNULL(AMNT120,0)) AS BAL120 
                    FROM (SELECT DM01_CUST,DM01_SITE, DM01_PBLE, CASE WHEN DM01_INVC=' O A  ' OR DM01_DATE >= CONVERT(CHAR(10),DATEADD(day, -@i30 + 1, GETDATE()),101) THEN DM01_AMNT ELSE 0.00 END AS AMNT0030, 
                    CASE WHEN DM01_INVC > '000000000' AND DM01_DATE < CONVERT(CHAR(10),DATEADD(day, -@i30 + 1, GETDATE()),101) AND DM01_DATE >= CONVERT(CHAR(10),DATEADD(day, -@i60 + 1, GETDATE()),101) THEN DM01_AMNT ELSE 0.00 END AS AMNT3160, 
                    CASE WHEN DM01_INVC > '000000000' AND DM01_DATE < CONVERT(CHAR(10),DATEADD(day, -@i60 + 1, GETDATE()),101) AND DM01_DATE >= CONVERT(CHAR(10),DATEADD(day, -@i90 + 1, GETDATE()),101) THEN DM01_AMNT ELSE 0.00 END AS AMNT6190, 
					CASE WHEN DM01_INVC > '000000000' AND DM01_DATE < CONVERT(CHAR(10),DATEADD(day, -@i90 + 1, GETDATE()),101) AND DM01_DATE >= CONVERT(CHAR(10),DATEADD(day, -@i120 + 1, GETDATE()),101) THEN DM01_AMNT ELSE 0.00 END AS AMNT91120, 
                    CASE WHEN DM01_INVC > '000000000' AND DM01_DATE < CONVERT(CHAR(10),DATEADD(day, -@i120 + 1, GETDATE()),101) THEN DM01_AMNT ELSE 0.00 END AS AMNT120 
                    from (SELECT DM01_CUST, DM01_SITE, DM01_DATE, DM01_INVC, DM01_PBLE, IsNull(DM01_AMOUNT + IsNull(P_TOTALA,0.00) - IsNull(P_TOTALP,0.00),0.00) AS DM01_AMNT 
                    FROM (SELECT * FROM DM01 WHERE DM01_CUST = " + _customerNo + " AND DM01_SITE = " + _siteNo + @")I
                    LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALA FROM dm01p  WHERE DM01P_TYPE = 'A' GROUP BY DM01P_LINK) P ON (DM01_ID=P.DM01P_LINK) 
                    LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALP FROM dm01p  WHERE DM01P_TYPE = 'P' GROUP BY DM01P_LINK) Q ON (DM01_ID=Q.DM01P_LINK))AA 
                    )AG GROUP BY DM01_CUST, DM01_SITE ";
            // Unlike the fixed cut-offs in the card queries, these boundaries come from the first
            // four entries of the user's AgingBuckets. With 30, 60, 90 and 120, an invoice dated
            // 45 days ago falls below today minus 29 but not below today minus 59, so it lands in
            // the 31 to 60 bin.
            DataView _dvAging = dbCompany.GetDataView(strSqlTemp, "Aging");
            // With no open items every bin stays 0. When rows exist, the single grouped row for
            // the customer and site is read.
            if (_dvAging.Count > 0)
            {
                // The query groups on one customer and site, so at most one row comes back. SUM
                // over the decimal amounts returns decimal, which is why the direct unboxing casts
                // work.
                _bin0To30 = (decimal)_dvAging[0]["BAL0030"];
                _bin31To60 = (decimal)_dvAging[0]["BAL3160"];
                _bin61To90 = (decimal)_dvAging[0]["BAL6190"];
                _bin91to120 = (decimal)_dvAging[0]["BAL9100"];
                _binOver120 = (decimal)_dvAging[0]["BAL120"];
            }

            // These parameter names must match the ones defined in the cash template. The fourth
            // bin is read from the BAL9100 column but is set as bin91120.
            SetDiscreteParameterValue("bin0To30", _bin0To30);
            SetDiscreteParameterValue("bin31To60", _bin31To60);
            SetDiscreteParameterValue("bin61To90", _bin61To90);
            SetDiscreteParameterValue("bin91120", _bin91to120);
            SetDiscreteParameterValue("binOver120", _binOver120);

        }

    }
}
