/*
 * Fills placeholder tokens in a list of text templates with customer, site, service, company,
 * invoice, payment, work order and disposal ticket data. The class is itself the list of
 * templates: callers add strings, set the key properties, then call SubstituteData, which rewrites
 * each element in place. That method runs its lookups once and gives every view that came back
 * empty a blank row, so later [0] reads return empty values. It then applies a fixed sequence of
 * string replacements to each template. Replacement order matters because some tokens are prefixes
 * of others.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using TxObjects.Cryptography;
using MelveZo;

namespace TxObjects.EmailNotification
{
    /// <summary>
    /// Each element is one template and is overwritten with its filled-in text, so a second call
    /// works on already-substituted text and finds only the tokens still left.
    /// </summary>
    public class MessageTransform : List<string>
    {
        /// <summary>
        /// Integer keys start at -1, which the branches below treat as unset. A CreditCardLogId of
        /// -1 selects the non-card payment path, and a LogID of -1 only finds a work order if one
        /// is stored with that id. Strings and lists start empty rather than null, so the joins and
        /// Replace calls below work on them without the caller setting them.
        /// </summary>
        public MessageTransform()
        {
            Customer = -1;
            Site = -1;
            Route = -1;
            Service = -1;
            StatementDate = string.Empty;
            InvoiceIDs = new List<int>();
            DisposalTicketNumbers = new List<string>();
            DisposalTicketFacilityNames = new List<string>();
            LogID = -1;
            CreditCardLogId = -1;
            DisposalTicketFacility = "";
            DisposalTicketNumber = "";
            CheckNumber = "";
        }

        /// <summary>
        /// Joined with ", " to fill %df. Nothing is looked up with these values.
        /// </summary>
        public List<string> DisposalTicketFacilityNames { get; set; }
        /// <summary>
        /// Joined with ", " to fill %dn.
        /// </summary>
        public List<string> DisposalTicketNumbers { get; set; }
        /// <summary>
        /// Facility code for the single ticket looked up to build the %dt table. It and
        /// DisposalTicketNumber must both be non-blank for that lookup to run.
        /// </summary>
        public string DisposalTicketFacility { get; set; }
        public string DisposalTicketNumber { get; set; }
        /// <summary>
        /// Inserted verbatim for %sd.
        /// </summary>
        public string StatementDate { get; set; }
        public int Customer { get; set; }
        public int Site { get; set; }
        public int Route { get; set; }
        public int Service { get; set; }
        /// <summary>
        /// Ids of dm01 rows whose numbers, dates and amounts fill %in, %indate and %inamnt. An
        /// empty list yields a single blank invoice row.
        /// </summary>
        public List<int> InvoiceIDs { get; set; }
        /// <summary>
        /// Matched against the combined rm03/sm01 work order rows to fill %wn, %wt, %rd, %rn and
        /// %ft.
        /// </summary>
        public int LogID { get; set; }
        /// <summary>
        /// When above -1, payment data comes from this card log and its line items, and the
        /// PaymentDate lookup is skipped.
        /// </summary>
        public int CreditCardLogId { get; set; }
        /// <summary>
        /// With no card log, a non-null value triggers the dm01p payment lookup. Its time of day
        /// picks which date column is matched.
        /// </summary>
        public DateTime? PaymentDate { get; set; }
        /// <summary>
        /// Overwritten by SubstituteData whenever a payment lookup runs. When non-null it fills
        /// %pa.
        /// </summary>
        public decimal? PaymentAmount { get; set; }
        /// <summary>
        /// Matched against DM01P_REFN in the non-card payment lookup, with single quotes doubled.
        /// </summary>
        public string CheckNumber { get; set; }
        /// <summary>
        /// Set from the card log's fee column. A positive value expands %pa into a net + fee
        /// breakdown.
        /// </summary>
        public decimal? CCFee { get; set; }

        /// <summary>
        /// With a blank companyCode the user's default company database is read. Otherwise it reads
        /// MELTEREN_&lt;code&gt;_COMP.
        /// </summary>
        public void SubstituteData(string companyCode = "")
        {
            // Every query below runs on this one connection, including the sy03 lookup, which
            // names MELTEREN_DATA explicitly.
            Database db =
                new Database(User.strServer, User.strUserId, User.strPassWord,
                    string.IsNullOrWhiteSpace(companyCode) ? User.strDataBase_COMP : "MELTEREN_" + companyCode + "_COMP", true);
            TxProgramSetup txProg = new TxProgramSetup();
            // Only the send-notification setting is loaded. Its value later decides whether the
            // disposal ticket table is built.
            txProg.LoadSettings(TxProgramSetup.Parameter.NotificationSetting_SendNotification, TxProgramSetup.Parameter.NotificationSetting_SendNotification);

            // When this is true, %dt is always replaced with empty text.
            bool sendNotification = txProg.GetBoolParameter(TxProgramSetup.Parameter.NotificationSetting_SendNotification);

            // Each lookup that can come back empty gets a blank row through AddNew, so
            // customerView[0] and the like can be read without a count check. Fields of that blank
            // row read as empty text unless the column has a default.
            DataView customerView = db.GetDataView("select * from cm03 where cm03_cust = " + Customer, "Customer");
            if (customerView.Count < 1)
                customerView.AddNew();

            var siteView = db.GetDataView($"select * from cm04 where cm04_cust = {Customer} and cm04_site = {Site}", "Site");
            if (siteView.Count < 1)
                siteView.AddNew();

            var serviceView = db.GetDataView($"select * from cm05 where cm05_cust = {Customer} and cm05_site = {Site} and cm05_serv = {Service}", "Service");
            if (serviceView.Count < 1)
                serviceView.AddNew();

            // The company row is found by the explicit code, or by the logged-in company code when
            // none is given. Single quotes are doubled so the code stays inside the SQL literal.
            DataView companyView = db.GetDataView("select * from MELTEREN_DATA.dbo.sy03 where sy03_code = '" + (string.IsNullOrWhiteSpace(companyCode) ? (User.strLoggedInCompanyCode ?? "") : companyCode).Replace("'", "''") + "'", "Company");
            if (companyView.Count < 1)
                companyView.AddNew();

            // Builds up to three address lines. The third is the city, then the state after one
            // space, then the zip after two spaces, each part added only if non-blank. For
            // example, city X with a blank state and zip 12345 gives "X  12345".
            List<string> companyAddress = new List<string> { companyView[0]["SY03_ADD1"].ToString(), companyView[0]["SY03_ADD2"].ToString(), companyView[0]["SY03_CITY"] + (string.IsNullOrWhiteSpace(companyView[0]["SY03_STAT"].ToString()) ? "" : " " + companyView[0]["SY03_STAT"]) + (string.IsNullOrWhiteSpace(companyView[0]["SY03_PZIP"].ToString()) ? "" : "  " + companyView[0]["SY03_PZIP"])};

            // Blank lines are dropped before joining with the platform newline, so a missing
            // second address line leaves no empty line in %com.
            var companyAddressString = string.Join(Environment.NewLine, companyAddress.Where(line => !string.IsNullOrWhiteSpace(line)).ToArray());

            // Work orders come from two tables: rm03, and sm01, which takes its finish time from
            // sm02 matched on date, route and sequence. The CTE unions them under common aliases
            // so one logID filter covers both. Later code reads the aliases date, route,
            // workOrderNumber, workOrderText and finishTime.
            var workOrder = db.GetDataView(
                $@";with WorkOrder as 
(
    select RM03_LOGID as logID, rm03_date as date, RM03_ROUT as route, RM03_SEQU as sequnce,RM03_CUST as customer,rm03_site as site,RM03_SERV as service,RM03_ACTV as activity,RM03_WONU as workOrderNumber,RM03_DATA as workOrderText, RM03_TFIN as finishTime from rm03
    union all
    select sm01_logid as logID,SM01_DATE, SM01_ROUT,SM01_SEQU,SM01_CUST,SM01_SITE,SM01_SERV,SM01_ACTV,SM01_WONU,SM01_DATA, SM02_TFIN from sm01
    left join sm02 on sm02_date = sm01_date and sm02_rout = sm01_rout and sm02_sequ = sm01_sequ
)
select * from WorkOrder where logID = {LogID}", "WorkOrder");
            if (workOrder.Count < 1)
                workOrder.AddNew();

            // Stays empty unless a payment lookup runs, in which case %ib is filled with the table
            // built below.
            var paymentInfoBlock = "";

            DataView invoice;
            // With no invoice ids, the query returns the dm01 schema with no rows and a blank row
            // is added. So invoice always has at least one row, and that blank row turns %in and
            // %indate into empty text and %inamnt into 0.
            if (InvoiceIDs.Count > 0)
            {
                invoice = db.GetDataView("select * from dm01 where dm01_id in (" + string.Join(",", InvoiceIDs.ToArray()) + ")", "Invoice");
                if (invoice.Count < 1)
                    invoice.AddNew();
            }
            else
            {
                invoice = db.GetDataView("select top 0 * from dm01", "Invoice");
                invoice.AddNew();
            }

            DataView creditCard;
            // Card payments take priority: when a card log id is set, the PaymentDate lookup below
            // is skipped entirely.
            if (CreditCardLogId > -1)
            {
                // Returns one row per line item of the card log, with payment being the line
                // amount minus its fee and nulls treated as zero. Because of the left join, a log
                // with no items still yields one row whose item columns are null.
                var paymentQuery = $@"  select CCLOGI_INVC, CCLOG_PDATE, CCLOGI_AMNT, isnull(CCLOGI_CCFEE,0.00) as CCLOGI_CCFEE,
                            isnull(cclogi_amnt,0.00) - isnull(cclogi_ccfee,0.00) as payment
                        from CCLOG 
                        LEFT JOIN CCLOGI ON CCLOGI_LINK = CCLOG_ID 
                        where CCLOG_ID = {CreditCardLogId}
                        order by CClogi_ID";

                var paymentInfo = db.GetDataView(paymentQuery, "Payments");
                decimal applied;
                // Sums the gross line amounts, with values that fail to parse (such as the empty
                // text of a null) counting as zero. For two lines of 51.50, each carrying a 1.50
                // fee, PaymentAmount is 103 and CCFee below is 3.
                PaymentAmount = paymentInfo.Cast<DataRowView>().Sum(row => decimal.TryParse(row["cclogi_amnt"].ToString(), out applied) ? applied : 0);
                decimal ccfee;
                CCFee = paymentInfo.Cast<DataRowView>().Sum(row => decimal.TryParse(row["cclogi_ccfee"].ToString(), out ccfee) ? ccfee : 0);
                paymentInfoBlock = @"<table id='payment' style='border-collapse: collapse;background-color: white;width: 100%;border: 1px solid gray;padding: 5px'>
                                    <tr style='min-height: 25px;background-color: #6f6e6c;color: white;'>
                                        <th style='text-align: left;'>Invoice Number</th>
                                        <th style='text-align: left;'>Payment Date</th>
                                        <th style='text-align: right;'>Payment</th>
                                    </tr>";

                // Adds one table row per line item: the invoice, the log's payment date in short
                // date form, and the net payment in currency format.
                foreach (DataRowView drv in paymentInfo)
                {
                    paymentInfoBlock += string.Format(@"<tr>
                                        <td style='text-align: left;'>{0}</td>
                                        <td style='text-align: left;'>{1}</td>
                                        <td style='text-align: right;'>{2:C}</td>
                                        </tr>", drv["CCLOGI_INVC"], DateTime.Parse(drv["CCLOG_PDATE"].ToString()).ToShortDateString(), decimal.Parse(drv["payment"].ToString()));
                }

                paymentInfoBlock += @"</table>;";

                // The first card log row supplies the fallbacks for %pd, %pa, %cc and %au in the
                // replacement loop.
                creditCard = db.GetDataView($"select top 1 CCLOG_PDATE, CCLOG_AMNT, CC02_NUMBER, CCLOG_ACODE from cclog left join cc02 on CC02_ID = CCLOG_CC02ID where cclog_id = {CreditCardLogId}", "CreditCard");
            }
            else
            {
                if (PaymentDate != null)
                {
                    decimal appliedAmount;

                    // A PaymentDate with a non-zero time of day is matched against DM01P_RDATE;
                    // one at exactly midnight is matched against DM01P_DATE. The value is written
                    // as a culture-independent yyyyMMdd HH:mm:ss literal. Rows must also belong to
                    // this customer and carry CheckNumber as their reference.
                    var paymentQuery = $@"SELECT DM01_INVC,DM01P_DATE, DM01P_AMNT FROM DM01 LEFT JOIN DM01P ON DM01P_LINK = DM01_ID WHERE DM01_CUST = {Customer} AND {(PaymentDate.Value.TimeOfDay.TotalMilliseconds != 0 ? "DM01P_RDATE" : "DM01P_DATE")} = '{PaymentDate.Value.ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture)}' and DM01P_REFN = '{(CheckNumber ?? "").Replace("'", "''")}' 
                        order by DM01_INVC";
                    var paymentInfo = db.GetDataView(paymentQuery, "Payments");
                    // Sums DM01P_AMNT over the matched rows. Null or unparseable amounts count as
                    // zero, and no matches give 0.
                    PaymentAmount = paymentInfo.Cast<DataRowView>().Sum(row => decimal.TryParse(row["DM01P_AMNT"].ToString(), out appliedAmount) ? appliedAmount : 0);
                    if (PaymentDate != null)
                    {
                        paymentInfoBlock = @"<table id='payment' style='border-collapse: collapse;background-color: white;width: 100%;border: 1px solid gray;padding: 5px'>
                                      <tr style='min-height: 25px;background-color: #6f6e6c;color: white;'>
                                          <th style='text-align: left;'>Invoice Number</th>
                                          <th style='text-align: left;'>Payment Date</th>
                                          <th style='text-align: right;'>Payment</th>
                                      </tr>";

                        // Unlike the card table, the amount shown here is the raw DM01P_AMNT with
                        // no fee deducted.
                        foreach (DataRowView drv in paymentInfo)
                        {
                            paymentInfoBlock += string.Format(@"<tr>
                                          <td style='text-align: left;'>{0}</td>
                                          <td style='text-align: left;'>{1}</td>
                                          <td style='text-align: right;'>{2:C}</td>
                                            </tr>", drv["DM01_INVC"], DateTime.Parse(drv["DM01P_DATE"].ToString()).ToShortDateString(), decimal.Parse(drv["DM01P_AMNT"].ToString()));
                        }


                        paymentInfoBlock += @"</table>;";
                    }
                }

                // The empty schema plus a blank row keeps creditCard[0] readable. Its %pd, %pa,
                // %au (and, in a payment message, %cc) values then come out blank or as a zero
                // amount.
                creditCard = db.GetDataView($"select TOP 0 CCLOG_PDATE, CCLOG_AMNT, CC02_NUMBER, CCLOG_ACODE  from cclog left join cc02 on CC02_ID = CCLOG_CC02ID", "CreditCard");
                creditCard.AddNew();
            }

            // Read only for its CreditCardProcessingFeeDescription in the %pa fee breakdown.
            var company = new TxCompany(true);

            // Each template is processed independently against the same looked-up data. Every
            // Replace returns a new string, which is written back to the list.
            for (var i = 0; i < Count; i++)
            {
                // The properties take precedence: once %pd or %pa is replaced here, the later
                // creditCard-based Replace calls find nothing left to change.
                if (PaymentDate != null)
                    this[i] = this[i].Replace("%pd", PaymentDate.Value.ToShortDateString());

                if (PaymentAmount != null)
                {
                    if (CCFee > 0)
                    {

                        // The fee is expressed as a fraction of the net amount, not the gross. For
                        // example, PaymentAmount 103 and CCFee 3 give 3 / 100 = 0.03, shown as
                        // 3.00%. %pa then reads net + fee (description: net x 3.00%) = gross, that
                        // is 100.00 + 3.00 ... = 103.00 in the current culture's currency format.
                        var discount = CCFee / (PaymentAmount - CCFee);

                        var percentage = discount * 100;
                        var percentageString = percentage.Value.ToString("F2") + "%";

                        var ccFeeAmountString = "(" + company.CreditCardProcessingFeeDescription + ": " + (PaymentAmount - CCFee).Value.ToString("C") + " x " + percentageString + ") ";

                        string addition = (PaymentAmount - CCFee).Value.ToString("C") +
                                          " + " + CCFee.Value.ToString("C") +
                                          " " + ccFeeAmountString + " = " + PaymentAmount.Value.ToString("C");
                        this[i] = this[i].Replace("%pa", addition);
                    }
                    else
                    {
                        // With no positive fee, %pa is just the gross amount in currency format.
                        this[i] = this[i].Replace("%pa", PaymentAmount.Value.ToString("C"));
                    }
                }

                // Fallback for %pd from the card log date. It is blank on the non-card path
                // because that row is empty.
                this[i] = this[i].Replace("%pd", creditCard[0]["CCLOG_PDATE"].ToString().Trim() != "" ? DateTime.Parse(creditCard[0]["CCLOG_PDATE"].ToString()).ToShortDateString() : "");
                // Fallback for %pa. A blank amount becomes zero in currency format rather than
                // empty text.
                this[i] = this[i].Replace("%pa", !string.IsNullOrWhiteSpace(creditCard[0]["CCLOG_AMNT"].ToString()) ? ((decimal)creditCard[0]["CCLOG_AMNT"]).ToString("C") : (0).ToString("C"));
                var cardNumber = creditCard[0]["CC02_NUMBER"].ToString();
                if (!string.IsNullOrWhiteSpace(cardNumber))
                {
                    // Padding to at least five characters guarantees that Substring can take the
                    // last four. A decoded value shorter than four characters is shown with stars
                    // in place of the missing characters.
                    var decodedCardNumber = CreditCard.DecodeCardNumber(cardNumber).PadLeft(5, '*');
                    var finalCardString = "************" + decodedCardNumber.Substring(decodedCardNumber.Length - 4, 4);

                    // In a payment message %cc is the card: the masked number here, or blank
                    // below. In any other message it is left for the customer city/state.
                    this[i] = this[i].Replace("%cc", finalCardString);
                }
                else if (CreditCardLogId > -1 || PaymentDate != null)
                {
                    this[i] = this[i].Replace("%cc", "");
                }



                // Fills %au from the authorization code column, which is blank on the non-card
                // path.
                this[i] = this[i].Replace("%au", creditCard[0]["CCLOG_ACODE"].ToString());

                // %ib receives the HTML payment table built above, or empty text.
                this[i] = this[i].Replace("%ib", paymentInfoBlock);

                this[i] = this[i].Replace("%com", companyAddressString);
                this[i] = this[i].Replace("%coe", companyView[0]["sy03_email"].ToString());
                this[i] = this[i].Replace("%con", companyView[0]["sy03_name"].ToString());

                // City and state are trimmed and joined with one space even when one is blank, so
                // a blank state leaves a trailing space.
                this[i] = this[i].Replace("%cc", customerView[0]["cm03_city"].ToString().Trim() + " " + customerView[0]["cm03_stat"].ToString().Trim());
                //if billto is set to the 1 use cm03 values as address.
                //if billto is set to the 2 meaning use contract values for super users, use cm03 values
                //if billto is set to the 3 mean user cm04 values as bill to for super users
                if (!string.IsNullOrWhiteSpace(customerView[0]["cm03_billto"].ToString()))
                {
                    // For billto 1 or 2, or whenever the software type is Weigh_iT regardless of
                    // billto, the mailing tokens take the customer's own address. Any mailing
                    // token filled by neither this branch nor the site branch below is blanked
                    // later.
                    if ((int)customerView[0]["cm03_billto"] == 1 || (int)customerView[0]["cm03_billto"] == 2 || User.iHaulIt == (int)User.SoftwareType.Weigh_iT)
                    {
                        this[i] = this[i].Replace("%madd1", customerView[0]["cm03_add1"].ToString().Trim());
                        this[i] = this[i].Replace("%madd2", customerView[0]["cm03_add2"].ToString().Trim());
                        this[i] = this[i].Replace("%madd3", customerView[0]["cm03_add3"].ToString().Trim());
                        this[i] = this[i].Replace("%madd4", customerView[0]["cm03_add4"].ToString().Trim());
                        this[i] = this[i].Replace("%ponum", customerView[0]["cm03_ponum"].ToString().Trim());
                        this[i] = this[i].Replace("%mc", customerView[0]["cm03_city"].ToString().Trim() + " " + customerView[0]["cm03_stat"].ToString().Trim());
                        this[i] = this[i].Replace("%mzi", customerView[0]["cm03_pzip"].ToString().Trim());
                    }
                }

                this[i] = this[i].Replace("%czi", customerView[0]["cm03_pzip"].ToString().Trim());

                this[i] = this[i].Replace("%cf1", customerView[0]["cm03_fld1"].ToString().Trim());
                this[i] = this[i].Replace("%cf2", customerView[0]["cm03_fld2"].ToString().Trim());
                this[i] = this[i].Replace("%cf3", customerView[0]["cm03_fld3"].ToString().Trim());
                this[i] = this[i].Replace("%cf4", customerView[0]["cm03_fld4"].ToString().Trim());
                this[i] = this[i].Replace("%cf5", customerView[0]["cm03_fld5"].ToString().Trim());
                this[i] = this[i].Replace("%cf6", customerView[0]["cm03_fld6"].ToString().Trim());
                this[i] = this[i].Replace("%cf7", customerView[0]["cm03_fld7"].ToString().Trim());
                this[i] = this[i].Replace("%cf8", customerView[0]["cm03_fld8"].ToString().Trim());
                this[i] = this[i].Replace("%cf9", customerView[0]["cm03_fld9"].ToString().Trim());
                // %cnn must be replaced before %cn. Since %cn is a prefix of %cnn, it would
                // otherwise consume the first three characters of %cnn.
                this[i] = this[i].Replace("%cnn", customerView[0]["cm03_cust"].ToString().Trim());
                this[i] = this[i].Replace("%cn", customerView[0]["cm03_name"].ToString().Trim());

                // Generic tokens of the form %cm03_column% are resolved by column name. start
                // points just past the opening percent sign and stop at the closing one, so
                // %cm03_phon% reads column cm03_phon. Every occurrence of that token is replaced
                // at once, an unknown column becomes empty text, and the loop rescans until no
                // %cm03_ remains.
                var start = this[i].IndexOf("%cm03_") + 1;
                while (start > 0)
                {
                    var stop = this[i].IndexOf("%", start);
                    var column = this[i].Substring(start, stop - start);
                    this[i] = this[i].Replace("%" + column + "%", customerView.Table.Columns.Contains(column) ? customerView[0][column].ToString().Trim() : "");

                    start = this[i].IndexOf("%cm03_") + 1;
                }

                // Site note 1 is sent only when its print flag is blank or true. An explicit false
                // blanks %s1.
                var sendSiteV = siteView[0]["cm04_not1"].ToString().Trim();

                if (!string.IsNullOrEmpty(siteView[0]["cm04_prt1"].ToString()) && !(bool)siteView[0]["cm04_prt1"])
                {
                    sendSiteV = "";
                }

                this[i] = this[i].Replace("%s1", sendSiteV);

                // Same rule for note 2, but %s2 is replaced only after the billing block below.
                sendSiteV = siteView[0]["cm04_not2"].ToString().Trim();

                if (!string.IsNullOrEmpty(siteView[0]["cm04_prt2"].ToString()) && !(bool)siteView[0]["cm04_prt2"])
                {
                    sendSiteV = "";
                }

                // With billto 3 under Haul_iT, the mailing tokens take the site's mailing columns.
                // The customer branch above runs first, so whichever branch runs first consumes
                // the tokens.
                if (!string.IsNullOrWhiteSpace(customerView[0]["cm03_billto"].ToString()) && (int)customerView[0]["cm03_billto"] == 3 && User.iHaulIt == (int)User.SoftwareType.Haul_iT)
                {
                    this[i] = this[i].Replace("%madd1", siteView[0]["cm04_mad1"].ToString().Trim());
                    this[i] = this[i].Replace("%madd2", siteView[0]["cm04_mad2"].ToString().Trim());
                    this[i] = this[i].Replace("%madd3", siteView[0]["cm04_mad3"].ToString().Trim());
                    this[i] = this[i].Replace("%madd4", siteView[0]["cm04_mad4"].ToString().Trim());
                    this[i] = this[i].Replace("%ponum", siteView[0]["cm04_ponum"].ToString().Trim());
                    this[i] = this[i].Replace("%mc", siteView[0]["cm04_mcit"].ToString().Trim() + " " + siteView[0]["cm04_msta"].ToString().Trim());
                    this[i] = this[i].Replace("%mzi", siteView[0]["cm04_mpzi"].ToString().Trim());
                }

                this[i] = this[i].Replace("%s2", sendSiteV);
                this[i] = this[i].Replace("%sa", siteView[0]["cm04_add2"].ToString().Trim());
                this[i] = this[i].Replace("%sc", siteView[0]["cm04_city"].ToString().Trim() + " " + siteView[0]["cm04_stat"].ToString().Trim());

                this[i] = this[i].Replace("%sf1", siteView[0]["cm04_fld1"].ToString().Trim());
                this[i] = this[i].Replace("%sf2", siteView[0]["cm04_fld2"].ToString().Trim());
                this[i] = this[i].Replace("%sf3", siteView[0]["cm04_fld3"].ToString().Trim());
                this[i] = this[i].Replace("%sf4", siteView[0]["cm04_fld4"].ToString().Trim());
                this[i] = this[i].Replace("%sf5", siteView[0]["cm04_fld5"].ToString().Trim());
                this[i] = this[i].Replace("%sf6", siteView[0]["cm04_fld6"].ToString().Trim());
                this[i] = this[i].Replace("%sf7", siteView[0]["cm04_fld7"].ToString().Trim());
                this[i] = this[i].Replace("%sf8", siteView[0]["cm04_fld8"].ToString().Trim());
                this[i] = this[i].Replace("%sf9", siteView[0]["cm04_fld9"].ToString().Trim());

                // %snn goes before %sn for the same prefix reason as %cnn.
                this[i] = this[i].Replace("%snn", siteView[0]["cm04_site"].ToString().Trim());
                this[i] = this[i].Replace("%sn", siteView[0]["cm04_name"].ToString().Trim());

                this[i] = this[i].Replace("%sp", siteView[0]["cm04_phon"].ToString().Trim());
                // LEED appears only when the flag column is non-blank and true.
                this[i] = this[i].Replace("%sle", !string.IsNullOrEmpty(siteView[0]["cm04_leed"].ToString()) && (bool)siteView[0]["cm04_leed"] ? "LEED" : "");


                this[i] = this[i].Replace("%szi", siteView[0]["cm04_pzip"].ToString().Trim());

                // Same column-name lookup as for %cm03_, but against the site row.
                var vPos3 = this[i].IndexOf("%cm04_") + 1;
                while (vPos3 > 0)
                {
                    var vPos4 = this[i].IndexOf("%", vPos3);
                    var vPosSub = this[i].Substring(vPos3, vPos4 - vPos3);
                    this[i] = this[i].Replace("%" + vPosSub + "%", siteView.Table.Columns.Contains(vPosSub) ? siteView[0][vPosSub].ToString().Trim() : "");

                    vPos3 = this[i].IndexOf("%cm04_") + 1;
                }

                // %ssnn contains none of the site tokens replaced earlier, so it survives intact
                // until here.
                this[i] = this[i].Replace("%ssnn", serviceView[0]["cm05_serv"].ToString().Trim());

                // Mailing tokens that neither billing branch filled are cleared so they never
                // reach the message raw.
                this[i] = this[i].Replace("%madd1", string.Empty);
                this[i] = this[i].Replace("%madd2", string.Empty);
                this[i] = this[i].Replace("%madd3", string.Empty);
                this[i] = this[i].Replace("%madd4", string.Empty);
                this[i] = this[i].Replace("%mc", string.Empty);
                this[i] = this[i].Replace("%mzi", string.Empty);
                this[i] = this[i].Replace("%ponum", string.Empty);


                // The blank row added earlier yields a single empty number here.
                var invoiceNumbers = string.Join(", ", invoice.Cast<DataRowView>().Select(row => row["DM01_INVC"].ToString()).ToArray());
                string indate;
                // A single invoice shows just its date. Several invoices show "number: date" pairs
                // separated by commas, skipping any with no date; for invoices 101 and 102 the
                // result reads "101: d1, 102: d2" in short date form.
                if (invoice.Count < 2)
                {
                    indate = !string.IsNullOrWhiteSpace(invoice[0]["DM01_DATE"].ToString()) ? DateTime.Parse(invoice[0]["DM01_DATE"].ToString()).ToShortDateString() : string.Empty;
                }
                else
                {
                    indate = string.Join(", ", invoice.Cast<DataRowView>().Where(row => !string.IsNullOrWhiteSpace(row["DM01_DATE"].ToString())).Select(row => string.Format("{0}: {1}", row["DM01_INVC"].ToString(), DateTime.Parse(row["DM01_DATE"].ToString()).ToShortDateString())).ToArray());
                }

                // The total uses plain decimal ToString, not currency format, and invoices with
                // blank amounts are left out of the sum.
                var inamount = invoice.Cast<DataRowView>().Where(row => !string.IsNullOrWhiteSpace(row["DM01_AMOUNT"].ToString())).Sum(row => Convert.ToDecimal(row["DM01_AMOUNT"])).ToString();

                // %indate and %inamnt must be replaced before %in, which is a prefix of both.
                this[i] = this[i].Replace("%indate", indate);
                this[i] = this[i].Replace("%inamnt", inamount);

                this[i] = this[i].Replace("%in", invoiceNumbers);

                this[i] = this[i].Replace("%sd", StatementDate);

                this[i] = this[i].Replace("%dn", string.Join(", ", DisposalTicketNumbers));
                this[i] = this[i].Replace("%df", string.Join(", ", DisposalTicketFacilityNames));

                // The work order date is reformatted to short date form. The empty value of a
                // blank row stays empty.
                var eventDate = workOrder[0]["date"].ToString().Trim();
                if (!string.IsNullOrWhiteSpace(eventDate))
                    eventDate = DateTime.Parse(eventDate).ToShortDateString();

                this[i] = this[i].Replace("%wn", workOrder[0]["workOrderNumber"].ToString().Trim());
                this[i] = this[i].Replace("%wt", workOrder[0]["workOrderText"].ToString().Trim());


                this[i] = this[i].Replace("%rd", eventDate);
                this[i] = this[i].Replace("%rn", workOrder[0]["route"].ToString().Trim());

                // finishTime is inserted as stored, without reformatting.
                this[i] = this[i].Replace("%ft", workOrder[0]["finishTime"].ToString().Trim());
                // The ticket table is built only when the send-notification setting is off and
                // both ticket number and facility are set; every other case blanks %dt. The query
                // runs once per template inside the loop.
                if (!sendNotification && !string.IsNullOrWhiteSpace(DisposalTicketNumber) && !string.IsNullOrWhiteSpace(DisposalTicketFacility))
                {
                    string query = @"select LM02_DSTE, LM02_NUMB, lm01_name, LM02_DATE, lm04_desc, LM02_BQTY, LM02_BUOM, LM02_UCHG, LM02_UCHGUOM, LM02_BAMT from lm02
                        left join lm04 on lm04_code = LM02_MATL
                        left join lm01 on lm01_dste = lm02_dste
                    where lm02_numb = '{0}' and lm02_DSTE = '{1}' and LM02_CUST = {2} and LM02_SITE = {3}";
                    // Ticket number and facility are quoted with doubled single quotes. Customer
                    // and Site are numbers inserted directly.
                    string vSQL = string.Format(query, DisposalTicketNumber.Replace("'", "''"), DisposalTicketFacility.Replace("'", "''"), Customer, Site);

                    var disposalTicket = db.GetDataView(vSQL, "DisposalTicket");

                    if (disposalTicket.Count > 0)
                    {
                        var disposalTicketData = @"<table id='disposalTicket' style='border-collapse: collapse;background-color: white;width: 100%;border: 1px solid gray;padding: 5px'>
                                      <tr style='min-height: 25px;background-color: #6f6e6c;color: white;'>
                                          <th style='text-align: left;'>Ticket Number</th>
                                          <th style='text-align: left;'>Facility</th>
                                          <th style='text-align: left;'>Date</th>
                                          <th style='text-align: left;'>Material</th>
                                          <th style='text-align: right;'>Qty</th>
                                          <th style='text-align: right;'>Rate</th>
                                          <th style='text-align: right;'>Amount</th>
                                      </tr>";

                        foreach (DataRowView drv in disposalTicket)
                        {
                            // Column formats are: short date; quantity with two decimals plus its
                            // unit; rate as currency to three decimals per charge unit; and amount
                            // as currency to two decimals. The first cell shows
                            // DisposalTicketNumber rather than a column from the row.
                            disposalTicketData += string.Format(@"<tr>
                                          <td style='text-align: left;'>{0}</td>
                                          <td style='text-align: left;'>{1}</td>
                                          <td style='text-align: left;'>{2:d}</td>
                                          <td style='text-align: left;'>{3}</td>
                                          <td style='text-align: right;'>{4:F2} {5}</td>
                                          <td style='text-align: right;'>{6:C3}/{7}</td>
                                          <td style='text-align: right;'>{8:C2}</td></tr>", DisposalTicketNumber, drv["lm01_name"], drv["lm02_DATE"], drv["lm04_DESC"], drv["lm02_bqty"], drv["lm02_buom"], drv["LM02_UCHG"], drv["LM02_UCHGUOM"], drv["LM02_BAMT"]);
                        }
                        disposalTicketData += "</table>";
                        this[i] = this[i].Replace("%dt", disposalTicketData);
                    }
                    else
                        this[i] = this[i].Replace("%dt", "");
                }
                else
                {
                    this[i] = this[i].Replace("%dt", "");
                }
            }
        }
    }
}
