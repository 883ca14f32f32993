/*
 * Defines the numbered outcome codes a credit card payment posting can report, from success
 * through lookup, authorization, date and payment type failures.
 */
using System;
using System.Web.Services;
using TxWebService.TxWebBase;
using MelveZo;

using System.Web.UI;
using System.Data.SqlClient;

using System.Security.Cryptography;




namespace WSAccounting.WSAcct_PayByCreditCard
{
    enum PostPaymentResult
    {
        /// <summary>
        /// Numbering starts at 1, so a default value of 0 matches no named outcome.
        /// </summary>
        PaymentSuccess = 1,
        PaymentDuplicated = 2,
        InvoiceNotFound = 3,
        CustomerNotFound = 4,
        SiteNotFound = 5,
        InvoicePaid = 6,
        Exception = 7,
        NotAuthorized = 8,
        InvalidPaymentDate = 9,
        CompanyReferenceNotFound = 10,
        InvalidPaymentType = 11
    }
}
