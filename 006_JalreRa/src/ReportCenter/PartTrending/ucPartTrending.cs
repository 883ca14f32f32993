/*
 * Lets the user pick a date range and a set of active parts for the part-trending report. Loading
 * fills the parts grid from PT01, adds an unbound USE checkbox column, then ticks every row
 * through the select-all box. StartDate, EndDate and SelectedParts read the current choices back
 * out, and each chosen part code comes back already wrapped as a quoted SQL string literal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using TxInterface;

namespace JalreRa.ReportCenter.PartTrending
{
    public partial class ucPartTrending : ReportCenter.Common.ucBase
    {
        #region Parameters
        public DateTime StartDate
        {
            get { return dtpStart.Value; }
        }
        public DateTime EndDate
        {
            get { return dtpEnd.Value; }
        }

        /// <summary>
        /// Builds a new list on every read, in grid view order. Before load binds the grid, it
        /// returns an empty list.
        /// </summary>
        public List<String> SelectedParts
        {
            get
            {
                List<String> selectedParts = new List<string>();

                if (dgParts.DataSource != null)
                {
                    foreach (DataRowView dvr in (DataView)dgParts.DataSource)
                    {
                        // Embedded quotes are doubled and the code is wrapped in quotes, so a code
                        // AB'1 becomes 'AB''1'.
                        if (Convert.ToBoolean(dvr["USE"]))
                            selectedParts.Add("'" + dvr["CODE"].ToString().Replace("'", "''") + "'");
                    }
                }
                return selectedParts;
            }
        }
        #endregion

        #region Controllers
        /// <summary>Designer generated adjunct instance.</summary>
        private IContainer components;
        #endregion

        #region  User interface        
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.DateTimePicker dtpEnd;
        public System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.CheckBox chkAll;
        private TxDataGrid dgParts;
        private TableStylesCollection tableStylesCollection1;
        private BoolColumn col_USE;
        private TextBoxColumn col_DESC;
        #endregion
        #region Initialisation and Load

        /// <summary>Constructor; builds controls and display.</summary>
        public ucPartTrending()
        {
            InitializeComponent();
        }

        /// <summary>Creates, initialises and attaches the controls.</summary>
        /// <param name="parent">Parent panel</param>
        public ucPartTrending(Panel parent)
        {
            // Instantiate the controls.
            InitializeComponent();

            // Workaround for a bug in __DesignerLoader...
            components = null;

            // Parent attachment.
            Parent = parent;
            // Sizes the control to fill the whole parent panel.
            SetBounds(0, 0, Parent.Width, Parent.Height);
        }

        /// <summary>Local load-time initialiser.</summary>
        private void ucPartTrending_Load(object sender, System.EventArgs e)
        {
            dtpStart.Value = System.DateTime.Today;
            dtpEnd.Value = System.DateTime.Today;

            // Splits the grid width 20/80 between the USE checkbox column and the part description
            // column, in that order.
            dgParts.PercentageSizeColumns(new int[] { 20, 80 });  //Allow the DataGrids to autopopulate the columns

                        //Collect all active parts
            DataView data = _m_dbCompany.GetDataView(@"SELECT PT01_NUMBER as CODE, PT01_NUMBER + ' - ' + PT01_DESC as [DESC], PT01_ACTIVE as ACTIVE 
                                                     FROM PT01 
                                                     WHERE PT01_ACTIVE = 1
                                                     ORDER BY PT01_NUMBER", "PARTS");

            // USE is not in the query result. It is added to the loaded table so the checkbox
            // column and SelectedParts have a column to read.
            data.Table.Columns.Add(new DataColumn("USE", typeof(bool)));
            foreach (DataRowView dvr in data)
            {
                dvr["USE"] = false;
            }

            data.AllowNew = false;  //Rows cannot be added to or deleted from this data view
            data.AllowDelete = false;

            dgParts.DataSource = data;
            // Puts the current cell on column 1, the part description, of the first row.
            dgParts.CurrentCell = new DataGridCell(0, 1);
            // The box starts unchecked, so this raises chkAll_CheckedChanged, which overwrites the
            // false values above and selects every part.
            this.chkAll.Checked = true;
        }
        #endregion

        #region  Global event handlers
        /// <summary>
        /// Copies the select-all state into every row's USE value, then repaints so the checkboxes
        /// show it.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, System.EventArgs e)
        {
            foreach (DataRowView dvr in (DataView)dgParts.DataSource)
            {
                dvr["USE"] = chkAll.Checked;
            }
            this.dgParts.Refresh();
        }
        #endregion
    }
}
