/*
 * Assigns fixed literals to the inherited tables of one more gateway profile, in the slot layout
 * the sibling constructors share. Several names appear in both the request table and the response
 * table. Its g table uses two-letter codes, and it is the only one that fills g's last slot.
 */
#pragma warning disable 1591

using nsoftware.core.j2cs;

namespace nsoftware.core {
    /// **
    //* IBizPayIVERIFY...
    //* This is the SDK that integrates to developers with IVERIFY!!
    //*/
    //* CheckoutVariables: ccexp_month|ccexp_year|cc_number|cnp_security|billing_address1|billing_city|billing_country|billing_email|billing_fax|billing_first_name|NULL|billing_last_name|billing_phone|billing_state|billing_zip|merchant_trace_nbr|merchant_echo_id|merchant_pin|grand_total|product_description|transaction_type|NULL|order_number
    internal class ibp31f : ibp31dk {

        public ibp31f() {
            this.a = 23;
            this.b = ibp31d.a("https://wwws.echo-inc.com/scripts/INR200.EXE");
            // Only slots 10 and 21 hold "NULL". The order_number name sits in request slot 22 and
            // response slot 4, and merchant_trace_nbr in request slot 15 and response slot 5.
            this.c = new ibp31d[23];
            this.c[0] = ibp31d.a("ccexp_month");
            this.c[1] = ibp31d.a("ccexp_year");
            this.c[2] = ibp31d.a("cc_number");
            this.c[3] = ibp31d.a("cnp_security");
            this.c[4] = ibp31d.a("billing_address1");
            this.c[5] = ibp31d.a("billing_city");
            this.c[6] = ibp31d.a("billing_country");
            this.c[7] = ibp31d.a("billing_email");
            this.c[8] = ibp31d.a("billing_fax");
            this.c[9] = ibp31d.a("billing_first_name");
            this.c[10] = ibp31d.a("NULL");
            this.c[11] = ibp31d.a("billing_last_name");
            this.c[12] = ibp31d.a("billing_phone");
            this.c[13] = ibp31d.a("billing_state");
            this.c[14] = ibp31d.a("billing_zip");
            this.c[15] = ibp31d.a("merchant_trace_nbr");
            this.c[16] = ibp31d.a("merchant_echo_id");
            this.c[17] = ibp31d.a("merchant_pin");
            this.c[18] = ibp31d.a("grand_total");
            this.c[19] = ibp31d.a("product_description");
            this.c[20] = ibp31d.a("transaction_type");
            this.c[21] = ibp31d.a("NULL");
            this.c[22] = ibp31d.a("order_number");
            // d[1] is "NULL" here. In that slot most siblings put a message or error key.
            this.d = new ibp31d[7];
            this.d[0] = ibp31d.a("status");
            this.d[1] = ibp31d.a("NULL");
            this.d[2] = ibp31d.a("auth_code");
            this.d[3] = ibp31d.a("avs_result");
            this.d[4] = ibp31d.a("order_number");
            this.d[5] = ibp31d.a("merchant_trace_nbr");
            this.d[6] = ibp31d.a("security_result");
            // e alternates two names with the values "S" and "1", and f = 2 is half of its four
            // entries.
            this.e = new ibp31d[4];
            this.e[0] = ibp31d.a("order_type");
            this.e[1] = ibp31d.a("S");
            this.e[2] = ibp31d.a("counter");
            this.e[3] = ibp31d.a("1");
            this.f = 2;
            // Slots 4 and 5 are "NULL". Slot 6 is set to a code, which no other constructor here
            // does.
            this.g = new ibp31d[7];
            this.g[0] = ibp31d.a("EV");
            this.g[1] = ibp31d.a("AV");
            this.g[2] = ibp31d.a("DS");
            this.g[3] = ibp31d.a("CR");
            this.g[4] = ibp31d.a("NULL");
            this.g[5] = ibp31d.a("NULL");
            this.g[6] = ibp31d.a("AD");
            // h keeps a single unassigned slot. i[0] gets "G" and i[1] and i[2] stay null.
            this.h = new ibp31d[1];
            this.i = new ibp31d[3];
            this.i[0] = ibp31d.a("G");
        }
    }
}

#pragma warning restore 1591
