/*
 * Fills, in the constructor, an integer in a, an endpoint string in b and the arrays c, d, e, g, h
 * and i, each entry being a string literal passed through ibp31d.a. Every one of the 23 slots of c
 * holds the literal text NULL, and e is empty with f set to 0. These tables match those built by
 * ibp31g value for value, except that a is 43 here and 42 there.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
internal class ibp31at : ibp31dk
{
  public ibp31at()
  {
    this.a = 43;
    // b is a host and port with no URL scheme, unlike the https addresses set in the other
    // classes.
    this.b = ibp31d.a("secure.linkpt.net:1129");
    this.c = new ibp31d[23];
    this.c[0] = ibp31d.a("NULL");
    this.c[1] = ibp31d.a("NULL");
    this.c[2] = ibp31d.a("NULL");
    this.c[3] = ibp31d.a("NULL");
    this.c[4] = ibp31d.a("NULL");
    this.c[5] = ibp31d.a("NULL");
    this.c[6] = ibp31d.a("NULL");
    this.c[7] = ibp31d.a("NULL");
    this.c[8] = ibp31d.a("NULL");
    this.c[9] = ibp31d.a("NULL");
    this.c[10] = ibp31d.a("NULL");
    this.c[11] = ibp31d.a("NULL");
    this.c[12] = ibp31d.a("NULL");
    this.c[13] = ibp31d.a("NULL");
    this.c[14] = ibp31d.a("NULL");
    this.c[15] = ibp31d.a("NULL");
    this.c[16] = ibp31d.a("NULL");
    this.c[17] = ibp31d.a("NULL");
    this.c[18] = ibp31d.a("NULL");
    this.c[19] = ibp31d.a("NULL");
    this.c[20] = ibp31d.a("NULL");
    this.c[21] = ibp31d.a("NULL");
    this.c[22] = ibp31d.a("NULL");
    this.d = new ibp31d[7];
    this.d[0] = ibp31d.a("r_approved");
    this.d[1] = ibp31d.a("r_error");
    this.d[2] = ibp31d.a("r_code");
    this.d[3] = ibp31d.a("r_avs");
    this.d[4] = ibp31d.a("r_ref");
    this.d[5] = ibp31d.a("r_ordernum");
    this.d[6] = ibp31d.a("r_avs");
    this.e = new ibp31d[0];
    this.f = 0;
    this.g = new ibp31d[7];
    this.g[0] = ibp31d.a("SALE");
    this.g[1] = ibp31d.a("PREAUTH");
    this.g[2] = ibp31d.a("POSTAUTH");
    this.g[3] = ibp31d.a("CREDIT");
    this.g[4] = ibp31d.a("VOID");
    this.g[5] = ibp31d.a("POSTAUTH");
    this.g[6] = ibp31d.a("NULL");
    this.h = new ibp31d[1];
    this.i = new ibp31d[3];
    this.i[0] = ibp31d.a("APPROVED");
  }
}

}
