/*
 * Fills the inherited tables of a gateway profile with fixed literals in the shared slot layout.
 * It has the largest e of the document, fourteen entries in seven pairs. Its response table uses
 * digit strings rather than key names. Its operation words follow the same slot order as ibp31cn,
 * with one more word in slot 5.
 */
#pragma warning disable 1591

using nsoftware.core.j2cs;

namespace nsoftware.core {
    ////**
    //* IBizPay10WorldForm...
    //* This is the SDK that integrates to developers with WorldForm!!
    //*/
    //* worldform url: https://secure.quickcommerce.net/gateway/transact.dll
    //* CheckoutVariables: x_Exp_Date|NULL|x_Card_Num|x_Card_Code|x_Address|x_City|x_Country|x_Email|x_Fax|x_First_Name|x_Cust_ID|x_Last_Name|x_Phone|x_State|x_Zip|x_Invoice_Num|x_Login|x_Password|x_Amount|x_Description|x_Type|NULL|x_Trans_ID
    internal class ibp31fw : ibp31dk {

        public ibp31fw() {
            this.a = 18;
            this.b = ibp31d.a("https://secure.quickcommerce.net/gateway/transact.dll");
            // Every slot except 1 and 21 carries a name. Slot 0 holds a single expiry field, as in
            // ibp31c2.
            this.c = new ibp31d[23];
            this.c[0] = ibp31d.a("x_Exp_Date");
            this.c[1] = ibp31d.a("NULL");
            this.c[2] = ibp31d.a("x_Card_Num");
            this.c[3] = ibp31d.a("x_Card_Code");
            this.c[4] = ibp31d.a("x_Address");
            this.c[5] = ibp31d.a("x_City");
            this.c[6] = ibp31d.a("x_Country");
            this.c[7] = ibp31d.a("x_Email");
            this.c[8] = ibp31d.a("x_Fax");
            this.c[9] = ibp31d.a("x_First_Name");
            this.c[10] = ibp31d.a("x_Cust_ID");
            this.c[11] = ibp31d.a("x_Last_Name");
            this.c[12] = ibp31d.a("x_Phone");
            this.c[13] = ibp31d.a("x_State");
            this.c[14] = ibp31d.a("x_Zip");
            this.c[15] = ibp31d.a("x_Invoice_Num");
            this.c[16] = ibp31d.a("x_Login");
            this.c[17] = ibp31d.a("x_Password");
            this.c[18] = ibp31d.a("x_Amount");
            this.c[19] = ibp31d.a("x_Description");
            this.c[20] = ibp31d.a("x_Type");
            this.c[21] = ibp31d.a("NULL");
            this.c[22] = ibp31d.a("x_Trans_ID");
            // d holds digit strings rather than key names, and no other constructor here does.
            // They rise from "0" to "38".
            this.d = new ibp31d[7];
            this.d[0] = ibp31d.a("0");
            this.d[1] = ibp31d.a("3");
            this.d[2] = ibp31d.a("4");
            this.d[3] = ibp31d.a("5");
            this.d[4] = ibp31d.a("6");
            this.d[5] = ibp31d.a("7");
            this.d[6] = ibp31d.a("38");
            // The fourteen literals alternate names and values, giving the seven pairs that f = 7
            // counts. One value is a vertical bar, and the last is a double-quote character
            // written with an escape.
            this.e = new ibp31d[14];
            this.e[0] = ibp31d.a("x_Version");
            this.e[1] = ibp31d.a("3.1");
            this.e[2] = ibp31d.a("x_delim_data");
            this.e[3] = ibp31d.a("TRUE");
            this.e[4] = ibp31d.a("x_delim_char");
            this.e[5] = ibp31d.a("|");
            this.e[6] = ibp31d.a("x_relay_response");
            this.e[7] = ibp31d.a("FALSE");
            this.e[8] = ibp31d.a("x_Email_Customer");
            this.e[9] = ibp31d.a("FALSE");
            this.e[10] = ibp31d.a("x_Method");
            this.e[11] = ibp31d.a("cc");
            this.e[12] = ibp31d.a("x_Encap_Char");
            this.e[13] = ibp31d.a("\"");
            this.f = 7;
            // Slots 0 to 4 follow the sale, authorize-only, capture, credit and void order of
            // ibp31cn. Slot 5 adds CAPTURE_ONLY where ibp31cn has "NULL", and slot 6 is "NULL" in
            // both.
            this.g = new ibp31d[7];
            this.g[0] = ibp31d.a("AUTH_CAPTURE");
            this.g[1] = ibp31d.a("AUTH_ONLY");
            this.g[2] = ibp31d.a("PRIOR_AUTH_CAPTURE");
            this.g[3] = ibp31d.a("CREDIT");
            this.g[4] = ibp31d.a("VOID");
            this.g[5] = ibp31d.a("CAPTURE_ONLY");
            this.g[6] = ibp31d.a("NULL");
            // h keeps one unassigned slot, and i[0] is "1", the same value ibp31fu uses.
            this.h = new ibp31d[1];
            this.i = new ibp31d[3];
            this.i[0] = ibp31d.a("1");
        }

    }
}

#pragma warning restore 1591
