/*
 * Sets the fixed profile for another payment gateway: the number 34, an HTTPS endpoint, and name
 * arrays in the shared slot order. Each string goes through j2cs.ibp31d.a before it is stored.
 */
namespace nsoftware.core {

internal class NetworkMerchantsGateway : ibp31dk {
   public NetworkMerchantsGateway() {
      a = 34;
      b = j2cs.ibp31d.a("https://secure.networkmerchants.com/gw/api/transact.php");
      // Expiry is a single name in slot 0, with slot 1 set to "NULL". Slots 16 and 17 take the
      // username and password names.
      c = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("ccexp"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("ccnumber"),
      j2cs.ibp31d.a("cvv"),
      j2cs.ibp31d.a("address1"),
      j2cs.ibp31d.a("city"),
      j2cs.ibp31d.a("country"),
      j2cs.ibp31d.a("email"),
      j2cs.ibp31d.a("fax"),
      j2cs.ibp31d.a("firstname"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("lastname"),
      j2cs.ibp31d.a("phone"),
      j2cs.ibp31d.a("state"),
      j2cs.ibp31d.a("zip"),
      j2cs.ibp31d.a("orderid"),
      j2cs.ibp31d.a("username"),
      j2cs.ibp31d.a("password"),
      j2cs.ibp31d.a("amount"),
      j2cs.ibp31d.a("orderdescription"),
      j2cs.ibp31d.a("type"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("transactionid"),
      };
      d = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("response"),
      j2cs.ibp31d.a("responsetext"),
      j2cs.ibp31d.a("authcode"),
      j2cs.ibp31d.a("avsresponse"),
      j2cs.ibp31d.a("transactionid"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("cvvresponse"),
      };
      e = new j2cs.ibp31d[]{
      };
      // This is zero, half the length of the empty array above.
      f = 0;
      // Slots 0 to 4 carry lowercase words from sale to void, and slots 5 and 6 are "NULL".
      g = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("sale"),
      j2cs.ibp31d.a("auth"),
      j2cs.ibp31d.a("capture"),
      j2cs.ibp31d.a("refund"),
      j2cs.ibp31d.a("void"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      };
      h = new j2cs.ibp31d[1];
      i = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("1"),
      null,
      null,
      };
   }
}

}
