/*
 * Loads an origin code from CD24 through the TxCode base constructor, then reads its numeric type
 * and the active CM20 taxes linked to it in CM21E.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects
{
    public class TxOrigins :  TxCode
    {
        #region fields

        int _type;
        public TxTaxType[] ApplicableTaxes;

        #endregion

        #region properties

        public int Type { get { return (_type); } }

        #endregion

        /// <summary>
        /// The parameterless constructor loads nothing, so _type is 0 and ApplicableTaxes is null.
        /// </summary>
        public TxOrigins()
        {
        }

        public TxOrigins(string strCode)
            : base("CD24", strCode)
        {
            // With no CD24 row, _type stays 0. When rows exist, the first row's CD24_TYPE is
            // converted to int.
            if (table.Rows.Count > 0) _type = Convert.ToInt32(table.Rows[0]["CD24_TYPE"]);

            // Depends on the base constructor having set _db_MELTEREN_COMP. The code is quote-escaped,
            // and only active CM20 taxes are included.
            DataTable taxTable = _db_MELTEREN_COMP.GetDataView("SELECT CM21E_TXID FROM cm21e inner join (select * from cm20 where CM20_ACTIVE=1) a on CM20_CODE=CM21E_TXID WHERE CM21E_ORIG = '" + (strCode ?? "").Replace("'", "''") + "'", "cd21e").Table;
            ApplicableTaxes = new TxTaxType[taxTable.Rows.Count];
            for (int i = 0; i < taxTable.Rows.Count; i++)
                ApplicableTaxes[i] = new TxTaxType((string)taxTable.Rows[i][0]);
        }
    }
}
