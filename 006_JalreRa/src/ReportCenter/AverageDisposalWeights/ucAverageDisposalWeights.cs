/*
 * A WinForms control that gathers the settings for an average disposal weights report: a date
 * range, a customer number range, summary or detail type, sort order, weight unit, and two
 * tick-box grids of activity codes and service types. On Load, _Initialize fills both grids from
 * company database queries, adds an in-memory boolean column to each table and ticks every row,
 * then Load sets the customer range, sort choices and weight unit. A checkbox above each grid
 * ticks or clears all of its rows. Clearing one row clears that checkbox, and _bIncludeFlag stops
 * the change from flowing back into the rows. Cell formatting highlights the current row and shows
 * inactive codes in red.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Windows.Forms;

using TxObjects;
using TxInterface;
using TxReport;

using MelveZo;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.AverageDisposalWeights
{
	public class ucAverageDisposalWeights : ucBase
	{
        /// <summary>
        /// Rows shown in dgActivityCodes; the added cm12_used column holds each row's tick, written
        /// by both the grid and checkBox1.
        /// </summary>
        public DataTable dtActivityCodes;
        public DataTable dtServiceTypes;
        /// <summary>
        /// While false, the header checkbox handlers leave the rows alone. It stays false until
        /// Load ends, so an earlier CheckedChanged cannot touch the still-null tables.
        /// </summary>
        private bool _bIncludeFlag;
        #region ControlDeclarations
        private System.Windows.Forms.GroupBox gReportType;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		internal System.Windows.Forms.RadioButton radDetail;
		internal System.Windows.Forms.RadioButton radSummary;
        internal System.Windows.Forms.DateTimePicker dtEndDate;
        internal System.Windows.Forms.DateTimePicker dtStartDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private TxDataGrid dgServiceTypes;
        private TxDataGrid dgActivityCodes;
        private GroupBox gCustomerSelection;
        public TxInterface.ComboBox cmbWeightUnits;
        private Label label5;
        public TxInterface.ComboBox cmbSortBy;
        private Label label6;
        /// <summary>
        /// The designer limits both customer spinners to 0..999999; Load then widens the selection
        /// to 1..999999.
        /// </summary>
        internal NumericUpDown udCustomerTo;
        internal NumericUpDown udCustomerFrom;

        #endregion
        /// <summary>
        /// The constructor sets this to null after InitializeComponent, so Dispose has nothing to
        /// release here unless other code assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		//
		// The one and only constructor
		//
		public ucAverageDisposalWeights(Panel parent) : base()
		{
			InitializeComponent();
			components = null;
			this.Parent = parent;
			// The control is sized to the panel's size at construction time.
			this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
		}

        //
        // Form load initialization function
        //
        private void ucAverageDisposalWeights_Load(object sender, System.EventArgs e)
        {
            // The grids and their tables are built before _bIncludeFlag becomes true, so the
            // header checkboxes never run against null tables.
            this._Initialize();

            this.udCustomerFrom.Value = 1;
            this.udCustomerTo.Value = 999999;

            // No sort item is preselected here, so cmbSortBy starts with no selection.
            this.cmbSortBy.Items.Add("Customer");
            this.cmbSortBy.Items.Add("Weight Ascending");
            this.cmbSortBy.Items.Add("Weight Descending");

            // Only cd04 rows of type 1 are listed, with CD04_CODE as the value and CD04_DESC as
            // the shown text.
            this.cmbWeightUnits.DataSource = this._m_dbCompany.GetDataView("select CD04_CODE, CD04_DESC from cd04 WHERE cd04_type=1", "cd04");
            this.cmbWeightUnits.ValueMember = "CD04_CODE";
            this.cmbWeightUnits.DisplayMember = "CD04_DESC";

            TxCompany txCompany = new TxCompany(true);
            // The company's standard unit becomes the starting choice, matched against CD04_CODE
            // values.
            this.cmbWeightUnits.SelectedValue = txCompany.StandardWeightUnit;

            this._bIncludeFlag = true;

        }// END ucAverageDisposalWeights_Load ***********************************************
        /// <summary>
        /// Both grids get the same setup: a narrow tick column bound to an added boolean column, a
        /// read-only description column, and a table style keyed by table name. Each table is then
        /// loaded and every row ticked.
        /// </summary>
        private void _Initialize()
        {
           #region Initialize the Activity Code grid
            this.dgActivityCodes.TableStyles.Clear();
            dgActivityCodes.CaptionVisible = false;

			BoolColumn boolColWOCheck = new BoolColumn();
			boolColWOCheck.MappingName = "cm12_used";
			boolColWOCheck.NullValue = System.DBNull.Value;
			boolColWOCheck.FalseValue = false;
			boolColWOCheck.TrueValue = true;
			boolColWOCheck.AllowNull = false;
			// Widths are fractions of the grid width; for the 289-pixel designer width the tick
			// column is (int)24.565 = 24 px and the text column (int)242.76 = 242 px.
			boolColWOCheck.Width = (int)(this.dgActivityCodes.Width * .085);
			boolColWOCheck.HeaderText = "";
			boolColWOCheck.Alignment = HorizontalAlignment.Left;
			boolColWOCheck.SingleClickCheckBoxChange = true;
			boolColWOCheck.CellFormatHandler += new CellFormatEventHandler(ColourActivity);
			boolColWOCheck.BoolValueChanged += new BoolValueChangedEventHandler(this.ActvBoolValueChanged);
		    boolColWOCheck.NullText = "";

			TextBoxColumn textColWOCheck = new TextBoxColumn();
			textColWOCheck.Format = "";
			textColWOCheck.FormatInfo = null;
			textColWOCheck.MappingName = "cm12_desc";
			textColWOCheck.Width = (int)(this.dgActivityCodes.Width * (.84));
			textColWOCheck.HeaderText = "Activity";
			textColWOCheck.MakeCellsUnEditable = true;
			textColWOCheck.CellFormatHandler +=new CellFormatEventHandler(ColourActivity);
            textColWOCheck.NullText = "";

			TableStylesCollection TableStylesCol = new TableStylesCollection();
            TableStylesCol.GridColumnStyles.Add(boolColWOCheck);
            TableStylesCol.GridColumnStyles.Add(textColWOCheck);
            // This must equal the table name passed to GetDataSet, or the style will not apply to
            // the bound DataView.
            TableStylesCol.MappingName = "cm12";
			TableStylesCol.RowHeadersVisible = false;
			TableStylesCol.SelectionBackColor = Color.FromArgb(245,247,179);
			TableStylesCol.SelectionForeColor = Color.Black;
			TableStylesCol.AllowSorting = false;
			this.dgActivityCodes.TableStyles.Add(TableStylesCol);



            // Only units P, S or V that are not staged are listed, with active codes first and
            // then by description.
            this.dtActivityCodes = this._m_dbCompany.GetDataSet("select cm12_code, cm12_desc, cm12_active from cm12 where (  CM12_UNIT = 'P' OR CM12_UNIT = 'S' OR CM12_UNIT = 'V') AND (CM12_STAGED = 0) ORDER BY CM12_ACTIVE DESC, CM12_DESC", "cm12").Tables[0];
            // cm12_used is not a database column; it starts as DBNull until the loop below sets
            // it.
            this.dtActivityCodes.Columns.Add(new DataColumn("cm12_used", typeof(System.Boolean)));
			this.dtActivityCodes.DefaultView.AllowNew = false;

			this.dgActivityCodes.DataSource = this.dtActivityCodes.DefaultView;

            // Every row starts ticked, which matches checkBox1 being checked in the designer.
            foreach( DataRow r in this.dtActivityCodes.Rows)
				r["cm12_used"] = true;
            #endregion

            #region Initialize the Service Type grid
            this.dgServiceTypes.TableStyles.Clear();
            dgServiceTypes.CaptionVisible = false;

            BoolColumn boolColWOCheck2 = new BoolColumn();
            boolColWOCheck2.MappingName = "cd05_used";
            boolColWOCheck2.NullValue = System.DBNull.Value;
            boolColWOCheck2.FalseValue = false;
            boolColWOCheck2.TrueValue = true;
            boolColWOCheck2.AllowNull = false;
            // For the 284-pixel grid: (int)25.56 = 25 px for ticks and (int)241.4 = 241 px for
            // text.
            boolColWOCheck2.Width = (int)(this.dgServiceTypes.Width * .09);
            boolColWOCheck2.HeaderText = "";
            boolColWOCheck2.Alignment = HorizontalAlignment.Left;
            boolColWOCheck2.SingleClickCheckBoxChange = true;
            boolColWOCheck2.CellFormatHandler += new CellFormatEventHandler(ColourServiceType);
            boolColWOCheck2.BoolValueChanged += new BoolValueChangedEventHandler(this.ServTypeBoolValueChanged);
            boolColWOCheck2.NullText = "";

            TextBoxColumn textColWOCheck2 = new TextBoxColumn();
            textColWOCheck2.Format = "";
            textColWOCheck2.FormatInfo = null;
            textColWOCheck2.MappingName = "cd05_desc";
            textColWOCheck2.Width = (int)(this.dgServiceTypes.Width * (.85));
            textColWOCheck2.HeaderText = "Service Type";
            textColWOCheck2.MakeCellsUnEditable = true;
            textColWOCheck2.CellFormatHandler += new CellFormatEventHandler(ColourServiceType);
            textColWOCheck2.NullText = "";

            TableStylesCollection TableStylesCol2 = new TableStylesCollection();
            TableStylesCol2.GridColumnStyles.Add(boolColWOCheck2);
            TableStylesCol2.GridColumnStyles.Add(textColWOCheck2);
            TableStylesCol2.MappingName = "cd05";
            TableStylesCol2.RowHeadersVisible = false;
            TableStylesCol2.SelectionBackColor = Color.FromArgb(245, 247, 179);
            TableStylesCol2.SelectionForeColor = Color.Black;
            TableStylesCol2.AllowSorting = false;
            this.dgServiceTypes.TableStyles.Add(TableStylesCol2);



            this.dtServiceTypes = this._m_dbCompany.GetDataSet("select cd05_code, cd05_desc, cd05_active from cd05 order by cd05_active desc, cd05_desc", "cd05").Tables[0];
            this.dtServiceTypes.Columns.Add(new DataColumn("cd05_used", typeof(System.Boolean)));
            this.dtServiceTypes.DefaultView.AllowNew = false;
            // The service type view blocks both added and deleted rows.
            this.dtServiceTypes.DefaultView.AllowDelete = false;
            this.dgServiceTypes.DataSource = this.dtServiceTypes.DefaultView;

            foreach (DataRow r in this.dtServiceTypes.Rows)
                r["cd05_used"] = true;
            #endregion
        }
        /// <summary>
        /// Runs for each cell of the activity grid. The current row gets a pale yellow background
        /// and other rows white. Rows whose cm12_active is false get red text, while a DBNull flag
        /// keeps the default colour.
        /// </summary>
        protected void ColourActivity(Object sender, CellFormatEventArgs e)
        {
            if (e.Row == this.dgActivityCodes.CurrentRowIndex) 
            {   
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new SolidBrush(Color.White);
            }
            if (this.dgActivityCodes.DataSource != null)
            {
                // The cast holds because _Initialize binds the grid to
                // dtActivityCodes.DefaultView.
                DataView dv = (DataView)this.dgActivityCodes.DataSource;
                // The Count check keeps e.Row from indexing past the view's last row.
                if ((dv.Count > e.Row) && ((dv[e.Row]["cm12_active"] != DBNull.Value) && (!(bool)dv[e.Row]["cm12_active"])))
                {
					e.ForeBrush = new SolidBrush(Color.Red);
                }
            }


        }
        /// <summary>
        /// Same colouring as ColourActivity, for the service type grid and its cd05_active flag.
        /// </summary>
        protected void ColourServiceType(Object sender, CellFormatEventArgs e)
        {
            if (e.Row == this.dgServiceTypes.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new SolidBrush(Color.White);
            }
            if (this.dgServiceTypes.DataSource != null)
            {
                DataView dv = (DataView)this.dgServiceTypes.DataSource;
                if ((dv.Count > e.Row) && ((dv[e.Row]["cd05_active"] != DBNull.Value) && (!(bool)dv[e.Row]["cd05_active"])))
                {
                    e.ForeBrush = new SolidBrush(Color.Red);
                }
            }


        }
        /// <summary>
        /// Unticking one activity row clears checkBox1 without clearing the other rows. With 10
        /// ticked rows, unticking one leaves 9 ticked and the checkbox cleared. Ticking a row never
        /// re-checks checkBox1, even when all rows are ticked.
        /// </summary>
        private void ActvBoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            if (!e.BoolValue)
            {
                // Lowering the flag makes checkBox1_CheckedChanged skip its loop, which would
                // otherwise untick every row.
                this._bIncludeFlag = false;
                this.checkBox1.Checked = false;
                this._bIncludeFlag = true;
            }
        }// END ActvBoolValueChanged **********************************************************
        /// <summary>
        /// Same as ActvBoolValueChanged, for service types and checkBox2.
        /// </summary>
        private void ServTypeBoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            if (!e.BoolValue)
            {
                this._bIncludeFlag = false;
                this.checkBox2.Checked = false;
                this._bIncludeFlag = true;
            }
        }// END ServTypeBoolValueChanged **********************************************************

        /// <summary>
        /// Copies the checkbox state into cm12_used on every activity row, but only while
        /// _bIncludeFlag is true.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this._bIncludeFlag)
            {
                foreach (DataRow r in this.dtActivityCodes.Rows)
                    r["cm12_used"] = this.checkBox1.Checked;
            }

        }// END checkBox1_CheckedChanged *****************************************************************

        /// <summary>
        /// Copies the checkbox state into cd05_used on every service type row under the same flag
        /// rule.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this._bIncludeFlag)
            {
                foreach (DataRow r in this.dtServiceTypes.Rows)
                    r["cd05_used"] = this.checkBox2.Checked;
            }

        }// END checkBox2_CheckedChanged *****************************************************************

        /// <summary>
        /// Switching type raises CheckedChanged on both buttons, one checking and one clearing, so
        /// reportTypeChange runs twice per switch.
        /// </summary>
        private void radDetail_CheckedChanged(object sender, System.EventArgs e)
        {
            this.reportTypeChange();
        }

        private void radSummary_CheckedChanged(object sender, System.EventArgs e)
        {
            this.reportTypeChange();
        }

        private void reportTypeChange()
        {

        }

        /// <summary>
        /// Selects the whole number on entry so typing replaces it. For 999999 this selects 6
        /// characters from position 0.
        /// </summary>
        private void udCustomerFrom_Enter(object sender, System.EventArgs e)
        {

            udCustomerFrom.Select();
            udCustomerFrom.Select(0, udCustomerFrom.Value.ToString().Length);
        }

        private void udCustomerTo_Enter(object sender, System.EventArgs e)
        {

            udCustomerTo.Select();
            udCustomerTo.Select(0, udCustomerTo.Value.ToString().Length);
        }

        /// <summary>
        /// Repeats the whole-text selection on mouse click, since a click would otherwise just
        /// place the caret.
        /// </summary>
        private void udCustomerFrom_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            udCustomerFrom.Select();
            udCustomerFrom.Select(0, udCustomerFrom.Value.ToString().Length);
        }

        private void udCustomerTo_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            udCustomerTo.Select();
            udCustomerTo.Select(0, udCustomerTo.Value.ToString().Length);
        }

        #region Controls initialization

        /// <summary>
        /// Disposal only happens when disposing is true and components is non-null.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			// The base class is disposed in every case, even when disposing is false.
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.gReportType = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radDetail = new System.Windows.Forms.RadioButton();
			this.radSummary = new System.Windows.Forms.RadioButton();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.udCustomerTo = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.udCustomerFrom = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.dgServiceTypes = new TxInterface.TxDataGrid();
            this.dgActivityCodes = new TxInterface.TxDataGrid();
            this.gCustomerSelection = new System.Windows.Forms.GroupBox();
            this.cmbWeightUnits = new TxInterface.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbSortBy = new TxInterface.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.gReportType.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udCustomerTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCustomerFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgServiceTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgActivityCodes)).BeginInit();
            this.gCustomerSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // gReportType
            // 
            this.gReportType.Controls.Add(this.groupBox2);
            this.gReportType.Controls.Add(this.radDetail);
            this.gReportType.Controls.Add(this.radSummary);
            this.gReportType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gReportType.Location = new System.Drawing.Point(449, 17);
            this.gReportType.Name = "gReportType";
            this.gReportType.Size = new System.Drawing.Size(149, 65);
            this.gReportType.TabIndex = 5;
            this.gReportType.TabStop = false;
            this.gReportType.Text = "Report Type";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButton1);
            this.groupBox2.Controls.Add(this.radioButton2);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox2.Location = new System.Drawing.Point(364, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(120, 76);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Report Type";
            // 
            // radioButton1
            // 
            this.radioButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton1.Location = new System.Drawing.Point(12, 44);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(104, 24);
            this.radioButton1.TabIndex = 1;
            this.radioButton1.Text = "Detail";
            // 
            // radioButton2
            // 
            this.radioButton2.Checked = true;
            this.radioButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton2.Location = new System.Drawing.Point(12, 20);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(104, 24);
            this.radioButton2.TabIndex = 0;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Summary";
            // 
            // radDetail
            // 
            this.radDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radDetail.Location = new System.Drawing.Point(44, 38);
            this.radDetail.Name = "radDetail";
            this.radDetail.Size = new System.Drawing.Size(81, 19);
            this.radDetail.TabIndex = 1;
            this.radDetail.Text = "Detail";
            this.radDetail.CheckedChanged += new System.EventHandler(this.radDetail_CheckedChanged);
            // 
            // radSummary
            // 
            this.radSummary.Checked = true;
            this.radSummary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSummary.Location = new System.Drawing.Point(44, 17);
            this.radSummary.Name = "radSummary";
            this.radSummary.Size = new System.Drawing.Size(81, 19);
            this.radSummary.TabIndex = 0;
            this.radSummary.TabStop = true;
            this.radSummary.Text = "Summary";
            this.radSummary.CheckedChanged += new System.EventHandler(this.radSummary_CheckedChanged);
            // 
            // dtEndDate
            // 
            this.dtEndDate.Location = new System.Drawing.Point(109, 46);
            this.dtEndDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(200, 21);
            this.dtEndDate.TabIndex = 3;
            // 
            // dtStartDate
            // 
            this.dtStartDate.Location = new System.Drawing.Point(109, 18);
            this.dtStartDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(200, 21);
            this.dtStartDate.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "End Date:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udCustomerTo
            // 
            this.udCustomerTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udCustomerTo.Location = new System.Drawing.Point(121, 53);
            this.udCustomerTo.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udCustomerTo.Name = "udCustomerTo";
            this.udCustomerTo.Size = new System.Drawing.Size(106, 21);
            this.udCustomerTo.TabIndex = 3;
            this.udCustomerTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udCustomerTo.Enter += new System.EventHandler(this.udCustomerTo_Enter);
            this.udCustomerTo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.udCustomerTo_MouseClick);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(61, 55);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 23);
            this.label4.TabIndex = 2;
            this.label4.Text = "To:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udCustomerFrom
            // 
            this.udCustomerFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udCustomerFrom.Location = new System.Drawing.Point(121, 27);
            this.udCustomerFrom.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udCustomerFrom.Name = "udCustomerFrom";
            this.udCustomerFrom.Size = new System.Drawing.Size(106, 21);
            this.udCustomerFrom.TabIndex = 1;
            this.udCustomerFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udCustomerFrom.Enter += new System.EventHandler(this.udCustomerFrom_Enter);
            this.udCustomerFrom.MouseClick += new System.Windows.Forms.MouseEventHandler(this.udCustomerFrom_MouseClick);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(61, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 23);
            this.label3.TabIndex = 0;
            this.label3.Text = "From:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBox2
            // 
            this.checkBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.checkBox2.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Location = new System.Drawing.Point(324, 183);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(20, 16);
            this.checkBox2.TabIndex = 12;
            this.checkBox2.UseVisualStyleBackColor = false;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.checkBox1.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(19, 183);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(20, 16);
            this.checkBox1.TabIndex = 11;
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // dgServiceTypes
            // 
            this.dgServiceTypes.AllowColumnMoving = false;
            this.dgServiceTypes.AllowColumnResizing = false;
            this.dgServiceTypes.AllowMouseWheelScroll = true;
            this.dgServiceTypes.AllowRowDelete = false;
            this.dgServiceTypes.AllowRowMoving = false;
            this.dgServiceTypes.AllowRowResizing = false;
            this.dgServiceTypes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgServiceTypes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgServiceTypes.CannotMoveRowsBefore = -1;
            this.dgServiceTypes.CaptionVisible = false;
            this.dgServiceTypes.CatchCmdKeys = false;
            this.dgServiceTypes.DataMember = "";
            this.dgServiceTypes.FlatMode = true;
            this.dgServiceTypes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgServiceTypes.HScrollPosition = 0;
            this.dgServiceTypes.IgnoreMiddleClick = false;
            this.dgServiceTypes.IntelligentContextMenu = null;
            this.dgServiceTypes.KeyboardComboBox = false;
            this.dgServiceTypes.Location = new System.Drawing.Point(321, 179);
            this.dgServiceTypes.Name = "dgServiceTypes";
            this.dgServiceTypes.OnlyDoubleClickOnCell = true;
            this.dgServiceTypes.OnlySelectEntireRow = false;
            this.dgServiceTypes.OnlySelectOneRow = false;
            this.dgServiceTypes.OnlySingleClickOnCell = false;
            this.dgServiceTypes.RequireMouseDownBeforeMouseUp = false;
            this.dgServiceTypes.RightMouseSelects = false;
            this.dgServiceTypes.SelectEntireRowOnCellClick = false;
            this.dgServiceTypes.Size = new System.Drawing.Size(284, 268);
            this.dgServiceTypes.TabIndex = 20;
            this.dgServiceTypes.VScrollPosition = 0;
            // 
            // dgActivityCodes
            // 
            this.dgActivityCodes.AllowColumnMoving = false;
            this.dgActivityCodes.AllowColumnResizing = false;
            this.dgActivityCodes.AllowMouseWheelScroll = true;
            this.dgActivityCodes.AllowRowDelete = false;
            this.dgActivityCodes.AllowRowMoving = false;
            this.dgActivityCodes.AllowRowResizing = false;
            this.dgActivityCodes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgActivityCodes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgActivityCodes.CannotMoveRowsBefore = -1;
            this.dgActivityCodes.CaptionVisible = false;
            this.dgActivityCodes.CatchCmdKeys = false;
            this.dgActivityCodes.DataMember = "";
            this.dgActivityCodes.FlatMode = true;
            this.dgActivityCodes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgActivityCodes.HScrollPosition = 0;
            this.dgActivityCodes.IgnoreMiddleClick = false;
            this.dgActivityCodes.IntelligentContextMenu = null;
            this.dgActivityCodes.KeyboardComboBox = false;
            this.dgActivityCodes.Location = new System.Drawing.Point(16, 179);
            this.dgActivityCodes.Name = "dgActivityCodes";
            this.dgActivityCodes.OnlyDoubleClickOnCell = true;
            this.dgActivityCodes.OnlySelectEntireRow = false;
            this.dgActivityCodes.OnlySelectOneRow = false;
            this.dgActivityCodes.OnlySingleClickOnCell = false;
            this.dgActivityCodes.RequireMouseDownBeforeMouseUp = false;
            this.dgActivityCodes.RightMouseSelects = false;
            this.dgActivityCodes.SelectEntireRowOnCellClick = false;
            this.dgActivityCodes.Size = new System.Drawing.Size(289, 268);
            this.dgActivityCodes.TabIndex = 18;
            this.dgActivityCodes.VScrollPosition = 0;
            // 
            // gCustomerSelection
            // 
            this.gCustomerSelection.Controls.Add(this.udCustomerFrom);
            this.gCustomerSelection.Controls.Add(this.label3);
            this.gCustomerSelection.Controls.Add(this.label4);
            this.gCustomerSelection.Controls.Add(this.udCustomerTo);
            this.gCustomerSelection.Location = new System.Drawing.Point(19, 73);
            this.gCustomerSelection.Name = "gCustomerSelection";
            this.gCustomerSelection.Size = new System.Drawing.Size(286, 99);
            this.gCustomerSelection.TabIndex = 4;
            this.gCustomerSelection.TabStop = false;
            this.gCustomerSelection.Text = "Customer Selection";
            // 
            // cmbWeightUnits
            // 
            this.cmbWeightUnits.AllowDropListBoundChange = false;
            this.cmbWeightUnits.AutoDropDownWidthSizing = true;
            this.cmbWeightUnits.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbWeightUnits.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbWeightUnits.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbWeightUnits.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbWeightUnits.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbWeightUnits.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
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
            this.cmbWeightUnits.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbWeightUnits.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbWeightUnits.InactiveField = null;
            this.cmbWeightUnits.Location = new System.Drawing.Point(449, 127);
            this.cmbWeightUnits.Name = "cmbWeightUnits";
            this.cmbWeightUnits.Size = new System.Drawing.Size(149, 22);
            this.cmbWeightUnits.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(331, 127);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 23);
            this.label5.TabIndex = 9;
            this.label5.Text = "Report Weight Units:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbSortBy
            // 
            this.cmbSortBy.AllowDropListBoundChange = false;
            this.cmbSortBy.AutoDropDownWidthSizing = true;
            this.cmbSortBy.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbSortBy.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbSortBy.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbSortBy.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbSortBy.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbSortBy.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbSortBy.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbSortBy.ComboItemFormatHandler = null;
            this.cmbSortBy.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbSortBy.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbSortBy.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbSortBy.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbSortBy.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbSortBy.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSortBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSortBy.DropDownWithSpace = true;
            this.cmbSortBy.EmptyDisplayMember = null;
            this.cmbSortBy.EmptyValue = false;
            this.cmbSortBy.EmptyValueMember = null;
            this.cmbSortBy.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbSortBy.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbSortBy.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbSortBy.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbSortBy.InactiveField = null;
            this.cmbSortBy.Location = new System.Drawing.Point(449, 100);
            this.cmbSortBy.Name = "cmbSortBy";
            this.cmbSortBy.Size = new System.Drawing.Size(149, 22);
            this.cmbSortBy.TabIndex = 8;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(331, 100);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(112, 23);
            this.label6.TabIndex = 7;
            this.label6.Text = "Sort By:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ucAverageDisposalWeights
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmbSortBy);
            this.Controls.Add(this.cmbWeightUnits);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.gCustomerSelection);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.dgServiceTypes);
            this.Controls.Add(this.dgActivityCodes);
            this.Controls.Add(this.gReportType);
            this.Controls.Add(this.dtEndDate);
            this.Controls.Add(this.dtStartDate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ucAverageDisposalWeights";
            this.Load += new System.EventHandler(this.ucAverageDisposalWeights_Load);
            this.gReportType.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udCustomerTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCustomerFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgServiceTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgActivityCodes)).EndInit();
            this.gCustomerSelection.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
