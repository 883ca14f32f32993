/*
 * Serves Android route devices through SOAP web methods. The methods return container locations
 * for a truck, save GPS coordinates to location and container rows, email a device log file,
 * record when messages are received and how drivers interact with them, and fetch a driver's
 * direct messages. Every method first checks IsAuthorized on the company code, then calls
 * InitalizeCompDB before it touches db_Company. It then builds T-SQL text from the inputs, with
 * numeric inputs passed through int.Parse. Exceptions are caught and logged with the call's inputs
 * rather than rethrown, so callers see an empty list, false or null instead of a fault.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Web;
using System.Web.Services;
using System.Data.Common;
using TxWebService;
using TxWebService.TxWebBase;
using TxObjects;
using EmailNotification = TxObjects.EmailNotification;
using System.Data.SqlClient;
using MelveZo;
using TxReport;
using System.Web.Services.Protocols;

namespace WSRouting.WSRout_Android
{
    public partial class WS_Android : TxWebBase
    {
        [WebMethod(MessageName = "WS_GETCONTAINERLOCATIONSBYTRUCK", Description = @"
        <summary>Gets all available containers for the given vehicle service and all yards.
            this includes all available bins that are in a container yard (if the vehicle type is compatable with the container type).
        </summary>
        <param name='truck'>truck number</param>
        <param name='cust'>customer number</param>
        <param name='site'>site number</param>
        <param name='serv'>service number</param>
        <param name='companyCode'>company code</param>
        <returns>returns a list of containers for the given service and any available bins in container yards</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public List<ContainerLocation> WS_GETCONTAINERLOCATIONSBYTRUCK(string truck, string cust, string site, string serv, string companyCode)
        {
            // The list is returned empty when authorization fails or when an exception happens
            // before any row is read.
            List<ContainerLocation> containerLocations = new List<ContainerLocation>(); ;

            //Validate the company
            if (IsAuthorized(companyCode))
            {
                try
                {
                    // The company database must be initialized before db_Company is used by the
                    // queries below.
                    InitalizeCompDB(companyCode);
                    // int.Parse round-trips each number so only digits reach the SQL, for example
                    // "007" becomes "7"; non-numeric text throws FormatException, which the catch
                    // logs, and the empty list is returned.
                    truck = int.Parse(truck).ToString();
                    cust = int.Parse(cust).ToString();
                    site = int.Parse(site).ToString();
                    serv = int.Parse(serv).ToString();
                    // The returned text is placed between the quotes of a NOT IN ('...') clause
                    // below, so it decides which container types are left out of the candidate
                    // units.
                    string containerTypes = GetContainersFromConfigSetting(companyCode);
                    string sql = @"
                        declare @currentTruck int set @currentTruck=" + truck + @"
                        select hb01_bins
                        from hb01
                        where hb01_truk <> @currentTruck and isnull(hb01_bins,'') <> ''";

                    // These rows are the bin lists held by every truck except the requested one,
                    // with null and blank values filtered out in SQL.
                    DataView dvBinsOnTruck = db_Company.GetDataView(sql, "x");
                    List<string> binsOnTrucks = new List<string>();
                    foreach (DataRowView drv in dvBinsOnTruck)
                    {
                        // Null, DBNull and whitespace-only values are skipped so that no empty
                        // unit number enters the exclusion list.
                        if (drv["HB01_BINS"] != null && drv["hb01_bins"] != DBNull.Value && drv["HB01_BINS"].ToString().Trim() != "")
                        {
                            string bins = drv["hb01_bins"].ToString();
                            // The stored value is split on the three-character separator, so
                            // "~A1~,~B2~" becomes "~A1" and "B2~", and the loop below strips the
                            // leftover tildes to give "A1" and "B2".
                            List<string> listBins = bins.Split(new string[] { @"~,~" }, StringSplitOptions.None).ToList<string>();
                            for (int i = 0; i < listBins.Count; i++)
                            {
                                // Quotes are doubled first so each unit can sit inside a quoted
                                // SQL string literal in the NOT IN list built from binsOnTrucks.
                                listBins[i] = listBins[i].Replace("'", "''");
                                listBins[i] = listBins[i].Replace("~", "");
                            }
                            // Duplicates are kept; they only repeat an entry in the NOT IN list
                            // and do not change the result.
                            binsOnTrucks.AddRange(listBins);
                        }
                    }

                    //Get all containers from the database
                    //and assign values
                    sql = @" declare @cust int set @cust=" + cust + @"
                                    declare @site int set @site=" + site + @"
                                    declare @serv int set @serv=" + serv + @"
                                    declare @truck int set @truck=" + truck + @"

                                    create table #smalltruck (tr01_numb int, ci01_unit varchar(12))
                                    insert into #smalltruck
                                    select distinct tr01_numb,ci01_unit
                                    from tr01
                                    inner join rm00c on rm00c_truk=tr01_type
                                    inner join rm00a on rm00a_rout=rm00c_rout
                                    inner join rm00b on rm00b_serv=RM00A_SERV
                                    inner join ci01 on ci01_type=rm00b_cont and ci01_type not in ('" + containerTypes + @"')
                                    where tr01_numb=@truck " +
                                        ((binsOnTrucks.Count > 0) ? " and ci01_unit not in ('" + string.Join("','", binsOnTrucks) + "')" : "") +
                                    @"

                                    select ci01.ci01_unit, cast(ci01.ci01_size as nvarchar(20)) + ' ' + ci01.ci01_uom + ' - ' + CD16_DESC as unitdescription, 
                                        case when y.CI01_UNIT is null then cast(r2.ci02_cust as varchar(20)) else ci01.CI01_YARD end as typeID1,
	                                    case when y.CI01_UNIT is null then cast(r2.CI02_SITE as varchar(20)) else '' end as typeID2, case when y.CI01_UNIT is null then cast(r2.CI02_SERV as varchar(20)) else '' end as typeID3,
	                                    case when y.CI01_UNIT is null then r2.CM04_NAME else cd30_desc end as description,
                                        case when y.ci01_unit is null then 'Site' else 'Yard' end as type, ci01_size
                                    from #smalltruck
                                    inner join ci01 on ci01.ci01_unit=#smalltruck.CI01_UNIT
                                    left outer join cd16 on cd16_code=CI01_TYPE
                                    left outer join (	select ci01_unit from ci01
					                                    left outer join (	select ci02_unit,CI02_UDATE
										                                    from (select *, row_number() over (partition by ci02_unit order by ci02_adate desc,ci02_udate asc) as rn from ci02)x
										                                    where x.rn=1
									                                    )ci02 on ci02.ci02_unit=ci01.CI01_UNIT
					                                    where ci01_avbl=1 and ci01_truk is null and (ci02_unit is null or (ci02_unit is not null and ci02_udate is not null))
				                                    )y on y.CI01_UNIT=ci01.CI01_UNIT
                                    left outer join (	select distinct ci02_unit, ci02_cust,ci02_site,CI02_SERV,CM04_NAME
					                                    from cm05
					                                    inner join (select ci02_cust,ci02_site,ci02_serv,ci02_unit from ci02 where ci02_udate is null)ci02 on ci02_cust=cm05_cust and ci02_site=cm05_site and ci02_serv=cm05_SERV
					                                    inner join cm04 on cm04_cust=ci02_cust and cm04_site=ci02_site
					                                    where cm05_cust=@cust and cm05_site=@site and cm05_serv=@serv)r2 on r2.CI02_UNIT=ci01.CI01_UNIT
                                    left outer join cd30 on cd30_code=ci01.CI01_YARD
                                    where ci01.CI01_AVBL=1 and  (y.ci01_unit is not null or r2.ci02_unit is not null)
                                    order by ci01.CI01_UNIT
                                    drop table #smalltruck 
                                    ";
                    // The #smalltruck temp table holds units whose container type is served by a
                    // route linked to the truck's type, without the configured types and without
                    // units listed on other trucks; if no other truck holds bins, the unit filter
                    // is left out. The main select then keeps available units that are either free
                    // in a yard or assigned to the given customer, site and service. A unit counts
                    // as free (alias y) when it has no truck and either has no CI02 rows or its
                    // most recently added CI02 row has an end date. A unit that is free and also
                    // assigned is reported as Yard, because every CASE tests y first. The temp
                    // table is dropped in the same batch.
                    DataView dvContainers = db_Company.GetDataView(sql, "CI01");
                    foreach (DataRowView drv in dvContainers)
                    {
                        ContainerLocation cl = new ContainerLocation();
                        cl.unit = drv["ci01_unit"].ToString();
                        cl.unitDescription = drv["unitdescription"].ToString();
                        cl.unitSize = Convert.ToDouble(drv["ci01_size"]);
                        cl.type = drv["type"].ToString();
                        cl.description = drv["description"].ToString();
                        // For Site rows typeID1 to typeID3 hold the customer, site and service
                        // numbers; for Yard rows typeID1 holds the yard code and the other two are
                        // empty strings.
                        cl.typeID1 = drv["typeID1"].ToString();
                        cl.typeID2 = drv["typeid2"].ToString();
                        cl.typeID3 = drv["typeid3"].ToString();
                        containerLocations.Add(cl);
                    }
                }
                catch (Exception ex)
                {
                    // The logged values are the normalized strings when parsing succeeded, or the
                    // raw inputs when the exception came from int.Parse.
                    Hashtable parameters = new Hashtable();
                    parameters.Add("truck", truck);
                    parameters.Add("cust", cust);
                    parameters.Add("site", site);
                    parameters.Add("serv", serv);
                    parameters.Add("companyCode", companyCode);
                    Log(ex.ToString(), "WS_GETCONTAINERLOCATIONSBYTRUCK", parameters);
                }
            }
            else
                Log("Invalid Authorization key or no company code.", "WS_GETCONTAINERLOCATIONSBYTRUCK", null);

            return containerLocations;
        }

        [WebMethod(MessageName = "WS_UPDATEGPS", Description = @"
        <summary>Updates both cm05 gps and ci01 gps values.  If a lat/long pair is unavailable, pass -1.</summary>
        <param name='cust'>customer number</param>
        <param name='site'>site number</param>
        <param name='service'>service number</param>
        <param name='binLat'>bin lat</param>
        <param name='binLong'>bin long</param>
        <param name='callLat'>call lat</param>
        <param name='callLong'>call long</param>
        <param name='routeDate'>route date</param>
        <param name='companyCode'>company code</param>
        <returns>success</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public bool WS_UPDATEGPS(string cust, string site, string service, string binLat, string binLong, string callLat, string callLong, string routeDate, string companyCode)
        {
            // results turns true only after every statement has succeeded; the early return below
            // is the only other path that reports success.
            bool results = false;
            // These flags decide whether CM05 is written, and whether CI01 rows are written always
            // or only where their coordinates are still null.
            bool updateCm05Latlong = false;
            bool updateCi01LatLonOnlyIfNull = false;
            bool updatedCi01LatLong = false;
            // -1 marks "no coordinate", so the latitude and longitude arguments must be exactly -1
            // to count as missing; a real value of -1 is treated the same way.
            double latToSave = -1;
            double lonToSave = -1;

            //Validate the company
            if (IsAuthorized(companyCode))
            {
                try
                {
                    // Periods are removed and quotes doubled because routeDate is embedded inside
                    // quoted date literals in the CI02 query.
                    routeDate = routeDate.Replace(".", "").Replace("'", "''");
                    InitalizeCompDB(companyCode);
                    cust = int.Parse(cust).ToString();
                    site = int.Parse(site).ToString();
                    service = int.Parse(service).ToString();
                    // The bin pair wins when both of its values differ from -1. For example,
                    // binLat=-1, binLong=-80, callLat=43, callLong=-80 rejects the bin pair and
                    // saves 43/-80 as a call position.
                    if (Convert.ToDouble(binLat) != -1 && Convert.ToDouble(binLong) != -1)
                    {
                        latToSave = Convert.ToDouble(binLat);
                        lonToSave = Convert.ToDouble(binLong);
                        updatedCi01LatLong = true;
                    }
                    else if (Convert.ToDouble(callLat) != -1 && Convert.ToDouble(callLong) != -1)
                    {
                        latToSave = Convert.ToDouble(callLat);
                        lonToSave = Convert.ToDouble(callLong);
                        updatedCi01LatLong = false;
                    }

                    // When neither pair is usable nothing is written, but the call still reports
                    // success.
                    if (latToSave == -1 || lonToSave == -1)
                        return true;

                    // Bin coordinates overwrite CM05 and CI01 unconditionally. Call coordinates
                    // only fill CM05 when both of its columns are null, and only fill CI01 rows
                    // whose coordinates are null, so existing positions are never replaced by a
                    // call position.
                    if (updatedCi01LatLong)
                        updateCm05Latlong = true;
                    else
                    {
                        //Verify there is not already a lat/long saved in CM05 for this location
                        //since the lat/long is from the driver's color tracker, they could
                        //be anywhere within the company's geofence so we don't want to update any
                        //location that already has a lat/long
                        if (db_Company.GetRecordCount("CM05 WHERE CM05_CUST=" + cust + " AND CM05_SITE=" + site + " AND CM05_SERV=" + service + " AND CM05_LATT IS NULL AND CM05_LONG IS NULL") > 0)
                            updateCm05Latlong = true;

                        updateCi01LatLonOnlyIfNull = true;
                    }

                    if (updateCm05Latlong)
                    {
                        // The WHERE clause covers every CM05 row for this customer, site and
                        // service, so all of them get the same coordinates.
                        string sql = "UPDATE CM05 SET CM05_LATT=" + latToSave.ToString() + ",CM05_LONG=" + lonToSave.ToString() +
                            " WHERE CM05_CUST=" + cust + " AND CM05_SITE=" + site + " AND CM05_SERV=" + service;
                        db_Company.ExecuteSqlNonQuery(sql);
                    }

                    // A unit belongs to the site on routeDate when it was added on or before that
                    // date and has no removal date or was removed after it.
                    DataView dvSites = db_Company.GetDataView("select ci02_unit from ci02 where ci02_cust=" + cust + " and ci02_site=" + site + " and ci02_serv=" + service + " and (ci02_udate is null or ci02_udate > '" + routeDate + "') and ci02_adate <= '" + routeDate + "'", "CI02");
                    string containerIDs = "";
                    if (dvSites != null && dvSites.Count > 0)
                    {
                        foreach (DataRowView drv in dvSites)
                        {
                            if (drv["CI02_UNIT"] != DBNull.Value)
                            {
                                if (containerIDs.Length > 0)
                                    containerIDs += ",";
                                // The units build a quoted, comma-separated list such as 'A1','B2'
                                // for the IN clause, with embedded quotes doubled.
                                containerIDs += "'" + drv["CI02_UNIT"].ToString().Replace("'", "''") + "'";
                            }
                        }
                    }

                    string updateCi01Where = "";
                    if (updateCi01LatLonOnlyIfNull)
                        updateCi01Where = " AND CI01_LATT IS NULL AND CI01_LONG IS NULL ";

                    // If the site has no units active on routeDate, CI01 is left alone and the
                    // call still succeeds.
                    if (containerIDs != "")
                    {
                        //Update the ci01
                        db_Company.ExecuteSqlNonQuery("UPDATE CI01 SET CI01_LATT=" + latToSave.ToString() + ",CI01_LONG=" + lonToSave.ToString() + " WHERE CI01_UNIT IN (" + containerIDs + ")" + updateCi01Where);
                    }

                    results = true;
                }
                catch (Exception ex)
                {
                    Hashtable parameters = new Hashtable();
                    parameters.Add("cust", cust);
                    parameters.Add("site", site);
                    parameters.Add("service", service);
                    parameters.Add("binLat", binLat);
                    parameters.Add("binLong", binLong);
                    parameters.Add("callLat", callLat);
                    parameters.Add("callLong", callLong);
                    parameters.Add("routeDate", routeDate);
                    parameters.Add("companyCode", companyCode);
                    Log(ex.ToString(), "WS_UPDATEGPS", parameters);
                }
            }
            else
                Log("Invalid Authorization key or no company code.", "WS_UPDATEGPS", null);

            return results;
        }

        [WebMethod(MessageName = "WS_SENDLOG", Description = @"
        <summary>Emails the current log to the address specified in MELTEREN</summary>
        <param name='deviceID'>ID of the device</param>
        <param name='file'>The file to be emailed</param>
        <param name='fileName'>Name of the file</param>
        <param name='companyCode'>company code</param>
        <returns>success</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public bool WS_SENDLOG(string deviceID, byte[] file, string fileName, string companyCode)
        {
            // false is returned on a missing email setting, any exception, or failed
            // authorization; otherwise SendNetMessage decides the result.
            bool results = false;

            //Validate the company
            if (IsAuthorized(companyCode))
            {
                try
                {
                    // The recipient list comes from the AN01 company setting whose key
                    // TxAndroid.GetSettingKeyName returns for EmailText.
                    InitalizeCompDB(companyCode);
                    //Get the email address(s) from the settings
                    object obj = db_Company.ExecuteScalar("select an01_value from an01 where an01_key = '" + TxAndroid.GetSettingKeyName(TxAndroid.AndroidSettingKeys.EmailText) + "'");

                    // A null, DBNull or empty setting means there is no recipient, so the else
                    // branch logs and returns false without sending.
                    if (obj != null && obj != DBNull.Value && obj.ToString() != "")
                    {
                        // The company name is read from db_Data, not db_Company, and it is
                        // optional in the subject.
                        object objName = db_Data.ExecuteScalar("select sy03_name from sy03 where sy03_code='" + companyCode.Replace("'", "''") + "'");
                        MailMessage mailMessage = new MailMessage();
                        // For company code "ABC" named "North" and file "x.txt" the subject is
                        // "Log x.txt sent from ABC North"; with no name it ends at "ABC". The body
                        // repeats the subject.
                        mailMessage.Subject = "Log " + fileName + " sent from " + ((objName == null || objName==DBNull.Value || objName.ToString().Length==0)?companyCode:companyCode + " " + objName.ToString());
                        mailMessage.Body = mailMessage.Subject;
                        // The attachment streams the uploaded bytes; a null file throws here, the
                        // catch logs it, and false is returned.
                        MemoryStream stream = new MemoryStream(file);
                        Attachment attachment = new Attachment(stream, fileName);
                        mailMessage.Attachments.Add(attachment);
                        // Recipients are separated by semicolons and empty entries are dropped, so
                        // two addresses joined by ";;" give two recipients; a malformed address
                        // makes To.Add throw, which is caught.
                        foreach (string emailAddy in obj.ToString().Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
                            mailMessage.To.Add(emailAddy);
                        results = SendNetMessage(companyCode, mailMessage, EmailNotification.DocumentType.None);
                    }
                    else
                    {
                        Hashtable parameters = new Hashtable();
                        parameters.Add("deviceID", deviceID);
                        parameters.Add("fileName", fileName);
                        parameters.Add("companyCode", companyCode);
                        Log("No Email address found.  Please set an email address in OBC settings within Haul-IT", "WS_SENDLOG", parameters);
                        results = false;
                    }
                }
                catch (Exception ex)
                {
                    Hashtable parameters = new Hashtable();
                    parameters.Add("deviceID", deviceID);
                    parameters.Add("fileName", fileName);
                    parameters.Add("companyCode", companyCode);
                    Log(ex.ToString(), "WS_SENDLOG", parameters);
                    results = false;
                }
            }
            else
                Log("Invalid Authorization key.", "WS_SENDLOG", null);

            return results;
        }

        [WebMethod(MessageName = "WS_MESSAGESRECEIVED", Description = @"
        <summary>Notifies MELTEREN that the message has been received by the device.</summary>
        <param name='messages'>an array of the messages received by the device</param>
        <param name='companyCode'>company code</param>
        <returns>success</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public bool WS_MESSAGESRECEIVED(directMessage[] messages, string companyCode)
        {
            // results starts true and only a failing message sets it false. When authorization
            // fails, the loop is skipped and true is returned without a log entry.
            bool results = true;
            //Validate the company
            if (IsAuthorized(companyCode))
            {
                InitalizeCompDB(companyCode);
                // Each message has its own try, so one failing insert is logged and the remaining
                // messages are still recorded.
                foreach (directMessage message in messages)
                {
                    try
                    {
                        // Every call inserts a new TA02RECEIVED row with no existence check, so
                        // sending the same message again adds another row. A null ReceiveTime
                        // becomes SQL NULL, and the MM/dd/yyyy h:mm tt format drops the seconds.
                        string sql = @"
                            DECLARE @MESSAGEID INT SET @MESSAGEID=" + message.ID + @"
                            DECLARE @DRIVER INT SET @DRIVER=" + message.ReceivingDriver + @"
                            DECLARE @DEVICEID NVARCHAR(100) SET @DEVICEID='" + message.DeviceID.Replace("'", "''") + @"'
                            DECLARE @RECEIVETIME DATETIME SET @RECEIVETIME=" + (message.ReceiveTime != null ? "'" + message.ReceiveTime.Value.ToString("MM/dd/yyyy h:mm tt") + "'" : "null") + @"
                            DECLARE @RECIPIENT INT SET @RECIPIENT=" + message.RecipientID + @"
                            
                            INSERT INTO TA02RECEIVED (TA02RECEIVED_TA02ID, TA02RECEIVED_RECIPIENTID, TA02RECEIVED_DRIVER, TA02RECEIVED_DEVICEID, TA02RECEIVED_RECEIVETIME)
                            VALUES (@MESSAGEID, @RECIPIENT, @DRIVER, @DEVICEID, @RECEIVETIME)";
                        db_Company.ExecuteSqlNonQuery(sql);
                    }
                    catch (Exception ex)
                    {
                        // The device ID is not part of the logged parameters, only the IDs, driver
                        // and receive time.
                        Hashtable parameters = new Hashtable();
                        parameters.Add("companyCode", companyCode);
                        parameters.Add("messageID", message.ID.ToString());
                        parameters.Add("recipientID", message.RecipientID.ToString());
                        parameters.Add("receivingdriver", message.ReceivingDriver.ToString());
                        parameters.Add("receiveTime", message.ReceiveTime != null ? "'" + message.ReceiveTime.Value.ToString("MM/dd/yyyy h:mm tt") + "'" : "null");
                        Log(ex.ToString(), "WS_MESSAGESRECEIVED", parameters);
                        results = false;
                    }
                }
            }

            return results;
        }

        [WebMethod(MessageName = "WS_UPDATEMESSAGEINTERACTIONS", Description = @"
        <summary>Notifies MELTEREN that the message has been confirmed by the driver.</summary>
        <param name='messages'>an array of messages that have been confirmed</param>
        <param name='companyCode'>comapny code</param>
        <returns>success</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public bool WS_UPDATEMESSAGEINTERACTIONS(directMessage[] messages, string companyCode)
        {
            // As with received messages, true is returned when authorization fails, and false only
            // when at least one message throws.
            bool results = true;
            //Validate the company
            if (IsAuthorized(companyCode))
            {
                InitalizeCompDB(companyCode);
                foreach (directMessage message in messages)
                {
                    try
                    {
                        // This is an upsert keyed on message ID, recipient ID and driver: the
                        // first call inserts a status row and later calls overwrite it. A null
                        // ConfirmDate writes NULL even on update, so a later call without a date
                        // clears an earlier confirm time. The seen and read values are
                        // concatenated as they are into BIT variables, where any nonzero number
                        // becomes 1.
                        string sql = @"
                            DECLARE @MESSAGEID INT SET @MESSAGEID=" + message.ID + @"
                            DECLARE @DRIVER INT SET @DRIVER=" + message.ReceivingDriver + @"
                            DECLARE @CONFIRMTIME DATETIME SET @CONFIRMTIME=" + (message.ConfirmDate != null ? "'" + message.ConfirmDate.Value.ToString("MM/dd/yyyy h:mm tt") + "'" : "null") + @"
                            DECLARE @HASSEEN BIT SET @HASSEEN = " + message.HasDriverSeenMessage + @"
                            DECLARE @HASREAD BIT SET @HASREAD = " + message.HasDriverReadMessage + @"
                            DECLARE @RECIPIENT INT SET @RECIPIENT = " + message.RecipientID + @"

                            IF NOT EXISTS(SELECT TA02STATUS_ID FROM TA02STATUS WHERE TA02STATUS_TA02ID=@MESSAGEID AND TA02STATUS_RECIPIENTID=@RECIPIENT AND TA02STATUS_DRIVER=@DRIVER)
                            BEGIN
                                INSERT INTO TA02STATUS (TA02STATUS_TA02ID, TA02STATUS_RECIPIENTID, TA02STATUS_DRIVER, TA02STATUS_CONFIRMTIME, TA02STATUS_HASSEEN, TA02STATUS_HASREAD)
                                VALUES (@MESSAGEID, @RECIPIENT, @DRIVER, @CONFIRMTIME, @HASSEEN, @HASREAD)
                            END
                            ELSE
                            BEGIN
                                UPDATE TA02STATUS SET TA02STATUS_CONFIRMTIME=@CONFIRMTIME, TA02STATUS_HASSEEN=@HASSEEN, TA02STATUS_HASREAD=@HASREAD 
                                WHERE TA02STATUS_TA02ID=@MESSAGEID AND TA02STATUS_DRIVER=@DRIVER AND TA02STATUS_RECIPIENTID=@RECIPIENT
                            END";
                        db_Company.ExecuteSqlNonQuery(sql);
                    }
                    catch (Exception ex)
                    {
                        Hashtable parameters = new Hashtable();
                        parameters.Add("companyCode", companyCode);
                        parameters.Add("id", message.ID.ToString());
                        parameters.Add("recipientid", message.RecipientID.ToString());
                        parameters.Add("confirmDate", message.ConfirmDate != null ? "'" + message.ConfirmDate.Value.ToString("MM/dd/yyyy h:mm tt") : "null");
                        parameters.Add("hasseen", message.HasDriverSeenMessage.ToString());
                        parameters.Add("hasread", message.HasDriverReadMessage.ToString());
                        parameters.Add("receivingdriver", message.ReceivingDriver.ToString());
                        Log(ex.ToString(), "WS_UPDATEMESSAGEINTERACTIONS", parameters);
                        results = false;
                    }
                }
            }

            return results;
        }

        [WebMethod(MessageName = "WS_GETDIRECTMESSAGES", Description = @"
        <summary>Gets direct messages based on the criteria provided.</summary>
        <param name='driver'>driver number</param>
        <param name='truck'>truck number</param>
        <param name='routeDate'>route date [yyyy-MM-dd]</param>
        <param name='route'>route number</param>
        <param name='excludedIDs'>list of message ids that exist on the device</param>
        <param name='companyCode'>company code</param>
        <returns>a list of messages based on the criteria provedied</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public directMessage[] WS_GETDIRECTMESSAGES(string driver, string truck, string routeDate, string route, string[] excludedIDs, string companyCode)
        {
            // messages stays null, not an empty array, when authorization fails, when an exception
            // is caught, or when no rows match.
            directMessage[] messages = null;

            //Validate the company
            if (IsAuthorized(companyCode))
            {
                try
                {
                    // routeDate is cleaned the same way as in WS_UPDATEGPS before it goes into a
                    // quoted SMALLDATETIME literal.
                    routeDate = routeDate.Replace(".", "").Replace("'", "''");
                    InitalizeCompDB(companyCode);
                    driver = int.Parse(driver).ToString();
                    truck = int.Parse(truck).ToString();
                    route = int.Parse(route).ToString();
                    // Excluded IDs are parsed to integers, so ["07","12"] gives "(7,12)". A null
                    // or empty array gives "()" and no exclusion filter; any non-numeric ID throws
                    // and the method returns null.
                    string passedItems = "(" + string.Join(",", (excludedIDs ?? new string[0]).Select(id => int.Parse(id).ToString())) + ")";
                    string excludedWhere = "";
                    if (passedItems != "()")
                        excludedWhere = " AND TA02_ID NOT IN " + passedItems + " ";

                    //Get this once, just incase we cross over midnight between the two queries
                    DateTime driverMessagesStartTime;
                    // For MESSAGE_DAYS = 3, driver messages from today minus three days onward are
                    // included. With no setting only today's messages qualify by date; a
                    // non-numeric setting throws.
                    object driverMessageDaysObj = db_Company.ExecuteScalar("SELECT AN01_VALUE FROM AN01 WHERE AN01_KEY='MESSAGE_DAYS'");
                    if (driverMessageDaysObj != null && driverMessageDaysObj != DBNull.Value)
                        driverMessagesStartTime = DateTime.Today.AddDays(Convert.ToInt32(driverMessageDaysObj.ToString()) * -1);
                    else
                        driverMessagesStartTime = DateTime.Today;

                    // Rows match in three ways: driver messages newer than the start date or not
                    // yet seen, truck messages whose start-to-end window contains today, and route
                    // messages for this route on routeDate. The status join is limited to the
                    // requested driver, so seen and read default to 0 when that driver has no
                    // status row. A null sender shows as 'Preventive Maintenance'; otherwise the
                    // name reads "Last, First", with the comma only when both parts exist.
                    string sql = @"
                        DECLARE @DRIVER INT SET @DRIVER=" + driver + @"
                        DECLARE @TRUCK INT SET @TRUCK=" + truck + @"
                        DECLARE @ROUTE INT SET @ROUTE=" + route + @"
                        DECLARE @ROUTEDATE SMALLDATETIME SET @ROUTEDATE='" + routeDate + @"'
                        DECLARE @TODAYSDATE SMALLDATETIME SET @TODAYSDATE='" + DateTime.Today + @"'
                        DECLARE @DRIVERMESSAGEDATE DATETIME SET @DRIVERMESSAGEDATE='" + driverMessagesStartTime.ToShortDateString() + @"'

                        SELECT TA02_ID, TA02RECIPIENT_TRUCK as TA02_TRUCK, TA02RECIPIENT_DRIVER as TA02_DRIVER, TA02RECIPIENT_ROUTE AS TA02_ROUTE, 
	                        TA02_MESSAGE, TA02_TIMESTAMP, TA02_REQUIRECONFIRM,
                            CASE WHEN TA02_SENDER IS NULL THEN 'Preventive Maintenance' 
                            ELSE isnull(user_lname,'') + case when isnull(user_lname,'') <> '' and isnull(user_fname,'') <> '' then ', ' else '' end + isnull(user_fname,'') end AS TA02_SENDER, 
	                        TA02STATUS_CONFIRMTIME as TA02S_CONFIRMTIME, ISNULL(TA02STATUS_HASSEEN, CAST(0 AS BIT)) AS TA02S_HASSEEN, 
	                        ISNULL(TA02STATUS_HASREAD,CAST(0 AS BIT)) AS TA02S_HASREAD, TA02RECIPIENT_ID
                        FROM TA02
                        LEFT OUTER JOIN TA02RECIPIENT ON TA02RECIPIENT_TA02ID=TA02_ID
                        LEFT OUTER JOIN (SELECT * FROM TA02STATUS WHERE TA02STATUS_DRIVER=@DRIVER)TA02S ON TA02STATUS_TA02ID=TA02_ID and TA02STATUS_RECIPIENTID=ta02recipient_id
                        LEFT OUTER JOIN MELTEREN_DATA.DBO.[USER] ON TA02_SENDER=USER_CODE
                        WHERE ((TA02RECIPIENT_DRIVER=@DRIVER AND (TA02_TIMESTAMP >= @DRIVERMESSAGEDATE OR ISNULL(TA02STATUS_HASSEEN,0) = 0)) OR 
                            (TA02RECIPIENT_TRUCK=@TRUCK AND @TODAYSDATE BETWEEN TA02RECIPIENT_STARTDATE AND TA02RECIPIENT_ENDDATE) OR 
                            (TA02RECIPIENT_ROUTE=@ROUTE AND TA02RECIPIENT_ROUTEDATE=@ROUTEDATE))   " +
                            excludedWhere;

                    // A message sent to several recipients can return one row per matching
                    // recipient, each with its own TA02RECIPIENT_ID.
                    DataView dv = db_Company.GetDataView(sql, "TA02");
                    if (dv != null && dv.Count > 0)
                    {
                        List<directMessage> tempList = new List<directMessage>();
                        foreach (DataRowView drv in dv)
                        {
                            directMessage tempMessage = new directMessage();
                            tempMessage.ID = Convert.ToInt32(drv["TA02_ID"]);
                            // -1 stands for a recipient column that is null, because a recipient
                            // row targets a driver, a truck or a route.
                            tempMessage.Truck = drv["TA02_TRUCK"] == DBNull.Value ? -1 : Convert.ToInt32(drv["TA02_TRUCK"]);
                            tempMessage.Driver = drv["TA02_DRIVER"] == DBNull.Value ? -1 : Convert.ToInt32(drv["TA02_DRIVER"]);
                            tempMessage.Route = drv["TA02_ROUTE"] == DBNull.Value ? -1 : Convert.ToInt32(drv["TA02_ROUTE"]);
                            tempMessage.Message = drv["TA02_MESSAGE"].ToString();
                            tempMessage.TimeStamp = Convert.ToDateTime(drv["TA02_TIMESTAMP"]);
                            tempMessage.Sender = drv["TA02_SENDER"].ToString();
                            // ConfirmDate is null when this driver has no status row or no confirm
                            // time for that recipient.
                            tempMessage.ConfirmDate = drv["TA02S_CONFIRMTIME"] == DBNull.Value ? null : (DateTime?)drv["TA02S_CONFIRMTIME"];
                            tempMessage.HasDriverSeenMessage = Convert.ToInt32(drv["TA02S_HASSEEN"]);
                            tempMessage.HasDriverReadMessage = Convert.ToInt32(drv["TA02S_HASREAD"]);
                            // Convert.ToInt32 turns the BIT columns into 0 or 1 for the device.
                            tempMessage.RequireConfirm = Convert.ToInt32(drv["TA02_REQUIRECONFIRM"]);
                            tempMessage.RecipientID = Convert.ToInt32(drv["TA02RECIPIENT_ID"]);
                            tempList.Add(tempMessage);
                        }
                        messages = tempList.ToArray();
                    }
                }
                catch (Exception ex)
                {
                    Hashtable parameters = new Hashtable();
                    parameters.Add("driver", driver);
                    parameters.Add("truck", truck);
                    parameters.Add("routeDate", routeDate);
                    parameters.Add("route", route);
                    parameters.Add("companyCode", companyCode);
                    // A null excludedIDs is logged as an empty string.
                    parameters.Add("excludedIDs", string.Join(",", excludedIDs ?? new string[0]));
                    Log(ex.ToString(), "WS_GETDIRECTMESSAGES", parameters);
                }
            }

            return messages;
        }
    }
}
