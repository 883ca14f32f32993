/*
 * Lets the user pick price classes, zones, customer types and service types from four checkbox
 * grids and turns those picks into filter strings for a report. On load, each lookup table is read
 * into a DataView with an extra INCLUDE column set to 1, so every row starts ticked, matching the
 * header checkboxes, which also start checked. The grids edit INCLUDE row by row, and each header
 * checkbox sets it on every row at once. Cell-format handlers shade the current row and paint
 * inactive rows red. VerifyEntry must run after Load has filled the views; it reads INCLUDE from
 * the four grids and returns comma-separated code and description lists.
 */
#region Using Directives
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;

using TxObjects;
using TxInterface;
using TxReport;

using MelveZo.MessageDialogs;
#endregion

namespace JalreRa.ReportCenter.CustomersByPriceClassAndZone
{
	public class ucCustomersByPriceClassAndZone : JalreRa.ReportCenter.Common.ucBase
	{
		/// <summary>
		/// Caption of the message box shown when a grid has no ticked rows.
		/// </summary>
		const string WINDOW_TITLE = "Customers By Price Class And Zone Report";
		#region Variable Declarations
		/// <summary>
		/// Each view holds the INCLUDE flag that the grid, the header checkbox and
		/// _verifyGridSelection all share; the views stay null until the Load handler runs.
		/// </summary>
		private System.Data.DataView _dvPriceClasses;
		private System.Data.DataView _dvZones;
		private DataView _dvCustTypes;
		private DataView _dvServTypes;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox chkSelectPriceClasses;
		private TxInterface.TxDataGrid dgPriceClasses;
		private TxInterface.TableStylesCollection tscPriceClasses;
		private TxInterface.BoolColumn colIncludePriceClass;
		private TxInterface.TextBoxColumn colPriceClass;
		private TxInterface.TxDataGrid dgZones;
		private System.Windows.Forms.CheckBox chkSelectZones;
		private TxInterface.TableStylesCollection tscZones;
		private TxInterface.BoolColumn colIncludeZone;
		private TxInterface.TextBoxColumn colZone;
		private TxInterface.TxDataGrid dgCustTypes;
		private System.Windows.Forms.CheckBox chkSelectCustTypes;
		private TxInterface.TableStylesCollection tscCustTypes;
		private TxInterface.BoolColumn colIncludeCustType;
		private TxInterface.TextBoxColumn colCustType;
		private TxInterface.TxDataGrid dgServTypes;
		private System.Windows.Forms.CheckBox chkSelectServTypes;
		private TxInterface.TableStylesCollection tscServTypes;
		private TxInterface.BoolColumn colIncludeServType;
		private TxInterface.TextBoxColumn colServType;
		public System.Windows.Forms.CheckBox chkIncludeClosed;
		#endregion

		public ucCustomersByPriceClassAndZone(Panel parent)
		{
			InitializeComponent();
			components = null;

			// Sizes the control to fill the parent panel as it is at construction; later resizes
			// of the panel are not followed here.
			Parent = parent;
			SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
		}

		private void ucCustomersByPriceClassAndZone_Load(object sender, System.EventArgs e)
		{
			// Price Classes

			_dvPriceClasses = _m_dbCompany.GetDataView("SELECT PC01.*, cast(1 as bit) as INCLUDE FROM PC01 order by PC01_ACTIVE desc, PC01_NAME", "PC01");
			// Rows can't be added or removed, so the view keeps exactly the rows the query
			// returned.
			_dvPriceClasses.AllowNew = false;
			_dvPriceClasses.AllowDelete = false;

			// WinForms applies a table style only when its MappingName matches the bound table's
			// name, and each column style only when it matches a column name; a mismatch falls
			// back to the default grid layout.
			tscPriceClasses.MappingName = "PC01";
			colPriceClass.MappingName = "PC01_NAME";
			colIncludePriceClass.MappingName = "INCLUDE";
			dgPriceClasses.DataSource = _dvPriceClasses;

			// The handler is hooked to both columns so the whole row, checkbox included, gets the
			// same colours.
			colPriceClass.CellFormatHandler += ColourPriceClass;
			colIncludePriceClass.CellFormatHandler += ColourPriceClass;

			// The two percentages are given in the grid's column order: checkbox column first,
			// then name.
			dgPriceClasses.PercentageSizeColumns(new int[] { 20, 80 });

			// Zones

			_dvZones = _m_dbCompany.GetDataView("SELECT ZONEH.*, cast(1 as bit) as INCLUDE FROM ZONEH order by ZONEH_ACTIVE desc, ZONEH_NAME", "ZONEH");
			_dvZones.AllowNew = false;
			_dvZones.AllowDelete = false;

			tscZones.MappingName = "ZONEH";
			colZone.MappingName = "ZONEH_NAME";
			colIncludeZone.MappingName = "INCLUDE";
			dgZones.DataSource = _dvZones;

			colZone.CellFormatHandler += ColourZone;
			colIncludeZone.CellFormatHandler += ColourZone;

			dgZones.PercentageSizeColumns(new int[] { 20, 80 });

			// Cust Types

			_dvCustTypes = _m_dbCompany.GetDataView("select CD11.*, cast(1 as bit) as INCLUDE from CD11 order by CD11_ACTIVE desc, CD11_DESC", "CD11");
			_dvCustTypes.AllowNew = false;
			_dvCustTypes.AllowDelete = false;

			tscCustTypes.MappingName = "CD11";
			colCustType.MappingName = "CD11_DESC";
			colIncludeCustType.MappingName = "INCLUDE";
			dgCustTypes.DataSource = _dvCustTypes;

			colCustType.CellFormatHandler += ColourCustType;
			colIncludeCustType.CellFormatHandler += ColourCustType;

			dgCustTypes.PercentageSizeColumns(new int[] { 20, 80 });

			// Serv Types

			_dvServTypes = _m_dbCompany.GetDataView("select CD05.*, cast(1 as bit) as INCLUDE from CD05 order by CD05_ACTIVE desc, CD05_DESC", "CD05");
			_dvServTypes.AllowNew = false;
			_dvServTypes.AllowDelete = false;

			tscServTypes.MappingName = "CD05";
			colIncludeServType.MappingName = "INCLUDE";
			colServType.MappingName = "CD05_DESC";
			dgServTypes.DataSource = _dvServTypes;

			colServType.CellFormatHandler += ColourServType;
			colIncludeServType.CellFormatHandler += ColourServType;

			dgServTypes.PercentageSizeColumns(new int[] { 20, 80 });
		}

		protected void ColourPriceClass(object sender, CellFormatEventArgs e)
		{
			// Highlights the grid's current row in the same pale yellow as the table style's
			// SelectionBackColor; every other row is reset to white.
			if (e.Row == dgPriceClasses.CurrentRowIndex)
			{
				e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
			}
			else
			{
				e.BackBrush = new SolidBrush(Color.White);
			}

			// Rows whose ACTIVE flag is false are drawn with red text, on top of either
			// background.
			if ((bool)_dvPriceClasses[e.Row]["PC01_ACTIVE"] == false)
			{
				e.ForeBrush = Brushes.Red;
			}
		}

		private void chkSelectPriceClasses_CheckedChanged(object sender, System.EventArgs e)
		{
			// Overwrites INCLUDE on every row, so unticking the header clears any individual
			// choices the user made.
			foreach (DataRowView drv in _dvPriceClasses)
			{
				drv["INCLUDE"] = chkSelectPriceClasses.Checked;
			}

			// Forces a repaint so the checkbox cells show the new values.
			dgPriceClasses.Refresh();
		}

		protected void ColourZone(object sender, CellFormatEventArgs e)
		{
			if (e.Row == dgZones.CurrentRowIndex)
			{
				e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
			}
			else
			{
				e.BackBrush = new SolidBrush(Color.White);
			}

			if ((bool)_dvZones[e.Row]["ZONEH_ACTIVE"] == false)
			{
				e.ForeBrush = Brushes.Red;
			}
		}

		private void chkSelectZones_CheckedChanged(object sender, System.EventArgs e)
		{
			foreach (DataRowView drv in _dvZones)
			{
				drv["INCLUDE"] = chkSelectZones.Checked;
			}

			dgZones.Refresh();
		}

		protected void ColourCustType(object sender, CellFormatEventArgs e)
		{
			if (e.Row == dgCustTypes.CurrentRowIndex)
			{
				e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
			}
			else
			{
				e.BackBrush = new SolidBrush(Color.White);
			}

			if ((bool) _dvCustTypes[e.Row]["CD11_ACTIVE"] == false)
			{
				e.ForeBrush = Brushes.Red;
			}
		}

		private void chkSelectCustTypes_CheckedChanged(object sender, System.EventArgs e)
		{
			foreach (DataRowView drv in _dvCustTypes)
			{
				drv["INCLUDE"] = chkSelectCustTypes.Checked;
			}
			dgCustTypes.Refresh();
		}

		protected void ColourServType(object sender, CellFormatEventArgs e)
		{
			if (e.Row == dgServTypes.CurrentRowIndex)
			{
				e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
			}
			else
			{
				e.BackBrush = new SolidBrush(Color.White);
			}

			if ((bool)_dvServTypes[e.Row]["CD05_ACTIVE"] == false)
			{
				e.ForeBrush = Brushes.Red;
			}
		}

		private void chkSelectServTypes_CheckedChanged(object sender, System.EventArgs e)
		{
			foreach (DataRowView drv in _dvServTypes)
			{
				drv["INCLUDE"] = chkSelectServTypes.Checked;
			}
			dgServTypes.Refresh();
		}

		public bool VerifyEntry(ref string strPriceClassIDs, ref string strPriceClasses,
								ref string strZoneCodes, ref string strZones,
								ref string strCustTypeCodes, ref string strCustTypes,
								ref string strServTypeCodes, ref string strServTypes)
		{
			// All eight outputs are cleared first, so if a later grid fails, its outputs and those
			// of the grids after it stay empty.
			strPriceClassIDs = strPriceClasses = strZoneCodes = strZones = 
			strCustTypeCodes = strCustTypes = strServTypeCodes = strServTypes = "";


			// Grids are checked in order: price class, zone, customer type, service type, and
			// checking stops at the first grid with nothing ticked. Price class IDs are left
			// unquoted; the other three code lists are quoted as string literals.
			if (_verifyGridSelection("Price Class", dgPriceClasses, _dvPriceClasses, "PC01_ID", ref strPriceClassIDs, false,
				"PC01_NAME",ref strPriceClasses) == false)
			{
				return false;
			}
			if (_verifyGridSelection("Zone", dgZones, _dvZones, "ZONEH_CODE", ref strZoneCodes, true,
					"ZONEH_NAME", ref strZones) == false)
			{
				return false;
			}
			if (_verifyGridSelection("Customer Type", dgCustTypes, _dvCustTypes, "CD11_CODE", ref strCustTypeCodes, true, 
					"CD11_DESC", ref strCustTypes) == false)
			{
				return false;
			}
			if (_verifyGridSelection("Service Type", dgServTypes, _dvServTypes, "CD05_CODE", ref strServTypeCodes, true, 
					"CD05_DESC", ref strServTypes) == false)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Builds the list of ticked codes and the list of their descriptions from one view.
		/// Example with quotes: rows A and O'B ticked and C unticked give codes 'A','O''B' and
		/// descriptions from those two rows. If every row is ticked, codes become empty and
		/// descriptions become All. If no row is ticked, or the view is empty, it shows a message,
		/// focuses the grid and returns false.
		/// </summary>
		private bool _verifyGridSelection(string strCodeType, TxDataGrid dgGrid, DataView dvSource, string strCodeColName, ref string strCodeList, bool bAddQuotes,
											string strDescColName, ref string strCodeDescList)
		{
			strCodeList = strCodeDescList = "";
			bool bSelected = false;
			bool bAllSelected = true;

			foreach (DataRowView drv in dvSource)
			{
				if ((bool)drv["INCLUDE"] == true)
				{
					bSelected = true;
					string strCode = drv[strCodeColName].ToString();
					// With bAddQuotes, each code is wrapped in single quotes with inner quotes
					// doubled; without it, the code is added as-is. Either way a trailing comma
					// follows, which is trimmed below.
					strCodeList += (bAddQuotes ? "'" : "") + (bAddQuotes ? strCode.Replace("'", "''") : strCode) + (bAddQuotes ? "'," : ",");
					strCodeDescList += drv[strDescColName].ToString() + ",";
				}
				else
				{
					// One unticked row is enough to stop the All shortcut.
					bAllSelected = false;
				}
			}

			if (bSelected == false)
			{
				TxMessageDialog.Show("No " + strCodeType + " is selected", WINDOW_TITLE);
				dgGrid.Focus();
				return false;
			}

			// TrimEnd removes every trailing comma, not just the one added after the last item.
			strCodeList = (bAllSelected ? "" : strCodeList.TrimEnd(new char[] { ',' }));
			strCodeDescList = (bAllSelected ? "All" : strCodeDescList.TrimEnd(new char[] { ',' }));

			return true;
		}

		#region Component Designer generated code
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
			// The base control is disposed in every case, whether disposing is true or false.
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.chkSelectPriceClasses = new System.Windows.Forms.CheckBox();
			this.dgPriceClasses = new TxInterface.TxDataGrid();
			this.tscPriceClasses = new TxInterface.TableStylesCollection();
			this.colIncludePriceClass = new TxInterface.BoolColumn();
			this.colPriceClass = new TxInterface.TextBoxColumn();
			this.dgCustTypes = new TxInterface.TxDataGrid();
			this.tscCustTypes = new TxInterface.TableStylesCollection();
			this.colIncludeCustType = new TxInterface.BoolColumn();
			this.colCustType = new TxInterface.TextBoxColumn();
			this.dgServTypes = new TxInterface.TxDataGrid();
			this.tscServTypes = new TxInterface.TableStylesCollection();
			this.colIncludeServType = new TxInterface.BoolColumn();
			this.colServType = new TxInterface.TextBoxColumn();
			this.dgZones = new TxInterface.TxDataGrid();
			this.tscZones = new TxInterface.TableStylesCollection();
			this.colIncludeZone = new TxInterface.BoolColumn();
			this.colZone = new TxInterface.TextBoxColumn();
			this.chkSelectZones = new System.Windows.Forms.CheckBox();
			this.chkSelectCustTypes = new System.Windows.Forms.CheckBox();
			this.chkSelectServTypes = new System.Windows.Forms.CheckBox();
			this.chkIncludeClosed = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.dgPriceClasses)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgCustTypes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgServTypes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgZones)).BeginInit();
			this.SuspendLayout();
			// 
			// chkSelectPriceClasses
			// 
			this.chkSelectPriceClasses.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.chkSelectPriceClasses.Checked = true;
			this.chkSelectPriceClasses.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSelectPriceClasses.Location = new System.Drawing.Point(28, 37);
			this.chkSelectPriceClasses.Margin = new System.Windows.Forms.Padding(2);
			this.chkSelectPriceClasses.Name = "chkSelectPriceClasses";
			this.chkSelectPriceClasses.Size = new System.Drawing.Size(11, 10);
			this.chkSelectPriceClasses.TabIndex = 6;
			this.chkSelectPriceClasses.UseVisualStyleBackColor = false;
			this.chkSelectPriceClasses.CheckedChanged += new System.EventHandler(this.chkSelectPriceClasses_CheckedChanged);
			// 
			// dgPriceClasses
			// 
			this.dgPriceClasses.AllowColumnMoving = false;
			this.dgPriceClasses.AllowColumnResizing = false;
			this.dgPriceClasses.AllowMouseWheelScroll = true;
			this.dgPriceClasses.AllowRowDelete = false;
			this.dgPriceClasses.AllowRowMoving = false;
			this.dgPriceClasses.AllowRowResizing = false;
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
			this.dgPriceClasses.Location = new System.Drawing.Point(11, 32);
			this.dgPriceClasses.Margin = new System.Windows.Forms.Padding(2);
			this.dgPriceClasses.Name = "dgPriceClasses";
			this.dgPriceClasses.OnlyDoubleClickOnCell = false;
			this.dgPriceClasses.OnlySelectEntireRow = true;
			this.dgPriceClasses.OnlySelectOneRow = true;
			this.dgPriceClasses.OnlySingleClickOnCell = false;
			this.dgPriceClasses.RequireMouseDownBeforeMouseUp = false;
			this.dgPriceClasses.RightMouseSelects = false;
			this.dgPriceClasses.SelectEntireRowOnCellClick = false;
			this.dgPriceClasses.Size = new System.Drawing.Size(275, 186);
			this.dgPriceClasses.TabIndex = 5;
			this.dgPriceClasses.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscPriceClasses});
			this.dgPriceClasses.VScrollPosition = 0;
			// 
			// tscPriceClasses
			// 
			this.tscPriceClasses.DataGrid = this.dgPriceClasses;
			this.tscPriceClasses.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colIncludePriceClass,
            this.colPriceClass});
			this.tscPriceClasses.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.tscPriceClasses.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tscPriceClasses.HeaderForeColor = System.Drawing.Color.White;
			this.tscPriceClasses.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.tscPriceClasses.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// colIncludePriceClass
			// 
			this.colIncludePriceClass.AllowNull = false;
			this.colIncludePriceClass.CellFormatHandler = null;
			this.colIncludePriceClass.ColumnNumber = 0;
			this.colIncludePriceClass.PaintRed = false;
			this.colIncludePriceClass.SingleClickCheckBoxChange = true;
			this.colIncludePriceClass.Width = 75;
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
			this.colPriceClass.MaxLength = 32767;
			this.colPriceClass.NullText = "";
			this.colPriceClass.ReadOnly = true;
			this.colPriceClass.Width = 75;
			// 
			// dgCustTypes
			// 
			this.dgCustTypes.AllowColumnMoving = false;
			this.dgCustTypes.AllowColumnResizing = false;
			this.dgCustTypes.AllowMouseWheelScroll = true;
			this.dgCustTypes.AllowRowDelete = false;
			this.dgCustTypes.AllowRowMoving = false;
			this.dgCustTypes.AllowRowResizing = false;
			this.dgCustTypes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgCustTypes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgCustTypes.CannotMoveRowsBefore = -1;
			this.dgCustTypes.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dgCustTypes.CaptionVisible = false;
			this.dgCustTypes.CatchCmdKeys = false;
			this.dgCustTypes.DataMember = "";
			this.dgCustTypes.FlatMode = true;
			this.dgCustTypes.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dgCustTypes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgCustTypes.HScrollPosition = 0;
			this.dgCustTypes.IgnoreMiddleClick = false;
			this.dgCustTypes.IntelligentContextMenu = null;
			this.dgCustTypes.KeyboardComboBox = false;
			this.dgCustTypes.Location = new System.Drawing.Point(11, 229);
			this.dgCustTypes.Margin = new System.Windows.Forms.Padding(2);
			this.dgCustTypes.Name = "dgCustTypes";
			this.dgCustTypes.OnlyDoubleClickOnCell = false;
			this.dgCustTypes.OnlySelectEntireRow = true;
			this.dgCustTypes.OnlySelectOneRow = true;
			this.dgCustTypes.OnlySingleClickOnCell = false;
			this.dgCustTypes.RequireMouseDownBeforeMouseUp = false;
			this.dgCustTypes.RightMouseSelects = false;
			this.dgCustTypes.SelectEntireRowOnCellClick = false;
			this.dgCustTypes.Size = new System.Drawing.Size(275, 186);
			this.dgCustTypes.TabIndex = 9;
			this.dgCustTypes.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscCustTypes});
			this.dgCustTypes.VScrollPosition = 0;
			// 
			// tscCustTypes
			// 
			this.tscCustTypes.DataGrid = this.dgCustTypes;
			this.tscCustTypes.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colIncludeCustType,
            this.colCustType});
			this.tscCustTypes.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.tscCustTypes.HeaderForeColor = System.Drawing.Color.White;
			this.tscCustTypes.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.tscCustTypes.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// colIncludeCustType
			// 
			this.colIncludeCustType.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.colIncludeCustType.AllowNull = false;
			this.colIncludeCustType.CellFormatHandler = null;
			this.colIncludeCustType.ColumnNumber = 0;
			this.colIncludeCustType.PaintRed = false;
			this.colIncludeCustType.SingleClickCheckBoxChange = true;
			this.colIncludeCustType.Width = 75;
			// 
			// colCustType
			// 
			this.colCustType.CellFormatHandler = null;
			this.colCustType.ColumnNumber = 0;
			this.colCustType.Format = "";
			this.colCustType.FormatInfo = null;
			this.colCustType.HeaderText = "Customer Type";
			this.colCustType.IsPhoneNumber = false;
			this.colCustType.MakeCellsUnEditable = true;
			this.colCustType.MaxLength = 32767;
			this.colCustType.NullText = "";
			this.colCustType.ReadOnly = true;
			this.colCustType.Width = 75;
			// 
			// dgServTypes
			// 
			this.dgServTypes.AllowColumnMoving = false;
			this.dgServTypes.AllowColumnResizing = false;
			this.dgServTypes.AllowMouseWheelScroll = true;
			this.dgServTypes.AllowRowDelete = false;
			this.dgServTypes.AllowRowMoving = false;
			this.dgServTypes.AllowRowResizing = false;
			this.dgServTypes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgServTypes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgServTypes.CannotMoveRowsBefore = -1;
			this.dgServTypes.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dgServTypes.CaptionVisible = false;
			this.dgServTypes.CatchCmdKeys = false;
			this.dgServTypes.DataMember = "";
			this.dgServTypes.FlatMode = true;
			this.dgServTypes.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dgServTypes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgServTypes.HScrollPosition = 0;
			this.dgServTypes.IgnoreMiddleClick = false;
			this.dgServTypes.IntelligentContextMenu = null;
			this.dgServTypes.KeyboardComboBox = false;
			this.dgServTypes.Location = new System.Drawing.Point(311, 229);
			this.dgServTypes.Margin = new System.Windows.Forms.Padding(2);
			this.dgServTypes.Name = "dgServTypes";
			this.dgServTypes.OnlyDoubleClickOnCell = false;
			this.dgServTypes.OnlySelectEntireRow = true;
			this.dgServTypes.OnlySelectOneRow = true;
			this.dgServTypes.OnlySingleClickOnCell = false;
			this.dgServTypes.RequireMouseDownBeforeMouseUp = false;
			this.dgServTypes.RightMouseSelects = false;
			this.dgServTypes.SelectEntireRowOnCellClick = false;
			this.dgServTypes.Size = new System.Drawing.Size(275, 186);
			this.dgServTypes.TabIndex = 11;
			this.dgServTypes.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscServTypes});
			this.dgServTypes.VScrollPosition = 0;
			// 
			// tscServTypes
			// 
			this.tscServTypes.DataGrid = this.dgServTypes;
			this.tscServTypes.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colIncludeServType,
            this.colServType});
			this.tscServTypes.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.tscServTypes.HeaderForeColor = System.Drawing.Color.White;
			this.tscServTypes.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.tscServTypes.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// colIncludeServType
			// 
			this.colIncludeServType.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.colIncludeServType.AllowNull = false;
			this.colIncludeServType.CellFormatHandler = null;
			this.colIncludeServType.ColumnNumber = 0;
			this.colIncludeServType.PaintRed = false;
			this.colIncludeServType.SingleClickCheckBoxChange = true;
			this.colIncludeServType.Width = 75;
			// 
			// colServType
			// 
			this.colServType.CellFormatHandler = null;
			this.colServType.ColumnNumber = 0;
			this.colServType.Format = "";
			this.colServType.FormatInfo = null;
			this.colServType.HeaderText = "Price Class Service Type";
			this.colServType.IsPhoneNumber = false;
			this.colServType.MakeCellsUnEditable = true;
			this.colServType.MaxLength = 32767;
			this.colServType.NullText = "";
			this.colServType.ReadOnly = true;
			this.colServType.Width = 75;
			// 
			// dgZones
			// 
			this.dgZones.AllowColumnMoving = false;
			this.dgZones.AllowColumnResizing = false;
			this.dgZones.AllowMouseWheelScroll = true;
			this.dgZones.AllowRowDelete = false;
			this.dgZones.AllowRowMoving = false;
			this.dgZones.AllowRowResizing = false;
			this.dgZones.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgZones.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgZones.CannotMoveRowsBefore = -1;
			this.dgZones.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dgZones.CaptionVisible = false;
			this.dgZones.CatchCmdKeys = false;
			this.dgZones.DataMember = "";
			this.dgZones.FlatMode = true;
			this.dgZones.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dgZones.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgZones.HScrollPosition = 0;
			this.dgZones.IgnoreMiddleClick = false;
			this.dgZones.IntelligentContextMenu = null;
			this.dgZones.KeyboardComboBox = false;
			this.dgZones.Location = new System.Drawing.Point(311, 32);
			this.dgZones.Margin = new System.Windows.Forms.Padding(2);
			this.dgZones.Name = "dgZones";
			this.dgZones.OnlyDoubleClickOnCell = false;
			this.dgZones.OnlySelectEntireRow = true;
			this.dgZones.OnlySelectOneRow = true;
			this.dgZones.OnlySingleClickOnCell = false;
			this.dgZones.RequireMouseDownBeforeMouseUp = false;
			this.dgZones.RightMouseSelects = false;
			this.dgZones.SelectEntireRowOnCellClick = false;
			this.dgZones.Size = new System.Drawing.Size(275, 186);
			this.dgZones.TabIndex = 7;
			this.dgZones.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscZones});
			this.dgZones.VScrollPosition = 0;
			// 
			// tscZones
			// 
			this.tscZones.DataGrid = this.dgZones;
			this.tscZones.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colIncludeZone,
            this.colZone});
			this.tscZones.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.tscZones.HeaderForeColor = System.Drawing.Color.White;
			this.tscZones.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.tscZones.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// colIncludeZone
			// 
			this.colIncludeZone.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.colIncludeZone.AllowNull = false;
			this.colIncludeZone.CellFormatHandler = null;
			this.colIncludeZone.ColumnNumber = 0;
			this.colIncludeZone.PaintRed = false;
			this.colIncludeZone.SingleClickCheckBoxChange = true;
			this.colIncludeZone.Width = 75;
			// 
			// colZone
			// 
			this.colZone.CellFormatHandler = null;
			this.colZone.ColumnNumber = 0;
			this.colZone.Format = "";
			this.colZone.FormatInfo = null;
			this.colZone.HeaderText = "Zone";
			this.colZone.IsPhoneNumber = false;
			this.colZone.MakeCellsUnEditable = true;
			this.colZone.MaxLength = 32767;
			this.colZone.NullText = "";
			this.colZone.ReadOnly = true;
			this.colZone.Width = 75;
			// 
			// chkSelectZones
			// 
			this.chkSelectZones.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.chkSelectZones.Checked = true;
			this.chkSelectZones.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSelectZones.Location = new System.Drawing.Point(329, 37);
			this.chkSelectZones.Margin = new System.Windows.Forms.Padding(2);
			this.chkSelectZones.Name = "chkSelectZones";
			this.chkSelectZones.Size = new System.Drawing.Size(11, 10);
			this.chkSelectZones.TabIndex = 8;
			this.chkSelectZones.UseVisualStyleBackColor = false;
			this.chkSelectZones.CheckedChanged += new System.EventHandler(this.chkSelectZones_CheckedChanged);
			// 
			// chkSelectCustTypes
			// 
			this.chkSelectCustTypes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.chkSelectCustTypes.Checked = true;
			this.chkSelectCustTypes.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSelectCustTypes.Location = new System.Drawing.Point(28, 233);
			this.chkSelectCustTypes.Margin = new System.Windows.Forms.Padding(2);
			this.chkSelectCustTypes.Name = "chkSelectCustTypes";
			this.chkSelectCustTypes.Size = new System.Drawing.Size(11, 10);
			this.chkSelectCustTypes.TabIndex = 10;
			this.chkSelectCustTypes.UseVisualStyleBackColor = false;
			this.chkSelectCustTypes.CheckedChanged += new System.EventHandler(this.chkSelectCustTypes_CheckedChanged);
			// 
			// chkSelectServTypes
			// 
			this.chkSelectServTypes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.chkSelectServTypes.Checked = true;
			this.chkSelectServTypes.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSelectServTypes.Location = new System.Drawing.Point(329, 233);
			this.chkSelectServTypes.Margin = new System.Windows.Forms.Padding(2);
			this.chkSelectServTypes.Name = "chkSelectServTypes";
			this.chkSelectServTypes.Size = new System.Drawing.Size(11, 10);
			this.chkSelectServTypes.TabIndex = 12;
			this.chkSelectServTypes.UseVisualStyleBackColor = false;
			this.chkSelectServTypes.CheckedChanged += new System.EventHandler(this.chkSelectServTypes_CheckedChanged);
			// 
			// chkIncludeClosed
			// 
			this.chkIncludeClosed.AutoSize = true;
			this.chkIncludeClosed.Location = new System.Drawing.Point(28, 13);
			this.chkIncludeClosed.Margin = new System.Windows.Forms.Padding(2);
			this.chkIncludeClosed.Name = "chkIncludeClosed";
			this.chkIncludeClosed.Size = new System.Drawing.Size(192, 17);
			this.chkIncludeClosed.TabIndex = 13;
			this.chkIncludeClosed.Text = "Include Closed Customer and Sites";
			this.chkIncludeClosed.UseVisualStyleBackColor = true;
			// 
			// ucCustomersByPriceClassAndZone
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chkIncludeClosed);
			this.Controls.Add(this.chkSelectServTypes);
			this.Controls.Add(this.dgServTypes);
			this.Controls.Add(this.chkSelectCustTypes);
			this.Controls.Add(this.dgCustTypes);
			this.Controls.Add(this.chkSelectZones);
			this.Controls.Add(this.dgZones);
			this.Controls.Add(this.chkSelectPriceClasses);
			this.Controls.Add(this.dgPriceClasses);
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "ucCustomersByPriceClassAndZone";
			this.Size = new System.Drawing.Size(661, 415);
			this.Load += new System.EventHandler(this.ucCustomersByPriceClassAndZone_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgPriceClasses)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgCustTypes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgServTypes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgZones)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
