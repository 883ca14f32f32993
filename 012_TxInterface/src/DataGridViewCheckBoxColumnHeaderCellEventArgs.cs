/*
 * Event data that carries a single checked state, given to the constructor and read-only outside
 * the class.
 */
using System;
using System.Windows.Forms;

namespace TxInterface
{
    public class DataGridViewCheckBoxColumnHeaderCellEventArgs : EventArgs
    {
        public DataGridViewCheckBoxColumnHeaderCellEventArgs(bool bChecked) : base()
        {
            this.Checked = bChecked;
        }
        public bool Checked { get; private set; }
    }   
   
}
