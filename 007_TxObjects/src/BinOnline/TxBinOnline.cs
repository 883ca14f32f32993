/*
 * Builds T-SQL batch text for an online order: a customer site, contact, surcharge exemptions,
 * service, rates, work orders, a demurrage charge, card payment records and a BINONLINE status
 * row. Each public builder returns a fragment, and the fragments are meant to be joined in call
 * order into one batch, since later fragments use the @customer, @site and @service variables that
 * earlier ones declare. The _siteInit and _serviceInit flags make sure each declaration is emitted
 * only once per instance. Apart from the first constructor's lookup, the builders return SQL text
 * and do not run it, while CheckCredit reads balances through the company, customer, site and
 * account classes.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Data.SqlClient;
using MelveZo;
namespace TxObjects.BinOnline
{
    public class TxBinOnline
    {
        /// <summary>
        /// Status codes written to BINONLINE_STATUS, where CardAccepted is the same value as
        /// Charged (2) and Processed is the same as Finalized (3).
        /// </summary>
        public enum OnlineStatus
        {
            Created = 1,
            Charged = 2,
            Finalized = 3,
            CardAccepted = Charged,
            Processed = Finalized
        };
        /// <summary>
        /// Connection to the company's MELTEREN_&lt;code&gt;_COMP database. Only the first
        /// constructor queries it.
        /// </summary>
        private MelveZo.Database dbComp;
        private int _customer;
        /// <summary>
        /// A value of -1 means a new site number is allocated in SQL when the batch runs; any other
        /// value is used as the site number as given.
        /// </summary>
        private int _site;
        private bool _siteInit;
        private bool _serviceInit;
        private string _companyCode;
        public TxBinOnline(string companyCode)
        {
            // Uses the customer that CM03 flags with CM03_GENCASHACCT = 1. The direct cast needs
            // the scalar to be a boxed int, so the query must return one row.
            dbComp = new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_" + companyCode + "_COMP", User.bUseSSPISecurity);
            object cust = dbComp.ExecuteScalar("SELECT CM03_CUST FROM CM03 WHERE CM03_GENCASHACCT = 1");
            _customer = (int)cust;
            _site = -1;
            _companyCode = companyCode;
        }
        public TxBinOnline(string companyCode, int customer)
        {
            dbComp = new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_" + companyCode + "_COMP", User.bUseSSPISecurity);
            _customer = customer;
            _site = -1;
            _companyCode = companyCode;
        }
        public TxBinOnline(string companyCode, int customer, int site)
        {
            dbComp = new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_" + companyCode + "_COMP", User.bUseSSPISecurity);
            _customer = customer;
            _site = site;
            _companyCode = companyCode;
        }
        private string SetCustomerSite()
        {
            string q = " DECLARE @customer int, @site int SET @customer = " + _customer.ToString() + " ";
            _siteInit = true;
            if (_site == -1)
            {
                q += " SELECT @site = IsNull(MAX(CM04_SITE), 0) + 1 FROM CM04 WHERE CM04_CUST = " + _customer.ToString(); ;
            }
            else
            {
                q += " SET @site = " + _site.ToString() + " ";
            }
            return q;
        }
        /// <summary>
        /// Null becomes empty and each single quote is doubled, so O'Neil is embedded as O''Neil
        /// inside a quoted literal.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
        /// <summary>
        /// Parses with the invariant culture and writes back a plain decimal, so "1,234.5" becomes
        /// 1234.5 and "1e3" becomes 1000. Text that is not a number throws instead of reaching the
        /// SQL.
        /// </summary>
        private static string SqlNumber(string value)
        {
            return decimal.Parse(value, NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        private string SetService()
        {
            string q = " DECLARE @service int ";
            if(_site > 0 )
            {
                q += " SELECT @service = IsNull(MAX(CM05_SERV), 0) + 1 FROM CM05 WHERE CM05_CUST = @customer AND CM05_SITE = @site ";
            }
            else
            {
                q += " SET @service = 1 ";
            }
            _serviceInit = true;
            return q;
        }

        /// <summary>
        /// Always emits the customer/site declarations, so in a combined batch this fragment has to
        /// come first and the later builders then skip them.
        /// </summary>
        public string CreateSite(string siteName, string address1, string address2, string city, string state, string pzip, string mailingaddress1,
            string mailingaddress2, string mailingcity, string mailingstate, string mailingpzip, string phone, string sitenote, string latitude, string longitude, string zone)
        {
            string q = SetCustomerSite();
            q += @" 
                    INSERT INTO CM04(CM04_CUST, CM04_SITE, CM04_NAME, CM04_ADD2, CM04_ADD3, CM04_CITY, CM04_STAT, CM04_PZIP, CM04_MNAM, CM04_MAD1, CM04_MAD2, CM04_MCIT, CM04_MSTA, CM04_MPZI, CM04_PHON, CM04_NOT1, CM04_LATT,
                    CM04_LONG, CM04_ZONE, CM04_MAP, CM04_MROW, CM04_MCOL, CM04_TXJU, CM04_SREP, CM04_CURR, CM04_COD)
                    SELECT @customer, @site, '" + siteName.Replace("'", "''") + "','" + address1.Replace("'", "''") + "','" + address2.Replace("'", "''") + "','" + city.Replace("'", "''") + "','" +
                    SqlText(state) + "','" + SqlText(pzip) + "', '" + siteName.Replace("'", "''") + "', '" + mailingaddress1.Replace("'", "''") + "','" + mailingaddress2.Replace("'", "''") + "','" + mailingcity.Replace("'", "''") + "','" +
                    SqlText(mailingstate) + "','" + SqlText(mailingpzip) + "', '" + SqlText(phone) + "','" + sitenote.Replace("'", "''") + "'," + SqlNumber(latitude) + "," + SqlNumber(longitude) + ",'" + SqlText(zone);
            // Map, tax jurisdiction, sales rep and currency come from the zone and the customer.
            // If no ZONEH row matches the zone, or the customer has no CM03 row, the SELECT yields
            // nothing and no site is inserted, but the log row below is still written.
            q += @"', ZONEH_MAP, MROW, MCOL, ZONEH_TXJU, CM03_SREP, CM03_CURR, CAST(1 AS BIT) FROM ZONEH 
                    LEFT OUTER JOIN (SELECT RM08_MAP, RM08_NAME, MIN(RM08_MCOL) AS MCOL, MIN(RM08_MROW) AS MROW FROM RM08 WHERE RM08_ACTIVE = 1 GROUP BY RM08_MAP, RM08_NAME)RM08 ON RM08_MAP = ZONEH_MAP AND RM08_NAME = ZONEH_AREA 
                    CROSS JOIN (SELECT CM03_CURR, CM03_SREP FROM CM03 WHERE CM03_CUST = @customer )CM03
                    WHERE ZONEH_CODE = '" + SqlText(zone) + "' ";
            // The log table is chosen per company in the shared MELTEREN_LOGGING database.
            q += " INSERT INTO MELTEREN_LOGGING.dbo." + _companyCode + "_LOG(LOG_TYPE, LOG_DATE, LOG_USER, LOG_TERMID, LOG_NOTES, LOG_CUST, LOG_SITE, LOG_AVAL) ";
            q += " VALUES (17, getdate(), 'WEB_USER', 'WEB', 'Site ' + cast(@customer as varchar) + '-' + cast(@site as varchar) + ' was created.', @customer, @site, 'Site Created') ";
            return q;
        }
        public string CreateContact(string firstName, string lastName, string phone, string email)
        {
            string q = "";
            if (!_siteInit)
            {
                q += SetCustomerSite();
            }
            // SCOPE_IDENTITY gives the CC01 identity just inserted. That ID links the EN01 row,
            // and two EN02 rows of types 6 and 8 are added for the site.
            q += @" 
                    DECLARE @contactID int
                    INSERT INTO CC01(CC01_CUST,CC01_SITE,CC01_FNAME,CC01_LNAME,CC01_PHON,CC01_EMAIL) 
                    VALUES( @customer, @site, '" + firstName.Replace("'", "''") + "','" + lastName.Replace("'", "''") + "','" + SqlText(phone) + "','" + SqlText(email) + "') " +
                   @"SELECT @contactID = SCOPE_IDENTITY() 
                    INSERT INTO EN01(EN01_LINK, EN01_TYPE) 
                    VALUES(@contactID, 1) 
                    INSERT INTO EN02(EN02_CUST, EN02_SITE, EN02_TYPE) 
                    VALUES(@customer, @site, 6)
                    INSERT INTO EN02(EN02_CUST, EN02_SITE, EN02_TYPE) 
                    VALUES(@customer, @site, 8)";
            return q;
        }

        public string CreateSurchargeExemptions(string zone)
        {
            string q = "";
            if(!_siteInit)
            {
                q += SetCustomerSite();
            }
            // The zone's ZONESP rows flip the default. Surcharges flagged as default get exemption
            // rows unless the zone lists them, and non-default surcharges get rows only when the
            // zone lists them.
            q += @" 
                INSERT INTO SP03(SP03_LINK, SP03_CUST, SP03_SITE) 
                SELECT SP01_ID, @customer, @site FROM (
                -- default exclusions
                SELECT SP01_ID FROM SP01 LEFT OUTER JOIN (SELECT * FROM ZONESP WHERE ZONESP_ZCODE = '" + SqlText(zone) + "')Z ON SP01_ID = ZONESP_SP01ID WHERE SP01_DEFA = 1 AND ZONESP_ID IS NULL" +
                     @" UNION ALL
                -- non - default inclusions
                SELECT SP01_ID  FROM SP01 LEFT OUTER JOIN (SELECT * FROM ZONESP WHERE ZONESP_ZCODE = '" + SqlText(zone) + "')Z ON SP01_ID = ZONESP_SP01ID WHERE SP01_DEFA = 0 AND ZONESP_ID IS NOT NULL" +
                ")A ";
            return q;
        }

        public string CreateService(int pc02ID, String date_A, string date_U, int pc04Id)
        {
            string q = "";
            if (!_siteInit)
            {
                q += SetCustomerSite();
            }
            // Emitted unconditionally, like CreateSite's site declarations, so this must be the
            // first fragment in the batch that declares @service.
            q += SetService();
            // Type, size, UOM, compaction, max lifts, billing cycle and CTG come from the PC02
            // row. date_A is used as the effective, start and billing date, and the quantity
            // starts at 0.00. The PC04 join is outer, so a pc04Id with no match leaves the
            // material NULL without dropping the service.
            q += @" 
                     INSERT INTO CM05(CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_SIZE, CM05_UOM, CM05_QTY, CM05_COMP, CM05_COWN, CM05_WEEK, CM05_MAXL, CM05_EFFD, CM05_SDTE, CM05_BDTE, 
                      CM05_CYCL, CM05_W_O, CM05_CTG, CM05_FAC, CM05_MATL) 
                      SELECT @customer, @site, @service, PC02_SERVICE, PC02_SIZE, PC02_UOM, 0.00, PC02_COMPACT, cast(0 as bit), 0, PC02_MAXLIFTS, '" + SqlText(date_A) + "', '" + SqlText(date_A) + "', '" +
                      SqlText(date_A) + "', PC02_BILLCYCLE, cast(1 as bit), PC02_CTG, NULL, PC04_MATERIAL FROM PC02 LEFT OUTER JOIN PC04 ON PC04_PCSID = PC02_ID AND PC04_ID = " + pc04Id.ToString() + " " +
                      @" WHERE PC02_ID = " + pc02ID.ToString();

            q += " INSERT INTO MELTEREN_LOGGING.dbo." + _companyCode + "_LOG(LOG_TYPE, LOG_DATE, LOG_USER, LOG_TERMID, LOG_NOTES, LOG_CUST, LOG_SITE, LOG_SERV, LOG_AVAL) ";
            q += " VALUES (18, getdate(), 'WEB_USER', 'WEB', 'Service ' + cast(@customer as varchar) + '-' + cast(@site as varchar) + '-' + cast(@service as varchar) + ' was created.', @customer, @site, @service, 'Service Created') ";
            return q;
        }

        public string CreateRates(int pc03ID_A, int pc03ID_U, int pc04ID, DateTime timestamp)
        {
            string q = "";
            if (!_siteInit)
            {
                q += SetCustomerSite();
            }
            if (!_serviceInit)
            {
                q += SetService();
            }
            // One rate row for each of the two PC03 IDs. The effective date is formatted with the
            // current culture's short date pattern and then parsed by SQL Server as a string.
            q += @" 
                      INSERT INTO cm19 ( CM19_CUST, CM19_SITE, CM19_SERV, CM19_ACTV, CM19_UNIT, CM19_RATE, CM19_EFFD ) 
                      SELECT @customer, @site, @service, PC03_ACTIVITY, PC03_BILLUNIT, PC03_RATE, '" + timestamp.Date.ToShortDateString() + "' FROM PC03 WHERE PC03_ID = " + pc03ID_A.ToString();

            q += @" 
                      INSERT INTO cm19 ( CM19_CUST, CM19_SITE, CM19_SERV, CM19_ACTV, CM19_UNIT, CM19_RATE, CM19_EFFD ) 
                      SELECT @customer, @site, @service, PC03_ACTIVITY, PC03_BILLUNIT, PC03_RATE, '" + timestamp.Date.ToShortDateString() + "' FROM PC03 WHERE PC03_ID = " + pc03ID_U.ToString();

            // Material pricing is added only for a positive pc04ID. CM09_TYPE is 0 when a minimum
            // quantity exists, 1 when only a maximum exists, and NULL otherwise; CM09_CAP takes
            // whichever bound applies. For example, MINQTY NULL and MAXQTY 5 give type 1 and cap
            // 5.
            if(pc04ID > 0)
            {
                q += @" 
                      INSERT INTO cm09 ( CM09_CUST, CM09_SITE, CM09_SERV, CM09_MATL, CM09_UOM, CM09_RATE, CM09_EFFD, CM09_TYPE, CM09_CAP, CM09_PRICETYPE, CM09_FMLA ) 
                      SELECT @customer, @site, @service, PC04_MATERIAL, PC04_UNIT, PC04_RATE, '" + timestamp.Date.ToShortDateString() +
                      "', CASE WHEN PC04_MINQTY IS NOT NULL THEN 0 ELSE CASE WHEN PC04_MAXQTY IS NOT NULL THEN 1 ELSE NULL END END, " +
                      @" ISNULL(PC04_MINQTY, PC04_MAXQTY), 'F', '' FROM PC04 WHERE PC04_ID = " + pc04ID.ToString();
            }
           
            return q;
        }
        public string CreateWO(int pc03ID_A, int pc03ID_U, string date_A, string date_U, string quantity, DateTime timestamp,string WOmessage, int cclogid)
        {
            string q = "";
            if (!_siteInit)
            {
                q += SetCustomerSite();
            }
            if (!_serviceInit)
            {
                q += SetService();
            }
            // Reserves a work order number and a call log ID by reading each SY00 counter and then
            // incrementing it.
            q += " DECLARE @wo int SELECT @wo = SY00_LAST FROM SY00 WHERE SY00_TYPE = 'WO_NUMB'  UPDATE SY00 SET SY00_LAST = @wo + 1 WHERE SY00_TYPE = 'WO_NUMB' ";
            q += " DECLARE @logID int SELECT @logID = SY00_LAST FROM SY00 WHERE SY00_TYPE = 'CALL_LOG' UPDATE SY00 SET SY00_LAST = @logID + 1 WHERE SY00_TYPE = 'CALL_LOG'  ";
            q += @" 
                    INSERT INTO RM03u ( rm03u_date, rm03u_cust, rm03u_site, rm03u_serv, rm03u_qty, rm03u_actv, rm03u_time, rm03u_tim2, rm03u_wonu, rm03u_data, rm03u_ttkn, rm03u_utkn, rm03u_logid, rm03u_chg, rm03u_callid) 
                    SELECT '" + SqlText(date_A) + "', @customer, @site, @service, " + SqlNumber(quantity) + ", PC03_ACTIVITY, '" + SqlText(date_A) + "', '" + SqlText(date_A) +
                    "', @wo, '" + SqlText(WOmessage) + "'," + @"'" + timestamp.ToString() + "', 'WEB_USER', @logID , " + (cclogid <= 0 ? 0.00M : cclogid) + ", -1 FROM PC03 WHERE PC03_ID = " + pc03ID_A.ToString();

            // The second work order takes fresh numbers. If WO_NUMB was 100, the first row gets
            // 100, this one gets 101, and the counter ends at 102.
            q += " SELECT @wo = SY00_LAST FROM SY00 WHERE SY00_TYPE = 'WO_NUMB'  UPDATE SY00 SET SY00_LAST = @wo + 1 WHERE SY00_TYPE = 'WO_NUMB' ";
            q += " SELECT @logID = SY00_LAST FROM SY00 WHERE SY00_TYPE = 'CALL_LOG' UPDATE SY00 SET SY00_LAST = @logID + 1 WHERE SY00_TYPE = 'CALL_LOG' ";
            q += @" 
                    INSERT INTO RM03u ( rm03u_date, rm03u_cust, rm03u_site, rm03u_serv, rm03u_qty, rm03u_actv, rm03u_time, rm03u_tim2, rm03u_wonu, rm03u_data, rm03u_ttkn, rm03u_utkn, rm03u_logid, rm03u_chg, rm03u_callid) 
                    SELECT '" + SqlText(date_U) + "', @customer, @site, @service, " + SqlNumber(quantity) + ", PC03_ACTIVITY, '" + SqlText(date_U) + "', '" + SqlText(date_U) +
                    "', @wo, '" + SqlText(WOmessage) + "'," + @"'" + timestamp.ToString() + "', 'WEB_USER', @logID, " + (cclogid <= 0 ? 0.00M : cclogid) + ", -1 FROM PC03 WHERE PC03_ID = " + pc03ID_U.ToString();
            return q;
        }

        public string CreateDemurrageCharge(int pc02ID, String date_A, string date_U)
        {
            string q = "";
            if (!_siteInit)
            {
                q += SetCustomerSite();
            }
            if (!_serviceInit)
            {
                q += SetService();
            }
            // Everything up to END runs only when an active MT00 surcharge with MT00_SURCHRG = 2
            // exists. Inside that block, a MISCNEXT counter value is reserved to form the RC
            // reference.
            q += @" DECLARE @rc int DECLARE @date_a as smalldatetime, @date_u smalldatetime
                 SET @date_a = '" + SqlText(date_A) + @"'
                 SET @date_u = '" + SqlText(date_U) + @"'
                 IF EXISTS(SELECT * FROM MT00 WHERE MT00_SURCHRG = 2 AND MT00_ACTIVE = 1) BEGIN
                    SELECT @rc = SY00_LAST FROM SY00 WHERE SY00_TYPE = 'MISCNEXT' UPDATE SY00 SET SY00_LAST = @rc + 1 WHERE SY00_TYPE = 'MISCNEXT' ";

            // DATE_A is where the free period ends: PC02_DEMDAYS working days after @date_a when
            // SY03_DEMNONWORK is 0, or calendar days otherwise. Billed days are DATEDIFF + 1,
            // minus RM20 non-work dates in the range when the flag is 0. For example, with the
            // flag 1, DEMDAYS 3, removal 10 days after placement and a rate of 5: DATE_A is day 3,
            // days = 8 and the charge is 40. The days go into MT02_QTY, and rows with zero days or
            // a stay shorter than DEMDAYS are skipped.
            q += @"
                     INSERT INTO MT02(MT02_REFR, MT02_CUST, MT02_SITE, MT02_SERV, MT02_DATE, MT02_CODE, MT02_AMNT, MT02_QTY, MT02_LMUSER, MT02_LMDATE, MT02_RATE, MT02_OWN, MT02_DESC0)  
                     SELECT * FROM (    
                     SELECT 'RC' + cast(@rc as varchar) AS REFR, @customer AS CUST, @site AS [SITE], @service AS SERV, @date_a AS [DATE], MT00_CODE, (DATEDIFF(day, DATE_A, DATE_U) + 1 - CASE WHEN SY03_DEMNONWORK = 0 THEN ISNULL(NONWORK_DAYS, 0) ELSE 0 END) * PC02_DEMRATE AS CHARGE, DATEDIFF(day, DATE_A, DATE_U) + 1 - CASE WHEN SY03_DEMNONWORK = 0 THEN ISNULL(NONWORK_DAYS, 0) ELSE 0 END AS DAYS, 'WEB_USER' AS WUSER, GETDATE() AS RDATE, PC02_DEMRATE, 1 AS QTY, 
                     CONVERT(varchar(10), DATE_A, 101) + ' - ' + CONVERT(varchar(10), DATE_U, 101) AS DESCC 
                     from (SELECT *, 
                     -- when the flag is off demdays are considered dem work days
                     CASE WHEN SY03_DEMNONWORK = 0 THEN dbo.fn_AddWorkingDays(@date_a,  PC02_DEMDAYS) ELSE DATEADD(day, PC02_DEMDAYS, @date_a) END AS DATE_A,  @date_u AS DATE_U  FROM PC02 
                     CROSS JOIN (SELECT SY03_DEMNONWORK FROM MELTEREN_DATA.dbo.SY03 WHERE SY03_DB = DB_NAME())SY03
                     WHERE PC02_ID = " + pc02ID.ToString() + @")P 
                     CROSS JOIN (SELECT * FROM MT00 WHERE MT00_SURCHRG = 2 AND MT00_ACTIVE = 1)M  
                     -- returns non work days in date range
                     OUTER APPLY (SELECT COUNT(*) AS NONWORK_DAYS FROM RM20 WHERE RM20_DATE BETWEEN DATE_A AND DATE_U)NWD 
                     WHERE DATEDIFF(day, @date_a, @date_u) >= PC02_DEMDAYS)BB WHERE DAYS > 0 ";
            q += " END";
            return q;
        }
        public string UpdateCreditCardInfo(string transactionID, string approvalCode)
        {
            string q = "";
            if (!_siteInit)
            {
                q += SetCustomerSite();
            }
            // Rows are matched on both transaction ID and approval code. The matched card (CC02)
            // and log (CCLOG) rows are moved to @site, and a CCLOGI row records the logged amount
            // against the literal invoice value.
            q += @"                   
                    UPDATE CC02 SET CC02_SITE = @site FROM CC02, (SELECT CCLOG_CC02ID FROM CCLOG WHERE CCLOG_RTRANID = '" + SqlText(transactionID) + "' AND CCLOG_ACODE = '" + SqlText(approvalCode) + @"')LG WHERE CC02_ID = CCLOG_CC02ID            
                    UPDATE CCLOG SET CCLOG_SITE = @site FROM CCLOG WHERE CCLOG_RTRANID = '" + SqlText(transactionID) + "' AND CCLOG_ACODE = '" + SqlText(approvalCode) + @"' 
" +
@"
                    INSERT INTO CCLOGI(CCLOGI_LINK, CCLOGI_INVC, CCLOGI_AMNT) 
                    SELECT CCLOG_ID, ' O A      ', CCLOG_AMNT FROM CCLOG WHERE CCLOG_RTRANID = '" + SqlText(transactionID) + "' AND CCLOG_ACODE = '" + SqlText(approvalCode) + "' ";
            return q;
        }
        public string CreateOAPayment(String cardNumber, string amount, string cardtype, DateTime timestamp, string apcode, string transactionid)
        {
            string q = "";
            if (!_siteInit)
            {
                q += SetCustomerSite();
            }
            // The value returned by DecodeCardNumber is masked to its last four characters behind
            // twelve asterisks, or to its last character when it has four or fewer.
            cardNumber = Cryptography.CreditCard.DecodeCardNumber(cardNumber);
            if (cardNumber.Length > 4)
            {
                cardNumber = "************" + cardNumber.Substring(cardNumber.Length - 4, 4);
            }
            else
            {
                cardNumber = "**" + cardNumber.Substring(cardNumber.Length - 1, 1);
            }
            // For example, a 16-digit value ending 1234 with apcode AB12 and transaction 999
            // becomes ************1234:AB12 (999), which is 27 characters. Longer results are cut
            // to 40.
            cardNumber = cardNumber + ":" + apcode + " (" + transactionid + ")";
            if (cardNumber.Length > 40)
            {
                cardNumber = cardNumber.Substring(0, 40);
            }
            // Reuses the WEB_USER cash batch number if a CASH row has one. Otherwise a POSTCASH
            // number is reserved and a header CASH row is created for it.
            q += @" DECLARE @log int SELECT @log =  CASH_LOGNUM FROM CASH WHERE CASH_USERID= 'WEB_USER'
                      IF @log is null BEGIN 
                      SELECT @log = SY00_LAST FROM SY00 WHERE SY00_TYPE = 'POSTCASH'  UPDATE SY00 SET SY00_LAST = @log + 1 WHERE SY00_TYPE = 'POSTCASH'
                      INSERT INTO CASH (CASH_TERMID, CASH_CHEK, CASH_LOGNUM, CASH_USERID) VALUES ('WEB','~', @log, 'WEB_USER')
                      END 
                      ";
            // @pid is the open period (no close date) whose date range contains the payment date,
            // and it stays NULL when none matches.
            q += " DECLARE @pid int DECLARE @date smalldatetime SET @date = '" + timestamp.Date.ToShortDateString() + @"' 
                     SELECT @pid = PETT_ID FROM PETT WHERE pett_closedate is null and @date BETWEEN pett_sdate AND pett_edate 
                     ";
            // Finds the site's existing DM01 invoice row with the literal invoice value, or
            // inserts one and takes its identity.
            q += @" DECLARE @OAid int SELECT @OAid = DM01_ID FROM DM01 WHERE DM01_CUST = @customer AND DM01_SITE = @site AND DM01_INVC = ' O A  ' 
                      IF(@OAid IS NULL) BEGIN 
                      INSERT INTO DM01(DM01_CUST,DM01_SITE,DM01_DATE,DM01_INVC, DM01_PBLE) VALUES (@customer, @site,'" + 
                      timestamp.Date.ToShortDateString() + @"',' O A   ',' ') SELECT @OAid = SCOPE_IDENTITY()  END 
                      ";
            // The payment type comes from CD21 by card type code. An unknown code makes this
            // insert and the CASH insert below produce no rows.
            q += @" INSERT INTO DM01P(DM01P_LINK, DM01P_TYPE, DM01P_DATE, DM01P_REFN, DM01P_AMNT, DM01P_ADJR, DM01P_USER, DM01P_RDATE, DM01P_PERIODCLOSEID) 
                      SELECT @OAid,'P', @date,'" + SqlText(cardNumber) + "', " + SqlNumber(amount) + ", CD21_PMT,'WEB_USER','" + timestamp.ToString() +
                      @"',@pid FROM CD21 WHERE CD21_CODE = '" + SqlText(cardtype) + @"' ";
            q += @" 
                      INSERT INTO CASH(CASH_TERMID, CASH_LOGNUM, CASH_CUST, CASH_SITE, CASH_CHEK, CASH_DATE, CASH_INVC, CASH_AMNT, CASH_TYPE, CASH_EXC1, CASH_EXC2, CASH_USERID) 
                      SELECT 'WEB', @log, @customer, @site,'" + SqlText(cardNumber) + "','" + timestamp.ToString() +
                      @"',' O A'," + SqlNumber(amount) + ", CD21_PMT, 0, 0.00, 'WEB_USER' FROM CD21 WHERE CD21_CODE = '" + SqlText(cardtype) + @"' ";
            // Keeps one CM11 row per customer and site, with NULL site treated as 0. The row is
            // inserted on the first payment and overwritten with the latest date, reference and
            // amount after that.
            q += @" 
                    DECLARE @nRec int SELECT @nRec = COUNT(*) FROM CM11 WHERE CM11_CUST = @customer AND ISNULL(CM11_SITE,0) = @site 
                    IF @nRec = 0 BEGIN INSERT INTO CM11(CM11_CUST, CM11_SITE, CM11_DATE, CM11_CHEQ, CM11_CAMT) VALUES (@customer, @site, '" +
                    timestamp.Date.ToShortDateString() + @"','" + SqlText(cardNumber) + "'," + SqlNumber(amount) + @")  END ELSE 
                    BEGIN UPDATE CM11 SET CM11_DATE = @date,  CM11_CHEQ = '" + SqlText(cardNumber) + "', CM11_CAMT = " + SqlNumber(amount) + " WHERE CM11_CUST = @customer AND ISNULL(CM11_SITE,0) = @site END ";
            return q;
        }
        public string UpdateBinonlineTable(int binid, int cclogid, OnlineStatus status)
        {
            string q = "";
            if (!_siteInit)
            {
                q += SetCustomerSite();
            }
            if (!_serviceInit)
            {
                q += SetService();
            }
            // For an Int32, GetHashCode returns the value itself, so the status number is written,
            // for example 2 for Charged. The row sits in the shared MELTEREN_DATA database, not
            // the company one.
            q += @" UPDATE BINONLINE SET BINONLINE_CUST = @customer, BINONLINE_SITE = @site, BINONLINE_SERV = @service, BINONLINE_CCLOGID = " + cclogid +
                ", BINONLINE_STATUS = " + ((int)status).GetHashCode() + " FROM MELTEREN_DATA.dbo.BINONLINE WHERE BINONLINE_ID = " + binid.ToString();
            return q;
        }

        /// <summary>
        /// Returns 0 when the company does not enforce credit limits or the relevant warning and
        /// limit are both zero. Otherwise it returns the charge that PerformCreditCheck writes
        /// through its ref argument.
        /// </summary>
        public decimal CheckCredit()
        {
            decimal charge = 0.00M;
            TxCompany objcompany = new TxCompany(_companyCode);
            //If credit check is enforced
            if (objcompany.bEnforceCreditLimit)
            {
                // Sets the shared company database name before the customer, site and account
                // objects are built, so they read this company's data.
                MelveZo.User.strDataBase_COMP = "MELTEREN_" + _companyCode + "_COMP";
                TxCustomer objcustomer = new TxCustomer(_customer);
                TxSite objsite = new TxSite(_customer, _site);
                TxAccount objaccount = new TxAccount(objcustomer, objsite);
                TxAccount objaccountbook = new TxAccount(objcustomer);
                decimal balance = 0.00M;
                decimal openbalance = 0.00M;
                // With BillToMaster 3, the site's limits and the site-level account are checked.
                // Any other value uses the customer's limits and the account built from the
                // customer alone.
                if (objcustomer.BillToMaster == 3)
                {
                    if ((objsite.CreditWarning != 0.00M) || (objsite.CreditLimit != 0.00M))
                    {
                        objaccount.PerformCreditCheck(ref balance, ref openbalance, ref charge, true);
                    }
                }
                else
                {
                    if (objcustomer.CreditWarning != 0.00M || objcustomer.CreditLimit != 0.00M)
                    {
                        objaccountbook.PerformCreditCheck(ref balance, ref openbalance, ref charge, true);
                    }
                }
            }
            return charge;
        }

    }
}
