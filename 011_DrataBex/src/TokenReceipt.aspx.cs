/*
 * Turns the posted fields of a token response into JSON, reads them as a TokenResponse, and
 * exposes the JSON and the response Guid on success, or shows "Token Cancelled" otherwise.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;
using DrataBex.Common;

namespace DrataBex
{
    public partial class TokenReceipt : System.Web.UI.Page {

        protected String ReceiptData = "";
        protected String ReceiptKey = "";

        protected void Page_Load(object sender, EventArgs e) {

            var queryString = Request.Form;
            // Each form key becomes a dictionary entry and then a JSON property, so fields fill
            // TokenResponse properties by name, e.g. Successful and Guid.
            string tokenResponse = new JavaScriptSerializer().Serialize(queryString.AllKeys.ToDictionary(key => key, value => queryString[value]));
            TokenResponse actualResponse = new JavaScriptSerializer().Deserialize<TokenResponse>(tokenResponse);

            // On failure ReceiptKey stays empty and ReceiptData is cleared.
            if (actualResponse != null && actualResponse.Successful) {
                ReceiptKey = actualResponse.Guid.ToString();
                ReceiptData = tokenResponse;
            }
            else {
                lblStatus.Text = "Token Cancelled";
                ReceiptData = "";
            }

        }
    }
}
