// Types of the billing data management service (BDMS) that its generated proxy in this folder
// names but that are absent from the tree. There is no WSDL here, so they are written from their
// callers: each type carries only the members that the code reads or sets.
namespace TxObjects.Heartland {
    using System.Runtime.Serialization;

    #region Credentials and messages

    /// <summary>Login of an application user to the service.</summary>
    [DataContract(Name = "Credentials", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [KnownType(typeof(MerchantCredentials))]
    [KnownType(typeof(UserGroupCredentials))]
    public class Credentials : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// DataContractSerializer writes members that have no Order in alphabetical order, so these
        /// go out as ApplicationID, Password, UserName. A subclass's own members are written after
        /// all of the base members.
        /// </summary>
        [DataMember] public int ApplicationID { get; set; }
        [DataMember] public string Password { get; set; }
        [DataMember] public string UserName { get; set; }

        /// <summary>
        /// The event is not a DataMember, so its subscribers are never serialized and nothing is
        /// sent for it.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            // Copying the handler to a local first means a handler removed on another thread
            // between the null check and the call cannot leave a null delegate to invoke.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>Login plus the merchant it acts for.</summary>
    [DataContract(Name = "MerchantCredentials", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class MerchantCredentials : Credentials {
        /// <summary>
        /// Written after ApplicationID, Password and UserName because base members come first. When
        /// a MerchantCredentials is put where a Credentials is declared, the serializer tags it
        /// with its contract name, and the KnownType entry on the base class is what lets that
        /// serialize instead of failing.
        /// </summary>
        [DataMember] public string MerchantName { get; set; }
    }

    /// <summary>A message of a service response.</summary>
    [DataContract(Name = "Message", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class Message {
        /// <summary>
        /// When a reply leaves out Code or Level, the member keeps its default value (0 for Code)
        /// because absent members are not set during deserialization.
        /// </summary>
        [DataMember] public int Code { get; set; }
        [DataMember] public MessageLevels Level { get; set; }
        [DataMember] public string MessageDescription { get; set; }
    }

    /// <summary>Base of the requests that log in without a merchant.</summary>
    [DataContract(Name = "Request", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class Request {
        /// <summary>
        /// Declared as Credentials, so any type listed as a known type on that class may be
        /// assigned here and is sent with its own contract name.
        /// </summary>
        [DataMember] public Credentials Credential { get; set; }
    }

    #endregion

    #region Requests

    /// <summary>
    /// These requests declare no members of their own: all they carry comes from MerchantRequest.
    /// The contract Name and the shared namespace must keep matching the service's names for the
    /// messages to line up.
    /// </summary>
    [DataContract(Name = "ActivateBillRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class ActivateBillRequest : MerchantRequest { }

    [DataContract(Name = "AddBillRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class AddBillRequest : MerchantRequest { }

    [DataContract(Name = "DeleteBillRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class DeleteBillRequest : MerchantRequest { }

    [DataContract(Name = "EndOfDayReportRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class EndOfDayReportRequest : MerchantRequest { }

    [DataContract(Name = "GetBillImageRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetBillImageRequest : MerchantRequest { }

    [DataContract(Name = "InactivateBillRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class InactivateBillRequest : MerchantRequest { }

    [DataContract(Name = "SendBillNotificationRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class SendBillNotificationRequest : MerchantRequest { }

    [DataContract(Name = "ShareTokenWithGroupRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class ShareTokenWithGroupRequest : MerchantRequest { }

    [DataContract(Name = "UpdateBillRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class UpdateBillRequest : MerchantRequest { }

    [DataContract(Name = "UpdateTokenExpirationDateRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class UpdateTokenExpirationDateRequest : MerchantRequest { }

    /// <summary>
    /// Same pattern with Request as the base, so these carry only the Credential login.
    /// </summary>
    [DataContract(Name = "ActivateMachineRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class ActivateMachineRequest : Request { }

    [DataContract(Name = "ChangePasswordRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class ChangePasswordRequest : Request { }

    [DataContract(Name = "CreateApiKeyRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class CreateApiKeyRequest : Request { }

    [DataContract(Name = "GetSignOnTokenRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetSignOnTokenRequest : Request { }

    [DataContract(Name = "LoadSecurePayBillDataRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class LoadSecurePayBillDataRequest : Request { }

    [DataContract(Name = "LogTermsAcceptanceRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class LogTermsAcceptanceRequest : Request { }

    [DataContract(Name = "UpdateTokenInformationRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class UpdateTokenInformationRequest : Request { }

    /// <summary>
    /// Adds one member to what Request holds. Alphabetical ordering puts the base member Credential
    /// first and then Token.
    /// </summary>
    [DataContract(Name = "GetTokenInformationRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetTokenInformationRequest : Request {
        /// <summary>
        /// The token whose details the service is asked for.
        /// </summary>
        [DataMember] public string Token { get; set; }
    }

    #endregion

    #region Responses

    /// <summary>
    /// These responses declare nothing beyond what Response holds. When a reply is read, elements
    /// that match no declared member are skipped, so any other data the service returns is dropped.
    /// </summary>
    [DataContract(Name = "CheckTornelioStatusResponse", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class CheckTornelioStatusResponse : Response { }

    [DataContract(Name = "CloseCurrentCardBatchResponse", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class CloseCurrentCardBatchResponse : Response { }

    [DataContract(Name = "CreateAPIKeyResponse", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class CreateAPIKeyResponse : Response { }

    [DataContract(Name = "CreatePaymentPlanResponse", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class CreatePaymentPlanResponse : Response { }

    [DataContract(Name = "CreateRecurringPaymentResponse", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class CreateRecurringPaymentResponse : Response { }

    [DataContract(Name = "EmailPaymentPlanContractResponse", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class EmailPaymentPlanContractResponse : Response { }

    [DataContract(Name = "GetBillsResponse", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetBillsResponse : Response { }

    [DataContract(Name = "GetBillsSummaryResponse", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetBillsSummaryResponse : Response { }

    [DataContract(Name = "GetCurrentPreloadedBillCountResponse", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetCurrentPreloadedBillCountResponse : Response { }

    [DataContract(Name = "GetIVRAuthorizationRecordingResponse", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetIVRAuthorizationRecordingResponse : Response { }

    [DataContract(Name = "GetRequiredFieldsResponse", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetRequiredFieldsResponse : Response { }

    [DataContract(Name = "GetSignOnTokenResponse", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetSignOnTokenResponse : Response { }

    [DataContract(Name = "GetTransactionResponse", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetTransactionResponse : Response { }

    [DataContract(Name = "RemovePreAuthorizedAccountResponse", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class RemovePreAuthorizedAccountResponse : Response { }

    [DataContract(Name = "SetupFutureDatedDisbursementResponse", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class SetupFutureDatedDisbursementResponse : Response { }

    #endregion

    #region Data

    /// <summary>What the service knows of a stored token.</summary>
    [DataContract(Name = "TokenDetails", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class TokenDetails {
        /// <summary>
        /// A reply that omits this element leaves it false, so a missing flag reads as an unexpired
        /// token.
        /// </summary>
        [DataMember] public bool IsExpired { get; set; }
        [DataMember] public PaymentMethod PaymentMethod { get; set; }
    }

    /// <summary>A stored token and the amount to charge to it.</summary>
    [DataContract(Name = "TokenToCharge", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class TokenToCharge {
        /// <summary>
        /// The serializer writes these as Amount, ExpectedFeeAmount, Token (alphabetical), not in
        /// declaration order. Default values are still emitted, so an amount that was never set is
        /// sent as 0.
        /// </summary>
        [DataMember] public string Token { get; set; }
        [DataMember] public decimal Amount { get; set; }
        [DataMember] public decimal ExpectedFeeAmount { get; set; }
    }

    /// <summary>
    /// These contracts have no members. They serialize as empty elements, and any content received
    /// inside them is discarded.
    /// </summary>
    [DataContract(Name = "CardHolderData", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class CardHolderData { }

    [DataContract(Name = "ACHCardData", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class ACHCardData { }

    [DataContract(Name = "AESCardData", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class AESCardData { }

    [DataContract(Name = "ClearSwipeCardData", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class ClearSwipeCardData { }

    [DataContract(Name = "ClearTextCardData", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class ClearTextCardData { }

    [DataContract(Name = "E3CardData", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class E3CardData { }

    [DataContract(Name = "E3DebitCardWithPINData", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class E3DebitCardWithPINData { }

    [DataContract(Name = "PAXDeviceToCharge", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class PAXDeviceToCharge { }

    [DataContract(Name = "QuickPayACHAccountToCharge", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class QuickPayACHAccountToCharge { }

    [DataContract(Name = "QuickPayCardToCharge", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class QuickPayCardToCharge { }

    [DataContract(Name = "TDESDUKPTCardToCharge", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class TDESDUKPTCardToCharge { }

    [DataContract(Name = "BankInformation", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class BankInformation { }

    [DataContract(Name = "ACHReturnRecord", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class ACHReturnRecord { }

    [DataContract(Name = "ACHReturnTotals", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class ACHReturnTotals { }

    [DataContract(Name = "EndOfDayReportHeader", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class EndOfDayReportHeader { }

    [DataContract(Name = "EndOfDayReportTotalForCashier", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class EndOfDayReportTotalForCashier { }

    [DataContract(Name = "EndOfDayReportTotals", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class EndOfDayReportTotals { }

    #endregion

    #region Enums

    /// <summary>
    /// DataContractSerializer writes an enum by member name, not by number. Renaming a member
    /// therefore changes what is sent, while the numbers matter only to casts in code. A value that
    /// matches no member cannot be serialized. Unassigned = 0 is what an unset field holds.
    /// </summary>
    [DataContract(Name = "ACHAccountType", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public enum ACHAccountType : int {
        [EnumMember] Unassigned = 0,
        [EnumMember] Personal = 80,
        [EnumMember] Business = 66,
    }

    /// <summary>
    /// Checking and Savings follow the same by-name rule, and a field that was never set is
    /// Unassigned.
    /// </summary>
    [DataContract(Name = "ACHDepositType", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public enum ACHDepositType : int {
        [EnumMember] Unassigned = 0,
        [EnumMember] Checking = 48,
        [EnumMember] Savings = 49,
    }

    /// <summary>
    /// Unknown = 0 is the value a field of this type holds until it is set or read from a reply.
    /// </summary>
    [DataContract(Name = "BillLoadStatus", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public enum BillLoadStatus : int {
        [EnumMember] Unknown = 0,
        [EnumMember] Loaded = 1,
        [EnumMember] Failed = 2,
    }

    /// <summary>
    /// No = 0 is the default, so a field that was never set or was omitted from a reply reads as
    /// No.
    /// </summary>
    [DataContract(Name = "EmvCardholderVerificationSignatureRequired", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public enum EmvCardholderVerificationSignatureRequired : int {
        [EnumMember] No = 0,
        [EnumMember] Yes = 1,
    }

    #endregion
}
