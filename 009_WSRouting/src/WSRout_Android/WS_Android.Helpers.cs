/*
 * Helpers for the WS_Android web service: building route sheets, saving images, assigning calls,
 * correcting odometer readings, logging and checking authorization. _GetTxRouteSheet reads a
 * route's permanent calls and its fractional-sequence rm03 calls for one date, tests each against
 * dates and a visit-cycle code, and sorts them into lists with per-category counters. SaveImage
 * stores a base64 image in the database or in a folder and then runs caller-supplied SQL.
 * FixOdometerValues and FixDowntimeOdoms look up the latest fl09 start record before an end time,
 * then shift or rescale later readings, with CalculateNewOdometer doing the per-gap step. Every
 * method works through the inherited db_Company, db_Data, token and Server members.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Configuration;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using TxObjects;
using TxReport;
using MelveZo;
using TxWebService.TxWebBase;

namespace WSRouting.WSRout_Android
{
    public partial class WS_Android : TxWebBase
    {
        /// <summary>
        /// Builds a TxRouteSheet for one route and date. Each row of the union query goes into
        /// ScheduleCalls when no exclusion applies and into ChangeCalls otherwise, and the sheet's
        /// counters are incremented per category. A RoutePlanID above 0 takes sequences from the
        /// plan rather than from rm02.
        /// </summary>
        private TxRouteSheet _GetTxRouteSheet(int RouteNumb, DateTime RouteDate, int RoutePlanID)
        {
            TxRouteSheet retVal = new TxRouteSheet();
            retVal.RouteNumber = RouteNumb;
            retVal.RouteDate = RouteDate;
            // The first half lists the route's rm02 calls, with that date's rm03 row left-joined
            // so its quantity can be checked. The second half adds rm03 rows for the same date
            // whose sequence is not whole (ceiling differs), such as 4.01. With a plan, rm02 rows
            // that have no rpland match get a null sequence, which parses to 0 below. UNION also
            // drops duplicate rows.
            string selectStr = @"select rm02_numb, " + (RoutePlanID > 0 ? "rpland_sequ" : "rm02_sequ") +
                               @" as rm02_sequ, rm02_cust, rm02_site, rm02_serv, rm02_qty, rm02_actv, rm02_id,
				                cm05_edte, cm05_sdte,cm05_week, cm05_reinsdate, cm04_edte, cm04_susdate, cm04_reinsdate, cm03_cdte,cm03_susdate, cm03_reinsdate, rm03_qty, rm03_callid
							from rm02 " + (RoutePlanID > 0 ? @"
							left outer join rpland on rpland_rm02id = rm02_id and rpland_link = " + RoutePlanID.ToString() : "") + @"
							inner join cm05 on cm05_cust=rm02_cust and cm05_site=rm02_site and cm05_serv=rm02_serv
							inner join rm01 on rm02_numb = rm01_NUMB
							left outer join cm04 on cm04_cust=rm02_cust and cm04_site=rm02_site
							left outer join cm03 on cm03_cust=rm02_cust
							left outer join rm03 on rm03_date='" + RouteDate.ToShortDateString() +
                               @"' and rm03_callid=rm02_id where rm02_numb=" + RouteNumb + @" and rm01_active =1 
                            union 
							select rm03_rout,rm03_sequ,rm03_cust,rm03_site,rm03_serv,rm03_qty,rm03_actv,rm03_callid,
								cm05_edte, cm05_sdte,cm05_week, cm05_reinsdate, cm04_edte, cm04_susdate, cm04_reinsdate, cm03_cdte,cm03_susdate, cm03_reinsdate, rm03_qty,rm03_callid from rm03 
							inner join cm05 on cm05_cust=rm03_cust and cm05_site=rm03_site and cm05_serv=rm03_serv
							inner join rm01 on rm03_rout = rm01_numb
							left outer join cm04 on cm04_cust=rm03_cust and cm04_site=rm03_site
							left outer join cm03 on cm03_cust=rm03_cust
                            left outer join rm02 on rm02_id=rm03_callid
							where rm03_rout=" + RouteNumb + @" and rm03_date='" + RouteDate.ToShortDateString() +
                               @"' 
                                and ceiling(rm03_sequ) <> rm03_sequ and rm01_active =1";
            // A union takes its column names from the first select, so rm03 rows are read below
            // through the rm02_* names.
            DataTable calls = db_Company.GetDataSet(selectStr, "rm02").Tables[0];
            int nCallIn = 0;
            foreach (DataRow call in calls.Rows)
            {
                // bIsChanged starts true and every exclusion turns it off. It decides between
                // ScheduleCalls and ChangeCalls, and the flags decide which counter and state text
                // apply.
                bool bIsChanged = true;
                bool bNotStarted = false;
                bool bCustClosed = false;
                bool bCustSusp = false;
                bool bSiteClosed = false;
                bool bSiteSusp = false;
                bool bStopServ = false;
                bool bNotThisWeek = false;
                bool bNoService = false;
                int cust = (int)call["rm02_cust"];
                int site = (int)call["rm02_site"];
                int week = (int)call["cm05_week"];
                // Comparisons are strict, so a service that starts on the route date itself counts
                // as started.
                if (call["cm05_sdte"] != DBNull.Value && (DateTime)call["cm05_sdte"] > RouteDate)
                {
                    bIsChanged = false;
                    bNotStarted = true;
                }
                if (call["cm03_cdte"] != DBNull.Value && (DateTime)call["cm03_cdte"] < RouteDate)
                {
                    bIsChanged = false;
                    bCustClosed = true;
                }
                // A customer suspension applies only when the customer has no close date and is
                // not reinstated on or before the route date. For example, with a suspension on 1
                // Mar and reinstatement on 10 Mar, a route on 5 Mar is suspended and one on 12 Mar
                // is not.
                if (call["cm03_susdate"] != DBNull.Value && (DateTime)call["cm03_susdate"] < RouteDate &&
                    call["cm03_cdte"] == DBNull.Value)
                {
                    if (call["CM03_REINSDATE"] == DBNull.Value || (DateTime)call["CM03_REINSDATE"] > RouteDate)
                    {
                        bIsChanged = false;
                        bCustSusp = true;
                    }
                }
                if (call["cm04_edte"] != DBNull.Value && (DateTime)call["cm04_edte"] < RouteDate)
                {
                    bIsChanged = false;
                    bSiteClosed = true;
                }
                if (call["cm04_susdate"] != DBNull.Value && (DateTime)call["cm04_susdate"] < RouteDate &&
                    call["cm04_edte"] == DBNull.Value)
                {
                    if (call["CM04_REINSDATE"] == DBNull.Value || (DateTime)call["CM04_REINSDATE"] > RouteDate)
                    {
                        bIsChanged = false;
                        bSiteSusp = true;
                    }
                }
                // An ended service stays stopped unless it is reinstated on or before the route
                // date. A reinstatement before the route date still counts as stopped if the
                // customer suspension also falls before it. A reinstatement exactly on the route
                // date clears the stop.
                if (call["cm05_edte"] != DBNull.Value && (DateTime)call["cm05_edte"] < RouteDate)
                {
                    if (call["cm05_reinsdate"] == DBNull.Value ||
                        (DateTime)call["cm05_reinsdate"] > RouteDate || //has no reins date or reinsdate after route date 
                        (
                            (DateTime)call["cm05_reinsdate"] < RouteDate &&
                            call["cm03_susdate"] != DBNull.Value &&
                            (DateTime)call["cm03_susdate"] < RouteDate
                        ) //has repins but it is later than customer susp
                        )
                    {
                        bIsChanged = false;
                        bStopServ = true;
                    }
                }

                // A null sequence gives an empty string, TryParse fails and the value stays 0. A
                // fractional part, as in 4.01 (4 plus 0.01), marks an inserted call: it always
                // goes to ChangeCalls and is exempt from the cycle and new-start checks.
                double rm02_seq = 0d;
                double.TryParse(call["rm02_sequ"].ToString(),out rm02_seq);
                int seq = (int) rm02_seq;
                if (rm02_seq - seq != 0d)
                {
                    bIsChanged = false;
                }
                // Codes 1 to 90 are a cycle length in weeks. The day number from
                // ConvertGregorianToJulian divided by 7 gives a week index, and both dates must
                // sit at the same position mod week. With week 2, start index 100 gives 0 and
                // route index 103 gives 1, so the call is not this week.
                if (week > 0 && week < 91)
                {
                    int cycleLast = (CommonUtility.ConvertGregorianToJulian((DateTime)call["cm05_sdte"])/7)%week;
                    int cycleCurrent = (CommonUtility.ConvertGregorianToJulian(RouteDate)/7)%week;
                    if (cycleLast != cycleCurrent)
                    {
                        if (rm02_seq - seq == 0d)
                        {
                            bNotThisWeek = true;
                            bIsChanged = false;
                        }
                    }
                }
                else if (week > 90 && week < 95)
                {
                    // Codes 91 to 94 pick one week of the month. (Day-1)/7 gives 0 for days 1 to
                    // 7, 1 for 8 to 14, and so on, so day 15 gives 2 and matches code 93. Days 29
                    // to 31 give 4, which no code matches.
                    int weekOfMonth = (RouteDate.Day - 1)/7;
                    int wk = week - 91;
                    if (weekOfMonth != wk)
                    {
                        if (rm02_seq - seq == 0d)
                        {
                            bNotThisWeek = true;
                            bIsChanged = false;
                        }
                    }
                }
                else if (week == 95)
                {
                    // Code 95 keeps month weeks 0 and 2 (days 1 to 7 and 15 to 21), and code 96
                    // below keeps weeks 1 and 3 (days 8 to 14 and 22 to 28).
                    int weekOfMonth = (RouteDate.Day - 1)/7;
                    if (weekOfMonth != 0 && weekOfMonth != 2)
                    {
                        if (rm02_seq - seq == 0d)
                        {
                            bNotThisWeek = true;
                            bIsChanged = false;
                        }
                    }
                }
                else if (week == 96)
                {
                    int weekOfMonth = (RouteDate.Day - 1)/7;
                    if (weekOfMonth != 1 && weekOfMonth != 3)
                    {
                        if (rm02_seq - seq == 0d)
                        {
                            bNotThisWeek = true;
                            bIsChanged = false;
                        }
                    }
                }
                else if (week == 97)
                {
                    // Codes 97 and 98 are 52- and 104-week cycles. Any other code (0, negative or
                    // above 98) skips the schedule test entirely.
                    int cycleLast = (CommonUtility.ConvertGregorianToJulian((DateTime)call["cm05_sdte"])/7)%52;
                    int cycleCurrent = (CommonUtility.ConvertGregorianToJulian(RouteDate)/7)%52;
                    if (cycleLast != cycleCurrent)
                    {
                        if (rm02_seq - seq == 0d)
                        {
                            bNotThisWeek = true;
                            bIsChanged = false;
                        }
                    }
                }
                else if (week == 98)
                {
                    int cycleLast = (CommonUtility.ConvertGregorianToJulian((DateTime)call["cm05_sdte"])/7)%104;
                    int cycleCurrent = (CommonUtility.ConvertGregorianToJulian(RouteDate)/7)%104;
                    if (cycleLast != cycleCurrent)
                    {
                        if (rm02_seq - seq == 0d)
                        {
                            bNotThisWeek = true;
                            bIsChanged = false;
                        }
                    }
                }
                // A negative quantity on that date's rm03 row marks the call as not serviced for
                // the day.
                if (call["rm03_qty"] != DBNull.Value && (decimal)call["rm03_qty"] < 0.0M)
                {
                    bIsChanged = false;
                    bNoService = true;
                }

                // A call is new only when no exclusion applies and its start date lies within two
                // cycles of the route date. The windows are 14*week days for codes 1 to 90 (28 for
                // week 2), 32 for 91 to 94, 16 for 95 and 96, 728 for 97 and 1456 for 98. A new
                // call keeps bIsChanged true, so the same object lands in both ScheduleCalls and
                // NewCalls.
                bool bIsNew = false;
                if (!bNotStarted && !bCustClosed && !bSiteClosed && !bStopServ && !bNoService && !bNotThisWeek && !bCustSusp && !bSiteSusp)
                {
                    if (week < 91 && week > 0 &&
                        CommonUtility.ConvertGregorianToJulian(RouteDate) -
                        CommonUtility.ConvertGregorianToJulian((DateTime) call["cm05_sdte"]) < 14*week)
                    {
                        if (rm02_seq - seq == 0d)
                        {
                            bIsNew = true;
                            retVal.nNewStart++;
                        }
                    }
                    else if (week > 90 && week < 95 &&
                             CommonUtility.ConvertGregorianToJulian(RouteDate) -
                             CommonUtility.ConvertGregorianToJulian((DateTime) call["cm05_sdte"]) < 32)
                    {
                        if (rm02_seq - seq == 0d)
                        {
                            bIsNew = true;
                            retVal.nNewStart++;
                        }
                    }
                    else if (week == 95 || week == 96)
                    {
                        if (CommonUtility.ConvertGregorianToJulian(RouteDate) -
                            CommonUtility.ConvertGregorianToJulian((DateTime) call["cm05_sdte"]) < 16)
                        {
                            if (rm02_seq - seq == 0d)
                            {
                                bIsNew = true;
                                retVal.nNewStart++;
                            }
                        }
                    }
                    if (week == 97 &&
                        CommonUtility.ConvertGregorianToJulian(RouteDate) -
                        CommonUtility.ConvertGregorianToJulian((DateTime) call["cm05_sdte"]) < 728)
                    {
                        if (rm02_seq - seq == 0d)
                        {
                            bIsNew = true;
                            retVal.nNewStart++;
                        }
                    }
                    if (week == 98 &&
                        CommonUtility.ConvertGregorianToJulian(RouteDate) -
                        CommonUtility.ConvertGregorianToJulian((DateTime) call["cm05_sdte"]) < 1456)
                    {
                        if (rm02_seq - seq == 0d)
                        {
                            bIsNew = true;
                            retVal.nNewStart++;
                        }
                    }
                }
                // In rows from the union's second half, the rm02_id column already carries
                // rm03_callid, so the fallback covers permanent calls that have no id.
                int callID = 0;
                if (call["rm02_id"] != DBNull.Value)
                {
                    callID = (int) call["rm02_id"];
                }
                else if (call["rm03_callid"] != DBNull.Value)
                {
                    callID = (int) call["rm03_callid"];
                }
                // Only the first matching flag, in this order, is counted and named. Suspensions
                // are added to the closed counters. An inserted call with no flag gets an empty
                // state and goes to ChangeCalls without touching any counter.
                string state = "";
                if (bNotStarted)
                {
                    retVal.nNotStarted++;
                    state = "Not Started";
                }
                else if (bCustClosed)
                {
                    retVal.nCustClosed++;
                    state = "Customer Closed";
                }
                else if (bCustSusp)
                {
                    retVal.nCustClosed++;
                    state = "Customer Suspended";
                }
                else if (bSiteClosed)
                {
                    retVal.nSiteClosed++;
                    state = "Site Closed";
                }
                else if (bSiteSusp)
                {
                    retVal.nSiteClosed++;
                    state = "Site Suspended";
                }
                else if (bStopServ)
                {
                    retVal.nStopService++;
                    state = "Stop Service";
                }
                else if (bNotThisWeek)
                {
                    retVal.nNotThisWeek++;
                    state = "Not this week";
                }
                else if (bNoService)
                {
                    retVal.nNoService++;
                    state = "No Service";
                }
                TxRouteSheetCall txCall = new TxRouteSheetCall(callID, state);
                if (bIsChanged)
                {
                    retVal.ScheduleCalls.Add(txCall);
                }
                else
                {
                    retVal.ChangeCalls.Add(txCall);
                }
                if (bIsNew)
                {
                    retVal.NewCalls.Add(txCall);
                }
            }
            // Counts the same fractional-sequence rm03 rows as the union's second half. count(*)
            // always returns one row, so Rows[0][0] exists even when the count is zero.
            string countStr = @"select count(*) from rm03 inner join rm01 on rm03_rout = rm01_numb where rm03_rout=" +
                              RouteNumb + @" and rm03_date='" + RouteDate.ToShortDateString() +
                              @"' and ceiling(rm03_sequ)>rm03_sequ and rm01_active =1";
            DataTable dtCallInCount = db_Company.GetDataSet(countStr, "rm03").Tables[0];
            nCallIn = int.Parse(dtCallInCount.Rows[0][0].ToString());
            retVal.nCallIn = nCallIn;
            return retVal;
        }

        /// <summary>
        /// Returns true only when the supplied SQL affects at least one row. That SQL is given a
        /// VarBinary parameter "file" and an NVarChar parameter "name". Errors inside the try are
        /// logged with the company code, SQL and flag, and are reported as false.
        /// </summary>
        private bool SaveImage(string companyCode, string image, string sql, bool mustSaveInDB)
        {
            MelveZo.Database.showErrorMessage = false;
            bool success = false;
            SqlCommand cmd = null;
            // IsAuthorized either returns true or throws a SoapException. Because the check sits
            // outside the try, a failed authorization reaches the caller as a SOAP fault rather
            // than as false.
            if (IsAuthorized(companyCode))
            {
                try
                {
                    // The company databases are initialized before db_Data and db_Company are
                    // used.
                    base.InitalizeCompDB(companyCode);
                    byte[] bytes = Convert.FromBase64String(image);
                    SqlParameter file = new SqlParameter("file", SqlDbType.VarBinary);
                    SqlParameter fileName = new SqlParameter("name", SqlDbType.NVarChar);
                    // If no sy03 row matches, folderSettings[0] throws, and the catch logs it and
                    // returns false.
                    DataView folderSettings = db_Data.GetDataView(@"select sy03_defaultattachfolder as folder,sy03.SY03_ATTACHINDB as useDB from sy03 where SY03_CODE='" + companyCode + @"'", "SY03");
                    bool useDB = Convert.ToBoolean(folderSettings[0]["USEDB"]);
                    // In database mode the bytes travel in "file" and "name" is just a new GUID
                    // plus ".jpg". In folder mode the image is written to disk, "file" is DBNull
                    // and "name" holds the full path. For example, folder D:\att becomes
                    // D:\att\<guid>.jpg after the missing backslash is added.
                    if (useDB || mustSaveInDB)
                    {
                        fileName.Value = Guid.NewGuid().ToString() + ".jpg";
                        file.Value = bytes;
                    }
                    else
                    {
                        string folder = folderSettings[0]["FOLDER"].ToString();
                        if (!folder.EndsWith("\\"))
                        {
                            folder = folder + "\\";
                        }
                        folder = folder + Guid.NewGuid().ToString() + ".jpg";
                        File.WriteAllBytes(folder, Convert.FromBase64String(image));
                        file.Value = DBNull.Value;
                        fileName.Value = folder;
                    }

                    cmd = new SqlCommand(sql, db_Company.GetConnection());
                    cmd.Parameters.Add(file);
                    cmd.Parameters.Add(fileName);
                    // The connection is opened only when needed. The finally block closes it again
                    // when an exception leaves it open.
                    if (cmd.Connection.State != ConnectionState.Open)
                    {
                        cmd.Connection.Open();
                    }
                    int result;
                    result = cmd.ExecuteNonQuery();
                    if (result == 0)
                        success = false;
                    else
                        success = true;
                    cmd.Connection.Close();
                }
                catch (Exception ex)
                {
                    Hashtable param = new Hashtable();
                    param.Add("companyCode", companyCode);
                    param.Add("sql", sql);
                    param.Add("mustSaveInDB", mustSaveInDB.ToString());

                    Log(ex.ToString(), "SAVE_IMAGE", param);
                    success = false;
                }
                finally
                {
                    if (cmd != null && cmd.Connection.State == ConnectionState.Open)
                    {
                        cmd.Connection.Close();
                    }
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "SAVEIMAGE", null);
            }
            return success;
        }

        /// <summary>
        /// The new sequence is the route's highest sequence for that date plus 0.01, so 12 becomes
        /// 12.01 and 12.01 becomes 12.02. Its fractional part makes _GetTxRouteSheet treat it as an
        /// inserted call. With no rows for that date MAX is null, and the sequence stays 0.00.
        /// </summary>
        private TxAssignedCall AssignNewCall(TxUnassignedCall ua, int route)
        {
            object sequ = db_Company.ExecuteScalar("SELECT MAX(RM03_SEQU) + .01 FROM RM03 WHERE RM03_DATE='" + ua.Date.ToShortDateString() + "' AND RM03_ROUT=" + route.ToString());
            decimal sequence = 0.00M;
            if (sequ != null && sequ != DBNull.Value)
            {
                sequence = Convert.ToDecimal(sequ);
            }


            TxAssignedCall call = new TxAssignedCall();
            call.Date = ua.Date;
            call.Cust = ua.Cust;
            call.Site = ua.Site;
            call.Serv = ua.Serv;
            call.Quantity = ua.Quantity;
            call.Activity = ua.Activity;
            call.Reference = ua.Reference;
            call.Time = ua.Time;
            // The end time takes its date from ua.Time and its clock time from ua.TimeTo. For
            // example, Time 5 Mar 09:00 with TimeTo 11:30 gives 5 Mar 11:30.
            call.TimeTo = new DateTime(ua.Time.Year, ua.Time.Month, ua.Time.Day, ua.TimeTo.Hour, ua.TimeTo.Minute,
                ua.TimeTo.Second);
            call.WorkOrderNum = ua.WorkOrderNum;
            call.WorkOrderText = ua.WorkOrderText;
            call.Route = route;
            call.Sequence = sequence;
            call.TimeTaken = ua.TimeTaken;
            call.UserTaken = ua.UserTaken;
            // Dispatch time is the server's local clock and the user comes from User.strUserId.
            // OriginalDate starts equal to the call date.
            call.TimeDispatched = DateTime.Now;
            call.UserDispatched = MelveZo.User.strUserId;
            call.LogID = ua.LogID;
            call.CallID = ua.CallID;
            call.OriginalStagedID = ua.OriginalStagedID;
            call.PreviousStagedID = ua.PreviousStagedID;
            call.NextStagedID = ua.NextStagedID;
            call.OriginalDate = ua.Date;
            return call;
        }

        /// <summary>
        /// Appends one entry to WS_ERRORS.txt in the _logs folder resolved by Server.MapPath,
        /// creating the folder and file when absent. An entry is a timestamp with the method name,
        /// an optional parameters line, the message and a blank line.
        /// </summary>
        private void Log(String message, string methodName, Hashtable parameters = null)
        {
            string fileName = Path.Combine(Server.MapPath("../_logs"), "WS_ERRORS.txt");
            string directory = Server.MapPath("../_logs");
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            if (!File.Exists(fileName))
            {
                var stream = File.Create(fileName);
                stream.Close();
            }
            StreamWriter sw = new StreamWriter(fileName, true);
            sw.WriteLine(DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt") + " " + methodName);
            string paramStr = "Parameters: ";
            if (parameters != null && parameters.Count > 0)
            {

                // Keys are cast to string as they are enumerated, so a Hashtable with non-string
                // keys throws here. Null values are written as "null".
                foreach (string key in parameters.Keys)
                {
                    if (parameters[key] != null)
                    {
                        paramStr = paramStr + "[" + key + ":" + parameters[key] + "]";
                    }
                    else
                    {
                        paramStr = paramStr + "[" + key + ":null]";
                    }
                }
                sw.WriteLine(paramStr);
            }
            sw.WriteLine(message);
            sw.WriteLine("");
            sw.Close();
        }
        /// <summary>
        /// One batch reads SY00_LAST and then increments it. The scalar is the first select's
        /// value, so the caller gets the counter as it was before the increment (5 returns 5 and
        /// leaves 6). Single quotes in the name are doubled. A null result converts to 0.
        /// </summary>
        private int getNextSystemCounter(string name){
            int nextCounter = -1;
            string safeName = name == null ? null : name.Replace("'", "''");
            object result = db_Company.ExecuteScalar(@"SELECT SY00_LAST FROM SY00 WHERE SY00_TYPE = '" + safeName + @"' 
                        UPDATE SY00 SET SY00_LAST = SY00_LAST+1 WHERE SY00_TYPE = '" + safeName + @"'");
            nextCounter = Convert.ToInt32(result);
            return nextCounter;
        }
        private void FixOdometerValues(DateTime routeDate, int route, int driver, int truck, int diff, DateTime endTime, int endOdom)
        {
            // Finds the latest fl09 start record for this route, driver, truck and route date at
            // or before endTime. Its odometer and time bound every correction below. Nothing is
            // changed when no such record exists.
            string str = @" declare @rdate smalldatetime set @rdate='" + routeDate.ToShortDateString() +
                          @"'
                            declare @route int set @route=" + route.ToString() + @"
                            declare @driver int set @driver=" + driver.ToString() + @"
                            declare @truck int set @truck=" + truck.ToString() + @"
                            declare @time datetime set @time='" + endTime.ToString("MM/dd/yyyy hh:mm:ss tt") + @"'

                            select top 1 * from fl09 
                            where fl09_rdate=@rdate and fl09_rout=@route and fl09_driv=@driver and fl09_truk=@truck and fl09_start=1
	                            and fl09_date <= @time
                            order by fl09_date desc";
            DataView result = db_Company.GetDataView(str, "temp");
            if (result != null && result.Count > 0)
            {
                int startOdo = Convert.ToInt32(result[0]["FL09_ODOM"]);
                DateTime startTime = Convert.ToDateTime(result[0]["FL09_DATE"]);
                // Loads the rm03a rows of calls finished between the start record and endTime,
                // ordered by start time. Each row carries copies, newSODO and newEODO, that are
                // edited in place and written back later.
                string query = @" declare @startTime datetime set @startTime='" +
                               startTime.ToString("MM/dd/yyyy hh:mm:ss tt") + @"'
                                    declare @endTime datetime set @endTime='" +
                               endTime.ToString("MM/dd/yyyy hh:mm:ss tt") + @"'
                                    declare @route int set @route=" + route.ToString() + @"
                                    declare @routeDate smalldatetime set @routeDate='" + routeDate.ToShortDateString() +
                               @"'

                                    select rm03a.*, rm03a_sodo as newSODO, rm03a_eodo as newEODO from rm03a
                                    inner join rm03 on rm03_logid=RM03A_LOGID
                                    where rm03_rout=@route and RM03_DATE=@routeDate and RM03_TFIN between @startTime and @endTime
                                    order by rm03a_stim asc";
                DataView calls = db_Company.GetDataView(query, "temp2");
                // totOdo is the corrected end reading (endOdom - diff), and diffOdom keeps the
                // recorded end. With start 1000, end 1100 and diff 20, totOdo is 1080.
                int totOdo = endOdom - diff;
                int diffOdom = endOdom;
                // When the correction pushes the end below the start, readings are shifted rather
                // than rescaled. The formula reduces to reading minus diff, floored at 0. With
                // start 1000, end 1100 and diff 150, a reading of 1040 becomes 890.
                bool takeProps = totOdo < startOdo;
                if (calls != null && calls.Count > 0)
                {
                    for (int i = 0; i < calls.Count; i++)
                    {
                        DataRowView call = calls[i];
                        if (takeProps) // If final odometer calculated is lower than the starting one, then we need to get proportional values. 
                        {
                            int newSODO = totOdo - (diffOdom - startOdo) +
                                          (Convert.ToInt32(call["RM03a_SODO"]) - startOdo);
                            if (newSODO < 0)
                                newSODO = 0;
                            call["newSODO"] = newSODO;
                            int newEODO = totOdo - (diffOdom - startOdo) + (Convert.ToInt32(call["RM03a_EODO"]) - startOdo);
                            if (newEODO < 0)
                                newEODO = 0;
                            call["newEODO"] = newEODO;
                        }
                        else
                        {
                            // Readings are rebuilt as a chain. The first start reading measures
                            // from the route start, and each later start reading measures from the
                            // previous call's raw end, adding to its already corrected end.
                            if (i == 0)
                            {
                                call["newSODO"] = CalculateNewOdometer(startOdo, Convert.ToInt32(call["RM03A_SODO"]), diff, startOdo, endOdom, startOdo);
                            }
                            else
                            {
                                call["newSODO"] = CalculateNewOdometer(Convert.ToInt32(calls[i - 1]["RM03a_EODO"]), Convert.ToInt32(call["RM03A_SODO"]), diff, startOdo, endOdom, Convert.ToInt32(calls[i - 1]["NEWEODO"]));
                            }
                            // A call with no distance keeps a zero gap, so its corrected end
                            // equals its corrected start.
                            if (Convert.ToInt32(call["RM03a_SODO"]) == Convert.ToInt32(call["RM03a_EODO"]))
                            {
                                call["newEODO"] = Convert.ToInt32(call["newSODO"]);
                            }
                            else
                            {
                                call["newEODO"] = CalculateNewOdometer(Convert.ToInt32(call["RM03a_SODO"]), Convert.ToInt32(call["RM03a_EODO"]), diff, startOdo, endOdom, Convert.ToInt32(call["NEWSODO"]));
                            }
                        }
                    }
                }
                // In shift mode the start record is also moved to startOdo - diff (850 in the
                // example above), matched by its time, driver, truck and start flag.
                if (takeProps)
                {
                    int newEnd = totOdo - (diffOdom - startOdo);
                    if (newEnd < 0)
                        newEnd = 0;
                    string updateTruck = "UPDATE FL09 SET FL09_ODOM = " + newEnd + " WHERE FL09_DATE='" + Convert.ToDateTime(result[0]["FL09_DATE"]).ToString("MM/dd/yyyy hh:mm:ss tt") + @"'
                        and FL09_DRIV=" + result[0]["FL09_DRIV"].ToString() + " AND FL09_TRUK=" + result[0]["FL09_TRUK"] + @" and fl09_start=1";
                    db_Company.ExecuteSqlNonQuery(updateTruck);
                }
                string updateCalls = "";
                // UPDATE statements keyed by RM03a_LOGID are batched and sent whenever the text
                // passes 1000 characters, and the remainder is sent after the loop.
                foreach (DataRowView v in calls)
                {
                    updateCalls = updateCalls + " UPDATE RM03a SET RM03a_SODO=" + v["NEWSODO"] + ", RM03a_EODO=" +
                                  v["NEWEODO"] + " WHERE RM03a_LOGID=" + v["RM03a_LOGID"] + " ";
                    if (updateCalls.Length > 1000)
                    {
                        db_Company.ExecuteSqlNonQuery(updateCalls);
                        updateCalls = "";
                    }
                }
                if (updateCalls != "")
                {
                    db_Company.ExecuteSqlNonQuery(updateCalls);
                }
            }
        }
        /// <summary>
        /// Takes endTime before diff, which is the reverse of FixOdometerValues, so arguments must
        /// follow this order. It applies the same correction to rm07 readings.
        /// </summary>
        private void FixDowntimeOdoms(DateTime routeDate, int route, int driver, int truck, DateTime endTime, int diff, int endOdom)
        {
            string str = @" declare @rdate smalldatetime set @rdate='" + routeDate.ToShortDateString() +
                                       @"'
                            declare @route int set @route=" + route.ToString() + @"
                            declare @driver int set @driver=" + driver.ToString() + @"
                            declare @truck int set @truck=" + truck.ToString() + @"
                            declare @time datetime set @time='" + endTime.ToString("MM/dd/yyyy hh:mm:ss tt") + @"'

                            select top 1 * from fl09 
                            where fl09_rdate=@rdate and fl09_rout=@route and fl09_driv=@driver and fl09_truk=@truck and fl09_start=1
	                            and fl09_date <= @time
                            order by fl09_date desc";
            DataView result = db_Company.GetDataView(str, "temp");
            if (result != null && result.Count > 0)
            {
                int startOdo = Convert.ToInt32(result[0]["FL09_ODOM"]);
                DateTime startTime = Convert.ToDateTime(result[0]["FL09_DATE"]);
                // Selects rm07 rows for this route, date, truck and driver that lie entirely
                // between the start record's time and endTime.
                string query = @" 
                    declare @start datetime set @start='" + startTime.ToString("MM/dd/yyyy hh:mm:ss tt") + @"'
                    declare @end datetime set @end='" + endTime.ToString("MM/dd/yyyy hh:mm:ss tt") + @"'
                    declare @route int set @route=" + route.ToString() + @"
                    declare @truck int set @truck=" + truck.ToString() + @"
                    declare @driver int set @driver=" + driver.ToString() + @"
                    declare @routeDate smalldatetime set @routeDate='" + routeDate.ToShortDateString() + @"'

                    select rm07.*, rm07_odom as newODOM
                    from rm07
                    where rm07_rdte=@routeDate and rm07_rout=@route and rm07_truk=@truck and rm07_driv=@driver
	                    and rm07_stime >= @start and rm07_etime <= @end";
                DataView calls = db_Company.GetDataView(query, "temp2");
                int totOdo = endOdom - diff;
                int diffOdom = endOdom;
                // Shift mode subtracts diff as in FixOdometerValues. Otherwise a row is changed
                // only when the recorded distance is positive; if the end equals the start,
                // newODOM keeps its raw copy.
                bool takeProps = totOdo < startOdo;
                if (calls != null && calls.Count > 0)
                {
                    for (int i = 0; i < calls.Count; i++)
                    {
                        DataRowView call = calls[i];
                        if (takeProps) // If final odometer calculated is lower than the starting one, then we need to get proportional values. 
                        {
                            int newODOM = totOdo - (diffOdom - startOdo) +
                                          (Convert.ToInt32(call["rm07_odom"]) - startOdo);
                            if (newODOM < 0)
                                newODOM = 0;
                            call["newODOM"] = newODOM;
                        }
                        else if (diffOdom - startOdo > 0)
                        {
                            // Linear rescale, rounded up: with start 1000, end 1100 and totOdo
                            // 1080, a reading of 1050 gives ceil(50/100*80)=40, which becomes
                            // 1040.
                            calls[i]["newODOM"] = (int) Math.Ceiling((Convert.ToDecimal(calls[i]["rm07_odom"]) - startOdo)/(diffOdom - (decimal) startOdo)*((decimal) totOdo - startOdo)) + startOdo;
                        }
                    }
                }
                string updateCalls = "";
                foreach (DataRowView v in calls)
                {
                    // Each row is matched on date, route, truck and driver plus its start and end
                    // times formatted to the minute. All statements go in a single batch.
                    updateCalls = updateCalls + @" UPDATE RM07 SET RM07_ODOM=" + v["NEWODOM"] +
                                  @" WHERE RM07_RDTE='" + routeDate.ToShortDateString() + @"' AND
                        RM07_ROUT=" + route.ToString() + " AND RM07_TRUK=" + truck.ToString() + @"  AND RM07_DRIV=" +
                                  driver.ToString() + @" AND
                        RM07_STIME='" + Convert.ToDateTime(v["RM07_STIME"]).ToString("MM/dd/yyyy hh:mm tt") + @"' 
                        AND RM07_ETIME='" + Convert.ToDateTime(v["RM07_ETIME"]).ToString("MM/dd/yyyy hh:mm tt") +
                                  @"' ";
                }
                if (updateCalls != "")
                {
                    db_Company.ExecuteSqlNonQuery(updateCalls);
                }
            }
        }
        /// <summary>
        /// Shrinks one gap, from previousOdom to currentOdom, by its share of difference over the
        /// route's total distance, adds it to previousNewOdom and rounds down. With start 1000, end
        /// 1100, diff 20 and previous raw and new readings both 1000, a current reading of 1050
        /// gives 1000+50-10 = 1040.
        /// </summary>
        private int CalculateNewOdometer(int previousOdom, int currentOdom,
           int difference, int routeStartOdom, int routeEndOdom, int previousNewOdom)
        {
            // A zero-distance route would divide by zero, so the raw reading is returned
            // unchanged.
            if (routeEndOdom != routeStartOdom)
            {
                return Convert.ToInt32(Math.Floor(previousNewOdom +
                    (currentOdom - previousOdom - difference *
                    ((currentOdom - previousOdom) / (double)(routeEndOdom - routeStartOdom)))));
            }
            else
            {
                return currentOdom;
            }
        }
        private string GetContainersFromConfigSetting(string sLoginComp)
        {
            // this method used to get the container types not to assist from config setting.
            string cntNotForAssist = "";
            // Reads the app settings of the application's root web.config. An empty settings
            // collection or a missing key yields "".
            Configuration rootWebConfig = WebConfigurationManager.OpenWebConfiguration("~");

            if (rootWebConfig.AppSettings.Settings.Count > 0)
            {
                KeyValueConfigurationCollection customSetting =
                    rootWebConfig.AppSettings.Settings;
                KeyValueConfigurationElement customSettings =
                    customSetting["ContainerTypesNotForRouteAssist"];
                if (customSettings != null)
                {
                    // Matches the company code, a hyphen and any two characters, then strips the
                    // prefix. With setting "AB-RO,AB-FL,CD-XX" and company AB, the result is RO
                    // and FL.
                    var rt_cntrs = Regex.Matches(customSettings.Value, sLoginComp + "-.{2}")
                                            .OfType<Match>()
                                            .Select(match =>
                                                 match.Value.Replace(sLoginComp + "-", "")
                                            ).ToArray();
                    if (rt_cntrs.Length > 0)
                    {
                        // Joined with "','" (giving RO','FL) so the caller can wrap it in outer
                        // quotes inside a SQL IN list.
                        cntNotForAssist = string.Join("','", rt_cntrs);
                        return cntNotForAssist;
                    }
                }
            }
            return "";
        }

        // this method we created temporary jpg file and send path to it
        private String GetPictureAttachment(String sPictureFile, byte[] btPictureBytes)
        {
            // With bytes, writes them to a file in the temp folder and returns its path,
            // overwriting any file of the same name. Without bytes, returns the given path only if
            // that file exists, and "" otherwise.
            String sRetValue = "";
            if(btPictureBytes != null)
            {
                if (System.IO.Path.GetTempPath().Trim() != "")
                {
                    Int32 nCharsCount;
                    // When the name contains a backslash past the first character, only the
                    // file-name part is kept. Otherwise the whole string is appended to the temp
                    // path.
                    nCharsCount = sPictureFile.LastIndexOf("\\");
                    if (nCharsCount > 0)
                        sRetValue = System.IO.Path.GetTempPath() + "\\" + System.IO.Path.GetFileName(sPictureFile);
                    else
                        sRetValue = System.IO.Path.GetTempPath() + "\\" + sPictureFile;
                }
                else
                {
                    // With a blank temp path the file is written to the root of drive C.
                    sRetValue = "C:\\" + sPictureFile;
                }
                File.WriteAllBytes(sRetValue, btPictureBytes);
            }
            else
            {
                if (File.Exists(sPictureFile))
                    sRetValue = sPictureFile;
            }
            return sRetValue;
        }

        /// <summary>
        /// The default "~~" skips the company-code format checks. Any other code must contain
        /// exactly two characters, all of them letters or digits: "AB " passes the trimmed length
        /// test but fails on the space.
        /// </summary>
        private Boolean IsAuthorized(String _validationCompCode = "~~")
        {
            if (_validationCompCode == null || _validationCompCode == "" || (_validationCompCode != "~~" && _validationCompCode.Trim().Length != 2) || (_validationCompCode != "~~" && !_validationCompCode.All(Char.IsLetterOrDigit)))
            {
                throw new SoapException("Invalid Company Code", SoapException.ClientFaultCode);
            }
            else if (token != null && token.publicAuthKey != null && token.publicAuthKey != "")
            {
                // The IV and cipher text are both derived from the token's publicAuthKey. The
                // decrypted value must equal GetToken's current token exactly.
                byte[] IV = GetIV(token.publicAuthKey);
                String cipherText = GetCipherText(token.publicAuthKey);
                string tokenDecrypt = Decrypt(IV, cipherText);
                string currentToken = GetToken();
                if (tokenDecrypt == currentToken)
                {
                    return true;
                }
            }
            // Never returns false: a missing or empty key, or a token mismatch, ends here with a
            // client-fault SoapException.
            throw new SoapException("Invalid Token", SoapException.ClientFaultCode);
        }
    }
}
