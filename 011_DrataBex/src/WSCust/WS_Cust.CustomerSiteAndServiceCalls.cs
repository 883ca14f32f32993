/*
 * Client-side SOAP calls for customer, site, service, work-order and customer-issue data, exposed
 * as methods on WS_Cust. Each of the thirteen operations follows one pattern. A blocking method
 * passes its arguments in declared order to Invoke and casts results[0] to int or DataTable. Two
 * Async overloads, the shorter forwarding a null userState, lazily create a SendOrPostCallback and
 * hand the same arguments to InvokeAsync. A private completion method turns the
 * InvokeCompletedEventArgs into an operation-specific args object and raises the matching handler
 * field if one is set. Every request carries the SOAP header held in the CredentialsValue member
 * and starts with sLoginComp.
 */
namespace DrataBex.WSCust {
    using System.Data;
    
    public partial class WS_Cust : global::System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/CreateHaulCustomerSurEx", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CreateHaulCustomerSurEx(string sLoginComp, string customerName, string customerType, string customerAddress1, string customerAddress2, string customerAddress3, string customerAddress4, string customerCity, string customerState, string customerPostalZipCode, string customerPhoneNumber, string customerFaxNumber, Contact customerContact, string customerSalesRepresentativeCode, string customerContractNumber, string customerContractStartDate, string customerContractExpiryDate, string customerAlphaSearch, string customerPayInterestFlag, string customerClosedDate, string customerCreditWarning, string customerCreditLimit, string deliveryPointCarrier, string customerTaxJurisdiction, string suspendReason, string suspendDate, string currency, string customField1, string customField2, string customField3, string customField4, string customField5, string customField6, string customField7, string customField8, string customField9, string customField10, string oldMelterenCustomerNumber, string purchaseOrderNumber, string contractSigned, string invoiceNoteExpiryDate, string customerBillTo, string customerEmail, string cashOnDemand, string broker, string storeID, string lostTo, string exemptionReason, string invoiceNote, string reinstateDate, string overdueLetterFlag, string initialTerm, string renewalTerm, string cashAccount, string collectionAgent, string globalSuspend, string addressVerification, string accountType, string paymentTerms, string company, string contraAllowed, string interCompany, string changeReason, string exemptedsurcharge) {
            // Invoke finds this operation's SOAP metadata by the name string, so the string must
            // equal the C# method name. The object array is matched to the declared parameters by
            // position, so its 64 entries must keep the signature's order, or values go out under
            // the wrong element names. The call blocks until the reply arrives or Timeout elapses.
            // A SOAP fault returned by the service is thrown as a SoapException, and a transport
            // failure as a WebException. customerContact is the one non-string value and is
            // serialized as a nested element.
            object[] results = this.Invoke("CreateHaulCustomerSurEx", new object[] {
                        sLoginComp,
                        customerName,
                        customerType,
                        customerAddress1,
                        customerAddress2,
                        customerAddress3,
                        customerAddress4,
                        customerCity,
                        customerState,
                        customerPostalZipCode,
                        customerPhoneNumber,
                        customerFaxNumber,
                        customerContact,
                        customerSalesRepresentativeCode,
                        customerContractNumber,
                        customerContractStartDate,
                        customerContractExpiryDate,
                        customerAlphaSearch,
                        customerPayInterestFlag,
                        customerClosedDate,
                        customerCreditWarning,
                        customerCreditLimit,
                        deliveryPointCarrier,
                        customerTaxJurisdiction,
                        suspendReason,
                        suspendDate,
                        currency,
                        customField1,
                        customField2,
                        customField3,
                        customField4,
                        customField5,
                        customField6,
                        customField7,
                        customField8,
                        customField9,
                        customField10,
                        oldMelterenCustomerNumber,
                        purchaseOrderNumber,
                        contractSigned,
                        invoiceNoteExpiryDate,
                        customerBillTo,
                        customerEmail,
                        cashOnDemand,
                        broker,
                        storeID,
                        lostTo,
                        exemptionReason,
                        invoiceNote,
                        reinstateDate,
                        overdueLetterFlag,
                        initialTerm,
                        renewalTerm,
                        cashAccount,
                        collectionAgent,
                        globalSuspend,
                        addressVerification,
                        accountType,
                        paymentTerms,
                        company,
                        contraAllowed,
                        interCompany,
                        changeReason,
                        exemptedsurcharge});
            // With the Wrapped style the return element of the response wrapper lands at index 0,
            // so results[0] is the int the service sent back; any further returned elements would
            // follow it in order.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void CreateHaulCustomerSurExAsync(string sLoginComp, string customerName, string customerType, string customerAddress1, string customerAddress2, string customerAddress3, string customerAddress4, string customerCity, string customerState, string customerPostalZipCode, string customerPhoneNumber, string customerFaxNumber, Contact customerContact, string customerSalesRepresentativeCode, string customerContractNumber, string customerContractStartDate, string customerContractExpiryDate, string customerAlphaSearch, string customerPayInterestFlag, string customerClosedDate, string customerCreditWarning, string customerCreditLimit, string deliveryPointCarrier, string customerTaxJurisdiction, string suspendReason, string suspendDate, string currency, string customField1, string customField2, string customField3, string customField4, string customField5, string customField6, string customField7, string customField8, string customField9, string customField10, string oldMelterenCustomerNumber, string purchaseOrderNumber, string contractSigned, string invoiceNoteExpiryDate, string customerBillTo, string customerEmail, string cashOnDemand, string broker, string storeID, string lostTo, string exemptionReason, string invoiceNote, string reinstateDate, string overdueLetterFlag, string initialTerm, string renewalTerm, string cashAccount, string collectionAgent, string globalSuspend, string addressVerification, string accountType, string paymentTerms, string company, string contraAllowed, string interCompany, string changeReason, string exemptedsurcharge) {
            // Forwards with userState null, so the completion args carry no caller token. A caller
            // running several creates at once needs the longer overload to tell the replies apart
            // or to cancel one with CancelAsync.
            this.CreateHaulCustomerSurExAsync(sLoginComp, customerName, customerType, customerAddress1, customerAddress2, customerAddress3, customerAddress4, customerCity, customerState, customerPostalZipCode, customerPhoneNumber, customerFaxNumber, customerContact, customerSalesRepresentativeCode, customerContractNumber, customerContractStartDate, customerContractExpiryDate, customerAlphaSearch, customerPayInterestFlag, customerClosedDate, customerCreditWarning, customerCreditLimit, deliveryPointCarrier, customerTaxJurisdiction, suspendReason, suspendDate, currency, customField1, customField2, customField3, customField4, customField5, customField6, customField7, customField8, customField9, customField10, oldMelterenCustomerNumber, purchaseOrderNumber, contractSigned, invoiceNoteExpiryDate, customerBillTo, customerEmail, cashOnDemand, broker, storeID, lostTo, exemptionReason, invoiceNote, reinstateDate, overdueLetterFlag, initialTerm, renewalTerm, cashAccount, collectionAgent, globalSuspend, addressVerification, accountType, paymentTerms, company, contraAllowed, interCompany, changeReason, exemptedsurcharge, null);
        }
        
        /// <remarks/>
        public void CreateHaulCustomerSurExAsync(string sLoginComp, string customerName, string customerType, string customerAddress1, string customerAddress2, string customerAddress3, string customerAddress4, string customerCity, string customerState, string customerPostalZipCode, string customerPhoneNumber, string customerFaxNumber, Contact customerContact, string customerSalesRepresentativeCode, string customerContractNumber, string customerContractStartDate, string customerContractExpiryDate, string customerAlphaSearch, string customerPayInterestFlag, string customerClosedDate, string customerCreditWarning, string customerCreditLimit, string deliveryPointCarrier, string customerTaxJurisdiction, string suspendReason, string suspendDate, string currency, string customField1, string customField2, string customField3, string customField4, string customField5, string customField6, string customField7, string customField8, string customField9, string customField10, string oldMelterenCustomerNumber, string purchaseOrderNumber, string contractSigned, string invoiceNoteExpiryDate, string customerBillTo, string customerEmail, string cashOnDemand, string broker, string storeID, string lostTo, string exemptionReason, string invoiceNote, string reinstateDate, string overdueLetterFlag, string initialTerm, string renewalTerm, string cashAccount, string collectionAgent, string globalSuspend, string addressVerification, string accountType, string paymentTerms, string company, string contraAllowed, string interCompany, string changeReason, string exemptedsurcharge, object userState) {
            // The callback field is built on the first async call and reused afterwards, so every
            // CreateHaulCustomerSurEx completion goes through the same delegate instance instead
            // of a new allocation per call.
            if ((this.CreateHaulCustomerSurExOperationCompleted == null)) {
                // The delegate points at OnCreateHaulCustomerSurExOperationCompleted, the only
                // place where the raw completion is turned into the typed event for this
                // operation.
                this.CreateHaulCustomerSurExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateHaulCustomerSurExOperationCompleted);
            }
            // InvokeAsync returns at once. The reply, or the exception that Invoke would have
            // thrown, is delivered later to the callback through the synchronization context
            // captured at this call, so a call made on a UI thread gets its handler run back on
            // that thread. The metadata, including the CredentialsValue header, comes from the
            // synchronous method's attributes through the same name string. The array must mirror
            // the blocking method's order, and userState travels unchanged into the completion
            // args as the key CancelAsync matches.
            this.InvokeAsync("CreateHaulCustomerSurEx", new object[] {
                        sLoginComp,
                        customerName,
                        customerType,
                        customerAddress1,
                        customerAddress2,
                        customerAddress3,
                        customerAddress4,
                        customerCity,
                        customerState,
                        customerPostalZipCode,
                        customerPhoneNumber,
                        customerFaxNumber,
                        customerContact,
                        customerSalesRepresentativeCode,
                        customerContractNumber,
                        customerContractStartDate,
                        customerContractExpiryDate,
                        customerAlphaSearch,
                        customerPayInterestFlag,
                        customerClosedDate,
                        customerCreditWarning,
                        customerCreditLimit,
                        deliveryPointCarrier,
                        customerTaxJurisdiction,
                        suspendReason,
                        suspendDate,
                        currency,
                        customField1,
                        customField2,
                        customField3,
                        customField4,
                        customField5,
                        customField6,
                        customField7,
                        customField8,
                        customField9,
                        customField10,
                        oldMelterenCustomerNumber,
                        purchaseOrderNumber,
                        contractSigned,
                        invoiceNoteExpiryDate,
                        customerBillTo,
                        customerEmail,
                        cashOnDemand,
                        broker,
                        storeID,
                        lostTo,
                        exemptionReason,
                        invoiceNote,
                        reinstateDate,
                        overdueLetterFlag,
                        initialTerm,
                        renewalTerm,
                        cashAccount,
                        collectionAgent,
                        globalSuspend,
                        addressVerification,
                        accountType,
                        paymentTerms,
                        company,
                        contraAllowed,
                        interCompany,
                        changeReason,
                        exemptedsurcharge}, this.CreateHaulCustomerSurExOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when a CreateHaulCustomerSurEx request started by the async overload succeeds,
        /// fails or is cancelled, and forwards that outcome to the handler stored in
        /// createHaulCustomerSurExCompleted.
        /// </summary>
        private void OnCreateHaulCustomerSurExOperationCompleted(object arg) {
            // When createHaulCustomerSurExCompleted is null the reply is discarded, including any error.
            if ((this.createHaulCustomerSurExCompleted != null)) {
                // The cast holds because InvokeAsync passes an InvokeCompletedEventArgs to its
                // completion callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied across unchanged, and the
                // results array is not unpacked here. When Error is set or Cancelled is true, the
                // handler gets the failure instead of a value and must check those before reading
                // the result.
                this.createHaulCustomerSurExCompleted(this, new CreateHaulCustomerSurExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/CreateCustomerIssue", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CreateCustomerIssue(string sLoginComp, string customerNumber, string siteNumber, string serviceNumber, string customerName, string callerName, string callProblem, string callType, string urgency, string comment, string promiseDate, string phoneNumber, string scheduledCall) {
            // Thirteen strings go out in declared order. promiseDate and scheduledCall are sent as
            // the caller's text with no date parsing or formatting here, so their format is
            // whatever the service accepts.
            object[] results = this.Invoke("CreateCustomerIssue", new object[] {
                        sLoginComp,
                        customerNumber,
                        siteNumber,
                        serviceNumber,
                        customerName,
                        callerName,
                        callProblem,
                        callType,
                        urgency,
                        comment,
                        promiseDate,
                        phoneNumber,
                        scheduledCall});
            // results[0] holds the int return element; as with the customer-create call, the
            // unboxing cast needs the boxed value to be exactly an int.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void CreateCustomerIssueAsync(string sLoginComp, string customerNumber, string siteNumber, string serviceNumber, string customerName, string callerName, string callProblem, string callType, string urgency, string comment, string promiseDate, string phoneNumber, string scheduledCall) {
            // Passing null leaves the completion's UserState null, so concurrent issue creations
            // can only be matched to their replies by arrival order, which concurrent requests do
            // not promise.
            this.CreateCustomerIssueAsync(sLoginComp, customerNumber, siteNumber, serviceNumber, customerName, callerName, callProblem, callType, urgency, comment, promiseDate, phoneNumber, scheduledCall, null);
        }
        
        /// <remarks/>
        public void CreateCustomerIssueAsync(string sLoginComp, string customerNumber, string siteNumber, string serviceNumber, string customerName, string callerName, string callProblem, string callType, string urgency, string comment, string promiseDate, string phoneNumber, string scheduledCall, object userState) {
            // Lazily created once; later calls reuse the stored delegate rather than building a
            // new one.
            if ((this.CreateCustomerIssueOperationCompleted == null)) {
                // The delegate's target, OnCreateCustomerIssueOperationCompleted, converts the raw
                // completion into CreateCustomerIssueCompletedEventArgs.
                this.CreateCustomerIssueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateCustomerIssueOperationCompleted);
            }
            // Starts the request without blocking. The argument order must match the synchronous
            // array in CreateCustomerIssue exactly, and a failure surfaces only in the completion
            // args, not as an exception here.
            this.InvokeAsync("CreateCustomerIssue", new object[] {
                        sLoginComp,
                        customerNumber,
                        siteNumber,
                        serviceNumber,
                        customerName,
                        callerName,
                        callProblem,
                        callType,
                        urgency,
                        comment,
                        promiseDate,
                        phoneNumber,
                        scheduledCall}, this.CreateCustomerIssueOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion target for CreateCustomerIssue async calls; it hands the outcome on to
        /// createCustomerIssueCompleted.
        /// </summary>
        private void OnCreateCustomerIssueOperationCompleted(object arg) {
            // With createCustomerIssueCompleted null, the reply and any error are dropped.
            if ((this.createCustomerIssueCompleted != null)) {
                // The cast is valid since the async invoke path supplies InvokeCompletedEventArgs
                // to its completion callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The sender is this proxy, so one handler shared by several WS_Cust instances can
                // tell which proxy finished; the results array is passed on without being read.
                this.createCustomerIssueCompleted(this, new CreateCustomerIssueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetCustomerIssueRoutes", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetCustomerIssueRoutes(string sLoginComp, string customerNumber, string siteNumber, string serviceNumber, string routeDate) {
            // Five strings go out in declared order. routeDate travels as plain text, so any date
            // format is settled between the caller and the service, not by this method.
            object[] results = this.Invoke("GetCustomerIssueRoutes", new object[] {
                        sLoginComp,
                        customerNumber,
                        siteNumber,
                        serviceNumber,
                        routeDate});
            // Unlike the int casts, casting results[0] to DataTable lets a null reply through as
            // null instead of throwing, so callers should test for null before reading rows.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetCustomerIssueRoutesAsync(string sLoginComp, string customerNumber, string siteNumber, string serviceNumber, string routeDate) {
            // Forwards with a null userState, so the completion cannot be matched to a particular
            // request through UserState.
            this.GetCustomerIssueRoutesAsync(sLoginComp, customerNumber, siteNumber, serviceNumber, routeDate, null);
        }
        
        /// <remarks/>
        public void GetCustomerIssueRoutesAsync(string sLoginComp, string customerNumber, string siteNumber, string serviceNumber, string routeDate, object userState) {
            // Created on first use and kept for every later GetCustomerIssueRoutes async call on
            // this proxy.
            if ((this.GetCustomerIssueRoutesOperationCompleted == null)) {
                // Points at OnGetCustomerIssueRoutesOperationCompleted, which raises the typed
                // routes event.
                this.GetCustomerIssueRoutesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCustomerIssueRoutesOperationCompleted);
            }
            // Returns immediately. The DataTable, or the error, reaches the handler later via the
            // captured synchronization context, tagged with userState.
            this.InvokeAsync("GetCustomerIssueRoutes", new object[] {
                        sLoginComp,
                        customerNumber,
                        siteNumber,
                        serviceNumber,
                        routeDate}, this.GetCustomerIssueRoutesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion target for GetCustomerIssueRoutes async calls, invoked on the context
        /// captured when InvokeAsync was called.
        /// </summary>
        private void OnGetCustomerIssueRoutesOperationCompleted(object arg) {
            // Nothing is reported when getCustomerIssueRoutesCompleted is null, not even an error.
            if ((this.getCustomerIssueRoutesCompleted != null)) {
                // InvokeAsync passes this args type to its callback, which makes the cast valid.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is handed over unread, so extracting the DataTable from it happens in
                // GetCustomerIssueRoutesCompletedEventArgs.
                this.getCustomerIssueRoutesCompleted(this, new GetCustomerIssueRoutesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetCustomerIssueSequenceNumbers", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetCustomerIssueSequenceNumbers(string sLoginComp, string sourceTable, string customerNumber, string siteNumber, string serviceNumber, string routeDate) {
            // sourceTable comes second, ahead of customerNumber, whereas in the routes call
            // customerNumber follows sLoginComp directly. Because values bind by position, keeping
            // this order is what puts each value under its own element.
            object[] results = this.Invoke("GetCustomerIssueSequenceNumbers", new object[] {
                        sLoginComp,
                        sourceTable,
                        customerNumber,
                        siteNumber,
                        serviceNumber,
                        routeDate});
            // A null results[0] passes through the DataTable cast as null rather than raising an
            // exception.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetCustomerIssueSequenceNumbersAsync(string sLoginComp, string sourceTable, string customerNumber, string siteNumber, string serviceNumber, string routeDate) {
            // Forwards with userState null; callers that need to cancel or correlate one
            // particular request use the overload that takes userState.
            this.GetCustomerIssueSequenceNumbersAsync(sLoginComp, sourceTable, customerNumber, siteNumber, serviceNumber, routeDate, null);
        }
        
        /// <remarks/>
        public void GetCustomerIssueSequenceNumbersAsync(string sLoginComp, string sourceTable, string customerNumber, string siteNumber, string serviceNumber, string routeDate, object userState) {
            // The null check makes the delegate a one-time allocation shared by all
            // GetCustomerIssueSequenceNumbers async calls on this proxy.
            if ((this.GetCustomerIssueSequenceNumbersOperationCompleted == null)) {
                // Bound to OnGetCustomerIssueSequenceNumbersOperationCompleted, the only route
                // from the raw completion to the typed event for this call.
                this.GetCustomerIssueSequenceNumbersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCustomerIssueSequenceNumbersOperationCompleted);
            }
            // Non-blocking start; the six values must stay in the same order as the synchronous
            // array, with sourceTable second.
            this.InvokeAsync("GetCustomerIssueSequenceNumbers", new object[] {
                        sLoginComp,
                        sourceTable,
                        customerNumber,
                        siteNumber,
                        serviceNumber,
                        routeDate}, this.GetCustomerIssueSequenceNumbersOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays a finished GetCustomerIssueSequenceNumbers request to the handler in
        /// getCustomerIssueSequenceNumbersCompleted.
        /// </summary>
        private void OnGetCustomerIssueSequenceNumbersOperationCompleted(object arg) {
            // With getCustomerIssueSequenceNumbersCompleted null, the outcome, including any error, is lost.
            if ((this.getCustomerIssueSequenceNumbersCompleted != null)) {
                // The cast relies on InvokeAsync passing InvokeCompletedEventArgs to the
                // completion callback it was given.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // All four parts of the completion go across unchanged. When a handler is set, a
                // cancelled call reaches it with Cancelled true instead of being skipped.
                this.getCustomerIssueSequenceNumbersCompleted(this, new GetCustomerIssueSequenceNumbersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetWorkOrders", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetWorkOrders(string sLoginComp, string customerNumber, string siteNumber, int monthOffset) {
            // monthOffset is the only int parameter among these operations and is serialized as an
            // XML integer. It is sent as given with no range check here, so zero, negative or
            // large offsets all reach the service unchanged.
            object[] results = this.Invoke("GetWorkOrders", new object[] {
                        sLoginComp,
                        customerNumber,
                        siteNumber,
                        monthOffset});
            // The DataTable cast returns null unchanged when the reply slot is empty.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetWorkOrdersAsync(string sLoginComp, string customerNumber, string siteNumber, int monthOffset) {
            // Forwards with a null userState, so work-order requests started this way can't be
            // picked out later through UserState or CancelAsync.
            this.GetWorkOrdersAsync(sLoginComp, customerNumber, siteNumber, monthOffset, null);
        }
        
        /// <remarks/>
        public void GetWorkOrdersAsync(string sLoginComp, string customerNumber, string siteNumber, int monthOffset, object userState) {
            // The delegate is made once per proxy instance and reused by every later GetWorkOrders
            // async call.
            if ((this.GetWorkOrdersOperationCompleted == null)) {
                // The target is OnGetWorkOrdersOperationCompleted, which raises the typed
                // work-orders event.
                this.GetWorkOrdersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWorkOrdersOperationCompleted);
            }
            // Starts the call and returns. monthOffset is boxed into the array as an int, in the
            // same position as in the synchronous call.
            this.InvokeAsync("GetWorkOrders", new object[] {
                        sLoginComp,
                        customerNumber,
                        siteNumber,
                        monthOffset}, this.GetWorkOrdersOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion target for GetWorkOrders async requests; it forwards the outcome to
        /// getWorkOrdersCompleted.
        /// </summary>
        private void OnGetWorkOrdersOperationCompleted(object arg) {
            // With getWorkOrdersCompleted null, the reply is dropped.
            if ((this.getWorkOrdersCompleted != null)) {
                // InvokeCompletedEventArgs is what InvokeAsync hands its callbacks, so this cast
                // holds.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled are passed along with Results, so a handler sees transport
                // errors, SOAP faults and cancellations here instead of as exceptions.
                this.getWorkOrdersCompleted(this, new GetWorkOrdersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetCust", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetCust(string sLoginComp, string sCust, string sSite) {
            // sLoginComp, sCust and sSite are sent in declared order with no trimming or
            // validation, so empty values reach the service as they are.
            object[] results = this.Invoke("GetCust", new object[] {
                        sLoginComp,
                        sCust,
                        sSite});
            // A null reply slot becomes a null DataTable rather than an exception.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetCustAsync(string sLoginComp, string sCust, string sSite) {
            // This shorter overload forwards with userState null, so the reply cannot be
            // correlated through UserState.
            this.GetCustAsync(sLoginComp, sCust, sSite, null);
        }
        
        /// <remarks/>
        public void GetCustAsync(string sLoginComp, string sCust, string sSite, object userState) {
            // Creates the shared completion delegate for GetCust once, on first use.
            if ((this.GetCustOperationCompleted == null)) {
                // Wires completion to OnGetCustOperationCompleted.
                this.GetCustOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCustOperationCompleted);
            }
            // Non-blocking. The argument array repeats the synchronous order exactly, and
            // userState comes back in the completion args untouched.
            this.InvokeAsync("GetCust", new object[] {
                        sLoginComp,
                        sCust,
                        sSite}, this.GetCustOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the captured context when an async GetCust finishes and passes the result on to
        /// getCustCompleted.
        /// </summary>
        private void OnGetCustOperationCompleted(object arg) {
            // If getCustCompleted is null, nothing reports the result or an error.
            if ((this.getCustCompleted != null)) {
                // The cast is valid because InvokeAsync supplies InvokeCompletedEventArgs to its
                // callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the raw Results array; turning it into a DataTable is
                // left to GetCustCompletedEventArgs.
                this.getCustCompleted(this, new GetCustCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetSites", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetSites(string sLoginComp, string sCust) {
            // Only two values are sent, sLoginComp and sCust, each matched to its parameter by
            // position.
            object[] results = this.Invoke("GetSites", new object[] {
                        sLoginComp,
                        sCust});
            // The DataTable cast passes a null reply through rather than failing.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetSitesAsync(string sLoginComp, string sCust) {
            // Forwards with a null userState, leaving the completion untagged.
            this.GetSitesAsync(sLoginComp, sCust, null);
        }
        
        /// <remarks/>
        public void GetSitesAsync(string sLoginComp, string sCust, object userState) {
            // Built once, then reused by every GetSites async call on this instance.
            if ((this.GetSitesOperationCompleted == null)) {
                // The target is OnGetSitesOperationCompleted.
                this.GetSitesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSitesOperationCompleted);
            }
            // Starts the two-argument request without blocking; the outcome and any error arrive
            // through the completion delegate.
            this.InvokeAsync("GetSites", new object[] {
                        sLoginComp,
                        sCust}, this.GetSitesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards a finished async GetSites call to getSitesCompleted.
        /// </summary>
        private void OnGetSitesOperationCompleted(object arg) {
            // With getSitesCompleted null, the outcome is discarded.
            if ((this.getSitesCompleted != null)) {
                // When the call comes from InvokeAsync, the callback argument is an
                // InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState go to GetSitesCompletedEventArgs
                // unchanged.
                this.getSitesCompleted(this, new GetSitesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetSitesWithFilter", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetSitesWithFilter(string sLoginComp, string sCust, string includeClosed, string includeSuspended) {
            // includeClosed and includeSuspended are strings, not booleans, and are sent exactly
            // as passed. No mapping of true and false or any other encoding happens here, so the
            // accepted values are set by the service.
            object[] results = this.Invoke("GetSitesWithFilter", new object[] {
                        sLoginComp,
                        sCust,
                        includeClosed,
                        includeSuspended});
            // A null reply slot yields a null DataTable.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetSitesWithFilterAsync(string sLoginComp, string sCust, string includeClosed, string includeSuspended) {
            // Forwards with a null userState, so this filtered sites request can't be singled out
            // via UserState.
            this.GetSitesWithFilterAsync(sLoginComp, sCust, includeClosed, includeSuspended, null);
        }
        
        /// <remarks/>
        public void GetSitesWithFilterAsync(string sLoginComp, string sCust, string includeClosed, string includeSuspended, object userState) {
            // Creates the shared completion delegate the first time, then reuses it.
            if ((this.GetSitesWithFilterOperationCompleted == null)) {
                // Bound to OnGetSitesWithFilterOperationCompleted.
                this.GetSitesWithFilterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSitesWithFilterOperationCompleted);
            }
            // The two filter strings stay third and fourth, matching the synchronous array.
            this.InvokeAsync("GetSitesWithFilter", new object[] {
                        sLoginComp,
                        sCust,
                        includeClosed,
                        includeSuspended}, this.GetSitesWithFilterOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays a finished async GetSitesWithFilter call to getSitesWithFilterCompleted.
        /// </summary>
        private void OnGetSitesWithFilterOperationCompleted(object arg) {
            // With getSitesWithFilterCompleted null, the reply and any error are dropped.
            if ((this.getSitesWithFilterCompleted != null)) {
                // The cast holds since InvokeAsync passes InvokeCompletedEventArgs to its
                // callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw completion values are copied into GetSitesWithFilterCompletedEventArgs
                // without inspection.
                this.getSitesWithFilterCompleted(this, new GetSitesWithFilterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetServiceList", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetServiceList(string sLoginComp, string sCust, string sSite) {
            // Takes the same three arguments as GetServiceListWithDate. Only the method name
            // string, and the SOAP action on the attribute, decide which operation the service
            // runs.
            object[] results = this.Invoke("GetServiceList", new object[] {
                        sLoginComp,
                        sCust,
                        sSite});
            // Null in the result slot comes back as a null DataTable.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetServiceListAsync(string sLoginComp, string sCust, string sSite) {
            // Forwards with a null userState, so the completion args carry no caller token.
            this.GetServiceListAsync(sLoginComp, sCust, sSite, null);
        }
        
        /// <remarks/>
        public void GetServiceListAsync(string sLoginComp, string sCust, string sSite, object userState) {
            // One delegate per proxy, created on the first async GetServiceList call.
            if ((this.GetServiceListOperationCompleted == null)) {
                // The target is OnGetServiceListOperationCompleted.
                this.GetServiceListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServiceListOperationCompleted);
            }
            // Returns at once; the service list or the error reaches the handler later on the
            // captured context.
            this.InvokeAsync("GetServiceList", new object[] {
                        sLoginComp,
                        sCust,
                        sSite}, this.GetServiceListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion target for async GetServiceList calls; it forwards to
        /// getServiceListCompleted.
        /// </summary>
        private void OnGetServiceListOperationCompleted(object arg) {
            // With getServiceListCompleted null, nothing is reported.
            if ((this.getServiceListCompleted != null)) {
                // InvokeAsync hands its callback an InvokeCompletedEventArgs, so the cast holds.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results goes to the typed args unread, and Error and Cancelled travel with it.
                this.getServiceListCompleted(this, new GetServiceListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetServiceListWithDate", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetServiceListWithDate(string sLoginComp, string sCust, string sSite) {
            // The parameters match those of GetServiceList. The distinct name string here is what
            // selects the WithDate operation, so passing the other name would run the other
            // operation with no error.
            object[] results = this.Invoke("GetServiceListWithDate", new object[] {
                        sLoginComp,
                        sCust,
                        sSite});
            // A null result slot gives a null DataTable.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetServiceListWithDateAsync(string sLoginComp, string sCust, string sSite) {
            // Forwards with a null userState, so replies aren't tagged.
            this.GetServiceListWithDateAsync(sLoginComp, sCust, sSite, null);
        }
        
        /// <remarks/>
        public void GetServiceListWithDateAsync(string sLoginComp, string sCust, string sSite, object userState) {
            // The delegate is created on first use and kept for later GetServiceListWithDate async
            // calls.
            if ((this.GetServiceListWithDateOperationCompleted == null)) {
                // Bound to OnGetServiceListWithDateOperationCompleted.
                this.GetServiceListWithDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServiceListWithDateOperationCompleted);
            }
            // Non-blocking start with the same three-argument order as the synchronous call.
            this.InvokeAsync("GetServiceListWithDate", new object[] {
                        sLoginComp,
                        sCust,
                        sSite}, this.GetServiceListWithDateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards a finished async GetServiceListWithDate call to
        /// getServiceListWithDateCompleted.
        /// </summary>
        private void OnGetServiceListWithDateOperationCompleted(object arg) {
            // With getServiceListWithDateCompleted null, the outcome is discarded.
            if ((this.getServiceListWithDateCompleted != null)) {
                // The cast is valid because InvokeAsync supplies InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // All four completion values pass into the typed args unchanged.
                this.getServiceListWithDateCompleted(this, new GetServiceListWithDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetServiceListWithDateWithFilter", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetServiceListWithDateWithFilter(string sLoginComp, string sCust, string sSite, string includeClosed) {
            // includeClosed is a string sent verbatim as the fourth element; this method
            // interprets none of its values.
            object[] results = this.Invoke("GetServiceListWithDateWithFilter", new object[] {
                        sLoginComp,
                        sCust,
                        sSite,
                        includeClosed});
            // A null result slot passes through as a null DataTable.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetServiceListWithDateWithFilterAsync(string sLoginComp, string sCust, string sSite, string includeClosed) {
            // Forwards with a null userState, leaving the completion untagged.
            this.GetServiceListWithDateWithFilterAsync(sLoginComp, sCust, sSite, includeClosed, null);
        }
        
        /// <remarks/>
        public void GetServiceListWithDateWithFilterAsync(string sLoginComp, string sCust, string sSite, string includeClosed, object userState) {
            // Creates the completion delegate once per proxy.
            if ((this.GetServiceListWithDateWithFilterOperationCompleted == null)) {
                // Bound to OnGetServiceListWithDateWithFilterOperationCompleted.
                this.GetServiceListWithDateWithFilterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServiceListWithDateWithFilterOperationCompleted);
            }
            // includeClosed stays fourth, as in the synchronous array; the call returns before the
            // reply arrives.
            this.InvokeAsync("GetServiceListWithDateWithFilter", new object[] {
                        sLoginComp,
                        sCust,
                        sSite,
                        includeClosed}, this.GetServiceListWithDateWithFilterOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays a finished async GetServiceListWithDateWithFilter call to its handler field.
        /// </summary>
        private void OnGetServiceListWithDateWithFilterOperationCompleted(object arg) {
            // With getServiceListWithDateWithFilterCompleted null, the reply and any error are dropped.
            if ((this.getServiceListWithDateWithFilterCompleted != null)) {
                // InvokeAsync passes InvokeCompletedEventArgs, so this cast holds.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied over without inspection.
                this.getServiceListWithDateWithFilterCompleted(this, new GetServiceListWithDateWithFilterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetServiceDetail", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetServiceDetail(string sLoginComp, string sCust, string sSite, string sServ) {
            // sServ joins sLoginComp, sCust and sSite as the fourth positional value; all four are
            // sent as given.
            object[] results = this.Invoke("GetServiceDetail", new object[] {
                        sLoginComp,
                        sCust,
                        sSite,
                        sServ});
            // A null reply slot gives a null DataTable, not an exception.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetServiceDetailAsync(string sLoginComp, string sCust, string sSite, string sServ) {
            // Forwards with a null userState, so this detail request can't be correlated via
            // UserState.
            this.GetServiceDetailAsync(sLoginComp, sCust, sSite, sServ, null);
        }
        
        /// <remarks/>
        public void GetServiceDetailAsync(string sLoginComp, string sCust, string sSite, string sServ, object userState) {
            // The first async GetServiceDetail call creates the delegate, and later calls reuse
            // it.
            if ((this.GetServiceDetailOperationCompleted == null)) {
                // Bound to OnGetServiceDetailOperationCompleted.
                this.GetServiceDetailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServiceDetailOperationCompleted);
            }
            // Non-blocking, with the same four-value order as the synchronous call.
            this.InvokeAsync("GetServiceDetail", new object[] {
                        sLoginComp,
                        sCust,
                        sSite,
                        sServ}, this.GetServiceDetailOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards a finished async GetServiceDetail call to getServiceDetailCompleted.
        /// </summary>
        private void OnGetServiceDetailOperationCompleted(object arg) {
            // With getServiceDetailCompleted null, the outcome is lost.
            if ((this.getServiceDetailCompleted != null)) {
                // The async invoke path supplies InvokeCompletedEventArgs, so this cast holds.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args get the raw Results, plus Error and Cancelled for failure and
                // cancellation.
                this.getServiceDetailCompleted(this, new GetServiceDetailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("CredentialsValue")]
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetServiceDetailWithFilter", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetServiceDetailWithFilter(string sLoginComp, string sCust, string sSite, string sServ, string includeSuspended) {
            // includeSuspended is a free string placed fifth, after sServ. No conversion or
            // checking is done, so its accepted values are set by the service.
            object[] results = this.Invoke("GetServiceDetailWithFilter", new object[] {
                        sLoginComp,
                        sCust,
                        sSite,
                        sServ,
                        includeSuspended});
            // Null in the reply slot comes back as a null DataTable.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetServiceDetailWithFilterAsync(string sLoginComp, string sCust, string sSite, string sServ, string includeSuspended) {
            // Forwards with a null userState; use the longer overload to tag or cancel one
            // request.
            this.GetServiceDetailWithFilterAsync(sLoginComp, sCust, sSite, sServ, includeSuspended, null);
        }
        
        /// <remarks/>
        public void GetServiceDetailWithFilterAsync(string sLoginComp, string sCust, string sSite, string sServ, string includeSuspended, object userState) {
            // Lazily creates the shared completion delegate for this operation.
            if ((this.GetServiceDetailWithFilterOperationCompleted == null)) {
                // Bound to OnGetServiceDetailWithFilterOperationCompleted.
                this.GetServiceDetailWithFilterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServiceDetailWithFilterOperationCompleted);
            }
            // includeSuspended stays fifth, matching the synchronous array; the call returns
            // before the reply.
            this.InvokeAsync("GetServiceDetailWithFilter", new object[] {
                        sLoginComp,
                        sCust,
                        sSite,
                        sServ,
                        includeSuspended}, this.GetServiceDetailWithFilterOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays a finished async GetServiceDetailWithFilter call to
        /// getServiceDetailWithFilterCompleted.
        /// </summary>
        private void OnGetServiceDetailWithFilterOperationCompleted(object arg) {
            // With getServiceDetailWithFilterCompleted null, the reply and any error are discarded.
            if ((this.getServiceDetailWithFilterCompleted != null)) {
                // The cast is valid because InvokeAsync passes InvokeCompletedEventArgs to the
                // callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the four completion values into the typed args unchanged; reading the
                // DataTable from Results is left to that type.
                this.getServiceDetailWithFilterCompleted(this, new GetServiceDetailWithFilterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
