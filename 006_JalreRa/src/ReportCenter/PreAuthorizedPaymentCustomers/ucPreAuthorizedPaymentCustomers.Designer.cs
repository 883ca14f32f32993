using System.Windows.Forms;

namespace JalreRa.ReportCenter.PreAuthorizedPaymentCustomers
{
    partial class ucPreAuthorizedPaymentCustomers
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.chkInactive = new System.Windows.Forms.CheckBox();
            this.dgPP = new TxInterface.TxDataGrid();
            this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
            this.col_account = new TxInterface.TextBoxColumn();
            this.col_name = new TxInterface.TextBoxColumn();
            this.col_bankName = new TxInterface.TextBoxColumn();
            this.col_accountNumber = new TxInterface.TextBoxColumn();
            this.col_routingNumber = new TxInterface.TextBoxColumn();
            this.col_accountType = new TxInterface.TextBoxColumn();
            this.col_chargeType = new TxInterface.TextBoxColumn();
            this.col_active = new TxInterface.CheckmarkColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgPP)).BeginInit();
            this.SuspendLayout();
            // 
            // chkInactive
            // 
            this.chkInactive.AutoSize = true;
            this.chkInactive.Location = new System.Drawing.Point(19, 22);
            this.chkInactive.Name = "chkInactive";
            this.chkInactive.Size = new System.Drawing.Size(103, 17);
            this.chkInactive.TabIndex = 0;
            this.chkInactive.Text = "Include Inactive";
            this.chkInactive.UseVisualStyleBackColor = true;
            this.chkInactive.CheckedChanged += new System.EventHandler(this.chkInactive_CheckedChanged);
            // 
            // dgPP
            // 
            this.dgPP.AllowColumnMoving = false;
            this.dgPP.AllowColumnResizing = false;
            this.dgPP.AllowMouseWheelScroll = true;
            this.dgPP.AllowRowDelete = false;
            this.dgPP.AllowRowMoving = false;
            this.dgPP.AllowRowResizing = false;
            this.dgPP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.dgPP.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgPP.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgPP.CannotMoveRowsBefore = -1;
            this.dgPP.CaptionVisible = false;
            this.dgPP.CatchCmdKeys = false;
            this.dgPP.DataMember = "";
            this.dgPP.FlatMode = true;
            this.dgPP.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgPP.HScrollPosition = 0;
            this.dgPP.IgnoreMiddleClick = false;
            this.dgPP.IntelligentContextMenu = null;
            this.dgPP.KeyboardComboBox = false;
            this.dgPP.Location = new System.Drawing.Point(19, 45);
            this.dgPP.Name = "dgPP";
            this.dgPP.OnlyDoubleClickOnCell = true;
            this.dgPP.OnlySelectEntireRow = false;
            this.dgPP.OnlySelectOneRow = false;
            this.dgPP.OnlySingleClickOnCell = false;
            this.dgPP.RequireMouseDownBeforeMouseUp = false;
            this.dgPP.RightMouseSelects = false;
            this.dgPP.SelectEntireRowOnCellClick = false;
            this.dgPP.Size = new System.Drawing.Size(585, 459);
            this.dgPP.TabIndex = 1;
            this.dgPP.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection1});
            this.dgPP.VScrollPosition = 0;
            // 
            // tableStylesCollection1
            // 
            this.tableStylesCollection1.DataGrid = this.dgPP;
            this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_account,
            this.col_name,
            this.col_bankName,
            this.col_accountNumber,
            this.col_routingNumber,
            this.col_accountType,
            this.col_chargeType,
            this.col_active});
            this.tableStylesCollection1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection1.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection1.MappingName = "CC02";
            this.tableStylesCollection1.ReadOnly = true;
            this.tableStylesCollection1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_account
            // 
            this.col_account.CellFormatHandler = null;
            this.col_account.ColumnNumber = 0;
            this.col_account.Format = "";
            this.col_account.FormatInfo = null;
            this.col_account.HeaderText = "Account";
            this.col_account.IsPhoneNumber = false;
            this.col_account.MakeCellsUnEditable = false;
            this.col_account.MappingName = "account";
            this.col_account.MaxLength = 32767;
            this.col_account.NullText = "";
            this.col_account.Width = 75;
            // 
            // col_name
            // 
            this.col_name.CellFormatHandler = null;
            this.col_name.ColumnNumber = 0;
            this.col_name.Format = "";
            this.col_name.FormatInfo = null;
            this.col_name.HeaderText = "Name";
            this.col_name.IsPhoneNumber = false;
            this.col_name.MakeCellsUnEditable = false;
            this.col_name.MappingName = "name";
            this.col_name.MaxLength = 32767;
            this.col_name.NullText = "";
            this.col_name.Width = 75;
            // 
            // col_bankName
            // 
            this.col_bankName.CellFormatHandler = null;
            this.col_bankName.ColumnNumber = 0;
            this.col_bankName.Format = "";
            this.col_bankName.FormatInfo = null;
            this.col_bankName.HeaderText = "Bank";
            this.col_bankName.IsPhoneNumber = false;
            this.col_bankName.MakeCellsUnEditable = false;
            this.col_bankName.MappingName = "bankName";
            this.col_bankName.MaxLength = 32767;
            this.col_bankName.NullText = "";
            this.col_bankName.Width = 75;
            // 
            // col_accountNumber
            // 
            this.col_accountNumber.CellFormatHandler = null;
            this.col_accountNumber.ColumnNumber = 0;
            this.col_accountNumber.Format = "";
            this.col_accountNumber.FormatInfo = null;
            this.col_accountNumber.HeaderText = "Account Number";
            this.col_accountNumber.IsPhoneNumber = false;
            this.col_accountNumber.MakeCellsUnEditable = false;
            this.col_accountNumber.MappingName = "accountNumber";
            this.col_accountNumber.MaxLength = 32767;
            this.col_accountNumber.NullText = "";
            this.col_accountNumber.Width = 75;
            // 
            // col_routingNumber
            // 
            this.col_routingNumber.CellFormatHandler = null;
            this.col_routingNumber.ColumnNumber = 0;
            this.col_routingNumber.Format = "";
            this.col_routingNumber.FormatInfo = null;
            this.col_routingNumber.HeaderText = "Routing Number";
            this.col_routingNumber.IsPhoneNumber = false;
            this.col_routingNumber.MakeCellsUnEditable = false;
            this.col_routingNumber.MappingName = "routingNumber";
            this.col_routingNumber.MaxLength = 32767;
            this.col_routingNumber.NullText = "";
            this.col_routingNumber.Width = 75;
            // 
            // col_accountType
            // 
            this.col_accountType.CellFormatHandler = null;
            this.col_accountType.ColumnNumber = 0;
            this.col_accountType.Format = "";
            this.col_accountType.FormatInfo = null;
            this.col_accountType.HeaderText = "Account Type";
            this.col_accountType.IsPhoneNumber = false;
            this.col_accountType.MakeCellsUnEditable = false;
            this.col_accountType.MappingName = "accountType";
            this.col_accountType.MaxLength = 32767;
            this.col_accountType.NullText = "";
            this.col_accountType.Width = 75;
            // 
            // col_chargeType
            // 
            this.col_chargeType.CellFormatHandler = null;
            this.col_chargeType.ColumnNumber = 0;
            this.col_chargeType.Format = "";
            this.col_chargeType.FormatInfo = null;
            this.col_chargeType.HeaderText = "Charge Type";
            this.col_chargeType.IsPhoneNumber = false;
            this.col_chargeType.MakeCellsUnEditable = false;
            this.col_chargeType.MappingName = "chargeType";
            this.col_chargeType.MaxLength = 32767;
            this.col_chargeType.NullText = "";
            this.col_chargeType.Width = 75;
            // 
            // col_active
            // 
            this.col_active.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.col_active.CellFormatHandler = null;
            this.col_active.ColumnNumber = 0;
            this.col_active.Format = "";
            this.col_active.FormatInfo = null;
            this.col_active.HeaderText = "Active";
            this.col_active.IsPhoneNumber = false;
            this.col_active.MakeCellsUnEditable = false;
            this.col_active.MappingName = "cc02_active";
            this.col_active.MaxLength = 32767;
            this.col_active.NullText = "";
            this.col_active.Width = 75;
            // 
            // ucPreAuthorizedPaymentCustomers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgPP);
            this.Controls.Add(this.chkInactive);
            this.Name = "ucPreAuthorizedPaymentCustomers";
            ((System.ComponentModel.ISupportInitialize)(this.dgPP)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TxInterface.TableStylesCollection tableStylesCollection1;
        private TxInterface.TextBoxColumn col_account;
        private TxInterface.TextBoxColumn col_name;
        private TxInterface.TextBoxColumn col_bankName;
        private TxInterface.TextBoxColumn col_accountNumber;
        private TxInterface.TextBoxColumn col_routingNumber;
        private TxInterface.TextBoxColumn col_accountType;
        private TxInterface.TextBoxColumn col_chargeType;
        private TxInterface.CheckmarkColumn col_active;
        public TxInterface.TxDataGrid dgPP;
        public CheckBox chkInactive;
    }
}
