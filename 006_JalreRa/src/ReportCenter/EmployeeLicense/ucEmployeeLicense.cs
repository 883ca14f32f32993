using System;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.EmployeeLicense
{
    /// <summary>
    /// Options of the employee license renewal listing: the renewal date range and which staff
    /// (Maintain-It, non Maintain-It, inactive) are listed.
    /// </summary>
    public partial class ucEmployeeLicense : JalreRa.ReportCenter.Common.ucBase
    {
        public ucEmployeeLicense(Panel parent)
        {
            InitializeComponent();
            components = null;

            Parent = parent;
            SetBounds(0, 0, parent.Size.Width, parent.Size.Height);

            dtStartDate.Value = DateTime.Today;
            dtEndDate.Value = DateTime.Today;
        }
    }
}
