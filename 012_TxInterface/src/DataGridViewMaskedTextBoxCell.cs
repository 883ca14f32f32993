using System;
using System.Windows.Forms;
using System.Data;

namespace TxInterface
  {
   /// <summary>
   /// Text cell edited through the masked control. Each time editing starts, it copies the owning
   /// column's mask settings into the control.
   /// </summary>
   public class DataGridViewMaskedTextBoxCell : DataGridViewTextBoxCell
    {
        private Type validatingType;

        public DataGridViewMaskedTextBoxCell()
        {
            validatingType = typeof(System.String);
        }

        public override void InitializeEditingControl( int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
          {
          base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

          // Read after the base call, which has already set up the editing control for this cell.
          DataGridViewMaskedTextBoxEditingControl MaskedEditCtrl = this.DataGridView.EditingControl as DataGridViewMaskedTextBoxEditingControl;

          // Get the current value of the cell and make sure that it is displayed
          //   as unmasked if the Mask property is being used.
          DataGridViewMaskedTextBoxColumn MaskedCol;
          DataGridViewColumn col = this.OwningColumn;
          // Settings are copied only from a masked column. Otherwise the control keeps whatever
          // settings it already has.
          if (col is DataGridViewMaskedTextBoxColumn)
            {
            MaskedCol = col as DataGridViewMaskedTextBoxColumn;
            //initialize some cell style properties
            MaskedEditCtrl.Masked = MaskedCol.Mask;
            MaskedEditCtrl.MaxDecimalPlaces = MaskedCol.MaxDecimalPlaces;
            MaskedEditCtrl.MaxIntegerPlaces = MaskedCol.MaxIntegerPlaces;
            MaskedEditCtrl.AllowNegetives = MaskedCol.AllowNegetives;
            MaskedEditCtrl.AllowNullValue = MaskedCol.AllowNullValue;
            MaskedEditCtrl.UseErrorNotification = MaskedCol.UseErrorNotification;
            MaskedEditCtrl.DefaultMeridiem = MaskedCol.DefaultMeridiem;
            MaskedEditCtrl.MaxLength = MaskedCol.MaxLength;

            // The raw value is read only when the grid is bound to a DataView by DataPropertyName
            // and the value is not DBNull. The grid row index is used as the view index, so grid
            // rows and view rows must be in the same order.
            if(this.OwningColumn != null &&
               this.OwningColumn.DataPropertyName != null &&
               this.OwningColumn.DataPropertyName != "" &&
               this.DataGridView.DataSource != null &&
               this.DataGridView.DataSource is DataView &&
               ((DataView)this.DataGridView.DataSource)[rowIndex][this.OwningColumn.DataPropertyName] != System.DBNull.Value)
              { 

                 // The underlying value goes in as unmasked text, so the control applies its own
                 // mask instead of reusing the grid's formatted string.
                 MaskedEditCtrl.UnMaskedText = ((DataView)this.DataGridView.DataSource)[rowIndex][this.OwningColumn.DataPropertyName].ToString();

                }
            }
          }

        //the following override causes the DataGridViewCell class to drop the 
        // base behavior of using the editing control associated with the cell's type
        public override Type EditType
          { get { return typeof(DataGridViewMaskedTextBoxEditingControl); }
           }

        // This has to do with our enhancement to the control - custom
        // validation based on the control's value instead of the formatted
        // string as the .NET Masked Edit Control does.
        public virtual Type ValidatingType
          { get { return validatingType; }
            set { validatingType = value;  }
            }

        /// <summary>
        /// Copies ValidatingType into the clone so the copy keeps it.
        /// </summary>
        public override object Clone()
          {
            DataGridViewMaskedTextBoxCell Cell = (DataGridViewMaskedTextBoxCell)base.Clone();
            Cell.ValidatingType = this.ValidatingType; 
            return Cell;
          }

     } // DataGridViewMaskedTextBoxCell
 } // TxInterface
