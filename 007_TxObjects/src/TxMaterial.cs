/*
 * Loads one material by code from LM04 into the TxCode fields, together with unit, two auxiliary
 * values and the LEED and SWA flags. It then lists the taxes linked to the code in CM21B, keeping
 * only those with an active CM20 entry. The constructor calls _Select and then _Fill, both working
 * on the command and adapter inherited from TxCode. Fields are read only when exactly one row
 * matches. The tax lookup uses its own Database object.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects
{
	//*************************************************************************
	//	Class: TxMaterial
	//  This class extends TxCode, adding fields UOM, Aux1 and Aux2
	//  Database Tables:
	//		LM04		Material Details file
	//		CM21B		Taxes applicable to Material
    //      CM20        Tax Types
	//*************************************************************************
	public class TxMaterial : TxCode
	{
        #region Fields
        private string _uom;
		private string _aux1;
        private string _aux2;
        private bool _LEED;
        private bool _swa;
        public TxTaxType[] ApplicableTaxes;

        #endregion Fields

        #region Properties
        public string UOM { get { return (this._uom); } }
        public string Aux1 { get { return (this._aux1); } }
        public string Aux2 { get { return (this._aux2); } }
        public bool LEED { get { return (this._LEED); } }
        public bool SWA { get { return (this._swa); } }

        #endregion Properties

        /// <summary>
        /// _Fill clears this table before filling it, so a refill does not add rows to old ones.
        /// </summary>
        DataTable _lm04 = new DataTable();
		//*************************************************************************
		//*** constructor ***
		public TxMaterial(string strCode)
		{
			// The code is quote-escaped, e.g. "O'X" becomes "O''X". A null code becomes an empty
			// string.
			this._Select("LM04_CODE = '" + (strCode ?? "").Replace("'", "''") + "'");
			this._Fill();

			// With zero or several matching rows, every field keeps its default. A NULL flag
			// column leaves that flag false.
			if (_lm04.Rows.Count == 1)
			{
				this._code = _lm04.Rows[0]["LM04_CODE"].ToString();
				if (_lm04.Rows[0]["LM04_ACTIVE"] != DBNull.Value) this._active = (bool)_lm04.Rows[0]["LM04_ACTIVE"];
                this._desc = _lm04.Rows[0]["LM04_DESC"].ToString();
                this._uom = _lm04.Rows[0]["LM04_UOM"].ToString();
				this._aux1 = _lm04.Rows[0]["LM04_AUX1"].ToString();
                this._aux2 = _lm04.Rows[0]["LM04_AUX2"].ToString();
                if (_lm04.Rows[0]["LM04_LEED"] != DBNull.Value) this._LEED = (bool)_lm04.Rows[0]["LM04_LEED"];
                if (_lm04.Rows[0]["LM04_SWA"] != DBNull.Value) this._swa = (bool)_lm04.Rows[0]["LM04_SWA"];
            }

            //Get our applicable taxes
            _db_MELTEREN_COMP = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true);
            // The tax query runs even when no material row matched. ApplicableTaxes gets one
            // TxTaxType per row, or an empty array when there are none.
            DataTable taxTable = _db_MELTEREN_COMP.GetDataView("SELECT CM21B_TXID FROM cm21b inner join (select * from cm20 where CM20_ACTIVE=1) a on CM20_CODE=CM21B_TXID WHERE CM21B_MATL = '" + (strCode ?? "").Replace("'", "''") + "'", "cm21b").Table;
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
			_sqlSelect_code.CommandText = "SELECT * FROM LM04";
            // An empty strWHERE selects all of LM04.
            if (strWHERE.Length > 0) _sqlSelect_code.CommandText += " WHERE " + strWHERE;
		}
		//*************************************************************************
		//	Method:   _Fill
		//  Purpose:  fills the Table from database
		void _Fill()
		{
			_lm04.Clear();
			_sqlDA_code.SelectCommand = _sqlSelect_code;
			try
			{
				_sqlDA_code.Fill(_lm04);
			}
			catch (Exception e)
			{
				// On error the message is shown and _lm04 stays empty after the Clear, so the
				// constructor finds no row.
				TxMessageDialog.Show(e.Message);
			}
		}

	}
}
