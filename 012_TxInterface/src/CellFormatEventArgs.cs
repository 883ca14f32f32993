using System;
using System.Drawing;

namespace TxInterface
{
	/// <summary>
	/// Asks a column's CellFormatHandler how one cell looks: the handler may change the brushes
	/// and mark the cell read-only through UnEditable.
	/// </summary>
	public class CellFormatEventArgs : EventArgs
	{
		private int _row;
		private int _col;
		private object _value;
		private Brush _backBrush;
		private Brush _foreBrush;
		private bool _unEditable;

		public int Row
		{
			get { return _row; }
			set { _row = value; }
		}

		public int Column
		{
			get { return _col; }
			set { _col = value; }
		}

		public Brush BackBrush
		{
			get { return _backBrush; }
			set { _backBrush = value; }
		}

		public Brush ForeBrush
		{
			get { return _foreBrush; }
			set { _foreBrush = value; }
		}

		public bool UnEditable
		{
			get { return _unEditable; }
			set { _unEditable = value; }
		}

		/// <summary>
		/// Asked before a cell is edited; the brushes stay null.
		/// </summary>
		public CellFormatEventArgs(int row, int col, bool unEditable)
		{
			_row = row;
			_col = col;
			_unEditable = unEditable;
		}

		/// <summary>
		/// Asked while a cell is painted, starting from the grid's brushes.
		/// </summary>
		public CellFormatEventArgs(int row, int col, object value, Brush backBrush, Brush foreBrush)
		{
			_row = row;
			_col = col;
			_value = value;
			_backBrush = backBrush;
			_foreBrush = foreBrush;
		}
	}

	public delegate void CellFormatEventHandler(object sender, CellFormatEventArgs e);
}
