using System;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using TxReport.ReportAgedTrialBalance;

namespace JalreRa.ReportCenter.AgedTrialBalance
{
    /// <summary>
    /// Options of the aged trial balance: the date it is aged to, the customer range and summary
    /// or detail; it builds the report.
    /// </summary>
    public partial class ucAgedTrialBalance : ucBase
    {
        public ucAgedTrialBalance(Panel parent)
        {
            InitializeComponent();
            components = null;

            Parent = parent;
            SetBounds(0, 0, parent.Size.Width, parent.Size.Height);

            dtUpToDate.Value = DateTime.Today;
        }

        /// <summary>
        /// The report for the options, or null (after telling the user) when the customer range
        /// is reversed.
        /// </summary>
        public TxReport.ReportBase.TxReport CreateCReport()
        {
            if (udCustomerFrom.Value > udCustomerTo.Value)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("The 'Customer From' must be less than or equal to the 'Customer To'.", "Aged Trial Balance");
                return null;
            }
            return new Report_AgedTrialBalance(dtUpToDate.Value, (int)udCustomerFrom.Value, (int)udCustomerTo.Value, radSummary.Checked);
        }
    }
}
