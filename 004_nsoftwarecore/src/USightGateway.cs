/*
 * Sets the fixed profile for another payment gateway: the number 32, an HTTPS endpoint, and name
 * arrays in the shared slot order. Each string is wrapped by j2cs.ibp31d.a.
 */
namespace nsoftware.core {

internal class USightGateway : ibp31dk {
   public USightGateway() {
      a = 32;
      b = j2cs.ibp31d.a("https://gateway.usight.com/postauth.secure");
      // Slots 8, 10, 17, 20, 21 and 22 are "NULL". These include the slots that other classes use
      // for a key, a method and an original transaction id name.
      c = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("GWCardExpMonth"),
      j2cs.ibp31d.a("GWCardExpYear"),
      j2cs.ibp31d.a("GWCardNumber"),
      j2cs.ibp31d.a("CVV2"),
      j2cs.ibp31d.a("GWBillingAddress"),
      j2cs.ibp31d.a("GWBillingCity"),
      j2cs.ibp31d.a("GWBillingCountry"),
      j2cs.ibp31d.a("Email"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("GWBillingFirstName"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("GWBillingLastName"),
      j2cs.ibp31d.a("Phone"),
      j2cs.ibp31d.a("GWBillingState"),
      j2cs.ibp31d.a("GWBillingZip"),
      j2cs.ibp31d.a("InvoiceNo"),
      j2cs.ibp31d.a("GWUsername"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("GWAmount"),
      j2cs.ibp31d.a("Description"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      };
      // Slot 5 reuses InvoiceNo, the same name as request slot 15.
      d = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("ResponseCode"),
      j2cs.ibp31d.a("ResponseMessage"),
      j2cs.ibp31d.a("AuthCode"),
      j2cs.ibp31d.a("AVSResponse"),
      j2cs.ibp31d.a("TransactionID"),
      j2cs.ibp31d.a("InvoiceNo"),
      j2cs.ibp31d.a("CVV2Response"),
      };
      e = new j2cs.ibp31d[]{
      };
      // This is zero, half the length of the empty array above.
      f = 0;
      // All seven slots hold "NULL", as in one other gateway class here.
      g = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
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
