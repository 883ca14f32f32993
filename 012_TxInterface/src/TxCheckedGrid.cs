using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace TxInterface
{
	/// <summary>
	/// A user control that is a checklist of values from some database table. 
	/// Allows multi-select.
	/// </summary>
	public class TxCheckedGrid : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Panel panel1;
		private TableStylesCollection tableStylesCollection2;
		private TxDataGrid dgSelected;
		private System.Data.DataView _dv;

		//Default values from datasource for Checked column
		private bool _default;

		//sorting
		private string _strSort = "";

		// column which stores whether a row is active
		private string _inactiveField;

		//whether to list the inactive codes last in the checklist - default is true
		private bool _inactiveLast = true;

		private bool bScrollInto;
		private BoolColumn colSelected;
		private TextBoxColumn colDesc;
		
		public TxCheckedGrid()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		private string _value = "";
		/// <summary>
		/// The column used to store the code of the item that needs to be selected
		/// </summary>
		public string ValueMember
		{
			get{return _value;}
			set{_value = value;}
		}

		/// <summary>
		/// The column used to display the checklist. It is the value displayed
		///  to users, whereas ValueMember stores the associated code.
		/// </summary>
		public string DisplayMember
		{
			get{return colDesc.MappingName;}
			set{colDesc.MappingName = value;
				_SetSort();
		}
	}

		public event TxCheckedGrid.OnCheckedChangedEventHandler OnCheckedChanged;

		/// <summary>
		/// The default value of the selected flag.
		/// </summary>
		public bool DefaultSelectionValue
		{
			get{return _default;}
			set{_default = value;}
		}

		/// <summary>
		/// Manually over-ride the sorting. 
		/// If this string is empty (or all spaces), TxCheckedGrid uses the 
		/// displaymember and the inactivefield to determine sorting.
		/// </summary>
		public string Sort
		{
			get{return _strSort;}
			set{_strSort = value; 
				_SetSort();}
		}

		private void _SetSort()
		{
			// Nothing is sorted until both a view and DisplayMember exist. Every setter calls this
			// method, so the properties may be set in any order.
			if (_dv != null && colDesc.MappingName!= null 
				&& colDesc.MappingName.Trim().Length > 0)
			{
				if (_strSort != null && _strSort.Trim().Length >0)
				{
					_dv.Sort = _strSort;
				}
				else if (_inactiveLast && _inactiveField!=null)
				{
					// DESC puts true before false, so active rows come first and inactive rows
					// last, each group ordered by description.
					_dv.Sort = _inactiveField + " DESC, " + colDesc.MappingName;
				}
				else
				{
					_dv.Sort = colDesc.MappingName;
				}
			}
		}

		/// <summary>
		/// Sets the data source of the control.
		/// </summary>
		/// Set value to null to remove data source.
		public System.Data.DataView DataSource
		{
			get{return (DataView)dgSelected.DataSource;}
			set{
				if (value!=null)
				{
					// With AllowNew off, the grid shows no blank row for adding items.
					value.AllowNew = false;
					// The tick column is added to the underlying table, so every view of that
					// table gets it. A table that already has a "Selected" column makes
					// Columns.Add throw, so the same table cannot be assigned twice.
					value.Table.Columns.Add("Selected", typeof(System.Boolean));
					foreach (DataRowView drv in value)
					{
						// Rows start with DefaultSelectionValue, so set that property before
						// DataSource; changing it later leaves loaded rows as they are.
						drv["Selected"] = _default;
					}
					dgSelected.DataSource = value;
					tableStylesCollection2.MappingName = value.Table.TableName;
					_dv = value;
					this._SetSort();

					_dv.ListChanged += new ListChangedEventHandler(_dv_ListChanged);

					_ResizeGrid();

					// Set a bug fix so that the vscrolling is initialized
					dgSelected.VScrollPosition = 10000;
					dgSelected.VScrollPosition = 0;
				}else
				{
					_dv = null;
					dgSelected.DataSource = null;
				}
		}
	}

		/// <summary>
		/// Changes the grid size when the usercontrol is resized
		/// </summary>
		private void _ResizeGrid()
		{
			//Resize the only column in the grid to be the width of the panel
			if (dgSelected.IsScrollBarVisible)
			{
				// The 20 pixels leave room for the vertical scrollbar and the 2 for the border.
				// For a panel 192 wide this gives 192-24-20=148 or 192-24-2=166.
				colDesc.Width = panel1.Width-colSelected.Width-20;
			}
			else
			{
				colDesc.Width = panel1.Width-colSelected.Width-2;
			}
		}

		/// <summary>
		/// Column in datasource from which the colour of the text is determined.
		/// If the column is false, text is shown in red, otherwise it is shown 
		/// in black.
		/// </summary>
		public string InactiveField
		{
			get{return _inactiveField;}
			set{_inactiveField = value;
				_SetSort();}
		}

		/// <summary>
		/// Whether to group all the inactive items at the end, or list
		/// them in the Codes alphabetical order.
		/// </summary>
		public bool InactiveCodesLast
		{
			get{return _inactiveLast;}
			set{_inactiveLast = value;
				_SetSort();}
		}

		protected void ColourInactive(object sender,CellFormatEventArgs e)
		{
			// Count guards against formatting a row beyond the view. A DBNull in the field leaves
			// the row black, and a non-bool value makes the cast throw.
			if (_dv != null && _inactiveField != null &&_dv.Count>e.Row
				&& _dv[e.Row][_inactiveField]!=System.DBNull.Value
				&& !((bool)_dv[e.Row][_inactiveField]))
			{
				e.ForeBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
			}
		}

		public void SelectAll(bool Selected)
		{
			if (_dv!= null)
			{
				foreach (DataRowView drv in _dv)
				{
					drv["Selected"] = Selected;
				}
			}
		}

		/// <param name="SelectedValues">A string delimited by commas eg "ANZ,SOU"</param>
		public void SelectRows(string SelectedValues)
		{
			// Wrapping in commas lets an entry match only as a whole. "ANZ,SOU" becomes
			// ",ANZ,SOU,", so ",SOU," matches but ",SO," does not. Rows not listed are unticked,
			// and ValueMember must name a column of the view.
			SelectedValues = "," + SelectedValues + ",";
			if (_dv!= null)
			{
				string strCurrentValue;
				foreach (DataRowView drv in _dv)
				{
					strCurrentValue = drv[_value].ToString();
					if (SelectedValues.IndexOf("," + strCurrentValue + ",",0) >= 0)
					{
						drv["Selected"] = true;
					}
					else
					{
						drv["Selected"] = false;
					}
				}
			}
		}

		public void SelectRows(string[] SelectedValues)
		{
			if (_dv!= null)
			{
				string strSelectedValues = "";

				foreach(string x in SelectedValues)
					{
						// For {"ANZ","SOU"} this builds "ANZ,SOU,", and the string overload
						// then wraps it in commas.
						strSelectedValues += x + ",";
					}
				SelectRows(strSelectedValues);
			}  
		}

		/// <summary>
		/// Used to determine whether to show column names in the header, and if so
		/// the names of the columns
		/// </summary>
		public bool ShowColumnHeaders
		{
			get{return dgSelected.ColumnHeadersVisible;}
			set{dgSelected.ColumnHeadersVisible = value;}
		}

		/// <summary>
		/// Used to change the text of the edit column if the columm titles are to be displayed.
		/// </summary>
		public string DescriptionHeaderText
		{
			get{return colDesc.HeaderText;}
			set{colDesc.HeaderText = value;}
		}


		/// <summary>
		/// List the codes of selected rows in the form:
		///ANZ,SOU,NTH
		/// </summary>
		public string CheckedValuesString
		{
			get
			{
				string strResult = "";
				// DataSource must be set, or _dv is null. Codes come out in the current sort
				// order. For ANZ and SOU ticked, "ANZ,SOU," is built and the final comma is cut
				// off.
				for (int intRow = 0;intRow<_dv.Count;intRow++)
				{
					if ((bool)_dv[intRow]["Selected"])
					{
						strResult += _dv[intRow][_value].ToString() + ",";
					}
				}
				if (strResult.Length == 0)
				{
					return "";
				}
				else
				{
					return strResult.Substring(0,strResult.Length-1);
				}
			}
		}

		/// <summary>
		/// Gets a string array of the checked codes
		/// </summary>
		public string[] CheckedValues
		{
			get
			{
				// The first pass counts the ticked rows so the array is sized exactly before the
				// second pass fills it.
				int intCount = 0;
				int intRow;

				//Get count of selected rows
				for (intRow=0;intRow<_dv.Count;intRow++)
				{
					if ((bool)_dv[intRow]["Selected"])
						intCount++;
				}

				string[] astrResult = new string[intCount];
				
				intCount = 0;
				for (intRow = 0;intRow<_dv.Count;intRow++)
				{
					if ((bool)_dv[intRow]["Selected"])
					{
						astrResult[intCount] = _dv[intRow][_value].ToString();
						intCount++;
					}
				}
				return astrResult;
			}
		}
		/// <summary>
		/// Gets a string array of the checked description
		/// </summary>
		public string[] CheckedValueDescriptions
		{
			get
			{
				int intCount = 0;
				int intRow;

				//Get count of selected rows
				for (intRow=0;intRow<_dv.Count;intRow++)
				{
					if ((bool)_dv[intRow]["Selected"])
						intCount++;
				}

				string[] astrResult = new string[intCount];
				
				intCount = 0;
				for (intRow = 0;intRow<_dv.Count;intRow++)
				{
					if ((bool)_dv[intRow]["Selected"])
					{
						astrResult[intCount] = _dv[intRow][colDesc.MappingName].ToString();
						intCount++;
					}
				}
				return astrResult;
			}
		}
		//On initial load, hook up the edit box and grid events
		private void TxCheckedGrid_Load(object sender, System.EventArgs e)
		{
			// This skips hooking runtime handlers while the control is hosted in the designer.
			if (this.DesignMode)
				return;

			// Hide the edit box until it is required.
			colDesc.TextBox.Enter += new System.EventHandler(this.TextBox_Enter);

			// Colour in if inactive
			colDesc.CellFormatHandler += new CellFormatEventHandler(ColourInactive);
			dgSelected.MouseDown += new MouseEventHandler(dgSelected_MouseDown);

			// Colour the unselected column white instead of grey
			dgSelected.BackColor = Color.White;
			dgSelected.KeyDown +=new KeyEventHandler(dgSelected_KeyDown);
		}

		private void TextBox_Enter(object sender, System.EventArgs e)
		{
			// Only a click on a description cell sets bScrollInto. Any other entry into the
			// read-only description hides its edit box.
			if (!bScrollInto)
			((TextBox)sender).Visible = false;
		}

		private void TxCheckedGrid_EnabledChanged(object sender, System.EventArgs e)
		{
			// change colours to indicate uneditable
			Color color;
			Color selectionbkcolor;
			if (this.Enabled)
			{
				color = System.Drawing.Color.Black;
				selectionbkcolor = System.Drawing.Color.FromArgb(245,247,179);
			}
			else
			{
				color = System.Drawing.Color.FromArgb(172,168,153);
				selectionbkcolor = System.Drawing.Color.FromArgb(178,180,191);
			}

			this.tableStylesCollection2.ForeColor = color;
			this.tableStylesCollection2.SelectionBackColor = selectionbkcolor;
			this.dgSelected.AllowNavigation = this.Enabled;
		}

		private int _nLastRow = -1;

		private void dgSelected_Paint(object sender, PaintEventArgs e)
		{
			// Ensures the highlighted row is the selected one
			if (dgSelected.CurrentRowIndex >= 0 && dgSelected.DataSource != null
				&& _nLastRow != dgSelected.CurrentRowIndex)
			{
				// The row is reselected only when the current row has changed since the last
				// paint, not on every repaint.
				dgSelected.Select(dgSelected.CurrentRowIndex);

			}
			_nLastRow = dgSelected.CurrentRowIndex;
		}

		private void dgSelected_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Get the mouse ButtonPressed position.
			Point point = new Point(e.X, e.Y) ;
			DataGrid.HitTestInfo info = dgSelected.HitTest(point) ;
			bScrollInto = false;

			//figure out if we clicked on a cell other than the checkbox
			if (info.Type ==  DataGrid.HitTestType.Cell && info.Column != 0) 
			{
				bScrollInto = true;
				//set the current cell to the checkBox, this way the grid will scroll right into view
				dgSelected.CurrentCell = new System.Windows.Forms.DataGridCell(info.Row, 0);
				if (dgSelected.CurrentRowIndex >= 0)
				{
					_dv[dgSelected.CurrentRowIndex]["Selected"] = !(bool)_dv[dgSelected.CurrentRowIndex]["Selected"];
					// EndEdit commits the toggle, which raises the ItemChanged notification that
					// _dv_ListChanged handles.
					_dv[dgSelected.CurrentRowIndex].EndEdit();
				}
			}
		}

		private void TxCheckedGrid_VisibleChanged(object sender, System.EventArgs e)
		{
			_ResizeGrid();
		}

		private void dgSelected_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space && dgSelected.CurrentRowIndex >= 0)
			{
				// As with a mouse click, move to column 0 first so the toggle is reported.
				dgSelected.CurrentCell = new System.Windows.Forms.DataGridCell(dgSelected.CurrentRowIndex,0);
				_dv[dgSelected.CurrentRowIndex]["Selected"] = !(bool)_dv[dgSelected.CurrentRowIndex]["Selected"];
				_dv[dgSelected.CurrentRowIndex].EndEdit();
			}

		}

		private void panel1_Resize(object sender, System.EventArgs e)
		{
			_ResizeGrid();
		}

		private void _dv_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
		{
			// RowChanged carries the grid's current row in the sorted view, not the index of the
			// item that changed.
			if (dgSelected.CurrentCell.ColumnNumber==0 && e.ListChangedType == ListChangedType.ItemChanged && OnCheckedChanged!=null )
			{
				OnCheckedChangedEventArgs occea = new OnCheckedChangedEventArgs(dgSelected.CurrentRowIndex);
				OnCheckedChanged(this,occea);
			}
		}

		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg,System.Windows.Forms.Keys keyData)
		{
			if (dgSelected.Focused && dgSelected.CurrentRowIndex >= 0)
			{
				// True only when keyData is exactly Ctrl+A.
				if (keyData == (Keys.Control | Keys.A))
				{
					this.SelectAll(true);
					// Returning true marks the key as handled.
					return true;
				}
				else
				{
					return false;
				}
			}
			// Reached whenever the grid lacks focus or has no current row.
			return base.ProcessCmdKey(ref msg, keyData);
		}

		#region Windows.Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TxCheckedGrid));
			this.dgSelected = new TxInterface.TxDataGrid();
			this.tableStylesCollection2 = new TxInterface.TableStylesCollection();
			this.colSelected = new TxInterface.BoolColumn();
			this.colDesc = new TxInterface.TextBoxColumn();
			this.panel1 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.dgSelected)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgSelected
			// 
			this.dgSelected.AllowColumnMoving = false;
			this.dgSelected.AllowColumnResizing = false;
			this.dgSelected.AllowMouseWheelScroll = true;
			this.dgSelected.AllowRowDelete = false;
			this.dgSelected.AllowRowMoving = false;
			this.dgSelected.AllowRowResizing = false;
			this.dgSelected.AllowSorting = false;
			this.dgSelected.BackColor = System.Drawing.Color.White;
			this.dgSelected.BackgroundColor = System.Drawing.Color.White;
			this.dgSelected.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgSelected.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dgSelected.CaptionVisible = false;
			this.dgSelected.CatchCmdKeys = false;
			this.dgSelected.ColumnHeadersVisible = false;
			this.dgSelected.DataMember = "";
			this.dgSelected.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgSelected.FlatMode = true;
			this.dgSelected.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dgSelected.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgSelected.HScrollPosition = 0;
			this.dgSelected.IgnoreMiddleClick = false;
			this.dgSelected.IntelligentContextMenu = null;
			this.dgSelected.KeyboardComboBox = false;
			this.dgSelected.Location = new System.Drawing.Point(0, 0);
			this.dgSelected.Name = "dgSelected";
			this.dgSelected.OnlyDoubleClickOnCell = true;
			this.dgSelected.OnlySelectEntireRow = false;
			this.dgSelected.OnlySelectOneRow = false;
			this.dgSelected.OnlySingleClickOnCell = false;
			this.dgSelected.RequireMouseDownBeforeMouseUp = false;
			this.dgSelected.RightMouseSelects = false;
			this.dgSelected.RowHeadersVisible = false;
			this.dgSelected.SelectEntireRowOnCellClick = false;
			this.dgSelected.Size = new System.Drawing.Size(190, 110);
			this.dgSelected.TabIndex = 1;
			this.dgSelected.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								   this.tableStylesCollection2});
			this.dgSelected.VScrollPosition = 0;
			this.dgSelected.Paint += new System.Windows.Forms.PaintEventHandler(this.dgSelected_Paint);
			// 
			// tableStylesCollection2
			// 
			this.tableStylesCollection2.AllowSorting = false;
			this.tableStylesCollection2.AlternatingBackColor = System.Drawing.Color.White;
			this.tableStylesCollection2.BackColor = System.Drawing.Color.White;
			this.tableStylesCollection2.DataGrid = this.dgSelected;
			this.tableStylesCollection2.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																													 this.colSelected,
																													 this.colDesc});
			this.tableStylesCollection2.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
			this.tableStylesCollection2.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
			this.tableStylesCollection2.HeaderForeColor = System.Drawing.Color.White;
			this.tableStylesCollection2.MappingName = "";
			this.tableStylesCollection2.RowHeadersVisible = false;
			this.tableStylesCollection2.SelectionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
			this.tableStylesCollection2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// colSelected
			// 
			this.colSelected.AllowNull = false;
			this.colSelected.CellFormatHandler = null;
			this.colSelected.ColumnNumber = 0;
			this.colSelected.FalseValue = ((object)(false));
			this.colSelected.MappingName = "Selected";
			this.colSelected.NullValue = ((object)(resources.GetObject("colSelected.NullValue")));
			this.colSelected.PaintRed = false;
			this.colSelected.SingleClickCheckBoxChange = true;
			this.colSelected.TrueValue = ((object)(true));
			this.colSelected.Width = 24;
			// 
			// colDesc
			// 
			this.colDesc.CellFormatHandler = null;
			this.colDesc.ColumnNumber = 0;
			this.colDesc.Format = "";
			this.colDesc.FormatInfo = null;
			this.colDesc.IsPhoneNumber = false;
			this.colDesc.MakeCellsUnEditable = false;
			this.colDesc.MappingName = "";
			this.colDesc.NullText = "";
			this.colDesc.ReadOnly = true;
			this.colDesc.Width = 75;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.dgSelected);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(192, 112);
			this.panel1.TabIndex = 2;
			this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
			// 
			// TxCheckedGrid
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "TxCheckedGrid";
			this.Size = new System.Drawing.Size(192, 112);
			this.Load += new System.EventHandler(this.TxCheckedGrid_Load);
			this.VisibleChanged += new System.EventHandler(this.TxCheckedGrid_VisibleChanged);
			this.EnabledChanged += new System.EventHandler(this.TxCheckedGrid_EnabledChanged);
			((System.ComponentModel.ISupportInitialize)(this.dgSelected)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public delegate void OnCheckedChangedEventHandler(object sender, TxCheckedGrid.OnCheckedChangedEventArgs occea);

		public class OnCheckedChangedEventArgs: EventArgs
		{
			private int _RowChanged;

			public OnCheckedChangedEventArgs(int RowChanged)
			{
				_RowChanged = RowChanged;
			}

			public int RowChanged
			{
				get{return _RowChanged;}
			}
		}
	}
}
