/*
 * Provides the input panel for the prospect contract report: a prospect number box with a search
 * button, a contract drop-down and two option check boxes, all read through read-only properties.
 * A prospect is chosen in one of two ways: typing a new number and leaving the box, or picking one
 * in the search dialog. Either way sets _prospect and calls LoadProspect, which looks the prospect
 * up and then calls LoadContracts to fill the drop-down from the CP01HP table. Each failure on
 * that path calls ClearProspect, which resets _prospect to -1, empties and disables the drop-down,
 * and returns focus to the number box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Data.SqlClient;
using JalreRa.ReportCenter.Common;
using TxInterface;
using TxObjects;
using MelveZo;
using MelveZo.MessageDialogs;
using JalreRa.SearchDialog;

namespace JalreRa.ReportCenter.ProspectContract
{
    public class ucProspectContract : ucBase
    {

        /// <summary>
        /// The selected prospect ID, where -1 means none; the report builder checks this value
        /// before printing.
        /// </summary>
        private int _prospect;
        private Button btnSearchProspect;
        private Label lblProspectName;
        public TxInterface.ComboBox cmbContract;
        private Label label8;
        public TxMaskedTextBox txtProspect;
        private Label label4;
        private CheckBox chkPerSite;
        private CheckBox chkIncludeNotes;
        private System.ComponentModel.IContainer components = null;


        public int ProspectID
        {
            get { return _prospect; }
        }

        public bool OneContractPerSite
        {
        get{return chkPerSite.Checked;}
        }

        /// <summary>
        /// Read from the CP01HP_ID column, which is set as the ValueMember. Returns an empty string
        /// when no row is selected, for example after ClearProspect removes the data source.
        /// </summary>
        public string ContractID
        {
            get
            {
                if (cmbContract.SelectedValue == null)
                {
                    return "";
                }
                else
                {
                    return cmbContract.SelectedValue.ToString();
                }
            }
        }

        /// <summary>
        /// The display text of the chosen row, from the CP01HP_NUMBER column. The report builder
        /// treats an empty string as no contract chosen.
        /// </summary>
        public string ContractNumber
        {
            get
            {
                return cmbContract.Text;
            }
        }

        public bool IncludeNotes
        {
            // if the checkbox isn't checked, defaults to false
            get{return this.chkIncludeNotes.Checked;}
        }

        public ucProspectContract(Panel parent)
        {
            InitializeComponent();

            components = null;
            
            this.Parent = parent;
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);

            _prospect = -1;

            
            // These column names must match the SELECT list in LoadContracts.
            this.cmbContract.DisplayMember = "CP01HP_NUMBER";
            this.cmbContract.ValueMember = "CP01HP_ID";

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                while (components != null)
                    components.Dispose();

            }
            base.Dispose(disposing);
        }

        //Required method for Designer support - do not modify
        //the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.btnSearchProspect = new System.Windows.Forms.Button();
            this.lblProspectName = new System.Windows.Forms.Label();
            this.cmbContract = new TxInterface.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtProspect = new TxInterface.TxMaskedTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkPerSite = new System.Windows.Forms.CheckBox();
            this.chkIncludeNotes = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnSearchProspect
            // 
            this.btnSearchProspect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnSearchProspect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchProspect.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearchProspect.Location = new System.Drawing.Point(159, 10);
            this.btnSearchProspect.Name = "btnSearchProspect";
            this.btnSearchProspect.Size = new System.Drawing.Size(16, 21);
            this.btnSearchProspect.TabIndex = 1;
            this.btnSearchProspect.Text = "?";
            this.btnSearchProspect.UseVisualStyleBackColor = false;
            this.btnSearchProspect.Click += new System.EventHandler(this.btnSearchProspect_Click);
            // 
            // lblProspectName
            // 
            this.lblProspectName.ForeColor = System.Drawing.Color.Black;
            this.lblProspectName.Location = new System.Drawing.Point(183, 10);
            this.lblProspectName.Name = "lblProspectName";
            this.lblProspectName.Size = new System.Drawing.Size(348, 23);
            this.lblProspectName.TabIndex = 291;
            this.lblProspectName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbContract
            // 
            this.cmbContract.AllowDropListBoundChange = false;
            this.cmbContract.AutoDropDownWidthSizing = true;
            this.cmbContract.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbContract.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbContract.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbContract.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbContract.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbContract.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbContract.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbContract.ComboItemFormatHandler = null;
            this.cmbContract.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbContract.DisabledComboBoxBackground = System.Drawing.SystemColors.ControlText;
            this.cmbContract.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbContract.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbContract.DisabledComboBoxTextColor = System.Drawing.SystemColors.ControlDark;
            this.cmbContract.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbContract.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContract.DropDownWithSpace = true;
            this.cmbContract.EmptyDisplayMember = null;
            this.cmbContract.EmptyValue = false;
            this.cmbContract.EmptyValueMember = null;
            this.cmbContract.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbContract.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbContract.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbContract.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbContract.InactiveField = null;
            this.cmbContract.Location = new System.Drawing.Point(91, 37);
            this.cmbContract.Name = "cmbContract";
            this.cmbContract.Size = new System.Drawing.Size(200, 22);
            this.cmbContract.TabIndex = 2;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(3, 37);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(88, 23);
            this.label8.TabIndex = 289;
            this.label8.Text = "Contract:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProspect
            // 
            this.txtProspect.AllowNegetives = false;
            this.txtProspect.AllowNullValue = false;
            this.txtProspect.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProspect.DefaultMeridiem = "AM";
            this.txtProspect.Location = new System.Drawing.Point(91, 10);
            this.txtProspect.Masked = TxInterface.Mask.Integer;
            this.txtProspect.MaxDecimalPlaces = 0;
            this.txtProspect.MaxIntegerPlaces = 6;
            this.txtProspect.Name = "txtProspect";
            this.txtProspect.Size = new System.Drawing.Size(64, 21);
            this.txtProspect.TabIndex = 0;
            this.txtProspect.UnMaskedText = null;
            this.txtProspect.UseErrorNotification = true;
            this.txtProspect.Leave += new System.EventHandler(this.txtProspect_Leave);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 23);
            this.label4.TabIndex = 287;
            this.label4.Text = "Prospect:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkPerSite
            // 
            this.chkPerSite.Location = new System.Drawing.Point(91, 84);
            this.chkPerSite.Name = "chkPerSite";
            this.chkPerSite.Size = new System.Drawing.Size(142, 18);
            this.chkPerSite.TabIndex = 3;
            this.chkPerSite.Text = "One Contract per Site";
            // 
            // chkIncludeNotes
            // 
            this.chkIncludeNotes.Location = new System.Drawing.Point(91, 63);
            this.chkIncludeNotes.Name = "chkIncludeNotes";
            this.chkIncludeNotes.Size = new System.Drawing.Size(142, 18);
            this.chkIncludeNotes.TabIndex = 292;
            this.chkIncludeNotes.Text = "Print Notes";
            // 
            // ucProspectContract
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.chkIncludeNotes);
            this.Controls.Add(this.chkPerSite);
            this.Controls.Add(this.btnSearchProspect);
            this.Controls.Add(this.lblProspectName);
            this.Controls.Add(this.cmbContract);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtProspect);
            this.Controls.Add(this.label4);
            this.Name = "ucProspectContract";
            this.Size = new System.Drawing.Size(600, 312);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void btnSearchProspect_Click(object sender, System.EventArgs e)
        {
            // The search settings are passed through static members of frmSearchDlg. The
            // grandparent window is then sent a message to open the dialog, and its result is read
            // right after the call.
            frmSearchDlg.SearchString = txtProspect.Text.Trim();
            frmSearchDlg.ReturnType = SearchResult.ReturnTypes.Customer;
            frmSearchDlg.SearchType = ucSearchControl.SearchForType.ProspectOnly;
            WMessage.SendCommandMessage( (Int32)this.Parent.Parent.Handle, WMessage.WIN_WPARAM_TYPE.SEARCH_DIALOG );
            SearchResultProspect objCustomer = (SearchResultProspect)frmSearchDlg.SearchResult;

            // A null result, meaning nothing was picked, clears the whole selection, not just the
            // name.
            if ( objCustomer == null )
            {
                ClearProspect();
                return;
            }

            _prospect = objCustomer.CustomerID;

            this.txtProspect.Text = objCustomer.CustomerID.ToString();
            this.lblProspectName.Text = objCustomer.Customer.Name;

            LoadProspect();

        }

        private void txtProspect_Leave(object sender, System.EventArgs e)
        {
            // Reloads only when the typed number differs from the current one, so tabbing through
            // the box without an edit does not repeat the lookup or its messages.
            if (txtProspect.TextLength > 0 && _prospect != Convert.ToInt32(this.txtProspect.Text))
            {
                _prospect = Convert.ToInt32(this.txtProspect.Text);
                LoadProspect();
            }
        }

        private void LoadProspect()
        {

            TxPCustomer oProspect = new TxPCustomer(_prospect);

            // TxPCustomer reports a missing prospect as a Number of -1.
            if (oProspect.Number != -1)
            {
                lblProspectName.Text = "Prospect 1";
                LoadContracts();
            }
            else
            {
                TxMessageDialog.Show("Prospect not found.");
                ClearProspect();
            }
        }

        private void ClearProspect()
        {
            txtProspect.Text = "";
            lblProspectName.Text = "";
            _prospect = -1;
            cmbContract.DataSource = null;
            cmbContract.Enabled = false;
            txtProspect.Focus();
        }

        private void LoadContracts()
        {
            // Selects every contract row whose CP01HP_CUST equals the prospect; for prospect 42
            // the clause reads CP01HP_CUST = 42.
            var qInvID = "SELECT CP01HP_NUMBER, CP01HP_ID "
          + "FROM CP01HP "
          + "WHERE CP01HP_CUST = " + _prospect;

            DataView oInvoices = _m_dbCompany.GetDataView(qInvID, "CP01HP");

            // With no rows the prospect is cleared as well, so a prospect is only kept while it
            // has at least one contract to pick.
            if (oInvoices.Count == 0)
            {
                TxMessageDialog.Show("This prospect has no contracts.", "No contracts found.");
                this.ClearProspect();
                return;
            }

            this.cmbContract.DisplayMember = "CP01HP_NUMBER";
            this.cmbContract.DataSource = oInvoices;
            this.cmbContract.Enabled = true;
        }
    }
}
