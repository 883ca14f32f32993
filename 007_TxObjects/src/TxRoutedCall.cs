/*
 * Loads one row of rm02, looked up either by route and sequence or by rm02_id, and copies its
 * customer, site, service, quantity, route, sequence, id and activity into fields. AssignCall and
 * DeleteCall turn those fields into a TxAssignedCall for a given date and either insert it or
 * update it. DeleteCall first reads the date's work order number and text from rm03. The Get
 * methods query rm03 for the current _callID and date through the _dbData connection that
 * _buildDataSet creates.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using MelveZo;
using TxObjects;
using MelveZo.TxLogging;

namespace TxObjects
{
    public class TxRoutedCall
    {

        /// <summary>
        /// Sequence of the stop on its route; -1 means the lookup is not narrowed by sequence.
        /// </summary>
        protected decimal _call;
        /// <summary>
        /// -1 means the row is found by route and sequence instead of by rm02_id.
        /// </summary>
        protected int _callID;
        protected int _route;
        /// <summary>
        /// True only when the lookup matched exactly one row.
        /// </summary>
        protected bool _isValidCall;
        protected int _customer;        
        protected int _site;
        protected int _service;
        protected string _actvCode;
        protected decimal _quantity;

        /// <summary>
        /// Recreated on each _buildDataSet call and reused by the Get methods.
        /// </summary>
        protected Database _dbData;
        protected string _sqlCurCall;
        protected DataSet _dsCurCall;


        public int Route
        {
            get { return _route; }
        }

        public decimal Call
        {
            get { return _call; }
            set
            {
                _call = value;
                _callID = -1;
                // Setting Call reloads the stop for the current route and the new sequence and
                // resets every field read from the row.
                _buildDataSet();
            }
        }

        public bool IsAValidCall
        {
            get { return _isValidCall; }
        }

        public int Customer
        {
            get { return _customer; }
        }


        public int Site
        {
            get { return _site; }
        }

        public int Service
        {
            get { return _service; }
        }

        public string ActivityCode
        {
            get { return _actvCode; }
        }

        public decimal Quantity
        {
            get { return _quantity; }
        }        

        /// <summary>
        /// Leaves _dbData null, so Call must be set before any Get, AssignCall or DeleteCall call.
        /// </summary>
        public TxRoutedCall()
        {            
        }

        /// <summary>
        /// A dSequ of -1 queries every stop on the route, and the result is valid only if that
        /// route has a single stop.
        /// </summary>
        public TxRoutedCall(int nRoute, decimal dSequ)
        {
            _initProtectedMembers(nRoute, dSequ, -1);
            _buildDataSet();
        }

        /// <summary>
        /// Route and sequence start as -1 and are replaced from the row when it is found.
        /// </summary>
        public TxRoutedCall(int callID)
        {
            _initProtectedMembers(-1, -1, callID);
            _buildDataSet();
        }

        private void _initProtectedMembers(Int32 nRoute, decimal dSequ, int callID)
        {
            _route = nRoute;
            _call = dSequ;
            _callID = callID;           
        }

        //Shared By Constructors
        private void _buildDataSet()
        {
            //set defaults
            _customer = 0;
            _site = 0;
            _service = 0;
            _actvCode = "";
            _quantity = 0.00m;

            _isValidCall = false;

            _dbData = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);

            // For example, route 12 with sequence 3.5 builds "SELECT * FROM rm02 WHERE rm02_numb =
            // 12 AND rm02_sequ = 3.50", because "#.00" always writes two decimals.
            if (_callID == -1)
            {
                _sqlCurCall = "SELECT * FROM rm02 WHERE rm02_numb = " + _route.ToString();
                if (_call != -1.00M)
                {
                    _sqlCurCall = _sqlCurCall + " AND rm02_sequ = " + _call.ToString("#.00");
                }
            }
            else
            {
                _sqlCurCall = "SELECT * FROM rm02 WHERE rm02_id = " + _callID.ToString();
            };

            _dsCurCall = _dbData.GetDataSet(_sqlCurCall);

            // With zero or several rows, the defaults stay in place and route, sequence and id
            // keep their input values.
            if (1 == _dsCurCall.Tables[0].Rows.Count)
            {
                _isValidCall = true;

                _customer = 0;
                _site = 0;
                _service = 0;                
                _quantity = 0.00M;
                DataRow dr = _dsCurCall.Tables[0].Rows[0];

                if (dr["rm02_cust"] != DBNull.Value)
                {
                    _customer = (int)dr["rm02_cust"];
                }

                if (dr["rm02_site"] != DBNull.Value)
                {
                    _site = (int)dr["rm02_site"];
                }

                if (dr["rm02_serv"] != DBNull.Value)
                {
                    _service = (int)dr["rm02_serv"];
                }

                if (dr["rm02_qty"] != DBNull.Value)
                {
                    _quantity = (decimal)dr["rm02_qty"];
                }

                // Values from the row replace the inputs, so later saves and the Get queries use
                // the stored id, route and sequence.
                if (dr["rm02_numb"] != DBNull.Value)
                {
                    _route = (int)dr["rm02_numb"];
                }

                if (dr["rm02_sequ"] != DBNull.Value)
                {
                    _call = (decimal)dr["rm02_sequ"];
                }

                if (dr["rm02_id"] != DBNull.Value)
                {
                    _callID = (int)dr["rm02_id"];
                }

                // A DBNull activity becomes an empty string through ToString.
                _actvCode = dr["rm02_actv"].ToString();
            }
        }

        private TxAssignedCall _deleteCall(DateTime dtRouteDate, Int32 nWO, string strWOText, string reason)
        {
            // Negating the quantity turns 2.00 into -2.00, and a value below zero makes _saveCall
            // overwrite any quantity already recorded for the date.
            return _saveCall(dtRouteDate, nWO, strWOText, -1 * _quantity, reason);
        }

        private TxAssignedCall _assignCall(DateTime dtRouteDate, Int32 nWO, string strWOText)
        {
            return _saveCall(dtRouteDate, nWO, strWOText, _quantity);
        }

        private TxAssignedCall _saveCall(DateTime dtRouteDate, Int32 nWO, string strWOText, decimal quantity, string deleteReason = "")
        {
            TxAssignedCall tctCall;

            // Without a known id, the assigned call is looked up by route and sequence. Otherwise
            // it is looked up by id.
            if ( _callID == -1)
            {
                tctCall = new TxAssignedCall(dtRouteDate, _route, _call, false);
            }
            else
            {
                tctCall = new TxAssignedCall(dtRouteDate, _callID, false);
            }

            tctCall.Cust = this._customer;
            tctCall.Site = this._site;
            tctCall.Serv = this._service;
            tctCall.CallID = this._callID;
            tctCall.Route = this._route;
            tctCall.Sequence = this._call;
            
            // An activity already recorded for the date wins over the routed activity.
            if (tctCall.Activity.Length == 0)
            {
                tctCall.Activity = this._actvCode;
            }

            // A quantity already recorded for the date is kept on assign; the passed quantity
            // (positive for assign, negative for cancel) is used when the existing one is zero or
            // when cancelling.
            if ( tctCall.Quantity == 0 || quantity < 0)
            {
                tctCall.Quantity = quantity;
            }

            tctCall.Time = dtRouteDate;

            // -1 means no work order was found or given, so the number on tctCall is left as it
            // is.
            if (-1 != nWO)
            {
                tctCall.WorkOrderNum = nWO;
            }

            tctCall.WorkOrderText = strWOText;

            // The entry is logged before saving, so it is written even when the save then fails. A
            // WorkOrderNum of -1 is reported as " No WorkOrder# ", and the reason is appended only
            // when it is not blank.
            TxLog.WriteEventLog(TxLog.LogTypes.CallCanceled, string.Format("Call canceled on {0} for {1}.{2}.{3} for route# {4} sequence# {5}{6}{7}",
                dtRouteDate.ToShortDateString(), tctCall.Cust, tctCall.Site, tctCall.Serv, tctCall.Route, tctCall.Sequence,
                tctCall.WorkOrderNum == -1 ? " No WorkOrder# " : " WorkOrder# " + tctCall.WorkOrderNum, string.IsNullOrWhiteSpace(deleteReason) ? "" : " Reason: " + deleteReason), tctCall.Cust, tctCall.Site, tctCall.Serv, tctCall.LogID, tctCall.Route, tctCall.Sequence);

            // ValidCall false means no record exists for the date yet, so it is inserted;
            // otherwise the existing record is updated. Either failure returns null.
            if (!tctCall.ValidCall)
            {
                if (tctCall.SaveNewCall())
                {
                    return tctCall;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                if (tctCall.UpdateCall())
                {
                    return tctCall;
                }
                else
                {
                    return null;
                }
            }
        }

        public TxAssignedCall AssignCall(DateTime dtRouteDate, Int32 nWO, string strWOText)
        {
            return _assignCall(dtRouteDate, nWO, strWOText);
        }

        public TxAssignedCall DeleteCall(DateTime dtRouteDate, string reason)
        {
            // Reading the date's existing work order number and text carries them onto the
            // cancelled record instead of clearing them.
            Int32 nWO = GetWorkOrderNumber(dtRouteDate);
            string strWOText = GetWorkOrderText(dtRouteDate);
            return _deleteCall(dtRouteDate, nWO, strWOText, reason);
        }

        public TxAssignedCall DeleteCall(DateTime dtRouteDate)
        {
            return DeleteCall(dtRouteDate, "");
        }

        public int GetWorkOrderNumber(DateTime date)
        {
            // ExecuteScalar yields the first column of the first row. When no rm03 row exists for
            // the id and date, the null result becomes -1.
            object o = _dbData.ExecuteScalar("DECLARE @date SMALLDATETIME SET @date = '" + date.ToShortDateString() + "' " +
                "SELECT RM03_WONU FROM rm03 WHERE RM03_DATE = @date AND RM03_CALLID = " + _callID);

            if (o == null || o == DBNull.Value)
                return -1;
            else
                return (int)o;
        }

        public string GetWorkOrderText(DateTime date)
        {
            // Returns an empty string when there is no rm03 row or its text is null.
            object o = _dbData.ExecuteScalar("DECLARE @date SMALLDATETIME SET @date = '" + date.ToShortDateString() + "' " +
                "SELECT RM03_DATA FROM rm03 WHERE RM03_DATE = @date AND RM03_CALLID = " + _callID);

            if (o == null || o == DBNull.Value)
                return "";
            else
                return o.ToString();
        }

        public decimal GetQuantity(DateTime date)
        {
            // The left join keeps the rm02 row even without a date entry. isnull then prefers the
            // rm03 quantity for that date, falls back to the rm02 quantity, and gives 0 when
            // neither exists.
            object o = _dbData.ExecuteScalar("DECLARE @date SMALLDATETIME SET @date = '" + date.ToShortDateString() + "' " +
                "SELECT isnull(RM03_QTY, RM02_QTY) as RM02_QTY FROM RM02 left outer join rm03 on RM03_CALLID = RM02_ID and RM03_DATE = @date where RM02_ID = " + _callID);

            if (o == null || o == DBNull.Value)
                return 0m;
            else
                return (decimal)o;
        }


        public string GetActivityCode(DateTime date)
        {
            // Works like GetQuantity, but for the activity code: the date's rm03 activity wins
            // over the routed rm02 activity.
            object o = _dbData.ExecuteScalar("DECLARE @date SMALLDATETIME SET @date = '" + date.ToShortDateString() + "' " +
                "SELECT isnull(RM03_ACTV, RM02_ACTV) as RM02_ACTV FROM RM02 left outer join rm03 on RM03_CALLID = RM02_ID and RM03_DATE = @date where RM02_ID = " + _callID);

            if (o == null || o == DBNull.Value)
                return "";
            else
                return o.ToString();
        }

        public string GetReference(DateTime date)
        {
            // Returns the rm03 reference for the id and date, or an empty string when there is no
            // row or the value is null.
            object o = _dbData.ExecuteScalar("DECLARE @date SMALLDATETIME SET @date = '" + date.ToShortDateString() + "' " +
                "SELECT RM03_REFN FROM rm03 WHERE RM03_DATE = @date AND RM03_CALLID = " + _callID);

            if (o == null || o == DBNull.Value)
                return "";
            else
                return o.ToString();
        }
    }
}
