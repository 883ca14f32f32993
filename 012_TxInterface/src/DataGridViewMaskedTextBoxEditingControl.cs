/*
 * Turns the TxMaskedTextBox into the editing control a DataGridView hosts while a cell is being
 * edited, by implementing IDataGridViewEditingControl. The grid passes in itself and the row index
 * through the EditingControl properties. It pushes the cell value in through
 * EditingControlFormattedValue and reads the text back through the formatted-value getters. Any
 * text change sets valueChanged and calls NotifyCurrentCellDirty on the stored grid, so the grid
 * must be assigned before the text changes. Key routing decides, per key and caret position,
 * whether the box or the grid handles navigation keys.
 */
namespace TxInterface
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Design;
    using System.ComponentModel;


/*	contains all proper interfaces to mask control standards
 *  makes masked textbox into a datagridview column editor
 *    mostly, there are probably a few details sub-handled by
 *    an exact DataGridView type.  These column specific things
 *    will not be handled here. 
 * */
    public class DataGridViewMaskedTextBoxEditingControl : TxMaskedTextBox, IDataGridViewEditingControl
    {
        protected int rowIndex;
        protected DataGridView dataGridView;
        /// <summary>
        /// Set on every text or value change and read back by the grid through
        /// EditingControlValueChanged, whose setter lets the grid clear it again.
        /// </summary>
        protected bool valueChanged;

        public DataGridViewMaskedTextBoxEditingControl()
        {
            this.TextChanged += new EventHandler(this.DataGridViewMaskedTextBoxEditingControl_TextChanged);
        }
        /// <summary>
        /// Handler on the public TextChanged event. OnTextChanged below calls base.OnTextChanged,
        /// which raises this event, so both paths set the flag and notify the grid for one change.
        /// </summary>
        private void DataGridViewMaskedTextBoxEditingControl_TextChanged(object sender, EventArgs e)
        {
            valueChanged = true;
            dataGridView.NotifyCurrentCellDirty(true);
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            valueChanged = true;
            dataGridView.NotifyCurrentCellDirty(true);
        }

        #region DataGridView implementation of the IDataGridViewEditingControl
        public Cursor EditingPanelCursor
        {
            get { return System.Windows.Forms.Cursors.IBeam; }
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
                // The value goes in through UnMaskedText, whose override sets Text and then runs
                // the leave handling, while the getter returns the displayed Text. A null value
                // throws here because ToString is called on it.
                this.UnMaskedText = value.ToString();
                valueChanged = true;
                dataGridView.NotifyCurrentCellDirty(true); //sets it dirty, so you should check it for validity
            }
            get
            {
                return this.Text;
            }
        }
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.Text;
        }

        /// <summary>
        /// Returns true to keep a key in the box; otherwise it defers to the grid. For arrows, Home
        /// and End, the box keeps the key unless the caret already sits at the edge it would move
        /// past. Example: with text "1234", no selection and the caret at 4, Right returns the
        /// negation of dataGridViewWantsInputKey, so the grid can move to the next cell; with the
        /// caret at 2 the box keeps the key.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Right:
                    if (this.SelectionLength == 0 && this.SelectionStart == this.Text.Length)
                        return !dataGridViewWantsInputKey;
                    return true;    //true tells it that it wants that key.
                case Keys.Left:
                    if (this.SelectionLength == 0 && this.SelectionStart == 0)
                        return !dataGridViewWantsInputKey;
                    return true;    //true tells it that it wants that key.
                case Keys.Home:
                case Keys.End:
                    // Home and End are passed on only when the whole text is selected, as after
                    // PrepareEditingControlForEdit(true); otherwise they move the caret inside the
                    // box.
                    if (this.SelectionLength == this.Text.Length)
                        return !dataGridViewWantsInputKey;
                    return true;    //true tells it that it wants that key.
                case Keys.Next:
                case Keys.Prior:
                    // Page keys stay in the box once the value has changed, so the grid does not
                    // page away while an edit is pending.
                    if (valueChanged)
                        return true;    //true tells it that it wants that key.
                    return !dataGridViewWantsInputKey;
                case Keys.Delete:
                    // Delete is kept while there is something to delete: a selection, or a
                    // character to the right of the caret.
                    if (this.SelectionLength > 0 || this.SelectionStart < this.Text.Length)
                        return true;    //true tells it that it wants that key.
                    return !dataGridViewWantsInputKey;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>
        /// With selectAll false, the caret position comes from the length of this control's
        /// ToString() output.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
                this.SelectAll();
            else
                this.SelectionStart = this.ToString().Length;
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
        /// Copies font, colours and alignment from the cell style so the box matches the cell it
        /// covers.
        /// </summary>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            ForeColor = dataGridViewCellStyle.ForeColor;
            BackColor = dataGridViewCellStyle.BackColor;
            TextAlign = translateAlignment(dataGridViewCellStyle.Alignment);
        }

        public bool EditingControlValueChanged
        {
            set { valueChanged = value; }
            get { return valueChanged; }
        }
        /// <summary>
        /// Maps the nine cell alignments to the three text-box alignments by column position only.
        /// NotSet, or any other value, reaches the default case and throws ArgumentException, so
        /// the cell style must carry an explicit alignment.
        /// </summary>
        private static HorizontalAlignment translateAlignment
                (DataGridViewContentAlignment align)
        {
            switch (align)
            {
                case DataGridViewContentAlignment.BottomLeft:
                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.TopLeft:
                    return HorizontalAlignment.Left;
                case DataGridViewContentAlignment.BottomCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.TopCenter:
                    return HorizontalAlignment.Center;
                case DataGridViewContentAlignment.BottomRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.TopRight:
                    return HorizontalAlignment.Right;
                default:
                    throw new ArgumentException("Error: Invalid Content Alignment!");
            }
        }
        #endregion

        #region Required overrides 
        /// <summary>
        /// Each override in this region only calls its base method.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
        }
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
        }

        protected override void OnModifiedChanged(EventArgs e)
        {
            base.OnModifiedChanged(e);
        }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
        }

        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            base.OnValidating(e);
        }
        #endregion



			// neecessary overloads:

		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value; 
			}
		}

        /// <summary>
        /// Stores the raw value, copies a non-null value into Text, then calls OnLeave with a null
        /// argument. This means any leave handling in the base control runs on every assignment and
        /// must accept a null EventArgs.
        /// </summary>
        public override string UnMaskedText
        {
            set
            {
                this.unMaskedText = value;
                if (unMaskedText != null)
                {
                    Text = value;
                }
                OnLeave(null);
            }
            get
            {
                return this.unMaskedText;
            }
        }
    }
}
