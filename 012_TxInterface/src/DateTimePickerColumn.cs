/*
 * Shows a date column in a Windows Forms DataGrid, painting each cell's date as text and editing
 * it through one hidden DateTimePicker that every row of the column shares. Edit moves the picker
 * over the current cell and loads the row's value. Only after that does it subscribe to
 * ValueChanged, so that a change by the user sets isEditing and tells the grid that editing began.
 * Commit writes the picker's value back only when isEditing is set, and Abort clears it; both
 * unsubscribe. CellFormatHandler is called from Edit and Paint to lock single cells and to choose
 * brushes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace TxInterface
{
	public class DateTimePickerColumn : DataGridColumnStyle
	{
		/// <summary>
		/// Set only by a user change in the picker; it tells Commit whether there is anything to
		/// write back.
		/// </summary>
		private bool isEditing=false;
		private CellFormatEventHandler _setCellFormat;
		/// <summary>
		/// Passed to CellFormatHandler as the column index; the parameterless constructor leaves it
		/// at 0.
		/// </summary>
		private int _column;		
		/// <summary>
		/// A lock for the whole column: when true, Edit does nothing for any row, though Paint does
		/// not grey the text for it.
		/// </summary>
		private bool _unEditable;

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

		public bool UnEditable
		{
			get
			{
				return _unEditable;
			}
			set
			{
				_unEditable=value;
			}
		}

		public DateTime MinDate
		{
			get
			{
				return myDateTimePicker.MinDate;
			}
			set
			{
				myDateTimePicker.MinDate=value;
			}
		}

		public DateTime MaxDate
		{
			get
			{
				return myDateTimePicker.MaxDate;
			}
			set
			{
				myDateTimePicker.MaxDate=value;
			}
		}

		public DateTimePickerFormat Format
		{
			get
			{
				return myDateTimePicker.Format;
			}
			set
			{
				myDateTimePicker.Format=value;
			}
		}

		public string CustomFormat
		{
			get
			{
				return myDateTimePicker.CustomFormat;
			}
			set
			{
				myDateTimePicker.CustomFormat=value;
			}
		}

		/// <summary>
		/// The single picker shared by all rows; MinDate, MaxDate, Format and CustomFormat read and
		/// write it directly.
		/// </summary>
		public DateTimePicker myDateTimePicker=new DateTimePicker();

		public DateTimePickerColumn()
		{
			myDateTimePicker.Visible=false;
		}

		public DateTimePickerColumn(int column)
		{
			myDateTimePicker.Visible=false;
			_column=column;
		}

		protected override void Abort(int rowNum)
		{
			isEditing=false;
			// Removing a new delegate for the same method unhooks the one added in Edit, so later
			// value changes no longer mark the column as editing.
			myDateTimePicker.ValueChanged-=new EventHandler(TimePickerValueChanged);
			Invalidate();			
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			// Commit does not clear Visible, so setting zero bounds is what takes the picker off
			// the cell.
			myDateTimePicker.Bounds=Rectangle.Empty;
			myDateTimePicker.ValueChanged-=new EventHandler(TimePickerValueChanged);
			// If the user made no change since Edit, nothing is written and the commit still
			// counts as done.
			if(!isEditing)
			{
				return true;
			}

			isEditing=false;

			try
			{
				DateTime newDate=myDateTimePicker.Value;
				SetColumnValueAtRow(dataSource, rowNum, newDate);
			}
			catch(Exception)
			{
				// Returning false after Abort tells the grid that the value was not stored.
				Abort(rowNum);
				return false;
			}
			Invalidate();
			return true;
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			bool unEditable=false;
			// The handler can set UnEditable on these args to lock this one cell.
			CellFormatEventArgs e=new CellFormatEventArgs(rowNum,_column,unEditable);
			if(_setCellFormat!=null)
			{
				_setCellFormat(this,e);
				unEditable=e.UnEditable;
			}

			if(!(_unEditable || unEditable))
			{
				// Unhooked before Value is set below, so loading the row's date does not count as
				// a user edit.
				myDateTimePicker.ValueChanged-=new EventHandler(TimePickerValueChanged);
				DateTime CurDate;
				try
				{
					// A null, DBNull or non-date value fails the cast, and today's date is shown
					// instead.
					CurDate = (DateTime)GetColumnValueAtRow(source, rowNum);
				}
				catch 
				{
					CurDate=DateTime.Today;
				}
				if(cellIsVisible && !readOnly)
				{
					// Grows the cell rectangle to cover its border; for example, a cell at (10,
					// 20, 100, 18) gives picker bounds of (9, 18, 103, 18).
					myDateTimePicker.Bounds= new Rectangle(bounds.X-1, bounds.Y-2, bounds.Width+3, bounds.Height);
					myDateTimePicker.Value=CurDate;
					myDateTimePicker.Visible=true;
					myDateTimePicker.ValueChanged+=new EventHandler(TimePickerValueChanged);
				}
				else
				{
					// A read-only or hidden cell gets the value but no handler, so Commit will
					// find nothing to write.
					myDateTimePicker.Value=CurDate;
					myDateTimePicker.Visible=false;
				}
				if(myDateTimePicker.Visible)
				{
                    DataGridTableStyle.DataGrid.Invalidate(bounds);
				}
			}
		}

		protected override Size GetPreferredSize(Graphics g, object value)
		{
			// The width is fixed at 100; the height is the picker's preferred height less 4, so 24
			// gives 20.
			return new Size(100,myDateTimePicker.PreferredHeight-4);
		}

		protected override int GetMinimumHeight()
		{
			return myDateTimePicker.PreferredHeight-4;
		}

		protected override int GetPreferredHeight(Graphics g, object value)
		{
			return myDateTimePicker.PreferredHeight-4;
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
		{
			Paint(g, bounds, source, rowNum,false);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
		{
			// Uses a red background and blue text when the grid supplies no brushes.
			Paint(g,bounds,source,rowNum,Brushes.Red,Brushes.Blue,alignToRight);
		}

		protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
		{
			CellFormatEventArgs e=new CellFormatEventArgs(rowNum,_column,null,backBrush,foreBrush);
			if(_setCellFormat!=null)
			{
				_setCellFormat(this,e);
			}

			if(e.UnEditable)
			{
				// Only the handler's per-cell flag greys the text; the column-wide UnEditable does
				// not.
				e.ForeBrush=Brushes.Gray;
			}

			Rectangle back=bounds;
			g.FillRectangle(e.BackBrush,back);
			// The whole cell is filled first. The text area then moves down 2 and loses 2 in
			// height, so (0, 0, 100, 20) becomes (0, 2, 100, 18).
			back.Offset(0,2);
			back.Height-=2;
			
			DateTime CurDate;
			try
			{
				CurDate=(DateTime)GetColumnValueAtRow(source,rowNum);
			}
			catch
			{
				CurDate=DateTime.Today;

			}
            // Always formats with CustomFormat, whatever Format is set to; a null CustomFormat
            // gives the default date and time text.
            g.DrawString(CurDate.ToString(myDateTimePicker.CustomFormat), this.DataGridTableStyle.DataGrid.Font, e.ForeBrush, back);
		}	

		protected override void SetDataGridInColumn(DataGrid value)
		{
			base.SetDataGridInColumn(value);
			// Moves the picker out of any earlier grid and into the new one, so it can be placed
			// over that grid's cells.
			if(myDateTimePicker.Parent!=null)
			{
				myDateTimePicker.Parent.Controls.Remove(myDateTimePicker);
			}
			if(value!=null)
			{
				value.Controls.Add(myDateTimePicker);
			}
		}

		private void TimePickerValueChanged(object sender, EventArgs e)
		{
			isEditing=true;
			ColumnStartedEditing(myDateTimePicker);
		}

		public void ChangeDateFormat(string custFormat)
		{
			// Setting Format to Custom makes the picker show the same pattern that Paint uses for
			// the text.
			myDateTimePicker.Format=DateTimePickerFormat.Custom;
			myDateTimePicker.CustomFormat=custFormat;
		}

		public static DateTime GetTodayAtMidnight()
		{
			return DateTime.Today;
		}

		public void SetMinDate(DateTime minDate)
		{
			myDateTimePicker.MinDate=minDate;
		}

	}
}
