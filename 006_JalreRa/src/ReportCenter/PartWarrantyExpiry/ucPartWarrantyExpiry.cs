/*
 * Sets up a report criteria panel with start and end dates, a checklist of parts and a checklist
 * of assets that switches between vehicles and containers. On load both dates are set to today and
 * three DataViews are read from the company database, each with a bit column named use that starts
 * at 1, so every row begins selected. dgAssets shows either the vehicle or the container view,
 * with the matching table style, according to the radio buttons. Each select-all checkbox writes
 * its state into the use column of every row its grid currently shows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MelveZo;
using TxInterface;
using TxObjects;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.PartWarrantyExpiry
{
    public class ucPartWarrantyExpiry : ucBase
    {
        // Private variables
        DataView dv_Parts = new DataView();

        /// <summary>
        /// Both asset views are loaded once in Load and kept, so switching asset type rebinds the
        /// grid without a new query, and each view keeps its own row selections.
        /// </summary>
        DataView dv_Vehicles = new DataView();
        DataView dv_Containers = new DataView();

        // Default constructor
        // Required for Interface - DO NOT REMOVE!!!
        public ucPartWarrantyExpiry()
            : base()
        {
            InitializeComponent();
        }

        // Overloaded constructor
        public ucPartWarrantyExpiry(Panel parent)
            : base()
        {
            InitializeComponent();  // GUI Form Layout
            components = null;      // dispose designer components

            // Anchor contructed control to panel and size to panel
            Parent = parent;
            // Parent must be set before this line, because the bounds come from its width and
            // height.
            SetBounds(0, 0, Parent.Width, Parent.Height);
        }
        #region Event Handler Functions - No Modification

        private void ucPartWarrantyExpiry_Load(object sender, System.EventArgs e)
        {
            dtpStart.Value = DateTime.Today;
            dtpEnd.Value = DateTime.Today;

            rbVehicle.Checked = true;
            dgParts.PercentageSizeColumns(new int[] { 20, 80 });

            // The column is aliased use, while the handlers index it as USE; that works because
            // DataRowView falls back to a case-insensitive column name match.
            dv_Parts = _m_dbCompany.GetDataView(@"  SELECT PT01_NUMBER as CODE, PT01_NUMBER + ' - ' + PT01_DESC as [DESC], PT01_ACTIVE as ACTIVE ,cast(1 as bit) as [use]
                                                    FROM PT01 
                                                    ORDER BY PT01_NUMBER", "PARTS");

            dv_Parts.AllowNew = false;
            dv_Parts.AllowDelete = false;
            // The view must be bound before chkAllPart is checked below, because that fires its
            // handler, which casts dgParts.DataSource to a DataView and iterates it.
            dgParts.DataSource = dv_Parts;
            dgParts.CurrentCell = new DataGridCell(0, 1);
            chkAllPart.Checked = true;

            // Lists only rows with TR01_MI equal to 1, sorted by the fn_AssetRepairable value
            // descending and then by code; the container query below follows the same pattern
            // against CI01.
            dv_Vehicles = _m_dbCompany.GetDataView(@"SELECT TR01_NUMB as CODE, cast(TR01_NUMB as varchar) + '-' + TR01_DESC as NAME,  dbo.fn_AssetRepairable(TR01_NUMB,'')  as ACTIVE, tr01_type as Asset_Type,cast(1 as bit) as [use]
                                                    FROM TR01
                                                    WHERE TR01_MI=1
                                                    ORDER BY ACTIVE DESC, code", "VEHICLES");
            dv_Vehicles.AllowNew = false;
            dv_Vehicles.AllowDelete = false;

            dv_Containers = _m_dbCompany.GetDataView(@" SELECT CI01_UNIT as code, cast(CI01_UNIT as varchar) + '-' + CI01_TYPE as NAME,  dbo.fn_AssetRepairable(0, CI01_UNIT) as ACTIVE, CI01_type as Asset_Type,cast(1 as bit) as [use]
                                                        FROM CI01
                                                        WHERE CI01_MI=1
                                                        ORDER BY ACTIVE DESC, code", "CONTAINERS");
            dv_Containers.AllowNew = false;
            dv_Containers.AllowDelete = false;

            dgAssets.PercentageSizeColumns(new int[] { 20, 80 });
            // Only the style for the current asset type is kept; the rbVehicle handler clears and
            // re-adds it on each switch.
            dgAssets.TableStyles.Clear();
            // The designer checks rbVehicle before subscribing its handler, and checking it again
            // above raises no event, so this setup repeats what rbVehicle_CheckedChanged does.
            dgAssets.TableStyles.Add(rbVehicle.Checked ? tscVehicle : tscContainer);
            dgAssets.DataSource = rbVehicle.Checked ? dv_Vehicles : dv_Containers;
            dgAssets.CurrentCell = new DataGridCell(0, 1);

            chkAllAsset.Checked = true;
        }

        private void chkAllPart_CheckedChanged(object sender, EventArgs e)
        {
            // Changes only the view bound at this moment, so for dgAssets only the vehicle or the
            // container list is affected.
            foreach (DataRowView r in (DataView)dgParts.DataSource)
            {
                r["USE"] = chkAllPart.Checked;
            }
            dgParts.Refresh();
        }

        private void chkAllAsset_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataRowView r in (DataView)dgAssets.DataSource)
            {
                r["USE"] = chkAllAsset.Checked;
            }
            dgAssets.Refresh();
        }


        private void rbVehicle_CheckedChanged(object sender, EventArgs e)
        {
            // A radio button raises CheckedChanged when it is checked and also when it is
            // unchecked, so this handler also runs when rbContainer is chosen.
            dgAssets.TableStyles.Clear();
            dgAssets.TableStyles.Add(rbVehicle.Checked ? tscVehicle : tscContainer);
            dgAssets.DataSource = rbVehicle.Checked ? dv_Vehicles : dv_Containers;

            // CheckedChanged fires only if the box was unchecked; if it was already checked, the
            // newly bound view keeps its existing use values.
            chkAllAsset.Checked = true;

            dgAssets.PercentageSizeColumns(new int[] { 20, 80 });
        }

        #endregion

        #region Windows Form Designer generated code - No Modification

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The overloaded constructor sets components to null, and in that case only the base
            // disposal runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// GUI Layout - Do Not Modify
        /// </summary>
        private void InitializeComponent()
        {
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkAllPart = new System.Windows.Forms.CheckBox();
            this.dgParts = new TxInterface.TxDataGrid();
            this.tscPart = new TxInterface.TableStylesCollection();
            this.col_USEPart = new TxInterface.BoolColumn();
            this.col_DESC = new TxInterface.TextBoxColumn();
            this.tscVehicle = new TxInterface.TableStylesCollection();
            this.dgAssets = new TxInterface.TxDataGrid();
            this.tscContainer = new TxInterface.TableStylesCollection();
            this.colContainerUse = new TxInterface.BoolColumn();
            this.colContainerDesc = new TxInterface.TextBoxColumn();
            this.col_USEVehicle = new TxInterface.BoolColumn();
            this.col_VehicleDesc = new TxInterface.TextBoxColumn();
            this.chkAllAsset = new System.Windows.Forms.CheckBox();
            this.gbAssetType = new System.Windows.Forms.GroupBox();
            this.rbVehicle = new System.Windows.Forms.RadioButton();
            this.rbContainer = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgParts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAssets)).BeginInit();
            this.gbAssetType.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtpStart
            // 
            this.dtpStart.Location = new System.Drawing.Point(126, 14);
            this.dtpStart.Margin = new System.Windows.Forms.Padding(4);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(265, 24);
            this.dtpStart.TabIndex = 0;
            // 
            // dtpEnd
            // 
            this.dtpEnd.Location = new System.Drawing.Point(126, 53);
            this.dtpEnd.Margin = new System.Windows.Forms.Padding(4);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(265, 24);
            this.dtpEnd.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 12);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 30);
            this.label1.TabIndex = 2;
            this.label1.Text = "Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 52);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(115, 30);
            this.label2.TabIndex = 3;
            this.label2.Text = "End Date:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkAllPart
            // 
            this.chkAllPart.AutoSize = true;
            this.chkAllPart.BackColor = System.Drawing.Color.SeaGreen;
            this.chkAllPart.Location = new System.Drawing.Point(63, 107);
            this.chkAllPart.Margin = new System.Windows.Forms.Padding(4);
            this.chkAllPart.Name = "chkAllPart";
            this.chkAllPart.Size = new System.Drawing.Size(18, 17);
            this.chkAllPart.TabIndex = 16;
            this.chkAllPart.UseVisualStyleBackColor = false;
            this.chkAllPart.CheckedChanged += new System.EventHandler(this.chkAllPart_CheckedChanged);
            // 
            // dgParts
            // 
            this.dgParts.AllowColumnMoving = false;
            this.dgParts.AllowColumnResizing = false;
            this.dgParts.AllowMouseWheelScroll = true;
            this.dgParts.AllowRowDelete = false;
            this.dgParts.AllowRowMoving = false;
            this.dgParts.AllowRowResizing = false;
            this.dgParts.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgParts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgParts.CannotMoveRowsBefore = -1;
            this.dgParts.CaptionVisible = false;
            this.dgParts.CatchCmdKeys = false;
            this.dgParts.DataMember = "";
            this.dgParts.FlatMode = true;
            this.dgParts.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgParts.HScrollPosition = 0;
            this.dgParts.IgnoreMiddleClick = false;
            this.dgParts.IntelligentContextMenu = null;
            this.dgParts.KeyboardComboBox = false;
            this.dgParts.Location = new System.Drawing.Point(38, 103);
            this.dgParts.Margin = new System.Windows.Forms.Padding(4);
            this.dgParts.Name = "dgParts";
            this.dgParts.OnlyDoubleClickOnCell = true;
            this.dgParts.OnlySelectEntireRow = false;
            this.dgParts.OnlySelectOneRow = true;
            this.dgParts.OnlySingleClickOnCell = false;
            this.dgParts.RequireMouseDownBeforeMouseUp = false;
            this.dgParts.RightMouseSelects = false;
            this.dgParts.SelectEntireRowOnCellClick = true;
            this.dgParts.Size = new System.Drawing.Size(390, 603);
            this.dgParts.TabIndex = 17;
            this.dgParts.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
        this.tscPart});
            this.dgParts.VScrollPosition = 0;
            // 
            // tscPart
            // 
            this.tscPart.DataGrid = this.dgParts;
            this.tscPart.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
        this.col_USEPart,
        this.col_DESC});
            this.tscPart.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscPart.HeaderForeColor = System.Drawing.Color.White;
            this.tscPart.MappingName = "PARTS";
            this.tscPart.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscPart.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USEPart
            // 
            this.col_USEPart.CellFormatHandler = null;
            this.col_USEPart.ColumnNumber = 0;
            this.col_USEPart.MappingName = "USE";
            this.col_USEPart.PaintRed = false;
            this.col_USEPart.SingleClickCheckBoxChange = true;
            this.col_USEPart.Width = 75;
            // 
            // col_DESC
            // 
            this.col_DESC.CellFormatHandler = null;
            this.col_DESC.ColumnNumber = 0;
            this.col_DESC.Format = "";
            this.col_DESC.FormatInfo = null;
            this.col_DESC.HeaderText = "Part";
            this.col_DESC.IsPhoneNumber = false;
            this.col_DESC.MakeCellsUnEditable = true;
            this.col_DESC.MappingName = "DESC";
            this.col_DESC.MaxLength = 32767;
            this.col_DESC.NullText = "";
            this.col_DESC.Width = 75;
            // 
            // tscVehicle
            // 
            this.tscVehicle.DataGrid = this.dgAssets;
            this.tscVehicle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
        this.col_USEVehicle,
        this.col_VehicleDesc});
            this.tscVehicle.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscVehicle.HeaderForeColor = System.Drawing.Color.White;
            this.tscVehicle.MappingName = "VEHICLES";
            this.tscVehicle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscVehicle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // dgAssets
            // 
            this.dgAssets.AllowColumnMoving = false;
            this.dgAssets.AllowColumnResizing = false;
            this.dgAssets.AllowMouseWheelScroll = true;
            this.dgAssets.AllowRowDelete = false;
            this.dgAssets.AllowRowMoving = false;
            this.dgAssets.AllowRowResizing = false;
            this.dgAssets.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgAssets.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgAssets.CannotMoveRowsBefore = -1;
            this.dgAssets.CaptionVisible = false;
            this.dgAssets.CatchCmdKeys = false;
            this.dgAssets.DataMember = "";
            this.dgAssets.FlatMode = true;
            this.dgAssets.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgAssets.HScrollPosition = 0;
            this.dgAssets.IgnoreMiddleClick = false;
            this.dgAssets.IntelligentContextMenu = null;
            this.dgAssets.KeyboardComboBox = false;
            this.dgAssets.Location = new System.Drawing.Point(467, 103);
            this.dgAssets.Margin = new System.Windows.Forms.Padding(4);
            this.dgAssets.Name = "dgAssets";
            this.dgAssets.OnlyDoubleClickOnCell = false;
            this.dgAssets.OnlySelectEntireRow = false;
            this.dgAssets.OnlySelectOneRow = false;
            this.dgAssets.OnlySingleClickOnCell = true;
            this.dgAssets.RequireMouseDownBeforeMouseUp = false;
            this.dgAssets.RightMouseSelects = false;
            this.dgAssets.RowHeadersVisible = false;
            this.dgAssets.SelectEntireRowOnCellClick = true;
            this.dgAssets.Size = new System.Drawing.Size(350, 603);
            this.dgAssets.TabIndex = 18;
            this.dgAssets.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
        this.tscVehicle,
        this.tscContainer});
            this.dgAssets.VScrollPosition = 0;
            // 
            // tscContainer
            // 
            this.tscContainer.DataGrid = this.dgAssets;
            this.tscContainer.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
        this.colContainerUse,
        this.colContainerDesc});
            this.tscContainer.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscContainer.HeaderForeColor = System.Drawing.Color.White;
            this.tscContainer.MappingName = "CONTAINERS";
            this.tscContainer.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscContainer.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colContainerUse
            // 
            this.colContainerUse.CellFormatHandler = null;
            this.colContainerUse.ColumnNumber = 0;
            this.colContainerUse.MappingName = "USE";
            this.colContainerUse.PaintRed = false;
            this.colContainerUse.SingleClickCheckBoxChange = true;
            this.colContainerUse.Width = 75;
            // 
            // colContainerDesc
            // 
            this.colContainerDesc.CellFormatHandler = null;
            this.colContainerDesc.ColumnNumber = 0;
            this.colContainerDesc.Format = "";
            this.colContainerDesc.FormatInfo = null;
            this.colContainerDesc.HeaderText = "Container";
            this.colContainerDesc.IsPhoneNumber = false;
            this.colContainerDesc.MakeCellsUnEditable = true;
            this.colContainerDesc.MappingName = "NAME";
            this.colContainerDesc.MaxLength = 32767;
            this.colContainerDesc.NullText = "";
            this.colContainerDesc.ReadOnly = true;
            this.colContainerDesc.Width = 75;
            // 
            // col_USEVehicle
            // 
            this.col_USEVehicle.CellFormatHandler = null;
            this.col_USEVehicle.ColumnNumber = 0;
            this.col_USEVehicle.MappingName = "USE";
            this.col_USEVehicle.PaintRed = false;
            this.col_USEVehicle.ReadOnly = true;
            this.col_USEVehicle.SingleClickCheckBoxChange = true;
            this.col_USEVehicle.Width = 75;
            // 
            // col_VehicleDesc
            // 
            this.col_VehicleDesc.CellFormatHandler = null;
            this.col_VehicleDesc.ColumnNumber = 0;
            this.col_VehicleDesc.Format = "";
            this.col_VehicleDesc.FormatInfo = null;
            this.col_VehicleDesc.HeaderText = "Vehicle";
            this.col_VehicleDesc.IsPhoneNumber = false;
            this.col_VehicleDesc.MakeCellsUnEditable = false;
            this.col_VehicleDesc.MappingName = "NAME";
            this.col_VehicleDesc.MaxLength = 32767;
            this.col_VehicleDesc.NullText = "";
            this.col_VehicleDesc.ReadOnly = true;
            this.col_VehicleDesc.Width = 75;
            // 
            // chkAllAsset
            // 
            this.chkAllAsset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAllAsset.Location = new System.Drawing.Point(488, 107);
            this.chkAllAsset.Margin = new System.Windows.Forms.Padding(4);
            this.chkAllAsset.Name = "chkAllAsset";
            this.chkAllAsset.Size = new System.Drawing.Size(17, 17);
            this.chkAllAsset.TabIndex = 19;
            this.chkAllAsset.UseVisualStyleBackColor = false;
            this.chkAllAsset.CheckedChanged += new System.EventHandler(this.chkAllAsset_CheckedChanged);
            // 
            // gbAssetType
            // 
            this.gbAssetType.Controls.Add(this.rbVehicle);
            this.gbAssetType.Controls.Add(this.rbContainer);
            this.gbAssetType.Location = new System.Drawing.Point(479, 12);
            this.gbAssetType.Margin = new System.Windows.Forms.Padding(4);
            this.gbAssetType.Name = "gbAssetType";
            this.gbAssetType.Padding = new System.Windows.Forms.Padding(4);
            this.gbAssetType.Size = new System.Drawing.Size(319, 68);
            this.gbAssetType.TabIndex = 20;
            this.gbAssetType.TabStop = false;
            this.gbAssetType.Text = "Asset Type";
            // 
            // rbVehicle
            // 
            this.rbVehicle.AutoSize = true;
            this.rbVehicle.Checked = true;
            this.rbVehicle.Location = new System.Drawing.Point(19, 29);
            this.rbVehicle.Margin = new System.Windows.Forms.Padding(4);
            this.rbVehicle.Name = "rbVehicle";
            this.rbVehicle.Size = new System.Drawing.Size(70, 21);
            this.rbVehicle.TabIndex = 0;
            this.rbVehicle.TabStop = true;
            this.rbVehicle.Text = "Vehicle";
            this.rbVehicle.UseVisualStyleBackColor = true;
            this.rbVehicle.CheckedChanged += new System.EventHandler(this.rbVehicle_CheckedChanged);
            // 
            // rbContainer
            // 
            this.rbContainer.AutoSize = true;
            this.rbContainer.Location = new System.Drawing.Point(104, 29);
            this.rbContainer.Margin = new System.Windows.Forms.Padding(4);
            this.rbContainer.Name = "rbContainer";
            this.rbContainer.Size = new System.Drawing.Size(88, 21);
            this.rbContainer.TabIndex = 1;
            this.rbContainer.Text = "Container";
            this.rbContainer.UseVisualStyleBackColor = true;
            // 
            // ucPartWarrantyExpiry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbAssetType);
            this.Controls.Add(this.chkAllAsset);
            this.Controls.Add(this.dgAssets);
            this.Controls.Add(this.chkAllPart);
            this.Controls.Add(this.dgParts);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.dtpStart);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ucPartWarrantyExpiry";
            this.Size = new System.Drawing.Size(832, 767);
            this.Load += new System.EventHandler(this.ucPartWarrantyExpiry_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgParts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAssets)).EndInit();
            this.gbAssetType.ResumeLayout(false);
            this.gbAssetType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public DateTimePicker dtpStart;
        public DateTimePicker dtpEnd;

        private System.Windows.Forms.CheckBox chkAllPart;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public TxInterface.TxDataGrid dgParts;
        private TxInterface.TableStylesCollection tscPart;
        private TxInterface.BoolColumn col_USEPart;
        private TxInterface.TextBoxColumn col_DESC;
        private System.Windows.Forms.CheckBox chkAllAsset;
        public TxInterface.TxDataGrid dgAssets;
        private TxInterface.TableStylesCollection tscVehicle;
        private TxInterface.BoolColumn col_USEVehicle;
        private TxInterface.TextBoxColumn col_VehicleDesc;
        private TxInterface.TableStylesCollection tscContainer;
        private TxInterface.BoolColumn colContainerUse;
        private TxInterface.TextBoxColumn colContainerDesc;
        private System.Windows.Forms.GroupBox gbAssetType;
        public System.Windows.Forms.RadioButton rbVehicle;
        public System.Windows.Forms.RadioButton rbContainer;
        #endregion
    }
}
