namespace TxObjects.Heartland {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class BillingDataManagementServiceClient : System.ServiceModel.ClientBase<IBillingDataManagementService>, IBillingDataManagementService {
        
        public BillingDataManagementServiceClient() {
        }
        
        public BillingDataManagementServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public BillingDataManagementServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BillingDataManagementServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BillingDataManagementServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Response AddBlindPayment(AddBlindPaymentRequest AddBlindPaymentRequest) {
            return base.Channel.AddBlindPayment(AddBlindPaymentRequest);
        }
        
        public System.Threading.Tasks.Task<Response> AddBlindPaymentAsync(AddBlindPaymentRequest AddBlindPaymentRequest) {
            return base.Channel.AddBlindPaymentAsync(AddBlindPaymentRequest);
        }
        
        public Response AddPayment(AddPaymentRequest AddPaymentRequest) {
            return base.Channel.AddPayment(AddPaymentRequest);
        }
        
        public System.Threading.Tasks.Task<Response> AddPaymentAsync(AddPaymentRequest AddPaymentRequest) {
            return base.Channel.AddPaymentAsync(AddPaymentRequest);
        }
        
        public Response AddReversal(AddReversalRequest AddReversalRequest) {
            return base.Channel.AddReversal(AddReversalRequest);
        }
        
        public System.Threading.Tasks.Task<Response> AddReversalAsync(AddReversalRequest AddReversalRequest) {
            return base.Channel.AddReversalAsync(AddReversalRequest);
        }
        
        public Response ActivateMachine(ActivateMachineRequest ActivateMachineRequest) {
            return base.Channel.ActivateMachine(ActivateMachineRequest);
        }
        
        public System.Threading.Tasks.Task<Response> ActivateMachineAsync(ActivateMachineRequest ActivateMachineRequest) {
            return base.Channel.ActivateMachineAsync(ActivateMachineRequest);
        }
        
        public Response ChangePassword(ChangePasswordRequest ChangePasswordRequest) {
            return base.Channel.ChangePassword(ChangePasswordRequest);
        }
        
        public System.Threading.Tasks.Task<Response> ChangePasswordAsync(ChangePasswordRequest ChangePasswordRequest) {
            return base.Channel.ChangePasswordAsync(ChangePasswordRequest);
        }
        
        public Response AddBill(AddBillRequest AddBillRequest) {
            return base.Channel.AddBill(AddBillRequest);
        }
        
        public System.Threading.Tasks.Task<Response> AddBillAsync(AddBillRequest AddBillRequest) {
            return base.Channel.AddBillAsync(AddBillRequest);
        }
        
        public Response UpdateBill(UpdateBillRequest UpdateBillRequest) {
            return base.Channel.UpdateBill(UpdateBillRequest);
        }
        
        public System.Threading.Tasks.Task<Response> UpdateBillAsync(UpdateBillRequest UpdateBillRequest) {
            return base.Channel.UpdateBillAsync(UpdateBillRequest);
        }
        
        public Response UpdateBillByBillId(UpdateBillRequest UpdateBillRequest) {
            return base.Channel.UpdateBillByBillId(UpdateBillRequest);
        }
        
        public System.Threading.Tasks.Task<Response> UpdateBillByBillIdAsync(UpdateBillRequest UpdateBillRequest) {
            return base.Channel.UpdateBillByBillIdAsync(UpdateBillRequest);
        }
        
        public Response DeleteBill(DeleteBillRequest DeleteBillRequest) {
            return base.Channel.DeleteBill(DeleteBillRequest);
        }
        
        public System.Threading.Tasks.Task<Response> DeleteBillAsync(DeleteBillRequest DeleteBillRequest) {
            return base.Channel.DeleteBillAsync(DeleteBillRequest);
        }
        
        public GetBillImageResponse GetBillImage(GetBillImageRequest GetBillImageRequest) {
            return base.Channel.GetBillImage(GetBillImageRequest);
        }
        
        public System.Threading.Tasks.Task<GetBillImageResponse> GetBillImageAsync(GetBillImageRequest GetBillImageRequest) {
            return base.Channel.GetBillImageAsync(GetBillImageRequest);
        }
        
        public Response SendBillNotification(SendBillNotificationRequest request) {
            return base.Channel.SendBillNotification(request);
        }
        
        public System.Threading.Tasks.Task<Response> SendBillNotificationAsync(SendBillNotificationRequest request) {
            return base.Channel.SendBillNotificationAsync(request);
        }
        
        public Response ActivateBill(ActivateBillRequest ActivateBillRequest) {
            return base.Channel.ActivateBill(ActivateBillRequest);
        }
        
        public System.Threading.Tasks.Task<Response> ActivateBillAsync(ActivateBillRequest ActivateBillRequest) {
            return base.Channel.ActivateBillAsync(ActivateBillRequest);
        }
        
        public Response InactivateBill(InactivateBillRequest InactivateBillRequest) {
            return base.Channel.InactivateBill(InactivateBillRequest);
        }
        
        public System.Threading.Tasks.Task<Response> InactivateBillAsync(InactivateBillRequest InactivateBillRequest) {
            return base.Channel.InactivateBillAsync(InactivateBillRequest);
        }
        
        public Response UpdateTokenExpirationDate(UpdateTokenExpirationDateRequest UpdateTokenExpirationDateRequest) {
            return base.Channel.UpdateTokenExpirationDate(UpdateTokenExpirationDateRequest);
        }
        
        public System.Threading.Tasks.Task<Response> UpdateTokenExpirationDateAsync(UpdateTokenExpirationDateRequest UpdateTokenExpirationDateRequest) {
            return base.Channel.UpdateTokenExpirationDateAsync(UpdateTokenExpirationDateRequest);
        }
        
        public Response ShareTokenWithGroup(ShareTokenWithGroupRequest request) {
            return base.Channel.ShareTokenWithGroup(request);
        }
        
        public System.Threading.Tasks.Task<Response> ShareTokenWithGroupAsync(ShareTokenWithGroupRequest request) {
            return base.Channel.ShareTokenWithGroupAsync(request);
        }
        
        public EndOfDayReportResponse EndOfDayReport(EndOfDayReportRequest EndOfDayReportRequest) {
            return base.Channel.EndOfDayReport(EndOfDayReportRequest);
        }
        
        public System.Threading.Tasks.Task<EndOfDayReportResponse> EndOfDayReportAsync(EndOfDayReportRequest EndOfDayReportRequest) {
            return base.Channel.EndOfDayReportAsync(EndOfDayReportRequest);
        }
        
        public MakePaymentResponse MakePayment(MakePaymentRequest MakeE3PaymentRequest) {
            return base.Channel.MakePayment(MakeE3PaymentRequest);
        }
        
        public System.Threading.Tasks.Task<MakePaymentResponse> MakePaymentAsync(MakePaymentRequest MakeE3PaymentRequest) {
            return base.Channel.MakePaymentAsync(MakeE3PaymentRequest);
        }
        
        public MakePaymentResponse MakeBlindPayment(MakePaymentRequest MakeE3PaymentRequest) {
            return base.Channel.MakeBlindPayment(MakeE3PaymentRequest);
        }
        
        public System.Threading.Tasks.Task<MakePaymentResponse> MakeBlindPaymentAsync(MakePaymentRequest MakeE3PaymentRequest) {
            // Mono's WCF never completes Task-based operations, so the synchronous one runs on the pool.
            return System.Threading.Tasks.Task.Run(() => base.Channel.MakeBlindPayment(MakeE3PaymentRequest));
        }
        
        public MakePaymentReturnTokenResponse MakePaymentReturnToken(MakePaymentRequest MakePaymentReturnTokenRequest, bool ShareTokenWithGroup) {
            return base.Channel.MakePaymentReturnToken(MakePaymentReturnTokenRequest, ShareTokenWithGroup);
        }
        
        public System.Threading.Tasks.Task<MakePaymentReturnTokenResponse> MakePaymentReturnTokenAsync(MakePaymentRequest MakePaymentReturnTokenRequest, bool ShareTokenWithGroup) {
            return base.Channel.MakePaymentReturnTokenAsync(MakePaymentReturnTokenRequest, ShareTokenWithGroup);
        }
        
        public MakePaymentReturnTokenResponse MakeBlindPaymentReturnToken(MakePaymentRequest MakePaymentReturnTokenRequest, bool ShareTokenWithGroup) {
            return base.Channel.MakeBlindPaymentReturnToken(MakePaymentReturnTokenRequest, ShareTokenWithGroup);
        }
        
        public System.Threading.Tasks.Task<MakePaymentReturnTokenResponse> MakeBlindPaymentReturnTokenAsync(MakePaymentRequest MakePaymentReturnTokenRequest, bool ShareTokenWithGroup) {
            return base.Channel.MakeBlindPaymentReturnTokenAsync(MakePaymentReturnTokenRequest, ShareTokenWithGroup);
        }
        
        public ReversePaymentResponse ReversePayment(ReversePaymentRequest ReversePaymentRequest) {
            return base.Channel.ReversePayment(ReversePaymentRequest);
        }
        
        public System.Threading.Tasks.Task<ReversePaymentResponse> ReversePaymentAsync(ReversePaymentRequest ReversePaymentRequest) {
            // Mono's WCF never completes Task-based operations, so the synchronous one runs on the pool.
            return System.Threading.Tasks.Task.Run(() => base.Channel.ReversePayment(ReversePaymentRequest));
        }
        
        public ReversePaymentWithReversalTypeResponse ReversePaymentReturnReversalType(ReversePaymentRequest ReversePaymentRequest) {
            return base.Channel.ReversePaymentReturnReversalType(ReversePaymentRequest);
        }
        
        public System.Threading.Tasks.Task<ReversePaymentWithReversalTypeResponse> ReversePaymentReturnReversalTypeAsync(ReversePaymentRequest ReversePaymentRequest) {
            return base.Channel.ReversePaymentReturnReversalTypeAsync(ReversePaymentRequest);
        }
        
        public GetReceiptResponse GetReceipt(GetReceiptRequest GetReceiptRequest) {
            return base.Channel.GetReceipt(GetReceiptRequest);
        }
        
        public System.Threading.Tasks.Task<GetReceiptResponse> GetReceiptAsync(GetReceiptRequest GetReceiptRequest) {
            return base.Channel.GetReceiptAsync(GetReceiptRequest);
        }
        
        public GetSignatureByTransactionIDResponse GetSignatureByTransactionID(GetSignatureByTransactionIDRequest GetSignatureByTransactionIDRequest) {
            return base.Channel.GetSignatureByTransactionID(GetSignatureByTransactionIDRequest);
        }
        
        public System.Threading.Tasks.Task<GetSignatureByTransactionIDResponse> GetSignatureByTransactionIDAsync(GetSignatureByTransactionIDRequest GetSignatureByTransactionIDRequest) {
            return base.Channel.GetSignatureByTransactionIDAsync(GetSignatureByTransactionIDRequest);
        }
        
        public GetReversalTypeResponse GetReversalType(GetReversalTypeRequest GetReversalTypeRequest) {
            return base.Channel.GetReversalType(GetReversalTypeRequest);
        }
        
        public System.Threading.Tasks.Task<GetReversalTypeResponse> GetReversalTypeAsync(GetReversalTypeRequest GetReversalTypeRequest) {
            return base.Channel.GetReversalTypeAsync(GetReversalTypeRequest);
        }
        
        public GetConvenienceFeeResponse GetConvenienceFee(GetConvenienceFeeRequest GetConvenienceFeeRequest) {
            return base.Channel.GetConvenienceFee(GetConvenienceFeeRequest);
        }
        
        public System.Threading.Tasks.Task<GetConvenienceFeeResponse> GetConvenienceFeeAsync(GetConvenienceFeeRequest GetConvenienceFeeRequest) {
            // Mono's WCF never completes Task-based operations, so the synchronous one runs on the pool.
            return System.Threading.Tasks.Task.Run(() => base.Channel.GetConvenienceFee(GetConvenienceFeeRequest));
        }
        
        public GetCardTypeResponse GetCardType(GetCardTypeRequest GetCardTypeRequest) {
            return base.Channel.GetCardType(GetCardTypeRequest);
        }
        
        public System.Threading.Tasks.Task<GetCardTypeResponse> GetCardTypeAsync(GetCardTypeRequest GetCardTypeRequest) {
            return base.Channel.GetCardTypeAsync(GetCardTypeRequest);
        }
        
        public GetConvenienceFeeDescriptionResponse GetConvenienceFeeDescription(GetConvenienceFeeDescriptionRequest request) {
            return base.Channel.GetConvenienceFeeDescription(request);
        }
        
        public System.Threading.Tasks.Task<GetConvenienceFeeDescriptionResponse> GetConvenienceFeeDescriptionAsync(GetConvenienceFeeDescriptionRequest request) {
            return base.Channel.GetConvenienceFeeDescriptionAsync(request);
        }
        
        public GetTokenResponse GetToken(GetTokenRequest GetTokenRequest) {
            return base.Channel.GetToken(GetTokenRequest);
        }
        
        public System.Threading.Tasks.Task<GetTokenResponse> GetTokenAsync(GetTokenRequest GetTokenRequest) {
            // Mono's WCF never completes Task-based operations, so the synchronous one runs on the pool.
            return System.Threading.Tasks.Task.Run(() => base.Channel.GetToken(GetTokenRequest));
        }
        
        public GetTokenInformationResponse GetTokenInformation(GetTokenInformationRequest request) {
            return base.Channel.GetTokenInformation(request);
        }
        
        public System.Threading.Tasks.Task<GetTokenInformationResponse> GetTokenInformationAsync(GetTokenInformationRequest request) {
            // Mono's WCF never completes Task-based operations, so the synchronous one runs on the pool.
            return System.Threading.Tasks.Task.Run(() => base.Channel.GetTokenInformation(request));
        }
        
        public Response UpdateTokenInformation(UpdateTokenInformationRequest request) {
            return base.Channel.UpdateTokenInformation(request);
        }
        
        public System.Threading.Tasks.Task<Response> UpdateTokenInformationAsync(UpdateTokenInformationRequest request) {
            return base.Channel.UpdateTokenInformationAsync(request);
        }
        
        public GetTokenFromPAXResponse GetTokenFromPAX(GetTokenFromPAXRequest GetTokenFromPAXRequest) {
            return base.Channel.GetTokenFromPAX(GetTokenFromPAXRequest);
        }
        
        public System.Threading.Tasks.Task<GetTokenFromPAXResponse> GetTokenFromPAXAsync(GetTokenFromPAXRequest GetTokenFromPAXRequest) {
            return base.Channel.GetTokenFromPAXAsync(GetTokenFromPAXRequest);
        }
        
        public Response RegisterTokenToAdditionalMerchant(RegisterTokenToAdditionalMerchantRequest request) {
            return base.Channel.RegisterTokenToAdditionalMerchant(request);
        }
        
        public System.Threading.Tasks.Task<Response> RegisterTokenToAdditionalMerchantAsync(RegisterTokenToAdditionalMerchantRequest request) {
            return base.Channel.RegisterTokenToAdditionalMerchantAsync(request);
        }
        
        public LoadSecurePayBillDataResponse LoadSecurePayBillData(LoadSecurePayBillDataRequest request) {
            return base.Channel.LoadSecurePayBillData(request);
        }
        
        public System.Threading.Tasks.Task<LoadSecurePayBillDataResponse> LoadSecurePayBillDataAsync(LoadSecurePayBillDataRequest request) {
            return base.Channel.LoadSecurePayBillDataAsync(request);
        }
        
        public LoadSecurePayBillDataResponse LoadSecurePayMerchantBillData(LoadSecurePayMerchantBillDataRequest request) {
            return base.Channel.LoadSecurePayMerchantBillData(request);
        }
        
        public System.Threading.Tasks.Task<LoadSecurePayBillDataResponse> LoadSecurePayMerchantBillDataAsync(LoadSecurePayMerchantBillDataRequest request) {
            return base.Channel.LoadSecurePayMerchantBillDataAsync(request);
        }
        
        public LoadSecurePayBillDataResponse LoadSecurePayDataExtended(LoadSecurePayDataExtendedRequest request) {
            return base.Channel.LoadSecurePayDataExtended(request);
        }
        
        public System.Threading.Tasks.Task<LoadSecurePayBillDataResponse> LoadSecurePayDataExtendedAsync(LoadSecurePayDataExtendedRequest request) {
            // Mono's WCF never completes Task-based operations, so the synchronous one runs on the pool.
            return System.Threading.Tasks.Task.Run(() => base.Channel.LoadSecurePayDataExtended(request));
        }
        
        public LoadSecurePayIVRDataResponse LoadSecurePayIVRDataExtended(LoadSecurePayIVRDataExtendedRequest request) {
            return base.Channel.LoadSecurePayIVRDataExtended(request);
        }
        
        public System.Threading.Tasks.Task<LoadSecurePayIVRDataResponse> LoadSecurePayIVRDataExtendedAsync(LoadSecurePayIVRDataExtendedRequest request) {
            return base.Channel.LoadSecurePayIVRDataExtendedAsync(request);
        }
        
        public GetSecurePayBillDataResponse GetSecurePayBillData(GetSecurePayBillDataRequest request) {
            return base.Channel.GetSecurePayBillData(request);
        }
        
        public System.Threading.Tasks.Task<GetSecurePayBillDataResponse> GetSecurePayBillDataAsync(GetSecurePayBillDataRequest request) {
            return base.Channel.GetSecurePayBillDataAsync(request);
        }
        
        public SetupFutureDatedPaymentResponse SetupFutureDatedPayment(SetupFutureDatedPaymentRequest SetupFutureDatedPaymentRequest) {
            return base.Channel.SetupFutureDatedPayment(SetupFutureDatedPaymentRequest);
        }
        
        public System.Threading.Tasks.Task<SetupFutureDatedPaymentResponse> SetupFutureDatedPaymentAsync(SetupFutureDatedPaymentRequest SetupFutureDatedPaymentRequest) {
            return base.Channel.SetupFutureDatedPaymentAsync(SetupFutureDatedPaymentRequest);
        }
        
        public Response EditFutureDatedPayment(EditFutureDatedPaymentRequest request) {
            return base.Channel.EditFutureDatedPayment(request);
        }
        
        public System.Threading.Tasks.Task<Response> EditFutureDatedPaymentAsync(EditFutureDatedPaymentRequest request) {
            return base.Channel.EditFutureDatedPaymentAsync(request);
        }
        
        public Response CancelFutureDatedPayment(CancelFutureDatedPaymentRequest request) {
            return base.Channel.CancelFutureDatedPayment(request);
        }
        
        public System.Threading.Tasks.Task<Response> CancelFutureDatedPaymentAsync(CancelFutureDatedPaymentRequest request) {
            return base.Channel.CancelFutureDatedPaymentAsync(request);
        }
        
        public PreAuthorizePaymentResponse PreAuthorizePayment(PreAuthorizePaymentRequest PreAuthorizePaymentRequest) {
            return base.Channel.PreAuthorizePayment(PreAuthorizePaymentRequest);
        }
        
        public System.Threading.Tasks.Task<PreAuthorizePaymentResponse> PreAuthorizePaymentAsync(PreAuthorizePaymentRequest PreAuthorizePaymentRequest) {
            return base.Channel.PreAuthorizePaymentAsync(PreAuthorizePaymentRequest);
        }
        
        public PreAuthorizePaymentResponse PreAuthorizeEmvPayment(PreAuthorizeEmvPaymentRequest request) {
            return base.Channel.PreAuthorizeEmvPayment(request);
        }
        
        public System.Threading.Tasks.Task<PreAuthorizePaymentResponse> PreAuthorizeEmvPaymentAsync(PreAuthorizeEmvPaymentRequest request) {
            return base.Channel.PreAuthorizeEmvPaymentAsync(request);
        }
        
        public MakePaymentResponse CapturePreAuthorizedEmvPayment(CapturePreAuthorizedEmvPaymentRequest CapturePreAuthorizedPaymentRequest) {
            return base.Channel.CapturePreAuthorizedEmvPayment(CapturePreAuthorizedPaymentRequest);
        }
        
        public System.Threading.Tasks.Task<MakePaymentResponse> CapturePreAuthorizedEmvPaymentAsync(CapturePreAuthorizedEmvPaymentRequest CapturePreAuthorizedPaymentRequest) {
            return base.Channel.CapturePreAuthorizedEmvPaymentAsync(CapturePreAuthorizedPaymentRequest);
        }
        
        public MakePaymentResponse CapturePreAuthorizedPayment(CapturePreAuthorizedPaymentRequest CapturePreAuthorizedPaymentRequest) {
            return base.Channel.CapturePreAuthorizedPayment(CapturePreAuthorizedPaymentRequest);
        }
        
        public System.Threading.Tasks.Task<MakePaymentResponse> CapturePreAuthorizedPaymentAsync(CapturePreAuthorizedPaymentRequest CapturePreAuthorizedPaymentRequest) {
            return base.Channel.CapturePreAuthorizedPaymentAsync(CapturePreAuthorizedPaymentRequest);
        }
        
        public Response AddSignature(AddSignatureRequest AddSignatureRequest) {
            return base.Channel.AddSignature(AddSignatureRequest);
        }
        
        public System.Threading.Tasks.Task<Response> AddSignatureAsync(AddSignatureRequest AddSignatureRequest) {
            return base.Channel.AddSignatureAsync(AddSignatureRequest);
        }
        
        public Response AddAuthorizationWave(AddAuthorizationWaveRequest request) {
            return base.Channel.AddAuthorizationWave(request);
        }
        
        public System.Threading.Tasks.Task<Response> AddAuthorizationWaveAsync(AddAuthorizationWaveRequest request) {
            return base.Channel.AddAuthorizationWaveAsync(request);
        }
        
        public Response AddPaymentPlanAuthorization(AddPaymentPlanAuthorizationRequest request) {
            return base.Channel.AddPaymentPlanAuthorization(request);
        }
        
        public System.Threading.Tasks.Task<Response> AddPaymentPlanAuthorizationAsync(AddPaymentPlanAuthorizationRequest request) {
            return base.Channel.AddPaymentPlanAuthorizationAsync(request);
        }
        
        public Response RemovePaymentPlanAuthorization(RemovePaymentPlanAuthorizationRequest request) {
            return base.Channel.RemovePaymentPlanAuthorization(request);
        }
        
        public System.Threading.Tasks.Task<Response> RemovePaymentPlanAuthorizationAsync(RemovePaymentPlanAuthorizationRequest request) {
            return base.Channel.RemovePaymentPlanAuthorizationAsync(request);
        }
        
        public Response LogTermsAcceptance(LogTermsAcceptanceRequest LogTermsAcceptanceRequest) {
            return base.Channel.LogTermsAcceptance(LogTermsAcceptanceRequest);
        }
        
        public System.Threading.Tasks.Task<Response> LogTermsAcceptanceAsync(LogTermsAcceptanceRequest LogTermsAcceptanceRequest) {
            return base.Channel.LogTermsAcceptanceAsync(LogTermsAcceptanceRequest);
        }
        
        public DisburseFundsResponse DisburseFunds(DisburseFundsRequest DisburseFundsRequest) {
            return base.Channel.DisburseFunds(DisburseFundsRequest);
        }
        
        public System.Threading.Tasks.Task<DisburseFundsResponse> DisburseFundsAsync(DisburseFundsRequest DisburseFundsRequest) {
            return base.Channel.DisburseFundsAsync(DisburseFundsRequest);
        }
        
        public AddAccountToPreAuthorizedPaymentResponse AddBaseToPreAuthorizedEmvPayment(AddBaseToPreAuthorizedEmvPaymentRequest request) {
            return base.Channel.AddBaseToPreAuthorizedEmvPayment(request);
        }
        
        public System.Threading.Tasks.Task<AddAccountToPreAuthorizedPaymentResponse> AddBaseToPreAuthorizedEmvPaymentAsync(AddBaseToPreAuthorizedEmvPaymentRequest request) {
            return base.Channel.AddBaseToPreAuthorizedEmvPaymentAsync(request);
        }
        
        public AddAccountToPreAuthorizedPaymentResponse AddAccountToPreAuthorizedPayment(AddAccountToPreAuthorizedPaymentRequest AddAccountToPreAuthorizedPaymentRequest) {
            return base.Channel.AddAccountToPreAuthorizedPayment(AddAccountToPreAuthorizedPaymentRequest);
        }
        
        public System.Threading.Tasks.Task<AddAccountToPreAuthorizedPaymentResponse> AddAccountToPreAuthorizedPaymentAsync(AddAccountToPreAuthorizedPaymentRequest AddAccountToPreAuthorizedPaymentRequest) {
            return base.Channel.AddAccountToPreAuthorizedPaymentAsync(AddAccountToPreAuthorizedPaymentRequest);
        }
        
        public GetACHReturnsByDateResponse GetACHReturnsByDate(GetACHReturnsByDateRequest GetACHReturnsByDateRequest) {
            return base.Channel.GetACHReturnsByDate(GetACHReturnsByDateRequest);
        }
        
        public System.Threading.Tasks.Task<GetACHReturnsByDateResponse> GetACHReturnsByDateAsync(GetACHReturnsByDateRequest GetACHReturnsByDateRequest) {
            return base.Channel.GetACHReturnsByDateAsync(GetACHReturnsByDateRequest);
        }
        
        public VoidPreAuthorizedTransactionResponse VoidPreAuthorizedTransaction(VoidPreAuthorizedTransactionRequest VoidPreAuthorizedTransactionRequest) {
            return base.Channel.VoidPreAuthorizedTransaction(VoidPreAuthorizedTransactionRequest);
        }
        
        public System.Threading.Tasks.Task<VoidPreAuthorizedTransactionResponse> VoidPreAuthorizedTransactionAsync(VoidPreAuthorizedTransactionRequest VoidPreAuthorizedTransactionRequest) {
            return base.Channel.VoidPreAuthorizedTransactionAsync(VoidPreAuthorizedTransactionRequest);
        }
        
        public RemovePreAuthorizedAccountResponse RemovePreAuthorizedAccount(RemovePreAuthorizedAccountRequest RemovePreAuthorizedAccountRequest) {
            return base.Channel.RemovePreAuthorizedAccount(RemovePreAuthorizedAccountRequest);
        }
        
        public System.Threading.Tasks.Task<RemovePreAuthorizedAccountResponse> RemovePreAuthorizedAccountAsync(RemovePreAuthorizedAccountRequest RemovePreAuthorizedAccountRequest) {
            return base.Channel.RemovePreAuthorizedAccountAsync(RemovePreAuthorizedAccountRequest);
        }
        
        public CloseCurrentCardBatchResponse CloseCurrentCardBatch(CloseCurrentCardBatchRequest CloseCurrentCardBatchRequest) {
            return base.Channel.CloseCurrentCardBatch(CloseCurrentCardBatchRequest);
        }
        
        public System.Threading.Tasks.Task<CloseCurrentCardBatchResponse> CloseCurrentCardBatchAsync(CloseCurrentCardBatchRequest CloseCurrentCardBatchRequest) {
            return base.Channel.CloseCurrentCardBatchAsync(CloseCurrentCardBatchRequest);
        }
        
        public GetTransactionResponse GetTransactionByOrderID(GetTransactionByOrderIDRequest GetTransactionByOrderIDRequest) {
            return base.Channel.GetTransactionByOrderID(GetTransactionByOrderIDRequest);
        }
        
        public System.Threading.Tasks.Task<GetTransactionResponse> GetTransactionByOrderIDAsync(GetTransactionByOrderIDRequest GetTransactionByOrderIDRequest) {
            return base.Channel.GetTransactionByOrderIDAsync(GetTransactionByOrderIDRequest);
        }
        
        public ReversePaymentByOrderIDResponse ReversePaymentByOrderID(ReversePaymentByOrderIDRequest ReversePaymentByOrderIDRequest) {
            return base.Channel.ReversePaymentByOrderID(ReversePaymentByOrderIDRequest);
        }
        
        public System.Threading.Tasks.Task<ReversePaymentByOrderIDResponse> ReversePaymentByOrderIDAsync(ReversePaymentByOrderIDRequest ReversePaymentByOrderIDRequest) {
            return base.Channel.ReversePaymentByOrderIDAsync(ReversePaymentByOrderIDRequest);
        }
        
        public VoidPreAuthorizedTransactionResponse VoidPreAuthorizedTransactionByOrderID(VoidPreAuthorizedTransactionByOrderIDRequest VoidPreAuthorizedTransactionByOrderIDRequest) {
            return base.Channel.VoidPreAuthorizedTransactionByOrderID(VoidPreAuthorizedTransactionByOrderIDRequest);
        }
        
        public System.Threading.Tasks.Task<VoidPreAuthorizedTransactionResponse> VoidPreAuthorizedTransactionByOrderIDAsync(VoidPreAuthorizedTransactionByOrderIDRequest VoidPreAuthorizedTransactionByOrderIDRequest) {
            return base.Channel.VoidPreAuthorizedTransactionByOrderIDAsync(VoidPreAuthorizedTransactionByOrderIDRequest);
        }
        
        public MakePaymentResponse MakeQuickPayBlindPayment(TxObjects.Heartland.MakeQuickPayPaymentRequest request) {
            return base.Channel.MakeQuickPayBlindPayment(request);
        }
        
        public System.Threading.Tasks.Task<MakePaymentResponse> MakeQuickPayBlindPaymentAsync(TxObjects.Heartland.MakeQuickPayPaymentRequest request) {
            return base.Channel.MakeQuickPayBlindPaymentAsync(request);
        }
        
        public MakePaymentReturnTokenResponse MakeQuickPayBlindPaymentReturnToken(TxObjects.Heartland.MakeQuickPayPaymentRequest request, bool shareTokenWithGroup) {
            return base.Channel.MakeQuickPayBlindPaymentReturnToken(request, shareTokenWithGroup);
        }
        
        public System.Threading.Tasks.Task<MakePaymentReturnTokenResponse> MakeQuickPayBlindPaymentReturnTokenAsync(TxObjects.Heartland.MakeQuickPayPaymentRequest request, bool shareTokenWithGroup) {
            return base.Channel.MakeQuickPayBlindPaymentReturnTokenAsync(request, shareTokenWithGroup);
        }
        
        public CheckTornelioStatusResponse CheckTornelioStatus(Request request) {
            return base.Channel.CheckTornelioStatus(request);
        }
        
        public System.Threading.Tasks.Task<CheckTornelioStatusResponse> CheckTornelioStatusAsync(Request request) {
            return base.Channel.CheckTornelioStatusAsync(request);
        }
        
        public Response PreloadBills(PreloadBillsRequest PreloadBillsRequest) {
            return base.Channel.PreloadBills(PreloadBillsRequest);
        }
        
        public System.Threading.Tasks.Task<Response> PreloadBillsAsync(PreloadBillsRequest PreloadBillsRequest) {
            return base.Channel.PreloadBillsAsync(PreloadBillsRequest);
        }
        
        public Response ClearPreloadedBills(MerchantRequest ClearPreloadedBillsRequest) {
            return base.Channel.ClearPreloadedBills(ClearPreloadedBillsRequest);
        }
        
        public System.Threading.Tasks.Task<Response> ClearPreloadedBillsAsync(MerchantRequest ClearPreloadedBillsRequest) {
            return base.Channel.ClearPreloadedBillsAsync(ClearPreloadedBillsRequest);
        }
        
        public Response CommitPreloadedBills(MerchantRequest CommitPreloadedBillsRequest) {
            return base.Channel.CommitPreloadedBills(CommitPreloadedBillsRequest);
        }
        
        public System.Threading.Tasks.Task<Response> CommitPreloadedBillsAsync(MerchantRequest CommitPreloadedBillsRequest) {
            return base.Channel.CommitPreloadedBillsAsync(CommitPreloadedBillsRequest);
        }
        
        public Response ClearLoadedBills(MerchantRequest ClearLoadedBillsRequest) {
            return base.Channel.ClearLoadedBills(ClearLoadedBillsRequest);
        }
        
        public System.Threading.Tasks.Task<Response> ClearLoadedBillsAsync(MerchantRequest ClearLoadedBillsRequest) {
            return base.Channel.ClearLoadedBillsAsync(ClearLoadedBillsRequest);
        }
        
        public GetBillsSummaryResponse GetBillsSummary(GetBillsSummaryRequest GetBillsSummaryRequest) {
            return base.Channel.GetBillsSummary(GetBillsSummaryRequest);
        }
        
        public System.Threading.Tasks.Task<GetBillsSummaryResponse> GetBillsSummaryAsync(GetBillsSummaryRequest GetBillsSummaryRequest) {
            return base.Channel.GetBillsSummaryAsync(GetBillsSummaryRequest);
        }
        
        public GetBillsResponse GetBills(GetBillsRequest GetBillsRequest) {
            return base.Channel.GetBills(GetBillsRequest);
        }
        
        public System.Threading.Tasks.Task<GetBillsResponse> GetBillsAsync(GetBillsRequest GetBillsRequest) {
            return base.Channel.GetBillsAsync(GetBillsRequest);
        }
        
        public CancelRefundResponse CancelRefund(CancelRefundRequest CancelRefundRequest) {
            return base.Channel.CancelRefund(CancelRefundRequest);
        }
        
        public System.Threading.Tasks.Task<CancelRefundResponse> CancelRefundAsync(CancelRefundRequest CancelRefundRequest) {
            return base.Channel.CancelRefundAsync(CancelRefundRequest);
        }
        
        public LoadSecurePayBillDataResponse LoadSecurePayPOSPayment(LoadSecurePayPOSPaymentRequest request) {
            return base.Channel.LoadSecurePayPOSPayment(request);
        }
        
        public System.Threading.Tasks.Task<LoadSecurePayBillDataResponse> LoadSecurePayPOSPaymentAsync(LoadSecurePayPOSPaymentRequest request) {
            return base.Channel.LoadSecurePayPOSPaymentAsync(request);
        }
        
        public LoadSecurePayBillDataResponse LoadSecurePayPOSPaymentPlan(LoadSecurePayPOSPaymentPlanRequest request) {
            return base.Channel.LoadSecurePayPOSPaymentPlan(request);
        }
        
        public System.Threading.Tasks.Task<LoadSecurePayBillDataResponse> LoadSecurePayPOSPaymentPlanAsync(LoadSecurePayPOSPaymentPlanRequest request) {
            return base.Channel.LoadSecurePayPOSPaymentPlanAsync(request);
        }
        
        public GetPaymentPlanContractResponse GetPrePrintPaymentPlanContract(GetPrePrintPaymentPlanContractRequest request) {
            return base.Channel.GetPrePrintPaymentPlanContract(request);
        }
        
        public System.Threading.Tasks.Task<GetPaymentPlanContractResponse> GetPrePrintPaymentPlanContractAsync(GetPrePrintPaymentPlanContractRequest request) {
            return base.Channel.GetPrePrintPaymentPlanContractAsync(request);
        }
        
        public GetRecurringPaymentContractResponse GetPrePrintRecurringPaymentContract(GetPrePrintRecurringPaymentContractRequest request) {
            return base.Channel.GetPrePrintRecurringPaymentContract(request);
        }
        
        public System.Threading.Tasks.Task<GetRecurringPaymentContractResponse> GetPrePrintRecurringPaymentContractAsync(GetPrePrintRecurringPaymentContractRequest request) {
            return base.Channel.GetPrePrintRecurringPaymentContractAsync(request);
        }
        
        public GetPaymentPlanContractResponse GetPaymentPlanContract(GetPaymentPlanContractRequest GetPaymentPlanContractRequest) {
            return base.Channel.GetPaymentPlanContract(GetPaymentPlanContractRequest);
        }
        
        public System.Threading.Tasks.Task<GetPaymentPlanContractResponse> GetPaymentPlanContractAsync(GetPaymentPlanContractRequest GetPaymentPlanContractRequest) {
            return base.Channel.GetPaymentPlanContractAsync(GetPaymentPlanContractRequest);
        }
        
        public GetPaymentPlanContractResponse GetPaymentPlanContractPreview(GetPaymentPlanContractPreviewRequest request) {
            return base.Channel.GetPaymentPlanContractPreview(request);
        }
        
        public System.Threading.Tasks.Task<GetPaymentPlanContractResponse> GetPaymentPlanContractPreviewAsync(GetPaymentPlanContractPreviewRequest request) {
            return base.Channel.GetPaymentPlanContractPreviewAsync(request);
        }
        
        public EmailPaymentPlanContractResponse EmailPaymentPlanContract(EmailPaymentPlanContractRequest EmailPaymentPlanContractRequest) {
            return base.Channel.EmailPaymentPlanContract(EmailPaymentPlanContractRequest);
        }
        
        public System.Threading.Tasks.Task<EmailPaymentPlanContractResponse> EmailPaymentPlanContractAsync(EmailPaymentPlanContractRequest EmailPaymentPlanContractRequest) {
            return base.Channel.EmailPaymentPlanContractAsync(EmailPaymentPlanContractRequest);
        }
        
        public Response EmailPaymentPlanChange(EmailPaymentPlanChangeRequest EmailPaymentPlanChangeRequest) {
            return base.Channel.EmailPaymentPlanChange(EmailPaymentPlanChangeRequest);
        }
        
        public System.Threading.Tasks.Task<Response> EmailPaymentPlanChangeAsync(EmailPaymentPlanChangeRequest EmailPaymentPlanChangeRequest) {
            return base.Channel.EmailPaymentPlanChangeAsync(EmailPaymentPlanChangeRequest);
        }
        
        public Response EmailPaymentPlanParticipants(EmailPaymentPlanParticipantsRequest EmailPaymentPlanParticipantsRequest) {
            return base.Channel.EmailPaymentPlanParticipants(EmailPaymentPlanParticipantsRequest);
        }
        
        public System.Threading.Tasks.Task<Response> EmailPaymentPlanParticipantsAsync(EmailPaymentPlanParticipantsRequest EmailPaymentPlanParticipantsRequest) {
            return base.Channel.EmailPaymentPlanParticipantsAsync(EmailPaymentPlanParticipantsRequest);
        }
        
        public CreatePaymentPlanResponse CreatePaymentPlan(CreatePaymentPlanRequest request) {
            return base.Channel.CreatePaymentPlan(request);
        }
        
        public System.Threading.Tasks.Task<CreatePaymentPlanResponse> CreatePaymentPlanAsync(CreatePaymentPlanRequest request) {
            return base.Channel.CreatePaymentPlanAsync(request);
        }
        
        public CreateRecurringPaymentResponse CreateRecurringPayment(CreateRecurringPaymentRequest request) {
            return base.Channel.CreateRecurringPayment(request);
        }
        
        public System.Threading.Tasks.Task<CreateRecurringPaymentResponse> CreateRecurringPaymentAsync(CreateRecurringPaymentRequest request) {
            return base.Channel.CreateRecurringPaymentAsync(request);
        }
        
        public CreateRecurringPaymentResponse CreateRecurringPaymentBillLookup(CreateRecurringPaymentBillLookupRequest request) {
            return base.Channel.CreateRecurringPaymentBillLookup(request);
        }
        
        public System.Threading.Tasks.Task<CreateRecurringPaymentResponse> CreateRecurringPaymentBillLookupAsync(CreateRecurringPaymentBillLookupRequest request) {
            return base.Channel.CreateRecurringPaymentBillLookupAsync(request);
        }
        
        public Response CancelPaymentPlan(CancelPaymentPlanRequest request) {
            return base.Channel.CancelPaymentPlan(request);
        }
        
        public System.Threading.Tasks.Task<Response> CancelPaymentPlanAsync(CancelPaymentPlanRequest request) {
            return base.Channel.CancelPaymentPlanAsync(request);
        }
        
        public Response CancelRecurringPayment(CancelRecurringPaymentRequest request) {
            return base.Channel.CancelRecurringPayment(request);
        }
        
        public System.Threading.Tasks.Task<Response> CancelRecurringPaymentAsync(CancelRecurringPaymentRequest request) {
            return base.Channel.CancelRecurringPaymentAsync(request);
        }
        
        public Response RestructurePaymentPlan(RestructurePaymentPlanRequest request) {
            return base.Channel.RestructurePaymentPlan(request);
        }
        
        public System.Threading.Tasks.Task<Response> RestructurePaymentPlanAsync(RestructurePaymentPlanRequest request) {
            return base.Channel.RestructurePaymentPlanAsync(request);
        }
        
        public Response RestructureRecurringPayment(RestructureRecurringPaymentRequest request) {
            return base.Channel.RestructureRecurringPayment(request);
        }
        
        public System.Threading.Tasks.Task<Response> RestructureRecurringPaymentAsync(RestructureRecurringPaymentRequest request) {
            return base.Channel.RestructureRecurringPaymentAsync(request);
        }
        
        public MakePaymentResponse MakePaymentPlanPayment(MakePaymentPlanPaymentRequest request) {
            return base.Channel.MakePaymentPlanPayment(request);
        }
        
        public System.Threading.Tasks.Task<MakePaymentResponse> MakePaymentPlanPaymentAsync(MakePaymentPlanPaymentRequest request) {
            return base.Channel.MakePaymentPlanPaymentAsync(request);
        }
        
        public SetupFutureDatedDisbursementResponse SetupFutureDatedDisbursement(SetupFutureDatedDisbursementRequest SetupFutureDatedDisbursementRequest) {
            return base.Channel.SetupFutureDatedDisbursement(SetupFutureDatedDisbursementRequest);
        }
        
        public System.Threading.Tasks.Task<SetupFutureDatedDisbursementResponse> SetupFutureDatedDisbursementAsync(SetupFutureDatedDisbursementRequest SetupFutureDatedDisbursementRequest) {
            return base.Channel.SetupFutureDatedDisbursementAsync(SetupFutureDatedDisbursementRequest);
        }
        
        public Response EditFutureDatedDisbursement(EditFutureDatedDisbursementRequest request) {
            return base.Channel.EditFutureDatedDisbursement(request);
        }
        
        public System.Threading.Tasks.Task<Response> EditFutureDatedDisbursementAsync(EditFutureDatedDisbursementRequest request) {
            return base.Channel.EditFutureDatedDisbursementAsync(request);
        }
        
        public Response CancelFutureDatedDisbursement(CancelFutureDatedDisbursementRequest request) {
            return base.Channel.CancelFutureDatedDisbursement(request);
        }
        
        public System.Threading.Tasks.Task<Response> CancelFutureDatedDisbursementAsync(CancelFutureDatedDisbursementRequest request) {
            return base.Channel.CancelFutureDatedDisbursementAsync(request);
        }
        
        public Response CancelPAXCardRead(CancelPAXCardReadRequest CancelPAXCardReadRequest) {
            return base.Channel.CancelPAXCardRead(CancelPAXCardReadRequest);
        }
        
        public System.Threading.Tasks.Task<Response> CancelPAXCardReadAsync(CancelPAXCardReadRequest CancelPAXCardReadRequest) {
            return base.Channel.CancelPAXCardReadAsync(CancelPAXCardReadRequest);
        }
        
        public Response CreateSingleSignOnAccount(CreateSingleSignOnAccountRequest request) {
            return base.Channel.CreateSingleSignOnAccount(request);
        }
        
        public System.Threading.Tasks.Task<Response> CreateSingleSignOnAccountAsync(CreateSingleSignOnAccountRequest request) {
            return base.Channel.CreateSingleSignOnAccountAsync(request);
        }
        
        public Response DeleteSingleSignOnAccount(DeleteSingleSignOnAccountRequest request) {
            return base.Channel.DeleteSingleSignOnAccount(request);
        }
        
        public System.Threading.Tasks.Task<Response> DeleteSingleSignOnAccountAsync(DeleteSingleSignOnAccountRequest request) {
            return base.Channel.DeleteSingleSignOnAccountAsync(request);
        }
        
        public Response UpdateSingleSignOnAccount(UpdateSingleSignOnAccountRequest request) {
            return base.Channel.UpdateSingleSignOnAccount(request);
        }
        
        public System.Threading.Tasks.Task<Response> UpdateSingleSignOnAccountAsync(UpdateSingleSignOnAccountRequest request) {
            return base.Channel.UpdateSingleSignOnAccountAsync(request);
        }
        
        public GetRequiredFieldsResponse GetRequiredFields(MerchantRequest request) {
            return base.Channel.GetRequiredFields(request);
        }
        
        public System.Threading.Tasks.Task<GetRequiredFieldsResponse> GetRequiredFieldsAsync(MerchantRequest request) {
            return base.Channel.GetRequiredFieldsAsync(request);
        }
        
        public GetSignOnTokenResponse GetSignOnToken(GetSignOnTokenRequest request) {
            return base.Channel.GetSignOnToken(request);
        }
        
        public System.Threading.Tasks.Task<GetSignOnTokenResponse> GetSignOnTokenAsync(GetSignOnTokenRequest request) {
            return base.Channel.GetSignOnTokenAsync(request);
        }
        
        public GetIVRAuthorizationRecordingResponse GetIVRAuthorizationRecording(GetIVRAuthorizationRecordingRequest request) {
            return base.Channel.GetIVRAuthorizationRecording(request);
        }
        
        public System.Threading.Tasks.Task<GetIVRAuthorizationRecordingResponse> GetIVRAuthorizationRecordingAsync(GetIVRAuthorizationRecordingRequest request) {
            return base.Channel.GetIVRAuthorizationRecordingAsync(request);
        }
        
        public GetTokenResponse SaveCustomerAccount(SaveCustomerAccountRequest SaveCustomerAccountRequest) {
            return base.Channel.SaveCustomerAccount(SaveCustomerAccountRequest);
        }
        
        public System.Threading.Tasks.Task<GetTokenResponse> SaveCustomerAccountAsync(SaveCustomerAccountRequest SaveCustomerAccountRequest) {
            return base.Channel.SaveCustomerAccountAsync(SaveCustomerAccountRequest);
        }
        
        public Response UpdateCustomerAccount(UpdateCustomerAccountRequest UpdateCustomerAccountRequest) {
            return base.Channel.UpdateCustomerAccount(UpdateCustomerAccountRequest);
        }
        
        public System.Threading.Tasks.Task<Response> UpdateCustomerAccountAsync(UpdateCustomerAccountRequest UpdateCustomerAccountRequest) {
            return base.Channel.UpdateCustomerAccountAsync(UpdateCustomerAccountRequest);
        }
        
        public Response DeleteCustomerAccount(DeleteCustomerAccountRequest DeleteCustomerAccountRequest) {
            return base.Channel.DeleteCustomerAccount(DeleteCustomerAccountRequest);
        }
        
        public System.Threading.Tasks.Task<Response> DeleteCustomerAccountAsync(DeleteCustomerAccountRequest DeleteCustomerAccountRequest) {
            return base.Channel.DeleteCustomerAccountAsync(DeleteCustomerAccountRequest);
        }
        
        public CreateAPIKeyResponse CreateApiKey(CreateApiKeyRequest CreateApiKeyRequest) {
            return base.Channel.CreateApiKey(CreateApiKeyRequest);
        }
        
        public System.Threading.Tasks.Task<CreateAPIKeyResponse> CreateApiKeyAsync(CreateApiKeyRequest CreateApiKeyRequest) {
            return base.Channel.CreateApiKeyAsync(CreateApiKeyRequest);
        }
        
        public GetCurrentPreloadedBillCountResponse GetCurrentPreloadedBillCount(MerchantRequest request) {
            return base.Channel.GetCurrentPreloadedBillCount(request);
        }
        
        public System.Threading.Tasks.Task<GetCurrentPreloadedBillCountResponse> GetCurrentPreloadedBillCountAsync(MerchantRequest request) {
            return base.Channel.GetCurrentPreloadedBillCountAsync(request);
        }
    }
}
