/*
 * Charges and voids credit card payments through one of two paths, chosen once per instance. One
 * path uses an nsoftware InPay Icharge component configured from merchant and
 * gateway-configuration tables. The other uses a TxGlobalPayment service, taken when the company's
 * gateway id equals TxGateWay.GlobalPayment. Each constructor picks the path and calls
 * DefaultSettings, whose result gates PreAuthorize, Authorize and Void; the DataSet it fills is
 * read again later for the currency flag and gateway code. Authorize and Void send the request,
 * decide approval from the response, set ErrorMessage and normally end by calling WriteToLog,
 * which stores a header row, per-invoice rows and the new id in LogID. When User.OnLineStatus is
 * false no gateway is contacted, settings count as valid and charges and voids are logged as
 * approved test-mode records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using nsoftware.InPay;
using System.Data;
using MelveZo;
using MelveZo.MessageDialogs;
using TxObjects.Cryptography;
using TxObjects.CreditCardProcessing.GlobalPayment;
using TxObjects.CreditCardProcessing.Common;

namespace TxObjects.CreditCardProcessing
{
    /// <summary>
    /// One instance carries state from call to call: ErrorMessage, CreditCardType and LogID
    /// describe the most recent Authorize or Void, so read them right after the call whose outcome
    /// they should reflect.
    /// </summary>
    public class TxCharge
    {
        /// <summary>
        /// Created only when the GlobalPayment path is off and left null otherwise, so every use of
        /// iCharge sits behind a check of _globalPayment or inside code that runs only on the
        /// Icharge path.
        /// </summary>
        Icharge iCharge;
        Cardvalidator cardValidator;
        /// <summary>
        /// Created only when the GlobalPayment path is on; the Icharge path never touches it.
        /// </summary>
        private TxGlobalPayment _globalPaymentService;
        /// <summary>
        /// As a field initializer this runs before either constructor body, so both constructors
        /// can branch on it; it builds a TxCompany for every TxCharge instance to read the
        /// configured gateway id.
        /// </summary>
        private bool _globalPayment = new TxCompany(true, true).GatewayId == (int)TxGateWay.GlobalPayment;
        
        /// <summary>
        /// Rows of GTWSF linked to the gateway configuration; DefaultSettings turns each usable row
        /// into an Icharge special field or a Config setting.
        /// </summary>
        private DataTable dtGTWSF;
        /// <summary>
        /// Holds the return value of DefaultSettings; PreAuthorize, Authorize and Void refuse to
        /// contact a gateway while it is false.
        /// </summary>
        private bool bValidSettings;
        private TxCompany txComp;
        /// <summary>
        /// Set from the card info by the offline branches and by the Icharge branch of Authorize;
        /// the GlobalPayment branch leaves it at its previous value, which is empty after
        /// construction.
        /// </summary>
        private string strCCType;
        /// <summary>
        /// Written by Authorize and Void even on approval, where it holds the gateway's code and
        /// text rather than an empty string on the Icharge path.
        /// </summary>
        private string strError;
        /// <summary>
        /// GATEWAY_APPROVE of the loaded merchant row; Void treats a response as approved only when
        /// the response code matches this value.
        /// </summary>
        private string strApprovalCode;
        /// <summary>
        /// Receives the GTWCFG table and then the MERCHANT table in DefaultSettings; Authorize and
        /// Void read row 0 of MERCHANT again for GATEWAY_CURR and MERCHANT_GTW, which is only
        /// possible when DefaultSettings loaded a merchant row online on the Icharge path.
        /// </summary>
        private DataSet ds = new DataSet();
        /// <summary>
        /// this is here to answer the question of when the credit card payment is made from the invoice form should it
        /// be assigned the CC fee like all other payments made from the invoice form. Payments made from the customer service form should 
        /// not have the fee assigned.
        /// </summary>
        public bool PayingInvoice = true;
        /// <summary>
        /// Returns the log id for the credit card charge
        /// </summary>
        public int LogID { get { return iLogId; } }
        /// <summary>
        /// Returns true if the gateway settings were loaded successfully
        /// </summary>
        public bool ValidCCSettings { get { return bValidSettings; } }
        /// <summary>
        /// Returns the type of the credit card that was charged
        /// </summary>
        public string CreditCardType { get { return strCCType; } }
        /// <summary>
        /// Returns the error message of the last transaction
        /// </summary>
        public string ErrorMessage { get { return strError; } }
        /// <summary>
        /// Identity of the header row written by the last WriteToLog call; stays 0 until a log has
        /// been written.
        /// </summary>
        private int iLogId;
        /// <summary>
        /// Connection used for the CCLOG, CCLOG_TMP and CCLOGI inserts and for the customer fee
        /// lookup; db_DATA below serves the gateway, merchant and card-code tables.
        /// </summary>
        private MelveZo.Database db_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
        private Database db_DATA = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, true);
        /// <summary>
        /// A structure with credit card charges which describes credit card invoice,amount and description
        /// </summary>
        public struct Invoice
        {
            /// <summary>
            /// Invoice number written into CCLOGI_INVC and, on the Icharge path, joined into the
            /// gateway's invoice field.
            /// </summary>
            public string invoice;
            /// <summary>
            /// Amount charged for this invoice; Authorize sums these into the transaction amount
            /// and Void negates them.
            /// </summary>
            public decimal amount;
            /// <summary>
            /// Fee portion of the amount; only the GlobalPayment path reads it, both to split the
            /// charge and as the logged fee, and Void's copies drop it back to 0.
            /// </summary>
            public decimal Fee;
            /// <summary>
            /// feeAmount defaults to 0, so two-argument construction produces an invoice with no
            /// fee.
            /// </summary>
            public Invoice(string InvoiceNumber, decimal ChargeAmount,decimal feeAmount = 0.00m)
            {
                invoice = InvoiceNumber;
                amount = ChargeAmount;
                Fee = feeAmount;
            }

        }
        /// <summary>
        /// This constructor of the TxCharge class uses the default credit card settings from the '<see cref="MelveZo.User"/>' company 
        /// code in the '<see cref="MelveZo.User"/>' class to initialize the gateway connection. This constructor is not to be used for performing
        /// refund transactions.
        /// </summary>
        public TxCharge()
        {
            // Exactly one of the two gateway objects is created, matching the path the whole
            // instance will use.
            if (_globalPayment)
            {
                _globalPaymentService = new TxGlobalPayment();
            }
            else
            {
                iCharge = new Icharge();
            }
            
            // txComp supplies the default gateway configuration id, the default merchant id and
            // the company country used when a card has no usable address.
            txComp = new TxCompany(User.strLoggedInCompanyCode);
            //set values from config/user settings
            
            bValidSettings = DefaultSettings();
            // Both strings start empty so callers reading them before any charge get "" rather
            // than null.
            strCCType = "";
            strError = "";
        }
        /// <summary>
        /// This constructor of the TxCharge class uses the merchant id and gateway config id to retrieve merchant settings
        /// from the datbase to initialize the gateway connection. This constructor can be used for performing refund
        /// transactions. To perform refund transactions the merchant information has to be extracted from the invoice being 
        /// voided, then credit card charges in the invoice can be refunded.
        /// </summary>
        /// <param name="merchantID">The merchant id assigned to the credit card transaction</param>
        /// <param name="gatewaycfgID">The gateway configuration id used for the credit card transaction</param>
        public TxCharge(int merchantID, int gatewaycfgID)
        {
            //default user settings
            if (_globalPayment)
            {
                _globalPaymentService = new TxGlobalPayment();
            }
            else
            {
                iCharge = new Icharge();
            }
            // The company is still loaded here because DefaultSettings and Authorize read its
            // country and may fall back to its ids.
            txComp = new TxCompany(User.strLoggedInCompanyCode);
            // A zero merchantID or gatewaycfgID falls back to the company's own merchant or
            // gateway configuration inside DefaultSettings.
            bValidSettings = DefaultSettings(merchantID, gatewaycfgID);
            strCCType = "";
            strError = "";
        }
        /// <summary>
        /// Passing zeros makes the overload below use the logged-in company's configured merchant
        /// and gateway configuration.
        /// </summary>
        private bool DefaultSettings()
        {
            return DefaultSettings(0, 0);
        }
        /// <summary>
        /// Loads the gateway settings for the instance's path and returns whether they are usable.
        /// On the Icharge path it reads GTWCFG, GTWSF and a MERCHANT row joined to GATEWAY, then
        /// applies credentials, gateway type, firewall, proxy, certificate, special fields and
        /// gateway URL to iCharge. It returns true only when a merchant row was found, or
        /// unconditionally when offline.
        /// </summary>
        private bool DefaultSettings(int merchantID, int gatewaycfgID)
        {
            bool bRet = false;
            // Offline mode skips every lookup and reports valid settings, so ds never gets a
            // MERCHANT table in this case.
            if (!User.OnLineStatus)
            {
                return true;
            }

            // The GlobalPayment check ignores merchantID and gatewaycfgID and does not configure
            // any object; it only verifies that the credentials exist.
            if (_globalPayment)
            {
                // Getting the settings from the GATEWAY table because the merchant table does not have the merchant key yet, it does not have a GlobalPayment config display so just photocopy old the settings from old gateway display (after naming it GlobalPayment).
                
                var gateway = db_DATA.GetDataView("SELECT TOP(1) GATEWAY_URL,MERCHANT_LOGIN,MERCHANT_PASS,MERCHANT_NAME FROM MERCHANT INNER JOIN GATEWAY ON MERCHANT_GTW = GATEWAY_CODE WHERE MERCHANT_GTW = 9999", "GATEWAY");

                // Settings count as valid only when a row exists and the login, the decoded
                // password and the merchant name are all non-blank.
                if (gateway.Count > 0 && !string.IsNullOrWhiteSpace(gateway[0]["MERCHANT_LOGIN"].ToString())
                    && !string.IsNullOrWhiteSpace(UserPassword.DecodeUserPassword(gateway[0]["MERCHANT_PASS"].ToString()))
                    && !string.IsNullOrWhiteSpace(gateway[0]["MERCHANT_NAME"].ToString()))
                {
                    bRet = true;
                }
                return bRet;
            }

            // Used further down to turn the stored certificate text into UTF-16 bytes for the
            // Certificate constructor.
            var oEncPN = new System.Text.UnicodeEncoding();

            // An explicit configuration id wins over the company's; GTWCFG and GTWSF are both read
            // for the same id so the special fields match the configuration.
            if (gatewaycfgID != 0)
            {
                ds = db_DATA.GetDataSet("SELECT * FROM GTWCFG WHERE GTWCFG_ID = " + gatewaycfgID, "GTWCFG");
                dtGTWSF = db_DATA.GetDataSet("SELECT * FROM GTWSF WHERE GTWSF_LINK=" + gatewaycfgID, "GTWSF").Tables["GTWSF"];
            }
            else
            {
                ds = db_DATA.GetDataSet("SELECT * FROM GTWCFG WHERE GTWCFG_ID = " + txComp.GtwConfigId.ToString(), "GTWCFG");
                dtGTWSF = db_DATA.GetDataSet("SELECT * FROM GTWSF WHERE GTWSF_LINK=" + txComp.GtwConfigId.ToString(), "GTWSF").Tables["GTWSF"];
            }
            // The MERCHANT table is added to the same DataSet as GTWCFG, so later code can reach
            // both through ds.
            if (merchantID != 0)
            {
                db_DATA.GetTableIntoDataSet(ref ds, "MERCHANT", "SELECT MERCHANT.*, GATEWAY_CURR, GATEWAY_URL, GATEWAY_APPROVE FROM MERCHANT INNER JOIN GATEWAY ON MERCHANT_GTW = GATEWAY_CODE WHERE MERCHANT_ID = " + merchantID);
            }
            else
            {
                db_DATA.GetTableIntoDataSet(ref ds, "MERCHANT", "SELECT MERCHANT.*, GATEWAY_CURR, GATEWAY_URL, GATEWAY_APPROVE FROM MERCHANT INNER JOIN GATEWAY ON MERCHANT_GTW = GATEWAY_CODE WHERE MERCHANT_ID = " + txComp.MerchantId);
            }
            // With no merchant row nothing below is applied and the method falls through to the
            // else branch, which returns false.
            if (ds.Tables["MERCHANT"].Rows.Count > 0)
            {
                iCharge.MerchantLogin = ds.Tables["MERCHANT"].Rows[0]["MERCHANT_LOGIN"].ToString();
                iCharge.MerchantPassword = UserPassword.DecodeUserPassword(ds.Tables["MERCHANT"].Rows[0]["MERCHANT_PASS"].ToString());
                // MERCHANT_GTW is cast straight to IchargeGateways; Authorize later compares the
                // same value as a plain integer to switch gateway-specific handling.
                iCharge.Gateway = (IchargeGateways)((int)ds.Tables["MERCHANT"].Rows[0]["MERCHANT_GTW"]);
                strApprovalCode = ds.Tables["MERCHANT"].Rows[0]["GATEWAY_APPROVE"].ToString();
                // The alias is sent only when the column holds text, so an empty alias leaves the
                // component's default untouched.
                if (ds.Tables["MERCHANT"].Rows[0]["MERCHANT_ALIAS"].ToString().Length > 0)
                {
                    iCharge.Config("MerchantAlias=" + ds.Tables["MERCHANT"].Rows[0]["MERCHANT_ALIAS"].ToString());
                }
                // The configuration row is optional; without it the else branch below applies
                // default firewall and proxy values.
                if (ds.Tables["GTWCFG"].Rows.Count > 0)
                {
                    // setup firewall properties and proxy properties if there are any
                    if (ds.Tables["GTWCFG"].Rows[0]["GTWCFG_FHOST"].ToString().Length > 0)
                    {
                        iCharge.Config("FirewallHost=" + ds.Tables["GTWCFG"].Rows[0]["GTWCFG_FHOST"].ToString());
                    }

                    if (ds.Tables["GTWCFG"].Rows[0]["GTWCFG_FPASS"].ToString().Length > 0)
                    {
                        iCharge.Config("FirewallPassword = " + UserPassword.DecodeUserPassword(ds.Tables["GTWCFG"].Rows[0]["GTWCFG_FPASS"].ToString()));
                    }
                    if (ds.Tables["GTWCFG"].Rows[0]["GTWCFG_FUSER"].ToString().Length > 0)
                    {
                        iCharge.Config("FirewallUser = " + ds.Tables["GTWCFG"].Rows[0]["GTWCFG_FUSER"].ToString());
                    }
                    // A null firewall type falls to the else branch, which sets the same values as
                    // the default case.
                    if (ds.Tables["GTWCFG"].Rows[0]["GTWCFG_FTYPE"] != System.DBNull.Value)
                    {
                        int ind = (int)ds.Tables["GTWCFG"].Rows[0]["GTWCFG_FTYPE"];
                        // Each stored type sets both port and type together, e.g. a stored 2 gives
                        // port 1080 and type 2; any value other than 1, 2 or 3 gives port 80 and
                        // type 0.
                        switch (ind)
                        {
                            case 1:
                                iCharge.Config("FirewallPort = 80");
                                iCharge.Config("FirewallType =1");
                                break;
                            case 2:
                                iCharge.Config("FirewallPort = 1080");
                                iCharge.Config("FirewallType =2");
                                break;
                            case 3:
                                iCharge.Config("FirewallPort = 1080");
                                iCharge.Config("FirewallType = 3");
                                break;                                                                                                
                            default:
                                iCharge.Config("FirewallPort = 80");
                                iCharge.Config("FirewallType = 0");
                                break;
                        }
                    }
                    else
                    {
                        iCharge.Config("FirewallPort = 80");
                        iCharge.Config("FirewallType = 0");
                    }

                    // A stored value is cast directly to ProxySSLTypes; only a null column falls
                    // back to psAutomatic.
                    if (ds.Tables["GTWCFG"].Rows[0]["GTWCFG_PSSL"] != System.DBNull.Value)
                    {
                        iCharge.Proxy.SSL = (ProxySSLTypes)((int)ds.Tables["GTWCFG"].Rows[0]["GTWCFG_PSSL"]);
                    }
                    else
                    {
                        iCharge.Proxy.SSL = ProxySSLTypes.psAutomatic;
                    }
                    // These four proxy values are sent even when their columns are empty, unlike
                    // the firewall values above, which are sent only when present.
                    iCharge.Config("ProxyAuthorization = " + ds.Tables["GTWCFG"].Rows[0]["GTWCFG_PAUT"].ToString());
                    iCharge.Config("ProxyPassword = " + UserPassword.DecodeUserPassword(ds.Tables["GTWCFG"].Rows[0]["GTWCFG_PPASS"].ToString()));
                    iCharge.Config("ProxyUser = " + ds.Tables["GTWCFG"].Rows[0]["GTWCFG_PUSER"].ToString());
                    iCharge.Config("ProxyServer = " + ds.Tables["GTWCFG"].Rows[0]["GTWCFG_PSERV"].ToString());
                    // A null port column falls back to 80.
                    if (ds.Tables["GTWCFG"].Rows[0]["GTWCFG_PPORT"] != System.DBNull.Value)
                    {
                        iCharge.Config("ProxyPort = " + (int)ds.Tables["GTWCFG"].Rows[0]["GTWCFG_PPORT"]);
                    }
                    else
                    {
                        iCharge.Config("ProxyPort = 80");
                    }

                    // setup certificate
                    string sData = ds.Tables["GTWCFG"].Rows[0]["GTWCFG_SSLCS"].ToString();

                    // The client certificate is configured only when certificate text is stored;
                    // otherwise the component keeps its certificate defaults.
                    if (!sData.Trim().Equals(""))
                    {
                        // The stored text becomes UTF-16 bytes, two bytes per character, before
                        // being handed to the Certificate constructor.
                        byte[] certificateData = oEncPN.GetBytes(sData);
                        // The store type defaults to the user store and is replaced by the stored
                        // value when GTWCFG_SSLCST is not null.
                        CertStoreTypes cst = CertStoreTypes.cstUser;
                        if (ds.Tables["GTWCFG"].Rows[0]["GTWCFG_SSLCST"] != System.DBNull.Value)
                        {
                            cst = (CertStoreTypes)((int)ds.Tables["GTWCFG"].Rows[0]["GTWCFG_SSLCST"]);
                        }
                        else
                        {
                            cst = CertStoreTypes.cstUser;
                        }
                        iCharge.SSLCert = new Certificate(cst, certificateData, ds.Tables["GTWCFG"].Rows[0]["GTWCFG_SSLCSP"].ToString(), ds.Tables["GTWCFG"].Rows[0]["GTWCFG_SSLCE"].ToString());
                        // The accepted server certificate and the subject come from their own
                        // columns and are set only inside this branch.
                        iCharge.SSLAcceptServerCert = new Certificate(ds.Tables["GTWCFG"].Rows[0]["GTWCFG_SSLASC"].ToString());
                        iCharge.SSLCert.Subject = ds.Tables["GTWCFG"].Rows[0]["GTWCFG_SSLCSB"].ToString();
                    }
                    string ver = iCharge.GetType().Assembly.FullName;
                    // setup special fields if there are any
                    if (dtGTWSF.Rows.Count > 0)
                    {
                        // Only rows with both a key and a value are applied. A null or empty
                        // GTWSF_CONFIG adds the pair as a special field. A GTWSF_CONFIG that trims
                        // to "1" sends "key=value" through Config. Any other GTWSF_CONFIG value
                        // applies the row in neither way.
                        foreach (DataRow row in dtGTWSF.Rows)
                        {
                            if (row["GTWSF_KEY"].ToString().Length > 0 && row["GTWSF_VALUE"].ToString().Length > 0)
                            {
                                if (row["GTWSF_CONFIG"] == DBNull.Value || row["GTWSF_CONFIG"].ToString().Length==0)
                                {
                                    iCharge.AddSpecialField(row["GTWSF_KEY"].ToString(), row["GTWSF_VALUE"].ToString());
                                }                                
                            }
                            if (row["GTWSF_KEY"].ToString().Length > 0 && row["GTWSF_VALUE"].ToString().Length > 0 && row["GTWSF_CONFIG"].ToString().Trim().ToUpper() == "1")
                            {
                                iCharge.Config(row["GTWSF_KEY"].ToString() + "=" + row["GTWSF_VALUE"].ToString());
                            }
                        }
                    }

                }
                else
                {
                    // Without a configuration row the firewall and proxy SSL values still get
                    // explicit defaults.
                    iCharge.Config("FirewallPort = 80");
                    iCharge.Config("FirewallType = 0");
                    iCharge.Proxy.SSL = ProxySSLTypes.psAutomatic;
                }

                // The gateway URL is overridden only when the joined GATEWAY row holds a non-blank
                // URL; otherwise the component's built-in URL for the selected gateway remains.
                if (ds.Tables["MERCHANT"].Rows[0]["GATEWAY_URL"].ToString().Trim().Length > 0)
                {
                    iCharge.GatewayURL = ds.Tables["MERCHANT"].Rows[0]["GATEWAY_URL"].ToString();
                }
                bRet = true;
            }
            else
            {
                // Marking the component with no gateway leaves bRet false, so ValidCCSettings
                // reports the failure.
                iCharge.Gateway = IchargeGateways.gwNoGateway;
            }

            // Applied whether or not a merchant row was found, after all other configuration.
            iCharge.Config("SSLEnabledProtocols=4032");
            return bRet;
        }

        /// <summary>
        /// Builds one SQL batch and runs it with ExecuteScalar. The batch inserts a header row into
        /// CCLOG, or CCLOG_TMP when tempRecord is set, captures its identity, adds one CCLOGI row
        /// per invoice for non-temporary records, and selects the identity back into iLogId. The
        /// offline branch writes fixed test-mode values. The online branch takes ids, codes and
        /// text from the GlobalPayment response or from iCharge.Response. A ticketId above 0 adds
        /// the _INVC column with the ticket id.
        /// </summary>
        private void WriteToLog(int iCust, int iSite,List<Invoice> lstrInvoice,decimal dAmount,int iId,bool bApproved, bool tempRecord, TxPaymentResponse response = null, int ticketId=0)
        {
            string strQuery = "";
            string strApprove = "1";
            // The table prefix drives every column name, so CCLOG and CCLOG_TMP must keep matching
            // column suffixes.
            string logTableName = tempRecord ? "CCLOG_TMP" : "CCLOG";
            // Offline records are always stored as approved, whatever bApproved says, because
            // strApprove keeps its initial "1" here.
            if (!User.OnLineStatus)
            {
                strQuery = "DECLARE @cclogID int\r\n";
                strQuery += @"INSERT INTO " + logTableName + " (" + logTableName + "_CUST, " + logTableName + "_SITE, " + logTableName + "_TDATE, " + logTableName + "_PDATE, " + logTableName + "_USER, " + logTableName + "_AMNT, " + logTableName + "_APPV, " + logTableName + "_TRANID, " + logTableName + "_ACODE, " + logTableName + "_RCODE, " + logTableName + "_RTEXT, " + logTableName + "_RTRANID, " + logTableName + "_CC02ID"+ (ticketId>0?","+ logTableName + "_INVC":"") + ")";

                // The transaction id is written empty, the approval code as six zeros, the
                // response code as 1 and the reference id as 0, with a fixed test-mode response
                // text.
                strQuery += "\r\nVALUES(" + iCust.ToString() + "," + iSite.ToString() + ",  GETDATE(), GETDATE(), '" + User.strUserId + "'," + dAmount.ToString() + ",'" + strApprove + "','','000000','1','(TESTMODE) This transaction has been approved.','0'," + iId.ToString() + (ticketId > 0 ? ",'" + ticketId +"'":"") + ");\r\n";
                strQuery += "SET @cclogID = SCOPE_IDENTITY(); ";
                // Temporary records get only the header row and no invoice lines.
                if (!tempRecord)
                {
                    // When PayingInvoice is true each line gets a processing fee; otherwise every
                    // line's fee is written as 0.00.
                    if (PayingInvoice)
                    {
                        // The site-level flag in cm04 overrides the customer-level flag in cm03,
                        // and a missing company rate becomes 0.00, which disables the fee below.
                        var custSite = db_COMP.GetDataView(@"
                        declare @cust int set @cust=" + iCust + @"
                        declare @site int set @site=" + iSite + @"
                        select isnull(cm04_applyccprocfee,cm03_applyccprocfee) as applyccprocfee, isnull(SY03_CCPROCFEERATE,0.00) as rate
                        from cm03
                        left outer join cm04 on cm04_cust=cm03_cust and cm04_site=@site
                        left outer join melteren_data.dbo.sy03 on sy03_code='" + User.strLoggedInCompanyCode + @"'
                        where cm03_cust=@cust", "x");

                        decimal ccfeerate = 0.00m;
                        bool applyccprocfee = false;

                        // On the Icharge path the flag and the rate come from the lookup; a null
                        // or blank column leaves the false or 0.00 default in place.
                        if (!_globalPayment && custSite != null && custSite.Count > 0)
                        {
                            if(custSite[0]["applyccprocfee"] != DBNull.Value && custSite[0]["applyccprocfee"].ToString() != "") applyccprocfee = Convert.ToBoolean(custSite[0]["applyccprocfee"]);
                            if(custSite[0]["rate"] != DBNull.Value && custSite[0]["rate"].ToString() != "") decimal.TryParse(custSite[0]["rate"].ToString(), out ccfeerate);
                        }

                        foreach (Invoice invoice in lstrInvoice)
                        {
                            decimal ccfeeamount = 0.00m;
                            if (!_globalPayment)
                            {
                                if (applyccprocfee && ccfeerate > 0.00m)
                                {
                                    // The fee is treated as already included in the amount and
                                    // backed out of it: with a 3 percent rate, 103.00 / 1.03 =
                                    // 100.00, so the fee is 3.00; with 2.5 percent, 50.00 / 1.025
                                    // rounds to 48.78, so the fee is 1.22.
                                    ccfeeamount = invoice.amount - Math.Round(invoice.amount / ((ccfeerate / 100.00m) + 1.00m), 2, MidpointRounding.AwayFromZero);
                                }

                            }
                            else
                            {
                                // On the GlobalPayment path the fee is the one supplied by the
                                // caller on each Invoice, not a computed rate.
                                ccfeeamount = invoice.Fee;
                            }

                            strQuery = strQuery + @"
                                INSERT INTO CCLOGI(CCLOGI_LINK, CCLOGI_INVC, CCLOGI_AMNT, CCLOGI_CCFEE) 
                                VALUES(@cclogID, '" + (invoice.invoice ?? "").Replace("'", "''") + @"', " + invoice.amount + @"," + ccfeeamount + @"); ";
                        }


                    }
                    else //is dispute handling charge... so no fee is assigned since we want the invoice to balance to zero after the dispute handling charge is made.
                    {
                        foreach (Invoice invoice in lstrInvoice)
                        {
                            strQuery = strQuery + @"
                                INSERT INTO CCLOGI(CCLOGI_LINK, CCLOGI_INVC, CCLOGI_AMNT, CCLOGI_CCFEE) 
                                VALUES(@cclogID, '" + (invoice.invoice ?? "").Replace("'", "''") + @"', " + invoice.amount + @",0.00); ";
                        }
                    }
                }

                // Returning the identity at the end lets ExecuteScalar hand it back for iLogId.
                strQuery = strQuery + " select @cclogID; ";

            }
            else
            {
                // Online, the stored approval flag follows the caller's bApproved.
                strApprove = bApproved ? "1" : "0";
                // Under GlobalPayment the response text is the error descriptions joined with " -
                // ", or empty when there are no errors or no response; the Icharge path uses the
                // component's response text.
                string sResponse = (_globalPayment
                    ? response != null && response.Errors.Any()
                        ? string.Join(" - ", response.Errors.Select(error => error.Description))
                        : ""
                    : iCharge.Response.Text);
                // The literal null is used unquoted, so a blank response text is stored as a SQL
                // NULL rather than an empty string.
                string sRTEXT = "null";
                if (!string.IsNullOrWhiteSpace(sResponse))
                {
                    sResponse = MelveZo.CommonUtility.CheckSingleQuotation(sResponse);
                    // The text is capped at 150 characters before it is quoted.
                    int iR = sResponse.Length > 150 ? 150 : sResponse.Length;
                    // If the cut leaves an odd number of trailing single quotes, one more
                    // character is dropped so the literal does not end on an unpaired quote; for
                    // example, a prefix ending in three quotes is shortened to end in two.
                    if ((iR - sResponse.Substring(0, iR).TrimEnd('\'').Length) % 2 == 1) iR--;
                    sRTEXT = "'" + sResponse.Substring(0, iR) + "'";
                }

                strQuery = "DECLARE @cclogID int\r\n";
                strQuery += @"INSERT INTO " + logTableName + " (" + logTableName + "_CUST, " + logTableName + "_SITE, " + logTableName + "_TDATE, " + logTableName + "_PDATE, " + logTableName + "_USER, " + logTableName + "_AMNT, " + logTableName + "_APPV, " + logTableName + "_TRANID, " + logTableName + "_ACODE, " + logTableName + "_RCODE, " + logTableName + "_RTEXT, " + logTableName + "_RTRANID, " + logTableName + "_CC02ID" + (ticketId > 0 ? "," + logTableName + "_INVC" : "") + ")";
                // Under GlobalPayment a missing response writes "-1" as both transaction id and
                // reference id, and the auth code is limited to its first 10 characters; on the
                // Icharge path the response values are written with quotes doubled.
                strQuery += "\r\nVALUES(" + iCust.ToString() + "," + iSite.ToString() + ",  GETDATE(), GETDATE(),'" + User.strUserId + "'," + dAmount.ToString() + ",'" + strApprove + "','"
                    + (_globalPayment ? (response == null ? "-1" : response.TransactionId) : (iCharge.TransactionId ?? "").Replace("'", "''")) + "',"//Tran id
                    + (_globalPayment ? (response == null || string.IsNullOrWhiteSpace(response.AuthCode) ? "null" : "'" + response.AuthCode.Substring(0, Math.Min(10, response.AuthCode.Length)).Replace("'", "''") + "'") : ("'" + (iCharge.Response.ApprovalCode ?? "").Replace("'", "''") + "'")) + "," //Approval Code
                    + (_globalPayment ? (response == null || string.IsNullOrWhiteSpace(response.IssuerResponseCode) ? "null" : "'" + response.IssuerResponseCode.Replace("'", "''") + "'") : ("'" + (iCharge.Response.Code ?? "").Replace("'", "''") + "'")) + "," //Response Code
                    + sRTEXT + ",'"//response text
                    + (_globalPayment ? (response == null ? "-1" : response.TransactionId) : (iCharge.Response.TransactionId ?? "").Replace("'", "''")) + "'"//Refid
                    + "," + iId.ToString() //credit card id
                    + (ticketId > 0 ? ",'" + ticketId + "'" : "") 
                    + "); \r\n";
                // SCOPE_IDENTITY returns the header row's id within this batch, so the CCLOGI rows
                // below link to it through @cclogID.
                strQuery += "SET @cclogID = SCOPE_IDENTITY(); ";
                if (!tempRecord)
                {
                    if (PayingInvoice)
                    {
                        // The same customer and site fee lookup as the offline branch, so online
                        // and offline logs compute fees the same way.
                        var custSite = db_COMP.GetDataView(@"
                        declare @cust int set @cust=" + iCust + @"
                        declare @site int set @site=" + iSite + @"
                        select isnull(cm04_applyccprocfee,cm03_applyccprocfee) as applyccprocfee, isnull(SY03_CCPROCFEERATE,0.00) as rate
                        from cm03
                        left outer join cm04 on cm04_cust=cm03_cust and cm04_site=@site
                        left outer join melteren_data.dbo.sy03 on sy03_code='" + User.strLoggedInCompanyCode + @"'
                        where cm03_cust=@cust", "x");

                        decimal ccfeerate = 0.00m;
                        bool applyccprocfee = false;

                        if (!_globalPayment && custSite != null && custSite.Count > 0)
                        {
                            if (custSite[0]["applyccprocfee"] != DBNull.Value && custSite[0]["applyccprocfee"].ToString() != "") applyccprocfee = Convert.ToBoolean(custSite[0]["applyccprocfee"]);
                            if (custSite[0]["rate"] != DBNull.Value && custSite[0]["rate"].ToString() != "") decimal.TryParse(custSite[0]["rate"].ToString(), out ccfeerate);
                        }

                        foreach (Invoice invoice in lstrInvoice)
                        {
                            decimal ccfeeamount = 0.00m;
                            if (!_globalPayment)
                            {
                                if (applyccprocfee && ccfeerate > 0.00m)
                                {
                                    // The same backing-out formula as the offline branch, e.g.
                                    // 103.00 at 3 percent gives a fee of 3.00.
                                    ccfeeamount = invoice.amount - Math.Round(invoice.amount / ((ccfeerate / 100.00m) + 1.00m), 2, MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                ccfeeamount = invoice.Fee;
                            }

                            strQuery = strQuery + @"
                            INSERT INTO CCLOGI(CCLOGI_LINK, CCLOGI_INVC, CCLOGI_AMNT, CCLOGI_CCFEE) 
                            VALUES(@cclogID, '" + (invoice.invoice ?? "").Replace("'", "''") + @"', " + invoice.amount + @"," + ccfeeamount + @"); ";
                        }
                    }
                    else //is dispute handling charge... so no fee is assigned since we want the invoice to balance to zero after the dispute handling charge is made.
                    {
                        foreach (Invoice invoice in lstrInvoice)
                        {
                            strQuery = strQuery + @"
                                INSERT INTO CCLOGI(CCLOGI_LINK, CCLOGI_INVC, CCLOGI_AMNT, CCLOGI_CCFEE) 
                                VALUES(@cclogID, '" + (invoice.invoice ?? "").Replace("'", "''") + @"', " + invoice.amount + @",0.00); ";
                        }
                    }
                }
                strQuery = strQuery + " select @cclogID; ";
            }

            // The batch ends with a select of the new id, which is parsed into iLogId and exposed
            // through LogID.
            iLogId = int.Parse(db_COMP.ExecuteScalar(strQuery).ToString());

        }
        /// <summary>
        /// This method performs a credit card pre-authorization
        /// </summary>
        /// <param name="strCardNumber">credit card number; a number between 13-16 digits</param>
        /// <param name="strType">three letter credit card type; for example VISA,MCD,etc...</param>
        /// <param name="iExpMonth">Expiration month of the credit card; a number between 1-12</param>
        /// <param name="iExpYear">Expiration year of the credit card</param>
        /// <returns>Returns true if the credit card is valid, else returns false</returns>
        public bool PreAuthorize(string strCardNumber, string strType, int iExpMonth, int iExpYear)
        {

            // PreAuthorize checks the number against the card type and then runs a local
            // Cardvalidator check; it does not send anything to the gateway.
            bool bRet;

            if (bValidSettings)
            {
                // Under GlobalPayment the card is accepted without any format or validator check.
                if (_globalPayment)
                {
                    return true;
                }

                // A number that fails the format rules is rejected before the validator runs.
                if (ValidateCreditCardNumberFormat(strType, strCardNumber))
                {
                    try
                    {
                        cardValidator = new Cardvalidator();
                        cardValidator.CardNumber = strCardNumber;
                        // Padding to two digits and parsing back leaves the value unchanged, e.g.
                        // 5 becomes "05" and then 5 again.
                        cardValidator.CardExpMonth = int.Parse(iExpMonth.ToString().PadLeft(2, '0'));
                        cardValidator.CardExpYear = int.Parse(iExpYear.ToString().PadLeft(2, '0'));
                        // An invalid card surfaces as an InPayException, which the catch below
                        // turns into false.
                        cardValidator.ValidateCard(); // credit card is valid
                        bRet = true;
                    }
                    catch (InPayException ex)
                    {
                        // The validator's message is shown only when User.MaxUsers is greater than
                        // 0; the result is false either way.
                        if (User.MaxUsers > 0) TxMessageDialog.Show("" + ex.Message, "Credit Card");
                        bRet = false;
                    }
                }
                else
                {
                    // The mismatch message is shown whatever User.MaxUsers holds, unlike the other
                    // messages in this class.
                    TxMessageDialog.Show("The credit card number does not match the card type. Please revise.",
                                         "Credit Card Processing");
                    return false;
                }
            }
            else
            {
                if (User.MaxUsers > 0) TxMessageDialog.Show("Invalid gateway configuration properties!", "Credit Card Processing");
                return false;
            }
            return bRet;

        }
        /// <summary>
        /// This method performs a credit card authorization using the customer and site for retrieving the credit card
        /// profile
        /// </summary>
        /// <param name="iCust">The unique id of the customer</param>
        /// <param name="iSite">The unique id of the customer site, which corresponed to the customer</param>
        /// <param name="lstrInvoice">A list with invoices and amounts to be charged to a credit card</param>
        /// <param name="strDescription">A string description of the charges on the credit card</param>
        /// <returns>Returns true if the charge was successful, else returns false</returns>
        public bool Authorize(int iCust, int iSite, List<Invoice> lstrInvoice, string strDescription)
        {
            // Loads the stored card for the customer and site, then charges it through the
            // overload that takes card info.
            TxCreditCardInfo txccInfo = TxCreditCardInfo.LoadCreditCardInfo(iCust, iSite);
            return Authorize(txccInfo, lstrInvoice, strDescription);
        }
        /// <summary>
        /// This method performs a credit charge using the customer and site for retrieving credit card profile, the
        /// method also places the authorization code in the parameter sAUthorizationCode
        /// </summary>
        /// <param name="iCust">The unique, numeric code of the customer</param>
        /// <param name="iSite">The unique, numeric code of the customer site to which the credit card belongs</param>
        /// <param name="lstrInvoice">A list of invoices and charges for the credit card</param>
        /// <param name="strDescription">A string description of the charges which appear on the credit card</param>
        /// <param name="sAuthorizationCode">A parameter that returns the authorization code of the credit card charge</param>
        /// <returns>Returns true if the charge was successful, else returns false</returns>
        public bool Authorize(int iCust, int iSite, List<Invoice> lstrInvoice, string strDescription, ref string sAuthorizationCode)
        {
            // Same lookup as the overload above, with the authorization code returned to the
            // caller.
            TxCreditCardInfo txccInfo = TxCreditCardInfo.LoadCreditCardInfo(iCust, iSite);
            return Authorize(txccInfo, lstrInvoice, strDescription, ref sAuthorizationCode);
        }
        /// <summary>
        /// This method performs a charge for a credit card, it does not return the authorization code of the credit card
        /// </summary>
        /// <param name="info">Loaded credit card information</param>
        /// <param name="lstrInvoice">A list of invoices and charges for the credit card</param>
        /// <param name="strDescription">A string description of the charges which appear on the credit card</param>
        /// <returns>Returns true if the charge was successful, else returns false</returns>
        public bool Authorize(TxCreditCardInfo info,List<Invoice> lstrInvoice,string strDescription)
        {
            // Discards the authorization code by passing a local string.
            string authCode = "";
            return Authorize(info, lstrInvoice, strDescription, ref authCode);
        }
        /// <summary>
        /// This method performs a charge for a credit card, the method also places the authorization code in the sAuthorizationCode param
        /// </summary>
        /// <param name="info">Loaded credit card information</param>
        /// <param name="lstrInvoice">A list of invoices and charges for the credit card</param>
        /// <param name="strDescription">A string description of the charges which appear on the credit card</param>
        /// <param name="sAuthorizationCode">A paramater which places the credit card authorization code in</param>
        /// <returns>Returns true if the charge was successful, else returns false</returns>
        public bool Authorize(TxCreditCardInfo info,List<Invoice> lstrInvoice,string strDescription, ref string sAuthorizationCode )
        {
            // Charges the sum of the invoice amounts to the card. Offline it logs an approved
            // test-mode record without contacting a gateway. Online it requires valid settings and
            // card info of type "C". GlobalPayment approval means a response with no errors.
            // Icharge approval means a non-blank, non-zero approval code and a response text free
            // of every decline keyword.
            bool bRet = false;
            decimal amount = 0.00m; 
            decimal feeAmount = 0.00m;
            // Both totals are summed across all invoices; an empty list gives 0.00 for each.
            foreach (Invoice item in lstrInvoice)
            {
                amount += item.amount;
                feeAmount += item.Fee;
            }

            // amt keeps the unscaled total, because amount may be multiplied into cents further
            // down while the log must record currency units.
            decimal amt = amount;
            // Offline mode approves without checking bValidSettings or the card type.
            if (!User.OnLineStatus)
            {
                bRet = true;
                strError = "Error Code:(TESTMODE) This transaction has been approved.";
                WriteToLog(info.Customer, info.Site, lstrInvoice, amt, info.ID, bRet, info.TempCardRecord);
                strCCType = info.CardType;

            }
            else
            {
                // check the settings and the credit card type
                if (bValidSettings && info != null && info.Type == "C")
                {

                    // GlobalPayment path: the charge is sent through the service and the result is
                    // judged by the error list alone.
                    if (_globalPayment)
                    {
                        TxPaymentResponse response = null;
                        try
                        {
                            
                            // The service receives the total without the fee, as an absolute
                            // value, plus the fee separately. The reference is the customer padded
                            // to six digits, a dash and the site padded to four, e.g. customer 42
                            // and site 7 give "000042-0007". Waiting on .Result blocks until the
                            // call completes.
                            response = _globalPaymentService.MakePaymentAsync(info.Token, (amount - feeAmount) < 0 ? 0-(amount-feeAmount) : (amount - feeAmount), info.Customer.ToString().PadLeft(6, '0') + "-" + info.Site.ToString().PadLeft(4, '0'), feeAmount).Result;
                        }
                        catch (Exception e)
                        {
                            if (User.MaxUsers > 0) TxMessageDialog.Show(e.Message, "Global Payment");
                        }

                        // A thrown exception leaves response null, so it is reported as a plain
                        // "Error"; otherwise every error code and description is joined into
                        // ErrorMessage.
                        if (response == null || response.Errors.Any())
                        {
                            strError = "Error";
                            if (response != null)
                            {
                                strError = "Error Code:(" + string.Join(", ", response.Errors.Select(error => error.Code)) + ") - " + string.Join(", ", response.Errors.Select(error => error.Description));
                            }
                            bRet = false;
                        }
                        else
                        {
                            strError = "";
                            bRet = true;
                        }
                        if (response != null)
                        {
                            // The auth code and transaction id are returned whenever a response
                            // exists, even when it carries errors.
                            sAuthorizationCode = response.AuthCode + " (TransactionID: " + response.TransactionId + ")";
                        }

                        // The response is passed to the log so the header row records its
                        // transaction id, auth code and issuer response code.
                        WriteToLog(info.Customer, info.Site, lstrInvoice, amt, info.ID, bRet, info.TempCardRecord, response);
                    }
                    else
                    {

                        // Icharge path: the card and customer details are copied onto the
                        // component before the sale.
                        strCCType = info.CardType;
                        iCharge.Card.CVVData = info.CVV2Data.ToString();
                        iCharge.Card.ExpMonth = int.Parse(info.ExpirationMonth.ToString().PadLeft(2, '0'));
                        iCharge.Card.ExpYear = int.Parse(info.ExpirationYear.ToString().PadLeft(2, '0'));
                        iCharge.Card.Number = info.CardNumber.ToString();
                        iCharge.Customer.Address = MelveZo.CommonUtility.RemoveDiacritics(info.Address);
                        iCharge.Customer.City = info.City;
                        iCharge.Customer.State = info.StateProvince;
                        iCharge.Customer.Zip = info.ZipPostalCode;
                        iCharge.Customer.FirstName = info.FirstName;
                        iCharge.Customer.LastName = info.LastName;
                        iCharge.Customer.FullName = info.FirstName + " " + info.LastName;
                        // For a cents currency the amount is multiplied by 100 and anything after
                        // the decimal point is cut off, e.g. 12.34 gives "1234.00" and then
                        // "1234"; a negative total is sent as its absolute value.
                        if (ds.Tables["MERCHANT"].Rows[0]["GATEWAY_CURR"].ToString() == "C")
                        {
                            amount = amount * 100; //Convert to cents
                            string strTmp = (amt >= 0) ? amount.ToString() : (0 - amount).ToString();
                            if (strTmp.IndexOf(".") > 0)
                                strTmp = strTmp.Substring(0, strTmp.IndexOf("."));
                            iCharge.TransactionAmount = strTmp;
                        }
                        else
                        {
                            // Non-cents currencies send the decimal amount as text, again without
                            // its sign.
                            iCharge.TransactionAmount = (amt >= 0) ? amount.ToString() : (0 - amount).ToString();
                        }
                        string strInvoice = "";
                        // Invoice numbers are joined with single spaces; the leading space is
                        // removed below, and an empty list leaves the string empty.
                        foreach (Invoice invoice in lstrInvoice)
                        {
                            strInvoice = strInvoice + " " + invoice.invoice;
                        }
                        if (strInvoice.Length > 0)
                        {
                            strInvoice = strInvoice.Substring(1);
                        }
                        // For gateway codes 2 and 13 no invoice number is set. For the rest it is
                        // the joined invoices plus the current long time with colons turned into
                        // dashes.
                        if ((int)iCharge.Gateway != 2 && (int)iCharge.Gateway != 13)
                        {
                            iCharge.InvoiceNumber = strInvoice + " " + DateTime.Now.ToLongTimeString().Replace(':', '-');
                        }
                        // For gateway code 23, an invoice number longer than 22 characters is cut
                        // to its first 21.
                        if ((int)iCharge.Gateway == 23 && iCharge.InvoiceNumber.Length > 22) iCharge.InvoiceNumber = iCharge.InvoiceNumber.Substring(0, 21);
                        iCharge.Customer.Email = info.Email;
                        if ((int)ds.Tables["MERCHANT"].Rows[0]["MERCHANT_GTW"] == 27)
                        {
                            // For gateway code 27 the country is sent as "840" or "124". The
                            // card's own country is used only when both country and address are
                            // present, where "USA" maps to "840" and anything else to "124";
                            // without them the company's country decides.
                            iCharge.Customer.Country = info.Country != null && info.Address != null && info.Address != ""
                                ? (info.Country.ToUpper() == "USA" ? "840" : "124")
                                : (txComp.CountryEnum == TxCompany.CompanyCountry.Canada ? "124" : "840");
                        }
                        else
                        {
                            // Other gateways get "US" or "CA" by the same rule.
                            iCharge.Customer.Country = info.Country != null && info.Address != null && info.Address != ""
                                ? (info.Country.ToUpper() == "USA" ? "US" : "CA")
                                : (txComp.CountryEnum == TxCompany.CompanyCountry.Canada ? "CA" : "US");
                        }
                        iCharge.Customer.Phone = info.PhoneNumber;
                        iCharge.TransactionDesc = strDescription;
                        // For gateway code 70 no customer id is sent. For the rest it is the
                        // customer padded to six digits followed by the site padded to four, e.g.
                        // 42 and 7 give "0000420007".
                        if ((int)iCharge.Gateway != 70) iCharge.Customer.Id = info.Customer.ToString().PadLeft(6, '0') + info.Site.ToString().PadLeft(4, '0');
                        try
                        {
                            // A failed Sale is shown as a message and logged and returned as
                            // declined; the response, which it did not set, is not read.
                            iCharge.Timeout = 300;
                            iCharge.Sale();
                        }
                        catch (Exception e)
                        {
                            if (User.MaxUsers > 0) TxMessageDialog.Show(e.Message);
                            strError = "Exception :" + e.Message;
                            WriteToLog(info.Customer, info.Site, lstrInvoice, amt, info.ID, false, info.TempCardRecord);
                            return false;
                        }
                         // ErrorMessage is filled from the response for both approved and declined
                         // sales.
                         strError = "Error Code:(" + iCharge.Response.Code + ") - " + iCharge.Response.Text + " " + iCharge.Response.Data.ToString();
                        string mismatch = "mismatch";
                        string declined = "declined";
                        string invalid = "invalid";
                        string violation = "violation";
                        string hold = "hold";
                        string bad = "bad";
                        string duplicate = "duplicate";
                        string retry = "retry";
                        string not = "not";
                        string error = "error";
                        string lost = "lost";
                        string Ovr = "Ovr";
                        string expired = "expired";
                        string inv = "inv";
                        string missing = "missing";
                        // The raw approval code is tested first; it is rewritten with the
                        // transaction id only after the decision.
                        sAuthorizationCode = iCharge.Response.ApprovalCode;
                        // The checks below decline on a blank approval code, a numeric approval
                        // code equal to zero, or a lower-cased response text containing any listed
                        // keyword. Keywords match as plain substrings, so a text containing a word
                        // such as "invoice" or "note" also declines through "inv" or "not". Only
                        // the else branch at the end approves.
                        if (sAuthorizationCode.Trim().Equals(""))
                        {
                            bRet = false;
                        }
                        else if (CommonUtility.IsNumeric(sAuthorizationCode.Trim()) && Convert.ToInt32(sAuthorizationCode.Trim()) == 0)
                        {
                            bRet = false;
                        }
                        else if (iCharge.Response.Text.Trim().ToLower().IndexOf(mismatch) >= 0)
                        {
                            bRet = false;
                        }
                        else if (iCharge.Response.Text.Trim().ToLower().IndexOf(declined) >= 0)
                        {
                            bRet = false;
                        }
                        else if (iCharge.Response.Text.Trim().ToLower().IndexOf(invalid) >= 0)
                        {
                            bRet = false;
                        }
                        else if (iCharge.Response.Text.Trim().ToLower().IndexOf(violation) >= 0)
                        {
                            bRet = false;
                        }
                        else if (iCharge.Response.Text.Trim().ToLower().IndexOf(hold) >= 0)
                        {
                            bRet = false;
                        }
                        else if (iCharge.Response.Text.Trim().ToLower().IndexOf(bad) >= 0)
                        {
                            bRet = false;
                        }
                        else if (iCharge.Response.Text.Trim().ToLower().IndexOf(duplicate) >= 0)
                        {
                            bRet = false;
                        }
                        else if (iCharge.Response.Text.Trim().ToLower().IndexOf(retry) >= 0)
                        {
                            bRet = false;
                        }
                        else if (iCharge.Response.Text.Trim().ToLower().IndexOf(not) >= 0)
                        {
                            bRet = false;
                        }
                        else if (iCharge.Response.Text.Trim().ToLower().IndexOf(error) >= 0)
                        {
                            bRet = false;
                        }
                        else if (iCharge.Response.Text.Trim().ToLower().IndexOf(lost) >= 0)
                        {
                            bRet = false;
                        }
                        else if (iCharge.Response.Text.Trim().ToLower().IndexOf(Ovr.ToLower()) >= 0)
                        {
                            // The response text is lower-cased before this search, so "Ovr" is
                            // lower-cased as well.
                            bRet = false;
                        }
                        else if (iCharge.Response.Text.Trim().ToLower().IndexOf(expired) >= 0)
                        {
                            bRet = false;
                        }
                        else if (iCharge.Response.Text.Trim().ToLower().IndexOf(inv) >= 0)
                        {
                            bRet = false;
                        }
                        else if (iCharge.Response.Text.Trim().ToLower().IndexOf(missing) >= 0)
                        {
                            bRet = false;
                        }
                        else if (sAuthorizationCode.Trim().ToUpper().Equals("EMPTY") ||
                                sAuthorizationCode.Trim().ToUpper().Equals("NULL"))
                        {             //Cybersource sends back a response of "empty" or "null" when the  
                            bRet = false;                             //field is blank (not returned).

                        }
                        else
                        {
                            bRet = true;
                        }
                        // The code handed back to the caller has the form "approval
                        // (TransactionID: id)" whether the sale was approved or declined.
                        sAuthorizationCode = iCharge.Response.ApprovalCode + " (TransactionID: " + iCharge.Response.TransactionId.ToString() + ")";

                        // The log records the unscaled amt, so a cents gateway still logs 12.34
                        // rather than 1234.
                        WriteToLog(info.Customer, info.Site, lstrInvoice, amt, info.ID, bRet, info.TempCardRecord);
                    }
                }
                else
                {
                    // Invalid settings or card info return false without writing a log row.
                    if (User.MaxUsers > 0) TxMessageDialog.Show("Invalid settings or invalid credit card information!", "Credit Card Processing");
                    return false;
                }
            }
            return bRet;
        }
        /// <summary>
        /// The method provides support for voiding credit card charges
        /// </summary>
        /// <param name="txCCI">Loaded credit card information to perform refund transaction on</param>
        /// <param name="strTransactionId">The transaction id of the charge to void</param>
        /// <param name="sAuthorizationCode">A parameter that returns the authorization code of the void</param>
        /// <param name="invoices">A list of invoice/amount pairs that were charged to the credit card</param>
        /// <param name="ticketId">The ticket the void belongs to, or 0</param>
        /// <returns>Returns true if the void was successful, else returns false</returns>
        public bool Void(TxCreditCardInfo txCCI, string strTransactionId, ref string sAuthorizationCode, List<TxCharge.Invoice> invoices, int ticketId)
        {
            // Voids with an amount of 0 for the given invoices and ticket.
            return Void(txCCI, 0, strTransactionId, ref sAuthorizationCode, invoices, ticketId);
        }
        /// <summary>
        /// Voids with an amount of 0, no invoice list and no ticket, so the log gets a single
        /// placeholder line.
        /// </summary>
        public bool Void(TxCreditCardInfo txCCI, string strTransactionId, ref string sAuthorizationCode)
        {
            return Void(txCCI, 0, strTransactionId, ref sAuthorizationCode);
        }
        /// <summary>
        /// Voids the given amount with no invoice list and no ticket.
        /// </summary>
        public bool Void(TxCreditCardInfo txCCI, decimal dAmount, string strTransactionId, ref string sAuthorizationCode)
        {
            return Void(txCCI, dAmount, strTransactionId, ref sAuthorizationCode, null, 0);
        }
        /// <summary>
        /// Reverses an earlier charge by its transaction id and logs the reversal as negative
        /// amounts. Under GlobalPayment the reversed amount comes from the response, and a reversal
        /// rejected only with error code 1028 is logged at 0 yet reported as success. On the
        /// Icharge path approval needs both a matching response code and the Approved flag.
        /// </summary>
        public bool Void(TxCreditCardInfo txCCI, decimal dAmount, string strTransactionId, ref string sAuthorizationCode, List<TxCharge.Invoice> invoices, int ticketId)
        {
            bool bRet = false;
            List<Invoice> lstrInvoice = new List<Invoice>();
            // With no invoice list, one placeholder invoice carries the negated amount so the log
            // still gets a line.
            if (invoices == null)
            {
                lstrInvoice.Add(new Invoice(" O A      ", -1 * dAmount));
            }
            else
            {
                // Each supplied invoice is copied with its amount negated; Fee is not copied, so
                // it becomes 0.
                lstrInvoice = new List<Invoice>(invoices.Select(invoice => new Invoice(invoice.invoice, -1 * invoice.amount)));
            }
            // Offline voids are logged as approved with the negated amount and never reach a
            // gateway.
            if (!User.OnLineStatus)
            {
                bRet = true;
                strError = "Error Code:(TESTMODE) This transaction has been approved.";
                WriteToLog(txCCI.Customer, txCCI.Site, lstrInvoice, -dAmount, txCCI.ID, bRet, txCCI.TempCardRecord);
                strCCType = txCCI.CardType;
            }
            else
            {
                // check the settings and the credit card type
                if (bValidSettings && txCCI != null && txCCI.Type == "C")
                {
                    // Captured before any cents scaling below, so the log receives the amount in
                    // currency units.
                    decimal voidAmount = dAmount;
                    
                    if (_globalPayment)
                    {
                        bool alreadyReversedCharge = false;
                        TxPaymentResponse response = null;
                        try
                        {
                            // int.Parse sits inside the try, so a non-numeric transaction id is
                            // caught here like a service failure and leaves response null.
                            response = _globalPaymentService.ReversePaymentAsync(int.Parse(strTransactionId)).Result;
                        }
                        catch (Exception e)
                        {
                            if (User.MaxUsers > 0) TxMessageDialog.Show(e.Message);
                        }

                        if (response == null || response.Errors.Any())
                        {
                            strError = "Error";
                            bRet = false;
                            if (response != null)
                            {
                                strError = "Error Code:(" + string.Join(", ", response.Errors.Select(error => error.Code)) + ") - " + string.Join(", ", response.Errors.Select(error => error.Description));
                                if (response.Errors.All(error => error.Code.Equals("1028"))) //Reversal amount exceeds original charge amount (probably already reversed)
                                {
                                    // The reversal is then logged at 0 and marked as not approved,
                                    // while the method still returns true further down.
                                    voidAmount = 0.00m;
                                    alreadyReversedCharge = true;
                                }

                            }
                        }
                        else
                        {
                            // On success the amount actually reversed comes from the response, so
                            // a call made with dAmount 0 still logs the real figure.
                            voidAmount = response.Amount;
                            // Only a single-line void is rewritten to the reversed amount; with
                            // several invoices the lines keep their negated input amounts.
                            if (lstrInvoice.Count == 1)
                            {
                                lstrInvoice = new List<Invoice> { new Invoice(lstrInvoice[0].invoice, -voidAmount) };
                            }
                            strError = "";
                            bRet = true;
                        }

                        if (response != null)
                        {
                            sAuthorizationCode = response.AuthCode + " (TransactionID: " + response.TransactionId + ")";
                        }
                        // The ticket id is passed only on this path, so it reaches the log only
                        // for GlobalPayment voids.
                        WriteToLog(txCCI.Customer, txCCI.Site, lstrInvoice, -voidAmount, txCCI.ID, bRet, txCCI.TempCardRecord, response, ticketId);
                        if (alreadyReversedCharge)
                        {
                            // Reported as success after logging, so callers treat an
                            // already-reversed charge as voided.
                            bRet = true;
                        }
                    }
                    else
                    {

                        // For a cents currency the amount is multiplied by 100 but not truncated,
                        // e.g. 12.34 is sent as "1234.00".
                        if (ds.Tables["MERCHANT"].Rows[0]["GATEWAY_CURR"].ToString() == "C")
                            dAmount = dAmount * 100; //Convert to cents
                        iCharge.TransactionAmount = dAmount.ToString();
                        iCharge.TransactionId = strTransactionId;
                        try
                        {
                            // The original transaction id is set on the component and also passed
                            // to the call.
                            iCharge.VoidTransaction(strTransactionId);
                        }
                        catch (Exception e)
                        {
                            if (User.MaxUsers > 0)
                                TxMessageDialog.Show("Exception :" + e.Message);
                            // A thrown exception returns false without setting ErrorMessage and
                            // without writing a log row.
                            return false;
                        }
                        strError = "Error Code:" + iCharge.Response.Code + " - " + iCharge.Response.Text + " " + iCharge.Response.Data.ToString();
                        // The response code must equal the merchant's GATEWAY_APPROVE code, and
                        // the component must also flag the response as approved.
                        if (iCharge.Response.Code.Trim() == strApprovalCode.Trim())
                        {
                            bRet = iCharge.Response.Approved;
                        }
                        else
                        {
                            bRet = false;
                        }
                        // Unlike Authorize, only the raw approval code is returned, without the
                        // transaction id.
                        sAuthorizationCode = iCharge.Response.ApprovalCode;

                        // Logs the negated amount captured before scaling, together with the
                        // negated invoice lines.
                        WriteToLog(txCCI.Customer, txCCI.Site, lstrInvoice, -voidAmount, txCCI.ID, bRet, txCCI.TempCardRecord);
                    }
                }
                else
                {
                    if (User.MaxUsers > 0) TxMessageDialog.Show("Invalid settings or invalid credit card information!", "Credit Card Processing");
                    return false;
                }
            }
            return bRet;
        }



        /// <summary>
        /// Checks to see if the number format entered match the credit card type.
        /// For example, if the credit card format that's entered is a '15' digit number
        /// but the credit type is VISA then the transaction will fail. VISA should have
        /// 13 or 16 digits. See section below
        /// </summary>
        /// <param name="type">Credit Card Type</param>
        /// <param name="number">Credit Card Number</param>
        /// <returns>true or false</returns>
        private bool ValidateCreditCardNumberFormat(string type, string number)
        {
            // Checks the card number against prefix and length rules chosen by the card type's
            // description in CCCODES. It returns true when verification is turned off or when the
            // description matches none of the known brands.
            bool bRet = false;

            // The type is upper-cased and trimmed before the lookup, so "visa " and "VISA" find
            // the same code.
            string sType = type.ToUpper().Trim();
            string sCCdesc = "";

            string cardNumber = number;

            // With format verification disabled in User settings, every number passes, digits or
            // not.
            if (!User.UseCreditCardFormatVerification)
            {
                return true;
            }

            // Any non-digit character, such as a space or dash, fails the number before the type
            // is looked up.
            if (!MelveZo.CommonUtility.IsAllDigits(cardNumber))
            {
                return bRet;
            }

            // Only codes of type 'C' are considered, and quotes in the type are doubled inside the
            // literal.
            string cardDesc = "SELECT * FROM CCCODES WHERE CCCODES_TYPE = 'C' AND CCCODES_CODE='" + sType.Replace("'", "''") + "'";

            var cardRows = db_DATA.GetDataView(cardDesc, "CCCODES");

            // An unknown type code fails the number; a known one is judged by its upper-cased
            // description.
            if (cardRows.Count > 0)
            {
                sCCdesc = cardRows[0]["CCCODES_DESC"].ToString().ToUpper().Trim();
            }
            else
            {
                return false;
            }


            #region Card Validation
            // The brand is found by substring, tested in this order, so a description containing
            // both "AMEX" and "VISA" is treated as American Express.
            if (sCCdesc.Contains("AMERICAN EXPRESS") || sCCdesc.Contains("AMEX"))
            {
                // 15 digits, all numbers, 34 or 37 prefix
                if ((cardNumber.StartsWith("34") || cardNumber.StartsWith("37")) && (cardNumber.Length == 15))
                {
                    bRet = true;
                }
            }
            else if (sCCdesc.Contains("DINERS CLUB"))
            {
                //14 all numbers, 36 or 300-305 prefix.
                //16 all numbers, 54 prefix.
                if (((cardNumber.StartsWith("300") || cardNumber.StartsWith("301") || cardNumber.StartsWith("302") ||
                     cardNumber.StartsWith("303") || cardNumber.StartsWith("304") || cardNumber.StartsWith("305") ||
                     cardNumber.StartsWith("36")) && (cardNumber.Length == 14)) ||
                     (cardNumber.StartsWith("54") && cardNumber.Length == 16))
                {
                    // Diners numbers pass at 14 digits with a 300 to 305 or 36 prefix, or at 16
                    // digits with a 54 prefix.
                    bRet = true;
                }
            }
            else if (sCCdesc.Contains("DISCOVER"))
            {
                //16 digit number all numbers, 6011 or 644-649 prefix or 65
                int prefix = -1;
                // The six-digit prefix is parsed only for numbers longer than six digits; shorter
                // ones keep -1, which fails the range test.
                if (cardNumber.Length > 6) prefix = int.Parse(cardNumber.Substring(0, 6));

                if ((cardNumber.StartsWith("6011") || cardNumber.StartsWith("644") || cardNumber.StartsWith("645") || cardNumber.StartsWith("646") ||
                     cardNumber.StartsWith("647") || cardNumber.StartsWith("648") || cardNumber.StartsWith("649") || cardNumber.StartsWith("65") ||
                     (prefix >= 622126 && prefix <= 622925)) && cardNumber.Length == 16)
                {
                    // Besides the listed prefixes, a 16-digit number whose first six digits fall
                    // between 622126 and 622925 inclusive passes, e.g. 622500.
                    bRet = true;
                }
            }
            else if (sCCdesc.Contains("JCB"))
            {
                //16 digit all numbers, 3528-3589 prefix
                int prefix = -1;
                // The four-digit prefix is parsed only for numbers longer than four digits;
                // otherwise -1 fails the 3528 to 3589 range.
                if (cardNumber.Length > 4) prefix = int.Parse(cardNumber.Substring(0, 4));

                if (prefix >= 3528 && prefix <= 3589 && cardNumber.Length == 16)
                {
                    bRet = true;
                }
            }
            else if (sCCdesc.Contains("MASTERCARD"))
            {
                // 16 all numbers, 51-55 or 22-27 prefix
                // Starting July 2017, BIN range can go up to 2221-2720 instead of just 22-27
                if ((cardNumber.StartsWith("51") || cardNumber.StartsWith("52") || cardNumber.StartsWith("53") || cardNumber.StartsWith("54") || cardNumber.StartsWith("55") ||
                    cardNumber.StartsWith("22") || cardNumber.StartsWith("23") || cardNumber.StartsWith("24") || cardNumber.StartsWith("25") || cardNumber.StartsWith("26") || cardNumber.StartsWith("27")) && (cardNumber.Length >= 16 && cardNumber.Length <= 19))
                {
                    // Mastercard passes on any of the listed two-digit prefixes with a length from
                    // 16 to 19 digits.
                    bRet = true;
                }
            }
            else if (sCCdesc.Contains("VISA") || sCCdesc.Contains("DELTA"))
            {
                //visa card numbers
                //13 or 16 all numbers, prefix 4
                // Delta is Visa Debit
                if ((cardNumber.StartsWith("4")) && ((cardNumber.Length >= 13) && (cardNumber.Length <= 16)))
                {
                    // Any number from 13 to 16 digits starting with 4 passes, including 14 and 15
                    // digits.
                    bRet = true;
                }
            }
            else
            {
                // do not know how to validate this yet.
                bRet = true;
            }


            #endregion

            // bRet stays false when a known brand's prefix or length rule did not match.
            return bRet;
        }

    }
}
