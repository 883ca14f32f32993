using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace MelveZo.MessageDialogs
{
    /// <summary>
    /// The program's message boxes. Off the user interface thread (web services, worker
    /// threads, tests) no box is shown: the text goes to the trace and the answer is OK for a
    /// plain message, None where the user would have to choose.
    /// </summary>
    public static class TxMessageDialog
    {
        private const string DefaultCaption = "Melteren";

        public static DialogResult Show(string text)
        {
            return Show(text, DefaultCaption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(text, caption, buttons, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (User.IsMainThread)
                return MessageBox.Show(text, caption, buttons, icon);
            Trace.WriteLine(caption + ": " + text);
            return buttons == MessageBoxButtons.OK ? DialogResult.OK : DialogResult.None;
        }

        /// <summary>
        /// Asks whether to cancel and lose the changes; Yes cancels.
        /// </summary>
        public static DialogResult CancelMessage()
        {
            return Show("Are you sure you want to cancel? All changes will be lost.", "Cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Asks whether to save the changes before closing: Yes saves, No closes without saving,
        /// Cancel stays.
        /// </summary>
        public static DialogResult SaveOnCloseMessage()
        {
            return Show("Do you want to save the changes before closing?", "Save Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public static DialogResult RequiredFieldMessage(string fieldName)
        {
            return Show("'" + fieldName + "' is a required field.", "Required Field", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
}
