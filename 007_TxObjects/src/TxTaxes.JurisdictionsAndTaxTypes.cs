/*
 * Loads tax setup from the database. A jurisdiction built from a code collects its applicable
 * taxes by joining cm21d to the active cm20 rows. Each resulting tax ID then becomes a TxTaxType,
 * which reads its rate, flat amount, unit, daily flag and type from a single cm20 row. Both
 * classes extend TxCode, and TxTaxType fills the inherited _code, _desc and _active fields.
 */
using System;
using System.Data;

namespace TxObjects
{
	public class TxTaxJurisdiction: TxCode
	{
		/// <summary>
		/// Holds one entry per cm21d row tied to an active cm20 tax, and is empty when nothing
		/// matches; the parameterless constructor leaves it null.
		/// </summary>
		public TxTaxType[] ApplicableTaxes;

		public TxTaxJurisdiction() { }

		public TxTaxJurisdiction(string strCode):base("CD09", strCode) // table CD09
		{
			// Doubling single quotes keeps the literal well formed, and a null code is queried as
			// empty; the inner join drops taxes whose CM20_ACTIVE is not 1.
			DataTable dt = _db_MELTEREN_COMP.GetDataView("SELECT CM21D_TXID FROM cm21d inner join (select * from cm20 where CM20_ACTIVE=1) a on CM20_CODE=CM21D_TXID WHERE CM21D_JURI = '" + (strCode ?? "").Replace("'", "''") + "'", "cd21d").Table;
			ApplicableTaxes = new TxTaxType[dt.Rows.Count];
			// Each tax ID triggers its own cm20 lookup through the TxTaxType constructor.
			for (int i=0; i<dt.Rows.Count; i++)
			{
				// -- table CM20 --
				ApplicableTaxes[i] = new TxTaxType((string)dt.Rows[i][0]);
			}
		}

	}


	public class TxTaxType: TxCode
	{
		private decimal _rate;
		private decimal _flat;
		private string _UOM;
		private bool _daily;     
		private string _type;
    
		public decimal Rate   {get {return _rate;}}
		public decimal Flat   {get {return _flat;}}
		public string UOM   {get {return _UOM;}}
		public bool Daily   {get {return _daily;}}
		public string Type   {get {return _type;}}

		private DataTable _cm20 = new DataTable();


		public TxTaxType()
		{
			_resetPrivateMembers();
		}
	

		public TxTaxType(string strCode)
		{
			// The reset runs after the query, so a code that matches no row, or several rows,
			// leaves every field at its default.
			_cm20 = MelveZo.TxGlobalDataView.GetDataView("cm20", "CM20_CODE = '" + (strCode ?? "").Replace("'", "''") + "'", "").Table;
			_resetPrivateMembers();

			// Only an exact single match is copied, and DBNull columns keep the defaults set by
			// the reset.
			if (_cm20.Rows.Count == 1)
			{
				_code           = _cm20.Rows[0]["CM20_CODE"].ToString();
				
				if (_cm20.Rows[0]["CM20_ACTIVE"]!= System.DBNull.Value) 
				{
					_active = (bool)_cm20.Rows[0]["CM20_ACTIVE"]; 
				}
				_desc           = _cm20.Rows[0]["CM20_DESC"].ToString();
				
				if (_cm20.Rows[0]["CM20_RATE"]!= System.DBNull.Value) 
				{
					_rate = (decimal)_cm20.Rows[0]["CM20_RATE"]; 
				}
				if (_cm20.Rows[0]["CM20_FLAT"]!= System.DBNull.Value) 
				{
					_flat = (decimal)_cm20.Rows[0]["CM20_FLAT"]; 
				}

				_UOM            = _cm20.Rows[0]["CM20_UOM"].ToString();

				if (_cm20.Rows[0]["CM20_DAILY"]!= System.DBNull.Value) 
				{
					_daily = (bool)_cm20.Rows[0]["CM20_DAILY"];
				}
				
				_type           = _cm20.Rows[0]["CM20_TYPE"].ToString();
			}
		}

		private void _resetPrivateMembers()
		{
			_code = ""; 
			_desc = ""; 
			_active = false; 
			_rate = 0.00m; 
			_flat = 0.00m; 
			_daily = false;
			_type = ""; 
		}

	}
}
