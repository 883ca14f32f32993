/*
 * Holds one public static bool per report, giving the starting value of that report's default
 * setting. A report object copies its flag into its own state, as Report_BalanceFwdInvoiceLog
 * copies bDefault_ReportBalanceFwdInvoiceLog into bDefaultReport. The fields are neither constants
 * nor readonly. Each starts with the value written here when the type is initialized, and any code
 * may overwrite it; every later reader then sees the new value. The regions and the Summary and
 * Coordinator comments only group fields for reading and change nothing at runtime.
 */
namespace TxReport.ReportBase
{
    /// <summary>
    /// The flags are read through the type name, as in
    /// CustReport.bDefault_ReportBalanceFwdInvoiceLog, so no instance is needed to use them.
    /// </summary>
    public class CustReport
    {
        /// <summary>
        /// Creating an instance sets up nothing, because every member shown is static and the
        /// instance carries no state of its own.
        /// </summary>
        public CustReport()
        {
        }

        #region Default Values

        #region Summary
        /// <summary>
        /// Each initializer runs once, when the type is first initialized. A reader gets the value
        /// written here until some code assigns the field.
        /// </summary>
        public static bool bDefault_ReportCd05 = true;
        public static bool bDefault_ReportBillingParameters = true;
        public static bool bDefault_ReportIncompleteRoutes = true;
        public static bool bDefault_ReportOpenTickets = true;
        public static bool bDefault_ReportPurgeProcess = true;
        #endregion

        #region Coordinator
        /// <summary>
        /// Reports in this group start true or false independently; no field's value depends on
        /// another's.
        /// </summary>
        public static bool bDefault_ReportDisposalTicketLog = true;
        /// <summary>
        /// This one starts false while its neighbors start true, so a report that copies it
        /// receives false unless code sets it first.
        /// </summary>
        public static bool bDefault_ReportWorkOrder = false;
        public static bool bDefault_ReportMailMessage = true;
        #endregion

        #region Container Module
        //Summary
        public static bool bDefault_ReportContainerHistory = true;
        /// <summary>
        /// The Summary and Coordinator split inside a region is a comment only; fields on either
        /// side are declared and accessed the same way.
        /// </summary>
        public static bool bDefault_ReportContainerInventory = true;

        //Coordinator
        public static bool bDefault_ReportCustNote = true;
        /// <summary>
        /// A value set at runtime stays in effect for the life of the static field, not only for
        /// the next report built.
        /// </summary>
        public static bool bDefault_ReportCustNoteFollowUp = true;
        #endregion

        #region Service Module
        //Summary
        public static bool bDefault_ReportEnterMiscTrans = true;
        /// <summary>
        /// Print manifests and route sheets both start false.
        /// </summary>
        public static bool bDefault_ReportPrintManifests = false;
        public static bool bDefault_ReportRouteSheets = false;

        //Coordinator
        public static bool bDefault_ReportRouteInStreetSequence = true;
        /// <summary>
        /// Changing this value before a report is constructed is the point at which a copying
        /// report picks it up.
        /// </summary>
        public static bool bDefault_ReportServicesByTypeFrequency = true;
        public static bool bDefault_ReportClosedServices = true;
        #endregion

        #region Billing Module
        //Summary
        public static bool bdefault_ReportPrintInvoices = false;
        /// <summary>
        /// C# is case-sensitive, so names spelled bdefault, as in this region, are separate
        /// identifiers from bDefault. A caller must use the exact casing of the field it means.
        /// </summary>
        public static bool bdefault_ReportBillingCompletion = true;
        
        //Coordinator
        public static bool bdefault_ReportBillingInquiry = true;
        #endregion

        #region DataBase Utility Module
        //Summary
        public static bool bDefault_ReportMasterRoute = true;
        /// <summary>
        /// Each name maps to exactly one field; there is no lookup by report name in this class.
        /// </summary>
        public static bool bDefault_ReportMileageByJurisdiction = true;

        //Coordinator
        public static bool bDefault_ReportFuelConsumption = true;
        #endregion

        #region Customer Module
        /// <summary>
        /// A region may hold a single field; the grouping has no effect on how the field is
        /// reached.
        /// </summary>
        public static bool bDefault_ReportServicesNoContainer = true;
        #endregion

        #region Payable Module
        //Summary
        public static bool bDefault_ReportCheckRegister = true;
        #endregion

        #region Receivable Module
        //Summary
        public static bool bDefault_ReportCustomersByStreet = true;
        /// <summary>
        /// The Receivable region mixes a Summary field and a Coordinator field, both plain static
        /// bools like the rest.
        /// </summary>
        public static bool bDefault_ReportCashReceiptsAged = true;

        //Coordinator
        public static bool bDefault_ReportRevRebBillCycleBusCode = false;
        #endregion

        #region Report Module
        //Summary
        public static bool bDefault_ReportServiceMasterListing = true;
        /// <summary>
        /// These four Report Module Summary fields all start true.
        /// </summary>
        public static bool bDefault_ReportDisposalTicketListing = true;
        public static bool bDefault_ReportCustomerRevenueAnalysis = true;
        public static bool bDefault_ReportRevenueByPeriod = true;

        //Coordinator
        public static bool bDefault_ReportCashDisbursementJournal = true;
        public static bool bDefault_ReportARRebateAdjustJournal = true;
        /// <summary>
        /// The sales rebate journal starts false while the other journals around it start true.
        /// </summary>
        public static bool bDefault_ReportSalesRebateJournal = false;
        public static bool bDefault_ReportCustomerRouting = true;
        public static bool bDefault_ReportServiceCallListing = true;
        public static bool bDefault_ReportReportAudit = false;
        public static bool bDefault_ReportCustomerActivity = true;
        public static bool bDefault_ReportCustomerMailLabel = false;
        /// <summary>
        /// The checklists flag starts false, the last of several false values in the Report Module
        /// region.
        /// </summary>
        public static bool bDefault_ReportChecklists = false;
        #endregion

        #region Setup Module
        //Summary
        public static bool bDefault_ReportPrintUserList = true;

        //Coordinator
        public static bool bDefault_ReportCustomerMasterList = true;
        #endregion

        #region Sales and Service Module
        //Summary
        public static bool bDefault_ReportCustServiceAnalysis = true;
        #endregion

        #region Transaction Module
        //Summary
        public static bool bDefault_ReportCashLog = true;

        //Coordinator
        public static bool bDefault_ReportCustStatement = false;
        /// <summary>
        /// Within this region both bdefault and bDefault spellings appear side by side, so each
        /// must be referenced with its own casing.
        /// </summary>
        public static bool bdefault_ReportEmailStatementsStatus = true;
        public static bool bDefault_ReportBatchPostCash = true;
        public static bool bDefault_ReportReverseInvoices = true;
        public static bool bDefault_ReportBatchErrorReport = true;
        public static bool bDefault_ReportCollectionRanking = true;
        public static bool bDefault_ReportCustomerProfitability = true;
        public static bool bDefault_ReportCustomerChangeAuditReport = true;
        public static bool bDefault_ReportApplyCreditBalances = true;
        public static bool bDefault_ReportGlobalSuspend = true;
        public static bool bDefault_ReportPaymentSelection = true;
        public static bool bDefault_ReportPaymentSummary = true;
        /// <summary>
        /// The aged trial balance and print checks flags below it both start false.
        /// </summary>
        public static bool bDefault_ReportAgedTrialBalance = false;
        public static bool bDefault_ReportPrintChecks = false;
        #endregion

        #region Transfer Module
        //Summary
        public static bool bDefault_ReportServiceCallTicket = true;
        
        //Coordinator
        public static bool bDefault_ReportServiceCallMonitor = true;
        #endregion

        /// <summary>
        /// From here on the fields sit outside any module region but still inside Default Values;
        /// placement does not change how they are accessed.
        /// </summary>
        public static bool bDefault_ReportReconciliationLog = true;
        public static bool bDefault_ReportCashRequirements = true;
        public static bool bDefault_ReportMonthlyCustBillingSummary = true;
        /// <summary>
        /// Report_BalanceFwdInvoiceLog reads this flag in its constructor and stores the bool by
        /// value. For example, if code sets it to false before constructing that report, the new
        /// report's bDefaultReport is false; setting it back to true afterwards does not change
        /// that report.
        /// </summary>
        public static bool bDefault_ReportBalanceFwdInvoiceLog = true;
        public static bool bDefault_ReportRouteCarryOver = true;
        public static bool bDefault_ReportLoggedActivities = true;
        public static bool bDefault_ReportLoggedInUsers = true;
        /// <summary>
        /// Residential postcards starts false among neighbors that start true.
        /// </summary>
        public static bool bDefault_ReportResidentialPostcards = false;
        public static bool bDefault_ReportPaidInterestCharges = true;
        public static bool bDefault_ReportPaidTax = true;
        public static bool bDefault_ReportProduction = false;
        public static bool bDefault_ReportAdjustmentLog = true;




        /// <summary>
        /// A long run of bdefault-cased names begins here; they are distinct from any bDefault
        /// field with otherwise matching text.
        /// </summary>
        public static bool bdefault_ReportPrintUnbilledInvoices = true;
        public static bool bdefault_ReportRouteUnassignedCalls = true;
        public static bool bdefault_ReportServicesToBeRouted = true;
        public static bool bdefault_ReportAccountInquiryListing = true;
        public static bool bdefault_ReportSummaryByBillingCycle = true;
        public static bool bdefault_ReportSummaryByCustomerType = true;
        public static bool bdefault_ReportSummaryByCustomer = true;
        public static bool bdefault_ReportSummaryByServiceType = true;
        public static bool bdefault_ReportCreditCardExpirationList = true;
        /// <summary>
        /// The credit card transaction flag starts false.
        /// </summary>
        public static bool bdefault_ReportCreditCardTransaction = false;
        public static bool bdefault_ReportEmailInvoicesStatus = true;
        public static bool bdefault_ReportPrintSecurityProfile = true;
        public static bool bdefault_ReportCompanyInfo = true;
        public static bool bdefault_ReportDisposalRates = true;
        public static bool bdefault_ReportPriceClasses = true;
        public static bool bdefault_ReportCustomersByPriceClassAndZone = true;
        public static bool bdefault_ReportCodeListing = true;
        /// <summary>
        /// The overdue letters flag starts false.
        /// </summary>
        public static bool bdefault_ReportOverdueLetters = false;
        public static bool bdefault_ReportEmailLettersStatus = true;
        public static bool bdefault_ReportGLPosting = true;
        public static bool bdefault_ReportRoutesNotCompleted = true;
        public static bool bdefault_ReportRoutesNotCompletedSummary = true;
        public static bool bdefault_ReportPriceIncrease = true;
        public static bool bdefault_ReportPriceIncreaseHistory = true;
        public static bool bDefault_ReportExpiredContracts = true;
        public static bool bDefault_ReportDowntime = true;
        public static bool bDefault_ReportSiteMap = true;
        /// <summary>
        /// bdefault_ReportPrintInvoicesW is a separate field from bdefault_ReportPrintInvoices.
        /// Each has its own value, and both start false.
        /// </summary>
        public static bool bdefault_ReportPrintInvoicesW = false;
        public static bool bDefault_ReportBatchCloseUpdate = false;
        /// <summary>
        /// Not every name carries the Report prefix; callers must use the name exactly as declared.
        /// </summary>
        public static bool bDefault_ManuallyEnteredTickets = true;
        public static bool bDefault_ReportPrintTicket = false;
        public static bool bDefault_ReportRevenueRanking = true;
        public static bool bDefault_ReportFreightLog = true;
        public static bool bDefault_ReportActivity = false;
        public static bool bDefault_ReportDailyTotals = true;
        public static bool bDefault_ReportContractList = true;
        public static bool bDefault_ReportTicketList = true;
        public static bool bDefault_ReportCarrierCost = false;
        public static bool bDefault_ReportActivityGraph = true;
        public static bool bDefault_ReportCustomerContractList = true;
        public static bool bDefault_ReportContractPriceList = false;
        public static bool bDefault_ReportFreightPayable = true;
        public static bool bDefault_ReportFreightExpense = true;
        /// <summary>
        /// bdefault_ReportPriceIncreasew and bdefault_ReportPriceIncrease are distinct fields that
        /// both start true, and changing one leaves the other unchanged.
        /// </summary>
        public static bool bdefault_ReportPriceIncreasew = true;
        public static bool bDefault_ReportActivityTrending = false;
        public static bool bDefault_ReportActivityTrendGraph = false;
        public static bool bDefault_ReportContainerAvailability = true;
        public static bool bDefault_AssignedHaulsByContainerSize = true;
        /// <summary>
        /// The ticket export flag uses the lowercase bdefault spelling.
        /// </summary>
        public static bool bdefault_ReportTicketExport = true;
        public static bool bDefault_ReportRevenueAnalysis = true;
        public static bool bDefault_ReportPrintBOL = false;
        public static bool bDefault_ReportPrintDeposit = false;
        public static bool bDefault_ReportScaleAdjustments = true;
        public static bool bDefault_ReportLostBusiness = true;
        public static bool bDefault_ReportChangeUpdatedTicketsLog = true;
        public static bool bDefault_ReportGateRate = true;
        public static bool bDefault_ReportMarketRate = true;
        public static bool bDefault_ReportVehicleList = false;
        public static bool bDefault_ReportVendorList = true;
        public static bool bDefault_ReportVariance = true;
        public static bool bDefault_ReportHardwareSettings = true;
        public static bool bDefault_ReportNACrossReference = true;
        public static bool bDefault_ReportNAInvoiceTransfer = true;
        public static bool bDefault_ReportNACodeExceptions = true;
        public static bool bDefault_ReportNACustomersXREFValidation = true;
        public static bool bdefault_ReportAccountInquiryInvoices = true;
        public static bool bdefault_ReportAccountInquirySummary = true;
        public static bool bDefault_ReportFlash = true;
        public static bool bDefault_ReportPriceIncreaseNotification = false;
        public static bool bDefault_ReportContactNote = true;
        public static bool bDefault_ReportContractNote = true;
        public static bool bDefault_ReportCompetitorNote = true;
        public static bool bDefault_ReportProspectMasterList = true;
        public static bool bDefault_ReportProspectNoteFollowUpListing = true;
        public static bool bDefault_ReportProspectContractListing = true;
        public static bool bDefault_ReportProspectContract = true;
        public static bool bDefault_ReportSalesPersonPerformance = true;
        public static bool bDefault_ReportSalesPersonPerformanceDetail = true;
        public static bool bDefault_ReportContactList = true;
        public static bool bDefault_ReportSuspendLetters = false;
        public static bool bDefault_ReportTicketDisposalLogW = true;
        public static bool bDefault_ReportCustomerActivityAudit = false;
        public static bool bDefault_ReportServicesNoActivity = true;
        public static bool bDefault_ReportRevenueByBusinessCode = true;
        public static bool bDefault_ReportSurchargeReport = true;
        public static bool bDefault_ReportValidateSurchargeFee = true;
        public static bool bDefault_TransferPayments = true;
        public static bool bDefault_PreBillingAudit = true;
        public static bool bDeault_ReportDisptachStats = true;
        public static bool bDefault_ReportVehicleMasterList = true;
        public static bool bDefault_ReportPartPriceComparison = true;
        public static bool bDefault_ReportPartsNotReceived = true;
        public static bool bDefault_ReportMaterialDetails = true;
        /// <summary>
        /// The two LEED report flags start false, while the LEED validation flag further down
        /// starts true.
        /// </summary>
        public static bool bDefault_ReportHistoricalLEED = false;
        public static bool bDefault_ReportLEEDAudit = false;
        public static bool bdefault_ReportMechanicLaborPerformance = true;
        public static bool bdefault_ReportMechanicLaborCost = true;
        public static bool bdefault_ReportIndirectLabor = true;
        public static bool bDefault_ReportAssetMaintenanceHistory = true;
        public static bool bDefault_ReportVehicleDueForPM = true;
        public static bool bDefault_ReportVehicleUsageHistory = true;
        public static bool bDefault_InvoiceRegister = true;
        public static bool bdefault_ReportInventoryListing = true;
        public static bool bdefault_ReportInventoryAdjustment = true;
        public static bool bdefault_ReportInventoryCountSheet = true;
        public static bool bdefault_ReportLEEDValidation = true;
        public static bool bDefault_ReportVoidROListing = true;
        public static bool bDefault_ReportTicketReconciliation = true;
        public static bool bDefault_ReportOrderReconciliation = true;
        public static bool bDefault_ReportCreditCardReceipt = false;
        public static bool bDefault_ReportMoveCallExceptions = true;
        public static bool bDefault_ReportPartUsage = true;
        public static bool bDefault_ReportMaintainPrices = true;
        public static bool bDefault_OrderRecommendation = true;
        public static bool bDefault_CreditReconciliation = true;
        public static bool bdefault_ReportMaintainCompanyExceptions = true;
        public static bool bdefault_ReportRouteOrderVariance = true;
        public static bool bDefault_ReportBackloggedItems = true;
        public static bool bDefault_ReportPMHistory = true;
        /// <summary>
        /// The vehicle cost summary starts false, but bdefault_ReportVehicleCost below it starts
        /// true; they are independent fields.
        /// </summary>
        public static bool bDefault_ReportVehicleCostSummary = false;
        public static bool bdefault_ReportVehicleCost = true;
        public static bool bDefault_ReportRepairOrder = false;
        public static bool bDefault_ReportPartAssociation = false;
        public static bool bDefault_ReportVehiclePartAssociation = false;
        public static bool bDefault_ReportContainerPartAssociation = false;
        /// <summary>
        /// The repair order, the part association flags and the purchase order flag here all start
        /// false.
        /// </summary>
        public static bool bDefault_ReportPurchaseOrder = false;
        public static bool bDefault_ReportPartTrending = true;
        public static bool bDefault_ReportOnlinePaymentAccount = true;
        public static bool bDefault_ReportRepairKit = true;
        public static bool bDefault_ReportRepairCostByClassOrReason = true;
        public static bool bDefault_ReportOrders = true;
        public static bool bDefault_ReportAssetCostTrending = true;
        public static bool bDefault_ReportBatchAddVeri = true;
        public static bool bDefault_ReportAssetTransferStatus = true;
        public static bool bDefault_ReportCustomerSubsetResults = true;
        public static bool bDefault_ReportAnnouncements = true;
        public static bool bDefault_ReportNotificationSettings = true;
        public static bool bDefault_ReportPartEfficiency = true;

        /// <summary>
        /// The blank line above only separates the list visually; these fields belong to the same
        /// Default Values region.
        /// </summary>
        public static bool bDefault_ReportRouteModelExceptions = true;
        public static bool bDefault_ReportRouteComparison = true;
        public static bool bDefault_ReportRouteChange = true;
        public static bool bDefault_ReportNotificationList = true;
        public static bool bDefault_ReportNotificationLetter = false;
        public static bool bDefault_ReportPendingTransferBatches = true;
        public static bool bDefault_ReportAssetOperationalCost = true;
        public static bool bDefault_ReportOverpaidInvoicesReport = true;
        public static bool bdefault_ReportVehicleDrivingHistory = true;
        public static bool bdefault_ReportEmployeeLicenseRenewal = true;
        public static bool bdefault_ReportInspectionListDetail = false;
        /// <summary>
        /// bDefault_Contract starts false.
        /// </summary>
        public static bool bDefault_Contract = false;
        public static bool bdefault_ReportDVIR = false;
        public static bool bDefault_AverageDisposalWeights = true;
        public static bool bDefault_ReportContainerUtilization = true;
        public static bool bDefault_ReportTimeAtDisposalFacility = true;
        public static bool bDefault_ReportSimpleVehicleList = true;
        public static bool bDefault_ReportPreAuthorizedPaymentCustomers = true;
        public static bool bDefault_ReportOriginsByCustomer = true;
        public static bool bDefault_ReportGridRouting = true;
        public static bool bDefault_ReportBinOnlineOrder = true;
        /// <summary>
        /// The inventory month end flag starts false.
        /// </summary>
        public static bool bdefault_ReportInventoryMonthEnd = false;
        /// <summary>
        /// The last flag in the class, which ends the Default Values region.
        /// </summary>
        public static bool bdefault_ReportCreditCardToken = true;
        
        #endregion
    }
}
