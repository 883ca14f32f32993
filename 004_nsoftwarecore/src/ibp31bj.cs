namespace nsoftware.core
{
    using nsoftware.core.j2cs; 

    internal class ibp31bj : ibp31dk
    {
        public ibp31bj() 
        {
            a = 25;
            b = ibp31d.a("https://vault.trustcommerce.com/trans/");
            // Positions matter here: index 2 holds the card number name and index 18 the amount,
            // matching the same slots in the other subclasses that fill them.
            c = new ibp31d[]{ibp31d.a("exp"), ibp31d.a("NULL"), ibp31d.a("cc"), ibp31d.a("cvv"), ibp31d.a("address1"), ibp31d.a("city"), ibp31d.a("country"), ibp31d.a("email"), ibp31d.a("NULL"), ibp31d.a("name"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("phone"), ibp31d.a("state"), ibp31d.a("zip"), ibp31d.a("ticket"), ibp31d.a("custid"), ibp31d.a("password"), ibp31d.a("amount"), ibp31d.a("NULL"), ibp31d.a("action"), ibp31d.a("NULL"), ibp31d.a("transid")};
            d = new ibp31d[]{ibp31d.a("status"), ibp31d.a("declinetype"), ibp31d.a("NULL"), ibp31d.a("avs"), ibp31d.a("transid"), ibp31d.a("NULL"), ibp31d.a("NULL")};
            e = new ibp31d[]{ibp31d.a("media"), ibp31d.a("cc"), ibp31d.a("avs"), ibp31d.a("y")};
            // 2 is the number of name/value pairs in e's four entries: "media" with "cc" and "avs"
            // with "y".
            f = 2;
            g = new ibp31d[]{ibp31d.a("sale"), ibp31d.a("preauth"), ibp31d.a("postauth"), ibp31d.a("credit"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL")};
            h = new ibp31d[1];
            i = new ibp31d[]{ibp31d.a("accepted"), ibp31d.a("approved"), null};
        }
    }
}
