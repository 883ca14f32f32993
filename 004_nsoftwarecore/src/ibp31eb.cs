/*
 * Creates an ibp31ev with only placeholder settings. a is -1, b is empty, and c and d are all
 * "(null)". e is empty and f is 0, and g, h and i are unfilled arrays of lengths 1, 1 and 3.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core {
    internal class ibp31eb : ibp31ev {
        public ibp31eb() {

            a = - 1;
            b = ibp31d.a("");
            c = new ibp31d[]{ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)")};
            d = new ibp31d[]{ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)")};
            // The empty e matches f = 0, as in every file here except ibp31ag.
            e = new ibp31d[]{ };
            f = 0;
            g = new ibp31d[1];
            h = new ibp31d[1];
            i = new ibp31d[3];
        }
    }
}
