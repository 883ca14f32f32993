/*
 * Receives a tokenization receipt from JSON. Newtonsoft maps each property from the exact field
 * name in its JsonProperty attribute, so the C# names can differ from the wire names, as with GUID
 * and TransactionID.
 */
namespace TxObjects.CreditCardProcessing.GlobalPayment.Tornelio
{
    using System;

    using Newtonsoft.Json;

    public class TokenReceipt
    {
        [JsonProperty("GUID")]
        public Guid Guid { get; set; }

        [JsonProperty("Successful")]
        public bool Successful { get; set; }

        [JsonProperty("RealtimePayment")]
        public bool RealtimePayment { get; set; }

        /// <summary>
        /// Read as a 64-bit number, so a value that is not numeric makes deserialization fail.
        /// </summary>
        [JsonProperty("TransactionID")]
        public long TransactionId { get; set; }

        /// <summary>
        /// Kept as raw text, so no date format is imposed when reading the JSON.
        /// </summary>
        [JsonProperty("TransactionDateTime")]
        public string TransactionDateTime { get; set; }

        [JsonProperty("Token")]
        public string Token { get; set; }

        /// <summary>
        /// The amount fields are strings, so the text is kept exactly as received and any numeric
        /// conversion is left to the caller.
        /// </summary>
        [JsonProperty("BaseAmount")]
        public string BaseAmount { get; set; }

        [JsonProperty("FeeAmount")]
        public string FeeAmount { get; set; }

        [JsonProperty("TotalAmount")]
        public string TotalAmount { get; set; }

        [JsonProperty("FirstName")]
        public string FirstName { get; set; }

        [JsonProperty("MiddleInitial")]
        public string MiddleInitial { get; set; }

        [JsonProperty("MiddleName")]
        public string MiddleName { get; set; }

        [JsonProperty("LastName")]
        public string LastName { get; set; }

        [JsonProperty("Address")]
        public string Address { get; set; }

        [JsonProperty("City")]
        public string City { get; set; }

        [JsonProperty("State")]
        public string State { get; set; }

        [JsonProperty("Zip")]
        public string Zip { get; set; }

        [JsonProperty("Country")]
        public string Country { get; set; }

        [JsonProperty("Phone")]
        public string Phone { get; set; }

        [JsonProperty("PhoneCountry")]
        public string PhoneCountry { get; set; }

        [JsonProperty("Email")]
        public string Email { get; set; }

        [JsonProperty("DataPostMode")]
        public string DataPostMode { get; set; }

        [JsonProperty("AccountType")]
        public string AccountType { get; set; }

        [JsonProperty("AccountLastFour")]
        public string AccountLastFour { get; set; }

        [JsonProperty("PaymentMethod")]
        public string PaymentMethod { get; set; }

        /// <summary>
        /// The month and the full year are numbers. ExpirationYearShort below stays text, so a
        /// leading zero survives there.
        /// </summary>
        [JsonProperty("ExpirationMonth")]
        public long ExpirationMonth { get; set; }

        [JsonProperty("ExpirationYear")]
        public long ExpirationYear { get; set; }

        [JsonProperty("ExpirationYearShort")]
        public string ExpirationYearShort { get; set; }
    }
}
