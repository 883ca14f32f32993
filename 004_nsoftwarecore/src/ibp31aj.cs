/*
 * Configures an ibp31dk subclass entirely in its constructor, filling fields a through i with
 * fixed values built by ibp31d.a; nothing here reads or changes them afterwards.
 */
namespace nsoftware.core
{
    using System;
    using nsoftware.core.j2cs; 

    internal class ibp31aj : ibp31dk
    {
        public ibp31aj() 
        {
            a = 27;
            b = ibp31d.a("https://xmlic.payfuse.com:443");
            // All 23 slots are the "NULL" placeholder, so this subclass supplies no request field
            // names; keep the count at 23 to match the sibling subclasses.
            c = new ibp31d[]{ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL")};
            // The entries are absolute XML element paths, and only index 5 is left as "NULL".
            d = new ibp31d[]{ibp31d.a("/EngineDocList/EngineDoc/OrderFormDoc/Transaction/CardProcResp/CcErrCode"), ibp31d.a("/EngineDocList/EngineDoc/OrderFormDoc/Transaction/CardProcResp/CcReturnMsg"), ibp31d.a("/EngineDocList/EngineDoc/OrderFormDoc/Transaction/AuthCode"), ibp31d.a("/EngineDocList/EngineDoc/OrderFormDoc/Transaction/CardProcResp/AvsRespCode"), ibp31d.a("/EngineDocList/EngineDoc/OrderFormDoc/Transaction/Id"), ibp31d.a("NULL"), ibp31d.a("/EngineDocList/EngineDoc/OrderFormDoc/Transaction/CardProcResp/Cvv2Resp")};
            e = new ibp31d[0];
            f = 0;
            g = new ibp31d[]{ibp31d.a("Auth"), ibp31d.a("PreAuth"), ibp31d.a("PostAuth"), ibp31d.a("Credit"), ibp31d.a("Void"), ibp31d.a("NULL"), ibp31d.a("NULL")};
            h = new ibp31d[1];
            i = new ibp31d[]{ibp31d.a("1"), ibp31d.a("4"), null};
        }
    }
}
