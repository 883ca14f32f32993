using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.Common {
    /// <summary>
    /// Base control that opens both databases at runtime only. In design mode the connections stay
    /// null.
    /// </summary>
    public class ucBase : UserControl {
        private System.ComponentModel.IContainer components;
        protected Database _m_dbData, _m_dbCompany;

        public ucBase()
        {
            InitializeComponent();
            this.components = null;

            // DesignMode is not yet reliable inside a constructor, so this check may still let the
            // connections be created in the designer.
            if (!this.DesignMode)
            {
                _m_dbData = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA);
                _m_dbCompany = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
            }

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                while (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucBase
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucBase";
            this.Size = new System.Drawing.Size(624, 532);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Load comes when the control is first shown, as Windows raises it: the Report Center
        /// creates the options control in its hidden panel, where Mono would raise Load already
        /// while the control's constructor is still running.
        /// </summary>
        protected override void OnCreateControl()
        {
            if (Visible)
                base.OnCreateControl();
            else
                VisibleChanged += LoadWhenShown;
        }

        private void LoadWhenShown(object sender, EventArgs e)
        {
            if (!Visible)
                return;
            VisibleChanged -= LoadWhenShown;
            base.OnCreateControl();
        }

        /// <summary>
        /// Resets the picker to now when the chosen date is later than the licensed expiration
        /// date. Returns false so the caller can stop building the report.
        /// </summary>
        public Boolean CheckExpiryDate(ref DateTimePicker dtp)
        {
            if (User.ExpirationDate < dtp.Value)
            {
                TxMessageDialog.Show("Report Date exceeds system date key.", "Customer Profitability");
                dtp.Value = DateTime.Now;
                return false;
            }
            return true;
        }

        /// <summary>
        /// The values of the grid's rows whose tick column is set, joined with commas; quoted (for
        /// an IN list) when asked.
        /// </summary>
        protected static string _TickedValues(DataGridView grid, string strTick, string strColumn, bool bQuoted)
        {
            grid.EndEdit();
            string strList = "";
            foreach (System.Data.DataRowView row in (System.Data.DataView)grid.DataSource)
                if (Convert.ToBoolean(row[strTick]))
                    strList += (strList == "" ? "" : ",") + (bQuoted ? "'" + row[strColumn].ToString().Replace("'", "''") + "'" : row[strColumn].ToString());
            return strList;
        }

    }
}
