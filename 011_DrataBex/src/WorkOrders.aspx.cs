/*
 * Shows a customer's sites, each with a nested table of its work orders, once session permissions
 * have been checked. Page_Load authenticates, creates two web service clients, fills the
 * description and invoice period labels, then calls BindData. BindData fills gvSiteList with
 * sites, and binding that list raises gvSiteList_DataBound. That handler fetches work orders once
 * and, for each site row, renders a filtered GridView to HTML inside the row's first cell. Paging
 * rebinds the list, so the nested tables are rebuilt for the new page.
 */
using System;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;

namespace DrataBex
{
    public partial class WorkOrders : MelterenBasePage
    {
        /// <summary>
        /// Site and work-order service client; Page_Load creates it if it is not yet set, and
        /// gvSiteList_DataBound checks again before using it.
        /// </summary>
        private DrataBex.WSCust.WS_Cust _cust;
        /// <summary>
        /// Service client that supplies the invoice period in months.
        /// </summary>
        private DrataBex.WSARInquiry.WS_ARInquiry _ar;
        protected void Page_Load(object sender, EventArgs e)
        {
            Authenticate();
            // Users without MYWORKORDERS get a 403; users without HAULIT get a plain 401 text and
            // the response ends.
            if (!(Boolean)Session["MYWORKORDERS"])
                throw new HttpException(403, "Unauthorized Access");
            if (!(Boolean)Session["HAULIT"])
            {
                Response.Clear();
                Response.Write("Access Denied");
                Response.StatusCode = 401;
                Response.End();
            }

            if (_cust == null)
            {
                _cust = new DrataBex.WSCust.WS_Cust {CredentialsValue = new DrataBex.WSCust.Credentials {publicAuthKey = DrataBex.Common.CommonUtilities.superSecretKey}};
            }

            if (_ar == null)
            {
                _ar = new DrataBex.WSARInquiry.WS_ARInquiry {CredentialsValue = new DrataBex.WSARInquiry.Credentials {publicAuthKey = DrataBex.Common.CommonUtilities.superSecretKey}};
            }

            
            lblDesc.Text = DrataBex.Common.CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "My Work Orders Page Description");
            // The same period is requested again in gvSiteList_DataBound and passed to
            // GetWorkOrders, so the label matches the range of orders shown.
            int invoicePeriod = _ar.GetInvoicePeriod(sCompanyCode, "");
            lblInvoicePeriod.Text = "(" + invoicePeriod + " Months)";
            // Runs on every load, postbacks included, so the site list reflects the current
            // checkbox states.
            BindData();
        }

        private void BindData()
        {
            try
            {
                // A null or "0" site means all sites; otherwise only the session site is kept,
                // e.g. sSite "12" gives the filter "Cm04_site = 12".
                if (sSite != null && sSite != "0") {
                    // Both filter arguments receive the same "True" or "False" string from
                    // chkShowClosed.
                    var dataTable = _cust.GetSitesWithFilter(sCompanyCode, sCust, chkShowClosed.Checked.ToString(), chkShowClosed.Checked.ToString());
                    dataTable.DefaultView.RowFilter = "Cm04_site = " + sSite;
                    gvSiteList.DataSource = dataTable.DefaultView;
                    }
                else {
                    gvSiteList.DataSource = _cust.GetSitesWithFilter(sCompanyCode, sCust, chkShowClosed.Checked.ToString(), chkShowClosed.Checked.ToString()).DefaultView;
                }
                // Binding raises gvSiteList_DataBound, where the nested work-order tables are
                // built.
                gvSiteList.DataBind();
            }
            catch (Exception ex)
            {
                // Any failure writes the message to the response and ends it, so no partial page
                // is rendered.
                Response.Write("An error has occurred: ");
                Response.Write(ex.Message);
                Response.End();
            }
        }
        protected void gvSiteList_DataBound(object sender, EventArgs e)
        {
            if (_cust == null)
            {
                _cust = new DrataBex.WSCust.WS_Cust {CredentialsValue = new DrataBex.WSCust.Credentials {publicAuthKey = DrataBex.Common.CommonUtilities.superSecretKey}};
            }

            // Fetched once for all rows and then narrowed per row by reassigning RowFilter on the
            // same DataView.
            var workOrders = _cust.GetWorkOrders(sCompanyCode, sCust, sSite, _ar.GetInvoicePeriod(sCompanyCode, ""));

            foreach (var row in gvSiteList.Rows.Cast<GridViewRow>().Where(row => row.RowType == DataControlRowType.DataRow))
            {
                var site = gvSiteList.DataKeys[row.RowIndex]["CM04_SITE"];
                // Site 7 with the box unchecked gives "Cm05_site = 7 and Finished <> true"; with
                // it checked, finished orders stay in.
                workOrders.DefaultView.RowFilter = "Cm05_site = " + site;
                if (!chkFinishedWorkOrders.Checked)
                    workOrders.DefaultView.RowFilter += " and Finished <> true";
                
                // The grid is never added to the control tree; it exists only to be rendered to a
                // string below.
                var grid = new GridView
                {                   
                    AutoGenerateColumns = false, //Define your own column, or use .DataTable.Generate Fields to list all.
                    ID = "Site_" + site, //Name of gridview
                    CssClass = "mGrid",
                    GridLines = GridLines.None,
                    DataKeyNames = new[] {"WO#"},
                };
                grid.RowStyle.CssClass = "row";
                grid.AlternatingRowStyle.CssClass = "alt_row";
                grid.HeaderStyle.CssClass = "col_headers";
                grid.HeaderStyle.HorizontalAlign = HorizontalAlign.Left;

                grid.Columns.Add(new BoundField { DataField = "Date", HeaderText = "Date", ReadOnly = true, SortExpression = "Date",DataFormatString = "{0:MM/dd/yyyy}"});
                grid.Columns.Add(new BoundField { DataField = "Route#", HeaderText = "Route#", ReadOnly = true, SortExpression = "Route#"});
                grid.Columns.Add(new BoundField { DataField = "WO#", HeaderText = "WO#", ReadOnly = true, SortExpression = "WO#"});
                var link = new CommandField { ButtonType = ButtonType.Image, SelectImageUrl = "_images/pdf.png", ShowSelectButton = true };
                link.ItemStyle.Width = Unit.Pixel(16);
                grid.Columns.Add(link);
                grid.Columns.Add(new BoundField { DataField = "Service Type", HeaderText = "Service Type", ReadOnly = true, SortExpression = "Service Type" });
                grid.Columns.Add(new BoundField { DataField = "QTY", HeaderText = "QTY", ReadOnly = true, SortExpression = "QTY" });
                grid.Columns.Add(new BoundField { DataField = "Size", HeaderText = "Size", ReadOnly = true, SortExpression = "Size" });
                grid.Columns.Add(new BoundField { DataField = "Activity", HeaderText = "Activity", ReadOnly = true, SortExpression = "Activity" });
                grid.Columns.Add(new BoundField { DataField = "Containers", HeaderText = "Containers", ReadOnly = true, SortExpression = "Containers" });
                grid.Columns.Add(new BoundField { DataField = "Reference", HeaderText = "Reference", ReadOnly = true, SortExpression = "Reference" });
                grid.Columns.Add(new CheckBoxField { DataField = "Finished", HeaderText = "Finished", ReadOnly = true, SortExpression = "Finished" });
                // This later assignment replaces the "row" class set above, so data rows carry
                // "wrap".
                grid.RowStyle.CssClass = "wrap";
                grid.DataSource = workOrders.DefaultView;
                grid.RowDataBound += (o, args) =>
                {
                    if (args.Row.RowType == DataControlRowType.DataRow)
                    {
                        // Cell 3 is the PDF select column (Date, Route#, WO#, then the link).
                        // Paging is off by default, so RowIndex is also the row's position in the
                        // DataView that supplies LOGID.
                        args.Row.Cells[3].Attributes["onclick"] =
                            "window.open('Handlers/WorkOrder.ashx?logID=" + ((DataView)((GridView) o).DataSource)[args.Row.RowIndex]["LOGID"].ToString() + "');return false;";
                    }
                };
                grid.DataBind();

                // Rendering to text lets the grid's HTML be placed inside the site cell's Text.
                StringWriter stringWriter = new StringWriter();
                HtmlTextWriter htw = new HtmlTextWriter(stringWriter);
                grid.RenderControl(htw);

                var div = $"<DIV id='site-{row.RowIndex}' style='DISPLAY: block;'>";
                var closeDiv = $"</DIV>";
                String output = div + stringWriter.ToString() + closeDiv;

                row.Cells[0].ID = "CellInfo" + row.RowIndex;
                // Keeps at most 120 characters of the site text, so 200 characters become 120
                // while 50 stay whole. It then closes the cell, opens a new row and cell, and
                // appends the div holding the grid.
                row.Cells[0].Text = "<p>" + row.Cells[0].Text.Substring(0, (row.Cells[0].Text.Length > 120? 120: row.Cells[0].Text.Length)) + "</p></td><tr><td>" + output;
                // Toggles the div whose id "site-{RowIndex}" was built above, so each site row
                // shows or hides its own work orders.
                row.Cells[0].Attributes["onclick"] = String.Format("HideShowPanel('site-{0}'); ", row.RowIndex);
                row.Cells[0].Attributes["onmouseover"] = "this.style.cursor='pointer'";
                row.Cells[0].Attributes["onmouseout"] = "this.style.cursor='pointer'";               
            }

        }
        protected void chkFinishedWorkOrders_CheckedChanged(object sender, EventArgs e)
        { 
        }

      
        protected void gvSiteList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Rebinding raises gvSiteList_DataBound again, which builds nested tables for the rows
            // of the new page.
            gvSiteList.PageIndex = e.NewPageIndex;
            gvSiteList.DataBind();
        }
    }

}
