/*
 * Sets the fixed profile for another payment gateway: the number 31, an HTTPS endpoint, and name
 * arrays in the shared slot order. Every string is wrapped by j2cs.ibp31d.a before it is stored.
 */
namespace nsoftware.core {

internal class MonerisHostedGateway : ibp31dk {
   public MonerisHostedGateway() {
      a = 31;
      b = j2cs.ibp31d.a("https://www3.moneris.com/HPPDP/index.php");
      // Unlike most classes here, slots 8 and 10 carry names (fax and customer id), which leaves
      // only slots 20 to 22 as "NULL".
      c = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("expMonth"),
      j2cs.ibp31d.a("expYear"),
      j2cs.ibp31d.a("cc_num"),
      j2cs.ibp31d.a("cvd_value"),
      j2cs.ibp31d.a("avs_street_number"),
      j2cs.ibp31d.a("bill_city"),
      j2cs.ibp31d.a("bill_country"),
      j2cs.ibp31d.a("email"),
      j2cs.ibp31d.a("bill_fax"),
      j2cs.ibp31d.a("bill_first_name"),
      j2cs.ibp31d.a("cust_id"),
      j2cs.ibp31d.a("bill_last_name"),
      j2cs.ibp31d.a("bill_phone"),
      j2cs.ibp31d.a("bill_state_or_province"),
      j2cs.ibp31d.a("avs_zipcode"),
      j2cs.ibp31d.a("order_id"),
      j2cs.ibp31d.a("ps_store_id"),
      j2cs.ibp31d.a("hpp_key"),
      j2cs.ibp31d.a("charge_total"),
      j2cs.ibp31d.a("note"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      j2cs.ibp31d.a("NULL"),
      };
      d = new j2cs.ibp31d[]{
      j2cs.ibp31d.a("result"),
      j2cs.ibp31d.a("message"),
      j2cs.ibp31d.a("bank_approval_code"),
      j2cs.ibp31d.a("avs_response_code"),
      j2cs.ibp31d.a("bank_transaction_id"),
      j2cs.ibp31d.a("response_order_id"),
      j2cs.ibp31d.a("cvd_response_code"),
      };
      // The array is empty, and the value set next is 0, half its length, as in every gateway
      // class here.
      e = new j2cs.ibp31d[]{
      };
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
      j2cs.ibp31d.a("1"),
      null,
      null,
      };
   }
}

}
