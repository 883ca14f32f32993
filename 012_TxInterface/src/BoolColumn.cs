using System;
using System.Drawing;
using System.Windows.Forms;

namespace TxInterface
{
	/// <summary>
	/// Check box column. CellFormatHandler colours cells and can make one read-only;
	/// BoolValueChanged is raised for every value written to a cell, whether by the check box, by
	/// TxDataGrid's single click or by the grid's indexer.
	/// </summary>
	public class BoolColumn : DataGridBoolColumn
	{
		private CellFormatEventHandler _setCellFormat;
		private int _col;
		private bool _singleClickCheckBoxChange;
		private bool _paintRed;
		private int _editRow = -1;
		private object _editValue;

		public event BoolValueChangedEventHandler BoolValueChanged;

		public CellFormatEventHandler CellFormatHandler
		{
			get
			{
				return _setCellFormat;
			}
			set
			{
				_setCellFormat=value;
			}
		}

		public int ColumnNumber
		{
			get
			{
				return _col;
			}
			set
			{
				_col=value;
			}
		}

		/// <summary>
		/// Read by TxDataGrid: one click on the cell flips the value.
		/// </summary>
		public bool SingleClickCheckBoxChange
		{
			get
			{
				return _singleClickCheckBoxChange;
			}
			set
			{
				_singleClickCheckBoxChange=value;
			}
		}

		/// <summary>
		/// Cells holding the false value are drawn on red.
		/// </summary>
		public bool PaintRed
		{
			get
			{
				return _paintRed;
			}
			set
			{
				_paintRed=value;
			}
		}

		public BoolColumn() : base()
		{
		}

		public BoolColumn(int col) : base()
		{
			_col=col;
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			bool unEditable=false;
			CellFormatEventArgs e=new CellFormatEventArgs(rowNum,_col,unEditable);
			if(_setCellFormat!=null)
			{
				_setCellFormat(this,e);
				unEditable=e.UnEditable;
			}

			if(unEditable)
			{
				return;
			}
			_editRow=rowNum;
			_editValue=GetColumnValueAtRow(source,rowNum);
			base.Edit(source,rowNum,bounds,readOnly,instantText,cellIsVisible);
		}

		/// <summary>
		/// Only a cell that was put in edit, and whose value the program has not set since, is
		/// written back: Mono's column takes row 0 as being edited before any edit began, and
		/// writes the state it read when the edit began, so either would put back a stale value.
		/// </summary>
		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			if(rowNum!=_editRow)
			{
				return true;
			}
			_editRow=-1;
			if(!Equals(GetColumnValueAtRow(dataSource,rowNum),_editValue))
			{
				return true;
			}
			return base.Commit(dataSource,rowNum);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			CellFormatEventArgs e=new CellFormatEventArgs(rowNum,_col,null,backBrush,foreBrush);
			if(_paintRed && IsFalseValue(GetColumnValueAtRow(source,rowNum)))
			{
				e.BackBrush=Brushes.Red;
			}
			if(_setCellFormat!=null)
			{
				_setCellFormat(this,e);
			}
			base.Paint(g,bounds,source,rowNum,e.BackBrush,e.ForeBrush,alignToRight);
		}

		protected override void SetColumnValueAtRow(CurrencyManager source, int rowNum, object value)
		{
			base.SetColumnValueAtRow(source,rowNum,value);
			if(BoolValueChanged!=null)
			{
				BoolValueChanged(this,new BoolValueChangedEventArgs(rowNum,IsTrueValue(value)));
			}
		}

		private bool IsTrueValue(object value)
		{
			if(value is bool)
			{
				return (bool)value;
			}
			return value!=null && value.Equals(TrueValue);
		}

		private bool IsFalseValue(object value)
		{
			if(value is bool)
			{
				return !(bool)value;
			}
			return value!=null && value.Equals(FalseValue);
		}
	}

	/// <summary>
	/// Row of the cell written and the value it now holds.
	/// </summary>
	public class BoolValueChangedEventArgs : EventArgs
	{
		private int _row;
		private bool _boolValue;

		public int Row
		{
			get { return _row; }
			set { _row = value; }
		}

		public bool BoolValue
		{
			get { return _boolValue; }
			set { _boolValue = value; }
		}

		public BoolValueChangedEventArgs(int row, bool boolValue)
		{
			_row = row;
			_boolValue = boolValue;
		}
	}

	public delegate void BoolValueChangedEventHandler(object sender, BoolValueChangedEventArgs e);
}
