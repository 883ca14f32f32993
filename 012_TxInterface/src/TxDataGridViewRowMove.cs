/*
 * Adds drag-to-reorder of rows by their row headers on top of TxDataGridView, plus the Delete key
 * and mouse-position tracking for menus. A left press on a data row's header stores _fromRow;
 * moves change the cursor to show the direction; release picks a target row, clamped by
 * CannotMoveRowsBefore, moves the DataRow within the underlying DataTable, and raises OnMoveRow.
 * Column-header drags only change the cursor. The move methods require DataSource to be a
 * DataView. Because SetLook hides row headers, dragging stays off until RowHeadersVisible is set
 * true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace TxInterface
{
	public class TxDataGridViewRowMove:TxDataGridView
	{
		/// <summary>
		/// ml_menu records the cell where the right button was released or the hover position when
		/// the context menu opened; ml_up records every release.
		/// </summary>
		_MouseLocation ml_menu = new _MouseLocation();
		_MouseLocation ml_up = new _MouseLocation();

		public event OnDeleteRowEventHandler OnDeleteRow;
		public event OnMoveRowEventHandler OnMoveRow;

		int _fromRow;
		int _toRow;
		int _fromCol;
		/// <summary>
		/// Rows at or above this index cannot be drop targets; the default -1 leaves every row
		/// open.
		/// </summary>
		int _cannotMoveRowsBefore;

		DataGridViewComboBoxEditingControl _ec;

		public TxDataGridViewRowMove()
		{
			_fromRow = -1;
			_toRow = -1;
			_cannotMoveRowsBefore = -1;
		}

		public int CannotMoveRowsBefore
		{
			get { return _cannotMoveRowsBefore; }
			set { _cannotMoveRowsBefore = value; }
		}
		
		public _MouseLocation MouseUpLocation
		{
			get{ return ml_up; }
		}

		public _MouseLocation MouseMenuLocation
		{
			get{ return ml_menu; }
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			var hti = this.HitTest(e.X, e.Y);

			_fromRow = -1;
			_fromCol = -1;

			// When AllowUserToAddRows is on, the trailing new-row placeholder is excluded so it
			// can't be dragged.
			int modRows = ((AllowUserToAddRows) ? Rows.Count - 1 : Rows.Count);

			// A drag starts only on a row header cell (column -1) of a data row.
			if ((RowHeadersVisible) && (e.Button == MouseButtons.Left) && (hti.ColumnIndex == -1) && (hti.RowIndex >= 0) && (hti.RowIndex < modRows))
			{
				this.Cursor = Cursors.SizeAll;
				_fromRow = hti.RowIndex;
			}

			// For columns, the actual reordering is left to the base's AllowUserToOrderColumns;
			// this code only tracks _fromCol for cursor feedback.
			if ((ColumnHeadersVisible) && (e.Button == MouseButtons.Left) && (hti.ColumnIndex >= 0) && (hti.RowIndex == -1) && AllowUserToOrderColumns)
			{
				this.Cursor = Cursors.SizeAll;
				_fromCol = hti.ColumnIndex;
			}

			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			var hti = this.HitTest(e.X, e.Y);

			if ((hti.RowIndex >= 0) && (hti.RowIndex < Rows.Count))
			{
				ml.Row = hti.RowIndex;
				ml.Column = hti.ColumnIndex;
			}

			// The cursor points down or up relative to the start row and is left unchanged while
			// over the start row.
			if ((RowHeadersVisible) && (e.Button == MouseButtons.Left) && (_fromRow != -1) && (_fromCol == -1) && (_fromRow != hti.RowIndex))
			{
				if (hti.RowIndex > _fromRow)
				{
					this.Cursor = Cursors.PanSouth;
				}
				else if (hti.RowIndex < _fromRow)
				{
					this.Cursor = Cursors.PanNorth;
				}
			}
			else if ((ColumnHeadersVisible) && (e.Button == MouseButtons.Left) && (_fromCol != -1) && (_fromRow == -1) && (_fromCol != hti.ColumnIndex) && AllowUserToOrderColumns)
			{
				if (hti.ColumnIndex > _fromCol)
				{
					this.Cursor = Cursors.PanEast;
				}
				else if (hti.ColumnIndex < _fromCol)
				{
					this.Cursor = Cursors.PanWest;
				}
			}

			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			var hti = this.HitTest(e.X, e.Y);
			ml_up.Column = hti.ColumnIndex;
			ml_up.Row = hti.RowIndex;

			if ((RowHeadersVisible) && (e.Button == MouseButtons.Left) && (_fromRow != -1) && (_fromRow != hti.RowIndex))
			{
				// Drops onto protected rows go to the first allowed row. For example, with
				// CannotMoveRowsBefore 1, a drop on row 0 targets row 2. With the default -1, a
				// release outside any row (RowIndex -1) also lands here and targets row 0.
				if (hti.RowIndex <= _cannotMoveRowsBefore)
					_toRow = _cannotMoveRowsBefore + 1;
				else
					_toRow = hti.RowIndex;

				if ((_toRow >= 0) && (_toRow != _fromRow))
				{
					this.Cursor = Cursors.WaitCursor;

					// A drop on the last row appends the row after it.
					if (_toRow == Rows.Count - 1)
						MoveRowToEnd(_fromRow);
					else
						MoveRow(_fromRow, _toRow);

					this.Cursor = Cursors.Arrow;

					// The event fires after the table has changed; the indexes are view positions
					// from before the move.
					if ((OnMoveRow != null)&&(_fromRow != _toRow))
					{
						OnMoveRowEventArgs orea = new OnMoveRowEventArgs(_fromRow, _toRow);
						OnMoveRow(this, orea);
					}
				}

				// Clearing both indexes means a later release without a fresh press on a row
				// header moves nothing.
				_toRow = -1;
				_fromRow = -1;
			}
			else if ((ColumnHeadersVisible) && (e.Button == MouseButtons.Left) && (_fromCol != -1) && (_fromCol != hti.RowIndex) && AllowUserToOrderColumns)
			{
				this.Cursor = Cursors.Arrow;
			}
			else if (e.Button == MouseButtons.Right)
			{
				// Stores where the right button came up, so menu handlers know which cell was
				// clicked.
				ml_menu.Column = hti.ColumnIndex;
				ml_menu.Row = hti.RowIndex;
			}

			this.Cursor = Cursors.Arrow;
			base.OnMouseUp(e);
		}

		/// <summary>
		/// Copies the values into a new DataRow placed in the table just above the target's table
		/// position (just below it when moving down), then removes the original. Earlier references
		/// to the old DataRow end up detached, and the copy is in the Added state.
		/// </summary>
		public void MoveRow(int from, int to)
		{
			// The cast fails if DataSource is a DataTable rather than a DataView.
			DataView tdv = (DataView)DataSource;

			int i;
			DataRow toRow = tdv.Table.NewRow();
			DataRow fromRow = tdv[from].Row;

			// The loop finds the target's position in the table, which can differ from its view
			// position when the view is sorted or filtered. For example, moving from 1 to 3 in an
			// unsorted view finds i = 3, inserts at 4, then removes index 1, leaving the copy at
			// 3.
			for (i = 0; i < tdv.Table.Rows.Count; i++)
			{
				if (tdv.Table.Rows[i] == tdv[to].Row)
					break;
			}

			object[] clone = (object[])fromRow.ItemArray.Clone();
			toRow.ItemArray = clone;
			tdv.Table.Rows.InsertAt(toRow, (from < to) ? i + 1 : i);
			tdv.Table.Rows.Remove(fromRow);
		}

		public void MoveRowToEnd(int from)
		{
			DataView tdv = (DataView)DataSource;

			DataRow toRow = tdv.Table.NewRow();
			DataRow fromRow = tdv[from].Row;

			object[] clone = (object[])fromRow.ItemArray.Clone();
			toRow.ItemArray = clone;
			tdv.Table.Rows.Add(toRow);
			// Delete leaves the original in the table marked Deleted, or removes it outright if it
			// was still Added; a default DataView hides deleted rows.
			fromRow.Delete();
			// AcceptChanges marks the appended copy Unchanged instead of Added.
			toRow.AcceptChanges();
		}

		public void SwapRows(int from, int to)
		{
			DataView tdv = (DataView)DataSource;
			object[] tempRow = tdv[from].Row.ItemArray;
			tdv[from].Row.ItemArray = tdv[to].Row.ItemArray;
			tdv[to].Row.ItemArray = tempRow;
			// AcceptChanges makes both rows Unchanged and discards any pending original values
			// they held.
			tdv[from].Row.AcceptChanges();
			tdv[to].Row.AcceptChanges();
		}
		
		public void InsertRowAt(int index)
		{
			DataView tdv = (DataView)DataSource;

			DataRow newRow = tdv.Table.NewRow();
			// index is a table position, not a view position, and the blank row is marked
			// Unchanged so it doesn't count as a pending addition.
			tdv.Table.Rows.InsertAt(newRow, index);
			newRow.AcceptChanges();
		}

		protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
		{
			if(e.Control is DataGridViewComboBoxEditingControl)
			{
				_ec = (DataGridViewComboBoxEditingControl)e.Control;
				_ec.KeyDown += new KeyEventHandler(_ec_KeyDown);
			}

			base.OnEditingControlShowing(e);
		}

		protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
		{
			if(_ec != null)
				_ec.KeyDown -= new KeyEventHandler(_ec_KeyDown);

			base.OnCellEndEdit(e);
		}

		void _ec_KeyDown(object sender, KeyEventArgs e)
		{
			// Numpad digits map to '0'–'9', other key codes below 0x60 (where the numpad keys
			// start) cast directly, and everything else becomes '\0', which fails the
			// letter-or-digit test below.
			char c = (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) ? (char)('0' + (e.KeyCode - Keys.NumPad0)) : (e.KeyValue < 0x60) ? (char)e.KeyValue : '\0';
			
			if(c == ' ')
			{
				if(_ec.DroppedDown)
					_ec.DroppedDown = false;
				else
					_ec.DroppedDown = true;
				
				e.Handled = true;
				e.SuppressKeyPress = true;
				return;
			}
			else if (System.Char.IsLetterOrDigit(c) && (_ec.DataSource != null) && (_ec.DataSource is DataView))
			{
				DataView dv = (DataView)_ec.DataSource;
				int currentIndex = _ec.SelectedIndex;
				// Same wrap-around search as in TxDataGridView. For example, with current index 2
				// and 5 items it visits 3, 4, 0, 1.
				for(int i = currentIndex + 1;i<dv.Count + Math.Max(currentIndex, 0);i++)
				{
					if (dv[i % dv.Count][_ec.DisplayMember] != DBNull.Value)
					{
						string displayText = Convert.ToString(dv[i % dv.Count][_ec.DisplayMember]);
						if(displayText.ToLower().StartsWith(System.Char.ToString(c).ToLower()))
						{
							_ec.SelectedValue = dv[i % dv.Count][_ec.ValueMember];
							break;
						}
					}
				}

				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
 			// Delete
			if ((keyData == Keys.Delete) && this.Focused && (CurrentRow != null) && (CurrentRow.Index >= 0))
			{
				DataView tdv;

				// Any DataSource that isn't exactly a DataView is treated as a DataTable and its
				// DefaultView is used.
				if (DataSource.GetType() == typeof(DataView))
					tdv = (DataView)DataSource;
				else
					tdv = ((DataTable)DataSource).DefaultView;

				// The row is not removed here; the OnDeleteRow subscriber must delete it.
				// Returning true keeps the base from handling Delete. With no subscriber or
				// AllowDelete off, the key goes to the base.
				if ((tdv.AllowDelete)&&(OnDeleteRow != null))
				{
					OnDeleteRowEventArgs drea = new OnDeleteRowEventArgs(CurrentRow.Index);
					OnDeleteRow(this, drea);

					return true;
				}
			}

			// Don’t forget to call parent
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void OnContextMenuStripChanged(EventArgs e)
		{
			base.OnContextMenuStripChanged(e);

			// Subscribes to the newly assigned strip's Opened event so ml_menu is captured when
			// that menu appears.
			if (ContextMenuStrip != null)
				ContextMenuStrip.Opened +=new EventHandler(ContextMenuStrip_Opened);
		}

		void ContextMenuStrip_Opened(object sender, EventArgs e)
		{
			// Copies the last position recorded over a data row by mouse movement into the menu
			// location.
			ml_menu.Column = ml.Column;
			ml_menu.Row = ml.Row;
		}
	}
}
