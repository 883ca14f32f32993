using System;
using System.Linq;
using DrataBex.OnlineBin.Objects;

namespace DrataBex.OnlineBin
{
    public partial class InvoiceReceipt : MelterenBasePage
    {
        /// <summary>
        /// Page load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The first load needs a cross-page post from a MelterenBasePage that carries a bin
            // order. Otherwise the user is sent back to CheckOut.aspx.
            if (!Page.IsPostBack)
            {
                if (this.PreviousPage != null && this.PreviousPage.binOrder != null)
                {
                    binOrder = this.PreviousPage.binOrder;
                    // ValidateState requires the session flag for this order to exist and be
                    // false. Setting it true afterwards means the same order fails validation on
                    // any later arrival.
                    ValidateState();
                    this.Session[binOrder.OrderId.ToString()] = true;
                }
                else
                {
                    Server.Transfer("CheckOut.aspx");
                    return;
                }
                //We clear the BinOrder so that when the user chooses "make another order" button
                //there's no object around (from previous order) to confuse the next event handlers
                this.ViewState["BinOrder"] = null;
                // View state is cleared too, so a postback finds no BinOrder there and goes to
                // CheckOut.aspx.
                binOrder = null;
            }
            else
            {
                if (this.ViewState["BinOrder"] != null)
                {
                    binOrder = (BinOrder)this.ViewState["BinOrder"];
                    ValidateState();
                }
                else
                {
                    Server.Transfer("CheckOut.aspx");
                }
            }
        }

        /// <summary>
        /// Validate that the state of binOrder property is valid for this page
        /// </summary>
        private void ValidateState()
        {
            // Check to see if the BinOrder object is valid
            if (binOrder != null
                && binOrder.OrderId != default(Guid)
                && this.Session[binOrder.OrderId.ToString()] != null
                && (bool)this.Session[binOrder.OrderId.ToString()] == false
                && binOrder.BinOrderId.HasValue
                && binOrder.Address != null
                && binOrder.CompanyZones != null
                && binOrder.Location != null
                && (binOrder.Location.Latitude != default(Double) || binOrder.Location.Longitude != default(Double))
                && binOrder.CompanyZones.Any()
                && binOrder.SelectedBin != null
                && binOrder.PickUpAction != null
                && binOrder.DropOffAction != null
                && binOrder.PickUpDate != null
                && binOrder.DropOffDate != null
                )
            {
                // Only existing customers (CustomerNumber > 0) are authenticated. A guest order
                // passes without it.
                if (binOrder.CustomerNumber > 0)
                {
                    Authenticate();
                }
            }
            else
            {
                // If the result set of BinOrder is not valid then it will transfer back to
                // CheckOut.aspx page
                Server.Transfer("CheckOut.aspx");
                return;
            }
        }

        /// <summary>
        /// The cast throws when the previous page is not a MelterenBasePage.
        /// </summary>
        public new MelterenBasePage PreviousPage
        {
            get { return (MelterenBasePage)base.PreviousPage; }
        }
    }
}
