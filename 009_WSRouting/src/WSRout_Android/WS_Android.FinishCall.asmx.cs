/*
 * Finishes a driver's call sent from an Android client. After the company check, it reads the
 * call's RM03 row and may switch its service number. It records times and odometer in RM03a and
 * positions in LD01, and may create a follow-up call (unassigned, or assigned to the route) linked
 * into a staged chain through GetStagedChain and UpdateStagedCall. It then writes the completion
 * fields to RM03, can overwrite the CM05 quantity, and rebuilds matching LM02 disposal tickets
 * through WS_SAVEDISPOSAL when the service changed. Everything runs on db_Company, which
 * InitalizeCompDB sets, and on TxGlobalDataView flags loaded once under GlobalDataViewLock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web.Services;
using System.Web.Services.Protocols;
using MelveZo;
using MelveZo.TxLogging;
using TxObjects;
using TxWebService.TxWebBase;

namespace WSRouting.WSRout_Android
{
    public partial class WS_Android : TxWebBase
    {
        /// <summary>
        /// Every argument arrives as a string and is parsed or spliced into SQL as needed. The
        /// result is false when authorization fails, when no RM03 row matches logid, or when any
        /// step throws. Statements run before an exception stay applied, because the catch block
        /// only logs the inputs. The stagedActivity argument does not appear in the published
        /// description above, but it drives the staged-call branches below.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(MessageName = "WS_FINISHCALL", Description = @"
        <summary>Finishes a call in Haul-IT.  This includes modifying the original call (activity or qty), creating new calls
            based on the driver activity code (FL04).</summary>
        <param name='logid'>the logid of the call to finish (RM03_LOGID)</param>
        <param name='route'>Route number</param>
        <param name='truck'>Truck number</param>
        <param name='startOdom'>Odometer value when the call started [int]</param>
        <param name='endOdom'>Odometer value when the call ended [int]</param>
        <param name='driver'>Driver number</param>
        <param name='routeDate'>Route date [yyyy-MM-dd]</param>
        <param name='qty'>Number of lifts completed on the call [INT]</param>
        <param name='activity'>Activity the driver executed</param>
        <param name='startTime'>Time the call started [yyyy-MM-dd hh:mm tt]</param>
        <param name='endTime'>Time the call ended [yyyy-MM-dd hh:mm tt]</param>
        <param name='companyCode'>2 character company code</param>
        <param name='doCM05Adjustment'>
            <list type='table'>
                <listheader><term>Value</term><description>Description</description></listheader>
                <item><term>1</term><description>Adjust the cm05 qty</description></item>
                <item><term>0</term><description>Don't adjust the cm05 qty</description></item>
            </list>
        </param>        
        <param name='binsOnSite'>Number of bins on site as counted by the device</param>
        <param name='newServ'>New service number if select by bin is active</param>
        <param name='startLat'>latitude when the call was started</param>
        <param name='startLong'>longitude when the call was started</param>
        <param name='endLat'>latitude when the call was finished</param>
        <param name='endLong'>longitude when the call was finished</param>
        <returns>True on success</returns>")]
        public bool WS_FINISHCALL(string logid, string route, string truck,
            string startOdom, string endOdom, string driver, string routeDate,
            string qty, string activity, string startTime, string endTime,
            string companyCode, string doCM05Adjustment, string binsOnSite, string newServ,
            string startLat, string startLong, string endLat, string endLong, string stagedActivity)
        {
            // Stays false unless a matching RM03 row is found; both success paths set it to true
            // later.
            bool ret = false;
            // On a failed company check nothing is read or written; the failure is logged at the
            // bottom and false is returned.
            if (IsAuthorized(companyCode))
            {
                try
                {
                    // Dots are stripped from the date and time texts, so a time such as "08:15
                    // a.m." becomes "08:15 am" before it is embedded in SQL and log text.
                    routeDate = routeDate.Replace(".", "");
                    startTime = startTime.Replace(".", "");
                    endTime = endTime.Replace(".", "");
                    // A null stagedActivity becomes "", so the many later comparisons against ""
                    // treat a missing value as no staged activity.
                    if (stagedActivity == null) stagedActivity = "";

                    // Must run before any db_Company use below, because it selects the company
                    // database that every query in this method targets.
                    InitalizeCompDB(companyCode);

                    // Double-checked initialization: the unlocked test skips the lock on the
                    // common path, and the repeat test inside the lock stops two requests from
                    // both running Initialization when the flags are empty.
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

                    // The lookup passes logid through ToSqlNumberOrNull, so a non-numeric logid
                    // such as "abc" becomes "RM03_LOGID=NULL", which matches no row. The method
                    // then returns false. Reaching the branch below therefore implies logid is
                    // numeric, and later statements concatenate it directly.
                    DataView dvCall = db_Company.GetDataView("SELECT RM03_SERV FROM RM03 WHERE RM03_LOGID=" + ToSqlNumberOrNull(logid), "X");
                    if (logid != "" && dvCall != null && dvCall.Count > 0)
                    {
                        #region Last Service
                        // -1 stands for "no service on the call" and is what gets compared against
                        // newServ and written into the change log.
                        int lastServ = -1;
                        if (dvCall[0]["RM03_SERV"] != null && dvCall[0]["RM03_SERV"] != System.DBNull.Value)
                        {
                            lastServ = Convert.ToInt32(dvCall[0]["RM03_SERV"]);
                        }
                        #endregion


                        // int.Parse throws on a non-numeric driver; the exception is caught below
                        // and the method returns false.
                        TxObjects.TxEmployee emp = new TxObjects.TxEmployee(int.Parse(driver));
                        // The comma appears only when both parts are non-blank, so last "L" and
                        // first "F" give "L, F", while a blank first name gives just "L".
                        string empName = emp.LastName + (emp.FirstName.Trim() != "" && emp.LastName.Trim() != "" ? ", " : "") + emp.FirstName;

                        // A newServ of "-1" means no service change was chosen on the device; any
                        // other value is written to the call first.
                        if (newServ != "-1")
                        {
                            #region Select by Bin

                            #region Update RM03
                            db_Company.ExecuteSqlNonQuery("UPDATE RM03 SET RM03_SERV=" + ToSqlNumberOrNull(newServ) + " WHERE RM03_LOGID=" + logid);
                            #endregion
                            #region Log Serv Change
                            // Convert.ToInt32 throws for a non-integer newServ, but the UPDATE
                            // above has already been executed by then. The change is logged only
                            // when the value differs from the service read earlier.
                            if (Convert.ToInt32(newServ) != lastServ)
                            {
                                TxLog.WriteEventLog(TxLog.LogTypes.Call, empName + " changed service number from " + lastServ + " to " + newServ, Convert.ToInt32(logid));
                            }
                            #endregion

                            #endregion
                        }
                        // Set before the remaining writes; if anything after this throws, the
                        // catch block puts it back to false.
                        ret = true;

                        #region Call Info
                        // This read comes after the possible service update, so RM03_SERV here
                        // already holds newServ. CM12 is joined on the call's activity code to get
                        // its staged flag.
                        DataView dvInfo = db_Company.GetDataView(@" 
                            SELECT RM03_CUST, RM03_SITE, RM03_SERV, RM03_QTY, RM03_REFN, RM03_ACTV, RM03_SEQU, RM03_ACTV,
                                RM03_STORIG, RM03_STPREV, RM03_STNEXT, CM12_STAGED                                                                      
                            FROM RM03 
                            LEFT OUTER JOIN CM12 ON CM12_CODE=RM03_ACTV
                            WHERE RM03_LOGID = " + logid, "RM03");

                        // Each NULL column falls back to -1 for numbers or "" for text. A quantity
                        // of -1 then shows up as the "from" value in the qty-change log.
                        int cust = dvInfo[0]["RM03_CUST"] != System.DBNull.Value ? Convert.ToInt32(dvInfo[0]["RM03_CUST"]) : -1;
                        int site = dvInfo[0]["RM03_SITE"] != System.DBNull.Value ? Convert.ToInt32(dvInfo[0]["RM03_SITE"]) : -1;
                        int serv = dvInfo[0]["RM03_SERV"] != System.DBNull.Value ? Convert.ToInt32(dvInfo[0]["RM03_SERV"]) : -1;
                        double quantity = dvInfo[0]["RM03_QTY"] != System.DBNull.Value ? Convert.ToDouble(dvInfo[0]["RM03_QTY"]) : -1;
                        string oldActivity = dvInfo[0]["RM03_ACTV"] != System.DBNull.Value ? dvInfo[0]["RM03_ACTV"].ToString() : "";
                        string seq = dvInfo[0]["RM03_SEQU"] != System.DBNull.Value ? dvInfo[0]["RM03_SEQU"].ToString() : "";
                        // createCall and unassignType keep these defaults when cust is 0 or when
                        // no FL06 row exists for the activity.
                        bool createCall = false;
                        int unassignType = 0;
                        // Starts as the reported activity and is replaced only when an FL06 row is
                        // found.
                        string completeSecondaryActivity = activity;
                        // A cust of 0 skips the FL06 lookup, the follow-up call, the qty-change
                        // log and the CM05 adjustment, and gets the reduced completion update
                        // further down.
                        if (cust != 0)
                        {
                            // Looks up the reported activity among the FL06 rows whose interface
                            // is 'AN'; the quote doubling keeps an apostrophe inside the activity
                            // from ending the literal.
                            DataView dvDriverActivity = db_Company.GetDataView("SELECT * FROM FL06 WHERE FL06_INTERFACE='AN' AND FL06_CODE='" + activity.Replace("'", "''") + "'", "FL06");
                            if (dvDriverActivity != null && dvDriverActivity.Count > 0)
                            {
                                // Evaluates to true only when a non-empty stagedActivity was
                                // supplied; it later decides whether the original call keeps its
                                // activity.
                                createCall = (stagedActivity == null || stagedActivity == "" ? 0 : 1) == 1;
                                // FL06_UNASS selects the follow-up: 2 creates an assigned call, 1
                                // creates an unassigned call, and any other value creates none.
                                unassignType = Convert.ToInt32(dvDriverActivity[0]["FL06_UNASS"]);
                                // A NULL FL06_ACTV falls back to the call's stored activity rather
                                // than the reported one.
                                if (dvDriverActivity[0]["FL06_ACTV"] != System.DBNull.Value)
                                {
                                    completeSecondaryActivity = dvDriverActivity[0]["FL06_ACTV"].ToString();
                                }
                                else
                                {
                                    completeSecondaryActivity = oldActivity;
                                }
                            }
                        }
                        #endregion

                        #region RM03a
                        // Blank or non-numeric odometer texts become NULL; the time texts are
                        // quote-escaped and left to the database to convert.
                        string rm03a = "INSERT INTO RM03a (RM03a_LOGID, RM03a_STIM, RM03a_ETIM, RM03a_SODO, RM03a_EODO,\r\n" +
                                    @"                                    RM03A_DEPTIME, RM03A_RETTIME) VALUES(" + logid + ",'" + EscapeSqlText(startTime) + "','" + EscapeSqlText(endTime) + "'," + (startOdom == "" ? "NULL" : ToSqlNumberOrNull(startOdom)) + "," + (endOdom == "" ? "NULL" : ToSqlNumberOrNull(endOdom)) + @",NULL,NULL)";
                        db_Company.ExecuteSqlNonQuery(rm03a);
                        #endregion
                        #region LD01
                        // Delete-then-insert leaves exactly one LD01 row per logid, even when the
                        // call is finished more than once. A blank coordinate, or one equal to -1,
                        // is stored as null.
                        string ld01 = @"
                            delete from ld01 where ld01_logid=" + logid + @" 
                            INSERT INTO LD01(LD01_LOGID,LD01_STIM,LD01_SLAT,LD01_SLNG,LD01_ETIM,LD01_ELAT,LD01_ELNG) VALUES(" + logid + @",'" + EscapeSqlText(startTime) + @"'," + (startLat == "" || Convert.ToDouble(startLat) == -1 ? "null" : startLat) + @"," +
                                (startLong == "" || Convert.ToDouble(startLong) == -1 ? "null" : startLong) + @",'" + EscapeSqlText(endTime) + @"'," + (endLat == "" || Convert.ToDouble(endLat) == -1 ? "null" : endLat) + @"," +
                                (endLong == "" || Convert.ToDouble(endLong) == -1 ? "null" : endLong) + @") ";

                        // The CM05 position is overwritten only when an end latitude is present
                        // and not -1. The statement joins the same batch, so all of it goes out in
                        // one ExecuteSqlNonQuery.
                        if (endLat != "" && Convert.ToDouble(endLat) != -1)
                        {
                            ld01 += " update cm05 set cm05_latt=" + endLat + ", cm05_long=" + endLong + @" where cm05_cust=" + cust + " and cm05_site=" + site + " and cm05_serv=" + serv + " ";
                        }
                        db_Company.ExecuteSqlNonQuery(ld01);
                        #endregion

                        // The follow-up call is considered only for calls with a non-zero
                        // customer.
                        if (cust != 0)
                        {
                            #region Create another call
                            bool makeStagedCall = false;
                            bool makeAssignCall = false;
                            // The two flags are mutually exclusive because each comes from one
                            // value of unassignType.
                            if (unassignType == 2)
                            {
                                makeAssignCall = true;
                            }
                            else if (unassignType == 1)
                            {
                                makeStagedCall = true;
                            }
                            // A supplied stagedActivity forces a follow-up call even when FL06
                            // asks for none.
                            if (stagedActivity != "" || makeAssignCall || makeStagedCall)
                            {
                                #region select by bin and create call
                                // Chain pointers of the finished call, with -1 for NULL.
                                // GetStagedChain is later called with the storig value as text,
                                // "-1" included.
                                int currentCall_storig = dvInfo[0]["RM03_STORIG"] != System.DBNull.Value ? Convert.ToInt32(dvInfo[0]["RM03_STORIG"]) : -1;
                                int currentCall_stprev = dvInfo[0]["RM03_STPREV"] != System.DBNull.Value ? Convert.ToInt32(dvInfo[0]["RM03_STPREV"]) : -1;
                                int currentCall_stnext = dvInfo[0]["RM03_STNEXT"] != System.DBNull.Value ? Convert.ToInt32(dvInfo[0]["RM03_STNEXT"]) : -1;
                                bool callIsStaged = Convert.ToBoolean(dvInfo[0]["CM12_STAGED"]);

                                // Remains -1 unless one of the insert branches below succeeds; the
                                // chain update is gated on it.
                                int newCallLogid = -1;
                                    
                                // Get completed call
                                TxAssignedCall currentCall = new TxAssignedCall(Convert.ToInt32(logid), false);
                                // The new call copies customer, site, service, charge, priority,
                                // reference, time window and work-order text from the finished
                                // call. It is dated today and taken by the driver.
                                TxUnassignedCall newCall = new TxUnassignedCall();
                                // Activity precedence: the staged activity first, then the
                                // finished call's own activity when the secondary one is blank,
                                // otherwise the secondary activity.
                                if (stagedActivity != "")
                                {
                                    newCall.Activity = stagedActivity;
                                }
                                else if (completeSecondaryActivity == "")
                                {
                                    newCall.Activity = currentCall.Activity;
                                }
                                else
                                {
                                    newCall.Activity = completeSecondaryActivity;
                                }
                                // The call number comes from the "CALL_NUM" system counter.
                                newCall.CallNumber = getNextSystemCounter("CALL_NUM");
                                newCall.Charge = currentCall.Charge;
                                newCall.Cust = currentCall.Cust;
                                newCall.Date = DateTime.Today;
                                newCall.Priority = currentCall.Priority;
                                newCall.Reference = currentCall.Reference;
                                newCall.Serv = currentCall.Serv;
                                newCall.Site = currentCall.Site;
                                newCall.Time = DateTime.Now;
                                newCall.TimeTaken = DateTime.Now;
                                newCall.TimeTo = currentCall.TimeTo;
                                newCall.UserTaken = driver;
                                newCall.WorkOrderText = currentCall.WorkOrderText;

                                // Staged-activity path: the new call is saved as unassigned with
                                // the reported qty. Convert.ToDecimal throws on a non-numeric qty.
                                if (stagedActivity != "")
                                {
                                    newCall.Quantity = Convert.ToDecimal(qty);                                    
                                    // SaveNewCallSQL returns SQL whose first result cell is the
                                    // new logid, which is why the text is run through GetDataView
                                    // rather than as a non-query.
                                    string callInsert = newCall.SaveNewCallSQL(MelveZo.User.strUserId, true);
                                    DataView dvCallInsert = db_Company.GetDataView(callInsert, "A");
                                    newCallLogid = int.Parse(dvCallInsert[0][0].ToString());

                                    // The log text uses the finished call's activity description,
                                    // not the new call's.
                                    TxActivityType at = new TxActivityType(currentCall.Activity);
                                    TxLog.WriteEventLog(TxLog.LogTypes.Call, "An unassigned call was added by " + emp.FirstName +
                                        " " + emp.LastName + ", route: " + route + " " +
                                        currentCall.Date.ToShortDateString() + ", activity: " +
                                        at.Description, currentCall.Cust, currentCall.Site,
                                        currentCall.Serv, newCallLogid, MelveZo.User.strUserId);

                                }
                                else if (makeAssignCall || makeStagedCall)
                                {
                                    // Assigned path: the unassigned template is turned into a call
                                    // on this route, and its logid is known only after the insert.
                                    if (makeAssignCall)
                                    {
                                        newCall.Quantity = Convert.ToDecimal(qty);

                                        TxAssignedCall newAsCall = AssignNewCall(newCall, Convert.ToInt32(route));

                                        string assignInsert = newAsCall.SaveNewCallSQL(MelveZo.User.strUserId, true);
                                        DataView dvAssignInsert = db_Company.GetDataView(assignInsert, "AA");
                                        newCallLogid = int.Parse(dvAssignInsert[0][0].ToString());
                                        // LogID is filled from the insert result because the
                                        // object was built before the row existed.
                                        newAsCall.LogID = newCallLogid;

                                        // Queues the new call for the truck in TA01: any TA01 row
                                        // for the same date, route, truck and logid is removed
                                        // first, so a repeat leaves one 'A' row, stamped with the
                                        // current time as "MM/dd/yyyy hh:mm tt".
                                        string insertMelteren = @"  declare @DATE smalldatetime set @DATE='" + EscapeSqlText(routeDate) + @"'
                                                declare @TRUCK int set @TRUCK=" + ToSqlNumberOrNull(truck) + @"
                                                declare @ROUTE int set @ROUTE=" + route + @"
                                                declare @LOGID int set @LOGID=" + newCallLogid + @"

                                                DELETE FROM TA01 WHERE TA01_DATE=@DATE AND TA01_ROUTE=@ROUTE AND TA01_TRUK=@TRUCK AND TA01_LOGID=@LOGID

                                                INSERT INTO TA01 (TA01_TRUK,TA01_DATE,TA01_ACTION,TA01_ROUTE,TA01_LOGID,TA01_TIMESTAMP) VALUES (@TRUCK, @DATE, 'A', @ROUTE, @LOGID,'" + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt") + @"')";
                                        db_Company.ExecuteSqlNonQuery(insertMelteren);

                                        // Unlike the unassigned branches, this log uses the new
                                        // assigned call's own activity and date.
                                        TxActivityType at = new TxActivityType(newAsCall.Activity);
                                        TxLog.WriteEventLog(TxLog.LogTypes.Call, "An Assigned call was added by " + emp.FirstName +
                                            " " + emp.LastName + ", route: " + route + " " +
                                            newAsCall.Date.ToShortDateString() + ", activity: " +
                                            at.Description, newAsCall.Cust, newAsCall.Site,
                                            newAsCall.Serv, newCallLogid, MelveZo.User.strUserId);
                                    }
                                    else if (makeStagedCall)
                                    {
                                        // Same insert and log as the staged-activity path, reached
                                        // when FL06_UNASS is 1 without a staged activity.
                                        newCall.Quantity = Convert.ToDecimal(qty);
                                        string callInsert = newCall.SaveNewCallSQL(MelveZo.User.strUserId, true);
                                        DataView dvCallInsert = db_Company.GetDataView(callInsert, "A");
                                        newCallLogid = int.Parse(dvCallInsert[0][0].ToString());

                                        TxActivityType at = new TxActivityType(currentCall.Activity);
                                        TxLog.WriteEventLog(TxLog.LogTypes.Call, "An unassigned call was added by " + emp.FirstName +
                                            " " + emp.LastName + ", route: " + route + " " +
                                            currentCall.Date.ToShortDateString() + ", activity: " +
                                            at.Description, currentCall.Cust, currentCall.Site,
                                            currentCall.Serv, newCallLogid, MelveZo.User.strUserId);
                                    }
                                }
                                #endregion



                                #region Modify Staged Call Chain
                                // Chain links are written only when a new call row was created.
                                if (newCallLogid != -1)
                                {
                                    // A null result means the finished call belongs to no chain;
                                    // the branches below treat that as "start a new one".
                                    List<StagedCall> chainCalls = GetStagedChain(currentCall_storig.ToString());
                                    // Both tests use activity codes: the first on the activity the
                                    // driver reported, the second on the secondary activity chosen
                                    // above.
                                    bool isOldActivityStaged = IsActivityStaged(activity);
                                    bool isNewActivityStaged = IsActivityStaged(completeSecondaryActivity);

                                    // With a staged activity the new call is always linked,
                                    // whether or not either activity is flagged as staged.
                                    if (stagedActivity != "")
                                    {
                                        #region stage by next staged, or storig
                                        // The tail is the member with no stnext. For example, with
                                        // chain 100→101 and new call 205, 101 gets stnext 205, and
                                        // 205 is written to RM03U with stprev 101 and storig 100.
                                        // If no member lacks stnext, nothing is linked.
                                        if (chainCalls != null) // chainCalls != null, new staged activity will just append to last call
                                        {
                                            StagedCall topLevelCallInChain = chainCalls.Find(x => !x.stnext.HasValue);
                                            if (topLevelCallInChain != null)
                                            {
                                                topLevelCallInChain.stnext = newCallLogid; // this could update the "original" call as well
                                                UpdateStagedCall(topLevelCallInChain);

                                                StagedCall newStagedCall = new StagedCall();
                                                newStagedCall.table = "RM03U";
                                                newStagedCall.logid = newCallLogid;
                                                newStagedCall.storig = topLevelCallInChain.storig;
                                                newStagedCall.stprev = topLevelCallInChain.logid;

                                                UpdateStagedCall(newStagedCall);
                                            }
                                        }
                                        else // chainCalls == null, staged activity is next to be completed after original
                                        {
                                            // Starts a chain with the finished call as origin: its
                                            // storig is its own logid and its stnext is the new
                                            // call. The new RM03U row points back to it through
                                            // both storig and stprev.
                                            StagedCall origLogid = new StagedCall();
                                            origLogid.table = "RM03";
                                            origLogid.logid = Convert.ToInt32(logid);
                                            origLogid.storig = origLogid.logid;
                                            origLogid.stnext = newCallLogid;

                                            UpdateStagedCall(origLogid);
                                            StagedCall newStagedCall = new StagedCall();
                                            newStagedCall.table = "RM03U";
                                            newStagedCall.logid = newCallLogid;
                                            newStagedCall.storig = origLogid.storig;
                                            newStagedCall.stprev = newStagedCall.storig;

                                            UpdateStagedCall(newStagedCall);
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        #region normal call insertion, new activity or new staged activity
                                        // Picks the table for the new call's chain row: RM03 when
                                        // assigned, RM03U when unassigned.
                                        string newCallTable = "";
                                        
                                        if (makeAssignCall)
                                        {
                                            newCallTable = "RM03";
                                        }
                                        else if (makeStagedCall)
                                        {
                                            newCallTable = "RM03U";
                                        }
                                        
                                        // A new call whose activity is not staged is left outside
                                        // any chain.
                                        if (isNewActivityStaged)
                                        {
                                            // When both activities are staged, the new call is
                                            // appended at the chain's tail. If GetStagedChain
                                            // returned null or no tail exists, no link is written
                                            // at all.
                                            if (isOldActivityStaged) // previous was staged, so the chain is continued
                                            {
                                                #region stage by next staged
                                                if (chainCalls != null) // chainCalls != null, new staged activity will just append to last call
                                                {
                                                    StagedCall topLevelCallInChain = chainCalls.Find(x => !x.stnext.HasValue);
                                                    if (topLevelCallInChain != null)
                                                    {
                                                        topLevelCallInChain.stnext = newCallLogid; // this could update the "original" call as well
                                                        UpdateStagedCall(topLevelCallInChain);

                                                        StagedCall newStagedCall = new StagedCall();
                                                        newStagedCall.table = newCallTable;
                                                        newStagedCall.logid = newCallLogid;
                                                        newStagedCall.stprev = topLevelCallInChain.logid;
                                                        newStagedCall.storig = topLevelCallInChain.storig;

                                                        UpdateStagedCall(newStagedCall);
                                                    }
                                                }
                                                #endregion
                                            }
                                            else // previous was not staged, the original call starts a new chain
                                            {
                                                // Same shape as the staged-activity start above,
                                                // except that the new call's row goes to the table
                                                // chosen by call type.
                                                StagedCall origLogid = new StagedCall();
                                                origLogid.table = "RM03";
                                                origLogid.logid = Convert.ToInt32(logid);
                                                origLogid.storig = origLogid.logid;
                                                origLogid.stnext = newCallLogid;

                                                UpdateStagedCall(origLogid);
                                                StagedCall newStagedCall = new StagedCall();
                                                newStagedCall.table = newCallTable;
                                                newStagedCall.logid = newCallLogid;
                                                newStagedCall.storig = origLogid.logid;
                                                newStagedCall.stprev = origLogid.logid;
                                                UpdateStagedCall(newStagedCall);
                                            }
                                        }
                                        #endregion
                                    }
                                }
                                #endregion
                            }
                            #endregion
                        }

                        #region Complete Call
                        // Exactly one of the UPDATE texts below is chosen, and every variant
                        // clears RM03_PROG and records the finish time and driver.
                        string sqlComplete = "";
                        if (cust == 0)
                        {
                            #region Complete Secondary Call
                            // Calls with cust 0 keep their quantity and activity; only the finish
                            // time, finishing driver and progress are written.
                            sqlComplete = "UPDATE RM03 SET RM03_TFIN='" + EscapeSqlText(endTime) + "', RM03_UFIN='" + driver + "',RM03_PROG=NULL WHERE RM03_LOGID=" + logid;
                            #endregion
                        }
                        else
                        {
                            // The activity is unchanged, so qty is written; a non-numeric qty is
                            // written as NULL.
                            if (activity == oldActivity)
                            {
                                #region Complete Call, Same Activity
                                sqlComplete = "UPDATE RM03 SET RM03_TFIN = '" + EscapeSqlText(endTime) + "', RM03_UFIN = '" + driver + "', RM03_PROG = NULL, RM03_QTY = " + ToSqlNumberOrNull(qty) + ",RM03_ACTV='" + activity.Replace("'", "''") + "' WHERE RM03_LOGID = " + logid;
                                #endregion
                            }
                            else
                            {
                                // The driver's activity replaces the stored one, and the change is
                                // logged first with both values.
                                if (!createCall)
                                {
                                    #region Complete Call, New Activity

                                    TxLog.WriteEventLog(TxLog.LogTypes.Call, empName + " changed activity from '" + oldActivity.Replace("'", "''") + "' to '" + activity.Replace("'", "''") + "'", Convert.ToInt32(logid));

                                    sqlComplete = "UPDATE RM03 SET RM03_TFIN='" + EscapeSqlText(endTime) + "',RM03_UFIN='" + driver + "',RM03_PROG=NULL,RM03_QTY=" + ToSqlNumberOrNull(qty) + ",RM03_ACTV='" + activity.Replace("'", "''") + "' WHERE RM03_LOGID=" + logid;
                                    #endregion
                                }
                                else
                                {
                                    #region Complete Call, New Activity, was Create a call
                                    // With a staged activity, the original activity is kept and
                                    // only the finish fields and qty are written.
                                    sqlComplete = "UPDATE RM03 SET RM03_TFIN='" + EscapeSqlText(endTime) + "',RM03_UFIN='" + driver + "',RM03_PROG=NULL,RM03_QTY=" + ToSqlNumberOrNull(qty) + " WHERE RM03_LOGID=" + logid;
                                    #endregion
                                }
                            }
                        }
                        db_Company.ExecuteSqlNonQuery(sqlComplete);
                        #endregion

                        // Logged for every matched call, including those with cust 0.
                        TxLog.WriteEventLog(TxLog.LogTypes.Call, "Call has been finished by driver " + empName + " at " + endTime, Convert.ToInt32(logid));

                        if (quantity != Convert.ToDouble(qty) && cust != 0)
                        {
                            #region Log Qty Change
                            TxLog.WriteEventLog(TxLog.LogTypes.Call, empName + " changed qty from " + quantity + " to " + qty, Convert.ToInt32(logid));
                            #endregion
                        }

                        // Adjust the CM05 container totals even if there was no Call Qty change
                        if (Convert.ToInt32(doCM05Adjustment) == 1 && cust != 0)
                        {
                            // A negative device count is clamped to zero, so a binsOnSite of "-2"
                            // stores 0.
                            int cm05Qty = Convert.ToInt32(binsOnSite);
                            if (cm05Qty < 0)
                            {
                                cm05Qty = 0;
                            }
                            // The previous total is read only for the log entry, with a NULL or
                            // missing row reading as 0.
                            object oldCM05Qty = db_Company.ExecuteScalar("SELECT CM05_QTY FROM CM05 WHERE CM05_CUST=" + cust.ToString() + " AND CM05_SITE=" + site.ToString() + " AND CM05_SERV=" + serv.ToString());
                            double parsedOldCM05Qty = 0;
                            if (oldCM05Qty != null && oldCM05Qty != DBNull.Value)
                            {
                                parsedOldCM05Qty = Convert.ToDouble(oldCM05Qty);
                            }

                            // The count replaces the stored total rather than adding to it.
                            string cm05Insert = "UPDATE CM05 SET CM05_QTY=" + cm05Qty.ToString() + " WHERE CM05_CUST=" + cust.ToString() + " AND CM05_SITE=" + site.ToString() + " AND CM05_SERV=" + serv.ToString();
                            db_Company.ExecuteSqlNonQuery(cm05Insert);

                            TxLog.WriteEventLog(TxLog.LogTypes.Container, "Service quantity changed from " + parsedOldCM05Qty.ToString() + " to " + cm05Qty.ToString() + " by " + emp.FirstName + " " + emp.LastName, cust, site, serv, parsedOldCM05Qty.ToString(), cm05Qty.ToString(), MelveZo.User.strUserId);
                        }
                        // Runs only when the service actually changed: the scheduled call row is
                        // moved to the new service, and disposal tickets filed under the old
                        // service are rebuilt.
                        if (newServ != "-1" && Convert.ToInt32(newServ) != lastServ)
                        {
                            // Update Schedule if select by and changed svc
                            db_Company.ExecuteSqlNonQuery("UPDATE SC01 SET SC01_SERV=" + newServ + " WHERE SC01_SCHEDULEDCALL=" + logid);


                            #region Update Disposal Ticket
                            // Finds this stop's tickets for the route date, route and sequence
                            // under the old service. Ordering by date and number puts each
                            // ticket's rows next to each other, which the grouping loop needs.
                            DataView dvDisposal = db_Company.GetDataView(@"select * from lm02 WHERE LM02_RDATE='" + EscapeSqlText(routeDate) + @"' AND LM02_ROUT=" + ToSqlNumberOrNull(route) + " and lm02_seq1=" + seq + " and lm02_cust=" + cust + " and lm02_site=" + site + " and lm02_serv=" + lastServ + " ORDER BY lm02_dste, lm02_numb", "LM02");

                            if (dvDisposal != null && dvDisposal.Count > 0)
                            {
                                // These hold the ticket being gathered: its key, its header times,
                                // and one material entry per row.
                                string disNum = "";
                                string disDate = "";
                                string timeIn = "";
                                string timeOut = "";
                                string routeDateParam = "";
                                string timeSubmitted = "";
                                List<string> param = new List<string>();
                                foreach (DataRowView drv in dvDisposal)
                                {
                                    // A change of date or number marks the start of a new ticket,
                                    // so the ticket gathered so far is flushed first.
                                    if (drv["LM02_DSTE"].ToString() != disDate || drv["LM02_NUMB"].ToString() != disNum)
                                    {
                                        #region Save Ticket
                                        // Nothing is flushed on the first row, because the key is
                                        // still empty. A flushed ticket's rows are deleted and
                                        // then saved again through WS_SAVEDISPOSAL, which receives
                                        // this call's logid.
                                        if (disNum != "" && disDate != "")
                                        {
                                            db_Company.ExecuteSqlNonQuery("DELETE FROM LM02 WHERE LM02_DSTE='" + disDate.Replace("'", "''") + "' AND Lm02_NUMB='" + disNum.Replace("'", "''") + "'");

                                            string ret2 = WS_SAVEDISPOSAL(disNum, disDate, logid, timeIn, timeOut, routeDateParam, timeSubmitted, route, param.ToArray(), companyCode, "");
                                            // A result of "0" is treated as a failed save and
                                            // logged with the call inputs; processing still
                                            // continues with the next ticket.
                                            if (ret2 == "0")
                                            {
                                                Hashtable t = new Hashtable();
                                                t.Add("logid", logid);
                                                t.Add("route", route);
                                                t.Add("truck", truck);
                                                t.Add("startOdom", startOdom);
                                                t.Add("endOdom", endOdom);
                                                t.Add("driver", driver);
                                                t.Add("routeDate", routeDate);
                                                t.Add("qty", qty);
                                                t.Add("activity", activity);
                                                t.Add("startTime", startTime);
                                                t.Add("endTime", endTime);
                                                t.Add("companyCode", companyCode);
                                                t.Add("doCM05Adjustment", doCM05Adjustment);
                                                t.Add("binsOnSite", binsOnSite);
                                                t.Add("newServ", newServ);
                                                Log("Could not modify disposal ticket " + disNum + " while completing call " + seq + " on route " + route + " logid:" + logid, "WS_FINISHCALL", t);
                                            }
                                        }
                                        #endregion

                                        // Header values come from the first row of each ticket.
                                        // Times are reformatted as "yyyy-MM-dd hh:mm tt" and the
                                        // route date as "yyyy-MM-dd", and a missing time in or out
                                        // becomes "".
                                        disNum = drv["LM02_NUMB"].ToString();
                                        disDate = drv["LM02_DSTE"].ToString();
                                        timeIn = (drv["LM02_TIN"] != null && drv["LM02_TIN"] != System.DBNull.Value ? Convert.ToDateTime(drv["LM02_TIN"]).ToString("yyyy-MM-dd hh:mm tt") : "");
                                        timeOut = (drv["LM02_TOUT"] != null && drv["LM02_TOUT"] != System.DBNull.Value ? Convert.ToDateTime(drv["LM02_TOUT"]).ToString("yyyy-MM-dd hh:mm tt") : "");
                                        routeDateParam = Convert.ToDateTime(drv["LM02_RDATE"]).ToString("yyyy-MM-dd");
                                        timeSubmitted = Convert.ToDateTime(drv["LM02_DATE"]).ToString("yyyy-MM-dd hh:mm tt");
                                        param.Clear();
                                    }

                                    // Each row adds one "material~quantity~unit" entry; for
                                    // example, material "X", quantity "2" and unit "YD" give
                                    // "X~2~YD".
                                    param.Add(drv["LM02_MATL"].ToString() + "~" + drv["LM02_DQTY"].ToString() + "~" + drv["LM02_DUOM"].ToString());
                                }

                                // The loop flushes only on a key change, so the last ticket is
                                // deleted and saved here after the loop ends.
                                db_Company.ExecuteSqlNonQuery("DELETE FROM LM02 WHERE LM02_DSTE='" + disDate.Replace("'", "''") + "' AND Lm02_NUMB='" + disNum.Replace("'", "''") + "'");
                                string ret3 = WS_SAVEDISPOSAL(disNum, disDate, logid, timeIn, timeOut, routeDateParam, timeSubmitted, route, param.ToArray(), companyCode, "");
                                if (ret3 == "0")
                                {
                                    Hashtable t = new Hashtable();
                                    t.Add("logid", logid);
                                    t.Add("route", route);
                                    t.Add("truck", truck);
                                    t.Add("startOdom", startOdom);
                                    t.Add("endOdom", endOdom);
                                    t.Add("driver", driver);
                                    t.Add("routeDate", routeDate);
                                    t.Add("qty", qty);
                                    t.Add("activity", activity);
                                    t.Add("startTime", startTime);
                                    t.Add("endTime", endTime);
                                    t.Add("companyCode", companyCode);
                                    t.Add("doCM05Adjustment", doCM05Adjustment);
                                    t.Add("binsOnSite", binsOnSite);
                                    t.Add("newServ", newServ);
                                    Log("Could not modify disposal ticket " + disNum + " while completing call " + seq + " on route " + route + " logid:" + logid, "WS_FINISHCALL", t);
                                }
                            }
                            #endregion
                        }
                        // Reached only when every step above completed without throwing.
                        ret = true;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from parsing, SQL or the saves ends here; the inputs are
                    // logged, excluding the coordinates and stagedActivity, and false is returned.
                    ret = false;
                    Hashtable t = new Hashtable();
                    t.Add("logid", logid);
                    t.Add("route", route);
                    t.Add("truck", truck);
                    t.Add("startOdom", startOdom);
                    t.Add("endOdom", endOdom);
                    t.Add("driver", driver);
                    t.Add("routeDate", routeDate);
                    t.Add("qty", qty);
                    t.Add("activity", activity);
                    t.Add("startTime", startTime);
                    t.Add("endTime", endTime);
                    t.Add("companyCode", companyCode);
                    t.Add("doCM05Adjustment", doCM05Adjustment);
                    t.Add("binsOnSite", binsOnSite);
                    t.Add("newServ", newServ);
                    Log(ex.ToString(), "WS_FINISHCALL", t);
                }
            }
            else
            {
                // Reached when IsAuthorized rejects the company code; no parameters are logged.
                Log("Invalid Authorization key or no company code.", "WS_FINISHCALL", null);
            }

            return ret;

        }

        /// <summary>
        /// Doubles every single quote so the text can sit inside a SQL '...' literal; for example,
        /// it's becomes it''s. A null input returns null, which string concatenation treats as
        /// empty.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the trimmed input when it parses as a finite number under invariant culture
        /// (sign, decimal point, exponent, surrounding spaces), otherwise "NULL". For example, "
        /// 12.5 " gives "12.5" and "1e3" stays "1e3". "1,000", "abc", "" and "NaN" all give "NULL".
        /// </summary>
        private static string ToSqlNumberOrNull(string value)
        {
            double number;
            if (value != null && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                && !double.IsNaN(number) && !double.IsInfinity(number))
            {
                return value.Trim();
            }
            return "NULL";
        }
    }
}
