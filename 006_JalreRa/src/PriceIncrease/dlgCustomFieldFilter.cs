/*
 * A dialog that builds one filter condition on a custom field: the field, IS or IS NOT, a
 * comparison, and one or two values or a list. The constructors seed the public fields. The Load
 * handler fills the field and comparison combos from the database and copies the seeded values
 * into the controls. The field and comparison change handlers choose which editor is visible: a
 * text box, a drop list, a date picker or a checklist grid. Accept validates the visible editor
 * and, for a typed IN list, tries it against the database. On close, for Accept or Cancel, the
 * Closing handler reads the visible editors back into the same public fields.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using TxInterface;
using MelveZo;
using MelveZo.MessageDialogs;
using System.Data.SqlClient;

namespace JalreRa.PriceIncrease
{
	public class dlgCustomFieldFilter : MDIChildFormBase.TxUIBaseForm
	{
		private TxInterface.ComboBox cmbIs;
		private TxInterface.TxMaskedTextBox txtFieldValue;
		private DateTimePicker dtFieldValue;
		private System.Windows.Forms.Button btnCancel;
		private TxInterface.ComboBox cmbFieldNum;
        private TxInterface.ComboBox cmbFieldValue;
        private TxInterface.ComboBox cmbFieldValue2;
        private DateTimePicker dtFieldValue2;
        private TxInterface.TxMaskedTextBox txtFieldValue2;
        private System.Windows.Forms.Label lblAnd;
		private TxInterface.ComboBox cmbEqualTo;
		private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.CheckBox chkInclude;
        private TxInterface.TxDataGrid dgCustomTable;
        private TxInterface.TableStylesCollection tscCustomTable;
        private TxInterface.TextBoxColumn colCustomValue;
        private TxInterface.BoolColumn colInclude;
		private System.ComponentModel.IContainer components =null;   

        /// <summary>
        /// The public fields are both input and output. The constructors set them, Load restores
        /// them into the controls, and SaveVars overwrites them when the form closes. The Str
        /// variants hold display text and are filled only by SaveVars.
        /// </summary>
        public int CustomField;
        public string CustomFieldStr;
        /// <summary>
        /// True means IS, which is index 0 of cmbIs. False means IS NOT, which is index 1.
        /// </summary>
        public bool IS_ISNOT;
        public string is_isnotStr;
        /// <summary>
        /// Holds a Code from the comparison table: "&lt;", "&gt;", "=", "B", a single space for
        /// Empty, or "I" for IN.
        /// </summary>
        public string Comparitor;
        public string ComparitorStr;
        public string Value1;
        public string Value2;
        /// <summary>
        /// Comma-separated CD99_DESC values ticked in the grid for an IN filter on a list field. If
        /// it is non-null when the form loads, the IN choice is offered.
        /// </summary>
        public string InCondition;
        /// <summary>
        /// Passing a non-null strInCond makes _SetupComparitorCombo add the IN choice.
        /// </summary>
        public dlgCustomFieldFilter(int nCustomField, bool bIS_ISNOT, string strComparitor, string strValue1, string strValue2, string strInCond)
        {
            InitializeComponent();
            components = null;
            CustomField = nCustomField;
            IS_ISNOT = bIS_ISNOT;
            Comparitor = strComparitor;
            Value1 = strValue1;
            Value2 = strValue2;
            InCondition = strInCond;
        }
        /// <summary>
        /// InCondition stays null here, so the comparison combo built at load does not offer IN.
        /// </summary>
        public dlgCustomFieldFilter(int nCustomField, bool bIS_ISNOT, string strComparitor, string strValue1, string strValue2)
        {
            InitializeComponent();
            components = null;
            CustomField = nCustomField;
            IS_ISNOT = bIS_ISNOT;
            Comparitor = strComparitor;
            Value1 = strValue1;
            Value2 = strValue2;
        }
        /// <summary>
        /// Comparitor stays null, so Load skips restoring values and the dialog opens on its
        /// defaults.
        /// </summary>
        public dlgCustomFieldFilter()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            components = null;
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
	
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.cmbIs = new TxInterface.ComboBox();
            this.txtFieldValue = new TxInterface.TxMaskedTextBox();
            this.dtFieldValue = new System.Windows.Forms.DateTimePicker();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cmbFieldNum = new TxInterface.ComboBox();
            this.cmbFieldValue = new TxInterface.ComboBox();
            this.cmbFieldValue2 = new TxInterface.ComboBox();
            this.dtFieldValue2 = new System.Windows.Forms.DateTimePicker();
            this.txtFieldValue2 = new TxInterface.TxMaskedTextBox();
            this.lblAnd = new System.Windows.Forms.Label();
            this.cmbEqualTo = new TxInterface.ComboBox();
            this.btnAccept = new System.Windows.Forms.Button();
            this.chkInclude = new System.Windows.Forms.CheckBox();
            this.dgCustomTable = new TxInterface.TxDataGrid();
            this.tscCustomTable = new TxInterface.TableStylesCollection();
            this.colCustomValue = new TxInterface.TextBoxColumn();
            this.colInclude = new TxInterface.BoolColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgCustomTable)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbIs
            // 
            this.cmbIs.AllowDropListBoundChange = false;
            this.cmbIs.AutoDropDownWidthSizing = true;
            this.cmbIs.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbIs.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbIs.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbIs.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbIs.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbIs.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbIs.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbIs.ComboItemFormatHandler = null;
            this.cmbIs.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbIs.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbIs.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbIs.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbIs.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbIs.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbIs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIs.DropDownWithSpace = true;
            this.cmbIs.EmptyDisplayMember = "All";
            this.cmbIs.EmptyValue = true;
            this.cmbIs.EmptyValueMember = "0";
            this.cmbIs.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbIs.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbIs.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbIs.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbIs.InactiveField = "";
            this.cmbIs.Items.AddRange(new object[] {
            "IS",
            "IS NOT"});
            this.cmbIs.Location = new System.Drawing.Point(72, 40);
            this.cmbIs.Name = "cmbIs";
            this.cmbIs.Size = new System.Drawing.Size(66, 22);
            this.cmbIs.TabIndex = 1;
            // 
            // txtFieldValue
            // 
            this.txtFieldValue.AllowNegetives = false;
            this.txtFieldValue.AllowNullValue = false;
            this.txtFieldValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFieldValue.DefaultMeridiem = "AM";
            this.txtFieldValue.Location = new System.Drawing.Point(62, 74);
            this.txtFieldValue.Masked = TxInterface.Mask.None;
            this.txtFieldValue.MaxDecimalPlaces = 2;
            this.txtFieldValue.MaxIntegerPlaces = 16;
            this.txtFieldValue.Name = "txtFieldValue";
            this.txtFieldValue.Size = new System.Drawing.Size(200, 21);
            this.txtFieldValue.TabIndex = 3;
            this.txtFieldValue.UnMaskedText = null;
            this.txtFieldValue.UseErrorNotification = true;
            // 
            // dtFieldValue
            // 
            this.dtFieldValue.Location = new System.Drawing.Point(62, 74);
            this.dtFieldValue.Name = "dtFieldValue";
            this.dtFieldValue.Size = new System.Drawing.Size(200, 21);
            this.dtFieldValue.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(254, 215);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cmbFieldNum
            // 
            this.cmbFieldNum.AllowDropListBoundChange = false;
            this.cmbFieldNum.AutoDropDownWidthSizing = true;
            this.cmbFieldNum.AutoSort = false;
            this.cmbFieldNum.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbFieldNum.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbFieldNum.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbFieldNum.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbFieldNum.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbFieldNum.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbFieldNum.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbFieldNum.ComboItemFormatHandler = null;
            this.cmbFieldNum.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbFieldNum.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbFieldNum.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbFieldNum.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbFieldNum.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbFieldNum.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFieldNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFieldNum.DropDownWithSpace = true;
            this.cmbFieldNum.EmptyDisplayMember = null;
            this.cmbFieldNum.EmptyValue = false;
            this.cmbFieldNum.EmptyValueMember = null;
            this.cmbFieldNum.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbFieldNum.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbFieldNum.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbFieldNum.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbFieldNum.InactiveField = null;
            this.cmbFieldNum.Location = new System.Drawing.Point(40, 10);
            this.cmbFieldNum.Name = "cmbFieldNum";
            this.cmbFieldNum.Size = new System.Drawing.Size(250, 22);
            this.cmbFieldNum.TabIndex = 0;
            this.cmbFieldNum.SelectedIndexChanged += new System.EventHandler(this.cmbFieldNum_SelectedIndexChanged);
            // 
            // cmbFieldValue
            // 
            this.cmbFieldValue.AllowDropListBoundChange = false;
            this.cmbFieldValue.AutoDropDownWidthSizing = true;
            this.cmbFieldValue.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbFieldValue.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbFieldValue.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbFieldValue.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbFieldValue.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbFieldValue.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbFieldValue.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbFieldValue.ComboItemFormatHandler = null;
            this.cmbFieldValue.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbFieldValue.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbFieldValue.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbFieldValue.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbFieldValue.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbFieldValue.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFieldValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFieldValue.DropDownWithSpace = true;
            this.cmbFieldValue.EmptyDisplayMember = null;
            this.cmbFieldValue.EmptyValue = false;
            this.cmbFieldValue.EmptyValueMember = null;
            this.cmbFieldValue.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbFieldValue.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbFieldValue.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbFieldValue.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbFieldValue.InactiveField = null;
            this.cmbFieldValue.Location = new System.Drawing.Point(62, 74);
            this.cmbFieldValue.Name = "cmbFieldValue";
            this.cmbFieldValue.Size = new System.Drawing.Size(200, 22);
            this.cmbFieldValue.TabIndex = 5;
            this.cmbFieldValue.SelectedIndexChanged += new System.EventHandler(this.cmbFieldValue_SelectedIndexChanged);
            // 
            // cmbFieldValue2
            // 
            this.cmbFieldValue2.AllowDropListBoundChange = false;
            this.cmbFieldValue2.AutoDropDownWidthSizing = true;
            this.cmbFieldValue2.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbFieldValue2.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbFieldValue2.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbFieldValue2.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbFieldValue2.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbFieldValue2.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbFieldValue2.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbFieldValue2.ComboItemFormatHandler = null;
            this.cmbFieldValue2.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbFieldValue2.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbFieldValue2.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbFieldValue2.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbFieldValue2.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbFieldValue2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFieldValue2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFieldValue2.DropDownWithSpace = true;
            this.cmbFieldValue2.EmptyDisplayMember = null;
            this.cmbFieldValue2.EmptyValue = false;
            this.cmbFieldValue2.EmptyValueMember = null;
            this.cmbFieldValue2.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbFieldValue2.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbFieldValue2.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbFieldValue2.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbFieldValue2.InactiveField = null;
            this.cmbFieldValue2.Location = new System.Drawing.Point(62, 116);
            this.cmbFieldValue2.Name = "cmbFieldValue2";
            this.cmbFieldValue2.Size = new System.Drawing.Size(200, 22);
            this.cmbFieldValue2.TabIndex = 7;
            this.cmbFieldValue2.Visible = false;
            // 
            // dtFieldValue2
            // 
            this.dtFieldValue2.Location = new System.Drawing.Point(62, 116);
            this.dtFieldValue2.Name = "dtFieldValue2";
            this.dtFieldValue2.Size = new System.Drawing.Size(200, 21);
            this.dtFieldValue2.TabIndex = 9;
            this.dtFieldValue2.Visible = false;
            // 
            // txtFieldValue2
            // 
            this.txtFieldValue2.AllowNegetives = false;
            this.txtFieldValue2.AllowNullValue = false;
            this.txtFieldValue2.DefaultMeridiem = "AM";
            this.txtFieldValue2.Location = new System.Drawing.Point(62, 116);
            this.txtFieldValue2.Masked = TxInterface.Mask.None;
            this.txtFieldValue2.MaxDecimalPlaces = 2;
            this.txtFieldValue2.MaxIntegerPlaces = 16;
            this.txtFieldValue2.Name = "txtFieldValue2";
            this.txtFieldValue2.Size = new System.Drawing.Size(200, 21);
            this.txtFieldValue2.TabIndex = 8;
            this.txtFieldValue2.UnMaskedText = null;
            this.txtFieldValue2.UseErrorNotification = true;
            this.txtFieldValue2.Visible = false;
            // 
            // lblAnd
            // 
            this.lblAnd.Location = new System.Drawing.Point(62, 100);
            this.lblAnd.Name = "lblAnd";
            this.lblAnd.Size = new System.Drawing.Size(200, 14);
            this.lblAnd.TabIndex = 6;
            this.lblAnd.Text = "AND";
            this.lblAnd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAnd.Visible = false;
            // 
            // cmbEqualTo
            // 
            this.cmbEqualTo.AllowDropListBoundChange = false;
            this.cmbEqualTo.AutoDropDownWidthSizing = true;
            this.cmbEqualTo.AutoSort = false;
            this.cmbEqualTo.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbEqualTo.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbEqualTo.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbEqualTo.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbEqualTo.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbEqualTo.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbEqualTo.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbEqualTo.ComboItemFormatHandler = null;
            this.cmbEqualTo.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbEqualTo.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbEqualTo.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbEqualTo.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbEqualTo.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbEqualTo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbEqualTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEqualTo.DropDownWithSpace = true;
            this.cmbEqualTo.EmptyDisplayMember = null;
            this.cmbEqualTo.EmptyValue = false;
            this.cmbEqualTo.EmptyValueMember = null;
            this.cmbEqualTo.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbEqualTo.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbEqualTo.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbEqualTo.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbEqualTo.InactiveField = null;
            this.cmbEqualTo.Location = new System.Drawing.Point(148, 40);
            this.cmbEqualTo.Name = "cmbEqualTo";
            this.cmbEqualTo.Size = new System.Drawing.Size(106, 22);
            this.cmbEqualTo.TabIndex = 2;
            this.cmbEqualTo.SelectedIndexChanged += new System.EventHandler(this.cmbEqualTo_SelectedIndexChanged);
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAccept.BackColor = System.Drawing.SystemColors.Control;
            this.btnAccept.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAccept.Location = new System.Drawing.Point(174, 215);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(70, 23);
            this.btnAccept.TabIndex = 10;
            this.btnAccept.Text = "&Accept";
            this.btnAccept.UseVisualStyleBackColor = false;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // chkInclude
            // 
            this.chkInclude.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkInclude.Location = new System.Drawing.Point(241, 79);
            this.chkInclude.Name = "chkInclude";
            this.chkInclude.Size = new System.Drawing.Size(13, 13);
            this.chkInclude.TabIndex = 21;
            this.chkInclude.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkInclude.Visible = false;
            this.chkInclude.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
            // 
            // dgCustomTable
            // 
            this.dgCustomTable.AllowColumnMoving = false;
            this.dgCustomTable.AllowColumnResizing = false;
            this.dgCustomTable.AllowMouseWheelScroll = true;
            this.dgCustomTable.AllowRowDelete = false;
            this.dgCustomTable.AllowRowMoving = false;
            this.dgCustomTable.AllowRowResizing = false;
            this.dgCustomTable.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgCustomTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgCustomTable.CannotMoveRowsBefore = ((int)(-1));
            this.dgCustomTable.CaptionVisible = false;
            this.dgCustomTable.CatchCmdKeys = false;
            this.dgCustomTable.DataMember = "";
            this.dgCustomTable.FlatMode = true;
            this.dgCustomTable.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgCustomTable.HScrollPosition = ((int)(0));
            this.dgCustomTable.IgnoreMiddleClick = false;
            this.dgCustomTable.IntelligentContextMenu = null;
            this.dgCustomTable.KeyboardComboBox = false;
            this.dgCustomTable.Location = new System.Drawing.Point(37, 74);
            this.dgCustomTable.Name = "dgCustomTable";
            this.dgCustomTable.OnlyDoubleClickOnCell = true;
            this.dgCustomTable.OnlySelectEntireRow = false;
            this.dgCustomTable.OnlySelectOneRow = false;
            this.dgCustomTable.OnlySingleClickOnCell = false;
            this.dgCustomTable.RequireMouseDownBeforeMouseUp = false;
            this.dgCustomTable.RightMouseSelects = false;
            this.dgCustomTable.SelectEntireRowOnCellClick = true;
            this.dgCustomTable.Size = new System.Drawing.Size(255, 124);
            this.dgCustomTable.TabIndex = 20;
            this.dgCustomTable.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscCustomTable});
            this.dgCustomTable.Visible = false;
            this.dgCustomTable.VScrollPosition = ((int)(0));
            // 
            // tscCustomTable
            // 
            this.tscCustomTable.DataGrid = this.dgCustomTable;
            this.tscCustomTable.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colCustomValue,
            this.colInclude});
            this.tscCustomTable.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscCustomTable.HeaderForeColor = System.Drawing.Color.White;
            this.tscCustomTable.MappingName = "CD99";
            this.tscCustomTable.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscCustomTable.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colCustomValue
            // 
            this.colCustomValue.CellFormatHandler = null;
            this.colCustomValue.ColumnNumber = 0;
            this.colCustomValue.Format = "";
            this.colCustomValue.FormatInfo = null;
            this.colCustomValue.HeaderText = "Value";
            this.colCustomValue.IsPhoneNumber = false;
            this.colCustomValue.MakeCellsUnEditable = true;
            this.colCustomValue.MappingName = "CD99_DESC";
            this.colCustomValue.MaxLength = 32767;
            this.colCustomValue.NullText = "";
            this.colCustomValue.ReadOnly = true;
            this.colCustomValue.Width = 75;
            // 
            // colInclude
            // 
            this.colInclude.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.colInclude.CellFormatHandler = null;
            this.colInclude.ColumnNumber = 0;
            this.colInclude.MappingName = "INCLUDE";
            this.colInclude.PaintRed = false;
            this.colInclude.SingleClickCheckBoxChange = true;
            this.colInclude.Width = 75;
            // 
            // dlgCustomFieldFilter
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(230)))));
            this.ClientSize = new System.Drawing.Size(326, 243);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.cmbEqualTo);
            this.Controls.Add(this.lblAnd);
            this.Controls.Add(this.cmbFieldValue2);
            this.Controls.Add(this.dtFieldValue2);
            this.Controls.Add(this.txtFieldValue2);
            this.Controls.Add(this.cmbFieldNum);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cmbIs);
            this.Controls.Add(this.chkInclude);
            this.Controls.Add(this.txtFieldValue);
            this.Controls.Add(this.cmbFieldValue);
            this.Controls.Add(this.dtFieldValue);
            this.Controls.Add(this.dgCustomTable);
            this.DisplayAsDialog = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgCustomFieldFilter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Custom Field Filter";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmCustomFieldFilter_Closing);
            this.Load += new System.EventHandler(this.frmCustomFieldFilter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgCustomTable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Hands back two new lists, filled by SetRelatedTask, which adds nothing to them.
        /// </summary>
        public override void GetTaskInfo(out ArrayList strCommonTaskAry, out ArrayList strOtherTaskAry)
       	{
            strCommonTaskAry = new ArrayList();
            strOtherTaskAry = new ArrayList();
            SetRelatedTask(ref strCommonTaskAry, ref strOtherTaskAry);
        }
        private void SetRelatedTask(ref ArrayList strCommonTaskAry, ref ArrayList strOtherTaskAry)
        {
        }
        #region Combo Box Stuff
        #region Comparitor Combo
        /// <summary>
        /// Builds an in-memory table of comparison codes and binds it to cmbEqualTo: Code as the
        /// value, Desc as the display text. ShowValue1 and ShowBetweenControls match on the Desc
        /// texts "Empty" and "Between", so changing those texts changes which editors appear.
        /// SaveVars and Load work with Code.
        /// </summary>
        private void _SetupComparitorCombo()
        {
            // Create the comparison table
            DataTable dtb = new DataTable("Compare");

            // Add the columns to the data table
            dtb.Columns.Add("Code", System.Type.GetType("System.String"));
            dtb.Columns.Add("Desc", System.Type.GetType("System.String"));

            // Add some data
            DataView dvr = dtb.DefaultView;

            DataRowView row = dvr.AddNew();
            row["Code"] = "<";
            row["Desc"] = "Less than";
            row.EndEdit();

            row = dvr.AddNew();
            row["Code"] = ">";
            row["Desc"] = "Greater than";
            row.EndEdit();

            row = dvr.AddNew();
            row["Code"] = "=";
            row["Desc"] = "Equal to";
            row.EndEdit();

            row = dvr.AddNew();
            row["Code"] = "B";
            row["Desc"] = "Between";
            row.EndEdit();

            row = dvr.AddNew();
            // Empty is coded as a single space. Load restores the comparison by this value, so a
            // seeded Comparitor must use the same character.
            row["Code"] = " ";
            row["Desc"] = "Empty";
            row.EndEdit();
            // IN is only offered when InCondition was non-null at load time.
            if (InCondition!=null)
            {
                row = dvr.AddNew();
                row["Code"] = "I";
                row["Desc"] = "IN";
                row.EndEdit();
            }
            // Bind the combo box to the comparisons
            cmbEqualTo.DataSource = dvr;
            cmbEqualTo.DisplayMember = "Desc";
            cmbEqualTo.ValueMember = "Code";
        }
        #endregion

        #endregion
        #region Save Instance Variables

        /// <summary>
        /// Copies the current control state back into the public fields. Value1, Value2 and
        /// InCondition are reset to "" first. Then only the first visible editor group, checked in
        /// the order text box, combo, date, grid, fills them. With Empty chosen no editor is
        /// visible, so they stay "". Example: grid rows A and C ticked and B unticked give
        /// InCondition "A,C".
        /// </summary>
        private void SaveVars()
        {
            // The cast expects SY10_FLD to come back as an int and a field to be selected.
            CustomField = (int)cmbFieldNum.SelectedValue;
            CustomFieldStr = ((DataRowView)cmbFieldNum.SelectedItem)["sy10_desc"].ToString();
            IS_ISNOT = (cmbIs.SelectedIndex == 0);
            is_isnotStr = cmbIs.Text;
            Comparitor = cmbEqualTo.SelectedValue.ToString();
            ComparitorStr = cmbEqualTo.Text;
            Value1 = "";
            Value2 = "";
            InCondition = "";
            if (txtFieldValue.Visible)
            {
                // A currency mask's UnMaskedText gives the value without its formatting. Other
                // masks take Text with single quotes removed.
                if (txtFieldValue.Masked == TxInterface.Mask.Currency)
                {
                    Value1 = txtFieldValue.UnMaskedText;
                }
                else
                {
                    Value1 = txtFieldValue.Text.Replace("\'", "");
                }

                if (txtFieldValue2.Visible)
                {
                    if (txtFieldValue2.Masked == TxInterface.Mask.Currency)
                    {
                        Value2 = txtFieldValue2.UnMaskedText;
                    }
                    else
                    {
                        Value2 = txtFieldValue2.Text.Replace("\'", "");
                    }
                }
            }
            else if (cmbFieldValue.Visible)
            {
                Value1 = cmbFieldValue.Text;

                if (cmbFieldValue2.Visible)
                {
                    Value2 = cmbFieldValue2.Text;
                }
            }
            else if (dtFieldValue.Visible)
            {
                // Dates are stored as short date strings in the current culture. Load turns them
                // back with DateTime.Parse.
                Value1 = dtFieldValue.Value.ToShortDateString();

                if (dtFieldValue2.Visible)
                {
                    Value2 = dtFieldValue2.Value.ToShortDateString();
                }
            }
            else if (dgCustomTable.Visible)
            {
                // Walks the bound view in its current order, so the IN list follows the grid's
                // description order.
                foreach (DataRowView row in (DataView)dgCustomTable.DataSource)
                {
                    if ((bool)row["INCLUDE"] == true)
                    {
                        if (InCondition.Length > 0)
                            InCondition += ",";
                        InCondition += row["CD99_DESC"].ToString();
                    }
                }
            }

        }
        #endregion
        #region UI Event Handlers
        /// <summary>
        /// The order matters. The flag is false while the combos are bound, so the
        /// SelectedIndexChanged events raised by assigning DataSource are ignored. Then the first
        /// field is selected and the handler is called directly to set up the editors. Any
        /// exception from that first setup is swallowed.
        /// </summary>
        private void frmCustomFieldFilter_Load(object sender, System.EventArgs e)
        {
            colInclude.CellFormatHandler += new CellFormatEventHandler(ColourRow);
            _m_bDoneCombDataBinging = false;
            SetupFieldNumCombo();
            _SetupComparitorCombo();
            _m_bDoneCombDataBinging = true;
            cmbFieldNum.SelectedIndex = 0;
            try
            {
                cmbFieldNum_SelectedIndexChanged(null, null);
            }
            catch
            {}
            // Populate values from instance
            if (Comparitor != null)
            {
                // A negative CustomField keeps the first field. Setting SelectedValue fires the
                // field handler, which sets up the editors for that field's type.
                if (CustomField >= 0)
                {
                    cmbFieldNum.SelectedValue = CustomField;
                }
                if (!IS_ISNOT)
                {
                    cmbIs.SelectedIndex = 1;
                }
                // Setting the comparison fires cmbEqualTo_SelectedIndexChanged. That decides which
                // editor is visible, so the visibility checks below must come after it.
                cmbEqualTo.SelectedValue = Comparitor;
                if (txtFieldValue.Visible)
                {
                    txtFieldValue.Text = Value1;
                    txtFieldValue2.Text = Value2;
                }
                else if (cmbFieldValue.Visible)
                {
                    // Values are restored by exact display text. A value not found leaves the
                    // combo's current selection.
                    int nIdxFind = cmbFieldValue.FindStringExact(Value1);
                    if (nIdxFind >= 0)
                    {
                        cmbFieldValue.SelectedIndex = nIdxFind;
                    }
                    nIdxFind = cmbFieldValue2.FindStringExact(Value2);
                    if (nIdxFind >= 0)
                    {
                        cmbFieldValue2.SelectedIndex = nIdxFind;
                    }
                }
                else if (dtFieldValue.Visible)
                {
                    // The second date is parsed only when Value2 is longer than 2 characters, so a
                    // Value2 of "" is skipped.
                    if (Value1.Length > 0)
                    {
                        dtFieldValue.Value = DateTime.Parse(Value1);
                        if (Value2.ToString().Length > 2)
                            dtFieldValue2.Value = DateTime.Parse(Value2);
                    }
                }
                else if (dgCustomTable.Visible)
                {
                    // SelectGridValues reads InCondition, which is set on this path only when the
                    // six-argument constructor supplied it.
                    SelectGridValues();
                }
            }

        }


        /// <summary>
        /// Resets the box to an unmasked, empty state. It is used for plain text, dates and typed
        /// IN lists.
        /// </summary>
        private void SetupTextBox(TxMaskedTextBox txtMask)
        {
            txtMask.Masked = TxInterface.Mask.None;
            txtMask.Text = "";
            txtMask.Text = "";
        }

        /// <summary>
        /// Numeric entry with no negatives, up to 7 integer digits and 2 decimal places.
        /// </summary>
        private void SetupNumericMaskedTextBox(TxMaskedTextBox txtMask)
        {
            txtMask.AllowNegetives = false;
            txtMask.Masked = TxInterface.Mask.Numeric;
            txtMask.MaxDecimalPlaces = 2;
            txtMask.MaxIntegerPlaces = 7;
            txtMask.Text = "";
            txtMask.Text = "";
        }

        /// <summary>
        /// Same limits as the numeric setup, but with a currency mask, whose UnMaskedText SaveVars
        /// and Accept read.
        /// </summary>
        private void SetupCurrencyMaskedTextBox(TxMaskedTextBox txtMask)
        {
            txtMask.AllowNegetives = false;
            txtMask.Masked = TxInterface.Mask.Currency;
            txtMask.MaxDecimalPlaces = 2;
            txtMask.MaxIntegerPlaces = 7;
            txtMask.Text = "";
            txtMask.Text = "";
        }

        #region Fill Combo Values
        /// <summary>
        /// Lists custom field definitions that have a type (sy10_fldt &gt; 0), with SY10_FLD as the
        /// value. For Haul_iT, field numbers 0–9, 10–19 and 20–29 are labelled Customer, Site and
        /// Service, each numbered from 1 within its group. Example: sy10_fld 12 gives "Site Field
        /// 3: " followed by sy10_desc. Otherwise only fields 0–9 are listed, as Customer fields.
        /// </summary>
        private void SetupFieldNumCombo()
        {
            string sql;

            if (User.iHaulIt == (int)User.SoftwareType.Haul_iT)
            {
                sql = @"select *, 
								case when sy10_fld < 10 then
								'Customer Field ' + convert(varchar,sy10_fld + 1)
								else 
									case when sy10_fld < 20 then
										'Site Field ' + convert(varchar,sy10_fld - 9)
									else
										'Service Field ' + convert(varchar,sy10_fld - 19)
									end
								end
								+ ': ' + sy10_desc as Description

								from sy10
								where sy10_fld < 30 and sy10_fldt>0 
								order by sy10_fld";
            }
            else
            {
                sql = @"select *, 
								'Customer Field ' + convert(varchar,sy10_fld + 1)+': ' + sy10_desc as Description 
								from sy10 
								where sy10_fld < 10 and sy10_fldt>0";
            }

            // The view's table name "SY10" is passed alongside the query.
            DataView tbl = _m_dbCompany.GetDataView(sql, "SY10");

            cmbFieldNum.DataSource = tbl;
            cmbFieldNum.DisplayMember = "Description";
            cmbFieldNum.ValueMember = "SY10_FLD";
        }

        /// <summary>
        /// Fills a drop list with active CD99 entries whose CD99_CODE equals the selected field
        /// number, sorted by description. SaveVars and Load use the description text, not the code.
        /// </summary>
        private void SetupFieldValueComboBox(TxInterface.ComboBox txcombo)
        {
            DataView tbl = _m_dbCompany.GetDataView("SELECT CD99_DESC, CD99_CODE FROM CD99 WHERE CD99_ACTIVE=1" +
                                                  " AND CD99_CODE = " + cmbFieldNum.SelectedValue +
                                                  " ORDER BY CD99_DESC", "cd99");

            txcombo.DataSource = tbl;
            txcombo.ValueMember = "CD99_CODE";
            txcombo.DisplayMember = "CD99_DESC";
        }

        /// <summary>
        /// Loads the same CD99 rows as the drop lists, plus an INCLUDE bit column that starts
        /// false. The view's table name "cd99" is what the grid style's mapping name "CD99" is
        /// meant to match. The value and tick columns are sized 80% and 20%.
        /// </summary>
        private void SetupGrid()
        {
            DataView dvr = _m_dbCompany.GetDataView("SELECT CD99_DESC, CD99_CODE, cast(0 as bit) as INCLUDE FROM CD99 WHERE CD99_ACTIVE=1" +
                                                  " AND CD99_CODE = " + cmbFieldNum.SelectedValue +
                                                  " ORDER BY CD99_DESC", "cd99");

            dgCustomTable.DataSource = dvr;

            dgCustomTable.PercentageSizeColumns(new int[] { 80, 20 });

            dgCustomTable.Refresh();
        }

        /// <summary>
        /// Ticks each row whose description occurs anywhere within the InCondition string.
        /// AcceptChanges then makes those ticks the table's unchanged state.
        /// </summary>
        private void SelectGridValues()
        {
            foreach (DataRowView row in (DataView)dgCustomTable.DataSource)
            {
                if (InCondition.Contains(row["CD99_DESC"].ToString()))
                {
                    row["INCLUDE"] = 1;
                }
            }
            ((DataView)dgCustomTable.DataSource).Table.AcceptChanges();
            dgCustomTable.Refresh();
        }
        /// <summary>
        /// Paints the current grid row in the same yellow as the selection colour and every other
        /// row white.
        /// </summary>
        private void ColourRow(object sender, CellFormatEventArgs e)
        {
            if (e.Row == dgCustomTable.CurrentRowIndex)
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            else
                e.BackBrush = new SolidBrush(Color.White);
        }

        #endregion

        /// <summary>
        /// Reads the selected field's SY10_FLDT and prepares both value editors for it: 2 numeric,
        /// 3 currency, 5 list, 4 and all other types plain text. ShowValue1 and ShowBetweenControls
        /// then pick what is visible. Events that arrive before Load finishes binding are ignored.
        /// </summary>
        private void cmbFieldNum_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!_m_bDoneCombDataBinging)
            {
                return;
            }

            int fldt = (int)((DataView)cmbFieldNum.DataSource)[cmbFieldNum.SelectedIndex]["SY10_FLDT"];

            switch (fldt)
            {
                case 2:
                { // IntVa
                    SetupNumericMaskedTextBox(txtFieldValue);
                    SetupNumericMaskedTextBox(txtFieldValue2);
                }
                    break;
                case 3:
                { // MoneyVal
                    SetupCurrencyMaskedTextBox(txtFieldValue);
                    SetupCurrencyMaskedTextBox(txtFieldValue2);
                }
                    break;
                // For list fields, both combos and the grid are refilled for the new field, so
                // changing fields drops earlier selections.
                case 5: //DLL
                    SetupFieldValueComboBox(cmbFieldValue);
                    SetupFieldValueComboBox(cmbFieldValue2);
                    SetupGrid();
                    break;
                // Date fields use the text boxes only for a typed IN list, so they are reset to
                // plain text.
                case 4: // DateVal
                    SetupTextBox(txtFieldValue);
                    SetupTextBox(txtFieldValue2);
                    break;
                case 1: // BitVal
                default:
                { // 0 CharVal
                    SetupTextBox(txtFieldValue);
                    SetupTextBox(txtFieldValue2);
                }
                    break;
            }
            ShowValue1();
            ShowBetweenControls();
        }
        private void cmbEqualTo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ShowValue1();
            ShowBetweenControls();
        }

        /// <summary>
        /// A second editor shows only when Between is chosen and its first editor is visible. That
        /// makes this depend on ShowValue1 having run first. The AND label follows Between alone.
        /// </summary>
        private void ShowBetweenControls()
        {
            bool isBetween = cmbEqualTo.Text.Equals("Between");
            txtFieldValue2.Visible = isBetween && txtFieldValue.Visible;
            cmbFieldValue2.Visible = isBetween && cmbFieldValue.Visible;
            dtFieldValue2.Visible = isBetween && dtFieldValue.Visible;
            lblAnd.Visible = isBetween;
        }

        /// <summary>
        /// Chooses the editor from the field type and the comparison. With IN ("I"), numeric and
        /// currency fields drop their mask so a comma list can be typed, date fields switch to the
        /// text box, and list fields switch to the checklist grid. Empty hides every editor.
        /// Example: type 5 with "=" shows cmbFieldValue, and with IN shows dgCustomTable and
        /// chkInclude.
        /// </summary>
        private void ShowValue1()
        {
            bool bIsEmpty = cmbEqualTo.Text.Equals("Empty");
            int fldt = (int)((DataView)cmbFieldNum.DataSource)[cmbFieldNum.SelectedIndex]["SY10_FLDT"];
            bool bIsDate = false;
            bool bIsCombo = false;
            bool bIsText = false;
            bool bIsGrid = false;

            switch (fldt)
            {
                case 2:
                { // IntVa
                    bIsText = true;
                    if (cmbEqualTo.SelectedValue.ToString() == "I")
                    {
                        SetupTextBox(txtFieldValue);
                    }
                    else
                    {
                        SetupNumericMaskedTextBox(txtFieldValue);
                    }
                }
                    break;
                case 3:
                { // MoneyVal
                    bIsText = true;
                    if (cmbEqualTo.SelectedValue.ToString() == "I")
                    {
                        SetupTextBox(txtFieldValue);
                    }
                    else
                    {
                        SetupCurrencyMaskedTextBox(txtFieldValue);
                    }
                }
                    break;
                case 4: // DateVal
                    if (cmbEqualTo.SelectedValue.ToString() == "I")
                        bIsText = true;
                    else
                        bIsDate = true;
                    break;
                case 5: // DLL
                    if (cmbEqualTo.SelectedValue.ToString() == "I")
                        bIsGrid = true;
                    else
                        bIsCombo = true;
                    break;
                default:
                { // 0 CharVal
                    bIsText = true;
                }
                    break;
            }

            // SaveVars, Load and Accept all branch on these Visible flags, so they must match the
            // chosen field and comparison.
            txtFieldValue.Visible = bIsText && !bIsEmpty;
            cmbFieldValue.Visible = bIsCombo && !bIsEmpty;
            dtFieldValue.Visible = bIsDate && !bIsEmpty;
            dgCustomTable.Visible = bIsGrid && !bIsEmpty;
            chkInclude.Visible = bIsGrid && !bIsEmpty;
        }

        private void cmbFieldValue_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }
  
        /// <summary>
        /// SaveVars runs on every close, Cancel included. DialogResult is what tells an accepted
        /// result from a cancelled one.
        /// </summary>
        private void frmCustomFieldFilter_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveVars();
        }

        /// <summary>
        /// Checks only the first visible editor group and returns early, leaving the dialog open,
        /// on the first failure. For a Between range on a numeric or currency box, the second value
        /// must be strictly greater. Other text is compared with string.Compare, which allows equal
        /// values. Example: 5 and 5 as numbers are rejected, while "abc" and "abc" as text pass.
        /// </summary>
        private void btnAccept_Click(object sender, System.EventArgs e)
        {
            if (txtFieldValue.Visible)
            {
                if (txtFieldValue.Text.Length == 0)
                {
                    TxMessageDialog.Show("Value cannot be blank","Custom Field Filter");
                    txtFieldValue.Focus();
                    return;
                }
                if (txtFieldValue2.Visible)
                {
                    if (txtFieldValue2.Text.Length == 0)
                    {
                        TxMessageDialog.Show("Value cannot be blank","Custom Field Filter");
                        txtFieldValue2.Focus();
                        return;
                    }
                    bool bValueBad = false;
                    if (txtFieldValue.Masked == TxInterface.Mask.Currency ||
                        txtFieldValue.Masked == TxInterface.Mask.Numeric)
                    {
                        // The parse relies on the mask leaving only a plain number in
                        // UnMaskedText.
                        decimal decFilterValue = decimal.Parse(txtFieldValue.UnMaskedText);
                        decimal decFilterValue2 = decimal.Parse(txtFieldValue2.UnMaskedText);
                        if (decFilterValue >= decFilterValue2)
                        {
                            bValueBad = true;
                        }
                    }
                    else
                    {
                        if (string.Compare(txtFieldValue.UnMaskedText, txtFieldValue2.UnMaskedText) > 0)
                        {
                            bValueBad = true;
                        }
                    }
                    if (bValueBad)
                    {
                        TxMessageDialog.Show("Second value must be greater than first value.", "Custom Field Filter");
                        txtFieldValue2.Focus();
                        return;
                    }
                }
                // A typed IN list is tried by running an UPDATE that sets a column to itself,
                // filtered on the chosen field's column. Single quotes are removed and each comma
                // becomes ',', so a,b becomes 'a','b'. Field numbers below 10 use CM03, below 20
                // CM04, and the rest CM05, with the column number counted from 1 within its group.
                // Example: field 12 uses CM04_FLD3. Date fields wrap the column in
                // CONVERT(DATETIME, ...).
                if (cmbEqualTo.SelectedValue.ToString() == "I")
                {
                    int nField = (int)((DataView)cmbFieldNum.DataSource)[cmbFieldNum.SelectedIndex]["SY10_FLD"];
                    int fldt = (int)((DataView)cmbFieldNum.DataSource)[cmbFieldNum.SelectedIndex]["SY10_FLDT"];
                    string cmd = "";
                    string strSql = "";
                    try
                    {
                        if (nField < 10)
                        {
                            strSql = "'" + txtFieldValue.Text.Replace("'","").Replace(",","','") + "'";
                            if (fldt == 4)
                            {
                                cmd = "UPDATE CM03 SET CM03_COD = CM03_COD WHERE CONVERT(DATETIME, CM03_FLD" + (nField + 1).ToString() + ") IN (" + strSql + ")";
                            }
                            else
                            {
                                cmd = "UPDATE CM03 SET CM03_COD = CM03_COD WHERE CM03_FLD" + (nField + 1).ToString() + " IN (" + strSql + ")";
                            }
                            _m_dbCompany.ExecuteSqlNonQuery(cmd);
                        }
                        else if (nField < 20)
                        {
                            strSql = "'" + txtFieldValue.Text.Replace("'", "").Replace(",", "','") + "'";
                            if (fldt == 4)
                            {
                                cmd = "UPDATE CM04 SET CM04_COD = CM04_COD WHERE CONVERT(DATETIME, CM04_FLD" + (nField - 10 + 1).ToString() + ") IN (" + strSql + ")";
                            }
                            else
                            {
                                cmd = "UPDATE CM04 SET CM04_COD = CM04_COD WHERE CM04_FLD" + (nField - 10 + 1).ToString() + " IN (" + strSql + ")";
                            }
                            _m_dbCompany.ExecuteSqlNonQuery(cmd);
                        }
                        else
                        {
                            strSql = "'" + txtFieldValue.Text.Replace("'", "").Replace(",", "','") + "'";
                            if (fldt == 4)
                            {
                                cmd = "UPDATE CM05 SET CM05_W_O = CM05_W_O WHERE CONVERT(DATETIME, CM05_FLD" + (nField - 20 + 1).ToString() + ") IN (" + strSql + ")";
                            }
                            else
                            {
                                cmd = "UPDATE CM05 SET CM05_W_O = CM05_W_O WHERE CM05_FLD" + (nField - 20 + 1).ToString() + " IN (" + strSql + ")";
                            }
                            _m_dbCompany.ExecuteSqlNonQuery(cmd);
                        }
                    }
                    catch
                    {
                        TxMessageDialog.Show("Incorrect IN condition.", "Custom Field Filter");
                        txtFieldValue.Focus();
                        return;

                    }
                }
            }
            else if (cmbFieldValue.Visible)
            {
                // For a Between range on a drop list, list positions are compared. Because the
                // list is sorted by description, the second value must come later alphabetically.
                if (cmbFieldValue2.Visible &&
                    (cmbFieldValue.SelectedIndex >= cmbFieldValue2.SelectedIndex))
                {
                    TxMessageDialog.Show("Second value must be greater than first value.", "Custom Field Filter");
                    cmbFieldValue2.Focus();
                    return;
                }
            }
            else if (dtFieldValue.Visible)
            {
                // For a Between range on dates, the second date must be strictly later.
                if (dtFieldValue2.Visible &&
                    (dtFieldValue.Value >= dtFieldValue2.Value))
                {
                    TxMessageDialog.Show("Second date must be after first date.", "Custom Field Filter");
                    dtFieldValue2.Focus();
                    return;
                }
            }
            else if (dgCustomTable.Visible)
            {
                // Counts the ticked rows. If none are ticked, the Accept is refused.
                object includedCount = ((DataView)dgCustomTable.DataSource).Table.Compute("count(CD99_CODE)", "INCLUDE = true");
                if (includedCount == null || includedCount == DBNull.Value || (int)includedCount == 0)
                {
                    TxMessageDialog.Show("At least one value must be selected.", "Custom Field Filter");
                    return;
                }
 
            }
            // Close raises Closing, which runs SaveVars. A form that is not shown modally is also
            // disposed.
            DialogResult = DialogResult.OK;
            Close();
            if (!Modal)
            {
                Dispose(true);
            }
        }

        /// <summary>
        /// The designer gives btnCancel a DialogResult of Cancel, so closing here reports Cancel
        /// while SaveVars still runs.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
            if (!Modal)
            {
                Dispose(true);
            }
        }

        /// <summary>
        /// Acts as a select-all: every row's INCLUDE is set to the checkbox state. AcceptChanges
        /// then makes that the table's unchanged state.
        /// </summary>
        private void chkInclude_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataRowView row in (DataView)dgCustomTable.DataSource)
            {
                row["INCLUDE"] = chkInclude.Checked;
            }
            ((DataView)dgCustomTable.DataSource).Table.AcceptChanges();
            dgCustomTable.Refresh();
        }
        #endregion
		}
	}
