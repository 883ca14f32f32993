using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using TxObjects;
using MelveZo;
using TxWebService.TxWebBase;

namespace WSCustomer.WSCustomer_Cust
{
    public partial class WS_Cust : TxWebBase
    {
        /// <summary> 
        ///  
        /// <summary>Create Customer
        /// </summary>
        /// <param name='sLoginComp'>login company code [2 characters].</param>
        /// <param name='customerName'>Customer Name. [max 40 characters]</param>
        /// <param name='customerType'>Customer Type. [max 2 characters]</param>
        /// <param name='customerAddress1'>Customer Address 1. [max 40 characters]</param>
        /// <param name='customerAddress2'>Customer Address 2. [max 40 characters]</param>
        /// <param name='customerAddress3'>Customer Address 3. [max 40 characters]</param>
        /// <param name='customerAddress4'>Customer Address 4. [max 40 characters]</param>
        /// <param name='customerCity'>Customer City. [max 40 characters]</param>
        /// <param name='customerState'>Customer State. [max 2 characters]</param>
        /// <param name='customerPostalZipCode'>Customer Postal Code/Zip Code. [max 9 characters]</param>
        /// <param name='customerPhoneNumber'>Customer Phone Number. [max 10 characters]</param>
        /// <param name='customerFaxNumber'>Customer Fax Number. [max 10 characters]</param>
        /// <param name='customerContact'>Customer Contact. [Contact Object]</param>
        /// <param name='customerSalesRepresentativeCode'>Customer Sales Representative Code. [int]</param>
        /// <param name='customerContractNumber'>Customer Contract Number. [max 20 characters]</param>
        /// <param name='customerContractStartDate'>Customer Contract Start Date. [smalldatetime]</param>
        /// <param name='customerContractExpiryDate'>Customer Contract Expiry Date. [smalldatetime]</param>
        /// <param name='customerAlphaSearch'>Customer Alpha Search. [max 15 characters]</param>
        /// <param name='customerPayInterestFlag'>Customer Pay Interest Flag. [bit]</param>
        /// <param name='customerClosedDate'>Customer Closed Date. [smalldatetime]</param>
        /// <param name='customerCreditWarning'>Customer Credit Warning. [decimal]</param>
        /// <param name='customerCreditLimit'>Customer Credit Limit. [decimal]</param>
        /// <param name='deliveryPointCarrier'>2 - 4 Delivery Point Carrier. [max 7 characters]</param>
        /// <param name='customerTaxJurisdiction'>Customer Tax Jurisdiction. [max 2 characters]</param>
        /// <param name='suspendReason'>Suspend Reason. [max 2 characters]</param>
        /// <param name='suspendDate'>Suspend Date. [smalldatetime]</param>
        /// <param name='currency'>Currency. [int]</param>
        /// <param name='customField1'>Custom Field 1. [max 50 characters]</param>
        /// <param name='customField2'>Custom Field 2. [max 50 characters]</param>
        /// <param name='customField3'>Custom Field 3. [max 50 characters]</param>
        /// <param name='customField4'>Custom Field 4. [max 50 characters]</param>
        /// <param name='customField5'>Custom Field 5. [max 50 characters]</param>
        /// <param name='customField6'>Custom Field 6. [max 50 characters]</param>
        /// <param name='customField7'>Custom Field 7. [max 50 characters]</param>
        /// <param name='customField8'>Custom Field 8. [max 50 characters]</param>
        /// <param name='customField9'>Custom Field 9. [max 50 characters]</param>
        /// <param name='customField10'>Custom Field 10. [max 50 characters]</param>
        /// <param name='oldMelterenCustomerNumber'>Old Melteren Customer Number. [max 15 characters]</param>
        /// <param name='purchaseOrderNumber'>Purchase Order Number. [max 40 characters]</param>
        /// <param name='contractSigned'>Contract Signed. [bit]</param>
        /// <param name='invoiceNoteExpiryDate'>Invoice Note Expiry Date. [smalldatetime]</param>
        /// <param name='customerBillTo'>Customer Bill To. [int]</param>
        /// <param name='customerEmail'>Customer Email. [max 80 characters]</param>
        /// <param name='cashOnDemand'>Cash On Demand. [bit]</param>
        /// <param name='broker'>Broker. [int]</param>
        /// <param name='storeID'>Store ID. [max 50 characters]</param>
        /// <param name='lostTo'>Lost to. [max 2 characters]</param>
        /// <param name='exemptionReason'>Exemption Reason. [bit]</param>
        /// <param name='invoiceNote'>Invoice Note. [max 500 characters]</param>
        /// <param name='reinstateDate'>Reinstate Date. [smalldatetime]</param>
        /// <param name='overdueLetterFlag'>Overdue Letter flag. [bit]</param>
        /// <param name='initialTerm'>Initial Term. [int]</param>
        /// <param name='renewalTerm'>Renewal Term. [int]</param>
        /// <param name='cashAccount'>Cash Account. [bit]</param>
        /// <param name='collectionAgent'>Collection Agent. [max 2 characters]</param>
        /// <param name='globalSuspend'>Global Suspend. [bit]</param>
        /// <param name='addressVerification'>Address Verification. [bit]</param>
        /// <param name='accountType'>Account Type. [int]</param>
        /// <param name='paymentTerms'>Payment Terms. [int]</param>
        /// <param name='company'>Company code. [2 characters]</param>        
        /// <param name='contraAllowed'>Contra Receivables Items. [bit]</param>
        /// <param name='interCompany'>Intercompany Customer. [bit]</param>
        /// <param name='changeReason'>Customer Change log reason. [2 characters]</param>
        /// <returns>Returns Customer Number for the created customer</returns>
        /// </summary>  
        [WebMethod(Description = @" 
        <summary>Create Customer
        </summary>
        <param name='sLoginComp'>login company code [2 characters].</param>
        <param name='customerName'>Customer Name. [max 40 characters]</param>
        <param name='customerType'>Customer Type. [max 2 characters]</param>
        <param name='customerAddress1'>Customer Address 1. [max 40 characters]</param>
        <param name='customerAddress2'>Customer Address 2. [max 40 characters]</param>
        <param name='customerAddress3'>Customer Address 3. [max 40 characters]</param>
        <param name='customerAddress4'>Customer Address 4. [max 40 characters]</param>
        <param name='customerCity'>Customer City. [max 40 characters]</param>
        <param name='customerState'>Customer State. [max 2 characters]</param>
        <param name='customerPostalZipCode'>Customer Postal Code/Zip Code. [max 9 characters]</param>
        <param name='customerPhoneNumber'>Customer Phone Number. [max 10 characters]</param>
        <param name='customerFaxNumber'>Customer Fax Number. [max 10 characters]</param>
        <param name='customerContact'>Customer Contact. [Contact Object]</param>
        <param name='customerSalesRepresentativeCode'>Customer Sales Representative Code. [int]</param>
        <param name='customerContractNumber'>Customer Contract Number. [max 20 characters]</param>
        <param name='customerContractStartDate'>Customer Contract Start Date. [smalldatetime]</param>
        <param name='customerContractExpiryDate'>Customer Contract Expiry Date. [smalldatetime]</param>
        <param name='customerAlphaSearch'>Customer Alpha Search. [max 15 characters]</param>
        <param name='customerPayInterestFlag'>Customer Pay Interest Flag. [bit]</param>
        <param name='customerClosedDate'>Customer Closed Date. [smalldatetime]</param>
        <param name='customerCreditWarning'>Customer Credit Warning. [decimal]</param>
        <param name='customerCreditLimit'>Customer Credit Limit. [decimal]</param>
        <param name='deliveryPointCarrier'>2 - 4 Delivery Point Carrier. [max 7 characters]</param>
        <param name='customerTaxJurisdiction'>Customer Tax Jurisdiction. [max 2 characters]</param>
        <param name='suspendReason'>Suspend Reason. [max 2 characters]</param>
        <param name='suspendDate'>Suspend Date. [smalldatetime]</param>
        <param name='currency'>Currency. [int]</param>
        <param name='customField1'>Custom Field 1. [max 50 characters]</param>
        <param name='customField2'>Custom Field 2. [max 50 characters]</param>
        <param name='customField3'>Custom Field 3. [max 50 characters]</param>
        <param name='customField4'>Custom Field 4. [max 50 characters]</param>
        <param name='customField5'>Custom Field 5. [max 50 characters]</param>
        <param name='customField6'>Custom Field 6. [max 50 characters]</param>
        <param name='customField7'>Custom Field 7. [max 50 characters]</param>
        <param name='customField8'>Custom Field 8. [max 50 characters]</param>
        <param name='customField9'>Custom Field 9. [max 50 characters]</param>
        <param name='customField10'>Custom Field 10. [max 50 characters]</param>
        <param name='oldMelterenCustomerNumber'>Old Melteren Customer Number. [max 15 characters]</param>
        <param name='purchaseOrderNumber'>Purchase Order Number. [max 40 characters]</param>
        <param name='contractSigned'>Contract Signed. [bit]</param>
        <param name='invoiceNoteExpiryDate'>Invoice Note Expiry Date. [smalldatetime]</param>
        <param name='customerBillTo'>Customer Bill To. [int]</param>
        <param name='customerEmail'>Customer Email. [max 80 characters]</param>
        <param name='cashOnDemand'>Cash On Demand. [bit]</param>
        <param name='broker'>Broker. [int]</param>
        <param name='storeID'>Store ID. [max 50 characters]</param>
        <param name='lostTo'>Lost to. [max 2 characters]</param>
        <param name='exemptionReason'>Exemption Reason. [bit]</param>
        <param name='invoiceNote'>Invoice Note. [max 500 characters]</param>
        <param name='reinstateDate'>Reinstate Date. [smalldatetime]</param>
        <param name='overdueLetterFlag'>Overdue Letter flag. [bit]</param>
        <param name='initialTerm'>Initial Term. [int]</param>
        <param name='renewalTerm'>Renewal Term. [int]</param>
        <param name='cashAccount'>Cash Account. [bit]</param>
        <param name='collectionAgent'>Collection Agent. [max 2 characters]</param>
        <param name='globalSuspend'>Global Suspend. [bit]</param>
        <param name='addressVerification'>Address Verification. [bit]</param>
        <param name='accountType'>Account Type. [int]</param>
        <param name='paymentTerms'>Payment Terms. [int]</param>
        <param name='company'>Company code. [2 characters]</param>        
        <param name='contraAllowed'>Contra Receivables Items. [bit]</param>
        <param name='interCompany'>Intercompany Customer. [bit]</param>
        <param name='changeReason'>Customer Change log reason. [2 characters]</param>
        <returns>Returns Customer Number for the created customer</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public int CreateHaulCustomer(String sLoginComp, String customerName, String customerType, String customerAddress1, String customerAddress2, String customerAddress3, String customerAddress4, String customerCity, String customerState, String customerPostalZipCode, String customerPhoneNumber, String customerFaxNumber, Contact customerContact, String customerSalesRepresentativeCode, String customerContractNumber, String customerContractStartDate, String customerContractExpiryDate, String customerAlphaSearch, String customerPayInterestFlag, String customerClosedDate, String customerCreditWarning, String customerCreditLimit, String deliveryPointCarrier, String customerTaxJurisdiction, String suspendReason, String suspendDate, String currency, String customField1, String customField2, String customField3, String customField4, String customField5, String customField6, String customField7, String customField8, String customField9, String customField10, String oldMelterenCustomerNumber, String purchaseOrderNumber, String contractSigned, String invoiceNoteExpiryDate, String customerBillTo, String customerEmail, String cashOnDemand, String broker, String storeID, String lostTo, String exemptionReason, String invoiceNote, String reinstateDate, String overdueLetterFlag, String initialTerm, String renewalTerm, String cashAccount, String collectionAgent, String globalSuspend, String addressVerification, String accountType, String paymentTerms, String company, String contraAllowed, String interCompany, String changeReason)
        {

            // The check runs before InitalizeCompDB and customer creation, so a rejected caller
            // gets a client fault with no database work done.
            if (IsAuthorized("~~") == false)
            {
                // Throw an exception if the authentication failed.
                throw new SoapException("Unauthorized Access", SoapException.ClientFaultCode);
            }

            // This must precede _CreateHaulCustomer, since it is the only call here that receives
            // sLoginComp to set up the company database before use.
            InitalizeCompDB(sLoginComp);

            // All field validation, conversion and the insert itself happen in
            // _CreateHaulCustomer. This method adds only the authorization check and database
            // setup.
            int iCustomerNumber = _CreateHaulCustomer(sLoginComp, customerName, customerType, customerAddress1, customerAddress2, customerAddress3, customerAddress4, customerCity, customerState, customerPostalZipCode, customerPhoneNumber, customerFaxNumber, customerContact, customerSalesRepresentativeCode, customerContractNumber, customerContractStartDate, customerContractExpiryDate, customerAlphaSearch, customerPayInterestFlag, customerClosedDate, customerCreditWarning, customerCreditLimit, deliveryPointCarrier, customerTaxJurisdiction, suspendReason, suspendDate, currency, customField1, customField2, customField3, customField4, customField5, customField6, customField7, customField8, customField9, customField10, oldMelterenCustomerNumber, purchaseOrderNumber, contractSigned, invoiceNoteExpiryDate, customerBillTo, customerEmail, cashOnDemand, broker, storeID, lostTo, exemptionReason, invoiceNote, reinstateDate, overdueLetterFlag, initialTerm, renewalTerm, cashAccount, collectionAgent, globalSuspend, addressVerification, accountType, paymentTerms, company, contraAllowed, interCompany, changeReason);

            // The number comes straight from _CreateHaulCustomer. This operation writes no
            // surcharge rows, unlike CreateHaulCustomerSurEx.
            return iCustomerNumber;
        }

        /// <summary> 
        ///  
        /// <summary>Create Customer with Surcharge Exemption
        /// </summary>
        /// <param name='sLoginComp'>login company code [2 characters].</param>
        /// <param name='customerName'>Customer Name. [max 40 characters]</param>
        /// <param name='customerType'>Customer Type. [max 2 characters]</param>
        /// <param name='customerAddress1'>Customer Address 1. [max 40 characters]</param>
        /// <param name='customerAddress2'>Customer Address 2. [max 40 characters]</param>
        /// <param name='customerAddress3'>Customer Address 3. [max 40 characters]</param>
        /// <param name='customerAddress4'>Customer Address 4. [max 40 characters]</param>
        /// <param name='customerCity'>Customer City. [max 40 characters]</param>
        /// <param name='customerState'>Customer State. [max 2 characters]</param>
        /// <param name='customerPostalZipCode'>Customer Postal Code/Zip Code. [max 9 characters]</param>
        /// <param name='customerPhoneNumber'>Customer Phone Number. [max 10 characters]</param>
        /// <param name='customerFaxNumber'>Customer Fax Number. [max 10 characters]</param>
        /// <param name='customerContact'>Customer Contact. [Contact Object]</param>
        /// <param name='customerSalesRepresentativeCode'>Customer Sales Representative Code. [int]</param>
        /// <param name='customerContractNumber'>Customer Contract Number. [max 20 characters]</param>
        /// <param name='customerContractStartDate'>Customer Contract Start Date. [smalldatetime]</param>
        /// <param name='customerContractExpiryDate'>Customer Contract Expiry Date. [smalldatetime]</param>
        /// <param name='customerAlphaSearch'>Customer Alpha Search. [max 15 characters]</param>
        /// <param name='customerPayInterestFlag'>Customer Pay Interest Flag. [bit]</param>
        /// <param name='customerClosedDate'>Customer Closed Date. [smalldatetime]</param>
        /// <param name='customerCreditWarning'>Customer Credit Warning. [decimal]</param>
        /// <param name='customerCreditLimit'>Customer Credit Limit. [decimal]</param>
        /// <param name='deliveryPointCarrier'>2 - 4 Delivery Point Carrier. [max 7 characters]</param>
        /// <param name='customerTaxJurisdiction'>Customer Tax Jurisdiction. [max 2 characters]</param>
        /// <param name='suspendReason'>Suspend Reason. [max 2 characters]</param>
        /// <param name='suspendDate'>Suspend Date. [smalldatetime]</param>
        /// <param name='currency'>Currency. [int]</param>
        /// <param name='customField1'>Custom Field 1. [max 50 characters]</param>
        /// <param name='customField2'>Custom Field 2. [max 50 characters]</param>
        /// <param name='customField3'>Custom Field 3. [max 50 characters]</param>
        /// <param name='customField4'>Custom Field 4. [max 50 characters]</param>
        /// <param name='customField5'>Custom Field 5. [max 50 characters]</param>
        /// <param name='customField6'>Custom Field 6. [max 50 characters]</param>
        /// <param name='customField7'>Custom Field 7. [max 50 characters]</param>
        /// <param name='customField8'>Custom Field 8. [max 50 characters]</param>
        /// <param name='customField9'>Custom Field 9. [max 50 characters]</param>
        /// <param name='customField10'>Custom Field 10. [max 50 characters]</param>
        /// <param name='oldMelterenCustomerNumber'>Old Melteren Customer Number. [max 15 characters]</param>
        /// <param name='purchaseOrderNumber'>Purchase Order Number. [max 40 characters]</param>
        /// <param name='contractSigned'>Contract Signed. [bit]</param>
        /// <param name='invoiceNoteExpiryDate'>Invoice Note Expiry Date. [smalldatetime]</param>
        /// <param name='customerBillTo'>Customer Bill To. [int]</param>
        /// <param name='customerEmail'>Customer Email. [max 80 characters]</param>
        /// <param name='cashOnDemand'>Cash On Demand. [bit]</param>
        /// <param name='broker'>Broker. [int]</param>
        /// <param name='storeID'>Store ID. [max 50 characters]</param>
        /// <param name='lostTo'>Lost to. [max 2 characters]</param>
        /// <param name='exemptionReason'>Exemption Reason. [bit]</param>
        /// <param name='invoiceNote'>Invoice Note. [max 500 characters]</param>
        /// <param name='reinstateDate'>Reinstate Date. [smalldatetime]</param>
        /// <param name='overdueLetterFlag'>Overdue Letter flag. [bit]</param>
        /// <param name='initialTerm'>Initial Term. [int]</param>
        /// <param name='renewalTerm'>Renewal Term. [int]</param>
        /// <param name='cashAccount'>Cash Account. [bit]</param>
        /// <param name='collectionAgent'>Collection Agent. [max 2 characters]</param>
        /// <param name='globalSuspend'>Global Suspend. [bit]</param>
        /// <param name='addressVerification'>Address Verification. [bit]</param>
        /// <param name='accountType'>Account Type. [int]</param>
        /// <param name='paymentTerms'>Payment Terms. [int]</param>
        /// <param name='company'>Company code. [2 characters]</param>        
        /// <param name='contraAllowed'>Contra Receivables Items. [bit]</param>
        /// <param name='interCompany'>Intercompany Customer. [bit]</param>
        /// <param name='changeReason'>Customer Change log reason. [2 characters]</param>
        /// <param name='exemptedsurcharge'>Exempted Surcharge ID(Seperated by comma). [2 characters]</param>
        /// <returns>Returns Customer Number for the created customer</returns>
        /// </summary>  
        [WebMethod(Description = @" 
        <summary>Create Customer with Surcharge Exemption
        </summary>
        <param name='sLoginComp'>login company code [2 characters].</param>
        <param name='customerName'>Customer Name. [max 40 characters]</param>
        <param name='customerType'>Customer Type. [max 2 characters]</param>
        <param name='customerAddress1'>Customer Address 1. [max 40 characters]</param>
        <param name='customerAddress2'>Customer Address 2. [max 40 characters]</param>
        <param name='customerAddress3'>Customer Address 3. [max 40 characters]</param>
        <param name='customerAddress4'>Customer Address 4. [max 40 characters]</param>
        <param name='customerCity'>Customer City. [max 40 characters]</param>
        <param name='customerState'>Customer State. [max 2 characters]</param>
        <param name='customerPostalZipCode'>Customer Postal Code/Zip Code. [max 9 characters]</param>
        <param name='customerPhoneNumber'>Customer Phone Number. [max 10 characters]</param>
        <param name='customerFaxNumber'>Customer Fax Number. [max 10 characters]</param>
        <param name='customerContact'>Customer Contact. [Contact Object]</param>
        <param name='customerSalesRepresentativeCode'>Customer Sales Representative Code. [int]</param>
        <param name='customerContractNumber'>Customer Contract Number. [max 20 characters]</param>
        <param name='customerContractStartDate'>Customer Contract Start Date. [smalldatetime]</param>
        <param name='customerContractExpiryDate'>Customer Contract Expiry Date. [smalldatetime]</param>
        <param name='customerAlphaSearch'>Customer Alpha Search. [max 15 characters]</param>
        <param name='customerPayInterestFlag'>Customer Pay Interest Flag. [bit]</param>
        <param name='customerClosedDate'>Customer Closed Date. [smalldatetime]</param>
        <param name='customerCreditWarning'>Customer Credit Warning. [decimal]</param>
        <param name='customerCreditLimit'>Customer Credit Limit. [decimal]</param>
        <param name='deliveryPointCarrier'>2 - 4 Delivery Point Carrier. [max 7 characters]</param>
        <param name='customerTaxJurisdiction'>Customer Tax Jurisdiction. [max 2 characters]</param>
        <param name='suspendReason'>Suspend Reason. [max 2 characters]</param>
        <param name='suspendDate'>Suspend Date. [smalldatetime]</param>
        <param name='currency'>Currency. [int]</param>
        <param name='customField1'>Custom Field 1. [max 50 characters]</param>
        <param name='customField2'>Custom Field 2. [max 50 characters]</param>
        <param name='customField3'>Custom Field 3. [max 50 characters]</param>
        <param name='customField4'>Custom Field 4. [max 50 characters]</param>
        <param name='customField5'>Custom Field 5. [max 50 characters]</param>
        <param name='customField6'>Custom Field 6. [max 50 characters]</param>
        <param name='customField7'>Custom Field 7. [max 50 characters]</param>
        <param name='customField8'>Custom Field 8. [max 50 characters]</param>
        <param name='customField9'>Custom Field 9. [max 50 characters]</param>
        <param name='customField10'>Custom Field 10. [max 50 characters]</param>
        <param name='oldMelterenCustomerNumber'>Old Melteren Customer Number. [max 15 characters]</param>
        <param name='purchaseOrderNumber'>Purchase Order Number. [max 40 characters]</param>
        <param name='contractSigned'>Contract Signed. [bit]</param>
        <param name='invoiceNoteExpiryDate'>Invoice Note Expiry Date. [smalldatetime]</param>
        <param name='customerBillTo'>Customer Bill To. [int]</param>
        <param name='customerEmail'>Customer Email. [max 80 characters]</param>
        <param name='cashOnDemand'>Cash On Demand. [bit]</param>
        <param name='broker'>Broker. [int]</param>
        <param name='storeID'>Store ID. [max 50 characters]</param>
        <param name='lostTo'>Lost to. [max 2 characters]</param>
        <param name='exemptionReason'>Exemption Reason. [bit]</param>
        <param name='invoiceNote'>Invoice Note. [max 500 characters]</param>
        <param name='reinstateDate'>Reinstate Date. [smalldatetime]</param>
        <param name='overdueLetterFlag'>Overdue Letter flag. [bit]</param>
        <param name='initialTerm'>Initial Term. [int]</param>
        <param name='renewalTerm'>Renewal Term. [int]</param>
        <param name='cashAccount'>Cash Account. [bit]</param>
        <param name='collectionAgent'>Collection Agent. [max 2 characters]</param>
        <param name='globalSuspend'>Global Suspend. [bit]</param>
        <param name='addressVerification'>Address Verification. [bit]</param>
        <param name='accountType'>Account Type. [int]</param>
        <param name='paymentTerms'>Payment Terms. [int]</param>
        <param name='company'>Company code. [2 characters]</param>        
        <param name='contraAllowed'>Contra Receivables Items. [bit]</param>
        <param name='interCompany'>Intercompany Customer. [bit]</param>
        <param name='changeReason'>Customer Change log reason. [2 characters]</param>
        <param name='exemptedsurcharge'>Exempted Surcharge ID(Seperated by comma). [2 characters]</param>
        <returns>Returns Customer Number for the created customer</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public int CreateHaulCustomerSurEx(String sLoginComp, String customerName, String customerType, String customerAddress1, String customerAddress2, String customerAddress3, String customerAddress4, String customerCity, String customerState, String customerPostalZipCode, String customerPhoneNumber, String customerFaxNumber, Contact customerContact, String customerSalesRepresentativeCode, String customerContractNumber, String customerContractStartDate, String customerContractExpiryDate, String customerAlphaSearch, String customerPayInterestFlag, String customerClosedDate, String customerCreditWarning, String customerCreditLimit, String deliveryPointCarrier, String customerTaxJurisdiction, String suspendReason, String suspendDate, String currency, String customField1, String customField2, String customField3, String customField4, String customField5, String customField6, String customField7, String customField8, String customField9, String customField10, String oldMelterenCustomerNumber, String purchaseOrderNumber, String contractSigned, String invoiceNoteExpiryDate, String customerBillTo, String customerEmail, String cashOnDemand, String broker, String storeID, String lostTo, String exemptionReason, String invoiceNote, String reinstateDate, String overdueLetterFlag, String initialTerm, String renewalTerm, String cashAccount, String collectionAgent, String globalSuspend, String addressVerification, String accountType, String paymentTerms, String company, String contraAllowed, String interCompany, String changeReason,String exemptedsurcharge)
        {

            // The check runs before InitalizeCompDB and customer creation, so a rejected caller
            // gets a client fault with no database work or surcharge rows.
            if (IsAuthorized("~~") == false)
            {
                // Throw an exception if the authentication failed.
                throw new SoapException("Unauthorized Access", SoapException.ClientFaultCode);
            }

            // This must come before both the customer creation and the SP01/SP03 queries that go
            // through db_Company.
            InitalizeCompDB(sLoginComp);

            // The customer is created before any surcharge rows are written, and nothing here
            // undoes it. If a later insert fails, the customer keeps only the SP03 rows written so
            // far and no customer number is returned to the caller.
            int iCustomerNumber = _CreateHaulCustomer(sLoginComp, customerName, customerType, customerAddress1, customerAddress2, customerAddress3, customerAddress4, customerCity, customerState, customerPostalZipCode, customerPhoneNumber, customerFaxNumber, customerContact, customerSalesRepresentativeCode, customerContractNumber, customerContractStartDate, customerContractExpiryDate, customerAlphaSearch, customerPayInterestFlag, customerClosedDate, customerCreditWarning, customerCreditLimit, deliveryPointCarrier, customerTaxJurisdiction, suspendReason, suspendDate, currency, customField1, customField2, customField3, customField4, customField5, customField6, customField7, customField8, customField9, customField10, oldMelterenCustomerNumber, purchaseOrderNumber, contractSigned, invoiceNoteExpiryDate, customerBillTo, customerEmail, cashOnDemand, broker, storeID, lostTo, exemptionReason, invoiceNote, reinstateDate, overdueLetterFlag, initialTerm, renewalTerm, cashAccount, collectionAgent, globalSuspend, addressVerification, accountType, paymentTerms, company, contraAllowed, interCompany,changeReason);

            // A null, empty or whitespace-only list skips this whole block, so no SP03 rows are
            // written for the customer, not even for surcharges that would be linked when they are
            // absent from the list. Only a non-blank list applies the rule below.
            if(!string.IsNullOrWhiteSpace(exemptedsurcharge))
            {
                // Every surcharge in SP01 is read and tested, not only the listed ones, because
                // unlisted surcharges can also qualify.
                var lstSurcharge = db_Company.GetDataView("Select * from SP01", "SP01");
                // Splitting a string with no comma yields a one-element array, so a single ID
                // works on its own. A trailing comma adds an empty piece, which matches only an ID
                // that converts to an empty string.
                var exmptionIds = exemptedsurcharge.Split(',');
                bool isExempt = false;
                bool toExempt = false;
                // Rows are taken in the order the view yields them. Order does not affect the
                // outcome, since each row is tested independently.
                foreach (DataRowView row in lstSurcharge)
                {
                    // This cast throws if SP01_DEFA holds a database null. In that case the
                    // request fails after the customer has already been created.
                    isExempt = (bool)row["SP01_DEFA"];
                    // The match is an exact, case-sensitive string comparison against the split
                    // pieces, with no trimming. "3, 7" yields " 7", which matches no ID, so
                    // callers must send the IDs without spaces. A repeated ID in the list changes
                    // nothing, because each SP01 row is tested once.
                    toExempt = exmptionIds.Contains(row["SP01_ID"].ToString());

                    // A row goes into SP03 exactly when SP01_DEFA equals the row's presence in the
                    // list. With "3,7": ID 3 flagged true is linked, ID 5 flagged false is linked,
                    // ID 7 flagged false is skipped, and ID 9 flagged true is skipped. Being
                    // listed inverts each surcharge's own default.
                    if ((isExempt && toExempt != false) ||(!isExempt && !toExempt))
                    {
                        // The new customer number links each chosen surcharge ID, so this runs
                        // only after creation has succeeded.
                        db_Company.ExcuteSqlNonQuery("Insert into SP03(SP03_LINK,SP03_CUST) values (" + row["SP01_ID"].ToString() + "," + iCustomerNumber.ToString() + ")");
                    }
                }
            }

            // The same number is returned whether or not any surcharge rows were written.
            return iCustomerNumber;
        }

    }

}
