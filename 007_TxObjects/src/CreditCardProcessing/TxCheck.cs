using System.Linq;

namespace TxObjects.CreditCardProcessing
{
    public class TxCheck
    {
        nsoftware.InPay.Echeck iCheck;
        TxObjects.CreditCardProcessing.GlobalPayment.TxGlobalPayment _globalPaymentService;
        System.Data.DataTable dtGTWSF;
        bool bValidSettings;
        TxCompany txComp;
        string strCCType, strError, strApprovalCode;
        int iLogId;

        public int LogID { get { return iLogId; } }

        public bool ValidCCSettings { get { return bValidSettings; } }
        public string CreditCardType { get { return strCCType; } }
        public string ErrorMessage { get { return strError; } }
        private bool _globalPayment = new TxCompany(true, true).GatewayId == (int)TxGateWay.GlobalPayment;
        private System.Data.DataSet ds = new System.Data.DataSet();
        private MelveZo.Database db_COMP = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true);
        private MelveZo.Database db_DATA = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_DATA, true);
        public TxCheck()
        {
            if (_globalPayment)
            {
                _globalPaymentService = new TxObjects.CreditCardProcessing.GlobalPayment.TxGlobalPayment();
            }
            else
            {
                iCheck = new nsoftware.InPay.Echeck();
            }
            txComp = new TxCompany(MelveZo.User.strLoggedInCompanyCode);
            bValidSettings = DefaultSettings();
            strCCType = "";
            strError = "";
        }
        public struct Invoice
        {
            public string invoice;
            public decimal amount;
            public decimal Fee;
            public Invoice(string InvoiceNumber, decimal ChargeAmount, decimal feeAmount = 0.00M)
            {
                invoice = InvoiceNumber;
                amount = ChargeAmount;
                Fee = feeAmount;
            }
        }
        bool DefaultSettings()
        {
            bool bSuccess = false;
            if (!MelveZo.User.OnLineStatus)
            {
                return true;
            }
            if (_globalPayment)
            {
                System.Data.DataView dvGlobal = db_DATA.GetDataView(@"SELECT TOP(1) GATEWAY_URL,MERCHANT_LOGIN,MERCHANT_PASS,MERCHANT_NAME FROM MERCHANT INNER JOIN GATEWAY ON MERCHANT_GTW = GATEWAY_CODE WHERE MERCHANT_GTW = 9999", "GATEWAY");
                if (dvGlobal.Count > 0 && !string.IsNullOrWhiteSpace(dvGlobal[0]["MERCHANT_LOGIN"].ToString()) && !string.IsNullOrWhiteSpace(TxObjects.Cryptography.UserPassword.DecodeUserPassword(dvGlobal[0]["MERCHANT_PASS"].ToString()))
                    && !string.IsNullOrWhiteSpace(dvGlobal[0]["MERCHANT_NAME"].ToString()))
                {
                    bSuccess = true;
                }
                return bSuccess;
            }
            System.Text.UnicodeEncoding encoding = new System.Text.UnicodeEncoding();
            ds = db_DATA.GetDataSet("SELECT * FROM GTWCFG WHERE GTWCFG_ID = " + txComp.GtwConfigId.ToString(), "GTWCFG");
            dtGTWSF = db_DATA.GetDataSet("SELECT * FROM GTWSF WHERE GTWSF_LINK=" + txComp.GtwConfigId.ToString(), "GTWSF").Tables["GTWSF"];
            db_DATA.GetTableIntoDataSet(ref ds, "MERCHANT", "SELECT MERCHANT.*, GATEWAY_CURR, GATEWAY_URL, GATEWAY_APPROVE FROM MERCHANT INNER JOIN GATEWAY ON MERCHANT_GTW = GATEWAY_CODE WHERE MERCHANT_ID = " + txComp.MerchantId);
            if (ds.Tables["MERCHANT"].Rows.Count > 0)
            {
                iCheck.MerchantLogin = ds.Tables["MERCHANT"].Rows[0]["MERCHANT_LOGIN"].ToString();
                iCheck.MerchantPassword = TxObjects.Cryptography.UserPassword.DecodeUserPassword(ds.Tables["MERCHANT"].Rows[0]["MERCHANT_PASS"].ToString());
                switch ((int)ds.Tables["MERCHANT"].Rows[0]["MERCHANT_GTW"])
                {
                    default:
                        try
                        {
                            iCheck.Gateway = (nsoftware.InPay.EcheckGateways)(int)ds.Tables["MERCHANT"].Rows[0]["MERCHANT_GTW"];
                        }
                        catch (System.Exception)
                        {
                            return false;
                        }
                        break;
                }
                strApprovalCode = ds.Tables["MERCHANT"].Rows[0]["GATEWAY_APPROVE"].ToString();
                if (ds.Tables["GTWCFG"].Rows.Count > 0)
                {
                    if (ds.Tables["GTWCFG"].Rows[0]["GTWCFG_FHOST"].ToString().Length > 0)
                    {
                        iCheck.Config("FirewallHost=" + ds.Tables["GTWCFG"].Rows[0]["GTWCFG_FHOST"].ToString());
                    }
                    if (ds.Tables["GTWCFG"].Rows[0]["GTWCFG_FPASS"].ToString().Length > 0)
                    {
                        iCheck.Config("FirewallPassword =" + TxObjects.Cryptography.UserPassword.DecodeUserPassword(ds.Tables["GTWCFG"].Rows[0]["GTWCFG_FPASS"].ToString()));
                    }
                    if (ds.Tables["GTWCFG"].Rows[0]["GTWCFG_FUSER"].ToString().Length > 0)
                    {
                        iCheck.Config("FirewallUser =" + ds.Tables["GTWCFG"].Rows[0]["GTWCFG_FUSER"].ToString());
                    }
                    if (ds.Tables["GTWCFG"].Rows[0]["GTWCFG_FTYPE"] != System.DBNull.Value)
                    {
                        int iType = (int)ds.Tables["GTWCFG"].Rows[0]["GTWCFG_FTYPE"];
                        switch (iType)
                        {
                            case 1:
                                iCheck.Config("FirewallPort = 80");
                                iCheck.Config("FirewallType =1");
                                break;
                            case 2:
                                iCheck.Config("FirewallPort = 1080");
                                iCheck.Config("FirewallType = 2");
                                break;
                            case 3:
                                iCheck.Config("FirewallPort = 1080");
                                iCheck.Config("FirewallType = 3");
                                break;
                            default:
                                iCheck.Config("FirewallPort = 80");
                                iCheck.Config("FirewallType = 0");
                                break;
                        }
                    }
                    else
                    {
                        iCheck.Config("FirewallPort = 80");
                        iCheck.Config("FirewallType = 0");
                    }
                    if (ds.Tables["GTWCFG"].Rows[0]["GTWCFG_PSSL"] != System.DBNull.Value)
                    {
                        iCheck.Proxy.SSL = (nsoftware.InPay.ProxySSLTypes)(int)ds.Tables["GTWCFG"].Rows[0]["GTWCFG_PSSL"];
                    }
                    else
                    {
                        iCheck.Proxy.SSL = nsoftware.InPay.ProxySSLTypes.psAutomatic;
                    }
                    iCheck.Config("ProxyAuthorization =" + ds.Tables["GTWCFG"].Rows[0]["GTWCFG_PAUT"].ToString());
                    iCheck.Config("ProxyPassword = " + TxObjects.Cryptography.UserPassword.DecodeUserPassword(ds.Tables["GTWCFG"].Rows[0]["GTWCFG_PPASS"].ToString()));
                    iCheck.Config("ProxyUser = " + ds.Tables["GTWCFG"].Rows[0]["GTWCFG_PUSER"].ToString());
                    iCheck.Config("ProxyServer = " + ds.Tables["GTWCFG"].Rows[0]["GTWCFG_PSERV"].ToString());
                    if (ds.Tables["GTWCFG"].Rows[0]["GTWCFG_PPORT"] != System.DBNull.Value)
                    {
                        iCheck.Config("ProxyPort = " + (int)ds.Tables["GTWCFG"].Rows[0]["GTWCFG_PPORT"]);
                    }
                    else
                    {
                        iCheck.Config("ProxyPort = 80");
                    }
                    string myCertData = ds.Tables["GTWCFG"].Rows[0]["GTWCFG_SSLCS"].ToString();
                    if (!myCertData.Trim().Equals(""))
                    {
                        byte[] myCertBuffer = encoding.GetBytes(myCertData);
                        nsoftware.InPay.CertStoreTypes myCStore = nsoftware.InPay.CertStoreTypes.cstUser;
                        if (ds.Tables["GTWCFG"].Rows[0]["GTWCFG_SSLCST"] != System.DBNull.Value)
                        {
                            myCStore = (nsoftware.InPay.CertStoreTypes)(int)ds.Tables["GTWCFG"].Rows[0]["GTWCFG_SSLCST"];
                        }
                        else
                        {
                            myCStore = nsoftware.InPay.CertStoreTypes.cstUser;
                        }
                        iCheck.SSLCert = new nsoftware.InPay.Certificate(myCStore, myCertBuffer, ds.Tables["GTWCFG"].Rows[0]["GTWCFG_SSLCSP"].ToString(), ds.Tables["GTWCFG"].Rows[0]["GTWCFG_SSLCE"].ToString());
                        iCheck.SSLAcceptServerCert = new nsoftware.InPay.Certificate(ds.Tables["GTWCFG"].Rows[0]["GTWCFG_SSLASC"].ToString());
                        iCheck.SSLCert.Subject = ds.Tables["GTWCFG"].Rows[0]["GTWCFG_SSLCSB"].ToString();
                    }
                    if (dtGTWSF.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow dr in dtGTWSF.Rows)
                        {
                            if (dr["GTWSF_KEY"].ToString().Length > 0 && dr["GTWSF_VALUE"].ToString().Length > 0)
                            {
                                if (dr["GTWSF_CONFIG"] == System.DBNull.Value || dr["GTWSF_CONFIG"].ToString() == "")
                                {
                                    iCheck.AddSpecialField(dr["GTWSF_KEY"].ToString(), dr["GTWSF_VALUE"].ToString());
                                }
                            }
                            if (dr["GTWSF_KEY"].ToString().Length > 0 && dr["GTWSF_VALUE"].ToString().Length > 0 && dr["GTWSF_CONFIG"].ToString().Trim().ToUpper() == "1")
                            {
                                iCheck.Config(dr["GTWSF_KEY"].ToString() + "=" + dr["GTWSF_VALUE"].ToString());
                            }
                        }
                    }
                }
                else
                {
                    //No firewall
                    iCheck.Config("FirewallPort = 80");
                    iCheck.Config("FirewallType = 0");
                    iCheck.Proxy.SSL = nsoftware.InPay.ProxySSLTypes.psAutomatic;
                }
                if (ds.Tables["MERCHANT"].Rows[0]["GATEWAY_URL"].ToString().Trim().Length > 0)
                {
                    iCheck.GatewayURL = ds.Tables["MERCHANT"].Rows[0]["GATEWAY_URL"].ToString();
                }
                bSuccess = true;
            }
            else
            {
                iCheck.Gateway = nsoftware.InPay.EcheckGateways.geNone;
            }
            iCheck.Config("SSLEnabledProtocols=4032");
            return bSuccess;
        }
        void WriteToLog(int iCust, int iSite, System.Collections.Generic.List<Invoice> Invoices, decimal dAmount, int iId, bool bApproved, TxObjects.CreditCardProcessing.Common.TxPaymentResponse response = null, int ticketId = 0)
        {
            string strQuery = "";
            string strApproved = "1";
            if (!MelveZo.User.OnLineStatus)
            {
                strQuery = "DECLARE @cclogID int\r\n" +
                "INSERT INTO CCLOG (CCLOG_CUST, CCLOG_SITE, CCLOG_TDATE, CCLOG_PDATE, CCLOG_USER, CCLOG_AMNT, CCLOG_APPV, CCLOG_TRANID, CCLOG_ACODE, CCLOG_RCODE, CCLOG_RTEXT, CCLOG_RTRANID, CCLOG_CC02ID" + (ticketId > 0 ? ",CCLOG_INVC" : "") + ") VALUES(" +
                    iCust.ToString() + "," + iSite.ToString() + ", GETDATE(), GETDATE(),'" + SqlText(MelveZo.User.strUserId) + "'," + dAmount.ToString() + ",'" + strApproved + "','','000000','1','(TESTMODE) This transaction has been approved.','0'," + iId.ToString() + (ticketId > 0 ? ",'" + ticketId + "'" : "") + ");\r\n" +
                    "SET @cclogID = SCOPE_IDENTITY(); ";
                foreach (Invoice I in Invoices)
                {
                    strQuery += "\r\nINSERT INTO CCLOGI(CCLOGI_LINK, CCLOGI_INVC, CCLOGI_AMNT, CCLOGI_CCFEE) VALUES(@cclogID, '" + SqlText(I.invoice) + "', " + I.amount.ToString() + ", " + I.Fee.ToString() + "); ";
                }
                strQuery += " select @cclogID; ";
            }
            else
            {
                strApproved = bApproved ? "1" : "0";
                string iceMessage = _globalPayment ? (response != null && response.Errors.Any() ? string.Join(" - ", response.Errors.Select(error => error.Description)) : "") : iCheck.Response.Text;
                iceMessage = MelveZo.CommonUtility.CheckSingleQuotation(iceMessage);
                string RtextString = "null";
                if (!string.IsNullOrWhiteSpace(iceMessage))
                {
                    iceMessage = MelveZo.CommonUtility.CheckSingleQuotation(iceMessage);
                    var textLength = iceMessage.Length > 150 ? 150 : iceMessage.Length;
                    if ((textLength - iceMessage.Substring(0, textLength).TrimEnd('\'').Length) % 2 == 1) textLength--;
                    RtextString = ("'" + iceMessage.Substring(0, textLength) + "'");
                }
                strQuery = "DECLARE @cclogID int\r\n" +
                @"                INSERT INTO CCLOG (CCLOG_CUST, CCLOG_SITE, CCLOG_TDATE, CCLOG_PDATE, CCLOG_USER, CCLOG_AMNT, CCLOG_APPV, CCLOG_TRANID, CCLOG_ACODE, CCLOG_RCODE, CCLOG_RTEXT, CCLOG_RTRANID, CCLOG_CC02ID" + (ticketId > 0 ? ",CCLOG_INVC" : "") + ") VALUES(" +
                    iCust.ToString() + "," + iSite.ToString() + ", GETDATE(), GETDATE(),'" + SqlText(MelveZo.User.strUserId) + "'," + dAmount.ToString() + ",'" + strApproved + "','Preauthorized Payment'," +
                    (_globalPayment ? (response == null || string.IsNullOrWhiteSpace(response.AuthCode) ? "null" : "'" + response.AuthCode.Replace("'", "''") + "'") : "'" + SqlText(iCheck.Response.ApprovalCode) + "'") + "," +
                    (_globalPayment ? (response == null || string.IsNullOrWhiteSpace(response.IssuerResponseCode) ? "null" : "'" + response.IssuerResponseCode.Replace("'", "''") + "'") : "'" + SqlText(iCheck.Response.Code) + "'") + "," +
                    RtextString + ",'" + (_globalPayment ? (response == null ? "-1" : response.TransactionId) : SqlText(iCheck.Response.TransactionId)) + "'," + iId.ToString() + (ticketId > 0 ? ",'" + ticketId + "'" : "") + ");\r\n" +
                    "SET @cclogID = SCOPE_IDENTITY(); ";
                foreach (Invoice I in Invoices)
                {
                    strQuery += "\r\nINSERT INTO CCLOGI(CCLOGI_LINK, CCLOGI_INVC, CCLOGI_AMNT,CCLOGI_CCFEE) VALUES(@cclogID, '" + SqlText(I.invoice) + "', " + I.amount.ToString() + "," + I.Fee.ToString() + "); ";
                }
                strQuery += " select @cclogID; ";
            }
            iLogId = int.Parse(db_COMP.ExecuteScalar(strQuery).ToString());
        }

        static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        public bool Authorize(int iCust, int iSite, string strInvoice, string strDescription, decimal dAmount, ref string sAuthenticationCode, decimal fee = 0.00M)
        {
            System.Collections.Generic.List<Invoice> Invoices = new System.Collections.Generic.List<TxCheck.Invoice>();
            Invoices.Add(new Invoice(strInvoice, dAmount, fee));
            return Authorize(iCust, iSite, Invoices, strDescription, ref sAuthenticationCode);
        }
        public bool Authorize(int iCust, int iSite, System.Collections.Generic.List<Invoice> Invoices, string strDescription, ref string sAuthenticationCode)
        {
            bool bSuccess = false;
            decimal dAmount = 0.00M;
            decimal feeAmount = 0.00M;
            foreach (Invoice I in Invoices)
            {
                dAmount += I.amount;
                feeAmount += I.Fee;
            }
            decimal dLogAmount = dAmount;

            TxCreditCardInfo info = TxCreditCardInfo.LoadCreditCardInfo(iCust, iSite);
            if (!MelveZo.User.OnLineStatus)
            {
                bSuccess = true;
                strError = "Error Code:(TESTMODE) This transaction has been approved.";
                WriteToLog(iCust, iSite, Invoices, dLogAmount, info.ID, bSuccess);
                strCCType = info.CardType;
            }
            else if (bValidSettings && info != null && info.Type == "D")
            {
                if (_globalPayment)
                {
                    TxObjects.CreditCardProcessing.Common.TxPaymentResponse paymentResponse = null;
                    try
                    {
                        paymentResponse = _globalPaymentService.MakePaymentAsync(info.Token,
                            dAmount - feeAmount < 0 ? 0 - (dAmount - feeAmount) : dAmount - feeAmount,
                            $"{iCust.ToString().PadLeft(6, '0')}-{iSite.ToString().PadLeft(4, '0')}",
                            feeAmount).Result;
                    }
                    catch (System.Exception e)
                    {
                        if (MelveZo.User.MaxUsers > 0) { MelveZo.MessageDialogs.TxMessageDialog.Show(e.Message); }
                    }
                    if (paymentResponse == null || paymentResponse.Errors.Any())
                    {
                        strError = "Error";
                        if (paymentResponse != null)
                        {
                            strError = "Error Code:(" + string.Join(", ", paymentResponse.Errors.Select(error => error.Code)) + ") - " + string.Join(", ", paymentResponse.Errors.Select(error => error.Description));
                        }
                        bSuccess = false;
                    }
                    else
                    {
                        strError = "";
                        bSuccess = true;
                    }
                    if (paymentResponse != null)
                    {
                        sAuthenticationCode = $"{paymentResponse.AuthCode} (TransactionID: {paymentResponse.TransactionId})";
                    }
                    WriteToLog(iCust, iSite, Invoices, dLogAmount, info.ID, bSuccess, paymentResponse);
                }
                else
                {
                    strCCType = info.CardType;
                    iCheck.Bank.Name = info.BankName;
                    if (info.LastName.Trim() == "")
                    {
                        info.LastName = info.FirstName;
                    }
                    iCheck.Bank.AccountHolderName = info.LastName + ", " + info.FirstName;
                    if (iCheck.Bank.AccountHolderName == ", ")
                    {
                        iCheck.Bank.AccountHolderName = "";
                    }
                    if (iCheck.Bank.AccountHolderName == "" && iCheck.Gateway.Equals(nsoftware.InPay.EcheckGateways.geBluePay))
                    {
                        System.Data.DataView dvHolder = db_COMP.GetDataView("select cm03_name as holdername from cm03 where cm03_cust=" + info.Customer + " union select cm04_name as holdername from cm04 where cm04_cust=" + info.Customer + " and cm04_site=" + info.Site, "holder");
                        iCheck.Bank.AccountHolderName = dvHolder[0]["holdername"].ToString();
                    }
                    iCheck.Bank.AccountNumber = info.CardNumber;
                    iCheck.Bank.RoutingNumber = info.BankRoutingNumber;
                    iCheck.Bank.AccountType = (nsoftware.InPay.AccountTypes)int.Parse(info.BankAccountType);
                    iCheck.Customer.Address = MelveZo.CommonUtility.RemoveDiacritics(info.Address);
                    iCheck.Customer.City = info.City;
                    iCheck.Customer.State = info.StateProvince;
                    iCheck.Customer.Zip = info.ZipPostalCode;
                    iCheck.Customer.FirstName = info.FirstName;
                    iCheck.Customer.LastName = info.LastName;
                    iCheck.Customer.FullName = info.FirstName + " " + info.LastName;
                    iCheck.LicenseDOB = info.DateOfBirth;
                    iCheck.LicenseNumber = info.DriverLicense;
                    iCheck.LicenseState = info.DriverProvince;
                    if (ds.Tables["MERCHANT"].Rows[0]["GATEWAY_CURR"].ToString() == "C")
                    {
                        dAmount *= 100;
                        string strAmount = dAmount < 0 ? (0 - dAmount).ToString() : dAmount.ToString();
                        if (strAmount.IndexOf(".") > 0)
                            strAmount = strAmount.Substring(0, strAmount.IndexOf("."));
                        iCheck.TransactionAmount = strAmount;
                    }
                    else
                    {
                        iCheck.TransactionAmount = dAmount < 0 ? (0 - dAmount).ToString() : dAmount.ToString();
                    }
                    string invoicesString = "";
                    foreach (Invoice I in Invoices)
                    {
                        invoicesString += "," + I.invoice;
                    }
                    if (invoicesString.Length > 0)
                        invoicesString = invoicesString.Substring(1);
                    if (iCheck.Gateway.GetHashCode() != 2 && iCheck.Gateway.GetHashCode() != 13) //Chase and Network Merchant services limit 20 characters
                    {
                        iCheck.InvoiceNumber = invoicesString + " " + System.DateTime.Now.ToLongTimeString().Replace(':', '-');
                    }
                    if (iCheck.Gateway.GetHashCode() == 23 && iCheck.InvoiceNumber.Length > 22)//Auth net limited to 22 characters
                    {
                        iCheck.InvoiceNumber = iCheck.InvoiceNumber.Substring(0, 21);
                    }
                    iCheck.Customer.Email = info.Email;
                    //US = 840 canada = 124
                    if ((int)ds.Tables["MERCHANT"].Rows[0]["MERCHANT_GTW"] == 27)
                    {
                        iCheck.Customer.Country = (info.Country != null ? (info.Country.ToUpper() == "USA" ? "840" : "124") : (txComp.CountryEnum == TxCompany.CompanyCountry.Canada ? "124" : "840"));
                    }
                    else
                    {
                        iCheck.Customer.Country = (info.Country != null ? (info.Country.ToUpper() == "USA" ? "US" : "CA") : (txComp.CountryEnum == TxCompany.CompanyCountry.Canada ? "CA" : "US"));
                    }
                    iCheck.Customer.Phone = info.PhoneNumber;
                    iCheck.TransactionDesc = strDescription;
                    if (iCheck.Gateway.GetHashCode() != 70)  //E2Go
                    {
                        iCheck.Customer.Id = iCust.ToString().PadLeft(6, '0') + iSite.ToString().PadLeft(4, '0'); //CustomerID
                    }
                    try
                    {
                        iCheck.Timeout = 300;
                        iCheck.Authorize();
                    }
                    catch (System.Exception e)
                    {
#if DEBUG
                        throw;
#endif
                        strError = "Exception :" + e.Message;
                        WriteToLog(iCust, iSite, Invoices, dLogAmount, info.ID, false);
                        return false;
                    }

                    strError = "Error Code:" + iCheck.Response.Code + " - " + iCheck.Response.ErrorText + iCheck.Response.Text;
                    string str = " NOT ";
                    //temporary tempfix to second validation check Gateway Configuration.  This is due to a assigned gateway value (by use of SystemX Options) being the same as a approval code.
                    if (iCheck.Response.Text.Trim().IndexOf(str) > 0)
                    {
                        bSuccess = false;
                    }
                    else
                    {
                        if (iCheck.Response.Code.Trim() == strApprovalCode.Trim())
                        {
                            bSuccess = iCheck.Response.Approved;
                        }
                        else
                        {
                            bSuccess = false;
                        }
                    }
                    sAuthenticationCode = iCheck.Response.ApprovalCode + " (TransactionID: " + iCheck.Response.TransactionId.ToString() + ")";
                    WriteToLog(iCust, iSite, Invoices, dLogAmount, info.ID, bSuccess);
                }
            }
            else
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Invalid settings or invalid PP(ACH) information!", "Debit Card Processing");
                return false;
            }
            return bSuccess;
        }
        public bool Authorize(TxCreditCardInfo info, System.Collections.Generic.List<Invoice> lstrInvoice, string strDescription, ref string sAuthorizationCode)
        {
            bool bSuccess = false;
            decimal dAmount = 0.00M;
            decimal feeAmount = 0.00M;
            foreach (Invoice I in lstrInvoice)
            {
                dAmount += I.amount;
                feeAmount += I.Fee;
            }
            decimal dLogAmount = dAmount;
            TxCreditCardInfo p = info;
            if (!MelveZo.User.OnLineStatus)
            {
                bSuccess = true;
                strError = "Error Code:(TESTMODE) This transaction has been approved.";
                WriteToLog(info.Customer, info.Site, lstrInvoice, dLogAmount, p.ID, bSuccess);
                strCCType = p.CardType;
            }
            else if (bValidSettings && p != null && p.Type == "D")
            {
                if (_globalPayment)
                {
                    TxObjects.CreditCardProcessing.Common.TxPaymentResponse paymentResponse = null;
                    try
                    {
                        paymentResponse = _globalPaymentService.MakePaymentAsync(p.Token,
                            dAmount - feeAmount < 0 ? 0 - (dAmount - feeAmount) : dAmount - feeAmount,
                            $"{info.Customer.ToString().PadLeft(6, '0')}-{info.Site.ToString().PadLeft(4, '0')}",
                            feeAmount).Result;
                    }
                    catch (System.Exception e)
                    {
                        if (MelveZo.User.MaxUsers > 0) { MelveZo.MessageDialogs.TxMessageDialog.Show(e.Message); }
                    }
                    if (paymentResponse == null || paymentResponse.Errors.Any())
                    {
                        if (paymentResponse != null)
                        {
                            strError = "Error Code:(" + string.Join(", ", paymentResponse.Errors.Select(error => error.Code)) + ") - " + string.Join(", ", paymentResponse.Errors.Select(error => error.Description));
                        }
                        bSuccess = false;
                    }
                    else
                    {
                        strError = "";
                        bSuccess = true;
                    }
                    if (paymentResponse != null)
                    {
                        sAuthorizationCode = $"{paymentResponse.AuthCode} (TransactionID: {paymentResponse.TransactionId})";
                    }
                    WriteToLog(info.Customer, info.Site, lstrInvoice, dLogAmount, p.ID, bSuccess, paymentResponse);
                }
                else
                {
                    strCCType = p.CardType;
                    iCheck.Bank.Name = p.BankName;
                    if (p.LastName.Trim() == "")
                    {
                        p.LastName = p.FirstName;
                    }
                    iCheck.Bank.AccountHolderName = p.LastName + ", " + p.FirstName;
                    if (iCheck.Bank.AccountHolderName == ", ")
                    {
                        iCheck.Bank.AccountHolderName = "";
                    }
                    if (iCheck.Bank.AccountHolderName == "" && iCheck.Gateway.Equals(nsoftware.InPay.EcheckGateways.geBluePay))
                    {
                        System.Data.DataView dvHolder = db_COMP.GetDataView("select cm03_name as holdername from cm03 where cm03_cust=" + p.Customer + " union select cm04_name as holdername from cm04 where cm04_cust=" + p.Customer + " and cm04_site=" + p.Site, "holder");
                        iCheck.Bank.AccountHolderName = dvHolder[0]["holdername"].ToString();
                    }
                    iCheck.Bank.AccountNumber = p.CardNumber;
                    iCheck.Bank.RoutingNumber = p.BankRoutingNumber;
                    iCheck.Bank.AccountType = (nsoftware.InPay.AccountTypes)int.Parse(p.BankAccountType);
                    iCheck.Customer.Address = MelveZo.CommonUtility.RemoveDiacritics(p.Address);
                    iCheck.Customer.City = p.City;
                    iCheck.Customer.State = p.StateProvince;
                    iCheck.Customer.Zip = p.ZipPostalCode;
                    iCheck.Customer.FirstName = p.FirstName;
                    iCheck.Customer.LastName = p.LastName;
                    iCheck.Customer.FullName = p.FirstName + " " + p.LastName;
                    iCheck.LicenseDOB = p.DateOfBirth;
                    iCheck.LicenseNumber = p.DriverLicense;
                    iCheck.LicenseState = p.DriverProvince;
                    if (ds.Tables["MERCHANT"].Rows[0]["GATEWAY_CURR"].ToString() == "C")
                    {
                        dAmount *= 100;
                        string strAmount = dAmount < 0 ? (0 - dAmount).ToString() : dAmount.ToString();
                        if (strAmount.IndexOf(".") > 0)
                            strAmount = strAmount.Substring(0, strAmount.IndexOf("."));
                        iCheck.TransactionAmount = strAmount;
                    }
                    else
                    {
                        iCheck.TransactionAmount = dAmount < 0 ? (0 - dAmount).ToString() : dAmount.ToString();
                    }
                    string invoicesString = "";
                    foreach (Invoice I in lstrInvoice)
                    {
                        invoicesString += " " + I.invoice;
                    }
                    if (invoicesString.Length > 0)
                        invoicesString = invoicesString.Substring(1);
                    if (iCheck.Gateway.GetHashCode() != 2 && iCheck.Gateway.GetHashCode() != 13) //Chase and Network Merchant services limit 20 characters
                    {
                        iCheck.InvoiceNumber = invoicesString + " " + System.DateTime.Now.ToLongTimeString().Replace(':', '-');
                    }
                    if (iCheck.Gateway.GetHashCode() == 23 && iCheck.InvoiceNumber.Length > 22)//Auth net limited to 22 characters
                    {
                        iCheck.InvoiceNumber = iCheck.InvoiceNumber.Substring(0, 21);
                    }
                    iCheck.Customer.Email = p.Email;
                    //US = 840 canada = 124
                    if ((int)ds.Tables["MERCHANT"].Rows[0]["MERCHANT_GTW"] == 27)
                    {
                        iCheck.Customer.Country = (txComp.CountryEnum == TxCompany.CompanyCountry.Canada ? "124" : "840");
                    }
                    else
                    {
                        iCheck.Customer.Country = (txComp.CountryEnum == TxCompany.CompanyCountry.Canada ? "CA" : "US");
                    }
                    iCheck.Customer.Phone = p.PhoneNumber;
                    iCheck.TransactionDesc = strDescription;
                    if (iCheck.Gateway.GetHashCode() != 70)  //E2Go
                    {
                        iCheck.Customer.Id = info.Customer.ToString().PadLeft(6, '0') + info.Site.ToString().PadLeft(4, '0'); //CustomerID
                    }
                    try
                    {
                        iCheck.Timeout = 300;
                        iCheck.Authorize();
                    }
                    catch (System.Exception e)
                    {
                        if (MelveZo.User.MaxUsers > 0) { MelveZo.MessageDialogs.TxMessageDialog.Show(e.Message); }
#if DEBUG
                        throw;
#endif
                        strError = "Exception :" + e.Message;
                        WriteToLog(info.Customer, info.Site, lstrInvoice, dLogAmount, p.ID, false);
                        return false;
                    }

                    strError = "Error Code:" + iCheck.Response.Code + " - " + iCheck.Response.ErrorText + iCheck.Response.Text;
                    string str = " NOT ";
                    //temporary tempfix to second validation check Gateway Configuration.  This is due to a assigned gateway value (by use of SystemX Options) being the same as a approval code.
                    if (iCheck.Response.Text.Trim().IndexOf(str) > 0)
                    {
                        bSuccess = false;
                    }
                    else
                    {
                        if (iCheck.Response.Code.Trim() == strApprovalCode.Trim())
                        {
                            bSuccess = iCheck.Response.Approved;
                        }
                        else
                        {
                            bSuccess = false;
                        }
                    }
                    sAuthorizationCode = iCheck.Response.ApprovalCode + " (TransactionID: " + iCheck.Response.TransactionId + ")";
                    WriteToLog(info.Customer, info.Site, lstrInvoice, dLogAmount, p.ID, bSuccess);
                }
            }
            else
            {
                if (MelveZo.User.MaxUsers > 0) { MelveZo.MessageDialogs.TxMessageDialog.Show("Invalid settings or invalid PP(ACH) information!", "Debit Card Processing"); }
                return false;
            }
            return bSuccess;
        }
        public bool Credit(int iCust, string strTransactionId, ref string sAuthorizationCode, decimal dAmount)
        {
            TxCreditCardInfo info = TxCreditCardInfo.LoadCreditCardInfo(iCust, 0);
            return Credit(info, dAmount, strTransactionId, ref sAuthorizationCode, null, 0);
        }
        public bool Credit(int iCust, int iSite, string strTransactionId, ref string sAuthorizationCode, decimal dAmount)
        {
            TxCreditCardInfo info = TxCreditCardInfo.LoadCreditCardInfo(iCust, iSite);
            return Credit(info, dAmount, strTransactionId, ref sAuthorizationCode, null, 0);
        }
        public bool Credit(TxCreditCardInfo txCCI, string strTransactionId, ref string sAuthorizationCode, System.Collections.Generic.List<Invoice> invoices, int ticketId)
        {
            return Credit(txCCI, 0, strTransactionId, ref sAuthorizationCode, invoices, ticketId);
        }

        public bool Credit(TxCreditCardInfo txCCI, string strTransactionId, System.Collections.Generic.List<Invoice> invoices, int ticketId)
        {
            string dummy = "";
            return Credit(txCCI, 0, strTransactionId, ref dummy, invoices, ticketId);
        }

        public bool Credit(TxCreditCardInfo txCCI, string strTransactionId, ref string sAuthorizationCode)
        {
            return Credit(txCCI, 0, strTransactionId, ref sAuthorizationCode, null, 0);
        }
        public bool Credit(TxCreditCardInfo txCCI, decimal dAmount, string strTransactionId, ref string sAuthorizationCode)
        {
            return Credit(txCCI, dAmount, strTransactionId, ref sAuthorizationCode, null, 0);
        }
        public bool Credit(TxCreditCardInfo txCCI, decimal dAmount, string strTransactionId, ref string sAuthorizationCode, System.Collections.Generic.List<Invoice> invoices, int ticketId)
        {
            bool bSuccess = false;
            System.Collections.Generic.List<Invoice> creditInvoices = new System.Collections.Generic.List<Invoice>();
            if (invoices == null)
                creditInvoices.Add(new Invoice(" O A  ", -dAmount));
            else
                creditInvoices = new System.Collections.Generic.List<Invoice>(invoices.Select(invoice => new Invoice(invoice.invoice, -invoice.amount, 0.00M)));
            if (!MelveZo.User.OnLineStatus)
            {
                bSuccess = true;
                strError = "Error Code:(TESTMODE) This transaction has been approved.";
                WriteToLog(txCCI.Customer, txCCI.Site, creditInvoices, -dAmount, txCCI.ID, bSuccess);
            }
            else if (bValidSettings && txCCI != null && txCCI.Type == "D")
            {
                var transAmount = dAmount;
                if (_globalPayment)
                {
                    bool bCheckMarkCCTransactionComplete = false;
                    TxObjects.CreditCardProcessing.Common.TxPaymentResponse paymentResponse = null;
                    try
                    {
                        paymentResponse = _globalPaymentService.ReversePaymentAsync(int.Parse(strTransactionId)).Result;
                    }
                    catch (System.Exception e)
                    {
                        if (MelveZo.User.MaxUsers > 0) { MelveZo.MessageDialogs.TxMessageDialog.Show(e.Message); }
                    }
                    if (paymentResponse == null || paymentResponse.Errors.Any())
                    {
                        strError = "Error";
                        bSuccess = false;
                        if (paymentResponse != null)
                        {
                            strError = "Error Code:(" + string.Join(", ", paymentResponse.Errors.Select(error => error.Code)) + ") - " + string.Join(", ", paymentResponse.Errors.Select(error => error.Description));
                            if (paymentResponse.Errors.All(error => error.Code.Equals("1028")))
                            {
                                transAmount = 0;
                                bCheckMarkCCTransactionComplete = true;
                            }
                        }
                    }
                    else
                    {
                        //set credit to full or partial transaction amount of original charge transaction
                        transAmount = paymentResponse.Amount;
                        //make creditInvoices the same full or partial amount as the original charge
                        if (creditInvoices.Count == 1)
                            creditInvoices = new System.Collections.Generic.List<Invoice>() { new Invoice(creditInvoices[0].invoice, -transAmount, 0.00M) };

                        strError = "";
                        bSuccess = true;
                    }
                    if (paymentResponse != null)
                    {
                        sAuthorizationCode = $"{paymentResponse.AuthCode} (TransactionID: {paymentResponse.TransactionId})";
                    }

                    WriteToLog(txCCI.Customer, txCCI.Site, creditInvoices, -transAmount, txCCI.ID, bSuccess, paymentResponse, ticketId);
                    if (bCheckMarkCCTransactionComplete)
                        bSuccess = true;
                }
                else
                {
                    if (ds.Tables["MERCHANT"].Rows[0]["GATEWAY_CURR"].ToString() == "C")
                    {
                        dAmount *= 100;
                    }
                    try
                    {
                        iCheck.Credit(strTransactionId, dAmount.ToString());
                    }
                    catch (System.Exception e)
                    {
                        MelveZo.MessageDialogs.TxMessageDialog.Show("Exception :" + e.Message);
                        return false;
                    }
                    strError = "Error Code:" + iCheck.Response.Code + " - " + iCheck.Response.Text;
                    string str = " NOT ";
                    //temporary tempfix to second validation check Gateway Configuration.  This is due to a assigned gateway value (by use of SystemX Options) being the same as a approval code.
                    if (iCheck.Response.Text.Trim().IndexOf(str) > 0)
                    {
                        bSuccess = false;
                    }
                    else
                    {
                        if (iCheck.Response.Code.Trim() == strApprovalCode.Trim())
                        {
                            bSuccess = iCheck.Response.Approved;
                        }
                        else
                        {
                            bSuccess = false;
                        }
                    }
                    sAuthorizationCode = iCheck.Response.ApprovalCode;
                    WriteToLog(txCCI.Customer, txCCI.Site, creditInvoices, -transAmount, txCCI.ID, bSuccess);
                }
            }
            else
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Invalid settings or invalid PP(ACH) information!", "Debit Card Processing");
                return false;
            }
            return bSuccess;
        }
    }
}
