/*
 * Grid that raises OnRowDelete with the current row's index when Delete is pressed while the grid
 * has focus. The key is then always passed to the base class.
 */
using System;
using System.Windows.Forms;

namespace TxInterface
{
    public class TxDataGridViewWithDelete : TxDataGridView
    {
        public event OnRowDeleteEventHandler OnRowDelete;

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if ((keyData == (Keys.Delete)) && Focused && (OnRowDelete != null) && (CurrentRow != null))
            {
                OnRowDeleteArgs e = new OnRowDeleteArgs(CurrentRow.Index);
                OnRowDelete(this, e);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }  
}
