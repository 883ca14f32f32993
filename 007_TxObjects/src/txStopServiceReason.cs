/*
 * Loads a stop-service reason from CD03 by code, exposing its stop-billing, non-payment and credit
 * flags alongside the inherited description and active state; a code that does not match exactly
 * one row is cleared to empty.
 */
using System;
using System.Data;

namespace TxObjects
{
	public class TxStopServiceReason: TxCode
	{
		private bool _stopBilling;
		public bool StopBilling { get { return _stopBilling; } }
		private bool _nonPay;
		public bool NonPay { get { return _nonPay; } }
		private bool _credit;
		public bool Credit { get { return _credit; } }

		public TxStopServiceReason()
		{
			_code = "";
		}
		
		public TxStopServiceReason(string strCode)
		{
			_code = strCode;
			
			DataView dv = MelveZo.TxGlobalDataView.GetDataView("CD03", "CD03_CODE = '" + (_code ?? "").Replace("'", "''") + "'", "");
			
			if (dv.Table.Rows.Count == 1)
			{
				DataRow dr = dv.Table.Rows[0];
				_desc = dr["CD03_DESC"].ToString();
				// Convert.ToBoolean throws InvalidCastException on DBNull, so these four columns
				// must hold values.
				_active = Convert.ToBoolean(dr["CD03_ACTIVE"]);
				_stopBilling = Convert.ToBoolean(dr["CD03_STOPBILL"]);
				_nonPay = Convert.ToBoolean(dr["CD03_NONPAY"]);
				_credit = Convert.ToBoolean(dr["CD03_CREDIT"]);
			}
			else
			{
				// An empty _code marks a failed lookup, and the flags stay false.
				_code = "";
			}
		}
	}
}
