/*
 * A panel where the user picks a customer number range, a grouping, an email text and a set of
 * document types. RC_NotificationSettings reads these controls directly through their public
 * fields. The constructor makes the control fill its parent panel and lays a select-all checkbox
 * over the first column header of the grid. Load then fills the grid from EMAILNOTIFICATION with
 * every row ticked, which matches the checkbox's initial ticked state.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;

namespace JalreRa.ReportCenter.NotificationSettings
{
    public class ucNotificationSettings : Common.ucBase
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Header checkbox that sets the tick on every document-type row at once. It is created
        /// here rather than in the designer.
        /// </summary>
        private readonly CheckBox _cbCodeAll = new CheckBox();
        public TxInterface.TxNumericUpDown udLastCustomer;
        public TxInterface.TxNumericUpDown udFirstCustomer;
        private Label label4;
        private Label label3;
        private GroupBox groupBox1;
        public TxInterface.TxDataGridView dgvDocTypes;
        public RadioButton radDocumentType;
        public RadioButton radCustomer;
        private Label lblEmail;
        public TxInterface.TxMaskedTextBox txtEmail;
        private DataGridViewCheckBoxColumn colEnabled;
        private DataGridViewTextBoxColumn colDocumentType;
        private DataGridViewTextBoxColumn colID;

        public ucNotificationSettings(Panel parent)
        {
            InitializeComponent();
            components = null;

            Parent = parent;
            SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
            
            // Column index 0 with row index -1 gives the header cell of the tick column. The 13x13
            // box is placed 3 pixels in from that cell's top-left corner.
            Rectangle rect = dgvDocTypes.GetCellDisplayRectangle(0, -1, true);
            _cbCodeAll.Size = new Size(13, 13);
            _cbCodeAll.Location = new Point(rect.X + 3, rect.Y + 3);
            // Checked is set before the handler is attached, so construction does not run a
            // select-all pass over a grid that is still empty.
            _cbCodeAll.Checked = true;
            _cbCodeAll.CheckedChanged += new EventHandler(CbCodeAll_CheckedChanged);
            dgvDocTypes.Controls.Add(_cbCodeAll);
        }

        private void CbCodeAll_CheckedChanged(object sender, EventArgs e)
        {
            // Any in-progress cell edit and the current binding edit are committed first. This
            // keeps a pending edit from being written back over the values set in the loop.
            dgvDocTypes.EndEdit(DataGridViewDataErrorContexts.Commit);
            dgvDocTypes.BindingContext[dgvDocTypes.DataSource].EndCurrentEdit();
            foreach (DataGridViewRow row in dgvDocTypes.Rows)
            {
                // Cells[0] is the tick column, bound to "selected", so the change flows into the
                // DataView that BuildPrintReport reads.
                row.Cells[0].Value = _cbCodeAll.Checked;
            }
        }

        private void ucNotificationSettings_Load(object sender, EventArgs e)
        {
            // CAST(1 as bit) gives the bound checkbox column a boolean that starts true for every
            // document type.
            string sql1 = @"select EMAILNOTIFICATION_ID,EMAILNOTIFICATION_DOCUMENTTYPE,CAST(1 as bit) as selected from EMAILNOTIFICATION
                                order by EMAILNOTIFICATION_DOCUMENTTYPE asc";

            dgvDocTypes.DataSource = _m_dbCompany.GetDataView(sql1, "DocumentTypes");
        }


        #region Designer Stuff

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
        /// The first-customer box allows values up to Int32.MaxValue, but the last-customer box
        /// stops at 9999999. Any first value above that fails the range check in
        /// RC_NotificationSettings.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.udLastCustomer = new TxInterface.TxNumericUpDown();
            this.udFirstCustomer = new TxInterface.TxNumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dgvDocTypes = new TxInterface.TxDataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radDocumentType = new System.Windows.Forms.RadioButton();
            this.radCustomer = new System.Windows.Forms.RadioButton();
            this.txtEmail = new TxInterface.TxMaskedTextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.colEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDocumentType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.udLastCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udFirstCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocTypes)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // udLastCustomer
            // 
            this.udLastCustomer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udLastCustomer.Location = new System.Drawing.Point(94, 32);
            this.udLastCustomer.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.udLastCustomer.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udLastCustomer.Name = "udLastCustomer";
            this.udLastCustomer.SelectAllOnFocus = true;
            this.udLastCustomer.Size = new System.Drawing.Size(120, 21);
            this.udLastCustomer.TabIndex = 2;
            this.udLastCustomer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udLastCustomer.Value = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            // 
            // udFirstCustomer
            // 
            this.udFirstCustomer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udFirstCustomer.Location = new System.Drawing.Point(94, 6);
            this.udFirstCustomer.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.udFirstCustomer.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udFirstCustomer.Name = "udFirstCustomer";
            this.udFirstCustomer.SelectAllOnFocus = true;
            this.udFirstCustomer.Size = new System.Drawing.Size(120, 21);
            this.udFirstCustomer.TabIndex = 1;
            this.udFirstCustomer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udFirstCustomer.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 23);
            this.label4.TabIndex = 10;
            this.label4.Text = "Last Customer:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 23);
            this.label3.TabIndex = 8;
            this.label3.Text = "First Customer:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgvDocTypes
            // 
            this.dgvDocTypes.AllowUserToDeleteRows = false;
            this.dgvDocTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDocTypes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgvDocTypes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvDocTypes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDocTypes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colEnabled,
            this.colDocumentType,
            this.colID});
            this.dgvDocTypes.Location = new System.Drawing.Point(6, 142);
            this.dgvDocTypes.Name = "dgvDocTypes";
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvDocTypes.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDocTypes.RowHeadersWidth = 25;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvDocTypes.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDocTypes.RowTemplate.Height = 18;
            this.dgvDocTypes.Size = new System.Drawing.Size(208, 189);
            this.dgvDocTypes.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radDocumentType);
            this.groupBox1.Controls.Add(this.radCustomer);
            this.groupBox1.Location = new System.Drawing.Point(6, 85);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(208, 51);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Group By";
            // 
            // radDocumentType
            // 
            this.radDocumentType.AutoSize = true;
            this.radDocumentType.Location = new System.Drawing.Point(97, 20);
            this.radDocumentType.Name = "radDocumentType";
            this.radDocumentType.Size = new System.Drawing.Size(97, 17);
            this.radDocumentType.TabIndex = 4;
            this.radDocumentType.Text = "DocumentType";
            this.radDocumentType.UseVisualStyleBackColor = true;
            // 
            // radCustomer
            // 
            this.radCustomer.AutoSize = true;
            this.radCustomer.Checked = true;
            this.radCustomer.Location = new System.Drawing.Point(9, 20);
            this.radCustomer.Name = "radCustomer";
            this.radCustomer.Size = new System.Drawing.Size(71, 17);
            this.radCustomer.TabIndex = 3;
            this.radCustomer.TabStop = true;
            this.radCustomer.Text = "Customer";
            this.radCustomer.UseVisualStyleBackColor = true;
            // 
            // txtEmail
            // 
            this.txtEmail.AllowNegetives = false;
            this.txtEmail.AllowNullValue = false;
            this.txtEmail.DefaultMeridiem = "AM";
            this.txtEmail.Location = new System.Drawing.Point(94, 58);
            this.txtEmail.Masked = TxInterface.Mask.NoMask;
            this.txtEmail.MaxDecimalPlaces = 2;
            this.txtEmail.MaxIntegerPlaces = 16;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(120, 21);
            this.txtEmail.TabIndex = 14;
            this.txtEmail.UnMaskedText = null;
            this.txtEmail.UseErrorNotification = true;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(50, 61);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(38, 13);
            this.lblEmail.TabIndex = 15;
            this.lblEmail.Text = "Email: ";
            // 
            // colEnabled
            // 
            this.colEnabled.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colEnabled.DataPropertyName = "selected";
            this.colEnabled.HeaderText = "";
            this.colEnabled.Name = "colEnabled";
            this.colEnabled.Width = 5;
            // 
            // colDocumentType
            // 
            this.colDocumentType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colDocumentType.DataPropertyName = "emailnotification_documenttype";
            this.colDocumentType.HeaderText = "Document Type";
            this.colDocumentType.Name = "colDocumentType";
            this.colDocumentType.ReadOnly = true;
            this.colDocumentType.Width = 107;
            // 
            // colID
            // 
            this.colID.DataPropertyName = "emailnoticiation_id";
            this.colID.HeaderText = "ID";
            this.colID.Name = "colID";
            this.colID.ReadOnly = true;
            this.colID.Visible = false;
            // 
            // ucNotificationSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dgvDocTypes);
            this.Controls.Add(this.udLastCustomer);
            this.Controls.Add(this.udFirstCustomer);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Name = "ucNotificationSettings";
            this.Size = new System.Drawing.Size(217, 332);
            this.Load += new System.EventHandler(this.ucNotificationSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.udLastCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udFirstCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocTypes)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
