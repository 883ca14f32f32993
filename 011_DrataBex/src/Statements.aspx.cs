/*
 * Shows the statements page to users whose session allows it and sets up a button that opens the
 * statement handler in a new window for the date in txtDate. The date is written in one fixed
 * format on first load and parsed back with the same format on each postback to rebuild the
 * handler URL.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using System.Diagnostics.CodeAnalysis;
using DrataBex.WSStatemnts;
using DrataBex.Common;
using System.Globalization;

namespace DrataBex {
    public partial class Statements : MelterenBasePage {

        protected void Page_Load(object sender, EventArgs e) {
            Authenticate();
            // The session flag MYSTATEMENTS must be true, or the request fails with 403.
            if (!(bool)Session["MYSTATEMENTS"]) {
                throw new HttpException(403, "Unauthorized Access");
            }
            if (!Page.IsPostBack)
            {
                lblDesc.Text = CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "My Statements Page Description");

                //initialize text with today's date
                var date = DateTime.Now;
                // Invariant culture keeps English day and month names, so ParseExact on postback
                // accepts the text.
                txtDate.Text = date.ToString("dddd, MMMM dd, yyyy", CultureInfo.InvariantCulture);
                // The query date uses ToShortDateString, which follows the server's current
                // culture; returning false stops the button from posting back.
                btnGetStatement.OnClientClick = "window.open('Handlers/Statement.ashx?date=" + date.ToShortDateString() + "');return false;";
                
            }
            else
            {
                // The text must match the format set on first load exactly, or ParseExact throws a
                // FormatException.
                btnGetStatement.OnClientClick = "window.open('Handlers/Statement.ashx?date=" + DateTime.ParseExact(txtDate.Text, "dddd, MMMM dd, yyyy", CultureInfo.InvariantCulture).ToShortDateString() + "');return false;";
            }
        }



        #region Calendar control

        protected void txtDate_TextChanged(object sender, EventArgs e) {
        }
        #endregion Calendar control
    }
}
