/*
 * Loads a bin order handed over from the container list page. It shows the container's images,
 * drop-off and pick-up activities, materials and a priced summary, and on checkout it stores the
 * user's choices in the order and transfers to the checkout page. The order arrives through
 * PreviousPage on first load and is kept in ViewState for postbacks. Every request passes
 * ValidateState, which sends the user back to the list when the order is incomplete. The web
 * service client is created by whichever method needs it first, because postbacks skip the
 * first-load path that creates it.
 */
#region Using Directives

using System;
using System.Data;
using System.Linq;

using System.Web.UI.WebControls;
using System.Collections.Generic;
using DrataBex.Common;
using DrataBex.OnlineBin.Objects;
using WSOnlineBin = DrataBex.WSOnlineBin;
using WSCust = DrataBex.WSCust;
using System.IO;

#endregion

namespace DrataBex.OnlineBin
{
    /// <summary>	
    /// Filename  : ContainerDetail.aspx.cs 	
    /// Description: Displays the Container details and the Drop off summary in the online bin application
    /// </summary>
    public partial class ContainerDetail : MelterenBasePage
    {
        /// <summary>
        /// Quoted, comma-separated list of blocked dates in yyyy-MM-dd form. It is built on first
        /// load and read back from ViewState on every request.
        /// </summary>
        protected string _noServiceDates;
        private WSOnlineBin.WS_OnlineBin _onlineBinService;
        /// <summary>
        /// Running total of the Amount column in the payment grid. It is reset in
        /// gvPaymentSummary_DataBinding and added to per data row in gvPaymentSummary_RowDataBound,
        /// so it holds only the latest bind.
        /// </summary>
        public decimal _summaryTotal = 0;
        /// <summary>
        /// A new page instance is created per request, so this flag limits the payment summary to
        /// one recalculation per postback, however many change events fire in it.
        /// </summary>
        private bool _paymentUpdated = false;
        private bool _enforceContainerAvailability = false;
        
        #region Event Handlers
        /// <summary>
        /// Page Load event handler.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {            
            // A missing setting gives null and falls back to true. Any value other than "True" (in
            // any case) turns enforcement off.
            _enforceContainerAvailability = CommonUtilities.GetCompanySetting((DataTable)this.Session["CompSetting"], "EnforceContainerAvailability")?.Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase) ?? true;

            // Cleared on every request, so a credit-limit message shows only on the postback that
            // produced it.
            lblCreditLimit.Text = "";
            if (!this.Page.IsPostBack)
            {
                // PreviousPage is null unless the page was reached by a cross-page transfer or
                // post from a MelterenBasePage.
                if (PreviousPage != null && PreviousPage.binOrder != null)
                    binOrder = PreviousPage.binOrder;
                else
                {
                    // With no order from a previous page there is nothing to show, so the user
                    // goes back to the list; the return stops the rest of the load from running on
                    // a null order.
                    Server.Transfer("ContainerList.aspx");
                    return;
                }

                // ValidateState may itself transfer away; it runs before any code reads binOrder's
                // nested members.
                ValidateState();
                
                // Postbacks have no PreviousPage, so the order is kept here and restored when
                // IsPostBack is true. BinOrder must therefore be serializable into ViewState.
                this.ViewState["BinOrder"] = binOrder;
                
                lblDesc.Text = CommonUtilities.GetCompanySetting((DataTable)this.Session["CompSetting"], "Online Bin Container Detail Page Description");

                _onlineBinService = new WSOnlineBin.WS_OnlineBin
                {
                    CredentialsValue = new WSOnlineBin.Credentials{publicAuthKey = DrataBex.Common.CommonUtilities.superSecretKey}
                };

                // Get container activities (Drop Off/Pick Up)
                var dtActivities = _onlineBinService.GetActivities(binOrder.SelectedBin.CompanyCode, binOrder.CompanyZones[binOrder.SelectedBin.CompanyCode], binOrder.SelectedBin.ServiceId);

                // Get container image
                var dtContainerImages = _onlineBinService.GetContainerImages(binOrder.SelectedBin.CompanyCode, binOrder.SelectedBin.ContainerType, binOrder.SelectedBin.ContainerSize);

                // An empty image table skips the background image, but the repeater is still bound
                // so it renders nothing.
                if (dtContainerImages.Rows.Count > 0)
                {
                    // Extra text column so the repeater can bind base64 data instead of the raw
                    // bytes.
                    dtContainerImages.Columns.Add("CD16IMG_BASE64", typeof(string));

                    foreach(DataRow dr in dtContainerImages.Rows)
                    {
                        // A DBNull file yields an empty string and is skipped, leaving that row's
                        // base64 column null.
                        if (!string.IsNullOrWhiteSpace(dr["CD16IMG_FILE"].ToString()))
                        {
                            dr["CD16IMG_BASE64"] = Convert.ToBase64String((byte[])dr["CD16IMG_FILE"]);
                        }
                    }

                    // The first image row becomes the background through a data URI. Its file
                    // extension, without the dot, becomes the image subtype: "bin.png" gives
                    // "data:image/png;base64,...".
                    primaryImageContainer.Style.Add("background-image", "url('" + string.Format("data:image/{0};base64,{1}",
                        Path.GetExtension(dtContainerImages.Rows[0]["CD16IMG_NAME"].ToString()).Replace(".", ""), 
                        dtContainerImages.Rows[0]["CD16IMG_BASE64"]) + "')");
                    
                }
                imageRepeater.DataSource = dtContainerImages.DefaultView;
                imageRepeater.DataBind();

                // Display container type and size below image
                lblContainerTypeAndSize.Text = String.Join(" - ", new [] { binOrder.SelectedBin.ContainerDesc, $"{binOrder.SelectedBin.ContainerSize} {binOrder.SelectedBin.ContainerUomDesc}"}
                    .Where(text => !string.IsNullOrWhiteSpace(text)));

                lblBinSummary.Text = string.Format("{0} {1} Bin", binOrder.SelectedBin.ContainerSize, binOrder.SelectedBin.ContainerUomDesc);

                // Display Container Summary based on selected container
                var dtPickUpActivities = dtActivities.Copy();
                // The copy gives each dropdown its own DefaultView. Two filters on the same
                // table's view would overwrite each other.
                dtActivities.DefaultView.RowFilter = "INV_ACTION = 'A'"; // Pickup (always for Drop Offs)
                dtPickUpActivities.DefaultView.RowFilter = "INV_ACTION = 'U'"; // Dropoff (always for Pick Ups)

                ddlDropOffAction.DataSource = dtActivities;
                ddlDropOffAction.DataTextField = "ACTV_DESC";
                ddlDropOffAction.DataValueField = "ACTV_ID";
                ddlDropOffAction.DataBind();

                ddlPickUpAction.DataSource = dtPickUpActivities;
                ddlPickUpAction.DataTextField = "ACTV_DESC";
                ddlPickUpAction.DataValueField = "ACTV_ID";
                ddlPickUpAction.DataBind();
                
                // UpdateMaterials and UpdatePaymentSummary only set DataSource; the caller must
                // call DataBind afterwards.
                UpdateMaterials();
                ddlMaterial.DataBind();

                // On first load the date boxes are still empty, so both dates stay
                // DateTime.MinValue when passed to the service.
                UpdatePaymentSummary();
                gvPaymentSummary.DataBind();

                // Address
                lblAddress.Text = string.Join(", ", new[] { binOrder.Address.AddressLine1, binOrder.Address.City, binOrder.Address.State, binOrder.Address.Zip}.Where(text => !string.IsNullOrWhiteSpace(text)));

                // Dates collected here are sent to the page as the dates that cannot be chosen.
                List<string> serviceDates = new List<string>();
                if (_enforceContainerAvailability)
                {
                    var verify = _onlineBinService.GetContainerAvailability(binOrder.SelectedBin.CompanyCode, binOrder.SelectedBin.ContainerType, binOrder.SelectedBin.ContainerSize, binOrder.SelectedBin.ContainerUom);
                    if (verify != null && verify.Rows.Count > 0)
                    {
                        // A day counts as unavailable when its "available" value is below 1.
                        serviceDates = verify.DefaultView.Cast<DataRowView>().Where(row => Convert.ToDecimal(row["available"]) < 1).Select(row => ((DateTime)row["Date"]).ToString("yyyy-MM-dd")).ToList();
                    }
                }
                var noJobAfter = _onlineBinService.GetNoJobAfter(binOrder.SelectedBin.CompanyCode);
                if (noJobAfter != null)
                {
                    var now = DateTime.Now;
                    // Only the time of day is compared, so the cutoff's date part is ignored. Once
                    // now is past the cutoff time, today is blocked.
                    if (now.TimeOfDay > noJobAfter.Value.TimeOfDay)
                    {
                        serviceDates.Add(DateTime.Today.ToString("yyyy-MM-dd"));
                    }
                }
                // Wraps each date in quotes and joins them with ", ": two dates A and B give "A",
                // "B". An empty list gives just two quote characters.
                _noServiceDates = $@"""{string.Join(@""", """, serviceDates)}""";
                this.ViewState["noServiceDates"] = _noServiceDates;
            }
            else
            {
                // Postbacks restore the order saved at first load. Without it the page cannot
                // work, so the user returns to the list.
                if (this.ViewState["BinOrder"] != null)
                    binOrder = (BinOrder)this.ViewState["BinOrder"];
                else
                {
                    Server.Transfer("ContainerList.aspx");
                    return;
                }

                ValidateState();
            }
            // Runs on both paths; on first load it rereads the value just stored above.
            _noServiceDates = this.ViewState["noServiceDates"].ToString();
        }

        /// <summary>
        /// Sends the user back to the list when the order lacks an address, zones, a location, a
        /// selected bin or an order id. It also does so when the location is exactly 0,0, or when
        /// the session entry keyed by the order id is missing or true. Orders with a customer
        /// number are also authenticated.
        /// </summary>
        void ValidateState()
        {
            if (binOrder == null || binOrder.Address == null || binOrder.CompanyZones == null || binOrder.Location == null 
                || (binOrder.Location.Latitude == 0 && binOrder.Location.Longitude == 0)
                || !binOrder.CompanyZones.Any() || binOrder.SelectedBin == null || binOrder.OrderId == Guid.Empty
                || Session[binOrder.OrderId.ToString()] == null || (bool)Session[binOrder.OrderId.ToString()])
            {
                Server.Transfer("ContainerList.aspx");
                return;
            }

            if (binOrder.CustomerNumber > 0)
                Authenticate();
        }

        /// <summary>
        /// Loads the materials for the selected bin's company, zone and service. It also sets the
        /// disposal cap label from the first row, or from the row matching materialId when one is
        /// given.
        /// </summary>
        private void UpdateMaterials(string materialId = "")
        {
            if(_onlineBinService == null)
            {
                _onlineBinService = new WSOnlineBin.WS_OnlineBin
                {
                    CredentialsValue = new WSOnlineBin.Credentials { publicAuthKey = CommonUtilities.superSecretKey }
                };
            }
            
            var dtMaterials = _onlineBinService.GetMaterials(binOrder.SelectedBin.CompanyCode, binOrder.CompanyZones[binOrder.SelectedBin.CompanyCode], binOrder.SelectedBin.ServiceId);
            
            ddlMaterial.DataSource = dtMaterials;
            ddlMaterial.DataTextField = "MATL_DESC";
            ddlMaterial.DataValueField = "MATL_ID";

            if (!string.IsNullOrWhiteSpace(materialId))
            {
                // Narrows the view so that DefaultView[0] below refers to the selected material
                // rather than the first one in the table.
                dtMaterials.DefaultView.RowFilter = string.Format("MATL_ID = {0}", materialId);
            }

            lblMaterialCap.Text = "";

            // With no materials the dropdown is hidden, and checkout later stores a null material.
            if (dtMaterials.Rows.Count < 1)
            {
                ddlMaterial.Visible = false;
                return;
            }
            
            // The cap label is shown only when UOM is set and both rate and cap are above 0. A cap
            // of 2 with UOM "yd" renders "2yd Disposal Included".
            if (!string.IsNullOrWhiteSpace(dtMaterials.DefaultView[0]["MATL_UOM"].ToString())
                && !string.IsNullOrWhiteSpace(dtMaterials.DefaultView[0]["MATL_RATE"].ToString()) && (decimal)dtMaterials.DefaultView[0]["MATL_RATE"] > 0
                && !string.IsNullOrWhiteSpace(dtMaterials.DefaultView[0]["MATL_CAP"].ToString()) && (decimal)dtMaterials.DefaultView[0]["MATL_CAP"] > 0)
            {
                lblMaterialCap.Text = string.Format("<p>{0}{1} Disposal Included",
                    dtMaterials.DefaultView[0]["MATL_CAP"],
                    dtMaterials.DefaultView[0]["MATL_UOM"]);
            }
        }

        /// <summary>
        /// Gets the sum of the amount column.
        /// </summary>
        protected void gvPaymentSummary_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows are skipped; only data rows carry an Amount.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                _summaryTotal += (decimal)System.Web.UI.DataBinder.Eval(e.Row.DataItem, "Amount");
            }
        }
        
        /// <summary>
        /// Fetches the price lines for the current activities and dates, and only sets DataSource.
        /// Binding is left to the caller, so the total is recomputed by the grid events.
        /// </summary>
        private void UpdatePaymentSummary()
        {
            if (_onlineBinService == null)
            {
                _onlineBinService = new WSOnlineBin.WS_OnlineBin
                {
                    CredentialsValue = new WSOnlineBin.Credentials { publicAuthKey = CommonUtilities.superSecretKey }
                };
            }
            
            DateTime dropOffDate;
            // Unparseable text leaves the date at DateTime.MinValue, and that value is still sent
            // to the service.
            var parsedDropOff = DateTime.TryParse(txtDropOffDate.Text, out dropOffDate);

            DateTime pickUpDate;
            var parsedPickUp = DateTime.TryParse(txtPickUpDate.Text, out pickUpDate);
            
            DataTable dtPayment;

            // Orders tied to a site are priced per customer and site; the rest are priced by
            // company zone.
            if (binOrder.SiteNumber > 0)
            {
                dtPayment = _onlineBinService.GetPaymentSummaryForSite(binOrder.SelectedBin.CompanyCode, binOrder.SelectedBin.ServiceId,
                int.Parse(ddlDropOffAction.SelectedValue), int.Parse(ddlPickUpAction.SelectedValue), dropOffDate, pickUpDate, binOrder.SelectedBin.DemmurageRate,
                binOrder.SelectedBin.DemmurageDays, binOrder.CustomerNumber, binOrder.SiteNumber);
            }
            else
            {
                dtPayment = _onlineBinService.GetPaymentSummary(binOrder.SelectedBin.CompanyCode, binOrder.CompanyZones[binOrder.SelectedBin.CompanyCode], binOrder.SelectedBin.ServiceId,
                    int.Parse(ddlDropOffAction.SelectedValue), int.Parse(ddlPickUpAction.SelectedValue), dropOffDate, pickUpDate, binOrder.SelectedBin.DemmurageRate,
                    binOrder.SelectedBin.DemmurageDays);
            }
            
            gvPaymentSummary.DataSource = dtPayment;
        }

        protected void ddlDropOffAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same guard is used by both dropdowns and both date boxes, so changing several of
            // them in one postback rebinds the grid once.
            if (_paymentUpdated)
                return;

            _paymentUpdated = true;
            UpdatePaymentSummary();
            gvPaymentSummary.DataBind();
        }

        protected void ddlPickUpAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_paymentUpdated)
                return;

            _paymentUpdated = true;
            UpdatePaymentSummary();
            gvPaymentSummary.DataBind();
        }

        protected void ddlMaterial_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(ddlMaterial.SelectedValue))
            {
                UpdateMaterials(ddlMaterial.SelectedValue);
            }
        }

        protected void txtDropOffDate_TextChanged(object sender, EventArgs e)
        {
            if (_paymentUpdated)
                return;

            _paymentUpdated = true;
            UpdatePaymentSummary();
            gvPaymentSummary.DataBind();
        }

        protected void txtPickUpDate_TextChanged(object sender, EventArgs e)
        {
            if (_paymentUpdated)
                return;

            _paymentUpdated = true;
            UpdatePaymentSummary();
            gvPaymentSummary.DataBind();
        }

        /// <summary>
        /// Sets the Bin Order and redirects to the next page.
        /// </summary>
        protected void btnCheckout_Click(object sender, EventArgs e)
        {
            // Validate runs first because it re-evaluates every validator; setting cvPickUpDate
            // afterwards keeps the availability result from being overwritten.
            this.Page.Validate();

            cvPickUpDate.IsValid = ContainerAvailable();
            if (!this.Page.IsValid || !cvPickUpDate.IsValid)
                return;

            DateTime dropOffDate;
            var parsedDropOff = DateTime.TryParse(txtDropOffDate.Text, out dropOffDate);

            DateTime pickUpDate;
            var parsedPickUp = DateTime.TryParse(txtPickUpDate.Text, out pickUpDate);

            // Both dates must parse before they are stored in the order; ContainerAvailable has
            // already returned false in that case.
            if (!parsedDropOff || !parsedPickUp)
                return;
            
            if (binOrder.CustomerNumber > 0)
            {
                var WS_Cust = new WSCust.WS_Cust
                {
                    CredentialsValue = new WSCust.Credentials
                    {
                        publicAuthKey = CommonUtilities.superSecretKey
                    }
                };

                var CreditLimit = WS_Cust.GetCreditLimit(binOrder.SelectedBin.CompanyCode, binOrder.CustomerNumber, binOrder.SiteNumber);

                // A limit of 0 or less skips the credit check entirely.
                if (CreditLimit > 0)
                {
                    // The customer's current credit is combined with this order's total below.
                    var customerCredit = WS_Cust.GetCredit(binOrder.SelectedBin.CompanyCode, binOrder.CustomerNumber, binOrder.SiteNumber);
                                        
                    if (_onlineBinService == null)
                    {
                        _onlineBinService = new WSOnlineBin.WS_OnlineBin
                        {
                            CredentialsValue = new WSOnlineBin.Credentials { publicAuthKey = CommonUtilities.superSecretKey }
                        };
                    }

                    // Recomputed here from the service rather than taken from _summaryTotal, so
                    // the check uses the dates and actions as submitted.
                    decimal Total = 0;
                    
                    DataTable dtPayment;

                    if (binOrder.SiteNumber > 0)
                    {
                        dtPayment = _onlineBinService.GetPaymentSummaryForSite(binOrder.SelectedBin.CompanyCode, binOrder.SelectedBin.ServiceId,
                        int.Parse(ddlDropOffAction.SelectedValue), int.Parse(ddlPickUpAction.SelectedValue), dropOffDate, pickUpDate, binOrder.SelectedBin.DemmurageRate,
                        binOrder.SelectedBin.DemmurageDays, binOrder.CustomerNumber, binOrder.SiteNumber);
                    }
                    else
                    {
                        dtPayment = _onlineBinService.GetPaymentSummary(binOrder.SelectedBin.CompanyCode, binOrder.CompanyZones[binOrder.SelectedBin.CompanyCode], binOrder.SelectedBin.ServiceId,
                            int.Parse(ddlDropOffAction.SelectedValue), int.Parse(ddlPickUpAction.SelectedValue), dropOffDate, pickUpDate, binOrder.SelectedBin.DemmurageRate,
                            binOrder.SelectedBin.DemmurageDays);
                    }
                    

                    if (dtPayment.Rows.Count > 0)
                    {
                        // Sums Amount across all rows; an empty table leaves the total at 0.
                        Total = (decimal)dtPayment.Compute("Sum(Amount)", "");
                    }

                    // Limit 1000, current credit 900, order total 150: 1050 is above 1000, so
                    // checkout stops and shows the message.
                    if ((Total + customerCredit) > CreditLimit)
                    {
                        lblCreditLimit.Text = "Credit Limit Exceeded";
                        return;
                    }
                }
            }
            
            // The user's choices are written into the order only after every check passes.
            binOrder.PickUpAction = int.Parse(ddlPickUpAction.SelectedValue);
            binOrder.DropOffAction = int.Parse(ddlDropOffAction.SelectedValue);
            binOrder.DropOffDate =  dropOffDate;
            binOrder.PickUpDate = pickUpDate;
            // An empty selection, as when the material list is hidden, stores null.
            binOrder.Material = !string.IsNullOrWhiteSpace(ddlMaterial.SelectedValue) ? (int?)int.Parse(ddlMaterial.SelectedValue) : null;
            if (ddlMaterial.SelectedItem != null)
                binOrder.MaterialDescription = ddlMaterial.SelectedItem.Text;
            
            // The transfer keeps this page as PreviousPage, which is how this page itself received
            // binOrder.
            Server.Transfer("CheckOut.aspx");
        }
        
        protected void gvPaymentSummary_DataBinding(object sender, EventArgs e)
        {
            // Zeroes the total before each bind so RowDataBound does not add onto a previous
            // bind's sum.
            _summaryTotal = 0;
        }

        /// <summary>
        /// Returns false when either date fails to parse, or when the drop-off is today and the
        /// no-job cutoff time has passed. When enforcement is on, it also returns false if any day
        /// from drop-off through pick-up is unavailable.
        /// </summary>
        private bool ContainerAvailable()
        {
            DateTime dropOffDate;
            var parsedDropOff = DateTime.TryParse(txtDropOffDate.Text, out dropOffDate);

            DateTime pickUpDate;
            var parsedPickUp = DateTime.TryParse(txtPickUpDate.Text, out pickUpDate);

            if (parsedDropOff && parsedPickUp)
            {
                if (_onlineBinService == null)
                {
                    _onlineBinService = new WSOnlineBin.WS_OnlineBin
                    {
                        CredentialsValue = new WSOnlineBin.Credentials { publicAuthKey = CommonUtilities.superSecretKey }
                    };
                }
                var noJobAfter = _onlineBinService.GetNoJobAfter(binOrder.SelectedBin.CompanyCode);
                if (noJobAfter != null)
                {
                    // The cutoff only applies to a drop-off booked for today.
                    if (dropOffDate.Date == DateTime.Today)
                    {
                        var now = DateTime.Now;
                        if (now.TimeOfDay > noJobAfter.Value.TimeOfDay)
                        {
                            return false;
                        }
                    }
                }
                // With enforcement off, only the cutoff rule above applies.
                if (!_enforceContainerAvailability)
                {
                    return true;
                }
                var verify = _onlineBinService.GetContainerAvailability(binOrder.SelectedBin.CompanyCode, binOrder.SelectedBin.ContainerType, binOrder.SelectedBin.ContainerSize, binOrder.SelectedBin.ContainerUom);
                if (verify != null && verify.Rows.Count > 0)
                {
                    var availabilityEmptyDates = new HashSet<DateTime>(verify.DefaultView.Cast<DataRowView>().Where(row => Convert.ToDecimal(row["available"]) < 1).Select(row => (DateTime)row["Date"]));
                    // Walks each day inclusively: a drop-off on day 1 and a pick-up on day 3 check
                    // days 1, 2 and 3. A pick-up before the drop-off checks nothing and returns
                    // true.
                    for (DateTime date = dropOffDate; date <= pickUpDate; date = date.AddDays(1))
                    {
                        // The lookup matches exact DateTime values, so a parsed date must equal
                        // the service's Date value including its time part.
                        if (availabilityEmptyDates.Contains(date))
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                return false;
            }

            return true;
        }
        #endregion
        
        #region Properties
        /// <summary>
        /// Gets the DrataBex BasePage
        /// This was needed to cast the PreviousPage property to access values in the class.
        /// </summary>
        public new MelterenBasePage PreviousPage
        {
            // Returns null when the previous page is not a MelterenBasePage.
            get { return Page.PreviousPage as MelterenBasePage; }
        }
        #endregion
    }
}
