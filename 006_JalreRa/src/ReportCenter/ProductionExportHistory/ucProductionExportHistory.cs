/*
 * Exposes the start date, end date and selected parameter set of the production export history
 * panel to the report class. The dates are set to today when the control loads. The parameter list
 * is filled at the same time.
 */
using System;
using System.Data;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using TxReport.ReportProductionExportHistory;
using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.ProductionExportHistory
{
    public partial class ucProductionExportHistory : ucBase
    {
        public DateTime StartDate
        {
            get { return dtStartDate.Value; }
            set{ dtStartDate.Value = value;}
        }

        public DateTime EndDate
        {
            get { return dtEndDate.Value; }
            set { dtEndDate.Value = value;}
        }

        public int ParamId
        {
            // Returns -1 when the synthetic "All Parameter Sets" entry is selected.
            get{return (int)cmbParameters.SelectedValue;}
        }

        public ucProductionExportHistory()
        {
            InitializeComponent();
            components = null;
        }

        public ucProductionExportHistory(Panel parent)
        {
            InitializeComponent();
            components = null;

			// Only this constructor attaches the control to a panel and sizes it to fill that
			// panel.
			Parent = parent;
			SetBounds(0, 0, Parent.Width, Parent.Height);
        }

        private void ucProductionExportHistory_Load(object sender, EventArgs e)
        {
            dtStartDate.Value = DateTime.Today;
            dtEndDate.Value = DateTime.Today;

            // A fixed -1 row is put ahead of the parameter sets owned by the current user and
            // company. Single quotes in both values are doubled to keep the SQL literal intact. A
            // null value is treated as empty.
            string sqlQuery = @"select -1 as pdeph_id, ' - All Parameter Sets - ' as pdeph_name 
            union all 
            select pdeph_id, pdeph_name from pdeph where pdeph_user = '" + (User.strUserId ?? "").Replace("'", "''") + @"' and pdeph_comp = '" + (User.strLoggedInCompanyCode ?? "").Replace("'", "''") + @"'";

            DataView data = _m_dbData.GetDataView(sqlQuery, "pdeph");
            // ValueMember and DisplayMember are set before DataSource, so binding uses the id and
            // name columns.
            cmbParameters.ValueMember = "pdeph_id";
            cmbParameters.DisplayMember = "pdeph_name";
            cmbParameters.DataSource = data;
        }

    }
}
