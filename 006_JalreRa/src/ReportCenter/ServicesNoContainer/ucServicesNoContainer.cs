/*
 * A panel for choosing which cd05 service types the services-without-container report covers. The
 * constructor lays out the controls and then calls _Initialize, which styles the grid, loads cd05,
 * adds a ticked cd05_used column and binds the grid to the table's default view.
 * RC_ServicesNoContainer reads dtServiceTypes, chkIncludeSuspended and radAllServices. checkBox1
 * ticks or clears every row at once. Choosing Active Services Only clears the suspended option and
 * disables it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using TxInterface;
using MelveZo;


namespace JalreRa.ReportCenter.ServicesNoContainer
{
    public class ucServicesNoContainer : ReportCenter.Common.ucBase
	{
		private GroupBox gServiceStatus;
		public RadioButton radAllServices;
		private RadioButton radActiveOnly;
		public TxDataGrid dgServiceTypes;
		public CheckBox chkIncludeSuspended;
		public DataTable dtServiceTypes;
		private CheckBox checkBox1;
        private IContainer components;

		public ucServicesNoContainer(Panel parent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// With components cleared, Dispose only reaches base.Dispose.
			components = null;
			Parent = parent;
			SetBounds(0,0, parent.Size.Width, parent.Size.Height);
			// This must run after InitializeComponent, because it sizes the columns from the
			// grid's designer width.
			_Initialize();
		}

		private void _Initialize()
		{
			dgServiceTypes.TableStyles.Clear();
			dgServiceTypes.CaptionVisible = false;

			BoolColumn boolcol = new BoolColumn();
			boolcol.MappingName = "cd05_used";
			boolcol.NullValue = System.DBNull.Value;               
			boolcol.FalseValue = false;               
			boolcol.TrueValue = true;           
			boolcol.AllowNull = false;               
			// Column widths are fractions of the grid width: at 628 pixels the tick column gets 56
			// and the description column 552.
			boolcol.Width = (int)(dgServiceTypes.Width * .09);               
			boolcol.HeaderText = "";              
			boolcol.Alignment = HorizontalAlignment.Left;			
			boolcol.SingleClickCheckBoxChange = true;
			boolcol.CellFormatHandler += new CellFormatEventHandler(ColourServiceType);	

			TextBoxColumn tbcol = new TextBoxColumn();
			tbcol.Format = "";
			tbcol.FormatInfo = null;
			tbcol.MappingName = "cd05_desc";              
			tbcol.Width = (int)(dgServiceTypes.Width * .88);               
			tbcol.HeaderText = "Service Name";
			tbcol.MakeCellsUnEditable = true;
			tbcol.CellFormatHandler += new CellFormatEventHandler(ColourServiceType);
			
			TableStylesCollection tableStyles = new TableStylesCollection();
			tableStyles.GridColumnStyles.Add(boolcol);
			tableStyles.GridColumnStyles.Add(tbcol);
			// The style applies only while this name matches the "cd05" table name used in
			// GetDataSet below.
			tableStyles.MappingName = "cd05";               
			tableStyles.RowHeadersVisible = false;
			tableStyles.SelectionBackColor = Color.FromArgb(245,247,179);
			tableStyles.SelectionForeColor = Color.Black;
			tableStyles.AllowSorting = true;
			dgServiceTypes.TableStyles.Add(tableStyles);

			// Active types sort first. The selected columns put the added cd05_used at index 3,
			// which the handlers and RC_ServicesNoContainer use by position.
			dtServiceTypes = _m_dbCompany.GetDataSet("select cd05_code, cd05_desc, cd05_active from cd05 order by cd05_active desc, cd05_code", "cd05").Tables[0];

			dtServiceTypes.Columns.Add(new DataColumn("cd05_used",typeof(Boolean)));
			// Stops the grid from adding or removing rows, so the row set always matches the
			// loaded query.
			dtServiceTypes.DefaultView.AllowNew = false;
			dtServiceTypes.DefaultView.AllowDelete = false;
			dgServiceTypes.DataSource = dtServiceTypes.DefaultView;

			foreach (DataRow drServiceTypes in dtServiceTypes.Rows)
			{
				// Every type starts ticked, which matches checkBox1's initial checked state.
				drServiceTypes[3] = true;
			}
		}

		/// <summary>
		/// Paints the current row in the selection colour and other rows white. Inactive types get
		/// red text.
		/// </summary>
		protected void ColourServiceType(object sender, CellFormatEventArgs e)
		{
			if (e.Row == dgServiceTypes.CurrentRowIndex)
			{
				e.BackBrush = new SolidBrush(System.Drawing.Color.FromArgb(245,247,179));
			}
			else
			{
				e.BackBrush = new SolidBrush(System.Drawing.Color.White);
			}

			// e.Row indexes the default view, so the lookup goes through the same view and stays
			// correct after sorting. The cast needs a non-null cd05_active.
			if (!(bool)dtServiceTypes.DefaultView[e.Row]["cd05_active"])
			{
				e.ForeBrush = Brushes.Red;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			if(components != null) 
				components.Dispose();			
			base.Dispose( disposing );
		}

		#region WindowsFormDesigner
		private void InitializeComponent()
		{
			this.gServiceStatus = new System.Windows.Forms.GroupBox();
			this.radActiveOnly = new System.Windows.Forms.RadioButton();
			this.radAllServices = new System.Windows.Forms.RadioButton();
			this.dgServiceTypes = new TxInterface.TxDataGrid();
			this.chkIncludeSuspended = new System.Windows.Forms.CheckBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.gServiceStatus.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgServiceTypes)).BeginInit();
			this.SuspendLayout();
			// 
			// gServiceStatus
			// 
			this.gServiceStatus.Controls.Add(this.radActiveOnly);
			this.gServiceStatus.Controls.Add(this.radAllServices);
			this.gServiceStatus.Location = new System.Drawing.Point(4, 4);
			this.gServiceStatus.Name = "gServiceStatus";
			this.gServiceStatus.Size = new System.Drawing.Size(148, 76);
			this.gServiceStatus.TabIndex = 0;
			this.gServiceStatus.TabStop = false;
			this.gServiceStatus.Text = "Service Status";
			this.gServiceStatus.Enter += new System.EventHandler(this.gServiceStatus_Enter);
			// 
			// radActiveOnly
			// 
			this.radActiveOnly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radActiveOnly.Location = new System.Drawing.Point(12, 44);
			this.radActiveOnly.Name = "radActiveOnly";
			this.radActiveOnly.Size = new System.Drawing.Size(132, 24);
			this.radActiveOnly.TabIndex = 1;
			this.radActiveOnly.Text = "Active Services Only";
			this.radActiveOnly.CheckedChanged += new System.EventHandler(this.radActiveOnly_CheckedChanged);
			// 
			// radAllServices
			// 
			this.radAllServices.Checked = true;
			this.radAllServices.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radAllServices.Location = new System.Drawing.Point(12, 20);
			this.radAllServices.Name = "radAllServices";
			this.radAllServices.Size = new System.Drawing.Size(132, 24);
			this.radAllServices.TabIndex = 0;
			this.radAllServices.TabStop = true;
			this.radAllServices.Text = "All Services";
			this.radAllServices.CheckedChanged += new System.EventHandler(this.radAllServices_CheckedChanged);
			// 
			// dgServiceTypes
			// 
			this.dgServiceTypes.AllowColumnMoving = false;
			this.dgServiceTypes.AllowColumnResizing = false;
			this.dgServiceTypes.AllowMouseWheelScroll = true;
			this.dgServiceTypes.AllowRowDelete = false;
			this.dgServiceTypes.AllowRowMoving = false;
			this.dgServiceTypes.AllowRowResizing = false;
			this.dgServiceTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.dgServiceTypes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgServiceTypes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgServiceTypes.CannotMoveRowsBefore = -1;
			this.dgServiceTypes.CaptionVisible = false;
			this.dgServiceTypes.CatchCmdKeys = false;
			this.dgServiceTypes.DataMember = "";
			this.dgServiceTypes.FlatMode = true;
			this.dgServiceTypes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgServiceTypes.HScrollPosition = 0;
			this.dgServiceTypes.IgnoreMiddleClick = false;
			this.dgServiceTypes.IntelligentContextMenu = null;
			this.dgServiceTypes.KeyboardComboBox = false;
			this.dgServiceTypes.Location = new System.Drawing.Point(8, 88);
			this.dgServiceTypes.Name = "dgServiceTypes";
			this.dgServiceTypes.OnlyDoubleClickOnCell = true;
			this.dgServiceTypes.OnlySelectEntireRow = false;
			this.dgServiceTypes.OnlySelectOneRow = false;
			this.dgServiceTypes.OnlySingleClickOnCell = false;
			this.dgServiceTypes.RequireMouseDownBeforeMouseUp = false;
			this.dgServiceTypes.RightMouseSelects = false;
			this.dgServiceTypes.SelectEntireRowOnCellClick = false;
			this.dgServiceTypes.Size = new System.Drawing.Size(628, 440);
			this.dgServiceTypes.TabIndex = 1;
			this.dgServiceTypes.VScrollPosition = 0;
			// 
			// chkIncludeSuspended
			// 
			this.chkIncludeSuspended.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkIncludeSuspended.Checked = true;
			this.chkIncludeSuspended.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkIncludeSuspended.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkIncludeSuspended.Location = new System.Drawing.Point(164, 52);
			this.chkIncludeSuspended.Name = "chkIncludeSuspended";
			this.chkIncludeSuspended.Size = new System.Drawing.Size(168, 24);
			this.chkIncludeSuspended.TabIndex = 2;
			this.chkIncludeSuspended.Text = "Include Suspended Services?";
			this.chkIncludeSuspended.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// checkBox1
			// 
			this.checkBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1.Location = new System.Drawing.Point(28, 88);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(16, 16);
			this.checkBox1.TabIndex = 3;
			this.checkBox1.UseVisualStyleBackColor = false;
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// ucServicesNoContainer
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.chkIncludeSuspended);
			this.Controls.Add(this.dgServiceTypes);
			this.Controls.Add(this.gServiceStatus);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "ucServicesNoContainer";
			this.Size = new System.Drawing.Size(642, 532);
			this.gServiceStatus.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgServiceTypes)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void gServiceStatus_Enter(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Copies the master checkbox state into cd05_used on every row, overwriting any ticks set
		/// one by one.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			foreach (DataRow drServiceTypes in dtServiceTypes.Rows)
			{
				drServiceTypes[3] = checkBox1.Checked;
			}
		}

		/// <summary>
		/// Runs on any change of this button. It clears the suspended option and disables it.
		/// </summary>
		private void radActiveOnly_CheckedChanged(object sender, System.EventArgs e)
		{
			chkIncludeSuspended.Checked = false;
			chkIncludeSuspended.Enabled = false;
		}

		/// <summary>
		/// This only re-enables the option and does not re-tick it, so it stays cleared after
		/// Active Services Only has been chosen.
		/// </summary>
		private void radAllServices_CheckedChanged(object sender, System.EventArgs e)
		{
			chkIncludeSuspended.Enabled = true;	
		}
	}
}
