/*
 * Gathers the options for the parts-not-used report: a date mode from three radio buttons, with
 * the From and To pickers enabled only for the two range modes, flags for inactive parts and
 * quantity on hand, and a grid of part types, each with an INCLUDE checkbox. The header checkbox
 * chkInclude writes INCLUDE on every row, and unticking any single row clears chkInclude.
 * _bTypeFlag stops that clearing from spilling back into every row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TxInterface;

namespace JalreRa.ReportCenter.PartsNotUsed
{
    public partial class ucPartsNotUsed : ReportCenter.Common.ucBase
    {
        #region Local variables and instances


        /// <summary>Flag: Set true when the user changes the parts type list.</summary>
        private bool _bTypeFlag = false;

        // Table view
        private System.Data.DataView dv;
        #endregion

        #region Controllers
        /// <summary>Designer generated adjunct instance.</summary>
        private IContainer components;
        #endregion

        #region User interface
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.RadioButton radRange;
        public System.Windows.Forms.RadioButton radAllDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.DateTimePicker dtpEnd;
        public System.Windows.Forms.DateTimePicker dtpStart;
        public System.Windows.Forms.CheckBox chkInclude;
        public TxInterface.TxDataGrid dgRepGroup;
        private TxInterface.TableStylesCollection tableStylesCollection1;
        private TxInterface.TextBoxColumn colGroupDesc;
        private TxInterface.BoolColumn colInclude;
        public System.Windows.Forms.CheckBox chkInactive;
        public System.Windows.Forms.CheckBox chkQTYOnHand;
        public System.Windows.Forms.RadioButton rdoRecevieRange;
        #endregion
        #region Initialisation and Load
        /// <summary>Constructor; builds controls and display.</summary>
        public ucPartsNotUsed()
        {
            InitializeComponent();
        }

        /// <summary>Creates, initialises and attaches the controls.</summary>
        /// <param name="parent">Parent panel</param>
        public ucPartsNotUsed(Panel parent)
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
        private void ucPartsNotUsed_Load(object sender, System.EventArgs e)
        {
            // Dates to clock time
            dtpStart.Value = System.DateTime.Today;
            dtpEnd.Value = System.DateTime.Today;

            // Disable the date fields while they are not in use
            dtpStart.Enabled = false;
            // The pickers start disabled to match the default 'Parts never used' mode, which needs
            // no dates.
            dtpEnd.Enabled = false;

            // Select all part types
            string sqlRG;
            // The first SELECT adds a '***' pseudo type labelled No Part Type, unticked and marked
            // active, while every CD46 type starts ticked. Sorting by CD46_ACTIVE descending puts
            // active types, the pseudo type among them, ahead of inactive ones.
            sqlRG = @"
                            SELECT 
                                '***' as CD46_CODE, 
                                'No Part Type' as CD46_DESC,
                                CAST(0 as bit) as INCLUDE, 
                                CAST(1 as bit) as CD46_ACTIVE 
                            union 
                            SELECT CD46_CODE,
                                CD46_DESC, 
                                CAST(1 as bit) as INCLUDE, 
                                CD46_ACTIVE 
                            FROM CD46 
                            order by cd46_active desc, CD46_CODE, CD46_DESC";

            dv = _m_dbCompany.GetDataView(sqlRG, "REPGROUPS");

            dgRepGroup.DataSource = dv;
            // The set of rows stays fixed; only the INCLUDE values are meant to change.
            dv.AllowNew = false;
            dv.AllowDelete = false;
            dgRepGroup.CurrentRowIndex = 0;

            // Both columns share one formatter, so a row's text and its checkbox get the same
            // colours.
            colGroupDesc.CellFormatHandler += ColourPartTypeRow;
            colInclude.CellFormatHandler += ColourPartTypeRow;
            colInclude.AllowNull = false;
            colInclude.BoolValueChanged += colInclude_BoolValueChanged;

            // The flag is raised only here, after the grid is bound, so the chkInclude assignment
            // below reaches the rows.
            _bTypeFlag = true;

            radAllDate.Checked = true;
            // The box starts unchecked, so this fires chkInclude_CheckedChanged and ticks INCLUDE
            // on every row, including the '***' row that the query left unticked.
            chkInclude.Checked = true;
        }

        #endregion
        #region Colation grid changes

        /// <summary>Apply colouring to the inactive part type row.</summary>
        private void ColourPartTypeRow(object sender, TxInterface.CellFormatEventArgs e)
        {
            object _objData = ((DataView)this.dgRepGroup.DataSource)[e.Row]["CD46_ACTIVE"];

            // Colour red if this part type is inactive
            if (_objData == null || _objData == System.DBNull.Value)
                return;

            // Only an explicit false paints red text. Active rows, and the '***' row that the
            // query marks active, keep the default colour.
            if (((bool)_objData) == false)
                e.ForeBrush = Brushes.Red;

            // The current row gets the same colour as the grid's SelectionBackColor and every
            // other row gets white, so the current row still looks selected.
            if (e.Row == this.dgRepGroup.CurrentRowIndex)
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            else
                e.BackBrush = new SolidBrush(Color.White);

        }
        #endregion


        #region Event handlers

        /// <summary>Switch off the select all flag if they switch off any part types</summary>
        private void colInclude_BoolValueChanged(object sender, TxInterface.BoolValueChangedEventArgs e)
        {
            // Only unticking reacts. Ticking a row back never re-ticks chkInclude, even when every
            // row ends up ticked again.
            if (e.Row < dv.Count)
                if (e.BoolValue == false)
                {
                    // Lowering the flag around the assignment lets chkInclude clear without its
                    // handler also clearing INCLUDE on every other row. Restoring the flag lets
                    // the header box work again afterwards.
                    _bTypeFlag = false;
                    chkInclude.Checked = false;
                    _bTypeFlag = true;
                }
        }


        #endregion


        #region Global event handlers

        private void chkInclude_CheckedChanged(object sender, System.EventArgs e)
        {
            // Iterate over the whole parts type grid and alter values
            if (_bTypeFlag == true)
            {
                // Runs only while _bTypeFlag is true, so the header box leaves the rows alone when
                // it changes from colInclude_BoolValueChanged or before load raises the flag.
                foreach (DataRowView dvr in this.dv)
                {
                    dvr["INCLUDE"] = chkInclude.Checked;
                }
            }
        }

        /// <summary>
        /// Choosing 'Parts never used' disables both pickers, and either range option enables them.
        /// </summary>
        private void radAllDate_CheckedChanged(object sender, System.EventArgs e)
        {
            // Disable the date fields
            this.dtpStart.Enabled = this.dtpEnd.Enabled = false;
        }

        private void radRange_CheckedChanged(object sender, System.EventArgs e)
        {
            // Enable the date fields
            this.dtpStart.Enabled = this.dtpEnd.Enabled = true;
        }

        private void rdoRecevieRange_CheckedChanged(object sender, System.EventArgs e)
        {
            // Enable the date fields
            this.dtpStart.Enabled = this.dtpEnd.Enabled = true;
        }
        #endregion
    }
}
