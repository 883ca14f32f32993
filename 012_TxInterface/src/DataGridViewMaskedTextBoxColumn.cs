/*
 * A grid column whose cells are masked text box cells. It stores the editing settings: mask,
 * length and digit limits, negatives, null handling, error notification and default meridiem. The
 * cell copies these into its editing control each time editing begins. The setters only store
 * values, so a change takes effect at the next edit and is not checked here. Clone copies every
 * setting onto the base clone so a copied column edits the same way.
 */
using System;
using System.Windows.Forms;


namespace TxInterface
  {
   public class DataGridViewMaskedTextBoxColumn : DataGridViewColumn
    {   private Type validatingType;

        private Mask _mask;
        private int _maxDecimalPlaces;
        private int _maxIntegerPlaces;
        private bool _allowNegetiveNumbers;
        private bool _allowNullValue;
        private bool _useErrorNotification;
        private string _strDefaultMeridiem;
        private int _maxLength;

        /// <summary>
        /// The template cell passed here is the one the grid copies for new rows.
        /// </summary>
        public DataGridViewMaskedTextBoxColumn() : base(new DataGridViewMaskedTextBoxCell())
          {
          }


        //necessary in order to assign this column to additional columns in the DataGridView
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            // Null is accepted. Any other cell type fails before the base stores it, so
            // template-built cells stay masked text box cells.
            set
            {
                // Ensure that the cell used for the template is a DataGridViewMaskedTextBoxCell.
                if ((value != null) &&
                    !typeof(DataGridViewMaskedTextBoxCell).IsAssignableFrom(value.GetType()))
                {
                    string strMsg = "Cell type is not based upon the DataGridViewMaskedTextBoxCell.";
                    throw new InvalidCastException(strMsg);
                }
                base.CellTemplate = value;
            }
        }

        public Mask Mask
          {
            get { return _mask; }
            set { _mask = value; }
          }
        public int MaxLength
          {
            get { return _maxLength; }
            set { _maxLength = value; }
          }
        
        public int MaxDecimalPlaces
          {
            get { return _maxDecimalPlaces; }
            set { _maxDecimalPlaces = value; }
          }

        public int MaxIntegerPlaces
          {
            get { return _maxIntegerPlaces; }
            set { _maxIntegerPlaces = value; }
          }

        public bool AllowNegetives
          {
            get { return _allowNegetiveNumbers; }
            set { _allowNegetiveNumbers = value; }
          }

        public bool AllowNullValue
          {
            get { return _allowNullValue; }
            set { _allowNullValue = value; }
          }

        public bool UseErrorNotification
          {
            get { return _useErrorNotification; }
            set { _useErrorNotification = value; }
          }

        /// <summary>
        /// The string is passed unchanged to the editing control's DefaultMeridiem.
        /// </summary>
        public string DefaultMeridiem
          {
            get { return _strDefaultMeridiem; }
            set { _strDefaultMeridiem = value; }
          }

        /// <summary>
        /// Unlike DataGridViewDateTimeColumn, setting this leaves the template and existing cells
        /// alone. Their own ValidatingType stays String unless set on the cell.
        /// </summary>
        public virtual Type ValidatingType
          {
            get { return validatingType; }
            set { validatingType = value; }
          }


        public override Object Clone()
          {
              // The base clone does not carry the fields declared here, so each one is assigned
              // explicitly below.
              DataGridViewMaskedTextBoxColumn Column = (DataGridViewMaskedTextBoxColumn)base.Clone();
              Column.Mask = this.Mask;
              Column.MaxLength = this.MaxLength;
              Column.MaxDecimalPlaces = this.MaxDecimalPlaces;
              Column.MaxIntegerPlaces = this.MaxIntegerPlaces;
              Column.AllowNegetives = this.AllowNegetives;
              Column.AllowNullValue = this.AllowNullValue;
              Column.UseErrorNotification = this.UseErrorNotification;
              Column.DefaultMeridiem = this.DefaultMeridiem;
              Column.ValidatingType = this.ValidatingType;
              return Column;
          }
  
  } // DataGridViewMaskedTextBoxColumn
} // TxInterface
