/*
 * Provides a DataGridView text column whose cells accept only signed decimal numbers with a
 * limited count of whole and decimal digits. The column holds the two limits and installs the cell
 * as its template. The cell reads the limits back through OwningColumn on every key press. When
 * editing starts, the cell hooks KeyPress and LostFocus on the grid's editing control and
 * CellEndEdit on the grid, and builds every text change itself. It unhooks all three handlers when
 * focus leaves or the edit ends.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace TxInterface
{
    /// <summary>
    /// Custom editable numeric textbox column for datagrid control 
    /// supports decimal and integer
    /// </summary>
    public class DataGridViewDecimalColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// Both limits default to 9 digits. The cell's key handler reads them on each key, so a
        /// change takes effect on the next key press.
        /// </summary>
        int _maxDecimalNum = 9;
        int _maxWholeNum = 9;

        public int MaxDecimalNum
        {
            get { return _maxDecimalNum; }
            set { _maxDecimalNum = value; }
        }

        public int MaxWholeNum
        {
            get { return _maxWholeNum; }
            set { _maxWholeNum = value; }
        }

        public DataGridViewDecimalColumn()
            : base()
        {
            // Every constructor installs the decimal cell as the template, so new cells in this
            // column are DataGridViewDecimalCell and the cell's cast of OwningColumn succeeds.
            this.CellTemplate = new DataGridViewDecimalCell();
        }

        public DataGridViewDecimalColumn(int maxDecNum)
            : base()
        {
            this.CellTemplate = new DataGridViewDecimalCell();
            _maxDecimalNum = maxDecNum;
        }

        public DataGridViewDecimalColumn(int maxDecNum, int maxWholeNum)
            : base()
        {
            this.CellTemplate = new DataGridViewDecimalCell();
            _maxDecimalNum = maxDecNum;
            _maxWholeNum = maxWholeNum;
        }
    }

    public class DataGridViewDecimalCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Holds the grid's editing control only between InitializeEditingControl and the next
        /// release; null means this cell has no handlers attached to it.
        /// </summary>
        DataGridViewTextBoxEditingControl _ec;

        // Gets a reference to the DataGridView edit control.
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Removes handlers left over from an earlier edit of this cell before hooking new
            // ones, so a single key press is not handled twice.
            ReleaseEvents();

            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            _ec = (DataGridViewTextBoxEditingControl)DataGridView.EditingControl; 

            _ec.KeyPress += new KeyPressEventHandler(_ec_KeyPress);
            DataGridView.CellEndEdit += new DataGridViewCellEventHandler(DataGridView_CellEndEdit);
            _ec.LostFocus += new EventHandler(_ec_LostFocus);
            // False in a flag means that handler is attached and still has to be removed;
            // ReleaseEvents sets each flag back to true as it removes the handler.
            bReleaseEndEdit = false;
            bReleaseLostFocus = false;
            bReleaseKeyPress = false;

        }
        private bool bReleaseEndEdit = true;
        private void _ec_LostFocus(object sender, EventArgs e)
        {

            if (_ec != null)
            {
                _ec.KeyPress -= new KeyPressEventHandler(_ec_KeyPress);
                // ReleaseEvents unhooks the remaining handlers and clears _ec itself, so the call
                // after this block finds _ec null and does nothing. Removing a delegate that is
                // not attached is a no-op for .NET events.
                ReleaseEvents();
                _ec = null;
            }
            ReleaseEvents();
        }
        private void DataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

            if (_ec != null)
            {
                _ec.KeyPress -= new KeyPressEventHandler(_ec_KeyPress);
                ReleaseEvents();
                _ec = null;
            }
            ReleaseEvents();
        }

        private bool bReleaseLostFocus = true;
        private bool bReleaseKeyPress = true;
        /// <summary>
        /// Unhook the events only the first time
        /// </summary>
        private void ReleaseEvents()
        {
            // Does nothing once _ec is null. Otherwise it removes each handler whose flag is still
            // false and clears _ec, so the editing control stays unlinked from this cell until the
            // next InitializeEditingControl.
            if (_ec != null)
            {
                if (!bReleaseLostFocus)
                {
                    _ec.LostFocus -= new EventHandler(_ec_LostFocus);
                    bReleaseLostFocus = true;
                }

                if (!bReleaseEndEdit)
                {
                    DataGridView.CellEndEdit -= new DataGridViewCellEventHandler(DataGridView_CellEndEdit);
                    bReleaseEndEdit = true;
                }
                if (!bReleaseKeyPress)
                {
                    _ec.KeyPress -= new KeyPressEventHandler(_ec_KeyPress);
                    bReleaseKeyPress = true;
                }

                _ec = null;
            }
        }


        void _ec_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Assumes the cell belongs to a DataGridViewDecimalColumn; the cast throws for any
            // other owning column.
            DataGridViewDecimalColumn col = (DataGridViewDecimalColumn)this.OwningColumn;
            if (_ec != null)
            {
                // Every key that reaches this handler is marked handled at the end, so the editing
                // control never inserts text itself; letters and other unlisted keys are simply
                // dropped.
                if (char.IsDigit(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == '-')
                {
                    
                    // Once the whole part is full, a typed digit becomes the first decimal. With
                    // MaxWholeNum 3 and text "123", pressing 4 first appends "." and moves the
                    // caret to the end.
                    if (char.IsDigit(e.KeyChar) && _ec.SelectionLength == 0 && Regex.IsMatch(_ec.Text, @"^-?\d{" + col.MaxWholeNum + "}$"))
                        _ec.AppendText(".");
                    // Accepts an optional minus and up to MaxWholeNum digits with an optional dot,
                    // or the same followed by a dot and up to MaxDecimalNum decimals. "-" and "."
                    // alone also match, so partial entries can be typed.
                    string textBoxString = @"^(-?\d{0," + col.MaxWholeNum.ToString() + @"}\.?|-?\d{0," + col.MaxWholeNum.ToString() + @"}\.\d{0," + col.MaxDecimalNum.ToString() + @"})$";

                    Regex reg = new Regex(textBoxString);
                    int selectPos = _ec.SelectionStart;

                    string str;
                    //first confirm there is no selection
                    if (_ec.SelectionLength > 0)
                    {
                        //there's a selection need to remove this selection

                        //remove the selected text
                        str = _ec.Text.Remove(_ec.SelectionStart, _ec.SelectionLength);
                        //put the pressed key into where the text was
                        str = str.Insert(_ec.SelectionStart, e.KeyChar.ToString());
    
                    }
                    else
                    {
                        str = _ec.Text.Insert(_ec.SelectionStart, e.KeyChar.ToString());
                    }
                    // The key is applied only if the resulting text matches. Continuing the
                    // example, "123.4" matches and the caret is placed just after the 4.
                    if (reg.IsMatch(str))
                    {
                        _ec.Text = str;
                        _ec.SelectionStart = selectPos + 1;
                    }
                }
                else if (e.KeyChar == 8) // backspace
                {
                    // Backspace has to be done here because the key is marked handled. With no
                    // selection it removes the character before the caret and steps back; with a
                    // selection it removes that range and keeps the caret at its start.
                    int selectPos = _ec.SelectionStart;
                    int selectLength = _ec.SelectionLength; // amount of selection that has been made

                    if (selectLength == 0 && selectPos > 0)
                    {
                        _ec.Text = _ec.Text.Remove(_ec.SelectionStart - 1, 1);
                        selectLength = 0;
                        selectPos--;
                    }
                    else if (selectLength > 0)
                    {
                        _ec.Text = _ec.Text.Remove(_ec.SelectionStart, _ec.SelectionLength);
                        selectLength = 0;
                    }

                    _ec.SelectionStart = selectPos;
                    _ec.SelectionLength = selectLength;

                }
                e.Handled = true; // essentially cancels invalid branch criteria
            }
        }
    }
}
