/*
 * Hosts a ComboBox as the grid's editing control for DataGridViewTxComboBoxCell. The cell binds
 * the list and preselects a value. Every change of the selected value sets valueChanged and marks
 * the grid's current cell dirty, and the grid reads SelectedValue back as the formatted value.
 * Only the Up and Down arrows are always kept from the grid.
 */
namespace TxInterface
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    
    /* The editing control which allows us to put stuff in
     * */
    public class DataGridViewTxComboBoxEditingControl : ComboBox, IDataGridViewEditingControl
    {
        protected int rowIndex;
        protected DataGridView dataGridView;
        protected bool valueChanged;

        public DataGridViewTxComboBoxEditingControl()
        {
        }

        protected override void OnSelectedValueChanged(EventArgs e)
        {
            base.OnSelectedValueChanged(e);
            valueChanged = true;
            // Needs EditingControlDataGridView to be assigned first, since dataGridView is used
            // directly here.
            dataGridView.NotifyCurrentCellDirty(true);
        }


        #region implementation required
        public Cursor EditingPanelCursor
        {
            get { return Cursors.Arrow; }
        }

        public DataGridView EditingControlDataGridView
        {
            set { dataGridView = value; }
            get { return dataGridView; }
        }

        public object EditingControlFormattedValue
        {
            set
            {
                this.SelectedValue = value;
                valueChanged = true;
                dataGridView.NotifyCurrentCellDirty(true); //sets it dirty, so you should check it for validity
            }
            get
            {
                return this.SelectedValue;
            }
        }
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.SelectedValue;
        }

        /// <summary>
        /// Up and Down stay in the box to change the selection; every other key goes to the grid
        /// whenever the grid wants it.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Down:
                    return true;
                case Keys.Up:
                    return true;    //true tells it that it wants that key.
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>
        /// Does nothing; the selection is set by the cell through SelectedValue.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public int EditingControlRowIndex
        {
            set { rowIndex = value; }
            get { return rowIndex; }
        }

        /// <summary>
        /// Only font and colours are copied from the cell style.
        /// </summary>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            ForeColor = dataGridViewCellStyle.ForeColor;
            BackColor = dataGridViewCellStyle.BackColor;
        }

        public bool EditingControlValueChanged
        {
            set { valueChanged = value; }
            get { return valueChanged; }
        }
        #endregion
    }
}
