/*
 * Event data carrying the row index for a row deletion request.
 */
using System;

namespace TxInterface
{
	public class OnDeleteRowEventArgs : EventArgs
	{
		private int _row;
		public OnDeleteRowEventArgs(int row)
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
