/*
 * Contract for a parser that reads inbound truck message files and writes outbound ones. Inbound
 * readers take a file path, fill a ref field structure (and, for some, lists of lifts or
 * pictures), and return a Boolean. Outbound operations take truck save and send paths plus a
 * SqlConnection passed in by the caller.
 */
using System;

using System.Windows.Forms;

using System.Data.SqlClient;

namespace TxObjects
{
    public interface IParser
    {
        string Name { get; }

        string[] masterFileTypes { get; }

        /// <summary>
        /// fields is passed by ref, so an implementation may replace the whole structure. liftInfo
        /// and picInfo are untyped ArrayLists whose element types the interface does not fix.
        /// </summary>
        Boolean ConfirmMessage(ref ConfirmMessageFields fields, ref System.Collections.ArrayList liftInfo, ref System.Collections.ArrayList picInfo, string path);

        Boolean CallInMessage(ref CallInMessageFields fields, ref System.Collections.ArrayList picInfo, string path);

        Boolean DriverMessage(ref DriverMessageFields fields, string path);

        Boolean DriverActivityCode(ref DriverActivityCodeFields fields, string path);

        /// <summary>
        /// Unlike the other readers, disposal fields come back in an ArrayList, so one file can
        /// yield any number of field records.
        /// </summary>
        Boolean DisposalMessage(ref System.Collections.ArrayList fields, ref System.Collections.ArrayList picInfo, string path);

        Boolean IncompleteMessage(ref IncompleteMessageFields fields, string path);

        Boolean DeliveryConfirmation(ref DeliveryConfirmationFields fields, string path);

        Boolean RouteSelectMessage(ref RouteSelectFields fields, string path);

        Boolean LogoffMessage(ref LogoffFields fields, string path);

        Boolean ProgressNotification(ref ProgressNotificationFields fields, string path);

        string GetTruckIDFromGPSID(string gpsID, SqlConnection dbConn);

        int GetNumberOfTrucksUsingInterface(SqlConnection dbConnDATA);

        string GetDataBase(string path, SqlConnection dbConn);

        string GetFileType(string path);

        /// <summary>
        /// FormatDate, FormatTime and FormatTimeWithSeconds convert vendor-format strings. Each
        /// implementation fixes the input and output formats.
        /// </summary>
        string FormatDate(string FLDate);

        string FormatTime(string FLTime);

        string FormatTimeWithSeconds(string FLTime);

        string GetUOM(string fluom, SqlConnection dbConn);

        string GetDowntime(string fldowntime, SqlConnection dbConn);

        string GetRawMessageType(string path);

        Boolean GetTimeShots(ref System.Collections.ArrayList columnLinks, string path);

        string GenerateMasterFile(string type, string truckSavePath, string truckSendPath, SqlConnection dbConn);

        /// <summary>
        /// isTruckinTR03 is passed to every outbound call and to DoesTruckHaveOBC. seq identifies
        /// the call within a route on a date, and CancelCall also takes a logid.
        /// </summary>
        void AssignCall(Boolean isTruckinTR03, int route, DateTime date, decimal seq, Boolean showParsed, string truckSavePath, string truckSendPath, SqlConnection dbConn);

        void AssignRoute(Boolean isTruckinTR03, int route, DateTime date, Boolean showParsed, string truckSavePath, string truckSendPath, System.Collections.ArrayList excludedCalls, SqlConnection dbConn);

        void CancelCall(Boolean isTruckinTR03, int route, DateTime date, decimal seq, int logid, string truckSavePath, string truckSendPath, SqlConnection dbConn);

        void CancelRoute(Boolean isTruckinTR03, int route, DateTime date, string truckSavePath, string truckSendPath, SqlConnection dbConn);

        void SendMessage(Boolean isTruckinTR03, int route, DateTime date, string gps, string message, string truckSavePath, string truckSendPath, SqlConnection dbConn);
        
        Boolean DoesTruckHaveOBC(Boolean isTruckinTR03, int route, DateTime date, SqlConnection dbConn);

        string FillCompGps(int maxTrucks, string company, SqlConnection dataConn, SqlConnection compConn);

        /// <summary>
        /// message is ref so the implementation can hand back text alongside the Boolean result.
        /// maxTrucks is also passed to FillCompGps.
        /// </summary>
        Boolean UpdateCOMPGPS(ref string message, int maxTrucks, string fmid, string truckid, string company, SqlConnection dataConn, SqlConnection compCon, string companyDBName);
    }
}
