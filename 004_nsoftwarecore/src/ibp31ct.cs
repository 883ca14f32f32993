/*
 * Fills one configuration's tables in the constructor, passing each literal through ibp31d.a.
 * Array c names 23 request fields, d names 7 reply fields, g gives short letter codes for
 * operations, and h lists card type codes after a leading *USR* entry. e carries one name/value
 * pair, which matches f = 1. Request slot 22 and reply slot 4 both use the name txnNumber.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
internal class ibp31ct : ibp31dk
{
  public ibp31ct()
  {
    this.a = 39;
    this.b = ibp31d.a("https://realtime.firepay.com/servlet/DPServlet");
    this.c = new ibp31d[23];
    this.c[0] = ibp31d.a("cardExp");
    this.c[1] = ibp31d.a("NULL");
    this.c[2] = ibp31d.a("cardNumber");
    this.c[3] = ibp31d.a("cvdValue");
    this.c[4] = ibp31d.a("streetAddr");
    this.c[5] = ibp31d.a("city");
    this.c[6] = ibp31d.a("country");
    this.c[7] = ibp31d.a("email");
    this.c[8] = ibp31d.a("NULL");
    this.c[9] = ibp31d.a("custName1");
    this.c[10] = ibp31d.a("customerId");
    this.c[11] = ibp31d.a("NULL");
    this.c[12] = ibp31d.a("phone");
    this.c[13] = ibp31d.a("province");
    this.c[14] = ibp31d.a("zip");
    this.c[15] = ibp31d.a("merchantTxn");
    this.c[16] = ibp31d.a("merchantId");
    this.c[17] = ibp31d.a("merchantPwd");
    this.c[18] = ibp31d.a("amount");
    this.c[19] = ibp31d.a("merchantData");
    this.c[20] = ibp31d.a("operation");
    this.c[21] = ibp31d.a("cardType");
    this.c[22] = ibp31d.a("txnNumber");
    this.d = new ibp31d[7];
    this.d[0] = ibp31d.a("status");
    this.d[1] = ibp31d.a("errString");
    this.d[2] = ibp31d.a("authCode");
    this.d[3] = ibp31d.a("avsInfo");
    this.d[4] = ibp31d.a("txnNumber");
    this.d[5] = ibp31d.a("NULL");
    this.d[6] = ibp31d.a("cvdInfo");
    this.e = new ibp31d[2];
    this.e[0] = ibp31d.a("clientVersion");
    this.e[1] = ibp31d.a("1.1");
    this.f = 1;
    this.g = new ibp31d[7];
    this.g[0] = ibp31d.a("P");
    this.g[1] = ibp31d.a("A");
    this.g[2] = ibp31d.a("S");
    this.g[3] = ibp31d.a("CR");
    this.g[4] = ibp31d.a("X");
    this.g[5] = ibp31d.a("NULL");
    // Slot 6 is set to V while slot 5 keeps the NULL text; in ibp31at and ibp31g it is slot 6 that
    // holds NULL.
    this.g[6] = ibp31d.a("V");
    this.h = new ibp31d[8];
    this.h[0] = ibp31d.a("*USR*");
    this.h[1] = ibp31d.a("VI");
    this.h[2] = ibp31d.a("MC");
    this.h[3] = ibp31d.a("AM");
    this.h[4] = ibp31d.a("DI");
    this.h[5] = ibp31d.a("DC");
    this.h[6] = ibp31d.a("SO");
    this.h[7] = ibp31d.a("SW");
    this.i = new ibp31d[3];
    // Unlike the other classes here, this one fills all three slots of i.
    this.i[0] = ibp31d.a("A");
    this.i[1] = ibp31d.a("SP");
    this.i[2] = ibp31d.a("C");
  }
}

}
