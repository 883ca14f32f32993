namespace DrataBex.WSPayByCC {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WS_PayByCCSoap", Namespace="http://www.paymentservice.example")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(object[]))]
    public class WS_PayByCC : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private Credentials credentialsValueField;
        
        private System.Threading.SendOrPostCallback PayByCreditCardOnFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback PayByAchOnFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetACHInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback PayByCreditCardOnFileByInvoiceStringOperationCompleted;
        
        private System.Threading.SendOrPostCallback PayByAchOnFileByInvoiceStringOperationCompleted;
        
        private System.Threading.SendOrPostCallback PayByNewCreditCardOperationCompleted;
        
        private System.Threading.SendOrPostCallback PayByNewAchOperationCompleted;
        
        private System.Threading.SendOrPostCallback PayByNewCreditCardByInvoiceStringOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetConvenienceFeeOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddNewACHGlobalPaymentOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddNewCreditCardGlobalPaymentOperationCompleted;
        
        private System.Threading.SendOrPostCallback PayByNewCreditCardTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback PayByNewAchTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsGlobalPaymentOperationCompleted;
        
        private System.Threading.SendOrPostCallback PostPaymentOperationCompleted;
        
        private System.Threading.SendOrPostCallback PayByNewAchByInvoiceStringOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUnpaidInvoicesForCompOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCreditCardTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStatesProvincesForCompOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCurrentCreditCardOperationCompleted;
        
        private System.Threading.SendOrPostCallback EmailPaymentReceiptOperationCompleted;
        
        private System.Threading.SendOrPostCallback EmailPaymentReceiptByInvoiceStringOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApplyCreditCardProcessingFeeToCustomerOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public WS_PayByCC() {
            this.Url = global::DrataBex.Properties.Settings.Default.DrataBex_WSPayByCC_WS_PayByCC;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public Credentials CredentialsValue {
            get {
                return this.credentialsValueField;
            }
            set {
                this.credentialsValueField = value;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event PayByCreditCardOnFileCompletedEventHandler PayByCreditCardOnFileCompleted;
        
        /// <remarks/>
        public event PayByAchOnFileCompletedEventHandler PayByAchOnFileCompleted;
        
        /// <remarks/>
        public event GetACHInfoCompletedEventHandler GetACHInfoCompleted;
        
        /// <remarks/>
        public event PayByCreditCardOnFileByInvoiceStringCompletedEventHandler PayByCreditCardOnFileByInvoiceStringCompleted;
        
        /// <remarks/>
        public event PayByAchOnFileByInvoiceStringCompletedEventHandler PayByAchOnFileByInvoiceStringCompleted;
        
        /// <remarks/>
        public event PayByNewCreditCardCompletedEventHandler PayByNewCreditCardCompleted;
        
        /// <remarks/>
        public event PayByNewAchCompletedEventHandler PayByNewAchCompleted;
        
        /// <remarks/>
        public event PayByNewCreditCardByInvoiceStringCompletedEventHandler PayByNewCreditCardByInvoiceStringCompleted;
        
        /// <remarks/>
        public event GetConvenienceFeeCompletedEventHandler GetConvenienceFeeCompleted;
        
        /// <remarks/>
        public event AddNewACHGlobalPaymentCompletedEventHandler AddNewACHGlobalPaymentCompleted;
        
        /// <remarks/>
        public event AddNewCreditCardGlobalPaymentCompletedEventHandler AddNewCreditCardGlobalPaymentCompleted;
        
        /// <remarks/>
        public event PayByNewCreditCardTokenCompletedEventHandler PayByNewCreditCardTokenCompleted;
        
        /// <remarks/>
        public event PayByNewAchTokenCompletedEventHandler PayByNewAchTokenCompleted;
        
        /// <remarks/>
        public event IsGlobalPaymentCompletedEventHandler IsGlobalPaymentCompleted;
        
        /// <remarks/>
        public event PostPaymentCompletedEventHandler PostPaymentCompleted;
        
        /// <remarks/>
        public event PayByNewAchByInvoiceStringCompletedEventHandler PayByNewAchByInvoiceStringCompleted;
        
        /// <remarks/>
        public event GetUnpaidInvoicesForCompCompletedEventHandler GetUnpaidInvoicesForCompCompleted;
        
        /// <remarks/>
        public event GetCreditCardTypeCompletedEventHandler GetCreditCardTypeCompleted;
        
        /// <remarks/>
        public event GetStatesProvincesForCompCompletedEventHandler GetStatesProvincesForCompCompleted;
        
        /// <remarks/>
        public event GetCurrentCreditCardCompletedEventHandler GetCurrentCreditCardCompleted;
        
        /// <remarks/>
        public event EmailPaymentReceiptCompletedEventHandler EmailPaymentReceiptCompleted;
        
        /// <remarks/>
        public event EmailPaymentReceiptByInvoiceStringCompletedEventHandler EmailPaymentReceiptByInvoiceStringCompleted;

        /// <remarks/>
        public event ApplyCreditCardProcessingFeeToCustomerCompletedEventHandler ApplyCreditCardProcessingFeeToCustomerCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/PayByCreditCardOnFile", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string PayByCreditCardOnFile(string sLoginComp, string sLoginUser, string cust, string site, object[] alSelectedInvc, string cvv2Data) {
            object[] results = this.Invoke("PayByCreditCardOnFile", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site,
                        alSelectedInvc,
                        cvv2Data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PayByCreditCardOnFileAsync(string sLoginComp, string sLoginUser, string cust, string site, object[] alSelectedInvc, string cvv2Data) {
            this.PayByCreditCardOnFileAsync(sLoginComp, sLoginUser, cust, site, alSelectedInvc, cvv2Data, null);
        }
        
        /// <remarks/>
        public void PayByCreditCardOnFileAsync(string sLoginComp, string sLoginUser, string cust, string site, object[] alSelectedInvc, string cvv2Data, object userState) {
            if ((this.PayByCreditCardOnFileOperationCompleted == null)) {
                this.PayByCreditCardOnFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPayByCreditCardOnFileOperationCompleted);
            }
            this.InvokeAsync("PayByCreditCardOnFile", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site,
                        alSelectedInvc,
                        cvv2Data}, this.PayByCreditCardOnFileOperationCompleted, userState);
        }
        
        private void OnPayByCreditCardOnFileOperationCompleted(object arg) {
            if ((this.PayByCreditCardOnFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PayByCreditCardOnFileCompleted(this, new PayByCreditCardOnFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/PayByAchOnFile", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string PayByAchOnFile(string sLoginComp, string sLoginUser, string cust, string site, object[] alSelectedInvc) {
            object[] results = this.Invoke("PayByAchOnFile", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site,
                        alSelectedInvc});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PayByAchOnFileAsync(string sLoginComp, string sLoginUser, string cust, string site, object[] alSelectedInvc) {
            this.PayByAchOnFileAsync(sLoginComp, sLoginUser, cust, site, alSelectedInvc, null);
        }
        
        /// <remarks/>
        public void PayByAchOnFileAsync(string sLoginComp, string sLoginUser, string cust, string site, object[] alSelectedInvc, object userState) {
            if ((this.PayByAchOnFileOperationCompleted == null)) {
                this.PayByAchOnFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPayByAchOnFileOperationCompleted);
            }
            this.InvokeAsync("PayByAchOnFile", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site,
                        alSelectedInvc}, this.PayByAchOnFileOperationCompleted, userState);
        }
        
        private void OnPayByAchOnFileOperationCompleted(object arg) {
            if ((this.PayByAchOnFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PayByAchOnFileCompleted(this, new PayByAchOnFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/GetACHInfo", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetACHInfo(string sLoginComp, string sLoginUser, string cust, string site) {
            object[] results = this.Invoke("GetACHInfo", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site});
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetACHInfoAsync(string sLoginComp, string sLoginUser, string cust, string site) {
            this.GetACHInfoAsync(sLoginComp, sLoginUser, cust, site, null);
        }
        
        /// <remarks/>
        public void GetACHInfoAsync(string sLoginComp, string sLoginUser, string cust, string site, object userState) {
            if ((this.GetACHInfoOperationCompleted == null)) {
                this.GetACHInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetACHInfoOperationCompleted);
            }
            this.InvokeAsync("GetACHInfo", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site}, this.GetACHInfoOperationCompleted, userState);
        }
        
        private void OnGetACHInfoOperationCompleted(object arg) {
            if ((this.GetACHInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetACHInfoCompleted(this, new GetACHInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/PayByCreditCardOnFileByInvoiceString", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string PayByCreditCardOnFileByInvoiceString(string sLoginComp, string sLoginUser, string cust, string site, string strSelectedInvc, string cvv2Data) {
            object[] results = this.Invoke("PayByCreditCardOnFileByInvoiceString", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site,
                        strSelectedInvc,
                        cvv2Data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PayByCreditCardOnFileByInvoiceStringAsync(string sLoginComp, string sLoginUser, string cust, string site, string strSelectedInvc, string cvv2Data) {
            this.PayByCreditCardOnFileByInvoiceStringAsync(sLoginComp, sLoginUser, cust, site, strSelectedInvc, cvv2Data, null);
        }
        
        /// <remarks/>
        public void PayByCreditCardOnFileByInvoiceStringAsync(string sLoginComp, string sLoginUser, string cust, string site, string strSelectedInvc, string cvv2Data, object userState) {
            if ((this.PayByCreditCardOnFileByInvoiceStringOperationCompleted == null)) {
                this.PayByCreditCardOnFileByInvoiceStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPayByCreditCardOnFileByInvoiceStringOperationCompleted);
            }
            this.InvokeAsync("PayByCreditCardOnFileByInvoiceString", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site,
                        strSelectedInvc,
                        cvv2Data}, this.PayByCreditCardOnFileByInvoiceStringOperationCompleted, userState);
        }
        
        private void OnPayByCreditCardOnFileByInvoiceStringOperationCompleted(object arg) {
            if ((this.PayByCreditCardOnFileByInvoiceStringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PayByCreditCardOnFileByInvoiceStringCompleted(this, new PayByCreditCardOnFileByInvoiceStringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/PayByAchOnFileByInvoiceString", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string PayByAchOnFileByInvoiceString(string sLoginComp, string sLoginUser, string cust, string site, string strSelectedInvc) {
            object[] results = this.Invoke("PayByAchOnFileByInvoiceString", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site,
                        strSelectedInvc});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PayByAchOnFileByInvoiceStringAsync(string sLoginComp, string sLoginUser, string cust, string site, string strSelectedInvc) {
            this.PayByAchOnFileByInvoiceStringAsync(sLoginComp, sLoginUser, cust, site, strSelectedInvc, null);
        }
        
        /// <remarks/>
        public void PayByAchOnFileByInvoiceStringAsync(string sLoginComp, string sLoginUser, string cust, string site, string strSelectedInvc, object userState) {
            if ((this.PayByAchOnFileByInvoiceStringOperationCompleted == null)) {
                this.PayByAchOnFileByInvoiceStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPayByAchOnFileByInvoiceStringOperationCompleted);
            }
            this.InvokeAsync("PayByAchOnFileByInvoiceString", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site,
                        strSelectedInvc}, this.PayByAchOnFileByInvoiceStringOperationCompleted, userState);
        }
        
        private void OnPayByAchOnFileByInvoiceStringOperationCompleted(object arg) {
            if ((this.PayByAchOnFileByInvoiceStringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PayByAchOnFileByInvoiceStringCompleted(this, new PayByAchOnFileByInvoiceStringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/PayByNewCreditCard", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string PayByNewCreditCard(string sLoginComp, string sLoginUser, string cust, string site, string cardType, string cardNumber, string expirationMonth, string expirationYear, string cvv2Data, string chargeType, string firstName, string lastName, string address, string city, string stateProv, string country, string postalCode, string phoneNumber, string email, bool bActive, object[] alSelectedInvc) {
            object[] results = this.Invoke("PayByNewCreditCard", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site,
                        cardType,
                        cardNumber,
                        expirationMonth,
                        expirationYear,
                        cvv2Data,
                        chargeType,
                        firstName,
                        lastName,
                        address,
                        city,
                        stateProv,
                        country,
                        postalCode,
                        phoneNumber,
                        email,
                        bActive,
                        alSelectedInvc});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PayByNewCreditCardAsync(string sLoginComp, string sLoginUser, string cust, string site, string cardType, string cardNumber, string expirationMonth, string expirationYear, string cvv2Data, string chargeType, string firstName, string lastName, string address, string city, string stateProv, string country, string postalCode, string phoneNumber, string email, bool bActive, object[] alSelectedInvc) {
            this.PayByNewCreditCardAsync(sLoginComp, sLoginUser, cust, site, cardType, cardNumber, expirationMonth, expirationYear, cvv2Data, chargeType, firstName, lastName, address, city, stateProv, country, postalCode, phoneNumber, email, bActive, alSelectedInvc, null);
        }
        
        /// <remarks/>
        public void PayByNewCreditCardAsync(string sLoginComp, string sLoginUser, string cust, string site, string cardType, string cardNumber, string expirationMonth, string expirationYear, string cvv2Data, string chargeType, string firstName, string lastName, string address, string city, string stateProv, string country, string postalCode, string phoneNumber, string email, bool bActive, object[] alSelectedInvc, object userState) {
            if ((this.PayByNewCreditCardOperationCompleted == null)) {
                this.PayByNewCreditCardOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPayByNewCreditCardOperationCompleted);
            }
            this.InvokeAsync("PayByNewCreditCard", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site,
                        cardType,
                        cardNumber,
                        expirationMonth,
                        expirationYear,
                        cvv2Data,
                        chargeType,
                        firstName,
                        lastName,
                        address,
                        city,
                        stateProv,
                        country,
                        postalCode,
                        phoneNumber,
                        email,
                        bActive,
                        alSelectedInvc}, this.PayByNewCreditCardOperationCompleted, userState);
        }
        
        private void OnPayByNewCreditCardOperationCompleted(object arg) {
            if ((this.PayByNewCreditCardCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PayByNewCreditCardCompleted(this, new PayByNewCreditCardCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/PayByNewAch", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string PayByNewAch(string sLoginComp, string sLoginUser, string cust, string site, string chargeType, string firstName, string lastName, string address, string city, string stateProv, string country, string postalCode, string phoneNumber, string email, bool bActive, object[] alSelectedInvc, string accountNumber, string bankName, string accountType, string routingNumber, string birthDate, string driversLicense, string driverStateProv) {
            object[] results = this.Invoke("PayByNewAch", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site,
                        chargeType,
                        firstName,
                        lastName,
                        address,
                        city,
                        stateProv,
                        country,
                        postalCode,
                        phoneNumber,
                        email,
                        bActive,
                        alSelectedInvc,
                        accountNumber,
                        bankName,
                        accountType,
                        routingNumber,
                        birthDate,
                        driversLicense,
                        driverStateProv});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PayByNewAchAsync(string sLoginComp, string sLoginUser, string cust, string site, string chargeType, string firstName, string lastName, string address, string city, string stateProv, string country, string postalCode, string phoneNumber, string email, bool bActive, object[] alSelectedInvc, string accountNumber, string bankName, string accountType, string routingNumber, string birthDate, string driversLicense, string driverStateProv) {
            this.PayByNewAchAsync(sLoginComp, sLoginUser, cust, site, chargeType, firstName, lastName, address, city, stateProv, country, postalCode, phoneNumber, email, bActive, alSelectedInvc, accountNumber, bankName, accountType, routingNumber, birthDate, driversLicense, driverStateProv, null);
        }
        
        /// <remarks/>
        public void PayByNewAchAsync(string sLoginComp, string sLoginUser, string cust, string site, string chargeType, string firstName, string lastName, string address, string city, string stateProv, string country, string postalCode, string phoneNumber, string email, bool bActive, object[] alSelectedInvc, string accountNumber, string bankName, string accountType, string routingNumber, string birthDate, string driversLicense, string driverStateProv, object userState) {
            if ((this.PayByNewAchOperationCompleted == null)) {
                this.PayByNewAchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPayByNewAchOperationCompleted);
            }
            this.InvokeAsync("PayByNewAch", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site,
                        chargeType,
                        firstName,
                        lastName,
                        address,
                        city,
                        stateProv,
                        country,
                        postalCode,
                        phoneNumber,
                        email,
                        bActive,
                        alSelectedInvc,
                        accountNumber,
                        bankName,
                        accountType,
                        routingNumber,
                        birthDate,
                        driversLicense,
                        driverStateProv}, this.PayByNewAchOperationCompleted, userState);
        }
        
        private void OnPayByNewAchOperationCompleted(object arg) {
            if ((this.PayByNewAchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PayByNewAchCompleted(this, new PayByNewAchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/PayByNewCreditCardByInvoiceString", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string PayByNewCreditCardByInvoiceString(string sLoginComp, string sLoginUser, string cust, string site, string cardType, string cardNumber, string expirationMonth, string expirationYear, string cvv2Data, string chargeType, string firstName, string lastName, string address, string city, string stateProv, string country, string postalCode, string phoneNumber, string email, bool bActive, string strSelectedInvc) {
            object[] results = this.Invoke("PayByNewCreditCardByInvoiceString", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site,
                        cardType,
                        cardNumber,
                        expirationMonth,
                        expirationYear,
                        cvv2Data,
                        chargeType,
                        firstName,
                        lastName,
                        address,
                        city,
                        stateProv,
                        country,
                        postalCode,
                        phoneNumber,
                        email,
                        bActive,
                        strSelectedInvc});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PayByNewCreditCardByInvoiceStringAsync(string sLoginComp, string sLoginUser, string cust, string site, string cardType, string cardNumber, string expirationMonth, string expirationYear, string cvv2Data, string chargeType, string firstName, string lastName, string address, string city, string stateProv, string country, string postalCode, string phoneNumber, string email, bool bActive, string strSelectedInvc) {
            this.PayByNewCreditCardByInvoiceStringAsync(sLoginComp, sLoginUser, cust, site, cardType, cardNumber, expirationMonth, expirationYear, cvv2Data, chargeType, firstName, lastName, address, city, stateProv, country, postalCode, phoneNumber, email, bActive, strSelectedInvc, null);
        }
        
        /// <remarks/>
        public void PayByNewCreditCardByInvoiceStringAsync(string sLoginComp, string sLoginUser, string cust, string site, string cardType, string cardNumber, string expirationMonth, string expirationYear, string cvv2Data, string chargeType, string firstName, string lastName, string address, string city, string stateProv, string country, string postalCode, string phoneNumber, string email, bool bActive, string strSelectedInvc, object userState) {
            if ((this.PayByNewCreditCardByInvoiceStringOperationCompleted == null)) {
                this.PayByNewCreditCardByInvoiceStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPayByNewCreditCardByInvoiceStringOperationCompleted);
            }
            this.InvokeAsync("PayByNewCreditCardByInvoiceString", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site,
                        cardType,
                        cardNumber,
                        expirationMonth,
                        expirationYear,
                        cvv2Data,
                        chargeType,
                        firstName,
                        lastName,
                        address,
                        city,
                        stateProv,
                        country,
                        postalCode,
                        phoneNumber,
                        email,
                        bActive,
                        strSelectedInvc}, this.PayByNewCreditCardByInvoiceStringOperationCompleted, userState);
        }
        
        private void OnPayByNewCreditCardByInvoiceStringOperationCompleted(object arg) {
            if ((this.PayByNewCreditCardByInvoiceStringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PayByNewCreditCardByInvoiceStringCompleted(this, new PayByNewCreditCardByInvoiceStringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/GetConvenienceFee", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public decimal GetConvenienceFee(string sLoginComp, string token, decimal amount) {
            object[] results = this.Invoke("GetConvenienceFee", new object[] {
                        sLoginComp,
                        token,
                        amount});
            return ((decimal)(results[0]));
        }
        
        /// <remarks/>
        public void GetConvenienceFeeAsync(string sLoginComp, string token, decimal amount) {
            this.GetConvenienceFeeAsync(sLoginComp, token, amount, null);
        }
        
        /// <remarks/>
        public void GetConvenienceFeeAsync(string sLoginComp, string token, decimal amount, object userState) {
            if ((this.GetConvenienceFeeOperationCompleted == null)) {
                this.GetConvenienceFeeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetConvenienceFeeOperationCompleted);
            }
            this.InvokeAsync("GetConvenienceFee", new object[] {
                        sLoginComp,
                        token,
                        amount}, this.GetConvenienceFeeOperationCompleted, userState);
        }
        
        private void OnGetConvenienceFeeOperationCompleted(object arg) {
            if ((this.GetConvenienceFeeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetConvenienceFeeCompleted(this, new GetConvenienceFeeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/AddNewACHGlobalPayment", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddNewACHGlobalPayment(string sLoginComp, string returnUrl) {
            object[] results = this.Invoke("AddNewACHGlobalPayment", new object[] {
                        sLoginComp,
                        returnUrl});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AddNewACHGlobalPaymentAsync(string sLoginComp, string returnUrl) {
            this.AddNewACHGlobalPaymentAsync(sLoginComp, returnUrl, null);
        }
        
        /// <remarks/>
        public void AddNewACHGlobalPaymentAsync(string sLoginComp, string returnUrl, object userState) {
            if ((this.AddNewACHGlobalPaymentOperationCompleted == null)) {
                this.AddNewACHGlobalPaymentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddNewACHGlobalPaymentOperationCompleted);
            }
            this.InvokeAsync("AddNewACHGlobalPayment", new object[] {
                        sLoginComp,
                        returnUrl}, this.AddNewACHGlobalPaymentOperationCompleted, userState);
        }
        
        private void OnAddNewACHGlobalPaymentOperationCompleted(object arg) {
            if ((this.AddNewACHGlobalPaymentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddNewACHGlobalPaymentCompleted(this, new AddNewACHGlobalPaymentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/AddNewCreditCardGlobalPayment", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddNewCreditCardGlobalPayment(string sLoginComp, string returnUrl) {
            object[] results = this.Invoke("AddNewCreditCardGlobalPayment", new object[] {
                        sLoginComp,
                        returnUrl});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AddNewCreditCardGlobalPaymentAsync(string sLoginComp, string returnUrl) {
            this.AddNewCreditCardGlobalPaymentAsync(sLoginComp, returnUrl, null);
        }
        
        /// <remarks/>
        public void AddNewCreditCardGlobalPaymentAsync(string sLoginComp, string returnUrl, object userState) {
            if ((this.AddNewCreditCardGlobalPaymentOperationCompleted == null)) {
                this.AddNewCreditCardGlobalPaymentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddNewCreditCardGlobalPaymentOperationCompleted);
            }
            this.InvokeAsync("AddNewCreditCardGlobalPayment", new object[] {
                        sLoginComp,
                        returnUrl}, this.AddNewCreditCardGlobalPaymentOperationCompleted, userState);
        }
        
        private void OnAddNewCreditCardGlobalPaymentOperationCompleted(object arg) {
            if ((this.AddNewCreditCardGlobalPaymentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddNewCreditCardGlobalPaymentCompleted(this, new AddNewCreditCardGlobalPaymentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/PayByNewCreditCardToken", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string PayByNewCreditCardToken(string sLoginComp, string sLoginUser, string cust, string site, string cardType, string cardNumber, string expirationMonth, string expirationYear, string chargeType, bool bActive, object[] alSelectedInvc, string token) {
            object[] results = this.Invoke("PayByNewCreditCardToken", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site,
                        cardType,
                        cardNumber,
                        expirationMonth,
                        expirationYear,
                        chargeType,
                        bActive,
                        alSelectedInvc,
                        token});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PayByNewCreditCardTokenAsync(string sLoginComp, string sLoginUser, string cust, string site, string cardType, string cardNumber, string expirationMonth, string expirationYear, string chargeType, bool bActive, object[] alSelectedInvc, string token) {
            this.PayByNewCreditCardTokenAsync(sLoginComp, sLoginUser, cust, site, cardType, cardNumber, expirationMonth, expirationYear, chargeType, bActive, alSelectedInvc, token, null);
        }
        
        /// <remarks/>
        public void PayByNewCreditCardTokenAsync(string sLoginComp, string sLoginUser, string cust, string site, string cardType, string cardNumber, string expirationMonth, string expirationYear, string chargeType, bool bActive, object[] alSelectedInvc, string token, object userState) {
            if ((this.PayByNewCreditCardTokenOperationCompleted == null)) {
                this.PayByNewCreditCardTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPayByNewCreditCardTokenOperationCompleted);
            }
            this.InvokeAsync("PayByNewCreditCardToken", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site,
                        cardType,
                        cardNumber,
                        expirationMonth,
                        expirationYear,
                        chargeType,
                        bActive,
                        alSelectedInvc,
                        token}, this.PayByNewCreditCardTokenOperationCompleted, userState);
        }
        
        private void OnPayByNewCreditCardTokenOperationCompleted(object arg) {
            if ((this.PayByNewCreditCardTokenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PayByNewCreditCardTokenCompleted(this, new PayByNewCreditCardTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/PayByNewAchToken", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string PayByNewAchToken(string sLoginComp, string sLoginUser, string cust, string site, string chargeType, bool bActive, object[] alSelectedInvc, string accountNumber, string accountType, string token) {
            object[] results = this.Invoke("PayByNewAchToken", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site,
                        chargeType,
                        bActive,
                        alSelectedInvc,
                        accountNumber,
                        accountType,
                        token});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PayByNewAchTokenAsync(string sLoginComp, string sLoginUser, string cust, string site, string chargeType, bool bActive, object[] alSelectedInvc, string accountNumber, string accountType, string token) {
            this.PayByNewAchTokenAsync(sLoginComp, sLoginUser, cust, site, chargeType, bActive, alSelectedInvc, accountNumber, accountType, token, null);
        }
        
        /// <remarks/>
        public void PayByNewAchTokenAsync(string sLoginComp, string sLoginUser, string cust, string site, string chargeType, bool bActive, object[] alSelectedInvc, string accountNumber, string accountType, string token, object userState) {
            if ((this.PayByNewAchTokenOperationCompleted == null)) {
                this.PayByNewAchTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPayByNewAchTokenOperationCompleted);
            }
            this.InvokeAsync("PayByNewAchToken", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site,
                        chargeType,
                        bActive,
                        alSelectedInvc,
                        accountNumber,
                        accountType,
                        token}, this.PayByNewAchTokenOperationCompleted, userState);
        }
        
        private void OnPayByNewAchTokenOperationCompleted(object arg) {
            if ((this.PayByNewAchTokenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PayByNewAchTokenCompleted(this, new PayByNewAchTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/IsGlobalPayment", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsGlobalPayment(string sLoginComp) {
            object[] results = this.Invoke("IsGlobalPayment", new object[] {
                        sLoginComp});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void IsGlobalPaymentAsync(string sLoginComp) {
            this.IsGlobalPaymentAsync(sLoginComp, null);
        }
        
        /// <remarks/>
        public void IsGlobalPaymentAsync(string sLoginComp, object userState) {
            if ((this.IsGlobalPaymentOperationCompleted == null)) {
                this.IsGlobalPaymentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsGlobalPaymentOperationCompleted);
            }
            this.InvokeAsync("IsGlobalPayment", new object[] {
                        sLoginComp}, this.IsGlobalPaymentOperationCompleted, userState);
        }
        
        private void OnIsGlobalPaymentOperationCompleted(object arg) {
            if ((this.IsGlobalPaymentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsGlobalPaymentCompleted(this, new IsGlobalPaymentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/PostPayment", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool PostPayment(string sLoginComp, string companyReference, int cust, string invoiceNumber, decimal amount, string paymentType, System.DateTime paymentDate) {
            object[] results = this.Invoke("PostPayment", new object[] {
                        sLoginComp,
                        companyReference,
                        cust,
                        invoiceNumber,
                        amount,
                        paymentType,
                        paymentDate});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void PostPaymentAsync(string sLoginComp, string companyReference, int cust, string invoiceNumber, decimal amount, string paymentType, System.DateTime paymentDate) {
            this.PostPaymentAsync(sLoginComp, companyReference, cust, invoiceNumber, amount, paymentType, paymentDate, null);
        }
        
        /// <remarks/>
        public void PostPaymentAsync(string sLoginComp, string companyReference, int cust, string invoiceNumber, decimal amount, string paymentType, System.DateTime paymentDate, object userState) {
            if ((this.PostPaymentOperationCompleted == null)) {
                this.PostPaymentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPostPaymentOperationCompleted);
            }
            this.InvokeAsync("PostPayment", new object[] {
                        sLoginComp,
                        companyReference,
                        cust,
                        invoiceNumber,
                        amount,
                        paymentType,
                        paymentDate}, this.PostPaymentOperationCompleted, userState);
        }
        
        private void OnPostPaymentOperationCompleted(object arg) {
            if ((this.PostPaymentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PostPaymentCompleted(this, new PostPaymentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/PayByNewAchByInvoiceString", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string PayByNewAchByInvoiceString(string sLoginComp, string sLoginUser, string cust, string site, string chargeType, string firstName, string lastName, string address, string city, string stateProv, string country, string postalCode, string phoneNumber, string email, bool bActive, string strSelectedInvc, string accountNumber, string bankName, string accountType, string routingNumber, string birthDate, string driversLicense, string driverStateProv) {
            object[] results = this.Invoke("PayByNewAchByInvoiceString", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site,
                        chargeType,
                        firstName,
                        lastName,
                        address,
                        city,
                        stateProv,
                        country,
                        postalCode,
                        phoneNumber,
                        email,
                        bActive,
                        strSelectedInvc,
                        accountNumber,
                        bankName,
                        accountType,
                        routingNumber,
                        birthDate,
                        driversLicense,
                        driverStateProv});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PayByNewAchByInvoiceStringAsync(string sLoginComp, string sLoginUser, string cust, string site, string chargeType, string firstName, string lastName, string address, string city, string stateProv, string country, string postalCode, string phoneNumber, string email, bool bActive, string strSelectedInvc, string accountNumber, string bankName, string accountType, string routingNumber, string birthDate, string driversLicense, string driverStateProv) {
            this.PayByNewAchByInvoiceStringAsync(sLoginComp, sLoginUser, cust, site, chargeType, firstName, lastName, address, city, stateProv, country, postalCode, phoneNumber, email, bActive, strSelectedInvc, accountNumber, bankName, accountType, routingNumber, birthDate, driversLicense, driverStateProv, null);
        }
        
        /// <remarks/>
        public void PayByNewAchByInvoiceStringAsync(string sLoginComp, string sLoginUser, string cust, string site, string chargeType, string firstName, string lastName, string address, string city, string stateProv, string country, string postalCode, string phoneNumber, string email, bool bActive, string strSelectedInvc, string accountNumber, string bankName, string accountType, string routingNumber, string birthDate, string driversLicense, string driverStateProv, object userState) {
            if ((this.PayByNewAchByInvoiceStringOperationCompleted == null)) {
                this.PayByNewAchByInvoiceStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPayByNewAchByInvoiceStringOperationCompleted);
            }
            this.InvokeAsync("PayByNewAchByInvoiceString", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site,
                        chargeType,
                        firstName,
                        lastName,
                        address,
                        city,
                        stateProv,
                        country,
                        postalCode,
                        phoneNumber,
                        email,
                        bActive,
                        strSelectedInvc,
                        accountNumber,
                        bankName,
                        accountType,
                        routingNumber,
                        birthDate,
                        driversLicense,
                        driverStateProv}, this.PayByNewAchByInvoiceStringOperationCompleted, userState);
        }
        
        private void OnPayByNewAchByInvoiceStringOperationCompleted(object arg) {
            if ((this.PayByNewAchByInvoiceStringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PayByNewAchByInvoiceStringCompleted(this, new PayByNewAchByInvoiceStringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/GetUnpaidInvoicesForComp", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetUnpaidInvoicesForComp(string sLoginComp, string sLoginUser, string cust, string site) {
            object[] results = this.Invoke("GetUnpaidInvoicesForComp", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site});
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetUnpaidInvoicesForCompAsync(string sLoginComp, string sLoginUser, string cust, string site) {
            this.GetUnpaidInvoicesForCompAsync(sLoginComp, sLoginUser, cust, site, null);
        }
        
        /// <remarks/>
        public void GetUnpaidInvoicesForCompAsync(string sLoginComp, string sLoginUser, string cust, string site, object userState) {
            if ((this.GetUnpaidInvoicesForCompOperationCompleted == null)) {
                this.GetUnpaidInvoicesForCompOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUnpaidInvoicesForCompOperationCompleted);
            }
            this.InvokeAsync("GetUnpaidInvoicesForComp", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site}, this.GetUnpaidInvoicesForCompOperationCompleted, userState);
        }
        
        private void OnGetUnpaidInvoicesForCompOperationCompleted(object arg) {
            if ((this.GetUnpaidInvoicesForCompCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUnpaidInvoicesForCompCompleted(this, new GetUnpaidInvoicesForCompCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/GetCreditCardType", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetCreditCardType(string sLoginComp) {
            object[] results = this.Invoke("GetCreditCardType", new object[] {
                        sLoginComp});
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetCreditCardTypeAsync(string sLoginComp) {
            this.GetCreditCardTypeAsync(sLoginComp, null);
        }
        
        /// <remarks/>
        public void GetCreditCardTypeAsync(string sLoginComp, object userState) {
            if ((this.GetCreditCardTypeOperationCompleted == null)) {
                this.GetCreditCardTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCreditCardTypeOperationCompleted);
            }
            this.InvokeAsync("GetCreditCardType", new object[] {
                        sLoginComp}, this.GetCreditCardTypeOperationCompleted, userState);
        }
        
        private void OnGetCreditCardTypeOperationCompleted(object arg) {
            if ((this.GetCreditCardTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCreditCardTypeCompleted(this, new GetCreditCardTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/GetStatesProvincesForComp", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetStatesProvincesForComp(string sLoginComp, string sLoginUser) {
            object[] results = this.Invoke("GetStatesProvincesForComp", new object[] {
                        sLoginComp,
                        sLoginUser});
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetStatesProvincesForCompAsync(string sLoginComp, string sLoginUser) {
            this.GetStatesProvincesForCompAsync(sLoginComp, sLoginUser, null);
        }
        
        /// <remarks/>
        public void GetStatesProvincesForCompAsync(string sLoginComp, string sLoginUser, object userState) {
            if ((this.GetStatesProvincesForCompOperationCompleted == null)) {
                this.GetStatesProvincesForCompOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetStatesProvincesForCompOperationCompleted);
            }
            this.InvokeAsync("GetStatesProvincesForComp", new object[] {
                        sLoginComp,
                        sLoginUser}, this.GetStatesProvincesForCompOperationCompleted, userState);
        }
        
        private void OnGetStatesProvincesForCompOperationCompleted(object arg) {
            if ((this.GetStatesProvincesForCompCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetStatesProvincesForCompCompleted(this, new GetStatesProvincesForCompCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/GetCurrentCreditCard", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetCurrentCreditCard(string sLoginComp, string sLoginUser, string cust, string site) {
            object[] results = this.Invoke("GetCurrentCreditCard", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site});
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetCurrentCreditCardAsync(string sLoginComp, string sLoginUser, string cust, string site) {
            this.GetCurrentCreditCardAsync(sLoginComp, sLoginUser, cust, site, null);
        }
        
        /// <remarks/>
        public void GetCurrentCreditCardAsync(string sLoginComp, string sLoginUser, string cust, string site, object userState) {
            if ((this.GetCurrentCreditCardOperationCompleted == null)) {
                this.GetCurrentCreditCardOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCurrentCreditCardOperationCompleted);
            }
            this.InvokeAsync("GetCurrentCreditCard", new object[] {
                        sLoginComp,
                        sLoginUser,
                        cust,
                        site}, this.GetCurrentCreditCardOperationCompleted, userState);
        }
        
        private void OnGetCurrentCreditCardOperationCompleted(object arg) {
            if ((this.GetCurrentCreditCardCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCurrentCreditCardCompleted(this, new GetCurrentCreditCardCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/EmailPaymentReceipt", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool EmailPaymentReceipt(string sCompCode, string sEmailAddress, string sPaymentDate, string sAccountNo, string sPhone, string sFax, string sTotalAmount, string sCCFeeText, string sCCFeeString, bool applyCCProcFee, string sPaymentMethod, string sAuthenticationCode, object[] alPaidInvoice, string sHeader, string sFooter, string sCust, string sSite) {
            object[] results = this.Invoke("EmailPaymentReceipt", new object[] {
                        sCompCode,
                        sEmailAddress,
                        sPaymentDate,
                        sAccountNo,
                        sPhone,
                        sFax,
                        sTotalAmount,
                        sCCFeeText,
                        sCCFeeString,
                        applyCCProcFee,
                        sPaymentMethod,
                        sAuthenticationCode,
                        alPaidInvoice,
                        sHeader,
                        sFooter,
                        sCust,
                        sSite});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void EmailPaymentReceiptAsync(string sCompCode, string sEmailAddress, string sPaymentDate, string sAccountNo, string sPhone, string sFax, string sTotalAmount, string sCCFeeText, string sCCFeeString, bool applyCCProcFee, string sPaymentMethod, string sAuthenticationCode, object[] alPaidInvoice, string sHeader, string sFooter, string sCust, string sSite) {
            this.EmailPaymentReceiptAsync(sCompCode, sEmailAddress, sPaymentDate, sAccountNo, sPhone, sFax, sTotalAmount, sCCFeeText, sCCFeeString, applyCCProcFee, sPaymentMethod, sAuthenticationCode, alPaidInvoice, sHeader, sFooter, sCust, sSite, null);
        }
        
        /// <remarks/>
        public void EmailPaymentReceiptAsync(string sCompCode, string sEmailAddress, string sPaymentDate, string sAccountNo, string sPhone, string sFax, string sTotalAmount, string sCCFeeText, string sCCFeeString, bool applyCCProcFee, string sPaymentMethod, string sAuthenticationCode, object[] alPaidInvoice, string sHeader, string sFooter, string sCust, string sSite, object userState) {
            if ((this.EmailPaymentReceiptOperationCompleted == null)) {
                this.EmailPaymentReceiptOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEmailPaymentReceiptOperationCompleted);
            }
            this.InvokeAsync("EmailPaymentReceipt", new object[] {
                        sCompCode,
                        sEmailAddress,
                        sPaymentDate,
                        sAccountNo,
                        sPhone,
                        sFax,
                        sTotalAmount,
                        sCCFeeText,
                        sCCFeeString,
                        applyCCProcFee,
                        sPaymentMethod,
                        sAuthenticationCode,
                        alPaidInvoice,
                        sHeader,
                        sFooter,
                        sCust,
                        sSite}, this.EmailPaymentReceiptOperationCompleted, userState);
        }
        
        private void OnEmailPaymentReceiptOperationCompleted(object arg) {
            if ((this.EmailPaymentReceiptCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EmailPaymentReceiptCompleted(this, new EmailPaymentReceiptCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/EmailPaymentReceiptByInvoiceString", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool EmailPaymentReceiptByInvoiceString(string sCompCode, string sEmailAddress, string sPaymentDate, string sAccountNo, string sPhone, string sFax, string sTotalAmount, string sCCFeeText, string sCCFeeString, bool applyCCProcFee, string sPaymentMethod, string sAuthenticationCode, string strPaidInvoice, string sHeader, string sFooter) {
            object[] results = this.Invoke("EmailPaymentReceiptByInvoiceString", new object[] {
                        sCompCode,
                        sEmailAddress,
                        sPaymentDate,
                        sAccountNo,
                        sPhone,
                        sFax,
                        sTotalAmount,
                        sCCFeeText,
                        sCCFeeString,
                        applyCCProcFee,
                        sPaymentMethod,
                        sAuthenticationCode,
                        strPaidInvoice,
                        sHeader,
                        sFooter});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void EmailPaymentReceiptByInvoiceStringAsync(string sCompCode, string sEmailAddress, string sPaymentDate, string sAccountNo, string sPhone, string sFax, string sTotalAmount, string sCCFeeText, string sCCFeeString, bool applyCCProcFee, string sPaymentMethod, string sAuthenticationCode, string strPaidInvoice, string sHeader, string sFooter) {
            this.EmailPaymentReceiptByInvoiceStringAsync(sCompCode, sEmailAddress, sPaymentDate, sAccountNo, sPhone, sFax, sTotalAmount, sCCFeeText, sCCFeeString, applyCCProcFee, sPaymentMethod, sAuthenticationCode, strPaidInvoice, sHeader, sFooter, null);
        }
        
        /// <remarks/>
        public void EmailPaymentReceiptByInvoiceStringAsync(string sCompCode, string sEmailAddress, string sPaymentDate, string sAccountNo, string sPhone, string sFax, string sTotalAmount, string sCCFeeText, string sCCFeeString, bool applyCCProcFee, string sPaymentMethod, string sAuthenticationCode, string strPaidInvoice, string sHeader, string sFooter, object userState) {
            if ((this.EmailPaymentReceiptByInvoiceStringOperationCompleted == null)) {
                this.EmailPaymentReceiptByInvoiceStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEmailPaymentReceiptByInvoiceStringOperationCompleted);
            }
            this.InvokeAsync("EmailPaymentReceiptByInvoiceString", new object[] {
                        sCompCode,
                        sEmailAddress,
                        sPaymentDate,
                        sAccountNo,
                        sPhone,
                        sFax,
                        sTotalAmount,
                        sCCFeeText,
                        sCCFeeString,
                        applyCCProcFee,
                        sPaymentMethod,
                        sAuthenticationCode,
                        strPaidInvoice,
                        sHeader,
                        sFooter}, this.EmailPaymentReceiptByInvoiceStringOperationCompleted, userState);
        }
        
        private void OnEmailPaymentReceiptByInvoiceStringOperationCompleted(object arg) {
            if ((this.EmailPaymentReceiptByInvoiceStringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EmailPaymentReceiptByInvoiceStringCompleted(this, new EmailPaymentReceiptByInvoiceStringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentservice.example/ApplyCreditCardProcessingFeeToCustomer", RequestNamespace="http://www.paymentservice.example", ResponseNamespace="http://www.paymentservice.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ApplyCreditCardProcessingFeeToCustomer(string sCompCode, int iCust, int iSite) {
            object[] results = this.Invoke("ApplyCreditCardProcessingFeeToCustomer", new object[] {
                        sCompCode,
                        iCust,
                        iSite});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public void ApplyCreditCardProcessingFeeToCustomerAsync(string sCompCode, int iCust, int iSite) {
            this.ApplyCreditCardProcessingFeeToCustomerAsync(sCompCode, iCust, iSite, null);
        }

        /// <remarks/>
        public void ApplyCreditCardProcessingFeeToCustomerAsync(string sCompCode, int iCust, int iSite, object userState) {
            if ((this.ApplyCreditCardProcessingFeeToCustomerOperationCompleted == null)) {
                this.ApplyCreditCardProcessingFeeToCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplyCreditCardProcessingFeeToCustomerOperationCompleted);
            }
            this.InvokeAsync("ApplyCreditCardProcessingFeeToCustomer", new object[] {
                        sCompCode,
                        iCust,
                        iSite}, this.ApplyCreditCardProcessingFeeToCustomerOperationCompleted, userState);
        }

        private void OnApplyCreditCardProcessingFeeToCustomerOperationCompleted(object arg) {
            if ((this.ApplyCreditCardProcessingFeeToCustomerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ApplyCreditCardProcessingFeeToCustomerCompleted(this, new ApplyCreditCardProcessingFeeToCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.paymentservice.example")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.paymentservice.example", IsNullable=false)]
    public class Credentials : System.Web.Services.Protocols.SoapHeader {
        public string sAuthCode;
        public bool isAuthCodeEncrypted;
        public string publicAuthKey;
        public bool requireEncryptedResponse;
    }
    
    /// <remarks/>
    public delegate void PayByCreditCardOnFileCompletedEventHandler(object sender, PayByCreditCardOnFileCompletedEventArgs e);
    
    /// <remarks/>
    public class PayByCreditCardOnFileCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<string> {
        internal PayByCreditCardOnFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void PayByAchOnFileCompletedEventHandler(object sender, PayByAchOnFileCompletedEventArgs e);
    
    /// <remarks/>
    public class PayByAchOnFileCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<string> {
        internal PayByAchOnFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetACHInfoCompletedEventHandler(object sender, GetACHInfoCompletedEventArgs e);
    
    /// <remarks/>
    public class GetACHInfoCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetACHInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void PayByCreditCardOnFileByInvoiceStringCompletedEventHandler(object sender, PayByCreditCardOnFileByInvoiceStringCompletedEventArgs e);
    
    /// <remarks/>
    public class PayByCreditCardOnFileByInvoiceStringCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<string> {
        internal PayByCreditCardOnFileByInvoiceStringCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void PayByAchOnFileByInvoiceStringCompletedEventHandler(object sender, PayByAchOnFileByInvoiceStringCompletedEventArgs e);
    
    /// <remarks/>
    public class PayByAchOnFileByInvoiceStringCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<string> {
        internal PayByAchOnFileByInvoiceStringCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void PayByNewCreditCardCompletedEventHandler(object sender, PayByNewCreditCardCompletedEventArgs e);
    
    /// <remarks/>
    public class PayByNewCreditCardCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<string> {
        internal PayByNewCreditCardCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void PayByNewAchCompletedEventHandler(object sender, PayByNewAchCompletedEventArgs e);
    
    /// <remarks/>
    public class PayByNewAchCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<string> {
        internal PayByNewAchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void PayByNewCreditCardByInvoiceStringCompletedEventHandler(object sender, PayByNewCreditCardByInvoiceStringCompletedEventArgs e);
    
    /// <remarks/>
    public class PayByNewCreditCardByInvoiceStringCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<string> {
        internal PayByNewCreditCardByInvoiceStringCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetConvenienceFeeCompletedEventHandler(object sender, GetConvenienceFeeCompletedEventArgs e);
    
    /// <remarks/>
    public class GetConvenienceFeeCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<decimal> {
        internal GetConvenienceFeeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void AddNewACHGlobalPaymentCompletedEventHandler(object sender, AddNewACHGlobalPaymentCompletedEventArgs e);
    
    /// <remarks/>
    public class AddNewACHGlobalPaymentCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<string> {
        internal AddNewACHGlobalPaymentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void AddNewCreditCardGlobalPaymentCompletedEventHandler(object sender, AddNewCreditCardGlobalPaymentCompletedEventArgs e);
    
    /// <remarks/>
    public class AddNewCreditCardGlobalPaymentCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<string> {
        internal AddNewCreditCardGlobalPaymentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void PayByNewCreditCardTokenCompletedEventHandler(object sender, PayByNewCreditCardTokenCompletedEventArgs e);
    
    /// <remarks/>
    public class PayByNewCreditCardTokenCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<string> {
        internal PayByNewCreditCardTokenCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void PayByNewAchTokenCompletedEventHandler(object sender, PayByNewAchTokenCompletedEventArgs e);
    
    /// <remarks/>
    public class PayByNewAchTokenCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<string> {
        internal PayByNewAchTokenCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void IsGlobalPaymentCompletedEventHandler(object sender, IsGlobalPaymentCompletedEventArgs e);
    
    /// <remarks/>
    public class IsGlobalPaymentCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<bool> {
        internal IsGlobalPaymentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void PostPaymentCompletedEventHandler(object sender, PostPaymentCompletedEventArgs e);
    
    /// <remarks/>
    public class PostPaymentCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<bool> {
        internal PostPaymentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void PayByNewAchByInvoiceStringCompletedEventHandler(object sender, PayByNewAchByInvoiceStringCompletedEventArgs e);
    
    /// <remarks/>
    public class PayByNewAchByInvoiceStringCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<string> {
        internal PayByNewAchByInvoiceStringCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetUnpaidInvoicesForCompCompletedEventHandler(object sender, GetUnpaidInvoicesForCompCompletedEventArgs e);
    
    /// <remarks/>
    public class GetUnpaidInvoicesForCompCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetUnpaidInvoicesForCompCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetCreditCardTypeCompletedEventHandler(object sender, GetCreditCardTypeCompletedEventArgs e);
    
    /// <remarks/>
    public class GetCreditCardTypeCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetCreditCardTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetStatesProvincesForCompCompletedEventHandler(object sender, GetStatesProvincesForCompCompletedEventArgs e);
    
    /// <remarks/>
    public class GetStatesProvincesForCompCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetStatesProvincesForCompCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetCurrentCreditCardCompletedEventHandler(object sender, GetCurrentCreditCardCompletedEventArgs e);
    
    /// <remarks/>
    public class GetCurrentCreditCardCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetCurrentCreditCardCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void EmailPaymentReceiptCompletedEventHandler(object sender, EmailPaymentReceiptCompletedEventArgs e);
    
    /// <remarks/>
    public class EmailPaymentReceiptCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<bool> {
        internal EmailPaymentReceiptCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void EmailPaymentReceiptByInvoiceStringCompletedEventHandler(object sender, EmailPaymentReceiptByInvoiceStringCompletedEventArgs e);
    
    /// <remarks/>
    public class EmailPaymentReceiptByInvoiceStringCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<bool> {
        internal EmailPaymentReceiptByInvoiceStringCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void ApplyCreditCardProcessingFeeToCustomerCompletedEventHandler(object sender, ApplyCreditCardProcessingFeeToCustomerCompletedEventArgs e);
    
    /// <remarks/>
    public class ApplyCreditCardProcessingFeeToCustomerCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<bool> {
        internal ApplyCreditCardProcessingFeeToCustomerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}
