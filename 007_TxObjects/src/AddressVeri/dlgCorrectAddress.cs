/*
 * Modal dialog that shows a corrected postal address and offers Apply or Cancel. The caller builds
 * it from the five address parts, shows it, then reads bApply to decide whether to take the
 * correction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TxObjects.AddressVeri
{
    /// <summary>
    /// Shows the address as the verification library corrected it; bApply tells whether the user
    /// accepted it.
    /// </summary>
    public class dlgCorrectAddress : Form
    {
        /// <summary>
        /// Stays false unless Apply is clicked or Enter is pressed; Cancel, Escape or closing the
        /// window leave it false.
        /// </summary>
        public bool bApply = false;
        private Label lblAddress;
        private Button btnApply;
        private Button btnCancel;

        public dlgCorrectAddress(string add1, string add2, string city, string state, string zipCode)
        {
            this.Text = "Address Verification";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ClientSize = new Size(360, 170);

            lblAddress = new Label();
            lblAddress.Location = new Point(10, 10);
            lblAddress.Size = new Size(340, 110);
            lblAddress.Text = "The address has been corrected to:" + Environment.NewLine + Environment.NewLine +
                add1 + (string.IsNullOrEmpty(add2) ? "" : Environment.NewLine + add2) + Environment.NewLine +
                city + ", " + state + "  " + zipCode;

            btnApply = new Button();
            btnApply.Text = "Apply";
            btnApply.Location = new Point(190, 130);
            // Setting DialogResult on a modal form closes it, so this records the choice and ends
            // ShowDialog.
            btnApply.Click += new EventHandler(delegate (object sender, EventArgs e) { bApply = true; this.DialogResult = DialogResult.OK; });

            btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(275, 130);

            this.AcceptButton = btnApply;
            this.CancelButton = btnCancel;
            this.Controls.AddRange(new Control[] { lblAddress, btnApply, btnCancel });
        }
    }
}
