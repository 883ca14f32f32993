/*
 * A report-options panel that fills its parent panel and offers a report period, a summary or
 * detail report type, a sort order, and a facility grid. On load it fills the period list from the
 * pett table and preselects the current period from TxPETT. The sort buttons stay disabled until
 * Detail is chosen. For Weigh_iT installations it also loads a facility grid whose INCLUDE column
 * works with the master checkbox chkFacility: the master box sets every row, and unchecking a row
 * clears the master box without touching the other rows, using _bFacility as a guard. Other
 * installations hide both facility controls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using TxInterface;
using JalreRa;
using TxObjects;
using MelveZo;
using JalreRa.ReportCenter.Common;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.CashDisbursementsJournal
{
	public class ucCashDisburseJournal : ucBase
	{
		System.Windows.Forms.GroupBox gReportType;
		public System.Windows.Forms.RadioButton radSummary;
		public System.Windows.Forms.RadioButton radDetail;
        private System.Windows.Forms.Label label1;
		public TxInterface.ComboBox cmbPeriod;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.RadioButton radDateSort;
        private System.Windows.Forms.CheckBox chkFacility;
		public TxInterface.TxDataGrid dgFacility;
        public System.Windows.Forms.RadioButton radCustSort;
        private TableStylesCollection tscFacility;
        private BoolColumn col_IncludeF;
        private TextBoxColumn col_Facility;
		public DataView dvFacility;
        /// <summary>
        /// Guard for chkFacility_CheckedChanged: while it is false, the handler leaves the rows
        /// alone. col_IncludeF_BoolValueChanged turns it off only while it clears the master box.
        /// </summary>
        private bool _bFacility = true;

        #region Constructor
        public ucCashDisburseJournal(System.Windows.Forms.Panel parent)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // With components null, Dispose skips its component branch and only runs the base
            // cleanup.
            this.components = null;
            this.Parent = parent;
            // Fills the parent at its origin, using the parent's size at construction time only.
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }

        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gReportType = new System.Windows.Forms.GroupBox();
            this.radDetail = new System.Windows.Forms.RadioButton();
            this.radSummary = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbPeriod = new TxInterface.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radDateSort = new System.Windows.Forms.RadioButton();
            this.radCustSort = new System.Windows.Forms.RadioButton();
            this.chkFacility = new System.Windows.Forms.CheckBox();
            this.dgFacility = new TxInterface.TxDataGrid();
            this.tscFacility = new TxInterface.TableStylesCollection();
            this.col_IncludeF = new TxInterface.BoolColumn();
            this.col_Facility = new TxInterface.TextBoxColumn();
            this.gReportType.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgFacility)).BeginInit();
            this.SuspendLayout();
            // 
            // gReportType
            // 
            this.gReportType.Controls.Add(this.radDetail);
            this.gReportType.Controls.Add(this.radSummary);
            this.gReportType.Location = new System.Drawing.Point(98, 40);
            this.gReportType.Name = "gReportType";
            this.gReportType.Size = new System.Drawing.Size(124, 98);
            this.gReportType.TabIndex = 4;
            this.gReportType.TabStop = false;
            this.gReportType.Text = "Report Type";
            // 
            // radDetail
            // 
            this.radDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radDetail.Location = new System.Drawing.Point(12, 60);
            this.radDetail.Name = "radDetail";
            this.radDetail.Size = new System.Drawing.Size(104, 24);
            this.radDetail.TabIndex = 1;
            this.radDetail.Text = "Detail";
            // 
            // radSummary
            // 
            this.radSummary.Checked = true;
            this.radSummary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSummary.Location = new System.Drawing.Point(12, 28);
            this.radSummary.Name = "radSummary";
            this.radSummary.Size = new System.Drawing.Size(104, 24);
            this.radSummary.TabIndex = 0;
            this.radSummary.TabStop = true;
            this.radSummary.Text = "Summary";
            this.radSummary.CheckedChanged += new System.EventHandler(this.radSummary_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.TabIndex = 7;
            this.label1.Text = "Report Period:";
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
            this.cmbPeriod.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.cmbPeriod.ComboBoxSelection = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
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
            this.cmbPeriod.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.cmbPeriod.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(198)), ((System.Byte)(172)));
            this.cmbPeriod.InactiveField = null;
            this.cmbPeriod.Location = new System.Drawing.Point(96, 8);
            this.cmbPeriod.Name = "cmbPeriod";
            this.cmbPeriod.Size = new System.Drawing.Size(256, 22);
            this.cmbPeriod.TabIndex = 8;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radDateSort);
            this.groupBox1.Controls.Add(this.radCustSort);
            this.groupBox1.Location = new System.Drawing.Point(230, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(124, 98);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Report Sort";
            // 
            // radDateSort
            // 
            this.radDateSort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radDateSort.Location = new System.Drawing.Point(12, 60);
            this.radDateSort.Name = "radDateSort";
            this.radDateSort.Size = new System.Drawing.Size(104, 24);
            this.radDateSort.TabIndex = 1;
            this.radDateSort.Text = "Date";
            // 
            // radCustSort
            // 
            this.radCustSort.Checked = true;
            this.radCustSort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radCustSort.Location = new System.Drawing.Point(12, 28);
            this.radCustSort.Name = "radCustSort";
            this.radCustSort.Size = new System.Drawing.Size(104, 24);
            this.radCustSort.TabIndex = 0;
            this.radCustSort.TabStop = true;
            this.radCustSort.Text = "Customer";
            // 
            // chkFacility
            // 
            this.chkFacility.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
            this.chkFacility.Checked = true;
            this.chkFacility.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFacility.Location = new System.Drawing.Point(116, 187);
            this.chkFacility.Name = "chkFacility";
            this.chkFacility.Size = new System.Drawing.Size(16, 16);
            this.chkFacility.TabIndex = 29;
            this.chkFacility.UseVisualStyleBackColor = false;
            this.chkFacility.CheckedChanged += new System.EventHandler(chkFacility_CheckedChanged);
            // 
            // dgFacility
            // 
            this.dgFacility.AllowColumnMoving = false;
            this.dgFacility.AllowColumnResizing = false;
            this.dgFacility.AllowMouseWheelScroll = true;
            this.dgFacility.AllowRowDelete = false;
            this.dgFacility.AllowRowMoving = false;
            this.dgFacility.AllowRowResizing = false;
            this.dgFacility.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
            this.dgFacility.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgFacility.CannotMoveRowsBefore = ((short)(-1));
            this.dgFacility.CaptionVisible = false;
            this.dgFacility.CatchCmdKeys = false;
            this.dgFacility.DataMember = "";
            this.dgFacility.FlatMode = true;
            this.dgFacility.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgFacility.HScrollPosition = 0;
            this.dgFacility.IgnoreMiddleClick = false;
            this.dgFacility.IntelligentContextMenu = null;
            this.dgFacility.KeyboardComboBox = false;
            this.dgFacility.Location = new System.Drawing.Point(100, 183);
            this.dgFacility.Name = "dgFacility";
            this.dgFacility.OnlyDoubleClickOnCell = true;
            this.dgFacility.OnlySelectEntireRow = false;
            this.dgFacility.OnlySelectOneRow = false;
            this.dgFacility.OnlySingleClickOnCell = false;
            this.dgFacility.RequireMouseDownBeforeMouseUp = false;
            this.dgFacility.RightMouseSelects = false;
            this.dgFacility.SelectEntireRowOnCellClick = false;
            this.dgFacility.Size = new System.Drawing.Size(428, 296);
            this.dgFacility.TabIndex = 28;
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
            this.tscFacility.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
            this.tscFacility.HeaderForeColor = System.Drawing.Color.White;
            this.tscFacility.MappingName = "LM01";
            this.tscFacility.SelectionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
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
            // ucCashDisburseJournal
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
            this.Controls.Add(this.chkFacility);
            this.Controls.Add(this.dgFacility);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmbPeriod);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gReportType);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucCashDisburseJournal";
            this.Size = new System.Drawing.Size(642, 532);
            this.Load += new System.EventHandler(this.ucCashDisburseJournal_Load);
            this.gReportType.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgFacility)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void ucCashDisburseJournal_Load(object sender, System.EventArgs e)
        {
            // Style 107 formats each date as "Mon dd, yyyy", so each period shows as its start and
            // end joined by " - ". Periods are listed oldest first.
            string szSQL = "select pett_id, convert(varchar(12),pett_sdate, 107)+' - '+convert(varchar(12),pett_edate, 107) as pettdesc "
                + "from pett order by pett_sdate, pett_edate";
            // DataSource is set before ValueMember and DisplayMember, so both names refer to
            // columns of this view.
            cmbPeriod.DataSource = _m_dbCompany.GetDataView(szSQL, "pett");
            cmbPeriod.ValueMember = "pett_id";
            cmbPeriod.DisplayMember = "pettdesc";

            TxObjects.TxPETT pett = new TxPETT();
            cmbPeriod.SelectedValue = pett.CurrentPeriodID;
            
            // Sort order only applies to detail reports, and radSummary_CheckedChanged re-enables
            // these buttons.
            radCustSort.Enabled = false;
            radDateSort.Enabled = false;

            // The facility grid exists only for Weigh_iT. Formatting is hooked up before the data
            // is bound.
            if (User.iHaulIt == (int)User.SoftwareType.Weigh_iT)
            {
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
			// The first row is a made-up entry with an empty LM01_DSTE that is always active.
			// Every row starts with INCLUDE true, which matches chkFacility starting checked.
			string szSQL = "SELECT '' AS LM01_DSTE, ' No Facility / Multi Facilities' AS LM01_NAME, cast(1 as bit) AS INCLUDE, CAST(1 AS BIT) AS LM01_ACTIVE UNION ALL ";
			// The ORDER BY sorts the whole union, with active facilities first. The leading space
			// in the made-up name puts it ahead of names that begin with letters or digits under
			// usual collations.
			szSQL		+= "SELECT LM01_DSTE, LM01_NAME, cast(1 as bit) AS INCLUDE, LM01_ACTIVE FROM LM01 WHERE LM01_OWN = 2 ORDER BY LM01_ACTIVE DESC, LM01_NAME";
			dvFacility = _m_dbCompany.GetDataView(szSQL, "LM01");
			// The grid can neither add nor delete rows, so the row count stays fixed after
			// loading.
			dvFacility.AllowNew		= false;
			dvFacility.AllowDelete	= false;
			dgFacility.DataSource	= dvFacility;
			dgFacility.Refresh();

			if (dvFacility.Count > 0)
			{ dgFacility.CurrentRowIndex = 0; }
		}
        private void InitializeDataGridFormatting()
        {
            this.col_IncludeF.BoolValueChanged += new TxInterface.BoolValueChangedEventHandler(col_IncludeF_BoolValueChanged);

            // Both columns share colourCells, so the whole row is highlighted or shown in red as
            // one.
            col_Facility.CellFormatHandler = (CellFormatEventHandler)Delegate.Combine(col_Facility.CellFormatHandler, new CellFormatEventHandler(colourCells));
            col_IncludeF.CellFormatHandler = (CellFormatEventHandler)Delegate.Combine(col_IncludeF.CellFormatHandler, new CellFormatEventHandler(colourCells));
            
            // Splits the grid width 15% for the include column and 85% for the name.
            dgFacility.PercentageSizeColumns(new int[] {15,85});
        }

        #region Event Handlers
        private void col_IncludeF_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            if(e.Row < dvFacility.Count)
            {   
                // Only unchecking a row reacts. Checking every row again by hand does not re-check
                // the master box.
                if(e.BoolValue==false)
                {
                    // When _bFacility is false, setting Checked fires chkFacility_CheckedChanged
                    // without overwriting the other rows. The flag is then set back to true so the
                    // master box works again.
                    _bFacility=false;
                    chkFacility.Checked=false;
                    _bFacility=true;
                }
            }
        }

        private void chkFacility_CheckedChanged(object sender, System.EventArgs e)
        {
            if(_bFacility==true)
            {
                foreach(DataRow dr in dvFacility.Table.Rows)
                {
                    // Every row is set, including the made-up "No Facility" row.
                    dr["INCLUDE"] = chkFacility.Checked;
                }
                // Commits the new values, so the table keeps no pending row changes.
                dvFacility.Table.AcceptChanges();
            }
        }

        private void colourCells(object sender, TxInterface.CellFormatEventArgs e)
        {
            // The current row gets the same pale yellow as the table style's selection colour.
            // Every other row is white.
            if(dgFacility.CurrentRowIndex!=e.Row)
                e.BackBrush=new SolidBrush(Color.White);
            else
                e.BackBrush=new SolidBrush(Color.FromArgb(245, 247, 179));

            // Reads LM01_ACTIVE through the bound DataView at e.Row, so inactive facilities are
            // drawn in red.
            if((bool)(((DataView)dgFacility.DataSource)[e.Row]["LM01_ACTIVE"])==false)
                e.ForeBrush=Brushes.Red;
            else
                e.ForeBrush=Brushes.Black;
        }
        #endregion

        /// <summary>
        /// Only radSummary has this handler. Because the two buttons share a group box, switching
        /// to or from Detail always changes radSummary and fires it.
        /// </summary>
        private void radSummary_CheckedChanged(object sender, EventArgs e)
        {
            if (radDetail.Checked)
            {
                radCustSort.Enabled = true;
                radDateSort.Enabled = true;
            }
            else
            {
                radCustSort.Enabled = false;
                radDateSort.Enabled = false;
            }
        }
	}
}
