/*
 * Records container moves between yard, truck and site, and reports where containers are, through
 * SOAP web methods. Each method checks authorization for the company code, then calls
 * InitalizeCompDB so that db_Company points at that company's database before any query.
 * WS_ASSIGNCONTAINER closes open rows in CI02T (history rows whose DATEU is null) and CI02 (rows
 * whose UDATE is null), opens new ones, and updates the truck, yard and position columns of CI01.
 * The three lookup methods each send one SQL batch and map the result rows to ContainerLocation or
 * Container objects. Caller values enter SQL text either through SqlNumber or with single quotes
 * doubled, and failures are logged with the call's arguments instead of being thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Globalization;
using System.Data;
using System.Net;

using TxWebService.TxWebBase;


namespace WSRouting.WSRout_Android
{
    public partial class WS_Android : TxWebBase
    {
        /// <summary>
        /// Assigns containers based on the action code (Truck,Site,Yard)
        /// </summary>
        /// <param name="truck">truck number</param>
        /// <param name="driver">driver number</param>
        /// <param name="unit">container number</param>
        /// <param name="date">date and time the container was assigned [yyyy-MM-dd hh:mm:ss]</param>
        /// <param name="fromType">where the bin came from
        /// <list type="table">
        ///     <listheader><term>Value</term><description>Description</description></listheader>
        ///     <item><term>Yard</term><description>container came from the yard</description></item>
        ///     <item><term>Truck</term><description>container was unloaded from the truck</description></item>
        ///     <item><term>Site</term><description>container was picked up from the site</description></item>
        ///     <item><term>Offline</term><description>container was moved while offline, will be converted to yard</description></item>
        /// </list>
        /// </param>
        /// <param name="fromID">id of the source - yard would be the yard's code, truck would be truck number etc.</param>
        /// <param name="toType">
        /// <list type="table">
        ///     <listheader><term>Value</term><description>Description</description></listheader>
        ///     <item><term>Yard</term><description>container came from the yard</description></item>
        ///     <item><term>Truck</term><description>container was unloaded from the truck</description></item>
        ///     <item><term>Site</term><description>container was picked up from the site</description></item>
        /// </list>
        /// </param>
        /// <param name="toID">id of the destination - yard would be the yard's code, truck would be truck number etc.</param>
        /// <param name="lattitude">lattitude where the lift took place</param>
        /// <param name="longitude">longitude where the lift took place</param>
        /// <param name="companyCode">company code</param>
        /// <param name="logid">logid of the call for which the lift took place</param>
        /// <returns>success</returns>
        [WebMethod(MessageName = "WS_ASSIGNCONTAINER", Description = "\r\n        <summary>Assigns containers based on the action code (Truck,Site,Yard)</summary>\r\n        <param name='truck'>truck number</param>\r\n        <param name='driver'>driver number</param>\r\n        <param name='unit'>container number</param>\r\n        <param name='date'>date and time the container was assigned [yyyy-MM-dd hh:mm:ss]</param>\r\n        <param name='fromType'>where the bin came from\r\n            <list type='table'>\r\n                <listheader><term>Value</term><description>Description</description></listheader>\r\n                <item><term>Yard</term><description>container came from the yard</description></item>\r\n                <item><term>Truck</term><description>container was unloaded from the truck</description></item>\r\n                <item><term>Site</term><description>container was picked up from the site</description></item>\r\n                <item><term>Offline</term><description>container was moved while offline, will be converted to yard</description></item>\r\n            </list>\r\n        </param>\r\n        <param name='fromID'>id of the source - yard would be the yard's code, truck would be truck number etc.</param>\r\n        <param name='toType'>\r\n            <list type='table'>\r\n                <listheader><term>Value</term><description>Description</description></listheader>\r\n                <item><term>Yard</term><description>container came from the yard</description></item>\r\n                <item><term>Truck</term><description>container was unloaded from the truck</description></item>\r\n                <item><term>Site</term><description>container was picked up from the site</description></item>\r\n            </list>\r\n        </param>\r\n        <param name='toID'>id of the destination - yard would be the yard's code, truck would be truck number etc.</param>\r\n        <param name='lattitude'>lattitude where the lift took place</param>\r\n        <param name='longitude'>longitude where the lift took place</param>\r\n        <param name='companyCode'>company code</param>\r\n        <param name='logid'>logid of the call for which the lift took place</param>\r\n        <returns>success</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public bool WS_ASSIGNCONTAINER(string truck, string driver, string unit, string date, string fromType, string fromID, string toType, string toID, string lattitude, string longitude, string companyCode, string logid)
        {
            // Collects the statements of the final batch. If no from/to branch matches, it stays
            // empty and nothing runs at the end. It is also appended to the error log, so a
            // failure shows the partial batch built so far.
            string qryStr = "";
            bool success = true;

            // An unauthorized call returns false without touching any database.
            if (this.IsAuthorized(companyCode))
            {
                try
                {
                    // Periods are removed before parsing, so a time such as "p.m." reaches
                    // Convert.ToDateTime as "pm".
                    date = date.Replace(".", "");
                    // Must run before any db_Company call, because it selects the company database
                    // used by every query below.
                    this.InitalizeCompDB(companyCode);

                    // Parsing uses the server's current culture. A parse failure jumps to the
                    // catch before any SQL has run, so nothing is written and the method returns
                    // false.
                    DateTime dt = Convert.ToDateTime(date);
                    // The branches compare these labels with a case-sensitive ==, so "yard" or
                    // "TRUCK" matches no branch.
                    String FromYard = "Yard";
                    String FromTruck = "Truck";
                    String FromSite = "Site";
                    String FromOffline = "Offline";
                    // Runs immediately and on its own, before any branch. The stored position is
                    // therefore cleared even when no branch matches or the later batch fails. Only
                    // the Truck to Site branch writes a new position back.
                    db_Company.ExecuteSqlNonQuery("UPDATE CI01 SET CI01_LATT=NULL, CI01_LONG=NULL WHERE CI01_UNIT='" + unit.Replace("'", "''") + "'");
                    // An offline move is treated as a move from the yard recorded in CI01_YARD.
                    // The caller's fromID is kept only when that column is null. The branch tests
                    // below see the converted fromType, so Offline to Truck takes the Yard to
                    // Truck path, and Offline to any other target matches nothing.
                    if (fromType == FromOffline)
                    {
                        fromType = FromYard;
                        object yardCode = db_Company.ExecuteScalar("SELECT CI01_YARD FROM CI01 WHERE CI01_UNIT='" + unit.Replace("'", "''") + "'");
                        if (yardCode != null && yardCode != DBNull.Value)
                        {
                            fromID = yardCode.ToString();
                        }
                    }
                    // Yard to Truck closes the container's yard history row, or rebuilds one if it
                    // is missing. It then puts the container on the truck and opens a truck
                    // history row.
                    if (fromType == FromYard && toType == FromTruck)
                    {
                        //YARD  ---->  TRUCK
                        //move container out
                        if (db_Company.GetRecordCount("CI02T WHERE CI02T_UNIT='" + unit.Replace("'", "''") + "' AND CI02T_TYPE='Y' AND CI02T_TYPEID='" + fromID.Replace("'", "''") + "' AND CI02T_DATEU IS NULL") > 0)
                        {
                            // dt.ToString() uses the server culture's format, and SQL Server must
                            // be able to read it back as a date. The same applies to every
                            // dt.ToString() below.
                            qryStr = "UPDATE CI02T SET CI02T_DATEU='" + dt.ToString() + "',CI02T_USERU='" + driver.Replace("'", "''") + "',CI02T_LATTU=" + SqlNumber(lattitude) + ",CI02T_LONGU="
                                + SqlNumber(longitude) + " WHERE CI02T_UNIT='" + unit.Replace("'", "''") + "' AND CI02T_TYPE='Y' AND CI02T_TYPEID='"
                                + fromID.Replace("'", "''") + "' AND CI02T_DATEU IS NULL";
                            // Runs right away, not in the final batch. qryStr still holds this
                            // UPDATE when the move-in statements are appended, so it runs a second
                            // time at the end. By then DATEU is set, so the repeat matches no
                            // rows.
                            db_Company.ExecuteSqlNonQuery(qryStr);
                        }
                        else
                        {
                            //handle in cases where MELTEREN didnt move out
                            string lastMovementQry = "declare @unit nvarchar(20) set @unit='" + unit.Replace("'", "''") + "'\r\n"
                                + "                                    declare @typeid nvarchar(500) set @typeid='" + fromID.Replace("'", "''") + "'\r\n\r\n"
                                + "                                    select top 1 adate \r\n"
                                + "                                    from\r\n"
                                + "                                    (\r\n"
                                + "\t                                    select max(ci02_udate) as adate from ci02 where ci02_unit=@unit and ci02_udate is not null\t\r\n"
                                + "\t                                    union\r\n"
                                + "\t                                    select max(ci02t_dateu) as adate\r\n"
                                + "\t                                    from ci02t where ci02t_unit=@unit and ci02t_type='Y' and ci02t_typeid=@typeid and ci02t_dateu is not null\r\n"
                                + "\t                                    union\r\n"
                                + "\t                                    select ci01_pdte as adate from ci01 where ci01_unit=@unit\r\n"
                                + "                                    )x\r\n"
                                + "                                    order by adate desc";
                            // Picks the most recent of three dates: the last CI02 end date, the
                            // last closed yard row for this yard, and CI01_PDTE. Each inner SELECT
                            // yields NULL when it has nothing, and SQL Server sorts NULLs last in
                            // descending order. A null therefore comes back only when all three
                            // are null, and in that case no reconstructed row is inserted.
                            object lastMovement = db_Company.ExecuteScalar(lastMovementQry);
                            if (lastMovement != null && lastMovement != DBNull.Value)
                            {
                                // Starts qryStr fresh with a yard row that opens at the found date
                                // and closes at dt. The driver and the current coordinates are
                                // recorded for both ends, because the real yard entry was never
                                // logged.
                                qryStr = " insert into ci02t(ci02t_unit, ci02t_type,ci02t_typeid,ci02t_datea,ci02t_usera,ci02t_latta,ci02t_longa,\r\n"
                                    + "                                            ci02t_dateu,ci02t_useru,ci02t_lattu,ci02t_longu)\r\n"
                                    + "                                        values('" + unit.Replace("'", "''") + "','Y','" + fromID.Replace("'", "''") + "','" + lastMovement.ToString() + "',\r\n"
                                    + "                                        '" + driver.Replace("'", "''") + "'," + SqlNumber(lattitude) + "," + SqlNumber(longitude) + ",'" + dt.ToString() + "','" + driver.Replace("'", "''") + "',\r\n"
                                    + "                                        " + SqlNumber(lattitude) + "," + SqlNumber(longitude) + ")";
                            }
                        }
                        //move container in
                        qryStr += " UPDATE CI01 SET CI01_TRUK=" + SqlNumber(truck) + " WHERE CI01_UNIT='" + unit.Replace("'", "''") + "'";
                        // The UPDATE before this sets CI01_TRUK through SqlNumber, so a
                        // non-numeric truck stores NULL while the history row still keeps the
                        // text. The open 'T' row inserted here, with DATEU null, is the row that
                        // Truck to Site and Truck to Yard later look up by unit, type 'T' and
                        // truck.
                        qryStr += " insert into ci02t(ci02t_unit,ci02t_type,ci02t_typeid,ci02t_datea,ci02t_usera,ci02t_latta,ci02t_longa)\r\n"
                            + "                                    values('" + unit.Replace("'", "''") + "','T','" + truck.Replace("'", "''") + "','" + dt.ToString() + "',\r\n"
                            + "                                    '" + driver.Replace("'", "''") + "'," + SqlNumber(lattitude) + "," + SqlNumber(longitude) + ")";

                    }
                    else if (fromType == FromTruck && toType == FromSite)
                    {
                        //TRUCK ---> SITE
                        //move out
                        if (db_Company.GetRecordCount("CI02T WHERE CI02T_UNIT='" + unit.Replace("'", "''") + "' AND CI02T_TYPE='T' and CI02T_TYPEID='" + truck.Replace("'", "''") + "' AND CI02T_DATEU IS NULL") > 0)
                        {
                            // Closes the open truck row. Matching uses the truck parameter, not
                            // fromID. The assignment starts qryStr.
                            qryStr = "update ci02t set ci02t_dateu='" + dt.ToString() + "',ci02t_useru='" + driver.Replace("'", "''") + "',ci02t_lattu=" + SqlNumber(lattitude) + ",ci02t_longu=" + SqlNumber(longitude)
                                + " where ci02t_unit='" + unit.Replace("'", "''") + "' and ci02t_type='T' and ci02t_typeid='" + truck.Replace("'", "''")
                                + "' and ci02t_dateu is null";
                        }
                        else
                        {
                            //handle case if we somehow didnt have truck move out
                            qryStr = "insert into ci02t(ci02t_unit, ci02t_type,ci02t_typeid,ci02t_datea,ci02t_usera,ci02t_latta,ci02t_longa,\r\n"
                                + "                                        ci02t_dateu,ci02t_useru,ci02t_lattu,ci02t_longu)\r\n"
                                + "                                    values('" + unit.Replace("'", "''") + "','T','" + truck.Replace("'", "''") + "','" + dt.ToString() + "','" + driver.Replace("'", "''") + "'," + SqlNumber(lattitude) + "," + SqlNumber(longitude)
                                + ",'" + dt.ToString() + "','" + driver.Replace("'", "''") + "'," + SqlNumber(lattitude) + "," + SqlNumber(longitude) + ")";
                        }
                        // Clears the truck and stamps the drop coordinates. Because this runs in
                        // the batch after the clear at the top, a container left at a site keeps a
                        // position.
                        qryStr += " update ci01 set ci01_truk=null,ci01_latt=" + SqlNumber(lattitude) + ",ci01_long=" + SqlNumber(longitude) + " where ci01_unit='" + unit.Replace("'", "''") + "'";

                        //move in
                        //assign to site
                        //end the ci02 call in MELTEREN, in case one is open, and then assign the new container to this site
                        DataView calllog_dv;
                        // Ends any open site assignment for this unit, whatever its customer or
                        // site, before a new one is opened. Only the date part of dt is stored
                        // here.
                        qryStr += " update ci02 set ci02_udate='" + dt.ToShortDateString() + "' where ci02_unit='" + unit.Replace("'", "''") + "' and ci02_udate is null";

                        // A logid that is not a number becomes RM03_LOGID=NULL, which matches no
                        // row. No new site assignment is then inserted, but the truck is still
                        // cleared and the old assignment is still ended.
                        calllog_dv = db_Company.GetDataView("SELECT RM03_CUST,RM03_SITE,RM03_SERV FROM RM03 WHERE RM03_LOGID=" + SqlNumber(logid), "RM03");
                        if (calllog_dv != null && calllog_dv.Count > 0)
                        {
                            // Customer, site and service come from the call log row and are
                            // written unquoted as numbers. ci02_calla keeps the logid that created
                            // the assignment.
                            qryStr += " insert into ci02(ci02_unit,ci02_cust,ci02_site,ci02_serv,ci02_adate,ci02_calla)"
                                + " values('" + unit.Replace("'", "''") + "'," + calllog_dv[0]["RM03_CUST"].ToString() + "," + calllog_dv[0]["RM03_SITE"].ToString()
                                + "," + calllog_dv[0]["RM03_SERV"].ToString() + ",'" + dt.ToShortDateString() + "'," + SqlNumber(logid) + ")";

                            // Flags the call log row as having placed a container.
                            qryStr += " update rm03 set rm03_assignedcont=1 where rm03_logid=" + SqlNumber(logid) + " ";
                        }
                    }
                    else if (fromType == FromTruck && toType == FromYard)
                    {
                        //TRUCK ---> YARD
                        //end the ci02 call in MELTEREN, in case one is open, and then move returning container to the yard
                        if (db_Company.GetRecordCount("CI02 WHERE CI02_UNIT='" + unit.Replace("'", "''") + "' AND CI02_UDATE IS NULL") > 0)
                        {
                            // Truck to Yard first ends any open site assignment for the unit and
                            // records the logid in ci02_callu. The call is flagged as having
                            // removed a container only when such an assignment existed.
                            qryStr = " update ci02 set ci02_udate = '" + dt.ToShortDateString() + "',ci02_callu=" + SqlNumber(logid) + " where ci02_unit='" + unit.Replace("'", "''")
                                + "' and ci02_udate is null ";

                            // Appended inside the same check, so the flag is set only when an open
                            // CI02 row was found.
                            qryStr += " update rm03 set rm03_unassignedcont=1 where rm03_logid=" + SqlNumber(logid) + " ";
                        }

                        //move out
                        if (db_Company.GetRecordCount("CI02T WHERE CI02T_UNIT='" + unit.Replace("'", "''") + "' AND CI02T_TYPE='T' and CI02T_TYPEID='" + truck.Replace("'", "''") + "' AND CI02T_DATEU IS NULL") > 0)
                        {
                            // Uses += because the site-closing statements above may already be in
                            // qryStr.
                            qryStr += " update ci02t set ci02t_dateu='" + dt.ToString() + "',ci02t_useru='" + driver.Replace("'", "''") + "',ci02t_lattu=" + SqlNumber(lattitude) + ",ci02t_longu=" + SqlNumber(longitude)
                                + " where ci02t_unit='" + unit.Replace("'", "''") + "' and ci02t_type='T' and ci02t_typeid='" + truck.Replace("'", "''")
                                + "' and ci02t_dateu is null";
                        }
                        else
                        {
                            //handle case if we somehow didnt have truck move out
                            qryStr += " insert into ci02t(ci02t_unit, ci02t_type,ci02t_typeid,ci02t_datea,ci02t_usera,ci02t_latta,ci02t_longa,\r\n"
                                + "                                        ci02t_dateu,ci02t_useru,ci02t_lattu,ci02t_longu)\r\n"
                                + "                                    values('" + unit.Replace("'", "''") + "','T','" + truck.Replace("'", "''") + "','" + dt.ToString() + "','" + driver.Replace("'", "''") + "'," + SqlNumber(lattitude) + "," + SqlNumber(longitude)
                                + ",'" + dt.ToString() + "','" + driver.Replace("'", "''") + "'," + SqlNumber(lattitude) + "," + SqlNumber(longitude) + ")";
                        }



                        //move in
                        qryStr += " update ci01 set ci01_truk=null,ci01_yard='" + toID.Replace("'", "''") + "' where ci01_unit='" + unit.Replace("'", "''") + "' ";

                        // The CI01 update before this clears the truck and sets CI01_YARD to toID,
                        // which is the value a later Offline move reads. The open 'Y' row inserted
                        // here is what the next Yard to Truck move finds through fromID.
                        qryStr += " insert into ci02t(ci02t_unit,ci02t_type,ci02t_typeid,ci02t_datea,ci02t_usera,ci02t_latta,ci02t_longa) values('" + unit.Replace("'", "''")
                            + "','Y','" + toID.Replace("'", "''") + "','" + dt.ToString() + "','" + driver.Replace("'", "''") + "'," + SqlNumber(lattitude) + "," + SqlNumber(longitude) + ")";
                    }
                    else if (fromType == FromSite && toType == FromTruck)
                    {
                        //SITE  ---> TRUCK
                        //end the ci02 call in melteren and move container to the truck
                        DataView calllog_dv;
                        // Site to Truck uses the call log to find which site assignment to end.
                        calllog_dv = db_Company.GetDataView("SELECT RM03_CUST,RM03_SITE,RM03_SERV FROM RM03 WHERE RM03_LOGID=" + SqlNumber(logid), "RM03");
                        if (calllog_dv != null && calllog_dv.Count > 0)
                        {
                            // Ends only open assignments that match the call's customer, site and
                            // service. If the call log row is missing, or nothing matches, no
                            // assignment is closed, but the container is still put on the truck
                            // below.
                            qryStr = "update ci02 set ci02_udate='" + dt.ToShortDateString() + "', ci02_callu=" + SqlNumber(logid) + " where ci02_unit='" + unit.Replace("'", "''")
                            + "' and  ci02_cust=" + calllog_dv[0]["RM03_CUST"].ToString() + " and ci02_site=" + calllog_dv[0]["RM03_SITE"].ToString()
                            + " and  ci02_serv=" + calllog_dv[0]["Rm03_SERV"].ToString() + " and ci02_udate is null ";

                            // Flags the call log row as having removed a container. This is
                            // appended only when the call log row was found.
                            qryStr += " update rm03 set rm03_unassignedcont=1 where rm03_logid=" + SqlNumber(logid) + " ";
                        }

                        // Opens a truck history row. This branch closes no earlier CI02T row.
                        qryStr += " insert into ci02t(ci02t_unit,ci02t_type,ci02t_typeid,ci02t_datea,ci02t_usera,ci02t_latta,ci02t_longa) values('" + unit.Replace("'", "''")
                            + "','T','" + truck.Replace("'", "''") + "','" + dt.ToString() + "','" + driver.Replace("'", "''") + "'," + SqlNumber(lattitude) + "," + SqlNumber(longitude) + ")";

                        // Puts the container on the truck. Its coordinates stay null from the
                        // clear at the top.
                        qryStr += " update ci01 set ci01_truk=" + SqlNumber(truck) + " where ci01_unit='" + unit.Replace("'", "''") + "'";

                    }

                    // Yard to Site, Site to Yard, Truck to Truck and any unknown labels build
                    // nothing. The call still returns true after only the position clear.
                    if (qryStr != "")
                    {
                        // Sends every collected statement as one command text.
                        db_Company.ExecuteSqlNonQuery(qryStr);
                    }

                    // Reached only when every query above completed without an exception.
                    success = true;

                }
                catch (Exception e)
                {

                    // date, fromType and fromID are logged as modified above: periods removed, and
                    // Offline already turned into Yard with the stored yard code.
                    Hashtable logDetails = new Hashtable();
                    logDetails.Add("truck", truck);
                    logDetails.Add("driver", driver);
                    logDetails.Add("unit", unit);
                    logDetails.Add("date", date);
                    logDetails.Add("fromType", fromType);
                    logDetails.Add("fromID", fromID);
                    logDetails.Add("toType", toType);
                    logDetails.Add("toID", toID);
                    logDetails.Add("lattitude", lattitude);
                    logDetails.Add("longitude", longitude);
                    logDetails.Add("companyCode", companyCode);
                    logDetails.Add("logid", logid);

                    // The partial or complete batch is logged after the exception text to show
                    // what was about to run.
                    Log(e.ToString() + "  " + qryStr, "WS_ASSIGNCONTAINER", logDetails);
                    // The caller learns of the failure only through this false value.
                    success = false;

                }



            }
            else
            {
                // Authorization failure returns false and logs no arguments.
                success = false;
                Log("Invalid Authorization key or no comapny code.", "WS_ASSIGNCONTAINER", null);
            }

            // True means the statements ran. It does not mean a branch matched.
            return success;
        }

        /// <summary>
        /// Gets the locations of the given containers.
        /// </summary>
        /// <param name="units">a list of containers</param>
        /// <param name="companyCode">company code</param>
        /// <returns>a list of the given containers with corresponding locations</returns>
        [WebMethod(MessageName = "WS_GETCONTAINERLOCATIONSBYUNIT", Description = "\r\n        <summary>Gets the locations of the given containers.</summary>\r\n        <param name='units'>a list of containers</param>\r\n        <param name='companyCode'>company code</param>\r\n        <returns>a list of the given containers with corresponding locations</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public List<ContainerLocation> WS_GETCONTAINERLOCATIONSBYUNIT(string[] units, string companyCode)
        {
            // Returned empty when authorization fails or an exception occurs before the loop. If a
            // row fails to map, it holds the rows mapped before that one.
            List<ContainerLocation> returnList = new List<ContainerLocation>();

            if (this.IsAuthorized(companyCode))
            {
                try
                {
                    this.InitalizeCompDB(companyCode);
                    // Joins each unit to its latest CI02 row by ci02_adate. A set CI01_TRUK wins:
                    // type 'T' with typeID1 as the truck. Otherwise a missing or closed latest row
                    // gives 'Y' with typeID1 as CI01_YARD, and an open one gives 'S'. For example,
                    // truck null with latest row open for customer 12 gives type 'S', typeID1
                    // "12", typeID2 and typeID3 from cm04 and cm05, and description CM04_NAME.
                    // Units that are unknown or have CI01_AVBL other than 1 are left out.
                    string qryStr = " select ci01_unit, case when ci01_truk is not null then 'T' else case when ci02_unit is null or (ci02_unit is not null and ci02_udate is not null) then 'Y' else 'S' end end as type,\r\n"
                                    + "\t                                    case when ci01_truk is not null then cast(ci01_truk as varchar(20)) else case when ci02_unit is null or (ci02_unit is not null and ci02_udate is not null) then CI01_YARD else\r\n"
                                    + "\t                                    cast(ci02_cust as varchar(20)) end end as typeID1, case when ci01_truk is null and ci02_unit is not null and ci02_udate is null then cast(cm04_site as varchar(20)) else '' end as typeID2,\r\n"
                                    + "                                        case when ci01_truk is null and ci02_unit is not null and ci02_udate is null then cast(cm05_serv as varchar(20)) else '' end as typeID3,\r\n"
                                    + "\t                                    case when ci01_truk is not null then '' else case when ci02_unit is null or (ci02_unit is not null and ci02_udate is not null) then '' else CM04_NAME end end as description,\r\n"
                                    + "                                        ci01_size\r\n"
                                    + "                                    from ci01\r\n"
                                    + "                                    left outer join (\tselect ci02_unit,ci02_adate,CI02_UDATE,ci02_cust,ci02_site,CI02_SERV\r\n"
                                    + "\t\t\t\t\t                                    from (select *, row_number() over (partition by ci02_unit order by ci02_adate desc) as rn from ci02)x\r\n"
                                    + "\t\t\t\t\t                                    where x.rn=1\r\n"
                                    + "\t\t\t\t                                    )ci02 on ci02.ci02_unit=ci01.CI01_UNIT\r\n"
                                    + "                                    left outer join cm04 on cm04_cust=CI02_CUST and cm04_site=CI02_SITE\r\n"
                                    + "                                    left outer join cm05 on cm05_cust=ci02_cust and cm05_site=ci02_site and cm05_serv=ci02_serv\r\n"
                                    + "                                    where ci01_unit in ('" + String.Join("','", units.Select(s => s.Replace("'", "''")).ToArray()) + "') and ci01_avbl=1";
                    // Returns one row per matching unit, in no guaranteed order.
                    DataView units_dv = db_Company.GetDataView(qryStr, "CI01");

                    foreach (DataRowView unit in units_dv)
                    {
                        ContainerLocation cl = new ContainerLocation();
                        // DBNull values turn into empty strings through ToString().
                        cl.unit = unit["ci01_unit"].ToString();
                        cl.type = unit["type"].ToString();
                        // A null size becomes "" and throws here, as does text the current culture
                        // cannot parse. The catch then returns only the containers mapped before
                        // this row.
                        cl.unitSize = Convert.ToDouble(unit["ci01_size"].ToString());
                        cl.typeID1 = unit["typeID1"].ToString();
                        cl.typeID2 = unit["typeID2"].ToString();
                        cl.typeID3 = unit["typeID3"].ToString();
                        cl.description = unit["description"].ToString();

                        returnList.Add(cl);
                    }
                }
                catch (Exception e)
                {
                    Hashtable logDetails = new Hashtable();
                    // Logs the requested units as one comma-separated string.
                    logDetails.Add("units", String.Join(",", units));
                    logDetails.Add("companyCode", companyCode);

                    Log(e.ToString(), "WS_GETCONTAINERLOCATIONSBYUNIT", logDetails);

                }

            }
            else
            {
                // Authorization failure returns an empty list.
                Log("Invalid Authorization key or no company code.", "WS_GETCNTAINERLOCATIONSBYUNIT", null);
            }

            // An empty list cannot tell apart no match, no authorization and an error. Only the
            // log shows which happened.
            return returnList;
        }

        /// <summary>
        /// Gets containers for the given site that are compatable with the given vehicle.
        /// </summary>
        /// <param name="truck">truck number</param>
        /// <param name="cust">customer number</param>
        /// <param name="site">site number</param>
        /// <param name="service">service number</param>
        /// <param name="companyCode">company code</param>
        /// <returns>a list of containers for the given cust/site/service combination</returns>
        [WebMethod(MessageName = "WS_GETCONTAINERLOCATIONSBYSITE", Description = "\r\n        <summary>Gets containers for the given site that are compatable with the given vehicle.</summary>\r\n        <param name='truck'>truck number</param>\r\n        <param name='cust'>customer number</param>\r\n        <param name='site'>site number</param>\r\n        <param name='service'>service number</param>\r\n        <param name='companyCode'>company code</param>\r\n        <returns>a list of containers for the given cust/site/service combination</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public List<Container> WS_GETCONTAINERLOCATIONSBYSITE(String truck, String cust, String site, String service, String companyCode)
        {
            // Stays empty on authorization failure or error, as in the other lookups.
            List<Container> returnList = new List<Container>();
            if (this.IsAuthorized(companyCode))
            {
                try
                {
                    this.InitalizeCompDB(companyCode);
                    // The value is placed between the quotes of the NOT IN list as is, so a
                    // setting like A','B yields ('A','B').
                    String ContainersNotToConsider = GetContainersFromConfigSetting(companyCode);
                    // #smalltruck holds units whose type is served by a route run by the truck's
                    // type, through tr01_type, rm00c, rm00a_serv, rm00b_cont and ci01_type. The
                    // final SELECT keeps available units off any truck whose latest CI02 row is
                    // open for this customer, site and service. When two rows share ci02_adate,
                    // the udate ascending order puts NULL first, so the open row is chosen. A
                    // non-numeric cust, site, service or truck becomes NULL and makes the result
                    // empty.
                    string qryStr = " declare @cust int set @cust = " + SqlNumber(cust) + "\r\n"
                                    + "                                    declare @site int set @site = " + SqlNumber(site) + "\r\n"
                                    + "                                    declare @serv int set @serv = " + SqlNumber(service) + "\r\n"
                                    + "                                    declare @truck int set @truck= " + SqlNumber(truck) + "\r\n\r\n"
                                    + "                                    create table #smalltruck (tr01_numb int, ci01_unit varchar(12))\r\n"
                                    + "                                    insert into #smalltruck\r\n"
                                    + "                                    select distinct tr01_numb,ci01_unit from tr01\r\n"
                                    + "                                    inner join rm00c on rm00c_truk=tr01_type\r\n"
                                    + "                                    inner join rm00a on rm00a_rout=rm00c_rout\r\n"
                                    + "                                    inner join rm00b on rm00b_serv=RM00A_SERV\r\n"
                                    + "                                    inner join ci01 on ci01_type=rm00b_cont and ci01_type not in ('" + ContainersNotToConsider + "')\r\n"
                                    + "                                    where tr01_numb=@truck\r\n\r\n"
                                    + "                                    select ci01.ci01_unit\r\n"
                                    + "                                    from #smalltruck\r\n"
                                    + "                                    inner join ci01 on ci01.ci01_unit=#smalltruck.CI01_UNIT\r\n"
                                    + "                                    inner join (select ci01_unit from ci01\r\n"
                                    + "\t\t\t                                    left outer join (\tselect ci02_unit,CI02_UDATE,ci02_cust,ci02_site,ci02_serv\r\n"
                                    + "\t\t\t\t\t\t\t\t                                    from (select *, row_number() over (partition by ci02_unit order by ci02_adate desc,ci02_udate asc) as rn from ci02)x\r\n"
                                    + "\t\t\t\t\t\t\t\t                                    where x.rn=1\r\n"
                                    + "\t\t\t\t\t\t\t                                    )ci02 on ci02.ci02_unit=ci01.CI01_UNIT\r\n"
                                    + "\t\t\t                                    where ci01_avbl=1 and ci01_truk is null and ci02_unit is not null and ci02_udate is null\r\n"
                                    + "\t\t\t\t                                    and ci02_cust=@cust and ci02_site=@site and ci02_serv=@serv\r\n"
                                    + "\t\t\t                                    )y on y.CI01_UNIT=ci01.CI01_UNIT\r\n"
                                    + "                                    where ci01.CI01_AVBL=1\r\n"
                                    + "                                    drop table #smalltruck \r\n"
                                    + "                                    ";
                    // The temp table is created and dropped inside this one batch, so each call
                    // starts from an empty #smalltruck.
                    DataView availableUnits_dv = db_Company.GetDataView(qryStr, "CI01");

                    foreach (DataRowView unit in availableUnits_dv)
                    {
                        // Only Unit comes from the query. The other fields are fixed empty or zero
                        // values.
                        Container c = new Container();
                        c.Unit = unit["CI01_UNIT"].ToString();
                        c.UOM = "";
                        c.size = 0;
                        c.ServiceType = "";
                        c.ContainerType = "";
                        c.Action = "";

                        returnList.Add(c);

                    }
                }
                catch (Exception e)
                {
                    // Logs the raw, unconverted parameters together with the exception.
                    Hashtable logDetails = new Hashtable();
                    logDetails.Add("truck", truck);
                    logDetails.Add("cust", cust);
                    logDetails.Add("site", site);
                    logDetails.Add("service", service);
                    logDetails.Add("companyCode", companyCode);

                    Log(e.ToString(), "WS_GETCONTAINERLOCATIONSBYSITE", logDetails);

                }
            }
            else
            {
                // Authorization failure returns an empty list.
                Log("Invalid Authorization key or no company code.", "WS_GETCONTAINERLOCATIONSBYSITE", null);
            }

            // Callers see the same empty list for no match, no authorization and errors.
            return returnList;
        }

        /// <summary>
        /// Gets containers for the given yard that are compatable with the given vehicle.
        /// </summary>
        /// <param name="truck">truck number</param>
        /// <param name="yard">yard code</param>
        /// <param name="companyCode">company code</param>
        /// <returns>a lit of containers that are allowed on the given truck that exist in the given yard</returns>
        [WebMethod(MessageName = "WS_GETCONTAINERLOCATIONSBYYARD", Description = "\r\n        <summary>Gets containers for the given yard that are compatable with the given vehicle.</summary>\r\n        <param name='truck'>truck number</param>\r\n        <param name='yard'>yard code</param>\r\n        <param name='companyCode'>company code</param>\r\n        <returns>a lit of containers that are allowed on the given truck that exist in the given yard</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public List<Container> WS_GETCONTAINERLOCATIONSBYYARD(String truck, String yard, String companyCode)
        {
            // Stays empty on authorization failure or error.
            List<Container> returnList = new List<Container>();
            if (this.IsAuthorized(companyCode))
            {
                try
                {
                    this.InitalizeCompDB(companyCode);

                    // Applied the same way as in the site lookup, so the same excluded container
                    // types drop out here.
                    String ContainersNotToConsider = GetContainersFromConfigSetting(companyCode);

                    // Uses the same truck-compatibility temp table as the site lookup. It then
                    // keeps available units off any truck whose latest CI02 row is absent or
                    // closed, and whose CI01_YARD equals the given yard. This is the same rule
                    // that WS_GETCONTAINERLOCATIONSBYUNIT uses to report type 'Y'. A non-numeric
                    // truck gives an empty list.
                    string qryStr = " declare @yard varchar(20) set @yard='" + yard.Replace("'", "''") + "'\r\n"
                                    + "                                    declare @truck int set @truck= " + SqlNumber(truck) + "\r\n\r\n"
                                    + "                                    create table #smalltruck (tr01_numb int, ci01_unit varchar(12))\r\n"
                                    + "                                    insert into #smalltruck\r\n"
                                    + "                                    select distinct tr01_numb,ci01_unit from tr01\r\n"
                                    + "                                    inner join rm00c on rm00c_truk=tr01_type\r\n"
                                    + "                                    inner join rm00a on rm00a_rout=rm00c_rout\r\n"
                                    + "                                    inner join rm00b on rm00b_serv=RM00A_SERV\r\n"
                                    + "                                    inner join ci01 on ci01_type=rm00b_cont and ci01_type not in ('" + ContainersNotToConsider + "')\r\n"
                                    + "                                    where tr01_numb=@truck\r\n\r\n"
                                    + "                                    select ci01.ci01_unit\r\n"
                                    + "                                    from #smalltruck\r\n"
                                    + "                                    inner join ci01 on ci01.ci01_unit=#smalltruck.CI01_UNIT\r\n"
                                    + "                                    inner join (select ci01_unit from ci01\r\n"
                                    + "\t\t\t                                    left outer join (\tselect ci02_unit,CI02_UDATE\r\n"
                                    + "\t\t\t\t\t\t\t\t                                    from (select *, row_number() over (partition by ci02_unit order by ci02_adate desc,ci02_udate asc) as rn from ci02)x\r\n"
                                    + "\t\t\t\t\t\t\t\t                                    where x.rn=1\r\n"
                                    + "\t\t\t\t\t\t\t                                    )ci02 on ci02.ci02_unit=ci01.CI01_UNIT\r\n"
                                    + "\t\t\t                                    where ci01_avbl=1 and ci01_truk is null and (ci02_unit is null or (ci02_unit is not null and ci02_udate is not null))\r\n"
                                    + "\t\t\t                                    )y on y.CI01_UNIT=ci01.CI01_UNIT\r\n"
                                    + "                                    where ci01.CI01_AVBL=1 and CI01_YARD=@yard\r\n"
                                    + "                                    drop table #smalltruck \r\n"
                                    + "                                    ";
                    // One row per unit that passes both the compatibility check and the yard
                    // check.
                    DataView availableUnits_dv = db_Company.GetDataView(qryStr, "CI01");

                    foreach (DataRowView unit in availableUnits_dv)
                    {
                        // As in the site lookup, only Unit is filled and the rest are
                        // placeholders.
                        Container c = new Container();
                        c.Unit = unit["CI01_UNIT"].ToString();
                        c.UOM = "";
                        c.size = 0;
                        c.ServiceType = "";
                        c.ContainerType = "";
                        c.Action = "";

                        returnList.Add(c);

                    }
                }
                catch (Exception e)
                {
                    // Logs the raw parameters with the exception.
                    Hashtable logDetails = new Hashtable();
                    logDetails.Add("truck", truck);
                    logDetails.Add("yard", yard);
                    logDetails.Add("companyCode", companyCode);

                    Log(e.ToString(), "WS_GETCONTAINERLOCATIONSBYYARD", logDetails);

                }
            }
            else
            {
                // Authorization failure returns an empty list.
                Log("Invalid Authorization key or no company code.", "WS_GETCONTAINERLOCATIONSBYYARD", null);
            }

            // Returns whatever was collected, empty on any early failure.
            return returnList;
        }

        /// <summary>
        /// Returns the value for use as a numeric SQL literal, or NULL when it is not a number.
        /// </summary>
        private static string SqlNumber(string value)
        {
            // The parsed value is used only for checking. The original text is what goes into the
            // SQL.
            double number;
            // Parsing uses the invariant culture without thousands separators, so "45.3" passes
            // and "45,3" becomes NULL. NumberStyles.Float allows exponents, so "1e3" passes as
            // well. The NaN and infinity checks reject "NaN" and "Infinity", which the invariant
            // culture would otherwise parse.
            if (value != null
                && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                && !double.IsNaN(number)
                && !double.IsInfinity(number))
            {
                // Trimmed because NumberStyles.Float accepts surrounding white space, so "  12.5 "
                // is returned as "12.5".
                return value.Trim();
            }
            // Returned unquoted, so in an equality test it matches nothing, and in SET or VALUES
            // it stores a null.
            return "NULL";
        }

    }
}
