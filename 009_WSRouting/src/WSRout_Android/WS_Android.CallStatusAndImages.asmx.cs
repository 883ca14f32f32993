/*
 * SOAP web methods that mobile devices call to report call progress, stop or resume routes, record
 * downtime and upload photos and signatures, working against the per-company database and the
 * event log. Six of the web methods share one pattern: check IsAuthorized for the company code,
 * call InitalizeCompDB so that db_Company points at that company's database, run the SQL, and turn
 * any exception into a Log entry plus a false return. The five image methods build an INSERT whose
 * @file and @name placeholders are left for SaveImage, which also receives the company code, the
 * Base64 image and false. Device values are spliced into SQL text through two helpers at the end.
 * SqlText doubles quotes for use inside a literal. SqlNumberOrQuoted passes numbers through bare
 * and quotes anything else.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Services;
using TxWebService.TxWebBase;
using MelveZo;
using MelveZo.TxLogging;
using TxObjects.Cryptography;
using System.Collections;

namespace WSRouting.WSRout_Android
{
    public partial class WS_Android : TxWebBase
    {
        /// <summary>
        /// <summary>Deletes calls based on the given ta01_id list</summary>
        /// <param name='ta01_ids'>A list of ta01_ids set to be deleted</param>
        /// <param name='callCount'>The number of calls being deleted</param>
        /// <param name='companyCode'>Company Code</param>
        /// <returns>Success</returns>
        /// </summary>
        [WebMethod(MessageName = "WS_CALLSRECEIVEDHANDLER", Description = @"
        <summary>Deletes calls based on the given ta01_id list</summary>
        <param name='ta01_ids'>A list of ta01_ids set to be deleted</param>
        <param name='callCount'>The number of calls being deleted</param>
        <param name='companyCode'>Company Code</param>
        <returns>Success</returns>")]
        [System.Web.Services.Protocols.SoapHeader("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public bool WS_CALLSRECEIVEDHANDLER(string[] ta01_ids, int callCount, string companyCode)
        {
            // Starts false, so an unauthorized caller or any failure returns false. Only a
            // completed delete, or an empty id list, sets it true.
            bool retVal = false;

            // Unauthorized requests never touch the database; the else branch logs them without a
            // parameter table.
            if (this.IsAuthorized(companyCode))
            {
                try
                {
                    // Must run before db_Company is used, because it selects the company database
                    // the delete runs against.
                    this.InitalizeCompDB(companyCode);

                    // An empty array issues no statement and still reports success. A null array
                    // makes Count() throw, and control goes to the catch.
                    if (ta01_ids.Count() > 0)
                    {
                        // Each id passes through SqlNumberOrQuoted, so numeric ids stay bare and
                        // anything else becomes a quoted literal. For ids {"5","7x"} the statement
                        // is: delete from ta01 where ta01_id in (5,'7x').
                        string sql = "delete from ta01 where ta01_id in (" + string.Join(",", ta01_ids.Select(id => SqlNumberOrQuoted(id))) + ")";
                        this.db_Company.ExecuteSqlNonQuery(sql);
                    }

                    retVal = true;


                }
                catch (Exception ex)
                {
                    Hashtable param = new Hashtable();
                    param.Add("ta01_ids", String.Join(",", ta01_ids));
                    // callCount is never compared with the array length and has no effect on what
                    // is deleted; it only appears in this log entry.
                    param.Add("callCount", callCount.ToString());
                    param.Add("companyCode", companyCode);
                    Log(ex.ToString(), "WS_CALLSRECEIVEDHANDLER", param);
                    retVal = false;
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "WS_CALLSRECEIVEDHANDLER", null);
                retVal = false;
            }

            return retVal;
        }


        /// <summary>
        /// <summary>starts or stops the route based on the stopped parameter.</summary>
        /// <param name='routeDate'>Route Date [yyyy-MM-dd]</param>
        /// <param name='route'>Route number</param>
        /// <param name='stopped'>starts or stops the route
        ///     <list type='table'>
        ///         <listheader><term>Value</term><description>Description</description></listheader>
        ///         <item><term>1</term><description>Stop the route</description></item>
        ///         <item><term>0</term><description>Start the route</description></item>
        ///     </list>
        /// </param>
        /// <param name='reasonCode'>Downtime reason code</param>
        /// <param name='companyCode'>Company code</param>
        /// <returns>Success</returns>
        /// </summary>
        [WebMethod(MessageName = "WS_UPDATEROUTESTATUS", Description = @"
        <summary>starts or stops the route based on the stopped parameter.</summary>
        <param name='routeDate'>Route Date [yyyy-MM-dd]</param>
        <param name='route'>Route number</param>
        <param name='stopped'>starts or stops the route
            <list type='table'>
                <listheader><term>Value</term><description>Description</description></listheader>
                <item><term>1</term><description>Stop the route</description></item>
                <item><term>0</term><description>Start the route</description></item>
            </list>
        </param>
        <param name='reasonCode'>Downtime reason code</param>
        <param name='companyCode'>Company code</param>
        <returns>Success</returns>")]
        [System.Web.Services.Protocols.SoapHeader("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public bool WS_UPDATEROUTESTATUS(string routeDate, string route, string stopped, string reasonCode, string companyCode)
        {
            // Unauthorized calls return this false without writing any log entry, unlike the other
            // status methods in this class.
            bool retVal = false;

            if (this.IsAuthorized(companyCode))
            {
                try
                {
                    routeDate = routeDate.Replace(".", ""); //strip milliseconds if any

                    this.InitalizeCompDB(companyCode);

                    bool validCode = false;
                    // A stop request is honoured only when reasonCode names a cd22 row whose
                    // cd22_nonprod is 0 and whose code is not empty. Any other value of stopped
                    // skips this lookup.
                    if (stopped == "1")
                    {
                        object val = this.db_Company.ExecuteScalar("SELECT cd22_code from cd22 where cd22_code='" + SqlText(reasonCode) + "' and cd22_nonprod=0");
                        if (val != null && val != DBNull.Value && val.ToString() != "")
                        {
                            validCode = true;
                        }
                    }

                    if (stopped == "1" && !validCode)
                    {
                        // Downtimecode is no valid, ignore values given and process resume
                        stopped = "0";
                    }

                    // After the rewrite above, a "1" here always carries a valid code, so this
                    // test amounts to stopped being "0" or "1". Any other value, such as "2",
                    // skips the update yet still returns true.
                    if (stopped == "0" || (stopped == "1" && (validCode != false)))
                    {
                        // The update is wrapped in an exists check on tr03 for that date and
                        // route, so an unknown route changes nothing and no row is inserted. At
                        // this point tr03_stat receives the literal stopped, which is "0" or "1".
                        string sql = @"
                            declare @date smalldatetime set @date='" + SqlText(routeDate) + @"'
                            declare @route int set @route=" + SqlNumberOrQuoted(route) + @"

                            if exists(select * from tr03 where tr03_date=@date and tr03_numb=@route)
                            begin
	                            update tr03 set tr03_stat = " + stopped + @" where tr03_date=@date and tr03_numb=@route
                            end";

                        this.db_Company.ExecuteSqlNonQuery(sql);
                    }

                    // Reached even when the exists check matched no route, so true does not prove
                    // that a row changed.
                    retVal = true;
                }
                catch (Exception ex)
                {
                    Hashtable param = new Hashtable();
                    param.Add("routeDate", routeDate);
                    param.Add("route", route);
                    param.Add("stopped", stopped);
                    param.Add("companyCode", companyCode);
                    Log(ex.ToString(), "WS_UPDATEROUTESTATUS", param);
                    retVal = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// <summary>Notifies Haul-IT that a call has been received by an Android device.  This notification
        ///     comes in the form of a call history record.</summary>
        /// <param name='dateTime'>Time of the Logoff [yyyy-MM-dd hh:mm tt]</param>
        /// <param name='logid'>Logid of the call received</param>
        /// <param name='driver'>Driver Number</param>
        /// <param name='status'>Status 'D'=Delivered, 'R'=Reviewed, 'S'=Started</param>
        /// <param name='companyCode'>Company Code</param>
        /// <returns>True if successful</returns>
        /// </summary>
        [WebMethod(MessageName = "WS_LOGCALLSTATUS", Description = @"
        <summary>Notifies Haul-IT that a call has been received by an Android device.  This notification
            comes in the form of a call history record.</summary>
        <param name='dateTime'>Time of the Logoff [yyyy-MM-dd hh:mm tt]</param>
        <param name='logid'>Logid of the call received</param>
        <param name='driver'>Driver Number</param>
        <param name='status'>Status 'D'=Delivered, 'R'=Reviewed, 'S'=Started</param>
        <param name='companyCode'>Company Code</param>
        <returns>True if successful</returns>")]
        [System.Web.Services.Protocols.SoapHeader("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public bool WS_LOGCALLSTATUS(string companyCode, List<callStatus> callStatuses)
        {
            // Returns false when unauthorized and when any status in the list fails. Statuses
            // handled before a failure have already been written to the event log.
            bool retVal = false;

            if (this.IsAuthorized(companyCode))
            {
                try
                {
                    this.InitalizeCompDB(companyCode);

                    // A null list throws here and is reported through the catch, which is why the
                    // catch checks callStatuses for null before counting it.
                    foreach (callStatus callStatus in callStatuses)
                    {
                        // Builds "last, first" from RM04 for the driver number and adds the comma
                        // only when both parts are non-blank. Last "Gray" and first "Pat" give
                        // "Gray, Pat"; a blank first name gives just "Gray". The driver value is
                        // turned into text with the invariant culture before SqlNumberOrQuoted.
                        object val = this.db_Company.ExecuteScalar("SELECT ISNULL(RM04_LNAM,'') + CASE WHEN ISNULL(RM04_LNAM,'') <> '' AND ISNULL(RM04_FNAM,'') <> '' THEN ', ' ELSE '' END + ISNULL(RM04_FNAM,'') AS DRIVERNAME FROM RM04 WHERE RM04_NUMB=" + SqlNumberOrQuoted(Convert.ToString(callStatus.driver, CultureInfo.InvariantCulture)));
                        // A driver number with no RM04 row makes ExecuteScalar return null, so the
                        // message is still written, just with an empty driver name.
                        string driverName = (val != null && val != DBNull.Value) ? val.ToString() : "";

                        // Only "D", "R" and "S" produce an entry; any other status is passed over
                        // silently and still counts as success. All three cases use the
                        // WS_Call_Delivered log type and differ only in the message text, and
                        // callStatus.logid ties each entry to its call.
                        switch (callStatus.status)
                        {
                            case "D":
                                //write the logs impersonate 27 which is the original client code.
                                TxLog.WriteEventLog(TxLog.LogTypes.WS_Call_Delivered, "Call has been received by driver " + driverName + " at " + callStatus.time, callStatus.logid);
                                break;
                            case "R":
                                TxLog.WriteEventLog(TxLog.LogTypes.WS_Call_Delivered, "Call has been reviewed by driver " + driverName + " at " + callStatus.time, callStatus.logid);
                                break;
                            case "S":
                                TxLog.WriteEventLog(TxLog.LogTypes.WS_Call_Delivered, "Call has been started by driver " + driverName + " at " + callStatus.time, callStatus.logid);
                                break;
                        }
                    }
                    retVal = true;
                }
                catch (Exception ex)
                {
                    Hashtable param = new Hashtable();
                    if (callStatuses != null)
                    {
                        param.Add("callStatsCount", callStatuses.Count.ToString());
                    }
                    param.Add("companyCode", companyCode);
                    Log(ex.ToString(), "WS_LOGCALLSTATUS", param);
                    retVal = false;
                }
            }
            else
            {
                // The authorization failure is logged, and retVal stays false.
                Log("Invalid Authorization key or no company code.", "WS_CONFIRMDELIVERY", null);
            }

            return retVal;
        }

        /// <summary>
        /// <summary>Notifies Haul-IT that a call has been skipped by an Android device.  This notification
        ///     comes in the form of a call history record.</summary>
        /// <param name='dateTime'>Time of the Logoff [yyyy-MM-dd hh:mm tt]</param>
        /// <param name='logid'>Logid of the call that was skipped</param>
        /// <param name='companyCode'>company code</param>
        /// <returns>True if successful</returns>
        /// </summary>
        [WebMethod(MessageName = "WS_NOTIFYSKIP", Description = @"
        <summary>Notifies Haul-IT that a call has been skipped by an Android device.  This notification
            comes in the form of a call history record.</summary>
        <param name='dateTime'>Time of the Logoff [yyyy-MM-dd hh:mm tt]</param>
        <param name='logid'>Logid of the call that was skipped</param>
        <param name='companyCode'>company code</param>
        <returns>True if successful</returns>")]
        [System.Web.Services.Protocols.SoapHeader("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public bool WS_NOTIFYSKIP(string dateTime, string logid, string companyCode)
        {
            // Starts false for unauthorized callers and for failures.
            bool retVal = false;

            if (this.IsAuthorized(companyCode))
            {
                try
                {
                    dateTime = dateTime.Replace(".", ""); //strip milliseconds if any
                    

                    // Selects the company database, and then the skip is written as a
                    // WS_Call_Delivered event for the call. logid must parse as an Int32. A
                    // non-numeric value throws FormatException and returns false through the
                    // catch, while a null logid converts to 0.
                    this.InitalizeCompDB(companyCode);

                    //write the logs impersonate 27 which is the original client code.
                    TxLog.WriteEventLog(TxLog.LogTypes.WS_Call_Delivered, "Driver has skipped this call at " + dateTime, Convert.ToInt32(logid));
                    retVal = true;
                }
                catch (Exception ex)
                {
                    Hashtable param = new Hashtable();
                    param.Add("dateTime", dateTime);
                    param.Add("logid", logid);

                    param.Add("companyCode", companyCode);
                    Log(ex.ToString(), "WS_LOGIN", param);
                    retVal = false;
                }
            }
            else
            {
                // An unauthorized call is logged and returns false.
                Log("Invalid Authorization key or no company code.", "WS_NOTIFYSKIP", null);
            }

            return retVal;
        }

        /// <summary>
        /// <summary>Saves a call image in IM01</summary>
        /// <param name='logid'>Logid of the call that was skipped</param>
        /// <param name='note'>Caption for the image</param>
        /// <param name='image'>The image encoded in a Base64 string</param>
        /// <param name='companyCode'>2 character company code</param>
        /// <returns>True if successful</returns>
        /// </summary>
        [WebMethod(MessageName = "WS_SAVEIMAGE", Description = @"
        <summary>Saves a call image in IM01</summary>
        <param name='logid'>Logid of the call that was skipped</param>
        <param name='note'>Caption for the image</param>
        <param name='image'>The image encoded in a Base64 string</param>
        <param name='companyCode'>2 character company code</param>
        <returns>True if successful</returns>")]
        [System.Web.Services.Protocols.SoapHeader("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public bool WS_SAVEIMAGE(string logid, string note, string image, string companyCode)
        {
            // The caption is quote-doubled inline and logid goes through SqlNumberOrQuoted. The
            // image bytes and name stay as @file and @name for SaveImage, and IM01_PROCESSED is
            // written as 1. This method has no authorization check or try block of its own, so a
            // null note throws before SaveImage is reached.
            string sql = "INSERT INTO IM01(IM01_LOGID,IM01_NOTE,IM01_PROCESSED,IM01_FILE,IM01_NAME) VALUES (" + SqlNumberOrQuoted(logid) + ",'" + note.Replace("'", "''") + "',1,@file,@name)";
            // The web method's result is exactly what SaveImage returns for this statement and
            // company.
            return SaveImage(companyCode, image, sql, false);
        }

        /// <summary>
        /// <summary>saves customer service issue images</summary>
        /// <param name='sc01call'>Customer service issue ID (sc01_call)</param>
        /// <param name='image'>Image string in base64 string format</param>
        /// <param name='companyCode'>Company code</param>
        /// <returns>Success</returns>
        /// </summary>
        [WebMethod(MessageName = "WS_SAVECUSTOMERSERVICEIMAGE", Description = @"
        <summary>saves customer service issue images</summary>
        <param name='sc01call'>Customer service issue ID (sc01_call)</param>
        <param name='image'>Image string in base64 string format</param>
        <param name='companyCode'>Company code</param>
        <returns>Success</returns>")]
        [System.Web.Services.Protocols.SoapHeader("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public bool WS_SAVECUSTOMERSERVICEIMAGE(string sc01call, string image, string companyCode)
        {
            // Same pattern as WS_SAVEIMAGE but into SC01P, with only the issue id spliced in.
            // There is no caption column, so only the file and name placeholders remain for
            // SaveImage.
            string sql = "INSERT INTO SC01P(SC01P_CALL,SC01P_FILE,SC01P_FILENAME) VALUES(" + SqlNumberOrQuoted(sc01call) + ", @file, @name)";
            return SaveImage(companyCode, image, sql, false);
        }

        /// <summary>
        /// <summary>Saves a signature image in IM02</summary>
        /// <param name='logid'>Logid of the call the signature is for</param>
        /// <param name='companyCode'>2 character company code</param>
        /// <param name='signTime'>Time the signature was captured [yyyy-MM-dd hh:mm tt]</param>
        /// <param name='image'>The image encoded in a Base64 string</param>
        /// <param name='signer'>Name of the person who signed</param>
        /// <returns>True if successful</returns>
        /// </summary>
        [WebMethod(MessageName = "WS_SAVECALLSIGNATURE", Description = @"
        <summary>Saves a signature image in IM02</summary>
        <param name='logid'>Logid of the call the signature is for</param>
        <param name='companyCode'>2 character company code</param>
        <param name='signTime'>Time the signature was captured [yyyy-MM-dd hh:mm tt]</param>
        <param name='image'>The image encoded in a Base64 string</param>
        <param name='signer'>Name of the person who signed</param>
        <returns>True if successful</returns>")]
        [System.Web.Services.Protocols.SoapHeader("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public bool WS_SAVECALLSIGNATURE(string logid, string companyCode, string signTime, string image, string signer)
        {
            // Unauthorized callers get false, and no log entry is written.
            bool retVal = false;

            if (this.IsAuthorized(companyCode))
            {
                try
                {
                    signTime = signTime.Replace(".", ""); //strip milliseconds if any

                    this.InitalizeCompDB(companyCode);
                    // Reads the call's work order number. isnull turns a missing value into 0, so
                    // a single check below covers both the null and the zero case.
                    string sql = "select isnull(rm03_wonu,0) as wo from rm03 where rm03_logid=" + SqlNumberOrQuoted(logid);
                    object val = this.db_Company.ExecuteScalar(sql);
                    // A non-zero work order is kept. Otherwise the next WO_NUMB value from
                    // getNextSystemCounter is written to RM03 before the signature is stored. If
                    // no RM03 row matches, val is null, ToString throws, and the catch returns
                    // false with no image saved.
                    if (val == DBNull.Value || val.ToString() == "0")
                    {
                        int wonum = this.getNextSystemCounter("WO_NUMB");
                        this.db_Company.ExecuteSqlNonQuery("UPDATE RM03 SET RM03_WONU = " + wonum + " WHERE RM03_LOGID=" + SqlNumberOrQuoted(logid));
                    }


                    // IM02 rows are keyed by the result of Cryptography.Encode on logid, not by
                    // the raw logid. Code that looks these rows up must encode the logid the same
                    // way.
                    string encodedLogid = TxObjects.Cryptography.Cryptography.Encode(logid);
                    // signTime and signer become quoted text with single quotes doubled; @name and
                    // @file are left for SaveImage. A null signer throws inside the try, and the
                    // method returns false.
                    string SQL = "INSERT INTO IM02(IM02_EN_LOGID,IM02_NAME,IM02_SIGNTIME,IM02_PROCESSED,IM02_FILE,IM02_NOTE) VALUES ('" + encodedLogid + "',@name,'" + SqlText(signTime) + "',1,@file,'" + signer.Replace("'", "''") + "')";
                    // Runs after the work order update, so a failed image save still leaves the
                    // newly assigned work order number on RM03.
                    retVal = this.SaveImage(companyCode, image, SQL, false);
                }
                catch (Exception ex)
                {
                    Hashtable param = new Hashtable();
                    param.Add("logid", logid);
                    param.Add("companyCode", companyCode);
                    param.Add("signTime", signTime);
                    param.Add("signer", signer);
                    Log(ex.ToString(), "WS_SAVECALLSIGNATURE", param);
                    retVal = false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// <summary>Saves a signature image in IM03</summary>
        /// <param name='ticketNumber'>Disposal ticket number</param>
        /// <param name='facilityCode'>Facility code for the disposal ticket</param>
        /// <param name='note'>Caption for the image</param>
        /// <param name='image'>The image encoded in a Base64 string</param>
        /// <param name='companyCode'>2 character company code</param>
        /// <returns>True if successful</returns>
        /// </summary>
        [WebMethod(MessageName = "WS_SAVEDISPOSALIMAGE", Description = @"
        <summary>Saves a signature image in IM03</summary>
        <param name='ticketNumber'>Disposal ticket number</param>
        <param name='facilityCode'>Facility code for the disposal ticket</param>
        <param name='note'>Caption for the image</param>
        <param name='image'>The image encoded in a Base64 string</param>
        <param name='companyCode'>2 character company code</param>
        <returns>True if successful</returns>")]
        [System.Web.Services.Protocols.SoapHeader("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public bool WS_SAVEDISPOSALIMAGE(string ticketNumber, string facilityCode, string note, string image, string companyCode)
        {
            // Facility, ticket number and caption are all stored as quoted text with quotes
            // doubled. With no try block here, a null argument throws before SaveImage runs.
            string sql = "INSERT INTO IM03(IM03_FAC,IM03_NUMB,IM03_NAME,IM03_NOTE,IM03_FILE) "
                + "VALUES ('" + facilityCode.Replace("'", "''") + "','" + ticketNumber.Replace("'", "''") + "',@name,'" + note.Replace("'", "''") + "',@file)";
            
            // Passes the company code on to SaveImage, because this method does no InitalizeCompDB
            // or authorization check of its own.
            return SaveImage(companyCode, image, sql, false);
        }

        /// <summary>
        /// <summary>Saves a signature image in IM03</summary>
        /// <param name='ticketNumber'>Disposal ticket number</param>
        /// <param name='facilityCode'>Facility code for the disposal ticket</param>
        /// <param name='note'>Caption for the image</param>
        /// <param name='image'>The image encoded in a Base64 string</param>
        /// <param name='companyCode'>2 character company code</param>
        /// <returns>True if successful</returns>
        /// </summary>
        [WebMethod(MessageName = "WS_SAVEEXTRADISPOSALIMAGE", Description = @"
        <summary>Saves a signature image in IM03</summary>
        <param name='ticketNumber'>Disposal ticket number</param>
        <param name='facilityCode'>Facility code for the disposal ticket</param>
        <param name='note'>Caption for the image</param>
        <param name='image'>The image encoded in a Base64 string</param>
        <param name='companyCode'>2 character company code</param>
        <returns>True if successful</returns>")]
        [System.Web.Services.Protocols.SoapHeader("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public bool WS_SAVEEXTRADISPOSALIMAGE(string ticketNumber, string facilityCode, string note, string image, string companyCode)
        {
            bool retVal = false;

            // Same IM03 insert as WS_SAVEDISPOSALIMAGE. The difference is the LM02 note update
            // that follows a successful save.
            string sql = "INSERT INTO IM03(IM03_FAC,IM03_NUMB,IM03_NAME,IM03_NOTE,IM03_FILE) VALUES ('" + facilityCode.Replace("'", "''") + "','" + ticketNumber.Replace("'", "''") + "',@name,'" + note.Replace("'", "''") + "',@file)";
            retVal = SaveImage(companyCode, image, sql, false);

            // The LM02 note changes only after the image was saved, and only for a caption that is
            // not blank after trimming.
            if (retVal && note.Trim() != "")
            {
                // Reads LM02_NOT1 of the first row matching facility and ticket (an empty string
                // when there is none or it is null). It appends two spaces and the caption, cuts
                // the result to 50 characters, and writes it to every matching row. Example: "Load
                // ok" with caption "wet" becomes "Load ok  wet". Exceptions here are not caught,
                // because this method has no try block.
                this.db_Company.ExecuteSqlNonQuery("UPDATE LM02 SET LM02_NOT1 = left(isnull((select top 1 lm02_not1 from lm02 where lm02_dste='" + facilityCode.Replace("'", "''") + "' and lm02_numb='" + ticketNumber.Replace("'", "''") + "'),'') + ' ' + ' " + note.Replace("'", "''") + "',50) WHERE LM02_DSTE='" + facilityCode.Replace("'", "''") + "' AND LM02_NUMB='" + ticketNumber.Replace("'", "''") + "' ");
            }

            return retVal;
        }

        /// <summary>
        /// <summary>Saves downtime to table RM07</summary>
        /// <param name='routeDate'>Route date [yyyy-MM-dd]</param>
        /// <param name='route'>Route number</param>
        /// <param name='downtimeCode'>Downtime code</param>
        /// <param name='truck'>Truck number</param>
        /// <param name='odometer'>Current odometer value [int]</param>
        /// <param name='startTime'>Time the downtime started [yyyy-MM-dd hh:mm tt]</param>
        /// <param name='endTime'>Time the downtime ended [yyyy-MM-dd hh:mm tt]</param>
        /// <param name='companyCode'>2 character company code</param>
        /// <returns>True if successful</returns>
        /// </summary>
        [WebMethod(MessageName = "WS_SAVEDOWNTIME", Description = @"
        <summary>Saves downtime to table RM07</summary>
        <param name='routeDate'>Route date [yyyy-MM-dd]</param>
        <param name='route'>Route number</param>
        <param name='downtimeCode'>Downtime code</param>
        <param name='truck'>Truck number</param>
        <param name='odometer'>Current odometer value [int]</param>
        <param name='startTime'>Time the downtime started [yyyy-MM-dd hh:mm tt]</param>
        <param name='endTime'>Time the downtime ended [yyyy-MM-dd hh:mm tt]</param>
        <param name='companyCode'>2 character company code</param>
        <returns>True if successful</returns>")]
        [System.Web.Services.Protocols.SoapHeader("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public bool WS_SAVEDOWNTIME(string routeDate, string route, string downtimeCode, string truck, string odometer, string startTime, string endTime, string companyCode)
        {
            // Unauthorized callers get false along with a log entry.
            bool retVal = false;

            if (this.IsAuthorized(companyCode))
            {
                try
                {
                    routeDate = routeDate.Replace(".", ""); //strip milliseconds if any
                    startTime = startTime.Replace(".", ""); //strip milliseconds if any
                    endTime = endTime.Replace(".", ""); //strip milliseconds if any

                    this.InitalizeCompDB(companyCode);
                    // Downtime is inserted only when RM05 has no row for this route date and
                    // route. When such a row exists, the method writes nothing and still reports
                    // success.
                    if (this.db_Company.GetRecordCount("RM05 WHERE RM05_DATE='" + SqlText(routeDate) + "' AND RM05_ROUT=" + SqlNumberOrQuoted(route)) <= 0)
                    {
                        // Picks the driver for the route: that day's tr03_driv when a tr03 row
                        // exists with a value, otherwise the route's rm01_driv. A route missing
                        // from rm01 returns no row, and the insert then writes null.
                        string sql = @"   select case when tr03_driv is null then rm01_driv else tr03_driv end as tr03_driv
                                            from rm01
                                            left outer join (select * from tr03 where tr03_date='" + SqlText(routeDate) + @"')tr03 on TR03_NUMB = RM01_NUMB
                                            where rm01_numb=" + SqlNumberOrQuoted(route);

                        object driv = this.db_Company.ExecuteScalar(sql);

                        // Convert.ToDateTime parses with the server's current culture. An
                        // unparsable start or end time throws, and the method returns false
                        // through the catch.
                        DateTime start = Convert.ToDateTime(startTime);
                        DateTime end = Convert.ToDateTime(endTime);
                        // The duration is kept in minutes and may be fractional or negative. 10:00
                        // AM to 10:45 AM gives 45, a 90-second stop gives 1.5, and an end before
                        // the start gives a negative count.
                        TimeSpan duration = end - start;
                        double minuteCount = duration.TotalMinutes;
                        string time = minuteCount.ToString();

                        // The minute count and the driver number are spliced in unquoted, and the
                        // route date, start and end are stored as text next to the derived
                        // minutes. A null driver is written as the SQL keyword null.
                        sql = "insert into rm07(rm07_rdte,rm07_rout,rm07_reason,rm07_time,rm07_truk,rm07_odom,rm07_stime,rm07_etime,rm07_driv) values ('" + SqlText(routeDate) + "'," + SqlNumberOrQuoted(route) + ",'" + downtimeCode.Replace("'", "''") + "'," + time + "," + SqlNumberOrQuoted(truck) + "," + SqlNumberOrQuoted(odometer) + ",'" + SqlText(startTime) + "','" + SqlText(endTime) + "'," + (driv == null || driv == DBNull.Value ? "null" : driv.ToString()) + ")";
                        this.db_Company.ExecuteSqlNonQuery(sql);

                        retVal = true;
                    }
                    else
                    {
                        // The RM05 row blocks the insert, but the device is still told the call
                        // succeeded.
                        retVal = true;
                    }

                }
                catch (Exception ex)
                {
                    Hashtable param = new Hashtable();
                    param.Add("routeDate", routeDate);
                    param.Add("route", route);
                    param.Add("downtimeCode", downtimeCode);
                    param.Add("truck", truck);
                    param.Add("odometer", odometer);
                    param.Add("startTime", startTime);
                    param.Add("endTime", endTime);
                    param.Add("companyCode", companyCode);
                    Log(ex.ToString(), "WS_SAVEDOWNTIME", param);
                    retVal = false;
                }
            }
            else
            {
                // An unauthorized call is logged and returns false.
                Log("Invalid Authorization key or no company code.", "WS_SAVEDOWNTIME", null);
            }

            return retVal;
        }

        /// <summary>
        /// Escapes a value for use inside a quoted SQL string literal.
        /// </summary>
        private static string SqlText(string value)
        {
            // Turns null into an empty string and "a'b" into "a''b". Callers write the surrounding
            // quotes themselves.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns a numeric value as is; anything else is quoted so it cannot change the statement.
        /// </summary>
        private static string SqlNumberOrQuoted(string value)
        {
            // null and empty both return an empty string, so nothing is spliced at that position
            // in the SQL.
            if (string.IsNullOrEmpty(value))
            {
                return value ?? "";
            }

            decimal number;
            // Accepts only digits with an optional sign and decimal point, read with the invariant
            // culture. "12" and "-3.5" come back unchanged, while " 12", "1,000" and "1e3" fail
            // this test.
            if (decimal.TryParse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
            {
                return value;
            }

            // Non-numeric text is wrapped in quotes with inner quotes doubled, so "7x" gives '7x'
            // and "a'b" gives 'a''b'.
            return "'" + value.Replace("'", "''") + "'";
        }
    }
}
