/*
 * Modal preview of a work order before it goes to an AirClic device. The label shows the fixed
 * order details, and the notes box starts with the message text and stays editable. The caller
 * shows the dialog, and after an OK result reads txtNotes.Text as the message to send.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TxObjects.AirClic
{
    /// <summary>
    /// Shows the work order about to be sent to an AirClic device and lets the dispatcher edit the
    /// notes; OK sends, Cancel sends nothing.
    /// </summary>
    public class DlgMessage : Form
    {
        /// <summary>
        /// Public so the caller can read the edited notes after the dialog closes.
        /// </summary>
        public TextBox txtNotes;
        private Label lblDetails;
        private Button btnOK;
        private Button btnCancel;

        public DlgMessage(string sAction, string sAirClicID, string sWonu, string sCustSiteServ, string sName,
            string sAddress, string sActivity, string sQty, string sSize, string sMessageText)
        {
            this.Text = "AirClic " + sAction + " - " + sAirClicID;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ClientSize = new Size(420, 330);

            lblDetails = new Label();
            lblDetails.Location = new Point(10, 10);
            lblDetails.Size = new Size(400, 110);
            lblDetails.Text = "Work Order: " + sWonu + Environment.NewLine +
                "Account: " + sCustSiteServ + Environment.NewLine +
                "Name: " + sName + Environment.NewLine +
                "Address: " + sAddress + Environment.NewLine +
                "Activity: " + sActivity + Environment.NewLine +
                "Quantity: " + sQty + "   Size: " + sSize;

            txtNotes = new TextBox();
            txtNotes.Multiline = true;
            txtNotes.ScrollBars = ScrollBars.Vertical;
            txtNotes.Location = new Point(10, 125);
            txtNotes.Size = new Size(400, 160);
            txtNotes.Text = sMessageText;

            btnOK = new Button();
            btnOK.Text = "Send";
            // A click sets the OK result and closes the modal form, so no click handler is needed.
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(250, 295);

            btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(335, 295);

            // txtNotes leaves AcceptsReturn false, so Enter inside the notes presses Send.
            // Ctrl+Enter starts a new line instead.
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.Controls.AddRange(new Control[] { lblDetails, txtNotes, btnOK, btnCancel });
        }
    }
}
