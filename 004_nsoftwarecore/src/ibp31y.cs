/*
 * Builds a placeholder ibp31ev that differs from the other placeholder classes. a is 0 rather than
 * -1, and b wraps "(null)" rather than empty text.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core {
    internal class ibp31y : ibp31ev {
        public ibp31y() {

            a = 0;
            b = ibp31d.a("(null)");
            // c and d still repeat "(null)" in every slot.
            c = new ibp31d[]{ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)")};
            d = new ibp31d[]{ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)")};
            // e is empty, matching f = 0.
            e = new ibp31d[]{ };
            f = 0;
            g = new ibp31d[1];
            h = new ibp31d[1];
            i = new ibp31d[3];
        }
    }
}
