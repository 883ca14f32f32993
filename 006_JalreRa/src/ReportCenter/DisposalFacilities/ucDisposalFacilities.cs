/*
 * Lists the company's own disposal sites in a grid so the user can tick which ones to report on.
 * dtSites, dgFacilities and chkHistory are public because RC_DisposalFacilities reads them.
 * dtSites stays null until the Load handler queries lm01 and binds the grid. A header checkbox
 * sets the include flag on every row, and a format handler highlights the current row and shows
 * inactive sites in red.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using TxInterface;

namespace JalreRa.ReportCenter.DisposalFacilities
{
    public class ucDisposalFacilities : ucBase
    {
        private CheckBox chkAllFacilities;
        public TxDataGrid dgFacilities;
        public CheckBox chkHistory;
        private TableStylesCollection tsFacility;
        private BoolColumn colInclude;
        private TextBoxColumn colFacilityName;
        private BoolColumn colActive;
        private TextBoxColumn colCode;
        public DataTable dtSites;
        private IContainer components;

        public ucDisposalFacilities(Panel parent)
        {
            InitializeComponent();
            components = null;
            Parent = parent;
            SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { while (components != null) components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources =
                new System.Resources.ResourceManager(typeof(ucDisposalFacilities));
            this.chkAllFacilities = new System.Windows.Forms.CheckBox();
            this.dgFacilities = new TxInterface.TxDataGrid();
            this.tsFacility = new TxInterface.TableStylesCollection();
            this.colInclude = new TxInterface.BoolColumn();
            this.colFacilityName = new TxInterface.TextBoxColumn();
            this.colActive = new TxInterface.BoolColumn();
            this.colCode = new TxInterface.TextBoxColumn();
            this.chkHistory = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgFacilities)).BeginInit();
            this.SuspendLayout();
            // 
            // chkAllFacilities
            // 
            this.chkAllFacilities.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAllFacilities.Location = new System.Drawing.Point(46, 48);
            this.chkAllFacilities.Name = "chkAllFacilities";
            this.chkAllFacilities.Size = new System.Drawing.Size(16, 16);
            this.chkAllFacilities.TabIndex = 25;
            this.chkAllFacilities.CheckedChanged += new System.EventHandler(this.chkAllFacilities_CheckedChanged);
            // 
            // dgFacilities
            // 
            this.dgFacilities.AllowColumnMoving = false;
            this.dgFacilities.AllowColumnResizing = false;
            this.dgFacilities.AllowMouseWheelScroll = true;
            this.dgFacilities.AllowRowDelete = false;
            this.dgFacilities.AllowRowMoving = false;
            this.dgFacilities.AllowRowResizing = false;
            this.dgFacilities.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgFacilities.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgFacilities.CannotMoveRowsBefore = -1;
            this.dgFacilities.CaptionVisible = false;
            this.dgFacilities.CatchCmdKeys = false;
            this.dgFacilities.DataMember = "";
            this.dgFacilities.FlatMode = true;
            this.dgFacilities.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgFacilities.HScrollPosition = 0;
            this.dgFacilities.IgnoreMiddleClick = false;
            this.dgFacilities.IntelligentContextMenu = null;
            this.dgFacilities.KeyboardComboBox = false;
            this.dgFacilities.Location = new System.Drawing.Point(16, 44);
            this.dgFacilities.Name = "dgFacilities";
            this.dgFacilities.OnlyDoubleClickOnCell = true;
            this.dgFacilities.OnlySelectEntireRow = false;
            this.dgFacilities.OnlySelectOneRow = false;
            this.dgFacilities.OnlySingleClickOnCell = false;
            this.dgFacilities.RequireMouseDownBeforeMouseUp = false;
            this.dgFacilities.RightMouseSelects = false;
            this.dgFacilities.SelectEntireRowOnCellClick = false;
            this.dgFacilities.Size = new System.Drawing.Size(358, 476);
            this.dgFacilities.TabIndex = 24;
            this.dgFacilities.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tsFacility});
            this.dgFacilities.VScrollPosition = 0;
            // 
            // tsFacility
            // 
            this.tsFacility.DataGrid = this.dgFacilities;
            this.tsFacility.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colInclude,
            this.colFacilityName,
            this.colActive,
            this.colCode});
            this.tsFacility.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tsFacility.HeaderForeColor = System.Drawing.Color.White;
            this.tsFacility.MappingName = "lm01";
            this.tsFacility.RowHeadersVisible = false;
            this.tsFacility.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tsFacility.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colInclude
            // 
            this.colInclude.CellFormatHandler = null;
            this.colInclude.ColumnNumber = 0;
            this.colInclude.FalseValue = false;
            this.colInclude.MappingName = "include";
            this.colInclude.NullValue = ((object)(resources.GetObject("colInclude.NullValue")));
            this.colInclude.PaintRed = false;
            this.colInclude.SingleClickCheckBoxChange = true;
            this.colInclude.TrueValue = true;
            this.colInclude.Width = 75;
            // 
            // colFacilityName
            // 
            this.colFacilityName.CellFormatHandler = null;
            this.colFacilityName.ColumnNumber = 0;
            this.colFacilityName.Format = "";
            this.colFacilityName.FormatInfo = null;
            this.colFacilityName.HeaderText = "Disposal Facility Name";
            this.colFacilityName.IsPhoneNumber = false;
            this.colFacilityName.MakeCellsUnEditable = true;
            this.colFacilityName.MappingName = "lm01_name";
            this.colFacilityName.NullText = "";
            this.colFacilityName.ReadOnly = true;
            this.colFacilityName.Width = 262;
            // 
            // colActive
            // 
            this.colActive.CellFormatHandler = null;
            this.colActive.ColumnNumber = 0;
            this.colActive.FalseValue = false;
            this.colActive.MappingName = "lm01_active";
            this.colActive.NullValue = ((object)(resources.GetObject("colActive.NullValue")));
            this.colActive.PaintRed = false;
            this.colActive.ReadOnly = true;
            this.colActive.SingleClickCheckBoxChange = false;
            this.colActive.TrueValue = true;
            this.colActive.Width = 0;
            // 
            // colCode
            // 
            this.colCode.CellFormatHandler = null;
            this.colCode.ColumnNumber = 0;
            this.colCode.Format = "";
            this.colCode.FormatInfo = null;
            this.colCode.IsPhoneNumber = false;
            this.colCode.MakeCellsUnEditable = true;
            this.colCode.MappingName = "lm01_code";
            this.colCode.NullText = "";
            this.colCode.ReadOnly = true;
            this.colCode.Width = 0;
            // 
            // chkHistory
            // 
            this.chkHistory.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.chkHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkHistory.Location = new System.Drawing.Point(16, 12);
            this.chkHistory.Name = "chkHistory";
            this.chkHistory.Size = new System.Drawing.Size(230, 24);
            this.chkHistory.TabIndex = 26;
            this.chkHistory.Text = "Include Historical / Future Rates";
            this.chkHistory.CheckedChanged += new System.EventHandler(this.chkHistory_CheckedChanged);
            // 
            // ucDisposalFacilities
            // 
            this.Controls.Add(this.chkHistory);
            this.Controls.Add(this.chkAllFacilities);
            this.Controls.Add(this.dgFacilities);
            this.Name = "ucDisposalFacilities";
            this.Size = new System.Drawing.Size(642, 532);
            this.Load += new System.EventHandler(this.ucDisposalFacilities_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgFacilities)).EndInit();
            this.ResumeLayout(false);

        }

        private void ucDisposalFacilities_Load(object sender, EventArgs e)
        {
            // include is created as a bit 0, so every site starts unticked and the (bool) casts
            // elsewhere get a value; lm01_dste is aliased to match colCode's lm01_code mapping.
            dtSites = _m_dbCompany.GetDataSet(
                "select cast(0 as bit) as include, lm01_dste as lm01_code, lm01_name, lm01_active from lm01 where lm01_own =1",
                "lm01").Tables[0];
            dgFacilities.DataSource = dtSites.DefaultView;
            dtSites.DefaultView.AllowDelete = false;
            colFacilityName.CellFormatHandler += new CellFormatEventHandler(this.ColourInactiveSites);
        }

        private void chkAllFacilities_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataRow dr in dtSites.Rows)
            {
                // Writes go to the table, and the bound view shows them in the grid.
                dr["include"] = chkAllFacilities.Checked;
            }
        }

        protected void ColourInactiveSites(object sender, CellFormatEventArgs e)
        {
            if (e.Row == dgFacilities.CurrentRowIndex)
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            else
                e.BackBrush = new SolidBrush(Color.White);

            // e.Row indexes the view rather than dtSites.Rows, so the active flag follows the
            // grid's sort order.
            if (!((bool)dtSites.DefaultView[e.Row]["lm01_active"]))
                e.ForeBrush = Brushes.Red;
        }

        private void chkHistory_CheckedChanged(object sender, EventArgs e)
        {
        }
    }
}
