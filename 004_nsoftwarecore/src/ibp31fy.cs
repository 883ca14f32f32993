namespace nsoftware.core
{
    using nsoftware.core.j2cs; 

    internal class ibp31fy : ibp31dk
    {
        public ibp31fy() 
        {
            a = 26;
            b = ibp31d.a("https://order.psigate.com/order.asp");
            c = new ibp31d[]{ibp31d.a("ExpMonth"), ibp31d.a("ExpYear"), ibp31d.a("CardNumber"), ibp31d.a("NULL"), ibp31d.a("Baddr1"), ibp31d.a("Bcity"), ibp31d.a("Bcountry"), ibp31d.a("Email"), ibp31d.a("Fax"), ibp31d.a("Bname"), ibp31d.a("Userid"), ibp31d.a("NULL"), ibp31d.a("Phone"), ibp31d.a("Bstate"), ibp31d.a("Bzip"), ibp31d.a("Oid"), ibp31d.a("MerchantId"), ibp31d.a("NULL"), ibp31d.a("FullTotal"), ibp31d.a("Comments"), ibp31d.a("ChargeType"), ibp31d.a("NULL"), ibp31d.a("ReferNum")};
            // These response entries are numbers as text, not names: each one equals its own index
            // except the "-1" at indexes 3 and 6.
            d = new ibp31d[]{ibp31d.a("0"), ibp31d.a("1"), ibp31d.a("2"), ibp31d.a("-1"), ibp31d.a("4"), ibp31d.a("5"), ibp31d.a("-1")};
            e = new ibp31d[0];
            f = 0;
            // The first three codes are the digits 0 to 2, and the rest are "NULL".
            g = new ibp31d[]{ibp31d.a("0"), ibp31d.a("1"), ibp31d.a("2"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL")};
            h = new ibp31d[1];
            i = new ibp31d[]{ibp31d.a("1"), null, null};
        }
    }
}
