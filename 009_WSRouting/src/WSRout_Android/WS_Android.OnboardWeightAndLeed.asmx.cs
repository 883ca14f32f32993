/*
 * Handles three SOAP calls from the Android route client, each gated by IsAuthorized on the
 * company code and run against db_Company after InitalizeCompDB. WS_SAVEONBOARDWEIGHT turns a
 * lifted bin's scale weight into an LM02 disposal ticket row. It reads the call from RM03,
 * normalizes the unit of measure and applies the facility minimum. It then prices the load from
 * the CM09/LM03/LM05 rate queries, hands the row to SaveNewTicket and writes LEED breakdown rows
 * against the saved ticket's ID. WS_SAVELEED writes breakdown rows for tickets found by number,
 * facility and material, and WS_SAVEUNFINISHEDCALLS queues call log IDs into TA01. Each method
 * logs any exception along with its inputs and returns a bool.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using TxObjects;
using System.Collections;
using MelveZo;
using TxWebService.TxWebBase;

namespace WSRouting.WSRout_Android
{
public partial class WS_Android : TxWebBase
{
    /// <summary>
    /// Builds one LM02 row from the RM03 call, the disposal location flagged for on-board weight,
    /// the material's unit and the facility rates, and then passes it to SaveNewTicket. When a
    /// starred ticket already exists for the same sequence, route date, route and location, the new
    /// weight is added to that ticket's quantity and its number and time-in are reused, so repeated
    /// lifts at a stop accumulate on one ticket. The qty parameter is only written to the error
    /// log; the lift count used for the cap comes from RM03/SM01.
    /// </summary>
    [WebMethod(
        MessageName = "WS_SAVEONBOARDWEIGHT",
        Description = @"
        <summary>Creates an on-board weight disposal ticket.  This method will create any number of disposal tickets for the
            same call since the ticket number for each call to this method is unique.</summary>
        <param name='logid'>Logid of the call the on-board wieght came from.</param>
        <param name='weight'>Weight of the material [double]</param>
        <param name='material'>Material that was picked up</param>
        <param name='UOM'>On-board scale unit of measure</param>
        <param name='qty'>used in the weight cap calculation</param>
        <param name='time'>time the bin was lifted [yyyy-MM-dd mm:hh tt]</param>
        <param name='companyCode'>2 character company code</param>
        <param name='leedItems'>list of leed breakdown items</param>
        <returns>True on success</returns>")]
    [SoapHeader("token")]
    public bool WS_SAVEONBOARDWEIGHT(string logid, string weight, string material, string UOM, string qty, string time, string companyCode, LEEDBreakdownItem[] leedItems)
    {
        // Stays false on the unauthorized path and in the catch, so the caller only sees true
        // after the whole save and the LEED inserts finish, or when the weight is not positive.
        bool success = false;
        if (IsAuthorized(companyCode))
        {
            try
            {
                // Strips periods before the later Convert.ToDateTime calls, so for example "10:30
                // p.m." is parsed as "10:30 pm".
                time = time.Replace(".","");
                // Must run before any db_Company query, because it selects the company database
                // every later statement in this method uses.
                InitalizeCompDB(companyCode);

                // Double-checked locking: the unlocked test skips the lock once the global flags
                // are loaded, and only the first requests to arrive while the table is empty
                // contend for GlobalDataViewLock.
                if (TxGlobalDataView.htFlags.Count <= 0)
                {
                    lock (GlobalDataViewLock)
                    {
                        // Re-tested inside the lock because another request may have finished
                        // Initialization while this one waited, and running it twice would reload
                        // the shared data.
                        if (TxGlobalDataView.htFlags.Count <= 0)
                        {
                            MelveZo.TxGlobalDataView.Initialization();
                        }
                    }
                }

                // Parsed as decimal, so a non-numeric weight throws here and is logged by the
                // catch, and the method returns false.
                decimal p_qty = Convert.ToDecimal(weight);

                // A zero or negative weight writes nothing but still returns true (see the else
                // branch), so the device treats it as handled.
                if (p_qty > 0)
                {
                    // The 1=0 filter returns no rows, only LM02's column schema, so NewRow yields
                    // an empty row with every LM02 column ready to fill.
                    DataRow r = db_Company.GetDataView("SELECT * FROM LM02 WHERE 1=0", "LM02").Table.NewRow();

                    // long.Parse limits logid to a number before it is placed in the SQL. If no
                    // RM03 row matches, dv[0] below throws and the catch returns false.
                    DataView dv = db_Company.GetDataView("SELECT * FROM RM03 WHERE RM03_LOGID=" + long.Parse(logid).ToString(), "RM03");
                    bool isOBW = false;
                    string ticketNumber = "";
                    int cust, site, serv, route;
                    DateTime date;
                    decimal seq;
                    string disposalLoc;
                    DateTime createdTime = DateTime.Now;

                    // The ticket inherits customer, site, service, route, route date and sequence
                    // from the call, and these same values key the existing-ticket and rate
                    // lookups below.
                    cust = Convert.ToInt32(dv[0]["RM03_CUST"]);
                    site = Convert.ToInt32(dv[0]["RM03_SITE"]);
                    serv = Convert.ToInt32(dv[0]["RM03_SERV"]);
                    route = Convert.ToInt32(dv[0]["RM03_ROUT"]);
                    date = Convert.ToDateTime(dv[0]["RM03_DATE"]);
                    seq = Convert.ToDecimal(dv[0]["RM03_SEQU"]);

                    // Uses the LM01 row with LM01_OBWEIGHT=1 as the disposal location; if none
                    // exists, ToString on the null result throws and the catch handles it.
                    disposalLoc = db_Company.ExecuteScalar("SELECT LM01_DSTE FROM LM01 WHERE LM01_OBWEIGHT=1").ToString();

                    // Finds an earlier on-board ticket for this stop. Tickets created here get a
                    // "*" prefix, which is why left(lm02_numb,1)='*' picks them out. The filter
                    // does not include material, so a second material at the same stop adds to the
                    // same ticket.
                    DataView dv2 = db_Company.GetDataView("SELECT * FROM LM02 WHERE LM02_SEQ1=" + seq.ToString() + " and lm02_seq2=" + seq.ToString() + " and lm02_rdate='" + date.ToShortDateString() + "' AND lm02_rout=" + route.ToString() + " AND lm02_dste='" + disposalLoc.ToString() + "' AND  left(lm02_numb,1) = '*'", "LM02");

                    string p_UOM = "";
                    decimal p_Fee = .0M;
                    string p_FeeType = "";
                    string p_FeeUOM = "";

                    // The customer's cost unit for the material wins; when it returns empty, the
                    // device-reported UOM is kept and no conversion runs.
                    p_UOM = this.GetMaterialCostUOM(cust, site, serv, material);

                    if (p_UOM == "")
                    {
                        p_UOM = UOM;
                    }

                    // Converts the reported weight into the ticket unit with the database function
                    // fn_ConvertUOM, so the quantity and LM02_DUOM agree before anything is summed
                    // or priced.
                    if (p_UOM != UOM)
                    {
                        string sql2 = "select [dbo].fn_ConvertUOM(" + p_qty.ToString() + ",'" + UOM.Replace("'", "''") + "','" + p_UOM.Replace("'", "''") + "')";
                        p_qty = (decimal)this.db_Company.ExecuteScalar(sql2);
                    }

                    if (dv2 != null && dv2.Count > 0)
                    {
                        // The stored quantity is already in the ticket unit, so adding after
                        // conversion keeps the units consistent. For example, a stored 1.20 plus a
                        // new 0.80 gives 2.00.
                        p_qty += (decimal)dv2[0]["LM02_DQTY"];
                        ticketNumber = dv2[0]["LM02_NUMB"].ToString();
                        // Keeps the first lift's time-in when accumulating, so the ticket's
                        // time-in reflects the first lift and only the time-out moves forward.
                        createdTime = Convert.ToDateTime(dv2[0]["LM02_TIN"]);
                        isOBW = true;
                    }
                    // Fills p_Fee and p_FeeUOM by reference for the disposal cost columns.
                    // p_FeeType is filled but not read afterwards in this method.
                    GetDisposalRate(material, disposalLoc, ref p_Fee, ref p_FeeType, ref p_FeeUOM);


                    DateTime time1 = Convert.ToDateTime(time);
                    // Drops the time of day so the effective-date comparisons below include rates
                    // that take effect on the lift's own date.
                    DateTime normalizedDateTime = new DateTime(time1.Year, time1.Month, time1.Day);
                    
                    // Reads the latest LM05 row effective on or before the lift date for this
                    // location and material, which carries the landfill minimum quantity and its
                    // unit.
                    DataView minDataView = this.db_Company.GetDataView(
                        @"SELECT TOP 1 LM05_CUOM ,LM05_MINQTY
                            FROM LM05
                            WHERE LM05_DSTE = '" + disposalLoc + @"' AND LM05_MATL = '" + material.Replace("'", "''") + @"' AND LM05_EFFD <= '" + normalizedDateTime + @"' 
                            ORDER BY LM05_EFFD DESC", "DisposalMin");
                    
                    // Take into account the landfill minimum
                    if (minDataView.Count > 0 && !string.IsNullOrEmpty(minDataView[0]["LM05_MINQTY"].ToString()))
                    {
                        decimal minQty = (decimal)minDataView[0]["LM05_MINQTY"];
                        decimal conversionFactor;
                        // The minimum is converted into the ticket unit only when a factor exists;
                        // otherwise it is compared as stored. For example, a minimum of 1.5 with
                        // factor 2 becomes 3.
                        if (TxUOM.HasConversionFactor(minDataView[0]["LM05_CUOM"].ToString(), p_UOM, false, out conversionFactor))
                        {
                            minQty = minQty * conversionFactor;
                        }
                        // Raises the quantity to the minimum, rounded to two places. With the
                        // minimum of 3 from the example above, a weight of 2.25 becomes 3.00.
                        if (p_qty < minQty)
                            p_qty = Decimal.Round(minQty, 2);
                    }

                    // Reuses the found ticket's number; otherwise takes the counter for "DISP_"
                    // plus the location and prefixes "*", which is the marker the lookup above
                    // depends on.
                    string p_ticket = isOBW ? ticketNumber : "*" + TxSystemParameters.GetNextCountFor("DISP_" + disposalLoc);

                    r["LM02_DSTE"] = disposalLoc.Replace("'", "''");
                    r["LM02_NUMB"] = p_ticket;
                    r["LM02_ROUT"] = route;
                    r["LM02_RDATE"] = date;
                    r["LM02_SEQ1"] = seq;
                    r["LM02_SEQ2"] = seq;
                    r["LM02_CUST"] = cust;
                    r["LM02_SITE"] = site;
                    r["LM02_SERV"] = serv;
                    // LM02_DATE holds the lift date, while LM02_RDATE holds the call's route date
                    // from RM03.
                    r["LM02_DATE"] = normalizedDateTime;
                    // On an accumulated ticket the original time-in is kept; a new ticket uses the
                    // lift time for both time-in and time-out.
                    if (isOBW)
                    {
                        r["LM02_TIN"] = createdTime;
                    }
                    else
                    {
                        r["LM02_TIN"] = Convert.ToDateTime(time);
                    }
                    
                    // Time-out always becomes the latest lift time, so an accumulated ticket spans
                    // from its first lift to its most recent one.
                    r["LM02_TOUT"] = Convert.ToDateTime(time);
                    r["LM02_MATL"] = material;
                    r["LM02_DQTY"] = Convert.ToDecimal(p_qty);
                    r["LM02_DUOM"] = p_UOM;
                    r["LM02_DRATE"] = Convert.ToDecimal(p_Fee);
                    r["LM02_DRATEUOM"] = p_FeeUOM;

                    // Cost amount is quantity times disposal rate, with a unit factor applied when
                    // TxUOM knows one from the ticket unit to the rate unit. For example, quantity
                    // 3, factor 2 and rate 10 give 60; without a factor it is 30.
                    if (r["LM02_DRATE"] != DBNull.Value && r["LM02_DRATEUOM"] != DBNull.Value)
                    {
                        decimal p_Factor = .0M;
                        if (TxUOM.HasConversionFactor(r["LM02_DUOM"].ToString(), r["LM02_DRATEUOM"].ToString(), out p_Factor))
                        {
                            r["LM02_DAMT"] = p_qty * p_Factor * (decimal)r["LM02_DRATE"];
                        }
                        else
                        {
                            r["LM02_DAMT"] = p_qty * (decimal)r["LM02_DRATE"];
                        }
                    }

                    // Stays 0 when no rate row is found, and a rate of 0 or less skips every
                    // billing column below.
                    decimal rate1 = 0.0M;

                    // -1 marks "no source row", so LM02_LM05ID and LM02_CM09ID are only written
                    // when a rate row supplies an ID.
                    int p_LM05ID = -1;
                    int p_CM09ID = -1;

                    string p_RateUOM = "";

                    // Unions up to six candidate rates, listed from most to least specific. They
                    // are: service with this facility, service with any facility (DSTE null), site
                    // with this facility, site with any facility, the company container price from
                    // CM05 joined to LM03, and the facility price from LM05. Each CM09 and LM05
                    // block takes only its latest row effective on or before the lift date. The
                    // facility block is dropped when its latest row is not active, rather than
                    // falling back to an older one.
                    string sqlRate = "DECLARE @date SMALLDATETIME \r\n                                SET @date = '" + normalizedDateTime + "'" +
                                    @"
                                DECLARE @cust int 
                                DECLARE @site int 
                                DECLARE @serv int 
                                SET @cust = " + cust +
                            @" 
                                SET @site = " + site +
                            @" 
                                SET @serv = " + serv +
                            @" 
                                DECLARE @fac char(2) 
                                DECLARE @matl char(2) 
                                SET @fac = '" + disposalLoc + "'" +
                                      @" 
                                SET @matl = '" + material.Replace("'", "''") + "'" +
                                      @" 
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
                                    FACILITY.LM05_ACTIVE = 1 ";

                    // Only the first returned row is used below; the remaining rows are ignored.
                    DataView dvRate1 = this.db_Company.GetDataView(sqlRate, "T");

                    if (dvRate1.Count > 0)
                    {
                        string rate1_UOM = dvRate1[0]["UOM"].ToString();
                        // The unit is wrapped in quotes here and stripped with Replace wherever it
                        // is used, so the stored unit never carries quotes.
                        p_RateUOM = "'" + dvRate1[0]["UOM"] + "'";

                        // Price type F uses the stored rate directly; any other type evaluates the
                        // row's formula for this material, unit and date through TxFormula. The
                        // company block always reports F.
                        rate1 = dvRate1[0]["PRICETYPE"].ToString().ToUpper() == "F"
                                        ? Convert.ToDecimal(dvRate1[0]["RATE"].ToString())
                                        : new TxFormula(dvRate1[0]["FORMULA"].ToString(), material, rate1_UOM, normalizedDateTime).Rate();

                        // The company block returns a null ID, so a company price leaves both IDs
                        // at -1. A facility price sets the LM05 link, and a site or service price
                        // sets the CM09 link.
                        if (!string.IsNullOrWhiteSpace(dvRate1[0]["ID"].ToString()))
                        {
                            if (dvRate1[0]["RFROM"].ToString().ToUpper() == "FACILITY")
                            {
                                p_LM05ID = Convert.ToInt32(dvRate1[0]["ID"]);
                            }
                            else if (dvRate1[0]["RFROM"].ToString().ToUpper() == "SITE" || dvRate1[0]["RFROM"].ToString().ToUpper() == "SERVICE")
                            {
                                p_CM09ID = Convert.ToInt32(dvRate1[0]["ID"]);
                            }
                        }
                    }

                    string p_Comments = "";

                    // The billing quantity starts from the ticket quantity and is converted into
                    // the rate's unit when a factor exists, before the cap is applied.
                    if (rate1 > 0)
                    {
                        decimal p_quantity = p_qty;
                        decimal p_conversionFactor;
                        if (TxUOM.HasConversionFactor(p_UOM, p_RateUOM.Replace("'", ""), false, out p_conversionFactor))
                        {
                            p_quantity = Convert.ToDecimal(p_qty) * p_conversionFactor;
                        }

                        decimal p_cap = 0.0M;
                        decimal p_Lifts = 0.0M;
                        TxFacility.WeightCapConstraintType p_Constraint = TxFacility.WeightCapConstraintType.BOTH;

                        if (dvRate1.Count > 0)
                        {
                            // An empty CAP is treated as 0, and a cap of 0 leaves the constraint
                            // at BOTH, which the switch below does not adjust.
                            p_cap = Convert.ToDecimal(string.IsNullOrEmpty(dvRate1[0]["CAP"].ToString()) ? p_cap : dvRate1[0]["CAP"]);

                            if (p_cap > 0)
                            {
                                // TYP 0 means minimum and 1 means maximum; anything else means
                                // BOTH. The facility block returns 0 whenever LM05_MINQTY is set,
                                // so its minimum acts as a minimum cap.
                                int constraint = int.Parse(dvRate1[0]["TYP"].ToString());

                                switch (constraint)
                                {
                                    case 0:
                                        p_Constraint = TxFacility.WeightCapConstraintType.MINIMUM;
                                        break;
                                    case 1:
                                        p_Constraint = TxFacility.WeightCapConstraintType.MAXIMUM;
                                        break;
                                    default:
                                        p_Constraint = TxFacility.WeightCapConstraintType.BOTH;
                                        break;
                                }
                            }
                        }

                        // Reads the stop's lift count from RM03 and SM01 for the route date, route
                        // and sequence; the first row found supplies the count.
                        sqlRate = "DECLARE @date SMALLDATETIME \r\n                        SET @date = '" + date + "'" +
                                 @" SELECT 
	                        RM03_QTY AS QTY 
                        FROM 
	                        RM03 
                        WHERE 
	                        RM03_DATE = @date AND 
	                        RM03_ROUT = " + route +
                                       @" AND 
	                        RM03_SEQU = " + seq +
                                       @" UNION ALL" +
                                       @" SELECT 
	                        SM01_QTY AS QTY 
                        FROM 
	                        SM01 
                        WHERE 
	                        SM01_DATE = @date AND 
	                        SM01_ROUT = " + route +
                                       @" AND 
	                        SM01_SEQU = " + seq;

                        DataView dvLifts = this.db_Company.GetDataView(sqlRate, "Lifts");

                        if (dvLifts.Count > 0)
                        {
                            p_Lifts = (decimal)dvLifts[0]["QTY"];
                        }

                        // The cap is per lift. For example, a cap of 2 with 3 lifts becomes 6;
                        // with no lift row the cap stays 2.
                        p_cap = p_Lifts > 0 ? p_cap * p_Lifts : p_cap;

                        // Only MAXIMUM and MINIMUM change the quantity; BOTH leaves it as
                        // converted.
                        switch (p_Constraint)
                        {
                            // Only the excess over the cap is billed. With a cap of 6, a quantity
                            // of 8 bills 2 with the note "Disposal Over = 6.00" plus the unit,
                            // while a quantity of 5 bills 0.
                            case TxFacility.WeightCapConstraintType.MAXIMUM:
                                if (p_quantity > p_cap)
                                {
                                    p_quantity = p_quantity - p_cap;
                                    p_Comments = "Disposal Over = " + p_cap.ToString("0.00") + " " + p_RateUOM.Replace("'", "");
                                }
                                else
                                {
                                    p_quantity = 0;
                                }
                                break;
                            // Short loads are billed up to the cap. With a cap of 6, a quantity of
                            // 4 bills 6 with the note "Disposal Minimum = 6.00" plus the unit.
                            case TxFacility.WeightCapConstraintType.MINIMUM:
                                if (p_quantity < p_cap)
                                {
                                    p_quantity = p_cap;
                                    p_Comments = "Disposal Minimum = " + p_cap.ToString("0.00") + " " + p_RateUOM.Replace("'", "");
                                }
                                break;
                        }

                        // Billed amount is the capped quantity times the unit rate. For example, 2
                        // units at 15 gives 30.
                        decimal p_chg = p_quantity * rate1;

                        r["LM02_UCHG"] = rate1;
                        r["LM02_UCHGUOM"] = p_RateUOM.Replace("'", "");
                        // The billing unit is copied from the stored charge unit, so it never
                        // differs from LM02_UCHGUOM.
                        r["LM02_BUOM"] = r["LM02_UCHGUOM"].ToString();
                        r["LM02_BQTY"] = p_quantity;
                        r["LM02_BAMT"] = p_chg;

                        if (p_LM05ID > -1)
                        {
                            r["LM02_LM05ID"] = p_LM05ID;
                        }

                        if (p_CM09ID > -1)
                        {
                            r["LM02_CM09ID"] = p_CM09ID;
                        }
                    }
                    // These text columns are set to empty strings rather than left null, and NOT2
                    // carries the cap note, which stays empty when no cap applied.
                    r["LM02_BLAD"] = "";
                    r["LM02_CARR"] = "";
                    r["LM02_PORD"] = "";
                    r["LM02_NOT1"] = "";
                    r["LM02_NOT2"] = p_Comments;

                    // Passes the current per-day ticket counter, the ticket number, location,
                    // material, the filled row and isOBW, which is true only when an existing
                    // starred ticket was found above.
                    SaveNewTicket(
                            TxSystemParameters.GetCurrentCountFor(
                                TxSystemParameters.SystemParameters.DisposalTicketNoPerDay),
                            r["LM02_NUMB"].ToString(), disposalLoc, material, r, isOBW);

                    // Breakdown rows need the saved ticket's LM02_ID, so they can only be written
                    // after SaveNewTicket.
                    if (leedItems != null && leedItems.Length > 0)
                    {
                        // Looks up the ticket by number, location and material. When no ID comes
                        // back, the items are skipped and the method still returns true.
                        object idValObj = db_Company.ExecuteScalar("SELECT LM02_ID FROM LM02 WHERE LM02_NUMB='" + r["LM02_NUMB"].ToString().Replace("'", "''") + "' AND LM02_DSTE='" + disposalLoc + "' AND LM02_MATL='" + r["LM02_MATL"].ToString().Replace("'", "''") + "'");
                        if (idValObj != null && idValObj != DBNull.Value && idValObj.ToString() != "")
                        {
                            string ticketID = idValObj.ToString();
                            foreach (LEEDBreakdownItem item in leedItems)
                            {
                                // One row per item. LEEDW_PY is 1 when the value is a percentage
                                // and 0 otherwise, and LEEDW_OWN is always 1.
                                string sql2 = @"INSERT INTO LEEDW_BREAKDOWN(LEEDW_TICKETID, LEEDW_MATLID, LEEDW_PERCENT, LEEDW_PY,LEEDW_MATL,LEEDW_OWN)
                                        VALUES(" + ticketID + "," + item.materialID.ToString() + "," + item.currentValue + "," + (item.isPercent ? "1" : "0") + ",'" + r["LM02_MATL"].ToString().Replace("'", "''") + "',1)";
                                db_Company.ExecuteSqlNonQuery(sql2);
                            }
                        }
                    }

                    success = true;
                }
                else
                    success = true;
            }
            catch (Exception ex)
            {
                // Logs the scalar inputs with the exception text; the LEED items are not included
                // in this log.
                Hashtable p = new Hashtable();
                p.Add("logid", logid);
                p.Add("weight", weight);
                p.Add("material", material);
                p.Add("UOM", UOM);
                p.Add("qty", qty);
                p.Add("time", time);
                p.Add("companyCode", companyCode);
                this.Log(ex.ToString(), "WS_SAVEONBOARDWEIGHT", p);
                success = false;
            }
        }
        else
        {
            // Unauthorized calls are logged without parameters and return false without touching
            // the database.
            this.Log("Invalid Authorization key or no company code.", "WS_SAVEONBOARDWEIGHT", null);
        }
        return success;
    }

    /// <summary>
    /// Writes LEED breakdown rows for tickets saved earlier, finding each ticket by number,
    /// facility and material instead of by a database ID. A null list writes nothing and still
    /// returns true.
    /// </summary>
    [WebMethod(
        MessageName = "WS_SAVELEED",
        Description = @"
        <summary>Save LEED breakdowns</summary>
        <param name='leedItems'>list of LEEDBreakdownItem objects</param>
        <param name='companyCode'>2 character company code</param>
        <returns>True on success</returns>")]
    [SoapHeader("token")]
    public bool WS_SAVELEED(LEEDBreakdownItem[] leedItems, string companyCode)
    {
        bool success = false;
        if (IsAuthorized(companyCode))
        {
            try
            {
                InitalizeCompDB(companyCode);

                if (leedItems != null)
                {
                    foreach (LEEDBreakdownItem item in leedItems)
                    {
                        // Each item runs as its own batch that selects the ticket ID into
                        // @TICKETID and then inserts. If no ticket matches, the SELECT leaves
                        // @TICKETID NULL and the INSERT receives NULL as the ticket ID.
                        string sql2 = @"
                                DECLARE @TICKETID INT
                                
                                SELECT @TICKETID=LM02_ID 
                                FROM LM02 
                                WHERE LM02_NUMB='" + item.ticketNumber.Replace("'", "''") + @"' 
                                    AND LM02_DSTE='" + item.facility.Replace("'", "''") + @"' 
                                    AND LM02_MATL='" + item.material.Replace("'", "''") + @"'
                                
                                INSERT INTO LEEDW_BREAKDOWN (LEEDW_TICKETID, LEEDW_MATLID,LEEDW_PERCENT,LEEDW_PY,LEEDW_MATL,LEEDW_OWN)
                                VALUES(@TICKETID," + item.materialID.ToString() + "," + item.currentValue.ToString() + "," + (item.isPercent ? "1" : "0") + ",'" + item.material.Replace("'", "''") + "',1)";
                        db_Company.ExecuteSqlNonQuery(sql2);
                    }
                }
                success = true;
            }
            catch (Exception ex)
            {
                // The item fields may be null, so each one is guarded before it is logged; a null
                // ticket number, facility or material makes the Replace calls above throw and land
                // here.
                Hashtable p = new Hashtable();
                p.Add("companyCode", companyCode == null ? "null" : companyCode);
                if (leedItems == null)
                {
                    p.Add("leedItems", "null");
                }
                else
                {
                    // Items are logged under 1-based keys such as leedItem1 and leedItem2, each
                    // value a semicolon-separated list of the item's fields.
                    int counter = 1;
                    foreach (LEEDBreakdownItem item in leedItems)
                    {
                        string value = "TICKETNUMBER=" + (item.ticketNumber == null ? "null" : item.ticketNumber)
                            + ";FACILITY=" + (item.facility == null ? "null" : item.facility) + ";MATERIAL=" + (item.material == null ? "null" : item.material) + ";MATERIALID=" + item.materialID.ToString() + ";CURRENTVALUE=" + item.currentValue.ToString() + ";ISPERCENT=" + item.isPercent.ToString();
                        p.Add("leedItem" + counter.ToString(), value);
                        counter++;
                    }
                }
                this.Log(ex.ToString(), "WS_SAVELEED", p);
            }
        }
        else
        {
            this.Log("Invalid Authorization key or no company code.", "WS_SAVELEED", null);
        }
        return success;
    }

        /// <summary>
        /// Queues each given call log ID into TA01 with action "A", the truck, the route date, the
        /// route and the current time. A later vehicle can then pick up calls this device did not
        /// finish.
        /// </summary>
        [WebMethod(
        MessageName = "WS_SAVEUNFINISHEDCALLS",
        Description = @"
        <summary>Saved unfinished calls from the android device back into TA01, ready for another vehicle to pick them up</summary>
        <param name='logids'>String array of logids to be saved to TA01</param>
        <param name='truck'>Truck number</param>
        <param name='routeDate'>Route date [yyyy-MM-dd]</param>
        <param name='route'>4 digit route number</param>
        <param name='companyCode'>2 character company code</param>
        <returns>True on success</returns>")]
        [SoapHeader("token")]
    public bool WS_SAVEUNFINISHEDCALLS(string[] logids, string truck, string routeDate, string route, string companyCode)
    {
        bool success = false;

        if (IsAuthorized(companyCode))
        {
            try
            {
                // Periods are stripped from the route date as in WS_SAVEONBOARDWEIGHT, and the
                // date is then stored as text in TA01_DATE.
                routeDate = routeDate.Replace(".","");
                InitalizeCompDB(companyCode);
                // One insert per log ID; a failure on any ID jumps to the catch, which returns
                // false.
                foreach (string logid in logids)
                {
                    // long.Parse limits truck, route and each log ID to numbers, so a non-numeric
                    // value throws. The timestamp uses a 12-hour clock with an AM/PM marker, for
                    // example 03/14/2024 02:05 PM.
                    string sql = @"INSERT INTO TA01 (TA01_TRUK,TA01_DATE,TA01_ACTION,TA01_ROUTE,TA01_LOGID,TA01_TIMESTAMP) VALUES (
                            " + long.Parse(truck).ToString() + ",'" + routeDate.Replace("'", "''") + "','A'," + long.Parse(route).ToString() + "," + long.Parse(logid).ToString() + ",'" + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt") + "')";
                    db_Company.ExcuteSqlNonQuery(sql);
                }
                success = true;
            }
            catch(Exception ex)
            {
                // The log IDs are logged as one comma-joined string, followed by the other inputs
                // as received after the period stripping.
                Hashtable p = new Hashtable();
                p.Add("logids", string.Join(",", logids));
                p.Add("truck", truck);
                p.Add("routeDate", routeDate);
                p.Add("route", route);
                p.Add("companyCode", companyCode);
                this.Log(ex.ToString(), "WS_SAVEUNFINISHEDCALLS", p);
                success = false;
            }
        }
        else
        {
            this.Log("Invalid Authorization key or no company code.", "WS_SAVEUNFINISHEDCALLS", null);
        }
        return success;
    }

}
}
