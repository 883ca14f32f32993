namespace nsoftware.core
{
    using nsoftware.core.j2cs; 

    internal class ibp31f5 : ibp31dk
    {
        public ibp31f5() 
        {
            a = 29;
            b = ibp31d.a("https://epayhip.paymentech.net/authorize");
            c = new ibp31d[]{ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL")};
            // The response entries are paths starting with a slash, and all seven slots are
            // filled.
            d = new ibp31d[]{ibp31d.a("/ApprovalStatus"), ibp31d.a("/StatusMsg"), ibp31d.a("/ResponseCodes/AuthCode"), ibp31d.a("/ResponseCodes/AVSRespCode"), ibp31d.a("/TxRefNum"), ibp31d.a("/OrderNumber"), ibp31d.a("/ResponseCodes/CVV2RespCode")};
            e = new ibp31d[0];
            f = 0;
            // "AC" sits at both index 0 and index 5.
            g = new ibp31d[]{ibp31d.a("AC"), ibp31d.a("A"), ibp31d.a("C"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("AC"), ibp31d.a("NULL")};
            h = new ibp31d[1];
            // Only the first entry is set, and the other two stay null.
            i = new ibp31d[]{ibp31d.a("1"), null, null};
        }
    }
}
