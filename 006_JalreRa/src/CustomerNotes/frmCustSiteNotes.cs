/*
 * Dialog form that shows a notes control, ucCustSiteNotes, inside a panel with a Close button.
 * Each constructor stores the prospect flags or a DataRow, and the Load handler later uses them to
 * choose how to build the control. Precondition runs a SQL query to check that the logged-in user
 * has a note type for the current company. OnClosing asks the control whether it may close and
 * cancels the close if it may not.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using MelveZo;
using MelveZo.MessageDialogs;


namespace JalreRa.CustomerNotes{
	public class frmCustSiteNotes : JalreRa.MDIChildFormBase.TxUIBaseForm

    {
        private Panel panel1;
        /// <summary>
        /// Only assigned in the Load handler, so OnClosing relies on Load having run first.
        /// </summary>
        private ucCustSiteNotes uc;
        /// <summary>
        /// When null, Load builds the control from the prospect flags; otherwise it builds it from
        /// this row.
        /// </summary>
        private DataRow dr;
        private bool _m_bIsProspect = false;
        private bool _m_bIsProspectSite = false;
        private System.Windows.Forms.Button btnClose;
        private System.ComponentModel.IContainer components = null;
    

		public frmCustSiteNotes()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            this.components = null;
			DisplayAsDialog = true;
		}

        public frmCustSiteNotes(bool isProspect)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.components = null;
            DisplayAsDialog = true;

            _m_bIsProspect = isProspect;
            // Only the title changes here; the flag itself is passed on to the control in Load.
            if (_m_bIsProspect == true)
            {
                this.Text = "Add / Modify Prospect Notes";
            }

        }

        public frmCustSiteNotes(bool isProspect, bool isProspectSite)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.components = null;
            DisplayAsDialog = true;

            _m_bIsProspect = isProspect;
            _m_bIsProspectSite = isProspectSite;
            // Either flag alone is enough to switch the title, e.g. (false, true) still shows the
            // prospect title.
            if (_m_bIsProspect == true || _m_bIsProspectSite == true)
            {
                this.Text = "Add / Modify Prospect Notes";
            }

        }

		public frmCustSiteNotes(DataRow dr)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            this.components = null;
			DisplayAsDialog = true;
			this.dr = dr;
		}
        public frmCustSiteNotes(DataRow dr, bool isProspect)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            DisplayAsDialog = true;
            this.dr = dr;
            _m_bIsProspect = isProspect;
        }
		public frmCustSiteNotes(int i,int j)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			DisplayAsDialog = true;
			TxMessageDialog.Show("i="+i.ToString() +"  j="+j.ToString());
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        public override bool Precondition()
        {
            // Joins note types to the company's note types and the profile's note types for the
            // logged-in user and company. Single quotes are doubled so the values stay inside the
            // SQL literals, and a null value becomes an empty string.
            String strSQL = "select notetypes.notetypes_id from notetypes  " +
                "inner join compnote on notetypes.notetypes_id=compnote.compnote_notetype " +
                "inner join profnote on notetypes.notetypes_id=profnote.profnote_notetype " +
                "inner join usercomp on profnote.profnote_profile=usercomp.usercomp_profile " +
                "and usercomp.usercomp_company = compnote_company " +
                "where usercomp.usercomp_user='" + (User.strUserId ?? "").Replace("'", "''") + "' and usercomp.usercomp_company='" +
                (User.strLoggedInCompanyCode ?? "").Replace("'", "''") + "' ";
            if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Weigh_iT)
            {
                // Replace changes the one occurrence, usercomp.usercomp_profile, so the join uses
                // the usercomp_profilew column instead.
                strSQL = strSQL.Replace("usercomp_profile", "usercomp_profilew");
            }

            Database theDataBaseUtil = new Database(
                User.strServer,
                User.strUserId,
                User.strPassWord,
                User.strDataBase_DATA, true);
            DataSet nDs = theDataBaseUtil.GetDataSet(strSQL, "notetypes");
            // One matching row is enough; with zero rows the user is told and the caller gets
            // false.
            if (nDs.Tables["notetypes"].Rows.Count > 0)
            {
                return true;
            }
            else
            {
                TxMessageDialog.Show("No associated Note Type for the current company!", "Note Type");
                return false;
            }

        }

		protected override void WndProc(ref System.Windows.Forms.Message m){	
			base.WndProc (ref m);
		}
	
		protected override void OnClosing(CancelEventArgs e)
		{
			// A false result from _CheckChanged keeps the form open; otherwise the form disposes
			// itself before closing goes on.
			if(!uc._CheckChanged())
			{
				e.Cancel = true;
				return;
			}	
			Dispose(true);
		}


		public override void GetTaskInfo(out ArrayList strCommonTaskAry,out ArrayList strOtherTaskAry)
		{
			strCommonTaskAry = new ArrayList(); 
			strOtherTaskAry = new ArrayList(); 
			// Both lists come back empty because SetRelatedTask adds nothing.
			SetRelatedTask(ref strCommonTaskAry,ref strOtherTaskAry);
		}

		private void SetRelatedTask(ref ArrayList strCommonTaskAry,ref ArrayList strOtherTaskAry)
		{
		}

        #region Windows Form Designer generated code
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCustSiteNotes));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(625, 450);
            this.panel1.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Control;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(516, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(104, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "C&lose";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmCustSiteNotes
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(626, 447);
            this.Controls.Add(this.panel1);
            this.DisplayAsDialog = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCustSiteNotes";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add / Modify Customer Notes";
            this.Load += new System.EventHandler(this.frmCustSiteNotes_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void frmCustSiteNotes_Load(object sender, System.EventArgs e)
        {
            panel1.Parent = this;
            // For example, a form made with (true, false) reaches the first branch, while one made
            // with a DataRow reaches the second, which does not pass _m_bIsProspectSite.
            if (dr == null)
            {
                uc = new ucCustSiteNotes(_m_bIsProspect, _m_bIsProspectSite);
            }
            else
            {
                uc = new ucCustSiteNotes(dr, _m_bIsProspect);
            }
            // Placing the control in panel1 shows it in the same panel as the Close button.
            uc.Parent = panel1;
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // Close goes through OnClosing, so the _CheckChanged check also applies to this
            // button.
            Close();
        }

    }
}
