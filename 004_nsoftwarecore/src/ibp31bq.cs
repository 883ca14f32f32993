namespace nsoftware.core
{
    using nsoftware.core.j2cs; 

    internal class ibp31bq : ibp31dk
    {
        public ibp31bq() 
        {
            a = 30;
            // Unlike the sibling subclasses, the endpoint here is a bare host and port with no URL
            // scheme.
            b = ibp31d.a("secure.linkpt.net:1129");
            c = new ibp31d[]{ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL")};
            // "r_avs" appears at both index 3 and index 6.
            d = new ibp31d[]{ibp31d.a("r_approved"), ibp31d.a("r_error"), ibp31d.a("r_code"), ibp31d.a("r_avs"), ibp31d.a("r_ref"), ibp31d.a("r_ordernum"), ibp31d.a("r_avs")};
            e = new ibp31d[0];
            f = 0;
            // "POSTAUTH" is used again at index 5.
            g = new ibp31d[]{ibp31d.a("SALE"), ibp31d.a("PREAUTH"), ibp31d.a("POSTAUTH"), ibp31d.a("CREDIT"), ibp31d.a("VOID"), ibp31d.a("POSTAUTH"), ibp31d.a("NULL")};
            h = new ibp31d[1];
            i = new ibp31d[]{ibp31d.a("APPROVED"), null, null};
        }
    }
}
