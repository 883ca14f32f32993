/*
 * Shows the vehicles from TR01 in a grid with a tick column and exposes the CODE of each ticked
 * row through Vehicles. On load, FillGrids picks a query by User.iHaulIt, binds the resulting
 * DataView to dgVehicles and hooks ColourTrucks onto the description column. Ticking
 * chkAllVehicles then sets every row's USE flag to match it. Vehicles reads the same DataView, so
 * it reflects whatever the user has ticked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using TxInterface;
using TxReport;
using MelveZo;
using TxObjects;
using JalreRa.ReportCenter.Common;



namespace JalreRa.ReportCenter.SimpleVehicleList
{
    public class ucSimpleVehicleList : JalreRa.ReportCenter.Common.ucBase
    {
        private System.ComponentModel.IContainer components;
        private TxInterface.TxDataGrid dgVehicles;
        private System.Windows.Forms.Label label1;
        private TxInterface.TableStylesCollection tableStylesCollection1;
        private TxInterface.BoolColumn col_USE_TRUCK;
        private TxInterface.TextBoxColumn col_DESC_TRUCK;
        private System.Windows.Forms.CheckBox chkAllVehicles;

        /// <summary>
        /// Walks the bound DataView in view order and collects CODE wherever USE is true. It
        /// returns an empty list when nothing is bound. For example, rows (USE true, CODE 5) and
        /// (USE false, CODE 7) give [5].
        /// </summary>
        public List<int> Vehicles
        {
            get
            {
                List<int> Vehicles = new List<int>();

                if (dgVehicles.DataSource != null)
                {
                    foreach (DataRowView Vehicle in (DataView)dgVehicles.DataSource)
                    {
                        if (Convert.ToBoolean(Vehicle["USE"]))
                        {
                            Vehicles.Add(Convert.ToInt32(Vehicle["CODE"]));
                        }
                    }
                }

                return Vehicles;
            }
        }

        public ucSimpleVehicleList()
        {
            InitializeComponent();            
        }
        /// <summary>
        /// Fills the parent panel from its top-left corner. Because components is null, Dispose
        /// skips disposing it.
        /// </summary>
        public ucSimpleVehicleList(Panel parent)
        {
            InitializeComponent();            
            components = null;
            this.Parent = parent;
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }

        private void ucSimpleVehicleList_Load(object sender, System.EventArgs e)
        {
            FillGrids();
            // The designer never sets Checked, so this change from false to true raises
            // CheckedChanged, which ticks every row after the grid is bound.
            chkAllVehicles.Checked = true;
        }

        private void FillGrids()
        {
            String SQL = "";

            if (User.iHaulIt == (int)User.SoftwareType.Haul_iT)
            {
                SQL = @"-- haul-it - display unusable
                        SELECT CAST(1 as bit) as [USE], TR01_NUMB AS CODE, CAST(TR01_NUMB AS NVARCHAR(20)) + ' - ' + TR01_DESC AS DISPLAY, 
                            tr01_ACTIVE AS ACTIVE, CD15_CODE
                        FROM TR01
                        left outer join cd15 on cd15_code=TR01_REACODE
                        order by active desc, tr01_numb asc";
            }
            else if (User.iHaulIt == (int)User.SoftwareType.Manage_iT)
            {
                // Limits rows to tr01_mi=1 and takes ACTIVE from fn_AssetRepairable instead of the
                // stored active flag.
                SQL = @"-- maintain-it - display unrepairable
                        SELECT CAST(1 as bit) as [USE], TR01_NUMB AS CODE, CAST(TR01_NUMB AS NVARCHAR(20)) + ' - ' + TR01_DESC AS DISPLAY,
	                        dbo.fn_AssetRepairable(TR01_NUMB,'') AS ACTIVE, CD15_CODE
                        FROM TR01
                        left outer join cd15 on cd15_code=TR01_REACODE
                        where tr01_mi=1
                        order by active desc, tr01_numb asc";
            }

            // AllowNew and AllowDelete are false, so the grid cannot add or remove rows; only the
            // USE values change.
            DataView DV = _m_dbCompany.GetDataView(SQL,"TR01");
            DV.AllowNew = false;
            DV.AllowDelete = false;
            dgVehicles.DataSource = DV;
            // Splits the width 20/80 between the tick column and the description column.
            dgVehicles.PercentageSizeColumns(new int[] { 20, 80 });

            col_DESC_TRUCK.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourTrucks);
        }

        protected void ColourTrucks(object sender, CellFormatEventArgs e)
        {
            // e.Row indexes the DataView, which is sorted active-first, so red text for rows whose
            // ACTIVE is false gathers at the bottom.
            if (dgVehicles.DataSource != null && !Convert.ToBoolean(((DataView)dgVehicles.DataSource)[e.Row]["ACTIVE"]))
            {
                e.ForeBrush = Brushes.Red;
            }
        }

        private void chkAllVehicles_CheckedChanged(object sender, EventArgs e)
        {
            if (dgVehicles.DataSource != null)
            {
                foreach (DataRowView Vehicle in (DataView)dgVehicles.DataSource)
                {
                    // Writes through each DataRowView into the bound table; the Refresh below
                    // repaints the boxes.
                    Vehicle["USE"] = chkAllVehicles.Checked;
                }
            }

            dgVehicles.Refresh();
        }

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

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.dgVehicles = new TxInterface.TxDataGrid();
            this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
            this.col_USE_TRUCK = new TxInterface.BoolColumn();
            this.col_DESC_TRUCK = new TxInterface.TextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.chkAllVehicles = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgVehicles)).BeginInit();
            this.SuspendLayout();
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
            this.dgVehicles.Location = new System.Drawing.Point(79, 34);
            this.dgVehicles.Name = "dgVehicles";
            this.dgVehicles.OnlyDoubleClickOnCell = true;
            this.dgVehicles.OnlySelectEntireRow = false;
            this.dgVehicles.OnlySelectOneRow = false;
            this.dgVehicles.OnlySingleClickOnCell = false;
            this.dgVehicles.RequireMouseDownBeforeMouseUp = false;
            this.dgVehicles.RightMouseSelects = false;
            this.dgVehicles.SelectEntireRowOnCellClick = true;
            this.dgVehicles.Size = new System.Drawing.Size(248, 275);
            this.dgVehicles.TabIndex = 0;
            this.dgVehicles.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection1});
            this.dgVehicles.VScrollPosition = 0;
            // 
            // tableStylesCollection1
            // 
            this.tableStylesCollection1.DataGrid = this.dgVehicles;
            this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE_TRUCK,
            this.col_DESC_TRUCK});
            this.tableStylesCollection1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection1.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection1.MappingName = "TR01";
            this.tableStylesCollection1.ReadOnly = true;
            this.tableStylesCollection1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USE_TRUCK
            // 
            this.col_USE_TRUCK.AllowNull = false;
            this.col_USE_TRUCK.CellFormatHandler = null;
            this.col_USE_TRUCK.ColumnNumber = 0;
            this.col_USE_TRUCK.MappingName = "USE";
            this.col_USE_TRUCK.PaintRed = false;
            this.col_USE_TRUCK.SingleClickCheckBoxChange = true;
            this.col_USE_TRUCK.Width = 75;
            // 
            // col_DESC_TRUCK
            // 
            this.col_DESC_TRUCK.CellFormatHandler = null;
            this.col_DESC_TRUCK.ColumnNumber = 0;
            this.col_DESC_TRUCK.Format = "";
            this.col_DESC_TRUCK.FormatInfo = null;
            this.col_DESC_TRUCK.HeaderText = "Truck";
            this.col_DESC_TRUCK.IsPhoneNumber = false;
            this.col_DESC_TRUCK.MakeCellsUnEditable = false;
            this.col_DESC_TRUCK.MappingName = "DISPLAY";
            this.col_DESC_TRUCK.MaxLength = 32767;
            this.col_DESC_TRUCK.NullText = "";
            this.col_DESC_TRUCK.Width = 75;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Vehicles:";
            // 
            // chkAllVehicles
            // 
            this.chkAllVehicles.AutoSize = true;
            this.chkAllVehicles.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAllVehicles.Location = new System.Drawing.Point(93, 38);
            this.chkAllVehicles.Name = "chkAllVehicles";
            this.chkAllVehicles.Size = new System.Drawing.Size(15, 14);
            this.chkAllVehicles.TabIndex = 3;
            this.chkAllVehicles.UseVisualStyleBackColor = false;
            this.chkAllVehicles.CheckedChanged += new System.EventHandler(this.chkAllVehicles_CheckedChanged);
            // 
            // ucSimpleVehicleList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkAllVehicles);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgVehicles);
            this.Name = "ucSimpleVehicleList";
            this.Size = new System.Drawing.Size(624, 574);
            this.Load += new System.EventHandler(this.ucSimpleVehicleList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgVehicles)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
