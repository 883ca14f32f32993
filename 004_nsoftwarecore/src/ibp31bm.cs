/*
 * Builds one configuration of parallel string tables in the constructor, each entry passed through
 * ibp31d.a. Array c holds 23 request field names, d holds 7 reply field names, g holds 7 operation
 * names, and h holds card type names after a leading *USR* entry, while e holds extra entries that
 * alternate name and value. Slots share meaning by position with the other classes here, so c[2]
 * is the card number field and c[18] the amount field in each class that sets them.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
internal class ibp31bm : ibp31dk
{
  public ibp31bm()
  {
    this.a = 38;
    this.b = ibp31d.a("https://ukvps.protx.com");
    this.c = new ibp31d[23];
    this.c[0] = ibp31d.a("ExpiryDate");
    this.c[1] = ibp31d.a("NULL");
    this.c[2] = ibp31d.a("CardNumber");
    this.c[3] = ibp31d.a("CV2");
    this.c[4] = ibp31d.a("BillingAddress");
    this.c[5] = ibp31d.a("NULL");
    this.c[6] = ibp31d.a("NULL");
    this.c[7] = ibp31d.a("CustomerEMail");
    this.c[8] = ibp31d.a("ContactFax");
    this.c[9] = ibp31d.a("CardHolder");
    // Slot 10 gets an empty string, not the NULL text used for the other unset slots.
    this.c[10] = ibp31d.a("");
    this.c[11] = ibp31d.a("NULL");
    this.c[12] = ibp31d.a("ContactNumber");
    this.c[13] = ibp31d.a("NULL");
    this.c[14] = ibp31d.a("BillingPostCode");
    this.c[15] = ibp31d.a("VendorTxCode");
    this.c[16] = ibp31d.a("Vendor");
    this.c[17] = ibp31d.a("NULL");
    this.c[18] = ibp31d.a("Amount");
    this.c[19] = ibp31d.a("Description");
    this.c[20] = ibp31d.a("TxType");
    this.c[21] = ibp31d.a("CardType");
    this.c[22] = ibp31d.a("VPSTxID");
    this.d = new ibp31d[7];
    this.d[0] = ibp31d.a("Status");
    this.d[1] = ibp31d.a("StatusDetail");
    this.d[2] = ibp31d.a("TxAuthNo");
    this.d[3] = ibp31d.a("AVSCV2");
    this.d[4] = ibp31d.a("VPSTxId");
    this.d[5] = ibp31d.a("NULL");
    this.d[6] = ibp31d.a("CV2Result");
    this.e = new ibp31d[4];
    this.e[0] = ibp31d.a("VPSProtocol");
    this.e[1] = ibp31d.a("2.22");
    this.e[2] = ibp31d.a("Currency");
    this.e[3] = ibp31d.a("USD");
    // f is half the length of e: four entries give two name/value pairs.
    this.f = 2;
    this.g = new ibp31d[7];
    this.g[0] = ibp31d.a("PAYMENT");
    this.g[1] = ibp31d.a("DEFERRED");
    this.g[2] = ibp31d.a("RELEASE");
    this.g[3] = ibp31d.a("REFUND");
    this.g[4] = ibp31d.a("ABORT");
    this.g[5] = ibp31d.a("NULL");
    this.g[6] = ibp31d.a("NULL");
    this.h = new ibp31d[8];
    this.h[0] = ibp31d.a("*USR*");
    this.h[1] = ibp31d.a("VISA");
    this.h[2] = ibp31d.a("MC");
    this.h[3] = ibp31d.a("AMEX");
    this.h[4] = ibp31d.a("Delta");
    this.h[5] = ibp31d.a("Solo");
    this.h[6] = ibp31d.a("Switch");
    this.h[7] = ibp31d.a("NULL");
    this.i = new ibp31d[3];
    this.i[0] = ibp31d.a("OK");
  }
}

}
