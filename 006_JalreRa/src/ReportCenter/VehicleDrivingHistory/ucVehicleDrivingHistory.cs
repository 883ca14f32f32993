/*
 * User control that holds the date pickers and vehicle checklist for the vehicle driving history
 * report, sized to fill its parent panel. On load it queries the truck table into a data view
 * whose TR01_INCLUDE column starts true for every row. It binds that view to the grid and paints
 * inactive vehicles red. The header check box sets every row's include flag at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TxInterface;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.VehicleDrivingHistory
{
    public class ucVehicleDrivingHistory : ReportCenter.Common.ucBase
    {
        
        public System.Windows.Forms.DateTimePicker dtEndDate;
        public System.Windows.Forms.DateTimePicker dtStartDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        public TxInterface.TxDataGrid dgVehicles;
        private TxInterface.TableStylesCollection tscVehicles;
        private TxInterface.BoolColumn colIncludeVehicle;
        private TxInterface.TextBoxColumn colVehicleDesc;
        private CheckBox chkIncludeAll;
        /// <summary>
        /// Backing view for dgVehicles. ColourVehicle and chkIncludeAll_CheckedChanged index it
        /// directly, so it must be loaded before either runs.
        /// </summary>
        private System.Data.DataView _dvTrucks;


        private System.ComponentModel.IContainer components;

        public ucVehicleDrivingHistory(Panel parent)
        {
            InitializeComponent();

            // With components null, Dispose only calls the base implementation.
            components = null;
            this.Parent = parent;
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }

        private void ucVehicleDrivingHistory_Load(object sender, EventArgs e)
        {
            dtStartDate.Value = dtEndDate.Value = System.DateTime.Today;

            // Trucks
            if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)
            {
                // For this software type, TR01_ACTIVE is read straight from the table.
                _dvTrucks = _m_dbCompany.GetDataView(@"SELECT TR01_NUMB, cast(TR01_NUMB as varchar) + '-' + TR01_DESC as TR01_DESC,  TR01_ACTIVE, cast(1 as bit) as TR01_INCLUDE
                    FROM TR01 ORDER BY TR01_ACTIVE DESC, TR01_NUMB", "TR01");
            }
            else
            {
                // Other types compute TR01_ACTIVE with fn_AssetRepairable, and Manage_iT limits
                // rows to TR01_MI=1. Both queries list active rows first, then sort by number.
                _dvTrucks = _m_dbCompany.GetDataView(@"SELECT TR01_NUMB, cast(TR01_NUMB as varchar) + '-' + TR01_DESC as TR01_DESC,  dbo.fn_AssetRepairable(TR01_NUMB,'') as TR01_ACTIVE, cast(1 as bit) as TR01_INCLUDE
                    FROM TR01" + (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Manage_iT ? " WHERE TR01_MI=1" : "") + " ORDER BY TR01_ACTIVE DESC, TR01_NUMB", "TR01");
            }

            _dvTrucks.AllowNew = false;
            // These mapping names must match the view's table name "TR01" and its column aliases,
            // or the grid styles will not bind.
            tscVehicles.MappingName = "TR01";
            colIncludeVehicle.MappingName = "TR01_INCLUDE";
            colVehicleDesc.MappingName = "TR01_DESC";
            dgVehicles.DataSource = _dvTrucks;
            // Attached after binding so the formatter reads rows from the view that was just
            // loaded.
            colVehicleDesc.CellFormatHandler += ColourVehicle;

            dgVehicles.PecentageSizeColumns(new int[] { 25, 75 });
        }

        protected void ColourVehicle(object sender, CellFormatEventArgs e)
        {
            // Skips row indexes past the end of the view and rows with a null TR01_ACTIVE; only an
            // explicit false paints the description red.
            if ((dgVehicles.DataSource != null) && (_dvTrucks.Count > e.Row))
                if ((_dvTrucks[e.Row]["TR01_ACTIVE"] != System.DBNull.Value))
                    if ((bool)_dvTrucks[e.Row]["TR01_ACTIVE"] == false)
                        e.ForeBrush = new SolidBrush(System.Drawing.Color.Red);
        }

        /// <summary>
        /// Overwrites every row's include flag with the check box state, which discards individual
        /// choices, then refreshes the grid so the boxes redraw.
        /// </summary>
        private void chkIncludeAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (System.Data.DataRowView v in _dvTrucks)
            {
                v["TR01_INCLUDE"] = chkIncludeAll.Checked;
            }
            dgVehicles.Refresh();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dgVehicles = new TxInterface.TxDataGrid();
            this.tscVehicles = new TxInterface.TableStylesCollection();
            this.colIncludeVehicle = new TxInterface.BoolColumn();
            this.colVehicleDesc = new TxInterface.TextBoxColumn();
            this.chkIncludeAll = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgVehicles)).BeginInit();
            this.SuspendLayout();
            // 
            // dtEndDate
            // 
            this.dtEndDate.Location = new System.Drawing.Point(127, 43);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(200, 21);
            this.dtEndDate.TabIndex = 5;
            // 
            // dtStartDate
            // 
            this.dtStartDate.Location = new System.Drawing.Point(127, 14);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(200, 21);
            this.dtStartDate.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(21, 41);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 23);
            this.label6.TabIndex = 7;
            this.label6.Text = "Report End Date:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(21, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 6;
            this.label1.Text = "Report Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgVehicles
            // 
            this.dgVehicles.AllowColumnMoving = false;
            this.dgVehicles.AllowColumnResizing = false;
            this.dgVehicles.AllowMouseWheelScroll = true;
            this.dgVehicles.AllowRowDelete = false;
            this.dgVehicles.AllowRowMoving = false;
            this.dgVehicles.AllowRowResizing = false;
            this.dgVehicles.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgVehicles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgVehicles.CannotMoveRowsBefore = -1;
            this.dgVehicles.CaptionVisible = false;
            this.dgVehicles.CatchCmdKeys = false;
            this.dgVehicles.DataMember = "";
            this.dgVehicles.FlatMode = true;
            this.dgVehicles.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgVehicles.HScrollPosition = 0;
            this.dgVehicles.IgnoreMiddleClick = false;
            this.dgVehicles.IntelligentContextMenu = null;
            this.dgVehicles.KeyboardComboBox = false;
            this.dgVehicles.Location = new System.Drawing.Point(35, 87);
            this.dgVehicles.Name = "dgVehicles";
            this.dgVehicles.OnlyDoubleClickOnCell = true;
            this.dgVehicles.OnlySelectEntireRow = false;
            this.dgVehicles.OnlySelectOneRow = false;
            this.dgVehicles.OnlySingleClickOnCell = false;
            this.dgVehicles.RequireMouseDownBeforeMouseUp = false;
            this.dgVehicles.RightMouseSelects = false;
            this.dgVehicles.SelectEntireRowOnCellClick = true;
            this.dgVehicles.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.dgVehicles.Size = new System.Drawing.Size(292, 350);
            this.dgVehicles.TabIndex = 12;
            this.dgVehicles.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscVehicles});
            this.dgVehicles.VScrollPosition = 0;
            // 
            // tscVehicles
            // 
            this.tscVehicles.DataGrid = this.dgVehicles;
            this.tscVehicles.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colIncludeVehicle,
            this.colVehicleDesc});
            this.tscVehicles.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscVehicles.HeaderForeColor = System.Drawing.Color.White;
            this.tscVehicles.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscVehicles.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colIncludeVehicle
            // 
            this.colIncludeVehicle.CellFormatHandler = null;
            this.colIncludeVehicle.ColumnNumber = 0;
            this.colIncludeVehicle.PaintRed = false;
            this.colIncludeVehicle.SingleClickCheckBoxChange = true;
            this.colIncludeVehicle.Width = 75;
            // 
            // colVehicleDesc
            // 
            this.colVehicleDesc.CellFormatHandler = null;
            this.colVehicleDesc.ColumnNumber = 0;
            this.colVehicleDesc.Format = "";
            this.colVehicleDesc.FormatInfo = null;
            this.colVehicleDesc.HeaderText = "Vehicle";
            this.colVehicleDesc.IsPhoneNumber = false;
            this.colVehicleDesc.MakeCellsUnEditable = true;
            this.colVehicleDesc.MaxLength = 32767;
            this.colVehicleDesc.NullText = "";
            this.colVehicleDesc.ReadOnly = true;
            this.colVehicleDesc.Width = 75;
            // 
            // chkIncludeAll
            // 
            this.chkIncludeAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkIncludeAll.Checked = true;
            this.chkIncludeAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIncludeAll.Location = new System.Drawing.Point(60, 90);
            this.chkIncludeAll.Name = "chkIncludeAll";
            this.chkIncludeAll.Size = new System.Drawing.Size(13, 13);
            this.chkIncludeAll.TabIndex = 13;
            this.chkIncludeAll.UseVisualStyleBackColor = false;
            this.chkIncludeAll.CheckedChanged += new System.EventHandler(this.chkIncludeAll_CheckedChanged);
            // 
            // ucVehicleDrivingHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkIncludeAll);
            this.Controls.Add(this.dgVehicles);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtEndDate);
            this.Controls.Add(this.dtStartDate);
            this.Name = "ucVehicleDrivingHistory";
            this.Load += new System.EventHandler(this.ucVehicleDrivingHistory_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgVehicles)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
