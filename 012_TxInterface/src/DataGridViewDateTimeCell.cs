/*
 * A text cell whose in-place editor is the date editing control. When the cell belongs to a
 * DataGridViewDateTimeColumn, editing starts with the control loaded from the cell's formatted
 * text. The cell also keeps a ValidatingType, which starts as DateTime and which the column pushes
 * onto its template and row cells.
 */
using System;
using System.Windows.Forms;

namespace TxInterface
  {
  public class DataGridViewDateTimeCell : DataGridViewTextBoxCell
    {   private Type validatingType;
        
        public DataGridViewDateTimeCell()
        {
            validatingType = typeof(DateTime);
        }

        // override InitializeEditingControl
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) 
          {
          base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
          DataGridViewDateTimeEditingControl ctl = this.DataGridView.EditingControl as DataGridViewDateTimeEditingControl;

          DataGridViewColumn column = this.OwningColumn;
          if (column is DataGridViewDateTimeColumn)
            {
              try
                {
                    // Text that Convert.ToDateTime cannot parse throws here, and the empty catch
                    // swallows it. The control then keeps whatever date it already held.
                    ctl.Value = Convert.ToDateTime(initialFormattedValue.ToString());                    
                }
                catch
                {               
                }
            
            }
          } // InitializeEditingControl

        //the following override causes the DataGridViewCell class to drop the 
        // base behavior of using the editing control associated with the cell's type
        public override Type EditType
          { get { return typeof(DataGridViewDateTimeEditingControl); } }

        /// <summary>
        /// DataGridViewDateTimeColumn.ValidatingType writes this on the template and on shared row
        /// cells. Nothing in the cell reads it.
        /// </summary>
        public virtual Type ValidatingType
          { get { return validatingType; }
            set { validatingType = value; }
            }
    } // DataGridViewDateTimeCell
  }
