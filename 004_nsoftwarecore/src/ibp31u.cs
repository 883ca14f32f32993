/*
 * Fills the ibp31ev fields with a second concrete set of values. a is 50 and b wraps an HTTPS
 * address. c names request fields in 29 slots, d holds numbers as text, and i lists accepted
 * spellings.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core {
    internal class ibp31u : ibp31ev {
        public ibp31u() {

            a = 50;
            b = ibp31d.a("https://epaysecure.transfirst.com/eLink/checkPD.asp");
            c = new ibp31d[]{ibp31d.a("routingNumber"), ibp31d.a("accountNumber"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("checkNumber"), ibp31d.a("driversLicense"), ibp31d.a("driversLicenseState"), ibp31d.a("BirthDate"), ibp31d.a("socSecNum"), ibp31d.a("NULL"), ibp31d.a("customerAddress"), ibp31d.a("customerCity"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("customerName"), ibp31d.a("customerNumber"), ibp31d.a("NULL"), ibp31d.a("customerPhone"), ibp31d.a("customerState"), ibp31d.a("customerZip"), ibp31d.a("orderNumber"), ibp31d.a("ePayAccountNum"), ibp31d.a("password"), ibp31d.a("dollarAmount"), ibp31d.a("Misc1"), ibp31d.a("NULL"), ibp31d.a("NULL")};
            // d keeps the seven slots used elsewhere but holds numeric text, with -1 in three of
            // them.
            d = new ibp31d[]{ibp31d.a("1"), ibp31d.a("3"), ibp31d.a("0"), ibp31d.a("-1"), ibp31d.a("2"), ibp31d.a("-1"), ibp31d.a("-1")};
            e = new ibp31d[]{ };
            f = 0;
            // g and h each hold two empty texts, not the single null slot of the placeholder
            // classes.
            g = new ibp31d[]{ibp31d.a(""), ibp31d.a("")};
            h = new ibp31d[]{ibp31d.a(""), ibp31d.a("")};
            // i lists one word in three capitalisations, so each spelling is its own entry.
            i = new ibp31d[]{ibp31d.a("Accepted"), ibp31d.a("ACCEPTED"), ibp31d.a("accepted")};
        }
    }
}
