/*
 * Shows the containers available for a bin order. On first load it takes the order from the page
 * that transferred here, checks it, keeps it in ViewState and binds the grid. On postback it
 * restores the order from ViewState and checks it again. The list is fetched from the online bin
 * web service zone by zone, and a grid command fetches it again to turn the chosen row into the
 * order's selected container.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using DrataBex.Common;
using DrataBex.OnlineBin.Objects;

namespace DrataBex.OnlineBin
{
    /// <summary>
    /// Lists the containers offered in the order's service zones; choosing one puts it in
    /// binOrder.SelectedBin and goes on to the container detail.
    /// </summary>
    public partial class ContainerList : MelterenBasePage
    {
        public new MelterenBasePage PreviousPage
        {
            get { return Page.PreviousPage as MelterenBasePage; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // PreviousPage is set only when the request arrived by Server.Transfer or a
                // cross-page post, so a direct request goes back to the address page.
                if (PreviousPage == null || PreviousPage.binOrder == null)
                {
                    Server.Transfer("TempServiceSiteAddress.aspx");
                    return;
                }
                binOrder = PreviousPage.binOrder;
                ValidateState();
                // Postbacks have no PreviousPage and restore the order from here, so the order
                // object must be serializable.
                ViewState["BinOrder"] = binOrder;

                lblDesc.Text = CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "Online Bin Container List Page Description");
                // Blank parts are dropped before joining, e.g. "12 Main St", null, "TX", "75001"
                // gives "12 Main St, TX, 75001".
                lblAddress.Text = string.Join(", ", new[] { binOrder.Address.AddressLine1, binOrder.Address.City, binOrder.Address.State, binOrder.Address.Zip }.Where(text => !string.IsNullOrWhiteSpace(text)));
                gvContainers.DataSource = GetContainers();
                gvContainers.DataBind();
            }
            else
            {
                binOrder = (BinOrder)ViewState["BinOrder"];
                ValidateState();
            }
        }

        private void ValidateState()
        {
            // The order needs at least one zone, a non-empty id and a session entry under that id
            // whose value is false. A missing entry or true sends the user back.
            if (binOrder == null || binOrder.CompanyZones == null || !binOrder.CompanyZones.Any() || binOrder.OrderId == Guid.Empty
                || Session[binOrder.OrderId.ToString()] == null || (bool)Session[binOrder.OrderId.ToString()])
            {
                Server.Transfer("TempServiceSiteAddress.aspx");
                return;
            }

            if (binOrder.CustomerNumber > 0)
                Authenticate();
        }

        private DataTable GetContainers()
        {
            var onlineBin = new WSOnlineBin.WS_OnlineBin
            {
                CredentialsValue = new WSOnlineBin.Credentials { publicAuthKey = CommonUtilities.superSecretKey }
            };
            DataTable containers = new DataTable("Containers");
            // Zones are tried in order and the first that returns any rows wins. If none do, the
            // last zone's empty table is returned.
            foreach (KeyValuePair<string, string> item in binOrder.CompanyZones)
            {
                if (binOrder.CustomerNumber > 0)
                    containers = onlineBin.GetContainersForCustomer(item.Key, item.Value, binOrder.CustomerNumber, binOrder.SiteNumber);
                else
                    containers = onlineBin.GetContainers(item.Key, item.Value);
                if (containers.Rows.Count > 0)
                    break;
            }
            return containers;
        }

        protected void gvContainers_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName != "SelectBin")
                return;

            // The command argument is a row index into a fresh call, so it matches the grid only
            // while the service returns the same rows in the same order as when the grid was
            // bound.
            DataRow row = GetContainers().Rows[int.Parse(e.CommandArgument.ToString())];
            // Size, rate, cap and demurrage columns read DBNull as 0, and text columns read it as
            // an empty string through ToString. SERVICE_ID is converted without a null check.
            binOrder.SelectedBin = new Container
            {
                CompanyCode = row["COMP"].ToString(),
                ContainerType = row["CONT_TYPE"].ToString(),
                ContainerDesc = row["CONT_DESC"].ToString(),
                ContainerSize = Convert.ToDecimal(row.IsNull("CONT_SIZE") ? 0 : row["CONT_SIZE"]),
                ContainerUom = row["CONT_UOM"].ToString(),
                ContainerUomDesc = row["CONT_UOM_DESC"].ToString(),
                ServiceId = Convert.ToInt32(row["SERVICE_ID"]),
                MaterialRate = Convert.ToDecimal(row.IsNull("MATL_RATE") ? 0 : row["MATL_RATE"]),
                MaterialCap = Convert.ToDecimal(row.IsNull("MATL_CAP") ? 0 : row["MATL_CAP"]),
                MaterialUom = row["MATL_UOM"].ToString(),
                MaterialUomDesc = row["UOM_DESC"].ToString(),
                DemmurageDays = Convert.ToInt32(row.IsNull("DEM_DAYS") ? 0 : row["DEM_DAYS"]),
                DemmurageRate = Convert.ToDecimal(row.IsNull("DEM_RATE") ? 0 : row["DEM_RATE"])
            };
            Server.Transfer("ContainerDetail.aspx");
        }
    }
}
