namespace DrataBex.WSCust {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class WS_Cust : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.melteren.com/GetServiceCurrentActivityRates", RequestNamespace="http://www.melteren.com/", ResponseNamespace="http://www.melteren.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetServiceCurrentActivityRates(string sLoginComp, string sCust, string sSite, string sServ) {
            object[] results = this.Invoke("GetServiceCurrentActivityRates", new object[] {
                        sLoginComp,
                        sCust,
                        sSite,
                        sServ});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetServiceCurrentActivityRatesAsync(string sLoginComp, string sCust, string sSite, string sServ) {
            this.GetServiceCurrentActivityRatesAsync(sLoginComp, sCust, sSite, sServ, null);
        }
        
        public void GetServiceCurrentActivityRatesAsync(string sLoginComp, string sCust, string sSite, string sServ, object userState) {
            if ((this.GetServiceCurrentActivityRatesOperationCompleted == null)) {
                this.GetServiceCurrentActivityRatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServiceCurrentActivityRatesOperationCompleted);
            }
            this.InvokeAsync("GetServiceCurrentActivityRates", new object[] {
                        sLoginComp,
                        sCust,
                        sSite,
                        sServ}, this.GetServiceCurrentActivityRatesOperationCompleted, userState);
        }
        
        private void OnGetServiceCurrentActivityRatesOperationCompleted(object arg) {
            if ((this.GetServiceCurrentActivityRatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetServiceCurrentActivityRatesCompleted(this, new GetServiceCurrentActivityRatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.melteren.com/GetServiceActivityRates", RequestNamespace="http://www.melteren.com/", ResponseNamespace="http://www.melteren.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetServiceActivityRates(string sLoginComp, string sCust, string sSite, string sServ, System.DateTime serviceDate) {
            object[] results = this.Invoke("GetServiceActivityRates", new object[] {
                        sLoginComp,
                        sCust,
                        sSite,
                        sServ,
                        serviceDate});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetServiceActivityRatesAsync(string sLoginComp, string sCust, string sSite, string sServ, System.DateTime serviceDate) {
            this.GetServiceActivityRatesAsync(sLoginComp, sCust, sSite, sServ, serviceDate, null);
        }
        
        public void GetServiceActivityRatesAsync(string sLoginComp, string sCust, string sSite, string sServ, System.DateTime serviceDate, object userState) {
            if ((this.GetServiceActivityRatesOperationCompleted == null)) {
                this.GetServiceActivityRatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServiceActivityRatesOperationCompleted);
            }
            this.InvokeAsync("GetServiceActivityRates", new object[] {
                        sLoginComp,
                        sCust,
                        sSite,
                        sServ,
                        serviceDate}, this.GetServiceActivityRatesOperationCompleted, userState);
        }
        
        private void OnGetServiceActivityRatesOperationCompleted(object arg) {
            if ((this.GetServiceActivityRatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetServiceActivityRatesCompleted(this, new GetServiceActivityRatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.melteren.com/GetNextServiceDate", RequestNamespace="http://www.melteren.com/", ResponseNamespace="http://www.melteren.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetNextServiceDate(string sLoginComp, string sCust, string sSite, string sServ) {
            object[] results = this.Invoke("GetNextServiceDate", new object[] {
                        sLoginComp,
                        sCust,
                        sSite,
                        sServ});
            return ((string)(results[0]));
        }
        
        public void GetNextServiceDateAsync(string sLoginComp, string sCust, string sSite, string sServ) {
            this.GetNextServiceDateAsync(sLoginComp, sCust, sSite, sServ, null);
        }
        
        public void GetNextServiceDateAsync(string sLoginComp, string sCust, string sSite, string sServ, object userState) {
            if ((this.GetNextServiceDateOperationCompleted == null)) {
                this.GetNextServiceDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNextServiceDateOperationCompleted);
            }
            this.InvokeAsync("GetNextServiceDate", new object[] {
                        sLoginComp,
                        sCust,
                        sSite,
                        sServ}, this.GetNextServiceDateOperationCompleted, userState);
        }
        
        private void OnGetNextServiceDateOperationCompleted(object arg) {
            if ((this.GetNextServiceDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNextServiceDateCompleted(this, new GetNextServiceDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.melteren.com/GetAverageDaysToPay", RequestNamespace="http://www.melteren.com/", ResponseNamespace="http://www.melteren.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAverageDaysToPay(string sLoginComp, string sCust, string sSite) {
            object[] results = this.Invoke("GetAverageDaysToPay", new object[] {
                        sLoginComp,
                        sCust,
                        sSite});
            return ((string)(results[0]));
        }
        
        public void GetAverageDaysToPayAsync(string sLoginComp, string sCust, string sSite) {
            this.GetAverageDaysToPayAsync(sLoginComp, sCust, sSite, null);
        }
        
        public void GetAverageDaysToPayAsync(string sLoginComp, string sCust, string sSite, object userState) {
            if ((this.GetAverageDaysToPayOperationCompleted == null)) {
                this.GetAverageDaysToPayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAverageDaysToPayOperationCompleted);
            }
            this.InvokeAsync("GetAverageDaysToPay", new object[] {
                        sLoginComp,
                        sCust,
                        sSite}, this.GetAverageDaysToPayOperationCompleted, userState);
        }
        
        private void OnGetAverageDaysToPayOperationCompleted(object arg) {
            if ((this.GetAverageDaysToPayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAverageDaysToPayCompleted(this, new GetAverageDaysToPayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.melteren.com/GetLastPaymentDate", RequestNamespace="http://www.melteren.com/", ResponseNamespace="http://www.melteren.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetLastPaymentDate(string sLoginComp, string sCust, string sSite) {
            object[] results = this.Invoke("GetLastPaymentDate", new object[] {
                        sLoginComp,
                        sCust,
                        sSite});
            return ((string)(results[0]));
        }
        
        public void GetLastPaymentDateAsync(string sLoginComp, string sCust, string sSite) {
            this.GetLastPaymentDateAsync(sLoginComp, sCust, sSite, null);
        }
        
        public void GetLastPaymentDateAsync(string sLoginComp, string sCust, string sSite, object userState) {
            if ((this.GetLastPaymentDateOperationCompleted == null)) {
                this.GetLastPaymentDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLastPaymentDateOperationCompleted);
            }
            this.InvokeAsync("GetLastPaymentDate", new object[] {
                        sLoginComp,
                        sCust,
                        sSite}, this.GetLastPaymentDateOperationCompleted, userState);
        }
        
        private void OnGetLastPaymentDateOperationCompleted(object arg) {
            if ((this.GetLastPaymentDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLastPaymentDateCompleted(this, new GetLastPaymentDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.melteren.com/GetLatestIssue", RequestNamespace="http://www.melteren.com/", ResponseNamespace="http://www.melteren.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetLatestIssue(string sLoginComp, string sCust, string sSite, string sServ) {
            object[] results = this.Invoke("GetLatestIssue", new object[] {
                        sLoginComp,
                        sCust,
                        sSite,
                        sServ});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetLatestIssueAsync(string sLoginComp, string sCust, string sSite, string sServ) {
            this.GetLatestIssueAsync(sLoginComp, sCust, sSite, sServ, null);
        }
        
        public void GetLatestIssueAsync(string sLoginComp, string sCust, string sSite, string sServ, object userState) {
            if ((this.GetLatestIssueOperationCompleted == null)) {
                this.GetLatestIssueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLatestIssueOperationCompleted);
            }
            this.InvokeAsync("GetLatestIssue", new object[] {
                        sLoginComp,
                        sCust,
                        sSite,
                        sServ}, this.GetLatestIssueOperationCompleted, userState);
        }
        
        private void OnGetLatestIssueOperationCompleted(object arg) {
            if ((this.GetLatestIssueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLatestIssueCompleted(this, new GetLatestIssueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.melteren.com/GetIssueList", RequestNamespace="http://www.melteren.com/", ResponseNamespace="http://www.melteren.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetIssueList(string sLoginComp, string sCust, string sSite, string sServ) {
            object[] results = this.Invoke("GetIssueList", new object[] {
                        sLoginComp,
                        sCust,
                        sSite,
                        sServ});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetIssueListAsync(string sLoginComp, string sCust, string sSite, string sServ) {
            this.GetIssueListAsync(sLoginComp, sCust, sSite, sServ, null);
        }
        
        public void GetIssueListAsync(string sLoginComp, string sCust, string sSite, string sServ, object userState) {
            if ((this.GetIssueListOperationCompleted == null)) {
                this.GetIssueListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetIssueListOperationCompleted);
            }
            this.InvokeAsync("GetIssueList", new object[] {
                        sLoginComp,
                        sCust,
                        sSite,
                        sServ}, this.GetIssueListOperationCompleted, userState);
        }
        
        private void OnGetIssueListOperationCompleted(object arg) {
            if ((this.GetIssueListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetIssueListCompleted(this, new GetIssueListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.melteren.com/GetCustIssueDetail", RequestNamespace="http://www.melteren.com/", ResponseNamespace="http://www.melteren.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetCustIssueDetail(string sLoginComp, string sIssueNumb) {
            object[] results = this.Invoke("GetCustIssueDetail", new object[] {
                        sLoginComp,
                        sIssueNumb});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetCustIssueDetailAsync(string sLoginComp, string sIssueNumb) {
            this.GetCustIssueDetailAsync(sLoginComp, sIssueNumb, null);
        }
        
        public void GetCustIssueDetailAsync(string sLoginComp, string sIssueNumb, object userState) {
            if ((this.GetCustIssueDetailOperationCompleted == null)) {
                this.GetCustIssueDetailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCustIssueDetailOperationCompleted);
            }
            this.InvokeAsync("GetCustIssueDetail", new object[] {
                        sLoginComp,
                        sIssueNumb}, this.GetCustIssueDetailOperationCompleted, userState);
        }
        
        private void OnGetCustIssueDetailOperationCompleted(object arg) {
            if ((this.GetCustIssueDetailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCustIssueDetailCompleted(this, new GetCustIssueDetailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.melteren.com/GetIssueRouteComb", RequestNamespace="http://www.melteren.com/", ResponseNamespace="http://www.melteren.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetIssueRouteComb(string sLoginComp) {
            object[] results = this.Invoke("GetIssueRouteComb", new object[] {
                        sLoginComp});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetIssueRouteCombAsync(string sLoginComp) {
            this.GetIssueRouteCombAsync(sLoginComp, null);
        }
        
        public void GetIssueRouteCombAsync(string sLoginComp, object userState) {
            if ((this.GetIssueRouteCombOperationCompleted == null)) {
                this.GetIssueRouteCombOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetIssueRouteCombOperationCompleted);
            }
            this.InvokeAsync("GetIssueRouteComb", new object[] {
                        sLoginComp}, this.GetIssueRouteCombOperationCompleted, userState);
        }
        
        private void OnGetIssueRouteCombOperationCompleted(object arg) {
            if ((this.GetIssueRouteCombCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetIssueRouteCombCompleted(this, new GetIssueRouteCombCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.melteren.com/GetIssueType", RequestNamespace="http://www.melteren.com/", ResponseNamespace="http://www.melteren.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetIssueType(string sLoginComp) {
            object[] results = this.Invoke("GetIssueType", new object[] {
                        sLoginComp});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetIssueTypeAsync(string sLoginComp) {
            this.GetIssueTypeAsync(sLoginComp, null);
        }
        
        public void GetIssueTypeAsync(string sLoginComp, object userState) {
            if ((this.GetIssueTypeOperationCompleted == null)) {
                this.GetIssueTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetIssueTypeOperationCompleted);
            }
            this.InvokeAsync("GetIssueType", new object[] {
                        sLoginComp}, this.GetIssueTypeOperationCompleted, userState);
        }
        
        private void OnGetIssueTypeOperationCompleted(object arg) {
            if ((this.GetIssueTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetIssueTypeCompleted(this, new GetIssueTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.melteren.com/GetServTypeComb", RequestNamespace="http://www.melteren.com/", ResponseNamespace="http://www.melteren.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetServTypeComb(string sLoginComp) {
            object[] results = this.Invoke("GetServTypeComb", new object[] {
                        sLoginComp});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetServTypeCombAsync(string sLoginComp) {
            this.GetServTypeCombAsync(sLoginComp, null);
        }
        
        public void GetServTypeCombAsync(string sLoginComp, object userState) {
            if ((this.GetServTypeCombOperationCompleted == null)) {
                this.GetServTypeCombOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServTypeCombOperationCompleted);
            }
            this.InvokeAsync("GetServTypeComb", new object[] {
                        sLoginComp}, this.GetServTypeCombOperationCompleted, userState);
        }
        
        private void OnGetServTypeCombOperationCompleted(object arg) {
            if ((this.GetServTypeCombCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetServTypeCombCompleted(this, new GetServTypeCombCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.melteren.com/GetBillingCycleComb", RequestNamespace="http://www.melteren.com/", ResponseNamespace="http://www.melteren.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetBillingCycleComb(string sLoginComp) {
            object[] results = this.Invoke("GetBillingCycleComb", new object[] {
                        sLoginComp});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetBillingCycleCombAsync(string sLoginComp) {
            this.GetBillingCycleCombAsync(sLoginComp, null);
        }
        
        public void GetBillingCycleCombAsync(string sLoginComp, object userState) {
            if ((this.GetBillingCycleCombOperationCompleted == null)) {
                this.GetBillingCycleCombOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBillingCycleCombOperationCompleted);
            }
            this.InvokeAsync("GetBillingCycleComb", new object[] {
                        sLoginComp}, this.GetBillingCycleCombOperationCompleted, userState);
        }
        
        private void OnGetBillingCycleCombOperationCompleted(object arg) {
            if ((this.GetBillingCycleCombCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBillingCycleCombCompleted(this, new GetBillingCycleCombCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.melteren.com/GetBillToTypes", RequestNamespace="http://www.melteren.com/", ResponseNamespace="http://www.melteren.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetBillToTypes() {
            object[] results = this.Invoke("GetBillToTypes", new object[0]);
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetBillToTypesAsync() {
            this.GetBillToTypesAsync(null);
        }
        
        public void GetBillToTypesAsync(object userState) {
            if ((this.GetBillToTypesOperationCompleted == null)) {
                this.GetBillToTypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBillToTypesOperationCompleted);
            }
            this.InvokeAsync("GetBillToTypes", new object[0], this.GetBillToTypesOperationCompleted, userState);
        }
        
        private void OnGetBillToTypesOperationCompleted(object arg) {
            if ((this.GetBillToTypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBillToTypesCompleted(this, new GetBillToTypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.melteren.com/GetAccountTypes", RequestNamespace="http://www.melteren.com/", ResponseNamespace="http://www.melteren.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetAccountTypes() {
            object[] results = this.Invoke("GetAccountTypes", new object[0]);
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetAccountTypesAsync() {
            this.GetAccountTypesAsync(null);
        }
        
        public void GetAccountTypesAsync(object userState) {
            if ((this.GetAccountTypesOperationCompleted == null)) {
                this.GetAccountTypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAccountTypesOperationCompleted);
            }
            this.InvokeAsync("GetAccountTypes", new object[0], this.GetAccountTypesOperationCompleted, userState);
        }
        
        private void OnGetAccountTypesOperationCompleted(object arg) {
            if ((this.GetAccountTypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAccountTypesCompleted(this, new GetAccountTypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.melteren.com/GetCustomerTypes", RequestNamespace="http://www.melteren.com/", ResponseNamespace="http://www.melteren.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetCustomerTypes(string sLoginComp) {
            object[] results = this.Invoke("GetCustomerTypes", new object[] {
                        sLoginComp});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetCustomerTypesAsync(string sLoginComp) {
            this.GetCustomerTypesAsync(sLoginComp, null);
        }
        
        public void GetCustomerTypesAsync(string sLoginComp, object userState) {
            if ((this.GetCustomerTypesOperationCompleted == null)) {
                this.GetCustomerTypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCustomerTypesOperationCompleted);
            }
            this.InvokeAsync("GetCustomerTypes", new object[] {
                        sLoginComp}, this.GetCustomerTypesOperationCompleted, userState);
        }
        
        private void OnGetCustomerTypesOperationCompleted(object arg) {
            if ((this.GetCustomerTypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCustomerTypesCompleted(this, new GetCustomerTypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.melteren.com/GetSalesReps", RequestNamespace="http://www.melteren.com/", ResponseNamespace="http://www.melteren.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetSalesReps(string sLoginComp) {
            object[] results = this.Invoke("GetSalesReps", new object[] {
                        sLoginComp});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetSalesRepsAsync(string sLoginComp) {
            this.GetSalesRepsAsync(sLoginComp, null);
        }
        
        public void GetSalesRepsAsync(string sLoginComp, object userState) {
            if ((this.GetSalesRepsOperationCompleted == null)) {
                this.GetSalesRepsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSalesRepsOperationCompleted);
            }
            this.InvokeAsync("GetSalesReps", new object[] {
                        sLoginComp}, this.GetSalesRepsOperationCompleted, userState);
        }
        
        private void OnGetSalesRepsOperationCompleted(object arg) {
            if ((this.GetSalesRepsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSalesRepsCompleted(this, new GetSalesRepsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.melteren.com/GetTaxJurisdictions", RequestNamespace="http://www.melteren.com/", ResponseNamespace="http://www.melteren.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetTaxJurisdictions(string sLoginComp) {
            object[] results = this.Invoke("GetTaxJurisdictions", new object[] {
                        sLoginComp});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetTaxJurisdictionsAsync(string sLoginComp) {
            this.GetTaxJurisdictionsAsync(sLoginComp, null);
        }
        
        public void GetTaxJurisdictionsAsync(string sLoginComp, object userState) {
            if ((this.GetTaxJurisdictionsOperationCompleted == null)) {
                this.GetTaxJurisdictionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTaxJurisdictionsOperationCompleted);
            }
            this.InvokeAsync("GetTaxJurisdictions", new object[] {
                        sLoginComp}, this.GetTaxJurisdictionsOperationCompleted, userState);
        }
        
        private void OnGetTaxJurisdictionsOperationCompleted(object arg) {
            if ((this.GetTaxJurisdictionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTaxJurisdictionsCompleted(this, new GetTaxJurisdictionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.melteren.com/GetSuspendReasons", RequestNamespace="http://www.melteren.com/", ResponseNamespace="http://www.melteren.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetSuspendReasons(string sLoginComp) {
            object[] results = this.Invoke("GetSuspendReasons", new object[] {
                        sLoginComp});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetSuspendReasonsAsync(string sLoginComp) {
            this.GetSuspendReasonsAsync(sLoginComp, null);
        }
        
        public void GetSuspendReasonsAsync(string sLoginComp, object userState) {
            if ((this.GetSuspendReasonsOperationCompleted == null)) {
                this.GetSuspendReasonsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSuspendReasonsOperationCompleted);
            }
            this.InvokeAsync("GetSuspendReasons", new object[] {
                        sLoginComp}, this.GetSuspendReasonsOperationCompleted, userState);
        }
        
        private void OnGetSuspendReasonsOperationCompleted(object arg) {
            if ((this.GetSuspendReasonsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSuspendReasonsCompleted(this, new GetSuspendReasonsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.melteren.com/GetCreditLimit", RequestNamespace="http://www.melteren.com/", ResponseNamespace="http://www.melteren.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public decimal GetCreditLimit(string sLoginComp, int customerNumber, int siteNumber) {
            object[] results = this.Invoke("GetCreditLimit", new object[] {
                        sLoginComp,
                        customerNumber,
                        siteNumber});
            return ((decimal)(results[0]));
        }
        
        public void GetCreditLimitAsync(string sLoginComp, int customerNumber, int siteNumber) {
            this.GetCreditLimitAsync(sLoginComp, customerNumber, siteNumber, null);
        }
        
        public void GetCreditLimitAsync(string sLoginComp, int customerNumber, int siteNumber, object userState) {
            if ((this.GetCreditLimitOperationCompleted == null)) {
                this.GetCreditLimitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCreditLimitOperationCompleted);
            }
            this.InvokeAsync("GetCreditLimit", new object[] {
                        sLoginComp,
                        customerNumber,
                        siteNumber}, this.GetCreditLimitOperationCompleted, userState);
        }
    }
}
