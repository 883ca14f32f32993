/*
 * SOAP web methods for the Android client: DVIR and route-sheet PDFs, breadcrumb and container
 * GPS, customer/site images, token exchange, and helpers for disposal-ticket pricing and saving.
 * Each web method first passes companyCode to IsAuthorized, which also uses the token SOAP header,
 * and then calls InitalizeCompDB so that db_Company points at that company's database. All later
 * queries go through db_Company and are built as SQL text with values concatenated in. Failures
 * are caught and written through Log with a Hashtable of request values, so the caller gets a
 * default or null result instead of a fault; SaveNewTicket is the one member that rethrows after
 * logging. WS_AUTH is separate: it checks the public key against MobileKey and returns an
 * encrypted token.
 */
using System;
using System.IO;
using System.Web;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web.Security;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.ComponentModel;
using CrystalDecisions.Shared;
using TxWebService.TxWebBase;



namespace WSRouting.WSRout_Android
{
    public partial class WS_Android : TxWebService.TxWebBase.TxWebBase
    {
        #region Actual WebMethods for first pass
        #region WS_GETDVIRREPORT
        /// <summary>
        /// Looks up a driver and truck's latest DVIR header and renders it as PDF bytes. If truck
        /// or driver is -1, no lookup runs and the result keeps id -1 with a null report.
        /// </summary>
        [WebMethod(MessageName = "WS_GETDVIRREPORT", Description = @"
        <summary>Returns DVIR reports based on the dvir id's given</summary>
        <param name='dvirIds'>list of comma separated dvir ids, empty string if getting by truck and driver</param>
        <param name='truck'>truck number, -1 if getting report by id</param>
        <param name='driver'>driver number, -1 if getting report by id</param>
        <param name='companyCode'>Company code</param>
        <returns>the report in byte array format</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DVIRReport WS_GETDVIRREPORT(int truck, int driver, string companyCode)
        {
            // Starts as id -1 with no bytes. The caller gets this object unchanged when the caller
            // is not authorized, when no DVIR matches, or when an exception is logged.
            DVIRReport returnval = new DVIRReport();
            returnval.id = -1;
            returnval.report = null;
            TxReport.ReportDVIR.Report_DVIR rep = null;


            #region Check Token Authentication
            if (IsAuthorized(companyCode))
            {
                #endregion
                try
                {
                    InitalizeCompDB(companyCode);
                    //find dvir id using driver/truck combination and todays date
                    if (truck != -1 && driver != -1)
                    {
                        // Only headers dated from yesterday onward count. Sorting newest date
                        // first, then highest id, puts the most recent inspection in the first
                        // row, which the scalar call reads.
                        object objid = db_Company.ExecuteScalar("select dvirh_id from dvirh where dvirh_truk=" + truck.ToString() + " and dvirh_driver=" + driver.ToString() + " and dvirh_dte >= '" + DateTime.Today.AddDays(-1).ToShortDateString() + "' order by dvirh_dte desc,dvirh_id desc");
                        // A missing row and a NULL column both leave id at -1, so the report step
                        // is skipped.
                        if (objid != null && objid != DBNull.Value)
                        {
                            returnval.id = Convert.ToInt32(objid);
                        }
                    }
                    if (returnval.id != -1)
                    {
                        // These MelveZo.User values are set here and not reset in this method.
                        // They are assigned before the export runs.
                        MelveZo.User.bAndroid = true;
                        rep = new TxReport.ReportDVIR.Report_DVIR(returnval.id.ToString());
                        rep.SetDir = HttpContext.Current.Server.MapPath("~/");
                        rep.ReportCalledBy = TxReport.ReportBase.TxReport.CallType.Android;
                        // The same call type is also set through the base TxReport reference, and
                        // that reference is the one exported.
                        TxReport.ReportBase.TxReport report = (TxReport.ReportBase.TxReport)rep;
                        report.ReportCalledBy = TxReport.ReportBase.TxReport.CallType.Android;
                        MelveZo.User.CompanyFolder = "COMP_" + companyCode.ToUpper();
                        try
                        {
                            // The export stream is copied into a MemoryStream so the whole PDF can
                            // be returned as one byte array. Both streams are disposed when the
                            // block ends.
                            using (var stream = report.ExportReportToStream(ExportFormatType.PortableDocFormat))
                            using (var ms = new MemoryStream())
                            {
                                stream.CopyTo(ms);
                                returnval.report = ms.ToArray();
                            }
                        }
                        catch (TxReport.ReportBase.NoRecordsFoundException)
                        {
                            // When the report finds no records, the whole result becomes null
                            // rather than an object with an empty report.
                            returnval = null;
                        }
                    }
                }
                catch (Exception ex)
                {

                    Hashtable _htLogValues = new Hashtable();
                    _htLogValues.Add("companyCode", companyCode);
                    // returnval is still the object built above on this path, so its id (-1, or
                    // the id that was found) goes into the log.
                    _htLogValues.Add("id", returnval.id.ToString());
                    Log(ex.ToString(), "WS_GETDVIRREPORT", _htLogValues);
                }
            }

            else
            {
                #region Invalid Authentication Key
                Hashtable _htLogValues = new Hashtable();
                _htLogValues.Add("companyCode", companyCode);
                _htLogValues.Add("id", returnval.id.ToString());
                Log("Invalid authorization key or no company code.", "WS_GETDVIRREPORT", _htLogValues);
            }
            #endregion
            return returnval;
        }
        #endregion

        #region WS_GETROUTESHEET
        #region GetRouteSheet - newer
        /// <summary>
        /// Get route sheet
        /// </summary>
        /// <param name="route">route number</param>
        /// <param name="date">date</param>
        /// <param name="companyCode">companyCode</param>
        [WebMethod(MessageName = "WS_GETROUTESHEET", Description = @"
        <summary>Returns route sheet based on route and date given</summary>
        <param name='route'>route number</param>
        <param name='date'>route date</param>
        <param name='companyCode'>Company code</param>
        <returns>the report in byte array format</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public RouteSheetReport WS_GETROUTESHEET(int route, string date, string companyCode)
        {
            // The date is parsed before authorization and outside the try. A string that
            // Convert.ToDateTime cannot read throws straight to the SOAP caller.
            DateTime dtDate = Convert.ToDateTime(date);
            RouteSheetReport returnval = new RouteSheetReport();
            returnval.id = -1;
            returnval.report = null;
            TxReport.ReportRouteSheets.Report_RouteSheet rep = null;

            // There is no else branch here. An unauthorized call returns the object with id -1 and
            // a null report, and nothing is logged.
            if (IsAuthorized(companyCode))
            {
                try
                {
                    InitalizeCompDB(companyCode);
                    // This is a check, lock, check pattern. Requests that arrive after the global
                    // flags are loaded skip the lock. Concurrent first requests queue on
                    // GlobalDataViewLock, and only the first of them runs Initialization, because
                    // the others then see a non-empty htFlags.
                    if (MelveZo.TxGlobalDataView.htFlags.Count <= 0)
                    {

                        lock (GlobalDataViewLock)
                        {                           
                            if (MelveZo.TxGlobalDataView.htFlags.Count <= 0)
                                MelveZo.TxGlobalDataView.Initialization();
                        }
                    }
                    // Each failure branch below writes a different negative id and then sets the
                    // result to null. The caller receives null in every one of these cases.
                    if (route != -1)
                    {
                        // The route must have at least one rm03 row for this exact date before any
                        // report work starts.
                        if (db_Company.GetRecordCount("rm03 where rm03_rout=" + route.ToString() + " and rm03_date='" + dtDate.ToShortDateString() + "'") > 0)
                        {
                            returnval.id = route;
                            MelveZo.User.bAndroid = true;
                            string rptFileName = "";
                            // The layout file comes from the route's active rm01 row, through its
                            // type code in cd14, to the shared route-sheet table. If there is no
                            // active route or no joined row, rep stays null.
                            DataView dvRptFile = db_Company.GetDataView(@"
                                select routesheets_rptfilename 
                                from rm01
                                left outer join cd14 on cd14_code=RM01_TYPE
                                left outer join melteren_data.dbo.ROUTESHEETS on routesheets.ROUTESHEETS_ID=CD14_ROUTESHEETID
                                where rm01_numb=" + route.ToString() + " and rm01_active =1", "CD14");
                            // The route sheet data is loaded even when no layout file is found. It
                            // is then only used if one of the report constructors below runs.
                            TxObjects.TxRouteSheet rs = _GetTxRouteSheet(route, dtDate, 0);
                            if (dvRptFile != null && dvRptFile.Count > 0)
                            {
                                rptFileName = dvRptFile[0]["routesheets_rptfilename"].ToString();
                                // Matching is by substring and the order matters. A file name
                                // containing both "Alt" and "Residential" reaches the Alt branch
                                // first and gets the AltResidential report. A name with none of
                                // the three words falls through to the commercial layout.
                                if (rptFileName.Contains("Rolloff"))
                                    rep = new TxReport.ReportRouteSheets.Report_RouteSheetRollOff(route, dtDate, "Scheduled", rs, 0, 0, rptFileName);
                                else if (rptFileName.Contains("Alt"))
                                    rep = new TxReport.ReportRouteSheets.Report_RouteSheetAltResidential(route, dtDate, "Scheduled", rs, 0, 0, rptFileName);
                                else if (rptFileName.Contains("Residential"))
                                    rep = new TxReport.ReportRouteSheets.Report_RouteSheetResidential(route, dtDate, "Scheduled", rs, 0, 0, rptFileName);
                                else
                                    rep = new TxReport.ReportRouteSheets.Report_RouteSheetCommercial(route, dtDate, "Scheduled", rs, 0, 0, rptFileName);
                            }
                            if (rep != null)
                            {
                                rep.SetDir = HttpContext.Current.Server.MapPath("~/");
                                rep.ReportCalledBy = TxReport.ReportBase.TxReport.CallType.Android;
                                MelveZo.User.CompanyFolder = "COMP_" + companyCode.ToUpper();
                                try
                                {
                                    // Exports as PDF and copies the stream into a byte array, the
                                    // same way as the DVIR method.
                                    using (var stream = rep.ExportReportToStream(ExportFormatType.PortableDocFormat))
                                    using (var ms = new MemoryStream())
                                    {
                                        stream.CopyTo(ms);
                                        returnval.report = ms.ToArray();
                                    }
                                }
                                catch (TxReport.ReportBase.NoRecordsFoundException)
                                {
                                    returnval.id = -2;
                                    returnval = null;
                                }
                            }
                            else
                            {
                                returnval.id = -5;
                                returnval = null;
                            }
                        }
                        else
                        {
                            returnval.id = -4;
                            returnval = null;
                        }
                    }
                    else
                    {
                        returnval.id = -3;
                        returnval = null;
                    }
                }
                catch (Exception ex)
                {
                    // Resets the result to its initial state so a partly built report is not
                    // returned after an exception.
                    returnval.id = -1;
                    returnval.report = null;
                    Hashtable _htLogValues = new Hashtable();
                    _htLogValues.Add("companyCode", companyCode);
                    _htLogValues.Add("route", route.ToString());
                    _htLogValues.Add("date", date);
                    Log(ex.ToString(), "WS_GETROUTESHEETS", _htLogValues);
                }
            }

            return returnval;
        }
        #endregion
        #endregion
        #region WS_USEBREADCRUMB
        /// <summary>
        /// Determines if the truck,route or driver is to use the breadcrumb trail.
        /// </summary>
        /// <param name="companyCode">company code</param>
        /// <param name="truck">truck</param>
        /// <param name="route">route</param>
        /// <param name="driver">driver</param>
        /// <returns>returns true if one of the parameters is to use the breadcrumb trail</returns>
        [WebMethod(MessageName = "WS_USEBREADCRUMB", Description = @"
        <summary>Determines if the truck,route or driver is to use the breadcrumb trail.</summary>
        <param name='companyCode'>company code</param>
        <param name='truck'>truck</param>
        <param name='route'>route</param>
        <param name='driver'>driver</param>
        <returns>returns true if one of the parameters is to use the breadcrumb trail</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public bool WS_USEBREADCRUMB(string companyCode, int truck, int route, int driver)
        {
            // Returns true if any one of the three values has a matching AN07 row.
            bool returnval = false;
            #region Check Token Authentication
            if (IsAuthorized(companyCode))
            {
                #endregion
                try
                {
                    InitalizeCompDB(companyCode);
                    // The conditions are joined with OR. For example, truck 12 with no AN07 row
                    // but route 5 with one still counts as 1 record and returns true.
                    int retVal = db_Company.GetRecordCount("AN07 WHERE AN07_TRUK=" + truck.ToString() + " OR AN07_ROUT=" + route.ToString() + " OR AN07_DRIV=" + driver.ToString());
                    returnval = (retVal > 0);
                }
                catch (Exception ex)
                {
                    // Database errors return false, the same answer as "no breadcrumb".
                    returnval = false;
                    Hashtable _htLogValues = new Hashtable();
                    _htLogValues.Add("companyCode", companyCode);
                    _htLogValues.Add("truck", truck.ToString());
                    _htLogValues.Add("route", route.ToString());
                    _htLogValues.Add("driver", driver.ToString());
                    Log(ex.ToString(), "WS_USEBREADCRUMB", _htLogValues);
                }
            }
            else
            {
                #region Invalid Authentication Key
                returnval = false;
                Hashtable _htLogValues = new Hashtable();
                _htLogValues.Add("companyCode", companyCode);
                Log("Invalid authorization key or no company code.", "WS_SAVEDVIRDETAILIMAGE", _htLogValues);
            }
            #endregion
            return returnval;
        }
        #endregion
        #region WS_GETCUSTSITEIMAGES
        /// <summary>
        /// Pages images for a route and date three at a time. The device sends the im09 ids it
        /// already has, and hasMore tells it whether to call again with the larger id list.
        /// </summary>
        [WebMethod(MessageName = "WS_GETCUSTSITEIMAGES", Description = @"
        <summary>Gets customer/site images</summary>
        <param name='companyCode'>company code</param>
        <param name='existingIDs'>a list of im09 id's that already exist on the device</param>
        <param name='route'>route</param>
        <param name='date'>route date</param>
        <returns>a list of custsiteimage objects for hte given route/date and excludes images found in existingIDs</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public CustSiteImageReturn WS_GETCUSTSITEIMAGES(string companyCode, string[] existingIDs, string route, string date)
        {
            // hasMore starts false and images starts empty. An unauthorized call or a logged
            // failure returns these defaults.
            CustSiteImageReturn returnval = new CustSiteImageReturn();
            returnval.hasMore = false;
            returnval.images = new System.Collections.Generic.List<CustSiteImage>();
            System.Collections.Generic.List<int> im09ids = new System.Collections.Generic.List<int>();
            // Ids are converted before authorization and outside the try, so a non-numeric entry
            // throws to the caller. im09ids grows further below as rows are read.
            if (existingIDs != null)
            {
                foreach (string id in existingIDs)
                {
                    im09ids.Add(Convert.ToInt32(id));
                }
            }

            if (IsAuthorized(companyCode))
            {
                try
                {
                    // Removes periods and doubles single quotes in the date before it is placed
                    // inside the quoted SQL literal.
                    date = date.Replace(".", "").Replace("'", "''");
                    InitalizeCompDB(companyCode);
                    string extra = "";
                    // With no existing ids, the filter is left out entirely, which avoids an empty
                    // "not in ()" list.
                    if (im09ids.Count > 0)
                    {
                        extra = " and im09_id not in (" + String.Join(",", im09ids) + ")";
                    }
                    // An image with no site matches any stop for its customer on that route and
                    // date. An image with a site matches only stops at that site. Because the
                    // WHERE clause tests rm03 columns, images with no matching stop drop out even
                    // though the join is an outer join. Only rows with im09_tablet = 1 are sent,
                    // lowest id first.
                    string sql = @"
                        declare @route int set @route=" + Convert.ToInt32(route).ToString() + @"
                        declare @date smalldatetime set @date='" + date + @"'

                        select distinct top 3 im09_id, im09_cust,isnull(im09_site,-1) as im09_site,im09_name,im09_file,isnull(im09_note,'') as im09_note
                        from im09
                        left outer join rm03 on ((rm03_cust=im09_cust and im09_site is null) or (rm03_cust=im09_cust and rm03_site=im09_site))
                        where rm03_date=@date and rm03_rout=@route and im09_tablet = 1 " + extra + @"
                        order by im09_id asc";
                    DataView dv = db_Company.GetDataView(sql, "IM09");
                    foreach (System.Data.DataRowView dr in dv)
                    {
                        // The id is recorded before the row is built. A row that fails inside the
                        // inner try is therefore still excluded from the hasMore count below and
                        // is not offered again on that count.
                        im09ids.Add(Convert.ToInt32(dr["IM09_ID"]));
                        try
                        {
                            CustSiteImage img = new CustSiteImage();
                            img.cust = Convert.ToInt32(dr["IM09_CUST"]);
                            img.im09_id = Convert.ToInt32(dr["IM09_ID"]);
                            img.note = dr["IM09_NOTE"].ToString();
                            // A NULL site was turned into -1 by the query, so this conversion gets
                            // a number.
                            img.site = Convert.ToInt32(dr["IM09_SITE"]);
                            // The stored blob is used when present. Otherwise the image is read
                            // from the file path in im09_name if that file exists. If neither
                            // applies, image is left unassigned and the entry is still added.
                            if (dr["im09_file"] == null || dr["im09_file"] == DBNull.Value)
                            {
                                if (dr["im09_name"] != null && dr["im09_name"] != DBNull.Value && System.IO.File.Exists(dr["im09_name"].ToString()))
                                {
                                    img.image = System.IO.File.ReadAllBytes(dr["im09_name"].ToString());
                                }
                            }
                            else
                            {
                                img.image = (byte[])dr["im09_file"];
                            }
                            // A failure on one row is logged and skipped, and the remaining rows
                            // are still processed.
                            returnval.images.Add(img);
                        }
                        catch (Exception ex)
                        {
                            Hashtable _htLogValues = new Hashtable();
                            _htLogValues.Add("companyCode", companyCode);
                            _htLogValues.Add("route", route);
                            _htLogValues.Add("date", date);
                            _htLogValues.Add("existingIDs", "count=" + im09ids.Count.ToString());
                            if (dr != null && dr["im09_id"] != null && dr["im09_id"] != DBNull.Value)
                            {
                                _htLogValues.Add("im09_id", dr["im09_id"].ToString());
                            }
                            Log(ex.ToString(), "WS_GETCUSTSITEIMAGES", _htLogValues);
                        }
                    }
                    // Counts images that match but are neither on the device nor in this page.
                    // Example: a route with 5 images and no existing ids returns 3 images, and the
                    // count of the other 2 sets hasMore to true. The next call, sending those 3
                    // ids, returns 2 images, leaves 0 remaining, and hasMore is false.
                    if (im09ids.Count > 0)
                    {
                        sql = @"
                            declare @route int set @route=" + Convert.ToInt32(route).ToString() + @"
                            declare @date smalldatetime set @date='" + date + @"'

                            select count(*) as cnt from 
							(
								select distinct im09_id
								from im09
								left outer join rm03 on ((rm03_cust=im09_cust and im09_site is null) or (rm03_cust=im09_cust and rm03_site=im09_site))
								where rm03_date=@date and rm03_rout=@route and im09_tablet = 1 and im09_id not in (" + String.Join(",", im09ids) + @"))x";
                        System.Data.DataView dvCheck = db_Company.GetDataView(sql, "x");
                        if (dvCheck != null && dvCheck.Count > 0)
                        {
                            returnval.hasMore = (Convert.ToInt32(dvCheck[0][0]) > 0);
                        }
                    }
                }catch (Exception ex)
                {
                    // Any failure, including a route string that is not a number, throws away
                    // images already collected so the device gets an empty page.
                    returnval.hasMore = false;
                    returnval.images = new System.Collections.Generic.List<CustSiteImage>();

                    Hashtable _htLogValues = new Hashtable();
                    _htLogValues.Add("companyCode", companyCode);
                    _htLogValues.Add("route", route.ToString());
                    _htLogValues.Add("date", date);
                    _htLogValues.Add("existingIDs", "count=" + im09ids.Count.ToString());
                    Log(ex.ToString(), "WS_GETCUSTSITEIMAGES", _htLogValues);
                }
            }
            else
            {
                returnval.hasMore = false;
                returnval.images = new System.Collections.Generic.List<CustSiteImage>();
                #region Invalid Authentication Key
                Hashtable _htLogValues = new Hashtable();
                _htLogValues.Add("companyCode", companyCode);
                _htLogValues.Add("route", route.ToString());
                _htLogValues.Add("date", date);
                _htLogValues.Add("existingIDs", "count=" + im09ids.Count.ToString());
                Log("Invalid authorization key or no company code.", "WS_GETCUSTSITEIMAGES", _htLogValues);
                #endregion
            }
            return returnval;
        }
        #endregion
        #region WS_SAVEBREADCRUMB
        /// <summary>
        /// Saves breadcrumb trail to Haul-IT
        /// </summary>
        [WebMethod(MessageName = "WS_SAVEBREADCRUMB", Description = @"
        <summary>Saves breadcrumb trail to Haul-IT</summary>
        <param name='companyCode'>company code</param>
        <param name='GPSItems'>list of GPSItem objects</param>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public void WS_SAVEBREADCRUMB(string companyCode, List<GPSItem> GPSItems)
        {
            #region Check Token Authentication
            // Inserts one BC01 row per GPS point. The method returns nothing, so the caller cannot
            // see failures, which are only logged.
            if (IsAuthorized(companyCode))
            {
                #endregion
                try
                {
                    InitalizeCompDB(companyCode);
                    if (GPSItems != null)
                    {
                        string sql = "";
                        // INSERT statements are joined into one command and sent whenever the text
                        // passes 5000 characters. A large list therefore reaches the database in
                        // several round trips, not one per point.
                        foreach (GPSItem item in GPSItems)
                        {
                            sql += @" INSERT INTO BC01(BC01_RDTE,BC01_ROUT,BC01_TRUK,BC01_DRIV,BC01_TIME,BC01_LATT,BC01_LONG)
                                VALUES ('" + item.date.ToShortDateString() + "'," + item.route.ToString() + "," + item.truck.ToString() + "," + item.driver.ToString() + ",'" + item.time.ToString() + "'," + item.lat.ToString() + "," + item.lng.ToString() + ") ";
                            if (sql.Length > 5000)
                            {
                                // Each batch runs on its own. If a later batch fails, rows from
                                // batches already sent stay written and the rest are not sent.
                                db_Company.ExecuteSqlNonQuery(sql);
                                sql = "";
                            }
                        }
                        // Sends the last partial batch. An empty list never builds any text, so no
                        // command runs.
                        if (sql != "")
                        {
                            db_Company.ExecuteSqlNonQuery(sql);
                        }
                    }
                    else
                    {
                        // A null list is treated as an error so it is logged, with "null" shown as
                        // the count.
                        throw new Exception("GPSItems cannot be null");
                    }
                }
                catch (Exception ex)
                {
                    Hashtable _htLogValues = new Hashtable();
                    _htLogValues.Add("companyCode", companyCode);
                    _htLogValues.Add("GPSItems", GPSItems == null ? "null" : "count=" + GPSItems.Count.ToString());
                    Log(ex.ToString(), "WS_SAVEBREADCRUMB", _htLogValues);
                }
            }
            else
            {
                #region Invalid Authentication Key
                Hashtable _htLogValues = new Hashtable();
                _htLogValues.Add("companyCode", companyCode);
                Log("Invalid authorization key or no company code.", "WS_SAVEBREADCRUMB", _htLogValues);
            }
            #endregion

        }
        #endregion
        #region WS_SAVECONTAINERGPS
        /// <summary>
        /// Save container gps values
        /// </summary>
        [WebMethod(MessageName = "WS_SAVECONTAINERGPS", Description = @"
        <summary>Save container gps values</summary>
        <param name='companyCode'>company code</param>
        <param name='GPSItems'>List of ContainerGPS object</param>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public void WS_SAVECONTAINERGPS(string companyCode, List<ContainerGPS> GPSItems)
        {
            #region Check Token Authentication
            // Writes each container's latitude and longitude onto the ci01 row with the same unit.
            // A unit with no row updates nothing and raises no error.
            if (IsAuthorized(companyCode))
            {
                #endregion
                try
                {
                    InitalizeCompDB(companyCode);
                    if (GPSItems != null)
                    {
                        string sql = "";
                        // Uses the same 5000-character batching as the breadcrumb save. Here each
                        // statement is an UPDATE keyed by unit.
                        foreach (ContainerGPS item in GPSItems)
                        {
                            sql += @" update ci01 set ci01_latt=" + item.latitude.ToString() + ",ci01_long=" + item.longitude.ToString() + @"
                                    where ci01_unit='" + item.unit.Replace("'", "''") + "' ";
                            if (sql.Length > 5000)
                            {
                                db_Company.ExecuteSqlNonQuery(sql);
                                sql = "";
                            }
                        }
                        if (sql != "")
                        {
                            db_Company.ExecuteSqlNonQuery(sql);
                        }
                    }
                    else
                    {
                        throw new Exception("GPSItems cannot be null");
                    }
                }
                catch (Exception ex)
                {
                    Hashtable _htLogValues = new Hashtable();
                    _htLogValues.Add("companyCode", companyCode);
                    _htLogValues.Add("GPSItems", GPSItems == null ? "null" : "count=" + GPSItems.Count.ToString());
                    Log(ex.ToString(), "WS_SAVECONTAINERGPS", _htLogValues);
                }
            }
            else
            {
                #region Invalid Authentication Key
                Hashtable _htLogValues = new Hashtable();
                _htLogValues.Add("companyCode", companyCode);
                Log("Invalid authorization key or no company code.", "WS_SAVECONTAINERGPS", _htLogValues);
            }
            #endregion
        }

        #endregion
        #endregion
        #region WS_AUTH
        /// <summary>
        /// Swaps a public auth key for an encrypted token. It returns "-1" for a badly formed key,
        /// "-2" when the decrypted text does not equal MobileKey, and "-3" when any step throws.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(MessageName = "WS_AUTH", Description = "")]
        public string WS_AUTH()
        {
            string returnstring = "";
            #region Invalid password. Failed exchange
            // The key must be exactly two parts separated by one underscore. Any other count of
            // underscores, or a blank key, is rejected before the database is touched.
            if (token.publicAuthKey == null || token.publicAuthKey.Trim() == "" || token.publicAuthKey.Split('_').Length != 2)
                return "-1";
            #endregion
            try
            {
                #region Ensure there is a TOKEN Table in the main company database
                // Creates the TOKEN table in the db_Data database only when no user table with
                // that name exists. This runs on every well-formed request, before the key is
                // checked.
                db_Data.ExecuteSqlNonQuery(@"
                    IF NOT EXISTS(SELECT * FROM sysobjects WHERE name='TOKEN' and xtype='U')
                    BEGIN
	                    CREATE TABLE TOKEN (
		                    TOKEN_TOKEN NVARCHAR(100) PRIMARY KEY NOT NULL,
		                    TOKEN_CREATETIME DATETIME NOT NULL) on [PRIMARY]
                    END");
                #endregion

                #region Get which encryption key to use to decrypt
                string[] varList = token.publicAuthKey.Split('_');
                // The first part chooses which encryption key Decrypt uses. The second part is the
                // Base64 ciphertext, and bad Base64 throws into the "-3" path.
                string key = varList[0];
                byte[] varRead = Convert.FromBase64String(varList[1]);
                string decryptedString = Decrypt(varRead, key);
                #endregion

                // Only an exact match with MobileKey produces a token. The new token from GetToken
                // is encrypted before it is returned.
                if (decryptedString == MobileKey)
                {
                    //If Decryption Successful, create token
                    returnstring = Encrypt(GetToken());
                }
                else returnstring = "-2";
            }
            catch (Exception ex)
            {
                Log(ex.ToString(), "WS_AUTH", null);
                returnstring = "-3";
            }
            return returnstring;
        }
        #endregion

        #region private
        /// <summary>
        /// Determines the material cost uom per the vendors rate settings
        /// </summary>
        private string GetMaterialCostUOM(int cust, int site, int serv, string material)
        {
            // Returns an empty string when neither source gives a unit.
            string returnval = "";
            // The first lookup uses only the material. It takes the newest LM05 rate at any
            // facility whose LM01 row has OBWEIGHT set, with no check on effective date, so cust,
            // site and serv play no part here.
            string sqlItem = @" select top 1 LM05_CUOM
                            from lm05
                            inner join lm01 on LM01_DSTE=LM05_DSTE
                            where LM01_OBWEIGHT=1 and LM05_MATL='" + material.Replace("'", "''") + @"'
                            order by LM05_EFFD desc";
            System.Data.DataView dvItem = db_Company.GetDataView(sqlItem, "facility");
            if (dvItem != null && dvItem.Count > 0)
            {
                // If a facility rate row exists but its cost UOM is empty, the method returns ""
                // and does not fall back to the customer rate.
                if (dvItem[0]["lm05_cuom"] != DBNull.Value && dvItem[0]["lm05_cuom"].ToString() != "")
                    returnval = dvItem[0]["lm05_cuom"].ToString();
            }
            else
            {
                // The fallback runs only when there is no facility rate row. It takes the
                // customer/site rate for this service, or one with no service, that is already in
                // effect, newest first.
                sqlItem = @"select top 1 CM09_UOM
                        from cm09 
                        where CM09_CUST=" + cust.ToString() + " and CM09_SITE=" + site.ToString() + @" and (CM09_SERV=" + serv.ToString() + @" or CM09_SERV is null) and cm09_effd <= getdate()
                        order by CM09_EFFD desc";
                dvItem = db_Company.GetDataView(sqlItem, "CM09");
                if (dvItem != null && dvItem.Count > 0)
                {
                    returnval = dvItem[0]["CM09_UOM"].ToString();
                }
            }
            return returnval;
        }
        /// <summary>
        /// Pop the disposal rate correctly with all options
        /// </summary>
        private void GetDisposalRate(string material, string facility, ref decimal rate, ref string uom, ref string facbuom)
        {
            // Picks the newest LM05 rate for the material at the facility that is already in
            // effect. A null material or facility is searched as an empty string.
            System.Data.DataView dv = db_Company.GetDataView(@"select top 1 lm05_cost, lm05_cuom, lm05_bill, lm05_buom 
                    from lm05 
                    where lm05_matl = '" + (material ?? "").Replace("'", "''") + "' and lm05_dste = '" + (facility ?? "").Replace("'", "''") + @"' and lm05_effd <= GETDATE() order by lm05_effd desc", "RATES");
            // With top 1 the view has zero or one row. When there is none, the ref arguments keep
            // whatever values the caller passed in.
            if (dv.Count == 1)
            {
                facbuom = dv[0]["lm05_buom"].ToString();  
                rate = Convert.ToDecimal(dv[0]["LM05_COST"]);
                uom = dv[0]["LM05_CUOM"].ToString();
            }
        }
        /// <summary>
        /// Saves a new ticket
        /// </summary>
        public void SaveNewTicket(int logNumber, string ticket, string facility, string material, System.Data.DataRow dr, bool update)
        {
            // Converts a DataRow of LM02 values into SQL literals and inserts a new ticket, or,
            // when update is true, changes the existing row. Errors are logged and rethrown so the
            // caller sees them. logNumber is used only in the log.
            try
            {
                // Each field becomes either the unquoted text NULL or a literal. Text fields are
                // quoted with single quotes doubled, and numbers are inserted as written.
                string rout = dr["LM02_ROUT"] == DBNull.Value ? "NULL" : dr["LM02_ROUT"].ToString();
                string rdate = dr["LM02_RDATE"] == DBNull.Value ? "NULL" : "'" + ((DateTime)dr["LM02_RDATE"]).ToShortDateString() + "'";
                // DBNull.ToString() is the empty string, so a DBNull sequence also becomes NULL
                // here.
                string seq1 = dr["LM02_SEQ1"].ToString() == "" ? "NULL" : dr["LM02_SEQ1"].ToString();
                string seq2 = dr["LM02_SEQ2"].ToString() == "" ? "NULL" : dr["LM02_SEQ2"].ToString();
                // These columns are unboxed as int, so both DBNull and 0 become NULL. A column of
                // any other type throws an InvalidCastException, which is logged and rethrown.
                string cust = dr["LM02_CUST"] == DBNull.Value || (int)dr["LM02_CUST"] == 0 ? "NULL" : dr["LM02_CUST"].ToString();
                string site = dr["LM02_SITE"] == DBNull.Value || (int)dr["LM02_SITE"] == 0 ? "NULL" : dr["LM02_SITE"].ToString();
                string serv = dr["LM02_SERV"] == DBNull.Value || (int)dr["LM02_SERV"] == 0 ? "NULL" : dr["LM02_SERV"].ToString();
                string bqty = dr["LM02_BQTY"] == DBNull.Value ? "NULL" : dr["LM02_BQTY"].ToString();
                string buom = dr["LM02_BUOM"].ToString() == "" ? "NULL" : "'" + dr["LM02_BUOM"].ToString().Replace("'", "''") + "'";
                // A missing bill amount is written as 0 and never as NULL.
                string bamt = dr["LM02_BAMT"] == DBNull.Value ? "0" : dr["LM02_BAMT"].ToString();
                string uchg = dr["LM02_UCHG"] == DBNull.Value ? "NULL" : dr["LM02_UCHG"].ToString();
                string chgUom =  dr["LM02_UCHGUOM"].ToString() == "" ? "NULL" : "'" + dr["LM02_UCHGUOM"].ToString().Replace("'", "''") + "'"; 
                string rate = dr["LM02_DRATE"] == DBNull.Value ? "NULL" : dr["LM02_DRATE"].ToString();
                string rateUOM = dr["LM02_DRATEUOM"].ToString() == "" ? "NULL" : "'" + dr["LM02_DRATEUOM"].ToString().Replace("'", "''") + "'";
                string lm05id = dr["LM02_LM05ID"] == DBNull.Value ? "NULL" : dr["LM02_LM05ID"].ToString();
                string cm09id = dr["LM02_CM09ID"] == DBNull.Value ? "NULL" : dr["LM02_CM09ID"].ToString();
                // Uses a 12-hour clock with minutes. A time-in of 14:05 is written as 2:05 PM
                // after the date.
                string tin = dr["LM02_TIN"] == DBNull.Value ? "NULL" : "'" + ((DateTime)dr["LM02_TIN"]).ToString("MM/dd/yyyy h:mm tt") + "'";
                string tout = dr["LM02_TOUT"] == DBNull.Value ? "NULL" : "'" + ((DateTime)dr["LM02_TOUT"]).ToString("MM/dd/yyyy h:mm tt") + "'";
                // The LEED flag stays 0 unless both customer and site are known.
                string isLEED = "0";
                if (cust != "NULL" && site != "NULL")
                {
                    // Gives 1 only when the customer site's cm04_leed and the material's lm04_leed
                    // are both 1. The material here is the method parameter, not the row's
                    // LM02_MATL.
                    object objIsLEED = db_Company.ExecuteScalar(@"
                                    select  cast(case when cm04_leed = 1 and lm04_leed = 1 then 1 else 0 end as bit) as isLEED
                                    from cm04
                                    left outer join (select lm04_code,lm04_leed from lm04)lm04 on lm04.lm04_code='" + (material ?? "").Replace("'", "''") + @"'
                                    where cm04_cust=" + cust + " and cm04_site=" + site);
                    if (objIsLEED != null && objIsLEED != DBNull.Value)
                    {
                        isLEED = Convert.ToBoolean(objIsLEED) ? "1" : "0";
                    }
                }
                string sql;
                if (!update)
                {
                    // New tickets get INOT 0, OWN '1' and the server's current time as CDATE. The
                    // facility and ticket parameters fill DSTE and NUMB.
                    sql = @" INSERT INTO LM02 (LM02_DSTE, LM02_NUMB, LM02_INOT, LM02_DATE, LM02_ROUT, LM02_RDATE, LM02_SEQ1, LM02_SEQ2, LM02_MATL, LM02_DQTY, LM02_DUOM, LM02_DAMT, LM02_DRATE, LM02_DRATEUOM, LM02_CUST, LM02_SITE, LM02_SERV, LM02_BQTY, LM02_BUOM, LM02_BAMT, LM02_UCHG, LM02_UCHGUOM, LM02_BLAD, LM02_CARR, LM02_PORD, LM02_NOT1, LM02_NOT2, LM02_OWN,LM02_CDATE, LM02_LM05ID, LM02_CM09ID, LM02_TIN, LM02_TOUT, LM02_LEED) VALUES ('" + (facility ?? "").Replace("'", "''") + "','" + ticket.Replace("'", "''") + "',0,'" + ((DateTime)dr["LM02_DATE"]).ToShortDateString() + "'," + rout + "," + rdate + "," + seq1 + "," + seq2 + ",'" + dr["LM02_MATL"].ToString().Replace("'", "''") + "'," + dr["LM02_DQTY"].ToString() + ",'" + dr["LM02_DUOM"].ToString().Replace("'", "''") + "'," + dr["LM02_DAMT"].ToString() + "," + rate + "," + rateUOM + "," + cust + "," + site + "," + serv + "," + bqty + "," + buom + "," + bamt + "," + uchg + "," + chgUom + ",'" + dr["LM02_BLAD"].ToString().Replace("'", "''") + "','" + dr["LM02_CARR"].ToString().Replace("'", "''") + "','" + dr["LM02_PORD"].ToString().Replace("'", "''") + "','" + dr["LM02_NOT1"].ToString().Replace("'", "''") + "','" + dr["LM02_NOT2"].ToString().Replace("'", "''") + "','1',GETDATE()," + lm05id + "," + cm09id + "," + tin + "," + tout + "," + isLEED + ")";
                }
                else
                {
                    // An update matches on ticket, facility and the row's material. It changes
                    // only the date, dispatch quantity, UOM and amount, bill quantity, UOM and
                    // amount, and time-out, so the other columns keep their saved values.
                    sql = "UPDATE LM02 SET LM02_DATE='" + ((DateTime)dr["LM02_DATE"]).ToShortDateString() + @"',
                        LM02_DQTY=" + dr["LM02_DQTY"].ToString() + @",
                        LM02_DUOM='" + dr["LM02_DUOM"].ToString().Replace("'", "''") + @"',
                        LM02_DAMT=" + dr["LM02_DAMT"].ToString() + @",
                        LM02_BQTY=" + bqty + @",
                        LM02_BUOM=" + buom + @",
                        LM02_BAMT=" + bamt + @",
                        LM02_TOUT=" + tout + @"
                        WHERE LM02_NUMB='" + ticket.Replace("'", "''") + "' AND LM02_DSTE='" + (facility ?? "").Replace("'", "''") + "' AND LM02_MATL='" + dr["LM02_MATL"].ToString().Replace("'", "''") + "'";
                }
                db_Company.ExecuteSqlNonQuery(sql);
            }
            catch (Exception ex)
            {
                Hashtable _htLogValues = new Hashtable();
                _htLogValues.Add("logNumber", logNumber.ToString());
                _htLogValues.Add("ticket", ticket);
                _htLogValues.Add("facility", facility);
                _htLogValues.Add("material", material);
                Log(ex.ToString(), "SAVE_NEW_TICKET", _htLogValues);
                // Rethrowing keeps the original stack trace and lets the caller stop or report the
                // failure after it has been logged here.
                throw;
            }
        }
        #endregion
    }
}
