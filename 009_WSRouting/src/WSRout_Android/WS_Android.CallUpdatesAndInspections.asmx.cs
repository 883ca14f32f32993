/*
 * Runs the SOAP web methods that a tablet calls to check its route calls against the rm03 table,
 * read the inspection lists and inspection status for trucks, and store DVIR records with their
 * signatures and detail images. Every method follows the same path: IsAuthorized checks the
 * company code, InitalizeCompDB prepares db_Company, a SQL string is built from the inputs
 * (integers re-parsed, text quotes doubled), and the resulting rows are mapped into the returned
 * objects. Exceptions are caught and passed to Log with the input values instead of being
 * rethrown, so on failure a caller gets an empty or partly filled list, an id of -1, or false.
 * Detail ids that WS_SAVEDVIR returns are the values that WS_SAVEDVIRDETAILIMAGE expects in
 * DetailTRUXID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.UI;
using System.Web.UI.WebControls;
using TxWebService.TxWebBase;
using MelveZo;
using System.Xml.Serialization;
using System.Globalization;

namespace WSRouting.WSRout_Android
{
    /// <summary>
    /// Web Service that serves as the link between an android tablet and the MELTEREN database
    /// </summary>
    public partial class WS_Android : TxWebBase
    {
        #region WEBMETHODS

        /// <summary>
        /// Returns one Call for each log id the device sent, telling the device what to do with it.
        /// An id whose rm03 row has the given route and date gets 'A'. An id whose row has a
        /// different route or date gets 'D', along with that row's current date, route and
        /// sequence. An id with no rm03 row gets 'D', an empty date, route -1 and sequence -1. A
        /// null or empty logids skips the query and returns an empty list.
        /// </summary>
        [WebMethod(MessageName = "WS_UPDATECALLS", Description = @"
        <summary>Updates calls from the android device that are in the calls table that don't match the currently
            logged in route and date
        </summary>
        <param name='companyCode'>company code</param>
        <param name='date'>date [yyyy-MM-dd]</param>
        <param name='route'>route number</param>
        <param name='logids'>a list of logids that exist on the device</param>
        <returns>a list of calls requiring actions on the device</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public List<Call> WS_UPDATECALLS(string companyCode, string date, string route, string[] logids)
        {
            // Rows from chunks that already finished stay in this list and are still returned if a
            // later chunk throws.
            List<Call> CallList = new List<Call>();
            if (IsAuthorized(companyCode))
            {
                try
                {
                    // Periods are removed before the date is put into the SQL. The date is
                    // expected in yyyy-MM-dd form and is assigned to a smalldatetime variable in
                    // the batch.
                    date = date.Replace(".", ""); //add period to account for striped invalid chars
                    // Must run before any db_Company call in this method.
                    InitalizeCompDB(companyCode);
                    if (logids != null && logids.Length > 0)
                    {
                        // Splits the ids into groups of at most 500, so each INSERT ... VALUES
                        // list stays small. For example, 1,200 ids run as three separate queries
                        // of 500, 500 and 200.
                        IEnumerable<IEnumerable<string>> logidsSplit = HelperClass.Split(logids, 500); //get list of list of logids split into 500 longs due to sql
                        // Each id in the group is parsed as an int and written back out before it
                        // is joined. A non-numeric id throws here, and any groups after it are not
                        // processed.
                        foreach (IEnumerable<string> logLis in logidsSplit)
                        {
                            //result is (id1),(id2),(id3),(id4),...(id500)
                            string logIDString = string.Join("),(", logLis.Select(id => int.Parse(id, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)));
                            // One batch per group: fill #temp with the ids, union the rows that
                            // exist in rm03 with the ids that are missing from it, then drop
                            // #temp. The date column is built as yyyy-MM-dd, with month and day
                            // padded to two digits; for example, month 3 becomes '03'.
                            DataView dvCalls = db_Company.GetDataView(@"
                            declare @date smalldatetime set @date='" + date.Replace("'", "''") + @"'
                            declare @route int set @route=" + int.Parse(route, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) + @"
                            create table #temp (id int)
                            insert into #temp values (" + logIDString + @")

                            -- calls in the db but no longer for the given user
                            select rm03_logid as [logid], case when rm03_rout <> @route or rm03_date <> @date then 'D' else 'A' end as [action],
	                            CAST(DATEPART(yyyy,rm03_date) as varchar(4)) + '-' + 
                                    right('00' + CAST(DATEPART(mm,rm03_date) as varchar(2)),2) + '-' + 
                                    right('00' + CAST(DATEPART(dd,rm03_date) as varchar(2)),2) as [date], 
                                rm03_rout as [route], rm03_sequ as [sequence]
                            from rm03
                            inner join #temp on #temp.id=rm03_logid
                            union all
                            -- calls that no longer exist in the db that are in the current list
                            select id as [logid],'D' as [action],null as [date],-1 as [route],-1.00 as [sequence]
                            from #temp
                            left outer join rm03 on #temp.id=rm03_logid
                            where rm03_logid is null

                            drop table #temp", "rm03");

                            // The column names here differ in case from the SQL aliases. The
                            // DataTable column lookup falls back to a case-insensitive match, so
                            // "ACTION" finds [action].
                            foreach (DataRowView drv in dvCalls)
                            {
                                Call call = new Call();
                                call.Action = drv["ACTION"].ToString();
                                call.Logid = Convert.ToInt32(drv["logid"]);
                                // Only the missing-id branch of the union yields a null date, and
                                // that becomes an empty string on the device.
                                call.Date = drv["DATE"] == null || drv["DATE"] == DBNull.Value ? "" : drv["DATE"].ToString();
                                call.Route = Convert.ToInt32(drv["ROUTE"]);
                                // Sequence is read as a double because the missing-id branch
                                // returns -1.00.
                                call.Sequence = Convert.ToDouble(drv["SEQUENCE"]);
                                CallList.Add(call);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Collects the inputs so the logged error shows the request that failed.
                    Hashtable _htInputValues = new Hashtable();
                    _htInputValues.Add("companyCode", companyCode);
                    _htInputValues.Add("date", date);
                    _htInputValues.Add("route", route);
                    _htInputValues.Add("logids", string.Join(",", logids));
                    Log(ex.ToString(), "WS_UPDATECALLS", _htInputValues);
                }
            }
            else
            {
                // An unauthorized call logs the failure and returns an empty list.
                Log("Invalid Authorization key or no company code.", "WS_UPDATECALLS", null);
            }
            return CallList;
        }

        /// <summary>
        /// Returns one status row per truck. hasPreLists is true when an active list with trip 0 or
        /// 2 applies to the truck, and hasPostLists is true when one with trip 1 or 2 applies.
        /// PRETRIPCOMPLETED is 0 when there is no DVIR or the latest one has trip 1. It is 2 when
        /// the latest one is dated on an earlier calendar day, since DATEDIFF counts midnight
        /// crossings. Otherwise it is 1. PREID is -1 in the same cases that give 0.
        /// </summary>
        [WebMethod(MessageName = "WS_UPDATEINSPECTIONLISTSTATUS", Description = @"
        <summary>Updates the inspection list status (if the truck has an assocaited inspection item list
            and if the pre-trip has been done for this truck
        </summary>
        <param name='companyCode'>company code</param>
        <param name='truckNumbers'>a list of trucks to get the dvir status for</param>
        <returns>A list of truck objects which contains information on the current dvir status</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public List<Truck> WS_UPDATEINSPECTIONLISTSTATUS(string companyCode, string[] truckNumbers)
        {
            List<Truck> TruckList = new List<Truck>();
            if (IsAuthorized(companyCode))
            {
                try
                {
                    InitalizeCompDB(companyCode);
                    // A list applies to a truck when IL02V_ALLVEHICLETYPE is 1, when its vehicle
                    // type matches and no specific vehicle is set, or when its vehicle equals the
                    // truck. The dvirh subquery takes the latest date for each truck and driver
                    // pair, joins back to the rows at that date, and keeps the one with the
                    // highest trip. Because the join is on truck only, a truck with DVIRs from
                    // several drivers gives one row per driver. An empty truckNumbers makes an
                    // empty IN list, so the query fails and the error is logged.
                    string SQL = @"
                        select distinct tr01.tr01_numb, isnull(dvirh_driver,-1) as dvirh_driver,
	                        case when lists.TR01_NUMB is null then 0 else case when lists.preCount > 0 then 1 else 0 end end as hasPreLists,
	                        case when lists.tr01_numb is null then 0 else case when lists.postCount > 0 then 1 else 0 end end as hasPostLists,
	                        CASE WHEN DVIRH.DVIRH_TRUK IS NULL THEN 
		                        0 
	                        ELSE 
		                        case when dvirh.DVIRH_TRIP = 1 then 
			                        0 
		                        else 
			                        CASE WHEN DATEDIFF(DAY, DVIRH.DVIRH_DTE, GETDATE()) >= 1 THEN 2 ELSE 1 END 
		                        end
	                        END AS PRETRIPCOMPLETED,
                            case when dvirh.dvirh_trip = 1 then -1 else isnull(dvirh_id,-1) end as PREID, 
	                        dvirh_dte as PreDVIRDate
                        from tr01
                        left outer join (	select tr01_numb,sum(case when il02h_trip in (0,2) then 1 else 0 end) as preCount,
						                        sum(case when il02h_trip in (1,2) then 1 else 0 end) as postCount
					                        from il02v 
					                        left outer join il02h on il02h.IL02H_CODE=il02v.IL02V_LINK 
					                        left outer join tr01 on IL02V_ALLVEHICLETYPE = 1 or ((IL02V_VEHICLETYPE=tr01_type and IL02V_VEHICLE is null) or il02v_vehicle=tr01_numb)
					                        where il02h_active=1 
					                        group by tr01_numb
				                        )lists on lists.TR01_NUMB=tr01.tr01_numb
                        left outer join (	select * 
						                        from (	select x.dvirh_truk, x.dvirh_driver, x.dvirh_dte, dvirh.dvirh_id, dvirh.dvirh_trip,
								                        row_number() over (partition by dvirh.dvirh_truk,dvirh.dvirh_driver order by dvirh.dvirh_truk, dvirh.dvirh_driver ,dvirh.dvirh_trip desc) as rank
							                        from (	select dvirh_truk, dvirh_driver, max(dvirh_dte) as dvirh_dte
								                        from dvirh
								                        group by dvirh_truk,dvirh_driver
							                        )x
							                        left outer join dvirh on dvirh.dvirh_truk=x.dvirh_truk and dvirh.dvirh_dte=x.dvirh_dte and dvirh.dvirh_driver=x.DVIRH_DRIVER
						                        )y
					                        where y.rank=1
				                        )dvirh on dvirh_truk=tr01.tr01_numb
                        where tr01.tr01_numb in (" + string.Join(",", truckNumbers.Select(t => int.Parse(t, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture))) + @")";
                    // Reads the TR01 rows; the null check below skips mapping when no view comes
                    // back.
                    DataView dvTruck = db_Company.GetDataView(SQL, "TR01");
                    if (dvTruck != null)
                    {
                        foreach (DataRowView drv in dvTruck)
                        {
                            Truck t = new Truck();
                            t.TruckNumber = Convert.ToInt32(drv["TR01_NUMB"]);
                            // The hasPreLists and hasPostLists columns are the integers 0 or 1,
                            // which Convert.ToBoolean maps to false or true.
                            t.hasPostList = Convert.ToBoolean(drv["HASPOSTLISTS"]);
                            t.hasPreList = Convert.ToBoolean(drv["HASPRELISTS"]);
                            t.PreTripCompleted = Convert.ToInt32(drv["PRETRIPCOMPLETED"]);
                            t.PreID = Convert.ToInt32(drv["PREID"]);
                            // Trucks with no DVIR have a null PreDVIRDate, and this stays null
                            // instead of getting a default date.
                            t.PreDVIRDate = drv["PreDVIRDate"] == null || drv["PreDVIRDate"] == DBNull.Value ? (DateTime?)null : (DateTime?)drv["PreDVIRDate"];
                            // dvirh_driver was wrapped in isnull, so a truck without a DVIR
                            // reports driver -1.
                            t.Driver = Convert.ToInt32(drv["DVIRH_DRIVER"]);
                            TruckList.Add(t);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the inputs are logged; any TruckList rows added before the exception
                    // are still returned.
                    Hashtable _htInputValues = new Hashtable();
                    _htInputValues.Add("companyCode", companyCode);
                    _htInputValues.Add("truckNumbers", string.Join(",", truckNumbers));
                    Log(ex.ToString(), "WS_UPDATEINSPECTIONLISTSTAUS", _htInputValues);
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "WS_UPDATEINSPECTIONLISTSTATUS", null);
            }
            return TruckList;
        }

        /// <summary>
        /// Returns one header per truck for each active inspection list that applies to it, using
        /// the same matching rule as WS_UPDATEINSPECTIONLISTSTATUS. Trucks with no matching list
        /// are dropped by the il02h_code filter. There is no DISTINCT, so a header linked to a
        /// truck through more than one il02v row is returned more than once for that truck.
        /// </summary>
        [WebMethod(MessageName = "WS_GETINSPECTIONLISTHEADERS", Description = @"
        <summary>Gets all inspection list headers for the given list of trucks</summary>
        <param name='companyCode'>company code</param>
        <param name='truckNumbers'>a list of truck numbers to get inspection list headers for</param>
        <returns>a list of inspection list headers per truck</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public List<InspectionListHeader> WS_GETINSPECTIONLISTHEADERS(string companyCode, string[] truckNumbers)
        {
            List<InspectionListHeader> iih_List = new List<InspectionListHeader>();
            if (IsAuthorized(companyCode))
            {
                try
                {
                    InitalizeCompDB(companyCode);
                    string SQL = @"
                        select il02h_code, il02h_name, il02h_trip, tr01_numb
                        from tr01
                        left outer join il02v on il02v_allvehicletype=1 or (il02v_vehicletype=TR01_TYPE and IL02V_VEHICLE is null) or il02v_vehicle=TR01_NUMB
                        left outer join il02h on il02v_link=IL02H_CODE
                        where tr01_numb in (" + string.Join(",", truckNumbers.Select(t => int.Parse(t, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture))) + ") and il02h_code is not null and il02h_active = 1";
                    // Truck numbers were parsed as ints while the IN list was built, so a
                    // non-numeric entry throws before this query runs.
                    DataView dvHeaders = db_Company.GetDataView(SQL, "IL02H");

                    foreach (DataRowView drv in dvHeaders)
                    {
                        InspectionListHeader iih = new InspectionListHeader();
                        iih.code = drv["il02h_code"].ToString();
                        iih.name = drv["il02h_name"].ToString();
                        // trip is the raw il02h_trip value (0, 1 or 2), which the status method
                        // groups into pre and post lists.
                        iih.trip = Convert.ToInt32(drv["il02h_trip"]);
                        iih.truck = Convert.ToInt32(drv["tr01_numb"]);
                        iih_List.Add(iih);
                    }
                }
                catch (Exception ex)
                {
                    Hashtable _htInputValues = new Hashtable();
                    _htInputValues.Add("companyCode", companyCode);
                    _htInputValues.Add("truckNumbers", string.Join(",", truckNumbers));
                    Log(ex.ToString(), "WS_GETINSPECTIONLISTHEADERS", _htInputValues);
                }
            }
            else
            {
                // Unlike WS_UPDATECALLS, the unauthorized path here also logs the inputs.
                Hashtable _htInputValues = new Hashtable();
                _htInputValues.Add("companyCode", companyCode);
                _htInputValues.Add("truckNumbers", string.Join(",", truckNumbers));
                Log("Invalid Authorization key or no company code.", "WS_GETINSPECTIONLISTHEADERS", _htInputValues);
            }
            return iih_List;
        }

        /// <summary>
        /// Returns every il02d item whose il02d_link equals the given header code, with its text
        /// taken from il01 through a left join. istrailer is true only for il02d_type 'T'.
        /// isMeasured is the bitwise NOT of IL01_CHECKBOX, so a checkbox item (1) reports false and
        /// any other item (0) reports true.
        /// </summary>
        [WebMethod(MessageName = "WS_GETINSPECTIONLISTDETAILS", Description = @"
        <summary>Gets inspection list items for the given list header</summary>
        <param name='companyCode'>company code</param>
        <param name='issueListHeaderID'>issue list header</param>
        <returns>all details associated with the given issue list header</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public List<InspectionListDetail> WS_GETINSPECTIONLISTDETAILS(string companyCode, string issueListHeaderID)
        {
            List<InspectionListDetail> dvList = new List<InspectionListDetail>();
            if (IsAuthorized(companyCode))
            {
                try
                {
                    InitalizeCompDB(companyCode);
                    string SQL = @"
                        select il02d_link as headerid, case when il02d_type = 'T' then cast(1 as bit) else cast(0 as bit) end as istrailer, il02d_itemid as itemid, 
	                        il02d_uom as uom,il02d_group as groupid,il02d_svty,il02d_notereq, IL01_DESC as itemText,
	                        ~IL01_CHECKBOX as isMeasured
                        from il02d
                        left outer join il01 on il01_id=IL02D_ItemID
                        where il02d_link='" + issueListHeaderID.Replace("'", "''") + "'";
                    // A header id that matches nothing gives an empty view and an empty list.
                    DataView dv = db_Company.GetDataView(SQL, "IL02D");
                    foreach (DataRowView drv in dv)
                    {
                        InspectionListDetail d = new InspectionListDetail();
                        d.groupID = drv["groupid"].ToString();
                        d.headerID = drv["headerid"].ToString();
                        // Converts the SQL bit value from ~IL01_CHECKBOX into a bool.
                        d.isMeasured = Convert.ToBoolean(drv["isMeasured"]);
                        d.isTrailer = Convert.ToBoolean(drv["istrailer"]);
                        d.itemID = Convert.ToInt32(drv["itemid"]);
                        d.itemText = drv["itemText"].ToString();
                        // il02d_notereq is read as a bit and becomes true when a note is required.
                        d.noteRequired = Convert.ToBoolean(drv["il02d_notereq"]);
                        d.UOM = drv["uom"].ToString();
                        dvList.Add(d);
                    }
                }
                catch (Exception ex)
                {
                    Hashtable _htInputValues = new Hashtable();
                    _htInputValues.Add("companyCode", companyCode);
                    _htInputValues.Add("issueListHeaderID", issueListHeaderID);
                    Log(ex.ToString(), "WS_GETINSPECTIONLISTDETAILS", _htInputValues);
                }
            }
            else
            {
                Hashtable _htInputValues = new Hashtable();
                _htInputValues.Add("companyCode", companyCode);
                _htInputValues.Add("issueListHeaderID", issueListHeaderID);
                Log("Invalid authorization key or no company code.", "WS_GETINSPECTIONLISTDETAILS", _htInputValues);
            }
            return dvList;
        }

        /// <summary>
        /// Saves one DVIR in steps that depend on each other. First it reads the list name and the
        /// company's carrier name and USDOT, then inserts the DVIRH header and reads back its
        /// identity, and then stores the signature. Next, one transactional batch inserts the
        /// details and returns a map from device ids to database ids. A route downtime row is added
        /// last. The header and signature are written outside the detail transaction, so a rollback
        /// there keeps them.
        /// </summary>
        [WebMethod(MessageName = "WS_SAVEDVIR", Description = @"
        <summar>Saves a dvir to the database</summary>
        <param name='companyCode'>company code</param>
        <param name='DVIR'>dvir object to save</param>
        <returns>a dvir object containing all generated ids</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DVIR WS_SAVEDVIR(string companyCode, DVIR dvir)
        {
            // TRUXID starts at -1 and LocalID is copied from the input, so even a failed save
            // returns something the device can match to its own record.
            DVIR result = new DVIR();
            result.TRUXID = -1;
            result.LocalID = dvir.LocalID;
            result.Details = new List<DVIRDetail>();
            if (IsAuthorized(companyCode))
            {
                try
                {
                    InitalizeCompDB(companyCode);
                    // The company name and USDOT come from sy03 through a left join, so an unknown
                    // company still returns the list row, with a null name. An unknown ILCode
                    // returns no rows, the [0] index below throws, and TRUXID stays -1.
                    DataView dvHeaderInfo = db_Company.GetDataView(@"
                        select il02h.IL02H_NAME, SY03_NAME,isnull(SY03_USDOT,'') as USDOT
                        from il02h
                        left outer join MELTEREN_DATA.dbo.sy03 on sy03_code='" + companyCode.Replace("'", "''") + @"'
                        where il02h_code='" + dvir.ILCode.Replace("'", "''") + "'", "headerDV");
                    string ilName = dvHeaderInfo[0]["IL02H_NAME"].ToString();
                    string sy03Name = dvHeaderInfo[0]["SY03_NAME"].ToString();
                    string usDot = dvHeaderInfo[0]["USDOT"].ToString();
                    // Route, PreID, the tire-position values and the note are stored as null when
                    // they are zero, negative or empty. Odometer and EngineHours are stored as 0
                    // instead. The date and numbers are formatted with the server's current
                    // culture.
                    string dvirh_insert = @"
                        insert into DVIRH(dvirh_code,dvirh_name,dvirh_carrier,dvirh_usdot,dvirh_truk,dvirh_cont,dvirh_dte,dvirh_rout,
	                        dvirh_driver,dvirh_trip, dvirh_odo,dvirh_hour,dvirh_lf,dvirh_lpo,dvirh_lpi,dvirh_lfo,dvirh_lfi,dvirh_lro,
	                        dvirh_lri,dvirh_lto,dvirh_lti,dvirh_rf,dvirh_rpo,dvirh_rpi,dvirh_rfo,dvirh_rfi,dvirh_rro,
	                        dvirh_rri,dvirh_rto,dvirh_rti,dvirh_note,dvirh_preid)
                        values('" + dvir.ILCode.Replace("'", "''") + "','" + ilName.Replace("'", "''") + "','" + sy03Name.Replace("'", "''") + "','" + usDot.Replace("'", "''") + "'," + dvir.Truck.ToString() + ",null,'" + dvir.DVIRDate.ToString("MM/dd/yyyy HH:mm tt") + "'," + (dvir.Route <= 0 ? "null" : dvir.Route.ToString()) + "," + dvir.Driver.ToString() + "," + dvir.Trip.ToString() + "," + (dvir.Odometer <= 0 ? "0" : dvir.Odometer.ToString()) + "," + (dvir.EngineHours <= 0.0 ? "0" : dvir.EngineHours.ToString()) + "," + (dvir.LF <= 0 ? "null" : dvir.LF.ToString()) + "," + (dvir.LPO <= 0 ? "null" : dvir.LPO.ToString()) + "," + (dvir.LPI <= 0 ? "null" : dvir.LPI.ToString()) + "," + (dvir.LFO <= 0 ? "null" : dvir.LFO.ToString()) + "," + (dvir.LFI <= 0 ? "null" : dvir.LFI.ToString()) + "," + (dvir.LRO <= 0 ? "null" : dvir.LRO.ToString()) + "," + (dvir.LRI <= 0 ? "null" : dvir.LRI.ToString()) + "," + (dvir.LTO <= 0 ? "null" : dvir.LTO.ToString()) + "," + (dvir.LTI <= 0 ? "null" : dvir.LTI.ToString()) + "," + (dvir.RF <= 0 ? "null" : dvir.RF.ToString()) + "," + (dvir.RPO <= 0 ? "null" : dvir.RPO.ToString()) + "," + (dvir.RPI <= 0 ? "null" : dvir.RPI.ToString()) + "," + (dvir.RFO <= 0 ? "null" : dvir.RFO.ToString()) + "," + (dvir.RFI <= 0 ? "null" : dvir.RFI.ToString()) + "," + (dvir.RRO <= 0 ? "null" : dvir.RRO.ToString()) + "," + (dvir.RRI <= 0 ? "null" : dvir.RRI.ToString()) + "," + (dvir.RTO <= 0 ? "null" : dvir.RTO.ToString()) + "," + (dvir.RTI <= 0 ? "null" : dvir.RTI.ToString()) + "," + (dvir.Note == null || dvir.Note == "" ? "null" : "'" + dvir.Note.Replace("'", "''") + "'") + "," + (dvir.PreID <= 0 ? "null" : dvir.PreID.ToString()) + @")
                        select SCOPE_IDENTITY()";
                    // SCOPE_IDENTITY in the same batch returns the new DVIRH id.
                    object obj_DVIRID = db_Company.ExecuteScalar(dvirh_insert);
                    // Only a non-empty id lets the signature and details be saved. The downtime
                    // step further down runs either way.
                    if (obj_DVIRID != null && obj_DVIRID.ToString() != "")
                    {
                        result.TRUXID = Convert.ToInt32(obj_DVIRID);
                        // The header id is built into the text, while the name and image bytes are
                        // left as @name and @file parameters for SaveImage to fill.
                        string signature_insert = "INSERT INTO DVIRHSIG(DVIRHSIG_LINK,DVIRHSIG_NAME,DVIRHSIG_IMG) VALUES(" + result.TRUXID + ",@name,@file)";
                        SaveImage(companyCode, dvir.Signature, signature_insert, true);

                        // Opens the batch: it creates the id map table and starts the transaction.
                        // @ILHeaderID is varchar(2), so an ILCode longer than two characters is
                        // cut to its first two characters when it is assigned.
                        string idDeclare_SQL = @"
                            create table #tempIDs (androidID int, TRUXID int)

                            begin transaction

                            declare @DVIRID int set @DVIRID = " + result.TRUXID + @"
                            declare @ILHeaderID varchar(2) set @ILHeaderID = '" + dvir.ILCode.Replace("'", "''") + "' ";
                        // Closes the batch. On success it commits and selects the map, then falls
                        // through to on_error, where @@TRANCOUNT is already 0, so nothing more
                        // happens. When a statement fails, GOTO skips the commit, the transaction
                        // is rolled back and an empty map is returned, so the device gets no
                        // detail ids.
                        string getIDs_SQL = @"
                            commit transaction
                            select * from #tempIDs

                            on_error:
                            if @@TRANCOUNT > 0
                            begin
	                            rollback transaction
	                            delete from #tempIDs
	                            select * from #tempIDs
                            end

                            drop table #tempIDs";
                        string SQL = "";
                        // Keys are ItemID~ItemType~ILCode. For example, two details with ItemID 12
                        // and type 'T' produce the key "12~T~" followed by the list code twice, so
                        // the second is skipped and its LocalID gets no id back.
                        List<string> itemIDListCheck = new List<string>();
                        foreach (DVIRDetail dvird in dvir.Details)
                        {
                            if (!itemIDListCheck.Contains(dvird.ItemID.ToString() + "~" + dvird.ItemType + "~" + dvir.ILCode))
                            {
                                itemIDListCheck.Add(dvird.ItemID.ToString() + "~" + dvird.ItemType + "~" + dvir.ILCode);
                                // Each detail is inserted by selecting its il02d row, so the
                                // severity comes from the list rather than the device. Action goes
                                // into dvird_check, and UOM and Value are stored only when Action
                                // is -1. The new id is then paired with the device LocalID in
                                // #tempIDs.
                                SQL += @"
                                    insert dvird (dvird_link, dvird_itemid, dvird_itemtype, dvird_check, dvird_svty,dvird_note,dvird_uom,dvird_value)
                                    select @DVIRID, il02d_itemid, IL02D_TYPE," + dvird.Action.ToString() + ", il02d_svty, '" + (dvird.Note ?? "").Replace("'", "''") + @"',
                                        " + (dvird.Action == -1 ? "'" + dvird.UOM.Replace("'", "''") + "'" : "null") + "," + (dvird.Action == -1 ? dvird.Value.ToString() : "null") + @"
                                    from il02d
                                    where il02d_link = @ILHeaderID and il02d_itemid=" + dvird.ItemID.ToString() + " and il02d_type='" + dvird.ItemType.Replace("'", "''") + @"'
                                    if @@error <> 0 GOTO on_error
                                
                                    insert into #tempIDs(androidID, TRUXID) values(" + dvird.LocalID.ToString() + @", scope_identity())
                                    if @@error <> 0 GOTO on_error ";
                                // A detail with Action 3 also adds a BL01 row for the truck, using
                                // the item's description and severity. This happens only when the
                                // list gives it a severity.
                                if (dvird.Action == 3)
                                    SQL += @"
                                    INSERT BL01 (BL01_TRUK,BL01_DATE,BL01_DESC,BL01_SVTY,BL01_COMPLETE,BL01_ESTH)
                                    SELECT " + dvir.Truck.ToString() + ",'" + dvir.DVIRDate.ToShortDateString() + @"',il01_desc,il02d_svty,0,0.00
                                    FROM IL02D
                                    LEFT OUTER JOIN IL01 ON IL01_ID=IL02D_ITEMID
                                    WHERE IL02D_LINK='" + dvir.ILCode.Replace("'", "''") + "' AND IL02D_TYPE='" + dvird.ItemType.Replace("'", "''") + "' AND IL02D_ITEMID=" + dvird.ItemID.ToString() + @" and il02d_svty is not null
                                    if @@error <> 0 GOTO on_error ";
                                // This must follow the BL01 insert directly, because
                                // scope_identity() here is that new BL01 id. The detail is found
                                // through #tempIDs by its LocalID, and the same il02d_svty
                                // condition ensures it is linked only when a BL01 row was made.
                                if (dvird.Action == 3)
                                    SQL += "\r\nupdate dvird set dvird.dvird_backlogid = scope_identity()\r\nfrom dvird\r\nleft outer join #tempIDs on #tempIDs.TRUXID=dvird.dvird_id\r\nleft outer join il02d on il02d_itemid=dvird_itemid and il02d_link=@ILHeaderID and il02d_type='" + dvird.ItemType.ToString().Replace("'", "''") + "'\r\nwhere #tempIDs.androidID = " + dvird.LocalID.ToString() + " and il02d_svty is not null\r\nif @@error <> 0 GOTO on_error ";
                            }
                        }
                        // The prefix, the detail statements and the suffix run as one batch. With
                        // no details, the batch just begins, commits and returns an empty map.
                        DataView IDV = db_Company.GetDataView(idDeclare_SQL + SQL + getIDs_SQL, "IDS");
                        if (IDV != null && IDV.Count > 0)
                        {
                            // Each map row becomes a detail that carries both the device ids and
                            // the database ids for the header and the detail.
                            foreach (DataRowView row in IDV)
                            {
                                DVIRDetail det = new DVIRDetail();
                                det.LocalID = Convert.ToInt32(row["androidID"]);
                                det.TRUXID = Convert.ToInt32(row["TRUXID"]);
                                det.TRUXDVIRID = result.TRUXID;
                                det.LocalDVIRID = dvir.LocalID;
                                result.Details.Add(det);
                            }
                        }
                    }
                    // Downtime is recorded only when a route is set, and this happens even if the
                    // header insert returned no id.
                    if (dvir.Route > 0)
                    {
                        string down_reason = "";
                        // A PreID of zero or less means a pre-trip, which reads the
                        // PRE_TRIP_DOWNTIME_CODE setting from AN01; otherwise
                        // POST_TRIP_DOWNTIME_CODE is used.
                        if (dvir.PreID <= 0)
                        {
                            object preCode = db_Company.ExecuteScalar("SELECT AN01_VALUE FROM AN01 WHERE AN01_KEY='PRE_TRIP_DOWNTIME_CODE'");
                            if (preCode != null && preCode != DBNull.Value)
                                down_reason = preCode.ToString();
                        }
                        else
                        {
                            object postCode = db_Company.ExecuteScalar("SELECT AN01_VALUE FROM AN01 WHERE AN01_KEY='POST_TRIP_DOWNTIME_CODE'");
                            if (postCode != null && postCode != DBNull.Value)
                                down_reason = postCode.ToString();
                        }
                        // If no downtime code is configured, no rm07 row is written.
                        if (down_reason != "")
                        {
                            // The minutes are the whole span, including any fraction; a span of 7
                            // minutes 30 seconds gives 7.5, written with the current culture's
                            // number format.
                            string mins = (dvir.downtimeEnd - dvir.downtimeStart).TotalMinutes.ToString();
                            string rm07_insert = "insert into rm07(rm07_rdte,rm07_rout,rm07_reason,rm07_time,rm07_truk,rm07_odom,rm07_stime,rm07_etime,rm07_driv) values ('" + dvir.routeDate.ToShortDateString() + "'," + dvir.Route.ToString() + ",'" + down_reason.Replace("'", "''") + "'," + mins + "," + dvir.Truck.ToString() + "," + dvir.Odometer.ToString() + ",'" + dvir.downtimeStart.ToString() + "','" + dvir.downtimeEnd.ToString() + "'," + dvir.Driver.ToString() + ")";
                            db_Company.ExecuteSqlNonQuery(rm07_insert);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Hashtable _htInputValues = new Hashtable();
                    _htInputValues.Add("companyCode", companyCode);
                    _htInputValues.Add("dvir.ILCode", dvir.ILCode);
                    // The label comes from PreID in the same way as the downtime code choice, so a
                    // logged error shows which kind of DVIR failed.
                    _htInputValues.Add("dvir.PreTrip", dvir.PreID <= 0 ? "Pre Trip" : "Post Trip");
                    Log(ex.ToString(), "WS_SAVEDVIR", _htInputValues);
                }
            }
            else
            {
                Hashtable _htInputValues = new Hashtable();
                _htInputValues.Add("companyCode", companyCode);
                _htInputValues.Add("dvir.ILCode", dvir.ILCode);
                _htInputValues.Add("dvir.PreTrip", dvir.PreID <= 0 ? "Pre Trip" : "Post Trip");
                Log("Invalid authorization key or no company code.", "WS_SAVEDVIR", _htInputValues);
            }
            return result;
        }

        /// <summary>
        /// Stores one detail image against a detail id. It returns true unless an exception is
        /// thrown or authorization fails; any result from SaveImage itself is not checked here.
        /// </summary>
        [WebMethod(MessageName = "WS_SAVEDVIRDETAILIMAGE", Description = @"
        <summary>Saves a dvir image to the database</summary>
        <param name='companyCode'>company code</param>
        <param name='img'>dvir detail image</param>
        <returns>success</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public bool WS_SAVEDVIRDETAILIMAGE(string companyCode, DVIRDetailImage img)
        {
            bool bResult = true;
            if (IsAuthorized(companyCode))
            {
                try
                {
                    InitalizeCompDB(companyCode);
                    // DVIRDIMG_LINK takes DetailTRUXID, a dvird id such as those in WS_SAVEDVIR's
                    // returned details. The name and image bytes are left as parameters for
                    // SaveImage.
                    string img_insert = "INSERT INTO DVIRDIMG(DVIRDIMG_LINK,DVIRDIMG_NAME,DVIRDIMG_IMG) VALUES(" + img.DetailTRUXID.ToString() + ",@name,@file)";
                    SaveImage(companyCode, img.Image, img_insert, false);
                }
                catch (Exception ex)
                {
                    bResult = false;
                    Hashtable _htInputValues = new Hashtable();
                    _htInputValues.Add("companyCode", companyCode);
                    _htInputValues.Add("img.DetailTRUXID", img.DetailTRUXID);
                    _htInputValues.Add("img.LocalDetailID", img.LocalDetailID);
                    // Only whether an image was present is logged, not the image itself.
                    _htInputValues.Add("img.image", img.Image == null ? "null" : "image is present");
                    Log(ex.ToString(), "WS_SAVEDVIRDETAILIMAGE", _htInputValues);
                }
            }
            else
            {
                bResult = false;
                Hashtable _htInputValues = new Hashtable();
                _htInputValues.Add("companyCode", companyCode);
                Log("Invalid authorization key or no company code.", "WS_SAVEDVIRDETAILIMAGE", _htInputValues);
            }
            return bResult;
        }
        #endregion
    }
}
