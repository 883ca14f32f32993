namespace TxInterface
{

    using System;
    using System.Data; //so I can get access to the datasource
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    /*	like a regular dataviewgridcombobox, except with some added support
     *	allows the dropdown box to have a different colour value based upon
     *	a marker field in the datasource.
     *	You will also be able to specify the datasource directly on this window,
     *	just to make life a little easier.
     *
     *	Also allows setting properties on the inclosed dropdown.
     */
    public class DataGridViewTxComboBoxColumn : DataGridViewColumn
    {
		/// <summary>
		/// Combo box column. It can hold the lookup DataView, member names and inactive-item
		/// settings itself, and its cells fall back on them.
		/// </summary>
		private System.Type validatingType;
        private bool _sortByDefault = true;
        private string _inactiveField;
        private Brush _inactiveItemColor = System.Drawing.Brushes.Red;
        private string _valueMember;
        private string _displayMember;
        private System.Data.DataView _dataSource;
        
        [DefaultValue(true), Description("Automatically sort the datasource based on InactiveField and DisplayMember"), 
            Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public bool SortByDefault
        {
            get
            {
                return _sortByDefault;
            }
            set
            {
                // The value is pushed to the template so that cells cloned from it later inherit
                // it. Cells that already exist keep their own AutoSort.
                this._sortByDefault = value;
                if (this.CellTemplate != null && this.CellTemplate is DataGridViewTxComboBoxCell)
                {
                    ((DataGridViewTxComboBoxCell)this.CellTemplate).AutoSort = value;
                }
            }
        }
        public string InactiveField
        {
            get
            {
                return _inactiveField;
            }
            set
            {
                _inactiveField = value;
            }
        }
        public Brush InactiveItemColor
        {
            get
            {
                return _inactiveItemColor;
            }
            set
            {
                _inactiveItemColor = value;
            }
        }
        public string ValueMember
        {
            get
            {
                return _valueMember;
            }
            set
            {
                _valueMember = value;
            }
        }
        public string DisplayMember
        {
            get
            {
                return _displayMember;
            }
            set
            {
                _displayMember = value;
            }
        }
        public System.Data.DataView DataSource
        {
            get
            {
                return _dataSource;
            }
            set
            {
                _dataSource = value;
            }
        }
		
		/// <summary>
		/// The template instance is the one cloned for each new row.
		/// </summary>
		public DataGridViewTxComboBoxColumn() : base(new DataGridViewTxComboBoxCell())
		{
		}
		
		public override System.Windows.Forms.DataGridViewCell CellTemplate
		{
			set	
			{	//Just so it doesn't die if the cell is based on
				//the wrong cell template
				if (value != null &&
					!value.GetType().IsAssignableFrom(typeof(DataGridViewTxComboBoxCell)))
				{
					string error = "Cell type is not based upon the DataGridViewTxComboBoxCell.";
					throw new InvalidCastException(error);
				}
				base.CellTemplate = value;
			}
            get
            {
                return base.CellTemplate;
            }
		}
		
		public virtual System.Type ValidatingType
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
		
		/// <summary>
		/// The base clone copies only the standard column state. The added properties are copied
		/// here, and the DataSource reference is shared.
		/// </summary>
		public override object Clone()
		{
			DataGridViewTxComboBoxColumn dataGridViewColumn = 
				(DataGridViewTxComboBoxColumn)base.Clone();
            dataGridViewColumn.SortByDefault = this.SortByDefault;
            dataGridViewColumn.InactiveField = this.InactiveField;
            dataGridViewColumn.InactiveItemColor = this.InactiveItemColor;
            dataGridViewColumn.ValueMember = this.ValueMember;
            dataGridViewColumn.DisplayMember = this.DisplayMember;
            dataGridViewColumn.DataSource = this.DataSource;
			dataGridViewColumn.validatingType = this.ValidatingType;
			return dataGridViewColumn;
		}
	}
}
