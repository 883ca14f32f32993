/*
 * Shows a modal picker that lists the active change-reason codes from a code table and passes the
 * chosen code back to the caller. The static GetChangeReason overloads are the entry points. When
 * the caller's reason is still empty and the reason count is above zero, they build the dialog,
 * show it modally, read SelectedChangeReason after it closes and store the code on MelveZo.User.
 * The constructors record the table name and an optional title suffix. The Load handler then
 * queries that table through _m_dbCompany, binds the list and preselects the user's last reason.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace JalreRa.ChangeReasonDialog
{
	public class dlgSelectChangeReason : JalreRa.MDIChildFormBase.TxUIBaseForm
	{
        /// <summary>
        /// Name of the code table read on Load; it also prefixes the column names that the list
        /// binds to.
        /// </summary>
        private string _codeTable;

        #region Designer-generated code
        private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.ListBox listChangeReasons;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        #endregion
        /// <summary>
        /// Returns the code of the selected row, read from the list's ValueMember column. A null
        /// SelectedValue casts to null rather than throwing, so callers can get null as well as "".
        /// The catch returns "" when the value is not a string.
        /// </summary>
        public string SelectedChangeReason
        {
            get
            {
                try
                {
                    return (string)listChangeReasons.SelectedValue;
                }
                catch
                {
                    return "";
                }
            }
        }


        /// <summary>
        /// Suffix added to the window title on Load. It stays empty for the default and table
        /// constructors, and for any level without a case below.
        /// </summary>
        private string _titleDetail = "";
		public dlgSelectChangeReason()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			this.components = null;

            // Default table used when the caller gives none.
            _codeTable = "CD12";
		}

        public dlgSelectChangeReason(string reasonCodeTable)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.components = null;

            _codeTable = reasonCodeTable;
        }


        public dlgSelectChangeReason(JalreRa.ChangeReasonDialog.ChangeReasonLevel level)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.components = null;

            _codeTable = "CD12";
            // ALL and any other level fall to default, which leaves the title unchanged.
            switch (level)
            {
                case ChangeReasonLevel.CUSTOMER:
                    _titleDetail = " - Customer";
                    break;
                case ChangeReasonLevel.SITE:
                    _titleDetail = " - Site";
                    break;
                case ChangeReasonLevel.SERVICE:
                    _titleDetail = " - Service";
                    break;
                default:
                    break;
            }
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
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
            this.listChangeReasons = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listChangeReasons
            // 
            this.listChangeReasons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listChangeReasons.Location = new System.Drawing.Point(8, 40);
            this.listChangeReasons.Name = "listChangeReasons";
            this.listChangeReasons.Size = new System.Drawing.Size(200, 184);
            this.listChangeReasons.TabIndex = 1;
            this.listChangeReasons.DoubleClick += new System.EventHandler(this.listChangeReasons_DoubleClick);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Location = new System.Drawing.Point(72, 236);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(204, 32);
            this.label1.TabIndex = 0;
            this.label1.Text = "You must choose the \'Change Reason\' that has caused the change in the field.";
            // 
            // dlgSelectChangeReason
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(230)))));
            this.ClientSize = new System.Drawing.Size(218, 268);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.listChangeReasons);
            this.DisplayAsDialog = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgSelectChangeReason";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Change Reason";
            this.Load += new System.EventHandler(this.dlgSelectChangeReason_Load);
            this.ResumeLayout(false);

		}
		#endregion

		private void dlgSelectChangeReason_Load(object sender, System.EventArgs e)
		{
            // The table name is placed directly into the query text and the column names, so a
            // table loads only when its name is made of letters, digits and underscores. Otherwise
            // the list stays empty and SelectedChangeReason yields "" or null.
            if (_codeTable != null && Regex.IsMatch(_codeTable, "^[A-Za-z0-9_]+$"))
            {
                //lets load the available change reasons
                listChangeReasons.DataSource = _m_dbCompany.GetDataView("SELECT * FROM " + _codeTable +
                                                                                    " WHERE " + _codeTable + "_ACTIVE = 1", _codeTable);
                // For "CD12" the query is SELECT * FROM CD12 WHERE CD12_ACTIVE = 1, and the list
                // binds CD12_CODE as its value and CD12_DESC as its text.
                listChangeReasons.ValueMember = _codeTable.ToUpper() + "_CODE";
                listChangeReasons.DisplayMember = _codeTable.ToUpper() + "_DESC";
                if (listChangeReasons.Items.Count > 0)
                {
                    // Preselects the reason last stored on the user, or the first row when none is
                    // stored. This uses sChangeReason even when the dialog was opened for a
                    // specific level.
                    if (MelveZo.User.sChangeReason != "")
                        listChangeReasons.SelectedValue = MelveZo.User.sChangeReason;
                    else
                        listChangeReasons.SelectedIndex = 0; // select first 
                }
            }
            // Adds the suffix after loading, e.g. "Select Change Reason - Site".
            if (_titleDetail.Length > 0)
                this.Text = this.Text + _titleDetail;
        }

		private void listChangeReasons_DoubleClick(object sender, System.EventArgs e)
		{
			// When the form is shown modally, Close only ends ShowDialog, so the caller can still
			// read SelectedChangeReason afterwards. The form is disposed here only when it was
			// shown modeless.
			this.Close(); //this should exit the dialog
            if (!this.Modal)
                Dispose(true);
		}

        /// <summary>
        /// Prompts only when the caller's reason is empty, and the reason must not be null; a
        /// non-empty value is left as it is. When no reasons exist the result is "". The chosen
        /// code also becomes the user's stored reason, which Load preselects next time.
        /// </summary>
        public static void GetChangeReason(ref string changeReason)
        {
            if (changeReason.Length <= 0)
            {
                if (TxObjects.TxChangeReason.ChangeReasonCount() > 0)
                {
                    dlgSelectChangeReason dlg = new dlgSelectChangeReason();
                    dlg.ShowDialog();
                    changeReason = dlg.SelectedChangeReason;
                    if (changeReason != MelveZo.User.sChangeReason)
                        MelveZo.User.sChangeReason = changeReason; 
                }
                else
                {
                    changeReason = "";
                }
            }
        }

        /// <summary>
        /// Same flow against the given code table, which is used both for the count check and for
        /// the list contents.
        /// </summary>
        public static void GetChangeReason(ref string changeReason, string reasonCodeTable)
        {
           if (changeReason.Length <= 0)
            {
                if (TxObjects.TxChangeReason.ChangeReasonCount(reasonCodeTable) > 0)
                {
                    dlgSelectChangeReason dlg = new dlgSelectChangeReason(reasonCodeTable);
                    dlg.ShowDialog();
                    changeReason = dlg.SelectedChangeReason;
                    if (changeReason != MelveZo.User.sChangeReason)
                        MelveZo.User.sChangeReason = changeReason;
                }
                else
                {
                    changeReason = "";
                } 
            }
        }
        /// <summary>
        /// Counts reasons without naming a table, while the dialog reads the default table. The
        /// result is saved on the user field that matches the level, and only ALL updates the
        /// reason that Load preselects.
        /// </summary>
        public static void GetChangeReason(ChangeReasonLevel level, ref string changeReason)
        {
            if (changeReason.Length <= 0)
            {
                if (TxObjects.TxChangeReason.ChangeReasonCount() > 0)
                {
                    dlgSelectChangeReason dlg = new dlgSelectChangeReason(level);
                    dlg.ShowDialog();
                    changeReason = dlg.SelectedChangeReason;
                    switch (level)
                    {
                        case ChangeReasonLevel.ALL:
                            MelveZo.User.sChangeReason = changeReason;
                            break;
                        case ChangeReasonLevel.CUSTOMER:
                            MelveZo.User.CustomerChangeReason = changeReason;
                            break;
                        case ChangeReasonLevel.SITE:
                            MelveZo.User.SiteChangeReason = changeReason;
                            break;
                        case ChangeReasonLevel.SERVICE:
                            MelveZo.User.ServiceChangeReason = changeReason;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    changeReason = "";
                }
            }
        }
    }
}
