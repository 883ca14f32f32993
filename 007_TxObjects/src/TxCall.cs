using System;
using System.Data;
using System.Windows.Forms;
using MelveZo;
using MessageDialogs = MelveZo.MessageDialogs;
using TxLogging = MelveZo.TxLogging;

namespace TxObjects
{
	/// <summary>
	/// provides basic functionality for calls used in billing.
	/// </summary>
	public abstract class TxCall
	{
		public enum LockType
		{
			NoLock = 0,
			LockCall,
			LockRoute,
		};

		protected enum LoggedChanges
		{
			Date,
			Cust,
			Site,
			Serv,
			Quantity,
			Activity,
			Reference,
			Time,
			TimeTo,
			WorkOrderNum,
			WorkOrderText,			
			CallID,			
			TimeTaken,			
			UserTaken,			
			LogID,			
			Priority,			
			Charge,
			OriginalDate,
			Route,
			Sequence,
			TimeDispatched,
			UserDispatched,
			TimeFinished,
			UserFinished,
			ContainerAssigned,
			ContainerUnassigned,
			ARateID,
			InvoiceAmount,
			InvoiceDate,
			UserCompleted,
			TimeCompleted,
            CallNumber,
			Staged,
			StagedID,
			ChargeRate,
			TimeStarted,
            EnumLength,
			UserStarted,
		};

		/// <summary>
		/// the database for calls
		/// </summary>
		protected MelveZo.Database _dbData;

		/// <summary>
		/// the call / log day of the call
		/// </summary>
		protected DateTime _date;
			
		/// <summary>
		/// the call / log time of the call
		/// </summary>
		protected DateTime _time;

        /// <summary>
        /// the time the call was taken
        /// </summary>
        protected DateTime _timeTaken;

		/// <summary>
		/// route number the call is in
		/// </summary>
		protected int _nRoute = -1;

		/// <summary>
		/// sequence number the call is in
		/// </summary>
		protected decimal _dSeq = 0.0m;
			
		/// <summary>
		/// the call / log customer number
		/// </summary>
		protected int _nCust = -1;

		/// <summary>
		/// the call / log site number
		/// </summary>
		protected int _nSite = -1;

		/// <summary>
		/// the call / log service number
		/// </summary>
		protected int _nServ = -1;
			
		/// <summary>
		/// the call / log quantity
		/// </summary>
		protected decimal _dQty = 0.0m;
			
		/// <summary>
		/// the call / log activity
		/// </summary>
		protected string _strActv = "";
		
		/// <summary>
		/// the call / log reference
		/// </summary>
		protected string _strRefn = "";

		
			
		/// <summary>
		/// the call / log ending time
		/// </summary>
		protected DateTime _time2 = DateTime.MinValue;
			
		/// <summary>
		/// the call / log work order num
		/// </summary>
		protected int _nWO = -1;
			
		/// <summary>
		/// the call / log work order text
		/// </summary>
		protected string _strData = "";

		/// <summary>
		/// the user who took the call
		/// </summary>
		protected string _UserTaken = "";

		/// <summary>
		/// the call / log log id
		/// </summary>
		protected int _logID = -1;

		/// <summary>
		/// indicates if the call is a locking call or not
		/// </summary>
		protected bool _bLock;

		/// <summary>
		/// the call / log charge
		/// </summary>
		protected decimal _charge = 0.0m;

		/// <summary>
		/// the call / log charge rate
		/// </summary>
		protected decimal _chargeRate = 0.0m;

		/// <summary>
		/// the call / log call id
		/// </summary>
		protected int _callID = -1;
		
		/// <summary>
		/// the call / log call number
		/// </summary>
		protected int _callNumber = -1;

		/// <summary>
		/// indicates if the call is a valid call for billing
		/// </summary>
		protected bool _bValidCall;

		/// <summary>
		/// indicates if the call is a new call
		/// </summary>
		protected bool _bNew;

		/// <summary>
		/// indicates if the call should show any errors that may creep up in locking or loading
		/// </summary>
		protected bool _bShowReadOnlyFail;
		private bool _bShowSaveErrors;

		public bool bForReverseCompletion;
		
		/// <summary>
		/// indicates if the call should show any errors that may creep up in saving
		/// </summary>
		public bool ShowReadOnlyErrors 
		{ 
			get { return _bShowSaveErrors ; }
			set { _bShowSaveErrors = value ; }
		}
		/// <summary>
		/// indicates if the call should show any errors that may creep up in saving
		/// </summary>
		public bool ShowSaveErrors 
		{ 
			get { return _bShowReadOnlyFail; }
			set { _bShowReadOnlyFail = value ; }
		}
        
		/// <summary>
		/// the call / log call priority
		/// </summary>
		protected byte _nPriority = 0;

		/// <summary>
		/// indicates if changes to this call are to be logged
		/// </summary>
		protected bool bLogChanges = false;

		/// <summary>
		/// string array for keeping track of what has changed in this call
		/// </summary>
		protected string [] strChanged = new string[(int)LoggedChanges.EnumLength];


		#region property accessors
        /// <summary>
        /// property accessor for the call valid state
        /// </summary>
        public bool ValidCall 
        {
            get{ return _bValidCall; }
        }
        /// <summary>
        /// property accessor for the call date
        /// </summary>
        public DateTime Date
        { 
            get 
            {
                return _date; 
            }
            set
            { 
                // Only the short date is compared and logged, so a change of time of day alone is
                // not recorded.
                _LogChange(LoggedChanges.Date,_date.ToShortDateString(),value.ToShortDateString()); 
                _date = value; 
            }
        }
        /// <summary>
        /// property accessor for the call customer
        /// </summary>
        public int Cust
        {
            get 
            { 
                return _nCust ; 
            }
            set 
            { 
                // allow editing of customer for new calls only
                if(_bNew)
                {
                    // Customer changes are not logged, since the value is fixed once the call
                    // exists.
                    _nCust = value;
                }
                else if(_bShowReadOnlyFail)
                { 
                    MessageDialogs.TxMessageDialog.Show("Attempt to modify read-only Customer failed."); 
                }
            }
        }
        /// <summary>
        /// property accessor for the site
        /// </summary>
        public int Site
        {
            get 
            {
                return _nSite ; 
            }
            set
            {
                _LogChange(LoggedChanges.Site,_nSite,value); 
                _nSite = value;
            }
        }
        /// <summary>
        /// property accessor to serv
        /// </summary>
        public int Serv
        {
            get 
            { 
                return _nServ; 
            }
            set 
            { 
                _LogChange(LoggedChanges.Serv,_nServ,value); 
                _nServ = value; 
            }
        }

        /// <summary>
        /// property accessor for qty
        /// </summary>
        public decimal Quantity
        {
            get 
            { 
                return _dQty ; 
            }
            set 
            { 
                _LogChange(LoggedChanges.Quantity,_dQty.ToString(),value.ToString()); 
                _dQty = value; 
            }
        }
        /// <summary>
        /// property accessor for the call activity
        /// </summary>
        public string Activity
        {
            get 
            { 
                return _strActv; 
            }
            set 
            {
                // The change is logged only when both values are non-null.
                if(_strActv!=null && value!=null)
                {
                    _LogChange(LoggedChanges.Activity,_strActv.ToString(),value.ToString()); 
                }
                _strActv = value;
            }
        }
        /// <summary>
        /// property accessor for the call reference
        /// </summary>
        public string Reference
        {
            get 
            { 
                return _strRefn; 
            }
            set 
            { 
                _LogChange(LoggedChanges.Reference,_strRefn.ToString(),value.ToString()); 
                _strRefn = value; 
            }
        }
        /// <summary>
        /// property accessor to call time
        /// </summary>
        public DateTime Time
        {
            get 
            { 
                return _time; 
            }
            set 
            { 
                _LogChange(LoggedChanges.Time,_time.ToString(),value.ToString()); 
                _time = value;
            }
        }
        /// <summary>
        /// property accessor to the end time of a call
        /// </summary>
        public DateTime TimeTo
        {
            get 
            { 
                return _time2; 
            }
            set 
            { 
                _LogChange(LoggedChanges.TimeTo,_time2.ToString(),value.ToString()); 
                _time2 = value;
            }
        }
        /// <summary>
        /// property accessor to call work order number
        /// </summary>
        public int WorkOrderNum
        {
            get 
            { 
                return _nWO;
            }
            set 
            {
                // Work order changes are logged only while LogWorkOrder is true.
                if (_logWorkOrder)
                    _LogChange(LoggedChanges.WorkOrderNum,_nWO,value); 
                _nWO = value; 
            }
        }
        /// <summary>
        /// property accessor to work order text
        /// </summary>
        public string WorkOrderText
        {
            get 
            { 
                return _strData; 
            }
            set 
            {
                if (_logWorkOrder)
                    _LogChange(LoggedChanges.WorkOrderText,_strData,value); 
                _strData = value;
            }
        }

        /// <summary>
        /// property accessor to call id
        /// </summary>
        public int CallID
        {
            get 
            { 
                return _callID; 
            }
            set 
            { 
                // Call id and charge rate are set without logging.
                _callID = value; 
            }
        }
        /// <summary>
        /// property accessor to call time taken
        /// </summary>
        public DateTime TimeTaken
        {
            get 
            { 
                return _timeTaken; 
            }
            set 
            {
                // allow editing for new calls only
                if(_bNew)
                {
                    _timeTaken = value;
                }
                else if(_bShowReadOnlyFail)
                { 
                    MessageDialogs.TxMessageDialog.Show("Attempt to modify read-only Time-Taken failed."); 
                }
            }
        }
        /// <summary>
        /// property accessor to user taken
        /// </summary>
        public string UserTaken
        {
            get
            {
                return _UserTaken;
            }
            set
            {
                // allow editing for new calls only
                if(_bNew)
                {
                    _UserTaken = value;
                }
                else if(_bShowReadOnlyFail)
                { 
                    MessageDialogs.TxMessageDialog.Show("Attempt to modify read-only User Taken failed."); 
                }
            }
        }

        /// <summary>
        /// property accessor to call log id
        /// </summary>
        public int LogID
        {
            get 
            { 
                return _logID; 
            }
            set 
            {
                // allow editing for new calls only
                if(_bNew)
                {
                    _logID = value;
                }
                else if(_bShowReadOnlyFail)
                { 
                    MessageDialogs.TxMessageDialog.Show("Attempt to modify read-only Log-ID failed."); 
                }
            }
        }
        
        /// <summary>
        /// property accessor to call number
        /// </summary>
        public int CallNumber
        {
            get
            { 
                return _callNumber; 
            }
            set
            { 
                // allow editing for new calls only
                if(_bNew)
                {
                    _callNumber = value;
                }
                else if(_bShowReadOnlyFail)
                { 
                    MessageDialogs.TxMessageDialog.Show("Attempt to modify read-only Call Number failed."); 
                }
            }
        }
        
        /// <summary>
        /// property accessor to the call priority
        /// </summary>
        public byte Priority
        {
            get
            {
                return _nPriority;
            }
            set
            {
                // Widened to int so the -1 "unset" rule in _LogChange never applies, because a
                // byte is never -1.
                _LogChange(LoggedChanges.Priority,(int)_nPriority,(int)value);
                _nPriority = value;
            }
        }

        /// <summary>
        /// property accessor for the charge rate
        /// </summary>
        public decimal ChargeRate
        {
            get
            {
                return _chargeRate;
            }
            set
            {
                _chargeRate = value;
            }
        }

        /// <summary>
        /// property accessor the for the original logid of the staged batch
        /// </summary>
        public int OriginalStagedID
        {
            get{ return _originalStagedID; }
            set{ _originalStagedID = value; }
        }

        /// <summary>
        /// property accessor for the previous logid of the staged batch
        /// </summary>
        public int PreviousStagedID
        {
            get{ return _prevStagedID; }
            set{ _prevStagedID = value; }
        }

        /// <summary>
        /// property accessor for the next logid of the staged batch
        /// </summary>
        public int NextStagedID
        {
            get{ return _nextStagedID; }
            set{ _nextStagedID = value; }
        }

        /// <summary>
        /// the call / log staged id
        /// </summary>
        protected int _originalStagedID = -1;

        /// <summary>
        /// the call / log prev staged id
        /// </summary>
        protected int _prevStagedID = -1;

        /// <summary>
        /// the call / log next staged id
        /// </summary>
        protected int _nextStagedID = -1;

        /// <summary>
        /// the original site of the call
        /// </summary>
        protected int _origSite = -1;

        /// <summary>
        /// the original service of the call
        /// </summary>
        protected int _origServ = -2;

		/// <summary>
		/// indicates if the object should log work orders
		/// </summary>
		private bool _logWorkOrder = true;
        
        /// <summary>
        /// property accessor obtaining whether the object should log work orders
        /// </summary>
        public bool LogWorkOrder
		{
			get{ return _logWorkOrder;}
			set{ _logWorkOrder = value;}
		}
		#endregion


		#region constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="nID">the log id of the call to load</param>
		/// <param name="bLockCall">indicates if the call should be locked or not</param>
		public TxCall(int nID,bool bLockCall)
		{			
			_bLock = bLockCall;
			if(_bLock)
                LockCall();            
			
			_dbData= new	MelveZo.Database(User.strServer,User.strUserId,User.strPassWord,User.strDataBase_COMP);
			// LoadCall is virtual and runs here, before any subclass constructor body, so an
			// override can rely only on subclass field initializers, not on values the subclass
			// constructor assigns.
			LoadCall(); // "LoadCall" will have been overridden in a subclass at this point!
		    // Change tracking is switched on only after the load, so values set while loading are
		    // not treated as user edits.
		    bLogChanges = true;
		}

        /// <summary>
        /// Default constructor for new call
        /// </summary>
        public TxCall()
        {
            // Only a new call accepts writes to customer, time taken, user taken, log id and call
            // number.
            _bNew = true;
            // Date and time start in 1900, which _CheckCallParams rejects, so both must be set
            // before a new call can be saved.
            _date = new DateTime(1900, 1, 1);
            _time = new DateTime(1900, 1, 1);
            _dbData = new MelveZo.Database(User.strServer, User.strUserId, User.strPassWord,
                                               User.strDataBase_COMP);
        }
		#endregion

        #region interface_methods
		/// <summary>
		/// locks the call
		/// </summary>
		/// <returns>true for success or false for failure</returns>
        public bool LockCall()
        {
            return true; // Call locking is currently disabled..
        }
		/// <summary>
		/// removes the lock on the call
		/// </summary>
        public void ReleaseCallLock()
        {
            return; // Call locking is currently disabled..
        }		
		#endregion

		#region protected methods
		/// <summary>
		/// sanity check on the call parameters - we shouldn't save a bad call
		/// </summary>
		/// <returns></returns>
		protected bool _CheckCallParams()
		{
			// check the params are ok
			if(_nCust==-1 || _nSite==-1 || _nServ==-1)
				return false;

			// set up error checking - does the activity contain anything?
			if(_strActv.Length==0)
				return false;
			
			// check quantity
			if(_dQty==0.0m)
				return false;
			
			// check date and time are correct
			if(_date.Year<=1900 || _time.Year<=1900)
				return false;

			return true;
		}

		/// <summary>
		/// calculates the new logid
		/// </summary>
		/// <returns>true for success</returns>
		protected bool _AddLogID()
		{
			bool	bSuccess=true;

			try
			{
				// add the next call log id
				_logID = int.Parse(	TxSystemParameters.GetNextCountFor(TxSystemParameters.SystemParameters.CALL_LOG).ToString());

				// check for failures
				if(_logID<0)
					bSuccess=false;
			}
			catch(Exception e)
			{
				MessageDialogs.TxMessageDialog.Show(e.ToString());
				bSuccess=false;
			}

			return bSuccess;
		}

		/// <summary>
		/// adds the next call number
		/// </summary>
		/// <returns>true for success</returns>
		protected bool _AddCallNumber()
		{
			bool	bSuccess=true;

			try
			{
				// add the next call log id
				_callNumber = int.Parse(	TxSystemParameters.GetNextCountFor(TxSystemParameters.SystemParameters.CALL_NUM).ToString());

				// check for failures
				if(_callNumber<0)
					bSuccess=false;
			}
			catch(Exception e)
			{
				MessageDialogs.TxMessageDialog.Show(e.ToString());
				bSuccess=false;
			}

			return bSuccess;
		}

		/// <summary>
		/// updates the RM19 table, which contains the priority settings
		/// </summary>
		/// <returns></returns>
		protected bool _UpdateRM19()
		{
			// Succeeds only when exactly one row was inserted or updated.
			return(_dbData.ExcuteSqlNonQuery(_UpdateRM19SQL())==1);
		}

		/// <summary>
		/// returns the sql for updating the RM19 table
		/// </summary>
		/// <returns></returns>
		protected string _UpdateRM19SQL()
		{
			// Updates the priority row if one exists for this log id, and inserts one otherwise.
			if(_dbData.GetDataView("SELECT * FROM RM19 WHERE RM19_LOGID="+_logID.ToString(),"RM19").Count>0)
				return "UPDATE RM19 SET RM19_FLAG="+_nPriority.ToString()+" WHERE RM19_LOGID = " + _logID.ToString() + " ";
			else
				return "INSERT INTO RM19 VALUES(" + _logID.ToString() + "," + _nPriority.ToString() + ") ";
		}

		/// <summary>
		/// loads the values from RM19
		/// </summary>
		protected void _LoadRM19Values()
		{
			DataView dvData = _dbData.GetDataView("SELECT * FROM RM19 WHERE RM19_LOGID="+_logID.ToString(),"RM19");

			// The unboxing cast to byte requires the column to come back as a byte, and a null
			// flag keeps the current priority.
			if(dvData.Count>0 && dvData[0]["rm19_flag"]!=System.DBNull.Value)
				_nPriority = (byte)dvData[0]["rm19_flag"];
		}

		/// <summary>
		/// updates the RM05tmp table, which contains the activity itemized on the call
		/// </summary>
		/// <returns></returns>
		protected bool _updateRm05tmp()
		{
			string	sql = _UpdateRM05tmpSQL();
			if(sql.Length > 0)
				return(_dbData.ExcuteSqlNonQuery(_UpdateRM05tmpSQL())==1);
			
			return(true);
		}

		/// <summary>
		/// returns the sql for updating the RM05TMP table
		/// </summary>
		/// <returns></returns>
		protected string _UpdateRM05tmpSQL()
		{
			string sql = "";
			// Returns an empty string when there is no RM05TMP row, so _updateRm05tmp then reports
			// success without writing. Single quotes are doubled, and a work order of -1 is
			// written as NULL.
			if(_dbData.GetDataView("SELECT * FROM RM05tmp WHERE RM05_LOGID="+_logID.ToString(),"RM05").Count>0)
				sql = "UPDATE RM05TMP \r\n" +
					"SET RM05_ACTV = '"+(_strActv ?? "").Replace("'","''")+"',\r\n"+
					"RM05_QTY = "+_dQty.ToString()+",\r\n"+
					"RM05_WO = "+ 
					(_nWO==-1?"NULL":"'"+_nWO.ToString()+"'")+",\r\n"+
					"RM05_RATE = "+_chargeRate.ToString()+",\r\n"+
					"RM05_REFN = '"+_strRefn.Replace("'","''")+"' \r\n"+
					"WHERE RM05_LOGID =" + _logID.ToString() ;

			return sql;
		}

		/// <summary>
		/// adds an detected change to the object
		/// </summary>
		/// <param name="lc">the logged change</param>
		/// <param name="OldValue">the int value of the old state</param>
		/// <param name="NewValue">the int value of the new state</param>
		protected void _LogChange(LoggedChanges lc,int nOldValue, int nNewValue)
		{
			string	strOldValue	= null,
					strNewValue = null;
			
			// get the old value
			if(nOldValue!=-1)
				strOldValue	= nOldValue.ToString();

			// get the new value
			strNewValue	= nNewValue.ToString();

			// log the change
			_LogChange(lc,strOldValue,strNewValue);
		}

		/// <summary>
		/// adds an detected change to the object
		/// </summary>
		/// <param name="lc">the logged change</param>
		/// <param name="OldValue">the old state</param>
		/// <param name="NewValue">the new state</param>
		protected void _LogChange(LoggedChanges lc,string strOldValue, string strNewValue)
		{
			// get the field name
			string strName = _GetFieldName(lc);

			// if they are the same, don't log
			if(strNewValue.Equals(strOldValue))
				return;

			// set the error string
			if(strOldValue==null || strOldValue.Length==0)			
				strName += " for "+_nCust.ToString()+"."+_nSite.ToString()+"."+_nServ.ToString()+
					" changed to '"+
					strNewValue+"' for "+this.Date.ToShortDateString();			
			else
				strName += " for "+_nCust.ToString()+"."+_nSite.ToString()+"."+_nServ.ToString()+
					" changed from '"+
					strOldValue+"'"+
					" to '"+
					strNewValue+"' for "+this.Date.ToShortDateString();						
			// set the string as a chnage
			strChanged[(int)lc] = strName;

		}

		/// <summary>
		/// logs the changes
		/// </summary>
		protected void _LogChanges()
		{
			// Writes every pending message under the current customer, site, service and log id.
			// The slots are not cleared afterwards.
			for(int i=0;i<strChanged.Length;i++)
				if(strChanged[i]!=null && strChanged[i].Length>0)
					TxLogging.TxLog.WriteEventLog(TxLogging.TxLog.LogTypes.U128,strChanged[i],Cust,Site,Serv,LogID,-1,-1m);					
		}	


		/// <summary>
		/// returns the displayable name of the field
		/// </summary>
		/// <param name="lc">the logged change emum</param>
		/// <returns>the name of the field</returns>
		protected string _GetFieldName(LoggedChanges lc)
		{
			string strName="";

			switch(lc)
			{
				case LoggedChanges.ARateID:
					strName = "Rate ID";
					break;
				case LoggedChanges.Activity:
					strName = "Activity";
					break;
				case LoggedChanges.CallID:
					strName = "Call ID";
					break;
				case LoggedChanges.Charge:
					strName = "Call charge";
					break;
				case LoggedChanges.ContainerAssigned:
					strName = "Container Assigned";
					break;
				case LoggedChanges.ContainerUnassigned:
					strName = "Container Unassigned";
					break;
				case LoggedChanges.Cust:
					strName = "Customer";
					break;
				case LoggedChanges.Date:
					strName = "Call Date";
					break;
				case LoggedChanges.InvoiceAmount:
					strName = "Invoice Amount";
					break;
				case LoggedChanges.InvoiceDate:
					strName = "Invoice Date";
					break;
				case LoggedChanges.LogID:
					strName = "Call Log ID";
					break;
				case LoggedChanges.OriginalDate:
					strName = "Original call date";
					break;
				case LoggedChanges.Priority:
					strName = "Call priority";
					break;				
				case LoggedChanges.Quantity:
					strName = "Quantity";
					break;
				case LoggedChanges.Reference:
					strName = "Reference";
					break;
				case LoggedChanges.Route:
					strName = "Call route";
					break;
				case LoggedChanges.Sequence:
					strName = "Call sequence";
					break;
				case LoggedChanges.Serv:
					strName = "Service";
					break;
				case LoggedChanges.Site:
					strName = "Site";
					break;
				case LoggedChanges.Staged:
					strName = "Staged Call";
					break;
				case LoggedChanges.StagedID:
					strName = "Staged Call ID";
					break;				
				case LoggedChanges.Time:
					strName = "Call time";
					break;
				case LoggedChanges.TimeCompleted:
					strName = "Time Completed";
					break;
				case LoggedChanges.TimeDispatched:
					strName = "Time dispatched";
					break;
				case LoggedChanges.TimeFinished:
					strName = "Time finished";
					break;
				case LoggedChanges.TimeTaken:
					strName = "Call time taken";
					break;				
				case LoggedChanges.TimeTo:
					strName = "Call Range";
					break;
				case LoggedChanges.UserCompleted:
					strName = "User Completed";
					break;
				case LoggedChanges.UserDispatched:
					strName = "User dispatched";
					break;
				case LoggedChanges.UserFinished:
					strName = "User finished";
					break;
				case LoggedChanges.UserTaken:
					strName = "Call user taken";
					break;
				case LoggedChanges.WorkOrderNum:
					strName = "Work order number";
					break;
				case LoggedChanges.WorkOrderText:
					strName = "Work order text";
					break;
			}

			// Fields without a case get an empty name.
			return strName;
		}

		/// <summary>
		/// ensures the staging relationship is correct
		/// </summary>
		protected void _UpdateRelatedCalls()
		{
			// only update if the original id is > -1
			if(this.OriginalStagedID > -1)
			{
				// only if the stage record has appropriate changes
				if(this.NextStagedID > -1 || this.PreviousStagedID > -1)
				{
					// A value of -1 in any staged id means there is no link.
					string sql = "";
					int beforCall = -1;
					int afterCall = -1;
					string beforDest = "";
					string afterDest = "";
					bool bSuccess = true;

					DataView before = null;
					DataView after = null;

					// check after
					if( this.NextStagedID != -1)
					{
						// Finds the call in the same stage whose previous link points at this
						// call. The stage can span RM03, SM01 and RM03U, so ORIGIN records which
						// table that call lives in for the later UPDATE.
						sql = "select * from\r\n"+
							"(   SELECT RM03_LOGID as LOGID, RM03_STORIG as ORIG, 'RM03' as ORIGIN , case when rm03_stprev="+LogID.ToString()+" then 1 else 0 end as found\r\n"+
							"FROM RM03 \r\n"+
							"WHERE RM03_STORIG="+OriginalStagedID.ToString()+"\r\n"+
							"UNION\r\n"+
							"SELECT SM01_LOGID as LOGID, SM01_STORIG as ORIG, 'SM01' as ORIGIN, case when sm01_stprev="+LogID.ToString()+" then 1 else 0 end as found\r\n"+
							"FROM SM01 \r\n"+
							"WHERE SM01_STORIG="+OriginalStagedID.ToString()+"\r\n"+
							"UNION\r\n"+
							"SELECT RM03U_LOGID as LOGID, RM03U_STORIG as ORIG, 'RM03U' as ORIGIN, case when rm03u_stprev="+LogID.ToString()+" then 1 else 0 end as found\r\n"+
							"FROM RM03U \r\n"+
							"WHERE RM03U_STORIG="+OriginalStagedID.ToString()+"\r\n"+
							")x where x.found=1";

						after = _dbData.GetDataView(sql,"AFTER");

						if(after!=null && after.Count>0)
						{
							afterCall = (int)after[0]["LOGID"];
							afterDest = after[0]["ORIGIN"].ToString();
						}
						else
							bSuccess=false;
					}

					// check before
					if( this.PreviousStagedID!=-1)
					{
						// Finds the call in the same stage whose next link points at this call.
						sql = "select * from \r\n"+
							"(   SELECT RM03_LOGID as LOGID, RM03_STORIG as ORIG, 'RM03' as ORIGIN, RM03_STPREV as PREV, case when RM03_STNEXT="+LogID.ToString()+" then 1 else 0 end as found\r\n"+
							"FROM RM03 \r\n"+
							"WHERE RM03_STORIG="+OriginalStagedID.ToString()+"\r\n"+
							"UNION\r\n"+
							"SELECT SM01_LOGID as LOGID, SM01_STORIG as ORIG, 'SM01' as ORIGIN, SM01_STPREV as PREV, case when sm01_STNEXT="+LogID.ToString()+" then 1 else 0 end as found\r\n"+
							"FROM SM01 \r\n"+
							"WHERE SM01_STORIG="+OriginalStagedID.ToString()+"\r\n"+
							"UNION\r\n"+
							"SELECT RM03U_LOGID as LOGID, RM03U_STORIG as ORIG, 'RM03U' as ORIGIN, RM03U_STPREV as PREV, case when RM03u_STNEXT="+LogID.ToString()+" then 1 else 0 end as found\r\n"+
							"FROM RM03U \r\n"+
							"WHERE RM03U_STORIG="+OriginalStagedID.ToString()+"\r\n"+
							")x where x.found=1";

						before = _dbData.GetDataView(sql,"BEFORE");

						if(before!=null && before.Count>0)
						{
							beforCall = (int)before[0]["LOGID"];
							beforDest = before[0]["ORIGIN"].ToString();
						}
						else
							bSuccess=false;
					}

					// if we are setting an update, do it!
					sql="";
					// Nothing is written unless every neighbour named by this call's links was
					// found. A half-found chain leaves the database untouched.
					if(bSuccess)
					{
						// if the before call is a new first call
						if(this.PreviousStagedID==-1)
						{
							// Unlinks this call by pointing its neighbours at each other. For
							// example, with stage A, B, C and this call B, A's next becomes C and
							// C's previous becomes A. With no previous call, C simply loses its
							// previous link and becomes the head of the chain.
							sql+="UPDATE "+afterDest+" SET "+afterDest+"_STPREV=NULL WHERE "+afterDest+"_LOGID="+this.NextStagedID.ToString();
						}
						else // if we are assigning a new second call, then we need to update both stubs
						{
							sql+="UPDATE "+ beforDest+
								" SET "+beforDest+"_STNEXT="+
								(this.NextStagedID==-1?"NULL":this.NextStagedID.ToString())+
								" WHERE "+beforDest+"_LOGID="+this.PreviousStagedID;

							if(this.NextStagedID!=-1)
								sql+=" UPDATE "+afterDest+
									" SET "+afterDest+"_STPREV="+
									(this.PreviousStagedID==-1?"NULL":this.PreviousStagedID.ToString())+
									" WHERE "+afterDest+"_LOGID="+this.NextStagedID;
						}
						
						// see if we need to clean the last call of a stage
						DataView cnt = _dbData.GetDataView(
                            "  \r\n" +
                            "                        declare @logid int set @logid=" + this.OriginalStagedID.ToString() + "\r\n" +
							"                        select SUM(c) as [count] \r\n"+
							"                        from(	select COUNT(*) as c from rm03 where RM03_STORIG=@logid\r\n"+
                            "                                union all\r\n" +
                            "                                select COUNT(*) as c from sm01 where SM01_STORIG=@logid\r\n"+
                            "                                union all \r\n" +
                            "                                select COUNT(*) as c from rm03u where RM03U_STORIG=@logid\r\n"+
							"                        )x", "count");

						// clean up stage
						if(cnt!=null && cnt.Count==1 && cnt[0]["count"]!=System.DBNull.Value && Convert.ToInt32(cnt[0]["count"])==2)
						{
							// new status states
							string dest="";
							string valu="";
							bool _then=false;

							// we now have one stage
							if(before!=null && before.Count>0)
							{
								dest=beforDest;
								valu = beforCall.ToString();

								// The staging columns on the survivor are cleared only when the
								// survivor is itself the origin call, that is, when its ORIG
								// equals its LOGID.
								if(Convert.ToInt32(before[0]["ORIG"])==Convert.ToInt32(before[0]["LOGID"]))
									_then = true;																
							}
							else 
							{
								dest=afterDest;
								valu = afterCall.ToString();

								if(Convert.ToInt32(after[0]["ORIG"])==Convert.ToInt32(after[0]["LOGID"]))
									_then = true;;									
							}

							// if we are to remove the "origin" status then we need to remove all status
							if(_then)
								sql+=" UPDATE "+dest+
									" SET "+dest+"_STORIG=NULL"+
									","+dest+"_STPREV=NULL"+
									","+dest+"_STNEXT=NULL"+
									" WHERE "+dest+"_LOGID="+valu+" ";
						}	

						if(sql!="")
							_dbData.ExecuteSqlNonQuery(sql);
					}
				}
			}
		}

		/// <summary>
		/// updates the qty of a staged batch of calls
		/// </summary>
		protected void _UpdateRelatedQTYs()
		{
            if (_originalStagedID > -1)
            {
                // Every call in a stage carries the same quantity. Changing one overwrites the
                // quantity of all calls sharing the origin in every table.
                string sql = "UPDATE SM01 SET SM01_QTY=" + _dQty.ToString() + " WHERE SM01_STORIG=" + _originalStagedID.ToString() +
                            " UPDATE RM03 SET RM03_QTY=" + _dQty.ToString() + " WHERE RM03_STORIG=" + _originalStagedID.ToString() +
                            " UPDATE RM03U SET RM03U_QTY=" + _dQty.ToString() + " WHERE RM03U_STORIG=" + _originalStagedID.ToString();

                _dbData.ExecuteSqlNonQuery(sql);
            }
		}

        /// <summary>
        /// obtains the related wo from first non-staged call
        /// </summary>
        public void _GetRelatedWO()
        {
            bool bStaged;
            // Convert.ToBoolean is applied to the CM12 staged flag for this call's activity. A
            // null activity is treated as an empty code.
            bStaged = Convert.ToBoolean( _dbData.ExecuteScalar("SELECT CM12_STAGED FROM CM12 WHERE CM12_CODE='" + (this.Activity ?? "").Replace("'", "''") + "'"));

            // Runs only for a staged activity on a call that belongs to a stage.
            if (_originalStagedID > -1)
            {
                if (bStaged)
                {
                    // Copies the work order from a call in the same stage whose activity is not
                    // staged. Only the first row returned is used.
                    string sql = " SELECT [WONU],[DATA],CM12_STAGED \r\n" +
                                 "FROM (SELECT SM01_ACTV AS [ACTV], SM01_WONU as [WONU], cast(SM01_DATA as nvarchar(max)) as [DATA] FROM SM01 WHERE SM01_STORIG=" + _originalStagedID.ToString() +
                                 " UNION " +
                                 " SELECT RM03_ACTV AS [ACTV], RM03_WONU AS [WONU], cast(RM03_DATA as nvarchar(max)) AS [DATA] FROM RM03 WHERE RM03_STORIG=" + _originalStagedID.ToString() +
                                 " UNION " +
                                 " SELECT RM03U_ACTV AS [ACTV], RM03U_WONU AS [WONU], cast(RM03U_DATA as nvarchar(max)) AS [DATA] FROM RM03U WHERE RM03U_STORIG=" + _originalStagedID.ToString() + ")X" +
                                 "\r\nLEFT OUTER JOIN CM12 ON CM12_CODE=[ACTV]\r\n" +
                                 "WHERE CM12_STAGED=0";

                    DataView dv = _dbData.GetDataView(sql, "WONU");

                    // sanity check it we have an id and proceed of we are able
                    if (dv != null && dv.Count > 0)
                    {
                        if (dv[0]["WONU"] != System.DBNull.Value)
                            this.WorkOrderNum = (int)dv[0]["WONU"];
                        if (dv[0]["DATA"] != System.DBNull.Value)
                            this.WorkOrderText = (string) dv[0]["DATA"];

                    }
                }
            }
        }

        /// <summary>
        /// assigns a work order to a call
        /// </summary>
        public void _assignWorkOrder()
        {
            // get the next wo
            int nWO = TxSystemParameters.GetNextCountFor(TxSystemParameters.SystemParameters.WO_NUMB);

            // check for availablity			
            while (!_IsWorkOrderAvailable(nWO))
                nWO = TxSystemParameters.GetNextCountFor(TxSystemParameters.SystemParameters.WO_NUMB);

            // Assigned to the field directly, so no change is logged for the new work order.
            this._nWO = nWO;
        }

        /// <summary>
        /// returns if a work order exists already
        /// </summary>
        /// <param name="nWO">work order number to validate</param>
        /// <returns>true if valid</returns>
        private bool _IsWorkOrderAvailable(int nWO)
        {
            // check unassigned
            DataView dv = _dbData.GetDataView("SELECT * from RM03u where rm03u_wonu='" + nWO.ToString() + "'", "RM03u");
            // Any row in any of the three tables using this number makes it unavailable.
            if (dv.Count > 0) return false;

            // check assigned
            DataView dv2 = _dbData.GetDataView("SELECT * from RM03 where rm03_wonu='" + nWO.ToString() + "'", "RM03");
            if (dv2.Count > 0) return false;

            // check staged
            DataView dv3 = _dbData.GetDataView("SELECT * from SM01 where sm01_wonu='" + nWO.ToString() + "'", "SM01");
            if (dv3.Count > 0) return false;

            return true;
        }

        /// <summary>
        /// obtains the related call for a staged given call
        /// </summary>
        /// <param name="table">the table to return</param>
        /// <param name="logid">the logid for the approiate call</param>
        protected void _GetBillableCall(ref string table, ref int logid)
        {
            bool bStaged;
            bStaged = Convert.ToBoolean(_dbData.ExecuteScalar("SELECT CM12_STAGED FROM CM12 WHERE CM12_CODE='" + (_strActv ?? "").Replace("'", "''") + "'"));

            // A call whose activity is not staged bills itself. The table is chosen from the
            // runtime type of this object.
            if (!bStaged)
            {
                if (this is TxAssignedCall)
                    table = "RM03";
                else if (this is TxUnassignedCall)
                    table = "RM03U";
                else
                    table = "SM01";

                logid = _logID;
            }
            else
            {
                // A staged call bills through the first call in its stage whose activity is not
                // staged. If none is found, the ref arguments keep the values the caller passed
                // in.
                string sql = "SELECT [TABLE], [LOGID] FROM (" +
                             "  SELECT SM01_ACTV AS [ACTV], 'SM01' AS [TABLE], SM01_LOGID AS [LOGID] FROM SM01 WHERE SM01_STORIG=" + _originalStagedID.ToString() + " UNION ALL " +
                             "  SELECT RM03_ACTV AS [ACTV], 'RM03' AS [TABLE], RM03_LOGID AS [LOGID] FROM RM03 WHERE RM03_STORIG=" + _originalStagedID.ToString() + " UNION ALL " +
                             "  SELECT RM03U_ACTV AS [ACTV], 'RM03U' AS [TABLE], RM03U_LOGID AS [LOGID] FROM RM03U WHERE RM03U_STORIG=" + _originalStagedID.ToString() + " )X" +
                             " \r\nLEFT OUTER JOIN CM12 ON CM12_CODE=[ACTV] " +
                             "\r\nWHERE CM12_STAGED=0";

                DataView dv = _dbData.GetDataView(sql, "X");

                // sanity check it we have an id and proceed of we are able
                if (dv != null && dv.Count > 0)
                {
                    table = dv[0]["TABLE"].ToString();
                    logid = (int)dv[0]["LOGID"];

                }
            }
        }

		/// <summary>
		/// ensures all calls in a stage have the right site/serv
		/// </summary>
		protected void _UpdateRelatedSiteServ()
		{
 			if(_originalStagedID>-1)
			{
				// Runs only when site or service differ from their loaded values. The -2 default
				// for _origServ never equals the -1 default of _nServ, so an unloaded call always
				// takes this branch.
				if(_nSite != _origSite || _nServ!=_origServ)
				{
					// Keeps site and service identical across all calls of the stage.
					string sql = "UPDATE SM01 SET SM01_SITE=" + _nSite.ToString() +
						",SM01_SERV=" + _nServ.ToString() +
						" WHERE SM01_STORIG=" + _originalStagedID.ToString() +
						" UPDATE RM03 SET RM03_SITE=" + _nSite.ToString() +
						",RM03_SERV=" + _nServ.ToString() +
						" WHERE RM03_STORIG=" + _originalStagedID.ToString() +
						" UPDATE RM03U SET RM03U_SITE=" + _nSite.ToString() +
						",RM03U_SERV= " + _nServ.ToString() +
						" WHERE RM03U_STORIG=" + _originalStagedID.ToString();
					
					_dbData.ExecuteSqlNonQuery(sql);
				}
			}
		}

		/// <summary>
		/// defines a routine for removing dependencies to the table
		/// </summary>
		/// <returns>true for success</returns>
		protected bool _DeleteRelatedRecords()
		{
			// delete similuar records in the RM05TMP and MT02 tables
			string sql = " DELETE FROM LM02 WHERE LM02_SEQ1=" + _dSeq.ToString() +
				" AND LM02_SEQ2=" + _dSeq.ToString() +
				" AND LM02_RDATE='" + _date.ToShortDateString() + "'" +
				" AND LM02_ROUT=" + _nRoute.ToString() +
				" DELETE FROM MT02 WHERE MT02_SEQU=" + _dSeq.ToString() +
				" AND MT02_DATE='" + _date.ToShortDateString() + "'" +
				" AND MT02_ROUT=" + _nRoute.ToString() +
				" DELETE FROM MM01 WHERE MM01_SEQU=" + _dSeq.ToString() +
				" AND MM01_SDTE='" + _date.ToShortDateString() + "'" +
				" AND MM01_ROUT=" + _nRoute.ToString();
			
			// remove any items from the RM05tmp
			if(LogID!=-1)
				sql+=" DELETE FROM RM05TMP WHERE RM05_LOGID =" + LogID;

			// adjust the sequence range of linked LM02 records
			sql+="UPDATE lm02 SET LM02_SEQ1 = SEQ1, LM02_SEQ2 = SEQ2 FROM lm02,\r\n" + // where we update this seq, 
				"(SELECT LM02_ID AS IDD, MIN(RM03_SEQU) AS SEQ1, MAX(RM03_SEQU) AS SEQ2  FROM \r\n" + // we get the min max of this seq and adjacent calls in the 
				"(SELECT LM02_ID, LM02_RDATE, LM02_ROUT, LM02_SEQ1, LM02_SEQ2 FROM lm02 WHERE LM02_RDATE = '"+_date.Date.ToShortDateString()+"' AND LM02_ROUT = "+_nRoute.ToString()+" \r\n" + // seqs that have this call as
				"AND LM02_SEQ1 <> LM02_SEQ2 AND (LM02_SEQ1 = "+_dSeq.ToString()+" OR LM02_SEQ2 = "+_dSeq.ToString()+"))LM\r\n" + // end or beginning
				"LEFT OUTER JOIN (\r\n" +
				"SELECT RM03_SEQU FROM RM03 WHERE RM03_DATE = '"+_date.Date.ToShortDateString()+"' AND RM03_ROUT = "+_nRoute.ToString()+" \r\n" +
				"UNION ALL\r\n" +
				"SELECT SM01_SEQU AS RM03_SEQU FROM SM01 WHERE SM01_DATE = '"+_date.Date.ToShortDateString()+"' AND SM01_ROUT = "+_nRoute.ToString()+"\r\n" +
				")RM03 ON RM03_SEQU >= LM02_SEQ1 AND RM03_SEQU <= LM02_SEQ2 AND RM03_SEQU <> "+_dSeq.ToString()+" \r\n" +
				"GROUP BY LM02_ID)NB WHERE IDD = LM02_ID";

			try
			{
				_dbData.ExecuteSqlNonQuery(sql);
			}
			catch(Exception e)
			{
				// A foreign key failure from DM05L means a billed disposal ticket still references
				// the LM02 row. The user is told, and the method reports failure.
				if(e.Message.Contains("FK_DM05L_LM02"))
				{
					MessageDialogs.TxMessageDialog.Show("A disposal ticket has been billed, please unbill that ticket!");
					return false;
				}
				return false;
			}

			return true;		
		}
		/// <summary>
		/// checks whether the call can be deleted without breaking its stage
		/// </summary>
		/// <returns>true if the call can be deleted</returns>
		public bool CanDeleteCall()
		{
			// A call outside any stage can always be deleted.
			if(OriginalStagedID==-1)
				return true;

			// staged activity
			if(_dbData.GetRecordCount(" CM12 WHERE CM12_CODE='"+this.Activity.Replace("'","''")+"' AND CM12_STAGED=1")==0)
			{
				int	nCnt = _dbData.GetRecordCount(
					" ( SELECT SM01_LOGID AS X,SM01_STORIG AS Y FROM sm01 WHERE SM01_STORIG="+LogID+" AND SM01_LOGID<>"+LogID+" UNION\r\n" +
					"	SELECT RM03_LOGID AS X,RM03_STORIG AS Y FROM RM03 WHERE RM03_STORIG="+LogID+" AND RM03_LOGID<>"+LogID+" UNION\r\n" +
					"	SELECT RM03U_LOGID AS X,RM03U_STORIG AS Y FROM rm03u WHERE RM03U_STORIG="+LogID+" AND RM03U_LOGID<>"+LogID+")X");

				// we are still in a stage so we should not delete
				if(nCnt>0)
					return false;

				return true;
			}
			else // its an unstaged activity, permit the user to assign - the stage should go anyway
				return true;			
		}
		#endregion

		#region interface_methods
		/// <summary>
		/// loads the call from the database
		/// </summary>
		/// <returns></returns>
		public abstract bool LoadCall();

		/// <summary>
		/// updates the call with the current data from the object
		/// </summary>
		/// <returns>true or false for success</returns>
		public abstract bool UpdateCall();

		/// <summary>
		/// saves this object as a new call
		/// </summary>
		/// <returns>true or false for success</returns>
		public abstract bool SaveNewCall();

		/// <summary>
		/// deletes the call with the given call number and log id
		/// </summary>
		/// <returns>true or false for success</returns>
		public abstract bool DeleteCall();
		#endregion
	}
}
