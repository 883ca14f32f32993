/*
 * Collects a service-site address for a bin order, checks it against the online bin web services
 * and hands the order on to the container list. On first load it takes the order from the page
 * that transferred here, validates it and keeps it in view state. It then fills the state or
 * province list and switches the labels, placeholder and postal-code pattern between US and non-US
 * formats. On postback the order is restored from view state and validated again. The button
 * handler geocodes the address, finds a zone per company and looks for containers; it fills the
 * order and transfers only when containers are found, otherwise it shows a message in
 * lblAddressMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DrataBex;
using DrataBex.Common;
using DrataBex.OnlineBin;
using DrataBex.OnlineBin.Objects;
using DrataBex.WSOnlineBin;
using DrataBex.WSUserComp;
using DrataBex.WSPayByCC;
using System.Data;

namespace DrataBex.OnlineBin {
    public partial class TempServiceSiteAddress : MelterenBasePage {

        /// <summary>
        /// Hides the base PreviousPage so the page that called Server.Transfer can be read as a
        /// MelterenBasePage and its binOrder taken over; the cast throws if the previous page is of
        /// another type.
        /// </summary>
        public new MelterenBasePage PreviousPage {
            get {
                return (MelterenBasePage)base.PreviousPage;
            }
        }

        protected void Page_Load(object sender, EventArgs e) {
            if (!Page.IsPostBack) {
                // PreviousPage is set only when the request arrived by transfer or cross-page
                // post; a direct visit leaves binOrder null, and the click handler then creates a
                // new anonymous order.
                if (PreviousPage != null && PreviousPage.binOrder != null) {
                    binOrder = PreviousPage.binOrder;
                    // Runs before storing, so a closed or unknown order is sent back to Services
                    // instead of being kept in view state.
                    ValidateState();
                    // View state carries the order across postbacks, because PreviousPage is only
                    // available on the first request.
                    ViewState["BinOrder"] = binOrder;
                }

                var onlineBin = new WSOnlineBin.WS_OnlineBin {
                    CredentialsValue = new WSOnlineBin.Credentials {
                        publicAuthKey = CommonUtilities.superSecretKey
                    }
                };

                var comp = new WS_UserComp();
                comp.CredentialsValue = new WSUserComp.Credentials();
                comp.CredentialsValue.publicAuthKey = CommonUtilities.superSecretKey;

                var paymentService = new WS_PayByCC();
                paymentService.CredentialsValue = new WSPayByCC.Credentials();
                paymentService.CredentialsValue.publicAuthKey = CommonUtilities.superSecretKey;


                string[] companies;
                bool unitedStates = false;

                // Customer orders (CustomerNumber > 0) already carry the signed-in company and
                // country code, so no company lookup is made; a country code of 1 marks the United
                // States.
                if (binOrder != null && binOrder.CustomerNumber > 0) {
                    companies = new[] { sCompanyCode };
                    unitedStates = binOrder.CountryCode == 1;
                }
                else {
                    // Anonymous orders use the companies the service returns, and the first one
                    // decides the country and the state list; an empty list ends the response with
                    // 403 before any control is bound.
                    companies = onlineBin.GetCompanies();
                    if (companies == null || companies.Length < 1) {
                        Response.Clear();
                        Response.Write("Online ordering is not enabled.");
                        Response.StatusCode = 403;
                        Response.End();
                        return;
                    }

                    var compInfo = comp.GetCompInfo(companies[0]);
                    if (compInfo.Rows.Count > 0) {
                        // SY03_COUN is read as an Int32 and 1 is treated as the United States, the
                        // same rule as CountryCode in the customer branch.
                        unitedStates = (Int32)compInfo.Rows[0]["SY03_COUN"] == 1;
                    }
                }

                //State / Province list
                DataTable statesAndProvinces = paymentService.GetStatesProvincesForComp(companies[0], "");
                statesAndProvinces.DefaultView.RowFilter = "SY08_COUN = 0";

                // The drop-down binds to the DefaultView, so the RowFilter set in the branch below
                // decides which rows appear at DataBind: SY08_COUN 1 gives states, 0 gives
                // provinces.
                ddlState.DataSource = statesAndProvinces.DefaultView;
                ddlState.DataTextField = "SY08_NAME";
                ddlState.DataValueField = "SY08_CODE";

                if (unitedStates) {
                    statesAndProvinces.DefaultView.RowFilter = "SY08_COUN = 1";
                    // This label text is compared in btnGetStarted_Click to set CountryCode for
                    // anonymous orders, so changing it changes that result.
                    lblState.Text = "State: ";
                    lblZipCode.Text = "Zip Code: ";
                    txtZip.Attributes.Add("placeholder", "88888-8888");
                    // Accepts five digits with an optional dash and four more digits, e.g. 12345
                    // or 12345-6789.
                    revPostalCode.ValidationExpression = "^\\d{5}([-]\\d{4})?$";
                    revPostalCode.ErrorMessage = "Invalid Zip Code";
                }
                else {
                    statesAndProvinces.DefaultView.RowFilter = "SY08_COUN = 0";
                    lblState.Text = "Province: ";
                    lblZipCode.Text = "Postal Code: ";
                    txtZip.Attributes.Add("placeholder", "A1A 1A1");
                    revPostalCode.ErrorMessage = "Invalid Postal Code";
                    // Accepts letter, digit, letter, an optional space or dash, then digit,
                    // letter, digit, e.g. A1A 1A1 or A1A-1A1, in either letter case.
                    revPostalCode.ValidationExpression = "^[a-zA-Z]{1}[0-9]{1}[a-zA-Z]{1}(\\s?|[-]?)[0-9]{1}[a-zA-Z]{1}[0-9]{1}$";
                }

                ddlState.DataBind();

                // The setting table is kept in session under CompSetting, the same key Services
                // and Statements read for their descriptions.
                Session["CompSetting"] = comp.GetDefaultCompSetting();
                lblDesc.Text = CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "Online Bin Site Address Page Description");
            }
            else {
                // A missing view state entry leaves binOrder null, so the click handler treats the
                // request as an anonymous order.
                if (ViewState["BinOrder"] != null) {
                    binOrder = (BinOrder)ViewState["BinOrder"];
                    ValidateState();
                }
            }
        }

        /// <summary>
        /// Sends the user back to Services.aspx when there is no order, its OrderId is empty, or
        /// its session entry is missing or true; an open order has a session entry of false, set
        /// when the order is created. Server.Transfer ends the current request.
        /// </summary>
        private void ValidateState() {
            if (binOrder == null || binOrder.OrderId == Guid.Empty || Session[binOrder.OrderId.ToString()] == null || ((bool)Session[binOrder.OrderId.ToString()])) {
                Server.Transfer("../Services.aspx");
                return;
            }

            // Only orders tied to a customer require the signed-in session; anonymous orders skip
            // Authenticate.
            if (binOrder.CustomerNumber > 0) { //Site authentication
                Authenticate();             
            }
        }

        #region Events

        protected void btnGetStarted_Click(object sender, EventArgs e) {
            // The handler goes on only when every validator on the page passes on the server.
            Page.Validate();
            if (Page.IsValid) {
                var onlineBin = new WSOnlineBin.WS_OnlineBin {
                    CredentialsValue = new WSOnlineBin.Credentials {
                        publicAuthKey = CommonUtilities.superSecretKey
                    }
                };
                string[] companies;
                if (binOrder != null && binOrder.CustomerNumber > 0) {
                    //Use the customer company for zones and containers
                    companies = new[] { sCompanyCode };
                }
                else {
                    companies = onlineBin.GetCompanies();
                }
                var pickupLocation = onlineBin.Geocode(companies[0], txtAddress1.Text, txtCity.Text, ddlState.SelectedValue, txtZip.Text);

                // A result of exactly 0,0 is taken as a failed geocode.
                if (pickupLocation.Latitude == 0.0 && pickupLocation.Longitude == 0.0) {
                    lblAddressMessage.Text = "Invalid Address.";
                    return;
                }

                // Maps each company to the zone containing the point; companies whose zone is
                // blank are left out, and Add throws if the same company appears twice.
                var companyZones = new Dictionary<string, string>();
                foreach (var company in companies) {
                    var zone = onlineBin.GetZone(company, pickupLocation.Latitude, pickupLocation.Longitude);
                    if (!string.IsNullOrWhiteSpace(zone)) {
                        companyZones.Add(company, zone);
                    }
                }
                if (companyZones.Count < 1) {
                    lblAddressMessage.Text = "Your address is not within the service area.";
                    return;
                }


                DataTable containers = new DataTable("Containers");
                // Zones are tried in dictionary order and the loop stops at the first with
                // container rows; the rows only decide whether ordering can go on and are not
                // stored.
                foreach (KeyValuePair<string, string> item in companyZones) {
                    if (binOrder != null && binOrder.CustomerNumber > 0) {
                        //Use Customer inventory/company for containers
                        containers = onlineBin.GetContainersForCustomer(item.Key, item.Value, binOrder.CustomerNumber, binOrder.SiteNumber);
                    }
                    else {
                        //Use anonymous inventory for containers
                        containers = onlineBin.GetContainers(item.Key, item.Value);
                    }
                    if (containers.Rows.Count > 0) {
                        break;
                    }
                }
                if (containers.Rows.Count < 1) {
                    var siteAddress = new[] { txtAddress1.Text, txtCity.Text, ddlState.SelectedValue, txtZip.Text };
                    // Joins the non-blank address parts, e.g. "1 Main St, Springfield, IL" when
                    // the zip is empty; when all are blank the parentheses are left out.
                    var text = string.Join(", ", siteAddress.Where(line => !string.IsNullOrWhiteSpace(line)));
                    lblAddressMessage.Text = string.Format("Your address{0} is not serviced or it is not configured for online ordering.", string.IsNullOrWhiteSpace(text) ? "" : " (" + text + ")");
                    return;
                }


                // A customer order keeps its object and session entry, and only its address,
                // location and zones are replaced.
                if (binOrder != null && binOrder.CustomerNumber > 0) {
                    binOrder.Address = new Address {
                        AddressLine1 = txtAddress1.Text,
                        AddressLine2 = txtAddress2.Text,
                        City = txtCity.Text,
                        State = ddlState.SelectedValue,
                        Zip = txtZip.Text
                    };
                    binOrder.Location = pickupLocation;
                    binOrder.CompanyZones = companyZones;
                }
                else {
                    // Creates orders until one's OrderId has no session entry, then marks it false
                    // so ValidateState accepts it as open.
                    while (Session[(binOrder = new BinOrder()).OrderId.ToString()] != null) {}
                    Session[binOrder.OrderId.ToString()] = false;
                    binOrder.Address = new Address {
                        AddressLine1 = txtAddress1.Text,
                        AddressLine2 = txtAddress2.Text,
                        City = txtCity.Text,
                        State = ddlState.SelectedValue,
                        Zip = txtZip.Text
                    };
                    binOrder.Location = pickupLocation;
                    binOrder.CompanyZones = companyZones;
                    // Country is read back from the label text set in Page_Load: "State: " gives
                    // 1, anything else 0.
                    binOrder.CountryCode = lblState.Text.Equals("State: ", StringComparison.OrdinalIgnoreCase) ? 1
                        : 0;
                }
                // Transfers with binOrder filled on this page instance, where the target page can
                // reach it through PreviousPage.
                Server.Transfer("ContainerList.aspx");
            }
        }

        #endregion Events
    }
}
