/*
 * Declares an RFID SOAP service on the TxWebBase base class. It has two web methods that take the
 * token header. One receives a work-order confirmation from a vehicle, with the RFID tags and
 * serial numbers of removed and delivered items plus position and notes. The other receives an
 * RFID tag verification with an observation code. Both take every value as a string, and both
 * return true for any arguments.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.ComponentModel;
using TxObjects;

namespace WSRouting.WSRout_RFID
{
    /// <summary>
    /// Summary description for WS_RFID
    /// </summary>
    [WebService(Namespace = "http://www.melteren.example", Description = "Web Service for RFID", Name = "WS_RFID")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    public class WS_RFID : TxWebService.TxWebBase.TxWebBase
    {
        /// <summary>
        /// Unlike the cancel service, no method group is assigned here, so the value stays whatever
        /// TxWebBase gives it.
        /// </summary>
        public WS_RFID()
        {
        }

        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"
        <summary>
        Handle the WO confirmation back from Sonrai
        </summary>
        <param name='sCompCode'>Company Code</param>
        <param name='sVehicleTimestamp'>Local Vehicle timestamp</param>
        <param name='sCallID'>Melteren Call ID</param>
        <param name='sLatitude'>Latitude</param>
        <param name='sLongtitude'>Longtitude</param>
        <param name='sRFIDRemoval'>RFID tag which be removed</param>
        <param name='sSerialNumbRemoval'>Serial# which be removed</param>
        <param name='sRFIDDelivery'>RFID tag which be deliveried</param>
        <param name='sSearialNumbDelivery'>Serial# which be deliveried</param>
        <param name='sNote'>Notes</param>
        <returns>Result Field T for True, F for False as a result of the consumption of the service</returns>")]
        public Boolean HandleWOConfirmation(string sCompCode, string sVehicleTimestamp, string sCallID, string sLatitude, string sLongtitude, string sRFIDRemoval, string sSerialNumbRemoval, string sRFIDDelivery, string sSearialNumbDelivery, string sNote)
        {
            // The parameters are not read, so the method returns true whatever is passed in.
            return true;
        }

        [WebMethod(Description = @"
        <summary>
        Handle the RFID verification back from Sonrai
        </summary>
        <param name='sCompCode'>Company Code</param>
        <param name='sRouteDate'>Route Date [MM/DD/YYYY]</param>
        <param name='sVehicleTimestamp'>Local Vehicle timestamp</param>
        <param name='sRFID'>RFID tag which be servered</param>
        <param name='sLatitude'>Latitude</param>
        <param name='sLongtitude'>Longtitude</param>
        <param name='sObservation'>Observation ['1' = Violation tags, '2' = Bin Service - Maintenance, '3' = TBD]</param>
        <returns>Result Field T for True, F for False as a result of the consumption of the service</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public Boolean HandleRFIDVerification(string sCompCode, string sRouteDate, string sVehicleTimestamp, string sRFID, string sLatitude, string sLongtitude, string sObservation)
        {
            // The route date, RFID tag and observation code are not read here; the method returns
            // true for every input.
            return true;
        }
    }
}
