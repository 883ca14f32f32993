/*
 * Declares the operations for sending dispatch work to trucks' on-board computers: generating
 * master files, assigning or cancelling single calls or whole routes, messaging a truck, and
 * keeping the company GPS mapping current. Routes are identified by a route id plus a date
 * throughout. The interface type can be resolved either from that pair or from a truck number.
 */
using System;

namespace TxObjects
{
    public interface IOBC
    {
        void GenerateMasterFiles(TxFleetMind.MasterFileTypes type);
        void GenerateMasterFiles(TxFleetMind.MasterFileTypes type, TxOBC.InterfaceType interfaceType);
        void AssignCall(TxAssignedCall txAC);
        void AssignCallNoCheck(TxAssignedCall txAC);
        void AssignRoute(Int32 routeid, DateTime date, Boolean includeNoService, System.Collections.ArrayList excludedCalls);
        void CancelCall(TxAssignedCall txAC);
        void CancelRoute(Int32 route, DateTime date);
        void SendMessage(Int32 route, DateTime date, String message);
        void SendMessage(String wholeTruckGPS, String message);
        Boolean DoesTruckHaveOBC(Int32 route, DateTime date);
        String FillCompGps();
        Boolean UpdateCOMPGPS(String fmid, String truckid, String company);
        void PurgeMessages(String path, Int32 days, TxOBC.InterfaceType type);
        TxOBC.InterfaceType GetInterfaceType(Int32 route, DateTime date);
        TxOBC.InterfaceType GetInterfaceType(Int32 truck);
    }
}
