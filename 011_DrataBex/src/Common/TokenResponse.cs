/*
 * A plain property bag with no behaviour that carries a transaction result: success flags, id and
 * time, token, the payer's name, address and contact fields, and card details limited to type,
 * last four digits and expiry. Amounts and the timestamp are held as strings, so any arithmetic
 * needs parsing first.
 */
using System;
namespace DrataBex.Common
{
    public class TokenResponse
    {
        public Guid Guid { get; set; }
        public bool Successful { get; set; }
        public bool RealtimePayment { get; set; }
        public long TransactionId { get; set; }
        public string TransactionDateTime { get; set; }
        public string Token { get; set; }
        public string BaseAmount { get; set; }
        public string FeeAmount { get; set; }
        public string TotalAmount { get; set; }
        public string FirstName { get; set; }
        public string MiddleInitial { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
        public string Phone { get; set; }
        public string PhoneCountry { get; set; }
        public string Email { get; set; }
        public string DataPostMode { get; set; }
        public string AccountType { get; set; }
        public string AccountLastFour { get; set; }
        public string PaymentMethod { get; set; }
        public int ExpirationMonth { get; set; }
        public int ExpirationYear { get; set; }
        public int ExpirationYearShort { get; set; }          
    }
}
