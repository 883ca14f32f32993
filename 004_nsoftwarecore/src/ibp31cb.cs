/*
 * Sets up an ibp31ev in which every field is a placeholder. a is -1 and b is empty text, c and d
 * repeat "(null)", e is empty with f at 0, and g, h and i have null slots.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core {
    internal class ibp31cb : ibp31ev {
        public ibp31cb() {

            a = - 1;
            b = ibp31d.a("");
            // c and d use "(null)" in every slot, so no position carries a distinct value.
            c = new ibp31d[]{ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)")};
            d = new ibp31d[]{ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)")};
            e = new ibp31d[]{ };
            f = 0;
            // g and h each get one null slot, and i gets three.
            g = new ibp31d[1];
            h = new ibp31d[1];
            i = new ibp31d[3];
        }
    }
}
