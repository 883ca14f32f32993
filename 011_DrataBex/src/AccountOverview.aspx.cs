/*
 * Builds the account overview page for the signed-in customer. Once the base page's Authenticate
 * has filled the company, customer and site fields from session, Page_Load creates three web
 * service proxies and uses them for every lookup. On a first visit, when the overview cookie is
 * absent, it hides menu tabs according to session permission flags, shows the start panel and
 * writes the cookie. The credit limit, the announcement count and the account details are filled
 * only on the first request. The description, the billing figures and the Pay All state are
 * refreshed on every request, postbacks included, and the two click handlers either move the
 * customer to the payment page or save a new credit limit through the customer service.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using DrataBex.Common;
using DrataBex.WsAsp;
using DrataBex.WSBillPay;
using System.Globalization;

namespace DrataBex
{
    public partial class AccountOverview : MelterenBasePage
    {
        /// <summary>
        /// A new page object is built for each request, so the null checks in Page_Load create
        /// these proxies on every request, before any click handler runs.
        /// </summary>
        private WSCust.WS_Cust cust;
        private WSARInquiry.WS_ARInquiry arinquiry;
        private WSUserComp.WS_UserComp usercomp;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Must run first: it can end the request by transferring to the logout or profile
            // page, and it sets sCompanyCode, sCust and sSite, which every service call below
            // uses.
            Authenticate();
            // Pay All is hidden for users without the invoices permission, and the cast expects
            // the flag to be stored in session as a bool.
            if (!(bool)Session["MYINVOICES"])
            {
                btnPayAll.Visible = false;
                imgPayAll.Visible = false;
            }
            // instantiate objects from web reference
            if (cust == null)
            {
                // Each proxy gets its own Credentials object carrying the common auth key from
                // CommonUtilities before its first call.
                cust = new WSCust.WS_Cust();
                cust.CredentialsValue = new WSCust.Credentials();
                cust.CredentialsValue.publicAuthKey = CommonUtilities.superSecretKey;
            }

            if (arinquiry == null)
            {
                arinquiry = new WSARInquiry.WS_ARInquiry();
                arinquiry.CredentialsValue = new WSARInquiry.Credentials();
                arinquiry.CredentialsValue.publicAuthKey = CommonUtilities.superSecretKey;
            }

            if (usercomp == null)
            {
                usercomp = new WSUserComp.WS_UserComp();
                usercomp.CredentialsValue = new WSUserComp.Credentials();
                usercomp.CredentialsValue.publicAuthKey = CommonUtilities.superSecretKey;
            }
            // re-configure permission / welcome page
            if (Request.Cookies["MelterenAccountOverview"] != null) // existing user
            {
                // The tab-hiding steps below run only when the cookie is missing, so on later
                // visits none of these style changes are applied.
                pnlStart.Visible = false;
            }
            else  // initialize a new user (retrieve data & create cookie)
            {
                // -- ticket replaced by Service/Work Order --
                if ((bool)Session["HAULIT"])
                {
                    // HAULIT picks which set of tabs applies: with it, tickets are hidden; without
                    // it, services, work orders and disposal tickets are hidden.
                    myTickets.Attributes["style"] = "display: none";
                }
                else
                {
                    myServices.Attributes["style"] = "display: none";
                    myWorkOrders.Attributes["style"] = "display: none";
                    myDisposalTickets.Attributes["style"] = "display: none";
                }

                // Each permission check can only add hiding and never shows a tab again, so a tab
                // hidden by the HAULIT choice stays hidden even if its own flag is true.
                if (!(bool)Session["MYDISPOSALTICKETS"])
                {
                    myDisposalTickets.Attributes["style"] = "display: none";
                }

                if (!(bool)Session["MYINVOICES"])
                {
                    myInvoices.Attributes["style"] = "display: none";
                }

                if (!(bool)Session["MYPROFILE"])
                {
                    myProfile.Attributes["style"] = "display: none";
                }

                if (!(bool)Session["MYSERVICES"])
                {
                    myServices.Attributes["style"] = "display: none";
                }

                if (!(bool)Session["MYSTATEMENTS"])
                {
                    myStatements.Attributes["style"] = "display: none";
                }

                if (!(bool)Session["MYTICKETS"])
                {
                    myTickets.Attributes["style"] = "display: none";
                }

                if (!(bool)Session["MYWORKORDERS"])
                {
                    myWorkOrders.Attributes["style"] = "display: none";
                }

                // show Start banner for new user & init cookie
                pnlStart.Visible = true;
                // The value is not read back here; only the presence of the cookie is tested on
                // later requests.
                Response.Cookies["MelterenAccountOverview"].Value = "FirstTime";
                // CookieLife is a day count parsed with int.Parse, so a setting of 30 expires the
                // cookie 30 days from now, and non-numeric text throws FormatException.
                Response.Cookies["MelterenAccountOverview"].Expires = DateTime.Now.AddDays(int.Parse(CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "CookieLife")));

            }

            // retrieve credit limit value from DB
            bool isCreditEnabledInAr89 = cust.CreditLimitEnabled(sCompanyCode, Int32.Parse(sCust));
            // This check runs on every request, so the credit limit block also stays hidden on
            // postbacks when credit limits are off for the customer.
            if (!isCreditEnabledInAr89)
            {
                this.CreditLimit.Style.Add("display", "none");
            }

            // Skipped on postbacks: reloading the stored limit here would replace the value the
            // user just typed into txtCreditLimit before btnCreditLimit_Click reads it, because
            // posted values are loaded before Page_Load.
            if (!Page.IsPostBack)
            {
                #region fill control values

                if (isCreditEnabledInAr89)
                {
                    // Only a SOAP fault from these two calls is caught, and it hides the credit
                    // limit block instead of failing the page.
                    try
                    {
                    // The page shows the negation of the service's credit limit, and
                    // btnCreditLimit_Click negates it again when saving, so a stored -500 appears
                    // as 500. A blank sSite is sent as 0 rather than parsed, and the invariant
                    // culture matches the parse in the click handler.
                    this.txtCreditLimit.Text = (-this.cust.GetCreditLimit(sCompanyCode, Int32.Parse(sCust), String.IsNullOrWhiteSpace(sSite) ? 0 : Int32.Parse(sSite))).ToString(CultureInfo.InvariantCulture);
                    decimal creditWarningVal = this.cust.GetCreditWarning(sCompanyCode, Int32.Parse(sCust), String.IsNullOrWhiteSpace(sSite) ? 0 : Int32.Parse(sSite));
                    // A positive warning value hides the whole block. Otherwise its negation is
                    // shown as the maximum and also set as the text box's max attribute, so a
                    // warning of -1000 gives a maximum of 1000 and a warning of zero gives 0.
                    if (creditWarningVal > 0)
                    {
                        this.CreditLimit.Style.Add("display", "none");
                    }
                    else
                    {
                        this.maxCreditLimit.InnerText = (-creditWarningVal).ToString(CultureInfo.InvariantCulture);
                        this.txtCreditLimit.Attributes.Add("max", (-creditWarningVal).ToString(CultureInfo.InvariantCulture));
                    }
                }
                    catch (System.Web.Services.Protocols.SoapException ex)
                    {
                        // do not display
                        this.CreditLimit.Style.Add("display", "none");
                    }
                }

                // Populate announcement tab title with number of new announcements
                int newAnnouncementCount = cust.GetNewAnnouncementsCount(sCompanyCode, Int32.Parse(sCust), String.IsNullOrWhiteSpace(sSite) ? 0 : Int32.Parse(sSite));
                // Three new announcements give "Announcements (3)", while a count of zero or less
                // gives just "Announcements".
                announcementLabel.InnerText = $"Announcements{(newAnnouncementCount > 0 ? $" ({newAnnouncementCount})" : string.Empty)}";

                // initialize company / customer info fields
                _InitializeAccountInfo();
                #endregion
            }
            // From here on, the description, the billing labels and the Pay All button's enabled
            // state are recomputed on every request. Pay All is disabled when the outstanding
            // non-credit invoice balance is zero or negative.
            lblDesc.Text = CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "My Account Page Description");

            // updates to the below method should also be reflected when:
            // - Crediting Money (to account).
            // - Credits applied to services.

            _InitializeBillingInfo();
            // Update invoices outstanding balance
            if (arinquiry.GetOutstandingNonCreditInvoiceBalance(sCompanyCode, sCust, sSite) <= 0)
                btnPayAll.Enabled = false;
        }

        /// <summary>
        /// Fills the account number, phone, fax and address labels. Any site other than exactly
        /// "0", blank included, reads the CM04 columns and shows both a service and a mailing
        /// address, and only this branch makes the mailing panel visible. A site of "0" reads the
        /// CM03 columns and shows one address. Both service calls must return at least one row,
        /// because Rows[0] on an empty table throws.
        /// </summary>
        private void _InitializeAccountInfo()
        {
            DataTable dtblCompInfo = usercomp.GetCompInfo(sCompanyCode);
            DataRow drCompInfo = dtblCompInfo.Rows[0];
            
            DataTable cust_info = cust.GetCust(sCompanyCode, sCust, sSite);
            DataRow dr_cust_info = cust_info.Rows[0];

            string customerInformation = "";
            string streetAddress = "";
            string mailingAddress = "";

            if (sSite != "0")
            {
                // The account shows as customer.site, for example 123.4. Every row value is
                // HTML-encoded before it is combined with the literal <BR /> and <B> tags, because
                // Label text is rendered as markup.
                lblAccount.Text = HttpUtility.HtmlEncode(dr_cust_info["CM04_CUST"].ToString() + "." + dr_cust_info["CM04_SITE"].ToString());
                // An empty phone or fax hides its label instead of showing blank text.
                if (dr_cust_info["CM04_PHON"].ToString() != "")
                    lblPhone.Text = HttpUtility.HtmlEncode(CommonUtilities.FormatPhone(dr_cust_info["CM04_PHON"].ToString()));
                else
                    lblPhone.Visible = false;
                if (dr_cust_info["CM04_FAX"].ToString() != "")
                    lblFax.Text = HttpUtility.HtmlEncode(CommonUtilities.FormatPhone(dr_cust_info["CM04_FAX"].ToString()));
                else
                    lblFax.Visible = false;

                // Service Address
                if (Boolean.Parse(drCompInfo["SY03_PARSED"].ToString()))
                {
                    // When the company's SY03_PARSED flag is true, the street line is built from
                    // number, unit, prefix, direction and road joined by single spaces. Blank
                    // parts still leave their spaces, which is why the later emptiness tests use
                    // Trim, and Boolean.Parse throws on text other than True or False.
                    streetAddress = HttpUtility.HtmlEncode(dr_cust_info["CM04_ANUM"].ToString() + " " + dr_cust_info["CM04_UNIT"].ToString() + " " + dr_cust_info["CM04_SPFX"].ToString() + " " + dr_cust_info["CM04_NESW"].ToString() + " " + dr_cust_info["CM04_ROAD"].ToString());

                }
                // Each extra line is appended after a <BR />, or starts the text if nothing has
                // been collected yet. For example, parsed text "10 Main" plus ADD2 "Unit B" gives
                // "10 Main<BR />Unit B".
                if (dr_cust_info["CM04_ADD2"].ToString() != "")
                {
                    if (streetAddress.Trim() == "")
                        streetAddress = HttpUtility.HtmlEncode(dr_cust_info["CM04_ADD2"].ToString());
                    else
                        streetAddress = streetAddress + "<BR />" + HttpUtility.HtmlEncode(dr_cust_info["CM04_ADD2"].ToString());
                }
                if (dr_cust_info["CM04_ADD3"].ToString() != "")
                {
                    if (streetAddress.Trim() == "")
                        streetAddress = HttpUtility.HtmlEncode(dr_cust_info["CM04_ADD3"].ToString());
                    else
                        streetAddress = streetAddress + "<BR />" + HttpUtility.HtmlEncode(dr_cust_info["CM04_ADD3"].ToString());
                }
                if (dr_cust_info["CM04_ADD4"].ToString() != "")
                {
                    if (streetAddress.Trim() == "")
                        streetAddress = HttpUtility.HtmlEncode(dr_cust_info["CM04_ADD4"].ToString());
                    else
                        streetAddress = streetAddress + "<BR />" + HttpUtility.HtmlEncode(dr_cust_info["CM04_ADD4"].ToString());
                }
                // City, state and zip form one line; when all three are blank, the two separating
                // spaces trim to empty and the line is skipped.
                string line5 = HttpUtility.HtmlEncode(dr_cust_info["CM04_CITY"].ToString() + " " + dr_cust_info["CM04_STAT"].ToString() + " " + dr_cust_info["CM04_PZIP"].ToString());
                if (line5.Trim() != "")
                {
                    streetAddress = streetAddress + "<BR />" + line5;
                }
                // The heading is added only when some address text exists, and the name is then
                // placed above the heading, giving name, heading, then address lines.
                if (streetAddress.Trim() != "")
                    streetAddress = "<B>Service Address:</B><BR />" + streetAddress;
                if (dr_cust_info["CM04_Name"].ToString().Trim() != "")
                    streetAddress = HttpUtility.HtmlEncode(dr_cust_info["CM04_Name"].ToString()) + "<BR />" + streetAddress;

                lblAddress.Text = streetAddress;

                // Mailing Address
                pnlMAddress.Visible = true;

                // mailingAddress is still empty here, so MAD1 always seeds the mailing block, even
                // when MAD1 is blank.
                if (mailingAddress.Trim() == "")
                    mailingAddress = HttpUtility.HtmlEncode(dr_cust_info["CM04_MAD1"].ToString());
                if (dr_cust_info["CM04_MAD2"].ToString() != "")
                {
                    if (mailingAddress.Trim() == "")
                        mailingAddress = HttpUtility.HtmlEncode(dr_cust_info["CM04_MAD2"].ToString());
                    else
                        mailingAddress = mailingAddress + "<BR />" + HttpUtility.HtmlEncode(dr_cust_info["CM04_MAD2"].ToString());
                }
                line5 = HttpUtility.HtmlEncode(dr_cust_info["CM04_MCIT"].ToString() + " " + dr_cust_info["CM04_MSTA"].ToString() + " " + dr_cust_info["CM04_MPZI"].ToString());
                if (line5.Trim() != "")
                {
                    mailingAddress = mailingAddress + "<BR />" + line5;
                }
                if (mailingAddress.Trim() != "")
                    mailingAddress = "<B>Mailing Address:</B><BR />" + mailingAddress;
                if (dr_cust_info["CM04_MNAM"].ToString().Trim() != "")
                    mailingAddress = HttpUtility.HtmlEncode(dr_cust_info["CM04_MNAM"].ToString()) + "<BR />" + mailingAddress;
                lblMAddress.Text = mailingAddress;
            }
            else
            {
                // At customer level only the customer number is shown, and the single address
                // carries the Mailing Address heading.
                lblAccount.Text = HttpUtility.HtmlEncode(dr_cust_info["CM03_CUST"].ToString());
                if (dr_cust_info["CM03_PHON"].ToString() != "")
                    lblPhone.Text = HttpUtility.HtmlEncode(CommonUtilities.FormatPhone(dr_cust_info["CM03_PHON"].ToString()));
                else
                    lblPhone.Visible = false;
                if (dr_cust_info["CM03_FAX"].ToString() != "")
                    lblFax.Text = HttpUtility.HtmlEncode(CommonUtilities.FormatPhone(dr_cust_info["CM03_FAX"].ToString()));
                else
                    lblFax.Visible = false;
                // streetAddress is empty at this point, so ADD1 always starts the text.
                if (streetAddress.Trim() == "")
                    streetAddress = HttpUtility.HtmlEncode(dr_cust_info["CM03_ADD1"].ToString());
                if (dr_cust_info["CM03_ADD2"].ToString() != "")
                {
                    if (streetAddress.Trim() == "")
                        streetAddress = HttpUtility.HtmlEncode(dr_cust_info["CM03_ADD2"].ToString());
                    else
                        streetAddress = streetAddress + "<BR />" + HttpUtility.HtmlEncode(dr_cust_info["CM03_ADD2"].ToString());
                }
                if (dr_cust_info["CM03_ADD3"].ToString() != "")
                {
                    if (streetAddress.Trim() == "")
                        streetAddress = HttpUtility.HtmlEncode(dr_cust_info["CM03_ADD3"].ToString());
                    else
                        streetAddress = streetAddress + "<BR />" + HttpUtility.HtmlEncode(dr_cust_info["CM03_ADD3"].ToString());
                }
                string line5 = HttpUtility.HtmlEncode(dr_cust_info["CM03_CITY"].ToString() + " " + dr_cust_info["CM03_STAT"].ToString() + " " + dr_cust_info["CM03_PZIP"].ToString());
                if (line5.Trim() != "")
                {
                    streetAddress = streetAddress + "<BR />" + line5;
                }
                if (streetAddress.Trim() != "")
                    streetAddress = "<B>Mailing Address:</B><BR />" + streetAddress;
                if (dr_cust_info["CM03_Name"].ToString().Trim() != "")
                    streetAddress = HttpUtility.HtmlEncode(dr_cust_info["CM03_Name"].ToString()) + "<BR />" + streetAddress;

                lblAddress.Text = streetAddress;
            }
        }

        /// <summary>
        /// Reads the balance, the last payment and the last received date on each call. The balance
        /// is formatted as currency with two decimals in the current culture, for example 1234.5 as
        /// $1,234.50 under en-US, while the other two values are shown as returned.
        /// </summary>
        private void _InitializeBillingInfo()
        {
            lblBalance.Text = string.Format("{0:C2}", arinquiry.GetOutstandingNonCreditInvoiceBalance(sCompanyCode, sCust, sSite));
            lblLastPayment.Text = arinquiry.GetLastPayment(sCompanyCode, sCust, sSite);
            lblReceivedDate.Text = cust.GetLastPaymentDate(sCompanyCode, sCust, sSite);
        }

        /// <summary>
        /// Toggles the direction when the same column is requested again and resets to ASC for a
        /// new column, storing both in view state so the toggle survives postbacks. Sorting Name
        /// three times gives ASC, DESC, ASC, and switching to Date after a DESC gives ASC.
        /// </summary>
        private string GetSortDirection(string column)
        {
            // By default, set the sort direction to ascending
            String sortDirection = "ASC";

            // Retrieve the last column that was sorted
            String sortExpression = ViewState["SortExpression"] as string;

            if (sortExpression != null)
            {
                // Check if the same column is being sorted.
                // Otherwise, the default value can be returned.
                if (sortExpression == column)
                {
                    String lastDirection = ViewState["SortDirection"] as string;
                    if ((lastDirection != null) && (lastDirection == "ASC"))
                    {
                        sortDirection = "DESC";
                    }
                }
            }

            // Save new values in ViewState
            ViewState["SortDirection"] = sortDirection;
            ViewState["SortExpression"] = column;

            return sortDirection;
        }

        /// <summary>
        /// The balance is checked again at click time, so nothing happens if it is now zero or
        /// below. Otherwise the two session flags are set for BillAndPayments.aspx, and
        /// Server.Transfer with preserveForm false hands over the request without this form's
        /// values and ends this page's execution.
        /// </summary>
        protected void btnPayAll_Click(object sender, EventArgs e)
        {
            if (arinquiry.GetOutstandingNonCreditInvoiceBalance(sCompanyCode, sCust, sSite) > 0)
            {
                Session["PayFull"] = "Yes";
                Session["FromCorrectActionToHere"] = "1";
                Server.Transfer("BillAndPayments.aspx", false);
            }
        }

        protected void btnCreditLimit_Click(object sender, EventArgs e)
        {
            // The Currency style accepts thousands separators, a decimal point, signs and
            // parentheses, so "1,250.00" parses as 1250 and unparsable text does nothing. The
            // service receives the negated value, matching the negation used when the field is
            // filled, and the box is rewritten and the message shown only when the update returns
            // true.
            decimal value;
            // Parsed with the invariant culture, matching the invariant text the field is filled
            // with.
            if (Decimal.TryParse(txtCreditLimit.Text, NumberStyles.Currency, NumberFormatInfo.InvariantInfo, out value))
            {
                if (this.cust.UpdateCreditLimit(sCompanyCode, Int32.Parse(sCust), String.IsNullOrWhiteSpace(sSite) ? 0 : Int32.Parse(sSite), -value))
                {
                    txtCreditLimit.Text = value.ToString(CultureInfo.InvariantCulture);
                    Common.MessageBox.Show("Credit Limit has been updated successfully.");
                }
            }
        }
    }
}
