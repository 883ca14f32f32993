/*
 * Adds an optional check box to the column header. Setting HeaderCheckBox swaps the header cell
 * between the private CheckBoxHeaderCell and a plain header cell. That cell paints a centred glyph
 * and keeps its rectangle, so a click inside it flips its state and calls the column's SetAllRows.
 * SetAllRows writes that state into every row and raises HeaderCheckBoxClicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace TxInterface
{
	/// <summary>
	/// Check box column whose header can hold a check box (HeaderCheckBox). Clicking it ticks or
	/// unticks every row and raises HeaderCheckBoxClicked.
	/// </summary>
	public class TxDataGridViewCheckBoxColumn : DataGridViewCheckBoxColumn
	{
		public delegate void HeaderCheckBoxClickedHandler(object sender, DataGridViewCheckBoxColumnHeaderCellEventArgs e);
		public event HeaderCheckBoxClickedHandler HeaderCheckBoxClicked;

		private bool _headerCheckBox;

		public bool HeaderCheckBox
		{
			get { return _headerCheckBox; }
			set
			{
				_headerCheckBox = value;
				// The cell is replaced only when its kind must change, so setting the same value
				// again keeps the header's checked state.
				if (value && !(this.HeaderCell is CheckBoxHeaderCell))
				{
					this.HeaderCell = new CheckBoxHeaderCell();
				}
				else if (!value && this.HeaderCell is CheckBoxHeaderCell)
				{
					this.HeaderCell = new DataGridViewColumnHeaderCell();
				}
			}
		}

		public TxDataGridViewCheckBoxColumn() : base()
		{
		}

		public override object Clone()
		{
			TxDataGridViewCheckBoxColumn column = (TxDataGridViewCheckBoxColumn)base.Clone();
			// The field is not carried by base.Clone; the setter adds a check box header only if
			// the clone lacks one.
			column.HeaderCheckBox = this.HeaderCheckBox;
			return column;
		}

		/// <summary>
		/// Sets every row of the column to the header's state, ends the edit and tells listeners.
		/// </summary>
		private void SetAllRows(bool bChecked)
		{
			if (this.DataGridView != null)
			{
				// Ends any open edit first so the edited cell takes the new value too.
				this.DataGridView.EndEdit();
				foreach (DataGridViewRow row in this.DataGridView.Rows)
				{
					// The uncommitted new row gets no value.
					if (!row.IsNewRow)
					{
						row.Cells[this.Index].Value = bChecked;
					}
				}
				this.DataGridView.RefreshEdit();
			}
			// Raised even when the column is not in a grid.
			if (HeaderCheckBoxClicked != null)
			{
				HeaderCheckBoxClicked(this, new DataGridViewCheckBoxColumnHeaderCellEventArgs(bChecked));
			}
		}

		/// <summary>
		/// Header cell that draws a check box in its middle.
		/// </summary>
		private class CheckBoxHeaderCell : DataGridViewColumnHeaderCell
		{
			private bool _checked;
			private Rectangle _box;

			protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
			{
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
				Size size = CheckBoxRenderer.GetGlyphSize(graphics, CheckBoxState.UncheckedNormal);
				// Centres the glyph: a cell 100 wide at X 50 with a 13-wide glyph puts it at 50 +
				// 87 / 2 = 93.
				Point location = new Point(cellBounds.X + (cellBounds.Width - size.Width) / 2, cellBounds.Y + (cellBounds.Height - size.Height) / 2);
				// Kept relative to the cell, like the click location in OnMouseClick.
				_box = new Rectangle(location.X - cellBounds.X, location.Y - cellBounds.Y, size.Width, size.Height);
				CheckBoxRenderer.DrawCheckBox(graphics, location, _checked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);
			}

			protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
			{
				if (_box.Contains(e.Location))
				{
					_checked = !_checked;
					this.DataGridView.InvalidateCell(this);
					((TxDataGridViewCheckBoxColumn)this.OwningColumn).SetAllRows(_checked);
				}
				base.OnMouseClick(e);
			}
		}
	}
}
