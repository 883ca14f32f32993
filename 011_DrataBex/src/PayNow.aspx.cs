/*
 * Pays the invoices picked on BillAndPayments by new credit card. On the first load it takes them
 * from the previous page, keeps them in ViewState and fills the lists; the pay button then sends
 * them to WS_PayByCC.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using DrataBex.Common;
using DrataBex.WSPayByCC;

namespace DrataBex
{
    /// <summary>
    /// Pays the invoices chosen on BillAndPayments (its alSelectedInvc, handed over by
    /// Server.Transfer) with a new credit card through WS_PayByCC.
    /// </summary>
    public partial class PayNow : MelterenBasePage
    {
        private WS_PayByCC _payByCC;

        /// <summary>
        /// Page_Load runs before btnPay_Click, so the client it builds is ready there on postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Authenticate();
            _payByCC = new WS_PayByCC { CredentialsValue = new WSPayByCC.Credentials { publicAuthKey = CommonUtilities.superSecretKey } };

            if (!IsPostBack)
            {
                BillAndPayments previous = PreviousPage as BillAndPayments;
                // The page only opens when the session flag is "1" and the previous page carries a
                // selection; otherwise it goes back to BillAndPayments.
                if ((string)Session["FromCorrectActionToHere"] != "1" || previous == null || previous.alSelectedInvc == null)
                {
                    Server.Transfer("BillAndPayments.aspx", false);
                    return;
                }
                // Resetting the flag means a later fresh load is sent back.
                Session["FromCorrectActionToHere"] = "0";

                object[] selected = previous.alSelectedInvc.ToArray();
                // PreviousPage is null on postback, so the selection lives in ViewState for
                // btnPay_Click.
                ViewState["SelectedInvoices"] = selected;
                rptInvoices.DataSource = selected;
                rptInvoices.DataBind();
                // Each item is an object[] whose element 1 parses as a decimal: 12.50 and 7.25
                // give 19.75, shown in the current culture's currency.
                lblTotal.Text = string.Format("{0:C2}", selected.Cast<object[]>().Sum(item => decimal.Parse(item[1].ToString())));

                ddlCardType.DataSource = _payByCC.GetCreditCardType(sCompanyCode);
                ddlCardType.DataTextField = "CCCODES_DESC";
                ddlCardType.DataValueField = "CCCODES_CODE";
                ddlCardType.DataBind();

                DataTable states = _payByCC.GetStatesProvincesForComp(sCompanyCode, "");
                ddlState.DataSource = states;
                ddlState.DataTextField = "SY08_NAME";
                ddlState.DataValueField = "SY08_CODE";
                ddlState.DataBind();

                ddlExpirationMonth.Items.AddRange(CommonUtilities.GetMonthList());
                ddlExpirationYear.Items.AddRange(CommonUtilities.GetYearList());
            }
        }

        protected void btnPay_Click(object sender, EventArgs e)
        {
            string result = _payByCC.PayByNewCreditCard(sCompanyCode, sEmail, sCust, sSite, ddlCardType.SelectedValue, txtCardNumber.Text,
                ddlExpirationMonth.SelectedValue, ddlExpirationYear.SelectedItem.Text, txtCVV2.Text, "S", txtFirstName.Text, txtLastName.Text,
                txtAddress.Text, txtCity.Text, ddlState.SelectedValue, "", txtZip.Text, "", sEmail, false,
                (object[])ViewState["SelectedInvoices"]);

            // A null reply, or any reply not starting with "TRUE" in any case, counts as declined.
            bool approved = result != null && result.StartsWith("TRUE", StringComparison.OrdinalIgnoreCase);
            Title = approved ? "Payment Receipt" : "Payment Declined";
            lblResult.Text = Server.HtmlEncode(result);
            // After a decline the form stays visible for another try.
            pnlPayment.Visible = !approved;
        }
    }
}
