namespace DrataBex.WSCust {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class WS_Cust : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetServiceCurrentActivityRates", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetServiceActivityRates", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetNextServiceDate", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetAverageDaysToPay", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
            if ((this.getAverageDaysToPayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAverageDaysToPayCompleted(this, new GetAverageDaysToPayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetLastPaymentDate", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
            if ((this.getLastPaymentDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getLastPaymentDateCompleted(this, new GetLastPaymentDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetLatestIssue", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
            if ((this.getLatestIssueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getLatestIssueCompleted(this, new GetLatestIssueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetIssueList", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
            if ((this.getIssueListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getIssueListCompleted(this, new GetIssueListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetCustIssueDetail", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
            if ((this.getCustIssueDetailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCustIssueDetailCompleted(this, new GetCustIssueDetailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetIssueRouteComb", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
            if ((this.getIssueRouteCombCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getIssueRouteCombCompleted(this, new GetIssueRouteCombCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetIssueType", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
            if ((this.getIssueTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getIssueTypeCompleted(this, new GetIssueTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetServTypeComb", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
            if ((this.getServTypeCombCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getServTypeCombCompleted(this, new GetServTypeCombCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetBillingCycleComb", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
            if ((this.getBillingCycleCombCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getBillingCycleCombCompleted(this, new GetBillingCycleCombCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetBillToTypes", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
            if ((this.getBillToTypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getBillToTypesCompleted(this, new GetBillToTypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetAccountTypes", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
            if ((this.getAccountTypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAccountTypesCompleted(this, new GetAccountTypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetCustomerTypes", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
            if ((this.getCustomerTypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCustomerTypesCompleted(this, new GetCustomerTypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetSalesReps", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
            if ((this.getSalesRepsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSalesRepsCompleted(this, new GetSalesRepsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetTaxJurisdictions", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
            if ((this.getTaxJurisdictionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTaxJurisdictionsCompleted(this, new GetTaxJurisdictionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetSuspendReasons", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
            if ((this.getSuspendReasonsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSuspendReasonsCompleted(this, new GetSuspendReasonsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetCreditLimit", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        private void OnGetCreditLimitOperationCompleted(object arg) {
            if ((this.getCreditLimitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCreditLimitCompleted(this, new GetCreditLimitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetAnnouncements", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetAnnouncements(string sLoginComp, int customer, int site) {
            object[] results = this.Invoke("GetAnnouncements", new object[] {
                        sLoginComp,
                        customer,
                        site});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetAnnouncementsAsync(string sLoginComp, int customer, int site) {
            this.GetAnnouncementsAsync(sLoginComp, customer, site, null);
        }
        
        public void GetAnnouncementsAsync(string sLoginComp, int customer, int site, object userState) {
            if ((this.GetAnnouncementsOperationCompleted == null)) {
                this.GetAnnouncementsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAnnouncementsOperationCompleted);
            }
            this.InvokeAsync("GetAnnouncements", new object[] {
                        sLoginComp,
                        customer,
                        site}, this.GetAnnouncementsOperationCompleted, userState);
        }
        
        private void OnGetAnnouncementsOperationCompleted(object arg) {
            if ((this.GetAnnouncementsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAnnouncementsCompleted(this, new GetAnnouncementsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetNewAnnouncementsCount", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNewAnnouncementsCount(string sLoginComp, int customer, int site) {
            object[] results = this.Invoke("GetNewAnnouncementsCount", new object[] {
                        sLoginComp,
                        customer,
                        site});
            return ((int)(results[0]));
        }
        
        public void GetNewAnnouncementsCountAsync(string sLoginComp, int customer, int site) {
            this.GetNewAnnouncementsCountAsync(sLoginComp, customer, site, null);
        }
        
        public void GetNewAnnouncementsCountAsync(string sLoginComp, int customer, int site, object userState) {
            if ((this.GetNewAnnouncementsCountOperationCompleted == null)) {
                this.GetNewAnnouncementsCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNewAnnouncementsCountOperationCompleted);
            }
            this.InvokeAsync("GetNewAnnouncementsCount", new object[] {
                        sLoginComp,
                        customer,
                        site}, this.GetNewAnnouncementsCountOperationCompleted, userState);
        }
        
        private void OnGetNewAnnouncementsCountOperationCompleted(object arg) {
            if ((this.GetNewAnnouncementsCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNewAnnouncementsCountCompleted(this, new GetNewAnnouncementsCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/CreditLimitEnabled", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CreditLimitEnabled(string sLoginComp, int customerNumber) {
            object[] results = this.Invoke("CreditLimitEnabled", new object[] {
                        sLoginComp,
                        customerNumber});
            return ((bool)(results[0]));
        }
        
        public void CreditLimitEnabledAsync(string sLoginComp, int customerNumber) {
            this.CreditLimitEnabledAsync(sLoginComp, customerNumber, null);
        }
        
        public void CreditLimitEnabledAsync(string sLoginComp, int customerNumber, object userState) {
            if ((this.CreditLimitEnabledOperationCompleted == null)) {
                this.CreditLimitEnabledOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreditLimitEnabledOperationCompleted);
            }
            this.InvokeAsync("CreditLimitEnabled", new object[] {
                        sLoginComp,
                        customerNumber}, this.CreditLimitEnabledOperationCompleted, userState);
        }
        
        private void OnCreditLimitEnabledOperationCompleted(object arg) {
            if ((this.CreditLimitEnabledCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreditLimitEnabledCompleted(this, new CreditLimitEnabledCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetCredit", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public decimal GetCredit(string companyCode, int customer, int site) {
            object[] results = this.Invoke("GetCredit", new object[] {
                        companyCode,
                        customer,
                        site});
            return ((decimal)(results[0]));
        }
        
        public void GetCreditAsync(string companyCode, int customer, int site) {
            this.GetCreditAsync(companyCode, customer, site, null);
        }
        
        public void GetCreditAsync(string companyCode, int customer, int site, object userState) {
            if ((this.GetCreditOperationCompleted == null)) {
                this.GetCreditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCreditOperationCompleted);
            }
            this.InvokeAsync("GetCredit", new object[] {
                        companyCode,
                        customer,
                        site}, this.GetCreditOperationCompleted, userState);
        }
        
        private void OnGetCreditOperationCompleted(object arg) {
            if ((this.getCreditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCreditCompleted(this, new GetCreditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetCreditWarning", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public decimal GetCreditWarning(string sLoginComp, int customerNumber, int siteNumber) {
            object[] results = this.Invoke("GetCreditWarning", new object[] {
                        sLoginComp,
                        customerNumber,
                        siteNumber});
            return ((decimal)(results[0]));
        }
        
        public void GetCreditWarningAsync(string sLoginComp, int customerNumber, int siteNumber) {
            this.GetCreditWarningAsync(sLoginComp, customerNumber, siteNumber, null);
        }
        
        public void GetCreditWarningAsync(string sLoginComp, int customerNumber, int siteNumber, object userState) {
            if ((this.GetCreditWarningOperationCompleted == null)) {
                this.GetCreditWarningOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCreditWarningOperationCompleted);
            }
            this.InvokeAsync("GetCreditWarning", new object[] {
                        sLoginComp,
                        customerNumber,
                        siteNumber}, this.GetCreditWarningOperationCompleted, userState);
        }
        
        private void OnGetCreditWarningOperationCompleted(object arg) {
            if ((this.getCreditWarningCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCreditWarningCompleted(this, new GetCreditWarningCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/UpdateCreditLimit", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateCreditLimit(string sLoginComp, int customerNumber, int siteNumber, decimal creditLimit) {
            object[] results = this.Invoke("UpdateCreditLimit", new object[] {
                        sLoginComp,
                        customerNumber,
                        siteNumber,
                        creditLimit});
            return ((bool)(results[0]));
        }
        
        public void UpdateCreditLimitAsync(string sLoginComp, int customerNumber, int siteNumber, decimal creditLimit) {
            this.UpdateCreditLimitAsync(sLoginComp, customerNumber, siteNumber, creditLimit, null);
        }
        
        public void UpdateCreditLimitAsync(string sLoginComp, int customerNumber, int siteNumber, decimal creditLimit, object userState) {
            if ((this.UpdateCreditLimitOperationCompleted == null)) {
                this.UpdateCreditLimitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateCreditLimitOperationCompleted);
            }
            this.InvokeAsync("UpdateCreditLimit", new object[] {
                        sLoginComp,
                        customerNumber,
                        siteNumber,
                        creditLimit}, this.UpdateCreditLimitOperationCompleted, userState);
        }
        
        private void OnUpdateCreditLimitOperationCompleted(object arg) {
            if ((this.UpdateCreditLimitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateCreditLimitCompleted(this, new UpdateCreditLimitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/IsCashOnDemand", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsCashOnDemand(string sLoginComp, int customerNumber, int siteNumber) {
            object[] results = this.Invoke("IsCashOnDemand", new object[] {
                        sLoginComp,
                        customerNumber,
                        siteNumber});
            return ((bool)(results[0]));
        }
        
        public void IsCashOnDemandAsync(string sLoginComp, int customerNumber, int siteNumber) {
            this.IsCashOnDemandAsync(sLoginComp, customerNumber, siteNumber, null);
        }
        
        public void IsCashOnDemandAsync(string sLoginComp, int customerNumber, int siteNumber, object userState) {
            if ((this.IsCashOnDemandOperationCompleted == null)) {
                this.IsCashOnDemandOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsCashOnDemandOperationCompleted);
            }
            this.InvokeAsync("IsCashOnDemand", new object[] {
                        sLoginComp,
                        customerNumber,
                        siteNumber}, this.IsCashOnDemandOperationCompleted, userState);
        }
        
        private void OnIsCashOnDemandOperationCompleted(object arg) {
            if ((this.isCashOnDemandCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.isCashOnDemandCompleted(this, new IsCashOnDemandCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetContacts", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Contact[] GetContacts(int cust, int site, string sLoginComp) {
            object[] results = this.Invoke("GetContacts", new object[] {
                        cust,
                        site,
                        sLoginComp});
            return ((Contact[])(results[0]));
        }
        
        public void GetContactsAsync(int cust, int site, string sLoginComp) {
            this.GetContactsAsync(cust, site, sLoginComp, null);
        }
        
        public void GetContactsAsync(int cust, int site, string sLoginComp, object userState) {
            if ((this.GetContactsOperationCompleted == null)) {
                this.GetContactsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetContactsOperationCompleted);
            }
            this.InvokeAsync("GetContacts", new object[] {
                        cust,
                        site,
                        sLoginComp}, this.GetContactsOperationCompleted, userState);
        }
        
        private void OnGetContactsOperationCompleted(object arg) {
            if ((this.GetContactsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetContactsCompleted(this, new GetContactsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/CreateContact", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CreateContact(Contact contact, int cust, int site, string sLoginComp) {
            object[] results = this.Invoke("CreateContact", new object[] {
                        contact,
                        cust,
                        site,
                        sLoginComp});
            return ((int)(results[0]));
        }
        
        public void CreateContactAsync(Contact contact, int cust, int site, string sLoginComp) {
            this.CreateContactAsync(contact, cust, site, sLoginComp, null);
        }
        
        public void CreateContactAsync(Contact contact, int cust, int site, string sLoginComp, object userState) {
            if ((this.CreateContactOperationCompleted == null)) {
                this.CreateContactOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateContactOperationCompleted);
            }
            this.InvokeAsync("CreateContact", new object[] {
                        contact,
                        cust,
                        site,
                        sLoginComp}, this.CreateContactOperationCompleted, userState);
        }
        
        private void OnCreateContactOperationCompleted(object arg) {
            if ((this.CreateContactCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateContactCompleted(this, new CreateContactCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/UpdateContact", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UpdateContact(Contact contact, int cust, int site, string sLoginComp) {
            object[] results = this.Invoke("UpdateContact", new object[] {
                        contact,
                        cust,
                        site,
                        sLoginComp});
            return ((int)(results[0]));
        }
        
        public void UpdateContactAsync(Contact contact, int cust, int site, string sLoginComp) {
            this.UpdateContactAsync(contact, cust, site, sLoginComp, null);
        }
        
        public void UpdateContactAsync(Contact contact, int cust, int site, string sLoginComp, object userState) {
            if ((this.UpdateContactOperationCompleted == null)) {
                this.UpdateContactOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateContactOperationCompleted);
            }
            this.InvokeAsync("UpdateContact", new object[] {
                        contact,
                        cust,
                        site,
                        sLoginComp}, this.UpdateContactOperationCompleted, userState);
        }
        
        private void OnUpdateContactOperationCompleted(object arg) {
            if ((this.UpdateContactCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateContactCompleted(this, new UpdateContactCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/DeleteContact", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteContact(int contactNumber, int cust, int site, string sLoginComp) {
            object[] results = this.Invoke("DeleteContact", new object[] {
                        contactNumber,
                        cust,
                        site,
                        sLoginComp});
            return ((bool)(results[0]));
        }
        
        public void DeleteContactAsync(int contactNumber, int cust, int site, string sLoginComp) {
            this.DeleteContactAsync(contactNumber, cust, site, sLoginComp, null);
        }
        
        public void DeleteContactAsync(int contactNumber, int cust, int site, string sLoginComp, object userState) {
            if ((this.DeleteContactOperationCompleted == null)) {
                this.DeleteContactOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteContactOperationCompleted);
            }
            this.InvokeAsync("DeleteContact", new object[] {
                        contactNumber,
                        cust,
                        site,
                        sLoginComp}, this.DeleteContactOperationCompleted, userState);
        }
        
        private void OnDeleteContactOperationCompleted(object arg) {
            if ((this.DeleteContactCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteContactCompleted(this, new DeleteContactCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetNotificationSettings", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetNotificationSettings(string sLoginComp) {
            object[] results = this.Invoke("GetNotificationSettings", new object[] {
                        sLoginComp});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetNotificationSettingsAsync(string sLoginComp) {
            this.GetNotificationSettingsAsync(sLoginComp, null);
        }
        
        public void GetNotificationSettingsAsync(string sLoginComp, object userState) {
            if ((this.GetNotificationSettingsOperationCompleted == null)) {
                this.GetNotificationSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNotificationSettingsOperationCompleted);
            }
            this.InvokeAsync("GetNotificationSettings", new object[] {
                        sLoginComp}, this.GetNotificationSettingsOperationCompleted, userState);
        }
        
        private void OnGetNotificationSettingsOperationCompleted(object arg) {
            if ((this.GetNotificationSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNotificationSettingsCompleted(this, new GetNotificationSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/UpdateInvoiceEmailForComp", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateInvoiceEmailForComp(string sLoginComp, string sCust, string sSite, string sEmail) {
            object[] results = this.Invoke("UpdateInvoiceEmailForComp", new object[] {
                        sLoginComp,
                        sCust,
                        sSite,
                        sEmail});
            return ((bool)(results[0]));
        }
        
        public void UpdateInvoiceEmailForCompAsync(string sLoginComp, string sCust, string sSite, string sEmail) {
            this.UpdateInvoiceEmailForCompAsync(sLoginComp, sCust, sSite, sEmail, null);
        }
        
        public void UpdateInvoiceEmailForCompAsync(string sLoginComp, string sCust, string sSite, string sEmail, object userState) {
            if ((this.UpdateInvoiceEmailForCompOperationCompleted == null)) {
                this.UpdateInvoiceEmailForCompOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInvoiceEmailForCompOperationCompleted);
            }
            this.InvokeAsync("UpdateInvoiceEmailForComp", new object[] {
                        sLoginComp,
                        sCust,
                        sSite,
                        sEmail}, this.UpdateInvoiceEmailForCompOperationCompleted, userState);
        }
        
        private void OnUpdateInvoiceEmailForCompOperationCompleted(object arg) {
            if ((this.UpdateInvoiceEmailForCompCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateInvoiceEmailForCompCompleted(this, new UpdateInvoiceEmailForCompCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.vendor.example/", IsNullable=false)]
    public class Credentials : System.Web.Services.Protocols.SoapHeader {
        public string sAuthCode;
        public bool isAuthCodeEncrypted;
        public string publicAuthKey;
        public bool requireEncryptedResponse;
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/")]
    public class Contact {
        public string ContactNumber { get; set; }
        public string Salutation { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Title { get; set; }
        public string PhoneNumber { get; set; }
        public string FaxNumber { get; set; }
        public string MobileNumber { get; set; }
        public string EmailAddress { get; set; }
        public string Note { get; set; }
        public string PhoneExtension { get; set; }
        public string SharedContact { get; set; }
        public string InvoiceSubscription { get; set; }
        public string StatementSubscription { get; set; }
        public string OverdueLetterSubscription { get; set; }
        public string CustomerIssueSubscription { get; set; }
        public string OnlinePaymentReceiptSubscription { get; set; }
        public string DisposalTicketTransactionInvoiceSubscription { get; set; }
        public string DisposalTicketSubscription { get; set; }
        public string WorkOrderSubscription { get; set; }
        public string AnnouncementSubscription { get; set; }
        public string PriceIncreaseSubscription { get; set; }
        public string RouteModelingNotificationLetterSubscription { get; set; }
    }
    
    /// <remarks/>
    public delegate void CreateHaulCustomerSurExCompletedEventHandler(object sender, CreateHaulCustomerSurExCompletedEventArgs e);
    
    /// <remarks/>
    public class CreateHaulCustomerSurExCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<int> {
        internal CreateHaulCustomerSurExCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void CreateCustomerIssueCompletedEventHandler(object sender, CreateCustomerIssueCompletedEventArgs e);
    
    /// <remarks/>
    public class CreateCustomerIssueCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<int> {
        internal CreateCustomerIssueCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetCustomerIssueRoutesCompletedEventHandler(object sender, GetCustomerIssueRoutesCompletedEventArgs e);
    
    /// <remarks/>
    public class GetCustomerIssueRoutesCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetCustomerIssueRoutesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetCustomerIssueSequenceNumbersCompletedEventHandler(object sender, GetCustomerIssueSequenceNumbersCompletedEventArgs e);
    
    /// <remarks/>
    public class GetCustomerIssueSequenceNumbersCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetCustomerIssueSequenceNumbersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetWorkOrdersCompletedEventHandler(object sender, GetWorkOrdersCompletedEventArgs e);
    
    /// <remarks/>
    public class GetWorkOrdersCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetWorkOrdersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetCustCompletedEventHandler(object sender, GetCustCompletedEventArgs e);
    
    /// <remarks/>
    public class GetCustCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetCustCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetSitesCompletedEventHandler(object sender, GetSitesCompletedEventArgs e);
    
    /// <remarks/>
    public class GetSitesCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetSitesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetSitesWithFilterCompletedEventHandler(object sender, GetSitesWithFilterCompletedEventArgs e);
    
    /// <remarks/>
    public class GetSitesWithFilterCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetSitesWithFilterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetServiceListCompletedEventHandler(object sender, GetServiceListCompletedEventArgs e);
    
    /// <remarks/>
    public class GetServiceListCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetServiceListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetServiceListWithDateCompletedEventHandler(object sender, GetServiceListWithDateCompletedEventArgs e);
    
    /// <remarks/>
    public class GetServiceListWithDateCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetServiceListWithDateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetServiceListWithDateWithFilterCompletedEventHandler(object sender, GetServiceListWithDateWithFilterCompletedEventArgs e);
    
    /// <remarks/>
    public class GetServiceListWithDateWithFilterCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetServiceListWithDateWithFilterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetServiceDetailCompletedEventHandler(object sender, GetServiceDetailCompletedEventArgs e);
    
    /// <remarks/>
    public class GetServiceDetailCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetServiceDetailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetServiceDetailWithFilterCompletedEventHandler(object sender, GetServiceDetailWithFilterCompletedEventArgs e);
    
    /// <remarks/>
    public class GetServiceDetailWithFilterCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetServiceDetailWithFilterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetServiceCurrentActivityRatesCompletedEventHandler(object sender, GetServiceCurrentActivityRatesCompletedEventArgs e);
    
    /// <remarks/>
    public class GetServiceCurrentActivityRatesCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetServiceCurrentActivityRatesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetServiceActivityRatesCompletedEventHandler(object sender, GetServiceActivityRatesCompletedEventArgs e);
    
    /// <remarks/>
    public class GetServiceActivityRatesCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetServiceActivityRatesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetNextServiceDateCompletedEventHandler(object sender, GetNextServiceDateCompletedEventArgs e);
    
    /// <remarks/>
    public class GetNextServiceDateCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<string> {
        internal GetNextServiceDateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetAverageDaysToPayCompletedEventHandler(object sender, GetAverageDaysToPayCompletedEventArgs e);
    
    /// <remarks/>
    public class GetAverageDaysToPayCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<string> {
        internal GetAverageDaysToPayCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetLastPaymentDateCompletedEventHandler(object sender, GetLastPaymentDateCompletedEventArgs e);
    
    /// <remarks/>
    public class GetLastPaymentDateCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<string> {
        internal GetLastPaymentDateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetLatestIssueCompletedEventHandler(object sender, GetLatestIssueCompletedEventArgs e);
    
    /// <remarks/>
    public class GetLatestIssueCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetLatestIssueCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetIssueListCompletedEventHandler(object sender, GetIssueListCompletedEventArgs e);
    
    /// <remarks/>
    public class GetIssueListCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetIssueListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetCustIssueDetailCompletedEventHandler(object sender, GetCustIssueDetailCompletedEventArgs e);
    
    /// <remarks/>
    public class GetCustIssueDetailCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetCustIssueDetailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetIssueRouteCombCompletedEventHandler(object sender, GetIssueRouteCombCompletedEventArgs e);
    
    /// <remarks/>
    public class GetIssueRouteCombCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetIssueRouteCombCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetIssueTypeCompletedEventHandler(object sender, GetIssueTypeCompletedEventArgs e);
    
    /// <remarks/>
    public class GetIssueTypeCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetIssueTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetServTypeCombCompletedEventHandler(object sender, GetServTypeCombCompletedEventArgs e);
    
    /// <remarks/>
    public class GetServTypeCombCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetServTypeCombCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetBillingCycleCombCompletedEventHandler(object sender, GetBillingCycleCombCompletedEventArgs e);
    
    /// <remarks/>
    public class GetBillingCycleCombCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetBillingCycleCombCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetBillToTypesCompletedEventHandler(object sender, GetBillToTypesCompletedEventArgs e);
    
    /// <remarks/>
    public class GetBillToTypesCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetBillToTypesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetAccountTypesCompletedEventHandler(object sender, GetAccountTypesCompletedEventArgs e);
    
    /// <remarks/>
    public class GetAccountTypesCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetAccountTypesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetCustomerTypesCompletedEventHandler(object sender, GetCustomerTypesCompletedEventArgs e);
    
    /// <remarks/>
    public class GetCustomerTypesCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetCustomerTypesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetSalesRepsCompletedEventHandler(object sender, GetSalesRepsCompletedEventArgs e);
    
    /// <remarks/>
    public class GetSalesRepsCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetSalesRepsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetTaxJurisdictionsCompletedEventHandler(object sender, GetTaxJurisdictionsCompletedEventArgs e);
    
    /// <remarks/>
    public class GetTaxJurisdictionsCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetTaxJurisdictionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetSuspendReasonsCompletedEventHandler(object sender, GetSuspendReasonsCompletedEventArgs e);
    
    /// <remarks/>
    public class GetSuspendReasonsCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetSuspendReasonsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetCreditLimitCompletedEventHandler(object sender, GetCreditLimitCompletedEventArgs e);
    
    /// <remarks/>
    public class GetCreditLimitCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<decimal> {
        internal GetCreditLimitCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetAnnouncementsCompletedEventHandler(object sender, GetAnnouncementsCompletedEventArgs e);
    
    /// <remarks/>
    public class GetAnnouncementsCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetAnnouncementsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetNewAnnouncementsCountCompletedEventHandler(object sender, GetNewAnnouncementsCountCompletedEventArgs e);
    
    /// <remarks/>
    public class GetNewAnnouncementsCountCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<int> {
        internal GetNewAnnouncementsCountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void CreditLimitEnabledCompletedEventHandler(object sender, CreditLimitEnabledCompletedEventArgs e);
    
    /// <remarks/>
    public class CreditLimitEnabledCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<bool> {
        internal CreditLimitEnabledCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetCreditCompletedEventHandler(object sender, GetCreditCompletedEventArgs e);
    
    /// <remarks/>
    public class GetCreditCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<decimal> {
        internal GetCreditCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetCreditWarningCompletedEventHandler(object sender, GetCreditWarningCompletedEventArgs e);
    
    /// <remarks/>
    public class GetCreditWarningCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<decimal> {
        internal GetCreditWarningCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void UpdateCreditLimitCompletedEventHandler(object sender, UpdateCreditLimitCompletedEventArgs e);
    
    /// <remarks/>
    public class UpdateCreditLimitCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<bool> {
        internal UpdateCreditLimitCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void IsCashOnDemandCompletedEventHandler(object sender, IsCashOnDemandCompletedEventArgs e);
    
    /// <remarks/>
    public class IsCashOnDemandCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<bool> {
        internal IsCashOnDemandCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetContactsCompletedEventHandler(object sender, GetContactsCompletedEventArgs e);
    
    /// <remarks/>
    public class GetContactsCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<Contact[]> {
        internal GetContactsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void CreateContactCompletedEventHandler(object sender, CreateContactCompletedEventArgs e);
    
    /// <remarks/>
    public class CreateContactCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<int> {
        internal CreateContactCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void UpdateContactCompletedEventHandler(object sender, UpdateContactCompletedEventArgs e);
    
    /// <remarks/>
    public class UpdateContactCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<int> {
        internal UpdateContactCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void DeleteContactCompletedEventHandler(object sender, DeleteContactCompletedEventArgs e);
    
    /// <remarks/>
    public class DeleteContactCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<bool> {
        internal DeleteContactCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetNotificationSettingsCompletedEventHandler(object sender, GetNotificationSettingsCompletedEventArgs e);
    
    /// <remarks/>
    public class GetNotificationSettingsCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetNotificationSettingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void UpdateInvoiceEmailForCompCompletedEventHandler(object sender, UpdateInvoiceEmailForCompCompletedEventArgs e);
    
    /// <remarks/>
    public class UpdateInvoiceEmailForCompCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<bool> {
        internal UpdateInvoiceEmailForCompCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetCurrenciesCompletedEventHandler(object sender, GetCurrenciesCompletedEventArgs e);
    
    /// <remarks/>
    public class GetCurrenciesCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetCurrenciesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetChangeReasonsCompletedEventHandler(object sender, GetChangeReasonsCompletedEventArgs e);
    
    /// <remarks/>
    public class GetChangeReasonsCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetChangeReasonsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetBrokersCompletedEventHandler(object sender, GetBrokersCompletedEventArgs e);
    
    /// <remarks/>
    public class GetBrokersCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetBrokersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetExemptionReasonsCompletedEventHandler(object sender, GetExemptionReasonsCompletedEventArgs e);
    
    /// <remarks/>
    public class GetExemptionReasonsCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetExemptionReasonsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetCompetitorsCompletedEventHandler(object sender, GetCompetitorsCompletedEventArgs e);
    
    /// <remarks/>
    public class GetCompetitorsCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetCompetitorsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetInvoiceActionsCompletedEventHandler(object sender, GetInvoiceActionsCompletedEventArgs e);
    
    /// <remarks/>
    public class GetInvoiceActionsCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetInvoiceActionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetDefaultPriceClassesCompletedEventHandler(object sender, GetDefaultPriceClassesCompletedEventArgs e);
    
    /// <remarks/>
    public class GetDefaultPriceClassesCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetDefaultPriceClassesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetSurChargesCompletedEventHandler(object sender, GetSurChargesCompletedEventArgs e);
    
    /// <remarks/>
    public class GetSurChargesCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetSurChargesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public delegate void GetCollectionAgentsCompletedEventHandler(object sender, GetCollectionAgentsCompletedEventArgs e);
    
    /// <remarks/>
    public class GetCollectionAgentsCompletedEventArgs : global::DrataBex.Common.ResultCompletedEventArgs<System.Data.DataTable> {
        internal GetCollectionAgentsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}
