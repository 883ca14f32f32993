/*
 * Configures one set of tables in the constructor: an endpoint URL in b, 23 request field names in
 * c, 7 reply field names in d, numeric-text operation codes in g, and card type codes in h after a
 * leading *USR* entry. e holds one entry pair, name then value, and f is 1 to match. The card
 * expiry is split over two request fields, month in c[0] and year in c[1], and the holder name
 * over c[9] for the first name and c[11] for the last.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
internal class ibp31d4 : ibp31dk
{
  public ibp31d4()
  {
    this.a = 44;
    this.b = ibp31d.a("https://www.paymentsgateway.net/cgi-bin/postauth.pl");
    this.c = new ibp31d[23];
    this.c[0] = ibp31d.a("ecom_payment_card_expdate_month");
    this.c[1] = ibp31d.a("ecom_payment_card_expdate_year");
    this.c[2] = ibp31d.a("ecom_payment_card_number");
    this.c[3] = ibp31d.a("ecom_payment_card_verification");
    this.c[4] = ibp31d.a("ecom_billto_postal_street_line1");
    this.c[5] = ibp31d.a("ecom_billto_postal_city");
    this.c[6] = ibp31d.a("ecom_billto_postal_countrycode");
    this.c[7] = ibp31d.a("ecom_billto_online_email");
    this.c[8] = ibp31d.a("NULL");
    this.c[9] = ibp31d.a("ecom_billto_postal_name_first");
    this.c[10] = ibp31d.a("pg_consumer_id");
    this.c[11] = ibp31d.a("ecom_billto_postal_name_last");
    this.c[12] = ibp31d.a("ecom_billto_telecom_phone_number");
    this.c[13] = ibp31d.a("ecom_billto_postal_stateprov");
    this.c[14] = ibp31d.a("ecom_billto_postal_postalcode");
    this.c[15] = ibp31d.a("ecom_consumerorderid");
    this.c[16] = ibp31d.a("pg_merchant_id");
    this.c[17] = ibp31d.a("pg_password");
    this.c[18] = ibp31d.a("pg_total_amount");
    this.c[19] = ibp31d.a("NULL");
    this.c[20] = ibp31d.a("pg_transaction_type");
    this.c[21] = ibp31d.a("ecom_payment_card_type");
    this.c[22] = ibp31d.a("pg_original_trace_number");
    this.d = new ibp31d[7];
    this.d[0] = ibp31d.a("pg_response_type");
    this.d[1] = ibp31d.a("pg_response_description");
    this.d[2] = ibp31d.a("pg_authorization_code");
    this.d[3] = ibp31d.a("pg_avs_result");
    this.d[4] = ibp31d.a("pg_trace_number");
    // Reply slot 5 reuses the order-id field name that request slot 15 holds.
    this.d[5] = ibp31d.a("ecom_consumerorderid");
    this.d[6] = ibp31d.a("NULL");
    this.e = new ibp31d[2];
    this.e[0] = ibp31d.a("pg_avs_method");
    this.e[1] = ibp31d.a("111110");
    this.f = 1;
    this.g = new ibp31d[7];
    // Operation codes run from 10 to 15 over the first six slots, and slot 6 keeps the NULL text.
    this.g[0] = ibp31d.a("10");
    this.g[1] = ibp31d.a("11");
    this.g[2] = ibp31d.a("12");
    this.g[3] = ibp31d.a("13");
    this.g[4] = ibp31d.a("14");
    this.g[5] = ibp31d.a("15");
    this.g[6] = ibp31d.a("NULL");
    this.h = new ibp31d[8];
    this.h[0] = ibp31d.a("*USR*");
    this.h[1] = ibp31d.a("VISA");
    this.h[2] = ibp31d.a("MAST");
    this.h[3] = ibp31d.a("AMER");
    this.h[4] = ibp31d.a("DISC");
    this.h[5] = ibp31d.a("DINE");
    this.h[6] = ibp31d.a("JCB");
    this.h[7] = ibp31d.a("NULL");
    this.i = new ibp31d[3];
    // Only the first of i's three slots is assigned; the other two keep the array default.
    this.i[0] = ibp31d.a("A");
  }
}

}
