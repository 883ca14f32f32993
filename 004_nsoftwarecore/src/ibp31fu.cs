/*
 * Populates the inherited tables of a gateway profile with fixed literals in the shared slot
 * layout. Its extra request entries take the same one-pair shape as ibp31c2. Its operation table
 * is left entirely as "NULL" strings.
 */
#pragma warning disable 1591

using nsoftware.core.j2cs;

namespace nsoftware.core {
    /// **
    //* IBizPaySkipjack...
    //* This is the SDK that integrates to developers with Skipjack!!
    //*/
    //* CheckoutVariables: Month|Year|Accountnumber|cvv2|Streetaddress|City|Country|Email|Fax|sjname|NULL|NULL|Shiptophone|State|Zipcode|Ordernumber|Serialnumber|NULL|Transactionamount|Comment|NULL|NULL|NULL
    internal class ibp31fu : ibp31dk {

        public ibp31fu() {
            this.a = 22;
            this.b = ibp31d.a("https://www.skipjackic.com/scripts/evolvCC.dll?AuthorizeAPI");
            // Six slots hold "NULL": 10, 11, 17, 20, 21 and 22. Slot 9 carries a single name field
            // where some siblings split first and last names across slots 9 and 11.
            this.c = new ibp31d[23];
            this.c[0] = ibp31d.a("Month");
            this.c[1] = ibp31d.a("Year");
            this.c[2] = ibp31d.a("Accountnumber");
            this.c[3] = ibp31d.a("cvv2");
            this.c[4] = ibp31d.a("Streetaddress");
            this.c[5] = ibp31d.a("City");
            this.c[6] = ibp31d.a("Country");
            this.c[7] = ibp31d.a("Email");
            this.c[8] = ibp31d.a("Fax");
            this.c[9] = ibp31d.a("sjname");
            this.c[10] = ibp31d.a("NULL");
            this.c[11] = ibp31d.a("NULL");
            this.c[12] = ibp31d.a("Shiptophone");
            this.c[13] = ibp31d.a("State");
            this.c[14] = ibp31d.a("Zipcode");
            this.c[15] = ibp31d.a("Ordernumber");
            this.c[16] = ibp31d.a("Serialnumber");
            this.c[17] = ibp31d.a("NULL");
            this.c[18] = ibp31d.a("Transactionamount");
            this.c[19] = ibp31d.a("Comment");
            this.c[20] = ibp31d.a("NULL");
            this.c[21] = ibp31d.a("NULL");
            this.c[22] = ibp31d.a("NULL");
            this.d = new ibp31d[7];
            this.d[0] = ibp31d.a("szIsApproved");
            this.d[1] = ibp31d.a("szAuthorizationDeclinedMessage");
            this.d[2] = ibp31d.a("AUTHCODE");
            this.d[3] = ibp31d.a("szAVSResponseCode");
            this.d[4] = ibp31d.a("szTransactionFileName");
            this.d[5] = ibp31d.a("szOrderNumber");
            this.d[6] = ibp31d.a("szCVV2ResponseCode");
            // e holds one name followed by an empty literal, and f = 1 matches its two entries.
            this.e = new ibp31d[2];
            this.e[0] = ibp31d.a("orderstring");
            this.e[1] = ibp31d.a("");
            this.f = 1;
            // All seven g slots hold "NULL", making this the only constructor here that sets no
            // operation value.
            this.g = new ibp31d[7];
            this.g[0] = ibp31d.a("NULL");
            this.g[1] = ibp31d.a("NULL");
            this.g[2] = ibp31d.a("NULL");
            this.g[3] = ibp31d.a("NULL");
            this.g[4] = ibp31d.a("NULL");
            this.g[5] = ibp31d.a("NULL");
            this.g[6] = ibp31d.a("NULL");
            // h has one null slot, and i[0] is "1" with i[1] and i[2] left null.
            this.h = new ibp31d[1];
            this.i = new ibp31d[3];
            this.i[0] = ibp31d.a("1");
        }

    }

}

#pragma warning restore 1591
