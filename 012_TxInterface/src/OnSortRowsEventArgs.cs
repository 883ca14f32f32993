/*
 * Event data naming the column a sort is requested on, with a Handled flag that handlers can read
 * and set.
 */
using System;

namespace TxInterface
{
	public class OnSortRowsEventArgs : EventArgs
	{
		private string _columnName;
		private bool _handled;
		public OnSortRowsEventArgs(string columnName,bool handled)
		{
			_columnName = columnName;
		}
		public string ColumnName
		{
			get { return _columnName; }
		}
		public bool Handled
		{
			get { return _handled;}
			set { _handled = value; }
		}
	}
}
