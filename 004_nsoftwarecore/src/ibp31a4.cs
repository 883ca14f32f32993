/*
 * Builds an ibp31ev with nothing configured. a is -1 and b wraps empty text. c and d hold "(null)"
 * in every slot. e is empty with f at 0, and g, h and i are arrays of 1, 1 and 3 slots left null.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core {
    internal class ibp31a4 : ibp31ev {
        public ibp31a4() {

            // The pair a = -1 with empty b is shared by ibp31cb, ibp31eb, ibp31em and ibp31eu.
            // ibp31y differs by using 0 and "(null)".
            a = - 1;
            b = ibp31d.a("");
            c = new ibp31d[]{ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)")};
            d = new ibp31d[]{ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)")};
            e = new ibp31d[]{ };
            f = 0;
            g = new ibp31d[1];
            h = new ibp31d[1];
            i = new ibp31d[3];
        }
    }
}
