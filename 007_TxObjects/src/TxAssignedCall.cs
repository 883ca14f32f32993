/*
 * Keeps one call that is already placed on a route for a date in step with its rm03 row, and moves
 * it through loading, updating, first insert, cancelling, deleting, unassigning and completing.
 * Every constructor but the parameterless one stores its key values, creates the database
 * connection and then calls LoadCall, which copies the first matching row into the fields
 * inherited from TxCall and the fields declared here. The parameterless constructor marks the
 * object new, so only SaveNewCall can persist it; a successful load clears that flag, and from
 * then on UpdateCall writes changes back by the same date plus call ID, or date, route and
 * sequence key. Several property setters record old and new values through _LogChange, and
 * UpdateCall passes them on through _LogChanges after the row is written. UnassignCall and
 * _CompleteCall copy the fields into a new call object, save it and lock it, and only then delete
 * this rm03 row.
 */
using System;
using System.Data;
using System.Linq;

namespace TxObjects
{
    /// <summary>
    /// Fields used here but not declared, such as _date, _nRoute, _dSeq, _logID, _callID, _strData
    /// and _nWO, come from TxCall.
    /// </summary>
    public class TxAssignedCall : TxCall
    {
        /// <summary>
        /// DateTime.MinValue means not set: the TimeStarted and TimeFinished setters check its
        /// year, and UpdateCall writes NULL for any time that is not after 1970-01-01.
        /// </summary>
        private DateTime _timeDispatched = DateTime.MinValue;
        private string _UserDispatched = "";
        private DateTime _timeFinished = DateTime.MinValue;
        private string _UserFinished = "";
        /// <summary>
        /// Stays at MinValue until it is loaded or set; SaveNewCallSQL replaces any year up to 1970
        /// with _date, and UnassignCall and _CompleteCall use it only when its year is after 1970.
        /// </summary>
        private DateTime _origDate = DateTime.MinValue;
        private DateTime _timeStarted = DateTime.MinValue;

        /// <summary>
        /// Loaded from rm03_chg and written only by the INSERT that SaveNewCallSQL builds; the
        /// statement UpdateCall builds has no rm03_chg column.
        /// </summary>
        private decimal _chg = 0;

        /// <summary>
        /// Both flags are written to rm03 by UpdateCall as 1 or 0.
        /// </summary>
        private bool _bContainerAssigned;
        private bool _bContainerUnassigned;
        /// <summary>
        /// Set from the ISTEMP column, which is true when a matching rm05tmp row exists for the log
        /// ID.
        /// </summary>
        private bool _bTemp = false;
        /// <summary>
        /// Stored in rm03_pchg, written unquoted as the last SET item in UpdateCall and as a plain
        /// value in the insert.
        /// </summary>
        private decimal _pCharge = 0.00M;
        /// <summary>
        /// Holds a text label, not the stored code: LoadCall maps rm03_prog values 1 to 4 to
        /// labels, and anything else gives an empty string.
        /// </summary>
        private string _progress = "";

        public DateTime OriginalDate
        {
            get { return _origDate; }
            set { _origDate = value; }
        }

        /// <summary>
        /// Route can change only while the call is new; on a loaded call the assignment is dropped
        /// and, if _bShowReadOnlyFail is set, a message dialog says so.
        /// </summary>
        public int Route
        {
            get { return _nRoute; }
            set
            {
                if (_bNew)
                {
                    _nRoute = value;
                }
                else
                {
                    if (_bShowReadOnlyFail)
                    {
                        MelveZo.MessageDialogs.TxMessageDialog.Show("Attempt to modify read-only Route failed.");
                    }
                }
            }
        }

        /// <summary>
        /// The change is logged before the field is assigned, so the log gets the old sequence.
        /// Without a call ID, UpdateCall and the deletes find the row by the sequence held at that
        /// moment.
        /// </summary>
        public decimal Sequence
        {
            get { return _dSeq; }
            set
            {
                _LogChange(LoggedChanges.Sequence, _dSeq.ToString(), value.ToString());
                _dSeq = value;
            }
        }

        public decimal Charge
        {
            get { return _chg; }
            set
            {
                _LogChange(LoggedChanges.Charge, _charge.ToString(), value.ToString());
                _chg = value;
            }
        }

        /// <summary>
        /// UpdateCall writes rm03_tdis only when this is after 1970-01-01, and SaveNewCallSQL
        /// overwrites it with DateTime.Now.
        /// </summary>
        public DateTime TimeDispatched
        {
            get { return _timeDispatched; }
            set
            {
                _LogChange(LoggedChanges.TimeDispatched, _timeDispatched.ToString(), value.ToString());
                _timeDispatched = value;
            }
        }

        public string UserDispatched
        {
            get { return _UserDispatched; }
            set
            {
                _LogChange(LoggedChanges.UserDispatched, _UserDispatched, value);
                _UserDispatched = value;
            }
        }

        /// <summary>
        /// Loaded from rm03a_stim; UpdateCall does not write it back.
        /// </summary>
        public DateTime TimeStarted
        {
            get { return _timeStarted; }
            set
            {
                // An unset value has year 1, the year of DateTime.MinValue, so its first real
                // assignment is logged with a null old value rather than the sentinel date.
                if (_timeStarted.Year>DateTime.MinValue.Year)
                    _LogChange(LoggedChanges.TimeStarted, _timeStarted.ToString(), value.ToString());
                else
                    _LogChange(LoggedChanges.TimeStarted, null, value.ToString());
                _timeStarted = value;
            }
        }

        /// <summary>
        /// When this is after 1970-01-01, UpdateCall writes rm03_tfin and also clears rm03_prog.
        /// </summary>
        public DateTime TimeFinished
        {
            get { return _timeFinished; }
            set
            {
                if (_timeFinished.Year > DateTime.MinValue.Year)
                    _LogChange(LoggedChanges.TimeFinished, _timeFinished.ToString(), value.ToString());
                else
                    _LogChange(LoggedChanges.TimeFinished, null, value.ToString());
                _timeFinished = value;
            }
        }

        public string UserFinished
        {
            get { return _UserFinished; }
            set
            {
                _LogChange(LoggedChanges.UserFinished, _UserFinished, value);
                _UserFinished = value;
            }
        }

        public bool ContainerAssigned
        {
            get { return _bContainerAssigned; }
            set { _bContainerAssigned = value; }
        }

        public bool ContainerUnassigned
        {
            get { return _bContainerUnassigned; }
            set { _bContainerUnassigned = value; }
        }

        public bool IsTemp
        {
            get { return _bTemp; }
            set { _bTemp = value; }
        }

        public decimal PeriodCharge
        {
            get { return _pCharge; }
            set { _pCharge = value; }
        }

        /// <summary>
        /// Only the label is kept; UpdateCall never writes it back and only clears rm03_prog when
        /// the call is finished.
        /// </summary>
        public string Progress
        {
            get { return _progress; }
            set { _progress = value; }
        }
        /// <summary>
        /// Looks up the row by date, route and sequence. LoadCall takes that path only while the
        /// inherited log ID is -1 and the call ID is -1 or less.
        /// </summary>
        public TxAssignedCall(DateTime dt, int nRoute, decimal dSeq, bool bLockCall)
        {
            _date = dt;
            _nRoute = nRoute;
            _dSeq = dSeq;
            _bLock = bLockCall;
            // This is a default that LoadCall replaces when rm03_ttkn is not NULL.
            _timeTaken = DateTime.Now;

            // LockCall runs before _dbData is assigned in this constructor.
            if (_bLock)
                LockCall();

            // The connection is built from the static user server, login, password and COMP
            // database name.
            _dbData = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId,
                MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP);

            LoadCall();
        }

        /// <summary>
        /// Looks up the row by date and call ID, unless an inherited log ID other than -1 makes
        /// LoadCall use the log ID instead.
        /// </summary>
        public TxAssignedCall(DateTime dt, Int32 callID, bool bLockCall)
        {
            _date = dt;
            _callID = callID;
            _bLock = bLockCall;
            _timeTaken = DateTime.Now;

            if (_bLock)
                LockCall();

            _dbData = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId,
                MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP);

            LoadCall();
        }

        /// <summary>
        /// Looks up the row by log ID alone; LoadCall fills the date, route and sequence from the
        /// row.
        /// </summary>
        public TxAssignedCall(int logID, bool bLockCall)
        {
            _logID = logID;
            _bLock = bLockCall;
            _timeTaken = DateTime.Now;

            if (_bLock)
                LockCall();

            _dbData = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId,
                MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP);

            LoadCall();
        }

        /// <summary>
        /// Makes a new, unloaded call. The 1900-01-01 date and time are the values UpdateCall
        /// writes as NULL, and SaveNewCallSQL needs a time after them before it writes rm03_time.
        /// </summary>
        public TxAssignedCall()
        {
            _bNew = true;

            _date = new DateTime(1900, 1, 1);
            _time = new DateTime(1900, 1, 1);
            _dbData = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId,
                MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP);
            _timeTaken = DateTime.Now;
        }

        // loads the call from the database, returns false if the call couldn't be found
        public override bool LoadCall()
        {
            System.Data.DataSet ds;
            string strSQL;

            // is this the initial load or a refresh
            if (_logID != -1)
            {
                // initial load
                strSQL = @"SELECT RM03_DATE, RM03_ROUT, RM03_SEQU, RM03_CUST, RM03_SITE, RM03_SERV,
ISNULL(RM05_QTY, RM03_QTY) AS RM03_QTY,
ISNULL(RM05_ACTV, RM03_ACTV) AS RM03_ACTV,
ISNULL(RM05_REFN, RM03_REFN) AS RM03_REFN,
RM03_TIME,
ISNULL(RM05_WO, RM03_WONU) AS RM03_WONU,
RM03_DATA,
ISNULL(RM05_TIM1, RM03_TIME) AS RM03_TIME,
ISNULL(RM05_TIM2, RM03_TFIN) AS RM03_TFIN,
RM03_UDIS,
RM03_UFIN,
RM03_TTKN,
RM03_UTKN,
RM03_LOGID,
RM03_ORIG_DATE,
RM03_CHG,
RM03_CALLID,
RM03_ASSIGNEDCONT,
RM03_UNASSIGNEDCONT,
RM03_TIM2,
RM03_CALLNUMBER,
RM03_STORIG,
RM03_STPREV,
RM03_STNEXT,
RM03_PCHG,
RM03_ORIG_SEQU,
RM03_PROG,
RM03_TDIS,
ISNULL(RM05_RATE, 0.00) AS RM05_RATE,
CASE WHEN RM05_LOGID IS NULL THEN CAST(0 AS BIT) ELSE CAST(1 AS BIT) END AS ISTEMP,
rm03a_stim
FROM RM03
LEFT OUTER JOIN RM05TMP ON RM03_LOGID = RM05_LOGID 
left outer join rm03a on rm03a_logid = rm03_logid
WHERE rm03_logid =" + _logID.ToString();

                // The log ID query prefers each rm05tmp value over the rm03 value through ISNULL,
                // for quantity, activity, reference, work order and times. It gives a 0.00 rate
                // when there is no temp row.
                ds = _dbData.GetDataSet(strSQL, "rm03");
            }
            else
            {
                // Without a log ID or call ID, the row is matched by its short date string, route
                // and sequence.
                if (_callID <= -1)
                {
                    // initial load
                    ds = _dbData.GetDataSet(@"
                    SELECT *, rm05_rate, CASE WHEN RM05_LOGID IS NOT NULL THEN cast(1 as bit) ELSE cast(0 as bit) END AS ISTEMP 
                    FROM rm03 
                    left outer join rm03a on rm03a_logid=rm03_logid
                    left outer join rm05tmp on rm03_logid = rm05_logid 
                    WHERE rm03_date ='" + _date.ToShortDateString() + @"' 
                        and rm03_rout=" + _nRoute.ToString() + @" 
                        and rm03_sequ=" + _dSeq.ToString(), "rm03");
                }
                else
                {
                    ds = _dbData.GetDataSet(@"
                    SELECT *, rm05_rate, CASE WHEN RM05_LOGID IS NOT NULL THEN cast(1 as bit) ELSE cast(0 as bit) END AS ISTEMP 
                    FROM rm03 
                    left outer join rm03a on rm03a_logid=rm03_logid
                    left outer join rm05tmp on rm03_logid = rm05_logid 
                    WHERE rm03_date ='" + _date.ToShortDateString() + @"' 
                        and rm03_callid = " + _callID.ToString(), "rm03");
                }
            }

            // Only the first row is read; any other rows that match the filter are ignored.
            System.Data.DataView dv = ds.Tables["rm03"].DefaultView;
            // When no row is found, no field is changed and _bNew keeps its value.
            if (dv.Count == 0)
            {
                _bValidCall = false;
                return false;
            }

            // Each column is copied only when it is not NULL, so a NULL leaves the field at its
            // earlier value, whether that came from a constructor default or from an earlier load.
            if (dv[0]["istemp"] != DBNull.Value)
            {
                _bTemp = Convert.ToBoolean(dv[0]["istemp"]);

            }
            if (dv[0]["rm03_date"] != DBNull.Value)
                _date = (System.DateTime)dv[0]["rm03_date"];

            if (dv[0]["rm03_rout"] != DBNull.Value)
                _nRoute = (int)dv[0]["rm03_rout"];

            if (dv[0]["rm03_sequ"] != DBNull.Value)
                _dSeq = (decimal)dv[0]["rm03_sequ"];

            if (dv[0]["rm03_cust"] != DBNull.Value)
                _nCust = (int)dv[0]["rm03_cust"];

            if (dv[0]["rm03_site"] != DBNull.Value)
                _nSite = (int)dv[0]["rm03_site"];

            if (dv[0]["rm03_serv"] != DBNull.Value)
                _nServ = (int)dv[0]["rm03_serv"];

            if (dv[0]["rm03_qty"] != DBNull.Value)
                _dQty = (decimal)dv[0]["rm03_qty"];

            if (dv[0]["rm03_actv"] != DBNull.Value)
                _strActv = (string)dv[0]["rm03_actv"];

            if (dv[0]["rm03_refn"] != DBNull.Value)
                _strRefn = (string)dv[0]["rm03_refn"];
            
            if (dv[0]["rm03_time"] != DBNull.Value)
                _time = (System.DateTime)dv[0]["rm03_time"];

            if (dv[0]["rm03_tim2"] != DBNull.Value)
                _time2 = (System.DateTime)dv[0]["rm03_tim2"];

            if (dv[0]["rm03_wonu"] != DBNull.Value)
                _nWO = (int)dv[0]["rm03_wonu"];

            if (dv[0]["rm03_data"] != DBNull.Value)
                _strData = (string)dv[0]["rm03_data"];

            if (dv[0]["rm03_ttkn"] != DBNull.Value)
                _timeTaken = (System.DateTime)dv[0]["rm03_ttkn"];

            if (dv[0]["rm03_utkn"] != DBNull.Value)
                _UserTaken = (string)dv[0]["rm03_utkn"];

            if (dv[0]["rm03_tfin"] != DBNull.Value)
                _timeFinished = (System.DateTime)dv[0]["rm03_tfin"];

            if (dv[0]["rm03_ufin"] != DBNull.Value)
                _UserFinished = (string)dv[0]["rm03_ufin"];

            if (dv[0]["rm03_tdis"] != DBNull.Value)
                _timeDispatched = (System.DateTime)dv[0]["rm03_tdis"];

            if (dv[0]["rm03_udis"] != DBNull.Value)
                _UserDispatched = (string)dv[0]["rm03_udis"];

            if (dv[0]["rm03a_stim"] != DBNull.Value)
                _timeStarted = (System.DateTime)dv[0]["rm03a_stim"];

            // Once the row's log ID is stored, any later LoadCall on this object uses the log ID
            // query.
            if (dv[0]["rm03_logid"] != DBNull.Value)
                _logID = (int)dv[0]["rm03_logid"];

            if (dv[0]["rm03_assignedcont"] != DBNull.Value)
                _bContainerAssigned = (bool)dv[0]["rm03_assignedcont"];

            if (dv[0]["rm03_unassignedcont"] != DBNull.Value)
                _bContainerUnassigned = (bool)dv[0]["rm03_unassignedcont"];

            if (dv[0]["rm03_orig_date"] != DBNull.Value)
                _origDate = (System.DateTime)dv[0]["rm03_orig_date"];

            if (dv[0]["rm03_chg"] != DBNull.Value)
                _chg = (decimal)dv[0]["rm03_chg"];

            if (dv[0]["rm03_callID"] != DBNull.Value)
                _callID = (int)dv[0]["rm03_callid"];

            if (dv[0]["rm03_callnumber"] != DBNull.Value)
                _callNumber = (int)dv[0]["rm03_callnumber"];

            if (dv[0]["rm03_storig"] != DBNull.Value)
                _originalStagedID = (int)dv[0]["rm03_storig"];

            if (dv[0]["rm03_stprev"] != DBNull.Value)
                _prevStagedID = (int)dv[0]["rm03_stprev"];

            if (dv[0]["rm03_stnext"] != DBNull.Value)
                _nextStagedID = (int)dv[0]["rm03_stnext"];
            
            if (dv[0]["rm03_pchg"] != DBNull.Value)
                _pCharge = (decimal)dv[0]["rm03_pchg"];

            // When there is no temp row, the log ID query gives 0.00, but the other two queries
            // give NULL, so _chargeRate keeps its earlier value.
            if(dv[0]["rm05_rate"] != DBNull.Value)
                _chargeRate = (decimal)dv[0]["rm05_rate"];

            // Worked example: a stored value of 3 gives "ARR AT LANDFILL"; 0 or any value outside
            // 1 to 4 gives an empty string.
            if (dv[0]["rm03_prog"] != DBNull.Value)
                _progress = dv[0]["rm03_prog"].ToString() == "1" ? "ARR AT SITE" : dv[0]["rm03_prog"].ToString() == "2" ? "DEPT FROM SITE" : dv[0]["rm03_prog"].ToString() == "3" ? "ARR AT LANDFILL" : dv[0]["rm03_prog"].ToString() == "4" ? "RET FROM LANDFILL" : "";

            // These are taken after all columns are read, so they hold the site and service stored
            // in the row for this load.
            _origSite = _nSite;
            _origServ = _nServ;

            // The RM19 values and the related work order are read only after a row has been found
            // and the fields set.
            _LoadRM19Values();
            _GetRelatedWO();

            _bValidCall = true;
            // With _bNew false, the Route setter now refuses changes and SaveNewCall refuses to
            // insert the call again.
            _bNew = false;

            return true;
        }


        // returns true if the update was successful
        public override bool UpdateCall()
        {
            // A new call has no rm03 row to update; SaveNewCall must insert it first.
            if (_bNew)
            {
                // this is a new call, it cant be saved like this
                return false;
            }

            // A missing log ID or call number is assigned before the statement is built, because
            // rm03_callnumber is part of the SET list.
            if (_logID < 0)
            {
                _AddLogID();
            }

            if (_callNumber < 0)
            {
                _AddCallNumber();
            }

            string strEscData = _EscapeSql(_strData);

            // A range end that was never set takes the start time, so 08:00 with no end is written
            // as 08:00 to 08:00.
            if (_time2 == DateTime.MinValue)
                _time2 = _time;

       
            string strData = "";
            string strWO = "";
            // CM12_STAGED is read for the current activity. If no CM12 row exists, the null scalar
            // becomes false through Convert.ToBoolean, and the call is handled as not staged.
            if (System.Convert.ToBoolean(_dbData.ExecuteScalar("SELECT CM12_STAGED FROM CM12 WHERE CM12_CODE='" + _EscapeSql(_strActv) + "'")) == true)
            {
                // For a staged activity that has data or a work order, both go to the billable or
                // hauled record that _GetBillableCall finds, and the rm03 copies are set to NULL.
                if (_strData != "" || _nWO > -1)
                {
                    // check if staged activity is for billable or hauled
                    string strTable = "";
                    int nLogID = -1;
                    // Fills the table prefix and that record's log ID through the ref arguments;
                    // the UPDATE runs only when a table name comes back.
                    _GetBillableCall(ref strTable, ref nLogID);
                    // A work order of -1 and empty data are written as NULL in the billable
                    // record.
                    string SQL = "UPDATE " + strTable + " SET " + strTable + "_wonu=" + (_nWO == -1 ? "NULL" : "'" + _nWO.ToString() + "'") + "," + strTable + "_DATA=" + (_strData == "" ? "NULL" : "'" + strEscData + "'") + " WHERE " + strTable + "_LOGID=" + nLogID;

                    // update billable
                    if (strTable != "")
                    _dbData.ExecuteSqlNonQuery(SQL);

                    // update staged
                    strData = " rm03_data=NULL,";
                    // strWO has no trailing comma here or in the other branches; the statement
                    // adds ", " after it.
                    strWO = " rm03_wonu=NULL";
                }
                else
                {
                    // for containerized
                    strData = !string.IsNullOrEmpty(_strData) && _strData.Trim().Length > 0 ? " rm03_data = '" + strEscData + "', " : " rm03_data = NULL, ";
                    // A staged activity with no data and no work order is written to rm03 the same
                    // way as a call that is not staged.
                    strWO = " rm03_wonu=" + (_nWO == -1 ? "NULL" : "'" + _nWO.ToString() + "'"); 
                }
            }
            else
            {
                // Data that is null, empty or only whitespace is written as NULL; otherwise the
                // escaped text is written.
                strData = !string.IsNullOrEmpty(_strData) && _strData.Trim().Length > 0 ? " rm03_data = '" + strEscData + "', " : " rm03_data = NULL, ";
                strWO = " rm03_wonu=" + (_nWO == -1 ? "NULL" : "'" + _nWO.ToString() + "'"); 

            }

            MelveZo.CommonUtility.ValidateDateRoute(_nRoute, _date);

            // Each flag string ends with ", " so the next SET item can follow it directly.
            string strAssignedContainer = (_bContainerAssigned == true ? "1, " : "0, ");
            string strUnassignedContainer = (_bContainerUnassigned == true ? "1, " : "0, ");

            string SQLstatement = "";

            SQLstatement += " UPDATE rm03 SET ";
            SQLstatement = SQLstatement + " rm03_site = '" + _nSite.ToString() + "', ";
            SQLstatement = SQLstatement + " rm03_serv = '" + _nServ.ToString() + "', ";
            SQLstatement = SQLstatement + " rm03_rout = '" + _nRoute.ToString() + "', ";
            SQLstatement = SQLstatement + " rm03_sequ = '" + _dSeq.ToString() + "', ";
            SQLstatement = SQLstatement + " rm03_qty = '" + _dQty.ToString() + "', ";
            SQLstatement = SQLstatement + " rm03_actv = " + ((_strActv == null || _strActv.ToString() == "") ? "NULL" : "'" + _EscapeSql(_strActv) + "'") + ",";
            SQLstatement = SQLstatement + " rm03_refn = '" + _strRefn.Replace("'", "''") + "', ";

            // The 1900-01-01 default for a new call becomes NULL; any other time is written with
            // its default string form.
            SQLstatement = SQLstatement + " rm03_time = " + (_time == new DateTime(1900, 1, 1) ? "NULL" : "'" + _time.ToString() + "'") + ", ";
            SQLstatement = SQLstatement + " rm03_tim2 = " + (_time2 == new DateTime(1900, 1, 1) ? "NULL" : "'" + _time2.ToString() + "'") + ", ";
            SQLstatement = SQLstatement + " rm03_callnumber = '" + _callNumber.ToString() + "', ";
            SQLstatement = SQLstatement + strWO + ", ";
            SQLstatement = SQLstatement + " rm03_assignedcont = " + strAssignedContainer;
            SQLstatement = SQLstatement + " rm03_unassignedcont = " + strUnassignedContainer;
            // The 1970 cutoff puts both MinValue and the 1900 defaults in the NULL case.
            SQLstatement += (_timeFinished > new DateTime(1970, 1, 1) ? " rm03_tfin = '" + _timeFinished.ToString() + "', " : " rm03_tfin = NULL, ");
            // The finishing user is written only when it is not blank and a finish time is also
            // set; otherwise the column is cleared.
            SQLstatement += (_UserFinished != null && _UserFinished.Trim().Length > 0 && _timeFinished > new DateTime(1970, 1, 1) ? " rm03_ufin = '" + _UserFinished.Replace("'", "''") + "', " : " rm03_ufin = NULL, ");
            // Progress is cleared only for a finished call; otherwise rm03_prog stays as it is.
            SQLstatement += (_timeFinished > new DateTime(1970, 1, 1) ? "rm03_prog=NULL," : "");
            SQLstatement += (_timeDispatched > new DateTime(1970, 1, 1) ? " rm03_tdis = '" + _timeDispatched.ToString() + "', " : " rm03_tdis = NULL, ");
            SQLstatement += (_UserDispatched != null && _UserDispatched.Trim().Length > 0 && _timeDispatched > new DateTime(1970, 1, 1) ? " rm03_udis = '" + _UserDispatched.Replace("'", "''") + "', " : " rm03_udis = NULL, ");
            SQLstatement += strData;
            SQLstatement += (_origDate > DateTime.MinValue ? " rm03_orig_date = '" + _origDate.ToShortDateString() + "', " : " rm03_orig_date = NULL, ");
            SQLstatement = SQLstatement + " rm03_storig=" + (_originalStagedID == -1 ? "NULL" : _originalStagedID.ToString()) + ",";
            SQLstatement = SQLstatement + " rm03_stprev=" + (_prevStagedID == -1 ? "NULL" : _prevStagedID.ToString()) + ",";
            SQLstatement = SQLstatement + " rm03_stnext=" + (_nextStagedID == -1 ? "NULL" : _nextStagedID.ToString()) + ",";
            // rm03_pchg is the last SET item and has no trailing comma.
            SQLstatement = SQLstatement + " rm03_pchg=" + _pCharge.ToString();
            
            SQLstatement += " WHERE ";
            SQLstatement = SQLstatement + " rm03_date = '" + _date.ToShortDateString() + "' AND ";
            // The key matches LoadCall's: date plus call ID when one exists, otherwise date, route
            // and sequence.
            if (_callID <= -1)
            {
                SQLstatement = SQLstatement + " rm03_rout=" + _nRoute.ToString() + " AND ";
                SQLstatement = SQLstatement + " rm03_sequ=" + _dSeq.ToString();
            }
            else
            {
                SQLstatement = SQLstatement + " rm03_callID=" + _callID.ToString();
            }


            // Removes a comma that would sit directly before WHERE if the last SET item ended with
            // one.
            SQLstatement = SQLstatement.Replace(",  WHERE", "  WHERE");

            // If no row is matched, false is returned and none of the follow-up updates or change
            // logs run.
            int nRowsAffected = _dbData.ExcuteSqlNonQuery(SQLstatement);
            if (nRowsAffected == 0)
                return false;

            // These run in order and only after rm03 has been updated: the temp row first, then
            // related site and service, quantities, RM19, and last the logged changes.
            _updateRm05tmp();

            _UpdateRelatedSiteServ();

            _UpdateRelatedQTYs();
            _UpdateRM19();
            // log changes for EPro
            _LogChanges();

            return true;
        }



        // returns true if the save was successful
        public override bool SaveNewCall()
        {
            // pass along null
            return SaveNewCall(null);
        }

        public bool SaveNewCall(string strUser)
        {
            if (!_bNew)
            {
                // cannot save an existing call as new
                if (ShowSaveErrors)
                {
                    MelveZo.MessageDialogs.TxMessageDialog.Show("Not a new call, cannot resave.", "Save");
                }
                return false;
            }

            if (_nCust == -1 || _nSite == -1 || _nServ == -1)
                return false;
            
            DataTable dt = _dbData.GetDataSet(SaveNewCallSQL(strUser, true), "rm03").Tables[0];
            if (dt.Rows.Count > 0)
            {
                _logID = (int)dt.Rows[0][0];
                
                // Rolls off scheduling is tried for the route and date just saved, and only after
                // the insert returned a row.
                ScheduleRollOff(Route, Date);
            }
            else
            {
                if (ShowSaveErrors)
                {
                    MelveZo.MessageDialogs.TxMessageDialog.Show("Save could not be committed to database.", "Save");
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines if roll off route sheet type and sequence is last, and if so schedules the route if the route hasn't been scheduled 
        /// </summary>
        private void ScheduleRollOff(int routeNumber, DateTime routeDate)
        {
            // Counts rm01 rows for this route whose type is a CD14 code on the route sheet
            // described 'Roll Off'. If there are none, no scheduling is done.
            int routeSheetCount = (int)_dbData.ExcuteScalar(@"select count(*) from rm01
            join
            (
                select 
	               CD14_CODE
                from 
	               cd14
	               join Melteren_DATA.dbo.routesheets on CD14_ROUTESHEETID = ROUTESHEETS_ID 
                where 
	               ROUTESHEETS_DESC = 'Roll Off'
            ) routesheets on routesheets.CD14_CODE = RM01_TYPE
            where RM01_NUMB = " + routeNumber);
            
            if(routeSheetCount < 1)
                return;
               
            // This gives true only when the route has no rm09 row for the date, no rm02 rows, and
            // no rm03 call on that date and route with a sequence other than this call's.
            bool bScheduleRoute1 = (bool)_dbData.ExcuteScalar($@"declare @date datetime set @date = '{routeDate.ToShortDateString()}' SELECT 
                        CASE 
	                       --when the route is not scheduled
	                       WHEN  NOT EXISTS(select * from rm09 where RM09_DATE =@date and RM09_ROUT = " + routeNumber + @") 
	                       THEN 
		                      CASE 
			                     --and there are no routed called on the route
			                     WHEN NOT EXISTS(select * from rm02 where RM02_NUMB = " + routeNumber + @") 
			                     THEN 
				                    CASE 
				                        --and there are no scheduled calls on the route
				                        WHEN NOT EXISTS(select * from rm03 where RM03_DATE =@date and RM03_ROUT = " + routeNumber + " and RM03_SEQU <> " + Sequence + @") 
				                        --Schedule the route
				                        THEN CAST(1 as bit)
				                        ELSE  CAST(0 as bit)
				                    END
			                     ELSE CAST(0 as bit)
		                      END
	                       ELSE CAST(0 as bit)
                        END");

            if (!bScheduleRoute1)
                return;

            //This second check is here to avoid scheduling the same route twice in a row.  
            //	It uses CEILING (which is rounding up) to determine that a route sequence that is not an integral
            //	is the last sequence on the route.  You can have at most only two decimal place in a sequence number.  If you have atleast .01 
            //	then remove the .01.

            int isScheduleRoute = (int)_dbData.ExcuteScalar(@"declare @date datetime set @date = '" + routeDate.ToShortDateString() + @"' 
                                select 
                                    count(*)
					            from 
                                    rm03 
                                    inner join rm01 on rm03_rout = rm01_numb
					            where 
                                    rm03_rout=" + routeNumber + @" and rm03_date=@date and ceiling(rm03_sequ)>rm03_sequ");

            if (isScheduleRoute != 1)
                return;

            // The rm09 counters are inserted as zeros, and rm09_call gets isScheduleRoute, which
            // is 1 at this point.
            const int loadedWeightCount = 0;
            const int loadedMinutesCount = 0;
            const int scaleTicketCount = 0;
            const int scaleRunCount = 0;
            const int scaleErrorCount = 0;
            const int newCallCount = 0;
            string routeScheduleSQL = $@"insert into rm09 (rm09_date, rm09_rout, rm09_user, rm09_udte, rm09_strt, rm09_canc, rm09_cans, rm09_ssrv, rm09_ntwk, rm09_nsrv, rm09_news, rm09_call) values ('{routeDate.ToShortDateString()}', {routeNumber}, '{_EscapeSql(MelveZo.User.strUserId)}', '{DateTime.Today.ToShortDateString()}', {loadedWeightCount}, {loadedMinutesCount}, {scaleTicketCount}, {scaleRunCount}, {scaleErrorCount}, {newCallCount}, {newCallCount}, {isScheduleRoute})";
            _dbData.ExcuteSqlNonQuery(routeScheduleSQL);
            

            //to capture sql for loadtest report
            MelveZo.User.SetLoadTestScript("ScheduleRoute", routeScheduleSQL);
        }

        public string SaveNewCallSQL(string strUser, bool bNewLogIDVar) //for the EN pickup
        {
            if (_nCust == -1 || _nSite == -1 || _nServ == -1)
                return "";

            // A missing or pre-1971 original date takes the call's own date, so a later unassign
            // or complete can go back to it.
            if (_origDate.Year <= 1970)
                _origDate = _date;

            // A null user is replaced by the Code of a new TxUser.
            if (strUser == null)
            {
                TxUser user = new TxUser();
                strUser = user.Code;
            }

            string strWO = ""; //check there is a work order number
            // For a call from a staged chain, a count above zero means the activity is not staged,
            // and the work order is kept. Otherwise _strData is cleared.
            if (_originalStagedID != -1)
            {
                // check if activity is not 'billable'
                int cnt = _dbData.GetRecordCount("CM12 WHERE CM12_CODE='" + _EscapeSql(_strActv) + "' AND CM12_STAGED=0");
                // Only work orders above 0 are written; both 0 and -1 give NULL.
                if (cnt > 0)
                {
                    // for staged
                    if (_nWO > 0)
                        strWO = _nWO.ToString();
                }
                else
                {
                    // for containerized goes into billable table
                    _strData = "";
                }
            }
            else
            {  
                // for containerized
                if (_nWO > 0)
                    strWO = _nWO.ToString();
            }

            // Builds a facility label from the cm05 and lm01 rows for the customer, site and
            // service. If the lm01 join finds nothing, SQL Server's default NULL concatenation
            // returns NULL and nothing is appended.
            object oScalar = _dbData.ExecuteScalar(@" 
                select '(Facility: ' + lm01_dste + ' - ' + lm01_name + ')' as facility
				from cm05
				left outer join lm01 on lm01_dste=cm05_fac 
                WHERE CM05_CUST=" + _nCust.ToString() + " AND CM05_SITE=" + _nSite.ToString() + " AND CM05_SERV=" + _nServ.ToString());

            // The "(Facility:" check keeps a repeated save from adding the label twice. A
            // non-empty note gets the label on a new line.
            if(oScalar != null && oScalar != DBNull.Value && oScalar.ToString() != "" && !_strData.Contains("(Facility:"))
            {
                _strData = _strData + (_strData == "" ? "" : "\r\n") + oScalar.ToString();
            }


            // The dispatch is always stamped with now and this user; the taken time and user are
            // filled only when no taking user is present yet.
            _timeDispatched = DateTime.Now;
            _UserDispatched = strUser;
            if (_UserTaken == null || _UserTaken.Length==0)
            {
                _UserTaken = strUser;
                _timeTaken = DateTime.Now;
            }

            string strTimeFinished = "";
            string strTimeFinishedVal = "";
            // Optional column names and their values are added as matching strings, so the column
            // list and the VALUES list stay in the same order.
            if (_timeFinished > DateTime.MinValue)
            {
                strTimeFinished = ",rm03_tfin,rm03_ufin";
                strTimeFinishedVal = ",'" + _timeFinished.ToString() + "','" + _EscapeSql(_UserFinished) + "'";
            }

            if (_time2 == DateTime.MinValue)
                _time2 = _time;

            string strOriginalDateToShortDateString = "";
            string strOriginalDateToShortDateStringVal = "";
            // Because _origDate was filled from _date above, this column is included unless _date
            // itself is MinValue.
            if (_origDate > DateTime.MinValue)
            {
                strOriginalDateToShortDateString = ",rm03_orig_date";
                strOriginalDateToShortDateStringVal = ",'" + _origDate.ToShortDateString() + "'";
            }

            string strSQL = "";
            if (bNewLogIDVar)
            {
                strSQL = "declare @logid int ";
                strSQL += "declare @callnumber int ";
            }

            // A new call number is read from the SY00 CALL_NUM counter under UPDLOCK, and the
            // counter is then incremented. The row gets the value that was read before the
            // increment.
            if (_callNumber < 0)
            {
                strSQL += "SELECT @callnumber = SY00_LAST FROM SY00 WITH (UPDLOCK) WHERE SY00_TYPE = 'CALL_NUM' UPDATE SY00 SET SY00_LAST = SY00_LAST+1 WHERE SY00_TYPE = 'CALL_NUM' ";
            }
            else
            {
                strSQL = strSQL + "SELECT @callnumber = " + _callNumber.ToString() + " ";
            }

            // A new log ID comes from the CALL_LOG counter in the same way; an existing one is
            // reused as it is.
            if (LogID <= 0)
            {
                // new transaction
                strSQL += "SELECT @logid = SY00_LAST FROM SY00  WITH (UPDLOCK) WHERE SY00_TYPE = 'CALL_LOG' UPDATE SY00 SET SY00_LAST=SY00_LAST+1 WHERE SY00_TYPE = 'CALL_LOG' ";
            }
            else
            {
                // update transaction
                strSQL += "SELECT @logid = " + LogID + " ";
            }

            // The column order here must match the VALUES list built below.
            strSQL += @" INSERT INTO rm03 ( rm03_callnumber, rm03_callID, rm03_date, rm03_rout, rm03_sequ, rm03_cust, rm03_site, rm03_serv, 
                                    rm03_qty, rm03_actv, rm03_refn, rm03_time, rm03_tim2, rm03_wonu, rm03_data, rm03_ttkn, rm03_utkn, rm03_logid, rm03_tdis, 
                                    rm03_udis, rm03_chg " + strTimeFinished + strOriginalDateToShortDateString + @",rm03_storig,rm03_stprev,rm03_stnext,rm03_pchg,rm03_orig_sequ ) ";

            strSQL += " VALUES ( ";
            strSQL += " @callnumber , ";
            strSQL += (_callID != -1 ? _callID.ToString() + ", " : " NULL, ");
            strSQL = strSQL + " '" + _date.ToShortDateString() + "', ";
            strSQL = strSQL + " '" + _nRoute.ToString() + "', ";
            strSQL = strSQL + " '" + _dSeq.ToString() + "', ";
            strSQL = strSQL + " '" + _nCust.ToString() + "', ";
            strSQL = strSQL + " '" + _nSite.ToString() + "', ";
            strSQL = strSQL + " '" + _nServ.ToString() + "', ";
            strSQL = strSQL + " '" + _dQty.ToString() + "', ";
            strSQL += (_strActv != null && _strActv.Trim().Length > 0 ? " '" + _EscapeSql(_strActv) + "', " : " NULL, ");
            strSQL += (_strRefn != null && _strRefn.Trim().Length > 0 ? " '" + _strRefn.Replace("'", "''") + "', " : " NULL, ");
            // Both rm03_time and rm03_tim2 depend on _time being after 1900-01-01, so with the
            // new-call default both are NULL.
            strSQL = strSQL + " " + ((_time > new DateTime(1900, 1, 1, 0, 0, 0)) ? " '" + _time.ToString() + "' " : "NULL") + ", ";
            strSQL += " " + ((_time > new DateTime(1900, 1, 1, 0, 0, 0)) ? " '" + _time2.ToString() + "' " : "NULL") + ", ";
            strSQL += (strWO != null && strWO.Trim().Length > 0 ? " '" + strWO + "', " : " NULL, ");
            strSQL += (_strData != "" ? " '" + _strData.Replace("'", "''") + "', " : " NULL, ");
            // The taken time is always written, quoted in its default string form.
            strSQL += " '" + _timeTaken + "', ";
            strSQL += (_UserTaken != null && _UserTaken.Trim().Length > 0 ? " '" + _EscapeSql(_UserTaken) + "', " : " NULL, ");
            strSQL += " @logid, ";
            strSQL = strSQL + " '" + _timeDispatched.ToString() + "', ";
            strSQL = strSQL + " '" + _EscapeSql(_UserDispatched) + "', ";
            // rm03_chg is written unquoted; the optional value strings that follow each start with
            // a comma.
            strSQL += _chg.ToString();

            strSQL += strTimeFinishedVal;
            strSQL += strOriginalDateToShortDateStringVal;

            strSQL = strSQL + ", " + (_originalStagedID == -1 ? "NULL" : _originalStagedID.ToString()) + ",";
            strSQL = strSQL + " " + (_prevStagedID == -1 ? "NULL" : _prevStagedID.ToString()) + ",";
            strSQL = strSQL + " " + (_nextStagedID == -1 ? "NULL" : _nextStagedID.ToString()) + ",";
            strSQL = strSQL + " " + _pCharge.ToString() + ",";
            // rm03_orig_sequ gets the sequence the call is inserted with.
            strSQL = strSQL + " " + _dSeq.ToString();
            
            strSQL += " ) ";

            // A priority above zero gets a new RM19 row for a new log ID, or the SQL from
            // _UpdateRM19SQL for an existing one.
            if (_nPriority > 0)
            {
                if (LogID <= 0)
                    strSQL = strSQL + " INSERT INTO RM19 VALUES(@logid," + _nPriority.ToString() + ") ";
                else if (LogID > 0)
                    strSQL = strSQL + _UpdateRM19SQL();
            }

            // SaveNewCall reads this result to learn the log ID.
            strSQL += @"select  @logid ";

            // The new flag is cleared when the SQL is built, before it runs. If the batch fails, a
            // second SaveNewCall returns false.
            _bNew = false;

            //to capture sql for loadtest report
            if (bNewLogIDVar && bForReverseCompletion)
                MelveZo.User.SetLoadTestScript("ReverseComplete", strSQL);
            else if (bNewLogIDVar)
                MelveZo.User.SetLoadTestScript("ScheduleCallin", strSQL);
            return strSQL;
        }

        /// <summary>
        /// Builds, without running it, an insert into rm03c holding the call's key fields plus exc.
        /// It returns an empty string when the customer, site or service is -1.
        /// </summary>
        public string SaveChangeCallSQL(int exc) //to save a change call into the temp call change table
        {
            if (_nCust == -1 || _nSite == -1 || _nServ == -1)
                return "";

            string strSQL = "";

            strSQL += @" INSERT INTO rm03c ( rm03c_callid, rm03c_date, rm03c_rout, rm03c_sequ, 
                                        rm03c_cust, rm03c_site, rm03c_serv, rm03c_qty, 
                                        rm03c_actv, rm03c_refn, rm03c_exc) ";

            strSQL += " VALUES ( ";
            strSQL += (_callID != -1 ? _callID.ToString() + ", " : " NULL, ");
            strSQL = strSQL + " '" + _date.ToShortDateString() + "', ";
            strSQL = strSQL + " '" + _nRoute.ToString() + "', ";
            strSQL = strSQL + " '" + _dSeq.ToString() + "', ";
            strSQL = strSQL + " '" + _nCust.ToString() + "', ";
            strSQL = strSQL + " '" + _nSite.ToString() + "', ";
            strSQL = strSQL + " '" + _nServ.ToString() + "', ";
            strSQL = strSQL + " '" + _dQty.ToString() + "', ";
            strSQL += (_strActv != null && _strActv.Trim().Length > 0 ? " '" + _EscapeSql(_strActv) + "', " : " NULL, ");
            strSQL += (_strRefn != null && _strRefn.Trim().Length > 0 ? " '" + _strRefn.Replace("'", "''") + "', " : " NULL, ");
            strSQL += exc.ToString();

            strSQL += " ) ";

            return strSQL;
        }


        /// <summary>
        /// cancels the current call
        /// </summary>
        /// <param name="cancellationReason">reason for canceling the call</param>
        public bool CancelCall(string cancellationReason)
        {
            // The cancellation is written to the event log before any database change, whatever
            // the outcome.
            MelveZo.TxLogging.TxLog.WriteEventLog(MelveZo.TxLogging.TxLog.LogTypes.ChangedAssignedCall, $@"Call canceled on {_date.ToShortDateString()} for {Cust}.{Site}.{Serv} for route# {Route} sequence# {Sequence}{(WorkOrderNum == -1 ? " No WorkOrder# " : " WorkOrder# " + WorkOrderNum)}{(string.IsNullOrWhiteSpace(cancellationReason) ? "" : " Reason: " + cancellationReason)}", Cust, Site, Serv,LogID,Route,Sequence);

            // This is true for a whole-number sequence. For example, 5 gives floor 5, which equals
            // 5; 5.01 gives floor 5, which does not.
            bool bInteger = (Math.Floor(Double.Parse(this._dSeq.ToString())) == Double.Parse(this.Sequence.ToString()));

            // A whole-number sequence has its quantity negated and its related records deleted,
            // and the row is then updated; UpdateCall's result is not checked. Other sequences are
            // deleted outright.
            if(bInteger) //removing frequency
            {
                this.Quantity = this.Quantity * new decimal(-1);
                if (!_DeleteRelatedRecords())
                    return false; 
                UpdateCall();
                return true;
            }
            else
            {
                //Removing ADDITIONAL 
                return DeleteCall();     
            }          
        }

        /// <summary>
        /// cancels the current call
        /// </summary>
        /// <remarks>this is a convenience overload for the cancel call method. it passes an empty string as the cancellation reason.</remarks>
        public bool CancelCall()
        {
            return CancelCall("");
        }

        /// <summary>
        /// Deletes in this order: related records (stopping with false if that fails), then related
        /// call updates, then interface rows, then the rm03 row. It returns true only if an rm03
        /// row was removed.
        /// </summary>
        public override bool DeleteCall()
        {
            if (!_DeleteRelatedRecords())
                return false;

            _UpdateRelatedCalls();

            if(TxOBC.AnyInterfaceImplemented())
            {
                // All four interface deletes go in one batch keyed by log ID; IM02 is matched on
                // the encoded log ID.
                string strSQL1 = " DELETE FROM IM01 WHERE IM01_LOGID=" + LogID.ToString()
                    + " DELETE FROM IM02 WHERE IM02_EN_LOGID='" + TxObjects.Cryptography.Cryptography.Encode(LogID.ToString()) + "'"
                    + " DELETE FROM RM03A WHERE RM03a_LOGID=" + LogID.ToString()
                    + " DELETE FROM RM05TMP WHERE RM05_LOGID =" + LogID.ToString();

                _dbData.ExecuteSqlNonQuery(strSQL1);
            }

            if (_callID <= -1)
            {
                int nRowsAffected = _dbData.ExcuteSqlNonQuery("DELETE FROM RM03 WHERE rm03_date ='" + _date.ToShortDateString() + "' and rm03_rout='" + _nRoute.ToString() + "' and rm03_sequ='" + _dSeq.ToString() + "'");

                return nRowsAffected != 0;
            }
            else
            {
                int nRowsAffected = _dbData.ExcuteSqlNonQuery("DELETE FROM RM03 WHERE rm03_callID=" + _callID.ToString() + " AND rm03_date ='" + _date.ToShortDateString() + "'");

                return nRowsAffected != 0;
            }
        }

        /// <summary>
        /// Removes only the rm03 row by the usual key, leaving related records and calls alone; it
        /// is used once the replacement call has been saved.
        /// </summary>
        private bool DeleteCallNoUpdate()
        {
            if (_callID <= -1)
            {
                int nRowsAffected = _dbData.ExcuteSqlNonQuery("DELETE FROM RM03 WHERE rm03_date ='" + _date.ToShortDateString() + "' and rm03_rout='" + _nRoute.ToString() + "' and rm03_sequ='" + _dSeq.ToString() + "'");

                return nRowsAffected != 0;
            }
            else
            {
                int nRowsAffected = _dbData.ExcuteSqlNonQuery("DELETE FROM RM03 WHERE rm03_callID=" + _callID.ToString() + " AND rm03_date ='" + _date.ToShortDateString() + "'");

                return nRowsAffected != 0;
            }
        }

        /// <summary>
        /// Related records are deleted before the new unassigned call is saved, and they are not
        /// restored if that save fails and null is returned.
        /// </summary>
        public TxUnassignedCall UnassignCall()
        {
            if (!_DeleteRelatedRecords())
                return null;

            TxUnassignedCall call = new TxUnassignedCall();
            if (_origDate.Year > 1970)
            {
                // if original date is used the dispatch has been edited and the call should be
                // reverted to the call-in state
                call.Date = _origDate;
                call.Time = this.Time;
                call.TimeTo = this.TimeTo;
            }
            else
            {
                call.Date = this.Date;
                call.Time = this.Time;
                call.TimeTo = this.TimeTo;
            }
            // The log ID, call number, call ID and staged links carry over, so the unassigned call
            // keeps the same identifiers.
            call.Cust = this.Cust;
            call.Site = this.Site;
            call.Serv = this.Serv;
            call.Quantity = this.Quantity;
            call.Activity = this.Activity;
            call.Reference = this.Reference;
            call.WorkOrderNum = this.WorkOrderNum;
            call.WorkOrderText = this.WorkOrderText;
            call.TimeTaken = this.TimeTaken;
            call.UserTaken = this.UserTaken;
            call.LogID = this.LogID;
            call.CallNumber = this.CallNumber;
            call.CallID = this.CallID;
            call.OriginalStagedID = this.OriginalStagedID;
            call.PreviousStagedID = this.PreviousStagedID;
            call.NextStagedID = this.NextStagedID;

            if (call.SaveNewCall())
            {
                call.LockCall();
                // The rm03 row is removed only after the unassigned call is saved and locked; the
                // delete result is not checked.
                DeleteCallNoUpdate();
                return call;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The defaults are an amount of 0.00, no invoice date (MinValue), an empty rate ID and a
        /// null user, which SaveNewCallSQL would replace with the current TxUser.
        /// </summary>
        public TxCompletedCall CompleteCall()
        {
            return _CompleteCall(0.00M, DateTime.MinValue, "", null);
        }

        public TxCompletedCall CompleteCall(decimal BillAmount, DateTime BillingDate)
        {
            return _CompleteCall(BillAmount, BillingDate, "", null);
        }

        public TxCompletedCall CompleteCall(decimal BillAmount, DateTime BillingDate, string ARateID)
        {
            return _CompleteCall(BillAmount, BillingDate, ARateID, null);
        }

        public TxCompletedCall CompleteCall(decimal BillAmount, DateTime BillingDate, string ARateID, string strUser)
        {
            return _CompleteCall(BillAmount, BillingDate, ARateID, strUser);
        }

        /// <summary>
        /// Clears the finish time and user in the database only; _timeFinished and _UserFinished on
        /// this object keep their values.
        /// </summary>
        public void UnFinishCall()
        {
            string strSQL = "UPDATE rm03 SET rm03_tfin=null, rm03_ufin=null";
            if (_callID <= -1)
            {
                strSQL += @" WHERE rm03_date ='" + _date.ToShortDateString() + "' and rm03_rout='" + _nRoute.ToString() + "' and rm03_sequ='" + _dSeq.ToString() + "'";
            }
            else
            {
                strSQL += @" WHERE rm03_date ='" + _date.ToShortDateString() + "' and rm03_callid=" + _callID.ToString();
            }
            _dbData.ExcuteSqlNonQuery(strSQL);
        }

        /// <summary>
        /// Unlike UnassignCall, this does not delete related records. It saves the completed copy
        /// and locks it, then removes the rm03 row, and returns null if the save fails.
        /// </summary>
        private TxCompletedCall _CompleteCall(decimal BillAmount, DateTime BillingDate, string ARateID, string strUser)
        {
            if (_time2 == DateTime.MinValue)
                _time2 = _time;

            TxCompletedCall call = new TxCompletedCall();
            call.CallID = this.CallID;
            call.Date = this.Date;
            call.Cust = this.Cust;
            call.Site = this.Site;
            call.Serv = this.Serv;
            call.Quantity = this.Quantity;
            call.Activity = this.Activity;
            call.Reference = this.Reference;
            call.Time = this._time;
            call.TimeTo = this._time2;
            call.WorkOrderNum = this.WorkOrderNum;
            // The work order text is passed through CheckSingleQuotation before it is copied.
            call.WorkOrderText = MelveZo.CommonUtility.CheckSingleQuotation(this.WorkOrderText);
            call.Route = this._nRoute;
            call.Sequence = this._dSeq;
            // The original date is used only when its year is after 1970; otherwise the call's
            // date is used.
            if (_origDate.Year > 1970)
                call.OriginalDate = this._origDate;
            else
                call.OriginalDate = this.Date;
            call.TimeDispatched = this.TimeDispatched;
            call.UserDispatched = this.UserDispatched;
            call.TimeFinished = this.TimeFinished;
            call.UserFinished = this.UserFinished;
            call.TimeTaken = this.TimeTaken;
            call.UserTaken = this.UserTaken;
            call.LogID = this.LogID;
            call.CallNumber = this.CallNumber;
            call.InvoiceAmount = BillAmount;
            // The invoice date is set only when a billing date was given, so the default MinValue
            // leaves it at the completed call's own default.
            if (BillingDate > DateTime.MinValue)
                call.InvoiceDate = BillingDate;
            call.ARateID = ARateID;
            call.OriginalStagedID = this.OriginalStagedID;
            call.PreviousStagedID = this.PreviousStagedID;
            call.NextStagedID = this.NextStagedID;
            call.PeriodCharge = this.PeriodCharge;

            if (call.SaveNewCall(strUser))
            {
                call.LockCall();
                DeleteCallNoUpdate();
                return call;
            }
            else
            {
                return null;
            }
        }

        // doubles single quotes so a text value can be placed inside a SQL string literal
        private static string _EscapeSql(string value)
        {
            // Null passes through as null; for example, it's becomes it''s.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
