/*
 * A DataGridView subclass that gives every instance a fixed look in its constructor: colors,
 * fonts, header sizes, single-cell selection and edit-on-enter. It re-declares many base
 * properties only to attach designer default values that match that look. OnMouseMove records the
 * data row and column under the pointer in a shared struct, and painting can be switched off and
 * on. For combo box editors, OnEditingControlShowing attaches a key handler and OnCellEndEdit
 * detaches it; the handler makes space toggle the drop-down and a letter or digit jump to the next
 * item starting with it. PercentageSizeColumns splits the usable width among the columns by
 * percentages.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using MelveZo;
using MelveZo.MessageDialogs;

namespace TxInterface
{
    public class TxDataGridView:DataGridView
    {
		/// <summary>
		/// The combo editor currently being edited; OnEditingControlShowing sets one of _ec and
		/// _tec and clears the other, which is how the key handler knows which one to drive.
		/// </summary>
		DataGridViewComboBoxEditingControl _ec;
		DataGridViewTxComboBoxEditingControl _tec;
		/// <summary>
		/// Written by OnMouseMove here and in subclasses. _MouseLocation is a struct, so the
		/// MouseLocation getter hands out a copy taken at the time of the call.
		/// </summary>
		protected _MouseLocation ml = new _MouseLocation();

		/// <summary>
		/// While false, OnPaint skips base painting entirely, so the caller must call enablePaint
		/// again to see the grid.
		/// </summary>
		private bool _doPaint = true;

		public _MouseLocation MouseLocation
		{
			get{ return ml; }
		}
		public void disablePaint()
		{
			_doPaint = false;
		}
		public void enablePaint()
		{
			_doPaint = true;
		}

		public TxDataGridView()
		{
			// SetLook is virtual and runs from this constructor, so an override in a subclass
			// executes before that subclass's own constructor body.
			SetLook();
		}

		protected virtual void SetLook()
		{
			this.DoubleBuffered = true;
			DataGridViewCellStyle dgvcs0 = new DataGridViewCellStyle()
			{
				BackColor = System.Drawing.SystemColors.Window,
				ForeColor = System.Drawing.SystemColors.WindowText,
				SelectionBackColor = Color.FromArgb(245, 247, 179),
				SelectionForeColor = System.Drawing.SystemColors.WindowText,
			};
			this.RowsDefaultCellStyle = dgvcs0;

			DataGridViewCellStyle dgvcs = new DataGridViewCellStyle()
			{
				BackColor = Color.FromArgb(103, 144, 117),
				Font = new System.Drawing.Font("Tahoma", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
				ForeColor = System.Drawing.Color.White,
				SelectionBackColor = Color.FromArgb(245, 247, 179),
				SelectionForeColor = System.Drawing.SystemColors.WindowText,
				Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft,
			};

			// ColumnHeadersHeightSizeMode is set to AutoSize further down, so this height can be
			// changed by autosizing. ColumnHeadersBorderStyle is also assigned twice here; the
			// later value, Single, is the one that stays.
			this.ColumnHeadersHeight = 20;
			this.ColumnHeadersDefaultCellStyle = dgvcs;
			this.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;

			// These values match the DefaultValue attributes on the re-declared properties below,
			// so the designer treats them as defaults and doesn't write them into form code.
			this.AllowUserToAddRows = false;
			this.AllowUserToResizeColumns = false;
			this.AllowUserToResizeRows = false;
			this.BackgroundColor = Color.FromArgb(248, 248, 243);
			this.CausesValidation = false;
			this.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
			this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.EditMode = DataGridViewEditMode.EditOnEnter;
			this.Location = new Point(0, 29);
			this.MultiSelect = false;

			DataGridViewCellStyle dgvcs2 = new DataGridViewCellStyle()
			{
				BackColor = Color.FromArgb(103, 144, 117),
				Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
				ForeColor = System.Drawing.Color.White,
				SelectionBackColor = Color.FromArgb(245, 247, 179),
				SelectionForeColor = System.Drawing.SystemColors.WindowText,
			};

			this.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			this.RowHeadersDefaultCellStyle = dgvcs2;
			this.RowHeadersVisible = false;
			this.RowHeadersWidth = 25;
			RowTemplate.Height = 18;
			SelectionMode = DataGridViewSelectionMode.CellSelect;
			ShowCellToolTips = false;
			// With AutoGenerateColumns off, binding a DataSource adds no columns; callers must
			// define the columns themselves.
			AutoGenerateColumns = false;
			GridColor = System.Drawing.SystemColors.Control;
		}

		//
		// Getters/Setters
		//

		[System.ComponentModel.DefaultValue(false)]
		public new Boolean AllowUserToAddRows
		{
			// Each re-declared property only forwards to the base member. Because they use new,
			// code holding a plain DataGridView reference reaches the base property directly,
			// which gives the same value.
			get { return base.AllowUserToAddRows; }
			set { base.AllowUserToAddRows = value; }
		}

		[System.ComponentModel.DefaultValue(false)]
		public new Boolean AllowUserToResizeColumns
		{
			get { return base.AllowUserToResizeColumns; }
			set { base.AllowUserToResizeColumns = value; }
		}

		[System.ComponentModel.DefaultValue(false)]
		public new Boolean AllowUserToResizeRows
		{
			get { return base.AllowUserToResizeRows; }
			set { base.AllowUserToResizeRows = value; }
		}

		[System.ComponentModel.DefaultValue(false)]
		public new Boolean CausesValidation
		{
			get { return base.CausesValidation; }
			set { base.CausesValidation = value; }
		}

		[System.ComponentModel.DefaultValue(DataGridViewHeaderBorderStyle.Single)]
		public new DataGridViewHeaderBorderStyle ColumnHeadersBorderStyle
		{
			get { return base.ColumnHeadersBorderStyle; }
			set { base.ColumnHeadersBorderStyle = value; }
		}

		[System.ComponentModel.DefaultValue(20)]
		public new Int32 ColumnHeadersHeight
		{
			get { return base.ColumnHeadersHeight; }
			set { base.ColumnHeadersHeight = value; }
		}

		[System.ComponentModel.DefaultValue(DataGridViewColumnHeadersHeightSizeMode.AutoSize)]
		public new DataGridViewColumnHeadersHeightSizeMode ColumnHeadersHeightSizeMode
		{
			get { return base.ColumnHeadersHeightSizeMode; }
			set { base.ColumnHeadersHeightSizeMode = value; }
		}

		[System.ComponentModel.DefaultValue(DataGridViewEditMode.EditOnEnter)]
		public new DataGridViewEditMode EditMode
		{
			get { return base.EditMode; }
			set { base.EditMode = value; }
		}

		/// <summary>
		/// The designer resolves the string "Control" through the Color converter, matching the
		/// SystemColors.Control set in SetLook.
		/// </summary>
		[System.ComponentModel.DefaultValue(typeof(Color), "Control")]
		public new Color GridColor
		{
			get { return base.GridColor; }
			set { base.GridColor = value; }
		}

		[System.ComponentModel.DefaultValue(false)]
		public new Boolean MultiSelect
		{
			get { return base.MultiSelect; }
			set { base.MultiSelect = value; }
		}

		[System.ComponentModel.DefaultValue(DataGridViewHeaderBorderStyle.None)]
		public new DataGridViewHeaderBorderStyle RowHeadersBorderStyle
		{
			get { return base.RowHeadersBorderStyle; }
			set { base.RowHeadersBorderStyle = value; }
		}

		[System.ComponentModel.DefaultValue(false)]
		public new Boolean RowHeadersVisible
		{
			get { return base.RowHeadersVisible; }
			set { base.RowHeadersVisible = value; }
		}

		[System.ComponentModel.DefaultValue(DataGridViewSelectionMode.CellSelect)]
		public new DataGridViewSelectionMode SelectionMode
		{
			get { return base.SelectionMode; }
			set { base.SelectionMode = value; }
		}

		[System.ComponentModel.DefaultValue(false)]
		public new Boolean ShowCellToolTips
		{
			get { return base.ShowCellToolTips; }
			set { base.ShowCellToolTips = value; }
		}


		/// <summary>
		/// MouseMove - detects the row/column the mouse is over.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			var hti = this.HitTest(e.X, e.Y);

			// Only positions over a real row are stored. Over the column headers or empty space,
			// the last valid row and column remain; the column is -1 over a row header.
			if ((hti.RowIndex >= 0) && (hti.RowIndex < Rows.Count))
			{
				ml.Row = hti.RowIndex;
				ml.Column = hti.ColumnIndex;
			}

			base.OnMouseMove(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Skipping base.OnPaint also means the Paint event is not raised while painting is
			// off.
			if (_doPaint)
				base.OnPaint(e);
		}

		protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
		{
			// DataGridView reuses editing controls, so the handler is attached on every show and
			// must be removed in OnCellEndEdit to avoid stacking duplicate subscriptions.
			if (e.Control is DataGridViewComboBoxEditingControl)
			{
				_ec = (DataGridViewComboBoxEditingControl)e.Control;
				_tec = null;
				_ec.KeyDown += new KeyEventHandler(_ec_KeyDown);
			}
			else if (e.Control is DataGridViewTxComboBoxEditingControl)
			{
				_tec = (DataGridViewTxComboBoxEditingControl)e.Control;
				_ec = null;
				_tec.KeyDown += new KeyEventHandler(_ec_KeyDown);
			}

			base.OnEditingControlShowing(e);
		}

		protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
		{
			// Removing with a fresh delegate works because delegates compare equal when they share
			// the same target and method.
			if (_ec != null)
				_ec.KeyDown -= new KeyEventHandler(_ec_KeyDown);

			if (_tec != null)
				_tec.KeyDown -= new KeyEventHandler(_ec_KeyDown);

			base.OnCellEndEdit(e);
		}

		void _ec_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyValue is the raw key code; for the space bar it is 32, which casts to ' '.
			char c = (char)e.KeyValue;

			if (c == ' ')
			{
				if (_ec != null)
				{
					if (_ec.DroppedDown)
						_ec.DroppedDown = false;
					else
						_ec.DroppedDown = true;
				}
				else if (_tec != null)
				{
					if (_tec.DroppedDown)
						_tec.DroppedDown = false;
					else
						_tec.DroppedDown = true;
				}

				// Handled and SuppressKeyPress stop the combo box's own processing of the key.
				e.Handled = true;
				e.SuppressKeyPress = true;
				return;
			}
			else if ((e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z) || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9))
			{
				DataView dv = null;
				bool isDataView = false;
				string displayMember = "";
				string valueMember = "";
				int selectedIndex = -1;

				if ((_ec != null) && (_ec.DataSource != null) && (_ec.DataSource is DataView))
				{
					isDataView = true;
					dv = (DataView)_ec.DataSource;
					displayMember = _ec.DisplayMember;
					valueMember = _ec.ValueMember;
					selectedIndex = _ec.SelectedIndex;
				}
				else if ((_tec != null) && (_tec.DataSource != null) && (_tec.DataSource is DataView))
				{
					isDataView = true;
					dv = (DataView)_tec.DataSource;
					displayMember = _tec.DisplayMember;
					valueMember = _tec.ValueMember;
					selectedIndex = _tec.SelectedIndex;
				}

				if (isDataView)
				{
					// The search wraps and starts after the current item. For example, with
					// selectedIndex 2 and Count 5, i runs from 3 to 6 and visits 3, 4, 0, 1. With
					// selectedIndex -1 it visits 0 to 4.
					for (int i = selectedIndex + 1; i < dv.Count + Math.Max(selectedIndex, 0); i++)
					{
						// Items with a DBNull display value are skipped so Convert.ToString never
						// compares an empty text.
						if (dv[i % dv.Count][displayMember] != DBNull.Value)
						{
							string displayText = Convert.ToString(dv[i % dv.Count][displayMember]);

							// Only the first character is compared, with both sides lowercased to
							// make the match case-insensitive.
							if (displayText.ToLower().StartsWith(Char.ToString(c).ToLower()))
							{
								if (_ec != null)
								{
									_ec.SelectedValue = dv[i % dv.Count][valueMember];
									break;
								}
								else if (_tec != null)
								{
									_tec.SelectedValue = dv[i % dv.Count][valueMember];
									break;
								}
							}
						}
					}

					// When the source is a DataView, the key is swallowed even if no item matched;
					// other sources keep normal key handling.
					e.Handled = true;
					e.SuppressKeyPress = true;
				}
			}
		}

		public void PercentageSizeColumns(int[] colSizes)
		{
			if (colSizes.Length == Columns.Count)
			{
				// The row header width, when shown, and the width of the grid's second child
				// control are subtracted from the grid width to get the space shared out.
				int movableWidth = this.Width - (RowHeadersVisible ? RowHeadersWidth : 0) - this.Controls[1].Width;

				foreach (DataGridViewColumn c in Columns)
				{
					// Each entry is a percentage for the column with the same Index, and the
					// result is truncated. For example, 483 pixels at 30 gives 144.9, which
					// becomes 144.
					c.Width = (int)((movableWidth) * ((decimal)colSizes[c.Index] / 100));
				}
			}
			else
			{
				// On a count mismatch no column widths change; only the message appears.
				TxMessageDialog.Show("Number of column sizes must match number of columns.", "DataGridView");
			}
		}

		/// <summary>
		/// A value type, so each copy stores its own row and column.
		/// </summary>
		public struct _MouseLocation
		{
			private int _row;
			private int _column;
			public int Row
			{
				get { return _row; }
				set { _row = value; }
			}
			public int Column
			{
				get { return _column; }
				set { _column = value; }
			}
		}
    }
}
