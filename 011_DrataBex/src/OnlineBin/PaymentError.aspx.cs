/*
 * Shows the error message from the CheckOut page that posted or transferred here, reading it
 * through a PreviousPage property typed as CheckOut.
 */
using System;
using System.Web.UI.WebControls;

namespace DrataBex.OnlineBin
{
    public partial class PaymentError : MelterenBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            lblErrorMessage.Text = PreviousPage.ErrorMessage;
        }

        public new CheckOut PreviousPage => (CheckOut)base.PreviousPage;
    }
}
