using System;
using System.Windows.Forms;

namespace TxInterface
{
	/// <summary>
	/// Table style that the screens put in a TxDataGrid's TableStyles; it holds their
	/// TextBoxColumn, BoolColumn and other column styles.
	/// </summary>
	public class TableStylesCollection : DataGridTableStyle
	{
		public TableStylesCollection() : base()
		{
		}

		public TableStylesCollection(CurrencyManager listManager) : base(listManager)
		{
		}
	}
}
