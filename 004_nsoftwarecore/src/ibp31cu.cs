namespace nsoftware.core
{
    using nsoftware.core.j2cs; 

    internal class ibp31cu : ibp31dk
    {
        public ibp31cu() 
        {
            a = 24;
            b = ibp31d.a("https://www.eclinx.com/secure/external/Externalauthxml.asp");
            c = new ibp31d[]{ibp31d.a("ExpireMM"), ibp31d.a("ExpireYY"), ibp31d.a("CreditCardNo"), ibp31d.a("CVV"), ibp31d.a("ShipToCity"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NameOnCard"), ibp31d.a("CustCode"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("ShipToZip"), ibp31d.a("invoiceNo"), ibp31d.a("MerchId"), ibp31d.a("Pwd"), ibp31d.a("TotalAmt"), ibp31d.a("ItemDesc1"), ibp31d.a("AuthType"), ibp31d.a("NULL"), ibp31d.a("TranNum")};
            d = new ibp31d[]{ibp31d.a("Status"), ibp31d.a("AuthMsg"), ibp31d.a("AuthCode"), ibp31d.a("AVS"), ibp31d.a("TranNum"), ibp31d.a("NULL"), ibp31d.a("NULL")};
            // Entries alternate name then value, for example "DbCr" with "D" and "CardPresent"
            // with "0", giving the 6 pairs that f records.
            e = new ibp31d[]{ibp31d.a("DbCr"), ibp31d.a("D"), ibp31d.a("CardPresent"), ibp31d.a("0"), ibp31d.a("CustomerPresent"), ibp31d.a("0"), ibp31d.a("TerminalCap"), ibp31d.a("2"), ibp31d.a("POSEntry"), ibp31d.a("3"), ibp31d.a("URL"), ibp31d.a("x")};
            f = 6;
            // Slots 3, 4 and 6 are "NULL", while slot 5 holds "F".
            g = new ibp31d[]{ibp31d.a("B"), ibp31d.a("A"), ibp31d.a("C"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("F"), ibp31d.a("NULL")};
            h = new ibp31d[1];
            // All three entries are filled here, unlike the other subclasses, which pad this array
            // with null.
            i = new ibp31d[]{ibp31d.a("A"), ibp31d.a("V"), ibp31d.a("C")};
        }
    }
}
