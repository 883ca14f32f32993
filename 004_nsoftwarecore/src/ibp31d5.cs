/*
 * Puts placeholder values in each inherited field. a is -1 and b is empty. c and d get 29 and 7
 * entries reading "(null)". e is empty and f is 0.
 */
namespace nsoftware.core {
    using nsoftware.core.j2cs;
    internal class ibp31d5 : ibp31ev {
        public ibp31d5() {
            a = -1;
            b = ibp31d.a("");
            ibp31d[] requestFields = new ibp31d[29];
            for (int index = 0; index < requestFields.Length; index++) {
                requestFields[index] = ibp31d.a("(null)");
            }
            c = requestFields;
            ibp31d[] responseFields = new ibp31d[7];
            for (int index = 0; index < responseFields.Length; index++) {
                responseFields[index] = ibp31d.a("(null)");
            }
            d = responseFields;
            e = new ibp31d[0];
            f = 0;
            // Elements of g, h and i are real nulls, not the "(null)" text placed in c and d, so
            // any reader of these arrays must expect null entries.
            g = new ibp31d[1];
            h = new ibp31d[1];
            i = new ibp31d[3];
        }
    }
}
