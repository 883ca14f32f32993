namespace nsoftware.core
{
    using nsoftware.core.j2cs; 

    internal class ibp31fn : ibp31dk
    {
        public ibp31fn() 
        {
            a = 28;
            b = ibp31d.a("https://payments.verisign.com/payflowlink");
            // The request name "INVOICE" at index 15 also appears in the response array at index
            // 5.
            c = new ibp31d[]{ibp31d.a("EXPDATE"), ibp31d.a("NULL"), ibp31d.a("CARDNUM"), ibp31d.a("CSC"), ibp31d.a("ADDRESS"), ibp31d.a("CITY"), ibp31d.a("COUNTRY"), ibp31d.a("EMAIL"), ibp31d.a("FAX"), ibp31d.a("NAME"), ibp31d.a("CUSTID"), ibp31d.a("NULL"), ibp31d.a("PHONE"), ibp31d.a("STATE"), ibp31d.a("ZIP"), ibp31d.a("INVOICE"), ibp31d.a("LOGIN"), ibp31d.a("PWD"), ibp31d.a("AMOUNT"), ibp31d.a("DESCRIPTION"), ibp31d.a("TYPE"), ibp31d.a("NULL"), ibp31d.a("NULL")};
            d = new ibp31d[]{ibp31d.a("RESULT"), ibp31d.a(""), ibp31d.a("AUTHCODE"), ibp31d.a("AVSDATA"), ibp31d.a("PNREF"), ibp31d.a("INVOICE"), ibp31d.a("CSCMATCH")};
            // The entries form six name/value pairs that alternate, such as "ECHODATA" with
            // "True"; f below records that count of 6.
            e = new ibp31d[]{ibp31d.a("MFCIsapiCommand"), ibp31d.a("Orders"), ibp31d.a("ECHODATA"), ibp31d.a("True"), ibp31d.a("ORDERFORM"), ibp31d.a("False"), ibp31d.a("SHOWCONFIRM"), ibp31d.a("False"), ibp31d.a("METHOD"), ibp31d.a("CC"), ibp31d.a("PARTNER"), ibp31d.a("VeriSign")};
            f = 6;
            // Only slots 0 to 2 carry codes, and the rest are "NULL".
            g = new ibp31d[]{ibp31d.a("S"), ibp31d.a("A"), ibp31d.a("D"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL")};
            h = new ibp31d[1];
            i = new ibp31d[]{ibp31d.a("0"), null, null};
        }
    }
}
