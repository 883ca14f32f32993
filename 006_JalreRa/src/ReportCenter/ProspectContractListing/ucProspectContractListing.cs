using System;
using System.Data;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.ProspectContractListing
{
    /// <summary>
    /// Options of the sales contract list: start dates, prospect and customer ranges, the contract
    /// statuses, sales reps and contract types ticked, the sort, summary or detail, or one contract
    /// number instead of all of these.
    /// </summary>
    public partial class ucProspectContractListing : ucBase
    {
        public ucProspectContractListing(Panel parent)
        {
            InitializeComponent();
            components = null;

            Parent = parent;
            SetBounds(0, 0, parent.Size.Width, parent.Size.Height);

            dtFrom.Value = DateTime.Today.AddDays(1 - DateTime.Today.Day);
            dtTo.Value = DateTime.Today;

            dgvContractStatus.DataSource = _m_dbCompany.GetDataView("SELECT CAST(1 AS bit) AS SELECTED, CD34P_CODE, CD34P_DESC FROM CD34P ORDER BY CD34P_SEQU, CD34P_CODE", "CD34P");
            dgvSalesRep.DataSource = _m_dbCompany.GetDataView("SELECT CAST(1 AS bit) AS SELECTED, '-1' AS CD07_CODE, '- No Sales Rep -' AS CD07_DESC " +
                "UNION ALL SELECT CAST(1 AS bit), CD07_CODE, CD07_DESC FROM CD07", "CD07");

            // The contract types the contracts are written as.
            DataTable dtTypes = new DataTable("CONTRACTTYPE");
            dtTypes.Columns.Add("SELECTED", typeof(bool));
            dtTypes.Columns.Add("CONTRACTTYPE_CODE", typeof(string));
            dtTypes.Columns.Add("CONTRACTTYPE_DESC", typeof(string));
            dtTypes.Rows.Add(true, "N", "New Contract");
            dtTypes.Rows.Add(true, "R", "Renewal");
            dtTypes.Rows.Add(true, "T", "Temp / Seasonal / Short Term");
            dtTypes.Rows.Add(true, "S", "Service Change");
            dgvContractType.DataSource = dtTypes.DefaultView;
        }
    }
}
