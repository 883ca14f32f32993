/*
 * Fills the ibp31ev fields with one concrete set of values. a is 53 and b wraps an HTTPS address.
 * c and d give a field name or NULL for each slot, and e supplies fixed name/value pairs.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core {
    internal class ibp31ag : ibp31ev {
        public ibp31ag() {

            a = 53;
            b = ibp31d.a("https://secure.paymentclearing.com/cgi-bin/rc/ord.cgi");
            // c has 29 slots, as ibp31u does. Unused slots hold the literal text NULL, not the
            // "(null)" text of the placeholder classes.
            c = new ibp31d[]{ibp31d.a("aba"), ibp31d.a("account"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("check_num"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("address"), ibp31d.a("city"), ibp31d.a("country"), ibp31d.a("email"), ibp31d.a("NULL"), ibp31d.a("first_name"), ibp31d.a("NULL"), ibp31d.a("last_name"), ibp31d.a("phone"), ibp31d.a("state"), ibp31d.a("zip"), ibp31d.a("NULL"), ibp31d.a("vendor_id"), ibp31d.a("NULL"), ibp31d.a("1_cost"), ibp31d.a("1_desc"), ibp31d.a("NULL"), ibp31d.a("NULL")};
            d = new ibp31d[]{ibp31d.a("NULL"), ibp31d.a("err"), ibp31d.a("authcode"), ibp31d.a("NULL"), ibp31d.a("xid"), ibp31d.a("NULL"), ibp31d.a("NULL")};
            // e alternates names and values, giving ten pairs. The name lookup appears four times,
            // so the array keeps order and duplicates that a map keyed by name would lose.
            e = new ibp31d[]{ibp31d.a("home_page"), ibp31d.a("http://www.itransact.com"), ibp31d.a("ret_addr"), ibp31d.a("https://secure.itransact.com/cgi-bin/mas/nvpairs.cgi"), ibp31d.a("ret_mode"), ibp31d.a("post"), ibp31d.a("post_back_on_error"), ibp31d.a("1"), ibp31d.a("1_qty"), ibp31d.a("1"), ibp31d.a("lookup"), ibp31d.a("xid"), ibp31d.a("lookup"), ibp31d.a("authcode"), ibp31d.a("lookup"), ibp31d.a("avs_response"), ibp31d.a("lookup"), ibp31d.a("cvv2_response"), ibp31d.a("1_desc"), ibp31d.a("Total")};
            // f is 10, which matches the ten pairs in e. Each other file here pairs an empty e
            // with f = 0.
            f = 10;
            g = new ibp31d[1];
            h = new ibp31d[1];
            // Only the first of i's three slots is set; the other two stay null.
            i = new ibp31d[]{ibp31d.a("0"), null, null};
        }
    }
}
