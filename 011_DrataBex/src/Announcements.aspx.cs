/*
 * Lists the signed-in customer's announcements. After Authenticate, it fetches the rows from the
 * customer service and builds one two-row GridView per announcement, with the rows labelled
 * Subject and Detail. Each grid is added to Panel1, followed by a line break. The grids are
 * created in Page_Load on every request, postbacks included, so they are rebuilt each time rather
 * than restored.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DrataBex.Common;

namespace DrataBex
{
    public partial class Announcements : MelterenBasePage
    {
        private WSCust.WS_Cust _customerService;

        protected void Page_Load(object sender, EventArgs e)
        {
            Authenticate();

            if (_customerService == null)
            {
                _customerService = new WSCust.WS_Cust
                {
                    CredentialsValue = new WSCust.Credentials
                    {
                        publicAuthKey = CommonUtilities.superSecretKey
                    }
                };
            }

            // As in the overview, a blank sSite is passed as 0 rather than parsed.
            DataTable announcements = _customerService.GetAnnouncements(sCompanyCode, Int32.Parse(sCust), String.IsNullOrWhiteSpace(sSite) ? 0 : Int32.Parse(sSite));
            // An empty result adds nothing to Panel1. Each grid's ID embeds ANN01_ID, so the
            // control IDs stay distinct as long as those values do.
            foreach (DataRow announcement in announcements.Rows)
            {
                GridView grid = new GridView
                {
                    AutoGenerateColumns = false,
                    ID = $"Announcement_{announcement["ANN01_ID"]}",
                    CssClass = "mGrid",
                    GridLines = GridLines.None,
                    ShowHeader = false
                };

                grid.Attributes.Add("style", "table-layout:fixed");
                grid.RowStyle.CssClass = "row";
                grid.AlternatingRowStyle.CssClass = "alt_row";
                grid.HeaderStyle.CssClass = "col_headers";
                grid.HeaderStyle.HorizontalAlign = HorizontalAlign.Left;
                
                // Header column
                grid.Columns.Add(new BoundField
                {
                    DataField = "Header", HeaderText = "", ReadOnly = true, HtmlEncode = false
                });

                // Detail column
                grid.Columns.Add(new BoundField
                {
                    DataField = "Value", HeaderText = "", ReadOnly = true, HtmlEncode = false
                });

                // The first column is a narrow label column with white text on blue. Both columns
                // set HtmlEncode to false, so the Subject and Detail values are written into the
                // page as markup, not escaped text.
                grid.Columns[0].ItemStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#00a3d3");
                grid.Columns[0].ItemStyle.ForeColor = System.Drawing.Color.White;
                grid.Columns[0].ItemStyle.Width = 50;

                // Wrap long words
                grid.Columns[1].ItemStyle.CssClass = "forceWrap";

                // Each announcement becomes a small Header/Value table, because the grid renders
                // one row per table row and the subject and detail each need their own labelled
                // line.
                var source = new DataTable();
                source.Columns.Add("Header");
                source.Columns.Add("Value");
                var newRow1 = source.NewRow();
                var newRow2 = source.NewRow();

                newRow1["Header"] = "Subject";
                newRow1["Value"] = announcement["ANN01_SUBJECT"];
                newRow2["Header"] = "Detail";
                newRow2["Value"] = announcement["ANN01_DETAIL"];
                source.Rows.Add(newRow1);
                source.Rows.Add(newRow2);

                grid.DataSource = source.DefaultView;
                grid.DataBind();
                Panel1.Controls.Add(grid);
                Panel1.Controls.Add(new LiteralControl("<br />"));
            }
        }
    }
}
