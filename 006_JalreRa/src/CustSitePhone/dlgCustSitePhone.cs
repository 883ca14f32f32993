/*
 * Lets the user edit a customer's phone number and, when a site number is given, that site's phone
 * number. On load one query reads the current numbers, the display name and the required and
 * logged flags into dvPhone. The loaded values are kept as the originals for change detection.
 * Save validates the required fields and writes both UPDATE statements in one batch. It then
 * writes an event log entry for each logged field whose text changed, asking for a change reason
 * when TxLog says so. Save, Cancel and closing from the window frame share _bSaveClick and
 * _bCloseClick, so FormClosing validates and prompts only when neither button started the close.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using JalreRa.ChangeReasonDialog;
using TxInterface;
using MelveZo;
using MelveZo.MessageDialogs;
using MelveZo.TxLogging;

namespace JalreRa.CustSitePhone
{
    public class dlgCustSitePhone : MDIChildFormBase.TxUIBaseForm
    {
        /// <summary>
        /// An _iSite of -1 means customer-only mode; the one-argument constructor sets it. Load
        /// tests for -1, saveChanges tests != -1, and visibility and hasChanges test &gt; 0.
        /// </summary>
        private int _iCust = -1;
        private int _iSite = -1;
        /// <summary>
        /// Set in Load from the queried row and compared with UnMaskedText in hasChanges and
        /// saveChanges; both stay "" when the query returns no row.
        /// </summary>
        private string _strOriginalCPhone = "";
        private string _strOriginalSPhone = "";
        /// <summary>
        /// Holds at most the single row the Load query returns; later reads of row 0 are guarded by
        /// Count &gt; 0.
        /// </summary>
        private DataView dvPhone;
        private bool _bHasAccess = true;
        /// <summary>
        /// Both flags are set true by their button before Close, so FormClosing skips its own
        /// checks. They go back to false when validation fails or the user declines to cancel, so a
        /// later close from the frame is checked again.
        /// </summary>
        private bool _bCloseClick;
        private bool _bSaveClick;
        /// <summary>
        /// Passed by ref to dlgSelectChangeReason.GetChangeReason for both the customer and the
        /// site entry, so its value carries over between calls and between saves.
        /// </summary>
        string changeReason = "";

        #region Windows Form Designer generated code

        /// <summary>
        /// Customer-only mode: _iSite stays -1, so Load uses the cm03-only query and hides the site
        /// controls.
        /// </summary>
        public dlgCustSitePhone(int customerNumber)
        {
            _iCust = customerNumber;
            _iSite = -1;

            InitializeComponent();

            // Prevent Windows from disposing this control
            components = null;
        }

        /// <summary>
        /// Customer-and-site mode: Load joins cm04 for this site and shows the site controls when
        /// siteNumber is positive.
        /// </summary>
        public dlgCustSitePhone(int customerNumber, int siteNumber)
        {
            _iCust = customerNumber;
            _iSite = siteNumber;

            InitializeComponent();

            // Prevent Windows from disposing this control
            components = null;
        }

        #endregion Windows Form Designer generated code

        /// <summary>
        /// Set to null in both constructors, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Events

        #region Dialog Events

        private void dlgCustSitePhone_Load(object sender, EventArgs e)
        {
            // The site label and box are shown only for a positive site number; in customer-only
            // mode they stay hidden with empty text.
            label_214.Visible = (_iSite > 0);
            txtSitePhone_214.Visible = (_iSite > 0);

            string sSQL = "";

            // The customer query returns an empty literal for cm04_phon so both queries yield the
            // same columns. The ca01 joins attach the rows whose ca01_fnum is 110 and 214, and
            // isnull turns a missing flag row into 0.
            if (_iSite == -1)
            {
                this.Text = "Customer Phone Number";

                sSQL = "select cm03_name as namefield, cm03_phon, " +
                        "isnull(ca01cust.ca01_logged,0) as cust_log, " +
                        "isnull(ca01cust.ca01_required,0) as cust_req, " +
                        "isnull(ca01site.ca01_logged,0) as site_log, " +
                        "isnull(ca01site.ca01_required,0) as site_req, " +
                        "'' as cm04_phon " +
                        "from cm03 " +

                " left outer join ca01 ca01cust on ca01cust.ca01_fnum = 110 " +
                " left outer join ca01 ca01site on ca01site.ca01_fnum = 214 " +

                " where cm03_cust=" + _iCust.ToString();
            }
            else
            {
                this.Text = "Customer/Site Phone Numbers";

                // cm04 is left-joined but then filtered in WHERE, so a customer with no row for
                // this site yields no rows and Load takes the early return.
                sSQL = "select cm04_name as namefield, cm03_phon, " +
                        "isnull(ca01cust.ca01_logged,0) as cust_log, " +
                        "isnull(ca01cust.ca01_required,0) as cust_req, " +
                        " isnull(ca01site.ca01_logged,0) as site_log, " +
                        "isnull(ca01site.ca01_required,0) as site_req, " +
                        "cm04_phon " +
                        "from cm03 " +

                " left outer join cm04 on cm04_cust = cm03_cust and cm04_site = " + _iSite.ToString() + " " +
                " left outer join ca01 ca01cust on ca01cust.ca01_fnum = 110 " +
                " left outer join ca01 ca01site on ca01site.ca01_fnum = 214 " +

                " where cm04_cust=" + _iCust.ToString() + " and cm04_site = " + _iSite.ToString();
            }

            dvPhone = _m_dbCompany.GetDataView(sSQL, "phone");

            // Only row 0 is used; the filter on customer (and site) is expected to match one row.
            if (dvPhone.Count > 0)
            {
                txtCustPhone_110.UnMaskedText = dvPhone[0]["cm03_phon"].ToString();
                _strOriginalCPhone = dvPhone[0]["cm03_phon"].ToString();

                // Customer 42 gives "000042 : name"; with site 7 the site branch replaces it with
                // "000042-0007 : name".
                lblName.Text = _iCust.ToString().PadLeft(6, '0') + " : " + dvPhone[0]["namefield"].ToString();

                // A required field is shown by colouring its label; checkRequiredFields enforces
                // the same flag on save.
                if ((bool)dvPhone[0]["cust_req"])
                {
                    label_110.ForeColor = Color.SeaGreen;
                }

                if (_iSite != -1)
                {
                    txtSitePhone_214.UnMaskedText = dvPhone[0]["cm04_phon"].ToString();
                    _strOriginalSPhone = dvPhone[0]["cm04_phon"].ToString();

                    lblName.Text = _iCust.ToString().PadLeft(6, '0') + "-" + _iSite.ToString().PadLeft(4, '0') +
                                    " : " + dvPhone[0]["namefield"].ToString();

                    if ((bool)dvPhone[0]["site_req"])
                    {
                        label_214.ForeColor = Color.SeaGreen;
                    }
                }
            }
            else
            {
                // With no row, the method returns before the permission check, so both boxes keep
                // their designer default of enabled, empty text, and Save does not get focus.
                return;
            }

            // Without this permission both boxes are disabled, and Save can only rewrite the
            // loaded values.
            _bHasAccess = CommonUtility.HasMenuPermissions(3826);

            setAccess(_bHasAccess);

            btnSave.Focus();
        }

        #endregion Dialog Events

        #region Button Events

        /// <summary>
        /// The flag is set before saving so the Close below skips FormClosing's checks. If
        /// validation fails, checkRequiredFields clears it and the dialog stays open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            _bSaveClick = true;

            if (saveChanges())
            {
                this.Close();
                this.Dispose();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _bCloseClick = true;

            // With no edits, Cancel closes without asking; with edits, a Yes answer discards them.
            if (hasChanges())
            {
                DialogResult diagResult = TxMessageDialog.Show("Do you want to cancel your changes?", "Save", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (diagResult == DialogResult.Yes)
                {
                    this.Close();
                    this.Dispose();
                }
                else
                {
                    _bCloseClick = false;
                    return;
                }
            }
            else
            {
                this.Close();
                this.Dispose();
            }
        }

        #endregion Button Events

        #endregion Events

        #region Methods

        /// <summary>
        /// Compares the unmasked text with the loaded originals; the site box is compared only for
        /// a positive site number.
        /// </summary>
        private bool hasChanges()
        {
            bool bChanged = false;

            if (_strOriginalCPhone != txtCustPhone_110.UnMaskedText)
            {
                bChanged = true;
            }

            if (_iSite > 0)
            {
                if (_strOriginalSPhone != txtSitePhone_214.UnMaskedText)
                {
                    bChanged = true;
                }
            }

            return bChanged;
        }

        /// <summary>
        /// Returns false without touching the database when a required field is empty; otherwise it
        /// returns true even when nothing was edited.
        /// </summary>
        private bool saveChanges()
        {
            bool bret = false;
            string sSQL = "";

            if (checkRequiredFields())
            {
                // Single quotes are doubled before embedding, so O'Neil is written as 'O''Neil'.
                // The site UPDATE is appended to the same string and both run in one
                // ExcuteSqlNonQuery call.
                sSQL = " UPDATE CM03 SET CM03_PHON='" + txtCustPhone_110.UnMaskedText.Replace("'", "''") + "' WHERE CM03_CUST =" + _iCust.ToString();

                if (_iSite != -1)
                {
                    sSQL += " UPDATE CM04 SET CM04_PHON='" + txtSitePhone_214.UnMaskedText.Replace("'", "''") + "' WHERE CM04_CUST = " + _iCust.ToString() +
                            " AND CM04_SITE =" + _iSite.ToString();
                }

                _m_dbCompany.ExcuteSqlNonQuery(sSQL);

                string strErrLogMess = "";
                string reason = "";
                bool flagCustomer = false;
                // An entry is written only when the field's ca01 flag says it is logged and the
                // text differs from the original. CheckIfCustomerFieldIsLogged decides whether a
                // change reason is also requested.
                if (dvPhone.Count > 0 && ((bool)dvPhone[0]["cust_log"]) && (txtCustPhone_110.UnMaskedText != _strOriginalCPhone))
                {
                    reason = "";
                    TxLog.CheckIfCustomerFieldIsLogged(110, ref flagCustomer);
                    if (flagCustomer)
                    {
                        // The stored reason for the customer is loaded into User.sChangeReason,
                        // the reason dialog fills changeReason, and the result is written back
                        // before it is logged.
                        User.sChangeReason = User.GetChangeReasonByCustomer(_iCust);
                        dlgSelectChangeReason.GetChangeReason(ref changeReason);
                        User.UpdateChangeReaonByCustomer(_iCust, changeReason);
                        reason = changeReason;
                    }
                    strErrLogMess = "The 'Customer Telephone ' has been changed from '" + _strOriginalCPhone + "' to '" + txtCustPhone_110.UnMaskedText + "'.";

                    TxLog.WriteEventLog(TxLog.LogTypes.CustomerTelLog, strErrLogMess, _iCust, -1, -1, 110, reason,
                             _strOriginalCPhone, txtCustPhone_110.UnMaskedText, DateTime.Now);
                }

                // In customer-only mode both the site text and its original are "", so this block
                // is skipped whatever the site_log flag says.
                if (dvPhone.Count > 0 && ((bool)dvPhone[0]["site_log"]) && (txtSitePhone_214.UnMaskedText != _strOriginalSPhone))
                {
                    reason = "";
                    TxLog.CheckIfCustomerFieldIsLogged(214, ref flagCustomer);
                    if (flagCustomer)
                    {
                        User.sChangeReason = User.GetChangeReasonByCustomer(_iCust);
                        dlgSelectChangeReason.GetChangeReason(ref changeReason);
                        User.UpdateChangeReaonByCustomer(_iCust, changeReason);
                        reason = changeReason;
                    }
                    strErrLogMess = "The 'Site Telephone ' has been changed from '" + _strOriginalSPhone + "' to '" + txtSitePhone_214.UnMaskedText + "'.";

                    TxLog.WriteEventLog(TxLog.LogTypes.SiteTelLog, strErrLogMess, _iCust, _iSite, -1, 214, reason,
                             _strOriginalSPhone, txtSitePhone_214.UnMaskedText, DateTime.Now);
                }

                bret = true;
            }

            return bret;
        }

        /// <summary>
        /// Checks the customer field first and reports only the first missing field. Text that is
        /// only whitespace counts as empty. Either failure moves focus to the field and clears both
        /// click flags.
        /// </summary>
        private bool checkRequiredFields()
        {
            if (dvPhone.Count > 0 && (bool)dvPhone[0]["cust_req"] && txtCustPhone_110.UnMaskedText.Trim().Length == 0)
            {
                TxMessageDialog.RequiredFieldMessage("Customer Phone Number");

                txtCustPhone_110.Focus();
                _bSaveClick = false;
                _bCloseClick = false;
                return false;
            }
            else if (_iSite != -1 && dvPhone.Count > 0 && (bool)dvPhone[0]["site_req"] && txtSitePhone_214.UnMaskedText.Trim().Length == 0)
            {
                TxMessageDialog.RequiredFieldMessage("Site Phone Number");

                txtSitePhone_214.Focus();
                _bSaveClick = false;
                _bCloseClick = false;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs for every close, including the Close calls from Save and Cancel, where the flags
        /// make it do nothing.
        /// </summary>
        private void dlgCustSitePhone_FormClosing(object sender, FormClosingEventArgs e)
        {
            btnCancel.Focus();

            // Close from the frame: an empty required field always blocks closing, and unsaved
            // edits block it unless CancelMessage returns Yes. The edits are not saved on this
            // path.
            if (!_bSaveClick && !_bCloseClick)
            {
                if (!checkRequiredFields())
                {
                    e.Cancel = true;
                    return;
                }
                else if (hasChanges())
                {
                    //save prompt
                    if (TxMessageDialog.CancelMessage() != DialogResult.Yes)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Only the two phone boxes are toggled; Save and Cancel stay enabled.
        /// </summary>
        private void setAccess(bool bhasAccess)
        {
            txtCustPhone_110.Enabled = bhasAccess;
            txtSitePhone_214.Enabled = bhasAccess;
        }

        #endregion Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null after construction, so this relies on base.Dispose for the child
            // controls.
            if (disposing)
            {
                if (components != null) components.Dispose();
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
            this.txtCustPhone_110 = new TxInterface.TxMaskedTextBox();
            this.label_110 = new System.Windows.Forms.Label();
            this.txtSitePhone_214 = new TxInterface.TxMaskedTextBox();
            this.label_214 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // txtCustPhone_110
            //
            this.txtCustPhone_110.AllowNegetives = false;
            this.txtCustPhone_110.AllowNullValue = true;
            this.txtCustPhone_110.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCustPhone_110.DefaultMeridiem = "AM";
            this.txtCustPhone_110.Location = new System.Drawing.Point(133, 47);
            this.txtCustPhone_110.Masked = TxInterface.Mask.StandardPhone;
            this.txtCustPhone_110.MaxDecimalPlaces = 2;
            this.txtCustPhone_110.MaxIntegerPlaces = 16;
            this.txtCustPhone_110.Name = "txtCustPhone_110";
            this.txtCustPhone_110.Size = new System.Drawing.Size(120, 20);
            this.txtCustPhone_110.TabIndex = 4;
            this.txtCustPhone_110.UnMaskedText = "";
            this.txtCustPhone_110.UseErrorNotification = true;
            //
            // label_110
            //
            this.label_110.Location = new System.Drawing.Point(15, 46);
            this.label_110.Name = "label_110";
            this.label_110.Size = new System.Drawing.Size(114, 23);
            this.label_110.TabIndex = 3;
            this.label_110.Text = "Customer Phone:";
            this.label_110.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtSitePhone_214
            //
            this.txtSitePhone_214.AllowNegetives = false;
            this.txtSitePhone_214.AllowNullValue = true;
            this.txtSitePhone_214.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSitePhone_214.DefaultMeridiem = "AM";
            this.txtSitePhone_214.Location = new System.Drawing.Point(133, 80);
            this.txtSitePhone_214.Masked = TxInterface.Mask.StandardPhone;
            this.txtSitePhone_214.MaxDecimalPlaces = 2;
            this.txtSitePhone_214.MaxIntegerPlaces = 16;
            this.txtSitePhone_214.Name = "txtSitePhone_214";
            this.txtSitePhone_214.Size = new System.Drawing.Size(120, 20);
            this.txtSitePhone_214.TabIndex = 6;
            this.txtSitePhone_214.UnMaskedText = "";
            this.txtSitePhone_214.UseErrorNotification = true;
            //
            // label_214
            //
            this.label_214.Location = new System.Drawing.Point(12, 79);
            this.label_214.Name = "label_214";
            this.label_214.Size = new System.Drawing.Size(117, 23);
            this.label_214.TabIndex = 5;
            this.label_214.Text = "Site Phone:";
            this.label_214.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // btnCancel
            //
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(145, 115);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // btnSave
            //
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Location = new System.Drawing.Point(49, 115);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(84, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // lblName
            //
            this.lblName.Location = new System.Drawing.Point(12, 9);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(260, 23);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Customer Name";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // dlgCustSitePhone
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 159);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtSitePhone_214);
            this.Controls.Add(this.label_214);
            this.Controls.Add(this.txtCustPhone_110);
            this.Controls.Add(this.label_110);
            this.DisplayAsDialog = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgCustSitePhone";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Customer/Site Phone Numbers";
            this.Load += new System.EventHandler(this.dlgCustSitePhone_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.dlgCustSitePhone_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code

        /// <summary>
        /// The numeric suffixes on these control names equal the ca01_fnum values whose flags apply
        /// to them.
        /// </summary>
        private TxInterface.TxMaskedTextBox txtCustPhone_110;
        private System.Windows.Forms.Label label_110;
        private TxInterface.TxMaskedTextBox txtSitePhone_214;
        private System.Windows.Forms.Label label_214;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblName;
    }
}
