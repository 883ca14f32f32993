/*
 * Supplies fixed settings for one payment gateway. The constructor stores the number 36, an HTTPS
 * endpoint, and arrays of names and codes in members from ibp31dk, passing each string through
 * j2cs.ibp31d.a first. No other logic runs.
 */
namespace nsoftware.core {

internal class EfsNetGateway : ibp31dk {
   public EfsNetGateway() {
      a = 36;
      b = j2cs.ibp31d.a("https://efsnet.concordebiz.com/EFSnet.dll");
      // Slots line up across the gateway classes here: 0 and 1 take the expiry month and year
      // names, 2 the card number and 22 the original transaction id. The text "NULL", not a C#
      // null, fills slot 21 in every class, and here it also fills slots 8, 10, 11 and 19.
      c = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("ExpirationMonth"),
      j2cs.ibp31d.a("ExpirationYear"),
      j2cs.ibp31d.a("AccountNumber"),
      j2cs.ibp31d.a("CardVerificationValue"),
      j2cs.ibp31d.a("BillingAddress"),
      j2cs.ibp31d.a("BillingCity"),
      j2cs.ibp31d.a("BillingCountry"),
      j2cs.ibp31d.a("BillingEmail"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("BillingName"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("BillingPhone"),
      j2cs.ibp31d.a("BillingState"),
      j2cs.ibp31d.a("BillingZip"),
      j2cs.ibp31d.a("ReferenceNumber"),
      j2cs.ibp31d.a("StoreID"),
      j2cs.ibp31d.a("StoreKey"),
      j2cs.ibp31d.a("TransactionAmount"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("Method"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("OriginalTransactionID"),
      };
      d = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("ResponseCode"),
      j2cs.ibp31d.a("ResultMessage"),
      j2cs.ibp31d.a("ApprovalNumber"),
      j2cs.ibp31d.a("AVSResponseCode"),
      j2cs.ibp31d.a("TransactionID"),
      j2cs.ibp31d.a("ReferenceNumber"),
      j2cs.ibp31d.a("CVVResponseCode"),
      };
      e = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("ApplicationID"),
      j2cs.ibp31d.a("IBizPay ICharge 6.0"),
      };
      // This is half the length of the two-entry array above, the same relation every gateway
      // class here keeps.
      f = 1;
      // Only this class fills all seven slots, from charge at 0 to address verify at 6.
      g = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("CreditCardCharge"),
      j2cs.ibp31d.a("CreditCardAuthorize"),
      j2cs.ibp31d.a("CreditCardSettle"),
      j2cs.ibp31d.a("CreditCardRefund"),
      j2cs.ibp31d.a("VoidTransaction"),
      j2cs.ibp31d.a("CreditCardVoiceAuthorize"),
      j2cs.ibp31d.a("CreditCardAddressVerify"),
      };
      h = new j2cs.ibp31d[1];
      i = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("0"),
      null,
      null,
      };
   }
}

}
