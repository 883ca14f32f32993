using System;
using System.Drawing;
using System.Windows.Forms;

namespace TxInterface
{
	/// <summary>
	/// Text column whose cells are coloured, and may be made read-only one by one, through
	/// CellFormatHandler. Base of ComboBoxColumn, ImageColumn, ImageTextColumn and
	/// MaskedTextBoxColumn.
	/// </summary>
	public class TextBoxColumn : DataGridTextBoxColumn
	{
		protected int _col;
		protected CellFormatEventHandler _setCellFormat;
		private bool _makeCellsUnEditable;
		private bool _isPhoneNumber;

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

		/// <summary>
		/// Column number handed to CellFormatHandler in CellFormatEventArgs.Column.
		/// </summary>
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
		/// No cell of the column opens an editor.
		/// </summary>
		public bool MakeCellsUnEditable
		{
			get
			{
				return _makeCellsUnEditable;
			}
			set
			{
				_makeCellsUnEditable=value;
			}
		}

		/// <summary>
		/// Values are shown through CommonUtility.FormartPhone: "5551234567" as "(555) 123-4567".
		/// </summary>
		public bool IsPhoneNumber
		{
			get
			{
				return _isPhoneNumber;
			}
			set
			{
				_isPhoneNumber=value;
			}
		}

		public int MaxLength
		{
			get
			{
				return this.TextBox.MaxLength;
			}
			set
			{
				this.TextBox.MaxLength=value;
			}
		}

		public TextBoxColumn() : base()
		{
		}

		public TextBoxColumn(int col) : base()
		{
			_col=col;
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			// The handler can mark this one cell read-only; MakeCellsUnEditable blocks the column.
			bool unEditable=false;
			CellFormatEventArgs e=new CellFormatEventArgs(rowNum,_col,unEditable);
			if(_setCellFormat!=null)
			{
				_setCellFormat(this,e);
				unEditable=e.UnEditable;
			}

			if(_makeCellsUnEditable || unEditable)
			{
				return;
			}
			base.Edit(source,rowNum,bounds,readOnly,instantText,cellIsVisible);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			// The handler starts from the grid's brushes and may replace either of them.
			CellFormatEventArgs e=new CellFormatEventArgs(rowNum,_col,null,backBrush,foreBrush);
			if(_setCellFormat!=null)
			{
				_setCellFormat(this,e);
			}
			base.Paint(g,bounds,source,rowNum,e.BackBrush,e.ForeBrush,alignToRight);
		}

		protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
		{
			object obj=base.GetColumnValueAtRow(source,rowNum);
			if(_isPhoneNumber && obj!=null && obj!=DBNull.Value)
			{
				return MelveZo.CommonUtility.FormartPhone(obj.ToString());
			}
			return obj;
		}
	}
}
