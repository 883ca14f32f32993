/*
 * Shows a read-only snapshot of one customer/site/service: site and service details, containers,
 * aging receivables, last payment, next scheduled service and service notes. The window title and
 * every query are keyed on the three numbers passed to the public constructor. The Load handler
 * fills the sections in a fixed order. LoadServiceInformation must run before LoadReceivables,
 * because it replaces the bill-to value that decides whether receivables are read for the site
 * alone or for the whole customer. The SizeChanged handler recomputes panel sizes from the
 * container whenever the window is resized.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using TxInterface;
using MelveZo;

namespace JalreRa.Service.Snapshot
{
    public partial class dlgServiceSnapshot : JalreRa.MDIChildFormBase.TxUIBaseForm
    {        
        #region Private Members

        private IContainer components;
        /// <summary>
        /// Keys stay -1 only when the designer constructor is used; the public constructor
        /// overwrites all three before any query runs.
        /// </summary>
        private readonly int _customer = -1;
        private readonly int _site = -1;
        private readonly int _service = -1;
        /// <summary>
        /// Built at field initialisation from the logged-in company code, so it exists before
        /// either constructor body runs.
        /// </summary>
        private readonly TxObjects.TxCompany _txCompany = new TxObjects.TxCompany(MelveZo.User.strLoggedInCompanyCode);
        /// <summary>
        /// Filled in the Load handler from "CheckMark.ico".
        /// </summary>
        Bitmap _checkIcon;
        /// <summary>
        /// Starts at 3 and is replaced with CM03_BILLTO at the end of LoadServiceInformation.
        /// LoadReceivables reads it: 3 limits receivables, average days to pay and last payment to
        /// this site, and any other value covers the whole customer.
        /// </summary>
        private int _billTo = 3;

        /// <summary>
        /// Unboxes the CS09_CHRG column of a row view to decimal; a DBNull or non-decimal value
        /// throws InvalidCastException.
        /// </summary>
        private static Func<DataRowView, decimal> nf = (netLiftTotal) => (decimal)netLiftTotal["CS09_CHRG"];

        /// <summary>
        /// A single-pixel bitmap.
        /// </summary>
        Bitmap _blank = new Bitmap(1, 1);

        #endregion

        /// <summary>
        /// Do not delete this. Used only in the designer
        /// </summary>
        private dlgServiceSnapshot()
        {
            InitializeComponent();
        }

        public dlgServiceSnapshot(int customer, int site, int service)
        {
            _customer = customer;
            _site = site;
            _service = service;

            InitializeComponent();
            // For example, keys 12, 1 and 3 give the title "Service Snapshot - 12-1-3".
            Text = string.Format("Service Snapshot - {0}-{1}-{2}", customer, site, service);
        }

        private void dlgServiceSnapshot_SizeChanged(object sender, EventArgs e)
        {
            // Layout is suspended so the four size changes below are applied in one pass by
            // ResumeLayout(true).
            this.SuspendLayout();

            // A MaximumSize height of 0 leaves the height unlimited, so only the width is capped.
            // For a container 800 wide with margins of 3, the cap is 794.
            flpHeader.MaximumSize = new System.Drawing.Size(flpContainer.Width - flpContainer.Margin.Left - flpContainer.Margin.Right, 0);
            // Evaluated as written: with width 800 and both margins 3, this gives 800 - 3 + 3 - 4
            // = 796.
            panelGreenLine.Width = (flpContainer.Width - (flpContainer.Margin.Left) + (flpContainer.Margin.Right)) - 4;
            // The body takes the height left after the header and green line, less three times the
            // container's top-plus-bottom margin.
            flpBody.Height = flpContainer.Height - flpHeader.Height - panelGreenLine.Height - (((flpContainer.Margin.Bottom + flpContainer.Margin.Top) * 3));
            // Leaves room for a vertical scroll bar so the rates panel does not sit under it.
            pnlRates.Width = flpBody.Width - flpBody.Margin.Left - flpBody.Margin.Right - SystemInformation.VerticalScrollBarWidth;

            this.ResumeLayout(true);
        }

        private void dlgServiceSnapshot_Load(object sender, EventArgs e)
        {
            _checkIcon = ImageHelper.readImage("CheckMark.ico");
            // Must come before LoadReceivables: it sets _billTo, and it closes the window when no
            // service row is found.
            LoadServiceInformation();
            LoadActivityAndMaterialRates();

            LoadDisposalTickets();
            LoadActivities();
            LoadCustomerIssues();
            LoadReceivables();
            LoadContainers();

            LoadServiceNotes();

            CommonUtility.NEXTSERVICE nextServiceObject = CommonUtility.GetNextServiceInfo(_customer, _site, _service, DateTime.Today);
            // An empty DayOfWeek is treated as meaning there is no upcoming service, so the label
            // is cleared.
            if (nextServiceObject.DayOfWeek == "")
            {
                lblNextServiceValue.Text = "";
            }
            else
            {
                // Produces text such as "3 :Monday 12-45 1/5/2024", meaning service, day,
                // route-sequence and date.
                lblNextServiceValue.Text = nextServiceObject.Service.ToString() + " :" + nextServiceObject.DayOfWeek + " " + nextServiceObject.Route.ToString() + "-" + nextServiceObject.Sequence.ToString() + " " + nextServiceObject.Date.ToShortDateString();
            }

            // strMenuID is not assigned in this class.
            MelveZo.NotePopup.TxNotePopup.Show(_customer, _site, strMenuID);
        }

        private void LoadContainers()
        {
            string sql = "";
            // One row per container assigned to this service. The SITE, TYPE and SIZE display
            // columns come from the joined tables. LID starts as an empty string and is filled in
            // below from the lid-type lookup.
            sql = "SELECT CI02.*, CM04_NAME AS SITE, CD16_DESC AS TYPE, "
                + "CONVERT(varchar(10),CI02_ADATE,1) AS ASSIGNED, CONVERT(varchar(10),CI02_UDATE,1) AS UNASSIGNED, "
                + "CAST(CI01_SIZE AS VARCHAR(10))+' '+CD04_DESC AS SIZE, "
                + "'' AS LID, CAST(CI01_LOCK AS BIT) AS LOCK, CAST(CI01_COMP AS BIT) AS COMPACTED, "
                + "CI01_LIDS, CI01_RFID, CI01_LATT, CI01_LONG "
                + "FROM CI02 "
                + "LEFT OUTER JOIN CI01 ON CI01_UNIT = CI02_UNIT "
                + "LEFT OUTER JOIN CM04 ON CI02_CUST = CM04_CUST AND CI02_SITE = CM04_SITE "
                + "LEFT OUTER JOIN CD16 ON CD16_CODE = CI01_TYPE "
                + "LEFT OUTER JOIN CD04 ON CI01_UOM = CD04_CODE "
                + "LEFT OUTER JOIN CM05 ON CI02_CUST = CM05_CUST AND CI02_SITE = CM05_SITE AND CI02_SERV = CM05_SERV "
                + "WHERE CI02_CUST = " + _customer.ToString() + " AND CI02_SITE = " + _site.ToString() + " AND CI02_SERV = " + _service.ToString();

            // With the checkbox cleared, only containers that are still assigned (no unassign
            // date) are listed.
            if (!chkContainers.Checked)
            {
                sql += " AND CI02_UDATE IS NULL";
            }
            DataView dataView = _m_dbCompany.GetDataView(sql, "Containers");
            DataView lidDataView = TxGlobalDataView.GetDataView("LIDTYPE", "", "LIDTYPE_CODE");
            // DataView.Find searches on the Sort column, so the sort must be the LIDTYPE_CODE key
            // being looked up.
            lidDataView.Sort = "LIDTYPE_CODE";

            int position;
            foreach (DataRow containerRow in dataView.Table.Rows)
            {
                try
                {
                    // A row with no lid code keeps the empty LID value from the query.
                    if (containerRow["CI01_LIDS"] != System.DBNull.Value)
                    {
                        // Find returns -1 when the code has no lookup entry, and LID then stays
                        // empty. A cast failure on an unexpected type is caught below, shown to
                        // the user, and the loop goes on with the next container.
                        position = lidDataView.Find((int)containerRow["CI01_LIDS"]);
                        if (position >= 0)
                        {
                            containerRow["LID"] = lidDataView[position]["LIDTYPE_DESC"].ToString().Trim();
                        }
                    }
                }
                catch (Exception error)
                {
                    MelveZo.MessageDialogs.TxMessageDialog.Show(error.Message);
                }
            }

            dgvContainers.DataSource = dataView;
            dgvContainers.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            dgvContainers.AllowUserToResizeColumns = true;
            if (chkContainers.Checked)
            {
                // The grid grows with its rows and is held between 108 and 324 pixels. With
                // 22-pixel rows, 5 rows give 22*5+1 = 111, 20 rows give 441 and are capped to 324,
                // and 2 rows give 45 and are raised to 108.
                dgvContainers.Height = Math.Max(Math.Min(dgvContainers.RowTemplate.Height * ((DataView)dgvContainers.DataSource).Count + 1, 324), 108);
            }
            else
            {
                dgvContainers.Height = 108;
            }
        }

        private void LoadReceivables()
        {
            // Bucket labels are built from the user's aging limits. With limits 30, 60, 90 and 120
            // they read "0 - 30", "31 - 60", "61 - 90", "91 - 120" and "Over 120".
            lbl_Bin030Label.Text = "0 - " + MelveZo.User.AgingBuckets[0].ToString();
            lbl_Bin3160Label.Text = (MelveZo.User.AgingBuckets[0] + 1).ToString() + " - " + MelveZo.User.AgingBuckets[1].ToString();
            lbl_Bin6190Label.Text = (MelveZo.User.AgingBuckets[1] + 1).ToString() + " - " + MelveZo.User.AgingBuckets[2].ToString();
            lbl_Bin91120Label.Text = (MelveZo.User.AgingBuckets[2] + 1).ToString() + " - " + MelveZo.User.AgingBuckets[3].ToString();
            lbl_BinOver120Label.Text = "Over " + MelveZo.User.AgingBuckets[3].ToString();

            // The site is passed only when _billTo is 3; otherwise 0 is passed so the invoice list
            // covers the whole customer.
            dgvReceivables.DataSource = _m_dbCompany.GetDataView(string.Format("exec sp_CE_GetInvoiceList {0},{1}", _customer, _billTo == 3 ? _site : 0), "Receivables");

            string sql = "select * from CM11 where CM11_CUST = " + _customer;
            if (_billTo == 3)
            {
                lblAverageDaysToPayValue.Text = CommonUtility.GetAverageDaysToPay(_customer, _site).ToString();
                sql += " and CM11_SITE = " + _site;
            }
            else
                lblAverageDaysToPayValue.Text = CommonUtility.GetAverageDaysToPay(_customer, 0).ToString();

            DataView paymentView = _m_dbCompany.GetDataView(sql, "CM11");

            // The first row returned is taken as the last payment. If there are no rows, the
            // payment labels keep their designer text.
            if (paymentView.Count > 0)
            {
                DataRow dr = paymentView.Table.Rows[0];
                DateTime paymentDate = DateTime.MinValue;
                // If the date does not parse, TryParse leaves paymentDate at DateTime.MinValue,
                // and that date is shown.
                DateTime.TryParse(dr["CM11_DATE"].ToString(), out paymentDate);
                lblLastPaymentValue.Text = (paymentDate.ToShortDateString() + "    $" + dr["CM11_CAMT"]).Trim();
                lblReferenceValue.Text = dr["CM11_CHEQ"].ToString().Trim();
            }

            // Totals are reset before summing so a failure part-way leaves blanks rather than old
            // figures.
            ClearBalanceSummary();
            decimal availableCredit = 0;
            decimal bin1 = 0;
            decimal bin2 = 0;
            decimal bin3 = 0;
            decimal bin4 = 0;

            foreach (DataRowView row in (DataView)dgvReceivables.DataSource)
            {
                // Zero-amount invoices are skipped entirely.
                if ((decimal)row["DM01_AMNT"] != 0.00M)
                {
                    var daysDue = DateTime.Today - ((DateTime)row["DM01_DATE"]).Date;
                    // Rows whose invoice is "O A" always go in the first bucket, whatever their
                    // age.
                    if (row["DM01_INVC"].ToString().Trim() == "O A")
                        availableCredit += (decimal)row["DM01_AMNT"];
                    else
                    {
                        // Each other row goes in the first bucket whose limit its age in days is
                        // below. With limits 30/60/90/120, an invoice dated 45 days ago fails the
                        // 30 test, passes the 60 test, and is added to bin1, shown under "31 -
                        // 60". Ages of 120 or more go to bin4.
                        if (daysDue.Days < MelveZo.User.AgingBuckets[0])
                            availableCredit += (decimal)row["DM01_AMNT"];
                        else if (daysDue.Days < MelveZo.User.AgingBuckets[1])
                            bin1 += (decimal)row["DM01_AMNT"];
                        else if (daysDue.Days < MelveZo.User.AgingBuckets[2])
                            bin2 += (decimal)row["DM01_AMNT"];
                        else if (daysDue.Days < MelveZo.User.AgingBuckets[3])
                            bin3 += (decimal)row["DM01_AMNT"];
                        else if (daysDue.Days >= MelveZo.User.AgingBuckets[3])
                            bin4 += (decimal)row["DM01_AMNT"];
                    }
                }
            }

            // The first bucket is shown in lbl0To30 and counted in the total like the others.
            decimal totalOwing = availableCredit + bin1 + bin2 + bin3 + bin4;

            lbl0To30.Text = availableCredit.ToString("c");
            lbl31To60.Text = bin1.ToString("c");
            lbl61To90.Text = bin2.ToString("c");
            lbl91120.Text = bin3.ToString("c");
            lblOver120.Text = bin4.ToString("c");
            lblTotal.Text = totalOwing.ToString("c");
            dgvReceivables.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            dgvReceivables.AllowUserToResizeColumns = true;
        }

        private void ClearBalanceSummary()
        {
            lbl0To30.Text = "";
            lbl31To60.Text = "";
            lbl61To90.Text = "";
            lbl91120.Text = "";
            lblOver120.Text = "";
            lblTotal.Text = "";
        }
        private void LoadServiceInformation()
        {
            // Returns one row for the service. SiteAddress is built from number, unit (joined by
            // "-" when both exist), prefix, road and direction when a road is present, otherwise
            // from ADD2. City, state and zip are then appended with their separators. Sales rep,
            // closed date, suspend date and suspend reason use the site value when present and
            // fall back to the customer value.
            string sql = "SELECT\r\n"
                  + "\t                CM04_NAME,\r\n"
                  + "\t                CASE \r\n"
                  + "\t\t                WHEN RTRIM(ISNULL(CM04_ROAD, '')) <> '' \r\n"
                  + "\t                THEN \r\n"
                  + "\t\t                LTRIM(RTRIM(LTRIM(LTRIM(RTRIM(LTRIM(RTRIM(ISNULL(CAST(CM04_ANUM AS NVARCHAR(10)), '')  + \r\n"
                  + "\t\t                CASE WHEN ISNULL(CM04_ANUM, '') <> '' AND LTRIM(ISNULL(CM04_UNIT, '')) <> '' THEN '-' ELSE '' END + \r\n"
                  + "\t\t                ISNULL(CM04_UNIT, ''))) + ' ' + ISNULL(CM04_SPFX, ''))) + ' ' + CM04_ROAD) + ' ' + ISNULL(CM04_NESW, '')))\r\n"
                  + "\t                ELSE \r\n"
                  + "\t\t                ISNULL(CM04_ADD2,'') \r\n"
                  + "\t                END + \r\n"
                  + "\t                CASE WHEN ISNULL(CM04_CITY,'') <> '' THEN ', ' + CM04_CITY ELSE '' END + \r\n"
                  + "\t                CASE WHEN ISNULL(CM04_STAT,'') <> '' THEN ', ' + CM04_STAT ELSE '' END + \r\n"
                  + "\t                CASE WHEN ISNULL(CM04_PZIP,'') <> '' THEN ' ' + CM04_PZIP ELSE '' END\t\t                  \r\n"
                  + "\t                AS SiteAddress,\r\n"
                  + "\t                ISNULL(siteRep.CD07_DESC,customerRep.CD07_DESC) as SalesRep,\r\n"
                  + "\t                ISNULL(siteContact.CC01_FNAME, '') + ISNULL(' ' + siteContact.CC01_MNAME, '') + ISNULL(' ' + siteContact.CC01_LNAME, '') as SiteContact,\r\n"
                  + "\t                CD05_DESC as ServiceType,\r\n"
                  + "\t                CAST(CM05_SIZE AS NVARCHAR) + ' ' + CM05_UOM AS Size,\r\n"
                  + "\t                CASE WHEN cm05_comp = 1 then 'Compacted' ELSE '' END as Compacted,\r\n"
                  + "\t                CM05_QTY AS Qty,\r\n"
                  + "\t                CASE WHEN cm05_cown = 1 then 'Customer Owned' ELSE '' END as CustomerOwned,\r\n"
                  + "\t                CAST(CM05_EFFD AS DATE) AS StartDate,\r\n"
                  + "\t                WEEKCODE_DESC,\r\n"
                  + "\t                CM05_MAXL as MaxLifts,\r\n"
                  + "\t                CD17_DESC,\r\n"
                  + "                    CM03_BILLTO,\r\n"
                  + "                    CAST(CM05_EDTE AS DATE) AS StopDate,\r\n"
                  + "\t\t\t\t\tservice_reason.CD03_DESC as StopReason,\r\n"
                  + "                    CAST(ISNULL(CM04_EDTE, CM03_CDTE) as DATE) as ClosedDate,\r\n"
                  + "                    CAST(ISNULL(CM04_SUSDATE, CM03_SUSDATE) as DATE) as SuspendDate,\r\n"
                  + "\t\t\t\t\tISNULL(site_reason.CD03_DESC, customer_reason.CD03_DESC) as SuspendReason\r\n"
                  + "                FROM \r\n"
                  + "\t                CM05\r\n"
                  + "                LEFT JOIN cm03 ON cm03_cust = CM05_CUST\r\n"
                  + "                LEFT JOIN cm04 ON cm04_cust = CM05_CUST AND CM04_SITE = CM05_SITE\r\n"
                  + "                left join cd07 siteRep on siteRep.CD07_CODE = CM04_SREP\r\n"
                  + "                left join cd07 customerRep on customerRep.CD07_CODE = CM03_SREP\r\n"
                  + "                LEFT JOIN CC01 AS siteContact ON siteContact.CC01_NUM = CM04_CONT\r\n"
                  + "                LEFT JOIN CD05 ON CD05_CODE = CM05_TYPE\r\n"
                  + "                LEFT JOIN MELTEREN_DATA.dbo.WEEKCODE on CM05_WEEK = WEEKCODE_CODE\r\n"
                  + "                LEFT JOIN CD17 on CD17_CODE = CM05_CYCL\r\n"
                  + "\t\t\t\tLEFT JOIN CD03 service_reason on service_reason.CD03_CODE = CM05_ECOD\t\r\n"
                  + "\t\t\t\tLEFT JOIN CD03 site_reason on site_reason.CD03_CODE = CM04_SUSREA\r\n"
                  + "\t\t\t\tLEFT JOIN CD03 customer_reason on customer_reason.CD03_CODE = CM03_SUSREA\r\n"
                  + "                WHERE CM05_CUST = " + _customer + " AND CM05_SITE = " + _site + " AND CM05_SERV = " + _service;

            DataView dv = _m_dbCompany.GetDataView(sql, "SERVICE");
            // Both date rows start hidden; at most one is shown again below, and the closed row
            // takes priority.
            flpClosedDate.Visible = false;
            flpSuspendDate.Visible = false;
            // When no row matches, the user is told and the window is closed. _billTo keeps its
            // default of 3.
            if (dv.Count < 1)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Service not found.", "Service Snapshot");
                Close();
                return;
            }

            lblNameValue.Text = dv[0]["CM04_NAME"].ToString();
            lblAddressValue.Text = dv[0]["SiteAddress"].ToString();
            lblSalesRepValue.Text = dv[0]["SalesRep"].ToString();
            lblContactValue.Text = dv[0]["SiteContact"].ToString();
            lblServiceTypeValue.Text = dv[0]["ServiceType"].ToString();
            lblSizeValue.Text = dv[0]["Size"].ToString();
            lblCompactedValue.Text = dv[0]["Compacted"].ToString();
            lblQtyValue.Text = dv[0]["Qty"].ToString();
            lblCustomerOwnedValue.Text = dv[0]["CustomerOwned"].ToString();

            // Dates are shown in short form; a null date is shown as the empty text DBNull gives.
            if (dv[0]["StartDate"] != DBNull.Value)
                lblStartDateValue.Text = ((DateTime)dv[0]["StartDate"]).ToShortDateString();
            else
                lblStartDateValue.Text = dv[0]["StartDate"].ToString();

            lblWeekCodeValue.Text = dv[0]["weekcode_desc"].ToString();
            lblMaxLiftsValue.Text = dv[0]["MAXLIFTS"].ToString() + " / Week";
            lblBillingCycleValue.Text = dv[0]["CD17_DESC"].ToString();

            // With no service stop date, the row shows the site or customer closed date, and the
            // existing label text gets the prefix "Site ". With a stop date, the label is replaced
            // and the value shows the stop date followed by its reason.
            if (dv[0]["StopDate"] == DBNull.Value)
            {
                if (dv[0]["CLOSEDDATE"] != DBNull.Value)
                {
                    lblClosedDate.Text = "Site " + lblClosedDate.Text;
                    lblClosedDateValue.Text = ((DateTime)dv[0]["CLOSEDDATE"]).ToShortDateString();
                }
                else
                {
                    lblClosedDateValue.Text = dv[0]["CLOSEDDATE"].ToString();
                }
            }
            else
            {
                lblClosedDate.Text = "Service Stop Date:";
                lblClosedDateValue.Text = ((DateTime)dv[0]["StopDate"]).ToShortDateString() + " " + dv[0]["StopReason"].ToString();
            }

            if (dv[0]["SUSPENDDATE"] != DBNull.Value)
                lblSuspendDateValue.Text = ((DateTime)dv[0]["SUSPENDDATE"]).ToShortDateString() + " " + dv[0]["SuspendReason"].ToString();
            else
                lblSuspendDateValue.Text = dv[0]["SUSPENDDATE"].ToString();

            // A closed date or stop date turns the header red once it is reached. Only when
            // neither exists does a suspend date show its row, turning the header blue once it is
            // reached.
            if (!string.IsNullOrWhiteSpace(lblClosedDateValue.Text))
            {
                flpClosedDate.Visible = true;
                if ((dv[0]["StopDate"] != DBNull.Value && (DateTime)dv[0]["StopDate"] <= DateTime.Now) || (dv[0]["ClosedDate"] != DBNull.Value && (DateTime)dv[0]["ClosedDate"] <= DateTime.Now))
                    SetHeaderColour(Color.Red, flpHeader1);
            }
            else if (!string.IsNullOrWhiteSpace(lblSuspendDateValue.Text))
            {
                flpSuspendDate.Visible = true;
                // The cast is reached only when SUSPENDDATE is not null, because a null value
                // leaves the label text empty and this branch is skipped.
                if ((DateTime)dv[0]["SUSPENDDATE"] <= DateTime.Now)
                    SetHeaderColour(Color.Blue, flpHeader1);
            }

            // Read last so that LoadReceivables, which runs next, uses the customer's real bill-to
            // setting.
            _billTo = (int)dv[0]["CM03_BILLTO"];
        }

        /// <summary>
        /// Works depth first: every nested child of parentControl is recoloured, but parentControl
        /// itself keeps its colour.
        /// </summary>
        private void SetHeaderColour(Color colour, Control parentControl)
        {
            foreach (Control childControl in parentControl.Controls)
            {
                SetHeaderColour(colour, childControl);
                childControl.ForeColor = colour;
            }
        }

        private void LoadServiceNotes()
        {
            // Loads the stored notes and flags for the same three keys used by the queries above.
            TxObjects.TxService service = new TxObjects.TxService(_customer, _site, _service);
            txtServiceNote1_311.Text = service.Note1;
            txtServiceNote2_313.Text = service.Note2;
            txtDriverNote_329.Text = service.DriverNote;
            chkPrintNote1_312.Checked = service.Note1PrintFlag;
            chkPrintNote2_314.Checked = service.Note2PrintFlag;
            // DateTime.MinValue marks an unset date. The picker needs a value, so it is given
            // today and its text is blanked to show no date.
            if(service.DriverNoteExpires == DateTime.MinValue)
            {
                dtDriverNoteExpiry_331.Value = DateTime.Today;
                dtDriverNoteExpiry_331.DateText = "";
            }
            else
                dtDriverNoteExpiry_331.Value = service.DriverNoteExpires;
            if(service.DriverNoteStart == DateTime.MinValue)
            {
                dtDriverNoteStarts_330.Value = DateTime.Today;
                dtDriverNoteStarts_330.DateText = "";
            }
            else
                dtDriverNoteStarts_330.Value = service.DriverNoteStart;
        }
    }
}
