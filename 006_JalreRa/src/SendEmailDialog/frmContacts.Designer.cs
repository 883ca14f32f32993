using System.Windows.Forms;
using TxInterface;
namespace JalreRa.SendEmailDialog
{
	partial class frmContacts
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.dgContacts = new TxInterface.TxDataGrid();
            this.tscContacts = new TxInterface.TableStylesCollection();
            this.colInclude = new TxInterface.BoolColumn();
            this.colName = new TxInterface.TextBoxColumn();
            this.colEmail = new TxInterface.TextBoxColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.chkIncludeAll = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgContacts)).BeginInit();
            this.SuspendLayout();
            // 
            // dgContacts
            // 
            this.dgContacts.AllowColumnMoving = false;
            this.dgContacts.AllowColumnResizing = true;
            this.dgContacts.AllowMouseWheelScroll = true;
            this.dgContacts.AllowRowDelete = false;
            this.dgContacts.AllowRowMoving = false;
            this.dgContacts.AllowRowResizing = false;
            this.dgContacts.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(230)))));
            this.dgContacts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgContacts.CannotMoveRowsBefore = -1;
            this.dgContacts.CaptionVisible = false;
            this.dgContacts.CatchCmdKeys = false;
            this.dgContacts.DataMember = "";
            this.dgContacts.FlatMode = true;
            this.dgContacts.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgContacts.HScrollPosition = 0;
            this.dgContacts.IgnoreMiddleClick = false;
            this.dgContacts.IntelligentContextMenu = null;
            this.dgContacts.KeyboardComboBox = false;
            this.dgContacts.Location = new System.Drawing.Point(12, 12);
            this.dgContacts.Name = "dgContacts";
            this.dgContacts.OnlyDoubleClickOnCell = false;
            this.dgContacts.OnlySelectEntireRow = true;
            this.dgContacts.OnlySelectOneRow = true;
            this.dgContacts.OnlySingleClickOnCell = true;
            this.dgContacts.RequireMouseDownBeforeMouseUp = false;
            this.dgContacts.RightMouseSelects = false;
            this.dgContacts.SelectEntireRowOnCellClick = false;
            this.dgContacts.Size = new System.Drawing.Size(340, 245);
            this.dgContacts.TabIndex = 1;
            this.dgContacts.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscContacts});
            this.dgContacts.VScrollPosition = 0;
            // 
            // tscContacts
            // 
            this.tscContacts.DataGrid = this.dgContacts;
            this.tscContacts.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colInclude,
            this.colName,
            this.colEmail});
            this.tscContacts.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscContacts.HeaderForeColor = System.Drawing.Color.White;
            this.tscContacts.RowHeadersVisible = false;
            this.tscContacts.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscContacts.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colInclude
            // 
            this.colInclude.CellFormatHandler = null;
            this.colInclude.ColumnNumber = 0;
            this.colInclude.PaintRed = false;
            this.colInclude.SingleClickCheckBoxChange = true;
            this.colInclude.Width = 75;
            // 
            // colName
            // 
            this.colName.CellFormatHandler = null;
            this.colName.ColumnNumber = 0;
            this.colName.Format = "";
            this.colName.FormatInfo = null;
            this.colName.HeaderText = "Name";
            this.colName.IsPhoneNumber = false;
            this.colName.MakeCellsUnEditable = true;
            this.colName.MaxLength = 32767;
            this.colName.NullText = "";
            this.colName.ReadOnly = true;
            this.colName.Width = 75;
            // 
            // colEmail
            // 
            this.colEmail.CellFormatHandler = null;
            this.colEmail.ColumnNumber = 0;
            this.colEmail.Format = "";
            this.colEmail.FormatInfo = null;
            this.colEmail.HeaderText = "Email";
            this.colEmail.IsPhoneNumber = false;
            this.colEmail.MakeCellsUnEditable = true;
            this.colEmail.MaxLength = 32767;
            this.colEmail.NullText = "";
            this.colEmail.ReadOnly = true;
            this.colEmail.Width = 75;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Location = new System.Drawing.Point(152, 277);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(60, 24);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // chkIncludeAll
            // 
            this.chkIncludeAll.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkIncludeAll.Location = new System.Drawing.Point(35, 14);
            this.chkIncludeAll.Name = "chkIncludeAll";
            this.chkIncludeAll.Size = new System.Drawing.Size(13, 13);
            this.chkIncludeAll.TabIndex = 22;
            this.chkIncludeAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludeAll.CheckedChanged += new System.EventHandler(this.chkIncludeAll_CheckedChanged);
            // 
            // frmContacts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(230)))));
            this.ClientSize = new System.Drawing.Size(364, 313);
            this.Controls.Add(this.chkIncludeAll);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dgContacts);
            this.DisplayAsDialog = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmContacts";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Customer Contacts";
            this.Load += new System.EventHandler(this.frmContacts_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgContacts)).EndInit();
            this.ResumeLayout(false);
        }

		#endregion

        private CheckBox chkIncludeAll;
        private TxDataGrid dgContacts;
        private Button btnOK;
        private TableStylesCollection tscContacts;
        private BoolColumn colInclude;
        private TextBoxColumn colName;
        private TextBoxColumn colEmail;
    }
}
