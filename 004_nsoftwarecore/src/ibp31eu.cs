/*
 * Initializes an ibp31ev with placeholder values only. a is -1 and b is empty text. c and d
 * contain "(null)" throughout, e is empty with f at 0, and g, h and i are null-filled arrays.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core {
    internal class ibp31eu : ibp31ev {
        public ibp31eu() {

            a = - 1;
            b = ibp31d.a("");
            c = new ibp31d[]{ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)")};
            d = new ibp31d[]{ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)")};
            e = new ibp31d[]{ };
            f = 0;
            g = new ibp31d[1];
            h = new ibp31d[1];
            // i keeps three slots even though none is set, the same length as in ibp31ag and
            // ibp31u.
            i = new ibp31d[3];
        }
    }
}
