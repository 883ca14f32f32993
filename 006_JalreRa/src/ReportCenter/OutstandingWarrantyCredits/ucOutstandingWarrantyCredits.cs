using System;
using System.Data;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.OutstandingWarrantyCredits
{
    /// <summary>
    /// Options of the outstanding warranty credits: a repair order start date range and the
    /// vendors ticked in the grid ("NO VENDOR", code '', takes the lines without one).
    /// </summary>
    public partial class ucOutstandingWarrantyCredits : JalreRa.ReportCenter.Common.ucBase
    {
        public ucOutstandingWarrantyCredits(Panel parent)
        {
            InitializeComponent();
            components = null;

            Parent = parent;
            SetBounds(0, 0, parent.Size.Width, parent.Size.Height);

            dtpStart.Value = DateTime.Today;
            dtpEnd.Value = DateTime.Today;

            DataView dvVendors = _m_dbCompany.GetDataView("SELECT CAST(1 AS bit) AS [USE], '' AS VE01_CODE, 'NO VENDOR' AS VE01_NAME UNION ALL " +
                "SELECT CAST(1 AS bit), VE01_CODE, VE01_NAME FROM VE01 ORDER BY VE01_NAME", "VE01");
            dvVendors.AllowNew = false;
            dvVendors.AllowDelete = false;
            dgVendors.DataSource = dvVendors;
        }
    }
}
