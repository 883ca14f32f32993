/*
 * Base data contract shared by the merchant request messages. It carries a version number and
 * merchant credentials, and it keeps any XML elements it does not recognize so they survive a
 * read-and-resend round trip. It notifies listeners when either property is assigned a different
 * value. The data contract serializer matches XML using the name and namespace declared on the
 * class. The known-type list lets a member typed as MerchantRequest be read as one of the listed
 * request classes. Setters compare before assigning, so only a real change raises PropertyChanged.
 */
namespace TxObjects.Heartland {
    
    
    // The debugger steps over these members instead of into them. The contract name and namespace
    // below fix the XML element name and namespace on the wire, so changing either one stops this
    // class from matching messages that use the current values.
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MerchantRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(RestructureRecurringPaymentRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(AddPaymentPlanAuthorizationRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(AddAuthorizationWaveRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(AddBlindPaymentRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(AddBillRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(UpdateBillRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DeleteBillRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(GetBillImageRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(SendBillNotificationRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ActivateBillRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(InactivateBillRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(UpdateTokenExpirationDateRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ShareTokenWithGroupRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(EndOfDayReportRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MakePaymentRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MakeSecurePayPaymentRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MakePaymentPlanPaymentRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ReversePaymentRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(GetReceiptRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(GetSignatureByTransactionIDRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(GetReversalTypeRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(GetConvenienceFeeRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(GetCardTypeRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(GetConvenienceFeeDescriptionRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(GetTokenRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(GetSecurePayTokenRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(GetTokenFromPAXRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(RegisterTokenToAdditionalMerchantRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(LoadSecurePayMerchantBillDataRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(LoadSecurePayDataExtendedRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(LoadSecurePayIVRDataExtendedRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(GetSecurePayBillDataRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(SetupFutureDatedPaymentRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(SetupSecurePayFutureDatedPaymentRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(EditFutureDatedTransactionRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(EditFutureDatedPaymentRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(EditFutureDatedDisbursementRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CancelFutureDatedTransactionRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CancelFutureDatedPaymentRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CancelFutureDatedDisbursementRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(PreAuthorizeAccountRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(PreAuthorizePaymentRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(PreAuthorizeEmvPaymentRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(AddAccountToPreAuthorizedPaymentRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(AddBaseToPreAuthorizedEmvPaymentRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CapturePreAuthorizedPaymentRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CapturePreAuthorizedEmvPaymentRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CapturePreAuthorizedSecurePayPaymentRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(AddSignatureRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(RemovePaymentPlanAuthorizationRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DisburseFundsRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(GetACHReturnsByDateRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(VoidPreAuthorizedTransactionRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(RemovePreAuthorizedAccountRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CloseCurrentCardBatchRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(GetTransactionByOrderIDRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ReversePaymentByOrderIDRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(VoidPreAuthorizedTransactionByOrderIDRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MakeQuickPayPaymentRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(PreloadBillsRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(GetBillsSummaryRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(GetBillsRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CancelRefundRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(LoadSecurePayPOSPaymentRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(LoadSecurePayPOSPaymentPlanRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(GetPrePrintPaymentPlanContractRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(GetPrePrintRecurringPaymentContractRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(GetPaymentPlanContractRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(GetPaymentPlanContractPreviewRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailPaymentPlanContractRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailPaymentPlanChangeRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailPaymentPlanParticipantsRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CreatePaymentPlanRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CreateSecurePayPOSPaymentPlanRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CreateRecurringPaymentRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CreateRecurringPaymentBillLookupRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CancelPaymentPlanRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CancelRecurringPaymentRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(RestructureRecurringRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(RestructurePaymentPlanRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(SetupFutureDatedDisbursementRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CancelPAXCardReadRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CreateSingleSignOnAccountRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DeleteSingleSignOnAccountRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(UpdateSingleSignOnAccountRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(GetIVRAuthorizationRecordingRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(SaveCustomerAccountRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(UpdateCustomerAccountRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DeleteCustomerAccountRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(AddTransactionRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(AddReversalRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(AddPaymentRequest))]
    [global::System.Serializable()]
    public class MerchantRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        // Holds elements from incoming XML that match no data member, such as fields from a newer
        // sender. It is excluded from the [Serializable] formatters, so only the data contract
        // path carries it.
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        // OptionalField lets formatters that honour [Serializable] read older streams that lack
        // this field, leaving it at its default of 0 instead of failing.
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TornelioVersionField;
        
        // Also optional for those formatters; when the field is absent from the stream it stays
        // null.
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.MerchantCredentials CredentialField;
        
        // Required by IExtensibleDataObject: the serializer fills it on read and writes its
        // contents back out on write. It is hidden from property grids.
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            // Assigning null drops any retained unknown elements, so a later write emits only the
            // known members.
            set {
                this.extensionDataField = value;
            }
        }
        
        // Serialized as the data member TornelioVersion; being a value type, it is written even
        // when it is 0.
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TornelioVersion {
            get {
                return this.TornelioVersionField;
            }
            set {
                // Value equality: assigning the current number again, such as 5 over 5, changes
                // nothing and raises no event.
                if ((this.TornelioVersionField.Equals(value) != true)) {
                    this.TornelioVersionField = value;
                    // The string must match the property name exactly, or bound listeners will not
                    // recognize which value changed.
                    this.RaisePropertyChanged("TornelioVersion");
                }
            }
        }
        
        // Serialized as the Credential data member; a null value is written as a nil element,
        // since EmitDefaultValue is left at its default.
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.MerchantCredentials Credential {
            get {
                return this.CredentialField;
            }
            set {
                // Reference comparison, not value comparison. A new MerchantCredentials instance
                // with the same contents as the current one still replaces it and raises
                // Credential, while reassigning the same instance raises nothing.
                if ((object.ReferenceEquals(this.CredentialField, value) != true)) {
                    this.CredentialField = value;
                    this.RaisePropertyChanged("Credential");
                }
            }
        }
        
        // Within this class it is raised by the two setters only. Changing a member inside the
        // current credential object does not go through the Credential setter, so it raises
        // nothing here.
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        // Protected, so derived request classes can call it for their own properties; the name
        // passed becomes PropertyChangedEventArgs.PropertyName.
        protected void RaisePropertyChanged(string propertyName) {
            // Copies the delegate to a local first, so a handler unsubscribing on another thread
            // between the null check and the call cannot leave a null delegate to invoke.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // Handlers run synchronously on the thread that called the setter, before the
                // setter returns.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
