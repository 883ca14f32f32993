using System;
using System.Windows.Forms;


namespace TxInterface
  {
   /// <summary>
   /// Column whose cells default to DataGridViewDateTimeCell.
   /// </summary>
   public class DataGridViewDateTimeColumn: DataGridViewColumn 
   {  private Type validatingType;

      public DataGridViewDateTimeColumn() : base(new DataGridViewDateTimeCell())
      {
      }


      //necessary in order to assign this column to additional columns in the DataGridView
      public override DataGridViewCell CellTemplate
        {
        get { return base.CellTemplate; }
        set
            {
            // Null is accepted. Any template that is not a DataGridViewDateTimeCell or
            // derived from it throws InvalidCastException.
            if (value != null && 
                !typeof(DataGridViewDateTimeCell).IsAssignableFrom(value.GetType()))
				      {
                        string strMsg = "Cell type is not based upon the DataGridViewDateTimeCell.";
                        throw new InvalidCastException(strMsg);
				      }
			      base.CellTemplate = value;
            }
        }

      public virtual Type ValidatingType
        { get { return validatingType; }
          set { 
            // An unchanged value skips the walk over every row.
            if(validatingType != value)
              {
                validatingType = value;
           
                DataGridViewDateTimeCell Cell;
              
                //apply to teh template
                Cell = (DataGridViewDateTimeCell)this.CellTemplate;
                Cell.ValidatingType = value;

                 //and apply this change to existing cells of the same type
                if(this.DataGridView != null && this.DataGridView.Rows != null)
                  {
                  int iRowCount = this.DataGridView.Rows.Count;
                  for (int iRow = 0; iRow < iRowCount; iRow++)
                    {
                    // SharedRow reads the cell without unsharing the row. A shared row's cell
                    // serves every row that shares it, so one assignment covers them all.
                    DataGridViewCell RowCell = this.DataGridView.Rows.SharedRow(iRow).Cells[this.Index];

                    if (RowCell is DataGridViewDateTimeCell)
                      {
                      Cell = (DataGridViewDateTimeCell)RowCell;
                      Cell.ValidatingType = value;
                      }
                    }
                }
              }
            }
        }
    }
  }
