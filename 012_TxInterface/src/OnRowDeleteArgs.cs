/*
 * Event data carrying a single row index for a row deletion.
 */
using System;

namespace TxInterface
{
	public class OnRowDeleteArgs : EventArgs
	{
		private int _row;
		public OnRowDeleteArgs(int row)
		{
			_row = row;
		}
		public int Row
		{
			get { return _row; }
			set { _row = value; }
		}
	}
}
