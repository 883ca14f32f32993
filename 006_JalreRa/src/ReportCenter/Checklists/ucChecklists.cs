/*
 * Lets the user pick a checklist, a PM entry and a grouping option for a report. On load it reads
 * checklists from CL01 and PM entries from PM01 into DataViews and binds each view to a combo box.
 * The PM list starts with an '-ALL-' row whose ID is null. Choosing a checklist filters the PM
 * list to that checklist's entries plus the '-ALL-' row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;


namespace JalreRa.ReportCenter.Checklists
{
    public partial class ucChecklists : JalreRa.ReportCenter.Common.ucBase
    {
        private DataView _dvChecklists;
        private DataView _dvPM;

        public ucChecklists(Panel parent)
        {
            InitializeComponent();
            components = null;

            this.Parent = parent;
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }

        public string Checklist
        {
            get
            {
                // An empty string stands for no checklist selected.
                if (cmbChecklist.SelectedValue == null) return "";

                return cmbChecklist.SelectedValue.ToString();
            }
        }

        public string PM_ID
        {
            get
            {
                // For the '-ALL-' row the selected value is DBNull, so this returns an empty
                // string.
                return cmbPM.SelectedValue.ToString();
            }
        }

        public bool GroupByChecklistType
        {
            get
            {
                return chkGroup.Checked;
            }
        }

        private void cmbChecklist_SelectedValueChanged(object sender, EventArgs e)
        {
            // The IS NULL clause keeps only the '-ALL-' row visible, because the query already
            // drops PM01 rows that have a null checklist.
            if(_dvPM != null && cmbChecklist.SelectedValue != null)
                _dvPM.RowFilter = "PM01_CHECKLIST = '" + cmbChecklist.SelectedValue.ToString().Replace("'", "''") + "' OR PM01_CHECKLIST IS NULL";

        }

        private void ucChecklists_Load(object sender, EventArgs e)
        {
            _dvChecklists = _m_dbCompany.GetDataView("SELECT CL01_CODE, CL01_NAME FROM CL01","CL01");

            _dvPM = _m_dbCompany.GetDataView(@"SELECT '-ALL-' AS PM01_DISPLAY, NULL AS PM01_ID, 
                NULL AS PM01_CHECKLIST
                UNION ALL
                SELECT PM01_CODE + '-' + ISNULL(PM01_NAME, '') AS PM01_DISPLAY, 
                PM01_ID, PM01_CHECKLIST FROM PM01 WHERE NOT PM01_CHECKLIST IS NULL",
            "PM01");

            cmbPM.DisplayMember  = "PM01_DISPLAY";
            cmbPM.ValueMember = "PM01_ID";
            cmbPM.DataSource = _dvPM;

            cmbChecklist.DisplayMember =  "CL01_NAME";
            cmbChecklist.ValueMember = "CL01_CODE";
            // _dvPM is created before this binding, so the handler's null check on _dvPM passes
            // whenever the handler runs after load.
            cmbChecklist.DataSource = _dvChecklists;
        }

    }
}
