/*
 * Shows the page confirming a password reset email, displaying the address kept in
 * Session["EmailAddress"], the same value ResetPW reads.
 */
using System;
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
    public partial class PWResetFinish : MelterenBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            lblEmail.Text = (string)Session["EmailAddress"];
        }
    }
}
