/*
 * Builds a WinForms selection panel for container history: a start and end date, whether to report
 * by containers or customers, container type, size and compacted filters, and either a from/to
 * range or a comma-separated list of specific entries. The constructor docks the control into the
 * given panel, then _Initialize fills both combo boxes and the default range from _m_dbCompany.
 * The caption of gSelection doubles as the mode flag: the two report-by handlers rewrite it, and
 * range validation and list parsing read it to choose customer or container rules. Checks run on
 * Leave and CheckedChanged events, and they repair bad input in place rather than blocking focus.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using MelveZo;
using MelveZo.MessageDialogs;
using TxInterface;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.ContainerHistory
{
    /// <summary>
    /// Summary description for ucContainerHistory.
    /// </summary>
    public class ucContainerHistory : ucBase
    {
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.DateTimePicker dtEndDate;
        public System.Windows.Forms.DateTimePicker dtStartDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gReportBy;
        public System.Windows.Forms.RadioButton radContainers;
        public System.Windows.Forms.RadioButton radCustomers;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox gContainerOptions;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Bound to the cd16 rows plus a leading "all" row whose value is an empty string; inactive
        /// types are painted red by cmbContainerType_ComboItemFormatHandler.
        /// </summary>
        public TxInterface.ComboBox cmbContainerType;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Bound to the distinct CI01_SIZE values, led by an "all" row whose value is -1.
        /// </summary>
        public TxInterface.ComboBox cmbSizeUOM;
        public System.Windows.Forms.RadioButton radRange;
        private System.Windows.Forms.Label lblSpecific;
        public System.Windows.Forms.RadioButton radSpecific;
        public System.Windows.Forms.TextBox txtRangeTo;
        public System.Windows.Forms.TextBox txtRangeFrom;
        public System.Windows.Forms.TextBox txtSpecificList;
        /// <summary>
        /// Its Text is compared against "Container Selection" to decide the mode, so changing that
        /// caption string in one place without the others switches every check to customer rules.
        /// </summary>
        public System.Windows.Forms.GroupBox gSelection;
        /// <summary>
        /// Rebuilt on each leave of txtSpecificList: in customer mode it holds Int32 values, in
        /// container mode strings, and in both only entries found in the database.
        /// </summary>
        public System.Collections.ArrayList specificList;
        public System.Windows.Forms.CheckBox chkFullHistory;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.RadioButton radAll;
        public System.Windows.Forms.RadioButton radCompacted;
        public System.Windows.Forms.RadioButton radNotCompacted;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The parent panel must be non-null, because its size is read right after parenting.
        /// </summary>
        public ucContainerHistory(Panel parent)
        {
            /// <summary>
            /// Initialize the component
            /// </summary>
            InitializeComponent();

            /// <summary>
            /// Required for winform designer support
            /// </summary>
            components = null;

            /// <summary>
            /// Parent the component on the parent control and resize
            /// </summary>
            this.Parent = parent;
            // Fills the whole client area of the parent panel at the moment of construction.
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height); 

            /// <summary>
            /// Initialize component specials
            /// </summary>
            _Initialize();
        }

        /// <summary>
        /// Reads from the database, so it must run after InitializeComponent has created the combo
        /// boxes and text boxes it fills.
        /// </summary>
        private void _Initialize()
        {
            /// <summary>
            /// container type combobox
            /// </summary>
            DataTable dtContainerType = _m_dbCompany.GetDataSet("select * from cd16 order by cd16_active desc", "cd16").Tables[0];
            // Sorting by cd16_active descending puts active types ahead of inactive ones in the
            // list.
            DataRow drContainerType;
            drContainerType = dtContainerType.NewRow();
            // The synthetic "all" row is inserted at index 0 so it is the first item, and it is
            // marked active so the format handler never paints it red.
            drContainerType["CD16_DESC"] = "- All Container Types -";
            drContainerType["CD16_CODE"] = "";
            drContainerType["CD16_ACTIVE"] = true;
            dtContainerType.Rows.InsertAt(drContainerType, 0);
            cmbContainerType.DataSource = dtContainerType.DefaultView;
            cmbContainerType.DisplayMember = "CD16_DESC";
            cmbContainerType.ValueMember = "CD16_CODE";
            cmbContainerType.ComboItemFormatHandler = new ComboItemFormatEventHandler(cmbContainerType_ComboItemFormatHandler);

            /// <summary>
            /// initialize from & to containers
            /// </summary>
            DataView dvRange = _m_dbCompany.GetDataView("select CI01_UNIT from ci01 order by CI01_UNIT ASC", "ci01");
            // The ascending sort makes the first and last rows the lowest and highest units, for
            // example rows A01..Z99 give From A01 and To Z99; with no rows both boxes keep their
            // designer text.
            if (dvRange.Count > 0)
            {
                txtRangeFrom.Text = dvRange[0]["CI01_UNIT"].ToString();
                txtRangeTo.Text = dvRange[dvRange.Count - 1]["CI01_UNIT"].ToString();
            }

            /// <summary>
            /// container size combobox
            /// </summary>
            DataTable dtSizeUOM = _m_dbCompany.GetDataSet("select distinct CI01_SIZE, cast(CI01_SIZE as nvarchar(50)) as CI01_DESC from ci01", "ci01").Tables[0];
            DataRow drSizeUOM;
            drSizeUOM = dtSizeUOM.NewRow();
            drSizeUOM["CI01_DESC"] = "- All Sizes -";
            // -1 is the value that stands for every size, since no real row supplies it.
            drSizeUOM["CI01_SIZE"] = -1;
            dtSizeUOM.Rows.InsertAt(drSizeUOM, 0);
            cmbSizeUOM.DataSource = dtSizeUOM.DefaultView;
            cmbSizeUOM.DisplayMember = "CI01_DESC";
            cmbSizeUOM.ValueMember = "CI01_SIZE";

            // Range is the checked selection mode at start, so the specific list starts disabled.
            txtSpecificList.Enabled = false;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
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
            this.label6 = new System.Windows.Forms.Label();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.gReportBy = new System.Windows.Forms.GroupBox();
            this.chkFullHistory = new System.Windows.Forms.CheckBox();
            this.radCustomers = new System.Windows.Forms.RadioButton();
            this.radContainers = new System.Windows.Forms.RadioButton();
            this.gSelection = new System.Windows.Forms.GroupBox();
            this.txtRangeTo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtRangeFrom = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.radRange = new System.Windows.Forms.RadioButton();
            this.txtSpecificList = new System.Windows.Forms.TextBox();
            this.lblSpecific = new System.Windows.Forms.Label();
            this.radSpecific = new System.Windows.Forms.RadioButton();
            this.gContainerOptions = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radAll = new System.Windows.Forms.RadioButton();
            this.radCompacted = new System.Windows.Forms.RadioButton();
            this.radNotCompacted = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbSizeUOM = new TxInterface.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbContainerType = new TxInterface.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.gReportBy.SuspendLayout();
            this.gSelection.SuspendLayout();
            this.gContainerOptions.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 23);
            this.label6.TabIndex = 15;
            this.label6.Text = "Report End Date:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtEndDate
            // 
            this.dtEndDate.Location = new System.Drawing.Point(108, 33);
            this.dtEndDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(200, 21);
            this.dtEndDate.TabIndex = 14;
            this.dtEndDate.Leave += new System.EventHandler(this.dtEndDate_Leave);
            // 
            // dtStartDate
            // 
            this.dtStartDate.Location = new System.Drawing.Point(108, 5);
            this.dtStartDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(200, 21);
            this.dtStartDate.TabIndex = 13;
            this.dtStartDate.Leave += new System.EventHandler(this.dtStartDate_Leave);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 12;
            this.label1.Text = "Report Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gReportBy
            // 
            this.gReportBy.Controls.Add(this.chkFullHistory);
            this.gReportBy.Controls.Add(this.radCustomers);
            this.gReportBy.Controls.Add(this.radContainers);
            this.gReportBy.Location = new System.Drawing.Point(8, 64);
            this.gReportBy.Name = "gReportBy";
            this.gReportBy.Size = new System.Drawing.Size(241, 76);
            this.gReportBy.TabIndex = 16;
            this.gReportBy.TabStop = false;
            this.gReportBy.Text = "Report By";
            // 
            // chkFullHistory
            // 
            this.chkFullHistory.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkFullHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkFullHistory.Location = new System.Drawing.Point(123, 20);
            this.chkFullHistory.Name = "chkFullHistory";
            this.chkFullHistory.Size = new System.Drawing.Size(107, 24);
            this.chkFullHistory.TabIndex = 5;
            this.chkFullHistory.Text = "Show Full History";
            this.chkFullHistory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // radCustomers
            // 
            this.radCustomers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radCustomers.Location = new System.Drawing.Point(12, 44);
            this.radCustomers.Name = "radCustomers";
            this.radCustomers.Size = new System.Drawing.Size(104, 24);
            this.radCustomers.TabIndex = 1;
            this.radCustomers.Text = "Customers";
            this.radCustomers.CheckedChanged += new System.EventHandler(this.radCustomers_CheckedChanged);
            // 
            // radContainers
            // 
            this.radContainers.Checked = true;
            this.radContainers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radContainers.Location = new System.Drawing.Point(12, 20);
            this.radContainers.Name = "radContainers";
            this.radContainers.Size = new System.Drawing.Size(104, 24);
            this.radContainers.TabIndex = 0;
            this.radContainers.TabStop = true;
            this.radContainers.Text = "Containers";
            this.radContainers.CheckedChanged += new System.EventHandler(this.radContainers_CheckedChanged);
            // 
            // gSelection
            // 
            this.gSelection.Controls.Add(this.txtRangeTo);
            this.gSelection.Controls.Add(this.label4);
            this.gSelection.Controls.Add(this.txtRangeFrom);
            this.gSelection.Controls.Add(this.label3);
            this.gSelection.Controls.Add(this.radRange);
            this.gSelection.Controls.Add(this.txtSpecificList);
            this.gSelection.Controls.Add(this.lblSpecific);
            this.gSelection.Controls.Add(this.radSpecific);
            this.gSelection.Location = new System.Drawing.Point(8, 244);
            this.gSelection.Name = "gSelection";
            this.gSelection.Size = new System.Drawing.Size(606, 76);
            this.gSelection.TabIndex = 17;
            this.gSelection.TabStop = false;
            this.gSelection.Text = "Container Selection";
            // 
            // txtRangeTo
            // 
            this.txtRangeTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRangeTo.Location = new System.Drawing.Point(168, 45);
            this.txtRangeTo.MaxLength = 8;
            this.txtRangeTo.Name = "txtRangeTo";
            this.txtRangeTo.Size = new System.Drawing.Size(60, 21);
            this.txtRangeTo.TabIndex = 8;
            this.txtRangeTo.Leave += new System.EventHandler(this.txtRangeTo_Leave);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(120, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 23);
            this.label4.TabIndex = 7;
            this.label4.Text = "To:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRangeFrom
            // 
            this.txtRangeFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRangeFrom.Location = new System.Drawing.Point(60, 46);
            this.txtRangeFrom.MaxLength = 8;
            this.txtRangeFrom.Name = "txtRangeFrom";
            this.txtRangeFrom.Size = new System.Drawing.Size(60, 21);
            this.txtRangeFrom.TabIndex = 6;
            this.txtRangeFrom.Leave += new System.EventHandler(this.txtRangeFrom_Leave);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 23);
            this.label3.TabIndex = 5;
            this.label3.Text = "From:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // radRange
            // 
            this.radRange.Checked = true;
            this.radRange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radRange.Location = new System.Drawing.Point(12, 20);
            this.radRange.Name = "radRange";
            this.radRange.Size = new System.Drawing.Size(124, 24);
            this.radRange.TabIndex = 4;
            this.radRange.TabStop = true;
            this.radRange.Text = "Range of Containers";
            this.radRange.CheckedChanged += new System.EventHandler(this.radRange_CheckedChanged);
            // 
            // txtSpecificList
            // 
            this.txtSpecificList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSpecificList.Location = new System.Drawing.Point(320, 45);
            this.txtSpecificList.MaxLength = 300;
            this.txtSpecificList.Name = "txtSpecificList";
            this.txtSpecificList.Size = new System.Drawing.Size(272, 21);
            this.txtSpecificList.TabIndex = 3;
            this.txtSpecificList.Leave += new System.EventHandler(this.txtSpecificList_Leave);
            // 
            // lblSpecific
            // 
            this.lblSpecific.Location = new System.Drawing.Point(236, 44);
            this.lblSpecific.Name = "lblSpecific";
            this.lblSpecific.Size = new System.Drawing.Size(84, 23);
            this.lblSpecific.TabIndex = 2;
            this.lblSpecific.Text = "Container #:";
            this.lblSpecific.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // radSpecific
            // 
            this.radSpecific.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSpecific.Location = new System.Drawing.Point(236, 20);
            this.radSpecific.Name = "radSpecific";
            this.radSpecific.Size = new System.Drawing.Size(124, 24);
            this.radSpecific.TabIndex = 0;
            this.radSpecific.Text = "Specific Containers";
            this.radSpecific.CheckedChanged += new System.EventHandler(this.radSpecific_CheckedChanged);
            // 
            // gContainerOptions
            // 
            this.gContainerOptions.Controls.Add(this.groupBox1);
            this.gContainerOptions.Controls.Add(this.label2);
            this.gContainerOptions.Controls.Add(this.cmbSizeUOM);
            this.gContainerOptions.Controls.Add(this.label7);
            this.gContainerOptions.Controls.Add(this.cmbContainerType);
            this.gContainerOptions.Controls.Add(this.label5);
            this.gContainerOptions.Location = new System.Drawing.Point(255, 63);
            this.gContainerOptions.Name = "gContainerOptions";
            this.gContainerOptions.Size = new System.Drawing.Size(359, 181);
            this.gContainerOptions.TabIndex = 18;
            this.gContainerOptions.TabStop = false;
            this.gContainerOptions.Text = "Containers";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radAll);
            this.groupBox1.Controls.Add(this.radCompacted);
            this.groupBox1.Controls.Add(this.radNotCompacted);
            this.groupBox1.Location = new System.Drawing.Point(71, 72);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(128, 100);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            // 
            // radAll
            // 
            this.radAll.AutoSize = true;
            this.radAll.Checked = true;
            this.radAll.Location = new System.Drawing.Point(6, 20);
            this.radAll.Name = "radAll";
            this.radAll.Size = new System.Drawing.Size(36, 17);
            this.radAll.TabIndex = 6;
            this.radAll.TabStop = true;
            this.radAll.Text = "All";
            this.radAll.UseVisualStyleBackColor = true;
            // 
            // radCompacted
            // 
            this.radCompacted.AutoSize = true;
            this.radCompacted.Location = new System.Drawing.Point(6, 43);
            this.radCompacted.Name = "radCompacted";
            this.radCompacted.Size = new System.Drawing.Size(79, 17);
            this.radCompacted.TabIndex = 7;
            this.radCompacted.Text = "Compacted";
            this.radCompacted.UseVisualStyleBackColor = true;
            // 
            // radNotCompacted
            // 
            this.radNotCompacted.AutoSize = true;
            this.radNotCompacted.Location = new System.Drawing.Point(6, 66);
            this.radNotCompacted.Name = "radNotCompacted";
            this.radNotCompacted.Size = new System.Drawing.Size(99, 17);
            this.radNotCompacted.TabIndex = 8;
            this.radNotCompacted.Text = "Not Compacted";
            this.radNotCompacted.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(2, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 23);
            this.label2.TabIndex = 9;
            this.label2.Text = "Compacted:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbSizeUOM
            // 
            this.cmbSizeUOM.AllowDropListBoundChange = false;
            this.cmbSizeUOM.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cmbSizeUOM.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbSizeUOM.AutoDropDownWidthSizing = true;
            this.cmbSizeUOM.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbSizeUOM.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbSizeUOM.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbSizeUOM.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbSizeUOM.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (64)))), ((int) (((byte) (0)))));
            this.cmbSizeUOM.ComboBoxSelection = System.Drawing.Color.FromArgb(((int) (((byte) (245)))), ((int) (((byte) (247)))), ((int) (((byte) (179)))));
            this.cmbSizeUOM.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbSizeUOM.ComboItemFormatHandler = null;
            this.cmbSizeUOM.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbSizeUOM.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbSizeUOM.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbSizeUOM.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbSizeUOM.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbSizeUOM.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSizeUOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSizeUOM.DropDownWithSpace = true;
            this.cmbSizeUOM.EmptyDisplayMember = null;
            this.cmbSizeUOM.EmptyValue = false;
            this.cmbSizeUOM.EmptyValueMember = null;
            this.cmbSizeUOM.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbSizeUOM.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbSizeUOM.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (64)))), ((int) (((byte) (0)))));
            this.cmbSizeUOM.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int) (((byte) (162)))), ((int) (((byte) (198)))), ((int) (((byte) (172)))));
            this.cmbSizeUOM.InactiveField = null;
            this.cmbSizeUOM.Location = new System.Drawing.Point(71, 48);
            this.cmbSizeUOM.Name = "cmbSizeUOM";
            this.cmbSizeUOM.Size = new System.Drawing.Size(128, 22);
            this.cmbSizeUOM.AutoSort = false;
            this.cmbSizeUOM.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(35, 48);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(36, 23);
            this.label7.TabIndex = 2;
            this.label7.Text = "Size:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbContainerType
            // 
            this.cmbContainerType.AllowDropListBoundChange = false;
            this.cmbContainerType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cmbContainerType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbContainerType.AutoDropDownWidthSizing = true;
            this.cmbContainerType.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbContainerType.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbContainerType.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbContainerType.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbContainerType.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (64)))), ((int) (((byte) (0)))));
            this.cmbContainerType.ComboBoxSelection = System.Drawing.Color.FromArgb(((int) (((byte) (245)))), ((int) (((byte) (247)))), ((int) (((byte) (179)))));
            this.cmbContainerType.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbContainerType.ComboItemFormatHandler = null;
            this.cmbContainerType.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbContainerType.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbContainerType.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbContainerType.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbContainerType.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbContainerType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbContainerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContainerType.DropDownWithSpace = true;
            this.cmbContainerType.EmptyDisplayMember = null;
            this.cmbContainerType.EmptyValue = true;
            this.cmbContainerType.EmptyValueMember = "All Container Types";
            this.cmbContainerType.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbContainerType.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbContainerType.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (64)))), ((int) (((byte) (0)))));
            this.cmbContainerType.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int) (((byte) (162)))), ((int) (((byte) (198)))), ((int) (((byte) (172)))));
            this.cmbContainerType.InactiveField = null;
            this.cmbContainerType.Location = new System.Drawing.Point(71, 20);
            this.cmbContainerType.Name = "cmbContainerType";
            this.cmbContainerType.Size = new System.Drawing.Size(252, 22);
            this.cmbContainerType.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(35, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(36, 23);
            this.label5.TabIndex = 0;
            this.label5.Text = "Type:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ucContainerHistory
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (248)))), ((int) (((byte) (248)))), ((int) (((byte) (243)))));
            this.Controls.Add(this.gContainerOptions);
            this.Controls.Add(this.gSelection);
            this.Controls.Add(this.gReportBy);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dtEndDate);
            this.Controls.Add(this.dtStartDate);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucContainerHistory";
            this.Size = new System.Drawing.Size(642, 532);
            this.gReportBy.ResumeLayout(false);
            this.gSelection.ResumeLayout(false);
            this.gSelection.PerformLayout();
            this.gContainerOptions.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Compares only the date parts, so a start later in the same day as the end passes; a
        /// later start is reset to the whole end Value, for example start on the 10th and end on
        /// the 5th sets the start to the 5th.
        /// </summary>
        private void dtStartDate_Leave(object sender, EventArgs e)
        {
            DateTime makeDate = this.dtStartDate.Value;

            if (makeDate.Date > this.dtEndDate.Value.Date)
            {
                TxMessageDialog.Show("Invalid report start date", "Invalid Date", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                dtStartDate.Value = dtEndDate.Value;
                dtStartDate.Refresh();
            }
        }

        /// <summary>
        /// Mirrors dtStartDate_Leave: an end before the start is snapped to the start's Value after
        /// the message.
        /// </summary>
        private void dtEndDate_Leave(object sender, EventArgs e)
        {
            DateTime makeDate = this.dtEndDate.Value;

            if (makeDate.Date < this.dtStartDate.Value.Date)
            {
                TxMessageDialog.Show("Invalid report end date", "Invalid Date", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                dtEndDate.Value = dtStartDate.Value;
                dtEndDate.Refresh();
            }
        }

        /// <summary>
        /// The handler does not read Checked, so it runs whenever this button's state changes
        /// either way; it re-queries ci01 each time for the full unit range and clears both boxes
        /// when the table is empty.
        /// </summary>
        private void radContainers_CheckedChanged(object sender, System.EventArgs e)
        {
            gSelection.Text = "Container Selection";

            radRange.Text = "Range of Containers";
            radRange.Checked = true;
            DataView dvRange = _m_dbCompany.GetDataView("select CI01_UNIT from ci01 order by CI01_UNIT ASC", "ci01");
            if (dvRange.Count > 0)
            {
                txtRangeFrom.Text = dvRange[0]["CI01_UNIT"].ToString();
                txtRangeTo.Text = dvRange[dvRange.Count - 1]["CI01_UNIT"].ToString();
            }
            else
            {
                txtRangeFrom.Text = "";
                txtRangeTo.Text = "";
            }
            txtRangeFrom.Enabled = true;
            txtRangeTo.Enabled = true;

            radSpecific.Text = "Specific Containers";
            lblSpecific.Text = "Container #:";
            txtSpecificList.Text = "";
            txtSpecificList.Enabled = false;
            chkFullHistory.Enabled = true;
        }

        /// <summary>
        /// Also runs on any change of Checked; the range comes from the min and max CM03_CUST,
        /// shown as integers, and full history is cleared and disabled because this mode does not
        /// offer it.
        /// </summary>
        private void radCustomers_CheckedChanged(object sender, System.EventArgs e)
        {
            gSelection.Text = "Customer Selection";

            radRange.Text = "Range of Customers";
            radRange.Checked = true;
            txtRangeFrom.Text = Convert.ToInt32(_m_dbCompany.GetDataView("select min(CM03_CUST) as CM03_CUST from cm03", "cm03")[0]["CM03_CUST"]).ToString();
            txtRangeTo.Text = Convert.ToInt32(_m_dbCompany.GetDataView("select max(CM03_CUST) as CM03_CUST from cm03", "cm03")[0]["CM03_CUST"]).ToString();
            txtRangeFrom.Enabled = true;
            txtRangeTo.Enabled = true;

            radSpecific.Text = "Specific Customers";
            lblSpecific.Text = "Customer #:";
            txtSpecificList.Text = "";
            txtSpecificList.Enabled = false;
            chkFullHistory.Enabled = false;
            chkFullHistory.Checked = false;
        }

        /// <summary>
        /// Runs on both checking and unchecking, since Checked is not tested.
        /// </summary>
        private void radRange_CheckedChanged(object sender, System.EventArgs e)
        {
            txtRangeFrom.Enabled = true;
            txtRangeTo.Enabled = true;
            txtSpecificList.Enabled = false;
        }

        /// <summary>
        /// Runs on both checking and unchecking; it re-runs the list check at once so specificList
        /// matches whatever text is already in the box.
        /// </summary>
        private void radSpecific_CheckedChanged(object sender, System.EventArgs e)
        {
            txtRangeFrom.Enabled = false;
            txtRangeTo.Enabled = false;
            txtSpecificList.Enabled = true;
            txtSpecificList_Leave(sender, e);
        }

        private void txtRangeFrom_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The range is checked only when focus leaves the To box, so an edited From value is
        /// checked on the next leave of To.
        /// </summary>
        private void txtRangeTo_Leave(object sender, EventArgs e)
        {
            if (gSelection.Text.Equals("Container Selection"))
                validateContRange();
            else
                validateCustRange();
        }

        /// <summary>
        /// Quotes are passed through CommonUtility.CheckSingleQuotation, then parseSpecificList
        /// splits and dedupes the entries, and each survivor is looked up in cm03 or ci01; entries
        /// with no matching row are dropped without a message.
        /// </summary>
        private void txtSpecificList_Leave(object sender, EventArgs e)
        {
            string specificText = CommonUtility.CheckSingleQuotation(txtSpecificList.Text);
            string specificList2 = "";
            ArrayList specificListTemp = new ArrayList();

            specificList = parseSpecificList(specificText);

            if (!gSelection.Text.Equals("Container Selection"))
            {
                for (int i = 0; i < specificList.Count; i++)
                {
                    // Customer entries are already Int32 from parseSpecificList, so they go into
                    // the query unquoted, while container entries are quoted as strings.
                    if (_m_dbCompany.GetDataView("select CM03_CUST from cm03 where CM03_CUST = " + specificList[i], "cm03").Count > 0)
                    {
                        specificList2 += Convert.ToInt32(specificList[i]) + ", ";
                        specificListTemp.Add(Convert.ToInt32(specificList[i]));
                    }
                }
            }
            else
            {
                for (int i = 0; i < specificList.Count; i++)
                {
                    if (_m_dbCompany.GetDataView("select CI01_UNIT from ci01 where CI01_UNIT = '" + specificList[i] + "'", "ci01").Count > 0)
                    {
                        specificList2 += specificList[i] + ", ";
                        specificListTemp.Add(specificList[i]);
                    }
                }
            }

            specificList2 = specificList2.TrimEnd(new char[] { ',', ' ' });
            // Replaces the parsed list with the database-filtered one, so specificList never keeps
            // an entry that matched no row.
            specificList = specificListTemp;
        }

        /// <summary>
        /// e.Index indexes the bound DataView, which shares the combo's item order, including the
        /// inserted "all" row at 0.
        /// </summary>
        private void cmbContainerType_ComboItemFormatHandler(object sender, ComboItemFormatEventArgs e)
        {
            DataView dv = (DataView)cmbContainerType.DataSource;
            
            if (!(bool)dv[e.Index]["cd16_active"])
            {
                e.ForeBrush = Brushes.Red;
            }
        }

        /// <summary>
        /// Trims leading and trailing commas and spaces, removes every inner space, then cuts the
        /// text at each comma; customer mode keeps entries that parse as Int32 and dedupes by
        /// number, container mode keeps non-empty entries and dedupes by exact string, and
        /// arraySize counts every segment seen.
        /// </summary>
        private ArrayList parseSpecificList(string _specList)
        {
            ArrayList resultList = new ArrayList();
            string remainingList = _specList.TrimStart(new char[] { ',', ' ' });
            int commaLoc = 0;
            int arraySize = 0;

            remainingList = remainingList.TrimEnd(new char[] { ',', ' ' });
            remainingList = remainingList.Replace(" ", "");

            while (remainingList.IndexOf(",", 0) != -1)
            {
                commaLoc = remainingList.IndexOf(",", 0);

                if (!gSelection.Text.Equals("Container Selection"))
                {
                    String strEntry = remainingList.Substring(0, commaLoc);
                    if (testIntValue(strEntry))
                    {
                        bool repeatEntry = false;
                        for (int i = 0; i < resultList.Count; i++)
                        {
                            if (Convert.ToInt32(strEntry) == (int)resultList[i])
                            {
                                repeatEntry = true;
                            }
                        }
                        if (!repeatEntry)
                            resultList.Add(Convert.ToInt32(strEntry));
                    }
                }
                else
                {
                    // Empty segments come from doubled commas such as "A1,,B2"; they are counted
                    // in arraySize but never added.
                    if (!remainingList.Substring(0, commaLoc).Equals(""))
                    {
                        bool repeatEntry = false;
                        for (int i = 0; i < resultList.Count; i++)
                        {
                            if (remainingList.Substring(0, commaLoc).Equals(resultList[i].ToString()))
                            {
                                repeatEntry = true;
                            }
                        }
                        if (!repeatEntry)
                            resultList.Add(remainingList.Substring(0, commaLoc));
                    }
                }
                // Drops the segment just handled and its comma; the text after the last comma is
                // handled below the loop.
                remainingList = remainingList.Substring(commaLoc + 1);
                arraySize++;
            }

            if (!gSelection.Text.Equals("Container Selection"))
            {
                bool repeatEntry = false;
                if (testIntValue(remainingList))
                {
                    for (int i = 0; i < resultList.Count; i++)
                    {
                        if (Convert.ToInt32(remainingList) == (int)resultList[i])
                        {
                            repeatEntry = true;
                        }
                    }
                    if (!repeatEntry)
                        resultList.Add(Convert.ToInt32(remainingList));
                }
            }
            else
            {
                bool repeatEntry = false;
                for (int i = 0; i < resultList.Count; i++)
                {
                    if (remainingList.Equals(resultList[i].ToString()))
                    {
                        repeatEntry = true;
                    }
                }
                if (!repeatEntry && !remainingList.Equals(""))
                    resultList.Add(remainingList);
            }
            // Counts the final segment, so "12,7,x,12" in customer mode gives arraySize 4 against
            // 2 results and triggers the message; a repeated entry counts the same way as an
            // invalid one.
            arraySize++;

            // An empty box yields arraySize 1 and no results, and the length check stops that case
            // from raising the message.
            if (arraySize > resultList.Count && txtSpecificList.Text.Length > 0)
            {
                if (!gSelection.Text.Equals("Container Selection"))
                {
                    TxMessageDialog.Show("List contains invalid customer(s)", "Invalid Customer(s)", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    TxMessageDialog.Show("List contains invalid container(s)", "Invalid Container(s)", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            return resultList;
        }

        /// <summary>
        /// The comparison is on the whole strings and is culture-sensitive, not numeric, so From
        /// "A9" and To "A10" counts as reversed because '1' sorts before '9'; a reversed range is
        /// reset to the full ci01 span.
        /// </summary>
        private void validateContRange()
        {
            DataView dvRange = _m_dbCompany.GetDataView("select CI01_UNIT from ci01 order by CI01_UNIT ASC", "ci01");

            if (String.Compare(txtRangeFrom.Text, txtRangeTo.Text) > 0)
            {
                TxMessageDialog.Show("Invalid Range", "Invalid Range", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                if (dvRange.Count > 0)
                {
                    txtRangeFrom.Text = dvRange[0]["CI01_UNIT"].ToString();
                    txtRangeTo.Text = dvRange[dvRange.Count - 1]["CI01_UNIT"].ToString();
                }
            }
        }

        /// <summary>
        /// -1 marks a side that did not parse; a bad From is reset to the cm03 minimum but keeps -1
        /// in the comparison, so From "abc" with To "50" shows only the From message.
        /// </summary>
        private void validateCustRange()
        {
            int fromCustRange = -1;
            int toCustRange = -1;

            if (testIntValue(txtRangeFrom.Text))
                fromCustRange = Convert.ToInt32(txtRangeFrom.Text);
            else
            {
                TxMessageDialog.Show("Invalid From Range", "Invalid Range", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtRangeFrom.Text = Convert.ToInt32(_m_dbCompany.GetDataView("select min(CM03_CUST) as CM03_CUST from cm03", "cm03")[0]["CM03_CUST"]).ToString();
            }
            if (testIntValue(txtRangeTo.Text))
                toCustRange = Convert.ToInt32(txtRangeTo.Text);
            else
            {
                TxMessageDialog.Show("Invalid To Range", "Invalid Range", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtRangeTo.Text = Convert.ToInt32(_m_dbCompany.GetDataView("select max(CM03_CUST) as CM03_CUST from cm03", "cm03")[0]["CM03_CUST"]).ToString();
            }

            // Runs after both side checks, so one leave can show two or three messages in a row
            // before both boxes are reset to the min and max customer.
            if (toCustRange < fromCustRange)
            {
                TxMessageDialog.Show("Invalid Range", "Invalid Range", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtRangeFrom.Text = Convert.ToInt32(_m_dbCompany.GetDataView("select min(CM03_CUST) as CM03_CUST from cm03", "cm03")[0]["CM03_CUST"]).ToString();
                txtRangeTo.Text = Convert.ToInt32(_m_dbCompany.GetDataView("select max(CM03_CUST) as CM03_CUST from cm03", "cm03")[0]["CM03_CUST"]).ToString();
            }
        }

        /// <summary>
        /// Uses Convert.ToInt32 as the test, so surrounding spaces and a sign are accepted, while
        /// "", letters and values past Int32 such as "3000000000" return false.
        /// </summary>
        private bool testIntValue(string inValue)
        {
            try
            {
                int test = Convert.ToInt32(inValue);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
