using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MelveZo;
using MelveZo.MessageDialogs;
namespace TxInterface
{
	/// <summary>
	/// Grid that replaces several base mouse and key behaviours. Row moving, header sorting, the
	/// custom menu and auto sizing cast DataSource to DataView, so those features need a DataView
	/// source.
	/// </summary>
	public class TxDataGrid : DataGrid
	{
		/// <summary>
		/// Column of the header pressed at mouse down. OnMouseUp sorts only when the release is on
		/// the same column.
		/// </summary>
		private int _selCol=-1;
		private int _nHitCol=-1;
		private bool _onlyDoubleClickOnCell;
		private bool _onlySingleClickOnCell;
		private bool _selectEntireRowOnCell;
		private bool _onlySelectEntireRow;
		private bool _allowColumnResizing;
		private bool _allowRowResizing;
		private bool _allowColumnMoving;
		private bool _allowRowMoving;
		private bool _allowRowDelete;
		private bool _columnDragStarted;
		private int _columnDragInitialPosition;
		private int _columnDragFinalPosition;
		private bool _rowDragStarted;
		private int _rowDragInitialPosition;
		private int _rowDragFinalPosition;
		private bool _columnResizeStarted;
		private DataTable _dataTable;
		private DataView _currentDataView;
		private bool _allowMouseWheelScroll;
		private bool _requireMouseDownOnMouseUp;
		private bool _bMouseDown;
		private bool _catchCmdKeys;
		private bool _keyboardComboBox;
		private ContextMenu _intelligentMenu;
		private bool _rightMouseSelects;
		private bool _onlySelectOneRow;
		private bool _contextMenuLaunched;
		private bool _ignoreMiddleClick;
		/// <summary>
		/// Set from Enter to Leave: focus is on the grid or one of its cell editors.
		/// </summary>
		private bool _focusInside;
		/// <summary>
		/// -1 means there is no floor on where dragged rows may be dropped.
		/// </summary>
		private int _nCannotMoveBefore=-1;

		public int nCurrentRow;

		private System.ComponentModel.Container components;
		private ToolTip headerToolTip;

		// These are the events that we want to store from event trigger cascades
		public event OnDeleteRowEventHandler OnDeleteRow;
		public event OnMoveRowEventHandler OnMoveRow;
		public event OnSortRowsEventHandler OnSortRows;
		public event OnAfterSortRowsEventHandler OnAfterSortRows;
		public event OnF5PressEventHandler OnF5;

		#region Properties 
		// property to determine if the grid should only respond to double-clicks on the cells. If not,
		// clicking on the row and column headers will also throw the grid into edit mode.
		public bool OnlyDoubleClickOnCell
		{
			get
			{
				return this._onlyDoubleClickOnCell;
			}
			set
			{
				this._onlyDoubleClickOnCell = value;
			}
		}

		// property to determine if only single-clicks on cells will cause the grid to go
		// into edit mode.
		public bool OnlySingleClickOnCell
		{
			get
			{
				return this._onlySingleClickOnCell;
			}
			set
			{
				this._onlySingleClickOnCell = value;
			}
		}
		// property to determine if a grid cell click will cause the whole row to become
		// selected.
		public bool SelectEntireRowOnCellClick
		{
			get
			{
				return this._selectEntireRowOnCell;
			}
			set
			{
				this._selectEntireRowOnCell = value;
			}
		}
		// property to determine if using the up/down cursor keys will cause the grid to
		// bypass the cells and select and entire row at a time.
		public bool OnlySelectEntireRow
		{
			get
			{
				return this._onlySelectEntireRow;
			}
			set
			{
				this._onlySelectEntireRow = value;
			}
		}
		// property to allow or disallow column moving through dragging the column headers.		
		public bool AllowColumnMoving
		{
			get
			{
				return this._allowColumnMoving;
			}
			set
			{
				this._allowColumnMoving = value;
			}
		}
		// property to allow or disallow column resizing by dragging the column header borders.
		public bool AllowColumnResizing
		{
			get
			{
				return this._allowColumnResizing;
			}
			set
			{
				this._allowColumnResizing = value;
			}
		}
		// property to allow or disallow row moving through dragging the row headers.
		public bool AllowRowMoving
		{
			get
			{
				return this._allowRowMoving;
			}
			set
			{
				this._allowRowMoving = value;
			}
		}
		// property to allow or disallow deletion of rows through the DEL key.
		public bool AllowRowDelete
		{
			get
			{
				return this._allowRowDelete;
			}
			set
			{
				this._allowRowDelete = value;
			}
		}
		// property to allow or disallow resizing of the rows through dragging the row header borders.
		public bool AllowRowResizing
		{
			get
			{
				return this._allowRowResizing;
			}
			set
			{
				this._allowRowResizing = value;
			}
		}
		// property to allow the mouse scroller wheel to scroll through the records.
		public bool AllowMouseWheelScroll
		{
			get
			{
				return this._allowMouseWheelScroll;
			}
			set
			{
				this._allowMouseWheelScroll = value;
			}
		}
		// property to determine whether a mouse down event must occur before a row is taken to be moved or 
		// a column is to be sorted	
		public bool RequireMouseDownBeforeMouseUp
		{
			get
			{
				return this._requireMouseDownOnMouseUp;
			}
			set
			{
				this._requireMouseDownOnMouseUp = value;
			}
		}
		// property to set to true to catch processing of some command keys, in case that is
		// required.
		public bool CatchCmdKeys
		{
			get
			{
				return this._catchCmdKeys;
			}
			set
			{
				this._catchCmdKeys = value;
			}
		}

		// property to set to true to allow the slection of combo box items via the keyboard.
		public bool KeyboardComboBox
		{
			get
			{
				return this._keyboardComboBox;
			}
			set
			{
				this._keyboardComboBox = value;
			}
		}

		// property to allow overrriding the default context menu to a custom popup menu
		public ContextMenu IntelligentContextMenu
		{
			get
			{
				return this._intelligentMenu;
			}
			set
			{
				this._intelligentMenu = value;
			}
		}

		public bool RightMouseSelects
		{
			get
			{
				return this._rightMouseSelects;
			}
			set
			{
				this._rightMouseSelects = value;
			}
		}

		public bool OnlySelectOneRow
		{
			get
			{
				return this._onlySelectOneRow;
			}
			set
			{
				this._onlySelectOneRow = value;
			}
		}
		public bool IgnoreMiddleClick
		{
			get{return this._ignoreMiddleClick;}
			set{this._ignoreMiddleClick = value;}
		}
		public int HScrollPosition{get{return this.HorizScrollBar.Value;}set{this.GridHScrolled(this, new ScrollEventArgs(ScrollEventType.LargeIncrement, value));}}
		public int VScrollPosition{get{return this.VertScrollBar.Value;}set{this.GridVScrolled(this, new ScrollEventArgs(ScrollEventType.LargeIncrement, value));}}

		public bool IsScrollBarVisible{get{return this.VertScrollBar.Visible;}}

		public bool IsHScrollBarVisible{get{return this.HorizScrollBar.Visible;}}
		public int HScrollBarValue{get{return HorizScrollBar.Value;}}
		public bool ColumnResizeStarted{get{return this._columnResizeStarted;}}
		
		public int CannotMoveRowsBefore{get{return this._nCannotMoveBefore;}
			set{this._nCannotMoveBefore=value;}}
		#endregion Properties

		#region    Constructor, Destructor
		public TxDataGrid()
		{
			// clone of the standard grid with modifications to overcome the irritations in the 
			// behaviour of Microsoft's .NET standard grid.
			this.InitializeComponent();

			this._onlyDoubleClickOnCell = true;
			this._selectEntireRowOnCell = false;
			this._allowColumnResizing = false;
			this._allowRowResizing = false;
			this._allowColumnMoving = false;
			this._allowRowMoving = false;
			this._onlySelectEntireRow = false;
			this._allowMouseWheelScroll = true;

			this.BorderStyle=BorderStyle.None;
			this.FlatMode=true;
			this.BackgroundColor=Color.FromArgb(248,248,243);
			this.CaptionVisible=false;
			headerToolTip=new ToolTip();
			headerToolTip.InitialDelay=500;
			this.Scroll+=new EventHandler(this.TxDataGrid_Scroll);
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion  Constructor, Destructor

		// New Behaviours developed for the grid.
		#region Methods 
		/// <summary>
		/// Mono's grid raises Enter again each time focus passes from the grid to one of its own
		/// cell editors, in the middle of moving to another cell, and raises Leave before the cell
		/// being edited is committed. As in .NET, Enter is raised here only when focus comes from
		/// outside the grid, and Leave only when it goes outside, once that cell is committed.
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{
			if(!this._focusInside)
			{
				this._focusInside = true;
				base.OnEnter(e);
			}
		}

		protected override void OnLeave(EventArgs e)
		{
			IContainerControl container = this.GetContainerControl();
			if(container == null || (container.ActiveControl != this && !this.Contains(container.ActiveControl)))
			{
				DataGridTableStyle style = this.GetCurrentTableStyle();
				if(this.DataSource != null && style != null && this.CurrentCell.ColumnNumber < style.GridColumnStyles.Count)
				{
					this.EndEdit(style.GridColumnStyles[this.CurrentCell.ColumnNumber], this.CurrentRowIndex, false);
				}
				this._focusInside = false;
				base.OnLeave(e);
			}
		}

		/// <summary>
		/// Mono's CurrencyManager tells the grid of a changed item only while it edits that item
		/// itself, so a row changed by code (the total worked out when the row is left) kept its
		/// old text on screen; .NET's grid repaints on every item change.
		/// </summary>
		protected override void OnDataSourceChanged(EventArgs e)
		{
			base.OnDataSourceChanged(e);
			CurrencyManager source = this.DataSource == null || this.BindingContext == null ? null : this.BindingContext[this.DataSource, this.DataMember] as CurrencyManager;
			if(source != null)
			{
				source.ListChanged -= new ListChangedEventHandler(this.ListManager_ListChanged);
				source.ListChanged += new ListChangedEventHandler(this.ListManager_ListChanged);
			}
		}

		private void ListManager_ListChanged(object sender, ListChangedEventArgs e)
		{
			if(e.ListChangedType == ListChangedType.ItemChanged)
			{
				this.Invalidate();
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if(this._ignoreMiddleClick && e.Button == MouseButtons.Middle){
				base.OnMouseDown(e);
				return;
			}
			this._bMouseDown = true;
			if(this.TableStyles.Count == 0)
			{
				base.OnMouseDown(e);
				return;
			}
			System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);
			DataGrid.HitTestInfo ht = this.HitTest(point);

			// Withholding mouse down from the base grid over a resize border is what blocks
			// resizing when it is disallowed.
			if(this._allowColumnResizing || (ht.Type != DataGrid.HitTestType.ColumnResize))
			{
				if(this._allowRowResizing || (ht.Type != DataGrid.HitTestType.RowResize))
				{
					if(ht.Type == DataGrid.HitTestType.ColumnHeader)
					{
						// Header presses are only recorded, not passed on, so all header handling
						// is left to OnMouseUp.
						_selCol = ht.Column;
					}
					else
					{
						base.OnMouseDown(e);
					}
				}
			}
			if (ht.Type == DataGrid.HitTestType.ColumnResize)
			{
				this._columnResizeStarted = true;
			}
			if (this._allowColumnMoving && ht.Type == DataGrid.HitTestType.ColumnHeader)
			{
				this._columnDragStarted = true;
				this._columnDragInitialPosition = ht.Column;
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.SizeAll;
			}
			if (this._allowRowMoving && ht.Type == DataGrid.HitTestType.RowHeader)
			{
				this._rowDragStarted = true;
				this._rowDragInitialPosition = ht.Row;
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.SizeAll;
			}

			if(this._intelligentMenu != null)
			{
				if(e.Button == MouseButtons.Right)
				{
					if(ht.Type == DataGrid.HitTestType.Cell)
					{
						// The row whose index equals the table's row count is the grid's append
						// row, and it gets no menu. This path casts DataSource to DataView, so the
						// custom menu needs a DataView source.
						if(((DataView) this.DataSource).Table.Rows.Count != ht.Row) 
						{
							// Right-clicking inside an existing selection keeps that selection for
							// the menu.
							if(!(this.IsSelected(ht.Row)))
							{
								this.ResetSelection();
							}
							this.CurrentCell = new DataGridCell(ht.Row, ht.Column);
							if(this.SelectEntireRowOnCellClick)
							{
								this.Select(ht.Row);
							}
							try
							{
								this._contextMenuLaunched=true;
								this._intelligentMenu.Show(this, point);
							}
							catch (Exception ex)
							{
								TxMessageDialog.Show(ex.ToString());
							}
						}
					}
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if(this._ignoreMiddleClick && e.Button == MouseButtons.Middle){
				base.OnMouseMove(e);
				return;
			}
			if(this.TableStyles.Count == 0)
			{
				base.OnMouseMove(e);
				return;
			}

			System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);
			DataGrid.HitTestInfo ht = this.HitTest(point);
			// Holds the row under the pointer after each move, or -1 when the pointer is not over
			// a row.
			this.nCurrentRow=ht.Row;

			if(this.AllowColumnResizing)
			{
				if(ht.Type == DataGrid.HitTestType.ColumnHeader)
				{ 
					// The tooltip text is reset only when the pointer moves to another header or
					// the tip was hidden, so it is not rebuilt on every move within one header.
					// Header tooltips appear only when AllowColumnResizing is set.
					if(this._nHitCol!=ht.Column || !headerToolTip.Active)
					{
						headerToolTip.Active=false;
						headerToolTip.SetToolTip(this,this.GetCurrentTableStyle().GridColumnStyles[ht.Column].HeaderText);
						headerToolTip.Active=true;
					}
				}
				else
				{
					headerToolTip.Active=false;
				}
				this._nHitCol=ht.Column;
			}

			// Returning here keeps the base grid from seeing moves over a resize border when
			// resizing is disallowed.
			if(!this._allowColumnResizing)
			{
				if(ht.Type == DataGrid.HitTestType.ColumnResize)
				{
					return;
				}
			}
		
			if(!this._allowRowResizing)
			{
				if(ht.Type == DataGrid.HitTestType.RowResize)
				{
					return;
				}
			}
			if(this._allowColumnMoving)
			{
				// During a drag, the cursor shows the direction relative to the starting position,
				// and the base grid is not given the move.
				if(this._columnDragStarted)
				{									
					this._columnDragFinalPosition = ht.Column;
					if(this._columnDragFinalPosition == -1)
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.No;
						return;
					}
				
					if(this._columnDragFinalPosition < this._columnDragInitialPosition)
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.PanWest;
						return;
					}
         
					if(this._columnDragFinalPosition > this._columnDragInitialPosition)
					{	
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.PanEast;
						return;
					}
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.SizeAll;
					return;
				}
			}

			if(this._allowRowMoving)
			{
				if(this._rowDragStarted)
				{
					this._rowDragFinalPosition = ht.Row;
					if(this._rowDragFinalPosition == -1)
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.No;
						return;
					}

					if(this._rowDragFinalPosition < this._rowDragInitialPosition)
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.PanNorth;
						return;
					}
         
					if(this._rowDragFinalPosition > this._rowDragInitialPosition)
					{	
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.PanSouth;
						return;
					}
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.SizeAll;
					return;
				}
			}
			base.OnMouseMove(e);
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			// A failure while painting the background is swallowed, and the area is left as it is.
			try{base.OnPaintBackground(pevent);}
			catch {}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if(this._ignoreMiddleClick && e.Button == MouseButtons.Middle){
				base.OnMouseUp(e);
				return;
			}
			if(this.TableStyles.Count == 0)
			{
				base.OnMouseUp(e);
				this._bMouseDown = false;
				return;
			}

			// With RequireMouseDownBeforeMouseUp set, a release without a matching press in this
			// grid only resets the flags below.
			if(!this._requireMouseDownOnMouseUp || (this._bMouseDown))
			{
				System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);
				DataGrid.HitTestInfo ht = this.HitTest(point);

				int j;
				// The loop index j is the table style whose column styles are used below. The loop
				// stops at the first style with too few columns for the hit column.
				for (j=0; j<this.TableStyles.Count; j++)
				{
					if (ht.Column >= this.TableStyles[j].GridColumnStyles.Count)
					{
						break;
					}
					if(this._allowRowMoving && this._rowDragStarted)
					{
						this._rowDragFinalPosition = ht.Row;
						if(this._rowDragFinalPosition!= this._rowDragInitialPosition)
						{
							// A drop outside any row reports -1 and leaves the rows unchanged.
							if(this._rowDragFinalPosition>-1) //If droping in out of range of rows
							{
								try
								{
									//If Row Attemp to move data into area cannot be moved
									if(this._nCannotMoveBefore>this._rowDragFinalPosition)
									{
										this._rowDragFinalPosition=this._nCannotMoveBefore;
									}
									
									//If dragging the row down and final position is greater
									//number of rows the set final row to last row
									if(this.DataSource.GetType()==typeof(System.Data.DataView))
									{
										// A drop below the last row of the view is pulled back to
										// that last row.
										if(this._rowDragFinalPosition >= ((DataView)this.DataSource).Count)
										{
											this._rowDragFinalPosition = ((DataView)this.DataSource).Count - 1;
										}
									}
									//move row in data set to reflect move on the screen
									MoveRowFromTo(_rowDragInitialPosition,_rowDragFinalPosition);
									//Raise an event on a row having been moved
									if(this.OnMoveRow!=null)
									{
										OnMoveRowEventArgs eo=new OnMoveRowEventArgs(_rowDragInitialPosition,_rowDragFinalPosition);
										this.OnMoveRow(this,eo);
									}
								}
								catch
								{
									// Any failure while moving is reported to the user, and the
									// current cell goes back to the dragged row at column 1.
									TxMessageDialog.Show("Row cannot be moved.");
									this.UnSelect(this._rowDragFinalPosition);
									this.UnSelect(this._rowDragInitialPosition);
									this.CurrentCell = new DataGridCell(this._rowDragInitialPosition,1);
								}
							}
						}
						this._rowDragStarted=false;
					}
					else if(ht.Type == DataGrid.HitTestType.ColumnHeader && !this._columnResizeStarted && this.AllowSorting
						&& this.CurrentRowIndex>=0) //Must have data selected in the grid to perform column sort
					{
						// Header releases reach the base grid only here, after the current row has
						// been found in the view and reselected. Mouse down never passes header
						// presses to the base grid.
						if(ht.Column ==_selCol)
						{
							if(this.DataSource.GetType()==typeof(System.Data.DataView))
							{
								_currentDataView=(DataView)this.DataSource;
								DataRow lastKnownRow=_currentDataView[this.CurrentRowIndex].Row;
								for(int x=0;x<_currentDataView.Count;x++)
								{
									DataRow searchRow=_currentDataView[x].Row;
									if(searchRow==lastKnownRow)
									{
										this.CurrentRowIndex=x;
										this.Select(x);
										base.OnMouseUp(e);
										break;
									}
								}
							}
						}
					}
					else
					{
						base.OnMouseUp(e);
					}
					if (this._selectEntireRowOnCell)
					{
						if(ht.Type == DataGrid.HitTestType.Cell)
						{
							// After a right-click menu has been shown, this release must not
							// reselect the row. The flag is cleared at the end of this method.
							if(this._contextMenuLaunched==false)
							{
								this.CurrentCell = new DataGridCell(ht.Row, ht.Column);
								this.Select(ht.Row);
							}
						}
					}

					if(this._allowColumnMoving)
					{
						if(this._columnDragStarted)
						{
							this._columnDragFinalPosition = ht.Column;
							// The horizontal offset is captured before the columns are rebuilt and
							// written back afterwards, so the view keeps its place.
							int preMoveHPos=this.HScrollPosition;
							if(this._columnDragFinalPosition!= this._columnDragInitialPosition)
							{
								if(this._columnDragFinalPosition>-1)
								{
									MoveColumn(this, this.TableStyles[j].MappingName, this._columnDragInitialPosition, this._columnDragFinalPosition); 
									this.HScrollPosition=preMoveHPos;
								}
							}
						}
					}

					if(this._onlySelectOneRow)
					{
						if(ht.Type == DataGrid.HitTestType.RowHeader)
						{
							// Clears the other row selections before selecting the row of the
							// clicked header.
							for(int i=0;i<((DataView) this.DataSource).Count-1;i++)
							{
								this.UnSelect(i);
							}

							this.Select(ht.Row);
						}

					}

					// we need to check for clicking on the checkbox in a specific column
					if(ht.Type == DataGrid.HitTestType.Cell)
					{
						if(this.TableStyles[j].GridColumnStyles[ht.Column].GetType() == typeof(BoolColumn))
						{
							BoolColumn bc = (BoolColumn) this.TableStyles[j].GridColumnStyles[ht.Column];
							if(bc.SingleClickCheckBoxChange)
							{
								// The column's CellFormatHandler can mark the cell read-only
								// through UnEditable, and only then is the click ignored.
								bool unEditable=false;
								CellFormatEventArgs cfe = new CellFormatEventArgs(ht.Row, ht.Column, unEditable);
								if(bc.CellFormatHandler != null)
								{
									bc.CellFormatHandler(bc, cfe);
									unEditable = cfe.UnEditable;
								}
								if(!unEditable)
								{
									try
									{
										bool newBool;
										// An empty cell becomes true on the first click, and other
										// values are flipped. Failures while reading or writing
										// are ignored and leave the cell as it was.
										if(base[ht.Row,ht.Column].GetType() == typeof(DBNull))
										{
											newBool = true;
											base[ht.Row,ht.Column] = newBool;
										}
										else
										{
											
												newBool = !((bool) base[ht.Row,ht.Column]);
												base[ht.Row,ht.Column] = newBool;
											
										}
									}
									catch
									{
									}
								}
							}
						}
					}
				}

				// Sorting happens only under these conditions: the header released over is the one
				// pressed at mouse down, no column resize took place, and a current row exists.
				// The view used is the one stored in _currentDataView by the header branch in the
				// loop above.
				bool bAllowedSorting=true;
				if(ht.Type == DataGrid.HitTestType.ColumnHeader)
				{
					if (!this._columnResizeStarted)
					{
						if(this.AllowSorting)
						{
							if(this.CurrentRowIndex>=0) //Must have data selected in the grid to perform column sort
							{
								if(ht.Column ==_selCol)
								{
									if(this.DataSource.GetType()==typeof(System.Data.DataView))
									{
										// A handler can set Handled to stop the built-in sort.
										// OnAfterSortRows is raised only when the built-in sort
										// ran.
										if(this.OnSortRows!=null)
										{
											OnSortRowsEventArgs eo=new OnSortRowsEventArgs(this.GetCurrentTableStyle().GridColumnStyles[this._selCol].MappingName,false);
											this.OnSortRows(this,eo);
											bAllowedSorting=!eo.Handled;
										}
										/////Sorting start
										if(bAllowedSorting)
										{
											// Toggles the sort. A sort that already names this
											// column and is not descending becomes descending, and
											// anything else becomes ascending on this column.
											// "[Name]" becomes "[Name] DESC", while "[Name] DESC"
											// or "[Other]" becomes "[Name]". The brackets let
											// column names contain spaces.
											if(this._currentDataView.Sort.IndexOf(this.GetCurrentTableStyle().GridColumnStyles[this._selCol].MappingName)>=0 
												&& this._currentDataView.Sort.IndexOf(" DESC") < 0)
											{
												this._currentDataView.Sort="["+this.GetCurrentTableStyle().GridColumnStyles[this._selCol].MappingName+"] DESC";
											}
											else
											{
												this._currentDataView.Sort="["+this.GetCurrentTableStyle().GridColumnStyles[this._selCol].MappingName+"]";
											}
											if(this.OnAfterSortRows!=null)
											{
												OnSortRowsEventArgs eoq=new OnSortRowsEventArgs(this.GetCurrentTableStyle().GridColumnStyles[this._selCol].MappingName,false);
												this.OnAfterSortRows(this,eoq);
											}
										}
										////Sorting end
									}
								}
							}
						}
					}
				}
			}
			// These flags are reset on every release, whichever branch ran.
			this._columnDragStarted=false;
			this._columnResizeStarted=false;
			this._bMouseDown = false;
			this._contextMenuLaunched=false;
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if(this._allowMouseWheelScroll && this.DataSource != null)
			{
				// Occored two extreme cases i.e. either scrolling up while being on first record or scrolling
				// down while being on the last record. We don't want to loop around the dataset,
				// so we implement the two conditions specifically
				if(this.BindingContext[this.DataSource,this.DataMember].Position <= 0 && e.Delta > 0) 
				{
					this.BindingContext[this.DataSource,this.DataMember].Position = 0;
					return;
				}
				else if(this.BindingContext[this.DataSource,this.DataMember].Position >= this.GetNumberOfRecords()-1 && e.Delta < 0)
				{
					this.BindingContext[this.DataSource,this.DataMember].Position = this.GetNumberOfRecords()-1;
					return;
				}
				else
				{
					this.UnSelect(this.CurrentRowIndex);
					// A wheel notch is 120 units, so each notch moves one record: a delta of 240
					// moves two records up, and -120 moves one down. At the first or last record
					// the position is pinned instead of wrapping.
					this.BindingContext[this.DataSource,this.DataMember].Position = this.BindingContext[this.DataSource,this.DataMember].Position - (e.Delta / 120);
				}
			}
			else
			{
				base.OnMouseWheel(e);
			}
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			System.Drawing.Point pt = this.PointToClient(System.Windows.Forms.Cursor.Position);
			DataGrid.HitTestInfo ht = this.HitTest(pt);
			if(this._onlyDoubleClickOnCell)
			{
				if(ht.Type != DataGrid.HitTestType.Cell)
				{
					return;
				}
			}
			base.OnDoubleClick (e);
		}

		protected override void OnClick(EventArgs e)
		{
			System.Drawing.Point pt = this.PointToClient(System.Windows.Forms.Cursor.Position);
			DataGrid.HitTestInfo ht = this.HitTest(pt);
			if(this._onlySingleClickOnCell)
			{
				if(ht.Type != DataGrid.HitTestType.Cell)
				{
					return;
				}
			}
			base.OnClick (e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if(this._onlySelectEntireRow && !this._keyboardComboBox)
			{
				char key = e.KeyChar;
				if(key.GetTypeCode() == Keys.Up.GetTypeCode())
				{
					this.UnSelect(this.CurrentRowIndex);
					if(this.CurrentRowIndex > 0)
					{
						this.CurrentRowIndex = this.CurrentRowIndex - 1;
					}
					this.Select(this.CurrentRowIndex);
				}

				if(e.KeyChar.GetTypeCode() == Keys.Down.GetTypeCode())
				{
					this.UnSelect(this.CurrentRowIndex);
					if(this.CurrentRowIndex < this.GetNumberOfRecords() - 1)
					{
						this.CurrentRowIndex = this.CurrentRowIndex + 1;
					}
					this.Select(this.CurrentRowIndex);
				}
				base.OnKeyPress(e);
			}
			else
			{
				base.OnKeyPress(e);
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// F5 raises OnF5 but is not consumed, so the later checks and the base grid still see
			// it.
			if(keyData == Keys.F5)
			{
				if(this.OnF5 != null)
				{
					this.OnF5(this);
				}
			}
			if(this._onlySelectEntireRow && !this._keyboardComboBox && this.CurrentRowIndex >= 0
				&& (keyData == Keys.Up || keyData == Keys.Down))
			{
				this.UnSelect(this.CurrentRowIndex);
				if(keyData == Keys.Up && this.CurrentRowIndex > 0)
				{
					this.CurrentRowIndex = this.CurrentRowIndex - 1;
				}
				else if(keyData == Keys.Down && this.CurrentRowIndex < this.GetNumberOfRecords() - 1)
				{
					this.CurrentRowIndex = this.CurrentRowIndex + 1;
				}
				this.Select(this.CurrentRowIndex);
				return true;
			}
			if(this.AllowColumnResizing)
			{
				// Keys are compared by their enum text, key first and modifiers after, so this
				// matches Ctrl+Shift+A.
				if(keyData.ToString().Trim().Equals("A, Shift, Control"))
				{
					this.AutoSizeColumns();
					return true;
				}
			}
			if(this._allowRowDelete)
			{
				if(keyData == Keys.Delete)
				{
					if(this.Focused)
					{
						if(this.CurrentRowIndex>=0)
						{
							if(this.DataSource.GetType()==typeof(System.Data.DataView))
							{
								if(((DataView) this.DataSource).AllowDelete)
								{
									// The key is consumed only when a delete handler is attached.
									// The handler receives the current row index and does the
									// deleting itself. Without a handler, the key goes on to the
									// base grid.
									if(this.OnDeleteRow!=null)
									{
										OnDeleteRowEventArgs eo=new OnDeleteRowEventArgs(this.CurrentRowIndex);
										this.OnDeleteRow(this,eo);
										return true;
									}
								}
							}
							else if(this.DataSource.GetType()==typeof(System.Data.DataTable))
							{
								if(((DataTable) this.DataSource).DefaultView.AllowDelete)
								{
									if(this.OnDeleteRow!=null)
									{
										OnDeleteRowEventArgs eo=new OnDeleteRowEventArgs(this.CurrentRowIndex);
										this.OnDeleteRow(this,eo);
										return true;
									}
								}
							}
						}
					}
				}
			}

			if(this._keyboardComboBox)
			{
				for(int y=0;y<this.TableStyles.Count;y++)
				{
					if(this.TableStyles[y].GridColumnStyles[this.CurrentCell.ColumnNumber] is ComboBoxColumn)
					{
						// Space opens the drop-down of the current combo column instead of
						// reaching the grid.
						if(keyData == Keys.Space)
						{
							((ComboBoxColumn) this.TableStyles[y].GridColumnStyles[this.CurrentCell.ColumnNumber]).ColumnComboBox.DroppedDown = true;
							return true;
						}
						else if (keyData == Keys.Up || keyData == Keys.Down)
						{
							// With the list open, Up and Down move the selection within it,
							// stopping at the first and last item. With the list closed, they go
							// to the grid.
							if(((ComboBoxColumn) this.TableStyles[y].GridColumnStyles[this.CurrentCell.ColumnNumber]).ColumnComboBox.DroppedDown)
							{
								int initialIndex = ((ComboBoxColumn) this.TableStyles[y].GridColumnStyles[this.CurrentCell.ColumnNumber]).ColumnComboBox.SelectedIndex;
								int numberRecords = 0;
								// The item count is taken from a DataTable source, then a DataView
								// source, then the Items list.
								if(((ComboBoxColumn) this.TableStyles[y].GridColumnStyles[this.CurrentCell.ColumnNumber]).ColumnComboBox.DataSource is DataTable)
								{
									numberRecords = ((DataTable) ((ComboBoxColumn) this.TableStyles[y].GridColumnStyles[this.CurrentCell.ColumnNumber]).ColumnComboBox.DataSource).Rows.Count;
								}
								else if(((ComboBoxColumn) this.TableStyles[y].GridColumnStyles[this.CurrentCell.ColumnNumber]).ColumnComboBox.DataSource is DataView)
								{
									numberRecords = ((DataView) ((ComboBoxColumn) this.TableStyles[y].GridColumnStyles[this.CurrentCell.ColumnNumber]).ColumnComboBox.DataSource).Count;
								}
								else
								{
									numberRecords = ((ComboBoxColumn) this.TableStyles[y].GridColumnStyles[this.CurrentCell.ColumnNumber]).ColumnComboBox.Items.Count;
								}
								if(keyData == Keys.Up)
								{
									if(initialIndex >= 1)
									{
										((ComboBoxColumn) this.TableStyles[y].GridColumnStyles[this.CurrentCell.ColumnNumber]).ColumnComboBox.SelectedIndex--;
									}
								}
								else if(keyData == Keys.Down)
								{
									if(initialIndex < numberRecords - 1)
									{
										((ComboBoxColumn) this.TableStyles[y].GridColumnStyles[this.CurrentCell.ColumnNumber]).ColumnComboBox.SelectedIndex++;
									}
								}
								return true;
							}
						}
						else if(keyData == Keys.Tab || keyData == Keys.Right || keyData == Keys.Left)
						{
							// Leaving an open list with Tab, Left or Right first marks the cell as
							// being edited and writes the combo text into the column. The key then
							// carries on to the grid.
							if(((ComboBoxColumn) this.TableStyles[y].GridColumnStyles[this.CurrentCell.ColumnNumber]).ColumnComboBox.DroppedDown)
							{
								string lastValue = ((ComboBoxColumn) this.TableStyles[y].GridColumnStyles[this.CurrentCell.ColumnNumber]).ColumnComboBox.Text;
								this.ColumnStartedEditing(((ComboBoxColumn) this.TableStyles[y].GridColumnStyles[this.CurrentCell.ColumnNumber]).ColumnComboBox);
								((ComboBoxColumn) this.TableStyles[y].GridColumnStyles[this.CurrentCell.ColumnNumber]).DirectAssignValue(lastValue);
							}
						}
					}
				}
			}

			// These keys are consumed before the base grid sees them. This stops Shift-extended
			// selection, Ctrl+A, Shift+Space, and Space in combo columns.
			if(this._catchCmdKeys)
			{
				if(keyData.ToString().Trim().Equals("Down, Shift") || keyData.ToString().Trim().Equals("Up, Shift")
					|| keyData.ToString().Trim().Equals("Prior, Shift") || keyData.ToString().Trim().Equals("Next, Shift"))
				{
					return true;
				}
				if((keyData == Keys.Control) || (keyData == Keys.Shift))
				{
					return true;
				}
				if((msg.Msg == 256) && keyData.ToString().Trim().Equals("A, Control"))
				{
					return true;
				}
				if(keyData.ToString().Trim().Equals("Space, Shift"))
				{
					return true;
				}
				if(this.GetCurrentTableStyle() != null && this.GetCurrentTableStyle().GridColumnStyles[this.CurrentCell.ColumnNumber].GetType().Name.IndexOf("ComboBox") >= 0)
				{
					if(keyData == Keys.Space)
					{
						return true;
					}
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			try
			{
				base.OnPaint(pe);	
			}
			catch
			{
				//required to eliminate occuring error messages
			}
		}

		// MoveColumn moves a column of the given table style from one position to another.
		public void MoveColumn(DataGrid _dataGrid, string _mappingName, int fromCol, int toCol)
		{
			if(fromCol == toCol)
			{
				return;
			}
			DataGridTableStyle ts = _dataGrid.TableStyles[_mappingName];
			DataGridColumnStyle[] colArray = new DataGridColumnStyle[ts.GridColumnStyles.Count];
			ts.GridColumnStyles.CopyTo(colArray, 0);
			// The collection is emptied and rebuilt from the copy, and the column style objects
			// themselves are reused.
			ts.GridColumnStyles.Clear();
			for(int i = 0; i < colArray.Length; i++)
			{
				// The order of the three checks places the dragged column after column i when
				// moving right and before it when moving left. With A,B,C,D, moving 1 to 3 gives
				// A,C,D,B, and moving 3 to 1 gives A,D,B,C.
				if(i != fromCol && fromCol < toCol)
				{
					ts.GridColumnStyles.Add(colArray[i]);
				}
				if(i == toCol)
				{
					ts.GridColumnStyles.Add(colArray[fromCol]);
				}
				if(i != fromCol && fromCol > toCol)
				{
					ts.GridColumnStyles.Add(colArray[i]);
				}
			}
		}

		/// <summary>
		/// Copies values by column position, so both rows need at least numCols columns in the same
		/// order.
		/// </summary>
		private void SetRow(DataRow fromRow, DataRow toRow, int numCols)
		{
			for(int i=0;i<numCols;i++)
			{
				toRow[i] = fromRow[i];
			}
		}

		// MoveRowFromTo moves one row in the grid to another position. This function is called
		// from the OnMouseUp method.
		public void MoveRowFromTo(int fromRow, int toRow)
		{
			if(fromRow == toRow)
			{
				return;
			}

			this._currentDataView = (DataView) this.DataSource;
			this._dataTable = this._currentDataView.Table;
			// Positions from a sorted view are turned into table positions before the sort is cleared.
			if(this._currentDataView.Sort != null && this._currentDataView.Sort.Length > 0 && toRow >= 0)
			{
				fromRow = this._dataTable.Rows.IndexOf(this._currentDataView[fromRow].Row);
				toRow = this._dataTable.Rows.IndexOf(this._currentDataView[toRow].Row);
			}
			// Clearing the sort makes view positions line up with table row positions, which the
			// index-based copying below depends on. The grid stays unsorted after a move.
			this._currentDataView.Sort = null;
			if(toRow < 0)
			{
				return;
			}
			int numOfRecords = _dataTable.Rows.Count;
			// A deleted target is only stepped past when it is the first or last row. The search
			// walks inward and gives up with no change if it runs out of rows.
			if(_dataTable.Rows[toRow].RowState == DataRowState.Deleted)
			{
				if(toRow == 0)
				{						
					while(_dataTable.Rows[toRow].RowState == DataRowState.Deleted)
					{
						toRow = toRow + 1;
						if(toRow > _dataTable.Rows.Count - 1)
						{
							return;
						}
					}
				}
				else if(toRow == this._dataTable.Rows.Count-1)
				{
					while(_dataTable.Rows[toRow].RowState == DataRowState.Deleted)
					{
						toRow = toRow - 1;
						if(toRow < 0)
						{
							return;
						}
					}
				}
			}

			// Rows are moved by copying values, not by moving DataRow objects. The target's values
			// are saved in a spare row, and the dragged values overwrite the target. The rows in
			// between shift one place, and the saved values land next to the target. With rows
			// A,B,C,D, moving 1 to 3 gives A,C,D,B, and moving 3 to 1 gives A,D,B,C.
			DataRow templateRow = this._dataTable.NewRow();
			SetRow(this._dataTable.Rows[toRow], templateRow, this._dataTable.Columns.Count);
			SetRow(this._dataTable.Rows[fromRow], this._dataTable.Rows[toRow], this._dataTable.Columns.Count);
			if(fromRow > toRow)
			{
				for(int i = fromRow; (i > toRow + 1); i--)
				{
					SetRow(this._dataTable.Rows[i-1], this._dataTable.Rows[i], this._dataTable.Columns.Count);
				}
				SetRow(templateRow, this._dataTable.Rows[toRow+1], this._dataTable.Columns.Count);
			}
			else
			{			
				for(int i = fromRow; (i < toRow); i++)
				{
					SetRow(this._dataTable.Rows[i+1], this._dataTable.Rows[i], this._dataTable.Columns.Count);
				}
				SetRow(templateRow, this._dataTable.Rows[toRow-1], this._dataTable.Columns.Count);
			}
			// Commits the copied values so they do not stay as pending edits. Only the rows the move
			// wrote are committed; pending changes elsewhere in the table are kept.
			for(int i = Math.Min(fromRow, toRow); i <= Math.Max(fromRow, toRow); i++)
			{
				this._dataTable.Rows[i].AcceptChanges();
			}
		}
		public void AutoSizeColumns()
		{
			if(this.DataSource == null)
			{
				//attempt to autosize columns with nothing to turn
				return;
			}
			// DataSource is cast to DataView, so this needs a DataView source. A null source
			// returns with nothing changed.
			int rows = ((DataView) this.DataSource).Table.Rows.Count;
			GridColumnStylesCollection columns;
			System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(this.Handle);
			int columnCounter = 0;
		
			foreach(DataGridTableStyle dgts in this.TableStyles)
			{	
				columns = dgts.GridColumnStyles;
				foreach(DataGridColumnStyle column in columns)
				{
					if(column.HeaderText.Length > 0)
					{
						float maxWidth = 0;
						System.Drawing.StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
						try
						{
							for(int reads = 0; reads < rows; reads++)
							{
								System.Drawing.SizeF ss = g.MeasureString(this[reads, columnCounter].ToString().Trim(),
									this.Font, 500, sf);
								if(ss.Width > maxWidth)
								{
									maxWidth = ss.Width;
								}
							}
						}
						catch {}
						System.Drawing.SizeF hs = g.MeasureString(column.HeaderText.Trim(), this.Font, 500, sf);
						if(hs.Width < maxWidth)
						{
							// The width is the wider of the longest cell text plus 15 and the
							// header text plus 12, with text measured at a 500-pixel layout width.
							// A longest cell of 120 pixels against a 60-pixel header gives 135.
							column.Width = (int) maxWidth + 15;
						}
						else
						{
							column.Width = (int) hs.Width + 12;
						}
					}
					else
					{
						// Columns with empty header text are hidden by giving them zero width.
						column.Width = 0;
					}
					columnCounter++;
				}
			}
			g.Dispose();
		}
		
		// a function to locate a specific number record in a grid.
		public int GetNumberOfRecords()
		{
			return this.BindingContext[this.DataSource, this.DataMember].Count;
		}

		public void PecentageSizeColumns(int[] arraySizes)
		{
			this.PercentageSizeColumns(0, arraySizes, false);
		}
		public void PercentageSizeColumns(params int[] arraySizes)
		{
			this.PercentageSizeColumns(0, arraySizes, false);
		}
		public void PercentageSizeColumns(int tableStyleNum, int[] arraySizes, bool rowHeadersVisible)
		{
			// this function resizes the columns of the specified table style to a percentage value
			// introduced by the class user. Take off between 3 and 20 pixels off due to the
			// widths of the scrollbar and a border.
			if(arraySizes.Length == this.TableStyles[tableStyleNum].GridColumnStyles.Count)
			{
				int totalSize = 0;
				int gridWidth = this.Width;
				if(rowHeadersVisible)
				{
					gridWidth = gridWidth - this.VertScrollBar.Width - this.TableStyles[tableStyleNum].RowHeaderWidth;
				}
				else
				{
					gridWidth = gridWidth - this.VertScrollBar.Width;
				}

				for(int i=0; i<arraySizes.Length - 1; i++)
				{
					// Each column except the last gets its percentage of the usable width minus 2,
					// using integer division. The last column takes what remains, so its own
					// percentage is not used. A width of 600 with a 17-pixel scrollbar and no row
					// headers gives 583. Then {30,30,40} gives 172, 172 and 239, or 237 when the
					// vertical scrollbar is shown.
					this.TableStyles[tableStyleNum].GridColumnStyles[i].Width = (arraySizes[i] * gridWidth) / 100 - 2;
					totalSize = totalSize + this.TableStyles[tableStyleNum].GridColumnStyles[i].Width;
				}

				if(!this.IsScrollBarVisible)
				{
					this.TableStyles[tableStyleNum].GridColumnStyles[arraySizes.Length - 1].Width = gridWidth - totalSize;
				}
				else
				{
					this.TableStyles[tableStyleNum].GridColumnStyles[arraySizes.Length - 1].Width = gridWidth - totalSize - 2;
				}
			}
			else
			{
				TxMessageDialog.Show("The array sizes length does not equal the number of columns in the table style.");
			}
		}

		public void ResetToDefaults()
		{
			this.DataSource = null;
			this.DataMember = null;
			this.DataBindings.Clear();
			this._allowColumnMoving = true;
			this._allowColumnResizing = false;
			this._allowMouseWheelScroll = true;
			this._allowRowMoving = false;
			this._allowRowResizing = false;
			this._onlyDoubleClickOnCell = true;
			this._onlySelectEntireRow = false;
			this._selectEntireRowOnCell = false;
			this.TableStyles.Clear();
		}

		public void ScrollToRow(int nRow)
		{
			this.GridVScrolled(this, new ScrollEventArgs(ScrollEventType.LargeIncrement, nRow));
		}

		private DataGridTableStyle GetCurrentTableStyle()
		{
			// quick referencing when there is only one table style
			if(TableStyles.Count == 1)
				return TableStyles[0];

			for(int i=0; i<TableStyles.Count; i++)
			{
				if(this.DataSource is DataTable)
				{
					if(this.TableStyles[i].MappingName == ((DataTable)this.DataSource).TableName)
					{
						return this.TableStyles[i];
					}
				}
				else if(this.DataSource is DataView)
				{
					if(this.TableStyles[i].MappingName.ToUpper().Trim() == ((DataView) this.DataSource).Table.TableName.ToUpper().Trim())
					{
						return this.TableStyles[i];
					}
				}
			}
			return null;
		}
		#endregion Methods

		#region Properties
		[Editor(typeof(TxDataGrid.TableStylesCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public new GridTableStylesCollection TableStyles
		{
			get{return base.TableStyles;}
		}
		#endregion Properties

		#region Methods
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.MouseLeave+=new EventHandler(this.TxDataGrid_MouseLeave);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

		private void TxDataGrid_MouseLeave(object sender, EventArgs e)
		{
			// Clearing the flag means a later release counts as having no press when
			// RequireMouseDownBeforeMouseUp is set.
			this._bMouseDown=false;
		}

		public void TxDataGrid_Scroll(object sender, EventArgs e)
		{
			// Takes focus on every scroll so that following key presses go to the grid.
			this.Focus();
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{	
			// Handle CTRL+C
			if(((keyData & Keys.KeyCode) == Keys.C) && ((keyData & Keys.Control) != 0) && ((keyData & Keys.Alt) == 0))
			{
				if(this.ListManager != null)
				{
					// check to see if row headers are visible and the last visible row lies beyond the data
					if(this.RowHeadersVisible && this.VisibleRowCount -1 >= 0 && this.VisibleRowCount > this.ListManager.Count && this.IsSelected(this.VisibleRowCount - 1))
					{
						// last row visible is the row to skip
						this.UnSelect(this.VisibleRowCount - 1);
					}
				}		
			}

			return base.ProcessDialogKey (keyData);
		}
		#endregion Methods

		private int getCorrectHPosition(DataGrid _dataGrid, string _mappingName, int finalCol)
		{
			DataGridTableStyle ts = _dataGrid.TableStyles[_mappingName];
			DataGridColumnStyle[] colArray = new DataGridColumnStyle[ts.GridColumnStyles.Count];
			ts.GridColumnStyles.CopyTo(colArray, 0);
			int newPosition = 0;
			for(int i = 0; i < finalCol; i++)
			{
				// Returns the pixel offset of finalCol's left edge. Widths 100, 80 and 60 with
				// finalCol 2 give 180.
				newPosition = newPosition + colArray[i].Width;
			}
			return newPosition;
		}
		public void SendScroll(bool bUp)
		{
			System.IntPtr hWnd=this.Handle;
			WMessage.PostMessage(hWnd.ToInt32(), 0x115, bUp ? 0 : 1, VertScrollBar.Handle.ToInt32());
		}

		private class TableStylesCollectionEditor : System.ComponentModel.Design.CollectionEditor 
		{
			public TableStylesCollectionEditor(Type type) : base(type)
			{
			}
			protected override Type[] CreateNewItemTypes()
			{
				return new Type[]{typeof(TableStylesCollection)};
			}
		}
	}
}
