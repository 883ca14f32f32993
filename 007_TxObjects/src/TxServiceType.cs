/*
 * Represents a CD05 code; constructing one from a code reads that code's unit of measure from a
 * shared data view and exposes it as a TxUOM.
 */
using System;

namespace TxObjects
{
    public class TxServiceType : TxCode
    {
        string _uom;

        public TxUOM UnitOfMeasure
        {
            // A new TxUOM is built from the stored string on every read.
            get { return new TxUOM(_uom); }
        }

        public TxServiceType()
        {
            _uom = "";
        }

        public TxServiceType(string strCode)
            : base("CD05", strCode)
        {
            // Single quotes are doubled so the filter stays one string literal; a null code
            // filters on an empty value.
            System.Data.DataView dtvCodes = MelveZo.TxGlobalDataView.GetDataView("CD05", " CD05_CODE = '" + (_code ?? "").Replace("'", "''") + "'", "");
            // With no matching row, _uom stays null here, unlike the parameterless constructor's
            // empty string.
            if (dtvCodes.Count > 0)
            {
                _uom = dtvCodes[0]["CD05_UOM"].ToString();
            }
        }
    }
}
