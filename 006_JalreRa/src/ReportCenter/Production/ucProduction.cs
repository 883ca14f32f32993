/*
 * Collects the settings for a production report: a date range, a service unit of measure, a
 * distance unit, a service-summary mode, disposal weight and volume units, and a "report by" mode
 * with the codes chosen for it. The Route radio button shows the route-selection control. The
 * Driver, Truck and Service buttons instead fill dgCriteria through _SetupGrid, which queries a
 * table and adds a Used checkbox column. SelectedCriteria reads back whichever list is showing as
 * a quoted, comma-separated string. On Load, InitialiseCmbUOM fills the unit combos from the
 * company database and defaults them from company settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TxInterface;
using TxObjects;
using MelveZo;
using JalreRa.RouteSelection;

namespace JalreRa.ReportCenter.Production
{
	public class ucProduction : JalreRa.ReportCenter.Common.ucBase
	{
		private System.Windows.Forms.Label label6;
		public System.Windows.Forms.DateTimePicker dtEndDate;
		public System.Windows.Forms.DateTimePicker dtStartDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radByService;
		private System.Windows.Forms.RadioButton radByTruck;
		private System.Windows.Forms.RadioButton radByDriver;
		private System.Windows.Forms.RadioButton radByRoute;
		private TxInterface.ComboBox cmbUOM;
		private TxInterface.ComboBox cmbServiceSummary;
		/// <summary>
		/// Hidden until dgCriteria is shown, then drawn over the grid's top-left corner; checking
		/// it sets Used on every grid row at once.
		/// </summary>
		private System.Windows.Forms.CheckBox chkRoutes;
		public TxInterface.TxDataGrid dgCriteria;
		private TxInterface.TableStylesCollection tableStylesCollection1;
		private TxInterface.ComboBox cmbUOMCM05;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Occupies the same spot as dgCriteria, and only one of the two is visible at a time;
		/// SelectedCriteria reads its dtRoutes rows.
		/// </summary>
		private JalreRa.RouteSelection.ucRouteSelection ucRouteSelection2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label3;
        public TxInterface.ComboBox cmbVolumeUnits;
        public TxInterface.ComboBox cmbWeightUnits;
        private System.Windows.Forms.GroupBox gbDisposal;

		private System.ComponentModel.IContainer components;

		public DateTime StartDate
		{
			get{return dtStartDate.Value;}
		}

		public DateTime EndDate
		{
			get{return dtEndDate.Value;}
		}

		/// <summary>
		/// Maps the radio buttons to 1 Route, 2 Driver, 3 Truck, and 4 for anything else (Service);
		/// Route starts checked, so the value is 1 until the user changes it.
		/// </summary>
		public int ReportBy
		{
			get
			{
				if (radByRoute.Checked)
				{
					return 1;
				}
				else if (radByDriver.Checked)
				{
					return 2;
				}
				else if (radByTruck.Checked)
				{
					return 3;
				}
				else
				{
					return 4;
				}
			}
		}

		/// <summary>
		/// Only index 0 ("Miles") gives true; index 1 and an unselected combo (-1) both give false.
		/// </summary>
		public bool DistanceInMiles
		{
			get
			{
				if (cmbUOM.SelectedIndex == 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Index 0 shows the summary; index 1 gives false here and false from HideDetail.
		/// </summary>
		public bool ShowServiceSummary
		{
			get
			{
				if (cmbServiceSummary.SelectedIndex == 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Index 2 ("Only Show Summary By Service") is the one case where detail is hidden.
		/// </summary>
		public bool HideDetail
		{
			get
			{
				if (cmbServiceSummary.SelectedIndex == 2)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Returns the selected CD04_CODE value; an item must be selected, as SelectedValue is null
		/// otherwise.
		/// </summary>
		public string ServiceUOM
		{
			get{return cmbUOMCM05.SelectedValue.ToString();}
		}

		public string ServiceUOMDesc
		{
			get{return cmbUOMCM05.Text.ToString();}
		}

		/// <summary>
		/// Builds a SQL-style list from the checked rows, e.g. codes A1 and B2 checked and C3 not
		/// gives "'A1','B2'". It returns an empty string when the list has no rows or none are
		/// checked.
		/// </summary>
		public string SelectedCriteria
		{
			get
			{
				string returnValue = "";
				if (this.radByRoute.Checked)
				{
					if (this.ucRouteSelection2.dgRoutes.DataSource != null && this.ucRouteSelection2.dtRoutes.Rows.Count > 0)
					{
						foreach (DataRow row in this.ucRouteSelection2.dtRoutes.Rows)
						{
							// Each route row must hold a bool here, or the cast fails.
							if ((bool)row["rm01_used"])
							{
								returnValue += "'" + row["rm01_numb"].ToString() + "',";
							}
						}

						if (returnValue.Length > 0)
						{
							// Drops the trailing comma left by the loop.
							returnValue = returnValue.Substring(0, returnValue.Length - 1);
						}
					}
				}
				else
				{
					// The grid's source is the DataView set by _SetupGrid, whose Used column
					// starts false for every row, so the bool cast below holds.
					if (this.dgCriteria.DataSource != null && ((DataView)this.dgCriteria.DataSource).Count > 0)
					{
						foreach (DataRowView rowView in (DataView)this.dgCriteria.DataSource)
						{
							if ((bool)rowView["Used"])
							{
								returnValue += "'" + rowView["Code"].ToString() + "',";
							}
						}

						if (returnValue.Length > 0)
						{
							returnValue = returnValue.Substring(0, returnValue.Length - 1);
						}
					}
				}

				return returnValue;
			}
		}

		public ucProduction()
		{
			InitializeComponent();
			components = null;
		}

        /// <summary>
        /// Fills the given panel from its origin; parent must not be null.
        /// </summary>
        public ucProduction(Panel parent) 
        {
            InitializeComponent();
            components = null;

            // Parent must be set before SetBounds, which reads its size.
            this.Parent = parent;
            this.SetBounds(0, 0, this.Parent.Width, this.Parent.Height);
        }

		protected override void Dispose( bool disposing )
		{
			if (disposing) 
			{
				while (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Besides layout, this wires the Load event, the four radio CheckedChanged handlers, the
		/// grid's VisibleChanged handler and the select-all checkbox handler.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProduction));
			this.label6 = new System.Windows.Forms.Label();
			this.dtEndDate = new System.Windows.Forms.DateTimePicker();
			this.dtStartDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radByService = new System.Windows.Forms.RadioButton();
			this.radByTruck = new System.Windows.Forms.RadioButton();
			this.radByDriver = new System.Windows.Forms.RadioButton();
			this.radByRoute = new System.Windows.Forms.RadioButton();
			this.cmbUOM = new TxInterface.ComboBox();
			this.cmbServiceSummary = new TxInterface.ComboBox();
			this.chkRoutes = new System.Windows.Forms.CheckBox();
			this.dgCriteria = new TxInterface.TxDataGrid();
			this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
			this.cmbUOMCM05 = new TxInterface.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.ucRouteSelection2 = new JalreRa.RouteSelection.ucRouteSelection();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbVolumeUnits = new TxInterface.ComboBox();
            this.cmbWeightUnits = new TxInterface.ComboBox();
            this.gbDisposal = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCriteria)).BeginInit();
            this.gbDisposal.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 40);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(132, 23);
            this.label6.TabIndex = 2;
            this.label6.Text = "Report End Date:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtEndDate
            // 
            this.dtEndDate.Location = new System.Drawing.Point(144, 40);
            this.dtEndDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(202, 21);
            this.dtEndDate.TabIndex = 3;
            // 
            // dtStartDate
            // 
            this.dtStartDate.Location = new System.Drawing.Point(144, 12);
            this.dtStartDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(202, 21);
            this.dtStartDate.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(132, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Report Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radByService);
            this.groupBox1.Controls.Add(this.radByTruck);
            this.groupBox1.Controls.Add(this.radByDriver);
            this.groupBox1.Controls.Add(this.radByRoute);
            this.groupBox1.Location = new System.Drawing.Point(20, 206);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(340, 52);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Report By";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // radByService
            // 
            this.radByService.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radByService.Location = new System.Drawing.Point(256, 20);
            this.radByService.Name = "radByService";
            this.radByService.Size = new System.Drawing.Size(64, 24);
            this.radByService.TabIndex = 3;
            this.radByService.Text = "Service";
            this.radByService.CheckedChanged += new System.EventHandler(this.radByService_CheckedChanged);
            // 
            // radByTruck
            // 
            this.radByTruck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radByTruck.Location = new System.Drawing.Point(176, 20);
            this.radByTruck.Name = "radByTruck";
            this.radByTruck.Size = new System.Drawing.Size(64, 24);
            this.radByTruck.TabIndex = 2;
            this.radByTruck.Text = "Truck";
            this.radByTruck.CheckedChanged += new System.EventHandler(this.radByTruck_CheckedChanged);
            // 
            // radByDriver
            // 
            this.radByDriver.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radByDriver.Location = new System.Drawing.Point(96, 20);
            this.radByDriver.Name = "radByDriver";
            this.radByDriver.Size = new System.Drawing.Size(64, 24);
            this.radByDriver.TabIndex = 1;
            this.radByDriver.Text = "Drivers";
            this.radByDriver.CheckedChanged += new System.EventHandler(this.radByDriver_CheckedChanged);
            // 
            // radByRoute
            // 
            this.radByRoute.Checked = true;
            this.radByRoute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radByRoute.Location = new System.Drawing.Point(8, 20);
            this.radByRoute.Name = "radByRoute";
            this.radByRoute.Size = new System.Drawing.Size(64, 24);
            this.radByRoute.TabIndex = 0;
            this.radByRoute.TabStop = true;
            this.radByRoute.Text = "Route";
            this.radByRoute.CheckedChanged += new System.EventHandler(this.radByRoute_CheckedChanged);
            // 
            // cmbUOM
            // 
            this.cmbUOM.AllowDropListBoundChange = false;
            this.cmbUOM.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cmbUOM.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbUOM.AutoDropDownWidthSizing = true;
            this.cmbUOM.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbUOM.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbUOM.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbUOM.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbUOM.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.cmbUOM.ComboBoxSelection = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
            this.cmbUOM.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbUOM.ComboItemFormatHandler = null;
            this.cmbUOM.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbUOM.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbUOM.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbUOM.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbUOM.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbUOM.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbUOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUOM.DropDownWithSpace = true;
            this.cmbUOM.EmptyDisplayMember = null;
            this.cmbUOM.EmptyValue = false;
            this.cmbUOM.EmptyValueMember = null;
            this.cmbUOM.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbUOM.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbUOM.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.cmbUOM.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(198)), ((System.Byte)(172)));
            this.cmbUOM.InactiveField = null;
            this.cmbUOM.Items.AddRange(new object[] {
            "Show Distance In Miles",
            "Show Distance In Kilometers"});
            this.cmbUOM.Location = new System.Drawing.Point(364, 95);
            this.cmbUOM.Name = "cmbUOM";
            this.cmbUOM.Size = new System.Drawing.Size(200, 22);
            this.cmbUOM.AutoSort = false;
            this.cmbUOM.TabIndex = 6;
            this.cmbUOM.SelectedIndexChanged += new System.EventHandler(this.cmbUOM_SelectedIndexChanged);
            // 
            // cmbServiceSummary
            // 
            this.cmbServiceSummary.AllowDropListBoundChange = false;
            this.cmbServiceSummary.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cmbServiceSummary.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbServiceSummary.AutoDropDownWidthSizing = true;
            this.cmbServiceSummary.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbServiceSummary.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbServiceSummary.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbServiceSummary.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbServiceSummary.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.cmbServiceSummary.ComboBoxSelection = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
            this.cmbServiceSummary.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbServiceSummary.ComboItemFormatHandler = null;
            this.cmbServiceSummary.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbServiceSummary.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbServiceSummary.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbServiceSummary.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbServiceSummary.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbServiceSummary.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbServiceSummary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServiceSummary.DropDownWithSpace = true;
            this.cmbServiceSummary.EmptyDisplayMember = null;
            this.cmbServiceSummary.EmptyValue = false;
            this.cmbServiceSummary.EmptyValueMember = null;
            this.cmbServiceSummary.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbServiceSummary.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbServiceSummary.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.cmbServiceSummary.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(198)), ((System.Byte)(172)));
            this.cmbServiceSummary.InactiveField = null;
            this.cmbServiceSummary.Items.AddRange(new object[] {
            "Show Summary By Service",
            "Do Not Show Summary By Service",
            "Only Show Summary By Service"});
            this.cmbServiceSummary.Location = new System.Drawing.Point(144, 95);
            this.cmbServiceSummary.Name = "cmbServiceSummary";
            this.cmbServiceSummary.Size = new System.Drawing.Size(200, 22);
            this.cmbServiceSummary.AutoSort = false;
            this.cmbServiceSummary.TabIndex = 7;
            // 
            // chkRoutes
            // 
            this.chkRoutes.BackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            this.chkRoutes.Location = new System.Drawing.Point(26, 266);
            this.chkRoutes.Name = "chkRoutes";
            this.chkRoutes.Size = new System.Drawing.Size(20, 16);
            this.chkRoutes.TabIndex = 13;
            this.chkRoutes.UseVisualStyleBackColor = false;
            this.chkRoutes.Visible = false;
            this.chkRoutes.CheckedChanged += new System.EventHandler(this.chkRoutes_CheckedChanged);
            // 
            // dgCriteria
            // 
            this.dgCriteria.AllowColumnMoving = false;
            this.dgCriteria.AllowColumnResizing = false;
            this.dgCriteria.AllowMouseWheelScroll = true;
            this.dgCriteria.AllowRowDelete = false;
            this.dgCriteria.AllowRowMoving = false;
            this.dgCriteria.AllowRowResizing = false;
            this.dgCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left));
            this.dgCriteria.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
            this.dgCriteria.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgCriteria.CannotMoveRowsBefore = -1;
            this.dgCriteria.CaptionVisible = false;
            this.dgCriteria.CatchCmdKeys = false;
            this.dgCriteria.DataMember = "";
            this.dgCriteria.FlatMode = true;
            this.dgCriteria.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgCriteria.HScrollPosition = 0;
            this.dgCriteria.IgnoreMiddleClick = false;
            this.dgCriteria.IntelligentContextMenu = null;
            this.dgCriteria.KeyboardComboBox = false;
            this.dgCriteria.Location = new System.Drawing.Point(20, 264);
            this.dgCriteria.Name = "dgCriteria";
            this.dgCriteria.OnlyDoubleClickOnCell = true;
            this.dgCriteria.OnlySelectEntireRow = false;
            this.dgCriteria.OnlySelectOneRow = false;
            this.dgCriteria.OnlySingleClickOnCell = false;
            this.dgCriteria.RequireMouseDownBeforeMouseUp = false;
            this.dgCriteria.RightMouseSelects = false;
            this.dgCriteria.SelectEntireRowOnCellClick = false;
            this.dgCriteria.Size = new System.Drawing.Size(336, 276);
            this.dgCriteria.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection1});
            this.dgCriteria.TabIndex = 11;
            this.dgCriteria.Visible = false;
            this.dgCriteria.VScrollPosition = 0;
            this.dgCriteria.VisibleChanged += new System.EventHandler(this.dgCriteria_VisibleChanged);
            // 
            // tableStylesCollection1
            // 
            this.tableStylesCollection1.DataGrid = this.dgCriteria;
            this.tableStylesCollection1.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
            this.tableStylesCollection1.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection1.SelectionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
            this.tableStylesCollection1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // cmbUOMCM05
            // 
            this.cmbUOMCM05.AllowDropListBoundChange = false;
            this.cmbUOMCM05.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cmbUOMCM05.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbUOMCM05.AutoDropDownWidthSizing = true;
            this.cmbUOMCM05.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbUOMCM05.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbUOMCM05.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbUOMCM05.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbUOMCM05.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.cmbUOMCM05.ComboBoxSelection = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
            this.cmbUOMCM05.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbUOMCM05.ComboItemFormatHandler = null;
            this.cmbUOMCM05.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbUOMCM05.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbUOMCM05.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbUOMCM05.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbUOMCM05.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbUOMCM05.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbUOMCM05.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUOMCM05.DropDownWithSpace = true;
            this.cmbUOMCM05.EmptyDisplayMember = null;
            this.cmbUOMCM05.EmptyValue = false;
            this.cmbUOMCM05.EmptyValueMember = null;
            this.cmbUOMCM05.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbUOMCM05.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbUOMCM05.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.cmbUOMCM05.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(198)), ((System.Byte)(172)));
            this.cmbUOMCM05.InactiveField = null;
            this.cmbUOMCM05.Location = new System.Drawing.Point(144, 68);
            this.cmbUOMCM05.Name = "cmbUOMCM05";
            this.cmbUOMCM05.Size = new System.Drawing.Size(200, 22);
            this.cmbUOMCM05.TabIndex = 5;
            this.cmbUOMCM05.SelectedIndexChanged += new System.EventHandler(this.cmbUOMCM05_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(4, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(132, 23);
            this.label2.TabIndex = 4;
            this.label2.Text = "Service Unit Of Measure:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ucRouteSelection2
            // 
            this.ucRouteSelection2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
            this.ucRouteSelection2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ucRouteSelection2.BackgroundImage")));
            this.ucRouteSelection2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ucRouteSelection2.ForeColor = System.Drawing.Color.Black;
            this.ucRouteSelection2.Location = new System.Drawing.Point(20, 264);
            this.ucRouteSelection2.Name = "ucRouteSelection2";
            this.ucRouteSelection2.Size = new System.Drawing.Size(381, 312);
            this.ucRouteSelection2.TabIndex = 10;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(36, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 23);
            this.label8.TabIndex = 16;
            this.label8.Text = "Volume UOM:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(40, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 23);
            this.label3.TabIndex = 14;
            this.label3.Text = "Weight UOM:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbVolumeUnits
            // 
            this.cmbVolumeUnits.AllowDropListBoundChange = false;
            this.cmbVolumeUnits.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cmbVolumeUnits.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbVolumeUnits.AutoDropDownWidthSizing = true;
            this.cmbVolumeUnits.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbVolumeUnits.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbVolumeUnits.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbVolumeUnits.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbVolumeUnits.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.cmbVolumeUnits.ComboBoxSelection = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
            this.cmbVolumeUnits.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbVolumeUnits.ComboItemFormatHandler = null;
            this.cmbVolumeUnits.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbVolumeUnits.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbVolumeUnits.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbVolumeUnits.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbVolumeUnits.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbVolumeUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbVolumeUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVolumeUnits.DropDownWithSpace = true;
            this.cmbVolumeUnits.EmptyDisplayMember = null;
            this.cmbVolumeUnits.EmptyValue = false;
            this.cmbVolumeUnits.EmptyValueMember = null;
            this.cmbVolumeUnits.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbVolumeUnits.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbVolumeUnits.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.cmbVolumeUnits.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(198)), ((System.Byte)(172)));
            this.cmbVolumeUnits.InactiveField = null;
            this.cmbVolumeUnits.Location = new System.Drawing.Point(138, 45);
            this.cmbVolumeUnits.Name = "cmbVolumeUnits";
            this.cmbVolumeUnits.Size = new System.Drawing.Size(196, 22);
            this.cmbVolumeUnits.TabIndex = 17;
            // 
            // cmbWeightUnits
            // 
            this.cmbWeightUnits.AllowDropListBoundChange = false;
            this.cmbWeightUnits.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cmbWeightUnits.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbWeightUnits.AutoDropDownWidthSizing = true;
            this.cmbWeightUnits.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbWeightUnits.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbWeightUnits.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbWeightUnits.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbWeightUnits.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.cmbWeightUnits.ComboBoxSelection = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
            this.cmbWeightUnits.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbWeightUnits.ComboItemFormatHandler = null;
            this.cmbWeightUnits.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbWeightUnits.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbWeightUnits.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbWeightUnits.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbWeightUnits.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbWeightUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbWeightUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWeightUnits.DropDownWithSpace = true;
            this.cmbWeightUnits.EmptyDisplayMember = null;
            this.cmbWeightUnits.EmptyValue = false;
            this.cmbWeightUnits.EmptyValueMember = null;
            this.cmbWeightUnits.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbWeightUnits.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbWeightUnits.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.cmbWeightUnits.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(198)), ((System.Byte)(172)));
            this.cmbWeightUnits.InactiveField = null;
            this.cmbWeightUnits.Location = new System.Drawing.Point(138, 17);
            this.cmbWeightUnits.Name = "cmbWeightUnits";
            this.cmbWeightUnits.Size = new System.Drawing.Size(196, 22);
            this.cmbWeightUnits.TabIndex = 15;
            this.cmbWeightUnits.SelectedIndexChanged += new System.EventHandler(this.cmbWeightUnits_SelectedIndexChanged);
            // 
            // gbDisposal
            // 
            this.gbDisposal.Controls.Add(this.cmbVolumeUnits);
            this.gbDisposal.Controls.Add(this.label8);
            this.gbDisposal.Controls.Add(this.cmbWeightUnits);
            this.gbDisposal.Controls.Add(this.label3);
            this.gbDisposal.Location = new System.Drawing.Point(20, 123);
            this.gbDisposal.Name = "gbDisposal";
            this.gbDisposal.Size = new System.Drawing.Size(340, 77);
            this.gbDisposal.TabIndex = 18;
            this.gbDisposal.TabStop = false;
            this.gbDisposal.Text = "Disposal Units";
            // 
            // ucProduction
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
            this.Controls.Add(this.gbDisposal);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbUOMCM05);
            this.Controls.Add(this.cmbServiceSummary);
            this.Controls.Add(this.cmbUOM);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dtEndDate);
            this.Controls.Add(this.dtStartDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ucRouteSelection2);
            this.Controls.Add(this.dgCriteria);
            this.Controls.Add(this.chkRoutes);
            this.Name = "ucProduction";
            this.Size = new System.Drawing.Size(642, 634);
            this.Load += new System.EventHandler(this.ucProduction_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgCriteria)).EndInit();
            this.gbDisposal.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		private void ucProduction_Load(object sender, System.EventArgs e)
		{
			// The combos are filled from the database when the control loads, not when it is
			// constructed.
			InitialiseCmbUOM();
		}

		/// <summary>
		/// CheckedChanged fires on both check and uncheck, so the Checked test keeps the grid from
		/// reloading when this button is cleared.
		/// </summary>
		private void radByDriver_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radByDriver.Checked)
			{
				// An empty first and last name gives ", ", which the CASE turns into an empty
				// description; otherwise it reads "Last, First". Active rows sort first.
				_SetupGrid("SELECT CASE rm04_lnam + ', ' + rm04_fnam WHEN ', ' then '' else rm04_lnam + ', ' + rm04_fnam END AS Description, RM04_NUMB AS Code, RM04_ACTIVE AS Active FROM RM04 ORDER BY RM04_ACTIVE DESC,rm04_lnam,rm04_fnam, RM04_NUMB", "Code", "Driver");
				// Resets the select-all box for the freshly loaded list, whose rows all start
				// unchecked.
				chkRoutes.Checked = false;
			}
		}

		private void radByTruck_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radByTruck.Checked)
			{
				_SetupGrid("SELECT TR01_DESC AS Description, TR01_NUMB AS Code, TR01_ACTIVE AS Active FROM TR01 ORDER BY TR01_ACTIVE DESC, TR01_NUMB", "Code", "Truck");
				chkRoutes.Checked = false;
			}
		}

		private void radByService_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radByService.Checked)
			{
				_SetupGrid("SELECT CD05_DESC AS Description, CD05_CODE AS Code, CD05_ACTIVE AS Active FROM CD05 ORDER BY CD05_ACTIVE DESC, CD05_CODE", "Code", "Service");
				chkRoutes.Checked = false;
			}
		}

		/// <summary>
		/// This handler does not test Checked, so it also runs when Route is cleared; _SetupGrid
		/// then sets the visibility again for the new mode.
		/// </summary>
		private void radByRoute_CheckedChanged(object sender, System.EventArgs e)
		{
			ucRouteSelection2.Visible = true;
			dgCriteria.Visible = false;
		}
		
		/// <summary>
		/// Styles are built before the data is bound, and each call replaces the grid's source with
		/// a fresh query result. strCode and strDesc become the header texts of the Code and
		/// Description columns.
		/// </summary>
		private void _SetupGrid(string strSQL, string strCode, string strDesc)
		{
			this._InitRoutesGrid(strCode, strDesc);
			DataView dvGrid = GetDataView(strSQL, "Table");
			dvGrid.AllowDelete = false;  

			// GetDataView returns a new table on every call, so adding Used cannot collide with an
			// earlier column.
			dvGrid.Table.Columns.Add("Used" , typeof(Boolean));

			foreach (DataRowView row in dvGrid)
			{
				row["Used"] = false;
			}

			this.dgCriteria.DataSource = dvGrid;
			ucRouteSelection2.Visible = false;                            
			dgCriteria.Visible = true;
			// Uses the same 10/20/70 split as _InitRoutesGrid.
			dgCriteria.PercentageSizeColumns(new int[]{10,20,70});
		}

		/// <summary>
		/// Opens the company database with the current user's settings and returns the named
		/// table's default view. CaseSensitive false makes string sorts and filters on that view
		/// ignore case.
		/// </summary>
		protected DataView GetDataView(string strQuery,string strTable)
		{
			Database db;
			DataSet dsSets;
			DataView dv;
          
			db = new Database(User.strServer,User.strUserId, User.strPassWord, User.strDataBase_COMP);

			dsSets = db.GetDataSet(strQuery, strTable);
			DataTable dtTable = dsSets.Tables[strTable];
			dtTable.CaseSensitive = false;
			dv = dtTable.DefaultView;
			dv.AllowDelete = false;  
			return dv;
		}

		private void _InitRoutesGrid(string strCode, string strDesc)
		{
			dgCriteria.TableStyles.Clear();
			dgCriteria.CaptionVisible = false;

			BoolColumn boolColumn = new BoolColumn();
			boolColumn.MappingName = "Used";	
			boolColumn.NullValue = System.DBNull.Value;
			boolColumn.FalseValue = false;
			boolColumn.TrueValue = true;
			boolColumn.AllowNull = false;
			// Widths are 10%, 20% and 70% of the grid: at 336 pixels that gives 33 - 1 = 32, 67
			// and 235.
			boolColumn.Width = (int)((dgCriteria.Width) * 0.1) - 1;
			boolColumn.HeaderText = "";
			boolColumn.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            boolColumn.SingleClickCheckBoxChange = true;
            boolColumn.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourCriteria);

			TextBoxColumn colRouteCode = new TxInterface.TextBoxColumn();
			colRouteCode.Format = "";
			colRouteCode.FormatInfo = null;
			colRouteCode.MappingName = "Code";
			colRouteCode.Width = (int)((dgCriteria.Width) * .2);
			colRouteCode.HeaderText = strCode;
			colRouteCode.MakeCellsUnEditable = true;
			colRouteCode.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourCriteria);
			colRouteCode.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
					
			TextBoxColumn colRouteDesc = new TxInterface.TextBoxColumn();
			colRouteDesc.Format = "";
			colRouteDesc.FormatInfo = null;
			colRouteDesc.MappingName = "Description";
			colRouteDesc.Width = (int)((dgCriteria.Width) * .7);
			colRouteDesc.HeaderText = strDesc;
			colRouteDesc.MakeCellsUnEditable = false;
			colRouteDesc.TextBox.MaxLength = 35;
			colRouteDesc.MakeCellsUnEditable = true;
			colRouteDesc.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourCriteria);
					
			TableStylesCollection TabStyle = new TxInterface.TableStylesCollection();
			TabStyle.GridColumnStyles.Add(boolColumn);
			TabStyle.GridColumnStyles.Add(colRouteCode);
			TabStyle.GridColumnStyles.Add(colRouteDesc);
			// Must equal the table name "Table" that _SetupGrid passes to GetDataView, or the grid
			// will not apply this style.
			TabStyle.MappingName = "Table";
			TabStyle.RowHeadersVisible = false;
			TabStyle.SelectionBackColor = System.Drawing.Color.FromArgb(245, 247, 179);
			TabStyle.SelectionForeColor = System.Drawing.Color.Black;
			TabStyle.AllowSorting = false;
			TabStyle.ReadOnly = true;
			dgCriteria.TableStyles.Add(TabStyle);
		}

		private void dgCriteria_VisibleChanged(object sender, System.EventArgs e)
		{
			// Keeps the select-all box shown exactly while the grid is, and BringToFront keeps it
			// above the grid it overlaps.
			this.chkRoutes.Visible = this.dgCriteria.Visible;
			this.chkRoutes.BringToFront();
		}

		private void chkRoutes_CheckedChanged(object sender, System.EventArgs e)
		{
			dgCriteria.Focus();
			// The source is a DataView once _SetupGrid has run, which happens before this box can
			// be shown.
			foreach(DataRowView row in (DataView)dgCriteria.DataSource)
			{
				row["Used"] = this.chkRoutes.Checked;
			}
		}
		protected void ColourCriteria(object sender, TxInterface.CellFormatEventArgs e)
		{
			// The current row gets the same yellow as the style's SelectionBackColor; every other
			// row gets white.
			if(e.Row == dgCriteria.CurrentRowIndex)
			{
				SolidBrush SelectedRowBrush; 
				SelectedRowBrush = new SolidBrush(Color.FromArgb(245,247,179)); 
				e.BackBrush = SelectedRowBrush;
			}
			else
			{
				SolidBrush SelectedRowBrush; 
				SelectedRowBrush = new SolidBrush(Color.White); 
				e.BackBrush = SelectedRowBrush;
			}

			if (dgCriteria.DataSource != null)
			{
				// The count check guards against a row index past the end of the view, and DBNull
				// in Active leaves the text colour as it is.
				if (((DataView)dgCriteria.DataSource).Count > e.Row)
				{
					if (((DataView)dgCriteria.DataSource)[e.Row]["Active"] != System.DBNull.Value)
					{
						if (!(bool)((DataView)dgCriteria.DataSource)[e.Row]["Active"])
						{
							e.ForeBrush = new SolidBrush(Color.Red);
						}
					}
				}
			}
		}
        /// <summary>
        /// Initializes default unit of measure combo selections.
        /// </summary>
        private void InitialiseCmbUOM()
        {
            // "Show Summary By Service" is the default. A company distance unit of "KM", in any
            // case, selects kilometres; any other value selects miles.
            this.cmbServiceSummary.SelectedIndex = 0;
            TxObjects.TxCompany c = new TxCompany(true);
            if (c.StandardDistanceUnit.ToUpper() == "KM")
            {
                this.cmbUOM.SelectedIndex = 1;
            }
            else
            {
                this.cmbUOM.SelectedIndex = 0;
            }
            DataView dv;
            dv = _m_dbCompany.GetDataView("SELECT * FROM CD04 WHERE CD04_CODE='KM' OR CD04_CODE='MI'", "CD04");
            // The distance combo is hidden unless the query returns at least two KM/MI rows.
            if (dv.Count < 2)
            {
                this.cmbUOM.Visible = false;
            }
            DataView dvServiceUnits;
            // Lists active units of types 1, 2 and 3, sorted by description.
            dvServiceUnits = _m_dbCompany.GetDataView("SELECT CD04_CODE, CD04_DESC FROM cd04 WHERE CD04_ACTIVE = 1 AND ( CD04_TYPE = 1 OR CD04_TYPE = 2 OR CD04_TYPE = 3 )", "cd04");
            this.cmbUOMCM05.DataSource = dvServiceUnits;
            dvServiceUnits.AllowDelete = false;
            this.cmbUOMCM05.DisplayMember = "CD04_DESC";
            this.cmbUOMCM05.ValueMember = "CD04_CODE";
            dvServiceUnits.Sort = "CD04_DESC";
            string uom = null;
            // The first unit described as "Yards", ignoring case, in sorted order becomes the
            // default; with none, the combo keeps its own initial selection.
            foreach (var item in dvServiceUnits.Cast<DataRowView>().Where(row => row["CD04_DESC"].ToString().Equals("Yards", StringComparison.OrdinalIgnoreCase)).Select(row => row["CD04_CODE"].ToString()).ToList())
            {
                uom = item;
                break;
            }

            if (uom != null)
            {
                this.cmbUOMCM05.SelectedValue = uom;
            }

            //Populate weight UOM combo
            DataView dvWeightUnits;
            // Weight (type 1) and volume (type 2) lists include inactive units, since these
            // queries do not filter on CD04_ACTIVE.
            dvWeightUnits = _m_dbCompany.GetDataView("select CD04_CODE, CD04_DESC, CD04_ACTIVE from cd04 WHERE cd04_type=1", "cd04");
            cmbWeightUnits.DataSource = dvWeightUnits;
            cmbWeightUnits.ValueMember = "CD04_CODE";
            cmbWeightUnits.DisplayMember = "CD04_DESC";

            //Populate volume UOM combo
            DataView dvVolumeUnits;
            dvVolumeUnits = _m_dbCompany.GetDataView("select CD04_CODE, CD04_DESC, CD04_ACTIVE from cd04 WHERE cd04_type=2", "cd04");
            cmbVolumeUnits.DataSource = dvVolumeUnits;
            cmbVolumeUnits.ValueMember = "CD04_CODE";
            cmbVolumeUnits.DisplayMember = "CD04_DESC";

            //Default UOM values to company settings.
            TxCompany o_company = new TxCompany(true);
            // A company unit code missing from a list leaves that combo without a match.
            this.cmbWeightUnits.SelectedValue = o_company.StandardWeightUnit;
            this.cmbVolumeUnits.SelectedValue = o_company.StandardVolumeUnit;
        }

		private void cmbUOMCM05_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void groupBox1_Enter(object sender, System.EventArgs e)
		{
		}

		private void cmbWeightUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Paints inactive units red; the combo's source must be a DataView with a CD04_ACTIVE
		/// column, which the weight and volume queries supply.
		/// </summary>
		private void cd04_ComboItemFormatHandler(object sender, TxInterface.ComboItemFormatEventArgs e)
		{
			TxInterface.ComboBox l_sndr = (TxInterface.ComboBox)sender;
			DataView l_dv = (DataView)l_sndr.DataSource;
			if (!(bool)l_dv[e.Index]["CD04_ACTIVE"])
			{
				e.ForeBrush = Brushes.Red;
			}
		}

		private void cmbUOM_SelectedIndexChanged(object sender, EventArgs e)
		{
		}
	}
}
