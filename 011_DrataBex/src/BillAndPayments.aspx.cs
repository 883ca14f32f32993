/*
 * Builds a customer's invoice page. On every request Page_Load checks the MYINVOICES session flag,
 * creates the two web-service proxies, and reloads the invoice table, plus the payments for those
 * invoice ids when it has rows. Rows whose dm01_invc is ' O A' are relabelled "On Account", with
 * their date and amount columns cleared, before anything binds. On the first load the header
 * labels, aging figures and grid are filled, and _InitInvoiceList ends in _initGridView, which
 * adds tooltips and an editable applied amount to each bound row. btnPay_Click, or the PayFull
 * session value on first load, copies rows with an applied amount into alSelectedInvc and
 * transfers to paynow.aspx.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using DrataBex.Common;
using DrataBex.WSARInquiry;
using DrataBex.WSCust;

namespace DrataBex
{
    public partial class BillAndPayments : MelterenBasePage
    {
        public string sAccount = "";
        public string sAddress = "";
        /// <summary>
        /// Months back reported by the invoice service, set on every load; it feeds both the period
        /// label and the date cutoff in CheckBox1_CheckedChanged.
        /// </summary>
        private int _invoicePeroid;
        /// <summary>
        /// Each entry is an object[] of six items: invoice key, applied amount without its leading
        /// '$', an empty string, the invoice number from cell 1, the cell 7 amount without '$', and
        /// a decimal zero; it is filled just before the transfer to paynow.aspx.
        /// </summary>
        public ArrayList alSelectedInvc;
        /// <summary>
        /// A new page instance serves each request, so these proxies start null every time and
        /// Page_Load builds them anew.
        /// </summary>
        WS_ARInquiry ar = null;
        WS_Cust cust = null;

        /// <summary>
        /// Its DefaultView is shared by every filter on the page: the On Account pass, the credit
        /// total, the grid binding and the checkbox handler each overwrite RowFilter, so the last
        /// one set is what the grid shows.
        /// </summary>
        public DataTable dtInvoiceList = null;
        /// <summary>
        /// Stays null when the invoice list is empty; _initGridView reads it only inside its loop
        /// over grid rows, and an empty invoice table binds no rows.
        /// </summary>
        public DataTable dtInvoicePayments = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            Authenticate();
            // A missing MYINVOICES entry makes the unboxing cast throw, and a false value ends the
            // request with HTTP 403, in both cases before any service call.
            if (!(Boolean)this.Session["MYINVOICES"])
            {
                throw new HttpException(403, "Unauthorized Access");
            }            
            if (cust == null)
            {
                // Both proxies send the key from CommonUtilities.superSecretKey as publicAuthKey
                // in their credentials.
                cust = new WS_Cust();
                cust.CredentialsValue = new WSCust.Credentials();
                cust.CredentialsValue.publicAuthKey = CommonUtilities.superSecretKey;
            }

            if (ar == null)
            {
                ar = new WS_ARInquiry();
                ar.CredentialsValue = new WSARInquiry.Credentials();
                ar.CredentialsValue.publicAuthKey = CommonUtilities.superSecretKey;
            }

            if (alSelectedInvc == null)
                alSelectedInvc = new ArrayList();

            // Fetched on postbacks too, because the table is not kept between requests and event
            // handlers such as CheckBox1_CheckedChanged need it.
            dtInvoiceList = ar.GetInvoiceList(sCompanyCode, sCust, sSite);
            // DM01_ID must hold Int32 values; the ids gathered here drive a single payments query
            // covering all listed invoices.
            int[] InvoiceIds = (from row in dtInvoiceList.AsEnumerable() select (Int32)row["DM01_ID"]).ToArray();
            if (InvoiceIds.Length > 0)
                dtInvoicePayments = ar.GetInvoicePayments(sCompanyCode, InvoiceIds);

            //3/27/2015 - Insert code to show "O A".
            //Retain the current row filter to save it up later.
            String sBakRowFilter = dtInvoiceList.DefaultView.RowFilter;
            //set our new data view filter to only O A records (OnAccount).
            dtInvoiceList.DefaultView.RowFilter = "dm01_invc=' O A'";
            //then change "O A" with "On Account" and set its (fake) date to null and balance to null
            if (dtInvoiceList.DefaultView.Count > 0)
                foreach (DataRowView drView in dtInvoiceList.DefaultView)
                {
                    drView["dm01_invc"] = "On Account";
                    drView["dm01_date"] = DBNull.Value;
                    drView["invamnt"] = DBNull.Value;
                    drView["paymts"] = DBNull.Value;
                }
                    

            //then set the data view row filter back to original.
            dtInvoiceList.DefaultView.RowFilter = sBakRowFilter;
            //3/27 --finished with creating 'on account' item.

            _invoicePeroid = ar.GetInvoicePeriod(sCompanyCode, "");
            // For a period of 12 the label reads "(12 Months)".
            lblInvoicePeriod.Text = "(" + _invoicePeroid + " Months)";

            if (!Page.IsPostBack)
            {
                lblDesc.Text = CommonUtilities.GetCompanySetting((DataTable)this.Session["CompSetting"], "My Invoices Page Description");
                _InitializeBillingInfo();
                _InitAgingInfo();
                _InitInvoiceList();

                // When PayFull is "Yes" manual selection is skipped; it is reset to "No" first so
                // the next first load of this page does not transfer again, then every row the
                // grid prefilled with an amount is queued.
                if ((String)Session["PayFull"] == "Yes")
                {
                    Session["PayFull"] = "No";

                    foreach (GridViewRow row in this.gvInvoiceList.Rows)
                    {
                        TextBox appField = (TextBox)row.FindControl("colApplied");

                        // Empty, "0" and "0.00" texts are skipped; the box text comes from
                        // _initGridView, which copies cell 7 into each box.
                        if (appField != null && !appField.Text.Equals("") && !appField.Text.Equals("0") && !appField.Text.Equals("0.00"))
                        {
                            DataKey key = gvInvoiceList.DataKeys[row.RowIndex];

                            if (key != null)
                            {
                                String id = key.Value.ToString();
                                String amt = appField.Text;

                                // Only the first character is dropped, so "$12.50" becomes
                                // "12.50"; this relies on the '$' leading the text.
                                if (amt.IndexOf('$') > -1)
                                    amt = amt.Substring(1);

                                string num = row.Cells[1].Text;
                                string tot = row.Cells[7].Text;
                                if (tot.IndexOf('$') > -1)
                                    tot = tot.Substring(1);

                                alSelectedInvc.Add(new object[] { id, amt, "", num, tot, 0.00M });
                            }
                        }
                    }

                    // FromCorrectActionToHere is set to "1" before each transfer to paynow.aspx,
                    // here and in btnPay_Click; preserveForm false keeps this page's form and
                    // query values from reaching the target's Request collections.
                    Session["FromCorrectActionToHere"] = "1";

                    // Go to the paynow.aspx page
                    Server.Transfer("paynow.aspx", false);
                }
            }
        }

        private void _InitializeBillingInfo()
        {
            // Joins two separate calls: the amount from the AR service and the date from the
            // customer service.
            lblLastPayment.Text = "Last Payment Received: $" + ar.GetLastPayment(sCompanyCode, sCust, sSite)
                + " on " + cust.GetLastPaymentDate(sCompanyCode, sCust, sSite);
        }

        private void _InitAgingInfo()
        {
            DataView dvAging = ar.GetAgingBuckets(sCompanyCode).DefaultView;
            // The range labels are filled only when exactly five buckets come back, and only the
            // first four VALUE entries are read; with 30, 60, 90 and 120 the labels read "0 - 30",
            // "31 - 60", "61 - 90", "91 - 120" and "Over 120". Each value must parse as an int.
            if (dvAging != null && dvAging.Count == 5)
            {
                lblAgingBucket1.Text = "0 - " + dvAging[0]["VALUE"];
                lblAgingBucket2.Text = (int.Parse(dvAging[0]["VALUE"].ToString()) + 1).ToString(CultureInfo.InvariantCulture)
                    + " - " + dvAging[1]["VALUE"];
                lblAgingBucket3.Text = (int.Parse(dvAging[1]["VALUE"].ToString()) + 1).ToString(CultureInfo.InvariantCulture)
                    + " - " + dvAging[2]["VALUE"];
                lblAgingBucket4.Text = (int.Parse(dvAging[2]["VALUE"].ToString()) + 1).ToString(CultureInfo.InvariantCulture)
                    + " - " + dvAging[3]["VALUE"];
                lblAgingBucket5.Text = "Over " + dvAging[3]["VALUE"];
            }

            // Only the first row is shown; each column is parsed as decimal and formatted as
            // currency in the current culture, and with no rows the labels keep their markup text.
            DataTable accountAging = ar.GetAccountAging(sCompanyCode, "", sCust, sSite);
            if (accountAging.Rows.Count > 0)
            {
                lbl30.Text = string.Format("{0:C2}", decimal.Parse(accountAging.Rows[0]["to30"].ToString()));
                lbl60.Text = string.Format("{0:C2}", decimal.Parse(accountAging.Rows[0]["to60"].ToString()));
                lbl90.Text = string.Format("{0:C2}", decimal.Parse(accountAging.Rows[0]["to90"].ToString()));
                lbl120.Text = string.Format("{0:C2}", decimal.Parse(accountAging.Rows[0]["to120"].ToString()));
                lblOver120.Text = string.Format("{0:C2}", decimal.Parse(accountAging.Rows[0]["over120"].ToString()));
                lblTotal.Text = string.Format("{0:C2}", decimal.Parse(accountAging.Rows[0]["Totals"].ToString()));
            }
        }

        private void _InitInvoiceList()
        {
            dtInvoiceList.DefaultView.RowFilter = "";
            // The filter is cleared, then set to select credits only, which are summed into
            // lblCredit; amounts of -25.00 and -10.50 give -35.50.
            dtInvoiceList.DefaultView.RowFilter = "dm01_amnt < 0.00";
            if (dtInvoiceList.DefaultView.Count == 0)
                lblCredit.Text = "$0.00";
            else
            {
                decimal tot = 0.00M;
                foreach (DataRowView row in dtInvoiceList.DefaultView)
                {
                    tot += decimal.Parse(row["dm01_amnt"].ToString());
                }
                lblCredit.Text = string.Format("{0:C2}", tot);
            }

            dtInvoiceList.DefaultView.RowFilter = "";
            // The grid shows only rows with a nonzero amount, oldest first; zero-amount invoices
            // appear only through CheckBox1.
            dtInvoiceList.DefaultView.RowFilter = "(dm01_amnt <> 0.00)";
            dtInvoiceList.DefaultView.Sort = "DM01_DATE asc";

            gvInvoiceList.DataSource = dtInvoiceList.DefaultView;
            gvInvoiceList.DataBind();

            // Must follow DataBind in the same request, because _initGridView reads
            // gvInvoiceList.DataSource as the DataView assigned here.
            _initGridView();
        }

        /// <summary>
        /// Sums the applied amounts of rows whose box holds more than zero and queues each row; the
        /// transfer happens only when the sum is positive, otherwise the postback just re-renders.
        /// decimal.Parse throws on box text that is empty or not a number once '$' is removed,
        /// while disabled boxes holding "$0.00" parse to zero and are skipped.
        /// </summary>
        protected void btnPay_Click(object sender, EventArgs e)
        {
            decimal totalDue = 0.00M;
            foreach (GridViewRow row in this.gvInvoiceList.Rows)
            {
                TextBox appField = (TextBox)row.FindControl("colApplied");

                if (appField != null && decimal.Parse(appField.Text.Replace("$", "")) > 0)
                {
                    DataKey key = gvInvoiceList.DataKeys[row.RowIndex];

                    if (key != null)
                    {
                        String id = key.Value.ToString();
                        String amt = appField.Text;
                        string num = row.Cells[1].Text;
                        string tot = row.Cells[7].Text;

                        if (amt.IndexOf('$') > -1)
                            amt = amt.Substring(1);

                        if (tot.IndexOf('$') > -1)
                            tot = tot.Substring(1);

                        totalDue += decimal.Parse(amt);

                        alSelectedInvc.Add(new object[] { id, amt, "", num, tot, 0.00M });
                    }
                }
            }

            if (totalDue > 0)
            {
                Session["FromCorrectActionToHere"] = "1";
                
                // Go to the paynow.aspx page
                Server.Transfer("paynow.aspx", false);
            }
        }

        protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            // When checked, the grid shows nonzero rows plus zero-amount rows dated within the
            // last _invoicePeroid months, so a period of 6 sets the cutoff six months before now.
            // The cutoff is written into the expression as DateTimeOffset text in the current
            // culture, and the DataView must read that text as a date.
            if (CheckBox1.Checked)
                dtInvoiceList.DefaultView.RowFilter = "((dm01_amnt = 0.00 and DM01_DATE >='" + DateTimeOffset.Now.AddMonths(this._invoicePeroid * -1) + "') or (dm01_amnt <> 0.00))";
            else
                dtInvoiceList.DefaultView.RowFilter = "(dm01_amnt <> 0.00)";

            dtInvoiceList.DefaultView.Sort = "DM01_DATE asc";
            gvInvoiceList.DataSource = dtInvoiceList.DefaultView;
            gvInvoiceList.DataBind();

            // Re-running it resets every applied box to the cell 7 amount, replacing anything
            // typed before the toggle.
            _initGridView();
        }

        /// <summary>
        /// Matches grid row i to view row i of the bound DataSource by RowIndex, so it needs the
        /// DataView just bound; btnPay is disabled when no rows are bound.
        /// </summary>
        private void _initGridView()
        {
            if (gvInvoiceList.Rows.Count == 0)
            {
                btnPay.Enabled = false;
            }

            foreach (GridViewRow row in this.gvInvoiceList.Rows)
            {
                // Narrows the payments view to this row's invoice id so the grouping below sees
                // only its transactions; the filter stays set after the loop.
                dtInvoicePayments.DefaultView.RowFilter = "dm01_id = '" + ((DataView)gvInvoiceList.DataSource)[row.RowIndex]["DM01_ID"].ToString() + "'";
                row.Attributes["onmouseover"] = "this.style.backgroundColor='#8eb8e2'";
                row.Attributes["onmouseout"] = "this.style.backgroundColor=''";
                // Cell 0 text serves as the invoice number in the row tooltip and as the argument
                // of the client-side generatePDF call on the cell 8 image.
                row.Attributes["title"] = "Invoice #" + row.Cells[0].Text;

                //add link to generate pdf invoice
                var genInvoiceImage = row.Cells[8].Controls.OfType<Image>().FirstOrDefault();
                if (genInvoiceImage != null)
                    genInvoiceImage.Attributes["onclick"] = "generatePDF('" + row.Cells[0].Text + "');";

                // Transactions are grouped by DM01P_TYPE and the groups ordered by key, so text
                // inside each builder follows that key order.
                var invoicePaymentList = dtInvoicePayments.DefaultView.Cast<DataRowView>().GroupBy(x => x["DM01P_TYPE"]).OrderBy(x => x.Key).Select(x => x);
                StringBuilder sbAdjustment = new StringBuilder();
                StringBuilder sbPayment = new StringBuilder();

                foreach (var gorup in invoicePaymentList)
                {
                    // P rows go to the payment block, while A and DA rows both go to the
                    // adjustment block, DA showing only its amount; any other type is dropped.
                    // Text fields are HTML-encoded, and dates are parsed from their string form
                    // and shown as abbreviated month, day and four-digit year.
                    switch (gorup.Key.ToString())
                    {
                        case "P":
                            foreach (DataRowView paymentRow in gorup)
                            {
                                sbPayment.AppendLine("<p>Payment Type: " + HttpUtility.HtmlEncode(paymentRow["CD02_DESC"]) + "</p>");
                                sbPayment.AppendLine("<p>Amount: $" + HttpUtility.HtmlEncode(paymentRow["DM01P_AMNT"]) + "</p>");
                                sbPayment.AppendLine("<p>Transaction Date: " + DateTime.Parse(paymentRow["DM01P_DATE"].ToString()).ToString("MMM d, yyyy") + "</p>");
                                sbPayment.AppendLine("<p>Reference: " + HttpUtility.HtmlEncode(paymentRow["DM01P_REFN"]) + "</p>");
                                sbPayment.AppendLine("<br />");
                            }
                            break;
                        case "A":
                            foreach (DataRowView adjustmentRow in gorup)
                            {
                                sbAdjustment.AppendLine("<p>Adjustment Type: " + HttpUtility.HtmlEncode(adjustmentRow["CD02_DESC"]) + "</p>");
                                sbAdjustment.AppendLine("<p>Amount: $" + HttpUtility.HtmlEncode(adjustmentRow["DM01P_AMNT"]) + "</p>");
                                sbAdjustment.AppendLine("<p>Transaction Date: " + DateTime.Parse(adjustmentRow["DM01P_DATE"].ToString()).ToString("MMM d, yyyy") + "</p>");
                                sbAdjustment.AppendLine("<p>Reference: " + HttpUtility.HtmlEncode(adjustmentRow["DM01P_REFN"]) + "</p>");
                                sbAdjustment.AppendLine("<br />");
                            }

                            break;
                        case "DA":
                            foreach (DataRowView adjustmentRow in gorup)
                            {
                                sbAdjustment.AppendLine("<p>Invoice Adjustments: $" + HttpUtility.HtmlEncode(adjustmentRow["DM01P_AMNT"]) + "</p>");
                                sbAdjustment.AppendLine("<br />");
                            }
                           
                            break;
                        default:
                            break;
                    }
                }

                // The cell 4 info image gets the payment HTML as its title only when the row has
                // payments, and the cell 6 image gets the adjustment HTML likewise; otherwise both
                // keep their markup title.
                if (sbPayment.Length > 0)
                {
                    var infoPaymentImage = row.Cells[4].Controls.OfType<Image>().FirstOrDefault();

                    if (infoPaymentImage != null)
                    {
                        infoPaymentImage.Attributes["title"] = @"<div id='note' style=' background-color: white; border-style: solid; border-width: 1px; border-radius: 5px; border-color: #d7d7d7;'>
                        <span style='display: block; padding: 3px; left: 0; right: 0; background-color: #b80000; color: #DDD; text-align: Left; padding-left: 10px; border-top-right-radius: 5px; border-top-left-radius: 5px'>Payment</span>
                        <div style='padding: 10px'>
                                    <div id='Payment' >" + sbPayment + @"</div>
                                </div>
                                </div>"
                                ;
                    }
                }

                if (sbAdjustment.Length > 0)
                {
                    var infoAdjustmentImage = row.Cells[6].Controls.OfType<Image>().FirstOrDefault();
                    if (infoAdjustmentImage != null)
                    {
                        infoAdjustmentImage.Attributes["title"] = @"<div style='background-color: white; border-style: solid; border-width: 1px; border-radius: 5px; border-color: #d7d7d7;'>
                                    <span style='display: block; padding: 3px; left: 0; right: 0; background-color: #b80000; color: #DDD; text-align: Left; padding-left: 10px; border-top-right-radius: 5px; border-top-left-radius: 5px'>Adjustment</span>
                                    <div style='padding: 10px'>
                                        <div id='Adjustment'>" + sbAdjustment + @"</div>
                                </div>
                                </div>";
                    }
                }                

                // The box starts at the cell 7 amount; rows whose dm01_amnt is zero or negative
                // get "$0.00" and a disabled box, so btnPay_Click never queues them. A null from
                // FindControl would throw on the next line.
                TextBox appField = (TextBox)row.FindControl("colApplied");
                appField.Text = row.Cells[7].Text;

                if (decimal.Parse(((DataView)gvInvoiceList.DataSource)[row.RowIndex]["dm01_amnt"].ToString()) <= 0.00M)
                {
                    appField.Text = "$0.00";
                    appField.Enabled = false;

                }
            }
        }
    }
}
