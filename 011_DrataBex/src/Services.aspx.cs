/*
 * Lists the signed-in customer's sites with their services and starts bin orders from them.
 * Page_Load authenticates, checks session permission flags, creates the customer web service
 * client and, on first load, records whether online ordering is enabled and binds the site grid.
 * Each site row binds its own nested service grid. The row's BinOrder command and the
 * temporary-service button both go through OrderBin, which creates an order in session. A site
 * order is checked for zone, location and containers and transferred to ContainerList, and an
 * order without a site goes to TempServiceSiteAddress for an address.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using DrataBex.WSCust;
using DrataBex.WSOnlineBin;
using DrataBex.WSUserComp;
using DrataBex.Common;
using DrataBex.OnlineBin.Objects;

namespace DrataBex {
    public partial class Services : MelterenBasePage {

        /// <summary>
        /// Read back from view state on postback, so the enabled check is made only on first load.
        /// </summary>
        protected bool _onlineBinEnabled;
        /// <summary>
        /// Created in Page_Load on each request, before BindData or any row event uses it.
        /// </summary>
        private WS_Cust cust;

        protected void Page_Load(object sender, System.EventArgs e) {
            Authenticate();
            if (ViewState["OnlineBinEnabled"] != null) {
                _onlineBinEnabled = (bool)ViewState["OnlineBinEnabled"];
            }
            // Both session flags are cast to bool and must be true: without MYSERVICES the request
            // fails with 403, without HAULIT it ends with 401.
            if (!(bool)Session["MYSERVICES"]) {
                throw new HttpException(403, "Unauthorized Access");
            }
            if (!(bool)Session["HAULIT"]) {
                Response.Clear();
                Response.Write("Access Denied");
                Response.StatusCode = 401;
                Response.End();
            }
            if (cust == null) {
                cust = new WS_Cust();
                cust.CredentialsValue = new WSCust.Credentials();
                cust.CredentialsValue.publicAuthKey = CommonUtilities.superSecretKey;
            }
            if (!Page.IsPostBack) {
                var onlineBin = new WSOnlineBin.WS_OnlineBin {
                    CredentialsValue = new WSOnlineBin.Credentials {
                        publicAuthKey = CommonUtilities.superSecretKey
                    }
                };
                _onlineBinEnabled = onlineBin.OnlineBinEnabled(sCompanyCode);
                ViewState["OnlineBinEnabled"] = _onlineBinEnabled;
                // Hides the temporary-service button when online ordering is off for the company.
                btnOrderTempService.Visible = _onlineBinEnabled;
                BindData();
                lblDesc.Text = CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "My Services Page Description");
            }
        }

        private void BindData() {
            try {
                // When a single site is set in session (sSite not null or "0") the full list is
                // fetched and filtered to it; otherwise every site is shown.
                if (sSite != null && sSite != "0") {
                    // The checkbox value is passed as both filter arguments, as "True" or "False".
                    var dt = cust.GetSitesWithFilter(sCompanyCode, sCust, chkShowClosed.Checked.ToString(),
                        chkShowClosed.Checked.ToString());
                    // The filter is built from the string, e.g. sSite "12" gives "Cm04_site = 12".
                    dt.DefaultView.RowFilter = "Cm04_site = " + sSite;
                    gvSiteList.DataSource = dt.DefaultView;    
                }
                else {
                    gvSiteList.DataSource = cust.GetSitesWithFilter(sCompanyCode, sCust,chkShowClosed.Checked.ToString(),
                        chkShowClosed.Checked.ToString()).DefaultView;
                }
                
                gvSiteList.DataBind();
            }
            catch (Exception err) {
                Response.Write("An error has occurred: ");
                Response.Write(err.Message.ToString());
                Response.End();
            }
        }

        protected void gvSiteList_RowDataBound(object sender, GridViewRowEventArgs e) {
            if (e.Row.RowType == DataControlRowType.DataRow) {
                var lblSiteInfo = e.Row.FindControl("lblSiteInfo") as Label;
                var divSiteHeader = e.Row.FindControl("SiteHeader") as HtmlControl;
                var gvServiceList = e.Row.FindControl("gvServiceList") as GridView;
                // Takes the text before the first ": " and removes "Location ", e.g. "Location 12:
                // 1 Main St" gives "12"; with no ": " IndexOf returns -1 and Substring throws.
                var sSiteNo = lblSiteInfo.Text.Substring(0, lblSiteInfo.Text.IndexOf(": ", 0)).Replace("Location ", "");
                var dt = cust.GetServiceListWithDateWithFilter(sCompanyCode, sCust, sSiteNo, chkShowClosed.Checked.ToString());

                if (dt.Rows.Count > 0) {
                    gvServiceList.DataSource = dt.DefaultView;
                    gvServiceList.DataBind();
                    // The header toggles the nested grid by its client ID, and only sites with
                    // services get these handlers.
                    divSiteHeader.Attributes["onclick"] = "HideShowPanel('" + gvServiceList.ClientID + "'); ";
                    divSiteHeader.Attributes["onmouseover"] = "this.style.cursor='pointer'";
                    divSiteHeader.Attributes["onmouseout"] = "this.style.cursor='pointer'";
                }
                else {
                    // Sites without services show at most the first 120 characters of the first
                    // cell's text, followed by " (No Service)".
                    lblSiteInfo.Text = e.Row.Cells[0].Text.Substring(0, e.Row.Cells[0].Text.Length > 120 ? 120 : e.Row.Cells[0].Text.Length) + " (No Service)";
                }
            }
        }

        private void ButtonOnClick(object sender, EventArgs e) {
        }

        #region Pagination

        /// <summary>
        /// Rebinds the data, sets the new page index, then binds again so the grid shows that page.
        /// </summary>
        protected void gvSiteList_PageIndexChanging(Object sender, GridViewPageEventArgs e) {
            BindData();
            gvSiteList.PageIndex = e.NewPageIndex;
            gvSiteList.DataBind();
        }

        #endregion Pagination

        /// <summary>
        /// Rebinds with the new closed-site filter.
        /// </summary>
        protected void chkShowClosed_CheckedChanged(object sender, EventArgs e) {
            BindData();
        }

        protected void gvSiteList_RowCommand(object sender, GridViewCommandEventArgs e) {
            // Only the BinOrder command is handled, and a CommandArgument that is not an integer
            // is ignored.
            if (e.CommandName != "BinOrder") { return; }
            if (e.CommandArgument != null) {
                int siteNumber = 0;
                if (int.TryParse(e.CommandArgument.ToString(), out siteNumber)) {
                    OrderBin(siteNumber);
                }
            }
        }

        /// <summary>
        /// Creates an order for the signed-in customer and sends it to the container list when site
        /// &gt; 0, or to the address page when site is 0; CustomerNumber is set either way, so the
        /// address page treats a site-0 order as a customer order.
        /// </summary>
        protected void OrderBin(int site) {
            var onlineBin = new WSOnlineBin.WS_OnlineBin {
                CredentialsValue = new WSOnlineBin.Credentials {
                    publicAuthKey = CommonUtilities.superSecretKey
                }
            };
            var comp = new WS_UserComp {
                CredentialsValue = new WSUserComp.Credentials {
                    publicAuthKey = CommonUtilities.superSecretKey
                }
            };
            var compInfo = comp.GetCompInfo(sCompanyCode);
            // An unknown company stops here, before any order is added to session.
            if (compInfo.Rows.Count < 1) {
                lblAddressMessage.Text = "Invalid Company.";
                return;
            }
            // Picks an OrderId with no session entry and marks it false, which ValidateState on
            // the address page requires.
            while (Session[(binOrder = new BinOrder()).OrderId.ToString()] != null) {}
            Session[binOrder.OrderId.ToString()] = false;
            // sCust must parse as an integer, or int.Parse throws.
            binOrder.CustomerNumber = int.Parse(sCust);
            binOrder.SiteNumber = site;
            binOrder.CountryCode = (Int32)compInfo.Rows[0]["SY03_COUN"];
            var result = new DataTable();
            if (site > 0) {
                result = cust.GetSitesWithFilter(sCompanyCode, sCust, chkShowClosed.Checked.ToString(),
                                                 chkShowClosed.Checked.ToString());
                // Uses the same filter as BindData, so a site hidden by the closed-site setting
                // gives "Invalid Site.".
                result.DefaultView.RowFilter = "Cm04_site = " + site;
                if (result.DefaultView.Count < 1) {
                    lblAddressMessage.Text = "Invalid Site.";
                    return;
                }
                // The site's stored zone is used directly; a blank zone ends the order here.
                var zone = result.DefaultView[0]["CM04_ZONE"].ToString();
                if (string.IsNullOrWhiteSpace(zone)) {
                    lblAddressMessage.Text = "Your address is not within the service area.";
                    return;
                }
                binOrder.Address = new Address {
                    AddressLine1 = result.DefaultView[0]["CM04_ADD2"].ToString(),
                    AddressLine2 = "",
                    City = result.DefaultView[0]["CM04_CITY"].ToString(),
                    State = result.DefaultView[0]["CM04_STAT"].ToString(),
                    Zip = result.DefaultView[0]["CM04_PZIP"].ToString()
                };
                // DBNull coordinates become 0, and when both are 0 the site is geocoded through
                // the service instead.
                var latt = result.DefaultView[0]["CM04_LATT"] == DBNull.Value ? 0 : double.Parse(result.DefaultView[0]["CM04_LATT"].ToString());
                var lon = result.DefaultView[0]["CM04_LONG"] == DBNull.Value ? 0 : double.Parse(result.DefaultView[0]["CM04_LONG"].ToString());
                if (latt == 0.0 && lon == 0.0) {
                    var geocode = onlineBin.GeocodeSite(sCompanyCode, int.Parse(sCust), site);
                    latt = geocode.Latitude;
                    lon = geocode.Longitude;
                }
                binOrder.Location = new GEOCODE_RESULT {
                    Latitude = latt,
                    Longitude = lon
                };
                // Holds only the signed-in company and the site's zone, so the loop below makes
                // one container lookup.
                var companyZones = new Dictionary<string, string>{
                    { sCompanyCode, zone }
                };
                DataTable containers = new DataTable("Containers");
                foreach (KeyValuePair<string, string> item in companyZones) {
                    // CustomerNumber was set above, so the customer inventory branch is the one
                    // taken.
                    if (binOrder.CustomerNumber > 0) {
                        containers = onlineBin.GetContainersForCustomer(item.Key, item.Value, binOrder.CustomerNumber, binOrder.SiteNumber);
                    } else {
                        containers = onlineBin.GetContainers(item.Key, item.Value);
                    }
                    if (containers.Rows.Count > 0) {
                        break;
                    }
                }
                // Zones are stored before the container check, so a failed check leaves the order
                // filled but not transferred.
                binOrder.CompanyZones = companyZones;
                if (containers.Rows.Count < 1) {
                    var siteAddress = new[] { binOrder.Address.AddressLine1, binOrder.Address.City, binOrder.Address.State, binOrder.Address.Zip };
                    var text = string.Join(", ", siteAddress.Where(line => !string.IsNullOrWhiteSpace(line)));
                    lblAddressMessage.Text = string.Format("Your address{0} is not serviced or it is not configured for online ordering.", string.IsNullOrWhiteSpace(text) ? "" : " (" + text + ")");
                    return;
                }
                // Transfers with binOrder set on this page, which the target can read through
                // PreviousPage.
                Server.Transfer("OnlineBin/ContainerList.aspx");
                return;
            }
            // Reached for site 0: the address page copies binOrder from this page and asks for an
            // address.
            Server.Transfer("OnlineBin/TempServiceSiteAddress.aspx");
        }

        /// <summary>
        /// Orders without a site; OrderBin(0) skips every site check.
        /// </summary>
        protected void btnOrderTempService_Click(object sender, EventArgs e) {
            OrderBin(0);
        }

    }
}
