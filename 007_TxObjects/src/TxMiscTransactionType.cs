/*
 * Loads one miscellaneous transaction type by code from MT00 into the TxCode fields plus a decimal
 * rate. It then lists the taxes linked to it in CM21C, keeping only those with an active CM20
 * entry. The constructor calls _Select and then _Fill on the command and adapter inherited from
 * TxCode. Fields are read only when exactly one row matches.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects
{
	//*************************************************************************
	//	Class: TxMiscTransactionType
    //  This class is used to describe a Misc Transaction Type (MT00 Code)
    //  Database Tables:
    //      MT00        Misc. Transaction Type
    //      CM21C       Taxes applicable to Misc Transaction Types
    //      CM20        Taxes
    //*************************************************************************
    public class TxMiscTransactionType : TxCode
	{
        #region Fields
        private decimal _rate;
        public TxTaxType[] ApplicableTaxes;

        #endregion Fields

        #region Properties
        public decimal Rate { get { return (this._rate); } }

        #endregion Properties

        /// <summary>
        /// _Fill clears this table first, so each fill holds only the latest query result.
        /// </summary>
        DataTable _mt00 = new DataTable();
		//*************************************************************************
		//*** constructor ***
		public TxMiscTransactionType(string strCode)
		{
			// The code is quote-escaped, e.g. "A'B" becomes "A''B". A null code becomes an empty
			// string.
			this._Select("MT00_CODE = '" + (strCode ?? "").Replace("'", "''") + "'");
			this._Fill();

			// With zero or several rows, the fields keep their defaults. A NULL MT00_RATE leaves
			// Rate at 0.
			if (_mt00.Rows.Count == 1)
			{
				this._code = _mt00.Rows[0]["MT00_CODE"].ToString();
                if (_mt00.Rows[0]["MT00_ACTIVE"] != DBNull.Value) this._active = (bool)_mt00.Rows[0]["MT00_ACTIVE"];
				this._desc = _mt00.Rows[0]["MT00_DESC"].ToString();
                if (_mt00.Rows[0]["MT00_RATE"] != DBNull.Value) this._rate = (decimal)_mt00.Rows[0]["MT00_RATE"];
            }

            //Get our applicable taxes
            _db_MELTEREN_COMP = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true);
            // The tax lookup runs even when no MT00 row matched. ApplicableTaxes gets one
            // TxTaxType per row, or an empty array.
            DataTable taxTable = _db_MELTEREN_COMP.GetDataView("SELECT CM21C_TXID FROM cm21c inner join (select * from cm20 where CM20_ACTIVE=1) a on CM20_CODE=CM21C_TXID WHERE CM21C_MISC = '" + (strCode ?? "").Replace("'", "''") + "'", "cm21c").Table;
            ApplicableTaxes = new TxTaxType[taxTable.Rows.Count];
            for (int i = 0; i < taxTable.Rows.Count; i++)
                ApplicableTaxes[i] = new TxTaxType((string)taxTable.Rows[i][0]);
        }

        //*************************************************************************
        //	Method:   _Select
        //  Purpose:  sets up the command to retrieve data
        //*************************************************************************
        void _Select(string strWHERE)
		{
            _sqlConn_MELTEREN_COMP = new MelveZo.Database( MelveZo.User.strServer, 
                MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true ).GetConnection();
			_sqlSelect_code.Connection = _sqlConn_MELTEREN_COMP;
			_sqlSelect_code.CommandText = "SELECT * FROM MT00";
            // An empty strWHERE selects all of MT00.
            if (strWHERE.Length > 0) _sqlSelect_code.CommandText += " WHERE " + strWHERE;
		}
		//*************************************************************************
		//	Method:   _Fill
		//  Purpose:  fills the Table from database
		void _Fill()
		{
			_mt00.Clear();
			_sqlDA_code.SelectCommand = _sqlSelect_code;
			try
			{
				_sqlDA_code.Fill(_mt00);
			}
			catch (Exception e)
			{
                // On error the message is shown and the cleared table stays empty.
                TxMessageDialog.Show(e.Message);
			}
		}
	}
}
