/*
 * Builds an activity type from the CM12 row for a code and lists the active taxes that apply to
 * it. The row comes from TxGlobalDataView, and fields are filled only when exactly one row
 * matches. The taxes come from a database query joining cm21a to active cm20 codes, and each tax
 * ID becomes a TxTaxType.
 */
using System;
using System.Linq;
using System.Data;
using MelveZo;

namespace TxObjects
{
    public class TxActivityType : TxCode
    {
        private string _invAction;
        private bool _terminate;
        private string _defBillUnit;
        private decimal _defRate;
        private decimal _prodFactor;

        public TxTaxType[] ApplicableTaxes;

        public string InvAction { get { return _invAction; } }
        public bool Terminate { get { return _terminate; } }
        public string DefBillUnit { get { return _defBillUnit; } }
        public decimal DefRate { get { return _defRate; } }
        public decimal ProdFactor { get { return _prodFactor; } }

        private DataTable _cm12 = new DataTable();

        public TxActivityType(string strCode)
        {
            // Single quotes are doubled so the code fits inside the quoted filters; a null code
            // becomes empty.
            string safeCode = (strCode ?? "").Replace("'", "''");

            _cm12 = TxGlobalDataView.GetDataView("CM12", "CM12_CODE = '" + safeCode + "'", "").Table;

            // No match or several matches leave every field at its default.
            if (_cm12.Rows.Count == 1)
            {
                _code = _cm12.Rows[0]["CM12_CODE"].ToString();

                if (_cm12.Rows[0]["CM12_ACTIVE"] != DBNull.Value)
                    _active = (bool)_cm12.Rows[0]["CM12_ACTIVE"];

                _desc = _cm12.Rows[0]["CM12_DESC"].ToString();
                _invAction = _cm12.Rows[0]["CM12_INVN"].ToString();

                if (_cm12.Rows[0]["CM12_TERM"] != DBNull.Value)
                    _terminate = (bool)_cm12.Rows[0]["CM12_TERM"];

                _defBillUnit = _cm12.Rows[0]["CM12_UNIT"].ToString();

                if (_cm12.Rows[0]["CM12_RATE"] != DBNull.Value)
                    _defRate = (decimal)_cm12.Rows[0]["CM12_RATE"];

                if (_cm12.Rows[0]["CM12_FACT"] != DBNull.Value)
                    _prodFactor = (decimal)_cm12.Rows[0]["CM12_FACT"];
            }

            _db_MELTEREN_COMP = new Database(User.strServer, User.strUserId,
                User.strPassWord, User.strDataBase_COMP, true);

            //This retrieves the taxes for the activity type
            DataView dv1 = _db_MELTEREN_COMP.GetDataView("SELECT CM21A_TXID FROM cm21a inner join (select * from cm20 where CM20_ACTIVE=1) a on CM20_CODE=CM21A_TXID WHERE CM21A_ACTV = '" + safeCode + "'", "cm21a");
            //Array of TxTaxTypes
            ApplicableTaxes = new TxTaxType[dv1.Count];

            // Taxes are looked up even when no CM12 row matched; no taxes gives a zero-length
            // array, not null.
            for (int i = 0; i < dv1.Count; i++)
            {
                ApplicableTaxes[i] = new TxTaxType((string)dv1[i][0]);//dv1[i][0] is the CM21A_TXID value
            }
        }
    }
}
