/*
 * Fills the inherited fields with a second fixed configuration. a is 8 and b holds an HTTPS
 * address. c and d name 29 and 7 positions, with the text "NULL" in the rest. e carries ten extra
 * name/value pairs, and f records that count.
 */
namespace nsoftware.core {
    using nsoftware.core.j2cs;
    internal class ibp31fz : ibp31ev {
        public ibp31fz() {
            a = 8;
            b = ibp31d.a("https://secure.paymentclearing.com/cgi-bin/rc/ord.cgi");
            // Each name keeps its index; first and last names take separate slots 16 and 18, and
            // slot 4 is "NULL".
            c = new ibp31d[] {
                ibp31d.a("aba"),
                ibp31d.a("account"),
                ibp31d.a("NULL"),
                ibp31d.a("NULL"),
                ibp31d.a("NULL"),
                ibp31d.a("check_num"),
                ibp31d.a("NULL"),
                ibp31d.a("NULL"),
                ibp31d.a("NULL"),
                ibp31d.a("NULL"),
                ibp31d.a("NULL"),
                ibp31d.a("address"),
                ibp31d.a("city"),
                ibp31d.a("country"),
                ibp31d.a("email"),
                ibp31d.a("NULL"),
                ibp31d.a("first_name"),
                ibp31d.a("NULL"),
                ibp31d.a("last_name"),
                ibp31d.a("phone"),
                ibp31d.a("state"),
                ibp31d.a("zip"),
                ibp31d.a("NULL"),
                ibp31d.a("vendor_id"),
                ibp31d.a("NULL"),
                ibp31d.a("1_cost"),
                ibp31d.a("1_desc"),
                ibp31d.a("NULL"),
                ibp31d.a("NULL")
            };
            // Only indexes 1, 2 and 4 carry names; the other four positions are "NULL".
            d = new ibp31d[] {
                ibp31d.a("NULL"),
                ibp31d.a("err"),
                ibp31d.a("authcode"),
                ibp31d.a("NULL"),
                ibp31d.a("xid"),
                ibp31d.a("NULL"),
                ibp31d.a("NULL")
            };
            // Pairs are kept in order with repeats: the key "lookup" appears four times, so
            // collapsing the array into a map with unique keys would drop three of them. The key
            // "1_desc" also appears in c at index 26.
            e = new ibp31d[] {
                ibp31d.a("home_page"), ibp31d.a("http://www.itransact.com"),
                ibp31d.a("ret_addr"), ibp31d.a("https://secure.itransact.com/cgi-bin/mas/nvpairs.cgi"),
                ibp31d.a("ret_mode"), ibp31d.a("post"),
                ibp31d.a("post_back_on_error"), ibp31d.a("1"),
                ibp31d.a("1_qty"), ibp31d.a("1"),
                ibp31d.a("lookup"), ibp31d.a("xid"),
                ibp31d.a("lookup"), ibp31d.a("authcode"),
                ibp31d.a("lookup"), ibp31d.a("avs_response"),
                ibp31d.a("lookup"), ibp31d.a("cvv2_response"),
                ibp31d.a("1_desc"), ibp31d.a("Total")
            };
            // f is 10, the number of pairs in e: 20 entries divided by 2.
            f = 10;
            g = new ibp31d[1];
            h = new ibp31d[1];
            // Only the first of the three elements in i is set; the other two are null references,
            // not text, so readers must check each element for null.
            i = new ibp31d[] { ibp31d.a("0"), null, null };
        }
    }
}
