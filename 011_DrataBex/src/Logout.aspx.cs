/*
 * Shows a configuration notice, a timeout notice or a logout confirmation, then blanks the user's
 * session values.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DrataBex.Common;
using DrataBex.OPRegistration;
using DrataBex.OTPInvoice;
using System.Net.Mail;
using RtfPipe;

namespace DrataBex
{
    public partial class Logout : MelterenBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            WS_OPRegistration OPRegis = new WS_OPRegistration();
            OPRegis.CredentialsValue = new OPRegistration.Credentials();
            OPRegis.CredentialsValue.publicAuthKey = CommonUtilities.superSecretKey;
            // This is the same sender-email test Login.aspx uses to transfer here, so those
            // transfers land in this first branch.
            if (OPRegis.GetSenderEmail().Trim() == "")
            {
                lblTitle.Text = "Attention Site Administrator";
                lblMsg1.Text = "There is no Sender Email defined in your Online Payment configuration. A valid address is required in order to proceed";
                lblMsg2.Text = "Still need to do some more work?";
            }
            else if (Session["EmailAddress"] == null || ((string)Session["EmailAddress"]).Trim().Equals("") || !(bool)Session["SucessLogin"])
            {
                // Chosen when no email is held in session or the login flag is false, as after a
                // sign-in that did not finish or a second visit to this page.
                lblTitle.Text = "Time Out";
                lblMsg1.Text = "Your session has expired.";
                lblMsg2.Text = "Still need to do some more work?";
            }
            else
            {
                lblTitle.Text = "Logout";
                lblMsg1.Text = "You have been successfully logged out. Thank you for using the Online Payment System. Have a great day!";
                lblMsg2.Text = "Did you log out by accident?";
            }


            // Values are blanked rather than the session ended, and SucessLogin is set to false,
            // so a later visit shows the timeout message.
            if (Session["EmailAddress"] != null)
            {
                Session["EmailAddress"] = "";
                Session["CompCode"] = "";
                Session["CompName"] = "";
                Session["Cust"] = "";
                Session["Site"] = "";
                Session["SucessLogin"] = false;
            }
        }
    }
}
