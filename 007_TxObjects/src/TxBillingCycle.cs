/*
 * Loads one billing-cycle record from CD17 by code and exposes its type, anchor date, increment,
 * unit and threshold as read-only properties for the bill-to date calculation. The constructor
 * first builds the query, then binds the code parameter, then fills a private DataTable, and maps
 * columns only when exactly one row comes back. Any other row count sets the code to "-1", which
 * callers test for. Database errors are shown in a dialog instead of being thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MelveZo;
using MelveZo.MessageDialogs;


namespace TxObjects
{
    #region TxBillingCycle
	/// <summary>
	/// Instantiates an instance of BillingCycle into memory.
	/// </summary>

    public class TxBillingCycle : TxCode
	{
        #region Variables
        
        private string _type;
        private DateTime _billingDate;
        private Int32 _increment;
        private string _unit;
        private Int32 _threshold;

        /// <summary>
        /// Used as scratch storage for the query result; it is cleared before each fill.
        /// </summary>
        private DataTable _cd17;

        #endregion Variables

        #region Public Properties

        public string Type
        {
            get{  return _type; }
        }

        public DateTime BillingDate
        {
            get{  return _billingDate; }
        }

        public Int32 Increment
        {
            get{  return _increment; }
        }

        public string Unit
        {
            get{  return _unit; }
        }

        public Int32 Threshold
        {
            get{  return _threshold; }
        }

        #endregion Public Properties
                
        #region Constructor
        /// <summary>
        /// Leaves every field at its default, so Type and Unit are null, BillingDate is MinValue
        /// and the numbers are 0.
        /// </summary>
        public TxBillingCycle()
        {
        }

        public TxBillingCycle(string strCode)
        {
            _cd17 = new DataTable();

            // _Select resets CommandText, so it has to run before the parameter is bound and
            // before _Fill.
            _Select(" CD17_CODE = @code ");
            _sqlSelect_code.Parameters.Clear();
            // A null code is sent as DBNull instead of null.
            _sqlSelect_code.Parameters.AddWithValue("@code", (object)strCode ?? DBNull.Value);
            _Fill();

            // With zero rows, or with several rows for the same code, nothing is mapped.
            if (_cd17.Rows.Count == 1)
            {
                _code = _cd17.Rows[0]["CD17_CODE"].ToString();

                // A NULL column leaves its field at the default value, for example an increment of
                // 0 or a null unit.
                if (_cd17.Rows[0]["CD17_ACTIVE"] != DBNull.Value )
                {
                    _active = (Boolean)_cd17.Rows[0]["CD17_ACTIVE"];
                }

                _desc = _cd17.Rows[0]["CD17_DESC"].ToString();

                if (_cd17.Rows[0]["CD17_TYPE"] != DBNull.Value)
                {
                    _type = (string)_cd17.Rows[0]["CD17_TYPE"];
                }

                if (_cd17.Rows[0]["CD17_DATE"] != DBNull.Value)
                {
                    _billingDate = (DateTime)_cd17.Rows[0]["CD17_DATE"];
                }

                if (_cd17.Rows[0]["CD17_INCR"] != DBNull.Value)
                {
                    // The direct casts require CD17_INCR and CD17_THRE to be int columns and
                    // CD17_TYPE and CD17_UNIT to be strings.
                    _increment = (Int32)_cd17.Rows[0]["CD17_INCR"];
                }

                if (_cd17.Rows[0]["CD17_UNIT"] != DBNull.Value)
                {
                    _unit = (string)_cd17.Rows[0]["CD17_UNIT"];
                }

                if (_cd17.Rows[0]["CD17_THRE"] != DBNull.Value)
                {
                    _threshold = (Int32)_cd17.Rows[0]["CD17_THRE"];
                }
            }
            else
            {
                _code = "-1";
            }
        }

        #endregion Constructor

        #region Private Methods

        private void _Select(string strWhere)
        {
            // Each call gets a fresh connection from a new Database built with the User settings
            // and attaches it to the inherited select command.
            _sqlConn_MELTEREN_COMP = new Database(User.strServer,
                                          User.strUserId,
                                          User.strPassWord,
                                          User.strDataBase_COMP, true).GetConnection();
            _sqlSelect_code.Connection = _sqlConn_MELTEREN_COMP;

            _sqlSelect_code.CommandText = " SELECT * FROM CD17 ";

            // An empty filter selects every CD17 row.
            if (strWhere.Length > 0)
            {
                _sqlSelect_code.CommandText += " WHERE " + strWhere;
            }
        }

        private void _Fill()
        {
            _cd17.Clear();
            _sqlDA_code.SelectCommand = _sqlSelect_code;
            try
            {
                _sqlDA_code.Fill(_cd17);
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so the constructor goes on to its row-count check
                // with whatever _cd17 holds.
                TxMessageDialog.Show(ex.Message);
            }
        }

        #endregion Private Methods
    }
	#endregion TxBillingCycle	
}
