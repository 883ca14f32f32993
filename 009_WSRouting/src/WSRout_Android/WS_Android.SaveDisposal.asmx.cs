/*
 * Saves disposal tickets from the Android web service client into the LM02 ticket table, writing
 * one row per material after a chain of checks, any of which rejects the whole call with "-1". The
 * single web method authorizes the company and cleans up its text inputs. It then reads the route
 * stop behind logid from RM03 and settles the ticket number, drawing a fresh one from a
 * per-facility counter when the caller asks for an extra ticket. Each material goes through
 * duplicate, route-date, age and invoice checks and gets a cost rate from LM05; billable stops
 * also get a bill rate from a tiered lookup over CM09, LM03 and LM05. The method then computes the
 * amounts and inserts the row. All rows go in under one SQL transaction that is committed only
 * after the last material, and each rejection is logged with the request's parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Collections;
using System.Web.Security;
using System.ComponentModel;

using MelveZo;
using TxObjects;
using System.Web.Services.Protocols;
using TxReport;

namespace WSRouting.WSRout_Android
{

    public partial class WS_Android : TxWebService.TxWebBase.TxWebBase
    {
        #region WEB METHODS

        /// <summary>
        /// The reply is the saved ticket number on success and "-1" on any refusal or error. The
        /// mode depends on two inputs. A logid of "-1" saves a non-billable ticket with no
        /// customer. Any other logid saves a billable ticket priced for that route stop. A
        /// ticketNumber of "-1" has the method find or allocate the number itself.
        /// </summary>
        [WebMethod(MessageName = "WS_SAVEDISPOSAL",
            Description = @"
        <summary>Creates 3 types of disposal tickets.  1 - Billable, 2 - non-billable, 3 - extra items (which are a special kind of billable ticket.
            To create a billable ticket, provide a logid > -1.  To create a non-billable ticket, provide a logid = -1 and to create an extra items ticket,
            pass -1 as the ticketNumber.</summary>
        <param name='ticketNumber'>Route date [yyyy-MM-dd]</param>
        <param name='facilityCode'>Route number</param>
        <param name='logid'>Logid of the call if this is a billable or an extra items ticket, -1 for a non-billable ticket.</param>
        <param name='startTime'>Time the ticket started [yyyy-MM-dd hh:mm tt]</param>
        <param name='endTime'>Time the ticket ended [yyyy-MM-dd hh:mm tt]</param>
        <param name='routeDate'>Route date [yyyy-MM-dd]</param>
        <param name='saveTime'>Time the ticket was saved [yyyy-MM-dd hh:mm tt]</param>
        <param name='route'>Route number</param>
        <param name='materials'>String array of materials.  Each element is in the format: material code~quantity~unit of measure</param>
        <param name='companyCode'>2 character company code</param>
        <param name='bol'>bill of lading</param>
        <returns>True if successful</returns>")]
        [SoapHeaderAttribute("token", Direction = SoapHeaderDirection.In)]
        public string WS_SAVEDISPOSAL(string ticketNumber, string facilityCode, string logid, string startTime, string endTime, string routeDate, string saveTime, string route,
            string[] materials, string companyCode, string bol)
        {
            // Holds the reply. It becomes the ticket number once a material row is inserted, so an
            // empty materials array commits nothing and still returns "-1".
            string ok = "-1";
            // Declared outside the try so the finally block can dispose the connection and
            // transaction on every exit, including the early returns inside the loop.
            SqlConnection conn = null;
            SqlTransaction trans = null;
            // An unauthorized call skips all database work and falls through to the final return
            // of "-1".
            if (IsAuthorized(companyCode))
            {
                try
                {
                    // These four values are pasted into SQL string literals below, so periods are
                    // removed and single quotes doubled; a time ending in "p.m." becomes "pm". The
                    // log entries further down record these edited values, not the raw input.
                    startTime = startTime.Replace(".", "").Replace("'", "''");
                    endTime = endTime.Replace(".", "").Replace("'", "''");
                    routeDate = routeDate.Replace(".", "").Replace("'", "''");
                    saveTime = saveTime.Replace(".", "").Replace("'", "''");
                    // Parsing and printing again normalizes the numbers, so "007" becomes "7" and
                    // "-1" stays "-1". Non-numeric input throws FormatException, which the catch
                    // turns into a logged "-1". Every later comparison against "-1" sees this
                    // normalized logid.
                    logid = long.Parse(logid).ToString();
                    route = long.Parse(route).ToString();
                    // Runs before any db_Company query in this method.
                    InitalizeCompDB(companyCode);

                    // Double-checked initialization. The outer test avoids taking the lock once
                    // TxGlobalDataView.htFlags has entries. The inner test, under
                    // GlobalDataViewLock, stops a request that waited on the lock from running
                    // Initialization a second time.
                    if (TxGlobalDataView.htFlags.Count <= 0)
                    {
                        lock (GlobalDataViewLock)
                        {
                            if (TxGlobalDataView.htFlags.Count <= 0)
                            {
                                TxGlobalDataView.Initialization();
                            }
                        }
                    }
                    string cust_code = "";
                    string site_code = "";
                    string serv_code = "";
                    string serv_seq = "";
                    string start_date = "";
                    // Reads the route stop identified by logid. When no row matches, as with logid
                    // "-1", all five values stay empty strings; the non-billable insert path below
                    // uses none of them.
                    DataView RouteData = db_Company.GetDataView(@"  select rm03_cust, rm03_site, rm03_serv, rm03_sequ, rm03_date
                                                                    from rm03 where rm03_logid = " + logid, "TBL");
                    if (RouteData.Count > 0)
                    {
                        cust_code = RouteData[0]["rm03_cust"].ToString();
                        site_code = RouteData[0]["rm03_site"].ToString();
                        serv_code = RouteData[0]["rm03_serv"].ToString();
                        serv_seq = RouteData[0]["rm03_sequ"].ToString();
                        start_date = RouteData[0]["rm03_date"].ToString();
                    }
                    //If the passed ticketnumber is a -1, then this is an "extra ticket", so we reuse the matching ticket number or take the next sequential one.
                    if (ticketNumber == "-1")
                    {
                        // Looks for a ticket already recorded for the same customer, site,
                        // service, route, route date, stop sequence and facility. Ticket numbers
                        // that start with an asterisk are skipped, and at most the first value
                        // found is reused.
                        object tickNum = db_Company.ExecuteScalar(@"SELECT LM02_NUMB FROM LM02 
                                    WHERE LM02_CUST=" + cust_code + " AND LM02_SITE=" + site_code + " AND LM02_SERV=" + serv_code + " AND LM02_ROUT=" + route +
                           " AND LM02_RDATE='" + routeDate + "' AND LM02_SEQ1=" + serv_seq + " AND LM02_NUMB NOT LIKE '*%' AND LM02_DSTE='" + facilityCode.Replace("'", "''") + "'");

                        // A null, DBNull or blank result means there is no ticket to reuse, so a
                        // new number is drawn.
                        if (tickNum != null && tickNum != DBNull.Value && !tickNum.ToString().Trim().Equals(""))
                        {
                            ticketNumber = (tickNum.ToString());
                        }
                        else
                        {
                            // The counter name includes the facility: facility "AB" draws from
                            // "DISP_AB", so each facility has its own counter.
                            int nextNum = getNextSystemCounter("DISP_" + facilityCode);
                            ticketNumber = nextNum.ToString();
                        }
                    }
                    // Collects the bill-of-lading text that is written to every LM02 row of this
                    // ticket after each insert.
                    string tickNum2 = "";
                    // Reads the bill of lading already stored on the first matching row of this
                    // ticket, so the new bol is appended to it rather than replacing it.
                    object blad = db_Company.ExecuteScalar("SELECT TOP 1 isnull(LM02_BLAD,'') as LM02_BLAD FROM LM02 WHERE LM02_NUMB='" + ticketNumber.Replace("'", "''") + "' AND LM02_DSTE='" + facilityCode.Replace("'", "''") + "'");
                    if (blad != null && blad != DBNull.Value && !blad.ToString().Trim().Equals(""))
                    {
                        tickNum2 = blad.ToString() + " ";
                    }
                    // Example: existing "X1" and bol "B7" give "X1" + " " + " " + "B7" = "X1  B7",
                    // with two spaces. With nothing stored, the result is " B7".
                    tickNum2 += " " + bol;
                    // Anything past 60 characters is cut off the end.
                    if (tickNum2.Length > 60)
                    {
                        tickNum2 = tickNum2.Substring(0, 60);
                    }

                    // The materials are saved in one transaction: when one of them fails, none of them stays saved.
                    conn = db_Company.GetConnection();
                    conn.Open();
                    // Queries given trans run inside this transaction, so they see the rows this
                    // call has already inserted.
                    trans = conn.BeginTransaction();
                    // Each element is "code~quantity" or "code~quantity~uom". An element without a
                    // "~" makes split1[1] throw, which ends the whole call in the catch with "-1".
                    foreach (var item in materials)
                    {

                        // txt_Amt starts as the SQL literal NULL, so the amount block below always
                        // computes it. txt_BAmt starts at 0 and keeps that value when no bill rate
                        // is found.
                        string txt_Amt = "NULL";
                        string txt_BAmt = "0";
                        var split1 = item.Split('~');
                        string txt_Qty = split1[1];
                        string uom = "";
                        // When no unit is supplied, the ticket unit defaults to the cost unit of
                        // the newest LM05 rate for this material at this facility.
                        if (split1.Length == 3)
                        {
                            uom = split1[2];
                        }
                        else
                        {
                            uom = db_Company.ExecuteScalar(@"   select top 1 LM05_CUOM 
                                                                from lm05
                                                                where LM05_MATL='" + split1[0].Replace("'", "''") + @"' 
                                                                    and LM05_DSTE='" + facilityCode.Replace("'", "''") + @"'
                                                                order by LM05_EFFD desc").ToString();
                        }
                        string material = split1[0];
                        #region No Duplicates
                        // Runs inside the transaction, so it also counts rows inserted earlier in
                        // this call. A materials array that names the same material twice is
                        // refused at the second occurrence, and the first insert is undone with
                        // the rest.
                        if (0 < Convert.ToInt32(db_Company.ExecuteScalar(@"select count(*) from lm02 where lm02_numb='" + ticketNumber.Replace("'", "''") + @"' and lm02_dste='" + facilityCode.Replace("'", "''") + @"' and lm02_matl='" + material.Replace("'", "''") + @"'", trans)))
                        {
                            // Each refusal logs its message together with all request parameters
                            // (materials joined by commas) and returns "-1" without reaching the
                            // commit.
                            var dHash = new Hashtable();
                            dHash.Add("ticketNumber", ticketNumber);
                            dHash.Add("facilityCode", facilityCode);
                            dHash.Add("logid", logid);
                            dHash.Add("startTime", startTime);
                            dHash.Add("endTime", endTime);
                            dHash.Add("routeDate", routeDate);
                            dHash.Add("saveTime", saveTime);
                            dHash.Add("route", route);
                            dHash.Add("materials", string.Join(",", materials));
                            dHash.Add("companyCode", companyCode);
                            dHash.Add("bol", bol);
                            Log("duplicate facility-ticketNumber-material combo found", "WS_SAVEDISPOSAL", dHash);
                            return "-1";
                        }

                        // A ticket number at a facility may carry only one route date. Any stored
                        // row whose LM02_RDATE differs from routeDate refuses the call.
                        DataView dv = db_Company.GetDataView(@"select * from lm02 where lm02_numb='" + ticketNumber.Replace("'", "''") + @"' and lm02_dste='" + facilityCode.Replace("'", "''") + @"' and lm02_rdate<>'" + routeDate + "'", "lm02", trans);
                        if (dv.Count > 0)
                        {
                            var dHash = new Hashtable();
                            dHash.Add("ticketNumber", ticketNumber);
                            dHash.Add("facilityCode", facilityCode);
                            dHash.Add("logid", logid);
                            dHash.Add("startTime", startTime);
                            dHash.Add("endTime", endTime);
                            dHash.Add("routeDate", routeDate);
                            dHash.Add("saveTime", saveTime);
                            dHash.Add("route", route);
                            dHash.Add("materials", string.Join(",", materials));
                            dHash.Add("companyCode", companyCode);
                            dHash.Add("bol", bol);
                            Log("duplicate facility-ticketNumber found but for 2 different routes...", "WS_SAVEDISPOSAL", dHash);
                            return "-1";
                        }

                        #endregion


                        // Checks the first stored row of this ticket, if one exists; a brand-new
                        // ticket number skips both checks.
                        DataView tickets = db_Company.GetDataView(@"select top 1 lm02_rdate, lm02_idte from lm02 where lm02_numb='" + ticketNumber.Replace("'", "''") + @"' and lm02_dste='" + facilityCode.Replace("'", "''") + "'", "LM02", trans);
                        if (tickets != null && tickets.Count > 0)
                        {
                            DataRowView ticket = tickets[0];
                            bool isTNew = false;
                            bool isTNotInvoiced = false;
                            // A null stored route date counts as new. Otherwise the gap is
                            // routeDate minus the stored date, and only a gap under 7 days counts
                            // as new: a gap of 10 fails, while a stored date later than routeDate
                            // gives a negative gap and passes.
                            if (ticket["LM02_RDATE"] == DBNull.Value)
                                isTNew = true;
                            else if ((Convert.ToDateTime(routeDate) - Convert.ToDateTime(ticket["LM02_RDATE"])).TotalDays < 7)
                                isTNew = true;

                            // A null invoice date (LM02_IDTE) means the ticket can still take more
                            // rows; a set one refuses the call below.
                            if (ticket["LM02_IDTE"] == DBNull.Value)
                                isTNotInvoiced = true;


                            if (!isTNew)
                            {
                                var dHash = new Hashtable();
                                dHash.Add("ticketNumber", ticketNumber);
                                dHash.Add("facilityCode", facilityCode);
                                dHash.Add("logid", logid);
                                dHash.Add("startTime", startTime);
                                dHash.Add("endTime", endTime);
                                dHash.Add("routeDate", routeDate);
                                dHash.Add("saveTime", saveTime);
                                dHash.Add("route", route);
                                dHash.Add("materials", string.Join(",", materials));
                                dHash.Add("companyCode", companyCode);
                                dHash.Add("bol", bol);
                                Log("ticket with same number exists but it's more than a week old...", "WS_SAVEDISPOSAL", dHash);
                                return "-1";
                            }
                            if (!isTNotInvoiced)
                            {
                                var dHash = new Hashtable();
                                dHash.Add("ticketNumber", ticketNumber);
                                dHash.Add("facilityCode", facilityCode);
                                dHash.Add("logid", logid);
                                dHash.Add("startTime", startTime);
                                dHash.Add("endTime", endTime);
                                dHash.Add("routeDate", routeDate);
                                dHash.Add("saveTime", saveTime);
                                dHash.Add("route", route);
                                dHash.Add("materials", string.Join(",", materials));
                                dHash.Add("companyCode", companyCode);
                                dHash.Add("bol", bol);
                                Log("existing ticket (facility-ticketNumber) is already invoiced!", "WS_SAVEDISPOSAL", dHash);
                                return "-1";
                            }
                        }



                        // Takes the newest LM05 rate effective on or before saveTime for this
                        // material at this facility, counting only materials whose LM04 record is
                        // active. The row is kept only if that rate itself is active. An inactive
                        // newest rate therefore yields no row even when an older active rate
                        // exists, and the call is refused below. Because of TOP 1, the count is 0
                        // or 1.
                        DataView dtRates = db_Company.GetDataView(@" SELECT 
	                                lm05_cost, 
	                                lm05_cuom, 
	                                lm05_bill, 
	                                lm05_buom
                                FROM 
                                (
	                                select top 1 
		                                lm05_cost, 
		                                lm05_cuom, 
		                                lm05_bill, 
		                                lm05_buom,
		                                LM05_ACTIVE
	                                from 
		                                lm05 
                                    LEFT JOIN LM04 ON LM04_CODE = LM05_MATL
	                                where 
		                                lm05_matl = '" + material.Replace("'", "''") + @"' and 
		                                lm05_dste = '" + facilityCode.Replace("'", "''") + @"' and 
		                                lm05_effd <= '" + saveTime + @"' and
                                        LM04_ACTIVE = 1
	                                order by 
		                                lm05_effd desc
                                )FACILITYRATES
                                where 
	                                LM05_ACTIVE = 1 ", "RATES");

                        // Stays empty for non-billable tickets; the tiered lookup fills it for
                        // billable ones.
                        DataView rates = new DataView();

                        // These hold SQL fragments pasted straight into the INSERT: numbers as
                        // text, units wrapped in quotes, and the literal NULL when a value is
                        // missing. ratTyp receives a CM09 id and RATID an LM05 id.
                        string cost = "NULL", cuom = "NULL", bill = "NULL", buom = "NULL", ratTyp = "NULL", RATID = "NULL";

                        if (dtRates.Count == 1)
                        {
                            // The cost rate and cost unit always come from this facility rate, for
                            // both billable and non-billable tickets.
                            cuom = dtRates[0]["lm05_cuom"] != DBNull.Value ? "'" + dtRates[0]["lm05_cuom"] + "'" : "NULL";
                            cost = dtRates[0]["lm05_cost"] != DBNull.Value ? dtRates[0]["lm05_cost"].ToString() : "NULL";
                        }
                        else if (dtRates.Count < 1)
                        {
                            // No active facility rate for this material refuses the whole call.
                            var dHash = new Hashtable();
                            dHash.Add("ticketNumber", ticketNumber);
                            dHash.Add("facilityCode", facilityCode);
                            dHash.Add("logid", logid);
                            dHash.Add("startTime", startTime);
                            dHash.Add("endTime", endTime);
                            dHash.Add("routeDate", routeDate);
                            dHash.Add("saveTime", saveTime);
                            dHash.Add("route", route);
                            dHash.Add("materials", string.Join(",", materials));
                            dHash.Add("companyCode", companyCode);
                            dHash.Add("bol", bol);
                            Log("Facility: " + facilityCode + " does not handle the material: " + material, "WS_SAVEDISPOSAL", dHash);
                            return "-1";
                        }

                        TxFacility fac = new TxFacility(facilityCode, false);

                        // Non-billable tickets take their bill rate and bill unit from the same
                        // facility row. Billable tickets go through the tiered customer lookup in
                        // the else branch instead.
                        if (logid == "-1")
                        {
                            if (dtRates.Count == 1)
                            {

                                buom = dtRates[0]["lm05_buom"] != DBNull.Value ? "'" + dtRates[0]["lm05_buom"].ToString() + "'" : "NULL";
                                bill = dtRates[0]["lm05_bill"] != DBNull.Value ? dtRates[0]["lm05_bill"].ToString() : "NULL";
                            }
                        }
                        else
                        {
                            // Builds one result from up to six tiers, written from most to least
                            // specific. The first is a CM09 rate for this customer, site and
                            // service at this facility, and the second is the same service at any
                            // facility (null CM09_DSTE). The third and fourth are the same pair
                            // for the site with no service. The fifth is the LM03 company price
                            // for the container size, type and company in CM05 for this service.
                            // The last is the newest LM05 facility rate, kept only if active. Each
                            // CM09 tier keeps its newest row effective by saveTime, and only
                            // rates[0] is used below.
                            rates = db_Company.GetDataView(@"DECLARE @date SMALLDATETIME 
                                SET @date = '" + saveTime + @"'
                                DECLARE @cust int 
                                DECLARE @site int 
                                DECLARE @serv int 
                                SET @cust = " + cust_code + @" 
                                SET @site = " + site_code + @" 
                                SET @serv = " + serv_code + @" 
                                DECLARE @fac char(2) 
                                DECLARE @matl char(2) 
                                SET @fac = '" + facilityCode.Replace("'", "''") + @"' 
                                SET @matl = '" + material.Replace("'", "''") + @"' 
                                SELECT 
	                                RATE, 
	                                UOM, 
	                                RFROM,
	                                CAP,
	                                TYP,
                                    PRICETYPE,
                                    FORMULA,
                                    ID,
                                    EFFECTIVEDATE
                                FROM 
                                (
	                                SELECT 
		                                TOP 1 CM09_RATE AS RATE, 
		                                CM09_UOM AS UOM, 
		                                'SERVICE' AS RFROM,
		                                CM09_CAP AS CAP, 
		                                CM09_TYPE AS TYP,
                                        CM09_PRICETYPE as PRICETYPE,
                                        CM09_FMLA as FORMULA,
                                        CM09_ID as ID,
                                        CM09_EFFD as EFFECTIVEDATE
	                                FROM 
		                                CM09 
	                                WHERE 
		                                CM09_CUST = @cust AND 
		                                CM09_SITE = @site AND 
		                                CM09_SERV = @serv AND 
		                                CM09_DSTE = @fac AND 
		                                CM09_MATL = @matl AND
		                                CM09_EFFD <= @date 
	                                ORDER BY 
		                                CM09_EFFD DESC, 
		                                CM09_DSTE DESC, 
		                                CM09_ID DESC
                                )SERVICESpecific
                                UNION ALL 
                                SELECT 
	                                RATE, 
	                                UOM, 
	                                RFROM,
	                                CAP,
	                                TYP,
                                    PRICETYPE,
                                    FORMULA,
                                    ID,
                                    EFFECTIVEDATE
                                FROM 
                                (
	                                SELECT 
		                                TOP 1 CM09_RATE AS RATE, 
		                                CM09_UOM AS UOM, 
		                                'SERVICE' AS RFROM,
		                                CM09_CAP AS CAP, 
		                                CM09_TYPE AS TYP,
                                        CM09_PRICETYPE as PRICETYPE,
                                        CM09_FMLA as FORMULA,
                                        CM09_ID as ID,
                                        CM09_EFFD as EFFECTIVEDATE
	                                FROM 
		                                CM09 
	                                WHERE 
		                                CM09_CUST = @cust AND 
		                                CM09_SITE = @site AND 
		                                CM09_SERV = @serv AND 
		                                CM09_DSTE IS NULL AND 
		                                CM09_MATL = @matl AND 
		                                CM09_EFFD <= @date 
	                                ORDER BY 
		                                CM09_EFFD DESC, 
		                                CM09_DSTE DESC, 
		                                CM09_ID DESC
                                )SERVICEAll
                                UNION ALL 
                                SELECT 
	                                RATE, 
	                                UOM, 
	                                RFROM,
	                                CAP,
	                                TYP,
                                    PRICETYPE,
                                    FORMULA,
                                    ID,
                                    EFFECTIVEDATE
                                FROM 
                                (
	                                SELECT 
		                                TOP 1 CM09_RATE AS RATE, 
		                                CM09_UOM AS UOM, 
		                                'SITE' AS RFROM,
		                                CM09_CAP AS CAP, 
		                                CM09_TYPE AS TYP,
                                        CM09_PRICETYPE as PRICETYPE,
                                        CM09_FMLA as FORMULA,
                                        CM09_ID as ID,
                                        CM09_EFFD as EFFECTIVEDATE
	                                FROM 
		                                CM09 
	                                WHERE 
		                                CM09_CUST = @cust AND 
		                                CM09_SITE = @site AND 
		                                CM09_SERV IS NULL AND 
		                                CM09_DSTE = @fac AND 
		                                CM09_MATL = @matl AND 
		                                CM09_EFFD <= @date 
	                                ORDER BY 
		                                CM09_EFFD DESC, 
		                                CM09_DSTE DESC, 
		                                CM09_ID DESC
                                )SITESpecific
                                UNION ALL 
                                SELECT 
	                                RATE, 
	                                UOM, 
	                                RFROM,
	                                CAP,
	                                TYP,
                                    PRICETYPE,
                                    FORMULA,
                                    ID,
                                    EFFECTIVEDATE
                                FROM 
                                (
	                                SELECT 
		                                TOP 1 CM09_RATE AS RATE, 
		                                CM09_UOM AS UOM, 
		                                'SITE' AS RFROM,
		                                CM09_CAP AS CAP, 
		                                CM09_TYPE AS TYP,
                                        CM09_PRICETYPE as PRICETYPE,
                                        CM09_FMLA as FORMULA,
                                        CM09_ID as ID,
                                        CM09_EFFD as EFFECTIVEDATE
	                                FROM 
		                                CM09 
	                                WHERE 
		                                CM09_CUST = @cust AND 
		                                CM09_SITE = @site AND 
		                                CM09_SERV IS NULL AND 
		                                CM09_DSTE is null AND 
		                                CM09_MATL = @matl AND 
		                                CM09_EFFD <= @date 
	                                ORDER BY 
		                                CM09_EFFD DESC, 
		                                CM09_DSTE DESC, 
		                                CM09_ID DESC
                                )SITEAll
                                UNION ALL 
                                SELECT 
	                                RATE, 
	                                UOM, 
	                                RFROM,
	                                CAP,
	                                TYP,
                                    'F' as PRICETYPE,
                                    '' as FORMULA,
                                    null as ID,
                                    @date as EFFECTIVEDATE
                                FROM 
                                (
	                                select 
		                                LM03_PRICE as RATE,
		                                LM03_UOM as UOM,
		                                'COMPANY' as RFROM,
		                                LM03_CAP as CAP,
		                                LM03_WTYP as TYP
	                                from 
		                                cm05
	                                LEFT JOIN LM03 on LM03_SIZE = CM05_SIZE and LM03_TYPE = CM05_TYPE and LM03_COMP = CM05_COMP
	                                where 
		                                cm05_cust = @cust and
		                                cm05_site = @site and
		                                cm05_serv = @serv and 
		                                LM03_MATL = @matl
                                )COMPANY
                                UNION ALL 
                                SELECT 
	                                RATE, 
	                                UOM, 
	                                RFROM,
	                                CAP,
	                                TYP,
                                    PRICETYPE,
                                    FORMULA,
                                    ID,
                                    EFFECTIVEDATE
                                FROM 
                                (
	                                SELECT 
		                                TOP 1 LM05_BILL AS RATE, 
		                                LM05_BUOM AS UOM,
		                                'FACILITY' AS RFROM,
		                                LM05_MINQTY as CAP,
		                                CASE WHEN LM05_MINQTY is null THEN null ELSE 0 END AS TYP,
                                        LM05_PRICETYPE as PRICETYPE,
                                        LM05_FMLA as FORMULA,
                                        LM05_ID as ID,
                                        LM05_EFFD as EFFECTIVEDATE,
                                        LM05_ACTIVE
	                                FROM 
		                                LM05
	                                WHERE 
		                                LM05_DSTE = @fac AND 
		                                LM05_MATL = @matl AND 
		                                LM05_EFFD <= @date 
	                                ORDER BY 
		                                LM05_EFFD DESC
                                )FACILITY 
                                WHERE 
                                    FACILITY.LM05_ACTIVE = 1 ", "T");

                            if (rates.Count > 0)
                            {
                                // The unit is always quoted, so a null UOM becomes the empty SQL
                                // text ''.
                                buom = "'" + rates[0]["UOM"] + "'";
                                // A price type of "F" uses RATE as it stands; the company tier
                                // always reports "F". Any other type evaluates the row's FORMULA
                                // through TxFormula for this material, unit and save time.
                                if (rates[0]["PRICETYPE"].ToString().ToUpper() == "F")
                                {
                                    bill = rates[0]["RATE"].ToString();
                                }
                                else
                                {
                                    bill = new TxFormula(rates[0]["FORMULA"].ToString(), material, rates[0]["UOM"].ToString(), Convert.ToDateTime(saveTime)).Rate().ToString();
                                }

                                // A blank ID leaves both rate ids NULL; the company tier always
                                // has a null ID. A facility-tier id goes to LM02_LM05ID through
                                // RATID, and a site or service id goes to LM02_CM09ID through
                                // ratTyp.
                                if (!(rates[0]["ID"].ToString().Trim().Equals("")))
                                {
                                    //specific
                                    if (rates[0]["RFROM"].ToString().ToUpper() == "FACILITY")
                                    {
                                        RATID = rates[0]["ID"].ToString();
                                    }
                                    else if (rates[0]["RFROM"].ToString().ToUpper() == "SITE" || rates[0]["RFROM"].ToString().ToUpper() == "SERVICE")
                                    {
                                        ratTyp = rates[0]["ID"].ToString();
                                    }
                                }
                            }
                            else
                            {
                                // No tier produced a rate for this stop and material, so the call
                                // is refused.
                                var dHash = new Hashtable();
                                dHash.Add("ticketNumber", ticketNumber);
                                dHash.Add("facilityCode", facilityCode);
                                dHash.Add("logid", logid);
                                dHash.Add("startTime", startTime);
                                dHash.Add("endTime", endTime);
                                dHash.Add("routeDate", routeDate);
                                dHash.Add("saveTime", saveTime);
                                dHash.Add("route", route);
                                dHash.Add("materials", string.Join(",", materials));
                                dHash.Add("companyCode", companyCode);
                                dHash.Add("bol", bol);
                                Log("Couln't find a rate!", "WS_SAVEDISPOSAL", dHash);
                                return "-1";
                            }
                        }

                        // The minimum quantity comes from the newest LM05 row effective by
                        // saveTime, whether or not that row is active.
                        DataView dvDisposalMin = db_Company.GetDataView(@"  SELECT TOP 1 LM05_CUOM,LM05_MINQTY
                                FROM LM05
                                WHERE LM05_DSTE = '" + facilityCode.Replace("'", "''") + "' AND LM05_MATL = '" + material.Replace("'", "''") + "' AND LM05_EFFD <= '" + saveTime + @"' 
                                ORDER BY LM05_EFFD DESC", "DisposalMin");


                        // Example: LM05_MINQTY 2 with a factor of 1000 for the pair (cost unit,
                        // ticket unit) gives 2000, and a ticket quantity of 1500 is raised to
                        // "2000". Without a factor, the minimum is compared unconverted. The
                        // "0.##" format drops trailing zeros, so 2.50 is written as "2.5".
                        if (dvDisposalMin.Count > 0 && !string.IsNullOrEmpty(dvDisposalMin[0]["LM05_MINQTY"].ToString()))
                        {
                            decimal minqty = ((decimal)dvDisposalMin[0]["LM05_MINQTY"]);
                            decimal minConv;
                            if (TxUOM.HasConversionFactor(dvDisposalMin[0]["LM05_CUOM"].ToString(), uom, false, out minConv))
                                minqty *= minConv;
                            if (Convert.ToDecimal(txt_Qty) < minqty)
                                txt_Qty = minqty.ToString("0.##");
                        }




                        // Starts as the ticket quantity; it is replaced by the converted quantity
                        // when a factor to the bill unit exists.
                        decimal txt_BQty = Convert.ToDecimal(txt_Qty);
                        // Always true here, because txt_Amt was set to "NULL" at the top of this
                        // iteration.
                        if (string.IsNullOrEmpty(txt_Amt) || txt_Amt == "0.00" || txt_Amt == "NULL")
                        {
                            decimal conversion;
                            // The cost amount is the cost rate times the quantity converted to the
                            // cost unit, rounded to 2 places: a cost of 45 with 3 units and no
                            // factor gives 135. When cost is NULL, txt_Amt stays the literal NULL.
                            if (cost != "NULL" && txt_Qty != "")
                            {
                                decimal dQty_temp = Convert.ToDecimal(txt_Qty);
                                if (TxUOM.HasConversionFactor(uom, cuom.Replace("'", ""), false, out conversion))
                                    dQty_temp = Convert.ToDecimal(txt_Qty) * conversion;
                                txt_Amt = (Math.Round(Convert.ToDecimal(cost) * Convert.ToDecimal(dQty_temp), 2)).ToString();
                            }

                            // The bill amount works the same way using the bill unit: a bill rate
                            // of 12.5 for 4 bill units gives 50. The converted quantity also stays
                            // in txt_BQty for the cap logic below.
                            if (bill != "NULL" && txt_Qty != "")
                            {
                                if (TxUOM.HasConversionFactor(uom, buom.Replace("'", ""), false, out conversion))
                                    txt_BQty = Convert.ToDecimal(txt_Qty) * conversion;

                                txt_BAmt = (Math.Round(Convert.ToDecimal(bill) * Convert.ToDecimal(txt_BQty), 2)).ToString();
                            }
                        }


                        // A blank ticket number inserts nothing for this material and leaves ok
                        // unchanged.
                        if (ticketNumber != "")
                        {

                            // Billable path. The row carries the customer, site, service and stop
                            // sequence of the route stop, plus the billed quantity, amount and any
                            // cap note.
                            if (logid != "-1")
                            {
                                string constraintDescription = "";
                                decimal txt_Qty_db = Convert.ToDecimal(txt_Qty);
                                decimal bill_db = Convert.ToDecimal(bill);
                                string cuom_db = cuom.Replace("'", "");
                                decimal txt_BAmt_db = Convert.ToDecimal(txt_BAmt);
                                // The cap logic runs only when cost, cost unit, bill unit and bill
                                // rate were all found. Otherwise the rounded txt_BAmt from above
                                // is stored as it is.
                                if (cost != "NULL" && cuom != "NULL" && buom != "NULL" && bill != "NULL")
                                {

                                    decimal constr_ = (decimal)0;
                                    decimal cnt_ = (decimal)0;

                                    TxFacility.WeightCapConstraintType constraintType = TxFacility.WeightCapConstraintType.None;
                                    if (rates.Count > 0)
                                    {
                                        // A blank CAP counts as 0, which turns the constraint off.
                                        // For a positive cap, TYP 0 means a minimum, 1 a maximum
                                        // and any other value none. The facility tier reports TYP
                                        // 0 whenever LM05_MINQTY is set.
                                        constr_ = Convert.ToDecimal(string.IsNullOrEmpty(rates[0]["CAP"].ToString()) ? (object)constr_ : rates[0]["CAP"]);
                                        if (constr_ > (decimal)0)
                                        {
                                            int ct_ = int.Parse(rates[0]["TYP"].ToString());
                                            switch (ct_)
                                            {
                                                case 0:
                                                    constraintType = TxFacility.WeightCapConstraintType.Minimum;
                                                    break;
                                                case 1:
                                                    constraintType = TxFacility.WeightCapConstraintType.Maximum;
                                                    break;

                                                default:
                                                    constraintType = TxFacility.WeightCapConstraintType.None;
                                                    break;
                                            }
                                        }
                                    }
                                    // Reads the lift count for this stop from RM03 and SM01,
                                    // matched on the stop's own date, route and sequence; the
                                    // first row's QTY is used.
                                    string strLifts =
                                            @"DECLARE @date SMALLDATETIME 
                                        SET @date = '" + start_date + "' " +
                                          @"SELECT 
	                                        RM03_QTY AS QTY 
                                        FROM 
	                                        RM03 
                                        WHERE 
	                                        RM03_DATE = @date AND 
	                                        RM03_ROUT = " + route +
                                         @" AND 
	                                        RM03_SEQU = " + serv_seq +
                                        @" UNION ALL " +
                                        "SELECT " +
                                        @"SM01_QTY AS QTY 
                                        FROM 
	                                        SM01 
                                        WHERE 
	                                        SM01_DATE = @date AND 
	                                        SM01_ROUT = " + route +
                                         @" AND 
	                                        SM01_SEQU = " + serv_seq
                                        ;
                                    DataView DV = db_Company.GetDataView(strLifts, "Lifts");
                                    decimal qty_ = (decimal)0;

                                    if (DV.Count > 0)
                                    {
                                        qty_ = (decimal)DV[0]["QTY"];
                                    }
                                    // The cap is per lift: a cap of 2 with 3 lifts becomes 6. With
                                    // no lift row, or a count of zero, the cap stays at 2.
                                    constr_ = qty_ > (decimal)0 ? constr_ * qty_ : constr_;
                                    switch (constraintType)
                                    {
                                        // Maximum: with a cap of 6 and 8 billed units, only the 2
                                        // units over the cap are billed and the cap is noted with
                                        // the bill unit. A quantity of 6 or less bills 0.
                                        case TxFacility.WeightCapConstraintType.Maximum:
                                            if (txt_BQty > constr_)
                                            {
                                                txt_BQty = txt_BQty - constr_;
                                                constraintDescription = "Disposal Over = " + constr_.ToString("0.00") + " " + buom.Replace("'", "");
                                            }
                                            else
                                            {
                                                txt_BQty = 0.00m;
                                            }
                                            break;
                                        // Minimum: 4 billed units under a cap of 6 are raised to
                                        // 6, and the minimum is noted.
                                        case TxFacility.WeightCapConstraintType.Minimum:
                                            if (txt_BQty < constr_)
                                            {
                                                txt_BQty = constr_;
                                                constraintDescription = "Disposal Minimum = " + constr_.ToString("0.00") + " " + buom.Replace("'", "");
                                            }
                                            break;
                                        case TxFacility.WeightCapConstraintType.None:
                                            //do nothing
                                            break;
                                    }
                                    // The product is not rounded, unlike the earlier txt_BAmt, and
                                    // it replaces that value whenever this block runs.
                                    txt_BAmt_db = (txt_BQty * bill_db);
                                }
                                // Turns the cost unit into a quoted SQL literal, or NULL when it
                                // is missing or blank.
                                cuom_db = cuom_db == "NULL" || cuom_db == "" ? "NULL" : "'" + cuom_db + "'";


                                fac.BillingUOM(material, DateTime.Today);
                                bool isLeed = false;


                                // The flag is 1 only when both the customer site's CM04 row and
                                // the material's LM04 row are flagged. A null result leaves it
                                // false.
                                object leedobj = db_Company.ExecuteScalar(@"
                                    select  cast(case when cm04_leed = 1 and lm04_leed = 1 then 1 else 0 end as bit) as isLEED
                                    from cm04
                                    left outer join (select lm04_code,lm04_leed from lm04)lm04 on lm04.lm04_code='" + material.Replace("'", "''") + @"'
                                    where cm04_cust=" + cust_code + " and cm04_site=" + site_code);

                                if (leedobj != null && leedobj != DBNull.Value)
                                    isLeed = Convert.ToBoolean(leedobj);





                                // LM02_DATE takes saveTime and LM02_RDATE takes the stop's RM03
                                // date. Both sequence columns take the stop sequence. LM02_UCHG
                                // takes the bill rate, lm02_not2 the cap note, and LM02_CDATE the
                                // server time.
                                string querString = @"INSERT INTO LM02(LM02_DSTE, LM02_NUMB, LM02_DATE, LM02_DQTY, LM02_DUOM,
                                LM02_DAMT, LM02_CUST, LM02_SITE, LM02_SERV, LM02_ROUT, LM02_SEQ1, LM02_SEQ2, LM02_MATL,
                                LM02_RDATE, LM02_DRATE, LM02_OWN, LM02_BQTY, LM02_BUOM, LM02_BAMT, LM02_UCHG, LM02_DRATEUOM, lm02_uchguom,lm02_not2,LM02_CDATE,
                                LM02_TIN, LM02_TOUT, LM02_CM09ID, LM02_LM05ID,LM02_LEED) VALUES('" +
                                facilityCode.Replace("'", "''") + "','" + ticketNumber.Replace("'", "''") + "','" +
                                saveTime + "'," +
                                txt_Qty_db + ",'" + uom.Replace("'", "''") + "', " + txt_Amt + " , " +
                                cust_code + "," + site_code + "," + serv_code + "," + route + "," + serv_seq + "," + serv_seq + ",'" + material.Replace("'", "''") + "','" + start_date + "'," +
                                cost + ",1, " + txt_BQty + ", " + buom + ", " + txt_BAmt_db + ", " + bill_db + ", " + cuom_db + ", " + buom + ",'" +
                                constraintDescription + "', GETDATE(),'" + startTime + "','" + endTime + "'," + ratTyp + "," + RATID + "," + (isLeed ? "1" : "0") + @")";
                                db_Company.ExecuteSqlNonQuery(querString, trans);
                                // Rewrites the bill of lading on every row of this ticket at this
                                // facility, including rows saved before this call; later
                                // iterations repeat it with the same text.
                                db_Company.ExecuteSqlNonQuery("UPDATE LM02 SET LM02_BLAD='" + tickNum2.Replace("'", "''") + "' WHERE LM02_NUMB='" + ticketNumber.Replace("'", "''") + "' AND LM02_DSTE='" + facilityCode.Replace("'", "''") + "'", trans);
                                // A later refusal in the loop still returns "-1", because its
                                // return skips the commit.
                                ok = ticketNumber;
                            }
                            else
                            {

                                // get the max and min sequence
                                DataTable dtRoute = db_Company.GetDataSet(@"SELECT min(rm03_sequ) as start, max(rm03_sequ) as [end]
                                                                 from rm03 where rm03_rout = " + route + @"
                                                                and rm03_date = '" + routeDate + @"'").Tables[0];
                                // Non-billable path. The ticket is tied to the whole route day,
                                // with the route's lowest and highest stop sequence stored as SEQ1
                                // and SEQ2. A route with no stops on routeDate is refused.
                                if (dtRoute == null || dtRoute.Rows.Count <= 0 || dtRoute.Rows[0]["start"] == DBNull.Value || dtRoute.Rows[0]["start"].ToString() == "" || dtRoute.Rows[0]["end"] == DBNull.Value || dtRoute.Rows[0]["end"].ToString() == "")
                                {
                                    var dHash = new Hashtable();
                                    dHash.Add("ticketNumber", ticketNumber);
                                    dHash.Add("facilityCode", facilityCode);
                                    dHash.Add("logid", logid);
                                    dHash.Add("startTime", startTime);
                                    dHash.Add("endTime", endTime);
                                    dHash.Add("routeDate", routeDate);
                                    dHash.Add("saveTime", saveTime);
                                    dHash.Add("route", route);
                                    dHash.Add("materials", string.Join(",", materials));
                                    dHash.Add("companyCode", companyCode);
                                    dHash.Add("bol", bol);
                                    Log("route doesn't exist??", "WS_SAVEDISPOSAL", dHash);
                                    return "-1";
                                }

                                // No customer, site, service, bill quantity or cap note is stored
                                // here. The bill amount is fixed at 0.00, LEED at 0, and
                                // LM02_RDATE takes routeDate instead of a stop date.
                                string querString = @"INSERT INTO LM02(LM02_DSTE, LM02_NUMB, LM02_DATE, LM02_DQTY, LM02_DUOM,
                                LM02_DAMT, LM02_ROUT, LM02_SEQ1, LM02_SEQ2, LM02_MATL,
                                LM02_RDATE, LM02_DRATE, LM02_OWN, LM02_CDATE, LM02_TIN, LM02_TOUT,lm02_bamt,lm02_drateuom, LM02_LEED) VALUES('" +
                                    facilityCode.Replace("'", "''") + "','" + ticketNumber.Replace("'", "''") + "','" +
                                    saveTime + "'," +
                                    Convert.ToDecimal(txt_Qty) + ",'" + uom.Replace("'", "''") + "', " + txt_Amt + " , " +
                                    route + "," + dtRoute.Rows[0]["start"].ToString() + "," + dtRoute.Rows[0]["end"].ToString() + ",'" + material.Replace("'", "''") + "','" + routeDate + "'," +
                                    cost + ",1,GETDATE()," + "'" + startTime + "','" + endTime + "',0.00,'" + cuom.Replace("'", "") + "',0)";

                                db_Company.ExecuteSqlNonQuery(querString, trans);
                                db_Company.ExecuteSqlNonQuery("UPDATE LM02 SET LM02_BLAD='" + tickNum2.Replace("'", "''") + "' WHERE LM02_NUMB='" + ticketNumber.Replace("'", "''") + "' AND LM02_DSTE='" + facilityCode.Replace("'", "''") + "'", trans);
                                ok = ticketNumber;
                            }
                        }
                    }
                    // Reached only when every material passed, so all the new rows and
                    // bill-of-lading updates become visible together.
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    // Any exception, including parse and conversion errors, is logged with the
                    // parameters as they stood then; past the cleanup step these are already the
                    // edited values.
                    var dHash = new Hashtable();
                    dHash.Add("ticketNumber", ticketNumber);
                    dHash.Add("facilityCode", facilityCode);
                    dHash.Add("logid", logid);
                    dHash.Add("startTime", startTime);
                    dHash.Add("endTime", endTime);
                    dHash.Add("routeDate", routeDate);
                    dHash.Add("saveTime", saveTime);
                    dHash.Add("route", route);
                    dHash.Add("materials", string.Join(",", materials));
                    dHash.Add("companyCode", companyCode);
                    dHash.Add("bol", bol);
                    Log(ex.ToString(), "WS_SAVEDISPOSAL", dHash);
                    return "-1";
                }
                finally
                {
                    // Without the commit, disposing the transaction rolls back the materials saved so far.
                    if (trans != null)
                        trans.Dispose();
                    if (conn != null)
                        conn.Dispose();
                }

            }
            else
            {
                // Logged without the parameters; the method then returns the initial "-1".
                Log("Invalid Authorization key or no company code.", "WS_SAVEDISPOSAL", null);
            }
            // Returns the ticket number after a committed save, or "-1" when nothing was inserted.
            return ok;
        }
        #endregion
    }
}
