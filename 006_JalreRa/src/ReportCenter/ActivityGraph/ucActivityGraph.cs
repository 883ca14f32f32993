/*
 * A WinForms options panel that collects the settings for an activity graph report: report type,
 * graph measure, bar or pie format, ticket date range, inbound/outbound choice, volume unit and a
 * facility checklist. On load it resets the radio choices, fills the volume unit combo and the
 * facility grid from the company database, and sets the dates to run from the first of the current
 * month to today. Read-only public properties turn the control states into values for the report.
 * The "include all" checkbox and the grid's INCLUDE column keep each other in step through
 * _bIncludeFlag.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TxObjects;
using TxReport;
using TxReport.ReportActivityGraph;
using MelveZo;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.ActivityGraph
{
	/// <summary>
	/// Summary description for ucActivityGraph.
	/// </summary>
	public class ucActivityGraph : ucBase
	{
		private System.Windows.Forms.GroupBox gReportType;
		public System.Windows.Forms.RadioButton radOrigin;
		public System.Windows.Forms.RadioButton radCustomers;
		public System.Windows.Forms.RadioButton radMaterial;
		public System.Windows.Forms.RadioButton radVehicle;
		public System.Windows.Forms.DateTimePicker dtStartDate;
		public System.Windows.Forms.DateTimePicker dtEndDate;
		private System.Windows.Forms.Label lblDateFrom;
		private System.Windows.Forms.Label lblDateTo;
		private TxInterface.ComboBox cmbBound;
		private System.Windows.Forms.GroupBox Filters;
		private System.Windows.Forms.GroupBox gbGraphType;
		public System.Windows.Forms.RadioButton radBilling;
		public System.Windows.Forms.RadioButton radWeight;
		public System.Windows.Forms.RadioButton radVolume;
		private System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.RadioButton radBar;
		public System.Windows.Forms.RadioButton radPie;
		private TxInterface.ComboBox cmbVolume;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkInclude;
		private TxInterface.TxDataGrid dgFacility;
		private TxInterface.TableStylesCollection tscFacility;
		private TxInterface.TextBoxColumn col_name;
		private TxInterface.BoolColumn col_include;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// While false, chkInclude_CheckedChanged leaves the grid rows alone. It stays false until
		/// the end of Load, so checking chkInclude there does not touch a grid that has no data
		/// source yet.
		/// </summary>
		private bool _bIncludeFlag;

		/// <summary>
		/// Joins the LM01_DSTE codes of rows whose INCLUDE is true into a quoted, comma-separated
		/// list, doubling any single quote; codes A and O'K give 'A','O''K'. It returns an empty
		/// string when no row is included. It lists codes even when chkInclude is checked, and it
		/// must only be read after Load has bound the grid.
		/// </summary>
		public object Facility
		{
			get
			{
				string strReturnString = "";
				DataView dvFacility = (DataView)dgFacility.DataSource;
				
				for (int i = 0; i < dvFacility.Count; i++)
					if ((bool)dvFacility[i]["INCLUDE"])
					{
						if (strReturnString.Length > 0)
						{
							strReturnString= strReturnString + ",";
						}
						strReturnString= strReturnString + "'" + dvFacility[i]["LM01_DSTE"].ToString().Replace("'", "''") + "'";
					}
				return strReturnString;
			}
		}
		/// <summary>
		/// When chkInclude is checked, this returns "All Facilities" without reading the rows.
		/// Otherwise it joins the included LM01_NAME values; with none included the result is the
		/// prefix followed by nothing.
		/// </summary>
		public string FacilityDesc
		{
			get
			{
				string strReturnString = "";
				if (chkInclude.Checked == true)
				{
					strReturnString = "All Facilities";
				}
				else
				{
					DataView dvFacility = (DataView)dgFacility.DataSource;
					for (int i = 0; i < dvFacility.Count; i++)
						if ((bool)dvFacility[i]["INCLUDE"])
						{
							if (strReturnString.Length > 0)
							{
								strReturnString= strReturnString + ",";
							}
							strReturnString= strReturnString + dvFacility[i]["LM01_NAME"].ToString();
						}
					strReturnString = "Selected Facilities: " + strReturnString;
				}
				return strReturnString;
			}
		}
		/// <summary>
		/// This is the cd04_code of the selected unit, because InitCombo uses that column as the
		/// ValueMember.
		/// </summary>
		public object vuom
		{
			get 
			{ 
				return cmbVolume.SelectedValue;
			}
		}

		public object Bound
		{
			get {return cmbBound.SelectedItem;}
		}
		/// <summary>
		/// Returns true for a bar graph and false for pie.
		/// </summary>
		public bool Format
		{
			get 
			{ 
				if (radBar.Checked)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// The buttons are tested in this order, and ByVehicle is returned when none of the first
		/// three is checked.
		/// </summary>
		public Report_ActivityGraph.ReportType type
		{
			get 
			{ 
				if (radCustomers.Checked)
				{
					return Report_ActivityGraph.ReportType.ByCustomer;
				}
				else if (radOrigin.Checked)
				{
					return Report_ActivityGraph.ReportType.ByOrigin;
				}
				else if (radMaterial.Checked)
				{
					return Report_ActivityGraph.ReportType.ByMaterial;
				}
				else 
				{
					return Report_ActivityGraph.ReportType.ByVehicle;
				}
			}
		}

		/// <summary>
		/// If no measure button is checked, this falls back to WEIGHT.
		/// </summary>
		public Report_ActivityGraph.GraphType graphType
		{
			get 
			{ 
				if (this.radWeight.Checked)
				{
					return Report_ActivityGraph.GraphType.WEIGHT;
				}
				else if (this.radVolume.Checked)
				{
					return Report_ActivityGraph.GraphType.VOLUME;
				}
				else if (this.radBilling.Checked)
				{
					return Report_ActivityGraph.GraphType.BILLTO;
				}
				else 
				{
					return Report_ActivityGraph.GraphType.WEIGHT;
				}
			}
		}
		/// <summary>
		/// Holds the row of the most recent include toggle, and is -1 until one happens.
		/// </summary>
		int nLastSelectedRow = -1;
		/// <summary>
		/// Attaches the panel to the host and sizes it to fill the host's client size.
		/// </summary>
		public ucActivityGraph(Panel parent)
		{
			InitializeComponent();

			components = null;
			this.Parent = parent;
			this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
		}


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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radBar = new System.Windows.Forms.RadioButton();
			this.radPie = new System.Windows.Forms.RadioButton();
			this.gbGraphType = new System.Windows.Forms.GroupBox();
			this.radBilling = new System.Windows.Forms.RadioButton();
			this.radWeight = new System.Windows.Forms.RadioButton();
			this.radVolume = new System.Windows.Forms.RadioButton();
			this.cmbVolume = new TxInterface.ComboBox();
			this.Filters = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.chkInclude = new System.Windows.Forms.CheckBox();
			this.dgFacility = new TxInterface.TxDataGrid();
			this.tscFacility = new TxInterface.TableStylesCollection();
			this.col_name = new TxInterface.TextBoxColumn();
			this.col_include = new TxInterface.BoolColumn();
			this.cmbBound = new TxInterface.ComboBox();
			this.dtStartDate = new System.Windows.Forms.DateTimePicker();
			this.dtEndDate = new System.Windows.Forms.DateTimePicker();
			this.lblDateFrom = new System.Windows.Forms.Label();
			this.lblDateTo = new System.Windows.Forms.Label();
			this.gReportType = new System.Windows.Forms.GroupBox();
			this.radOrigin = new System.Windows.Forms.RadioButton();
			this.radCustomers = new System.Windows.Forms.RadioButton();
			this.radMaterial = new System.Windows.Forms.RadioButton();
			this.radVehicle = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			this.gbGraphType.SuspendLayout();
			this.Filters.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgFacility)).BeginInit();
			this.gReportType.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radBar);
			this.groupBox1.Controls.Add(this.radPie);
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(263, 20);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(116, 138);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Format";
			// 
			// radBar
			// 
			this.radBar.Checked = true;
			this.radBar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radBar.Location = new System.Drawing.Point(20, 26);
			this.radBar.Name = "radBar";
			this.radBar.Size = new System.Drawing.Size(72, 16);
			this.radBar.TabIndex = 0;
			this.radBar.TabStop = true;
			this.radBar.Text = "Bar";
			// 
			// radPie
			// 
			this.radPie.Checked = true;
			this.radPie.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radPie.Location = new System.Drawing.Point(20, 54);
			this.radPie.Name = "radPie";
			this.radPie.Size = new System.Drawing.Size(72, 16);
			this.radPie.TabIndex = 1;
			this.radPie.TabStop = true;
			this.radPie.Text = "Pie";
			// 
			// gbGraphType
			// 
			this.gbGraphType.Controls.Add(this.radBilling);
			this.gbGraphType.Controls.Add(this.radWeight);
			this.gbGraphType.Controls.Add(this.radVolume);
			this.gbGraphType.Controls.Add(this.cmbVolume);
			this.gbGraphType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gbGraphType.Location = new System.Drawing.Point(137, 20);
			this.gbGraphType.Name = "gbGraphType";
			this.gbGraphType.Size = new System.Drawing.Size(116, 138);
			this.gbGraphType.TabIndex = 1;
			this.gbGraphType.TabStop = false;
			this.gbGraphType.Text = "Graph Type";
			// 
			// radBilling
			// 
			this.radBilling.Checked = true;
			this.radBilling.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radBilling.Location = new System.Drawing.Point(24, 28);
			this.radBilling.Name = "radBilling";
			this.radBilling.Size = new System.Drawing.Size(72, 16);
			this.radBilling.TabIndex = 2;
			this.radBilling.TabStop = true;
			this.radBilling.Text = "$";
			// 
			// radWeight
			// 
			this.radWeight.Checked = true;
			this.radWeight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radWeight.Location = new System.Drawing.Point(24, 56);
			this.radWeight.Name = "radWeight";
			this.radWeight.Size = new System.Drawing.Size(72, 16);
			this.radWeight.TabIndex = 0;
			this.radWeight.TabStop = true;
			this.radWeight.Text = "Weight";
			// 
			// radVolume
			// 
			this.radVolume.Checked = true;
			this.radVolume.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radVolume.Location = new System.Drawing.Point(24, 80);
			this.radVolume.Name = "radVolume";
			this.radVolume.Size = new System.Drawing.Size(72, 16);
			this.radVolume.TabIndex = 1;
			this.radVolume.TabStop = true;
			this.radVolume.Text = "Volume";
			this.radVolume.CheckedChanged += new System.EventHandler(this.radVolume_CheckedChanged);
			// 
			// cmbVolume
			// 
			this.cmbVolume.AllowDropListBoundChange = false;
			this.cmbVolume.AutoDropDownWidthSizing = true;
			this.cmbVolume.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbVolume.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbVolume.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbVolume.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbVolume.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.cmbVolume.ComboBoxSelection = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
			this.cmbVolume.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.cmbVolume.ComboItemFormatHandler = null;
			this.cmbVolume.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbVolume.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbVolume.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbVolume.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbVolume.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbVolume.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbVolume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbVolume.DropDownWithSpace = true;
			this.cmbVolume.EmptyDisplayMember = "";
			this.cmbVolume.EmptyValue = false;
			this.cmbVolume.EmptyValueMember = "";
			this.cmbVolume.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbVolume.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbVolume.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.cmbVolume.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(198)), ((System.Byte)(172)));
			this.cmbVolume.InactiveField = "";
			this.cmbVolume.Location = new System.Drawing.Point(44, 104);
			this.cmbVolume.Name = "cmbVolume";
			this.cmbVolume.Size = new System.Drawing.Size(60, 22);
			this.cmbVolume.TabIndex = 7;
			// 
			// Filters
			// 
			this.Filters.Controls.Add(this.label1);
			this.Filters.Controls.Add(this.chkInclude);
			this.Filters.Controls.Add(this.dgFacility);
			this.Filters.Controls.Add(this.cmbBound);
			this.Filters.Controls.Add(this.dtStartDate);
			this.Filters.Controls.Add(this.dtEndDate);
			this.Filters.Controls.Add(this.lblDateFrom);
			this.Filters.Controls.Add(this.lblDateTo);
			this.Filters.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Filters.Location = new System.Drawing.Point(3, 164);
			this.Filters.Name = "Filters";
			this.Filters.Size = new System.Drawing.Size(377, 279);
			this.Filters.TabIndex = 3;
			this.Filters.TabStop = false;
			this.Filters.Text = "Filters";
			this.Filters.Enter += new System.EventHandler(this.Filters_Enter);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(18, 112);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(84, 20);
			this.label1.TabIndex = 14;
			this.label1.Text = "Facility:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkInclude
			// 
			this.chkInclude.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkInclude.Location = new System.Drawing.Point(311, 118);
			this.chkInclude.Name = "chkInclude";
			this.chkInclude.Size = new System.Drawing.Size(11, 11);
			this.chkInclude.TabIndex = 13;
			this.chkInclude.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
			// 
			// dgFacility
			// 
			this.dgFacility.AllowColumnMoving = false;
			this.dgFacility.AllowColumnResizing = true;
			this.dgFacility.AllowMouseWheelScroll = true;
			this.dgFacility.AllowRowDelete = true;
			this.dgFacility.AllowRowMoving = false;
			this.dgFacility.AllowRowResizing = false;
			this.dgFacility.AllowSorting = false;
			this.dgFacility.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.dgFacility.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgFacility.CannotMoveRowsBefore = -1;
			this.dgFacility.CaptionVisible = false;
			this.dgFacility.CatchCmdKeys = true;
			this.dgFacility.DataMember = "";
			this.dgFacility.FlatMode = true;
			this.dgFacility.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dgFacility.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgFacility.HScrollPosition = 0;
			this.dgFacility.IgnoreMiddleClick = false;
			this.dgFacility.IntelligentContextMenu = null;
			this.dgFacility.KeyboardComboBox = false;
			this.dgFacility.Location = new System.Drawing.Point(103, 113);
			this.dgFacility.Name = "dgFacility";
			this.dgFacility.OnlyDoubleClickOnCell = false;
			this.dgFacility.OnlySelectEntireRow = true;
			this.dgFacility.OnlySelectOneRow = true;
			this.dgFacility.OnlySingleClickOnCell = true;
			this.dgFacility.RequireMouseDownBeforeMouseUp = false;
			this.dgFacility.RightMouseSelects = false;
			this.dgFacility.SelectEntireRowOnCellClick = true;
			this.dgFacility.Size = new System.Drawing.Size(245, 140);
			this.dgFacility.TabIndex = 12;
			this.dgFacility.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																					this.tscFacility});
			this.dgFacility.VScrollPosition = 0;
			// 
			// tscFacility
			// 
			this.tscFacility.DataGrid = this.dgFacility;
			this.tscFacility.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																						   this.col_name,
																						   this.col_include});
			this.tscFacility.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
			this.tscFacility.HeaderForeColor = System.Drawing.Color.White;
			this.tscFacility.MappingName = "LM01";
			this.tscFacility.SelectionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
			this.tscFacility.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// col_name
			// 
			this.col_name.CellFormatHandler = null;
			this.col_name.ColumnNumber = 0;
			this.col_name.Format = "";
			this.col_name.FormatInfo = null;
			this.col_name.HeaderText = "Facility";
			this.col_name.IsPhoneNumber = false;
			this.col_name.MakeCellsUnEditable = true;
			this.col_name.MappingName = "lm01_name";
			this.col_name.MaxLength = 32767;
			this.col_name.NullText = "";
			this.col_name.Width = 75;
			// 
			// col_include
			// 
			this.col_include.CellFormatHandler = null;
			this.col_include.ColumnNumber = 0;
			this.col_include.MappingName = "include";
			this.col_include.NullValue = "False";
			this.col_include.PaintRed = false;
			this.col_include.SingleClickCheckBoxChange = true;
			this.col_include.Width = 75;
			// 
			// cmbBound
			// 
			this.cmbBound.AllowDropListBoundChange = false;
			this.cmbBound.AutoDropDownWidthSizing = true;
			this.cmbBound.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbBound.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbBound.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbBound.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbBound.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.cmbBound.ComboBoxSelection = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
			this.cmbBound.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.cmbBound.ComboItemFormatHandler = null;
			this.cmbBound.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbBound.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbBound.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbBound.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbBound.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbBound.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbBound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBound.DropDownWithSpace = true;
			this.cmbBound.EmptyDisplayMember = null;
			this.cmbBound.EmptyValue = false;
			this.cmbBound.EmptyValueMember = null;
			this.cmbBound.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbBound.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbBound.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.cmbBound.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(198)), ((System.Byte)(172)));
			this.cmbBound.InactiveField = null;
			this.cmbBound.Items.AddRange(new object[] {
														  "Inbound & Outbound",
														  "Inbound",
														  "Outbound"});
			this.cmbBound.Location = new System.Drawing.Point(103, 78);
			this.cmbBound.Name = "cmbBound";
			this.cmbBound.Size = new System.Drawing.Size(224, 22);
			this.cmbBound.TabIndex = 6;
			// 
			// dtStartDate
			// 
			this.dtStartDate.CalendarFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dtStartDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dtStartDate.Location = new System.Drawing.Point(103, 24);
			this.dtStartDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.dtStartDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtStartDate.Name = "dtStartDate";
			this.dtStartDate.Size = new System.Drawing.Size(224, 21);
			this.dtStartDate.TabIndex = 1;
			this.dtStartDate.Value = new System.DateTime(2005, 11, 30, 13, 31, 6, 629);
			// 
			// dtEndDate
			// 
			this.dtEndDate.CalendarFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dtEndDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dtEndDate.Location = new System.Drawing.Point(103, 51);
			this.dtEndDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.dtEndDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtEndDate.Name = "dtEndDate";
			this.dtEndDate.Size = new System.Drawing.Size(224, 21);
			this.dtEndDate.TabIndex = 3;
			this.dtEndDate.Value = new System.DateTime(2005, 11, 30, 13, 31, 6, 629);
			// 
			// lblDateFrom
			// 
			this.lblDateFrom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.lblDateFrom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDateFrom.Location = new System.Drawing.Point(6, 24);
			this.lblDateFrom.Name = "lblDateFrom";
			this.lblDateFrom.Size = new System.Drawing.Size(96, 20);
			this.lblDateFrom.TabIndex = 0;
			this.lblDateFrom.Text = "Ticket Date From:";
			this.lblDateFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDateTo
			// 
			this.lblDateTo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.lblDateTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDateTo.Location = new System.Drawing.Point(18, 49);
			this.lblDateTo.Name = "lblDateTo";
			this.lblDateTo.Size = new System.Drawing.Size(84, 20);
			this.lblDateTo.TabIndex = 2;
			this.lblDateTo.Text = "Ticket Date To:";
			this.lblDateTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gReportType
			// 
			this.gReportType.Controls.Add(this.radOrigin);
			this.gReportType.Controls.Add(this.radCustomers);
			this.gReportType.Controls.Add(this.radMaterial);
			this.gReportType.Controls.Add(this.radVehicle);
			this.gReportType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gReportType.Location = new System.Drawing.Point(3, 20);
			this.gReportType.Name = "gReportType";
			this.gReportType.Size = new System.Drawing.Size(124, 138);
			this.gReportType.TabIndex = 0;
			this.gReportType.TabStop = false;
			this.gReportType.Text = "Report Type";
			// 
			// radOrigin
			// 
			this.radOrigin.Checked = true;
			this.radOrigin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radOrigin.Location = new System.Drawing.Point(28, 79);
			this.radOrigin.Name = "radOrigin";
			this.radOrigin.Size = new System.Drawing.Size(72, 18);
			this.radOrigin.TabIndex = 2;
			this.radOrigin.TabStop = true;
			this.radOrigin.Text = "Origin";
			// 
			// radCustomers
			// 
			this.radCustomers.Checked = true;
			this.radCustomers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radCustomers.Location = new System.Drawing.Point(28, 26);
			this.radCustomers.Name = "radCustomers";
			this.radCustomers.Size = new System.Drawing.Size(72, 16);
			this.radCustomers.TabIndex = 0;
			this.radCustomers.TabStop = true;
			this.radCustomers.Text = "Customer";
			// 
			// radMaterial
			// 
			this.radMaterial.Checked = true;
			this.radMaterial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radMaterial.Location = new System.Drawing.Point(28, 54);
			this.radMaterial.Name = "radMaterial";
			this.radMaterial.Size = new System.Drawing.Size(72, 16);
			this.radMaterial.TabIndex = 1;
			this.radMaterial.TabStop = true;
			this.radMaterial.Text = "Material";
			// 
			// radVehicle
			// 
			this.radVehicle.Checked = true;
			this.radVehicle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radVehicle.Location = new System.Drawing.Point(28, 107);
			this.radVehicle.Name = "radVehicle";
			this.radVehicle.Size = new System.Drawing.Size(72, 16);
			this.radVehicle.TabIndex = 3;
			this.radVehicle.TabStop = true;
			this.radVehicle.Text = "Vehicle";
			// 
			// ucActivityGraph
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.gbGraphType);
			this.Controls.Add(this.Filters);
			this.Controls.Add(this.gReportType);
			this.Name = "ucActivityGraph";
			this.Size = new System.Drawing.Size(604, 532);
			this.Load += new System.EventHandler(this.ucActivityGraph_Load);
			this.groupBox1.ResumeLayout(false);
			this.gbGraphType.ResumeLayout(false);
			this.Filters.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgFacility)).EndInit();
			this.gReportType.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The designer marks every radio button as checked, so Load sets the intended default in
		/// each group.
		/// </summary>
		private void ucActivityGraph_Load(object sender, System.EventArgs e)
		{
			radCustomers.Checked = true;
			radBilling.Checked = true;
			radBar.Checked = true;

			InitCombo();
			dtEndDate.Value = DateTime.Today;
			// Subtracting Day - 1 days gives the first of the month; on the 17th, AddDays(-16)
			// lands on the 1st.
			dtStartDate.Value = DateTime.Today.AddDays((DateTime.Today.Day - 1) * -1);//Set start date to beginning of current month

			// Billing is the default measure, so the unit combo starts disabled until
			// radVolume_CheckedChanged enables it.
			cmbVolume.Enabled = false;

			chkInclude.Checked = true;
			InitializeFacilityGrid();
			_bIncludeFlag = true;
		}
		private void InitCombo()
		{
			DataTable dataTable;

			// Loads the cd04 codes of type 2 as the volume units; each code is both shown and
			// returned.
			dataTable = _m_dbCompany.GetDataSet("SELECT cd04_code FROM cd04 WHERE cd04_type = 2 ", "cd04").Tables[0];

			cmbVolume.DataSource = dataTable.DefaultView;
			cmbVolume.DisplayMember = "cd04_code";
			cmbVolume.ValueMember = "cd04_code";
			dataTable.DefaultView.AllowDelete = false;
		}
		private void radVolume_CheckedChanged(object sender, System.EventArgs e)
		{
			// The unit combo is enabled only while Volume is the chosen measure.
			if (radVolume.Checked)
				cmbVolume.Enabled = true;
			else
				cmbVolume.Enabled = false;
		}

		private void Filters_Enter(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// If TF01 holds any rows, the list is limited to the facilities tied to the current
		/// terminal, with a null terminal ID treated as empty. Every row starts with INCLUDE set,
		/// which matches the checked master box. Active facilities come first, then the list is
		/// ordered by name.
		/// </summary>
		private void InitializeFacilityGrid()
		{
			string strSQL = "";
			// FACILITIES FILTER 
			if (_m_dbCompany.GetRecordCount("TF01") > 0)
			{
				// only registered facilities shown on facility filter
				strSQL = "SELECT LM01_DSTE, LM01_NAME, CAST(1 as bit) AS INCLUDE, LM01_ACTIVE FROM LM01 " +
					"WHERE LM01_OWN = 2 AND LM01_DSTE IN (SELECT TF01_FCTY FROM tf01 WHERE TF01_TERM = '" + (User.sTerminalID ?? "").Replace("'", "''") + "') " +
					"ORDER BY LM01_ACTIVE DESC, LM01_NAME";
			}
			else
			{
				strSQL = "SELECT LM01_DSTE, LM01_NAME, CAST(1 as bit) AS INCLUDE, LM01_ACTIVE FROM LM01 " +
					"WHERE LM01_OWN = 2 ORDER BY LM01_ACTIVE DESC, LM01_NAME";
			}
			
			DataView dvFacility = _m_dbCompany.GetDataView(strSQL, "LM01");

			dvFacility.AllowNew = false;
			dvFacility.AllowDelete = false;

			dgFacility.DataSource = dvFacility;
			dgFacility.Refresh();
			// CurrentRowIndex is set only when there is a row to point at.
			if (dvFacility.Count > 0)
			{
				dgFacility.CurrentRowIndex = 0;
			}

			//resize the columns programatically			
			int[] percentages = { 85,15 }; 
			// Gives the name column 85% of the grid width and the include column 15%.
			dgFacility.PercentageSizeColumns(percentages);

			// These handlers are added each time this method runs; Load calls it once.
			col_include.BoolValueChanged += new TxInterface.BoolValueChangedEventHandler(this.col_Include_BoolValueChanged);
			col_name.CellFormatHandler += new TxInterface.CellFormatEventHandler(this.colourCells);
			col_include.CellFormatHandler += new TxInterface.CellFormatEventHandler(this.colourCells);
		}
		#region cell colouring
		/// <summary>
		/// The current row gets the same light yellow used for selection. Rows whose LM01_ACTIVE is
		/// false are drawn with red text.
		/// </summary>
		private void colourCells(object sender, TxInterface.CellFormatEventArgs e)
		{
			// highlight current row in lightyellow
			if (e.Row == dgFacility.CurrentRowIndex)
			{
				e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
			}

			// highlight all non active rows in red
			DataView dv = (DataView)dgFacility.DataSource;
			if (!(bool)dv[e.Row]["LM01_ACTIVE"])
				e.ForeBrush = Brushes.Red;
		}
		#endregion
		/// <summary>
		/// Copies the master checkbox state to every row, but only when the change did not come
		/// from a row toggle.
		/// </summary>
		private void chkInclude_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_bIncludeFlag)
			{
				foreach (DataRowView drvRow in ((DataView)dgFacility.DataSource))
				{
					drvRow["INCLUDE"] = chkInclude.Checked;
				}
			}
		}
		/// <summary>
		/// Unchecking a single row clears the master box without the change spreading back to the
		/// other rows. Checking a row leaves the master box as it is. The current cell then moves
		/// to the toggled row, so colourCells highlights it.
		/// </summary>
		private void col_Include_BoolValueChanged(object sender, TxInterface.BoolValueChangedEventArgs e)
		{
			if (!e.BoolValue)
			{
				_bIncludeFlag = false;
				chkInclude.Checked = false;
				_bIncludeFlag = true;
			}
			dgFacility.CurrentCell = new DataGridCell(e.Row, 0);
			nLastSelectedRow = e.Row;
		}
	}
}
