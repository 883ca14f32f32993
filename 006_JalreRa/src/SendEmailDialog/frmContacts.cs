/*
 * Shows a customer's contacts that have an email address, drawn from three tables, and lets the
 * user tick which to include. The Load handler builds and runs the query, binds the grid and hooks
 * the column events. The header checkbox sets every row's tick, while clearing one row's tick
 * unchecks the header box without touching the other rows. The OK button then joins the ticked
 * addresses into ContactEmails, which the caller reads after the dialog closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TxInterface;
using TxObjects;
using MelveZo;
using MelveZo.MessageDialogs;
using JalreRa.MDIChildFormBase;

namespace JalreRa.SendEmailDialog
{
    public partial class frmContacts : TxUIBaseForm
    {
        private int _iCustNumb;
        private int _iSiteNumb;
        private DataView _dvContacts;

        /// <summary>
        /// Written only by the OK handler, so it stays empty if the dialog is closed another way or
        /// nothing is ticked.
        /// </summary>
        public string ContactEmails = "";
        /// <summary>
        /// False until Load finishes, so the header checkbox handler does nothing before the grid
        /// is bound.
        /// </summary>
        private bool bAllFlag;

        #region "Constructor"
        public frmContacts()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A site of zero or less applies no site filter to the query.
        /// </summary>
        public frmContacts(int iCustomer, int iSite)
            : this()
        {
            _iCustNumb = iCustomer;
            _iSiteNumb = iSite;
        }

        #endregion

        #region "Events"
        private void frmContacts_Load(object sender, EventArgs e)
        {
            // UNION drops duplicate rows across the three sources, and each row starts unticked.
            // Emails that are null, empty or only leading spaces are excluded.
            string sCmd = "select cast(0 as bit) as INCLUDE, CM03_NAME as CONTACT_NAME, CM03_EMAIL as EMAIL_ADD from CM03 where CM03_CUST = " + _iCustNumb.ToString() + " and ltrim(isnull(CM03_EMAIL,'')) <> '' " +
                            "union " +
                            "select cast(0 as bit) as INCLUDE, ltrim(isnull(CC01_FNAME, '') + ' ' + isnull(CC01_LNAME, '')) as CONTACT_NAME, CC01_EMAIL as EMAIL_ADD from CC01 where CC01_CUST = " + _iCustNumb.ToString();
            if (_iSiteNumb > 0)
	        {
                 // CC01 contacts with no site are kept for every site.
                 sCmd += " and (CC01_SITE is null or CC01_SITE = " + _iSiteNumb.ToString() + ")";
	        }
            sCmd += " and ltrim(isnull(CC01_EMAIL,'')) <> '' " +
                    "union " +                    
                    "select cast(0 as bit) as INCLUDE, CM04_NAME as CONTACT_NAME, CM04_EMAIL as EMAIL_ADD from CM04 where CM04_CUST = " + _iCustNumb.ToString();
            if (_iSiteNumb > 0)
            {
                // Unlike CC01, CM04 rows need an exact site match, so rows with a null site are
                // dropped.
                sCmd += " and CM04_SITE = " + _iSiteNumb.ToString();
            }
            sCmd += " and ltrim(isnull(CM04_EMAIL,'')) <> ''";

            _dvContacts = _m_dbCompany.GetDataView(sCmd, "Emails");
            _dvContacts.AllowDelete = false;
            _dvContacts.AllowNew = false;

            dgContacts.DataSource = _dvContacts;

            // Must match the table name passed to GetDataView, or the table style and its columns
            // will not apply.
            tscContacts.MappingName = "Emails";

            colInclude.MappingName = "INCLUDE";
            colInclude.CellFormatHandler += new CellFormatEventHandler(ColourCell);
            colInclude.BoolValueChanged += new BoolValueChangedEventHandler(colInclude_BoolValueChanged);

            colName.MappingName = "CONTACT_NAME";
            colName.CellFormatHandler += new CellFormatEventHandler(ColourCell);

            colEmail.MappingName = "EMAIL_ADD";
            colEmail.CellFormatHandler += new CellFormatEventHandler(ColourCell);

            dgContacts.PercentageSizeColumns(new int[] { 20, 40, 40 });

            bAllFlag = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ContactEmails = "";
            foreach (DataRowView drvRow in _dvContacts)
            {
                if ((bool)drvRow["INCLUDE"])
                {
                    ContactEmails += drvRow["EMAIL_ADD"].ToString() + ";";
                }
            }
            if (ContactEmails.Length > 0)
            {
                // For example, ticked rows "a@x" and "b@y" give "a@x;b@y;", which becomes
                // "a@x;b@y".
                ContactEmails = ContactEmails.TrimEnd(new char[] { ';' } );
            }
            
        }

        protected void ColourCell(object sender, CellFormatEventArgs e)
        {
            // Uses the same colour as the table style's SelectionBackColor.
            if (e.Row == dgContacts.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new SolidBrush(Color.White);
            }
        }

        private void colInclude_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            try
            {
                // Clearing bAllFlag around the uncheck stops chkIncludeAll_CheckedChanged from
                // clearing the tick on every row.
                if ((e.Row < _dvContacts.Count) && (!e.BoolValue))
                {
                    bAllFlag = false;
                    chkIncludeAll.Checked = false;
                    bAllFlag = true;
                }
            }
            catch (Exception ex)
            {
                TxMessageDialog.Show(ex.Message);
            }
        }

        private void chkIncludeAll_CheckedChanged(object sender, EventArgs e)
        {
            if (bAllFlag)
            {
                foreach (DataRowView drvRow in _dvContacts)
                {
                    drvRow["INCLUDE"] = chkIncludeAll.Checked;
                }
            }
        }
        #endregion


    }
}
