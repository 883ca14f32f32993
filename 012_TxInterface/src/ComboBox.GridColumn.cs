namespace TxInterface
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using MelveZo;


	/// <summary>
	/// Grid column that shows the DisplayMember text of a list row but stores that row's
	/// ValueMember code in the cell.
	/// </summary>
	public class ComboBoxColumn : TextBoxColumn
	{
		public NoKeyUpCombo ColumnComboBox;
		private CurrencyManager _source;
		private int _rowNum;
		private bool _isEditing;
		public static int _RowCount;

		public bool ForceDropDownBeforeSelect
		{
			set { ColumnComboBox.ForceDropDownBeforeSelect = value; }
		}
		#region public properties

		public string DisplayMember
		{
			get { return ColumnComboBox.DisplayMember; }
			set { ColumnComboBox.DisplayMember = value; }
		}

		public string ValueMember
		{
			get { return ColumnComboBox.ValueMember; }
			set { ColumnComboBox.ValueMember = value; } 
		}

		public string InactiveField
		{
			get { return ColumnComboBox.InactiveField; }
			set { ColumnComboBox.InactiveField = value; }
		}

		public Brush InactiveItemColor
		{
			get { return ColumnComboBox.InactiveItemColor; }
			set { ColumnComboBox.InactiveItemColor = value; }
		}

		public MarshalByValueComponent DataSource
		{
			get 
			{ 
				return ColumnComboBox.DataSource is DataView 
                    ? (DataView)ColumnComboBox.DataSource
                    : ColumnComboBox.DataSource is DataTable 
					? (DataTable)ColumnComboBox.DataSource 
					: (MarshalByValueComponent)ColumnComboBox.DataSource; 
			}
			set { ColumnComboBox.DataSource = value; }
		}
		#endregion 

		public ComboBoxColumn()
		{
			_source = null;

			_isEditing = false;
			// The field is static, so every new column resets the one shared value to -1.
			_RowCount = -1;

			ColumnComboBox = new NoKeyUpCombo();
			ColumnComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			ColumnComboBox.Leave += new EventHandler(LeaveComboBox);
			ColumnComboBox.SelectionChangeCommitted += new EventHandler(ComboStartEditing);
			ColumnComboBox.DropDown += new EventHandler(ColumnComboBox_DropDown);
		}

		public ComboBoxColumn(int col)
		{
			_col = col;
			_source = null;

			_isEditing = false;
			_RowCount = -1;

			ColumnComboBox = new NoKeyUpCombo();
			ColumnComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			ColumnComboBox.Leave += new EventHandler(LeaveComboBox);
			ColumnComboBox.SelectionChangeCommitted += new EventHandler(ComboStartEditing);
			ColumnComboBox.DropDown += new EventHandler(ColumnComboBox_DropDown);
		}

		#region event delegates

		private void ComboStartEditing(object sender, EventArgs e)
		{
			_isEditing = true;
			// Save the current text field first
			string tempText = ColumnComboBox.Text;

			// Text is saved first because this call overwrites it.
			ColumnStartedEditing((Control)sender);

			// When you use ColumnStartedEditing, the text is prepopulated with 
			// what the grid sends as the "instantText", we don't want that to happen.
			ColumnComboBox.Text = tempText;
		}

		private void ColumnComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// _isEditing is set to true only when a user has changed the selection on the comboBox
			_isEditing = true;
		}

		private void HandleScroll(object sender, EventArgs e)
		{
			if(ColumnComboBox.Visible)
			{
				ColumnComboBox.Hide();
			}
		}

		private void LeaveComboBox(object sender, EventArgs e)
		{
			// Set the combobox's text value into the datagrid's cell.
			if(_isEditing)
			{
				_isEditing = false;
				// The row is read from the grid's current position, not from the row recorded in
				// Edit.
				_rowNum = this.DataGridTableStyle.DataGrid.BindingContext[this.DataGridTableStyle.DataGrid.DataSource, this.DataGridTableStyle.DataGrid.DataMember].Position;
				SetColumnValueAtRow(_source, _rowNum, ColumnComboBox.Text);
				Invalidate();
			}

			ColumnComboBox.Hide();
			// Assigning the property to itself resets the dropped-down flag, so the next selection
			// again needs the list opened first.
			ColumnComboBox.ForceDropDownBeforeSelect = ColumnComboBox.ForceDropDownBeforeSelect;		// make is so that this has to drop down before a selection
			// This removes the Scroll handler that Edit adds, so each edit session keeps one
			// subscription.
			this.DataGridTableStyle.DataGrid.Scroll -= new EventHandler(HandleScroll);
		}


		#endregion

		#region overrides

		/// <summary>
		/// This function takes over a cell (honestly, it works on the entire column, but you get the curren cell) and
		/// puts a combobox on the cell.
		/// </summary>
		protected override void Edit(CurrencyManager source,
			int rowNum, Rectangle bounds, bool readOnly,
			string instantText, bool cellIsVisible)
		{
			//	Abort Edit if disabled
			bool isDisabled = false;
			// The cell-format handler may mark this cell uneditable; all three checks return
			// before base.Edit, so no editor appears.
			CellFormatEventArgs ce = new CellFormatEventArgs (rowNum, _col, isDisabled);
			if (_setCellFormat != null)
			{
				_setCellFormat (this, ce);
				isDisabled = ce.UnEditable;
			}

			if (MakeCellsUnEditable) return;
			if (isDisabled) return;
			if (readOnly) return;
			
			base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);

			ColumnComboBox.Parent = this.TextBox.Parent;
			
			ColumnComboBox.Location = this.TextBox.Location;
			// Moves and widens the combo to sit over the hidden text box of the cell.
			ColumnComboBox.Top -= 3;
			ColumnComboBox.Left -= 3;
			
			ColumnComboBox.Size = new System.Drawing.Size(this.TextBox.Size.Width, ColumnComboBox.Size.Height);
			ColumnComboBox.Width += 4;
			ColumnComboBox.ItemHeight = 13;
			ColumnComboBox.Visible = true;
			ColumnComboBox.BringToFront();
			ColumnComboBox.Focus();

			this.TextBox.Visible = false;
			
			// FindStringExact gives -1 when the text is not in the list, which clears the
			// selection.
			ColumnComboBox.SelectedIndex = ColumnComboBox.FindStringExact(this.TextBox.Text);
			ColumnComboBox.Text = TextBox.Text;

            // While the grid scrolls, the combo is hidden instead of being left over the wrong
            // cell.
            this.DataGridTableStyle.DataGrid.Scroll += new EventHandler(HandleScroll);
			_rowNum = rowNum;
			_source = source;

		}

		/// <summary>
		/// This function handles the case where a user tries to scroll through the rows without
		/// leaving the combobox
		/// </summary>
		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			if(_isEditing)
			{
				_isEditing = false;
				SetColumnValueAtRow(dataSource, rowNum, ColumnComboBox.Text);
			}

			if(ColumnComboBox.Visible)
			{
				this.DataGridTableStyle.DataGrid.Focus();
				ColumnComboBox.Hide();
			}

			// Always reports success, so the grid never keeps the editor open on a failed commit.
			return true;
		}

		/// <summary>
		/// Maps the stored code to its description by linear scan, e.g. a cell holding "A" with
		/// list row (A, "Alpha") shows "Alpha". The first match wins, and an unmatched code or an
		/// unset list shows an empty string.
		/// </summary>
		protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
		{
			object obj = base.GetColumnValueAtRow(source, rowNum);
			
			DataView dv;
			if(ColumnComboBox.DataSource is DataTable )
				dv = ((DataTable)ColumnComboBox.DataSource).DefaultView; 
			else
				dv = (DataView)ColumnComboBox.DataSource;
			int count = dv == null ? 0 : dv.Count;
			int i = 0;
			for(;i<count ;i++)
				if(obj.Equals(dv[i][ColumnComboBox.ValueMember]))
					break;

			if(i<count)
				return dv[i][ColumnComboBox.DisplayMember];
			else
				return "";
		}

		/// <summary>
		/// Reverse of the read mapping: description text becomes the code, and unmatched text
		/// becomes DBNull. The write is skipped when the cell is uneditable.
		/// </summary>
		protected override void SetColumnValueAtRow(CurrencyManager source, int rowNum, object value)
		{
			//	Check Cell Formatting
			bool isDisabled = false;
			CellFormatEventArgs ce = new CellFormatEventArgs (rowNum, _col, isDisabled);
			if (_setCellFormat != null)
			{
				_setCellFormat (this, ce);
				isDisabled = ce.UnEditable;
			}
			//	End Cell Formatting

			object obj = value;
			
			DataView dv;
			if(ColumnComboBox.DataSource is DataTable )
				dv = ((DataTable)ColumnComboBox.DataSource).DefaultView; 
			else
				dv = (DataView)ColumnComboBox.DataSource;
			int count = dv == null ? 0 : dv.Count;
			int i = 0;
			for(;i<count ;i++)
				if(obj.Equals(dv[i][ColumnComboBox.DisplayMember]))
					break;

			if(i<count)
				obj = dv[i][ColumnComboBox.ValueMember];
			else
				obj = System.DBNull.Value;

			// Mono's grid adds the list row behind its new row only when the current cell moves
			// onto that row, so a choice on an empty grid's first cell had no row (position -1).
			// It is added here, as .NET's grid adds it when the cell begins editing and drops it
			// again when nothing was chosen.
			if(rowNum < 0 || rowNum == source.Count)
			{
				if(obj == System.DBNull.Value)
					return;
				source.AddNew();
				rowNum = source.Position;
			}
			if(!MakeCellsUnEditable && !isDisabled)
				base.SetColumnValueAtRow(source, rowNum, obj);
		}
		#endregion

		/// <summary>
		/// Takes description text. It writes through the source captured by the last Edit.
		/// </summary>
		public void DirectAssignValue(string combotext)
		{
			_rowNum = this.DataGridTableStyle.DataGrid.BindingContext[this.DataGridTableStyle.DataGrid.DataSource, this.DataGridTableStyle.DataGrid.DataMember].Position;
			SetColumnValueAtRow(_source, _rowNum, combotext);
		}

		private void ColumnComboBox_DropDown(object sender, EventArgs e)
		{
			_isEditing = true;
		}



		public void SetAsSalutationsCombo(bool withBlank)
		{
			// Get the whole set of Salutations codes from the Global Salutations Code table,
			// put in a blank row, and set the comboColumn fields the values of the Salutations code
			//
			// As always, using Global data will prevent server hits EVERY time you change something. Try
			// to use it wherever possible.

			DataView dv = TxGlobalDataView.SALUTATIONS;

			this.DataSource = dv;
			this.ValueMember		= "SALUTATIONS_CODE";
			this.DisplayMember		= "SALUTATIONS_CODE";

			
			// The blank row is inserted into the table behind the shared view, so every view over
			// that table shows it, and each call with true adds another.
			if(withBlank)
			{
				DataTable dt = dv.Table;
                    
				DataRow dr = dt.NewRow();
				dr["SALUTATIONS_CODE"] = "";
				dt.Rows.InsertAt(dr, 0);
			}
		}

		public void SetAsActivityCombo(bool withBlank, bool activeFilter)
		{			
			DataView dv = TxGlobalDataView.GetDataView("CM12", 
				activeFilter ? "CM12_ACTIVE = 1" : "", 
				"CM12_ACTIVE DESC");
            // Staged rows are kept out of the list.
            dv.RowFilter = "CM12_STAGED = 0";	
			this.DataSource = dv;
			this.ValueMember = "CM12_CODE";
			this.DisplayMember = "CM12_DESC";
			this.InactiveField = "CM12_ACTIVE";

			// If withBlank is set to true, then a new row with the description "- None -" and the
			// active field set to 1 is inserted at the top.
			if(withBlank)
			{
				DataTable dt = dv.Table;
				DataRow dr = dt.NewRow();

				// The blank row's code is "", and CM12_STAGED = 0 keeps it visible under the row
				// filter.
				dr["CM12_CODE"] = "";
				dr["CM12_DESC"] = "- None -";
				dr["CM12_UNIT"] =  System.DBNull.Value;
				dr["CM12_ACTIVE"] =  1;
                dr["CM12_STAGED"] = 0;
				dt.Rows.InsertAt(dr, 0);
			}
		}
		
		/// <summary>
		/// The argument order is the reverse of SetAsActivityCombo.
		/// </summary>
		public void SetAsMaterialsCombo(bool activeFilter, bool withBlank)
		{
			DataView dv = TxGlobalDataView.GetDataView("LM04", 
				activeFilter ? "LM04_ACTIVE = 1" : "", 
				"LM04_ACTIVE DESC");	
			this.DataSource = dv;
			this.ValueMember = "LM04_CODE";
			this.DisplayMember = "LM04_DESC";

			
			if(withBlank)
			{
				DataTable dt = dv.Table;
				DataRow dr = dt.NewRow();

				dr["LM04_CODE"] = "";
				dr["LM04_DESC"] = "None";
				dr["LM04_UOM"] = "";
				dr["LM04_ACTIVE"] =  1;				
				dt.Rows.InsertAt(dr, 0);
			}
		}
	}
	
	/// <summary>
	/// This class overrides the KeyUp event by not calling its base class.
	/// This prevents it from going into type ahead searching mode, and causing
	/// serious grief with the manner in which the grids work.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)] //This line prevents the control from appearing in your toolbox
	public class NoKeyUpCombo : ComboBox
	{
		/// <summary>
		/// Set only when forcing is on and the list has been opened. The property setter clears it.
		/// </summary>
		private bool _forceDropDownBeforeSelect;
		private bool _droppedDown;

		public bool ForceDropDownBeforeSelect
		{
			get { return _forceDropDownBeforeSelect; }
			set { _forceDropDownBeforeSelect = value; _droppedDown = false; }
		}

		protected override void OnDropDown(EventArgs e)
		{
			base.OnDropDown(e);
			if (_forceDropDownBeforeSelect)
			{
				_droppedDown = true;
			}
		}
		
		protected override void OnDropDownClosed(EventArgs e)
		{
			base.OnDropDownClosed(e);
		}

		protected override void WndProc(ref Message m)
		{
			// WM_KEYUP is dropped before the base combo sees it, so key-up handling never runs.
			if(m.Msg == (int)Msg.WM_KEYUP) 
			{
				return;
			}
			base.WndProc (ref m);
		}

		protected override void OnDataSourceChanged(EventArgs e)
		{
			base.OnDataSourceChanged (e);
			ComboBoxBase_DataSourceChanged (null, null);
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			// While forcing is on, selection changes raise no event until the list has been
			// opened.
			if (!_forceDropDownBeforeSelect || _droppedDown)
			{
				base.OnSelectedIndexChanged(e);
			}
		}
	}
}
