using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace TxInterface
{
	/// <summary>
	/// Multi-row selection with Ctrl and Shift, done by re-applying the selection around the base
	/// mouse handling. DataSource must be a DataView.
	/// </summary>
	public class TxDataGridMultiSelect : TxDataGrid
	{
		[Browsable(false)]
		public Dictionary<int, DataRow> SelectedRows
		{
			get
			{
				// A new dictionary is built on every call, keyed by view row index. Changing it
				// does not change the grid. A DataSource that is not a DataView throws
				// InvalidCastException.
				Dictionary<int, DataRow> rows = new Dictionary<int, DataRow>();

				for (int i = 0; i < ((DataView)this.DataSource).Count; i++)
				{
					if (this.IsSelected(i))
					{
						rows.Add(i, ((DataView)this.DataSource)[i].Row);
					}
				}

				return rows;
			}
		}

		//
		// Misc
		//

		private int _lastRowSelected = -1;

		///////////////////////////////////////////////////////////////////////////
		//
		// Current row index
		//

		public new int CurrentRowIndex
		{
			get
			{
				return base.CurrentRowIndex;
			}
			// SelectedRows returns a fresh copy, so unselecting while looping over it is allowed.
			// The new current row ends up the only selected one.
			set
			{
				//
				// Just clear the selected rows, 'cus the heck we can't tell if the 
				// user wanted to preseve the selection.
				//

				foreach(KeyValuePair<int,DataRow> item in SelectedRows)
				{
					UnSelect(item.Key);
				}

				Select(value);

				base.CurrentRowIndex = value;
			}
		}

		///////////////////////////////////////////////////////////////////////////
		//
		// OnMouseDown()
		//

		protected override void OnMouseDown(MouseEventArgs e)
		{
			DataGrid.HitTestInfo info = this.HitTest(e.X, e.Y);

			///////////////////////////////////////////////////////////////////////////
			//
			// The grid cells are the area we want to handle here.
			//

			if (info.Type != DataGrid.HitTestType.Cell ||
				e.Button != MouseButtons.Left)
			{
				//
				// Right-click on an unselected cell selects just that row
				//

				if (info.Type == DataGrid.HitTestType.Cell &&
					e.Button == MouseButtons.Right && !IsSelected(info.Row))
				{
					ResetSelection();
					Select(info.Row);
				}

				base.OnMouseDown(e);

				return;
			}

			Keys keys = Control.ModifierKeys;
			// Ctrl together with Alt (AltGr) does not count as Ctrl here.
			bool ctrlKey = ((keys & Keys.Control) == Keys.Control) && ((keys & Keys.Alt) == 0);
			bool shiftKey = (keys & Keys.Shift) == Keys.Shift;

			// Snapshot taken before base.OnMouseDown changes the selection. The clicked row is
			// toggled in it below, so it holds the selection Ctrl-click should leave.
			Dictionary<int, DataRow> selectedRows = SelectedRows;

			///////////////////////////////////////////////////////////////////////////
			//
			// Validate the anchor row to cover a possible deleted/unvalidated row.
			//

			if (selectedRows.Count == 0)
			{
				_lastRowSelected = -1;
			}
			else
			{
				if (!selectedRows.ContainsKey(_lastRowSelected))
				{
					// If the old anchor is no longer selected, the current row becomes the anchor.
					_lastRowSelected = CurrentRowIndex;
				}
			}

			///////////////////////////////////////////////////////////////////////////
			//
			// Update selection manually 'cus we don't get the CTRL, SHIFT stuff
			// otherwise...
			//

			if (selectedRows.ContainsKey(info.Row))
			{
				// Already selected, take it away
				selectedRows.Remove(info.Row);
			}
			else
			{
				// Not selected, add it
				selectedRows.Add(info.Row, info.Row < ((DataView)this.DataSource).Count ? ((DataView)this.DataSource)[info.Row].Row : null);
			}

			///////////////////////////////////////////////////////////////////////////
			//
			// Handle ctrl-click
			//

			if (ctrlKey)
			{
				//
				// Preserve selected rows 
				//

				foreach(KeyValuePair<int, DataRow> item in selectedRows)
				{
					Select(item.Key);
				}

				//
				// If row being clicked on got removed from the list, unselect
				// it now, cus' it will be selected by the base OnMouseDown().
				//

				if (!selectedRows.ContainsKey(info.Row))
				{
					UnSelect(info.Row);
				}

				//
				// Don't keep setting the anchor row while dragging over rows holding
				// the CTRL down, only set it when they actually mouse-click
				//

				_lastRowSelected = info.Row;
			}
			else if (shiftKey && (_lastRowSelected >= 0))
			{
				//
				// Handle shift-click
				//
				
				int min = Math.Min(_lastRowSelected, info.Row);
				// The range includes both ends in either direction. For example, anchor 5 and
				// click 2 selects rows 2, 3, 4 and 5.
				int max = Math.Max(_lastRowSelected, info.Row);

				for (int currentRow = min; currentRow <= max; currentRow++)
				{
					Select(currentRow);
				}
			}
			else
			{
				//
				// Neither CTRL nor shift held.  Clear any caching of selected rows
				// since the base.OnMouseDown() will clear all selections
				//

				Select(info.Row);

				_lastRowSelected = info.Row;
			}

			//////////////////////////////////////////////////////////////////
			//
			// Call base class
			//

			base.OnMouseDown(e);

			//////////////////////////////////////////////////////////////////
			//
			// Handle CTRL and SHIFT-CLICK selections
			//

			if (ctrlKey)
			{
				//
				// Restore selected rows
				//
				
				foreach(KeyValuePair<int, DataRow> item in selectedRows)
				{
					Select(item.Key);
				}
		
				//
				// If row being clicked on got removed from the list, unselect
				// it now, cus' it will be selected by the base OnMouseDown().
				//
		
				if (!selectedRows.ContainsKey(info.Row))
				{
					UnSelect(info.Row);
				}
			}
			else if (shiftKey && (_lastRowSelected >= 0))
			{
				//
				// Handle shift-click
				//
				
				int min = Math.Min(_lastRowSelected, info.Row);
				int max = Math.Max(_lastRowSelected, info.Row);

				for (int currentRow = min; currentRow <= max; currentRow++)
				{
					Select(currentRow);
				}

				//
				// Return so we don't set the anchor row (no clicking on rows with
				// shift held will clear multiple selections)
				//

				return;
			}
			else
			{
				//
				// Neither CTRL nor shift held.  Clear any caching of selected rows
				// since the base.OnMouseDown() will clear all selections
				//

				Select(info.Row);
			}

			// Only Ctrl-clicks and plain clicks move the anchor. The Shift path returned above.
			_lastRowSelected = info.Row;
		}

		///////////////////////////////////////////////////////////////////////////
		//
		// OnMouseUp()
		//

		protected override void OnMouseUp(MouseEventArgs e)
		{
			Keys keys = Control.ModifierKeys;
			DataGrid.HitTestInfo info = this.HitTest(e.X, e.Y);

			if (info.Type != DataGrid.HitTestType.Cell ||
				e.Button != MouseButtons.Left)
			{
				base.OnMouseUp(e);

				return;
			}

			bool ctrlKey = ((keys & Keys.Control) == Keys.Control) && ((keys & Keys.Alt) == 0);

			//
			// Get selected rows before the base class changes them...
			//
			
			Dictionary<int, DataRow> selectedRows = SelectedRows;

			// base.OnMouseUp can select the clicked row again, so the snapshot must be taken
			// before it runs.
			base.OnMouseUp(e);

			if (e.Button == MouseButtons.Left)
			{
				if (ctrlKey)
				{
					//
					// If row being clicked on got removed from the list, unselect
					// it now, cus' it will be selected by the base.OnMouseUp().
					//

					if (!selectedRows.ContainsKey(info.Row))
					{
						UnSelect(info.Row);
					}
				}
			}
		}

		///////////////////////////////////////////////////////////////////////////
		//
		// ProcessDialogKey()
		//

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// The base runs first, so CurrentRowIndex already holds the row Up/Down moved to. That
			// row is added to the selection without clearing the others.
			bool baseProcessed = base.ProcessDialogKey(keyData);

			if (((keyData & Keys.KeyCode) == Keys.Up) ||
				((keyData & Keys.KeyCode) == Keys.Down))
			{
				int rowIndex = this.CurrentRowIndex;

				if ((rowIndex >= 0))
				{
					if (!IsSelected(rowIndex))
					{
						Select(rowIndex);
					}
				}
			}

			return baseProcessed;
		}

		///////////////////////////////////////////////////////////////////////////
		//
		// OnCurrentCellChanged()
		//

		protected override void OnCurrentCellChanged(EventArgs e)
		{
			// -1 means there is no current row, and nothing is selected then.
			int rowIndex = this.CurrentRowIndex;

			if (rowIndex >= 0)
			{
				if (!IsSelected(rowIndex))
				{
					Select(rowIndex);
				}
			}

			base.OnCurrentCellChanged(e);
		}
	}
}
