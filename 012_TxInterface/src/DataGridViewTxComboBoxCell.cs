/*
 * Provides the cell for DataGridViewTxComboBoxColumn: it stores a lookup key as its value, shows
 * the matching display text from a DataView, and edits through
 * DataGridViewTxComboBoxEditingControl. The lookup source is the cell's own DataSource when set,
 * otherwise the column's; the value and display member names always come from the column. When
 * editing starts, the shared editing control is rebound to that source and preselected with the
 * cell's value. The selected value it returns is stored unchanged as the new cell value.
 */
namespace TxInterface
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    
    /*	the cell that will be used to put things in
     *	
     *  has the specific editing control talked about in 
     *	documentation.
     * */
    public class DataGridViewTxComboBoxCell : DataGridViewTextBoxCell
    {
		private System.Type validatingType;
        public Boolean AutoSort
        {
            set
            {
                _autoSort = value;
            }
            get
            {
                return _autoSort;
            }
        }
        private bool _autoSort = true;
        private System.Drawing.Brush inactiveColor = System.Drawing.Brushes.Red;
		
		public DataGridViewTxComboBoxCell()
		{
            // Copies the column's SortByDefault only if the cell already belongs to such a column.
            // Otherwise AutoSort keeps its default of true until something sets it, such as the
            // column's SortByDefault setter acting on the template.
            DataGridViewTxComboBoxColumn tempC;
            if (this.OwningColumn is DataGridViewTxComboBoxColumn)
            {
                tempC = this.OwningColumn as DataGridViewTxComboBoxColumn;
                AutoSort = tempC.SortByDefault;
            }
			validatingType = typeof(string);
		}
        public Brush InactiveColor
        {
            set
            {
                inactiveColor = value;
            }
            get
            {
                return inactiveColor;
            }
        }
        private string inactiveField;
        public string InactiveField
        {
            set
            {
                inactiveField = value;
            }
            get
            {
                return inactiveField;
            }
        }
        /// <summary>
        /// Per-cell lookup view. When null, the column's DataSource is used for both display and
        /// editing.
        /// </summary>
        private System.Data.DataView dataSource;
        public System.Data.DataView DataSource
        {
            set
            {
                dataSource = value;
            }
            get
            {
                return dataSource;
            }
        }
        protected override object GetFormattedValue
                (object value, int rowIndex,
                ref DataGridViewCellStyle cellStyle,
                System.ComponentModel.TypeConverter valueTypeConverter,
                System.ComponentModel.TypeConverter formattedValueTypeConverter,
                DataGridViewDataErrorContexts context) 
        {
            // The base result is the value as text; an empty result skips the lookup.
            object retVal = base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            if (retVal.ToString() != "")
            {
                // Linear scan: the first row whose ValueMember field, as a string, equals the
                // value as a string wins, so 3 and "3" match. Example: value 3 and a row with
                // ValueMember 3 and DisplayMember "Closed" shows "Closed"; with no match the base
                // text is shown.
                DataView tempView;
                //lets grab the datasource beforehand.
                tempView = null;
                if (this.DataSource == null)
                {
                    tempView = ((DataGridViewTxComboBoxColumn)this.OwningColumn).DataSource;
                }
                else{
                    tempView = DataSource;
                    
                }

                //if we got a datasource
                if (tempView != null)
                {
                    //for every row in the current data source
                    foreach (DataRowView drv in tempView)
                    {
                        //lets see if this datasource row equals the value we see
                        if (value != null && drv[((DataGridViewTxComboBoxColumn)this.OwningColumn).
                            ValueMember].ToString() == value.ToString())
                        {
                            //if they are the same then return the same one
                            //output calculated value
                            return drv[((DataGridViewTxComboBoxColumn)this.OwningColumn).
                        DisplayMember];
                        }
                    }
                }
            }
            return retVal;
        }
		public override void InitializeEditingControl
		(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) 
		{
			base.InitializeEditingControl
				(rowIndex, initialFormattedValue, dataGridViewCellStyle);

			// The grid reuses one editing control per EditType, so whatever a previous cell bound
			// is cleared here before rebinding.
			DataGridViewTxComboBoxEditingControl ctl = 
				DataGridView.EditingControl as DataGridViewTxComboBoxEditingControl;
            DataGridViewTxComboBoxColumn c;
            //Handle my own datasource issues?
            DataGridViewColumn col = OwningColumn;
            if (col is DataGridViewTxComboBoxColumn)
            {
                c = col as DataGridViewTxComboBoxColumn;
                ctl.AutoSort = AutoSort;
                // Members and source are reset first so no member name from a previous source is
                // applied to the new one. The members are then set only if the source has a column
                // named ValueMember.
                ctl.ValueMember = "";
                ctl.DisplayMember = "";
                ctl.InactiveField = "";
                ctl.InactiveItemColor = System.Drawing.Brushes.Red;
                ctl.DataSource = null;
                ctl.DataSource = DataSource != null ? DataSource : c.DataSource;
                if (ctl.DataSource != null && ((DataView)ctl.DataSource).Table.Columns.IndexOf(c.ValueMember) > -1)
                {
                    ctl.ValueMember = c.ValueMember;
                    ctl.DisplayMember = c.DisplayMember;
                    // A non-empty InactiveField on the cell overrides the column's, and the colour
                    // follows the same choice, so the cell's InactiveColor is used only together
                    // with its own field.
                    ctl.InactiveField = InactiveField != null && InactiveField != "" ? InactiveField : c.InactiveField;
                    ctl.InactiveItemColor = InactiveField != null && InactiveField != "" ? InactiveColor : c.InactiveItemColor;
                    // RowIndex is -1 for a shared row, so preselecting is skipped there.
                    if (RowIndex > -1 && Value != null)
                    {
                        ctl.SelectedValue = Value;
                    }
                }
                // DropDownList lets the user pick only from the list, so the edited value always
                // comes from the bound rows.
                ctl.DropDownStyle = ComboBoxStyle.DropDownList;
            }
		}
		
		public override Type EditType
		{
			get
			{
				return typeof(DataGridViewTxComboBoxEditingControl);
			}
		}
		
		public virtual Type ValidatingType
		{
			set
			{
				this.validatingType = value;
			}
			get
			{
				return this.validatingType;
			}
		}
		
		public override object Clone()
		{
			DataGridViewTxComboBoxCell dataGridViewCell;
			dataGridViewCell = (DataGridViewTxComboBoxCell)base.Clone();
            dataGridViewCell.AutoSort = AutoSort;
			dataGridViewCell.ValidatingType = ValidatingType;
            dataGridViewCell.InactiveColor = InactiveColor;
            dataGridViewCell.InactiveField = InactiveField;
            dataGridViewCell.DataSource = DataSource;
			return dataGridViewCell;
		}
		
		public override object ParseFormattedValue
		(	object formattedValue,
			DataGridViewCellStyle cellStyle,
			System.ComponentModel.TypeConverter formattedValueTypeConverter,
			System.ComponentModel.TypeConverter valueTypeConverter)
		{
			// Returns the editing control's SelectedValue unchanged, so the cell stores the key
			// and GetFormattedValue turns it back into display text.
			return formattedValue;
		}
	}
}
