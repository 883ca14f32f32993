namespace JalreRa.CustomerContacts
{
	partial class dlgViewContacts
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private TxInterface.TxDataGrid dgContacts;
		private TxInterface.TableStylesCollection tscContacts;
		private TxInterface.ComboBoxColumn colSalutation;
		private TxInterface.TextBoxColumn colFirstName;
		private TxInterface.TextBoxColumn colMiddleName;
		private TxInterface.TextBoxColumn colLastName;
		private TxInterface.TextBoxColumn colPosition;
		private TxInterface.MaskedTextBoxColumn colPhone;
		private TxInterface.MaskedTextBoxColumn colExt;
		private TxInterface.MaskedTextBoxColumn colFax;
		private TxInterface.MaskedTextBoxColumn colMobile;
		private TxInterface.MaskedTextBoxColumn colEmailAddress;
		private TxInterface.TxContextMenu txContextMenu1;
		private TxInterface.BoolColumn colShared;
		private TxInterface.BoolColumn colCopy;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			TxInterface.TxMenuItems txMenuItems1 = new TxInterface.TxMenuItems();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.dgContacts = new TxInterface.TxDataGrid();
			this.txContextMenu1 = new TxInterface.TxContextMenu();
			this.tscContacts = new TxInterface.TableStylesCollection();
			this.colSalutation = new TxInterface.ComboBoxColumn();
			this.colFirstName = new TxInterface.TextBoxColumn();
			this.colMiddleName = new TxInterface.TextBoxColumn();
			this.colLastName = new TxInterface.TextBoxColumn();
			this.colPosition = new TxInterface.TextBoxColumn();
			this.colPhone = new TxInterface.MaskedTextBoxColumn();
			this.colExt = new TxInterface.MaskedTextBoxColumn();
			this.colFax = new TxInterface.MaskedTextBoxColumn();
			this.colMobile = new TxInterface.MaskedTextBoxColumn();
			this.colEmailAddress = new TxInterface.MaskedTextBoxColumn();
			this.colShared = new TxInterface.BoolColumn();
			this.colCopy = new TxInterface.BoolColumn();
			((System.ComponentModel.ISupportInitialize)(this.dgContacts)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Location = new System.Drawing.Point(832, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(84, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "&Close";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.SystemColors.Control;
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSave.Location = new System.Drawing.Point(736, 12);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(84, 23);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "&Save";
			this.btnSave.UseVisualStyleBackColor = false;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// dgContacts
			// 
			this.dgContacts.AllowColumnMoving = false;
			this.dgContacts.AllowColumnResizing = true;
			this.dgContacts.AllowMouseWheelScroll = true;
			this.dgContacts.AllowRowDelete = false;
			this.dgContacts.AllowRowMoving = false;
			this.dgContacts.AllowRowResizing = false;
			this.dgContacts.AllowSorting = false;
			this.dgContacts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgContacts.BackgroundColor = System.Drawing.Color.FromArgb(248, 248, 243);
			this.dgContacts.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgContacts.CannotMoveRowsBefore = -1;
			this.dgContacts.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.dgContacts.CaptionVisible = false;
			this.dgContacts.CatchCmdKeys = false;
			this.dgContacts.ContextMenu = this.txContextMenu1;
			this.dgContacts.DataMember = "";
			this.dgContacts.FlatMode = true;
			this.dgContacts.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgContacts.HScrollPosition = 0;
			this.dgContacts.IgnoreMiddleClick = false;
			this.dgContacts.IntelligentContextMenu = null;
			this.dgContacts.KeyboardComboBox = true;
			this.dgContacts.Location = new System.Drawing.Point(12, 53);
			this.dgContacts.Name = "dgContacts";
			this.dgContacts.OnlyDoubleClickOnCell = true;
			this.dgContacts.OnlySelectEntireRow = false;
			this.dgContacts.OnlySelectOneRow = false;
			this.dgContacts.OnlySingleClickOnCell = false;
			this.dgContacts.RequireMouseDownBeforeMouseUp = false;
			this.dgContacts.RightMouseSelects = false;
			this.dgContacts.SelectEntireRowOnCellClick = false;
			this.dgContacts.Size = new System.Drawing.Size(904, 504);
			this.dgContacts.TabIndex = 157;
			this.dgContacts.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
			this.tscContacts});
			this.dgContacts.VScrollPosition = 0;
			this.dgContacts.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgContacts_MouseDown);
			// 
			// txContextMenu1
			// 
			this.txContextMenu1.MenuItems = txMenuItems1;
			// 
			// tscContacts
			// 
			this.tscContacts.DataGrid = this.dgContacts;
			this.tscContacts.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
			this.colSalutation,
			this.colFirstName,
			this.colMiddleName,
			this.colLastName,
			this.colPosition,
			this.colPhone,
			this.colExt,
			this.colFax,
			this.colMobile,
			this.colEmailAddress,
			this.colShared,
			this.colCopy});
			this.tscContacts.HeaderBackColor = System.Drawing.Color.FromArgb(103, 144, 117);
			this.tscContacts.HeaderForeColor = System.Drawing.Color.White;
			this.tscContacts.MappingName = "cc01";
			this.tscContacts.RowHeadersVisible = false;
			this.tscContacts.SelectionBackColor = System.Drawing.Color.FromArgb(245, 247, 179);
			this.tscContacts.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// colSalutation
			// 
			this.colSalutation.CellFormatHandler = null;
			this.colSalutation.ColumnNumber = 0;
			this.colSalutation.DataSource = null;
			this.colSalutation.DisplayMember = "CC01_SALU";
			this.colSalutation.Format = "";
			this.colSalutation.FormatInfo = null;
			this.colSalutation.HeaderText = "Title";
			this.colSalutation.InactiveField = null;
			this.colSalutation.IsPhoneNumber = false;
			this.colSalutation.MakeCellsUnEditable = false;
			this.colSalutation.MappingName = "CC01_SALU";
			this.colSalutation.MaxLength = 32767;
			this.colSalutation.NullText = "";
			this.colSalutation.ValueMember = "";
			this.colSalutation.Width = 75;
			// 
			// colFirstName
			// 
			this.colFirstName.CellFormatHandler = null;
			this.colFirstName.ColumnNumber = 0;
			this.colFirstName.Format = "";
			this.colFirstName.FormatInfo = null;
			this.colFirstName.HeaderText = "First Name";
			this.colFirstName.IsPhoneNumber = false;
			this.colFirstName.MakeCellsUnEditable = false;
			this.colFirstName.MappingName = "CC01_FNAME";
			this.colFirstName.MaxLength = 32767;
			this.colFirstName.NullText = "";
			this.colFirstName.Width = 75;
			// 
			// colMiddleName
			// 
			this.colMiddleName.CellFormatHandler = null;
			this.colMiddleName.ColumnNumber = 0;
			this.colMiddleName.Format = "";
			this.colMiddleName.FormatInfo = null;
			this.colMiddleName.HeaderText = "Middle Name";
			this.colMiddleName.IsPhoneNumber = false;
			this.colMiddleName.MakeCellsUnEditable = false;
			this.colMiddleName.MappingName = "CC01_MNAME";
			this.colMiddleName.MaxLength = 32767;
			this.colMiddleName.NullText = "";
			this.colMiddleName.Width = 75;
			// 
			// colLastName
			// 
			this.colLastName.CellFormatHandler = null;
			this.colLastName.ColumnNumber = 0;
			this.colLastName.Format = "";
			this.colLastName.FormatInfo = null;
			this.colLastName.HeaderText = "Last Name";
			this.colLastName.IsPhoneNumber = false;
			this.colLastName.MakeCellsUnEditable = false;
			this.colLastName.MappingName = "CC01_LNAME";
			this.colLastName.MaxLength = 32767;
			this.colLastName.NullText = "";
			this.colLastName.Width = 75;
			// 
			// colPosition
			// 
			this.colPosition.CellFormatHandler = null;
			this.colPosition.ColumnNumber = 0;
			this.colPosition.Format = "";
			this.colPosition.FormatInfo = null;
			this.colPosition.HeaderText = "Position";
			this.colPosition.IsPhoneNumber = false;
			this.colPosition.MakeCellsUnEditable = false;
			this.colPosition.MappingName = "CC01_TITLE";
			this.colPosition.MaxLength = 32767;
			this.colPosition.NullText = "";
			this.colPosition.Width = 75;
			// 
			// colPhone
			// 
			this.colPhone.AllowNegetives = true;
			this.colPhone.CellFormatHandler = null;
			this.colPhone.ColumnNumber = 0;
			this.colPhone.Format = "(###) ###-####";
			this.colPhone.FormatInfo = null;
			this.colPhone.HeaderText = "Phone";
			this.colPhone.IsPhoneNumber = true;
			this.colPhone.MakeCellsUnEditable = false;
			this.colPhone.MappingName = "CC01_PHON";
			this.colPhone.MaskType = TxInterface.ColumnMaskTypes.PhoneNumber;
			this.colPhone.MaxDecimalNumbers = 2;
			this.colPhone.MaxLength = 32767;
			this.colPhone.MaxWholeNumbers = 3;
			this.colPhone.NullText = "";
			this.colPhone.Width = 75;
			// 
			// colExt
			// 
			this.colExt.AllowNegetives = true;
			this.colExt.CellFormatHandler = null;
			this.colExt.ColumnNumber = 0;
			this.colExt.Format = "";
			this.colExt.FormatInfo = null;
			this.colExt.HeaderText = "Ext.";
			this.colExt.IsPhoneNumber = false;
			this.colExt.MakeCellsUnEditable = false;
			this.colExt.MappingName = "cc01_pext";
			this.colExt.MaskType = TxInterface.ColumnMaskTypes.WholeNumber;
			this.colExt.MaxDecimalNumbers = 0;
			this.colExt.MaxLength = 6;
			this.colExt.MaxWholeNumbers = 6;
			this.colExt.NullText = "";
			this.colExt.Width = 75;
			// 
			// colFax
			// 
			this.colFax.AllowNegetives = true;
			this.colFax.CellFormatHandler = null;
			this.colFax.ColumnNumber = 0;
			this.colFax.Format = "(###) ###-####";
			this.colFax.FormatInfo = null;
			this.colFax.HeaderText = "Fax";
			this.colFax.IsPhoneNumber = true;
			this.colFax.MakeCellsUnEditable = false;
			this.colFax.MappingName = "CC01_FAX";
			this.colFax.MaskType = TxInterface.ColumnMaskTypes.PhoneNumber;
			this.colFax.MaxDecimalNumbers = 2;
			this.colFax.MaxLength = 32767;
			this.colFax.MaxWholeNumbers = 3;
			this.colFax.NullText = "";
			this.colFax.Width = 75;
			// 
			// colMobile
			// 
			this.colMobile.AllowNegetives = true;
			this.colMobile.CellFormatHandler = null;
			this.colMobile.ColumnNumber = 0;
			this.colMobile.Format = "(###) ###-####";
			this.colMobile.FormatInfo = null;
			this.colMobile.HeaderText = "Mobile";
			this.colMobile.IsPhoneNumber = true;
			this.colMobile.MakeCellsUnEditable = false;
			this.colMobile.MappingName = "CC01_MOBILE";
			this.colMobile.MaskType = TxInterface.ColumnMaskTypes.PhoneNumber;
			this.colMobile.MaxDecimalNumbers = 2;
			this.colMobile.MaxLength = 32767;
			this.colMobile.MaxWholeNumbers = 3;
			this.colMobile.NullText = "";
			this.colMobile.Width = 75;
			// 
			// colEmailAddress
			// 
			this.colEmailAddress.AllowNegetives = true;
			this.colEmailAddress.CellFormatHandler = null;
			this.colEmailAddress.ColumnNumber = 0;
			this.colEmailAddress.Format = "";
			this.colEmailAddress.FormatInfo = null;
			this.colEmailAddress.HeaderText = "Email";
			this.colEmailAddress.IsPhoneNumber = false;
			this.colEmailAddress.MakeCellsUnEditable = false;
			this.colEmailAddress.MappingName = "cc01_email";
			this.colEmailAddress.MaskType = TxInterface.ColumnMaskTypes.Email;
			this.colEmailAddress.MaxDecimalNumbers = 2;
			this.colEmailAddress.MaxLength = 32767;
			this.colEmailAddress.MaxWholeNumbers = 3;
			this.colEmailAddress.NullText = "";
			this.colEmailAddress.Width = 75;
			// 
			// colShared
			// 
			this.colShared.AllowNull = false;
			this.colShared.CellFormatHandler = null;
			this.colShared.ColumnNumber = 0;
			this.colShared.HeaderText = "Share with Sites";
			this.colShared.MappingName = "CC01_SHARED";
			this.colShared.PaintRed = false;
			this.colShared.SingleClickCheckBoxChange = true;
			this.colShared.Width = 90;
			// 
			// colCopy
			// 
			this.colCopy.AllowNull = false;
			this.colCopy.CellFormatHandler = null;
			this.colCopy.ColumnNumber = 0;
			this.colCopy.HeaderText = "Site Contact";
			this.colCopy.MappingName = "CC01_COPY";
			this.colCopy.PaintRed = false;
			this.colCopy.SingleClickCheckBoxChange = true;
			this.colCopy.Width = 90;
			// 
			// dlgViewContacts
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(248, 248, 243);
			this.ClientSize = new System.Drawing.Size(928, 569);
			this.Controls.Add(this.dgContacts);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.DisplayAsDialog = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgViewContacts";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "View Contacts";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.dlgViewContacts_FormClosing);
			this.Load += new System.EventHandler(this.frmViewContacts_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgContacts)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
