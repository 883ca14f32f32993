/*
 * Plain data holders for a route sheet: a route number and date, counters per call status, and
 * three lists of calls, with TxRouteSheetCall pairing a call ID with its status text.
 */
using System;
using MelveZo;

namespace TxObjects
{
    public class TxRouteSheet
    {
        public Int32 RouteNumber;
        public DateTime RouteDate;

        public int nNotStarted, nCustClosed, nSiteClosed, nStopService, nNotThisWeek, nNoService, nNewStart, nCallIn;

        /// <summary>
        /// All three lists start empty rather than null, and as untyped ArrayLists they accept
        /// entries of any type.
        /// </summary>
        public System.Collections.ArrayList
            ChangeCalls = new System.Collections.ArrayList(),
            NewCalls = new System.Collections.ArrayList(),
            ScheduleCalls = new System.Collections.ArrayList();

    }

    public class TxRouteSheetCall
    {
        public int RM02ID;
        public string StatusDesc;

        public TxRouteSheetCall() { }


        public TxRouteSheetCall(int nID, string Desc)
        {
            RM02ID = nID;
            StatusDesc = Desc;
        }


    }
}
