/*
 * Sets up one configuration in the constructor: an endpoint URL in b, 23 request field names in c,
 * 7 reply field names in d, 7 operation names in g, and the text 1 in the first slot of i. Slots
 * with no field carry the literal NULL text. No extra pairs are set, so e is empty and f is 0.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
internal class ibp31cj : ibp31dk
{
  public ibp31cj()
  {
    this.a = 40;
    this.b = ibp31d.a("https://trans.merchantpartners.com/cgi-bin/process.cgi");
    this.c = new ibp31d[23];
    this.c[0] = ibp31d.a("expmon");
    this.c[1] = ibp31d.a("expyear");
    this.c[2] = ibp31d.a("ccnum");
    this.c[3] = ibp31d.a("cvv2");
    this.c[4] = ibp31d.a("ci_billaddr1");
    this.c[5] = ibp31d.a("ci_billcity");
    this.c[6] = ibp31d.a("ci_billcountry");
    this.c[7] = ibp31d.a("ci_email");
    this.c[8] = ibp31d.a("NULL");
    this.c[9] = ibp31d.a("ccname");
    this.c[10] = ibp31d.a("ci_ipaddress");
    this.c[11] = ibp31d.a("NULL");
    this.c[12] = ibp31d.a("ci_phone");
    this.c[13] = ibp31d.a("ci_billstate");
    this.c[14] = ibp31d.a("ci_billzip");
    this.c[15] = ibp31d.a("orderkeyid");
    this.c[16] = ibp31d.a("acctid");
    this.c[17] = ibp31d.a("subid");
    this.c[18] = ibp31d.a("amount");
    this.c[19] = ibp31d.a("ci_memo");
    this.c[20] = ibp31d.a("action");
    this.c[21] = ibp31d.a("NULL");
    this.c[22] = ibp31d.a("historykeyid");
    this.d = new ibp31d[7];
    this.d[0] = ibp31d.a("result");
    this.d[1] = ibp31d.a("Status");
    this.d[2] = ibp31d.a("authcode");
    this.d[3] = ibp31d.a("AuthNo");
    this.d[4] = ibp31d.a("historyid");
    this.d[5] = ibp31d.a("orderid");
    this.d[6] = ibp31d.a("NULL");
    this.e = new ibp31d[0];
    this.f = 0;
    this.g = new ibp31d[7];
    this.g[0] = ibp31d.a("ns_quicksale_cc");
    // The first two operation slots share one name, so both give the same operation string.
    this.g[1] = ibp31d.a("ns_quicksale_cc");
    this.g[2] = ibp31d.a("NULL");
    this.g[3] = ibp31d.a("ns_credit");
    this.g[4] = ibp31d.a("ns_void");
    this.g[5] = ibp31d.a("NULL");
    this.g[6] = ibp31d.a("NULL");
    // h gets a single slot that is never assigned, so it keeps the array default; i likewise sets
    // only the first of its three slots.
    this.h = new ibp31d[1];
    this.i = new ibp31d[3];
    this.i[0] = ibp31d.a("1");
  }
}

}
