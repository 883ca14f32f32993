/*
 * Shows the signed-in customer's disposal tickets in a grid for HaulIt accounts, and access
 * depends on the MYDISPOSALTICKETS and HAULIT session flags. On first load it asks the AR service
 * for the invoice period in months, then fetches that many months of tickets for the company,
 * customer and site. The table is kept in ViewState. On postback the checkbox handler reuses that
 * stored table to switch between unbilled-only and all tickets, without calling the services
 * again.
 */
using System;
using System.Data;
using System.Web;
using DrataBex.Common;
using DrataBex.WSARInquiry;
using DrataBex.WSDisposal;

namespace DrataBex
{
    public partial class DisposalTickets : MelterenBasePage
    {
        private WS_ARInquiry _ar;

        private WS_DisposalTicket _dt;

        protected void Page_Load(object sender, EventArgs e)
        {
            Authenticate();
            // Unboxing needs the flag to be present as a bool; if the key is missing, this cast
            // throws instead of returning 403.
            if (!(bool)Session["MYDISPOSALTICKETS"])
            {
                throw new HttpException(403, "Unauthorized Access");
            }

            if (!(bool)Session["HAULIT"])
            {
                Response.Clear();
                Response.Write("Access Denied");
                Response.StatusCode = 401;
                // Response.End stops the request here, so a non-HaulIt account never reaches the
                // service calls below.
                Response.End();
            }

            // Both clients get credentials from CommonUtilities and are created on load, before
            // any event handler uses them.
            if (_ar == null)
            {
                _ar = new WS_ARInquiry
                        {
                            CredentialsValue =
                                new WSARInquiry.Credentials { publicAuthKey = CommonUtilities.superSecretKey }
                        };
            }

            if (_dt == null)
            {
                _dt = new WS_DisposalTicket
                          {
                              CredentialsValue =
                                  new WSDisposal.Credentials { publicAuthKey = CommonUtilities.superSecretKey }
                          };
            }

            if (!Page.IsPostBack)
            {
                lblDesc.Text = CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"],"My Disposal Tickets Page Description");
                int invoicePeriod = _ar.GetInvoicePeriod(sCompanyCode, "");
                DataTable dt = _dt.GetDisposalTicketList(sCompanyCode, sCust, sSite, invoicePeriod);

                // The table is stored unfiltered and the filter lives only on DefaultView, so the
                // checkbox handler can widen it again.
                ViewState["dtDisposalTicketList"] = dt;
                lblTicketPeriod.Text= "(" + invoicePeriod + " Months)";

                if (!chkShowAllTickets.Checked)
                {
                
                    // While the box is unchecked, only rows whose unbilled column equals 1 are
                    // shown.
                    dt.DefaultView.RowFilter = "unbilled = 1";
                }
                dt.DefaultView.Sort = "Date desc";
                gvDisposalTicketList.DataSource = dt.DefaultView;
                gvDisposalTicketList.DataBind();
                                
            }
        }

        protected void chkShowAllTickets_CheckedChanged(object sender, EventArgs e)
        {

            if (ViewState["dtDisposalTicketList"] != null)
            {
                var dt = (DataTable)ViewState["dtDisposalTicketList"];
                
                // Checked clears the filter to show all tickets; unchecked restores unbilled only.
                // The newest-first sort is reapplied either way.
                dt.DefaultView.RowFilter = chkShowAllTickets.Checked == true ? "" : "unbilled = 1";
                dt.DefaultView.Sort = "Date desc";
                gvDisposalTicketList.DataSource = dt.DefaultView;
                gvDisposalTicketList.DataBind();
            }
            
        }

        
       
    }
}
