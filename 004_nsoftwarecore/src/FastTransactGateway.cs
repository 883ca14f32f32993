/*
 * Holds the fixed profile for another payment gateway. The constructor stores the number 33, an
 * endpoint on port 1402, and name and code arrays in the shared slot order, with each string
 * wrapped by j2cs.ibp31d.a.
 */
namespace nsoftware.core {

internal class FastTransactGateway : ibp31dk {
   public FastTransactGateway() {
      a = 33;
      b = j2cs.ibp31d.a("https://secure.fasttransact.com:1402/gw/sas/direct3.0");
      // A single expiry name sits in slot 0, and slot 1 is set to "NULL". The first and second
      // name parts take slots 9 and 11.
      c = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("card_expire"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("card_number"),
      j2cs.ibp31d.a("card_cvv2"),
      j2cs.ibp31d.a("bill_street"),
      j2cs.ibp31d.a("bill_city"),
      j2cs.ibp31d.a("bill_country"),
      j2cs.ibp31d.a("cust_email"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("bill_name1"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("bill_name2"),
      j2cs.ibp31d.a("cust_phone"),
      j2cs.ibp31d.a("bill_state"),
      j2cs.ibp31d.a("bill_zip"),
      j2cs.ibp31d.a("purch_order"),
      j2cs.ibp31d.a("account_id"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("amount"),
      j2cs.ibp31d.a("description"),
      j2cs.ibp31d.a("tran_type"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("orig_id"),
      };
      d = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("status_code"),
      j2cs.ibp31d.a("auth_msg"),
      j2cs.ibp31d.a("auth_code"),
      j2cs.ibp31d.a("avs_code"),
      j2cs.ibp31d.a("trans_id"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("cvv2_code"),
      };
      e = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("pay_type"),
      j2cs.ibp31d.a("C"),
      };
      f = 1;
      // One-letter codes fill slots 0 to 3 only, and slots 4 to 6 hold "NULL".
      g = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("S"),
      j2cs.ibp31d.a("A"),
      j2cs.ibp31d.a("D"),
      j2cs.ibp31d.a("R"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      };
      h = new j2cs.ibp31d[1];
      // Two values are set here. The third slot stays a real null, as it does in every gateway
      // class here.
      i = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("1"),
      j2cs.ibp31d.a("T"),
      null,
      };
   }
}

}
