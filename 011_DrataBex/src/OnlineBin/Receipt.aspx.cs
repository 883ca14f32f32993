/*
 * Shows and emails a payment receipt once per order. A first load takes the bin order from the
 * cross-page source and validates it, then flags it as shown in session. It then fills labels from
 * the payment receipt and company info services, binds work orders to a repeater, emails the
 * receipt and clears the order. Invalid or absent orders transfer to CheckOut.aspx.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DrataBex.Common;

namespace DrataBex.OnlineBin
{
    public partial class Receipt : MelterenBasePage
    {
        public MelterenBasePage PreviousPage
        {
            // Exposes the cross-page source as MelterenBasePage so its binOrder can be read.
            get { return (MelterenBasePage)base.PreviousPage; }

        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if ((PreviousPage != null) && (PreviousPage.binOrder != null))
                {
                    binOrder = PreviousPage.binOrder;

                    // This runs before the flag below is set, because ValidateState needs this
                    // OrderId's session entry to exist and be false; setting it true afterwards
                    // makes any later validation of the same order fail.
                    ValidateState();

                    Session[binOrder.OrderId.ToString()] = true;
                }
                else
                {
                    Server.Transfer("CheckOut.aspx");
                    return;
                }

                var ws = new WSOnlineBin.WS_OnlineBin { CredentialsValue = new WSOnlineBin.Credentials { publicAuthKey = CommonUtilities.superSecretKey } };
                var ds = ws.GetPaymentReceipt(binOrder.BinOrderId.Value);
                // Table 0 holds the payment, read only from its first row, and table 1 holds the
                // work orders shown in the repeater.
                var payment = ds.Tables[0];
                var workorders = ds.Tables[1];

                lblPaymentDate.Text = ((DateTime)payment.Rows[0]["paymentDate"]).ToShortDateString();

                // Site parts are added with a hyphen only when present, so customer 1001, site 7
                // and names Acme and Yard give "1001-7 - Acme-Yard", while blank site fields give
                // "1001 - Acme".
                lblAccount.Text = (string.IsNullOrWhiteSpace(payment.Rows[0]["SiteNumber"].ToString()) ? payment.Rows[0]["CustomerNumber"] : payment.Rows[0]["CustomerNumber"] + "-" + payment.Rows[0]["SiteNumber"])
                                + " - " + (string.IsNullOrWhiteSpace(payment.Rows[0]["SiteName"].ToString()) ? payment.Rows[0]["CustomerName"] : payment.Rows[0]["CustomerName"] + "-" + payment.Rows[0]["SiteName"]);
                lblAccountPhone.Text = CommonUtilities.FormatPhone(payment.Rows[0]["SitePhone"].ToString());

                // The current culture's currency format with two decimals is used, so 125.5
                // becomes "$125.50 TOTAL " under en-US.
                lblTotalCharge.Text = String.Format("{0:C2}", (decimal)payment.Rows[0]["PaymentAmount"]) + " TOTAL ";

                lblPaymentMethod.Text = payment.Rows[0]["PaymentMethod"].ToString();
                lblAuthorizationCode.Text = payment.Rows[0]["AuthorizationCode"].ToString() + " (TransactionID: " + payment.Rows[0]["TransactionId"].ToString() + ")";

                workOrderRepeater.DataSource = workorders;
                workOrderRepeater.DataBind();


                //get company information
                var ows = new WSUserComp.WS_UserComp { CredentialsValue = new WSUserComp.Credentials { publicAuthKey = CommonUtilities.superSecretKey } };
                // Company details come from the chosen bin's company code, and only the first row
                // is read.
                var company = ows.GetCompInfo(binOrder.SelectedBin.CompanyCode);
                var row = company.Rows[0];
                // Each non-empty address part is followed by one space, so blank parts leave no
                // gaps and the text ends in a space.
                lblcmpAddr.Text = (row["SY03_Add1"].ToString() == "" ? "" : row["SY03_Add1"] + " ")
                                  + (row["SY03_Add2"].ToString() == "" ? "" : row["SY03_Add2"] + " ")
                                  + (row["SY03_CITY"].ToString() == "" ? "" : row["SY03_CITY"] + " ")
                                  + (row["SY03_STAT"].ToString() == "" ? "" : row["SY03_STAT"] + " ")
                                  + (row["SY03_PZIP"].ToString() == "" ? "" : row["SY03_PZIP"] + " ");

                lblPhone.Text = CommonUtilities.FormatPhone(row["SY03_PHON"].ToString());
                lblFax.Text = CommonUtilities.FormatPhone(row["SY03_FAX"].ToString());
                lblEmail.Text = row["SY03_EMAIL"].ToString();
                lblEmail.NavigateUrl = "mailto:" + row["SY03_EMAIL"];
                lblWeb.Text = row["SY03_WEBSITE"].ToString();
                lblWeb.NavigateUrl = row["SY03_WEBSITE"].ToString();


                var settings = ows.GetDefaultCompSetting();
                // The receipt goes to the payer email from the payment row, wrapped in the default
                // company email header and footer.
                ws.EmailPaymentReceipt(binOrder.BinOrderId.Value, payment.Rows[0]["Email"].ToString(), CommonUtilities.GetCompanySetting(settings,"Email Header"),
                    CommonUtilities.GetCompanySetting(settings, "Email Footer"));

                // Clearing both means a later postback finds no stored order and transfers to
                // CheckOut.aspx.
                ViewState["BinOrder"] = null;
                binOrder = null;
            }
            else if (ViewState["BinOrder"] != null)
            {
                // Postbacks revalidate the stored order, which fails if its session flag is
                // already true.
                binOrder = (Objects.BinOrder)ViewState["BinOrder"];

                ValidateState();
            }
            else
            {
                Server.Transfer("CheckOut.aspx");
            }
        }

        private void ValidateState()
        {
            // An order is rejected for any missing field, an empty OrderId, a session flag that is
            // absent or already true, or a location of exactly 0 latitude and 0 longitude.
            if ((binOrder == null) || (binOrder.OrderId == default(Guid)) ||
                (Session[binOrder.OrderId.ToString()] == null) ||
                ((bool)Session[binOrder.OrderId.ToString()]) ||
                (!binOrder.BinOrderId.HasValue) ||
                (binOrder.Address == null) ||
                (binOrder.CompanyZones == null) ||
                (binOrder.Location == null) ||
                ((binOrder.Location.Latitude == 0) && (binOrder.Location.Longitude == 0)) ||
                (!binOrder.CompanyZones.Any()) ||
                (binOrder.SelectedBin == null) ||
                (binOrder.PickUpAction == null) ||
                (binOrder.DropOffAction == null) ||
                (binOrder.PickUpDate == null) ||
                (binOrder.DropOffDate == null)
                )
            {
                Server.Transfer("CheckOut.aspx");
                return;
            }

            // Authenticate is called only for orders with a positive customer number.
            if (binOrder.CustomerNumber > 0)
            {
                Authenticate();
            }
        }
    }
}
