/*
 * Provides the option panel for a sales journal report: a reporting period, Summary or Detail
 * type, a receivables/rebates split and, for Weigh_iT installs only, a facility pick list. On load
 * it fills the period list, selects the current period, and hides whichever option groups do not
 * apply to the user's company type or software. The facility grid and its master checkbox keep
 * each other in step through the _bFacility guard flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Transactions;

namespace JalreRa.ReportCenter.SalesJournal
{
	public class ucSalesJournal : JalreRa.ReportCenter.Common.ucBase
	{		
		public TxInterface.ComboBox cmbPeriod;
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gReportType;
        public System.Windows.Forms.RadioButton radDetail;
        public System.Windows.Forms.RadioButton radSummary;
        public CheckBox chkInvAdj;
        public System.Windows.Forms.CheckBox chkSeparate;
		private System.Windows.Forms.GroupBox groupBox2;
		/// <summary>
		/// While false, chkFacility_CheckedChanged leaves the INCLUDE values alone, so clearing the
		/// master box from code does not untick every row.
		/// </summary>
		private bool _bFacility = true;
		private CheckBox chkFacility;
		public TxInterface.TxDataGrid dgFacility;
		private TxInterface.TableStylesCollection tscFacility;
		private TxInterface.BoolColumn col_IncludeF;
		private TxInterface.TextBoxColumn col_Facility;
		public System.Data.DataView dvFacility;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ucSalesJournal( Panel parent )
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// With components null, Dispose skips the components branch and only calls the base.
			components = null;
			
			Parent = parent;
			// Sized to the panel's size at the moment of construction.
			SetBounds(0,0, parent.Size.Width, parent.Size.Height);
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
		private void InitializeComponent()
		{
			this.cmbPeriod = new TxInterface.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
            this.gReportType = new System.Windows.Forms.GroupBox();
            this.chkInvAdj = new System.Windows.Forms.CheckBox();
            this.radDetail = new System.Windows.Forms.RadioButton();
            this.radSummary = new System.Windows.Forms.RadioButton();
            this.chkSeparate = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.chkFacility = new System.Windows.Forms.CheckBox();
			this.dgFacility = new TxInterface.TxDataGrid();
			this.tscFacility = new TxInterface.TableStylesCollection();
			this.col_IncludeF = new TxInterface.BoolColumn();
			this.col_Facility = new TxInterface.TextBoxColumn();
			this.gReportType.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgFacility)).BeginInit();
			this.SuspendLayout();
			// 
			// cmbPeriod
			// 
			this.cmbPeriod.AllowDropListBoundChange = false;
            this.cmbPeriod.AutoDropDownWidthSizing = true;
			this.cmbPeriod.AutoSort = false;
			this.cmbPeriod.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbPeriod.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbPeriod.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbPeriod.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbPeriod.ComboBoxItemBorder = System.Drawing.Color.FromArgb(0, 64, 0);
			this.cmbPeriod.ComboBoxSelection = System.Drawing.Color.FromArgb(245, 247, 179);
			this.cmbPeriod.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.cmbPeriod.ComboItemFormatHandler = null;
			this.cmbPeriod.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbPeriod.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbPeriod.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbPeriod.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbPeriod.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbPeriod.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPeriod.DropDownWithSpace = true;
			this.cmbPeriod.EmptyDisplayMember = null;
			this.cmbPeriod.EmptyValue = false;
			this.cmbPeriod.EmptyValueMember = null;
			this.cmbPeriod.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbPeriod.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbPeriod.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(0, 64, 0);
			this.cmbPeriod.HighlightComboBoxButton = System.Drawing.Color.FromArgb(162, 198, 172);
			this.cmbPeriod.InactiveField = null;
			this.cmbPeriod.Location = new System.Drawing.Point(102, 14);
			this.cmbPeriod.Name = "cmbPeriod";
			this.cmbPeriod.Size = new System.Drawing.Size(256, 22);
			this.cmbPeriod.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(18, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Report Period:";
            // 
            // gReportType
            // 
            this.gReportType.Controls.Add(this.chkInvAdj);
            this.gReportType.Controls.Add(this.radDetail);
            this.gReportType.Controls.Add(this.radSummary);
            this.gReportType.Location = new System.Drawing.Point(18, 56);
            this.gReportType.Name = "gReportType";
            this.gReportType.Size = new System.Drawing.Size(562, 48);
            this.gReportType.TabIndex = 2;
            this.gReportType.TabStop = false;
            this.gReportType.Text = "Report Type";
            // 
            // chkInvAdj
            // 
            this.chkInvAdj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkInvAdj.Location = new System.Drawing.Point(308, 16);
            this.chkInvAdj.Name = "chkInvAdj";
            this.chkInvAdj.Size = new System.Drawing.Size(228, 24);
            this.chkInvAdj.TabIndex = 2;
            this.chkInvAdj.Text = "Only invoices with corrections";
            this.chkInvAdj.Visible = false;
            // 
            // radDetail
            // 
            this.radDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radDetail.Location = new System.Drawing.Point(192, 16);
            this.radDetail.Name = "radDetail";
            this.radDetail.Size = new System.Drawing.Size(104, 24);
            this.radDetail.TabIndex = 1;
            this.radDetail.Text = "Detail";
            this.radDetail.Click += new System.EventHandler(this.radDetail_Click);
            // 
            // radSummary
            // 
            this.radSummary.Checked = true;
            this.radSummary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSummary.Location = new System.Drawing.Point(12, 16);
            this.radSummary.Name = "radSummary";
            this.radSummary.Size = new System.Drawing.Size(104, 24);
            this.radSummary.TabIndex = 0;
            this.radSummary.TabStop = true;
            this.radSummary.Text = "Summary";
            this.radSummary.Click += new System.EventHandler(this.radSummary_Click);
            // 
            // chkSeparate
            // 
            this.chkSeparate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkSeparate.Location = new System.Drawing.Point(10, 20);
            this.chkSeparate.Name = "chkSeparate";
            this.chkSeparate.Size = new System.Drawing.Size(228, 24);
            this.chkSeparate.TabIndex = 3;
            this.chkSeparate.Text = "Separate Receivables and Rebates";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.chkSeparate);
			this.groupBox2.Location = new System.Drawing.Point(17, 112);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(260, 56);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Report Options";
			// 
			// chkFacility
			// 
			this.chkFacility.BackColor = System.Drawing.Color.FromArgb(103, 144, 117);
			this.chkFacility.Checked = true;
			this.chkFacility.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkFacility.Location = new System.Drawing.Point(323, 125);
			this.chkFacility.Name = "chkFacility";
			this.chkFacility.Size = new System.Drawing.Size(16, 16);
			this.chkFacility.TabIndex = 27;
			this.chkFacility.UseVisualStyleBackColor = false;
			this.chkFacility.CheckedChanged += new System.EventHandler(this.chkFacility_CheckedChanged);
			// 
			// dgFacility
			// 
			this.dgFacility.AllowColumnMoving = false;
			this.dgFacility.AllowColumnResizing = false;
			this.dgFacility.AllowMouseWheelScroll = true;
			this.dgFacility.AllowRowDelete = false;
			this.dgFacility.AllowRowMoving = false;
			this.dgFacility.AllowRowResizing = false;
			this.dgFacility.BackgroundColor = System.Drawing.Color.FromArgb(248, 248, 243);
			this.dgFacility.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgFacility.CannotMoveRowsBefore = -1;
			this.dgFacility.CaptionVisible = false;
			this.dgFacility.CatchCmdKeys = false;
			this.dgFacility.DataMember = "";
			this.dgFacility.FlatMode = true;
			this.dgFacility.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgFacility.HScrollPosition = 0;
			this.dgFacility.IgnoreMiddleClick = false;
			this.dgFacility.IntelligentContextMenu = null;
			this.dgFacility.KeyboardComboBox = false;
			this.dgFacility.Location = new System.Drawing.Point(313, 121);
			this.dgFacility.Name = "dgFacility";
			this.dgFacility.OnlyDoubleClickOnCell = true;
			this.dgFacility.OnlySelectEntireRow = false;
			this.dgFacility.OnlySelectOneRow = false;
			this.dgFacility.OnlySingleClickOnCell = false;
			this.dgFacility.RequireMouseDownBeforeMouseUp = false;
			this.dgFacility.RightMouseSelects = false;
			this.dgFacility.SelectEntireRowOnCellClick = false;
			this.dgFacility.Size = new System.Drawing.Size(304, 294);
			this.dgFacility.TabIndex = 26;
			this.dgFacility.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscFacility});
			this.dgFacility.VScrollPosition = 0;
			// 
			// tscFacility
			// 
			this.tscFacility.DataGrid = this.dgFacility;
			this.tscFacility.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_IncludeF,
            this.col_Facility});
			this.tscFacility.HeaderBackColor = System.Drawing.Color.FromArgb(103, 144, 117);
			this.tscFacility.HeaderForeColor = System.Drawing.Color.White;
			this.tscFacility.MappingName = "LM01";
			this.tscFacility.SelectionBackColor = System.Drawing.Color.FromArgb(245, 247, 179);
			this.tscFacility.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// col_IncludeF
			// 
			this.col_IncludeF.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.col_IncludeF.CellFormatHandler = null;
			this.col_IncludeF.ColumnNumber = 0;
			this.col_IncludeF.MappingName = "INCLUDE";
			this.col_IncludeF.PaintRed = false;
			this.col_IncludeF.SingleClickCheckBoxChange = true;
			this.col_IncludeF.Width = 75;
			// 
			// col_Facility
			// 
			this.col_Facility.CellFormatHandler = null;
			this.col_Facility.ColumnNumber = 0;
			this.col_Facility.Format = "";
			this.col_Facility.FormatInfo = null;
			this.col_Facility.HeaderText = "Facility";
			this.col_Facility.IsPhoneNumber = false;
			this.col_Facility.MakeCellsUnEditable = true;
			this.col_Facility.MappingName = "LM01_NAME";
			this.col_Facility.MaxLength = 32767;
			this.col_Facility.NullText = "";
			this.col_Facility.ReadOnly = true;
			this.col_Facility.Width = 75;
			// 
			// ucSalesJournal
			// 
			this.BackColor = System.Drawing.Color.FromArgb(248, 248, 243);
			this.Controls.Add(this.chkFacility);
			this.Controls.Add(this.dgFacility);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.gReportType);
			this.Controls.Add(this.cmbPeriod);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "ucSalesJournal";
			this.Size = new System.Drawing.Size(642, 532);
			this.Load += new System.EventHandler(this.ucSalesJournal_Load);
			this.gReportType.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgFacility)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void ucSalesJournal_Load(object sender, System.EventArgs e)
		{			
			string queryString	= 
					"select pett_id, convert(varchar(12),pett_sdate, 109)+' - '+convert(varchar(12),pett_edate, 109) as pettdesc from pett " +							
					"order by pett_sdate, pett_edate";

			// Each item shows the period's start and end dates joined by " - ", ordered by start
			// date and then end date.
			cmbPeriod.DataSource = _m_dbCompany.GetDataView( queryString, "pett" );
			cmbPeriod.ValueMember = "pett_id" ;
			cmbPeriod.DisplayMember = "pettdesc";
			
			TxObjects.TxPETT pett = new TxObjects.TxPETT();			
			cmbPeriod.SelectedValue = pett.CurrentPeriodID;

			// sCompanyType must be at least one character long; Substring throws on an empty
			// string.
			if ( MelveZo.User.sCompanyType.Substring(0,1) == "0" )
			{
				groupBox2.Hide();
			}

			if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Weigh_iT)
			{
				// The handlers and column widths are set before InitializeFacilityGrid binds the
				// data.
				InitializeDataGridFormatting();
				InitializeFacilityGrid();
			}
			else
			{
				chkFacility.Hide();
				dgFacility.Hide();
			}
		}

		private void InitializeFacilityGrid()
		{
			string strQuery;

			// Adds a synthetic, always-active row with an empty code. Its leading space sorts it
			// ahead of lettered names among the active rows, because the ORDER BY covers the whole
			// union. Every row starts with INCLUDE set.
			strQuery = "SELECT '' AS LM01_DSTE, ' No Facility / Multi Facilities' AS LM01_NAME, cast(1 as bit) AS INCLUDE, CAST(1 AS BIT) AS LM01_ACTIVE UNION ALL ";
			strQuery = strQuery + "SELECT LM01_DSTE, LM01_NAME, cast(1 as bit) AS INCLUDE, LM01_ACTIVE FROM LM01 WHERE LM01_OWN = 2 ORDER BY LM01_ACTIVE DESC, LM01_NAME";

			dvFacility = _m_dbCompany.GetDataView(strQuery, "LM01");
			// The grid cannot add or remove rows, so the view always holds exactly the queried
			// facilities.
			dvFacility.AllowNew = false;
			dvFacility.AllowDelete = false;			

			dgFacility.DataSource = dvFacility;
			dgFacility.Refresh();

			if (dvFacility.Count > 0)
			{
				dgFacility.CurrentRowIndex = 0;
			}
		}

		private void InitializeDataGridFormatting()
		{
			col_IncludeF.BoolValueChanged += new TxInterface.BoolValueChangedEventHandler(col_IncludeF_BoolValueChanged);
			col_Facility.CellFormatHandler += new TxInterface.CellFormatEventHandler(this.colourCells);
			col_IncludeF.CellFormatHandler += new TxInterface.CellFormatEventHandler(this.colourCells);

			// The include column takes 15% of the grid width and the facility name takes 85%.
			dgFacility.PercentageSizeColumns(new int[]{15,85});
		}

		private void col_IncludeF_BoolValueChanged(object sender, TxInterface.BoolValueChangedEventArgs e)
		{
			if (e.Row < dvFacility.Count)
			{
				// Unticking a single row clears the master box, while the other rows keep their
				// values. Re-ticking a row never re-checks the master box.
				if (!e.BoolValue)
				{								
					_bFacility	= false;
					chkFacility.Checked = false;					
					_bFacility	= true;
				}
			}
		}		

		private void colourCells(object sender, TxInterface.CellFormatEventArgs e)
		{
			// The current row is painted in the same yellow used as the selection colour.
			if (dgFacility.CurrentRowIndex	!= e.Row)
			{
				e.BackBrush = new SolidBrush(Color.White);
			}
			else 
			{
				e.BackBrush = new SolidBrush(Color.FromArgb(245,247,179));
			}

			// Inactive facilities are drawn in red. The cast expects LM01_ACTIVE to be a non-null
			// bool.
			if(!(bool)((DataView)dgFacility.DataSource)[e.Row]["LM01_ACTIVE"])
			{
				e.ForeBrush = Brushes.Red;
			}
			else
			{
				e.ForeBrush = Brushes.Black;
			}
		}
		
		private void chkFacility_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_bFacility)
			{
				// Writes to every row of the underlying table, not only the rows the view shows.
				// AcceptChanges then commits the edits, so no rows remain pending.
				foreach ( DataRow dr in dvFacility.Table.Rows)
				{
					dr["INCLUDE"] = chkFacility.Checked;
				}
				dvFacility.Table.AcceptChanges();
			}		
		}

		private void radDetail_Click(object sender, System.EventArgs e)
		{
			checkRadButton();
		}

		private void radSummary_Click(object sender, System.EventArgs e)
		{
			checkRadButton();
		}

        private void checkRadButton()
        {
            // Choosing Summary clears and hides the corrections-only option; choosing Detail shows
            // it.
            if (radSummary.Checked == true)
            {
                chkInvAdj.Checked = false;
                chkInvAdj.Visible = false;
            }
            else
            {
                chkInvAdj.Visible = true;
            }
        }
	}
}
