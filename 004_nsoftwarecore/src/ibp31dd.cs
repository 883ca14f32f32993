/*
 * Fills the inherited fields with one fixed configuration. a is 9 and b holds an HTTPS address. c
 * and d list 29 and 7 names by position, the same lengths the placeholder classes allocate, with
 * the text "NULL" in several positions. e through i add a name/value pair and short code lists.
 */
namespace nsoftware.core {
    using nsoftware.core.j2cs;
    internal class ibp31dd : ibp31ev {
        public ibp31dd() {
            a = 9;
            b = ibp31d.a("https://secure.netbilling.com/gw/native/direct2.1");
            // Each name is tied to its index, so the order must be kept; CUST_NAME1 fills both
            // index 4 and index 16, and index 18 is "NULL".
            c = new ibp31d[] {
                ibp31d.a("ACH_ROUTING"),
                ibp31d.a("ACH_ACCOUNT"),
                ibp31d.a("NULL"),
                ibp31d.a("NULL"),
                ibp31d.a("CUST_NAME1"),
                ibp31d.a("ACH_CHECKNUMBER"),
                ibp31d.a("ACH_ID_DL"),
                ibp31d.a("ACH_ID_STATE"),
                ibp31d.a("ACH_ID_BIRTHDATE"),
                ibp31d.a("ACH_ID_SSN"),
                ibp31d.a("ACH_ID_TAXID"),
                ibp31d.a("CUST_ADDR_STREET"),
                ibp31d.a("CUST_ADDR_CITY"),
                ibp31d.a("CUST_ADDR_COUNTRY"),
                ibp31d.a("CUST_EMAIL"),
                ibp31d.a("NULL"),
                ibp31d.a("CUST_NAME1"),
                ibp31d.a("NULL"),
                ibp31d.a("NULL"),
                ibp31d.a("CUST_PHONE"),
                ibp31d.a("CUST_ADDR_STATE"),
                ibp31d.a("CUST_ADDR_ZIP"),
                ibp31d.a("NULL"),
                ibp31d.a("GEN_ACCOUNT"),
                ibp31d.a("NULL"),
                ibp31d.a("GEN_AMOUNT"),
                ibp31d.a("GEN_DESCRIPTION"),
                ibp31d.a("GEN_TRANS_TYPE"),
                ibp31d.a("GEN_MASTER_ID")
            };
            d = new ibp31d[] {
                ibp31d.a("RET_STATUS"),
                ibp31d.a("RET_AUTH_MSG"),
                ibp31d.a("RET_AUTH_CODE"),
                ibp31d.a("RET_AVS_CODE"),
                ibp31d.a("RET_TRANS_ID"),
                ibp31d.a("NULL"),
                ibp31d.a("NULL")
            };
            // e is a flat array read as alternating name and value, so its length stays even; it
            // holds one pair here, and f below is 1.
            e = new ibp31d[] {
                ibp31d.a("GEN_PAYMENT_TYPE"), ibp31d.a("K")
            };
            f = 1;
            // g has two entries, while h is a one-element array whose element is a null reference.
            g = new ibp31d[] { ibp31d.a("SALE"), ibp31d.a("CREDIT") };
            h = new ibp31d[1];
            // All three elements of i are set here, each to a one-character code.
            i = new ibp31d[] { ibp31d.a("1"), ibp31d.a("R"), ibp31d.a("I") };
        }
    }
}
