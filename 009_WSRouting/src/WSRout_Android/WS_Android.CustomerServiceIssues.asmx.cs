/*
 * Records a customer service issue against an existing route call through SOAP web methods, and
 * provides helpers that read and rewrite staged-call chains. Each web method checks authorization
 * and normalizes its inputs. It then calls InitalizeCompDB, takes a number from the SERVCALL
 * counter and reads the call joined to its customer. Finally it builds a driver note and sends one
 * batch that inserts an SC01 issue row and an SC02 system note. The two web methods differ in
 * where the issue type and urgency come from: the caller's type with AN06, or the AN01 keys
 * CS_TYPE and CS_URGENCY. The staged-call helpers use the same db_Company connection:
 * GetStagedChain loads all RM03, SM01 and RM03U rows sharing one original logid and orders them by
 * their links, and UpdateStagedCall writes one call's links back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Xml.Schema;
using TxWebService;
using TxWebService.TxWebBase;
namespace WSRouting.WSRout_Android
{
        public partial class WS_Android : TxWebBase
        {
            /// <summary>
            /// Returns the CM12_STAGED flag for an activity code, or false when no CM12 row matches
            /// or the column is DBNull. A stored 1 or "True" becomes true through
            /// Convert.ToBoolean.
            /// </summary>
            bool IsActivityStaged(string activity)
            {
                bool returnValue = false;
                // Single quotes in the code are doubled so that a code such as O'Neil stays inside
                // the SQL string literal.
                object oStaged = base.db_Company.ExecuteScalar("SELECT CM12_STAGED FROM CM12 WHERE CM12_CODE='" + activity.Replace("'", "''") + "'");
                if (oStaged != null && oStaged != System.DBNull.Value)
                    returnValue = Convert.ToBoolean(oStaged);
                return returnValue;
            }

            /// <summary>
            /// Writes a call's original, previous and next logids back to the row in its own table.
            /// The row is matched by the call's logid.
            /// </summary>
            void UpdateStagedCall(StagedCall call)
            {
                string table = call.table;
                // Column names are built from the table prefix, so table "SM01" gives SM01_STORIG,
                // SM01_STPREV, SM01_STNEXT and SM01_LOGID. storig must have a value, or .Value
                // throws InvalidOperationException. Empty prev/next links are written as SQL null.
                base.db_Company.ExecuteSqlNonQuery("UPDATE " + table + " SET " + table + "_STORIG=" + call.storig.Value + ", " + table + "_STPREV=" + (call.stprev.HasValue ? call.stprev.Value.ToString() : "null") + ", " + table + "_STNEXT=" + (call.stnext.HasValue ? call.stnext.Value.ToString() : "null") + " WHERE " + table + "_LOGID=" + call.logid);
            }

            /// <summary>
            /// Returns every staged call sharing one original logid, ordered from the head of the
            /// chain along its next links. It returns null rather than an empty list when no rows
            /// match.
            /// </summary>
            List<StagedCall> GetStagedChain(string origLogid)
            {
                List<StagedCall> chainedCalls = new List<StagedCall>();
                // long.Parse both normalizes the id ("0042" becomes "42") and throws
                // FormatException or OverflowException for anything not numeric.
                origLogid = long.Parse(origLogid).ToString();
                // The three tables are unioned under common aliases so one loop can read them all.
                // TABLENAME records where each row came from, which UpdateStagedCall later uses as
                // its column prefix.
                DataView dv = base.db_Company.GetDataView(@"
                SELECT 'RM03' as TABLENAME, RM03_STORIG as STORIG, RM03_STPREV as STPREV, RM03_STNEXT as STNEXT, RM03_LOGID as ID FROM RM03 WHERE RM03_STORIG=" + origLogid + @"
                UNION ALL
                SELECT 'SM01' as TABLENAME, SM01_STORIG as STORIG, SM01_STPREV as STPREV, SM01_STNEXT as STNEXT, SM01_LOGID as ID FROM SM01 WHERE SM01_STORIG=" + origLogid + @"
                UNION all
                SELECT 'RM03U' as TABLENAME, RM03U_STORIG as STORIG, RM03U_STPREV as STPREV, RM03U_STNEXT as STNEXT, RM03U_LOGID AS ID FROM RM03U WHERE RM03U_STORIG=" + origLogid, "STAGED"
                );
                foreach (DataRowView row in dv)
                {
                    StagedCall call = new StagedCall();
                    call.logid = Convert.ToInt32(row["ID"]);
                    call.table = row["TABLENAME"].ToString();
                    // Unboxing with (int?) needs the column to come back as a boxed int; a long or
                    // decimal value would throw InvalidCastException.
                    call.storig = row["STORIG"] == System.DBNull.Value ? (int?)null : (int?)row["STORIG"];
                    call.stnext = row["STNEXT"] == System.DBNull.Value ? (int?)null : (int?)row["STNEXT"];
                    call.stprev = row["STPREV"] == System.DBNull.Value ? (int?)null : (int?)row["STPREV"];
                    chainedCalls.Add(call);
                }

                if (chainedCalls.Count > 0)
                {
                    List<StagedCall> orderedCalls = new List<StagedCall>();
                    // The head is the first call without a previous link. If several calls lack
                    // one, only the first found starts the chain.
                    orderedCalls.Add(chainedCalls.Find(call => !call.stprev.HasValue));
                    StagedCall nextCall = chainedCalls.Find(call => call.logid == orderedCalls[0].stnext);
                    // Example: rows 10 (prev null, next 12), 12 (prev 10, next 15) and 15 (prev
                    // 12, next null) are ordered 10, 12, 15. The loop stops when no logid equals
                    // the current call's stnext, including when stnext is null.
                    while (nextCall != null)
                    {
                        orderedCalls.Add(nextCall);
                        nextCall = chainedCalls.Find(call => call.logid == nextCall.stnext);
                    }

                    // Calls not reachable from the head through next links are left out of the
                    // returned list.
                    return orderedCalls;
                }

                return null;
            }

            /// <summary>
            /// Creates an SC01 issue for the given call and returns the new issue number taken from
            /// the SERVCALL counter. It returns -1 on failed authorization, missing call or
            /// customer, a failed insert or any exception.
            /// </summary>
            [SoapHeader("token", Direction = SoapHeaderDirection.In),
            WebMethod(MessageName = "WS_SAVECUSTOMERSERVICEISSUE", Description = "\r\n        <summary>Saves a customer service issue for the given call.</summary>\r\n        <param name='logid'>Logid of the call the customer service issue was created for.</param>\r\n        <param name='currentTime'>Time the issue was created [yyyy-MM-dd hh:mm tt]</param>\r\n        <param name='driver'>Driver number</param>\r\n        <param name='customerServiceIssueType'>Customer service issue type.</param>\r\n        <param name='subject'>Subject of the CS Issue</param>\r\n        <param name='details'>Details for the CS Issue</param>\r\n        <param name='companyCode'>2 character company code</param>\r\n        <returns>True on success</returns>")]
            public int WS_SAVECUSTOMERSERVICEISSUE(string logid, string currentTime, string driver, string customerServiceIssueType, string subject, string details, string companyCode)
            {
                int result = -1;

                // When authorization fails, nothing is read or written; the failure is logged and
                // -1 is returned.
                if (IsAuthorized(companyCode))
                {
                    try
                    {
                        // Dots are removed, so "10:15 a.m." becomes "10:15 am", and quotes are
                        // doubled because the time is embedded as a SQL literal twice below.
                        currentTime = currentTime.Replace(".", "").Replace("'", "''");
                        // A non-numeric logid or driver throws here and is handled by the catch
                        // block, which logs and returns -1.
                        logid = long.Parse(logid).ToString();
                        driver = long.Parse(driver).ToString();
                        // The company database is initialized before the counter and every
                        // db_Company query that follows.
                        base.InitalizeCompDB(companyCode);
                        string sqlQuery = "";
                        string num = getNextSystemCounter("SERVCALL").ToString();
                        // Only the first row of the call joined to its customer is used below; an
                        // empty result means the call or its customer was not found.
                        DataView rm03 = base.db_Company.GetDataView("SELECT * FROM RM03 INNER JOIN CM03 ON CM03_CUST=RM03_CUST WHERE RM03_LOGID=" + logid, "RM03");

                        // Builds a short driver name from the first name and the last-name
                        // initial, so "John" and "Smith" give "John S". It stays empty when the
                        // driver number has no RM04 row.
                        object oTemp = base.db_Company.ExecuteScalar("SELECT RM04_FNAM + ' ' + substring(rm04_lnam,1,1) FROM RM04 WHERE RM04_NUMB=" + driver);
                        string driverName = "";
                        if (oTemp != null && oTemp != DBNull.Value)
                            driverName = oTemp.ToString();

                        //get urgency
                        oTemp = base.db_Company.ExecuteScalar("SELECT AN06_URGENCY FROM AN06 WHERE AN06_CSTYPE='" + customerServiceIssueType.Replace("'", "''") + "'");
                        // Urgency holds SQL text: the unquoted word null when AN06 has no value,
                        // otherwise a quoted and escaped literal ready to drop into the VALUES
                        // list.
                        string urgency = "null";
                        if (oTemp != null && oTemp != DBNull.Value && oTemp.ToString() != "")
                            urgency = "'" + oTemp.ToString().Replace("'", "''") + "'";

                        if (rm03 != null && rm03.Count > 00)
                        {
                            string driverNotes = "";
                            
                            // A line break is added only when details has non-blank text, so "Gate
                            // locked" from driver "John S" becomes "Gate locked\r\nDriver John S
                            // using Android.". Blank details stay as they are, untrimmed.
                            if (details.Trim() != "")
                                details += "\r\n";
                            driverNotes = "'" + details.Replace("'", "''") + "Driver " + driverName.Replace("'", "''") + " using Android.'";

                            // Values follow the column list in order. The customer name goes to
                            // SC01_MISC, the time to SC01_DREC, the driver note to SC01_PROB and
                            // the subject to SC01_CMNT. The call's RM03_DATE, formatted by the
                            // current culture's short date, fills both SC01_SDTE and SC01_RDTE,
                            // and the call logid goes to SC01_SCHEDULEDCALL.
                            sqlQuery += " INSERT INTO SC01(SC01_CALL,SC01_CUST,SC01_SITE,SC01_SERV,SC01_MISC,SC01_DREC,SC01_PROB,SC01_TYPE,SC01_ROUT,SC01_SDTE,SC01_PHON,\r\n                        SC01_CMNT,SC01_UREC,SC01_RDTE,SC01_SCHEDULEDCALL, SC01_URGN,SC01_DRIV) \r\n                            VALUES (" + num + "," + rm03[0]["RM03_CUST"].ToString() + "," + rm03[0]["RM03_SITE"].ToString() + "," + rm03[0]["RM03_SERV"].ToString() + ",'" + rm03[0]["CM03_NAME"].ToString().Replace("'", "''") + "','" + currentTime + "'," + driverNotes + ",'"
                            + customerServiceIssueType.Replace("'", "''") + "'," + rm03[0]["RM03_ROUT"].ToString() + ",'" + Convert.ToDateTime(rm03[0]["RM03_DATE"]).ToShortDateString() + "',"
                            + (rm03[0]["CM03_PHON"] == DBNull.Value ? "null" : "'" + rm03[0]["CM03_PHON"].ToString().Replace("'", "''") + "'") + ",'" + subject.Replace("'", "''") + "','" + MelveZo.User.strUserId.Replace("'", "''") + "','"
                            + Convert.ToDateTime(rm03[0]["RM03_DATE"]).ToShortDateString() + "'," + logid + "," + urgency + "," + driver + ")";

                            // The SC02 system note uses the same issue number, so both inserts run
                            // as one batch after the SC01 row.
                            sqlQuery += " INSERT INTO SC02(SC02_CALL,SC02_DATE,SC02_USER,SC02_TEXT,SC02_SYSNOTE) VALUES (" + num + ",'" + currentTime + "','" + MelveZo.User.strUserId.Replace("'", "''") + "','The customer issue was created.',1) ";
                            // The issue number is returned only if the batch reports at least one
                            // affected row; otherwise result stays -1.
                            if (base.db_Company.ExecuteSqlNonQuery(sqlQuery) > 0)
                                result = Convert.ToInt32(num);
                        }
                        else
                        {
                            // The inputs are kept for the log entry; logid and driver are already
                            // normalized at this point.
                            Hashtable ht = new Hashtable();
                            ht.Add("logid", logid);
                            ht.Add("currentTime", currentTime);
                            ht.Add("driver", driver);
                            ht.Add("customerServiceIssueType", customerServiceIssueType);
                            ht.Add("subject", subject);
                            ht.Add("details", details);
                            ht.Add("companyCode", companyCode);

                            Log("Couldn't find Customer for call " + logid, "WS_SAVECUSTOMERSERVICEISSUE", ht);
                            result = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Values are logged as they stood when the exception occurred, so a logid
                        // that failed to parse appears in its original form.
                        Hashtable ht = new Hashtable();
                        ht.Add("logid", logid);
                        ht.Add("currentTime", currentTime);
                        ht.Add("driver", driver);
                        ht.Add("customerServiceIssueType", customerServiceIssueType);
                        ht.Add("subject", subject);
                        ht.Add("details", details);
                        ht.Add("companyCode", companyCode);

                        Log(ex.ToString(), "WS_SAVECUSTOMERSERVICEISSUE", ht);
                        result = -1;
                    }
                }
                else
                {
                    // Logged with no parameter table, and result stays at its initial -1.
                    Log("Invalid Authorization key or no company code.", "WS_SAVECUSTOMERSERVICEISSUE", null);
                }

                return result;
            }

            /// <summary>
            /// Works like WS_SAVECUSTOMERSERVICEISSUE, but the issue type and urgency come from the
            /// AN01 settings instead of the caller. It returns the new issue number or -1.
            /// </summary>
            [SoapHeader("token", Direction = SoapHeaderDirection.In),
            WebMethod(MessageName = "WS_SAVECUSTOMERSERVICEISSUE_AUTOCOMPLETE", Description = "\r\n        <summary>Saves a customer service issue for the given call.</summary>\r\n        <param name='logid'>Logid of the call the customer service issue was created for.</param>\r\n        <param name='currentTime'>Time the issue was created [yyyy-MM-dd hh:mm tt]</param>\r\n        <param name='driver'>Driver number</param>\r\n        <param name='subject'>Subject of the customer service issue</param>\r\n        <param name='details'>Details of the customer service issue</param>\r\n        <param name='companyCode'>2 character company code</param>\r\n        <returns>True on success</returns>")]
            public int WS_SAVECUSTOMERSERVICEISSUE_AUTOCOMPLETE(string logid, string currentTime, string driver, string subject, string details, string companyCode)
            {
                int result = -1;

                if (IsAuthorized(companyCode))
                {
                    try
                    {
                        currentTime = currentTime.Replace(".", "").Replace("'", "''");
                        logid = long.Parse(logid).ToString();
                        driver = long.Parse(driver).ToString();
                        base.InitalizeCompDB(companyCode);
                        string sqlQuery = "";
                        string num = getNextSystemCounter("SERVCALL").ToString();
                        DataView rm03 = base.db_Company.GetDataView("SELECT * FROM RM03 INNER JOIN CM03 ON CM03_CUST=RM03_CUST WHERE RM03_LOGID=" + logid, "RM03");

                        object oTemp = base.db_Company.ExecuteScalar("SELECT RM04_FNAM + ' ' + substring(rm04_lnam,1,1) FROM RM04 WHERE RM04_NUMB=" + driver);
                        string driverName = "";
                        if (oTemp != null && oTemp != DBNull.Value)
                            driverName = oTemp.ToString();

                        //get CS_TYPE
                        oTemp = base.db_Company.ExecuteScalar("SELECT AN01_VALUE FROM AN01 WHERE AN01_KEY='CS_TYPE'");
                        // A missing or empty CS_TYPE setting throws. The catch below logs the
                        // exception and returns -1, so no issue is created.
                        string customerServiceIssueType = "";
                        if (oTemp != null && oTemp != DBNull.Value && oTemp.ToString() != "")
                            customerServiceIssueType = oTemp.ToString();
                        else
                            throw new Exception("Autocomplete Customer Service Issue Type not set.  Please set it in OBC settings.");

                        //get urgency
                        oTemp = base.db_Company.ExecuteScalar("SELECT AN01_VALUE FROM AN01 WHERE AN01_KEY='CS_URGENCY'");
                        // Urgency comes from the AN01 key CS_URGENCY rather than AN06, in the same
                        // SQL form: unquoted null, or a quoted and escaped value.
                        string urgency = "null";
                        if (oTemp != null && oTemp != DBNull.Value && oTemp.ToString() != "")
                            urgency = "'" + oTemp.ToString().Replace("'", "''") + "'";

                        if (rm03 != null && rm03.Count > 00)
                        {
                            string driverNotes = "";

                            if (details.Trim() != "")
                                details += "\r\n";
                            driverNotes = "'" + details.Replace("'", "''") + "Driver " + driverName.Replace("'", "''") + " using Android.'";

                            sqlQuery += " INSERT INTO SC01(SC01_CALL,SC01_CUST,SC01_SITE,SC01_SERV,SC01_MISC,SC01_DREC,SC01_PROB,SC01_TYPE,SC01_ROUT,SC01_SDTE,SC01_PHON,\r\n                        SC01_CMNT,SC01_UREC,SC01_RDTE,SC01_SCHEDULEDCALL,SC01_URGN,SC01_DRIV) \r\n                            VALUES (" + num + "," + rm03[0]["RM03_CUST"].ToString() + "," + rm03[0]["RM03_SITE"].ToString() + "," + rm03[0]["RM03_SERV"].ToString() + ",'" + rm03[0]["CM03_NAME"].ToString().Replace("'", "''") + "','" + currentTime + "'," + driverNotes + ",'"
                            + customerServiceIssueType.Replace("'", "''") + "'," + rm03[0]["RM03_ROUT"].ToString() + ",'" + Convert.ToDateTime(rm03[0]["RM03_DATE"]).ToShortDateString() + "',"
                            + (rm03[0]["CM03_PHON"] == DBNull.Value ? "null" : "'" + rm03[0]["CM03_PHON"].ToString().Replace("'", "''") + "'") + ",'" + subject.Replace("'", "''") + "','" + MelveZo.User.strUserId.Replace("'", "''") + "','"
                            + Convert.ToDateTime(rm03[0]["RM03_DATE"]).ToShortDateString() + "'," + logid + "," + urgency + "," + driver + ")";

                            sqlQuery += " INSERT INTO SC02(SC02_CALL,SC02_DATE,SC02_USER,SC02_TEXT,SC02_SYSNOTE) VALUES (" + num + ",'" + currentTime + "','" + MelveZo.User.strUserId.Replace("'", "''") + "','The customer issue was created.',1) ";
                            if (base.db_Company.ExecuteSqlNonQuery(sqlQuery) > 0)
                                result = Convert.ToInt32(num);
                        }
                        else //customer not found...
                        {
                            Hashtable ht = new Hashtable();
                            ht.Add("logid", logid);
                            ht.Add("currentTime", currentTime);
                            ht.Add("driver", driver);
                            ht.Add("customerServiceIssueType", customerServiceIssueType);
                            ht.Add("subject", subject);
                            ht.Add("details", details);
                            ht.Add("companyCode", companyCode);

                            // Logged under the name WS_SAVECUSTOMERSERVICEISSUE, the same as the
                            // other method, so entries from the two methods share one label.
                            Log("Couldn't find Customer for call " + logid, "WS_SAVECUSTOMERSERVICEISSUE", ht);
                            result = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The issue type is not logged here because it is a local of the try block
                        // and not in scope in this catch block.
                        Hashtable ht = new Hashtable();
                        ht.Add("logid", logid);
                        ht.Add("currentTime", currentTime);
                        ht.Add("driver", driver);
                        ht.Add("subject", subject);
                        ht.Add("details", details);
                        ht.Add("companyCode", companyCode);

                        Log(ex.ToString(), "WS_SAVECUSTOMERSERVICEISSUE", ht);
                        result = -1;
                    }
                }
                else
                {
                    Log("Invalid Authorization key or no company code.", "WS_SAVECUSTOMERSERVICEISSUE", null);
                }

                return result;
            }
        }
}
