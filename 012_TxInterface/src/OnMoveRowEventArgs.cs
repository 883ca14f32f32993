/*
 * Event data holding the source and target row indexes of a row move, which the row-moving grid
 * raises after moving a row.
 */
using System;

namespace TxInterface
{
	public class OnMoveRowEventArgs : EventArgs
	{
		private int _rowFrom;
		private int _rowTo;
		public OnMoveRowEventArgs(int rowFrom, int rowTo)
		{
			_rowFrom = rowFrom;
			_rowTo = rowTo;
		}
		public int RowFrom
		{
			get { return _rowFrom; }
			set { _rowFrom = value; }
		}
		public int RowTo
		{
			get { return _rowTo; }
			set { _rowTo = value; }
		}
	}
}
