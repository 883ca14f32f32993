/*
 * Loads pre-authorized payment records (type 'PP') into a read-only grid and masks the decoded
 * bank account numbers for display. The constructor attaches the control to its panel, sizes it to
 * fill the panel and loads the grid at once. Toggling the inactive checkbox reruns the whole
 * query. The report class later reads the bound view directly.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using TxInterface;
using TxObjects.Cryptography;

namespace JalreRa.ReportCenter.PreAuthorizedPaymentCustomers
{
    public partial class ucPreAuthorizedPaymentCustomers : ucBase
    {
        public ucPreAuthorizedPaymentCustomers(Panel parent)
        {
            // Parent must be set before SetBounds so the control fills the panel it was placed in.
            InitializeComponent();
            Parent = parent;
            SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
            LoadGrid();
        }

        /// <summary>
        /// Works in place on the rows of the view currently bound to the grid, so it only does its
        /// job after LoadGrid has assigned DataSource.
        /// </summary>
        void DecryptNumbers()
        {
            string accountNumber, routingNumber;

            foreach (DataRowView row in (DataView)dgPP.DataSource)
            {
                accountNumber = CreditCard.DecodeCardNumber(row["CC02_NUMBER"].ToString());
                accountNumber = accountNumber.Replace(" ", "");
                if (accountNumber.Length > 4)
                { 
                    // Keeps the last four digits and pads with '*' back to the full length:
                    // "123456789" becomes "*****6789". Numbers of four digits or fewer are left
                    // unmasked.
                    accountNumber = accountNumber.Substring(accountNumber.Length -4).PadLeft(accountNumber.Length, '*');
                }

                row["accountNumber"] = accountNumber;

                // The routing number is decoded and stripped of spaces, but it is not masked.
                routingNumber = CreditCard.DecodeCardNumber(row["CC02_ROUTNUM"].ToString());
                routingNumber = routingNumber.Replace(" ", "");
                row["routingNumber"] = routingNumber;
            }
        }

        void LoadGrid()
        {
            // The account is built from customer and four-digit site, so customer 123 with site 7
            // gives "123-0007". The name comes from the site record when a site exists and from
            // the customer record otherwise. The empty accountNumber and routingNumber columns are
            // placeholders that DecryptNumbers fills.
            string strSQL = @"
            select cast(cc02_cust as varchar(10)) + '-' + right('0000' + cast(isnull(cc02_site,'') as varchar(10)),4) as account,
	            case when cc02_site is null then cm03_name else cm04_name end as name,
	            isnull(CC02_BANKN,'') as bankName, CC02_NUMBER, '' as accountNumber, CC02_ROUTNUM,'' as routingNumber,
	            case when cc02_acctype = 0 then 'Checking' else 'Saving' end as accountType, 
	            case when cc02_chrgtype = 'V' then 'Recurring' else 'Single Charge' end as chargeType, CC02_ACTIVE,
                cm03_cust,cm03_name,cm04_site,cm04_name
            from cc02 
            left outer join cm04 on cm04_cust=cc02_cust and cm04_site=cc02_site
            left outer join cm03 on cm03_cust=CC02_CUST
            where cc02_type='PP' " + (chkInactive.Checked ? "" : " and cc02_active=1") + @"
            order by account";

            DataView data = _m_dbCompany.GetDataView(strSQL, "CC02");
            data.AllowNew = false;
            data.AllowDelete = false;
            dgPP.DataSource = data;
            // Eight widths, one for each of the eight grid columns.
            dgPP.PercentageSizeColumns(new int[] { 12, 12, 12, 12,12,12,12,12});
            DecryptNumbers();
        }

        private void chkInactive_CheckedChanged(object sender, EventArgs e)
        {
            LoadGrid();
        }
 
    }
}
