/*
 * Runs the checkout step of an online bin order. On the first request it takes the BinOrder from
 * the page that transferred here, checks it, keeps it in view state, and fills the address, state
 * or province list, card types and price grid. Binding the grid resets, sums and saves the total
 * in view state through three grid events, and that saved total is the amount sent with the order.
 * Each postback restores the order from view state and re-runs ValidateState before the click
 * handler, which validates the form and then submits a card-paid order or an invoice order through
 * the online bin web service.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Services.Protocols;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DrataBex.Common;
using DrataBex.Common.Objects;
using DrataBex.OnlineBin.Objects;
using DrataBex.WSCust;
using DrataBex.WSLatLongLookup;
using DrataBex.WSOnlineBin;
using DrataBex.WSPayByCC;
 
namespace DrataBex.OnlineBin
{
    public partial class CheckOut : MelterenBasePage
    {
        /// <summary>
        /// Shadows the base property so the page that transferred or cross-posted here can be read
        /// as a MelterenBasePage. It is only non-null on that first request, which is why it is
        /// read only when the request is not a postback.
        /// </summary>
        public MelterenBasePage PreviousPage { get { return (MelterenBasePage)base.PreviousPage; } }
        /// <summary>
        /// Set from binOrder.Location only on the first request; on postbacks they keep their
        /// default of 0.
        /// </summary>
        protected double _latitude;
        protected double _longitude;
        /// <summary>
        /// Running total of the grid's Amount column, rebuilt on every bind of gvPaymentSummary.
        /// </summary>
        public decimal _summaryTotal = 0;

        /// <summary>
        /// Page fields do not survive between requests, so every method that needs the service
        /// creates it when this is null.
        /// </summary>
        private WS_OnlineBin _onlineBinService;
        /// <summary>
        /// Holds the message set in the checkout handler just before it transfers to
        /// PaymentError.aspx.
        /// </summary>
        public string ErrorMessage;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (PreviousPage != null && PreviousPage.binOrder !=null)
                {
                    // PreviousPage is only available on the first request, so the order is copied
                    // here and saved in view state for later postbacks.
                    binOrder = PreviousPage.binOrder;

                    // For a known customer, BillToInvoice is the opposite of the cash-on-demand
                    // check. When the customer number is 0 or less, the value set by the previous
                    // page is kept.
                    if (binOrder.CustomerNumber > 0)
                    {
                        //Validate customer for cash on demand
                        var custService = new WS_Cust();
                        custService.CredentialsValue = new WSCust.Credentials();
                        custService.CredentialsValue.publicAuthKey = CommonUtilities.superSecretKey;
                        binOrder.BillToInvoice = !custService.IsCashOnDemand(binOrder.SelectedBin.CompanyCode, binOrder.CustomerNumber, binOrder.SiteNumber);
                    }

                    // ValidateState transfers away when the order is incomplete, so the code below
                    // can rely on the dates, bin, address and location being present.
                    ValidateState();
                    // Saving the order here is what lets the postback branch below restore it; the
                    // object has to be serializable for view state.
                    ViewState["BinOrder"] = binOrder;
                }
                else
                {
                    // The first request must come from a page that passes an order; otherwise the
                    // user goes back to container selection.
                    Server.Transfer("ContainerDetail.aspx");
                    return;
                }

                lblDesc.Text = CommonUtilities.GetCompanySetting
                    ((DataTable)Session["CompSetting"], "Online Bin Check Out Page Description");

                materialRow.Visible = !string.IsNullOrWhiteSpace(binOrder.MaterialDescription);
                lblMaterial.Text = binOrder.MaterialDescription;

                lblContainerTypeDesc.Text = binOrder.SelectedBin.ContainerDesc + ":";
                lblContainerSize.Text = binOrder.SelectedBin.ContainerSize + " " 
                    + binOrder.SelectedBin.ContainerUomDesc;

                // The .Value calls depend on ValidateState having already rejected a null
                // DropOffDate or PickUpDate.
                lblDeliveryDate.Text = binOrder.DropOffDate.Value.ToShortDateString();
                lblPickupDate.Text = binOrder.PickUpDate.Value.ToShortDateString();

                ddlExpirationMonth.Items.AddRange(CommonUtilities.GetMonthList());

                // The expiry year list starts at the current year and has 27 entries, so for a
                // current year Y it runs Y through Y+26.
                int iYear = int.Parse(DateTime.Now.Year.ToString());
                var year = new ListItem[27];
                for (int i = 0; i < 27; ++i)
                {
                    year[i] = new ListItem((iYear + i).ToString());
                }

                ddlExpirationYear.Items.AddRange(year);

                // The terms link carries the selected bin's company code; rfvAgree_ServerValidate
                // enforces the checkbox on the server.
                chkAgree.Text = string.Format("By checking this box I acknowledge that I have read and accept the <a href='Legal.aspx?comp={0}' target='_blank'>Terms Of Use &#x1f5d7;</a>",
                                                binOrder.SelectedBin.CompanyCode);

                _onlineBinService = new WS_OnlineBin
                {
                    CredentialsValue = new WSOnlineBin.Credentials
                    {
                        publicAuthKey = CommonUtilities.superSecretKey
                    }
                };
                var paymentService = new WS_PayByCC
                {
                    CredentialsValue = new WSPayByCC.Credentials
                    {
                        publicAuthKey = CommonUtilities.superSecretKey
                    }
                };
                var statesAndProvinces = paymentService.GetStatesProvincesForComp(binOrder.SelectedBin.CompanyCode,
                                                                                   "");

                // The filter applied to the default view decides which rows bind. The country
                // branch below replaces it before DataBind, so only the branch's value takes
                // effect.
                statesAndProvinces.DefaultView.RowFilter = "SY08_COUN = 0";
                ddlState.DataSource = statesAndProvinces.DefaultView;
                ddlState.DataTextField = "SY08_NAME";
                ddlState.DataValueField = "SY08_CODE";

                // Country code 1 lists rows with SY08_COUN = 1 and uses a five-digit zip with an
                // optional -dddd suffix, e.g. 12345 or 12345-6789. Any other code lists rows with
                // SY08_COUN = 0.
                if (binOrder.CountryCode == 1)
                {
                    statesAndProvinces.DefaultView.RowFilter = "SY08_COUN = 1";
                    lblState.Text = "State: ";
                    lblZipCode.Text = "Zip Code: ";

                    txtZip.Attributes.Add("placeholder", "88888-8888");
                    revPostalCode.ValidationExpression = @"^\d{5}([-]\d{4})?$";
                    revPostalCode.ErrorMessage = "Invalid Zip Code";
                }
                else
                {
                    statesAndProvinces.DefaultView.RowFilter = "SY08_COUN = 0";
                    lblState.Text = "Province: ";
                    lblZipCode.Text = "Postal Code: ";

                    txtZip.Attributes.Add("placeholder", "A1A 1A1");
                    revPostalCode.ErrorMessage = "Invalid Postal Code";
                    // Letter, digit, letter, then an optional space or hyphen, then digit, letter,
                    // digit; e.g. A1A 1A1 and A1A-1A1 both pass.
                    revPostalCode.ValidationExpression = "^[a-zA-Z]{1}[0-9]{1}[a-zA-Z]{1}(\\s?|[-]?)[0-9]{1}[a-zA-Z]{1}[0-9]{1}$";
                }

                ddlState.DataBind();

                var creditCardTypes =
                    paymentService.GetCreditCardType(binOrder.SelectedBin.CompanyCode);

                ddlCardType.DataSource = creditCardTypes;
                ddlCardType.DataTextField = "CCCODES_DESC";
                ddlCardType.DataValueField = "CCCODES_CODE";
                ddlCardType.DataBind();

                // UpdatePaymentSummary only sets the data source. DataBind then fires DataBinding
                // (reset total), RowDataBound for each row (add Amount) and DataBound (save
                // total). For amounts 150.00 and 25.50 this stores 175.50 as PaymentAmount.
                UpdatePaymentSummary();
                gvPaymentSummary.DataBind();

                var address1 = binOrder.Address.AddressLine1;
                var address2 = binOrder.Address.AddressLine2;
                var city = binOrder.Address.City;
                var state = binOrder.Address.State;
                var zip = binOrder.Address.Zip;
                _latitude = binOrder.Location.Latitude;
                _longitude = binOrder.Location.Longitude;

                // Blank parts are dropped before joining, so city "Springfield", empty state and
                // zip "12345" give "Springfield 12345" with no double space.
                var location1 = string.Join(" ", new[] { city, state, zip }.Where(text => !string.IsNullOrWhiteSpace(text)));
                // The repeater gets one or two lines: AddressLine2 when present, then the
                // city/state/zip line when it is not empty.
                var location2 = new[] { address2, location1 }.Where(text => !string.IsNullOrWhiteSpace(text));

                lblAddress1.Text = address1;
                rAddress.DataSource = location2;
                rAddress.DataBind();

                // One-line form of the same address, joined with commas and again skipping blank
                // parts.
                lblAddress.Text = string.Join(", ", new[] { address1, city, state, zip }.Where(text => !string.IsNullOrWhiteSpace(text)));
            }
            else if (ViewState["BinOrder"] != null)
            {
                // On postbacks the order comes only from view state; ValidateState re-runs so the
                // session checks and section visibility apply on every request.
                binOrder = (BinOrder)ViewState["BinOrder"];
                ValidateState();
            }
            else
            {
                // A postback with no saved order cannot continue, so the user is sent back to
                // container selection.
                Server.Transfer("ContainerDetail.aspx");
            }
        }



        /// <summary>
        /// Sends the user to ContainerDetail.aspx unless the order is complete. Otherwise it shows
        /// or hides the sections for a site-based order and turns on only the validators of the
        /// sections that are shown.
        /// </summary>
        private void ValidateState()
        {
            // Rejects a missing address, zones, location, bin, actions or dates, a 0/0 location,
            // an empty zone collection, or an empty Guid. It also rejects the order when the
            // session value keyed by the order's Guid is missing or true; only a stored false lets
            // checkout continue.
            if (binOrder == null || binOrder.Address==null || binOrder.CompanyZones == null || binOrder.Location == null ||
                (binOrder.Location.Latitude == 0 && binOrder.Location.Longitude == 0) ||
                (!binOrder.CompanyZones.Any()) ||  binOrder.SelectedBin == null||
                binOrder.PickUpAction == null || binOrder.DropOffAction == null ||
                binOrder.PickUpDate == null || binOrder.DropOffDate == null ||
                binOrder.OrderId == default(Guid) || Session[binOrder.OrderId.ToString()] == null ||
                ((bool)Session[binOrder.OrderId.ToString()] == true ))
            {
                Server.Transfer("ContainerDetail.aspx");
            }
            else
            {
                if (binOrder.CustomerNumber > 0)
                {
                    Authenticate();
                }

                // Site information, service location, map and payment are only shown when there is
                // no site number (below 1). An order for an existing site skips them.
                siteInformation.Visible = (binOrder.SiteNumber < 1);
                serviceLocation.Visible = (binOrder.SiteNumber < 1);
                mapContainer.Visible = (binOrder.SiteNumber < 1);
                payment.Visible = (binOrder.SiteNumber < 1);
                cashOnDemand.Visible = !binOrder.BillToInvoice;

                // Validators in the cashOnDemand and siteInformation groups follow their section's
                // visibility, so hidden fields cannot fail Page.Validate; validators in other
                // groups are left as they are.
                foreach (BaseValidator validator in Page.Validators)
                {
                    switch (validator.ValidationGroup)
                    {
                        case "cashOnDemand":
                            validator.Enabled = cashOnDemand.Visible;
                            break;
                        case "siteInformation":
                            validator.Enabled = siteInformation.Visible;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the site-based summary when SiteNumber is above 0, passing customer and site.
        /// Otherwise it uses the zone-based summary, with the zone looked up in CompanyZones by the
        /// bin's company code. Callers must call DataBind on the grid afterwards.
        /// </summary>
        private void UpdatePaymentSummary()
        {
            if (_onlineBinService == null)
            {
                _onlineBinService = new WS_OnlineBin
                {
                    CredentialsValue = new WSOnlineBin.Credentials
                    {
                        publicAuthKey = CommonUtilities.superSecretKey
                    }
                };
            }

            DataTable paymentSummary;
            if (binOrder.SiteNumber > 0)
            {
                paymentSummary = _onlineBinService.GetPaymentSummaryForSite(
                    binOrder.SelectedBin.CompanyCode,
                    binOrder.SelectedBin.ServiceId,
                    binOrder.DropOffAction.Value,
                    binOrder.PickUpAction.Value,
                    binOrder.DropOffDate.Value,
                    binOrder.PickUpDate.Value,
                    binOrder.SelectedBin.DemmurageRate,
                    binOrder.SelectedBin.DemmurageDays,
                    binOrder.CustomerNumber,
                    binOrder.SiteNumber);
            }
            else
            {
                paymentSummary = _onlineBinService.GetPaymentSummary(
                    binOrder.SelectedBin.CompanyCode,
                    binOrder.CompanyZones[binOrder.SelectedBin.CompanyCode],
                    binOrder.SelectedBin.ServiceId,
                    binOrder.DropOffAction.Value,
                    binOrder.PickUpAction.Value,
                    binOrder.DropOffDate.Value,
                    binOrder.PickUpDate.Value,
                    binOrder.SelectedBin.DemmurageRate,
                    binOrder.SelectedBin.DemmurageDays);
            }

            gvPaymentSummary.DataSource = paymentSummary;
        }

        protected void gvPaymentSummary_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // The unboxing cast needs Amount to hold a decimal; header and footer rows are
                // skipped, so only data rows add to the total.
                _summaryTotal += (decimal)DataBinder.Eval(e.Row.DataItem, "Amount");
            }
        }

        protected void btnCheckout_Click(object sender, EventArgs e)
        {
            // When the mailing address is the same as the service address, its validators are
            // switched off. The order calls below then send the service address in place of the
            // mailing fields.
            if (chkMailingAddress.Checked)
            {
                foreach (BaseValidator validator in Page.Validators)
                {
                    if (validator.ValidationGroup == "mailingAddress")
                    {
                        validator.Enabled = false;
                    }
                }
            }

            // Validate with no group checks every enabled validator on the page, including the
            // ones set by ValidateState and those above.
            Page.Validate();

            if (!Page.IsValid)
            {
                return;
            }

            if (_onlineBinService == null)
            {
                _onlineBinService = new WS_OnlineBin
                {
                    CredentialsValue = new WSOnlineBin.Credentials
                    {
                        publicAuthKey = CommonUtilities.superSecretKey
                    }
                };
            }

            // The amount comes only from the DataBound handler on the first request. If it is
            // missing, the click does nothing.
            var paymentAmount = ViewState["PaymentAmount"];
            if (paymentAmount == null)
            {
               
                return;
            }

            double latitude = 0;
            double longitude = 0;
            // Map coordinates are used only when chkGoogleMap is checked. A value that fails to
            // parse leaves 0, and when both are 0 the order calls fall back to binOrder.Location.
            if (chkGoogleMap.Checked)
            {
                double.TryParse(hfLatitude.Value, out latitude);
                double.TryParse(hfLongitude.Value, out longitude);
            }

            // Falls back to sEmail when the email box is blank.
            var emailAddress = string.IsNullOrWhiteSpace(txtEmailAddress.Text) ? sEmail : txtEmailAddress.Text;

            try
            {
                var orderId = -1;

                // cashOnDemand.Visible was set from BillToInvoice by ValidateState on this same
                // postback, so it picks card payment or invoice.
                if (cashOnDemand.Visible)
                {
                    orderId = _onlineBinService.ProcessCashOrder(binOrder.CustomerNumber,
                                                                  binOrder.SiteNumber,
                                                                  binOrder.SelectedBin.CompanyCode,
                                                                  binOrder.CompanyZones[binOrder.SelectedBin.CompanyCode],
                                                                  txtFirstName.Text,
                                                                  txtLastName.Text,
                                                                  txtPhoneNumber.Text,
                                                                  emailAddress,
                                                                  !string.IsNullOrWhiteSpace(txtCompanyName.Text)
                                                                      ? txtCompanyName.Text
                                                                      : string.Join(" ", new string[] { txtFirstName.Text, txtLastName.Text }.Where(text => !string.IsNullOrWhiteSpace(text))),
                                                                  latitude == 0 && longitude == 0 ? binOrder.Location.Latitude : latitude,
                                                                  latitude == 0 && longitude == 0 ? binOrder.Location.Longitude : longitude,
                                                                  binOrder.Address.AddressLine1,
                                                                  binOrder.Address.AddressLine2,
                                                                  binOrder.Address.City,
                                                                  binOrder.Address.State,
                                                                  binOrder.Address.Zip,
                                                                  chkMailingAddress.Checked ? binOrder.Address.AddressLine1 : txtAddress1.Text,
                                                                  chkMailingAddress.Checked ? binOrder.Address.AddressLine2 : txtAddress2.Text,
                                                                  chkMailingAddress.Checked ? binOrder.Address.City : txtCity.Text,
                                                                  chkMailingAddress.Checked ? binOrder.Address.State : ddlState.SelectedValue,
                                                                  chkMailingAddress.Checked ? binOrder.Address.Zip : txtZip.Text,
                                                                  "",
                                                                  binOrder.SelectedBin.ServiceId,
                                                                  binOrder.DropOffDate.Value,
                                                                  binOrder.PickUpDate.Value,
                                                                  binOrder.Material,
                                                                  binOrder.DropOffAction.Value,
                                                                  binOrder.PickUpAction.Value,
                                                                  ddlCardType.SelectedValue,
                                                                  txtCardNumber.Text,
                                                                  ddlExpirationMonth.SelectedValue,
                                                                  ddlExpirationYear.SelectedValue,
                                                                  txtCVV2.Text,
                                                                  txtPaymentFirstName.Text,
                                                                  txtPaymentLastName.Text,
                                                                  Convert.ToDecimal(paymentAmount),
                                                                  1,
                                                                  txtWorkOrderMessage.InnerText);

                    // Only a positive order id counts as success. A value of 0 or less falls
                    // through to the generic error at the end of the method.
                    if (orderId > 0)
                    {
                        binOrder.BinOrderId = orderId;
                        Server.Transfer("Receipt.aspx");
                    }
                }
                else
                {
                    orderId = _onlineBinService.ProcessInvoiceOrder(binOrder.CustomerNumber,
                                                                    binOrder.SiteNumber,
                                                                    binOrder.SelectedBin.CompanyCode,
                                                                    binOrder.CompanyZones[binOrder.SelectedBin.CompanyCode],
                                                                    txtFirstName.Text,
                                                                    txtLastName.Text,
                                                                    txtPhoneNumber.Text,
                                                                    emailAddress,
                                                                    !string.IsNullOrWhiteSpace(txtCompanyName.Text)
                                                                        ? txtCompanyName.Text
                                                                        : string.Join(" ", new string[] { txtFirstName.Text, txtLastName.Text }.Where(text => !string.IsNullOrWhiteSpace(text))),
                                                                    latitude == 0 && longitude == 0 ? binOrder.Location.Latitude : latitude,
                                                                    latitude == 0 && longitude == 0 ? binOrder.Location.Longitude : longitude,
                                                                    binOrder.Address.AddressLine1,
                                                                    binOrder.Address.AddressLine2,
                                                                    binOrder.Address.City,
                                                                    binOrder.Address.State,
                                                                    binOrder.Address.Zip,
                                                                    chkMailingAddress.Checked ? binOrder.Address.AddressLine1 : txtAddress1.Text,
                                                                    chkMailingAddress.Checked ? binOrder.Address.AddressLine2 : txtAddress2.Text,
                                                                    chkMailingAddress.Checked ? binOrder.Address.City : txtCity.Text,
                                                                    chkMailingAddress.Checked ? binOrder.Address.State : ddlState.SelectedValue,
                                                                    chkMailingAddress.Checked ? binOrder.Address.Zip : txtZip.Text,
                                                                    "",
                                                                    binOrder.SelectedBin.ServiceId,
                                                                    binOrder.DropOffDate.Value,
                                                                    binOrder.PickUpDate.Value,
                                                                    binOrder.Material,
                                                                    binOrder.DropOffAction.Value,
                                                                    binOrder.PickUpAction.Value,
                                                                    Convert.ToDecimal(paymentAmount),
                                                                    1,
                                                                    txtWorkOrderMessage.InnerText);

                    // The invoice path does not check the returned id; it always marks BinOrderId
                    // as -1 and goes to the invoice receipt.
                    binOrder.BinOrderId = -1;
                    Server.Transfer("InvoiceReceipt.aspx");
                }

              
            }

            catch (SoapException SoapExc)
            {
                // Only SOAP client faults pass their own message on; any other SOAP fault gets the
                // generic message below.
                if (SoapExc.Code == SoapException.ClientFaultCode)
                {
                    ErrorMessage = SoapExc.Message;
                    
                    Server.Transfer("PaymentError.aspx");
                }
            }
            // Reached when a cash order returns an id of 0 or less, or after a SOAP fault that is
            // not a client fault. A successful Server.Transfer ends the request with a
            // ThreadAbortException, which this catch does not handle.
            ErrorMessage = "There was an error processing your order.";
            Server.Transfer("PaymentError.aspx");
        }

        protected void gvPaymentSummary_DataBinding(object sender, EventArgs e)
        {
            // Resets the total at the start of each bind so rows from an earlier bind are not
            // counted twice.
            _summaryTotal = new decimal(0);
        }

        protected void gvPaymentSummary_DataBound(object sender, EventArgs e)
        {
            // Saves the finished total in view state; the checkout handler reads it on the
            // postback as the payment amount.
            ViewState["PaymentAmount"] = _summaryTotal;
        }

        protected void rfvAgree_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            args.IsValid = chkAgree.Checked;
        }

        protected void cvPaymentName_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            // Both cardholder names must contain non-whitespace text.
            args.IsValid = !string.IsNullOrWhiteSpace(txtPaymentFirstName.Text) && !string.IsNullOrWhiteSpace(txtPaymentLastName.Text);
        }
    }
}
