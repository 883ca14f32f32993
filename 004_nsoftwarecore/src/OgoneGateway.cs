/*
 * Sets the fixed profile for another payment gateway: the number 35, an HTTPS endpoint, and arrays
 * in the shared slot order. Each string is wrapped by j2cs.ibp31d.a.
 */
namespace nsoftware.core {

internal class OgoneGateway : ibp31dk {
   public OgoneGateway() {
      a = 35;
      b = j2cs.ibp31d.a("https://secure.ogone.com/ncol/test/orderdirect.asp");
      // Ten of the 23 slots hold "NULL". Names appear only at slots 0, 2 to 4, 7, 14 to 20 and 22.
      c = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("ED"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("CARDNO"),
      j2cs.ibp31d.a("CVC"),
      j2cs.ibp31d.a("OwnerAddress"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("EMAIL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("OwnerZip"),
      j2cs.ibp31d.a("orderid"),
      j2cs.ibp31d.a("PSPID"),
      j2cs.ibp31d.a("PSWD"),
      j2cs.ibp31d.a("amount"),
      j2cs.ibp31d.a("COM"),
      j2cs.ibp31d.a("Operation"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("PAYID"),
      };
      d = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("STATUS"),
      j2cs.ibp31d.a("NCERRORPLUS"),
      j2cs.ibp31d.a("ACCEPTANCE"),
      j2cs.ibp31d.a("AAVCheck"),
      j2cs.ibp31d.a("PAYID"),
      j2cs.ibp31d.a("orderID"),
      j2cs.ibp31d.a("CVCCheck"),
      };
      // With four entries, this is the longest such array in these classes. The value set next, 2,
      // is half that length.
      e = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("Withroot"),
      j2cs.ibp31d.a("true"),
      j2cs.ibp31d.a("currency"),
      j2cs.ibp31d.a("USD"),
      };
      f = 2;
      // Only slots 0, 1 and 3 have codes, and slots 2 and 4 to 6 hold "NULL".
      g = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("SAL"),
      j2cs.ibp31d.a("RES"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("RFD"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      };
      h = new j2cs.ibp31d[1];
      i = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("5"),
      j2cs.ibp31d.a("9"),
      null,
      };
   }
}

}
