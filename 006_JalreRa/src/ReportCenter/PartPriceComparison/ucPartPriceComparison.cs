/*
 * Lets the user choose between all parts and a hand-picked list of parts for a part price
 * comparison report. In select mode, a two-column grid bound to an in-memory "Parts" table
 * collects part numbers, typed in or filled from the search dialog. Each number is checked against
 * a PT01 lookup view, which also supplies its description. The search and grid handlers share
 * _lastRow, which is both the row the next search result lands in and the row checked when the
 * current cell moves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using JalreRa.SearchDialog;
using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.PartPriceComparison
{
	/// <summary>
	/// Summary description for ucPartPriceComparison.
	/// </summary>
	public class ucPartPriceComparison : ucBase
	{
        #region Private Member Variables
		
		#endregion
        #region Public Member Variables
        public System.Data.DataView _dv;
        /// <summary>
        /// Every PT01 row; the sort is set here because DataView.Find searches on the sort key.
        /// </summary>
        private System.Data.DataView _dvPT01;
        #endregion
        #region Controls
        private System.Windows.Forms.GroupBox gCustomerSelection;

        private TxInterface.TableStylesCollection tscSelectParts;
        private TxInterface.TextBoxColumn colPNumber;
        public TxInterface.TxDataGrid dgSelectParts;
		#endregion


        private int _lastCol;
        /// <summary>
        /// Index in _dv of the row the next search fills; a value past the last row means a new row
        /// is appended.
        /// </summary>
        private int _lastRow;
        #region Designer Code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public ucPartPriceComparison( System.Windows.Forms.Panel parent )
        {
            _dvPT01 = _m_dbCompany.GetDataView("SELECT * FROM PT01", "PT01");
            _dvPT01.Sort = "PT01_NUMBER";

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            this.Parent = parent;
            this.SetBounds( 0,
                   0,
                   parent.Size.Width,
                   parent.Size.Height );

            InitializeGrid();

            // Starts in All Parts mode to match radAllParts being checked by default: the grid is
            // hidden and Search is disabled.
            radAllParts_Click( null, null );

            _lastCol = 0;
            _lastRow = 0;
        }
		#endregion

		
		#region Event Handlers
        /// <summary>
        /// Sends a search command message to this control, then reads the part left in
        /// frmSearchDlg.SearchResultPart. Example: with 2 rows and _lastRow 2, a row is appended at
        /// index 2 and filled, and _lastRow becomes 3, so each search adds a row after the last.
        /// </summary>
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            frmSearchDlg.DoSearch = true;
            frmSearchDlg.SearchString = "";
            frmSearchDlg.ReturnTypePart = SearchResultPart.ReturnTypes.Part;
            frmSearchDlg.SearchType = ucSearchControl.SearchForType.PartOnly;

            WMessage.SendCommandMessage((int)this.Handle, WMessage.WIN_WPARAM_TYPE.WIN_WPARAM_SEARCH);

            if(frmSearchDlg.SearchResultPart != null)
            {
                if(frmSearchDlg.SearchResultPart.Number != null)
                {
                    string Key = frmSearchDlg.SearchResultPart.Number;

                    if((_dv.Count - 1) < _lastRow)
                    {
                        _dv.Table.Rows.Add(new object[]{Key, ""});
                        _dv.Table.AcceptChanges();
                        _lastRow = _dv.Count - 1;
                    }

                    // Find returns -1 when the number is not in PT01; the description is then
                    // left blank.
                    int partRow = _dvPT01.Find(Key);

                    _dv[_lastRow]["PT01_NUMBER"] = Key;
                    _dv[_lastRow]["PT01_DESC"] = partRow >= 0 ? _dvPT01[partRow]["PT01_DESC"].ToString() : "";

                    dgSelectParts.Refresh();
                    // Moving the current cell raises CurrentCellChanged, whose check is skipped
                    // while btnSearch has focus.
                    dgSelectParts.CurrentCell = new System.Windows.Forms.DataGridCell( _lastRow, 1 );

                    _lastRow++;
                }
            }
        }

        /// <summary>
        /// Empties the picked list and resets _lastRow so the next search fills row 0.
        /// </summary>
        private void radSelectParts_Click(object sender, System.EventArgs e)
        {
            _dv.Table.Clear();

            dgSelectParts.Enabled = true;
            dgSelectParts.Visible = true;

            btnSearch.Enabled = true;

            _lastRow = 0;
        }

        /// <summary>
        /// Hides the grid but keeps any picked rows in _dv.
        /// </summary>
        private void radAllParts_Click(object sender, System.EventArgs e)
        {
            dgSelectParts.Enabled = false;
            dgSelectParts.Visible = false;

            btnSearch.Enabled = false;
        }

        #region Part Selection Grid
        /// <summary>
        /// The table name "Parts" matches the tscSelectParts MappingName, which is how the DataGrid
        /// applies that style's two columns.
        /// </summary>
        private void InitializeGrid()
        {
            DataTable dt = new DataTable("Parts");

            dt.Columns.Add("PT01_NUMBER", System.Type.GetType("System.String"));
            dt.Columns.Add("PT01_DESC", System.Type.GetType("System.String"));

            this._dv = dt.DefaultView;
            this.dgSelectParts.DataSource = this._dv;

            dgSelectParts.PercentageSizeColumns(new int[] { 20, 80 });
            dgSelectParts.Refresh();
        }

        /// <summary>
        /// Checks the row the user just left (_lastRow), not the new current row. A number not in
        /// PT01 is reported and blanked, and a known number gets its description. A row whose
        /// number ends up empty is deleted, and _lastRow steps back one, stopping at 0. Example:
        /// with rows 0 to 2, a bad number in row 2 and a click on row 0, the message is shown, row
        /// 2 is deleted and _lastRow becomes 1.
        /// </summary>
        private void dgSelectParts_CurrentCellChanged(object sender, System.EventArgs e)
        {
            if (!btnSearch.Focused)
            {
                // Clamps _lastRow after rows are removed; it becomes -1 when the list is empty,
                // which the next check skips.
                if ((this._dv.Count - 1) < _lastRow)
                {
                    _lastRow = _dv.Count - 1;
                }

                if (_lastRow >= 0 && _lastRow < _dv.Count && _dv.Count > 0)
                {
                    int partRow = _dvPT01.Find(_dv[_lastRow]["PT01_NUMBER"].ToString());

                    if (_dv[_lastRow]["PT01_NUMBER"].ToString() != "" && partRow < 0)
                    {
                        TxMessageDialog.Show("Part number not found!", "Part Price Comparison");

                        _dv[_lastRow]["PT01_NUMBER"] = "";
                        _dv[_lastRow]["PT01_DESC"] = "  ";
                    }
                    else if (partRow >= 0)
                    {
                        _dv[_lastRow]["PT01_DESC"] = _dvPT01[partRow]["PT01_DESC"].ToString();
                    }

                    if (_dv[_lastRow]["PT01_NUMBER"].ToString() == "")
                    {
                        _dv.Delete(_lastRow);

                        _lastRow = _lastRow == 0 ? 0 : _lastRow - 1;
                    }
                    else
                    {
                        _lastRow = dgSelectParts.CurrentRowIndex;
                        _lastCol = dgSelectParts.CurrentCell.ColumnNumber;
                    }
                }
            }
        }

        private void dgSelectParts_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DataGrid.HitTestInfo hti = dgSelectParts.HitTest(e.X, e.Y);
            DataGrid.HitTestType ht = hti.Type;
        }
        #endregion
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// colDescription is read-only, so descriptions come only from the PT01 lookups.
        /// </summary>
        private void InitializeComponent()
        {
            this.gCustomerSelection = new System.Windows.Forms.GroupBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.dgSelectParts = new TxInterface.TxDataGrid();
            this.tscSelectParts = new TxInterface.TableStylesCollection();
            this.colPNumber = new TxInterface.TextBoxColumn();
            this.colDescription = new TxInterface.TextBoxColumn();
            this.radSelectParts = new System.Windows.Forms.RadioButton();
            this.radAllParts = new System.Windows.Forms.RadioButton();
            this.gCustomerSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSelectParts)).BeginInit();
            this.SuspendLayout();
            // 
            // gCustomerSelection
            // 
            this.gCustomerSelection.Controls.Add(this.btnSearch);
            this.gCustomerSelection.Controls.Add(this.dgSelectParts);
            this.gCustomerSelection.Controls.Add(this.radSelectParts);
            this.gCustomerSelection.Controls.Add(this.radAllParts);
            this.gCustomerSelection.Location = new System.Drawing.Point(3, 12);
            this.gCustomerSelection.Name = "gCustomerSelection";
            this.gCustomerSelection.Size = new System.Drawing.Size(404, 301);
            this.gCustomerSelection.TabIndex = 5;
            this.gCustomerSelection.TabStop = false;
            this.gCustomerSelection.Text = "Part Selection";
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.SystemColors.Control;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Location = new System.Drawing.Point(319, 48);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // dgSelectParts
            // 
            this.dgSelectParts.AllowColumnMoving = false;
            this.dgSelectParts.AllowColumnResizing = false;
            this.dgSelectParts.AllowMouseWheelScroll = true;
            this.dgSelectParts.AllowRowDelete = true;
            this.dgSelectParts.AllowRowMoving = false;
            this.dgSelectParts.AllowRowResizing = false;
            this.dgSelectParts.AllowSorting = false;
            this.dgSelectParts.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgSelectParts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgSelectParts.CannotMoveRowsBefore = -1;
            this.dgSelectParts.CaptionVisible = false;
            this.dgSelectParts.CatchCmdKeys = false;
            this.dgSelectParts.DataMember = "";
            this.dgSelectParts.FlatMode = true;
            this.dgSelectParts.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgSelectParts.HScrollPosition = 0;
            this.dgSelectParts.IgnoreMiddleClick = false;
            this.dgSelectParts.IntelligentContextMenu = null;
            this.dgSelectParts.KeyboardComboBox = false;
            this.dgSelectParts.Location = new System.Drawing.Point(8, 76);
            this.dgSelectParts.Name = "dgSelectParts";
            this.dgSelectParts.OnlyDoubleClickOnCell = true;
            this.dgSelectParts.OnlySelectEntireRow = false;
            this.dgSelectParts.OnlySelectOneRow = false;
            this.dgSelectParts.OnlySingleClickOnCell = false;
            this.dgSelectParts.RequireMouseDownBeforeMouseUp = false;
            this.dgSelectParts.RightMouseSelects = false;
            this.dgSelectParts.SelectEntireRowOnCellClick = false;
            this.dgSelectParts.Size = new System.Drawing.Size(388, 219);
            this.dgSelectParts.TabIndex = 3;
            this.dgSelectParts.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscSelectParts});
            this.dgSelectParts.VScrollPosition = 0;
            this.dgSelectParts.CurrentCellChanged += new System.EventHandler(this.dgSelectParts_CurrentCellChanged);
            this.dgSelectParts.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgSelectParts_MouseDown);
            // 
            // tscSelectParts
            // 
            this.tscSelectParts.AllowSorting = false;
            this.tscSelectParts.DataGrid = this.dgSelectParts;
            this.tscSelectParts.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colPNumber,
            this.colDescription});
            this.tscSelectParts.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscSelectParts.HeaderForeColor = System.Drawing.Color.White;
            this.tscSelectParts.MappingName = "Parts";
            this.tscSelectParts.RowHeadersVisible = false;
            this.tscSelectParts.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscSelectParts.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colPNumber
            // 
            this.colPNumber.CellFormatHandler = null;
            this.colPNumber.ColumnNumber = 0;
            this.colPNumber.Format = "";
            this.colPNumber.FormatInfo = null;
            this.colPNumber.HeaderText = "Part Number";
            this.colPNumber.IsPhoneNumber = false;
            this.colPNumber.MakeCellsUnEditable = false;
            this.colPNumber.MappingName = "PT01_NUMBER";
            this.colPNumber.MaxLength = 32767;
            this.colPNumber.NullText = "";
            this.colPNumber.Width = 75;
            // 
            // colDescription
            // 
            this.colDescription.CellFormatHandler = null;
            this.colDescription.ColumnNumber = 0;
            this.colDescription.Format = "";
            this.colDescription.FormatInfo = null;
            this.colDescription.HeaderText = "Description";
            this.colDescription.IsPhoneNumber = false;
            this.colDescription.MakeCellsUnEditable = true;
            this.colDescription.MappingName = "PT01_DESC";
            this.colDescription.MaxLength = 32767;
            this.colDescription.NullText = "";
            this.colDescription.ReadOnly = true;
            this.colDescription.Width = 75;
            // 
            // radSelectParts
            // 
            this.radSelectParts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSelectParts.Location = new System.Drawing.Point(12, 48);
            this.radSelectParts.Name = "radSelectParts";
            this.radSelectParts.Size = new System.Drawing.Size(112, 24);
            this.radSelectParts.TabIndex = 1;
            this.radSelectParts.Text = "Select Parts";
            this.radSelectParts.Click += new System.EventHandler(this.radSelectParts_Click);
            // 
            // radAllParts
            // 
            this.radAllParts.Checked = true;
            this.radAllParts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radAllParts.Location = new System.Drawing.Point(12, 20);
            this.radAllParts.Name = "radAllParts";
            this.radAllParts.Size = new System.Drawing.Size(112, 24);
            this.radAllParts.TabIndex = 0;
            this.radAllParts.TabStop = true;
            this.radAllParts.Text = "All Parts";
            this.radAllParts.Click += new System.EventHandler(this.radAllParts_Click);
            // 
            // ucPartPriceComparison
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gCustomerSelection);
            this.Name = "ucPartPriceComparison";
            this.Size = new System.Drawing.Size(575, 378);
            this.gCustomerSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSelectParts)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public System.Windows.Forms.RadioButton radSelectParts;
        public System.Windows.Forms.RadioButton radAllParts;
        private System.Windows.Forms.Button btnSearch;
        private TxInterface.TextBoxColumn colDescription;
    }
}
