/*
 * Shows the company's active price classes in a grid, each with an include checkbox that starts
 * ticked, plus a header checkbox that ticks or clears every row at once. On Load it queries table
 * PC01, adds a boolean INCLUDE column, and binds the grid to the table's default view. It also
 * publishes that view as dvPriceClasses so callers can read which rows are ticked. The constructor
 * needs a Panel, which the control attaches to and fills. Grid clicks move the selection to whole
 * rows.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using TxInterface;
using TxObjects;

namespace JalreRa.ReportCenter.PriceClasses
{
	public class ucPriceClasses : JalreRa.ReportCenter.Common.ucBase
    {
        private System.Windows.Forms.CheckBox checkBox1;
		private TxInterface.TextBoxColumn colPriceClass;
		private TxInterface.TxDataGrid dgPriceClasses;
		private TxInterface.TableStylesCollection tscPriceClasses;
		private TxInterface.BoolColumn colInclude;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Built on Load from the company database; the table it holds is named "PC01" so that the
        /// grid's table style applies to it.
        /// </summary>
        private DataSet _dsPriceClasses = null;
        private DataTable _dtPriceClasses = null;

        /// <summary>
        /// Null until Load runs. After that it is the same view object the grid is bound to, so
        /// ticks made in the grid are visible through it.
        /// </summary>
        public DataView dvPriceClasses;

		/// <summary>
		/// parent must not be null. The control is sized once to the panel's current size, and the
		/// grid's four-side anchoring then stretches it with the control.
		/// </summary>
		public ucPriceClasses( Panel parent )
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent ();

            // InitializeComponent never assigns components, so the null check in Dispose skips it.
            this.components = null;

            this.Parent = parent;
            this.SetBounds( 0, 0, parent.Size.Width, parent.Size.Height );
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent ()
		{
            this.dgPriceClasses = new TxInterface.TxDataGrid();
            this.tscPriceClasses = new TxInterface.TableStylesCollection();
            this.colInclude = new TxInterface.BoolColumn();
            this.colPriceClass = new TxInterface.TextBoxColumn();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgPriceClasses)).BeginInit();
            this.SuspendLayout();
            // 
            // dgPriceClasses
            // 
            this.dgPriceClasses.AllowColumnMoving = false;
            this.dgPriceClasses.AllowColumnResizing = false;
            this.dgPriceClasses.AllowMouseWheelScroll = true;
            this.dgPriceClasses.AllowRowDelete = false;
            this.dgPriceClasses.AllowRowMoving = false;
            this.dgPriceClasses.AllowRowResizing = false;
            this.dgPriceClasses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgPriceClasses.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgPriceClasses.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgPriceClasses.CannotMoveRowsBefore = -1;
            this.dgPriceClasses.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgPriceClasses.CaptionVisible = false;
            this.dgPriceClasses.CatchCmdKeys = false;
            this.dgPriceClasses.DataMember = "";
            this.dgPriceClasses.FlatMode = true;
            this.dgPriceClasses.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgPriceClasses.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgPriceClasses.HScrollPosition = 0;
            this.dgPriceClasses.IgnoreMiddleClick = false;
            this.dgPriceClasses.IntelligentContextMenu = null;
            this.dgPriceClasses.KeyboardComboBox = false;
            this.dgPriceClasses.Location = new System.Drawing.Point(12, 48);
            this.dgPriceClasses.Name = "dgPriceClasses";
            this.dgPriceClasses.OnlyDoubleClickOnCell = false;
            this.dgPriceClasses.OnlySelectEntireRow = true;
            this.dgPriceClasses.OnlySelectOneRow = true;
            this.dgPriceClasses.OnlySingleClickOnCell = false;
            this.dgPriceClasses.RequireMouseDownBeforeMouseUp = false;
            this.dgPriceClasses.RightMouseSelects = false;
            this.dgPriceClasses.SelectEntireRowOnCellClick = false;
            this.dgPriceClasses.Size = new System.Drawing.Size(616, 376);
            this.dgPriceClasses.TabIndex = 0;
            // A DataGrid table style applies only when its MappingName matches the bound table's
            // name. "PC01" must therefore agree with the table name passed to GetDataSet in Load.
            this.dgPriceClasses.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscPriceClasses});
            this.dgPriceClasses.VScrollPosition = 0;
            this.dgPriceClasses.CurrentCellChanged += new System.EventHandler(this.dgPriceClasses_CurrentCellChanged);
            // 
            // tscPriceClasses
            // 
            this.tscPriceClasses.DataGrid = this.dgPriceClasses;
            this.tscPriceClasses.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colInclude,
            this.colPriceClass});
            this.tscPriceClasses.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscPriceClasses.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tscPriceClasses.HeaderForeColor = System.Drawing.Color.White;
            this.tscPriceClasses.MappingName = "PC01";
            this.tscPriceClasses.RowHeadersVisible = false;
            this.tscPriceClasses.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscPriceClasses.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colInclude
            // 
            this.colInclude.AllowNull = false;
            this.colInclude.CellFormatHandler = null;
            this.colInclude.ColumnNumber = 0;
            // INCLUDE is not a database column. Load adds it to the table after the query, before
            // binding, so this column style finds data.
            this.colInclude.MappingName = "INCLUDE";
            this.colInclude.NullValue = "";
            this.colInclude.PaintRed = false;
            this.colInclude.SingleClickCheckBoxChange = true;
            this.colInclude.Width = 75;
            // 
            // colPriceClass
            // 
            this.colPriceClass.CellFormatHandler = null;
            this.colPriceClass.ColumnNumber = 0;
            this.colPriceClass.Format = "";
            this.colPriceClass.FormatInfo = null;
            this.colPriceClass.HeaderText = "Price Class";
            this.colPriceClass.IsPhoneNumber = false;
            this.colPriceClass.MakeCellsUnEditable = true;
            this.colPriceClass.MappingName = "PC01_NAME";
            this.colPriceClass.NullText = "";
            this.colPriceClass.ReadOnly = true;
            this.colPriceClass.Width = 75;
            // 
            // checkBox1
            // 
            this.checkBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            // Checked is set before the CheckedChanged handler is attached below, so this does not
            // call the handler while _dtPriceClasses is still null.
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            // The grid starts at (12, 48), and the include column is about 61 pixels wide (10% of
            // 616). So x 33, y 52 puts this 13x13 box inside the include column's header, which
            // shares the 103,144,117 colour and acts as a select-all.
            this.checkBox1.Location = new System.Drawing.Point(33, 52);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(13, 13);
            this.checkBox1.TabIndex = 4;
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // ucPriceClasses
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            // Added before the grid so it is first in Controls. In WinForms that puts it on top in
            // z-order, drawn over the grid header.
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.dgPriceClasses);
            this.Name = "ucPriceClasses";
            this.Size = new System.Drawing.Size(642, 532);
            this.Load += new System.EventHandler(this.ucPriceClasses_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgPriceClasses)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		private void ucPriceClasses_Load (object sender, System.EventArgs e)
		{
            // Only rows with PC01_ACTIVE = 1 are loaded. The "PC01" argument names the resulting
            // table, and the table style and the Tables lookup below depend on that name.
            _dsPriceClasses = _m_dbCompany.GetDataSet(
                "SELECT PC01_ID,PC01_NAME FROM PC01 WHERE PC01_ACTIVE = 1", "PC01"
            );
            _dtPriceClasses = _dsPriceClasses.Tables["PC01"];
            // The new column has no values until the loop below sets them, so every row is ticked
            // before the grid first shows.
            _dtPriceClasses.Columns.Add( new DataColumn( "INCLUDE", typeof( System.Boolean )));
            // Turning these off keeps the grid from showing a new-row line or letting rows be
            // removed, so the list stays exactly what the query returned.
            _dtPriceClasses.DefaultView.AllowNew = false;
            _dtPriceClasses.DefaultView.AllowDelete = false;
            foreach( DataRow dr in _dtPriceClasses.Rows )
            {
                // Starting every row as included matches checkBox1 starting checked.
                dr["INCLUDE"] = true;
            }

            dvPriceClasses = _dtPriceClasses.DefaultView;

            dgPriceClasses.DataSource = _dtPriceClasses.DefaultView;

			dgPriceClasses.Visible = true;
			// Widths are computed once from the grid's load-time width. With 616 pixels that gives
			// 554 and 61 after truncation. They are not recomputed when anchoring later resizes
			// the grid.
			colPriceClass.Width  = (Int32)(dgPriceClasses.Width * .90);
			colInclude.Width = (Int32)(dgPriceClasses.Width * .10);

			// Row 0 exists only when the query returned rows, so an empty result leaves nothing
			// selected.
			if( dvPriceClasses.Count > 0 )
				dgPriceClasses.Select( 0 );
		}

		/// <summary>
		/// Runs only on changes after construction. It overwrites every row's INCLUDE with the
		/// header box's state, discarding any per-row ticks made in the grid.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
            foreach( DataRow dr in _dtPriceClasses.Rows )
            {
                dr["INCLUDE"] = this.checkBox1.Checked;
            }
		}

		private void dgPriceClasses_CurrentCellChanged (object sender, System.EventArgs e)
		{
			// Moving the current cell anywhere reselects its entire row, keeping one full-row
			// highlight in step with the current position.
			dgPriceClasses.Select( dgPriceClasses.CurrentRowIndex );
		}
	}
}
