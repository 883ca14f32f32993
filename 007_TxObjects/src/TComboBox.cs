using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TxObjects
{
    public class TComboBox : ComboBox
    {
        private string MatchingText = "";
        private long autoCompleteTimeStamp = 0;
        private int _selectedIndex = -1;

        public TComboBox() : base()
        {
        }

        /// <summary>
        /// Returns true only when a WM_CHAR keystroke was applied to the search; WM_KEYDOWN
        /// (Delete) and Backspace return false so the base class still sees them.
        /// </summary>
        private bool InterceptAutoCompleteKeystroke(Message m)
        {
            if (m.Msg == 0x100) // WM_KEYDOWN
            {
                if ((int)m.WParam == 46) // VK_DELETE
                {
                    // clear search text and show all
                    MatchingText = "";
                    autoCompleteTimeStamp = DateTime.Now.Ticks;
                    if (this.Items.Count > 0)
                        SelectedIndex = 0;
                    return false;
                }
            }
            else if (m.Msg == 0x0102)  // WM_CHAR
            {
                Char c = (Char)(int)m.WParam;
                if (c == 8) //VK_BACK
                {
                    // remove last character from existing matchingtext
                    DateTime now = DateTime.Now;
                    // Backspace starts over when more than 3 seconds (30,000,000 ticks) have
                    // passed or at most one character remains, since removing the last one would
                    // leave an empty search.
                    if (now.Ticks - autoCompleteTimeStamp > 3 * TimeSpan.TicksPerSecond || MatchingText.Length <= 1)
                    {
                        MatchingText = "";      // too much time has elapsed - start over
                        if (this.Items.Count > 0)
                            SelectedIndex = 0;
                    }
                    else
                    {
                        // process backspace on existing matchingText
                        MatchingText = MatchingText.Remove(MatchingText.Length - 1);
                        // FindString returns -1 when nothing matches, which leaves the list with
                        // no selection.
                        SelectedIndex = this.FindString(MatchingText);  // match new MatchingText
                    }
                    autoCompleteTimeStamp = DateTime.Now.Ticks;
                    return false;
                }
                else if (c == 27)  // VK_ESCAPE
                {
                    MatchingText = "";
                }

                // open drop-down if it's not showing for all entered characters
                if (c != 27 && c != '\r' && !DroppedDown && AutoCompleteMode != AutoCompleteMode.Append)
                {
                    DroppedDown = true;
                }

                /*
                 * Search on the whole typed string only within a reasonable time.
                 * Otherwise, search only on the latest character.
                 */
                DateTime currentTicks = DateTime.Now;
                // Typing "ab" with 2 seconds between keys searches "ab"; with 4 seconds between
                // keys only "b" is searched.
                if (currentTicks.Ticks - autoCompleteTimeStamp > 3 * TimeSpan.TicksPerSecond) 
                {
                    // Abandon searching on previous characters, start searching from scratch
                    string search = new String(c, 1);
                    // An unmatched key keeps the old MatchingText, but the reset timestamp still
                    // makes the next key count as a fresh run.
                    if (this.FindString(search) != -1)
                        MatchingText = search;      // accept new search text

                    autoCompleteTimeStamp = DateTime.Now.Ticks; // start keeping track of time again
                    return false;                   // we've reset the search, wait for next attempt
                }

                string newKeystrokes = MatchingText + c;
                int newIndex = this.FindString(newKeystrokes);

                // A character that extends no entry is dropped, so the search text and selection
                // stay as they were.
                if (newIndex != -1)
                {
                    MatchingText = newKeystrokes;
                    if (newIndex != SelectedIndex)
                        SelectedIndex = newIndex;
                }
                autoCompleteTimeStamp = DateTime.Now.Ticks; // start keeping track of time again
                return true;   // this key combination was applied
            }
            return false;
        }

        protected override bool ProcessKeyEventArgs(ref Message m)
        {
            // The custom search applies only to a non-editable list that autocompletes from its
            // own items; every other setup keeps the default key handling.
            if (AutoCompleteMode != AutoCompleteMode.None
                && AutoCompleteSource == AutoCompleteSource.ListItems
                && DropDownStyle == ComboBoxStyle.DropDownList
                && InterceptAutoCompleteKeystroke(m))
                return true;

            return base.ProcessKeyEventArgs(ref m);
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            _selectedIndex = this.SelectedIndex;
            base.OnSelectionChangeCommitted(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // Index changes made while the list is closed are recorded as the value to restore;
            // changes made while it is open are recorded only when committed.
            if (!DroppedDown)
                _selectedIndex = this.SelectedIndex;
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);

            // The stored index is range-checked because items may have been removed while the list
            // was open.
            if (DropDownStyle == ComboBoxStyle.DropDownList && 
                SelectedIndex != _selectedIndex && 
                _selectedIndex >= 0 && 
                _selectedIndex < Items.Count)
            {
                SelectedIndex = _selectedIndex;
                // Raises the committed event on the base directly, so the override does not record
                // the index again.
                base.OnSelectionChangeCommitted(e);
            }
        }

    }//end of class
}
