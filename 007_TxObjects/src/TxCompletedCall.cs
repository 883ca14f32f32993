/*
 * Loads, edits, saves and deletes one completed call held in two linked rows: sm01 holds the call
 * itself and sm02 holds its taken, dispatched, finished and started stamps. Every constructor
 * opens its own Database from the User connection settings. Loading constructors find the rows by
 * date plus route and sequence, or by date plus call ID. UpdateCall, SaveNewCall, DeleteCall and
 * InvoiceCall build T-SQL batches by string concatenation and run them through that Database.
 * Property setters report edits to _LogChange, and some values become read-only once the call is
 * saved or invoiced. RescheduleCall copies the call into a TxAssignedCall, saves the copy and then
 * removes this one.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using MelveZo;

namespace TxObjects
{
    public class TxCompletedCall : TxCall
    {
        private DateTime _timeDispatched;
        private string _UserDispatched;
        private DateTime _timeFinished;
        private string _UserFinished;
        /// <summary>
        /// Zero with a scale of two (0.00), so an unset amount is written as "0.00" in the SQL
        /// text.
        /// </summary>
        private decimal _dInvoiceAmount = new decimal(0, 0, 0, false, 2);
        /// <summary>
        /// DateTime.MinValue means "not invoiced". The setters test only whether the year is still
        /// 1, so any date in year 1 still counts as not invoiced.
        /// </summary>
        private DateTime _InvoiceDate = DateTime.MinValue;
        private DateTime _origDate;
        /// <summary>
        /// The literal text "null" is the unset value. _FormatRateID turns it into SQL NULL, not
        /// the string 'null'.
        /// </summary>
        private string _aRateID = "null";
        protected string _UserCompleted = "";
        protected DateTime _timeCompleted;
        protected DateTime _timeWorkCompleted;
        /// <summary>
        /// Same 0.00 default as the invoice amount. It is written into sm01_pchg on both update and
        /// insert.
        /// </summary>
        private decimal _pCharge = new decimal(0, 0, 0, false, 2);
        /// <summary>
        /// Left at its default until loaded or set once. The TimeStarted setter accepts a value
        /// only while the year is still 1.
        /// </summary>
        private DateTime _TimeStarted;

        /// <summary>
        /// A blank instance for a new call. Date and time are set to 1900-01-01, which the save
        /// code treats as "no time" and writes as NULL.
        /// </summary>
        public TxCompletedCall()
        {
            _bNew = true;
            _date = new DateTime(1900, 1, 1);
            _time = new DateTime(1900, 1, 1);
            this._dbData = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
        }

        /// <summary>
        /// Loads an existing call by route date, route and sequence. LoadCall uses this key only
        /// while _callID is -1 or below, so this path depends on _callID still holding such a
        /// value. _bNew is false, so Route, Sequence and UserCompleted cannot be changed
        /// afterwards.
        /// </summary>
        public TxCompletedCall(DateTime dtRouteDate, int nRoute, decimal dSequence)
        {
            _date = dtRouteDate;
            _nRoute = nRoute;
            _dSeq = dSequence;
            _bNew = false;
            // The lock is taken before the Database object exists and before any row is read.
            if (_bLock)
                LockCall();
            this._dbData = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
            LoadCall();
        }

        /// <summary>
        /// Loads an existing call by route date and call ID. LoadCall switches to the call-ID
        /// queries whenever _callID is 0 or above.
        /// </summary>
        public TxCompletedCall(DateTime dtRouteDate, int callID)
        {
            _date = dtRouteDate;
            _callID = callID;
            _bNew = false;
            if (_bLock)
                LockCall();
            this._dbData = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
            LoadCall();
        }

        /// <summary>
        /// Writable only while the call is new. On a loaded or saved call the assignment is
        /// dropped, and a message appears only when _bShowReadOnlyFail is set.
        /// </summary>
        public int Route
        {
            get
            {
                return _nRoute;
            }
            set
            {
                if (_bNew)
                    _nRoute = value;
                else
                {
                    if (_bShowReadOnlyFail)
                        MelveZo.MessageDialogs.TxMessageDialog.Show("Attempt to modify read-only Route Number failed.");
                }
            }
        }
        /// <summary>
        /// Same rule as Route: fixed once the call is loaded or saved, because it is part of the
        /// key used in the route-based WHERE clauses.
        /// </summary>
        public decimal Sequence
        {
            get
            {
                return _dSeq;
            }
            set
            {
                if (_bNew)
                    _dSeq = value;
                else
                {
                    if (_bShowReadOnlyFail)
                        MelveZo.MessageDialogs.TxMessageDialog.Show("Attempt to modify read-only Sequence failed.");
                }
            }
        }
        /// <summary>
        /// Unlike most setters here, this one records no change through _LogChange.
        /// </summary>
        public DateTime OriginalDate
        {
            get
            {
                return _origDate;
            }
            set
            {
                _origDate = value;
            }
        }
        public DateTime TimeDispatched
        {
            get
            {
                return _timeDispatched;
            }
            set
            {
                // The old value is read before the assignment, so the log gets both before and
                // after text. The entry is logged even when the value does not change.
                _LogChange(LoggedChanges.TimeDispatched, _timeDispatched.ToString(), value.ToString());
                _timeDispatched = value;
            }
        }

        public DateTime TimeCompleted
        {
            get
            {
                return _timeCompleted;
            }
            set
            {
                _LogChange(LoggedChanges.TimeCompleted, _timeCompleted.ToString(), value.ToString());
                _timeCompleted = value;
            }
        }

        /// <summary>
        /// Not cached: each read runs a query against RM05.
        /// </summary>
        public DateTime TimeWorkCompleted { get { return _GetWorkCompletedTime(); } }

        public string UserDispatched
        {
            get
            {
                return _UserDispatched;
            }
            set
            {
                _LogChange(LoggedChanges.UserDispatched, _UserDispatched, value);
                _UserDispatched = value;
            }
        }
        /// <summary>
        /// Stored as text but must be blank, "null" or a decimal string by save time, because
        /// _FormatRateID parses it with decimal.Parse and throws FormatException on anything else.
        /// </summary>
        public string ARateID
        {
            get
            {
                return _aRateID;
            }
            set
            {
                _LogChange(LoggedChanges.ARateID, _aRateID, value);
                _aRateID = value;
            }
        }
        public DateTime TimeFinished
        {
            get
            {
                return _timeFinished;
            }
            set
            {
                _LogChange(LoggedChanges.TimeFinished, _timeFinished.ToString(), value.ToString());
                _timeFinished = value;
            }
        }
        public string UserFinished
        {
            get
            {
                return _UserFinished;
            }
            set
            {
                _LogChange(LoggedChanges.UserFinished, _UserFinished, value);
                _UserFinished = value;
            }
        }
        /// <summary>
        /// Editable only while the call is not invoiced (invoice year still 1). A change is logged
        /// with a null old value, and only when the new amount differs, so writing the same amount
        /// twice logs once.
        /// </summary>
        public decimal InvoiceAmount
        {
            get
            {
                return _dInvoiceAmount;
            }
            set
            {
                if (_InvoiceDate.Year == DateTime.MinValue.Year)
                {
                    if (!_dInvoiceAmount.Equals(value))
                        _LogChange(LoggedChanges.InvoiceAmount, null, value.ToString());
                    _dInvoiceAmount = value;
                }
                else
                {
                    if (_bShowReadOnlyFail)
                        MelveZo.MessageDialogs.TxMessageDialog.Show("Attempt to modify read-only Invoice Amount failed.");
                }
            }
        }
        /// <summary>
        /// Can be set once. Any date outside year 1 makes both this property and InvoiceAmount
        /// read-only from then on, so later assignments are refused.
        /// </summary>
        public DateTime InvoiceDate
        {
            get
            {
                return _InvoiceDate;
            }
            set
            {
                if (_InvoiceDate.Year == DateTime.MinValue.Year)
                {
                    _LogChange(LoggedChanges.InvoiceDate, null, value.ToShortDateString());
                    _InvoiceDate = value;
                }
                else
                {
                    if (_bShowReadOnlyFail)
                        MelveZo.MessageDialogs.TxMessageDialog.Show("Attempt to modify read-only Invoice Date failed.");
                }
            }
        }
        /// <summary>
        /// Only a new call accepts this. On a loaded call the value comes from sm01_user.
        /// </summary>
        public string UserCompleted
        {
            get
            {
                return _UserCompleted;
            }
            set
            {
                if (_bNew)
                    _UserCompleted = value;
                else
                {
                    if (_bShowReadOnlyFail)
                        MelveZo.MessageDialogs.TxMessageDialog.Show("Attempt to modify read-only User Completed failed.");
                }
            }
        }
        public decimal PeriodCharge
        {
            // No logging and no read-only rule, unlike the other stored fields.
            get { return _pCharge; }
            set { _pCharge = value; }
        }
        public DateTime TimeStarted
        {
            get
            {
                return _TimeStarted;
            }
            set
            {
                // Set-once with no message: once the year is no longer 1, later assignments are
                // ignored without notice.
                if (_TimeStarted.Year == DateTime.MinValue.Year)
                {
                    _LogChange(LoggedChanges.TimeStarted, null, value.ToString());
                    _TimeStarted = value;
                }
            }
        }

        /// <summary>
        /// Reads the sm01 row first, then the matching sm02 row, using the route/sequence key or
        /// the call-ID key. Returns false and clears _bValidCall when either row is missing.
        /// </summary>
        public override bool LoadCall()
        {
            DataSet rtnDataSet;
            // A _callID of -1 or below means "no ID yet", so the route date, route and sequence
            // identify the row. Otherwise the date and call ID do.
            if (_callID <= -1)
                rtnDataSet = _dbData.GetDataSet("DECLARE @date SMALLDATETIME SET @date = '" + _date.ToShortDateString() + "' SELECT * FROM sm01 WHERE sm01_date = @date and sm01_rout = " + _nRoute.ToString() + " and sm01_sequ = " + _dSeq.ToString(), "sm01");
            else
                rtnDataSet = _dbData.GetDataSet("DECLARE @date SMALLDATETIME SET @date = '" + _date.ToShortDateString() + "' SELECT * FROM sm01 WHERE sm01_date = @date and sm01_callID = " + _callID.ToString(), "sm01");
            
            DataView data = rtnDataSet.Tables["sm01"].DefaultView;

            // No matching sm01 row leaves every field unchanged and marks the call invalid.
            if (data.Count == 0)
            {
                _bValidCall = false;
                return false;
            }
            // Only the first row is read. A NULL column leaves the field at its current value, not
            // at a default, so a reload over an edited instance can keep edited values in those
            // fields.
            if (data[0]["sm01_date"] != DBNull.Value)
                _date = (DateTime)data[0]["sm01_date"];
            if (data[0]["sm01_rout"] != DBNull.Value)
                _nRoute = (int)data[0]["sm01_rout"];
            if (data[0]["sm01_sequ"] != DBNull.Value)
                _dSeq = (decimal)data[0]["sm01_sequ"];
            if (data[0]["sm01_callid"] != DBNull.Value)
                _callID = (int)data[0]["sm01_callid"];
            if (data[0]["sm01_callnumber"] != DBNull.Value)
                _callNumber = (int)data[0]["sm01_callnumber"];
            if (data[0]["sm01_cust"] != DBNull.Value)
                _nCust = (int)data[0]["sm01_cust"];
            if (data[0]["sm01_site"] != DBNull.Value)
                _nSite = (int)data[0]["sm01_site"];
            if (data[0]["sm01_serv"] != DBNull.Value)
                _nServ = (int)data[0]["sm01_serv"];
            if (data[0]["sm01_qty"] != DBNull.Value)
                _dQty = (decimal)data[0]["sm01_qty"];
            if (data[0]["sm01_actv"] != DBNull.Value)
                _strActv = (string)data[0]["sm01_actv"];
            if (data[0]["sm01_refn"] != DBNull.Value)
                _strRefn = (string)data[0]["sm01_refn"];
            if (data[0]["sm01_time"] != DBNull.Value)
                _time = (DateTime)data[0]["sm01_time"];
            if (data[0]["sm01_tim2"] != DBNull.Value)
                _time2 = (DateTime)data[0]["sm01_tim2"];
            if (data[0]["sm01_wonu"] != DBNull.Value)
                _nWO = (int)data[0]["sm01_wonu"];
            if (data[0]["sm01_data"] != DBNull.Value)
                _strData = (string)data[0]["sm01_data"];
            if (data[0]["sm01_amnt"] != DBNull.Value)
                _dInvoiceAmount = (decimal)data[0]["sm01_amnt"];
            if (data[0]["sm01_idte"] != DBNull.Value)
                _InvoiceDate = (DateTime)data[0]["sm01_idte"];
            if (data[0]["sm01_logid"] != DBNull.Value)
                _logID = (int)data[0]["sm01_logid"];
            if (data[0]["sm01_user"] != DBNull.Value)
                _UserCompleted = (string)data[0]["sm01_user"];
            if (data[0]["sm01_cdte"] != DBNull.Value)
                _timeCompleted = (DateTime)data[0]["sm01_cdte"];
            // Converted with ToString so the stored value lands in the string field. It is
            // re-parsed by _FormatRateID on the next update.
            if (data[0]["sm01_arateid"] != DBNull.Value)
                _aRateID = data[0]["sm01_arateid"].ToString();
            if (data[0]["sm01_storig"] != DBNull.Value)
                _originalStagedID = (int)data[0]["sm01_storig"];
            if (data[0]["sm01_stprev"] != DBNull.Value)
                _prevStagedID = (int)data[0]["sm01_stprev"];
            if (data[0]["sm01_stnext"] != DBNull.Value)
                _nextStagedID = (int)data[0]["sm01_stnext"];
            if (data[0]["sm01_pchg"] != DBNull.Value)
                _pCharge = (decimal)data[0]["sm01_pchg"];
            
            // Uses the date, route, sequence and call ID just read from sm01. After loading by
            // route and sequence, a non-null sm01_callid switches this second query to the call-ID
            // key.
            if (_callID <= -1)
                rtnDataSet = _dbData.GetDataSet("DECLARE @date SMALLDATETIME SET @date = '" + _date.ToShortDateString() + "' SELECT * FROM sm02 WHERE sm02_date = @date and sm02_rout = " + _nRoute.ToString() + " and sm02_sequ = " + _dSeq.ToString(), "sm02");
            else
                rtnDataSet = _dbData.GetDataSet("DECLARE @date SMALLDATETIME SET @date = '" + _date.ToShortDateString() + "' SELECT * FROM sm02 WHERE sm02_date = @date and sm02_callid = " + _callID.ToString(), "sm02");

            DataView data1 = rtnDataSet.Tables["sm02"].DefaultView;
            // If sm02 is missing, the sm01 fields above have already been overwritten, but the
            // call is still reported invalid.
            if (data1.Count == 0)
            {
                _bValidCall = false;
                return false;
            }
            if (data1[0]["sm02_ttkn"] != DBNull.Value)
                _timeTaken = (DateTime)data1[0]["sm02_ttkn"];
            if (data1[0]["sm02_utkn"] != DBNull.Value)
                _UserTaken = (string)data1[0]["sm02_utkn"];
            if (data1[0]["sm02_tfin"] != DBNull.Value)
                _timeFinished = (DateTime)data1[0]["sm02_tfin"];
            if (data1[0]["sm02_ufin"] != DBNull.Value)
                _UserFinished = (string)data1[0]["sm02_ufin"];
            if (data1[0]["sm02_tdis"] != DBNull.Value)
                _timeDispatched = (DateTime)data1[0]["sm02_tdis"];
            if (data1[0]["sm02_udis"] != DBNull.Value)
                _UserDispatched = (string)data1[0]["sm02_udis"];
            if (data1[0]["sm02_orig_date"] != DBNull.Value)
                _origDate = (DateTime)data1[0]["sm02_orig_date"];
            if (data1[0]["sm02_tstart"] != DBNull.Value)
                _TimeStarted = (DateTime)data1[0]["sm02_tstart"];

            // Snapshot of the loaded site and service, taken after both rows are read, so later
            // edits to Site and Serv can be told apart from the stored values.
            _origSite = _nSite;
            _origServ = _nServ;
            _LoadRM19Values();
            _GetRelatedWO();
            _bValidCall = true;
            return true;
        }

        /// <summary>
        /// Writes the loaded call back. It builds one batch that declares variables, updates sm01
        /// and appends the sm02 updates, then runs the invoice step and, only if sm01 was matched,
        /// the related-record, RM19 and change-log steps.
        /// </summary>
        public override bool UpdateCall()
        {
            if (_bNew) 
                return false;

            // A log ID and a call number are made sure of before they are written into the sm01
            // UPDATE below.
            if (_logID < 0)
                _AddLogID();

            if (_callNumber < 0)
                _AddCallNumber();
            
            // An unset end time takes the start time. If _time is still 1900-01-01, _time2 copies
            // it and both variables below become NULL.
            if (_time2 == DateTime.MinValue)
                _time2 = _time;

            string strData = _EscapeQuotes(_strData);

            string strStagingUpdate = "";
            string strWONum = "";

            // Looks up whether the call's activity code is staged. If the scalar comes back null,
            // Convert.ToBoolean(object) yields false, so an unknown code follows the normal path.
            bool isStaged = Convert.ToBoolean(_dbData.ExecuteScalar("SELECT CM12_STAGED FROM CM12 WHERE CM12_CODE='" + _EscapeQuotes(_strActv) + "'"));

            //Check for changes to work order or work order text. If Staged, call needs to be found in BillableCall and 
            //BillableCall_History before deciding whether to make changes.
            if(isStaged)
            {
                // A staged call with work order text or a work order number sends both values to
                // the billable-call row from _GetBillableCall instead of sm01. A null _strData
                // also takes this branch, because null != "".
                if (_strData != "" || _nWO > -1)
                {
                    string strBillableCallTable = "";
                    int nLogID = -1;

                    _GetBillableCall(ref strBillableCallTable, ref nLogID);
                    
                    // The table name also prefixes each column name, so table T gives T_wonu,
                    // T_DATA and T_LOGID. Example: _nWO = -1 and _strData = "abc" give
                    // T_wonu=NULL, T_DATA='abc'.
                    string strSQL = "UPDATE " + strBillableCallTable + " SET " + strBillableCallTable + "_wonu=" + (_nWO == -1 ? "NULL" : "'" + _nWO.ToString() + "'") + "," + strBillableCallTable + "_DATA=" + (_strData == "" ? "NULL" : "'" + strData + "'") + " WHERE " + strBillableCallTable + "_LOGID=" + nLogID.ToString();

                    _dbData.ExecuteSqlNonQuery(strSQL);

                    //Don't update work order or work order text in sm01 if in Staging...
                    strStagingUpdate = " sm01_data=''";
                    // sm01 then keeps blank text and a NULL work order, so those values live only
                    // in the billable-call table.
                    strWONum = " sm01_wonu=NULL";
                }
                else
                {
                    // No text and no work order: sm01 gets '' and NULL. These are the same values
                    // the staged branch writes.
                    strStagingUpdate = " sm01_data= '" + strData + "'";
                    strWONum = " sm01_wonu=" + (_nWO == -1 ? "NULL" : "'" + _nWO.ToString() + "'");
                }
            }
            else
            {
                //Location isn't staged, so update call normally
                strStagingUpdate = " sm01_data= '" + strData + "'";
                strWONum = " sm01_wonu=" + (_nWO == -1 ? "NULL" : "'" + _nWO.ToString() + "'");
            }

            string strRefn = CommonUtility.CheckSingleQuotation(_strRefn);

            // The 1900-01-01 sentinel from the new-call constructor becomes SQL NULL. Any other
            // value is embedded as text and converted by the server.
            string strSQL1 = "DECLARE @time DATETIME SET @time = " + (_time == new DateTime(1900, 1, 1) ? "NULL " : "'" + _time.ToString() + "' ");
            strSQL1 += "DECLARE @time2 DATETIME SET @time2 = " + (_time2 == new DateTime(1900, 1, 1) ? "NULL " : "'" + _time2.ToString() + "' ");
            strSQL1 += "DECLARE @date SMALLDATETIME SET @date = '" + _date.ToShortDateString() + "' ";
            // The WHERE clause matches on date, route, sequence and call number together, so all
            // four must still equal the stored row for the update to touch it.
            strSQL1 += "UPDATE sm01 SET sm01_qty=" + _dQty.ToString() + ", sm01_site= " + _nSite.ToString() + ", sm01_serv= " + _nServ.ToString() + ", sm01_callnumber= " + _callNumber.ToString() + ", sm01_actv= '" + _EscapeQuotes(_strActv) + "', sm01_arateid= " + _FormatRateID(_aRateID) + ", sm01_amnt= " + _dInvoiceAmount + ", sm01_refn= '" + strRefn + "', sm01_time= @time, sm01_tim2= @time2," + strWONum + "," + strStagingUpdate + ", sm01_storig= " + (_originalStagedID == -1 ? "NULL" : _originalStagedID.ToString()) + ", sm01_stprev= " + (_prevStagedID == -1 ? "NULL" : _prevStagedID.ToString()) + ", sm01_stnext= " + (_nextStagedID == -1 ? "NULL" : _nextStagedID.ToString()) + ", sm01_pchg=" + _pCharge.ToString() + " where sm01_date = @date and sm01_rout=" + _nRoute.ToString() + " and sm01_sequ=" + _dSeq.ToString() + " and sm01_callnumber =" + _callNumber.ToString();

            // The sm02 statements run in the same batch. _UpdateSM02 uses its own variable names
            // so it does not redeclare @date, @time or @time2.
            strSQL1 += _UpdateSM02();

            int i = _dbData.ExcuteSqlNonQuery(strSQL1);

            // Runs before the row-count check, so the invoice step happens even when the sm01
            // update matched nothing.
            _UpdateInvoice();
            if (i == 0)
                return false;

            // These follow-up writes and the change-log flush happen only after the main batch
            // reported affected rows. _LogChanges comes last.
            _UpdateRelatedSiteServ();
            _UpdateRelatedQTYs();
            _UpdateRM19();
            _LogChanges();
            return true;
        }

        public override bool SaveNewCall()
        {
            // A null user makes the overload below fall back to the current TxUser code.
            return SaveNewCall(null);
        }

        /// <summary>
        /// Refuses an invoiced call unless its activity is staged. Otherwise it removes related
        /// records, updates related calls, deletes the sm02 and sm01 rows by route and sequence,
        /// and then clears rm05/rm17 and interface rows that no longer apply.
        /// </summary>
        public override bool DeleteCall()
        {
            if (!isStaged() && _InvoiceDate != DateTime.MinValue)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("This call has been invoiced and cannot be deleted.", "Call Invoiced", System.Windows.Forms.MessageBoxButtons.OK);
                return false;
            }
            // If removing related records fails, nothing else is deleted.
            if (!_DeleteRelatedRecords())
                return false;
            _UpdateRelatedCalls();
            int i, j;
            // Both deletes use the route/sequence key even when a call ID is known, unlike
            // DeleteCallNoUpdate.
            j = _dbData.ExcuteSqlNonQuery("DECLARE @date SMALLDATETIME SET @date = '" + _date.ToShortDateString() + "' DELETE FROM SM02 WHERE sm02_date = @date and sm02_rout=" + _nRoute.ToString() + " and sm02_sequ=" + _dSeq.ToString());
            i = _dbData.ExcuteSqlNonQuery("DECLARE @date SMALLDATETIME SET @date = '" + _date.ToShortDateString() + "' DELETE FROM SM01 WHERE sm01_date = @date and sm01_rout=" + _nRoute.ToString() + " and sm01_sequ=" + _dSeq.ToString());

            //Clean up rm05 and rm17, required for adhoc calls... 
            string strSQL =" delete rm05 from \r\n" +
                            "                            (\tselect RM05_DATE,RM05_ROUT,RM05_SEQ1,rm05_seq2\r\n" +
                            "\t\t\t\t\t            from rm05\r\n" +
                            "\t\t\t\t\t            left outer join sm01 on SM01_DATE=RM05_DATE and SM01_ROUT=RM05_ROUT and SM01_SEQU >= RM05_SEQ1 and SM01_SEQU <= RM05_SEQ2\r\n" +
                            "\t\t\t\t\t            where RM05_DATE='" + _date.ToShortDateString() + "' and RM05_ROUT=" + _nRoute.ToString() + " and " + _dSeq.ToString() + " >= RM05_SEQ1 and " + _dSeq.ToString() + " <= RM05_SEQ2 and SM01_SEQU is null\r\n" +
                            "\t\t\t\t\t            group by RM05_DATE,RM05_ROUT,RM05_SEQ1,rm05_seq2\r\n" +
                            "\t\t\t\t             )x\r\n" +
                            "                             where rm05.RM05_DATE=x.RM05_DATE and rm05.RM05_ROUT=x.RM05_ROUT and rm05.RM05_SEQ1=x.RM05_SEQ1 and rm05.RM05_SEQ2=x.RM05_SEQ2";
            // Must run after the sm01 delete. It drops the rm05 range covering this sequence only
            // when no sm01 row is left inside it. Example: a range of 1.00 to 3.00 holding only
            // this call at 2.00 is removed, but one still holding a call at 2.50 stays.
            int rm05Deleted = _dbData.ExecuteSqlNonQuery(strSQL);
            // rm17 is checked only if an rm05 range was actually removed.
            if (rm05Deleted > 0)
            {
                // Deletes rm17 rows for this date and route whose sequence span includes this
                // sequence and which no longer enclose any rm05 time window between clock-in and
                // clock-out.
                strSQL = "\r\n                    declare @date smalldatetime set @date='" + _date.ToShortDateString() + "'\r\n" +
                                    "                    declare @route int set @route = " + _nRoute.ToString() + "\r\n" +
                                    "                    declare @sequ decimal(18,2) set @sequ=" + _dSeq.ToString() + "\r\n" +
                                    "                    delete rm17\r\n" +
                                    "                    from rm17\r\n" +
                                    "                    left outer join rm05 on rm05_tim1 >= rm17_clockin and rm05_tim2 <= rm17_clockout and rm05_date=rm17_date and rm05_rout=rm17_rout\r\n" +
                                    "                    where rm05_date is null and rm17_date=@date and rm17_rout=@route and rm17_seq1 <= @sequ and rm17_seq2>=@sequ";

                _dbData.ExecuteSqlNonQuery(strSQL);
            }

            //Clean up IM01/IM02 and RM03A if an interface is installed
            if(TxOBC.AnyInterfaceImplemented())
            { 
                // IM02 is matched on the encoded form of the log ID, while IM01 and RM03A use the
                // plain number.
                string strSQL1 = "DELETE FROM IM01 WHERE IM01_LOGID=" + LogID.ToString() + " " +
                                 "DELETE FROM IM02 WHERE IM02_EN_LOGID='" + Cryptography.Cryptography.Encode(LogID.ToString()) + "' " +
                                 "DELETE FROM RM03A WHERE RM03A_LOGID=" + LogID.ToString();
                _dbData.ExecuteSqlNonQuery(strSQL1);
            }

            // Reports failure when no sm01 row was deleted, or when the sm02 delete returned a
            // count of exactly 2.
            if (i == 0 || j == 2)
                return false;
            return true;
        }
        /// <summary>
        /// Removes only the sm02 and sm01 rows: no invoice-independent related-record, rm05, rm17
        /// or interface cleanup. RescheduleCall uses it so those records remain for the copy. Each
        /// statement is also passed to User.SetLoadTestScript under "RemoveSchedule".
        /// </summary>
        private bool DeleteCallNoUpdate()
        {
            if (!isStaged() && _InvoiceDate != DateTime.MinValue)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("This call has been invoiced and cannot be deleted.", "Call Invoiced", System.Windows.Forms.MessageBoxButtons.OK);
                return false;
            }

            int i, j;
            // Same key choice as LoadCall: route and sequence while _callID is -1 or below,
            // otherwise the call ID.
            if (_callID <= -1)
            {
                j = _dbData.ExcuteSqlNonQuery("DECLARE @date SMALLDATETIME SET @date = '" + _date.ToShortDateString() + "' DELETE FROM SM02 WHERE sm02_date = @date and sm02_rout=" + _nRoute.ToString() + " and sm02_sequ=" + _dSeq.ToString());
                i = _dbData.ExcuteSqlNonQuery("DECLARE @date SMALLDATETIME SET @date = '" + _date.ToShortDateString() + "' DELETE FROM SM01 WHERE sm01_date = @date and sm01_rout=" + _nRoute.ToString() + " and sm01_sequ=" + _dSeq.ToString());
                User.SetLoadTestScript("RemoveSchedule", "DECLARE @date SMALLDATETIME SET @date = '" + _date.ToShortDateString() + "' DELETE FROM SM02 WHERE sm02_date = @date and sm02_rout=" + _nRoute.ToString() + " and sm02_sequ=" + _dSeq.ToString());
                User.SetLoadTestScript("RemoveSchedule", "DECLARE @date SMALLDATETIME SET @date = '" + _date.ToShortDateString() + "' DELETE FROM SM01 WHERE sm01_date = @date and sm01_rout=" + _nRoute.ToString() + " and sm01_sequ=" + _dSeq.ToString());
            }
            else
            {
                j = _dbData.ExcuteSqlNonQuery("DECLARE @date SMALLDATETIME SET @date = '" + _date.ToShortDateString() + "' DELETE FROM SM02 WHERE sm02_date = @date and sm02_callid=" + _callID.ToString());
                i = _dbData.ExcuteSqlNonQuery("DECLARE @date SMALLDATETIME SET @date = '" + _date.ToShortDateString() + "' DELETE FROM SM01 WHERE sm01_date = @date and sm01_callid=" + _callID.ToString());
                User.SetLoadTestScript("RemoveSchedule", "DECLARE @date SMALLDATETIME SET @date = '" + _date.ToShortDateString() + "' DELETE FROM SM02 WHERE sm02_date = @date and sm02_callid=" + _callID.ToString());
                User.SetLoadTestScript("RemoveSchedule", "DECLARE @date SMALLDATETIME SET @date = '" + _date.ToShortDateString() + "' DELETE FROM SM01 WHERE sm01_date = @date and sm01_callid=" + _callID.ToString());
            }
            if (i == 0 || j == 2)
                return false;
            return true;
        }

        /// <summary>
        /// Returns the new TxAssignedCall, or null if the call is billed and not staged or the copy
        /// could not be saved. The copy keeps this call's ID, number and log ID.
        /// </summary>
        public TxAssignedCall RescheduleCall()
        {
            if (InvoiceDate > DateTime.MinValue && !isStaged())
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Cannot reschedule a billed call.");
                return null;
            }
            // Invoice date and amount, ARateID, UserCompleted and TimeStarted are not copied.
            TxAssignedCall newCall = new TxAssignedCall();
            newCall.Date = Date;
            newCall.Cust = Cust;
            newCall.Site = Site;
            newCall.Serv = Serv;
            newCall.Quantity = Quantity;
            newCall.Activity = Activity;
            newCall.Reference = Reference;
            newCall.Time = Time;
            newCall.TimeTo = TimeTo;
            newCall.WorkOrderNum = WorkOrderNum;
            newCall.WorkOrderText = WorkOrderText;
            newCall.CallID = _callID;
            newCall.CallNumber = _callNumber;
            newCall.Route = _nRoute;

            newCall.Sequence = _dSeq;
            newCall.OriginalDate = OriginalDate;
            newCall.TimeDispatched = TimeDispatched;
            newCall.UserDispatched = UserDispatched;
            newCall.TimeFinished = TimeFinished;
            newCall.UserFinished = UserFinished;
            newCall.TimeTaken = TimeTaken;
            newCall.UserTaken = UserTaken;
            newCall.LogID = LogID;
            newCall.OriginalStagedID = OriginalStagedID;
            newCall.PreviousStagedID = PreviousStagedID;
            newCall.NextStagedID = NextStagedID;
            newCall.PeriodCharge = PeriodCharge;
            // The copy is saved before anything is deleted, so a failed save leaves the original
            // untouched.
            if (newCall.SaveNewCall())
            {
                newCall.LockCall();
                // The result of the delete is ignored, so the new call is returned even if the
                // original rows stay.
                DeleteCallNoUpdate();
                return newCall;
            }
            return null;
        }

        /// <summary>
        /// Sets both fields directly, skipping the setters' read-only check and change logging. The
        /// result is whatever _UpdateInvoice returns.
        /// </summary>
        public bool InvoiceCall(DateTime InvoiceDate, decimal InvoiceAmount)
        {
            _InvoiceDate = InvoiceDate;
            _dInvoiceAmount = InvoiceAmount;
            return _UpdateInvoice();
        }

        /// <summary>
        /// Inserts the new sm01 and sm02 rows, plus an RM09 row for the date and route when none
        /// exists, in one batch. Fails with an optional message when no log ID can be had, when the
        /// call is not new, or when the batch affects no rows.
        /// </summary>
        public bool SaveNewCall(string strUser)
        {
            // A log ID is obtained even before the new-call check, so a failed resave may still
            // have used one.
            if (_logID <= 0)
            {
                if (!_AddLogID())
                {
                    if (ShowSaveErrors)
                        MelveZo.MessageDialogs.TxMessageDialog.Show("Cannot get next log ID.", "Save");
                    return false;
                }
            }
            if (!_bNew)
            {
                if (ShowSaveErrors)
                    MelveZo.MessageDialogs.TxMessageDialog.Show("Not a new call, cannot resave.", "Save");
                return false;
            }
            if (strUser == null)
            {
                TxUser user = new TxUser();
                strUser = user.Code;
            }
            // The taken stamp is set only when absent, so a copied call keeps its original taken
            // user and time.
            if (_UserTaken == null)
            {
                _UserTaken = strUser;
                _timeTaken = DateTime.Now;
            }
            if (_callNumber < 0)
                _AddCallNumber();

            string strWoID = "";
            string strWoText = _strData;
            // A work order number of 0 or less is written as ''. For a call that came out of
            // staging (_originalStagedID set), the number is kept only if the activity is not
            // staged; otherwise the work order text is blanked too. Example: _nWO=12,
            // _originalStagedID=5, staged activity → count 0 → both empty.
            if (_nWO > 0)
            {
                if (_originalStagedID != -1)
                {
                    int nCountWO = _dbData.GetRecordCount("CM12 WHERE CM12_CODE='" + _EscapeQuotes(_strActv) + "' AND CM12_STAGED=0");
                    if (nCountWO > 0)
                        strWoID = _nWO.ToString();
                    else
                        strWoText = "";
                }
                else
                {
                    strWoID = _nWO.ToString();
                }
            }

            // An uninvoiced call stores a NULL invoice date, not the MinValue sentinel.
            string strInvDate = _InvoiceDate > DateTime.MinValue ? "'" + _InvoiceDate.ToShortDateString() + "'" : "NULL";

            if (_time2 == DateTime.MinValue)
                _time2 = _time;

            string strSQL = "DECLARE @date DATETIME SET @date = '" + _date.ToShortDateString() + "' ";
            strSQL += "DECLARE @time DATETIME SET @time = " + (_time == new DateTime(1900, 1, 1) ? "NULL " : "'" + _time.ToString() + "' ");
            strSQL += "DECLARE @time2 DATETIME SET @time2 = " + (_time2 == new DateTime(1900, 1, 1) ? "NULL " : "'" + _time2.ToString() + "' ");
            // The completion stamp is the moment of saving, not any field on the object.
            strSQL += "DECLARE @cDate DATETIME SET @cDate = '" + DateTime.Now.ToString() + "' ";
            strSQL += "DECLARE @invDate SMALLDATETIME SET @invDate = " + strInvDate + " ";
            strSQL += "DECLARE @timeTkn DATETIME SET @timeTkn = '" + _timeTaken.ToString() + "' ";
            strSQL += "DECLARE @origDate SMALLDATETIME SET @origDate = '" + _origDate.ToShortDateString() + "' ";
            strSQL += "DECLARE @timeDisp DATETIME SET @timeDisp = '" + _timeDispatched.ToString() + "' ";
            strSQL += "INSERT INTO sm01 (sm01_date, sm01_callnumber, sm01_rout, sm01_sequ, sm01_cust, sm01_site, sm01_serv, \r\n" +
                                "                                sm01_qty, sm01_actv, sm01_refn, sm01_time, sm01_tim2, sm01_wonu, sm01_data,sm01_logid, sm01_arateid, sm01_callID, sm01_user, \r\n" +
                                "                                sm01_cdte, sm01_amnt, sm01_idte,sm01_storig,sm01_stprev,sm01_stnext,sm01_pchg ) " +
                       "VALUES(@date," + _callNumber.ToString() + "," + _nRoute.ToString() + "," + _dSeq.ToString() + "," + _nCust.ToString() + "," + _nSite.ToString() + "," + _nServ.ToString() +
                                    "," + _dQty.ToString() + ",'" + _EscapeQuotes(_strActv) + "','" + _strRefn.Replace("'","''") + "',@time,@time2,'" + strWoID + "','" + _EscapeQuotes(strWoText) + "'," + _logID.ToString() + "," + _FormatRateID(_aRateID) + "," + _callID + "," + 
                                    "'" + _EscapeQuotes(strUser) + "',@cDate," + _dInvoiceAmount.ToString() + ", @invDate,"+
                                    (_originalStagedID == -1 ? "NULL" : _originalStagedID.ToString()) + "," +
                                    (_prevStagedID == -1 ? "NULL" : _prevStagedID.ToString()) + "," +
                                    (_nextStagedID == -1 ? "NULL" : _nextStagedID.ToString()) + "," +
                                    _pCharge.ToString() + " )";
            // sm02_tstart is formatted to the minute on a 12-hour clock with AM/PM, so seconds are
            // dropped.
            strSQL += " INSERT INTO sm02 (sm02_date, sm02_callid, sm02_rout, sm02_sequ, sm02_ttkn, sm02_utkn, sm02_orig_date, sm02_tdis, sm02_udis,sm02_tstart) VALUES(@date," + _callID.ToString() +
                                "," + _nRoute.ToString() +
                                "," + _dSeq.ToString() +
                                ",@timeTkn,'" + _EscapeQuotes(_UserTaken) + "',@origDate,@timeDisp,'" + _EscapeQuotes(_UserDispatched) + "','" + _TimeStarted.ToString("MM/dd/yyyy hh:mm tt") + "')";
            
            // The insert sets no finished time or user, so the appended updates fill
            // sm02_tdis/udis, tfin/ufin and orig_date on the row just inserted whenever those
            // values are set.
            strSQL += _UpdateSM02();

            strSQL += _AddToRM09();

            int i = _dbData.ExcuteSqlNonQuery(strSQL);
            if (i <= 0)
            {
                if (ShowSaveErrors)
                    MelveZo.MessageDialogs.TxMessageDialog.Show("Save could not be committed to database.", "Save");
                return false;
            }
            // RM19 is written only for a priority above zero.
            if (_nPriority > 0)
                _UpdateRM19();
            // From here on Route, Sequence and UserCompleted are read-only, and a second
            // SaveNewCall is refused.
            _bNew = false;
            return true;
        }
        /// <summary>
        /// Asks the database function for the period charge of this date, customer, site and
        /// service. A null or DBNull result gives 0.00.
        /// </summary>
        public decimal GetCurrentPeriodCharge()
        {
            object o;
            o = _dbData.ExecuteScalar("SELECT dbo.fn_GetPeriodCharges('" + this.Date.ToShortDateString() + "'," + Cust.ToString()+ "," + Site.ToString() + "," + Serv.ToString() + ")");
            if (o != null && o != DBNull.Value)
                return System.Convert.ToDecimal(o);
            return new decimal(0, 0, 0, false, 2);
        }
        private string _UpdateSM02()
        {
            string strSQL = "";
            if (_timeDispatched > DateTime.MinValue)
            {
                if (_callID <= -1)
                    strSQL += " DECLARE @timeDisp2 DATETIME SET  @timeDisp2 = '" + _timeDispatched.ToString() + "' DECLARE @dateDisp SMALLDATETIME SET @dateDisp = '" + _date.ToShortDateString() + "' UPDATE sm02 set sm02_tdis = @timeDisp2, sm02_udis = '" + _EscapeQuotes(_UserDispatched) + "' WHERE sm02_date = @dateDisp and sm02_rout=" + _nRoute.ToString() + " and sm02_sequ=" + _dSeq.ToString() + " ";
                else
                    strSQL += " DECLARE @timeDisp2 DATETIME SET  @timeDisp2 = '" + _timeDispatched.ToString() + "' DECLARE @dateDisp SMALLDATETIME SET @dateDisp = '" + _date.ToShortDateString() + "' UPDATE sm02 set sm02_tdis = @timeDisp2, sm02_udis = '" + _EscapeQuotes(_UserDispatched) + "' WHERE sm02_date = @dateDisp and sm02_callid=" + _callID.ToString() + " ";
            }

            if (_timeFinished > DateTime.MinValue)
            {
                if (_callID <= -1)
                    strSQL += " DECLARE @timeFin DATETIME SET  @timeFin = '" + _timeFinished.ToString() + "' DECLARE @dateFin SMALLDATETIME SET @dateFin = '" + _date.ToShortDateString() + "' UPDATE sm02 set sm02_tfin = @timeFin, sm02_ufin = '" + _EscapeQuotes(_UserFinished) + "' WHERE sm02_date = @dateFin and sm02_rout=" + _nRoute.ToString() + " and sm02_sequ=" + _dSeq.ToString() + " ";
                else
                    strSQL += " DECLARE @timeFin DATETIME SET  @timeFin = '" + _timeFinished.ToString() + "' DECLARE @dateFin SMALLDATETIME SET @dateFin = '" + _date.ToShortDateString() + "' UPDATE sm02 set sm02_tfin = @timeFin, sm02_ufin = '" + _EscapeQuotes(_UserFinished) + "' WHERE sm02_date = @dateFin and sm02_callId=" + _callID.ToString() + " ";
            }

            if (_origDate > DateTime.MinValue)
            {
                if (_callID <= -1)
                    strSQL += " DECLARE @origDate2 SMALLDATETIME SET @origDate2 = '" + _origDate.ToShortDateString() + "' DECLARE @date2 SMALLDATETIME SET @date2 = '" + _date.ToShortDateString() + "' UPDATE sm02 set sm02_orig_date = @origDate2 WHERE sm02_date = @date2 and sm02_rout=" + _nRoute.ToString() + " and sm02_sequ=" + _dSeq.ToString() + " ";
                else
                    strSQL += " DECLARE @origDate2 SMALLDATETIME SET @origDate2 = '" + _origDate.ToShortDateString() + "' DECLARE @date2 SMALLDATETIME SET @date2 = '" + _date.ToShortDateString() + "' UPDATE sm02 set sm02_orig_date = @origDate2 WHERE sm02_date = @date2 and sm02_callid=" + _callID.ToString() + " ";
            }
            return strSQL;
        }

        /// <summary>
        /// When the invoice year is past year 1, it returns true at once without running SQL.
        /// Otherwise it writes the amount and fails only when no row matched.
        /// </summary>
        private bool _UpdateInvoice()
        {
            if (_InvoiceDate.Year > DateTime.MinValue.Year)
                return true;

            string strSQL = _GetInvoiceUpdateSQL();

            int i = _dbData.ExcuteSqlNonQuery(strSQL);
            if (i == 0)
                return false;

            return true;
        }

        private string _GetInvoiceUpdateSQL()
        {
            string strSQL = " DECLARE @date SMALLDATETIME SET @date = '" + _date.ToShortDateString() + "'";

            // Only -1 and -2 select the route/sequence key. Every other value, including other
            // negatives, is used as a call ID.
            if (_callID == -1 || _callID == -2)
                strSQL += " UPDATE sm01 SET sm01_amnt = " + _dInvoiceAmount.ToString() + " where sm01_date = @date and sm01_rout = " + _nRoute.ToString() + " and sm01_sequ = " + _dSeq.ToString() + " ";
            else
                strSQL += " UPDATE sm01 SET sm01_amnt = " + _dInvoiceAmount.ToString() + "  where sm01_date = @date and sm01_callId = " + _callID + " ";

            return strSQL;
        }

        /// <summary>
        /// Returns T-SQL, not a count. The insert is positional: route date, route, the connection
        /// user ID, today's date and eight zeros, and it runs only when no RM09 row exists for that
        /// date and route.
        /// </summary>
        private string _AddToRM09()
        {
            //ratedcallstats is set to 0 in inserting call

            string strSql = " DECLARE @rm09Date SMALLDATETIME SET @rm09Date = '" + this.Date.ToShortDateString() + "'";
            strSql += " DECLARE @rm09UDate SMALLDATETIME SET @rm09UDate = '" + DateTime.Now.ToShortDateString() + "'";
            strSql += " declare @counter int SELECT @counter = count(*) FROM RM09 WHERE RM09_DATE=@rm09Date AND RM09_ROUT=" + this.Route + " ";
            strSql += " if @counter = 0 INSERT INTO RM09 VALUES (@rm09Date," + this.Route.ToString() + ",'" + _EscapeQuotes(User.strUserId) + "',@rm09UDate,0,0,0,0,0,0,0,0) ";
            return strSql;
        }

        private DateTime _GetWorkCompletedTime()
        {
            string strSql = "DECLARE @date SMALLDATETIME SET @date = '" + _date.ToShortDateString() + "' ";
            // Finds the rm05 range whose SEQ1..SEQ2 contains this sequence on this date and route.
            // If several match, the first returned row's value is used.
            strSql += "SELECT RM05_TIM2 FROM RM05 WHERE " + _dSeq.ToString() + " >= RM05_SEQ1 AND " + _dSeq.ToString() + " <= RM05_SEQ2 AND RM05_DATE = @date AND RM05_ROUT = " + _nRoute;
            object rtnDataSet = _dbData.ExecuteScalar(strSql);
            // No covering range, or a NULL end time, gives DateTime.MinValue.
            if (rtnDataSet == null || rtnDataSet == System.DBNull.Value)
                return DateTime.MinValue;
            return (DateTime)rtnDataSet;
        }

        /// <summary>
        /// True when any sm01 row with this log ID has a staged activity. The WHERE test on
        /// CM12_STAGED makes the outer join act as an inner one, so rows with no matching activity
        /// never count.
        /// </summary>
        private bool isStaged()
        {
            bool rtn = false;
            int c = _dbData.GetRecordCount("   sm01 left outer join cm12 on CM12_CODE=SM01_ACTV \r\n" +
                                            "                                            where CM12_STAGED=1 and SM01_LOGID=" + LogID.ToString());
            if (c > 0)
                rtn = true;
            return rtn;
        }

        private static string _EscapeQuotes(string value)
        {
            // Doubles each single quote so the text can sit inside a SQL literal, e.g. it's
            // becomes it''s. A null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        private static string _FormatRateID(string value)
        {
            // Blank text, or "null" in any letter case with surrounding spaces, becomes the SQL
            // keyword NULL.
            if (string.IsNullOrWhiteSpace(value) || value.Trim().Equals("null", StringComparison.OrdinalIgnoreCase))
                return "NULL";
            // NumberStyles.Number allows surrounding spaces, a sign, group separators and a
            // decimal point. With the invariant culture, " 1,234.50 " becomes "1234.50". Any other
            // text throws FormatException.
            decimal d = decimal.Parse(value, NumberStyles.Number, CultureInfo.InvariantCulture);
            return d.ToString(CultureInfo.InvariantCulture);
        }

    }
}
