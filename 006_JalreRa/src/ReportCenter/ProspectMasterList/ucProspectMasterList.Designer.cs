#pragma warning disable 1591


namespace JalreRa.ReportCenter.ProspectMasterList
{
	public partial class ucProspectMasterList 
	{


	#region Windows Form Designer generated code
	private System.Windows.Forms.GroupBox gProspectSelection;
    private System.Windows.Forms.RadioButton radProspectRange;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.RadioButton radProspectSpecific;
    private System.Windows.Forms.Button btnSearch;
    private TxInterface.TxNumericUpDown udNumericFrom;
    private TxInterface.TxNumericUpDown udNumericTo;
    private TxInterface.TxDataGrid dgSpecificProspects;
    private TxInterface.TableStylesCollection tableStyle_SpecificProspect;
    private TxInterface.MaskedTextBoxColumn col_ProspectNumber;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private System.Windows.Forms.Panel pnlNumeric;
    private System.Windows.Forms.Panel pnlSpecific;
    private TxInterface.TextBoxColumn col_ProspectName;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.RadioButton radDetailed;
    private System.Windows.Forms.RadioButton radSummary;
    private System.ComponentModel.IContainer components;
    private TxInterface.TxDataGrid dgSpecificCustomers;
    private TxInterface.TableStylesCollection tableStyle_SpecificCustomer;
    private TxInterface.MaskedTextBoxColumn col_CustomerNumber;
    private TxInterface.TextBoxColumn col_CustomerName;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.RadioButton radCustomerRange;
    private System.Windows.Forms.RadioButton radCustomerSpecific;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
    private System.Windows.Forms.Panel pnlNumericCustomer;
    private TxInterface.TxNumericUpDown udCustomerTo;
    private TxInterface.TxNumericUpDown udCustomerFrom;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Panel pnlSpecificCustomer;
    private System.Windows.Forms.Button btnSearchCustomer;

	private void InitializeComponent()
	{

            this.gProspectSelection = new System.Windows.Forms.GroupBox();
            this.radProspectRange = new System.Windows.Forms.RadioButton();
            this.radProspectSpecific = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlNumeric = new System.Windows.Forms.Panel();
            this.udNumericTo = new TxInterface.TxNumericUpDown();
            this.udNumericFrom = new TxInterface.TxNumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlSpecific = new System.Windows.Forms.Panel();
            this.btnSearch = new System.Windows.Forms.Button();
            this.dgSpecificProspects = new TxInterface.TxDataGrid();
            this.tableStyle_SpecificProspect = new TxInterface.TableStylesCollection();
            this.col_ProspectNumber = new TxInterface.MaskedTextBoxColumn();
            this.col_ProspectName = new TxInterface.TextBoxColumn();
            this.dgSpecificCustomers = new TxInterface.TxDataGrid();
            this.tableStyle_SpecificCustomer = new TxInterface.TableStylesCollection();
            this.col_CustomerNumber = new TxInterface.MaskedTextBoxColumn();
            this.col_CustomerName = new TxInterface.TextBoxColumn();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radDetailed = new System.Windows.Forms.RadioButton();
            this.radSummary = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radCustomerRange = new System.Windows.Forms.RadioButton();
            this.radCustomerSpecific = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlNumericCustomer = new System.Windows.Forms.Panel();
            this.udCustomerTo = new TxInterface.TxNumericUpDown();
            this.udCustomerFrom = new TxInterface.TxNumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlSpecificCustomer = new System.Windows.Forms.Panel();
            this.btnSearchCustomer = new System.Windows.Forms.Button();
            this.gProspectSelection.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlNumeric.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udNumericTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNumericFrom)).BeginInit();
            this.pnlSpecific.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSpecificProspects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSpecificCustomers)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.pnlNumericCustomer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udCustomerTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCustomerFrom)).BeginInit();
            this.pnlSpecificCustomer.SuspendLayout();
            this.SuspendLayout();
            // 
            // gProspectSelection
            // 
            this.gProspectSelection.Controls.Add(this.radProspectRange);
            this.gProspectSelection.Controls.Add(this.radProspectSpecific);
            this.gProspectSelection.Controls.Add(this.flowLayoutPanel1);
            this.gProspectSelection.Location = new System.Drawing.Point(9, 65);
            this.gProspectSelection.Name = "gProspectSelection";
            this.gProspectSelection.Size = new System.Drawing.Size(252, 312);
            this.gProspectSelection.TabIndex = 1;
            this.gProspectSelection.TabStop = false;
            this.gProspectSelection.Text = "Prospect ";
            // 
            // radProspectRange
            // 
            this.radProspectRange.Checked = true;
            this.radProspectRange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radProspectRange.Location = new System.Drawing.Point(18, 20);
            this.radProspectRange.Name = "radProspectRange";
            this.radProspectRange.Size = new System.Drawing.Size(79, 20);
            this.radProspectRange.TabIndex = 0;
            this.radProspectRange.TabStop = true;
            this.radProspectRange.Text = "Range";
            this.radProspectRange.CheckedChanged += new System.EventHandler(this.radProspectRange_CheckedChanged);
            // 
            // radProspectSpecific
            // 
            this.radProspectSpecific.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radProspectSpecific.Location = new System.Drawing.Point(18, 40);
            this.radProspectSpecific.Name = "radProspectSpecific";
            this.radProspectSpecific.Size = new System.Drawing.Size(79, 20);
            this.radProspectSpecific.TabIndex = 1;
            this.radProspectSpecific.Text = "Specific";
            this.radProspectSpecific.CheckedChanged += new System.EventHandler(this.radProspectSpecific_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.pnlNumeric);
            this.flowLayoutPanel1.Controls.Add(this.pnlSpecific);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(18, 61);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(215, 245);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // pnlNumeric
            // 
            this.pnlNumeric.Controls.Add(this.udNumericTo);
            this.pnlNumeric.Controls.Add(this.udNumericFrom);
            this.pnlNumeric.Controls.Add(this.label1);
            this.pnlNumeric.Controls.Add(this.label2);
            this.pnlNumeric.Location = new System.Drawing.Point(3, 3);
            this.pnlNumeric.Name = "pnlNumeric";
            this.pnlNumeric.Size = new System.Drawing.Size(170, 62);
            this.pnlNumeric.TabIndex = 0;
            this.pnlNumeric.Visible = false;
            // 
            // udNumericTo
            // 
            this.udNumericTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udNumericTo.Location = new System.Drawing.Point(64, 30);
            this.udNumericTo.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.udNumericTo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udNumericTo.Name = "udNumericTo";
            this.udNumericTo.SelectAllOnFocus = true;
            this.udNumericTo.Size = new System.Drawing.Size(72, 21);
            this.udNumericTo.TabIndex = 3;
            this.udNumericTo.Value = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            // 
            // udNumericFrom
            // 
            this.udNumericFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udNumericFrom.Location = new System.Drawing.Point(64, 3);
            this.udNumericFrom.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.udNumericFrom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udNumericFrom.Name = "udNumericFrom";
            this.udNumericFrom.SelectAllOnFocus = true;
            this.udNumericFrom.Size = new System.Drawing.Size(72, 21);
            this.udNumericFrom.TabIndex = 2;
            this.udNumericFrom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "From:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "To:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlSpecific
            // 
            this.pnlSpecific.AutoSize = true;
            this.pnlSpecific.Controls.Add(this.btnSearch);
            this.pnlSpecific.Controls.Add(this.dgSpecificProspects);
            this.pnlSpecific.Location = new System.Drawing.Point(3, 71);
            this.pnlSpecific.Name = "pnlSpecific";
            this.pnlSpecific.Size = new System.Drawing.Size(212, 156);
            this.pnlSpecific.TabIndex = 1;
            this.pnlSpecific.Visible = false;
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.SystemColors.Control;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Location = new System.Drawing.Point(23, 1);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // dgSpecificProspects
            // 
            this.dgSpecificProspects.AllowColumnMoving = false;
            this.dgSpecificProspects.AllowColumnResizing = false;
            this.dgSpecificProspects.AllowMouseWheelScroll = true;
            this.dgSpecificProspects.AllowRowDelete = false;
            this.dgSpecificProspects.AllowRowMoving = false;
            this.dgSpecificProspects.AllowRowResizing = false;
            this.dgSpecificProspects.BackgroundColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.dgSpecificProspects.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgSpecificProspects.CannotMoveRowsBefore = -1;
            this.dgSpecificProspects.CaptionVisible = false;
            this.dgSpecificProspects.CatchCmdKeys = false;
            this.dgSpecificProspects.DataMember = "";
            this.dgSpecificProspects.FlatMode = true;
            this.dgSpecificProspects.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgSpecificProspects.HScrollPosition = 0;
            this.dgSpecificProspects.IgnoreMiddleClick = false;
            this.dgSpecificProspects.IntelligentContextMenu = null;
            this.dgSpecificProspects.KeyboardComboBox = false;
            this.dgSpecificProspects.Location = new System.Drawing.Point(24, 30);
            this.dgSpecificProspects.Name = "dgSpecificProspects";
            this.dgSpecificProspects.OnlyDoubleClickOnCell = true;
            this.dgSpecificProspects.OnlySelectEntireRow = false;
            this.dgSpecificProspects.OnlySelectOneRow = false;
            this.dgSpecificProspects.OnlySingleClickOnCell = false;
            this.dgSpecificProspects.RequireMouseDownBeforeMouseUp = false;
            this.dgSpecificProspects.RightMouseSelects = false;
            this.dgSpecificProspects.SelectEntireRowOnCellClick = false;
            this.dgSpecificProspects.Size = new System.Drawing.Size(185, 123);
            this.dgSpecificProspects.TabIndex = 1;
            this.dgSpecificProspects.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStyle_SpecificProspect});
            this.dgSpecificProspects.VScrollPosition = 0;
            this.dgSpecificProspects.CurrentCellChanged += new System.EventHandler(this.dgSpecificProspects_CurrentCellChanged);
            this.dgSpecificProspects.SizeChanged += new System.EventHandler(this.dgSpecificProspects_SizeChanged);
            this.dgSpecificProspects.Leave += new System.EventHandler(this.dgSpecificProspects_Leave);
            // 
            // tableStyle_SpecificProspect
            // 
            this.tableStyle_SpecificProspect.DataGrid = this.dgSpecificProspects;
            this.tableStyle_SpecificProspect.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_ProspectNumber,
            this.col_ProspectName});
            this.tableStyle_SpecificProspect.HeaderBackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            this.tableStyle_SpecificProspect.HeaderForeColor = System.Drawing.Color.White;
            this.tableStyle_SpecificProspect.MappingName = "tblSpecificProspect";
            this.tableStyle_SpecificProspect.SelectionBackColor = System.Drawing.Color.FromArgb(245, 247, 179);
            this.tableStyle_SpecificProspect.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_ProspectNumber
            // 
            this.col_ProspectNumber.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.col_ProspectNumber.AllowNegetives = false;
            this.col_ProspectNumber.CellFormatHandler = null;
            this.col_ProspectNumber.ColumnNumber = 0;
            this.col_ProspectNumber.Format = "";
            this.col_ProspectNumber.FormatInfo = null;
            this.col_ProspectNumber.HeaderText = "Prospect";
            this.col_ProspectNumber.IsPhoneNumber = false;
            this.col_ProspectNumber.MakeCellsUnEditable = false;
            this.col_ProspectNumber.MappingName = "Prospect Number";
            this.col_ProspectNumber.MaskType = TxInterface.ColumnMaskTypes.Numeric;
            this.col_ProspectNumber.MaxDecimalNumbers = 0;
            this.col_ProspectNumber.MaxLength = 32767;
            this.col_ProspectNumber.MaxWholeNumbers = 6;
            this.col_ProspectNumber.NullText = "";
            this.col_ProspectNumber.Width = 150;
            // 
            // col_ProspectName
            // 
            this.col_ProspectName.CellFormatHandler = null;
            this.col_ProspectName.ColumnNumber = 1;
            this.col_ProspectName.Format = "";
            this.col_ProspectName.FormatInfo = null;
            this.col_ProspectName.IsPhoneNumber = false;
            this.col_ProspectName.MakeCellsUnEditable = true;
            this.col_ProspectName.MappingName = "Prospect Name";
            this.col_ProspectName.MaxLength = 32767;
            this.col_ProspectName.NullText = "";
            this.col_ProspectName.Width = 75;
            // 
            // dgSpecificCustomers
            // 
            this.dgSpecificCustomers.AllowColumnMoving = false;
            this.dgSpecificCustomers.AllowColumnResizing = false;
            this.dgSpecificCustomers.AllowMouseWheelScroll = true;
            this.dgSpecificCustomers.AllowRowDelete = false;
            this.dgSpecificCustomers.AllowRowMoving = false;
            this.dgSpecificCustomers.AllowRowResizing = false;
            this.dgSpecificCustomers.BackgroundColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.dgSpecificCustomers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgSpecificCustomers.CannotMoveRowsBefore = -1;
            this.dgSpecificCustomers.CaptionVisible = false;
            this.dgSpecificCustomers.CatchCmdKeys = false;
            this.dgSpecificCustomers.DataMember = "";
            this.dgSpecificCustomers.FlatMode = true;
            this.dgSpecificCustomers.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgSpecificCustomers.HScrollPosition = 0;
            this.dgSpecificCustomers.IgnoreMiddleClick = false;
            this.dgSpecificCustomers.IntelligentContextMenu = null;
            this.dgSpecificCustomers.KeyboardComboBox = false;
            this.dgSpecificCustomers.Location = new System.Drawing.Point(24, 30);
            this.dgSpecificCustomers.Name = "dgSpecificCustomers";
            this.dgSpecificCustomers.OnlyDoubleClickOnCell = true;
            this.dgSpecificCustomers.OnlySelectEntireRow = false;
            this.dgSpecificCustomers.OnlySelectOneRow = false;
            this.dgSpecificCustomers.OnlySingleClickOnCell = false;
            this.dgSpecificCustomers.RequireMouseDownBeforeMouseUp = false;
            this.dgSpecificCustomers.RightMouseSelects = false;
            this.dgSpecificCustomers.SelectEntireRowOnCellClick = false;
            this.dgSpecificCustomers.Size = new System.Drawing.Size(185, 123);
            this.dgSpecificCustomers.TabIndex = 1;
            this.dgSpecificCustomers.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStyle_SpecificCustomer});
            this.dgSpecificCustomers.VScrollPosition = 0;
            this.dgSpecificCustomers.CurrentCellChanged += new System.EventHandler(this.dgSpecificCustomers_CurrentCellChanged);
            this.dgSpecificCustomers.SizeChanged += new System.EventHandler(this.dgSpecificCustomers_SizeChanged);
            this.dgSpecificCustomers.Leave += new System.EventHandler(this.dgSpecificCustomers_Leave);
            // 
            // tableStyle_SpecificCustomer
            // 
            this.tableStyle_SpecificCustomer.DataGrid = this.dgSpecificCustomers;
            this.tableStyle_SpecificCustomer.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_CustomerNumber,
            this.col_CustomerName});
            this.tableStyle_SpecificCustomer.HeaderBackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            this.tableStyle_SpecificCustomer.HeaderForeColor = System.Drawing.Color.White;
            this.tableStyle_SpecificCustomer.MappingName = "tblSpecificCustomer";
            this.tableStyle_SpecificCustomer.SelectionBackColor = System.Drawing.Color.FromArgb(245, 247, 179);
            this.tableStyle_SpecificCustomer.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_CustomerNumber
            // 
            this.col_CustomerNumber.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.col_CustomerNumber.AllowNegetives = false;
            this.col_CustomerNumber.CellFormatHandler = null;
            this.col_CustomerNumber.ColumnNumber = 0;
            this.col_CustomerNumber.Format = "";
            this.col_CustomerNumber.FormatInfo = null;
            this.col_CustomerNumber.HeaderText = "Customer";
            this.col_CustomerNumber.IsPhoneNumber = false;
            this.col_CustomerNumber.MakeCellsUnEditable = false;
            this.col_CustomerNumber.MappingName = "Customer Number";
            this.col_CustomerNumber.MaskType = TxInterface.ColumnMaskTypes.Numeric;
            this.col_CustomerNumber.MaxDecimalNumbers = 0;
            this.col_CustomerNumber.MaxLength = 32767;
            this.col_CustomerNumber.MaxWholeNumbers = 6;
            this.col_CustomerNumber.NullText = "";
            this.col_CustomerNumber.Width = 150;
            // 
            // col_CustomerName
            // 
            this.col_CustomerName.CellFormatHandler = null;
            this.col_CustomerName.ColumnNumber = 1;
            this.col_CustomerName.Format = "";
            this.col_CustomerName.FormatInfo = null;
            this.col_CustomerName.IsPhoneNumber = false;
            this.col_CustomerName.MakeCellsUnEditable = true;
            this.col_CustomerName.MappingName = "Customer Name";
            this.col_CustomerName.MaxLength = 32767;
            this.col_CustomerName.NullText = "";
            this.col_CustomerName.Width = 75;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radDetailed);
            this.groupBox2.Controls.Add(this.radSummary);
            this.groupBox2.Location = new System.Drawing.Point(9, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(449, 56);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Report Type";
            // 
            // radDetailed
            // 
            this.radDetailed.Checked = true;
            this.radDetailed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radDetailed.Location = new System.Drawing.Point(103, 20);
            this.radDetailed.Name = "radDetailed";
            this.radDetailed.Size = new System.Drawing.Size(79, 20);
            this.radDetailed.TabIndex = 2;
            this.radDetailed.TabStop = true;
            this.radDetailed.Text = "Detail";
            // 
            // radSummary
            // 
            this.radSummary.Checked = true;
            this.radSummary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSummary.Location = new System.Drawing.Point(18, 20);
            this.radSummary.Name = "radSummary";
            this.radSummary.Size = new System.Drawing.Size(79, 20);
            this.radSummary.TabIndex = 1;
            this.radSummary.TabStop = true;
            this.radSummary.Text = "Summary";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radCustomerRange);
            this.groupBox1.Controls.Add(this.radCustomerSpecific);
            this.groupBox1.Controls.Add(this.flowLayoutPanel2);
            this.groupBox1.Location = new System.Drawing.Point(281, 65);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(252, 312);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Customer With Prospect Site";
            // 
            // radCustomerRange
            // 
            this.radCustomerRange.Checked = true;
            this.radCustomerRange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radCustomerRange.Location = new System.Drawing.Point(18, 20);
            this.radCustomerRange.Name = "radCustomerRange";
            this.radCustomerRange.Size = new System.Drawing.Size(79, 20);
            this.radCustomerRange.TabIndex = 0;
            this.radCustomerRange.TabStop = true;
            this.radCustomerRange.Text = "Range";
            this.radCustomerRange.CheckedChanged += new System.EventHandler(this.radCustomerRange_CheckedChanged);
            // 
            // radCustomerSpecific
            // 
            this.radCustomerSpecific.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radCustomerSpecific.Location = new System.Drawing.Point(18, 40);
            this.radCustomerSpecific.Name = "radCustomerSpecific";
            this.radCustomerSpecific.Size = new System.Drawing.Size(79, 20);
            this.radCustomerSpecific.TabIndex = 1;
            this.radCustomerSpecific.Text = "Specific";
            this.radCustomerSpecific.CheckedChanged += new System.EventHandler(this.radCustomerSpecific_CheckedChanged);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.pnlNumericCustomer);
            this.flowLayoutPanel2.Controls.Add(this.pnlSpecificCustomer);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(18, 61);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(215, 245);
            this.flowLayoutPanel2.TabIndex = 2;
            // 
            // pnlNumericCustomer
            // 
            this.pnlNumericCustomer.Controls.Add(this.udCustomerTo);
            this.pnlNumericCustomer.Controls.Add(this.udCustomerFrom);
            this.pnlNumericCustomer.Controls.Add(this.label3);
            this.pnlNumericCustomer.Controls.Add(this.label4);
            this.pnlNumericCustomer.Location = new System.Drawing.Point(3, 3);
            this.pnlNumericCustomer.Name = "pnlNumericCustomer";
            this.pnlNumericCustomer.Size = new System.Drawing.Size(170, 62);
            this.pnlNumericCustomer.TabIndex = 0;
            this.pnlNumericCustomer.Visible = false;
            // 
            // udCustomerTo
            // 
            this.udCustomerTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udCustomerTo.Location = new System.Drawing.Point(64, 30);
            this.udCustomerTo.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.udCustomerTo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udCustomerTo.Name = "udCustomerTo";
            this.udCustomerTo.SelectAllOnFocus = true;
            this.udCustomerTo.Size = new System.Drawing.Size(72, 21);
            this.udCustomerTo.TabIndex = 3;
            this.udCustomerTo.Value = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            // 
            // udCustomerFrom
            // 
            this.udCustomerFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udCustomerFrom.Location = new System.Drawing.Point(64, 3);
            this.udCustomerFrom.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.udCustomerFrom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udCustomerFrom.Name = "udCustomerFrom";
            this.udCustomerFrom.SelectAllOnFocus = true;
            this.udCustomerFrom.Size = new System.Drawing.Size(72, 21);
            this.udCustomerFrom.TabIndex = 2;
            this.udCustomerFrom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 20);
            this.label3.TabIndex = 0;
            this.label3.Text = "From:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 20);
            this.label4.TabIndex = 1;
            this.label4.Text = "To:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlSpecificCustomer
            // 
            this.pnlSpecificCustomer.AutoSize = true;
            this.pnlSpecificCustomer.Controls.Add(this.btnSearchCustomer);
            this.pnlSpecificCustomer.Controls.Add(this.dgSpecificCustomers);
            this.pnlSpecificCustomer.Location = new System.Drawing.Point(3, 71);
            this.pnlSpecificCustomer.Name = "pnlSpecificCustomer";
            this.pnlSpecificCustomer.Size = new System.Drawing.Size(212, 156);
            this.pnlSpecificCustomer.TabIndex = 1;
            this.pnlSpecificCustomer.Visible = false;
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.BackColor = System.Drawing.SystemColors.Control;
            this.btnSearchCustomer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchCustomer.Location = new System.Drawing.Point(23, 1);
            this.btnSearchCustomer.Name = "btnSearchCustomer";
            this.btnSearchCustomer.Size = new System.Drawing.Size(75, 23);
            this.btnSearchCustomer.TabIndex = 0;
            this.btnSearchCustomer.Text = "Search";
            this.btnSearchCustomer.UseVisualStyleBackColor = false;
            this.btnSearchCustomer.Click += new System.EventHandler(this.btnSearchCustomer_Click);
            // 
            // ucProspectMasterList
            // 
            this.BackColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gProspectSelection);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucProspectMasterList";
            this.Size = new System.Drawing.Size(552, 393);
            this.gProspectSelection.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.pnlNumeric.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udNumericTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNumericFrom)).EndInit();
            this.pnlSpecific.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSpecificProspects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSpecificCustomers)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.pnlNumericCustomer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udCustomerTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCustomerFrom)).EndInit();
            this.pnlSpecificCustomer.ResumeLayout(false);
            this.ResumeLayout(false);

	}
	#endregion
}
}

#pragma warning restore 1591
