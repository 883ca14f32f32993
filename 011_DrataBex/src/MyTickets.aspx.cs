/*
 * Lists WeighIt tickets for accounts that are not HaulIt, alongside the disposal tickets page. On
 * first load it fetches the invoice period and then that many months of tickets for the company
 * and customer. It keeps the table in ViewState and binds it unbilled-only unless the checkbox is
 * set. The checkbox handler refilters the stored table. The DataBound handler adds row hover
 * colours and a click handler on each row's ticket image.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using DrataBex.Common;
using DrataBex.WSARInquiry;
using DrataBex.WSDisposal;

namespace DrataBex
{
    public partial class MyTickets : MelterenBasePage
    {
        private WS_ARInquiry _ar;

        private WS_DisposalTicket _dt;
        protected void Page_Load(object sender, EventArgs e)
        {
            Authenticate();
            if (!(bool)Session["MYTICKETS"])
            {
                throw new HttpException(403, "Unauthorized Access");
            }

            // This check is the reverse of the disposal tickets page: HaulIt accounts are denied
            // here, and Response.End stops the request.
            if ((bool)Session["HAULIT"])
            {
                Response.Clear();
                Response.Write("Access Denied");
                Response.StatusCode = 401;
                Response.End();
            }

            if(_ar== null)
            {
                _ar = new WS_ARInquiry
                        {
                            CredentialsValue =
                                new WSARInquiry.Credentials { publicAuthKey = CommonUtilities.superSecretKey }
                        };
            }
            if(_dt==null)
            {
                _dt = new WS_DisposalTicket {CredentialsValue = new WSDisposal.Credentials { publicAuthKey = CommonUtilities.superSecretKey } };
            }
            if (!Page.IsPostBack)
            {
                lblDesc.Text = CommonUtilities.GetCompanySetting((DataTable) Session["CompSetting"], "My Tickets Page Description");
                int invoicePeriod = _ar.GetInvoicePeriod(sCompanyCode, "");
                // Site is not passed, so the list covers the whole customer.
                DataTable dt = _dt.GetWeighITTicketList(sCompanyCode, sCust, invoicePeriod);
                
                ViewState["dtTicketList"] = dt;
                lblInvoicePeriod.Text = "(" + invoicePeriod + " Months)";

                if (!CheckBox1.Checked)
                    dt.DefaultView.RowFilter = "unbilled = 1";
                // The sort column here is ticketDate, not Date as on the disposal tickets page.
                dt.DefaultView.Sort = "ticketDate desc";
                gvTicketList.DataSource = dt.DefaultView;
                gvTicketList.DataBind();
            }
        }

        protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (ViewState["dtTicketList"] != null)
            {
                var dt = (DataTable)ViewState["dtTicketList"];
                dt.DefaultView.RowFilter = CheckBox1.Checked == true ? "" : "unbilled = 1";
                dt.DefaultView.Sort = "ticketDate desc";
                gvTicketList.DataSource = dt.DefaultView;
                gvTicketList.DataBind();
            }
        }
        
        /// <summary>
        /// Runs after every bind, including the checkbox refilter, so the row handlers are
        /// reattached each time.
        /// </summary>
        protected void gvTicketList_DataBound(object sender, EventArgs e)
        {
            foreach (GridViewRow row in gvTicketList.Rows)
            {
                row.Attributes["onmouseover"] = "this.style.backgroundColor='#8eb8e2'";
                row.Attributes["onmouseout"] = "this.style.backgroundColor=''";
                var dataKeys = gvTicketList.DataKeys[row.RowIndex];
                if (dataKeys != null)
                {
                    // The image is looked up in the eleventh cell (index 10), so moving that
                    // column in the markup changes what is found here.
                    var image = row.Cells[10].Controls.OfType<Image>().FirstOrDefault();
                    if (image != null)
                        image.Attributes["onclick"] = "generateTicket('" + (int)dataKeys["ticketID"] + "');";
                }
            }
        }
    }
}
