/*
 * Loads, edits, inserts, deletes and assigns a not-routed call kept as one row of table RM03u,
 * keyed by rm03u_id. The call's fields (customer, site, service, quantity, activity, times, work
 * order, staging IDs, log ID) are inherited from TxCall and shared by every method here. LoadCall
 * fills them from the row, UpdateCall writes them back, and SaveNewCall inserts them or
 * SaveNewCallSQL returns the insert batch for a caller to run. The _bNew flag sets the order:
 * UpdateCall refuses a new call and SaveNewCall refuses one that is not new. AssignCall copies the
 * fields into a TxAssignedCall, saves and locks it, then removes this row.
 */
using System;
using MelveZo;
using System.Data;
using System.Diagnostics;
using TxObjects.Exceptions;
using MelveZo.TxLogging;
using MelveZo.MessageDialogs;
using MelveZo.JalreRa.Standard;

namespace TxObjects
{
	public class TxUnassignedCall : TxCall
    {
        #region Variables
        /// <summary>
        /// rm03u_id of the row this object stands for; stays zero on a new call until SaveNewCall
        /// sets it from the insert's ref result.
        /// </summary>
        private int _nID;
        #endregion

        #region Properites
        public int ID 
        {
            get { return _nID; }
        }

        public decimal Charge
        {
            get { return _charge; }
            // The old value is handed to _LogChange before it is overwritten, so these two lines
            // must stay in this order; UpdateCall calls _LogChanges only after a successful row
            // update.
            set
            {
                this._LogChange(TxCall.LoggedChanges.Charge, this._charge.ToString(), value.ToString());
                this._charge = value;
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Locks first when asked, then loads the row; _timeTaken starts at the current time and is
        /// replaced only if rm03u_ttkn holds a value.
        /// </summary>
        public TxUnassignedCall(int nID, bool bLockCall)
        {
            this._nID = nID;
            this._bLock = bLockCall;
            if (this._bLock) 
            {
                this.LockCall();
            }
            this._timeTaken = DateTime.Now;
            this._dbData = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
            this.LoadCall();
        }

        /// <summary>
        /// Date and time start at 1900-01-01, the value UpdateCall writes as NULL for the time
        /// columns and SaveNewCall treats as no time.
        /// </summary>
        public TxUnassignedCall()
        {
            this._bNew = true;
            this._date = new DateTime(1900, 1, 1);
            this._time = new DateTime(1900, 1, 1);
            this._dbData = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
            this._timeTaken = DateTime.Now;
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Reads the row for _nID; when none exists it marks the call invalid and returns false,
        /// leaving every field as it was.
        /// </summary>
        public override bool LoadCall()
        {
            DataSet ds = this._dbData.GetDataSet("SELECT * FROM RM03u WHERE rm03u_id = " + this._nID.ToString(), "RM03U");
            DataView dvLocalView = ds.Tables["RM03U"].DefaultView;
            if (dvLocalView.Count == 0)
            {
                this._bValidCall = false;
                return false;
            }
            else
            {
                // Each column is copied only when it is not DBNull, so a NULL column leaves its
                // field at the value it held before the load.
                if (dvLocalView[0]["rm03u_date"] != DBNull.Value)
                    this._date = (DateTime)dvLocalView[0]["rm03u_date"];
                if (dvLocalView[0]["rm03u_cust"] != DBNull.Value)
                    this._nCust = (int)dvLocalView[0]["rm03u_cust"];
                if (dvLocalView[0]["rm03u_site"] != DBNull.Value)
                    this._nSite = (int)dvLocalView[0]["rm03u_site"];
                if (dvLocalView[0]["rm03u_serv"] != DBNull.Value)
                    this._nServ = (int)dvLocalView[0]["rm03u_serv"];
                if (dvLocalView[0]["rm03u_qty"] != DBNull.Value)
                    this._dQty = (decimal)dvLocalView[0]["rm03u_qty"];
                if (dvLocalView[0]["rm03u_actv"] != DBNull.Value)
                    this._strActv = (string)dvLocalView[0]["rm03u_actv"];
                if (dvLocalView[0]["rm03u_refn"] != DBNull.Value)
                    this._strRefn = (string)dvLocalView[0]["rm03u_refn"];
                if (dvLocalView[0]["rm03u_time"] != DBNull.Value)
                    this._time = (DateTime)dvLocalView[0]["rm03u_time"];
                if (dvLocalView[0]["rm03u_tim2"] != DBNull.Value)
                    this._time2 = (DateTime)dvLocalView[0]["rm03u_tim2"];
                if (dvLocalView[0]["rm03u_wonu"] != DBNull.Value)
                    this._nWO = (int)dvLocalView[0]["rm03u_wonu"];
                if (dvLocalView[0]["rm03u_data"] != DBNull.Value)
                    this._strData = (string)dvLocalView[0]["rm03u_data"];
                if (dvLocalView[0]["rm03u_logid"] != DBNull.Value)
                    this._logID = (int)dvLocalView[0]["rm03u_logid"];
                if (dvLocalView[0]["rm03u_ttkn"] != DBNull.Value)
                    this._timeTaken = (DateTime)dvLocalView[0]["rm03u_ttkn"];
                if (dvLocalView[0]["rm03u_utkn"] != DBNull.Value)
                    this._UserTaken = (string)dvLocalView[0]["rm03u_utkn"];
                if (dvLocalView[0]["rm03u_chg"] != DBNull.Value)
                    this._charge = (decimal)dvLocalView[0]["rm03u_chg"];
                if (dvLocalView[0]["rm03u_callid"] != DBNull.Value)
                    this._callID = (int)dvLocalView[0]["rm03u_callid"];
                if (dvLocalView[0]["rm03u_storig"] != DBNull.Value)
                    this._originalStagedID = (int)dvLocalView[0]["rm03u_storig"];
                if (dvLocalView[0]["rm03u_stprev"] != DBNull.Value)
                    this._prevStagedID = (int)dvLocalView[0]["rm03u_stprev"];
                if (dvLocalView[0]["rm03u_stnext"] != DBNull.Value)
                    this._nextStagedID = (int)dvLocalView[0]["rm03u_stnext"];

                // Snapshots the loaded site and service before any edit; these lines must follow
                // the column reads so they match the stored row.
                this._origSite = this._nSite;
                this._origServ = this._nServ;
                this._LoadRM19Values();
                this._GetRelatedWO();
                
                // Clearing _bNew here is what lets UpdateCall accept this object later.
                this._bNew = false;
                this._bValidCall = true;
                return true;
            }
        }

        /// <summary>
        /// Writes edited fields back to RM03u and, for staged activities, to the billable call;
        /// returns false for a new call or when no row was updated.
        /// </summary>
        public override bool UpdateCall()
        {
            #region Check for new call
            if (this._bNew)
                return false;
            #endregion

            // A negative _logID gets a new ID from _AddLogID before anything is written.
            if (this._logID < 0)
                this._AddLogID();

            #region Format dates and booleans
            // An unset end time takes the start time, so a 09:30 start with _time2 at MinValue
            // writes 09:30 to both columns.
            if (this._time2 == DateTime.MinValue)
                this._time2 = this._time;
            #endregion

            string typeSql = "";
            string wonuSql = "";
            // Reads CM12_STAGED for the call's activity; a null activity is queried as an empty
            // code.
            bool bStaged = Convert.ToBoolean(this._dbData.ExecuteScalar("SELECT CM12_STAGED FROM CM12 WHERE CM12_CODE='" + (this._strActv ?? "").Replace("'", "''") + "'"));
            // A staged activity with data or a work order sends those two values to the billable
            // call's table instead of straight into RM03u.
            if (bStaged && (this._strData != "" || this._nWO > -1))
            {
                String tablePrefix = "";
                int billableLogID = -1;
                // _GetBillableCall fills the table prefix and log ID of the call that carries the
                // billing; the prefix is used as both table name and column prefix.
                this._GetBillableCall(ref tablePrefix, ref billableLogID);

                // A work order of -1 and empty data are both written as NULL.
                string updSql = "UPDATE " + tablePrefix + " SET " + tablePrefix + "_wonu=" + (this._nWO == -1 ? "NULL" : "'" + this._nWO.ToString() + "'") +
                                            "," + tablePrefix + "_DATA=" + (this._strData == "" ? "NULL" : "'" + this._strData.Replace("'", "''") + "'") +
                                            " WHERE " + tablePrefix + "_LOGID=" + billableLogID.ToString();

                this._dbData.ExecuteSqlNonQuery(updSql);

                // When the billable call is another call, this row's data is emptied and its work
                // order nulled; when it is this call, both fragments stay empty and the RM03u
                // update leaves those two columns alone.
                if (billableLogID != this.LogID)
                {
                    typeSql = " rm03u_data='',";
                    wonuSql = " rm03u_wonu=NULL,";
                }
            }
            else
            {
                // Non-staged path: data and work order go straight into the RM03u update.
                typeSql = " rm03u_data= '" + this._strData.Replace("'", "''") + "',";
                wonuSql = " rm03u_wonu=" + (this._nWO == -1 ? "NULL" : "'" + this._nWO.ToString() + "'") + ",";
            }

            #region Save changes
            // Dates pass through T-SQL variables, a 1900-01-01 time becomes NULL and each staging
            // ID of -1 becomes NULL; zero rows affected means the rm03u_id row is gone, and the
            // method returns false before any related update or logging.
            int nRowsAffected = this._dbData.ExcuteSqlNonQuery("DECLARE @date SMALLDATETIME SET @date = '" + this._date.ToShortDateString() + "' " +
                            "DECLARE @time DATETIME SET @time = " + (this._time == new DateTime(1900, 1, 1) ? "NULL " : "'" + this._time.ToString() + "' ") +
                            "DECLARE @time2 DATETIME SET @time2 = " + (this._time2 == new DateTime(1900, 1, 1) ? "NULL " : "'" + this._time2.ToString() + "' ") +
                            "UPDATE RM03u SET rm03u_date=@date, rm03u_qty=" + this._dQty.ToString() + ", rm03u_site=" + this._nSite.ToString() +
                            ", rm03u_serv=" + this._nServ.ToString() + ", rm03u_actv='" + (this._strActv ?? "").Replace("'", "''") + "', rm03u_refn='" + this._strRefn.Replace("'", "''") + "', rm03u_time=@time, rm03u_tim2=@time2, " + wonuSql + typeSql + 
                            "rm03u_storig=" + (this._originalStagedID == -1 ? "NULL" : this._originalStagedID.ToString()) + ",rm03u_stprev=" + (this._prevStagedID == -1 ? "NULL" : this._prevStagedID.ToString()) + 
                            ",rm03u_stnext=" + (this._nextStagedID == -1 ? "NULL" : this._nextStagedID.ToString()) +
                            " where rm03u_id=" + this._nID.ToString());

            if (nRowsAffected == 0)
            {
                return false;
            }

            // These run only after the row update succeeded; _LogChanges is last so the logged
            // changes follow every other write.
            _UpdateRelatedSiteServ();
            _UpdateRelatedQTYs();
            this._UpdateRM19();
            this._LogChanges();
            #endregion

            return true;
        }

        /// <summary>
        /// Inserts this new call into RM03u; returns false without writing when no log ID can be
        /// obtained or the call is not new.
        /// </summary>
        public override bool SaveNewCall()
        {
            #region Check for new log id
            if (this.LogID <= 0)
            {
                if (!this._AddLogID())
                {
                    if (this.ShowSaveErrors)
                        TxMessageDialog.Show("Cannot get next log ID.", "Save");
                    return false;
                }
            }
            #endregion

            #region Check for new call
            if (!this._bNew)
            {
                if (this.ShowSaveErrors)
                    TxMessageDialog.Show("Not a new call, cannot resave.", "Save");
                return false;
            }
            #endregion

            // With no taking user set, stamps the current user and resets the time taken to now; a
            // user already set keeps its time.
            if (this._UserTaken == null || this._UserTaken.Length == 0)
            {
                this._timeTaken = DateTime.Now; 
                this._UserTaken = User.strUserId;
            }

            #region Format activity and data (activities that are not routed or created from the assigned screen)
            string strWO = "";
            string strData = this._strData;
            // A positive work order is written when the call has no original staged ID or its
            // activity has a CM12 row with CM12_STAGED=0; otherwise the work order is dropped and
            // the data emptied.
            if (this._nWO > 0)
            {
                if (this._originalStagedID != -1)
                {
                    // work orders can be added to the original staged call that can accept work orders
                    int nStage0 = this._dbData.GetRecordCount("CM12 WHERE CM12_CODE='" + (this._strActv ?? "").Replace("'", "''") + "' AND CM12_STAGED=0");
                    if (nStage0 > 0)
                    {
                        strWO = this._nWO.ToString();
                    }
                    else
                    {
                        // discard data from actv formula for staged activity
                        // that is not the original staged call and does not accept work orders
                        strData = "";
                    }
                }
                else
                    strWO = this._nWO.ToString();
            }

            // get facility
            Object objFacility = this._dbData.ExecuteScalar(" \r\n                select '(Facility: ' + lm01_dste + ' - ' + lm01_name + ')' as facility\r\n\t\t\t\tfrom cm05\r\n\t\t\t\tleft outer join lm01 on lm01_dste=cm05_fac \r\n                WHERE CM05_CUST=" + this._nCust.ToString() +
                                                                            " AND CM05_SITE=" + this._nSite.ToString() + " AND CM05_SERV=" + this._nServ.ToString());
            // Appends the CM05/LM01 facility text on a new line unless the data already contains
            // '(Facility:'; data 'ABC' becomes 'ABC', a line break, then the facility text, and
            // empty data gets the facility text alone.
            if (objFacility != null && objFacility != DBNull.Value && objFacility.ToString() != "" && !strData.Contains("(Facility:"))
                strData = strData + (strData == "" ? "" : "\r\n") + objFacility.ToString();
            #endregion

            #region Format dates and booleans
            // Same end-time fallback as UpdateCall, applied before the time variables are built.
            if (this._time2 == DateTime.MinValue)
                this._time2 = this._time;
            #endregion

            int nSQLError = 0;
            String strSQL = "";

            #region SQL
            strSQL += " DECLARE @date SMALLDATETIME SET @date = '" + this._date.ToShortDateString() + "' ";
			// Both variables test _time, so @time2 is NULL whenever @time is and carries _time2
			// otherwise.
			strSQL += " DECLARE @time DATETIME SET @time = " + (this._time > new DateTime(1900, 1, 1, 0,0,0) ? " '" + this._time.ToString() + "' " : "NULL");
            strSQL += " DECLARE @time2 DATETIME SET @time2 = " + (this._time > new DateTime(1900, 1, 1, 0, 0, 0) ? " '" + this._time2.ToString() + "' " : "NULL");
            strSQL += " DECLARE @timeTaken DATETIME SET @timeTaken = '" + this._timeTaken.ToString() + "' ";

            // Blank activity, reference, data and user are inserted as NULL; the work order is
            // inserted unquoted as a number.
            strSQL += " INSERT INTO RM03u ( rm03u_date, rm03u_cust, rm03u_site, rm03u_serv, rm03u_qty, rm03u_actv, rm03u_refn, rm03u_time, " +
                                    "rm03u_tim2, rm03u_wonu, rm03u_data, rm03u_ttkn, rm03u_utkn, rm03u_logid, rm03u_chg, rm03u_callid,rm03u_storig," +
                                    "rm03u_stprev,rm03u_stnext) ";
            strSQL += " VALUES ( ";
            strSQL += "@date, ";
            strSQL += this._nCust.ToString() + ", ";
            strSQL += this._nSite.ToString() + ", ";
            strSQL += this._nServ.ToString() + ", ";
            strSQL += this._dQty.ToString() + ", ";
            strSQL += (this._strActv != null && this._strActv.Trim().Length > 0 ? "'" + this._strActv.Replace("'", "''") + "', " : "NULL, ");
            strSQL += (this._strRefn != null && this._strRefn.Trim().Length > 0 ? "'" + this._strRefn.Replace("'", "''") + "', " : "NULL, ");
            strSQL += "@time, ";
            strSQL += "@time2, ";
            strSQL += (strWO != null && strWO.Trim().Length > 0 ? strWO + ", " : "NULL, ");
            strSQL += (strData != null && strData.Trim().Length > 0 ? "'" + strData.Replace("'", "''") + "', " : "NULL, ");
            strSQL += "@timeTaken, ";
            strSQL += (this._UserTaken != null && this._UserTaken.Trim().Length > 0 ? "'" + this._UserTaken.Replace("'", "''") + "', " : "NULL, ");
            strSQL += this._logID.ToString() + ", ";
            strSQL += this._charge.ToString() + ", ";
            strSQL += this._callID.ToString() + ", ";
            strSQL += (this._originalStagedID == -1 ? "NULL" : this._originalStagedID.ToString()) + ",";
            strSQL += (this._prevStagedID == -1 ? "NULL" : this._prevStagedID.ToString()) + ",";
            strSQL += (this._nextStagedID == -1 ? "NULL" : this._nextStagedID.ToString());
            strSQL += ") ";
            #endregion

            // A result below 1 counts as a failed insert and is shown in a dialog whatever
            // ShowSaveErrors holds; nSQLError receives the ref value later stored as _nID.
            int nCallID = this._dbData.ExcuteSqlNonQuery(strSQL, ref nSQLError);
            MelveZo.User.SetLoadTestScript("ScheduleCallin", strSQL);
            if (nCallID <= 0)
            {
                TxMessageDialog.Show("Save could not be committed to database.", "Save");
                return false;
            }

            // Priority is written through _UpdateRM19 before _nID is set from the insert.
            if (this._nPriority > 0) // don't save zeros
            {
                _UpdateRM19();
            }

            
            // _nID takes the ref value from the insert, not the returned result.
            this._nID = nSQLError;
            this._bNew = false;

            return true;
        }

        /// <summary>
        /// Builds the insert batch as text without running it; returns an empty string when
        /// customer, site or service is -1.
        /// </summary>
        public string SaveNewCallSQL(string strUser, bool bNewLogIDVar)
        {
            #region Check for new call
            if (this._nCust == -1 || this._nSite == -1 || this._nServ == -1)
                return "";
            #endregion

            // A null user falls back to the code of a new TxUser.
            if (strUser == null)
            {
                TxUser User = new TxUser();
                strUser = User.Code;
            }

            #region Format activity and data (activities that are not routed or created from the assigned screen)
            string strWO = "";
            string strData = this._strData;
 
            if (this._nWO > 0)
            {
                if (this._originalStagedID != -1)
                {
                    // work orders can be added to the original staged call that can accept work orders
                    int nStage0 = this._dbData.GetRecordCount("CM12 WHERE CM12_CODE='" + (this._strActv ?? "").Replace("'", "''") + "' AND CM12_STAGED=0");
                    if (nStage0 > 0)
                    {
                        strWO = this._nWO.ToString();
                    }
                    else
                    {
                        // discard data from actv formula for staged activity
                        // that is not the original staged call and does not accept work orders
                        strData = "";
                    }
                }
                else
                    strWO = this._nWO.ToString();
            }

            // get facility
            Object objFacility = this._dbData.ExecuteScalar(" \r\n                select '(Facility: ' + lm01_dste + ' - ' + lm01_name + ')' as facility\r\n\t\t\t\tfrom cm05\r\n\t\t\t\tleft outer join lm01 on lm01_dste=cm05_fac \r\n                WHERE CM05_CUST=" + this._nCust.ToString() +
                                                                 " AND CM05_SITE=" + this._nSite.ToString() + " AND CM05_SERV=" + this._nServ.ToString());
            if (objFacility != null && objFacility != DBNull.Value && objFacility.ToString() != "" && !strData.Contains("(Facility:"))
                strData = strData + (strData == "" ? "" : "\r\n") + objFacility.ToString();
            #endregion

            // Unlike SaveNewCall, a missing taking user is filled from strUser rather than the
            // session user.
            if (this._UserTaken == null || this._UserTaken.Length == 0)
            {
                this._UserTaken = strUser;
                this._timeTaken = DateTime.Now;
            }

            #region Format dates and booleans
            if (this._time2 == DateTime.MinValue)
                this._time2 = this._time;
            #endregion

            #region SQL
            string strSQL = "";
            // Pass false when the caller's batch already declares @logid and @callnumber, since
            // T-SQL rejects a second declaration in one batch.
            if (bNewLogIDVar)
            {
                strSQL = "declare @logid int ";
                strSQL += "declare @callnumber int ";                           //migration 10.5.0.0
            }
            // Without a log ID, @logid takes the current SY00_LAST for CALL_LOG and the counter is
            // then raised; SY00_LAST 500 gives @logid 500 and leaves 501.
            if (this.LogID <= 0)
                strSQL += "SELECT @logid = SY00_LAST FROM SY00 WHERE SY00_TYPE = 'CALL_LOG' UPDATE SY00 SET SY00_LAST=SY00_LAST+1 WHERE SY00_TYPE = 'CALL_LOG' ";
            else
                strSQL += "SELECT @logid = " + this.LogID + " ";
            strSQL += " INSERT INTO RM03u ( rm03u_date, rm03u_cust, rm03u_site, rm03u_serv, rm03u_qty, rm03u_actv, rm03u_refn, rm03u_time, rm03u_tim2, " +
                                    "rm03u_wonu, rm03u_data, rm03u_ttkn, rm03u_utkn, rm03u_logid, rm03u_chg, rm03u_callid,rm03u_storig,rm03u_stprev,rm03u_stnext) ";
            // Here the date and both times are embedded as quoted literals, so a 1900-01-01 time
            // is stored as that value rather than NULL.
            strSQL += " VALUES ( '" + this._date.ToShortDateString() + "', ";
            strSQL += this._nCust.ToString() + ", ";
            strSQL += this._nSite.ToString() + ", ";
            strSQL += this._nServ.ToString() + ", ";
            strSQL += this._dQty.ToString() + ", ";
            strSQL += (this._strActv != null && this._strActv.Trim().Length > 0 ? "'" + this._strActv.Replace("'", "''") + "', " : "NULL, ");
            strSQL += (this._strRefn != null && this._strRefn.Trim().Length > 0 ? "'" + this._strRefn.Replace("'", "''") + "', " : "NULL, ");
            strSQL += "'" + this._time.ToString() + "', ";
            strSQL += "'" + this._time2.ToString() + "', ";
            strSQL += (strWO != null && strWO.Trim().Length > 0 ? strWO + ", " : "NULL, ");
            strSQL += (strData != null && strData.Trim().Length > 0 ? "'" + strData.Replace("'", "''") + "', " : "NULL, ");
            strSQL += "'" + this._timeTaken.ToString() + "', ";
            strSQL += (this._UserTaken != null && this._UserTaken.Trim().Length > 0 ? "'" + this._UserTaken.Replace("'", "''") + "', @logid, " : "NULL, @logid, ");
            strSQL += this._charge.ToString() + ", ";
            strSQL += this._callID.ToString() + ", ";
            strSQL += (this._originalStagedID == -1 ? "NULL" : this._originalStagedID.ToString()) + ",";
            strSQL += (this._prevStagedID == -1 ? "NULL" : this._prevStagedID.ToString()) + ",";
            strSQL += (this._nextStagedID == -1 ? "NULL" : this._nextStagedID.ToString());
            strSQL += ") ";
            // A new log ID inserts an RM19 row for @logid; an existing one uses the batch text
            // from _UpdateRM19SQL.
            if (this._nPriority > 0)
            {
                if (this.LogID <= 0)
                    strSQL += " INSERT INTO RM19 VALUES(@logid," + this._nPriority.ToString() + ") ";
                else if (this.LogID > 0)
                {
                    strSQL += this._UpdateRM19SQL();
                }
            }
            // The closing select hands @logid back to whoever runs the batch.
            strSQL += "select  @logid "; // migration 10.5.0.0
            #endregion


            // _bNew is cleared once the text is built, before it is run, and _nID is not set here.
            this._bNew = false;

            return strSQL;
        }

        /// <summary>
        /// _UpdateRelatedCalls runs while the row still exists; interface rows in IM01, IM02 (keyed
        /// by the encoded log ID) and RM03a are deleted before the call row, and a deleted row is
        /// written to the event log.
        /// </summary>
        public override bool DeleteCall()
        {
            this._UpdateRelatedCalls();

            if (TxOBC.AnyInterfaceImplemented())
            {
                string strSQL = "DELETE FROM IM01 WHERE IM01_LOGID=" + this.LogID.ToString() +
                                " DELETE FROM IM02 WHERE IM02_EN_LOGID='" + Cryptography.Cryptography.Encode(this.LogID.ToString()) +
                                "' DELETE FROM RM03a WHERE RM03A_LOGID=" + this.LogID.ToString();
                this._dbData.ExecuteSqlNonQuery(strSQL);
            }

            int nQuery = this._dbData.ExcuteSqlNonQuery("DELETE FROM RM03u where rm03u_id=" + this._nID.ToString());
            if (nQuery == 0)
            {
                return false;
            }

            TxLog.WriteEventLog(TxLog.LogTypes.CallDeleted, "Not Routed call was deleted for " + this._nCust + "-" + this._nSite + "-" + this._nServ + "." + (this._nWO == -1 ? " No WorkOrder# " : " WorkOrder# " + this._nWO),
                                this._nCust, this._nSite, this._nServ, this._nID, this._nRoute, this._dSeq);

            return true;
        }

        /// <summary>
        /// Deletes this call with reason.
        /// </summary>
        /// <param name="reason">Reason call deleted.</param>
        public bool DeleteCall(string reason)
        {
            // Unlike the parameterless overload, this one leaves RM03a rows in place and puts the
            // reason into the event log text.
            this._UpdateRelatedCalls();

            if (TxOBC.AnyInterfaceImplemented())
            {
                string strSQL = "DELETE FROM IM01 WHERE IM01_LOGID=" + this.LogID.ToString() +
                                " DELETE FROM IM02 WHERE IM02_en_LOGID='" + Cryptography.Cryptography.Encode(this.LogID.ToString()) + "'";
                this._dbData.ExecuteSqlNonQuery(strSQL);
            }

            int nQuery = this._dbData.ExecuteSqlNonQuery("DELETE FROM RM03u where rm03u_id=" + this._nID.ToString());
            if (nQuery == 0)
            {
                return false;
            }

            TxLog.WriteEventLog(TxLog.LogTypes.CallDeleted, "Not Routed call was deleted for " + this._nCust + "-" + this._nSite + "-" + this._nServ + ". Reason: " + reason + (this._nWO == -1 ? " No WorkOrder# " : " WorkOrder# " + this._nWO),
                               this._nCust, this._nSite, this._nServ, this._nID, this._nRoute, this._dSeq);

            return true;
        }

        /// <summary>
        /// Removes only the RM03u row: no related-call update, interface cleanup or event log;
        /// AssignCall uses it once the assigned copy is saved.
        /// </summary>
        private bool DeleteCallNoLog()
        {

            int nQuery = this._dbData.ExcuteSqlNonQuery("DELETE FROM RM03u where rm03u_id=" + this._nID.ToString());
            if (nQuery == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This will assign a call if not locked by another user, delete it from this tables, and return the new call.
        /// </summary>
        public TxAssignedCall AssignCall(int nRoute, decimal dSeq, DateTime dtAssignTo)
        {
            // End-time fallback so TimeTo below can read _time2.
            if (this._time2 == DateTime.MinValue)
                this._time2 = this._time;

            TxAssignedCall AssCall = new TxAssignedCall();

            AssCall.Date = dtAssignTo;
            AssCall.Cust = this.Cust;
            AssCall.Site = this.Site;
            AssCall.Serv = this.Serv;
            AssCall.Quantity = this.Quantity;
            AssCall.Activity = this.Activity;
            AssCall.Reference = this.Reference;
            AssCall.Time = this._time;
            // Takes the day from _time and the clock from _time2; _time on day D at 08:00 with
            // _time2 at 10:30 on any day gives day D at 10:30.
            AssCall.TimeTo = new DateTime(_time.Year, _time.Month, _time.Day, _time2.Hour, _time2.Minute, _time2.Second);
            AssCall.WorkOrderNum = this.WorkOrderNum;
            AssCall.WorkOrderText = this.WorkOrderText;
            AssCall.Route = nRoute;
            AssCall.Sequence = dSeq;
            AssCall.TimeTaken = this.TimeTaken;
            AssCall.UserTaken = this.UserTaken;
            AssCall.TimeDispatched = DateTime.Now;
            AssCall.UserDispatched = User.strUserId;
            AssCall.LogID = LogID;
            AssCall.CallID = this.CallID;
            AssCall.OriginalStagedID = this.OriginalStagedID;
            AssCall.PreviousStagedID = this.PreviousStagedID;
            AssCall.NextStagedID = this.NextStagedID;
            // Date becomes dtAssignTo while OriginalDate keeps this call's date.
            AssCall.OriginalDate = this.Date;

            // With a CallID above -1, the period charge for the assign date is multiplied by the
            // RM02 quantity, or by this call's quantity when RM02 has none; a charge of 12.50 with
            // RM02 quantity 2 gives 25.00.
            if (this.CallID > -1)
            {                

                decimal origQty = 0.00M;
                Object oCallQty = this._dbData.ExecuteScalar("SELECT RM02_QTY FROM RM02 WHERE RM02_ID=" + this.CallID);
                if (oCallQty != null && oCallQty != DBNull.Value)
                    origQty = Convert.ToDecimal(oCallQty);
                else
                    origQty = this.Quantity;
     
                AssCall.PeriodCharge = Convert.ToDecimal(this._dbData.ExecuteScalar("SELECT dbo.fn_GetPeriodCharges('" + dtAssignTo.ToShortDateString() + "'," + this.Cust + "," + this.Site + "," + this.Serv + ")")) * origQty;
            }
            else if (this.CallID == -2)
            {
                TxService tmpService = new TxService(  this.Cust, this.Site, this.Serv );

                if ( tmpService.WeekCode == (int) TxService.VolumeScheduleWeek.PerCall )
                {
                    AssCall.PeriodCharge = Convert.ToDecimal(this._dbData.ExecuteScalar("SELECT dbo.fn_GetRecurrentDailyPeriodCharges('" + dtAssignTo.ToShortDateString() + "'," + this.Cust + "," + this.Site + "," + this.Serv + ")")) * this.Quantity;
                }
               

            }

            // Save, lock, then delete this row; the delete result is ignored, so the assigned call
            // is returned even if the row remains, and a failed save returns null with nothing
            // changed.
            if (AssCall.SaveNewCall())
            {
                AssCall.LockCall();
                this.DeleteCallNoLog();
                return AssCall;
            }
            else
            {
                return null;
            }
        }
        #endregion
	}
}
