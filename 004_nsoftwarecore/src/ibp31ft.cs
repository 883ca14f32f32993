/*
 * Sets up one configuration's tables in the constructor, each string passed through ibp31d.a.
 * Array c maps 23 request slots to field names and d maps 7 reply slots. g fills only its first
 * three operation slots and leaves the rest as NULL text. e carries twelve entries that alternate
 * names and values, so f is 6, half of its length.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
internal class ibp31ft : ibp31dk
{
  public ibp31ft()
  {
    this.a = 41;
    this.b = ibp31d.a("https://payments.verisign.com/payflowlink");
    this.c = new ibp31d[23];
    this.c[0] = ibp31d.a("EXPDATE");
    this.c[1] = ibp31d.a("NULL");
    this.c[2] = ibp31d.a("CARDNUM");
    this.c[3] = ibp31d.a("CSC");
    this.c[4] = ibp31d.a("ADDRESS");
    this.c[5] = ibp31d.a("CITY");
    this.c[6] = ibp31d.a("COUNTRY");
    this.c[7] = ibp31d.a("EMAIL");
    this.c[8] = ibp31d.a("FAX");
    this.c[9] = ibp31d.a("NAME");
    this.c[10] = ibp31d.a("CUSTID");
    this.c[11] = ibp31d.a("NULL");
    this.c[12] = ibp31d.a("PHONE");
    this.c[13] = ibp31d.a("STATE");
    this.c[14] = ibp31d.a("ZIP");
    this.c[15] = ibp31d.a("INVOICE");
    this.c[16] = ibp31d.a("LOGIN");
    this.c[17] = ibp31d.a("PWD");
    this.c[18] = ibp31d.a("AMOUNT");
    this.c[19] = ibp31d.a("DESCRIPTION");
    this.c[20] = ibp31d.a("TYPE");
    this.c[21] = ibp31d.a("NULL");
    this.c[22] = ibp31d.a("NULL");
    this.d = new ibp31d[7];
    this.d[0] = ibp31d.a("RESULT");
    // Reply slot 1 gets an empty string rather than the NULL text.
    this.d[1] = ibp31d.a("");
    this.d[2] = ibp31d.a("AUTHCODE");
    this.d[3] = ibp31d.a("AVSDATA");
    this.d[4] = ibp31d.a("PNREF");
    // Reply slot 5 reuses INVOICE, the same name that request slot 15 holds.
    this.d[5] = ibp31d.a("INVOICE");
    this.d[6] = ibp31d.a("CSCMATCH");
    this.e = new ibp31d[12];
    this.e[0] = ibp31d.a("MFCIsapiCommand");
    this.e[1] = ibp31d.a("Orders");
    this.e[2] = ibp31d.a("ECHODATA");
    this.e[3] = ibp31d.a("True");
    this.e[4] = ibp31d.a("ORDERFORM");
    this.e[5] = ibp31d.a("False");
    this.e[6] = ibp31d.a("SHOWCONFIRM");
    this.e[7] = ibp31d.a("False");
    this.e[8] = ibp31d.a("METHOD");
    this.e[9] = ibp31d.a("CC");
    this.e[10] = ibp31d.a("PARTNER");
    this.e[11] = ibp31d.a("VeriSign");
    this.f = 6;
    this.g = new ibp31d[7];
    this.g[0] = ibp31d.a("S");
    this.g[1] = ibp31d.a("A");
    this.g[2] = ibp31d.a("D");
    this.g[3] = ibp31d.a("NULL");
    this.g[4] = ibp31d.a("NULL");
    this.g[5] = ibp31d.a("NULL");
    this.g[6] = ibp31d.a("NULL");
    // h has one slot that is never assigned, so it stays at the array default; i sets only its
    // first slot, to 0.
    this.h = new ibp31d[1];
    this.i = new ibp31d[3];
    this.i[0] = ibp31d.a("0");
  }
}

}
