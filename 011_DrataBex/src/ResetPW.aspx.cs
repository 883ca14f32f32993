/*
 * Runs a security-question password reset. Page_Load looks up the reminder record for the session
 * email and shows its question. btnReset_Click checks the typed answer and, if it matches, asks
 * the service to email a new password. The fields last only one request, so on postback Page_Load
 * runs first and refills sAnswer and sCompCode before the click handler reads them. On success,
 * control moves to PWResetFinish.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using DrataBex.Common;
using DrataBex.OPRegistration;

namespace DrataBex
{
    public partial class ResetPW : MelterenBasePage
    {
        string sQuestion = "";
        string sAnswer = "";
        string sCompCode = "";
        int nReminderID = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            lblEmail.Text = (string)Session["EmailAddress"];
            // Each request builds a new page instance, so this test is true on every load,
            // including postbacks.
            if (nReminderID == 0)
            {
                WS_OPRegistration operations = new WS_OPRegistration();
                operations.CredentialsValue = new DrataBex.OPRegistration.Credentials();
                operations.CredentialsValue.publicAuthKey = CommonUtilities.superSecretKey;
                string sRetVal = operations.GetOPAccountReminderAnswer(lblEmail.Text);
                // The reply is split by position: two characters of code, one digit indexing the
                // question list, then the answer. For "XY2abc" this gives "XY", question 2 and
                // "abc".
                sCompCode = sRetVal.Substring(0, 2);

                nReminderID = Int32.Parse(sRetVal.Substring(2, 1));
                ListItem[] reminderQuestions = CommonUtilities.GetReminderQuestions();
                lblQuestion.Text = sQuestion = reminderQuestions[nReminderID].Text;

                sAnswer = sRetVal.Substring(3, sRetVal.Length - 3);
            }
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            // Only the typed text is trimmed, and the comparison is case-sensitive.
            if (!txtAnswer.Text.Trim().Equals(sAnswer))
            {
                lblMsg.Text = "The answer provided is not correct. Please verify the answer and try again.";
                return;
            }
            else
            {
                lblMsg.Text = "good";
                WS_OPRegistration operations = new WS_OPRegistration();
                operations.CredentialsValue = new DrataBex.OPRegistration.Credentials();
                operations.CredentialsValue.publicAuthKey = CommonUtilities.superSecretKey;
                bool passwordEmailed = operations.EmailResetedPassword(sCompCode, lblEmail.Text
                  , CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "Email Header")
                  , CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "Email Footer"));
                if(passwordEmailed)
                    {
                    // With preserveForm false, the posted fields are not passed on to the finish
                    // page.
                    Server.Transfer("PWResetFinish.aspx", false);
                    return;
                }
                else
                {
                    lblMsg.Text = "We were unable to email your New Password. Please verify your information and try again.";
                }
            }
        }
    }
}
