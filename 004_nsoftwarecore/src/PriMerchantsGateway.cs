/*
 * Sets the fixed profile for another payment gateway: the number 37, an endpoint URL and name
 * arrays in the shared slot order. Each string is passed through j2cs.ibp31d.a.
 */
namespace nsoftware.core {

internal class PriMerchantsGateway : ibp31dk {
   public PriMerchantsGateway() {
      a = 37;
      // This is the same URL as slot 0 of the array assigned further down.
      b = j2cs.ibp31d.a("https://webservices.primerchants.com/creditcard.asmx/CreditCardSale?");
      c = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("Expiration"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("CardNumber"),
      j2cs.ibp31d.a("CVV2"),
      j2cs.ibp31d.a("Address"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("CardHolderName"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("ZipCode"),
      j2cs.ibp31d.a("RefID"),
      j2cs.ibp31d.a("MerchantID"),
      j2cs.ibp31d.a("RegKey"),
      j2cs.ibp31d.a("Amount"),
      j2cs.ibp31d.a("PaymentDesc"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("TransID"),
      };
      // Each name here starts with a slash, unlike the plain names in the other gateway classes.
      d = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("/Status"),
      j2cs.ibp31d.a("/Message"),
      j2cs.ibp31d.a("/AuthCode"),
      j2cs.ibp31d.a("/AVSCode"),
      j2cs.ibp31d.a("/TransID"),
      j2cs.ibp31d.a("/RefID"),
      j2cs.ibp31d.a("/CVV2Code"),
      };
      e = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("TrackData"),
      j2cs.ibp31d.a(""),
      };
      f = 1;
      // These slots hold full endpoint URLs where other classes hold short codes. Slots 0, 3, 4
      // and 5 differ only in the method name after the last slash, and slots 1, 2 and 6 are
      // "NULL".
      g = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("https://webservices.primerchants.com/creditcard.asmx/CreditCardSale?"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("https://webservices.primerchants.com/creditcard.asmx/CreditCardCredit?"),
      j2cs.ibp31d.a("https://webservices.primerchants.com/creditcard.asmx/VoidCreditCardSale?"),
      j2cs.ibp31d.a("https://webservices.primerchants.com/creditcard.asmx/CreditCardVoiceAuthorization?"),
      j2cs.ibp31d.a("NULL"),
      };
      h = new j2cs.ibp31d[1];
      // These are word values instead of the digit or letter codes in other classes, and the third
      // slot stays null.
      i = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("Authorized"),
      j2cs.ibp31d.a("Voided"),
      null,
      };
   }
}

}
