using System;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.PaidInterestCharge
{
    /// <summary>
    /// Options of the paid interest charges report: the payment dates, the miscellaneous
    /// transaction code the interest is charged with and the A/R adjustment code that is left out
    /// of the invoice totals.
    /// </summary>
    public partial class ucPaidInterestCharge : ucBase
    {
        public ucPaidInterestCharge(Panel parent)
        {
            InitializeComponent();
            components = null;

            Parent = parent;
            SetBounds(0, 0, parent.Size.Width, parent.Size.Height);

            dtPaymentFrom.Value = DateTime.Today.AddDays(1 - DateTime.Today.Day);
            dtPaymentTo.Value = DateTime.Today;

            cmbMiscTransCode.DataSource = _m_dbCompany.GetDataView("SELECT MT00_CODE, MT00_DESC FROM MT00 ORDER BY MT00_CODE", "MT00");
            cmbMiscTransCode.DisplayMember = "MT00_DESC";
            cmbMiscTransCode.ValueMember = "MT00_CODE";

            cmbARAdjustCode.DataSource = _m_dbCompany.GetDataView("SELECT CD02_CODE, CD02_DESC FROM CD02 WHERE CD02_TYPE = 'A' ORDER BY CD02_CODE", "CD02");
            cmbARAdjustCode.DisplayMember = "CD02_DESC";
            cmbARAdjustCode.ValueMember = "CD02_CODE";
        }
    }
}
