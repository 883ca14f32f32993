namespace TxObjects.Heartland
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagementService", ConfigurationName="Heartland.IBillingDataManagementService")]
    public interface IBillingDataManagementService
    {
        
        // CODEGEN: Generating message contract since member AddBlindPayment is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/AddBlindPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/AddBlindPaymentResponse")]
        Response AddBlindPayment(AddBlindPaymentRequest AddBlindPaymentRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/AddBlindPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/AddBlindPaymentResponse")]
        System.Threading.Tasks.Task<Response> AddBlindPaymentAsync(AddBlindPaymentRequest AddBlindPaymentRequest);
        
        // CODEGEN: Generating message contract since member AddPayment is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/AddPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagem" +
            "entService/IBillingDataManagementService/AddPaymentResponse")]
        Response AddPayment(AddPaymentRequest AddPaymentRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/AddPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagem" +
            "entService/IBillingDataManagementService/AddPaymentResponse")]
        System.Threading.Tasks.Task<Response> AddPaymentAsync(AddPaymentRequest AddPaymentRequest);
        
        // CODEGEN: Generating message contract since member AddReversal is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/AddReversal", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/AddReversalResponse")]
        Response AddReversal(AddReversalRequest AddReversalRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/AddReversal", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/AddReversalResponse")]
        System.Threading.Tasks.Task<Response> AddReversalAsync(AddReversalRequest AddReversalRequest);
        
        // CODEGEN: Generating message contract since member ActivateMachine is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/ActivateMachine", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/ActivateMachineResponse")]
        Response ActivateMachine(ActivateMachineRequest ActivateMachineRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/ActivateMachine", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/ActivateMachineResponse")]
        System.Threading.Tasks.Task<Response> ActivateMachineAsync(ActivateMachineRequest ActivateMachineRequest);
        
        // CODEGEN: Generating message contract since member ChangePassword is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/ChangePassword", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/ChangePasswordResponse")]
        Response ChangePassword(ChangePasswordRequest ChangePasswordRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/ChangePassword", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/ChangePasswordResponse")]
        System.Threading.Tasks.Task<Response> ChangePasswordAsync(ChangePasswordRequest ChangePasswordRequest);
        
        // CODEGEN: Generating message contract since member AddBill is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/AddBill", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/AddBillResponse")]
        Response AddBill(AddBillRequest AddBillRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/AddBill", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/AddBillResponse")]
        System.Threading.Tasks.Task<Response> AddBillAsync(AddBillRequest AddBillRequest);
        
        // CODEGEN: Generating message contract since member UpdateBill is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/UpdateBill", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/UpdateBillResponse")]
        Response UpdateBill(UpdateBillRequest UpdateBillRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/UpdateBill", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/UpdateBillResponse")]
        System.Threading.Tasks.Task<Response> UpdateBillAsync(UpdateBillRequest UpdateBillRequest);
        
        // CODEGEN: Generating message contract since member UpdateBillByBillId is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/UpdateBillByBillId", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/UpdateBillByBillIdResponse")]
        Response UpdateBillByBillId(UpdateBillRequest UpdateBillRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/UpdateBillByBillId", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/UpdateBillByBillIdResponse")]
        System.Threading.Tasks.Task<Response> UpdateBillByBillIdAsync(UpdateBillRequest UpdateBillRequest);
        
        // CODEGEN: Generating message contract since member DeleteBill is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/DeleteBill", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/DeleteBillResponse")]
        Response DeleteBill(DeleteBillRequest DeleteBillRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/DeleteBill", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/DeleteBillResponse")]
        System.Threading.Tasks.Task<Response> DeleteBillAsync(DeleteBillRequest DeleteBillRequest);
        
        // CODEGEN: Generating message contract since member GetBillImage is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetBillImage", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetBillImageResponse")]
        GetBillImageResponse GetBillImage(GetBillImageRequest GetBillImageRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetBillImage", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetBillImageResponse")]
        System.Threading.Tasks.Task<GetBillImageResponse> GetBillImageAsync(GetBillImageRequest GetBillImageRequest);
        
        // CODEGEN: Generating message contract since member SendBillNotification is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/SendBillNotification", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/SendBillNotificationResponse")]
        Response SendBillNotification(SendBillNotificationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/SendBillNotification", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/SendBillNotificationResponse")]
        System.Threading.Tasks.Task<Response> SendBillNotificationAsync(SendBillNotificationRequest request);
        
        // CODEGEN: Generating message contract since member ActivateBill is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/ActivateBill", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/ActivateBillResponse")]
        Response ActivateBill(ActivateBillRequest ActivateBillRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/ActivateBill", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/ActivateBillResponse")]
        System.Threading.Tasks.Task<Response> ActivateBillAsync(ActivateBillRequest ActivateBillRequest);
        
        // CODEGEN: Generating message contract since member InactivateBill is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/InactivateBill", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/InactivateBillResponse")]
        Response InactivateBill(InactivateBillRequest InactivateBillRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/InactivateBill", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/InactivateBillResponse")]
        System.Threading.Tasks.Task<Response> InactivateBillAsync(InactivateBillRequest InactivateBillRequest);
        
        // CODEGEN: Generating message contract since member UpdateTokenExpirationDate is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/UpdateTokenExpirationDate", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/UpdateTokenExpirationDateResponse")]
        Response UpdateTokenExpirationDate(UpdateTokenExpirationDateRequest UpdateTokenExpirationDateRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/UpdateTokenExpirationDate", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/UpdateTokenExpirationDateResponse")]
        System.Threading.Tasks.Task<Response> UpdateTokenExpirationDateAsync(UpdateTokenExpirationDateRequest UpdateTokenExpirationDateRequest);
        
        // CODEGEN: Generating message contract since member ShareTokenWithGroup is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/ShareTokenWithGroup", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/ShareTokenWithGroupResponse")]
        Response ShareTokenWithGroup(ShareTokenWithGroupRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/ShareTokenWithGroup", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/ShareTokenWithGroupResponse")]
        System.Threading.Tasks.Task<Response> ShareTokenWithGroupAsync(ShareTokenWithGroupRequest request);
        
        // CODEGEN: Generating message contract since member EndOfDayReport is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/EndOfDayReport", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/EndOfDayReportResponse")]
        EndOfDayReportResponse EndOfDayReport(EndOfDayReportRequest EndOfDayReportRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/EndOfDayReport", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/EndOfDayReportResponse")]
        System.Threading.Tasks.Task<EndOfDayReportResponse> EndOfDayReportAsync(EndOfDayReportRequest EndOfDayReportRequest);
        
        // CODEGEN: Generating message contract since member MakePayment is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/MakePayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/MakePaymentResponse")]
        MakePaymentResponse MakePayment(MakePaymentRequest MakeE3PaymentRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/MakePayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/MakePaymentResponse")]
        System.Threading.Tasks.Task<MakePaymentResponse> MakePaymentAsync(MakePaymentRequest MakeE3PaymentRequest);
        
        // CODEGEN: Generating message contract since member MakeBlindPayment is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/MakeBlindPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/MakeBlindPaymentResponse")]
        MakePaymentResponse MakeBlindPayment(MakePaymentRequest MakeE3PaymentRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/MakeBlindPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/MakeBlindPaymentResponse")]
        System.Threading.Tasks.Task<MakePaymentResponse> MakeBlindPaymentAsync(MakePaymentRequest MakeE3PaymentRequest);
        
        // CODEGEN: Generating message contract since member MakePaymentReturnToken is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/MakePaymentReturnToken", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/MakePaymentReturnTokenResponse")]
        MakePaymentReturnTokenResponse MakePaymentReturnToken(MakePaymentRequest MakePaymentReturnTokenRequest, bool ShareTokenWithGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/MakePaymentReturnToken", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/MakePaymentReturnTokenResponse")]
        System.Threading.Tasks.Task<MakePaymentReturnTokenResponse> MakePaymentReturnTokenAsync(MakePaymentRequest MakePaymentReturnTokenRequest, bool ShareTokenWithGroup);
        
        // CODEGEN: Generating message contract since member MakeBlindPaymentReturnToken is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/MakeBlindPaymentReturnToken", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/MakeBlindPaymentReturnTokenResponse" +
            "")]
        MakePaymentReturnTokenResponse MakeBlindPaymentReturnToken(MakePaymentRequest MakePaymentReturnTokenRequest, bool ShareTokenWithGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/MakeBlindPaymentReturnToken", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/MakeBlindPaymentReturnTokenResponse" +
            "")]
        System.Threading.Tasks.Task<MakePaymentReturnTokenResponse> MakeBlindPaymentReturnTokenAsync(MakePaymentRequest MakePaymentReturnTokenRequest, bool ShareTokenWithGroup);
        
        // CODEGEN: Generating message contract since member ReversePayment is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/ReversePayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/ReversePaymentResponse")]
        ReversePaymentResponse ReversePayment(ReversePaymentRequest ReversePaymentRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/ReversePayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/ReversePaymentResponse")]
        System.Threading.Tasks.Task<ReversePaymentResponse> ReversePaymentAsync(ReversePaymentRequest ReversePaymentRequest);
        
        // CODEGEN: Generating message contract since member ReversePaymentReturnReversalType is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/ReversePaymentReturnReversalType", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/ReversePaymentReturnReversalTypeResp" +
            "onse")]
        ReversePaymentWithReversalTypeResponse ReversePaymentReturnReversalType(ReversePaymentRequest ReversePaymentRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/ReversePaymentReturnReversalType", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/ReversePaymentReturnReversalTypeResp" +
            "onse")]
        System.Threading.Tasks.Task<ReversePaymentWithReversalTypeResponse> ReversePaymentReturnReversalTypeAsync(ReversePaymentRequest ReversePaymentRequest);
        
        // CODEGEN: Generating message contract since member GetReceipt is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetReceipt", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetReceiptResponse")]
        GetReceiptResponse GetReceipt(GetReceiptRequest GetReceiptRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetReceipt", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetReceiptResponse")]
        System.Threading.Tasks.Task<GetReceiptResponse> GetReceiptAsync(GetReceiptRequest GetReceiptRequest);
        
        // CODEGEN: Generating message contract since member GetSignatureByTransactionID is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetSignatureByTransactionID", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetSignatureByTransactionIDResponse")]
        GetSignatureByTransactionIDResponse GetSignatureByTransactionID(GetSignatureByTransactionIDRequest GetSignatureByTransactionIDRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetSignatureByTransactionID", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetSignatureByTransactionIDResponse")]
        System.Threading.Tasks.Task<GetSignatureByTransactionIDResponse> GetSignatureByTransactionIDAsync(GetSignatureByTransactionIDRequest GetSignatureByTransactionIDRequest);
        
        // CODEGEN: Generating message contract since member GetReversalType is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetReversalType", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetReversalTypeResponse")]
        GetReversalTypeResponse GetReversalType(GetReversalTypeRequest GetReversalTypeRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetReversalType", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetReversalTypeResponse")]
        System.Threading.Tasks.Task<GetReversalTypeResponse> GetReversalTypeAsync(GetReversalTypeRequest GetReversalTypeRequest);
        
        // CODEGEN: Generating message contract since member GetConvenienceFee is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetConvenienceFee", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetConvenienceFeeResponse")]
        GetConvenienceFeeResponse GetConvenienceFee(GetConvenienceFeeRequest GetConvenienceFeeRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetConvenienceFee", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetConvenienceFeeResponse")]
        System.Threading.Tasks.Task<GetConvenienceFeeResponse> GetConvenienceFeeAsync(GetConvenienceFeeRequest GetConvenienceFeeRequest);
        
        // CODEGEN: Generating message contract since member GetCardType is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetCardType", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetCardTypeResponse")]
        GetCardTypeResponse GetCardType(GetCardTypeRequest GetCardTypeRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetCardType", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetCardTypeResponse")]
        System.Threading.Tasks.Task<GetCardTypeResponse> GetCardTypeAsync(GetCardTypeRequest GetCardTypeRequest);
        
        // CODEGEN: Generating message contract since member GetConvenienceFeeDescription is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetConvenienceFeeDescription", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetConvenienceFeeDescriptionResponse")]
        GetConvenienceFeeDescriptionResponse GetConvenienceFeeDescription(GetConvenienceFeeDescriptionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetConvenienceFeeDescription", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetConvenienceFeeDescriptionResponse")]
        System.Threading.Tasks.Task<GetConvenienceFeeDescriptionResponse> GetConvenienceFeeDescriptionAsync(GetConvenienceFeeDescriptionRequest request);
        
        // CODEGEN: Generating message contract since member GetToken is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetToken", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetTokenResponse")]
        GetTokenResponse GetToken(GetTokenRequest GetTokenRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetToken", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetTokenResponse")]
        System.Threading.Tasks.Task<GetTokenResponse> GetTokenAsync(GetTokenRequest GetTokenRequest);
        
        // CODEGEN: Generating message contract since member GetTokenInformation is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetTokenInformation", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetTokenInformationResponse")]
        GetTokenInformationResponse GetTokenInformation(GetTokenInformationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetTokenInformation", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetTokenInformationResponse")]
        System.Threading.Tasks.Task<GetTokenInformationResponse> GetTokenInformationAsync(GetTokenInformationRequest request);
        
        // CODEGEN: Generating message contract since member UpdateTokenInformation is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/UpdateTokenInformation", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/UpdateTokenInformationResponse")]
        Response UpdateTokenInformation(UpdateTokenInformationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/UpdateTokenInformation", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/UpdateTokenInformationResponse")]
        System.Threading.Tasks.Task<Response> UpdateTokenInformationAsync(UpdateTokenInformationRequest request);
        
        // CODEGEN: Generating message contract since member GetTokenFromPAX is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetTokenFromPAX", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetTokenFromPAXResponse")]
        GetTokenFromPAXResponse GetTokenFromPAX(GetTokenFromPAXRequest GetTokenFromPAXRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetTokenFromPAX", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetTokenFromPAXResponse")]
        System.Threading.Tasks.Task<GetTokenFromPAXResponse> GetTokenFromPAXAsync(GetTokenFromPAXRequest GetTokenFromPAXRequest);
        
        // CODEGEN: Generating message contract since member RegisterTokenToAdditionalMerchant is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/RegisterTokenToAdditionalMerchant", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/RegisterTokenToAdditionalMerchantRes" +
            "ponse")]
        Response RegisterTokenToAdditionalMerchant(RegisterTokenToAdditionalMerchantRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/RegisterTokenToAdditionalMerchant", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/RegisterTokenToAdditionalMerchantRes" +
            "ponse")]
        System.Threading.Tasks.Task<Response> RegisterTokenToAdditionalMerchantAsync(RegisterTokenToAdditionalMerchantRequest request);
        
        // CODEGEN: Generating message contract since member LoadSecurePayBillData is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/LoadSecurePayBillData", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/LoadSecurePayBillDataResponse")]
        LoadSecurePayBillDataResponse LoadSecurePayBillData(LoadSecurePayBillDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/LoadSecurePayBillData", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/LoadSecurePayBillDataResponse")]
        System.Threading.Tasks.Task<LoadSecurePayBillDataResponse> LoadSecurePayBillDataAsync(LoadSecurePayBillDataRequest request);
        
        // CODEGEN: Generating message contract since member LoadSecurePayMerchantBillData is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/LoadSecurePayMerchantBillData", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/LoadSecurePayMerchantBillDataRespons" +
            "e")]
        LoadSecurePayBillDataResponse LoadSecurePayMerchantBillData(LoadSecurePayMerchantBillDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/LoadSecurePayMerchantBillData", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/LoadSecurePayMerchantBillDataRespons" +
            "e")]
        System.Threading.Tasks.Task<LoadSecurePayBillDataResponse> LoadSecurePayMerchantBillDataAsync(LoadSecurePayMerchantBillDataRequest request);
        
        // CODEGEN: Generating message contract since member LoadSecurePayDataExtended is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/LoadSecurePayDataExtended", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/LoadSecurePayDataExtendedResponse")]
        LoadSecurePayBillDataResponse LoadSecurePayDataExtended(LoadSecurePayDataExtendedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/LoadSecurePayDataExtended", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/LoadSecurePayDataExtendedResponse")]
        System.Threading.Tasks.Task<LoadSecurePayBillDataResponse> LoadSecurePayDataExtendedAsync(LoadSecurePayDataExtendedRequest request);
        
        // CODEGEN: Generating message contract since member LoadSecurePayIVRDataExtended is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/LoadSecurePayIVRDataExtended", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/LoadSecurePayIVRDataExtendedResponse" +
            "")]
        LoadSecurePayIVRDataResponse LoadSecurePayIVRDataExtended(LoadSecurePayIVRDataExtendedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/LoadSecurePayIVRDataExtended", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/LoadSecurePayIVRDataExtendedResponse" +
            "")]
        System.Threading.Tasks.Task<LoadSecurePayIVRDataResponse> LoadSecurePayIVRDataExtendedAsync(LoadSecurePayIVRDataExtendedRequest request);
        
        // CODEGEN: Generating message contract since member GetSecurePayBillData is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetSecurePayBillData", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetSecurePayBillDataResponse")]
        GetSecurePayBillDataResponse GetSecurePayBillData(GetSecurePayBillDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetSecurePayBillData", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetSecurePayBillDataResponse")]
        System.Threading.Tasks.Task<GetSecurePayBillDataResponse> GetSecurePayBillDataAsync(GetSecurePayBillDataRequest request);
        
        // CODEGEN: Generating message contract since member SetupFutureDatedPayment is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/SetupFutureDatedPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/SetupFutureDatedPaymentResponse")]
        SetupFutureDatedPaymentResponse SetupFutureDatedPayment(SetupFutureDatedPaymentRequest SetupFutureDatedPaymentRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/SetupFutureDatedPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/SetupFutureDatedPaymentResponse")]
        System.Threading.Tasks.Task<SetupFutureDatedPaymentResponse> SetupFutureDatedPaymentAsync(SetupFutureDatedPaymentRequest SetupFutureDatedPaymentRequest);
        
        // CODEGEN: Generating message contract since member EditFutureDatedPayment is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/EditFutureDatedPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/EditFutureDatedPaymentResponse")]
        Response EditFutureDatedPayment(EditFutureDatedPaymentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/EditFutureDatedPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/EditFutureDatedPaymentResponse")]
        System.Threading.Tasks.Task<Response> EditFutureDatedPaymentAsync(EditFutureDatedPaymentRequest request);
        
        // CODEGEN: Generating message contract since member CancelFutureDatedPayment is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CancelFutureDatedPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CancelFutureDatedPaymentResponse")]
        Response CancelFutureDatedPayment(CancelFutureDatedPaymentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CancelFutureDatedPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CancelFutureDatedPaymentResponse")]
        System.Threading.Tasks.Task<Response> CancelFutureDatedPaymentAsync(CancelFutureDatedPaymentRequest request);
        
        // CODEGEN: Generating message contract since member PreAuthorizePayment is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/PreAuthorizePayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/PreAuthorizePaymentResponse")]
        PreAuthorizePaymentResponse PreAuthorizePayment(PreAuthorizePaymentRequest PreAuthorizePaymentRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/PreAuthorizePayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/PreAuthorizePaymentResponse")]
        System.Threading.Tasks.Task<PreAuthorizePaymentResponse> PreAuthorizePaymentAsync(PreAuthorizePaymentRequest PreAuthorizePaymentRequest);
        
        // CODEGEN: Generating message contract since member PreAuthorizeEmvPayment is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/PreAuthorizeEmvPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/PreAuthorizeEmvPaymentResponse")]
        PreAuthorizePaymentResponse PreAuthorizeEmvPayment(PreAuthorizeEmvPaymentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/PreAuthorizeEmvPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/PreAuthorizeEmvPaymentResponse")]
        System.Threading.Tasks.Task<PreAuthorizePaymentResponse> PreAuthorizeEmvPaymentAsync(PreAuthorizeEmvPaymentRequest request);
        
        // CODEGEN: Generating message contract since member CapturePreAuthorizedEmvPayment is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CapturePreAuthorizedEmvPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CapturePreAuthorizedEmvPaymentRespon" +
            "se")]
        MakePaymentResponse CapturePreAuthorizedEmvPayment(CapturePreAuthorizedEmvPaymentRequest CapturePreAuthorizedPaymentRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CapturePreAuthorizedEmvPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CapturePreAuthorizedEmvPaymentRespon" +
            "se")]
        System.Threading.Tasks.Task<MakePaymentResponse> CapturePreAuthorizedEmvPaymentAsync(CapturePreAuthorizedEmvPaymentRequest CapturePreAuthorizedPaymentRequest);
        
        // CODEGEN: Generating message contract since member CapturePreAuthorizedPayment is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CapturePreAuthorizedPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CapturePreAuthorizedPaymentResponse")]
        MakePaymentResponse CapturePreAuthorizedPayment(CapturePreAuthorizedPaymentRequest CapturePreAuthorizedPaymentRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CapturePreAuthorizedPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CapturePreAuthorizedPaymentResponse")]
        System.Threading.Tasks.Task<MakePaymentResponse> CapturePreAuthorizedPaymentAsync(CapturePreAuthorizedPaymentRequest CapturePreAuthorizedPaymentRequest);
        
        // CODEGEN: Generating message contract since member AddSignature is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/AddSignature", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/AddSignatureResponse")]
        Response AddSignature(AddSignatureRequest AddSignatureRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/AddSignature", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/AddSignatureResponse")]
        System.Threading.Tasks.Task<Response> AddSignatureAsync(AddSignatureRequest AddSignatureRequest);
        
        // CODEGEN: Generating message contract since member AddAuthorizationWave is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/AddAuthorizationWave", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/AddAuthorizationWaveResponse")]
        Response AddAuthorizationWave(AddAuthorizationWaveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/AddAuthorizationWave", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/AddAuthorizationWaveResponse")]
        System.Threading.Tasks.Task<Response> AddAuthorizationWaveAsync(AddAuthorizationWaveRequest request);
        
        // CODEGEN: Generating message contract since member AddPaymentPlanAuthorization is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/AddPaymentPlanAuthorization", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/AddPaymentPlanAuthorizationResponse" +
            "")]
        Response AddPaymentPlanAuthorization(AddPaymentPlanAuthorizationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/AddPaymentPlanAuthorization", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/AddPaymentPlanAuthorizationResponse" +
            "")]
        System.Threading.Tasks.Task<Response> AddPaymentPlanAuthorizationAsync(AddPaymentPlanAuthorizationRequest request);
        
        // CODEGEN: Generating message contract since member RemovePaymentPlanAuthorization is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/RemovePaymentPlanAuthorization", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/RemovePaymentPlanAuthorizationRespon" +
            "se")]
        Response RemovePaymentPlanAuthorization(RemovePaymentPlanAuthorizationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/RemovePaymentPlanAuthorization", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/RemovePaymentPlanAuthorizationRespon" +
            "se")]
        System.Threading.Tasks.Task<Response> RemovePaymentPlanAuthorizationAsync(RemovePaymentPlanAuthorizationRequest request);
        
        // CODEGEN: Generating message contract since member LogTermsAcceptance is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/LogTermsAcceptance", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/LogTermsAcceptanceResponse")]
        Response LogTermsAcceptance(LogTermsAcceptanceRequest LogTermsAcceptanceRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/LogTermsAcceptance", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/LogTermsAcceptanceResponse")]
        System.Threading.Tasks.Task<Response> LogTermsAcceptanceAsync(LogTermsAcceptanceRequest LogTermsAcceptanceRequest);
        
        // CODEGEN: Generating message contract since member DisburseFunds is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/DisburseFunds", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/DisburseFundsResponse")]
        DisburseFundsResponse DisburseFunds(DisburseFundsRequest DisburseFundsRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/DisburseFunds", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/DisburseFundsResponse")]
        System.Threading.Tasks.Task<DisburseFundsResponse> DisburseFundsAsync(DisburseFundsRequest DisburseFundsRequest);
        
        // CODEGEN: Generating message contract since member AddBaseToPreAuthorizedEmvPayment is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/AddBaseToPreAuthorizedEmvPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/AddBaseToPreAuthorizedEmvPaymentResp" +
            "onse")]
        AddAccountToPreAuthorizedPaymentResponse AddBaseToPreAuthorizedEmvPayment(AddBaseToPreAuthorizedEmvPaymentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/AddBaseToPreAuthorizedEmvPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/AddBaseToPreAuthorizedEmvPaymentResp" +
            "onse")]
        System.Threading.Tasks.Task<AddAccountToPreAuthorizedPaymentResponse> AddBaseToPreAuthorizedEmvPaymentAsync(AddBaseToPreAuthorizedEmvPaymentRequest request);
        
        // CODEGEN: Generating message contract since member AddAccountToPreAuthorizedPayment is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/AddAccountToPreAuthorizedPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/AddAccountToPreAuthorizedPaymentResp" +
            "onse")]
        AddAccountToPreAuthorizedPaymentResponse AddAccountToPreAuthorizedPayment(AddAccountToPreAuthorizedPaymentRequest AddAccountToPreAuthorizedPaymentRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/AddAccountToPreAuthorizedPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/AddAccountToPreAuthorizedPaymentResp" +
            "onse")]
        System.Threading.Tasks.Task<AddAccountToPreAuthorizedPaymentResponse> AddAccountToPreAuthorizedPaymentAsync(AddAccountToPreAuthorizedPaymentRequest AddAccountToPreAuthorizedPaymentRequest);
        
        // CODEGEN: Generating message contract since member GetACHReturnsByDate is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetACHReturnsByDate", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetACHReturnsByDateResponse")]
        GetACHReturnsByDateResponse GetACHReturnsByDate(GetACHReturnsByDateRequest GetACHReturnsByDateRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetACHReturnsByDate", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetACHReturnsByDateResponse")]
        System.Threading.Tasks.Task<GetACHReturnsByDateResponse> GetACHReturnsByDateAsync(GetACHReturnsByDateRequest GetACHReturnsByDateRequest);
        
        // CODEGEN: Generating message contract since member VoidPreAuthorizedTransaction is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/VoidPreAuthorizedTransaction", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/VoidPreAuthorizedTransactionRespons" +
            "e")]
        VoidPreAuthorizedTransactionResponse VoidPreAuthorizedTransaction(VoidPreAuthorizedTransactionRequest VoidPreAuthorizedTransactionRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/VoidPreAuthorizedTransaction", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/VoidPreAuthorizedTransactionRespons" +
            "e")]
        System.Threading.Tasks.Task<VoidPreAuthorizedTransactionResponse> VoidPreAuthorizedTransactionAsync(VoidPreAuthorizedTransactionRequest VoidPreAuthorizedTransactionRequest);

	// CODEGEN: Generating message contract since member RemovePreAuthorizedAccount is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/RemovePreAuthorizedAccount", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/RemovePreAuthorizedAccountResponse")
        ]
        RemovePreAuthorizedAccountResponse RemovePreAuthorizedAccount(RemovePreAuthorizedAccountRequest RemovePreAuthorizedAccountRequest);

        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/RemovePreAuthorizedAccount", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/RemovePreAuthorizedAccountResponse")
        ]
        System.Threading.Tasks.Task<RemovePreAuthorizedAccountResponse> RemovePreAuthorizedAccountAsync(RemovePreAuthorizedAccountRequest RemovePreAuthorizedAccountRequest);
        
	// CODEGEN: Generating message contract since member CloseCurrentCardBatch is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CloseCurrentCardBatch", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CloseCurrentCardBatchResponse")
        ]
        CloseCurrentCardBatchResponse CloseCurrentCardBatch(CloseCurrentCardBatchRequest CloseCurrentCardBatchRequest);

        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CloseCurrentCardBatch", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CloseCurrentCardBatchResponse")
        ]
        System.Threading.Tasks.Task<CloseCurrentCardBatchResponse> CloseCurrentCardBatchAsync(CloseCurrentCardBatchRequest CloseCurrentCardBatchRequest);

        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetTransactionByOrderID", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetTransactionByOrderIDResponse")]
        GetTransactionResponse GetTransactionByOrderID(GetTransactionByOrderIDRequest GetTransactionByOrderIDRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetTransactionByOrderID", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetTransactionByOrderIDResponse")]
        System.Threading.Tasks.Task<GetTransactionResponse> GetTransactionByOrderIDAsync(GetTransactionByOrderIDRequest GetTransactionByOrderIDRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/ReversePaymentByOrderID", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/ReversePaymentByOrderIDResponse")]
        ReversePaymentByOrderIDResponse ReversePaymentByOrderID(ReversePaymentByOrderIDRequest ReversePaymentByOrderIDRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/ReversePaymentByOrderID", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/ReversePaymentByOrderIDResponse")]
        System.Threading.Tasks.Task<ReversePaymentByOrderIDResponse> ReversePaymentByOrderIDAsync(ReversePaymentByOrderIDRequest ReversePaymentByOrderIDRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/VoidPreAuthorizedTransactionByOrderID", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/VoidPreAuthorizedTransactionByOrderID" +
            "Response")]
        VoidPreAuthorizedTransactionResponse VoidPreAuthorizedTransactionByOrderID(VoidPreAuthorizedTransactionByOrderIDRequest VoidPreAuthorizedTransactionByOrderIDRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/VoidPreAuthorizedTransactionByOrderID", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/VoidPreAuthorizedTransactionByOrderID" +
            "Response")]
        System.Threading.Tasks.Task<VoidPreAuthorizedTransactionResponse> VoidPreAuthorizedTransactionByOrderIDAsync(VoidPreAuthorizedTransactionByOrderIDRequest VoidPreAuthorizedTransactionByOrderIDRequest);

        // CODEGEN: Generating message contract since member MakeQuickPayBlindPayment is not RPC or document style
        [System.ServiceModel.OperationContract(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagement" +
            "Service/IBillingDataManagementService/MakeQuickPayBlindPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagementSe" +
            "rvice/IBillingDataManagementService/MakeQuickPayBlindPaymentResponse")]
        MakePaymentResponse MakeQuickPayBlindPayment(MakeQuickPayPaymentRequest request);
        
        [System.ServiceModel.OperationContract(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagement" +
            "Service/IBillingDataManagementService/MakeQuickPayBlindPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagementSe" +
            "rvice/IBillingDataManagementService/MakeQuickPayBlindPaymentResponse")]
        System.Threading.Tasks.Task<MakePaymentResponse> MakeQuickPayBlindPaymentAsync(MakeQuickPayPaymentRequest request);
        
        // CODEGEN: Generating message contract since member MakeQuickPayBlindPaymentReturnToken is not RPC or document style
        [System.ServiceModel.OperationContract(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagement" +
            "Service/IBillingDataManagementService/MakeQuickPayBlindPaymentReturnToken", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagementSe" +
            "rvice/IBillingDataManagementService/MakeQuickPayBlindPaymentReturnTokenResponse")]
        MakePaymentReturnTokenResponse MakeQuickPayBlindPaymentReturnToken(MakeQuickPayPaymentRequest request, bool shareTokenWithGroup);
        
        [System.ServiceModel.OperationContract(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagement" +
            "Service/IBillingDataManagementService/MakeQuickPayBlindPaymentReturnToken", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagementSe" +
            "rvice/IBillingDataManagementService/MakeQuickPayBlindPaymentReturnTokenResponse")]
        System.Threading.Tasks.Task<MakePaymentReturnTokenResponse> MakeQuickPayBlindPaymentReturnTokenAsync(MakeQuickPayPaymentRequest request, bool shareTokenWithGroup);
        
        // CODEGEN: Generating message contract since member CheckTornelioStatus is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/CheckTornelioStatus", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CheckTornelioStatusResponse")]
        CheckTornelioStatusResponse CheckTornelioStatus(Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/CheckTornelioStatus", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CheckTornelioStatusResponse")]
        System.Threading.Tasks.Task<CheckTornelioStatusResponse> CheckTornelioStatusAsync(Request request);

        // CODEGEN: Generating message contract since member PreloadBills is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/PreloadBills", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/PreloadBillsResponse")]
        Response PreloadBills(PreloadBillsRequest PreloadBillsRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagem" +
            "entService/IBillingDataManagementService/PreloadBills", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagem" +
            "entService/IBillingDataManagementService/PreloadBillsResponse")]
        System.Threading.Tasks.Task<Response> PreloadBillsAsync(PreloadBillsRequest PreloadBillsRequest);

        // CODEGEN: Generating message contract since member ClearPreloadedBills is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/ClearPreloadedBills", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/ClearPreloadedBillsResponse")]
        Response ClearPreloadedBills(MerchantRequest ClearPreloadedBillsRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/ClearPreloadedBills", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/ClearPreloadedBillsResponse")]
        System.Threading.Tasks.Task<Response> ClearPreloadedBillsAsync(MerchantRequest ClearPreloadedBillsRequest);

     
        // CODEGEN: Generating message contract since member CommitPreloadedBills is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/CommitPreloadedBills", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CommitPreloadedBillsResponse")]
        Response CommitPreloadedBills(MerchantRequest CommitPreloadedBillsRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/CommitPreloadedBills", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CommitPreloadedBillsResponse")]
        System.Threading.Tasks.Task<Response> CommitPreloadedBillsAsync(MerchantRequest CommitPreloadedBillsRequest);

        
        // CODEGEN: Generating message contract since member ClearLoadedBills is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/ClearLoadedBills", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/ClearLoadedBillsResponse")]
        Response ClearLoadedBills(MerchantRequest ClearLoadedBillsRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagem" +
            "entService/IBillingDataManagementService/ClearLoadedBills", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/ClearLoadedBillsResponse")]
        System.Threading.Tasks.Task<Response> ClearLoadedBillsAsync(MerchantRequest ClearLoadedBillsRequest);

        // CODEGEN: Generating message contract since member GetBillsSummary is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/GetBillsSummary", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetBillsSummaryResponse")]
        GetBillsSummaryResponse GetBillsSummary(GetBillsSummaryRequest GetBillsSummaryRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/GetBillsSummary", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetBillsSummaryResponse")]
        System.Threading.Tasks.Task<GetBillsSummaryResponse> GetBillsSummaryAsync(GetBillsSummaryRequest GetBillsSummaryRequest);

        // CODEGEN: Generating message contract since member GetBills is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/GetBills", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetBillsResponse")]
        GetBillsResponse GetBills(GetBillsRequest GetBillsRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagem" +
            "entService/IBillingDataManagementService/GetBills", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetBillsResponse")]
        System.Threading.Tasks.Task<GetBillsResponse> GetBillsAsync(GetBillsRequest GetBillsRequest);

        // CODEGEN: Generating message contract since member CancelRefund is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/CancelRefund", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CancelRefundResponse")]
        CancelRefundResponse CancelRefund(CancelRefundRequest CancelRefundRequest);
        
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/CancelRefund", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
            "tService/IBillingDataManagementService/CancelRefundResponse")]
        System.Threading.Tasks.Task<CancelRefundResponse> CancelRefundAsync(CancelRefundRequest CancelRefundRequest);
        
	// CODEGEN: Generating message contract since member LoadSecurePayPOSPayment is not RPC or document style
	[System.ServiceModel.OperationContract(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
		"tService/IBillingDataManagementService/LoadSecurePayPOSPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
		"ementService/IBillingDataManagementService/LoadSecurePayPOSPaymentResponse")]
	LoadSecurePayBillDataResponse LoadSecurePayPOSPayment(LoadSecurePayPOSPaymentRequest request);

	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagem" +
		"entService/IBillingDataManagementService/LoadSecurePayPOSPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
		"mentService/IBillingDataManagementService/LoadSecurePayPOSPaymentResponse")]
	System.Threading.Tasks.Task<LoadSecurePayBillDataResponse> LoadSecurePayPOSPaymentAsync(LoadSecurePayPOSPaymentRequest request);
        
	// CODEGEN: Generating message contract since member LoadSecurePayPOSPaymentPlan is not RPC or document style
	[System.ServiceModel.OperationContract(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagemen" +
		"tService/IBillingDataManagementService/LoadSecurePayPOSPaymentPlan", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
		"ementService/IBillingDataManagementService/LoadSecurePayPOSPaymentPlanResponse")]
	LoadSecurePayBillDataResponse LoadSecurePayPOSPaymentPlan(LoadSecurePayPOSPaymentPlanRequest request);

	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagem" +
		"entService/IBillingDataManagementService/LoadSecurePayPOSPaymentPlan", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
		"mentService/IBillingDataManagementService/LoadSecurePayPOSPaymentPlanResponse")]
	System.Threading.Tasks.Task<LoadSecurePayBillDataResponse> LoadSecurePayPOSPaymentPlanAsync(LoadSecurePayPOSPaymentPlanRequest request);

	// CODEGEN: Generating message contract since member GetPrePrintPaymentPlanContract is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetPrePrintPaymentPlanContract", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetPrePrintPaymentPlanContractRespon" +
            "se")]
	GetPaymentPlanContractResponse GetPrePrintPaymentPlanContract(GetPrePrintPaymentPlanContractRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetPrePrintPaymentPlanContract", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetPrePrintPaymentPlanContractRespon" +
            "se")]
	System.Threading.Tasks.Task<GetPaymentPlanContractResponse> GetPrePrintPaymentPlanContractAsync(GetPrePrintPaymentPlanContractRequest request);
        
	// CODEGEN: Generating message contract since member GetPrePrintRecurringPaymentContract is not RPC or document style
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetPrePrintRecurringPaymentContract", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetPrePrintRecurringPaymentContractR" +
            "esponse")]
	GetRecurringPaymentContractResponse GetPrePrintRecurringPaymentContract(GetPrePrintRecurringPaymentContractRequest request);
        
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetPrePrintRecurringPaymentContract", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetPrePrintRecurringPaymentContractR" +
            "esponse")]
	System.Threading.Tasks.Task<GetRecurringPaymentContractResponse> GetPrePrintRecurringPaymentContractAsync(GetPrePrintRecurringPaymentContractRequest request);
        
	// CODEGEN: Generating message contract since member GetPaymentPlanContract is not RPC or document style
 	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetPaymentPlanContract", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetPaymentPlanContractResponse")]
	GetPaymentPlanContractResponse GetPaymentPlanContract(GetPaymentPlanContractRequest GetPaymentPlanContractRequest);
	
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetPaymentPlanContract", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetPaymentPlanContractResponse")]
	System.Threading.Tasks.Task<GetPaymentPlanContractResponse> GetPaymentPlanContractAsync(GetPaymentPlanContractRequest GetPaymentPlanContractRequest);
        
	// CODEGEN: Generating message contract since member GetPaymentPlanContractPreview is not RPC or document style
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetPaymentPlanContractPreview", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetPaymentPlanContractPreviewRespons" +
            "e")]
	GetPaymentPlanContractResponse GetPaymentPlanContractPreview(GetPaymentPlanContractPreviewRequest request);
	
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetPaymentPlanContractPreview", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetPaymentPlanContractPreviewRespons" +
            "e")]
	System.Threading.Tasks.Task<GetPaymentPlanContractResponse> GetPaymentPlanContractPreviewAsync(GetPaymentPlanContractPreviewRequest request);
	 
	// CODEGEN: Generating message contract since member EmailPaymentPlanContract is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/EmailPaymentPlanContract", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/EmailPaymentPlanContractResponse")]
        EmailPaymentPlanContractResponse EmailPaymentPlanContract(EmailPaymentPlanContractRequest EmailPaymentPlanContractRequest);
	
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/EmailPaymentPlanContract", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/EmailPaymentPlanContractResponse")]
	System.Threading.Tasks.Task<EmailPaymentPlanContractResponse> EmailPaymentPlanContractAsync(EmailPaymentPlanContractRequest EmailPaymentPlanContractRequest);
	
	// CODEGEN: Generating message contract since member EmailPaymentPlanChange is not RPC or document style
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/EmailPaymentPlanChange", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/EmailPaymentPlanChangeResponse")]
	Response EmailPaymentPlanChange(EmailPaymentPlanChangeRequest EmailPaymentPlanChangeRequest);
	
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/EmailPaymentPlanChange", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/EmailPaymentPlanChangeResponse")]
        System.Threading.Tasks.Task<Response> EmailPaymentPlanChangeAsync(EmailPaymentPlanChangeRequest EmailPaymentPlanChangeRequest);
        
	// CODEGEN: Generating message contract since member EmailPaymentPlanParticipants is not RPC or document style
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/EmailPaymentPlanParticipants", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/EmailPaymentPlanParticipantsResponse" +
            "")]
	Response EmailPaymentPlanParticipants(EmailPaymentPlanParticipantsRequest EmailPaymentPlanParticipantsRequest);
	
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/EmailPaymentPlanParticipants", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/EmailPaymentPlanParticipantsResponse" +
            "")]
	System.Threading.Tasks.Task<Response> EmailPaymentPlanParticipantsAsync(EmailPaymentPlanParticipantsRequest EmailPaymentPlanParticipantsRequest);
	
	// CODEGEN: Generating message contract since member CreatePaymentPlan is not RPC or document style
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CreatePaymentPlan", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CreatePaymentPlanResponse")]
        CreatePaymentPlanResponse CreatePaymentPlan(CreatePaymentPlanRequest request);
	
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CreatePaymentPlan", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CreatePaymentPlanResponse")]
	System.Threading.Tasks.Task<CreatePaymentPlanResponse> CreatePaymentPlanAsync(CreatePaymentPlanRequest request);
	
	// CODEGEN: Generating message contract since member CreateRecurringPayment is not RPC or document style
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CreateRecurringPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CreateRecurringPaymentResponse")]
	CreateRecurringPaymentResponse CreateRecurringPayment(CreateRecurringPaymentRequest request);
	
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CreateRecurringPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CreateRecurringPaymentResponse")]
	System.Threading.Tasks.Task<CreateRecurringPaymentResponse> CreateRecurringPaymentAsync(CreateRecurringPaymentRequest request);
	
	// CODEGEN: Generating message contract since member CreateRecurringPaymentBillLookup is not RPC or document style
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CreateRecurringPaymentBillLookup", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CreateRecurringPaymentBillLookupResp" +
            "onse")]
	CreateRecurringPaymentResponse CreateRecurringPaymentBillLookup(CreateRecurringPaymentBillLookupRequest request);
	
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CreateRecurringPaymentBillLookup", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CreateRecurringPaymentBillLookupResp" +
            "onse")]
	System.Threading.Tasks.Task<CreateRecurringPaymentResponse> CreateRecurringPaymentBillLookupAsync(CreateRecurringPaymentBillLookupRequest request);
	
	// CODEGEN: Generating message contract since member CancelPaymentPlan is not RPC or document style
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CancelPaymentPlan", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CancelPaymentPlanResponse")]
        Response CancelPaymentPlan(CancelPaymentPlanRequest request);
	
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CancelPaymentPlan", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CancelPaymentPlanResponse")]
	System.Threading.Tasks.Task<Response> CancelPaymentPlanAsync(CancelPaymentPlanRequest request);
	
	// CODEGEN: Generating message contract since member CancelRecurringPayment is not RPC or document style
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CancelRecurringPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CancelRecurringPaymentResponse")]
	Response CancelRecurringPayment(CancelRecurringPaymentRequest request);
	
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CancelRecurringPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CancelRecurringPaymentResponse")]
	System.Threading.Tasks.Task<Response> CancelRecurringPaymentAsync(CancelRecurringPaymentRequest request);
	
	// CODEGEN: Generating message contract since member RestructurePaymentPlan is not RPC or document style
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/RestructurePaymentPlan", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/RestructurePaymentPlanResponse")]
	Response RestructurePaymentPlan(RestructurePaymentPlanRequest request);
	
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/RestructurePaymentPlan", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/RestructurePaymentPlanResponse")]
	System.Threading.Tasks.Task<Response> RestructurePaymentPlanAsync(RestructurePaymentPlanRequest request);
	
	// CODEGEN: Generating message contract since member RestructureRecurringPayment is not RPC or document style
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/RestructureRecurringPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/RestructureRecurringPaymentResponse")]
	Response RestructureRecurringPayment(RestructureRecurringPaymentRequest request);
	
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/RestructureRecurringPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/RestructureRecurringPaymentResponse")]
	System.Threading.Tasks.Task<Response> RestructureRecurringPaymentAsync(RestructureRecurringPaymentRequest request);
	
	// CODEGEN: Generating message contract since member MakePaymentPlanPayment is not RPC or document style
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/MakePaymentPlanPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/MakePaymentPlanPaymentResponse")]
	MakePaymentResponse MakePaymentPlanPayment(MakePaymentPlanPaymentRequest request);
        
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/MakePaymentPlanPayment", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/MakePaymentPlanPaymentResponse")]
	System.Threading.Tasks.Task<MakePaymentResponse> MakePaymentPlanPaymentAsync(MakePaymentPlanPaymentRequest request);
	
	// CODEGEN: Generating message contract since member SetupFutureDatedDisbursement is not RPC or document style
[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
    "mentService/IBillingDataManagementService/SetupFutureDatedDisbursement", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
    "ementService/IBillingDataManagementService/SetupFutureDatedDisbursementResponse")]
SetupFutureDatedDisbursementResponse SetupFutureDatedDisbursement(SetupFutureDatedDisbursementRequest SetupFutureDatedDisbursementRequest);
        
[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
    "mentService/IBillingDataManagementService/SetupFutureDatedDisbursement", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
    "ementService/IBillingDataManagementService/SetupFutureDatedDisbursementResponse")]
System.Threading.Tasks.Task<SetupFutureDatedDisbursementResponse> SetupFutureDatedDisbursementAsync(SetupFutureDatedDisbursementRequest SetupFutureDatedDisbursementRequest);
	
// CODEGEN: Generating message contract since member EditFutureDatedDisbursement is not RPC or document style
[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
    "mentService/IBillingDataManagementService/EditFutureDatedDisbursement", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
    "ementService/IBillingDataManagementService/EditFutureDatedDisbursementResponse")]
Response EditFutureDatedDisbursement(EditFutureDatedDisbursementRequest request);
        
[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
    "mentService/IBillingDataManagementService/EditFutureDatedDisbursement", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
    "ementService/IBillingDataManagementService/EditFutureDatedDisbursementResponse")]
System.Threading.Tasks.Task<Response> EditFutureDatedDisbursementAsync(EditFutureDatedDisbursementRequest request);
	
// CODEGEN: Generating message contract since member CancelFutureDatedDisbursement is not RPC or document style
[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
    "mentService/IBillingDataManagementService/CancelFutureDatedDisbursement", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
    "ementService/IBillingDataManagementService/CancelFutureDatedDisbursementResponse")]
Response CancelFutureDatedDisbursement(CancelFutureDatedDisbursementRequest request);
        
[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
    "mentService/IBillingDataManagementService/CancelFutureDatedDisbursement", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
    "ementService/IBillingDataManagementService/CancelFutureDatedDisbursementResponse")]
System.Threading.Tasks.Task<Response> CancelFutureDatedDisbursementAsync(CancelFutureDatedDisbursementRequest request);
	
// CODEGEN: Generating message contract since member CancelPAXCardRead is not RPC or document style
[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
    "mentService/IBillingDataManagementService/CancelPAXCardRead", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
    "ementService/IBillingDataManagementService/CancelPAXCardReadResponse")]
Response CancelPAXCardRead(CancelPAXCardReadRequest CancelPAXCardReadRequest);
        
[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
    "mentService/IBillingDataManagementService/CancelPAXCardRead", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
    "ementService/IBillingDataManagementService/CancelPAXCardReadResponse")]
System.Threading.Tasks.Task<Response> CancelPAXCardReadAsync(CancelPAXCardReadRequest CancelPAXCardReadRequest);

        // CODEGEN: Generating message contract since member CreateSingleSignOnAccount is not RPC or document style
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CreateSingleSignOnAccount", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CreateSingleSignOnAccountResponse")]
        Response CreateSingleSignOnAccount(CreateSingleSignOnAccountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CreateSingleSignOnAccount", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CreateSingleSignOnAccountResponse")]
        System.Threading.Tasks.Task<Response> CreateSingleSignOnAccountAsync(CreateSingleSignOnAccountRequest request);

        // CODEGEN: Generating message contract since member DeleteSingleSignOnAccount is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/DeleteSingleSignOnAccount", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/DeleteSingleSignOnAccountResponse")]
        Response DeleteSingleSignOnAccount(DeleteSingleSignOnAccountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/DeleteSingleSignOnAccount", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/DeleteSingleSignOnAccountResponse")]
        System.Threading.Tasks.Task<Response> DeleteSingleSignOnAccountAsync(DeleteSingleSignOnAccountRequest request);

        // CODEGEN: Generating message contract since member UpdateSingleSignOnAccount is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/UpdateSingleSignOnAccount", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/UpdateSingleSignOnAccountResponse")]
        Response UpdateSingleSignOnAccount(UpdateSingleSignOnAccountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/UpdateSingleSignOnAccount", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/UpdateSingleSignOnAccountResponse")]
        System.Threading.Tasks.Task<Response> UpdateSingleSignOnAccountAsync(UpdateSingleSignOnAccountRequest request);

        // CODEGEN: Generating message contract since member GetRequiredFields is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetRequiredFields", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetRequiredFieldsResponse")]
        GetRequiredFieldsResponse GetRequiredFields(MerchantRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetRequiredFields", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetRequiredFieldsResponse")]
        System.Threading.Tasks.Task<GetRequiredFieldsResponse> GetRequiredFieldsAsync(MerchantRequest request);

        // CODEGEN: Generating message contract since member GetSignOnToken is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetSignOnToken", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetSignOnTokenResponse")]
        GetSignOnTokenResponse GetSignOnToken(GetSignOnTokenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetSignOnToken", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetSignOnTokenResponse")]
        System.Threading.Tasks.Task<GetSignOnTokenResponse> GetSignOnTokenAsync(GetSignOnTokenRequest request);

        // CODEGEN: Generating message contract since member GetIVRAuthorizationRecording is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetIVRAuthorizationRecording", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetIVRAuthorizationRecordingResponse" +
            "")]
        GetIVRAuthorizationRecordingResponse GetIVRAuthorizationRecording(GetIVRAuthorizationRecordingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetIVRAuthorizationRecording", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/GetIVRAuthorizationRecordingResponse" +
            "")]
        System.Threading.Tasks.Task<GetIVRAuthorizationRecordingResponse> GetIVRAuthorizationRecordingAsync(GetIVRAuthorizationRecordingRequest request);

        // CODEGEN: Generating message contract since member SaveCustomerAccount is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/SaveCustomerAccount", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/SaveCustomerAccountResponse")]
        GetTokenResponse SaveCustomerAccount(SaveCustomerAccountRequest SaveCustomerAccountRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/SaveCustomerAccount", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/SaveCustomerAccountResponse")]
        System.Threading.Tasks.Task<GetTokenResponse> SaveCustomerAccountAsync(SaveCustomerAccountRequest SaveCustomerAccountRequest);

        // CODEGEN: Generating message contract since member UpdateCustomerAccount is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/UpdateCustomerAccount", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/UpdateCustomerAccountResponse")]
        Response UpdateCustomerAccount(UpdateCustomerAccountRequest UpdateCustomerAccountRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/UpdateCustomerAccount", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/UpdateCustomerAccountResponse")]
        System.Threading.Tasks.Task<Response> UpdateCustomerAccountAsync(UpdateCustomerAccountRequest UpdateCustomerAccountRequest);
        
        // CODEGEN: Generating message contract since member DeleteCustomerAccount is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/DeleteCustomerAccount", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/DeleteCustomerAccountResponse")]
        Response DeleteCustomerAccount(DeleteCustomerAccountRequest DeleteCustomerAccountRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/DeleteCustomerAccount", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/DeleteCustomerAccountResponse")]
        System.Threading.Tasks.Task<Response> DeleteCustomerAccountAsync(DeleteCustomerAccountRequest DeleteCustomerAccountRequest);

        // CODEGEN: Generating message contract since member CreateApiKey is not RPC or document style
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CreateApiKey", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CreateApiKeyResponse")]
        CreateAPIKeyResponse CreateApiKey(CreateApiKeyRequest CreateApiKeyRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/CreateApiKey", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManag" +
            "ementService/IBillingDataManagementService/CreateApiKeyResponse")]
        System.Threading.Tasks.Task<CreateAPIKeyResponse> CreateApiKeyAsync(CreateApiKeyRequest CreateApiKeyRequest);

	// CODEGEN: Generating message contract since member GetCurrentPreloadedBillCount is not RPC or document style
	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagem" +
            "entService/IBillingDataManagementService/GetCurrentPreloadedBillCount", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetCurrentPreloadedBillCountResponse")]
        GetCurrentPreloadedBillCountResponse GetCurrentPreloadedBillCount(MerchantRequest request);

	[System.ServiceModel.OperationContractAttribute(Action="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagem" +
            "entService/IBillingDataManagementService/GetCurrentPreloadedBillCount", ReplyAction="https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManage" +
            "mentService/IBillingDataManagementService/GetCurrentPreloadedBillCountResponse")]
	System.Threading.Tasks.Task<GetCurrentPreloadedBillCountResponse> GetCurrentPreloadedBillCountAsync(MerchantRequest request);
	}
}
