/*
 * Fills the inherited tables of a gateway profile with fixed literals, keeping the slot layout
 * shared by the sibling constructors. Compared with them, this profile has the longest list of
 * operation words and an eight-entry e. It is also the only one whose h table holds card-brand
 * strings. All values are set once in the constructor and never change within the shown code.
 */
#pragma warning disable 1591

using nsoftware.core.j2cs;

namespace nsoftware.core {
    /// **
    //* IBizPayInnovative...
    //* This is the SDK that integrates to developers with Innovative!!
    //*/
    //* CheckoutVariables: month|year|ccnumber|ccidentifier1|baddress|bcity|bcountry|bemail|bfax|ccname|NULL|NULL|bphone|bstate|bzip|ordernumber|username|pw|fulltotal|NULL|trantype|cardtype|trans_id
    internal class ibp31cn : ibp31dk {

        public ibp31cn() {
            this.a = 20;
            this.b = ibp31d.a("https://transactions.innovativegateway.com/servlet/com.gateway.aai.Aai");
            // Slots 10, 11 and 19 hold the literal "NULL". Slots 20 and 21 carry trantype and
            // cardtype, and slot 22 carries trans_id.
            this.c = new ibp31d[23];
            this.c[0] = ibp31d.a("month");
            this.c[1] = ibp31d.a("year");
            this.c[2] = ibp31d.a("ccnumber");
            this.c[3] = ibp31d.a("ccidentifier1");
            this.c[4] = ibp31d.a("baddress");
            this.c[5] = ibp31d.a("bcity");
            this.c[6] = ibp31d.a("bcountry");
            this.c[7] = ibp31d.a("bemail");
            this.c[8] = ibp31d.a("bfax");
            this.c[9] = ibp31d.a("ccname");
            this.c[10] = ibp31d.a("NULL");
            this.c[11] = ibp31d.a("NULL");
            this.c[12] = ibp31d.a("bphone");
            this.c[13] = ibp31d.a("bstate");
            this.c[14] = ibp31d.a("bzip");
            this.c[15] = ibp31d.a("ordernumber");
            this.c[16] = ibp31d.a("username");
            this.c[17] = ibp31d.a("pw");
            this.c[18] = ibp31d.a("fulltotal");
            this.c[19] = ibp31d.a("NULL");
            this.c[20] = ibp31d.a("trantype");
            this.c[21] = ibp31d.a("cardtype");
            this.c[22] = ibp31d.a("trans_id");
            // Response slots 0 and 6 hold "NULL". Slot 5 reuses the ordernumber name from request
            // slot 15.
            this.d = new ibp31d[7];
            this.d[0] = ibp31d.a("NULL");
            this.d[1] = ibp31d.a("error");
            this.d[2] = ibp31d.a("approval");
            this.d[3] = ibp31d.a("avs");
            this.d[4] = ibp31d.a("anatransid");
            this.d[5] = ibp31d.a("ordernumber");
            this.d[6] = ibp31d.a("NULL");
            // The eight literals alternate names and values, giving four pairs. f = 4 is half the
            // length, the same ratio held in every constructor here.
            this.e = new ibp31d[8];
            this.e[0] = ibp31d.a("target_app");
            this.e[1] = ibp31d.a("WebCharge_v5.06");
            this.e[2] = ibp31d.a("response_mode");
            this.e[3] = ibp31d.a("simple");
            this.e[4] = ibp31d.a("response_fmt");
            this.e[5] = ibp31d.a("url_encoded");
            this.e[6] = ibp31d.a("upg_auth");
            this.e[7] = ibp31d.a("");
            this.f = 4;
            // Slots 0 to 4 spell out sale, preauth, postauth, credit and void, and slots 5 and 6
            // stay "NULL". ibp31fw uses this same slot order for its own operation words.
            this.g = new ibp31d[7];
            this.g[0] = ibp31d.a("sale");
            this.g[1] = ibp31d.a("preauth");
            this.g[2] = ibp31d.a("postauth");
            this.g[3] = ibp31d.a("credit");
            this.g[4] = ibp31d.a("void");
            this.g[5] = ibp31d.a("NULL");
            this.g[6] = ibp31d.a("NULL");
            // This is the only h in the document with real entries. Card-brand strings fill slots
            // 1 to 6, with "NULL" in slots 0 and 7.
            this.h = new ibp31d[8];
            this.h[0] = ibp31d.a("NULL");
            this.h[1] = ibp31d.a("visa");
            this.h[2] = ibp31d.a("mc");
            this.h[3] = ibp31d.a("amex");
            this.h[4] = ibp31d.a("discover");
            this.h[5] = ibp31d.a("diners");
            this.h[6] = ibp31d.a("jcb");
            this.h[7] = ibp31d.a("NULL");
            // i has three slots but only i[0] is set, to "0", leaving i[1] and i[2] null.
            this.i = new ibp31d[3];
            this.i[0] = ibp31d.a("0");
        }

    }

}

#pragma warning restore 1591
